/*
 * Lets the user choose a month interval, then either a fixed day of the month or a weekday in a
 * given week, plus a start time and an optional end time. It converts between those controls and a
 * Monthly Schedule. Two radio buttons pick the mode, and UpdateSelection enables only the inputs
 * belonging to the checked one. Reading Schedule builds a new object from the controls, and
 * assigning it applies a Monthly schedule back. Weekday, interval and time handling go through
 * static helpers on ScheduleWeekly.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PoINT.Common;


namespace ElvaRel.Ctrls.CustomControls {
	internal partial class ScheduleMonthly : UserControl {

		private bool isEndTimeSupported = true;
		public ScheduleMonthly() {
			InitializeComponent();
			InitializeWeekdays();
			InitializeMonthCombo();
			InitializeTime();
			InitializeWeekOfMonth();
			// Runs last so the enabled state matches the designer's checked radio button (weekday
			// mode), which leaves the day-number field disabled.
			UpdateSelection();
		}

		private void InitializeWeekOfMonth() {
			comboBoxWeekOfMonth.Items.Add( "1st" );
			comboBoxWeekOfMonth.Items.Add( "2nd" );
			comboBoxWeekOfMonth.Items.Add( "3rd" );
			comboBoxWeekOfMonth.Items.Add( "4th" );
			// Indexes 0 to 3 stand for the 1st to the 4th week and are stored directly as
			// Schedule.WeekOfMonth.
			comboBoxWeekOfMonth.SelectedIndex = 0;
		}

		private void InitializeTime() {
			DateTime now = DateTime.Now;

			this.timeComboBoxStartTime.SelectedTime = new DateTime( now.Year, now.Month, now.Day, now.Hour, 0, 0, 0 );
		}

		private void InitializeMonthCombo() {
			comboBoxMonths.Items.Add( "month" );
			comboBoxMonths.Items.Add( "2nd month" );
			comboBoxMonths.Items.Add( "3rd month" );
			// The combo ends up with twelve entries, from index 0 "month" to index 11 "12th
			// month".
			for ( int i = 4; i <= 12; i++ )
				comboBoxMonths.Items.Add( string.Format( "{0}th month", i )  );
			if ( comboBoxMonths.Items.Count > 0 )
				comboBoxMonths.SelectedIndex = 0;
		}

		private void InitializeWeekdays() {
			ScheduleWeekly.InitializeWeekdays( comboBoxWeekdays );
		}

		/// <summary>
		/// Wired to both radio buttons and raised for the one being unchecked as well, which is
		/// harmless because UpdateSelection reads both states.
		/// </summary>
		private void radioButton_CheckedChanged( object sender, EventArgs e ) {
			UpdateSelection();
		}

		private void UpdateSelection() {
			numericUpDown1.Enabled = radioButtonDay.Checked;
			comboBoxWeekdays.Enabled = radioButtonWeekday.Checked;
			comboBoxWeekOfMonth.Enabled = radioButtonWeekday.Checked;
		}

		[Browsable(false)]
		public Schedule Schedule {
			get {
				return GetScheduleFromUI();
			}
			set {
				UpdateUIFromSchedule( value );
			}
		}

		/// <summary>
		/// Gets or sets whether the end time is supported by the schedule. This
		/// will show/hide the corresponding controls.
		/// </summary>
		public bool IsEndTimeSupported {
			get {
				return isEndTimeSupported;
			}
			set {
				isEndTimeSupported = value;
				this.timeComboBoxEndTime.Visible = value;
				this.label2.Visible = value;
			}
		}

		private void UpdateUIFromSchedule( Schedule schedule ) {

			if ( schedule != null && schedule.ScheduleType == ScheduleType.Monthly ) {
				ScheduleWeekly.SelectMultiplier( comboBoxMonths, schedule.Multiplier );

				// A positive Day selects day-of-month mode, and any other value selects the
				// weekday fields. Day is capped at the spinner's maximum of 31, so 40 becomes 31.
				if ( schedule.Day > 0 ) {
					numericUpDown1.Value = Math.Min( numericUpDown1.Maximum, schedule.Day );
					radioButtonDay.Checked = true;
				} else {
					ScheduleWeekly.SelectWeekday( comboBoxWeekdays, schedule.DayOfWeek );
					// WeekOfMonth must be 0 to 3 to match the four items in comboBoxWeekOfMonth.
					comboBoxWeekOfMonth.SelectedIndex = schedule.WeekOfMonth;
					radioButtonWeekday.Checked = true;
				}

				ScheduleWeekly.SelectStartTime( timeComboBoxStartTime, schedule );
				ScheduleWeekly.SelectEndTime( timeComboBoxEndTime, schedule );
			}
		}

		/* Private methods */

		private Schedule GetScheduleFromUI() {
			Schedule schedule = new Schedule();
			schedule.ScheduleType = ScheduleType.Monthly;

			schedule.Multiplier = ScheduleWeekly.GetMultiplier( comboBoxMonths );
			// Only the active mode's fields are written; the other mode's fields keep the defaults
			// of a new Schedule.
			if ( radioButtonDay.Checked ) {
				schedule.Day = (int) numericUpDown1.Value;
			} else {
				schedule.DayOfWeek = ScheduleWeekly.GetSelectedWeekday( comboBoxWeekdays );
				schedule.WeekOfMonth = comboBoxWeekOfMonth.SelectedIndex;
			}

			ScheduleWeekly.GetStartTime( schedule, timeComboBoxStartTime );
			// When the end time is unsupported, its combo is ignored and the schedule is marked as
			// having no valid end time.
			if ( IsEndTimeSupported ) {
				ScheduleWeekly.GetEndTime( schedule, timeComboBoxEndTime );
			} else {
				schedule.IsEndTimeValid = false;
			}

			return schedule;
		}

	}
}
