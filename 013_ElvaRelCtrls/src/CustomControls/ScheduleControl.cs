/*
 * Lets the user choose an execution mode with radio buttons (manual, daily, weekly, monthly or
 * yearly), edit that mode's parameters in a matching schedule editor, and optionally set a
 * data-volume threshold. Every radio button's CheckedChanged event runs
 * UpdateSchedulePanelsVisibility, so only the editor for the checked mode, or the manual label, is
 * shown. The Schedule property reads from and writes to whichever editor matches the mode rather
 * than keeping its own copy. The constructor must read the designer's threshold value before
 * SetDefaultSchedules changes the UI.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElvaRel.Ctrls.CustomControls
{
    internal partial class ScheduleControl : UserControl
    {
        private readonly ulong defaultTreshold;
        private readonly int activatePanelHeight;

        public ScheduleControl()
        {
            InitializeComponent();
            // The designer docks only the daily editor to fill; the other editors and the manual
            // label are given Fill here so that whichever one is visible takes up the whole panel.
            InitializePanels();
            // Captures the designer's 1048576000-byte (1000 MByte) value, which the
            // TriggerThreshold setter restores when it is given a value of zero or less.
            this.defaultTreshold = this.sizeControl1.Value;
            this.activatePanelHeight = this.panelTrigger.Height;
            // Sets the Daily type, which checks radioButtonDaily and so fires CheckedChanged,
            // which updates panel visibility.
            this.SetDefaultSchedules();
        }

        private void SetDefaultSchedules()
        {
            Schedule schd = new Schedule();
            schd.ScheduleType = ScheduleType.Daily;
            schd.DayOfWeek = DayOfWeek.Monday | DayOfWeek.Tuesday | DayOfWeek.Wednesday | DayOfWeek.Thursday | DayOfWeek.Friday;
            schd.StartHour = 21;
            schd.StartMinute = 0;
            this.Schedule = schd;
        }

        //==============================================================================================================

        #region private domain

        private void InitializePanels()
        {
            this.scheduleDaily1.Dock = DockStyle.Fill;
            this.scheduleMonthly1.Dock = DockStyle.Fill;
            this.scheduleWeekly1.Dock = DockStyle.Fill;
            this.scheduleYearly1.Dock = DockStyle.Fill;
            this.labelManual.Dock = DockStyle.Fill;
        }

        private void UpdateSchedulePanelsVisibility()
        {
            this.scheduleDaily1.Visible = this.radioButtonDaily.Checked;
            this.scheduleMonthly1.Visible = this.radioButtonMonthly.Checked;
            this.scheduleWeekly1.Visible = this.radioButtonWeekly.Checked;
            this.scheduleYearly1.Visible = this.radioButtonYearly.Checked;
            this.labelManual.Visible = this.radioButtonManual.Checked;
            // The trigger panel is shown only when the option is active and the mode is not
            // manual; manual mode hides it even if ActivateTriggerOption is true.
            this.panelTrigger.Visible = this.activateTriggerPanel && !this.labelManual.Visible;
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateSchedulePanelsVisibility();
        }

        #endregion

        //==============================================================================================================

        #region public domain

        [Browsable(false)]
        public Schedule Schedule
        {
            // Builds the result from the current UI on each read.
            get { return this.GetScheduleFromUI(); }
            set { this.UpdateUIFromSchedule(value); }
        }

        [Browsable(false)]
        public long TriggerThreshold
        {
            // An unchecked box returns 0 whatever the size control holds, so 0 means no threshold.
            get { return this.checkBoxTrigger.Checked ? (long)this.sizeControl1.Value : 0; }
            set
            {
                // Example: setting 0 or -5 puts 1048576000 into the size control and unchecks the
                // box, and the getter then returns 0; setting 2048 stores 2048 and checks the box.
                this.sizeControl1.Value = (value > 0 ? (ulong)value : this.defaultTreshold);
                this.checkBoxTrigger.Checked = value > 0;
            }
        }

        private bool activateTriggerPanel = true;
        public bool ActivateTriggerOption
        {
            get { return this.activateTriggerPanel; }
            set 
            {
                this.activateTriggerPanel = value;
                // Reapplies visibility at once so the trigger panel follows the new setting.
                this.UpdateSchedulePanelsVisibility();
            }
        }

        public bool IsEndTimeSupported
        {
            get { return this.scheduleDaily1.IsEndTimeSupported; }
            set
            {
                this.scheduleDaily1.IsEndTimeSupported = value;
                this.scheduleMonthly1.IsEndTimeSupported = value;
                this.scheduleWeekly1.IsEndTimeSupported = value;
                this.scheduleYearly1.IsEndTimeSupported = value;
            }
        }
        
        #endregion

        //==============================================================================================================

        private void UpdateUIFromSchedule(Schedule schedule)
        {
            // A null schedule or an unlisted type leaves the UI as it is.
            if (schedule != null)
            {
                switch (schedule.ScheduleType)
                {
                    case ScheduleType.Manual:
                        this.radioButtonManual.Checked = true;
                        break;
                    case ScheduleType.Daily:
                        // The editor is loaded first; checking a radio button raises
                        // CheckedChanged only if its state changes, and the editor is updated
                        // either way.
                        this.scheduleDaily1.Schedule = schedule;
                        this.radioButtonDaily.Checked = true;
                        break;
                    case ScheduleType.Weekly:
                        this.scheduleWeekly1.Schedule = schedule;
                        this.radioButtonWeekly.Checked = true;
                        break;
                    case ScheduleType.Monthly:
                        this.scheduleMonthly1.Schedule = schedule;
                        this.radioButtonMonthly.Checked = true;
                        break;
                    case ScheduleType.Yearly:
                        this.scheduleYearly1.Schedule = schedule;
                        this.radioButtonYearly.Checked = true;
                        break;
                    default:
                        break;
                }
            }
        }

        private Schedule GetScheduleFromUI()
        {
            Schedule schd = null;
            if (this.radioButtonDaily.Checked)
            {
                schd = this.scheduleDaily1.Schedule;
            }
            else if (this.radioButtonWeekly.Checked)
            {
                schd = this.scheduleWeekly1.Schedule;
            }
            else if (this.radioButtonMonthly.Checked)
            {
                schd = this.scheduleMonthly1.Schedule;
            }
            else if (this.radioButtonYearly.Checked)
            {
                schd = this.scheduleYearly1.Schedule;
            }
            else
            {
                // When no editor's radio button is checked, a new Schedule is returned with only
                // its type set to Manual, so this method does not return null.
                schd = new Schedule();
                schd.ScheduleType = ScheduleType.Manual;
            }
            return schd;
        }

        private void checkBoxTrigger_CheckedChanged(object sender, EventArgs e)
        {
            // The size control can be edited only while the box is checked.
            this.sizeControl1.Enabled = this.checkBoxTrigger.Checked;
        }
    }
}
