/*
 * Lets the user choose a weekly recurrence (every Nth week, one weekday, a start time and an
 * optional end time) and converts between those controls and a Schedule. The Schedule property
 * works in both directions. Setting it runs UpdateUIFromSchedule, which pushes each field into its
 * combo box through the static Select helpers. Reading it runs GetScheduleFromUI, which builds a
 * fresh Schedule through the matching Get helpers. The static helpers take the control and the
 * schedule as arguments so that ScheduleYearly can reuse them. They work by item index, so the
 * constructor must fill the lists before either direction is used.
 */
using System;
using System.Windows.Forms;
using PoINT.Common;


namespace ElvaRel.Ctrls.CustomControls
{
	#region class ScheduleWeekly
	internal class ScheduleWeekly : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox comboBoxWeek;
		private System.Windows.Forms.ComboBox comboBoxWeekday;
		#region IDesigner generated UI code
		private PoINT.Common.TimeComboBox timeComboBoxStartTime;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		#endregion
		internal PoINT.Common.TimeComboBox timeComboBoxEndTime;
		internal Label label4;
		/// <summary>
		/// Mirrors the visibility of the end-time controls; while it is false, GetScheduleFromUI
		/// reports no end time whatever the hidden box holds.
		/// </summary>
		private bool isEndTimeSupported = true;

		#region constructor/destructor
		/// <summary>
		/// InitializeComponent must come first because it creates the combo boxes the later steps
		/// fill, and each later step leaves an item selected.
		/// </summary>
		public ScheduleWeekly()
		{
			InitializeComponent();
			InitializeWeeks();
			InitializeWeekdays(comboBoxWeekday);
			InitializeTime();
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
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.comboBoxWeek = new System.Windows.Forms.ComboBox();
			this.comboBoxWeekday = new System.Windows.Forms.ComboBox();
			this.timeComboBoxStartTime = new PoINT.Common.TimeComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.timeComboBoxEndTime = new PoINT.Common.TimeComboBox();
            this.SuspendLayout();
            // 
            // comboBoxWeek
            // 
            this.comboBoxWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWeek.FormattingEnabled = true;
            this.comboBoxWeek.Location = new System.Drawing.Point(65, 3);
            this.comboBoxWeek.Name = "comboBoxWeek";
            this.comboBoxWeek.Size = new System.Drawing.Size(116, 21);
            this.comboBoxWeek.TabIndex = 0;
            // 
            // comboBoxWeekday
            // 
            this.comboBoxWeekday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWeekday.FormattingEnabled = true;
            this.comboBoxWeekday.Location = new System.Drawing.Point(65, 32);
            this.comboBoxWeekday.Name = "comboBoxWeekday";
            this.comboBoxWeekday.Size = new System.Drawing.Size(116, 21);
            this.comboBoxWeekday.TabIndex = 1;
            // 
            // timeComboBoxStartTime
            // 
            this.timeComboBoxStartTime.DefaultItemText = "<not set>";
            this.timeComboBoxStartTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timeComboBoxStartTime.EnableDefaultItem = false;
            this.timeComboBoxStartTime.IntervallInMinutes = 15D;
            this.timeComboBoxStartTime.Location = new System.Drawing.Point(65, 71);
            this.timeComboBoxStartTime.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.timeComboBoxStartTime.Name = "timeComboBoxStartTime";
            this.timeComboBoxStartTime.SelectedTime = new System.DateTime(((long)(0)));
            this.timeComboBoxStartTime.Size = new System.Drawing.Size(116, 21);
            this.timeComboBoxStartTime.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(24, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 21);
            this.label1.TabIndex = 3;
            this.label1.Text = "Every";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(7, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 21);
            this.label2.TabIndex = 4;
            this.label2.Text = "on";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(25, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 20);
            this.label3.TabIndex = 5;
            this.label3.Text = "at";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(184, 75);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 13);
            this.label4.TabIndex = 19;
            this.label4.Text = "until";
            // 
            // timeComboBoxEndTime
            // 
            this.timeComboBoxEndTime.DefaultItemText = "<unlimited>";
            this.timeComboBoxEndTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timeComboBoxEndTime.EnableDefaultItem = true;
            this.timeComboBoxEndTime.FormattingEnabled = true;
            this.timeComboBoxEndTime.IntervallInMinutes = 15D;
            this.timeComboBoxEndTime.Location = new System.Drawing.Point(217, 72);
            this.timeComboBoxEndTime.Name = "timeComboBoxEndTime";
            this.timeComboBoxEndTime.SelectedTime = new System.DateTime(((long)(0)));
            this.timeComboBoxEndTime.Size = new System.Drawing.Size(116, 21);
            this.timeComboBoxEndTime.TabIndex = 18;
            // 
            // ScheduleWeekly
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.timeComboBoxEndTime);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.timeComboBoxStartTime);
            this.Controls.Add(this.comboBoxWeekday);
            this.Controls.Add(this.comboBoxWeek);
            this.Name = "ScheduleWeekly";
            this.Size = new System.Drawing.Size(392, 106);
            this.ResumeLayout(false);

        }
		#endregion

		#region customized Code
		#region Initializations

		private void InitializeTime()
		{
			DateTime now =  DateTime.Now;
			// Preselects the current hour with the minutes cut to zero, so 14:37 becomes 14:00;
			// GetStartTime later reads only the hour and minute, so the date part does not matter.
			this.timeComboBoxStartTime.SelectedTime = new System.DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0, 0);
		}

		/// <summary>
		/// Shows the schedule's start hour and minute on today's date. An hour outside 0–23 or a
		/// minute outside 0–59 makes the DateTime constructor throw ArgumentOutOfRangeException;
		/// that exception is swallowed, so the box keeps its previous time. Null arguments do
		/// nothing.
		/// </summary>
		public static void SelectStartTime(TimeComboBox timeComboBox, Schedule schedule)
		{
			if (timeComboBox != null && schedule != null)
			{
				try
				{
					DateTime now =  DateTime.Now;
					System.DateTime startTime = new DateTime(now.Year, now.Month, now.Day, schedule.StartHour, schedule.StartMinute, 0);
					timeComboBox.SelectedTime = startTime;
				}
				catch (ArgumentOutOfRangeException)
				{
				}
			}
		}
		/// <summary>
		/// Works like SelectStartTime for the end time, except that a schedule whose end time is
		/// marked invalid selects the first entry of the box instead of a time.
		/// </summary>
		internal static void SelectEndTime(TimeComboBox timeComboBox, Schedule schedule)
		{
			if (timeComboBox != null && schedule != null)
			{
				if (!schedule.IsEndTimeValid)
				{
					timeComboBox.SelectedIndex = 0;
					return;
				}
				try
				{
					DateTime now =  DateTime.Now;
					System.DateTime endTime = new DateTime(now.Year, now.Month, now.Day, schedule.EndHour, schedule.EndMinute, 0);
					timeComboBox.SelectedTime = endTime;
				}
				catch (ArgumentOutOfRangeException)
				{
				}
			}
		}

		/// <summary>
		/// Maps a 1-based multiplier onto the 0-based item list: 1 selects index 0 and 3 selects
		/// index 2. A value past the list, such as 53 against the 52 week entries, fails the check
		/// and leaves the selection unchanged.
		/// </summary>
		public static void SelectMultiplier(System.Windows.Forms.ComboBox comboBox, int multiplier)
		{
			if (comboBox != null)
			{
				if (multiplier-1 < comboBox.Items.Count)
					comboBox.SelectedIndex = multiplier-1;
			}
		}
		/// <summary>
		/// The inverse of SelectMultiplier: index 2 yields 3. With no selection SelectedIndex is
		/// -1, which gives 0, and a null box also gives 0.
		/// </summary>
		public static int GetMultiplier(System.Windows.Forms.ComboBox comboBox)
		{
			int multiplier = 0;
			if (comboBox != null)
			{
				multiplier = comboBox.SelectedIndex+1;
			}
			return multiplier;
		}
		/// <summary>
		/// Acts only on the seven-item Sunday-to-Saturday list that InitializeWeekdays builds. The
		/// flags are tested in that same order and the first match wins; a value that matches none
		/// leaves the selection as it was.
		/// </summary>
		public static void SelectWeekday(System.Windows.Forms.ComboBox combobox, DayOfWeek dayOfWeek)
		{
			if (combobox != null && combobox.Items.Count == 7)
			{
				if (((dayOfWeek & DayOfWeek.Sunday) != 0))
					combobox.SelectedIndex = 0;
				else if ((dayOfWeek & DayOfWeek.Monday) != 0)
						combobox.SelectedIndex = 1; 
				else if ((dayOfWeek & DayOfWeek.Tuesday) != 0)
					combobox.SelectedIndex = 2; 
				else if ((dayOfWeek & DayOfWeek.Wednesday) != 0)
					combobox.SelectedIndex = 3; 
				else if ((dayOfWeek & DayOfWeek.Thursday) != 0)
					combobox.SelectedIndex = 4; 
				else if ((dayOfWeek & DayOfWeek.Friday) != 0)
					combobox.SelectedIndex = 5; 
				else if ((dayOfWeek & DayOfWeek.Saturday) != 0)
					combobox.SelectedIndex = 6; 
			}
		}
		/// <summary>
		/// Reverses SelectWeekday by list position. It returns 0 when nothing is selected or when
		/// the list does not hold exactly seven items.
		/// </summary>
		public static DayOfWeek GetSelectedWeekday(System.Windows.Forms.ComboBox comboBox)
		{
			DayOfWeek dayOfWeek = 0;
			if (comboBox != null && comboBox.Items.Count == 7)
			{
				switch(comboBox.SelectedIndex)
				{
					case 0:  dayOfWeek = DayOfWeek.Sunday; break; 
					case 1:  dayOfWeek = DayOfWeek.Monday; break; 
					case 2:  dayOfWeek = DayOfWeek.Tuesday; break; 
					case 3:  dayOfWeek = DayOfWeek.Wednesday; break; 
					case 4:  dayOfWeek = DayOfWeek.Thursday; break; 
					case 5:  dayOfWeek = DayOfWeek.Friday; break; 
					case 6:  dayOfWeek = DayOfWeek.Saturday; break; 
					default: break;
				}
			}
			return dayOfWeek;
		}
		/// <summary>
		/// Public and static so that ScheduleYearly fills its weekday box in the same order the
		/// index mapping depends on. The list is cleared first, so repeated calls do not duplicate
		/// entries, and Sunday is then selected.
		/// </summary>
		public static void InitializeWeekdays(System.Windows.Forms.ComboBox combobox)
		{
			string[] weekdays = new string[]{"Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday"};
			if (combobox != null)
			{
				combobox.Items.Clear();
				foreach (string wday in weekdays)
				{
					combobox.Items.Add(wday);
				}
				if (combobox.Items.Count > 0)
					combobox.SelectedIndex = 0;
			}
		}
		/// <summary>
		/// Adds 52 entries whose position encodes the multiplier: index 0 means every week, index 1
		/// every 2nd week, and index 51 every 52nd week. The list is not cleared, so a second call
		/// would append a second set.
		/// </summary>
		private void InitializeWeeks()
		{
				comboBoxWeek.Items.Add("week");
				comboBoxWeek.Items.Add("2nd week");
				comboBoxWeek.Items.Add("3rd week");
				for (int ii=4;ii<=52;ii++)
				{
					comboBoxWeek.Items.Add(string.Format("{0}th week", ii));
				}
				if (comboBoxWeek.Items.Count > 0)
					comboBoxWeek.SelectedIndex = 0;
		}
		#endregion
		/// <summary>
		/// Hidden from the property grid. Each get builds a new Schedule, so editing the returned
		/// object does not change the controls; set ignores null and any type other than Weekly.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public Schedule Schedule
		{
			get{return GetScheduleFromUI();}
			set{UpdateUIFromSchedule(value);}
		}

        /// <summary>
        /// Also shows or hides the end-time box and its label; UpdateUIFromSchedule still writes
        /// the end time into the box while it is hidden.
        /// </summary>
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
		private void UpdateUIFromSchedule(Schedule schedule)
		{
			if (schedule != null && schedule.ScheduleType == ScheduleType.Weekly)
			{
				SelectMultiplier(this.comboBoxWeek, schedule.Multiplier);
				SelectWeekday(this.comboBoxWeekday, schedule.DayOfWeek);
				SelectStartTime(this.timeComboBoxStartTime, schedule);
				SelectEndTime(this.timeComboBoxEndTime, schedule);
			}
		}
		/// <summary>
		/// Writes only the weekly fields; every other field keeps the value a new Schedule starts
		/// with.
		/// </summary>
		private Schedule GetScheduleFromUI()
		{
			Schedule schedule = new Schedule();
			schedule.ScheduleType = ScheduleType.Weekly;
			schedule.Multiplier = GetMultiplier(this.comboBoxWeek);
			schedule.DayOfWeek = GetSelectedWeekday(this.comboBoxWeekday);
			GetStartTime(schedule, this.timeComboBoxStartTime);
            if (IsEndTimeSupported)
            {
                GetEndTime(schedule, this.timeComboBoxEndTime);
            }
            else
            {
                schedule.IsEndTimeValid = false;
            }
			return schedule;
		}

		/// <summary>
		/// Copies only the hour and minute and drops the date and seconds; neither argument is
		/// checked for null.
		/// </summary>
		internal static void GetStartTime(Schedule schedule, TimeComboBox timeComboBox)
		{
			DateTime startTime = timeComboBox.SelectedTime;
			schedule.StartHour = startTime.Hour;
			schedule.StartMinute = startTime.Minute;
		}
		/// <summary>
		/// A SelectedTime equal to DateTime.MinValue counts as no end time, and in that case
		/// EndHour and EndMinute are left untouched.
		/// </summary>
		internal static void GetEndTime(Schedule schedule, TimeComboBox timeComboBox)
		{
			DateTime endTime = timeComboBox.SelectedTime;
			schedule.IsEndTimeValid = endTime != DateTime.MinValue;
			if (schedule.IsEndTimeValid)
			{
				schedule.EndHour = endTime.Hour;
				schedule.EndMinute = endTime.Minute;
			}
		}
		#endregion customized Code
	}
	#endregion class ScheduleWeekly
}
