/*
 * Settings row for automatic file deletion. A checkbox switches deletion on, a spinner gives the
 * age in days, two On/Off checkboxes select whether files with expired retention are included and
 * whether volume cleanup is triggered, and a drop-down gives the cleanup size threshold. The
 * enable checkbox and the trigger checkbox decide which inputs are enabled, through InitItems,
 * AddItems and RemoveItems. FileAge converts between the spinner's days and seconds, and keeps a
 * sub-day value set from code in _internalDaysValueInSeconds until the user edits the spinner.
 * CleanupThresold maps byte counts to drop-down entries.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElvaRel.Ctrls.Rows
{
    /// <summary>
    /// Summary description for FileDeletionRow.
    /// </summary>
    internal class FileDeletionRow : ListControlRow
    {
        #region private attributes
        /// <summary>
        /// Age below one day, in seconds, stored by the FileAge setter; 0 means the spinner's day
        /// count applies. It is cleared when the user types into the spinner or changes its value.
        /// </summary>
        private ulong _internalDaysValueInSeconds = 0;
        private const ulong SECONDS_IN_A_DAY = 86400;
        /// <summary>
        /// Days shown in the spinner when FileAge is set to 0.
        /// </summary>
        private const int FILE_AGE_DEFAULT = 90;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox fileDeletionEnableCheckBox;
        private System.Windows.Forms.ComboBox cleanupThresoldComboBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox triggerVolumeCleanupCheckBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox includeFileWithRetentionCheckBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label fileAgeLabel;
        private System.Windows.Forms.NumericUpDown fileAgeUpDown;
        #endregion

        #region Constructor
        public FileDeletionRow()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The header is sized to panel1 so that every input sits in the header, and the
            // drop-down is filled before InitItems runs.
            IsProgressiveDisclosureVisible = false;
            Expanded = true;
            SetHeaderHeight(panel1.Height);
            initCleanupThresoldComboBox();

            // The enable checkbox starts unchecked, so this call leaves every input disabled.
            InitItems();
        }
        #endregion

        #region public Event
        /// <summary>
        /// Raised after the include checkbox changes, whether the user clicked it or
        /// IncludeFileWithRetentionEnabled set it.
        /// </summary>
        public event System.EventHandler IncludeFileWithRetentionCheckedChanged;
        #endregion

        #region private Methods

        /// <summary>
        /// With bIsClickedEvent true (the enable checkbox changed), enabling also fills a zero
        /// spinner with the default. Without it, only the Enabled states are updated.
        /// </summary>
        private void InitItems(bool bIsClickedEvent = false)
        {
            if (bIsClickedEvent)
            {
                if (fileDeletionEnableCheckBox.Checked == true)
                {
                    AddItems();

                    if(fileAgeUpDown.Value == 0)
                    {
                        fileAgeUpDown.Value = FILE_AGE_DEFAULT;
                    }
                    includeFileWithRetentionCheckBox.Checked = IncludeFileWithRetentionEnabled;
                    triggerVolumeCleanupCheckBox.Checked = TriggerVolumeCleanupEnabled;
                }
                else
                {
                    RemoveItems();
                }
                return;
            }

            if (fileDeletionEnableCheckBox.Checked == false)
            {
                RemoveItems();
            }
            else
            {
                AddItems();
            }
        }

        private void RemoveItems()
        {
            fileAgeUpDown.Enabled = false;
            this.fileAgeLabel.Enabled = false;
            this.label1.Enabled = false;
            this.label2.Enabled = false;
            this.includeFileWithRetentionCheckBox.Enabled = false;
            this.label3.Enabled = false;
            this.triggerVolumeCleanupCheckBox.Enabled = false;
            this.label4.Enabled = false;
            this.cleanupThresoldComboBox.Enabled = false;
        }

        /// <summary>
        /// The threshold label and drop-down are enabled only while volume cleanup is switched on.
        /// The other inputs follow the enable checkbox alone.
        /// </summary>
        private void AddItems()
        {
            fileAgeUpDown.Enabled = true;
            this.fileAgeLabel.Enabled = true;
            this.label1.Enabled = true;
            this.label2.Enabled = true;
            this.includeFileWithRetentionCheckBox.Enabled = true;
            this.label3.Enabled = true;
            this.triggerVolumeCleanupCheckBox.Enabled = true;
            if(TriggerVolumeCleanupEnabled == true)
            {
                this.label4.Enabled = true;
                this.cleanupThresoldComboBox.Enabled = true;
            }
            else
            {
                this.label4.Enabled = false;
                this.cleanupThresoldComboBox.Enabled = false;
            }

        }

        /// <summary>
        /// Each entry's Value is a byte count in powers of 1024, e.g. 100 MByte = 100 × 1024 × 1024
        /// = 104857600. Entries of 2 GByte and above exceed int, so from 1 GByte on they are
        /// written as ulong; the getter's Convert.ToUInt64 accepts both kinds of boxed value.
        /// </summary>
        private void initCleanupThresoldComboBox()
        {
            this.cleanupThresoldComboBox.Items.Clear();

            this.cleanupThresoldComboBox.Items.Add(new ComboboxItem { Text = "No threshold", Value = 0 });
            this.cleanupThresoldComboBox.Items.Add(new ComboboxItem { Text = "100 MByte", Value = 104857600});
            this.cleanupThresoldComboBox.Items.Add(new ComboboxItem { Text = "500 MByte", Value = 524288000});
            this.cleanupThresoldComboBox.Items.Add(new ComboboxItem { Text = "1 GByte", Value = 1073741824ul});
            this.cleanupThresoldComboBox.Items.Add(new ComboboxItem { Text = "2 GByte", Value = 2147483648ul});
            this.cleanupThresoldComboBox.Items.Add(new ComboboxItem { Text = "3 GByte", Value = 3221225472ul});
            this.cleanupThresoldComboBox.Items.Add(new ComboboxItem { Text = "4 GByte", Value = 4294967296ul});

            // Selecting an entry here keeps SelectedItem non-null for the CleanupThresold getter.
            this.cleanupThresoldComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// The combo box shows each item through ToString, so Text is the visible label and Value
        /// carries the byte count.
        /// </summary>
        public class ComboboxItem
        {
            public string Text { get; set; }
            public object Value { get; set; }

            public override string ToString()
            {
                return Text;
            }
        }

        #endregion

        #region CheckBoxes

        private void fileDeletionEnableCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            InitItems(true);
        }

        private void includeFileWithRetentionCheckBox_Click(object sender, System.EventArgs e)
        {
            if (includeFileWithRetentionCheckBox.Checked == true)
                IncludeFileWithRetentionEnabled = false;
            else
                IncludeFileWithRetentionEnabled = true;
        }

        /// <summary>
        /// Updates the On/Off caption, then notifies subscribers.
        /// </summary>
        private void includeFileWithRetentionCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SetFileWithRetentionCheckboxLabel();
            if (IncludeFileWithRetentionCheckedChanged != null)
            {
                IncludeFileWithRetentionCheckedChanged(this, EventArgs.Empty);
            }
        }
        
        /// <summary>
        /// The new Font is built from the current one, so only the style changes: bold for On,
        /// regular for Off.
        /// </summary>
        private void SetFileWithRetentionCheckboxLabel()
        {
            if (includeFileWithRetentionCheckBox.Checked)
            {
                includeFileWithRetentionCheckBox.Text = "On";
                includeFileWithRetentionCheckBox.Font = new Font(includeFileWithRetentionCheckBox.Font, FontStyle.Bold);
            }
            else
            {
                includeFileWithRetentionCheckBox.Text = "Off";
                includeFileWithRetentionCheckBox.Font = new Font(includeFileWithRetentionCheckBox.Font, FontStyle.Regular);
            }
        }

        private void cleanupThresold_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cleanupThresoldFileSize = (cleanupThresoldComboBox.SelectedItem as ComboboxItem).Value;
        }
        /// <summary>
        /// Reads the state through TriggerVolumeCleanupEnabled, which returns the same checkbox's
        /// Checked value.
        /// </summary>
        private void SetTriggerVolumeCleanupCheckboxLabel()
        {
            if (TriggerVolumeCleanupEnabled)
            {
                triggerVolumeCleanupCheckBox.Text = "On";
                triggerVolumeCleanupCheckBox.Font = new Font(triggerVolumeCleanupCheckBox.Font, FontStyle.Bold);
            }
            else
            {
                triggerVolumeCleanupCheckBox.Text = "Off";
                triggerVolumeCleanupCheckBox.Font = new Font(triggerVolumeCleanupCheckBox.Font, FontStyle.Regular);
            }
        }

        #endregion

        #region public properties
        
        // FileRetentionTime
        public ulong FileAge
        {
            // Returns 0 whenever deletion is switched off. Otherwise it returns days × 86400, e.g.
            // 30 days → 2592000. A stored sub-day value replaces that result.
            get
            {
                ulong fileAgeSeconds = 0;

                if (fileDeletionEnableCheckBox.Checked == true)
                {
                    fileAgeSeconds = (ulong)fileAgeUpDown.Value * SECONDS_IN_A_DAY;

                    //    value from mapper is smaller than a day, in seconds use it instead of the days value
                    if (_internalDaysValueInSeconds < SECONDS_IN_A_DAY && _internalDaysValueInSeconds != 0)
                    {
                        fileAgeSeconds = _internalDaysValueInSeconds;
                    }
                }

                return fileAgeSeconds;
            }

            // Example: 3600 stores 3600 and shows 1 day, and the getter then returns 3600. 172800
            // clears the stored value and shows 2 days. 0 shows 90 days and leaves the enable
            // checkbox unchanged. value / 86400 must fall within the spinner's range of 1 to 3650.
            set
            {
                // Detached so that the spinner changes made below do not reach
                // fileAgeUpDown_ValueChanged, which would clear the sub-day value just stored.
                fileAgeUpDown.ValueChanged -= new EventHandler(fileAgeUpDown_ValueChanged);

                // get internal days
                if (value < SECONDS_IN_A_DAY)
                    _internalDaysValueInSeconds = value;
                else
                    _internalDaysValueInSeconds = 0;

                ulong fileAgeDays = value / SECONDS_IN_A_DAY;

                // handle internal day in seconds, use 1 day
                if (_internalDaysValueInSeconds > 0)
                    fileAgeDays = 1;

                if (fileAgeDays == 0)
                    fileAgeUpDown.Value = FILE_AGE_DEFAULT;
                else
                    fileAgeUpDown.Value = fileAgeDays;

                // Checking the box raises fileDeletionEnableCheckBox_CheckedChanged, which enables
                // the inputs.
                if (value > 0)
                    fileDeletionEnableCheckBox.Checked = true;

                // Reattached so that later user edits clear the sub-day value again.
                fileAgeUpDown.ValueChanged += new EventHandler(fileAgeUpDown_ValueChanged);
            }
        }

        /// <summary>
        /// Setting this raises the include checkbox's CheckedChanged when the state changes, and
        /// that handler fires IncludeFileWithRetentionCheckedChanged.
        /// </summary>
        public bool IncludeFileWithRetentionEnabled
        {
            get
            {
                return includeFileWithRetentionCheckBox.Checked;
            }
            set
            {
                if (value == true)
                    includeFileWithRetentionCheckBox.Checked = true;
                else
                    includeFileWithRetentionCheckBox.Checked = false;
            }
        }

        public bool TriggerVolumeCleanupEnabled
        {
            get
            {
                return triggerVolumeCleanupCheckBox.Checked;
            }
            set
            {
                    triggerVolumeCleanupCheckBox.Checked = value;
            }
        }

        public ulong CleanupThresold
        {
            get
            {
                // Returns the selected entry's byte count, 0 for "No threshold".
                return Convert.ToUInt64((cleanupThresoldComboBox.SelectedItem as ComboboxItem).Value);
            }
            // Only the six listed byte counts select a matching entry, e.g. 1073741824 selects
            // index 3 (1 GByte). Any other value, 0 included, selects "No threshold".
            set
            {
                switch (value)
                {
                    case 104857600:
                        cleanupThresoldComboBox.SelectedIndex = 1;
                        break;

                    case 524288000:
                        cleanupThresoldComboBox.SelectedIndex = 2;
                        break;

                    case 1073741824:
                        cleanupThresoldComboBox.SelectedIndex = 3;
                        break;

                    case 2147483648:
                        cleanupThresoldComboBox.SelectedIndex = 4;
                        break;

                    case 3221225472:
                        cleanupThresoldComboBox.SelectedIndex = 5;
                        break;

                    case 4294967296:
                        cleanupThresoldComboBox.SelectedIndex = 6;
                        break;

                    default:
                        cleanupThresoldComboBox.SelectedIndex = 0;
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Keeps the On/Off caption and the enabled state of the threshold label and drop-down in
        /// step with the trigger checkbox.
        /// </summary>
        private void triggerVolumeCleanupCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if(triggerVolumeCleanupCheckBox.Checked == true)
            {
                this.TriggerVolumeCleanupEnabled = true;
                SetTriggerVolumeCleanupCheckboxLabel();
                this.cleanupThresoldComboBox.Enabled = true;
                this.label4.Enabled = true;
            }
            else
            {
                this.TriggerVolumeCleanupEnabled = false;
                SetTriggerVolumeCleanupCheckboxLabel();
                this.cleanupThresoldComboBox.Enabled = false;
                this.label4.Enabled = false;
            }
        }   // triggerVolumeCleanupCheckBox_CheckedChanged

        #region Event Handler

        /// <summary>
        /// Typing a value means the user now sets the age in whole days, so the stored sub-day
        /// value is dropped.
        /// </summary>
        private void fileAgeUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {

            if (_internalDaysValueInSeconds > 0)
            {
                //   a value was typed in manually, return to value
                //   entered by the user
                _internalDaysValueInSeconds = 0;

            }
        }

        /// <summary>
        /// Fires only for user changes and changes made outside the FileAge setter, because that
        /// setter detaches this handler.
        /// </summary>
        private void fileAgeUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (_internalDaysValueInSeconds > 0)
            {
                //   spin buttons were used to manually change the value, return to value
                //   entered by the user
                _internalDaysValueInSeconds = 0;
            }
        }

        #endregion

        #region Dispose
        /// <summary>
        /// Releases the designer container, then lets the base row dispose its controls.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.cleanupThresoldComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.triggerVolumeCleanupCheckBox = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.includeFileWithRetentionCheckBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.fileAgeLabel = new System.Windows.Forms.Label();
            this.fileAgeUpDown = new System.Windows.Forms.NumericUpDown();
            this.fileDeletionEnableCheckBox = new System.Windows.Forms.CheckBox();
            this.panelHeadContent.SuspendLayout();
            this.panelHead.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileAgeUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.Size = new System.Drawing.Size(405, 170);
            // 
            // panelHeadContent
            // 
            this.panelHeadContent.Controls.Add(panel1);
            this.panelHeadContent.Size = new System.Drawing.Size(405, 170);
            // 
            // panelHead
            // 
            this.panelHead.Size = new System.Drawing.Size(405, 170);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cleanupThresoldComboBox);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.triggerVolumeCleanupCheckBox);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.includeFileWithRetentionCheckBox);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.fileAgeLabel);
            this.panel1.Controls.Add(this.fileAgeUpDown);
            this.panel1.Controls.Add(this.fileDeletionEnableCheckBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(405, 170);
            this.panel1.TabIndex = 0;
            // 
            // cleanupThresoldComboBox
            // 
            this.cleanupThresoldComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cleanupThresoldComboBox.FormattingEnabled = true;
            this.cleanupThresoldComboBox.Location = new System.Drawing.Point(227, 129);
            this.cleanupThresoldComboBox.Name = "cleanupThresoldComboBox";
            this.cleanupThresoldComboBox.Size = new System.Drawing.Size(121, 21);
            this.cleanupThresoldComboBox.TabIndex = 9;
            this.cleanupThresoldComboBox.SelectedIndexChanged += new System.EventHandler(this.cleanupThresold_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 133);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Cleanup Threshold";
            // 
            // triggerVolumeCleanupCheckBox
            // 
            this.triggerVolumeCleanupCheckBox.AutoSize = true;
            this.triggerVolumeCleanupCheckBox.Location = new System.Drawing.Point(227, 98);
            this.triggerVolumeCleanupCheckBox.Name = "triggerVolumeCleanupCheckBox";
            this.triggerVolumeCleanupCheckBox.Size = new System.Drawing.Size(40, 17);
            this.triggerVolumeCleanupCheckBox.TabIndex = 7;
            this.triggerVolumeCleanupCheckBox.Text = "Off";
            this.triggerVolumeCleanupCheckBox.UseVisualStyleBackColor = true;
            this.triggerVolumeCleanupCheckBox.CheckedChanged += new System.EventHandler(this.triggerVolumeCleanupCheckBox_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 100);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Trigger Volume Cleanup";
            // 
            // includeFileWithRetentionCheckBox
            // 
            this.includeFileWithRetentionCheckBox.AutoSize = true;
            this.includeFileWithRetentionCheckBox.Location = new System.Drawing.Point(227, 65);
            this.includeFileWithRetentionCheckBox.Name = "includeFileWithRetentionCheckBox";
            this.includeFileWithRetentionCheckBox.Size = new System.Drawing.Size(40, 17);
            this.includeFileWithRetentionCheckBox.TabIndex = 5;
            this.includeFileWithRetentionCheckBox.Text = "Off";
            this.includeFileWithRetentionCheckBox.UseVisualStyleBackColor = true;
            this.includeFileWithRetentionCheckBox.CheckedChanged += new System.EventHandler(this.includeFileWithRetentionCheckBox_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(175, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Include Files with Expired Retention";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(353, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "days";
            // 
            // fileAgeLabel
            // 
            this.fileAgeLabel.AutoSize = true;
            this.fileAgeLabel.Location = new System.Drawing.Point(4, 34);
            this.fileAgeLabel.Name = "fileAgeLabel";
            this.fileAgeLabel.Size = new System.Drawing.Size(135, 13);
            this.fileAgeLabel.TabIndex = 2;
            this.fileAgeLabel.Text = "Remove Deleted Files after";
            // 
            // fileAgeUpDown
            // 
            this.fileAgeUpDown.Location = new System.Drawing.Point(227, 30);
            this.fileAgeUpDown.Maximum = new decimal(new int[] {
            3650,
            0,
            0,
            0});
            this.fileAgeUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.fileAgeUpDown.Name = "fileAgeUpDown";
            this.fileAgeUpDown.Size = new System.Drawing.Size(120, 20);
            this.fileAgeUpDown.TabIndex = 1;
            this.fileAgeUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.fileAgeUpDown.ValueChanged += new System.EventHandler(this.fileAgeUpDown_ValueChanged);
            this.fileAgeUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fileAgeUpDown_KeyPress);
            // 
            // fileDeletionEnableCheckBox
            // 
            this.fileDeletionEnableCheckBox.AutoSize = true;
            this.fileDeletionEnableCheckBox.Location = new System.Drawing.Point(4, 4);
            this.fileDeletionEnableCheckBox.Name = "fileDeletionEnableCheckBox";
            this.fileDeletionEnableCheckBox.Size = new System.Drawing.Size(120, 17);
            this.fileDeletionEnableCheckBox.TabIndex = 0;
            this.fileDeletionEnableCheckBox.Text = "Enable File Deletion";
            this.fileDeletionEnableCheckBox.UseVisualStyleBackColor = true;
            this.fileDeletionEnableCheckBox.CheckedChanged += new System.EventHandler(this.fileDeletionEnableCheckBox_CheckedChanged);
            // 
            // FileDeletionRow
            // 
            this.Name = "FileDeletionRow";
            this.Size = new System.Drawing.Size(405, 170);
            this.panelHeadContent.ResumeLayout(false);
            this.panelHead.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileAgeUpDown)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
