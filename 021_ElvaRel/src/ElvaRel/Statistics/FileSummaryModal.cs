/*
 * Shows a modal window summarising file-transfer statistics for a date range, split by action
 * type. The caller passes grouped totals and per-file entries. On Load, the combo box is filled
 * with the distinct action types found in the groups and the first one is selected.
 * FillFileSummaryModal then filters both lists by that type to build a pie chart of group sizes
 * and a two-column grid of files. Changing the combo selection reruns the same fill, and the grid
 * and its heading are removed while the selected type has no file entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElvaRel.Statistics
{
    public class FileSummaryModal : Form
    {
        /// <summary>
        /// Both lists are replaced by the caller's list references in the constructor, so the form
        /// reads the caller's data rather than its own copies.
        /// </summary>
        List<FileGroupInfo> FileGroupList = new List<FileGroupInfo>();
        List<StatisticsFileEntry> FileEntriesList = new List<StatisticsFileEntry>();

        private DateTime selectedStartTimeStamp;
        private DateTime selectedEndTimeStamp;

        private IContainer components;
        private DataGridView dataGridView1;
        private LiveCharts.WinForms.PieChart pieChart1;
        private Label label1;
        private ComboBox ActionType_ComboBox;
        private Label Table_Label;
        private Label label2;

        /// <summary>
        /// Only stores its arguments; the controls are filled later in FileSummaryModal_Load, once
        /// the form is shown.
        /// </summary>
        public FileSummaryModal(DateTime startDate, DateTime endDate, List<FileGroupInfo> groupList, List<StatisticsFileEntry> fileEnttryList)
        {
            InitializeComponent();
            selectedStartTimeStamp = startDate;
            selectedEndTimeStamp = endDate;
            FileGroupList = groupList;
            FileEntriesList = fileEnttryList;
        }
        /// <summary>
        /// Order matters: the combo must hold a selection before FillFileSummaryModal reads
        /// SelectedItem.
        /// </summary>
        private void FileSummaryModal_Load(object sender, EventArgs e)
        {
            CenterToParent();
            FillActionTypeComboBox();
            FillFileSummaryModal();
        }

        /// <summary>
        /// The handler is detached while items are added, so setting SelectedIndex to 0 does not
        /// start a fill before Load runs its own. Re-attaching it afterwards keeps exactly one
        /// subscription, the one made in InitializeComponent. With no groups, nothing is selected.
        /// </summary>
        private void FillActionTypeComboBox()
        {
            ActionType_ComboBox.SelectedIndexChanged -= ActionType_ComboBox_SelectedIndexChanged;
            List<string> typeList = FileGroupList.Select(m => m._fileGroupActionType).Distinct().ToList();
            if (typeList.Count > 0)
            {
                foreach (var type in typeList)
                {
                    ActionType_ComboBox.Items.Add(type);
                }

                ActionType_ComboBox.SelectedIndex = 0;
            }
            ActionType_ComboBox.SelectedIndexChanged += ActionType_ComboBox_SelectedIndexChanged;
        }
        /// <summary>
        /// Rebuilds the grid and the chart for the action type currently selected. Group entries
        /// are matched on _fileGroupActionType and file entries on _action. When nothing is
        /// selected, the selected type is null, so only entries whose type is null match.
        /// </summary>
        private void FillFileSummaryModal()
        {
            var selectedActionType = (string)ActionType_ComboBox.SelectedItem;
            var selectedlist = FileGroupList.Where(m => m._fileGroupActionType == selectedActionType).ToList();
            var selectedfileList = FileEntriesList.Where(m => m._action == selectedActionType).ToList();
            var series = new LiveCharts.SeriesCollection();

            if (selectedfileList.Count > 0)
            {
                // The grid and its heading may have been removed by an earlier fill with no files,
                // so they are added back here.
                if (!this.Controls.Contains(dataGridView1))
                {
                    this.Controls.Add(Table_Label);
                    this.Controls.Add(dataGridView1);
                }

                // Columns and the data source are cleared first, so columns from a previous fill
                // do not pile up when the selection changes.
                this.dataGridView1.CancelEdit();
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.DataSource = null;
                this.dataGridView1.Update();
                this.dataGridView1.Refresh();
                this.dataGridView1.AutoGenerateColumns = false;

                var timeStamp = new DataGridViewTextBoxColumn();
                timeStamp.Name = "_timeStamp";
                timeStamp.DataPropertyName = "_timeStamp";
                timeStamp.HeaderText = "Date";
                timeStamp.Visible = false;

                var Action = new DataGridViewTextBoxColumn();
                Action.Name = "_action";
                Action.DataPropertyName = "_action";
                Action.HeaderText = "Action";
                Action.Visible = false;

                var FileGroup = new DataGridViewTextBoxColumn();
                FileGroup.Name = "_fileGroup";
                FileGroup.DataPropertyName = "_fileGroup";
                FileGroup.HeaderText = "File Group";
                FileGroup.Visible = false;

                var FileName = new DataGridViewTextBoxColumn();
                FileName.Name = "_fileName";
                FileName.DataPropertyName = "_fileName";
                FileName.HeaderText = "File Name";

                var FileSize = new DataGridViewTextBoxColumn();
                FileSize.Name = "_fileSize";
                FileSize.DataPropertyName = "_fileSize";
                FileSize.HeaderText = "File Size";
                FileSize.Visible = false;

                var FileSizeStr = new DataGridViewTextBoxColumn();
                FileSizeStr.Name = "_fileSizeStr";
                FileSizeStr.DataPropertyName = "_fileSizeStr";
                FileSizeStr.HeaderText = "Transferred Data";

                // Of the columns built above, only the file name and the formatted size are added
                // to the grid, so only these two are bound and shown.
                this.dataGridView1.Columns.Add(FileName);
                this.dataGridView1.Columns.Add(FileSizeStr);

                this.dataGridView1.DataSource = selectedfileList;

                this.dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                this.dataGridView1.AllowUserToResizeRows = false;
                this.dataGridView1.RowHeadersVisible = false;
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                this.dataGridView1.MultiSelect = false;
                this.dataGridView1.Columns[0].Width = 500;
            }
            else
            {
                this.Controls.Remove(dataGridView1);
                this.Controls.Remove(Table_Label);
            }

            // Each group becomes one pie slice. Its value is the group size parsed back to a
            // double through its string form. Its label shows the preformatted size string, and an
            // empty group name is shown as "<no extension>".
            foreach (var item in selectedlist)
            {
                var serie = new LiveCharts.Wpf.PieSeries
                {
                    Title = string.IsNullOrEmpty(item._fileGroupName) ? "<no extension>" : item._fileGroupName,
                    Values = new LiveCharts.ChartValues<double> { double.Parse(item._fileGroupSize.ToString()) },
                    DataLabels = true,
                    LabelPoint = chartPoint =>
                    string.Format("{0}", item._fileGroupSizeStr),
                };
                series.Add(serie);
            }
            
            pieChart1.Series = series;
            pieChart1.LegendLocation = LiveCharts.LegendLocation.Right;
            label1.Text = "From " + selectedEndTimeStamp.ToString() + " to " + selectedStartTimeStamp.ToString();
        }

        /// <summary>
        /// The wait cursor covers the synchronous rebuild, and the default cursor is restored once
        /// it finishes.
        /// </summary>
        private void ActionType_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            FillFileSummaryModal();
            Cursor.Current = Cursors.Default;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is docked to the bottom, and the chart is anchored on all four sides so that it
        /// takes up any resized space above the grid.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FileSummaryModal));
            this.dataGridView1 = new DataGridView();
            this.pieChart1 = new LiveCharts.WinForms.PieChart();
            this.label1 = new Label();
            this.ActionType_ComboBox = new ComboBox();
            this.Table_Label = new Label();
            this.label2 = new Label();
            ((ISupportInitialize)this.dataGridView1).BeginInit();
            this.SuspendLayout();

            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = DockStyle.Bottom;
            this.dataGridView1.Location = new Point(0, 372);
            this.dataGridView1.Margin = new Padding(10);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new Size(684, 250);
            this.dataGridView1.TabIndex = 19;

            this.pieChart1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pieChart1.Location = new Point(51, 83);
            this.pieChart1.Name = "pieChart1";
            this.pieChart1.Size = new Size(562, 249);
            this.pieChart1.TabIndex = 20;
            this.pieChart1.Text = "pieChart1";

            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(12, 16);
            this.label1.MaximumSize = new Size(500, 18);
            this.label1.MinimumSize = new Size(500, 18);
            this.label1.Name = "label1";
            this.label1.Size = new Size(500, 18);
            this.label1.TabIndex = 21;
            this.label1.Text = "Showing statistics of ";

            this.ActionType_ComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ActionType_ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ActionType_ComboBox.FormattingEnabled = true;
            this.ActionType_ComboBox.Location = new Point(520, 17);
            this.ActionType_ComboBox.Name = "ActionType_ComboBox";
            this.ActionType_ComboBox.Size = new Size(152, 21);
            this.ActionType_ComboBox.TabIndex = 22;
            this.ActionType_ComboBox.SelectedIndexChanged += new EventHandler(this.ActionType_ComboBox_SelectedIndexChanged);

            this.Table_Label.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.Table_Label.AutoSize = true;
            this.Table_Label.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Table_Label.Location = new Point(12, 344);
            this.Table_Label.Name = "Table_Label";
            this.Table_Label.Size = new Size(387, 20);
            this.Table_Label.TabIndex = 23;
            this.Table_Label.Text = "Files with most data transfer for selected action:";

            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label2.Location = new Point(12, 60);
            this.label2.Name = "label2";
            this.label2.Size = new Size(307, 20);
            this.label2.TabIndex = 23;
            this.label2.Text = "Most used file types for selected action:";

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(684, 622);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Table_Label);
            this.Controls.Add(this.ActionType_ComboBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pieChart1);
            this.Controls.Add(this.dataGridView1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MinimizeBox = false;
            this.Name = "FileSummaryModal";
            this.Text = "FileSummaryModal";
            this.Load += new EventHandler(this.FileSummaryModal_Load);
            ((ISupportInitialize)this.dataGridView1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
