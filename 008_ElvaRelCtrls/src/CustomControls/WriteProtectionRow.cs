/*
 * A list row with a label and a drop-down list through which the user picks a write protection
 * mode. The combo box text is the stored choice: ModeFromString and StringFromMode translate
 * between the display strings below and WriteProtectionMode values, and the WriteProtectionMode
 * property reads and writes through them. SnapLockAllowed rebuilds the item list. currentSelection
 * remembers the last accepted mode, so the selection handler can ask for confirmation when
 * protection is first switched on and undo the pick on cancel. Offset adjusts the width of the
 * label column.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElvaRel.Ctrls.CustomControls
{
    internal class WriteProtectionRow : ListControlRow
    {
        /// <summary>
        /// Last accepted mode. It starts as NoProtection, the enum's zero value, and
        /// comboBox1_SelectedIndexChanged compares against it to decide whether to prompt.
        /// </summary>
        private WriteProtectionMode currentSelection;
        /// <summary>
        /// Each string is both the list text and a case label in ModeFromString, so all of them
        /// must stay distinct; a duplicate would not compile.
        /// </summary>
        private const String _modeDisabled = "No write protection";
        private const String _modeSnapLock = "Contoso File Retention Lock";
        private const String _modeArchived = "Write protect after copying to lower tier";
        private const String _modePurged = "Write protect after purging";
        private const String _modeReadOnly = "Write protect after setting 'Read Only'";
        private const String _modeUntilArchive = "Write protect until copied to lower tier";
        private const String _modeAll = "All files are write protected";
        private IContainer components;
        private Label label1;
        private ComboBox comboBox1;
        private TableLayoutPanel tableLayoutPanel1;

        public WriteProtectionRow()
        {
            this.InitializeComponent();
            // Fills the otherwise empty list; because the text is still empty after
            // InitializeComponent, this selects the no-protection entry.
            this.SnapLockAllowed = false;
        }

        /// <summary>
        /// Exact, case-sensitive match. Any text not in the table, such as the empty string when
        /// nothing is selected, falls through and yields NoProtection.
        /// </summary>
        protected WriteProtectionMode ModeFromString(string str)
        {
            var mode = WriteProtectionMode.NoProtection;
            switch (str)
            {
                case _modeDisabled:
                    mode = WriteProtectionMode.NoProtection;
                    break;
                case _modeArchived:
                    mode = WriteProtectionMode.AfterArchive;
                    break;
                case _modeUntilArchive:
                    mode = WriteProtectionMode.UntilArchived;
                    break;
                case _modePurged:
                    mode = WriteProtectionMode.AfterPurge;
                    break;
                case _modeReadOnly:
                    mode = WriteProtectionMode.AfterReadOnly;
                    break;
                case _modeSnapLock:
                    mode = WriteProtectionMode.SnapLock;
                    break;
                case _modeAll:
                    mode = WriteProtectionMode.All;
                    break;
            }
            return mode;
        }

        /// <summary>
        /// Inverse of ModeFromString. An integer cast to the enum that matches no member gives the
        /// empty string, which ModeFromString maps back to NoProtection.
        /// </summary>
        protected string StringFromMode(WriteProtectionMode mode)
        {
            switch (mode)
            {
                case WriteProtectionMode.NoProtection:
                    return _modeDisabled;
                case WriteProtectionMode.AfterArchive:
                    return _modeArchived;
                case WriteProtectionMode.UntilArchived:
                    return _modeUntilArchive;
                case WriteProtectionMode.AfterPurge:
                    return _modePurged;
                case WriteProtectionMode.AfterReadOnly:
                    return _modeReadOnly;
                case WriteProtectionMode.SnapLock:
                    return _modeSnapLock;
                case WriteProtectionMode.All:
                    return _modeAll;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Write-only. It rebuilds the list in a fixed order and adds the SnapLock entry second
        /// only when the value is true.
        /// </summary>
        public bool SnapLockAllowed
        {
            set
            {
                // Read before Clear, which drops the selection, so the previous choice can be put
                // back afterwards.
                var t = this.comboBox1.Text;
                this.comboBox1.Items.Clear();
                this.comboBox1.Items.Add(this.StringFromMode(WriteProtectionMode.NoProtection));
                if (value)
                {
                    this.comboBox1.Items.Add(this.StringFromMode(WriteProtectionMode.SnapLock));
                }
                this.comboBox1.Items.Add(this.StringFromMode(WriteProtectionMode.AfterArchive));
                this.comboBox1.Items.Add(this.StringFromMode(WriteProtectionMode.AfterPurge));
                this.comboBox1.Items.Add(this.StringFromMode(WriteProtectionMode.AfterReadOnly));
                this.comboBox1.Items.Add(this.StringFromMode(WriteProtectionMode.UntilArchived));
                this.comboBox1.Items.Add(this.StringFromMode(WriteProtectionMode.All));
                // Restores the saved choice if there was one; otherwise the row falls back to no
                // protection.
                if (!String.IsNullOrEmpty(t))
                {
                    this.comboBox1.Text = t;
                    return;
                }
                this.comboBox1.Text = _modeDisabled;
            }
        }

        /// <summary>
        /// Hidden from the designer's property grid. The getter reports what the list currently
        /// shows, not currentSelection.
        /// </summary>
        [Browsable(false)]
        public WriteProtectionMode WriteProtectionMode
        {
            get
            {
                return this.ModeFromString(this.comboBox1.Text);
            }
            set
            {
                // Set before the text, so the SelectedIndexChanged raised by the text change finds
                // m equal to currentSelection and shows no prompt. In the reverse order, assigning
                // AfterPurge would compare against NoProtection and ask the user.
                this.currentSelection = value;
                this.comboBox1.Text = this.StringFromMode(value);
            }
        }

        /// <summary>
        /// Returns the label column's width in pixels when that width is absolute, otherwise -1.
        /// </summary>
        public int Offset
        {
            get
            {
                var result = -1;
                if (this.tableLayoutPanel1.ColumnCount >= 1 && this.tableLayoutPanel1.ColumnStyles[0].SizeType == SizeType.Absolute)
                {
                    result = (int)this.tableLayoutPanel1.ColumnStyles[0].Width;
                }
                return result;
            }
            set
            {
                // Acts only on a two-column layout: it fixes the first column's width and gives
                // the second column the rest.
                if (this.tableLayoutPanel1.ColumnCount == 2)
                {
                    this.tableLayoutPanel1.ColumnStyles[0].SizeType = SizeType.Absolute;
                    this.tableLayoutPanel1.ColumnStyles[0].Width = value;
                    this.tableLayoutPanel1.ColumnStyles[1].SizeType = SizeType.Percent;
                    this.tableLayoutPanel1.ColumnStyles[1].Width = 100;
                }
            }
        }

        /// <summary>
        /// Prompts only when leaving NoProtection for another mode. Moves between protected modes,
        /// or back to NoProtection, are simply recorded.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            var m = this.ModeFromString(this.comboBox1.Text);
            if (m != this.currentSelection && this.currentSelection == WriteProtectionMode.NoProtection)
            {
                var result = MessageBox.Show("After activating one of the Write Protection Modes, it is not possible to disable Write Protection again.\n\nContinue, activating Write Protection for this Storage Vault?", "Write Protection", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (result != DialogResult.OK)
                {
                    // Restoring the old text raises this handler again, but m then equals
                    // currentSelection, so the prompt does not repeat.
                    this.comboBox1.Text = this.StringFromMode(this.currentSelection);
                    return;
                }
                this.currentSelection = m;
                return;
            }
            this.currentSelection = m;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-column table, with the label in a fixed 150-pixel column and the list in
        /// the remaining width. DropDownList style limits choices to the strings added by
        /// SnapLockAllowed.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelHeadContent.SuspendLayout();
            this.panelHead.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.Size = new System.Drawing.Size(475, 0);
            // 
            // panelHeadContent
            // 
            this.panelHeadContent.Controls.Add(this.tableLayoutPanel1);
            this.panelHeadContent.Size = new System.Drawing.Size(550, 30);
            // 
            // panelHead
            // 
            this.panelHead.Size = new System.Drawing.Size(475, 30);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 30);
            this.label1.TabIndex = 1;
            this.label1.Text = "Write Protection";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.DropDownWidth = 300;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(153, 3);
            this.comboBox1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(262, 21);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.comboBox1, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(550, 30);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // WriteProtectionRow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WriteProtectionRow";
            this.Size = new System.Drawing.Size(475, 30);
            this.panelHeadContent.ResumeLayout(false);
            this.panelHead.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
