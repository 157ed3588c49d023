/*
 * Lets the user choose a yearly recurrence in one of two modes: a fixed day of a month, or a
 * weekday within a month, each with a start time and an optional end time. Two radio buttons pick
 * the mode, and UpdateSelection enables only the controls of the chosen mode. The Schedule
 * property converts in both directions, reusing ScheduleWeekly's static helpers for the
 * multiplier, the weekday and the times. When a schedule is loaded, its Day value decides which
 * mode is shown.
 */
using System;
using System.Windows.Forms;
using PoINT.Common;

namespace ElvaRel.Ctrls.CustomControls
{
	#region class ScheduleYearly
	internal class ScheduleYearly : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton radioButtonDayOfWeek;
		private System.Windows.Forms.RadioButton radioButtonDay;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private TimeComboBox timeComboBoxStartTime;
		private ComboBox comboBoxWeekday;
		private ComboBox comboBoxYear;
		#region IDesigner generated UI code
		private ComboBox comboBoxMonth2;
		private Label label2;
		private ComboBox comboBoxMonth1;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		#endregion
		internal PoINT.Common.TimeComboBox timeComboBoxEndTime;
		internal Label label4;
		/// <summary>
		/// Mirrors the visibility of the end-time controls; while it is false, GetScheduleFromUI
		/// marks the end time invalid.
		/// </summary>
		private bool isEndTimeSupported = true;

		#region constructor/destructor

		public ScheduleYearly()
		{
			InitializeComponent();
			InitializeYears();
			InitializeMonths(this.comboBoxMonth1);
			InitializeMonths(this.comboBoxMonth2);
			ScheduleWeekly.InitializeWeekdays(this.comboBoxWeekday);
			InitializeTime();
			// InitializeComponent sets radioButtonDay.Checked before that button's handler is
			// attached, so this call is what first applies the enabled states.
			UpdateSelection();
		}
		

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion constructor/destructor

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.radioButtonDayOfWeek = new System.Windows.Forms.RadioButton();
			this.radioButtonDay = new System.Windows.Forms.RadioButton();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.timeComboBoxStartTime = new PoINT.Common.TimeComboBox();
			this.comboBoxWeekday = new System.Windows.Forms.ComboBox();
			this.comboBoxYear = new System.Windows.Forms.ComboBox();
			this.comboBoxMonth2 = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxMonth1 = new System.Windows.Forms.ComboBox();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.timeComboBoxEndTime = new PoINT.Common.TimeComboBox();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.SuspendLayout();
			// 
			// radioButtonDayOfWeek
			// 
			this.radioButtonDayOfWeek.AutoSize = true;
			this.radioButtonDayOfWeek.Location = new System.Drawing.Point(4, 60);
			this.radioButtonDayOfWeek.Name = "radioButtonDayOfWeek";
			this.radioButtonDayOfWeek.Size = new System.Drawing.Size(58, 19);
			this.radioButtonDayOfWeek.TabIndex = 21;
			this.radioButtonDayOfWeek.TabStop = true;
			this.radioButtonDayOfWeek.Text = "on 1st";
			this.radioButtonDayOfWeek.UseVisualStyleBackColor = true;
			this.radioButtonDayOfWeek.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButtonDay
			// 
			this.radioButtonDay.AutoSize = true;
			this.radioButtonDay.Checked = true;
			this.radioButtonDay.Location = new System.Drawing.Point(4, 34);
			this.radioButtonDay.Name = "radioButtonDay";
			this.radioButtonDay.Size = new System.Drawing.Size(59, 19);
			this.radioButtonDay.TabIndex = 20;
			this.radioButtonDay.TabStop = true;
			this.radioButtonDay.Text = "on the";
			this.radioButtonDay.UseVisualStyleBackColor = true;
			this.radioButtonDay.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(23, 97);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(35, 20);
			this.label3.TabIndex = 19;
			this.label3.Text = "at";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(34, 21);
			this.label1.TabIndex = 18;
			this.label1.Text = "Every";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// timeComboBoxStartTime
			// 
			this.timeComboBoxStartTime.DefaultItemText = "<not set>";
			this.timeComboBoxStartTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.timeComboBoxStartTime.EnableDefaultItem = false;
			this.timeComboBoxStartTime.IntervallInMinutes = 15D;
			this.timeComboBoxStartTime.Location = new System.Drawing.Point(65, 98);
			this.timeComboBoxStartTime.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
			this.timeComboBoxStartTime.Name = "timeComboBoxStartTime";
			this.timeComboBoxStartTime.SelectedTime = new System.DateTime(((long)(0)));
			this.timeComboBoxStartTime.Size = new System.Drawing.Size(116, 21);
			this.timeComboBoxStartTime.TabIndex = 17;
			// 
			// comboBoxWeekday
			// 
			this.comboBoxWeekday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWeekday.FormattingEnabled = true;
			this.comboBoxWeekday.Location = new System.Drawing.Point(65, 59);
			this.comboBoxWeekday.Name = "comboBoxWeekday";
			this.comboBoxWeekday.Size = new System.Drawing.Size(116, 21);
			this.comboBoxWeekday.TabIndex = 16;
			// 
			// comboBoxYear
			// 
			this.comboBoxYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxYear.FormattingEnabled = true;
			this.comboBoxYear.Location = new System.Drawing.Point(65, 3);
			this.comboBoxYear.Name = "comboBoxYear";
			this.comboBoxYear.Size = new System.Drawing.Size(116, 21);
			this.comboBoxYear.TabIndex = 15;
			// 
			// comboBoxMonth2
			// 
			this.comboBoxMonth2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMonth2.FormattingEnabled = true;
			this.comboBoxMonth2.Location = new System.Drawing.Point(217, 60);
			this.comboBoxMonth2.Name = "comboBoxMonth2";
			this.comboBoxMonth2.Size = new System.Drawing.Size(117, 21);
			this.comboBoxMonth2.TabIndex = 23;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(184, 62);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(17, 15);
			this.label2.TabIndex = 24;
			this.label2.Text = "in";
			// 
			// comboBoxMonth1
			// 
			this.comboBoxMonth1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMonth1.FormattingEnabled = true;
			this.comboBoxMonth1.Location = new System.Drawing.Point(217, 33);
			this.comboBoxMonth1.Name = "comboBoxMonth1";
			this.comboBoxMonth1.Size = new System.Drawing.Size(117, 21);
			this.comboBoxMonth1.TabIndex = 25;
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new System.Drawing.Point(65, 34);
			this.numericUpDown1.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
			this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(116, 20);
			this.numericUpDown1.TabIndex = 26;
			this.numericUpDown1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(184, 101);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(32, 13);
			this.label4.TabIndex = 28;
			this.label4.Text = "until";
            // 
            // timeComboBoxEndTime
            // 
            this.timeComboBoxEndTime.DefaultItemText = "<unlimited>";
            this.timeComboBoxEndTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timeComboBoxEndTime.EnableDefaultItem = true;
            this.timeComboBoxEndTime.FormattingEnabled = true;
            this.timeComboBoxEndTime.IntervallInMinutes = 15D;
            this.timeComboBoxEndTime.Location = new System.Drawing.Point(217, 98);
            this.timeComboBoxEndTime.Name = "timeComboBoxEndTime";
            this.timeComboBoxEndTime.SelectedTime = new System.DateTime(((long)(0)));
            this.timeComboBoxEndTime.Size = new System.Drawing.Size(116, 21);
            this.timeComboBoxEndTime.TabIndex = 27;
            // 
			// ScheduleYearly
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label4);
			this.Controls.Add(this.timeComboBoxEndTime);
			this.Controls.Add(this.numericUpDown1);
			this.Controls.Add(this.comboBoxMonth1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboBoxMonth2);
			this.Controls.Add(this.radioButtonDayOfWeek);
			this.Controls.Add(this.radioButtonDay);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.timeComboBoxStartTime);
			this.Controls.Add(this.comboBoxWeekday);
			this.Controls.Add(this.comboBoxYear);
			this.Name = "ScheduleYearly";
			this.Size = new System.Drawing.Size(395, 136);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
		#endregion Component Designer generated code

		#region customized Code
		#region Initializations

		private void InitializeTime()
		{
			DateTime now =  DateTime.Now;
			this.timeComboBoxStartTime.SelectedTime = new System.DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0, 0);
		}
		/// <summary>
		/// Adds ten entries whose index plus one is the multiplier, from every year up to every
		/// 10th year; loading a multiplier of 11 or more leaves the selection unchanged.
		/// </summary>
		private void InitializeYears()
		{
			this.comboBoxYear.Items.Add("year");
			this.comboBoxYear.Items.Add("2nd year");
			this.comboBoxYear.Items.Add("3rd year");
			for (int ii=4;ii<=10;ii++)
			{
				this.comboBoxYear.Items.Add(string.Format("{0}th year", ii));
			}
			if (this.comboBoxYear.Items.Count > 0)
				this.comboBoxYear.SelectedIndex = 0;
		}
		/// <summary>
		/// Each entry's index plus one is its month number, which SelectMonth and GetSelectedMonth
		/// rely on; clearing first avoids duplicate entries on a second call.
		/// </summary>
		private void InitializeMonths(System.Windows.Forms.ComboBox comboBox)
		{
			string[] months = new string[]{"January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December"};
			if (comboBox != null)
			{
				comboBox.Items.Clear();
				foreach (string month in months)
				{
					comboBox.Items.Add(month);
				}
				if (comboBox.Items.Count > 0)
					comboBox.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Both radio buttons share this handler, so one switch of mode can call UpdateSelection
		/// twice; the repeat has no effect because the method only sets Enabled flags.
		/// </summary>
		private void radioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateSelection();
		}
		/// <summary>
		/// Day mode enables the day spinner and the first month box; weekday mode enables the
		/// weekday box, the "in" label and the second month box.
		/// </summary>
		private void UpdateSelection()
		{
			this.numericUpDown1.Enabled = this.radioButtonDay.Checked;
			this.comboBoxMonth1.Enabled = this.radioButtonDay.Checked;
			this.comboBoxWeekday.Enabled = this.radioButtonDayOfWeek.Checked;
			this.label2.Enabled = this.radioButtonDayOfWeek.Checked;
			this.comboBoxMonth2.Enabled = this.radioButtonDayOfWeek.Checked;
		}
		#endregion
		#region public properties

		[System.ComponentModel.Browsable(false)]
		public Schedule Schedule
		{
			get{return GetScheduleFromUI();}
			set{UpdateUIFromSchedule(value);}
		}

        public bool IsEndTimeSupported
        {
            get { return isEndTimeSupported; }
            set
            {
                isEndTimeSupported = value;
                this.timeComboBoxEndTime.Visible = value;
                this.label4.Visible = value;

            }
        }
		#endregion

		#region private helpers
		/// <summary>
		/// Clamps the month to the list: with twelve entries, month 0 selects January and month 13
		/// selects December.
		/// </summary>
		private static void SelectMonth(System.Windows.Forms.ComboBox comboBox, int month)
		{
			if (comboBox != null)
			{
				comboBox.SelectedIndex = Math.Min(comboBox.Items.Count-1, Math.Max(0, month-1));
			}
		}
		/// <summary>
		/// Returns 0 when the box is null or nothing is selected.
		/// </summary>
		private static int GetSelectedMonth(System.Windows.Forms.ComboBox comboBox)
		{
			int month = 0;
			if (comboBox != null)
			{
				month = comboBox.SelectedIndex + 1;
			}
			return month;
		}

		private void UpdateUIFromSchedule(Schedule schedule)
		{
			if (schedule != null && schedule.ScheduleType == ScheduleType.Yearly)
			{
				ScheduleWeekly.SelectMultiplier(this.comboBoxYear, schedule.Multiplier);
				// A positive Day selects day-of-month mode; any other value selects weekday mode,
				// and the controls of the inactive mode keep their old values.
				if (schedule.Day > 0)
				{
					// Capping at the spinner's maximum keeps the assignment within range, so a Day
					// of 35 becomes 31.
					this.numericUpDown1.Value = Math.Min(this.numericUpDown1.Maximum, schedule.Day);
					SelectMonth(this.comboBoxMonth1, schedule.Month);
					// Checking a radio button raises CheckedChanged, which calls UpdateSelection
					// and so enables the controls of this mode.
					this.radioButtonDay.Checked = true;
				}
				else
				{
					ScheduleWeekly.SelectWeekday(this.comboBoxWeekday, schedule.DayOfWeek);
					SelectMonth(this.comboBoxMonth2, schedule.Month);
					this.radioButtonDayOfWeek.Checked = true;
				}
				ScheduleWeekly.SelectStartTime(this.timeComboBoxStartTime, schedule);
				ScheduleWeekly.SelectEndTime(this.timeComboBoxEndTime, schedule);
			}
		}
		private Schedule GetScheduleFromUI()
		{
			Schedule schedule = new Schedule();
			schedule.ScheduleType = ScheduleType.Yearly;
			schedule.Multiplier = ScheduleWeekly.GetMultiplier(this.comboBoxYear);
			// Only the active mode's fields are written. The weekday branch does not set Day, and
			// on reload UpdateUIFromSchedule picks weekday mode only when Day is not positive.
			if (this.radioButtonDay.Checked)
			{
				schedule.Day = (int)this.numericUpDown1.Value;
				schedule.Month = GetSelectedMonth(this.comboBoxMonth1);
			}
			else
			{
				schedule.DayOfWeek = ScheduleWeekly.GetSelectedWeekday(this.comboBoxWeekday);
				schedule.Month = GetSelectedMonth(this.comboBoxMonth2);
			}
			ScheduleWeekly.GetStartTime(schedule, this.timeComboBoxStartTime);
            if (IsEndTimeSupported)
            {
                ScheduleWeekly.GetEndTime(schedule, this.timeComboBoxEndTime);
            }
            else
            {
                schedule.IsEndTimeValid = false;
            }
			return schedule;
		}
		#endregion private helpers
		#endregion customized Code
	}
	#endregion class ScheduleYearly
}
