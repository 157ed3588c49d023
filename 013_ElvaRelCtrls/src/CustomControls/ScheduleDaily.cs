/*
 * Lets the user pick a set of weekdays, a start time and an optional end time, and converts
 * between those controls and a Daily Schedule. Reading the Schedule property builds a new object
 * from the current check boxes and combos. Assigning it pushes a Daily schedule's values back into
 * them. Selecting and reading the times is handed to static helpers on ScheduleWeekly, which the
 * monthly control also uses.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PoINT.Common;

namespace ElvaRel.Ctrls.CustomControls {
	internal partial class ScheduleDaily : UserControl {

		/// <summary>
		/// Backing value for IsEndTimeSupported; it starts true, matching the end-time combo and
		/// its label being visible as laid out in the designer.
		/// </summary>
		private bool isEndTimeSupported = true;
		public ScheduleDaily() {
			InitializeComponent();
			InitializeTime();
		}

		private void InitializeTime() {
			DateTime now = DateTime.Now;

			// Preselects the start of the current hour today; for example, at 14:37 the start time
			// becomes 14:00.
			this.timeComboBoxStartTime.SelectedTime = new DateTime( now.Year, now.Month, now.Day, now.Hour, 0, 0, 0 );
		}

		[Browsable(false)]
		public Schedule Schedule {
			// Each read returns a newly built Schedule, so changing the returned object does not
			// update the controls.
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
				this.label3.Visible = value;
			}
		}

		private void UpdateUIFromSchedule( Schedule schedule ) {
			// A null or non-Daily schedule is ignored, and the controls keep their current state.
			if ( schedule != null && schedule.ScheduleType == ScheduleType.Daily ) {
				checkBoxSu.Checked = ( schedule.DayOfWeek & DayOfWeek.Sunday ) != 0;
				checkBoxMo.Checked = ( schedule.DayOfWeek & DayOfWeek.Monday ) != 0;
				checkBoxTu.Checked = ( schedule.DayOfWeek & DayOfWeek.Tuesday ) != 0;
				checkBoxWe.Checked = ( schedule.DayOfWeek & DayOfWeek.Wednesday ) != 0;
				checkBoxTh.Checked = ( schedule.DayOfWeek & DayOfWeek.Thursday ) != 0;
				checkBoxFr.Checked = ( schedule.DayOfWeek & DayOfWeek.Friday ) != 0;
				checkBoxSa.Checked = ( schedule.DayOfWeek & DayOfWeek.Saturday ) != 0;

				ScheduleWeekly.SelectStartTime( timeComboBoxStartTime, schedule );
				ScheduleWeekly.SelectEndTime( timeComboBoxEndTime, schedule );
			}

		}

		/* Private methods */

		private Schedule GetScheduleFromUI() {
			Schedule schedule = new Schedule();
			schedule.ScheduleType = ScheduleType.Daily;
			// Starts from an empty day set and ORs in one flag per checked box; with nothing
			// checked the value stays 0.
			schedule.DayOfWeek = (DayOfWeek)0;

			if ( checkBoxSu.Checked ) {
				schedule.DayOfWeek |= DayOfWeek.Sunday;
			}

			if ( checkBoxMo.Checked ) {
				schedule.DayOfWeek |= DayOfWeek.Monday;
			}

			if ( checkBoxTu.Checked ) {
				schedule.DayOfWeek |= DayOfWeek.Tuesday;
			}

			if ( checkBoxWe.Checked ) {
				schedule.DayOfWeek |= DayOfWeek.Wednesday;
			}

			if ( checkBoxTh.Checked ) {
				schedule.DayOfWeek |= DayOfWeek.Thursday;
			}

			if ( checkBoxFr.Checked ) {
				schedule.DayOfWeek |= DayOfWeek.Friday;
			}

			if ( checkBoxSa.Checked ) {
				schedule.DayOfWeek |= DayOfWeek.Saturday;
			}

			ScheduleWeekly.GetStartTime( schedule, timeComboBoxStartTime );
			// When the end time is unsupported, the end-time combo is not read and the schedule is
			// marked as having no valid end time.
			if ( IsEndTimeSupported ) {
				ScheduleWeekly.GetEndTime( schedule, timeComboBoxEndTime );
			} else {
				schedule.IsEndTimeValid = false;
			}

			return schedule;
		}

	}
}
