namespace ElvaRel.Statistics
{
    partial class StatisticsSummary
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.cartesianChart1 = new LiveCharts.WinForms.CartesianChart();
            this.summaryChartDatePicker = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.daysComboBox = new System.Windows.Forms.ComboBox();
            this.fileCountRadioButton = new System.Windows.Forms.RadioButton();
            this.fileSizeRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.Refresh_Button = new System.Windows.Forms.Button();
            this.DataPointInfo_Label = new System.Windows.Forms.Label();
            this.MiscInfo_Label = new System.Windows.Forms.Label();
            this.button_previousDay = new System.Windows.Forms.Button();
            this.button_nextDay = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cartesianChart1
            // 
            this.cartesianChart1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cartesianChart1.Location = new System.Drawing.Point(33, 96);
            this.cartesianChart1.Name = "cartesianChart1";
            this.cartesianChart1.Size = new System.Drawing.Size(1305, 296);
            this.cartesianChart1.TabIndex = 0;
            this.cartesianChart1.Text = "cartesianChart1";
            // 
            // summaryChartDatePicker
            // 
            this.summaryChartDatePicker.Location = new System.Drawing.Point(303, 47);
            this.summaryChartDatePicker.Name = "summaryChartDatePicker";
            this.summaryChartDatePicker.Size = new System.Drawing.Size(201, 20);
            this.summaryChartDatePicker.TabIndex = 4;
            this.summaryChartDatePicker.ValueChanged += new System.EventHandler(this.summaryChartDatePicker_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(303, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 15);
            this.label1.TabIndex = 5;
            this.label1.Text = "Last Day of Interval:    ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 15);
            this.label2.TabIndex = 6;
            this.label2.Text = "Interval:  ";
            // 
            // daysComboBox
            // 
            this.daysComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.daysComboBox.FormattingEnabled = true;
            this.daysComboBox.Location = new System.Drawing.Point(33, 46);
            this.daysComboBox.Name = "daysComboBox";
            this.daysComboBox.Size = new System.Drawing.Size(121, 21);
            this.daysComboBox.TabIndex = 7;
            this.daysComboBox.SelectedIndexChanged += new System.EventHandler(this.daysComboBox_SelectedIndexChanged);
            // 
            // fileCountRadioButton
            // 
            this.fileCountRadioButton.AutoSize = true;
            this.fileCountRadioButton.Location = new System.Drawing.Point(6, 19);
            this.fileCountRadioButton.Name = "fileCountRadioButton";
            this.fileCountRadioButton.Size = new System.Drawing.Size(83, 19);
            this.fileCountRadioButton.TabIndex = 9;
            this.fileCountRadioButton.Text = "File Count ";
            this.fileCountRadioButton.UseVisualStyleBackColor = true;
            this.fileCountRadioButton.CheckedChanged += new System.EventHandler(this.fileCountRadioButton_CheckedChanged);
            // 
            // fileSizeRadioButton
            // 
            this.fileSizeRadioButton.AutoSize = true;
            this.fileSizeRadioButton.Checked = true;
            this.fileSizeRadioButton.Location = new System.Drawing.Point(96, 19);
            this.fileSizeRadioButton.Name = "fileSizeRadioButton";
            this.fileSizeRadioButton.Size = new System.Drawing.Size(126, 19);
            this.fileSizeRadioButton.TabIndex = 10;
            this.fileSizeRadioButton.TabStop = true;
            this.fileSizeRadioButton.Text = "Transferred Data   ";
            this.fileSizeRadioButton.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.fileCountRadioButton);
            this.groupBox1.Controls.Add(this.fileSizeRadioButton);
            this.groupBox1.Location = new System.Drawing.Point(1106, 28);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(232, 47);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Chart Type";
            // 
            // Refresh_Button
            // 
            this.Refresh_Button.Location = new System.Drawing.Point(170, 46);
            this.Refresh_Button.Name = "Refresh_Button";
            this.Refresh_Button.Size = new System.Drawing.Size(75, 22);
            this.Refresh_Button.TabIndex = 12;
            this.Refresh_Button.Text = "Refresh";
            this.Refresh_Button.UseVisualStyleBackColor = true;
            this.Refresh_Button.Click += new System.EventHandler(this.Refresh_Button_Click);
            // 
            // DataPointInfo_Label
            // 
            this.DataPointInfo_Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.DataPointInfo_Label.AutoEllipsis = true;
            this.DataPointInfo_Label.AutoSize = true;
            this.DataPointInfo_Label.Location = new System.Drawing.Point(33, 407);
            this.DataPointInfo_Label.Name = "DataPointInfo_Label";
            this.DataPointInfo_Label.Size = new System.Drawing.Size(128, 15);
            this.DataPointInfo_Label.TabIndex = 17;
            this.DataPointInfo_Label.Text = "Data point information";
            // 
            // MiscInfo_Label
            // 
            this.MiscInfo_Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.MiscInfo_Label.AutoEllipsis = true;
            this.MiscInfo_Label.AutoSize = true;
            this.MiscInfo_Label.Location = new System.Drawing.Point(919, 407);
            this.MiscInfo_Label.Name = "MiscInfo_Label";
            this.MiscInfo_Label.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.MiscInfo_Label.Size = new System.Drawing.Size(152, 15);
            this.MiscInfo_Label.TabIndex = 18;
            this.MiscInfo_Label.Text = "Miscellaneous information";
            this.MiscInfo_Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // button_previousDay
            // 
            this.button_previousDay.Location = new System.Drawing.Point(270, 46);
            this.button_previousDay.Name = "button_previousDay";
            this.button_previousDay.Size = new System.Drawing.Size(27, 23);
            this.button_previousDay.TabIndex = 19;
            this.button_previousDay.Text = "<";
            this.button_previousDay.UseVisualStyleBackColor = true;
            this.button_previousDay.Click += new System.EventHandler(this.button_previousDay_Click);
            // 
            // button_nextDay
            // 
            this.button_nextDay.Location = new System.Drawing.Point(510, 47);
            this.button_nextDay.Name = "button_nextDay";
            this.button_nextDay.Size = new System.Drawing.Size(27, 23);
            this.button_nextDay.TabIndex = 0;
            this.button_nextDay.Text = ">";
            this.button_nextDay.UseVisualStyleBackColor = true;
            this.button_nextDay.Click += new System.EventHandler(this.button_nextDay_Click);
            // 
            // StatisticsSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.button_nextDay);
            this.Controls.Add(this.button_previousDay);
            this.Controls.Add(this.MiscInfo_Label);
            this.Controls.Add(this.DataPointInfo_Label);
            this.Controls.Add(this.Refresh_Button);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.daysComboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.summaryChartDatePicker);
            this.Controls.Add(this.cartesianChart1);
            this.Name = "StatisticsSummary";
            this.Size = new System.Drawing.Size(1462, 441);
            this.Load += new System.EventHandler(this.StatisticsSummary_Load);
            this.Resize += new System.EventHandler(this.StatisticsSummary_Resize);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LiveCharts.WinForms.CartesianChart cartesianChart1;
        private System.Windows.Forms.DateTimePicker summaryChartDatePicker;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox daysComboBox;
        private System.Windows.Forms.RadioButton fileCountRadioButton;
        private System.Windows.Forms.RadioButton fileSizeRadioButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button Refresh_Button;
        private System.Windows.Forms.Label DataPointInfo_Label;
        private System.Windows.Forms.Label MiscInfo_Label;
        private System.Windows.Forms.Button button_previousDay;
        private System.Windows.Forms.Button button_nextDay;
    }
}
