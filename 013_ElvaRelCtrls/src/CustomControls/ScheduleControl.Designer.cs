namespace ElvaRel.Ctrls.CustomControls
{
    partial class ScheduleControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButtonManual;
        private System.Windows.Forms.RadioButton radioButtonYearly;
        private System.Windows.Forms.RadioButton radioButtonMonthly;
        private System.Windows.Forms.RadioButton radioButtonWeekly;
        private System.Windows.Forms.RadioButton radioButtonDaily;
        internal ScheduleDaily scheduleDaily1;
        internal ScheduleYearly scheduleYearly1;
        internal ScheduleWeekly scheduleWeekly1;
        internal ScheduleMonthly scheduleMonthly1;
        private System.Windows.Forms.Label labelManual;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panelTrigger;
        private System.Windows.Forms.CheckBox checkBoxTrigger;
        private PoINT.Common.SizeControl sizeControl1;
        private System.Windows.Forms.Panel panelSchedule;


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ElvaRel.Ctrls.Schedule schedule1 = new ElvaRel.Ctrls.Schedule();
            ElvaRel.Ctrls.Schedule schedule2 = new ElvaRel.Ctrls.Schedule();
            ElvaRel.Ctrls.Schedule schedule3 = new ElvaRel.Ctrls.Schedule();
            ElvaRel.Ctrls.Schedule schedule4 = new ElvaRel.Ctrls.Schedule();
            this.labelManual = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonManual = new System.Windows.Forms.RadioButton();
            this.radioButtonYearly = new System.Windows.Forms.RadioButton();
            this.radioButtonMonthly = new System.Windows.Forms.RadioButton();
            this.radioButtonWeekly = new System.Windows.Forms.RadioButton();
            this.radioButtonDaily = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panelTrigger = new System.Windows.Forms.Panel();
            this.checkBoxTrigger = new System.Windows.Forms.CheckBox();
            this.sizeControl1 = new PoINT.Common.SizeControl();
            this.panelSchedule = new System.Windows.Forms.Panel();
            this.scheduleDaily1 = new ElvaRel.Ctrls.CustomControls.ScheduleDaily();
            this.scheduleWeekly1 = new ElvaRel.Ctrls.CustomControls.ScheduleWeekly();
            this.scheduleMonthly1 = new ElvaRel.Ctrls.CustomControls.ScheduleMonthly();
            this.scheduleYearly1 = new ElvaRel.Ctrls.CustomControls.ScheduleYearly();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panelTrigger.SuspendLayout();
            this.panelSchedule.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelManual
            // 
            this.labelManual.Location = new System.Drawing.Point(181, 12);
            this.labelManual.Name = "labelManual";
            this.labelManual.Padding = new System.Windows.Forms.Padding(5);
            this.labelManual.Size = new System.Drawing.Size(100, 23);
            this.labelManual.TabIndex = 4;
            this.labelManual.Text = "The policies will only be evaluated on a manual trigger.";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonManual);
            this.groupBox1.Controls.Add(this.radioButtonYearly);
            this.groupBox1.Controls.Add(this.radioButtonMonthly);
            this.groupBox1.Controls.Add(this.radioButtonWeekly);
            this.groupBox1.Controls.Add(this.radioButtonDaily);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(114, 216);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Execution Mode";
            // 
            // radioButtonManual
            // 
            this.radioButtonManual.AutoSize = true;
            this.radioButtonManual.Checked = true;
            this.radioButtonManual.Location = new System.Drawing.Point(6, 108);
            this.radioButtonManual.Name = "radioButtonManual";
            this.radioButtonManual.Size = new System.Drawing.Size(60, 17);
            this.radioButtonManual.TabIndex = 4;
            this.radioButtonManual.TabStop = true;
            this.radioButtonManual.Text = "Manual";
            this.radioButtonManual.UseVisualStyleBackColor = true;
            this.radioButtonManual.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonYearly
            // 
            this.radioButtonYearly.AutoSize = true;
            this.radioButtonYearly.Location = new System.Drawing.Point(6, 87);
            this.radioButtonYearly.Name = "radioButtonYearly";
            this.radioButtonYearly.Size = new System.Drawing.Size(54, 17);
            this.radioButtonYearly.TabIndex = 3;
            this.radioButtonYearly.TabStop = true;
            this.radioButtonYearly.Text = "Yearly";
            this.radioButtonYearly.UseVisualStyleBackColor = true;
            this.radioButtonYearly.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonMonthly
            // 
            this.radioButtonMonthly.AutoSize = true;
            this.radioButtonMonthly.Location = new System.Drawing.Point(6, 65);
            this.radioButtonMonthly.Name = "radioButtonMonthly";
            this.radioButtonMonthly.Size = new System.Drawing.Size(62, 17);
            this.radioButtonMonthly.TabIndex = 2;
            this.radioButtonMonthly.TabStop = true;
            this.radioButtonMonthly.Text = "Monthly";
            this.radioButtonMonthly.UseVisualStyleBackColor = true;
            this.radioButtonMonthly.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonWeekly
            // 
            this.radioButtonWeekly.AutoSize = true;
            this.radioButtonWeekly.Location = new System.Drawing.Point(6, 42);
            this.radioButtonWeekly.Name = "radioButtonWeekly";
            this.radioButtonWeekly.Size = new System.Drawing.Size(61, 17);
            this.radioButtonWeekly.TabIndex = 1;
            this.radioButtonWeekly.TabStop = true;
            this.radioButtonWeekly.Text = "Weekly";
            this.radioButtonWeekly.UseVisualStyleBackColor = true;
            this.radioButtonWeekly.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonDaily
            // 
            this.radioButtonDaily.AutoSize = true;
            this.radioButtonDaily.Location = new System.Drawing.Point(6, 19);
            this.radioButtonDaily.Name = "radioButtonDaily";
            this.radioButtonDaily.Size = new System.Drawing.Size(48, 17);
            this.radioButtonDaily.TabIndex = 0;
            this.radioButtonDaily.TabStop = true;
            this.radioButtonDaily.Text = "Daily";
            this.radioButtonDaily.UseVisualStyleBackColor = true;
            this.radioButtonDaily.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.panelTrigger);
            this.groupBox2.Controls.Add(this.panelSchedule);
            this.groupBox2.Location = new System.Drawing.Point(123, 3);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(300, 216);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Execution Parameter";
            // 
            // panelTrigger
            // 
            this.panelTrigger.Controls.Add(this.checkBoxTrigger);
            this.panelTrigger.Controls.Add(this.sizeControl1);
            this.panelTrigger.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelTrigger.Location = new System.Drawing.Point(3, 155);
            this.panelTrigger.Name = "panelTrigger";
            this.panelTrigger.Size = new System.Drawing.Size(294, 58);
            this.panelTrigger.TabIndex = 6;
            // 
            // checkBoxTrigger
            // 
            this.checkBoxTrigger.AutoSize = true;
            this.checkBoxTrigger.Location = new System.Drawing.Point(4, 7);
            this.checkBoxTrigger.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.checkBoxTrigger.Name = "checkBoxTrigger";
            this.checkBoxTrigger.Size = new System.Drawing.Size(202, 17);
            this.checkBoxTrigger.TabIndex = 1;
            this.checkBoxTrigger.Text = "Execute only if data volume exceeds:";
            this.checkBoxTrigger.UseVisualStyleBackColor = true;
            this.checkBoxTrigger.CheckedChanged += new System.EventHandler(this.checkBoxTrigger_CheckedChanged);
            // 
            // sizeControl1
            // 
            this.sizeControl1.BackColor = System.Drawing.Color.White;
            this.sizeControl1.Enabled = false;
            this.sizeControl1.Location = new System.Drawing.Point(65, 30);
            this.sizeControl1.Maximum = ((ulong)(109951162777600ul));
            this.sizeControl1.MeasureUnits = new string[] {
        "Byte",
        "KByte",
        "MByte",
        "GByte",
        "TByte"};
            this.sizeControl1.Minimum = ((ulong)(1ul));
            this.sizeControl1.Name = "sizeControl1";
            this.sizeControl1.Size = new System.Drawing.Size(116, 20);
            this.sizeControl1.StepSize = 1D;
            this.sizeControl1.TabIndex = 0;
            this.sizeControl1.Text = "1000 MByte";
            this.sizeControl1.Threshold = ((ulong)(1024ul));
            this.sizeControl1.Value = ((ulong)(1048576000ul));
            // 
            // panelSchedule
            // 
            this.panelSchedule.Controls.Add(this.scheduleDaily1);
            this.panelSchedule.Controls.Add(this.scheduleWeekly1);
            this.panelSchedule.Controls.Add(this.scheduleMonthly1);
            this.panelSchedule.Controls.Add(this.scheduleYearly1);
            this.panelSchedule.Controls.Add(this.labelManual);
            this.panelSchedule.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSchedule.Location = new System.Drawing.Point(3, 16);
            this.panelSchedule.Name = "panelSchedule";
            this.panelSchedule.Size = new System.Drawing.Size(294, 127);
            this.panelSchedule.TabIndex = 5;
            // 
            // scheduleDaily1
            // 
            this.scheduleDaily1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scheduleDaily1.IsEndTimeSupported = true;
            this.scheduleDaily1.Location = new System.Drawing.Point(0, 0);
            this.scheduleDaily1.Name = "scheduleDaily1";
            schedule1.Day = 0;
            schedule1.DayOfWeek = DayOfWeek.Monday | DayOfWeek.Tuesday | DayOfWeek.Wednesday | DayOfWeek.Thursday | DayOfWeek.Friday | DayOfWeek.Saturday | DayOfWeek.Sunday;
            schedule1.EndHour = 0;
            schedule1.EndMinute = 0;
            schedule1.IsEndTimeValid = false;
            schedule1.Month = 0;
            schedule1.Multiplier = 0;
            schedule1.ScheduleType = ElvaRel.Ctrls.ScheduleType.Daily;
            schedule1.StartHour = 15;
            schedule1.StartMinute = 0;
            this.scheduleDaily1.Schedule = schedule1;
            this.scheduleDaily1.Size = new System.Drawing.Size(294, 127);
            this.scheduleDaily1.TabIndex = 0;
            this.scheduleDaily1.Visible = false;
            // 
            // scheduleWeekly1
            // 
            this.scheduleWeekly1.IsEndTimeSupported = true;
            this.scheduleWeekly1.Location = new System.Drawing.Point(0, 0);
            this.scheduleWeekly1.Name = "scheduleWeekly1";
            schedule2.Day = 0;
            schedule2.DayOfWeek = DayOfWeek.Sunday;
            schedule2.EndHour = 0;
            schedule2.EndMinute = 0;
            schedule2.IsEndTimeValid = false;
            schedule2.Month = 0;
            schedule2.Multiplier = 1;
            schedule2.ScheduleType = ElvaRel.Ctrls.ScheduleType.Weekly;
            schedule2.StartHour = 15;
            schedule2.StartMinute = 0;
            this.scheduleWeekly1.Schedule = schedule2;
            this.scheduleWeekly1.Size = new System.Drawing.Size(72, 106);
            this.scheduleWeekly1.TabIndex = 2;
            this.scheduleWeekly1.Visible = false;
            // 
            // scheduleMonthly1
            // 
            this.scheduleMonthly1.IsEndTimeSupported = true;
            this.scheduleMonthly1.Location = new System.Drawing.Point(0, 0);
            this.scheduleMonthly1.Name = "scheduleMonthly1";
            schedule3.Day = 0;
            schedule3.EndHour = 0;
            schedule3.EndMinute = 0;
            schedule3.IsEndTimeValid = false;
            schedule3.Month = 0;
            schedule3.Multiplier = 1;
            schedule3.ScheduleType = ElvaRel.Ctrls.ScheduleType.Monthly;
            schedule3.StartHour = 15;
            schedule3.StartMinute = 0;
            this.scheduleMonthly1.Schedule = schedule3;
            this.scheduleMonthly1.Size = new System.Drawing.Size(88, 85);
            this.scheduleMonthly1.TabIndex = 1;
            this.scheduleMonthly1.Visible = false;
            // 
            // scheduleYearly1
            // 
            this.scheduleYearly1.IsEndTimeSupported = true;
            this.scheduleYearly1.Location = new System.Drawing.Point(129, 46);
            this.scheduleYearly1.Name = "scheduleYearly1";
            schedule4.Day = 1;
            schedule4.EndHour = 0;
            schedule4.EndMinute = 0;
            schedule4.IsEndTimeValid = false;
            schedule4.Month = 1;
            schedule4.Multiplier = 1;
            schedule4.ScheduleType = ElvaRel.Ctrls.ScheduleType.Yearly;
            schedule4.StartHour = 15;
            schedule4.StartMinute = 0;
            this.scheduleYearly1.Schedule = schedule4;
            this.scheduleYearly1.Size = new System.Drawing.Size(152, 87);
            this.scheduleYearly1.TabIndex = 3;
            this.scheduleYearly1.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(426, 224);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // ScheduleControl
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ScheduleControl";
            this.Size = new System.Drawing.Size(426, 224);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.panelTrigger.ResumeLayout(false);
            this.panelTrigger.PerformLayout();
            this.panelSchedule.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
