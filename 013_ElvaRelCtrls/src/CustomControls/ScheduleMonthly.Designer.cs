namespace ElvaRel.Ctrls.CustomControls {
    partial class ScheduleMonthly {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.timeComboBoxStartTime = new PoINT.Common.TimeComboBox();
			this.comboBoxMonths = new System.Windows.Forms.ComboBox();
			this.radioButtonDay = new System.Windows.Forms.RadioButton();
			this.radioButtonWeekday = new System.Windows.Forms.RadioButton();
			this.comboBoxWeekdays = new System.Windows.Forms.ComboBox();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.timeComboBoxEndTime = new PoINT.Common.TimeComboBox();
			this.comboBoxWeekOfMonth = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point( 23, 97 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 35, 20 );
			this.label3.TabIndex = 11;
			this.label3.Text = "at";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point( 24, 3 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 34, 21 );
			this.label1.TabIndex = 9;
			this.label1.Text = "Every";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// timeComboBoxStartTime
			// 
			this.timeComboBoxStartTime.DefaultItemText = "<not set>";
			this.timeComboBoxStartTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.timeComboBoxStartTime.EnableDefaultItem = false;
			this.timeComboBoxStartTime.IntervallInMinutes = 15D;
			this.timeComboBoxStartTime.Location = new System.Drawing.Point( 65, 98 );
			this.timeComboBoxStartTime.Margin = new System.Windows.Forms.Padding( 3, 15, 3, 3 );
			this.timeComboBoxStartTime.Name = "timeComboBoxStartTime";
			this.timeComboBoxStartTime.SelectedTime = new System.DateTime( ( (long)( 0 ) ) );
			this.timeComboBoxStartTime.Size = new System.Drawing.Size( 116, 21 );
			this.timeComboBoxStartTime.TabIndex = 7;
			// 
			// comboBoxMonths
			// 
			this.comboBoxMonths.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMonths.FormattingEnabled = true;
			this.comboBoxMonths.Location = new System.Drawing.Point( 65, 3 );
			this.comboBoxMonths.Name = "comboBoxMonths";
			this.comboBoxMonths.Size = new System.Drawing.Size( 116, 21 );
			this.comboBoxMonths.TabIndex = 1;
			// 
			// radioButtonDay
			// 
			this.radioButtonDay.AutoSize = true;
			this.radioButtonDay.Location = new System.Drawing.Point( 4, 34 );
			this.radioButtonDay.Name = "radioButtonDay";
			this.radioButtonDay.Size = new System.Drawing.Size( 59, 19 );
			this.radioButtonDay.TabIndex = 2;
			this.radioButtonDay.Text = "on the";
			this.radioButtonDay.UseVisualStyleBackColor = true;
			this.radioButtonDay.CheckedChanged += new System.EventHandler( this.radioButton_CheckedChanged );
			// 
			// radioButtonWeekday
			// 
			this.radioButtonWeekday.AutoSize = true;
			this.radioButtonWeekday.Checked = true;
			this.radioButtonWeekday.Location = new System.Drawing.Point( 4, 60 );
			this.radioButtonWeekday.Name = "radioButtonWeekday";
			this.radioButtonWeekday.Size = new System.Drawing.Size( 59, 19 );
			this.radioButtonWeekday.TabIndex = 4;
			this.radioButtonWeekday.TabStop = true;
			this.radioButtonWeekday.Text = "on the";
			this.radioButtonWeekday.UseVisualStyleBackColor = true;
			this.radioButtonWeekday.CheckedChanged += new System.EventHandler( this.radioButton_CheckedChanged );
			// 
			// comboBoxWeekdays
			// 
			this.comboBoxWeekdays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWeekdays.Enabled = false;
			this.comboBoxWeekdays.FormattingEnabled = true;
			this.comboBoxWeekdays.Location = new System.Drawing.Point( 217, 60 );
			this.comboBoxWeekdays.Name = "comboBoxWeekdays";
			this.comboBoxWeekdays.Size = new System.Drawing.Size( 116, 21 );
			this.comboBoxWeekdays.TabIndex = 6;
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new System.Drawing.Point( 65, 34 );
			this.numericUpDown1.Maximum = new decimal( new int[] {
            31,
            0,
            0,
            0} );
			this.numericUpDown1.Minimum = new decimal( new int[] {
            1,
            0,
            0,
            0} );
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size( 116, 20 );
			this.numericUpDown1.TabIndex = 3;
			this.numericUpDown1.Value = new decimal( new int[] {
            1,
            0,
            0,
            0} );
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point( 184, 101 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 32, 13 );
			this.label2.TabIndex = 17;
			this.label2.Text = "until";
			// 
			// timeComboBoxEndTime
			// 
			this.timeComboBoxEndTime.DefaultItemText = "<unlimited>";
			this.timeComboBoxEndTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.timeComboBoxEndTime.EnableDefaultItem = true;
			this.timeComboBoxEndTime.FormattingEnabled = true;
			this.timeComboBoxEndTime.IntervallInMinutes = 15D;
			this.timeComboBoxEndTime.Location = new System.Drawing.Point( 217, 98 );
			this.timeComboBoxEndTime.Name = "timeComboBoxEndTime";
			this.timeComboBoxEndTime.SelectedTime = new System.DateTime( ( (long)( 0 ) ) );
			this.timeComboBoxEndTime.Size = new System.Drawing.Size( 116, 21 );
			this.timeComboBoxEndTime.TabIndex = 8;
			// 
			// comboBoxWeekOfMonth
			// 
			this.comboBoxWeekOfMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWeekOfMonth.Enabled = false;
			this.comboBoxWeekOfMonth.FormattingEnabled = true;
			this.comboBoxWeekOfMonth.Location = new System.Drawing.Point( 65, 60 );
			this.comboBoxWeekOfMonth.Name = "comboBoxWeekOfMonth";
			this.comboBoxWeekOfMonth.Size = new System.Drawing.Size( 116, 21 );
			this.comboBoxWeekOfMonth.TabIndex = 5;
			// 
			// ScheduleMonthly
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.timeComboBoxEndTime );
			this.Controls.Add( this.timeComboBoxStartTime );
			this.Controls.Add( this.comboBoxWeekdays );
			this.Controls.Add( this.comboBoxWeekOfMonth );
			this.Controls.Add( this.radioButtonWeekday );
			this.Controls.Add( this.numericUpDown1 );
			this.Controls.Add( this.radioButtonDay );
			this.Controls.Add( this.comboBoxMonths );
			this.Controls.Add( this.label2 );
			this.Controls.Add( this.label3 );
			this.Controls.Add( this.label1 );
			this.Name = "ScheduleMonthly";
			this.Size = new System.Drawing.Size( 392, 136 );
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private PoINT.Common.TimeComboBox timeComboBoxStartTime;
        private System.Windows.Forms.ComboBox comboBoxMonths;
        private System.Windows.Forms.RadioButton radioButtonDay;
        private System.Windows.Forms.RadioButton radioButtonWeekday;
        private System.Windows.Forms.ComboBox comboBoxWeekdays;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
		internal PoINT.Common.TimeComboBox timeComboBoxEndTime;
		internal System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBoxWeekOfMonth;
    }
}
