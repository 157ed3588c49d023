/*
 * Keeps policy rows in four lists, one per policy group, and shows the archive/migration, capacity
 * threshold and file access groups as collapsible sections inside a flow layout. Each list holds a
 * row with no policy. When that row's add action fires, PolicyRequested lets the host supply a
 * policy, the row takes it, and a fresh empty row is appended to the same list. The Policies and
 * RetentionPolicies properties rebuild the lists from arrays and read back only rows that carry a
 * policy. Expand clicks, visibility properties and list height changes all end in ResizeMainPanel,
 * which sizes the control to its lowest visible section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElvaRel.Ctrls.Properties;
using ElvaRel.Ctrls.Rows;
using ElvaRel.Ctrls.CustomControls;
using System.Drawing;
using System.ComponentModel;

namespace ElvaRel.Ctrls
{
    internal partial class Panel_Policies : UserControl
    {
        /// <summary>
        /// Raised when an empty row's add action fires; a handler is expected to put the new policy
        /// into the args, which the row then takes.
        /// </summary>
        public event PolicyEventHandler PolicyRequested;
        /// <summary>
        /// Re-raised from any policy row with this panel as sender and the row's args passed on
        /// unchanged.
        /// </summary>
        public event PolicyEventHandler ChangePolicyClicked;
        
        /// <summary>
        /// Back the visibility properties; each setter re-runs UpdateControls, and the Policies
        /// accessors read these flags to decide which lists they touch.
        /// </summary>
        private bool _thresholdPoliciesVisible;
        private bool _onAccessPoliciesVisible;
        private bool _retentionPoliciesVisible;

        /// <summary>
        /// Section that is currently expanded in the accordion, or null when every section is
        /// collapsed.
        /// </summary>
        private Control _currentPanel;

        /// <summary>
        /// Holds a reference to each behaviour object for as long as this panel exists.
        /// </summary>
        private List<Behaviour> behaviours = new List<Behaviour>();

        #region ctor
        public Panel_Policies()
        {
            InitializeComponent();
            behaviours.Add(new FlowLayoutResizeBehaviour(panelScroll));
            behaviours.Add(new LinePaintBehaviour(panelMigrationTop));
            behaviours.Add(new LinePaintBehaviour(panelThresholdTop));
            behaviours.Add(new LinePaintBehaviour(panelOnAccessTop));

            // Each list then gets one empty row so the user can add a policy before any policies
            // are assigned.
            scheduleRow1.Expanded = true;
            AddArchiveOrMigrationPolicy( null);
            AddThresholdPolicy(null);
            AddOnAccessPolicy(null);
            AddRetentionPolicy(null);
        }

        #endregion

        #region events
        /// <summary>
        /// Forwards a row's change request to the panel's subscribers with the same args.
        /// </summary>
        void policyRow_ChangePolicyClicked(object sender, PolicyEventArgs args)
        {
            if (ChangePolicyClicked != null)
            {
                ChangePolicyClicked(this, args);
            }
        }
        
        /// <summary>
        /// Turns the empty row that was clicked into a real policy row when the host supplies a
        /// policy, then appends a new empty row to the same group.
        /// </summary>
        void policyRow_AddClicked(object sender, EventArgs e)
        {
            PolicyEventArgs policyArgs = new PolicyEventArgs();
            // The row must sit directly inside a ListControl, otherwise this cast throws; the
            // archive list always maps to Archive here, never Migration.
            policyArgs.Type = GetPolicyTypeFromListControl((ListControl)((PolicyRow)sender).Parent);

            if (PolicyRequested != null)
            {
                PolicyRequested(this, policyArgs);
                ((PolicyRow)sender).Policy = policyArgs.Policy;
            }

            // With no policy returned, no new empty row is added, so the group keeps exactly one
            // empty row.
            if (policyArgs.Policy != null)
            {
                if (policyArgs.Type == PolicyType.Archive || policyArgs.Type == PolicyType.Migration)
                {
                    AddArchiveOrMigrationPolicy(null);
                }
                else if (policyArgs.Type == PolicyType.Threshold)
                {
                    AddThresholdPolicy(null);
                }
                else if (policyArgs.Type == PolicyType.OnAccess)
                {
                    AddOnAccessPolicy(null);
                }
                else if (policyArgs.Type == PolicyType.Retention)
                {
                    AddRetentionPolicy(null);
                }
            }
        }

        /// <summary>
        /// Maps one of the panel's four lists to its policy type by reference comparison.
        /// </summary>
        private PolicyType GetPolicyTypeFromListControl(ListControl listControl)
        {
            // Any list that is not one of the four falls back to Archive.
            PolicyType type = PolicyType.Archive;
            if (listControl == listControlPolicies)
            {
                type = PolicyType.Archive;
            }
            else if (listControl == listControlThresholdPolicies)
            {
                type = PolicyType.Threshold;
            }
            else if (listControl == listControlOnAccessPolicies)
            {
                type = PolicyType.OnAccess;
            }
            else if (listControl == listControlRetentionPolicies)
            {
                type = PolicyType.Retention;
            }

            return type;
        }

        private void listControlPolicies_HeightChanged(object sender, EventArgs e)
        {
            ResizeMigrationPanel();
        }

        /// <summary>
        /// Fits the migration section to the bottom of its list, then lets the whole control
        /// follow.
        /// </summary>
        private void ResizeMigrationPanel()
        {
            panelMigration.Height = GetBottomWithMargin(listControlPolicies);
            ResizeMainPanel();
        }

        private void listControl_SortOrderChanged(object sender, EventArgs e)
        {
            UpdatePolicySortArrows(sender as ListControl);
        }

        /// <summary>
        /// Only the migration list has its RowDeleted wired to this handler in the designer.
        /// </summary>
        private void listControlPolicies_RowDeleted(object sender, EventArgs e)
        {
            UpdatePolicySortArrows(sender as ListControl);
        }

        /// <summary>
        /// Used for retention rows, which are never reordered, so every row loses both arrows.
        /// </summary>
        private void DisablePolicySortArrows(ListControl listControl)
        {
            foreach (Control control in listControl.Controls)
            {
                PolicyRow policyRow = control as PolicyRow;
                if (policyRow != null)
                {
                    policyRow.IsSortUpEnabled = false;
                    policyRow.IsSortDownEnabled = false;
                }
            }
        }

        /// <summary>
        /// Enables both arrows on every row that carries a policy, then disables up on the first
        /// such row and down on the last. With rows A, B and an empty row, A loses up, B loses
        /// down, and the empty row keeps whatever it had.
        /// </summary>
        private void UpdatePolicySortArrows(ListControl listControl)
        {
            PolicyRow row1 = null, rowN = null;
            foreach (Control control in listControl.Controls)
            {
                PolicyRow policyRow = control as PolicyRow;
                if (policyRow != null && policyRow.Policy != null)
                {
                    policyRow.IsSortUpEnabled = true;
                    policyRow.IsSortDownEnabled = true;
                    if (row1 == null)
                    {
                        row1 = policyRow;
                    }
                    rowN = policyRow;
                }
            }

            if (row1 != null)
            {
                row1.IsSortUpEnabled = false;
            }
            if (rowN != null)
            {
                rowN.IsSortDownEnabled = false;
            }
        }

        private void listControlThresholdPolicies_HeightChanged(object sender, EventArgs e)
        {
            ResizeThresholdPanel();
        }

        private void listControlOnAccessPolicies_HeightChanged(object sender, EventArgs e)
        {
            ResizeOnAccessPanel();
        }

        /// <summary>
        /// Each header's expand picture toggles its section through the accordion logic.
        /// </summary>
        private void pictureBoxExpandArchive_Click(object sender, EventArgs e)
        {
            UpdateCollapsedStatus(panelMigration);
        }

        private void pictureBoxExpandThreshold_Click(object sender, EventArgs e)
        {
            UpdateCollapsedStatus(panelThreshold);
        }

        private void pictureBoxExpandOnAccess_Click(object sender, EventArgs e)
        {
            UpdateCollapsedStatus(panelOnAccess);
        }
        #endregion

        #region properties
        /// <summary>
        /// Reads and writes the caption of the migration section's header.
        /// </summary>
        public string Titel
        {
            get
            {
                return this.titelLabel5.Label;
            }
            set
            {
                titelLabel5.Label = value;
            }
        }

        public bool ThresholdPoliciesVisible
        {
            get { return _thresholdPoliciesVisible; }
            set
            {
                _thresholdPoliciesVisible = value;
                UpdateControls();
            }
        }

        public bool OnAccessPoliciesVisible
        {
            get { return _onAccessPoliciesVisible; }
            set
            {
                _onAccessPoliciesVisible = value;
                UpdateControls();
            }
        }

        public bool RetentionPoliciesVisible
        {
            get { return _retentionPoliciesVisible; }
            set
            {
                _retentionPoliciesVisible = value;
                UpdateControls();
            }
        }

        
        /// <summary>
        /// Passes through to the schedule row at the bottom of the migration list.
        /// </summary>
        public bool ActivateTriggerControl
        {
            get
            {
                return scheduleRow1.ActivateTriggerControl;
            }
            set
            {
                scheduleRow1.ActivateTriggerControl = value;
            }
        }

        public bool IsEndTimeSupported
        {
            get
            {
                return scheduleRow1.IsEndTimeSupported;
            }
            set
            {
                scheduleRow1.IsEndTimeSupported = value;
            }
        }

        /// <summary>
        /// Browsable(false) keeps this out of the designer's property grid; the value lives in the
        /// threshold row.
        /// </summary>
        [Browsable(false)]
        public int Threshold
        {
            get
            {
                return thresholdRow1.Threshold;
            }
            set
            {
                thresholdRow1.Threshold = value;
            }
        }

        [Browsable(false)]
        public long TriggerThreshold
        {
            get
            {
                return scheduleRow1.TriggerThreshold;
            }
            set
            {
                scheduleRow1.TriggerThreshold = value;
            }
        }

        [Browsable(false)]
        public Policy[] Policies
        {
            // Archive and migration rows are always included; threshold and file access rows only
            // when their group is visible. Rows without a policy, such as the trailing empty row,
            // are skipped.
            get
            {
                List<Policy> policies = new List<Policy>();
                policies.AddRange(GetPolicies(listControlPolicies));
                if (ThresholdPoliciesVisible)
                {
                    policies.AddRange(GetPolicies(listControlThresholdPolicies));
                }
                if (OnAccessPoliciesVisible)
                {
                    policies.AddRange(GetPolicies(listControlOnAccessPolicies));
                }

                return policies.ToArray();
            }
            set
            {
                // The list is copied first because removing controls while enumerating the live
                // collection would change it underneath the loop.
                foreach (Control control in listControlPolicies.Controls.Cast<Control>().ToList())
                {
                    //take out all except our very own schedule row
                    if (control.GetType() != typeof(ScheduleRow))
                    {
                        // The exact type test keeps only scheduleRow1; separators, old empty rows
                        // and policy rows all go.
                        listControlPolicies.Controls.Remove(control);
                    }
                }
                if (ThresholdPoliciesVisible)
                {
                    foreach (Control control in listControlThresholdPolicies.Controls.Cast<Control>().ToList())
                    {
                        if (control.GetType() != typeof(ScheduleRow))
                        {
                            listControlThresholdPolicies.Controls.Remove(control);
                        }
                    }
                }
                if (OnAccessPoliciesVisible)
                {
                    foreach (Control control in listControlOnAccessPolicies.Controls.Cast<Control>().ToList())
                    {
                        if (control.GetType() != typeof(ScheduleRow))
                        {
                            listControlOnAccessPolicies.Controls.Remove(control);
                        }
                    }
                }

                // value must not be null, since foreach over null throws. Each policy is routed by
                // its own type, so a policy whose group is hidden still lands in that group's
                // list.
                foreach (Policy policy in value)
                {
                    AddPolicy(policy);
                }

                // AddArchiveOrMigrationPolicy also moves the separator and scheduleRow1 back below
                // the new empty row.
                AddArchiveOrMigrationPolicy(null); //last row is a new policy row w/o a policy attached
                if (ThresholdPoliciesVisible)
                {
                    AddThresholdPolicy(null); //last row is a new policy row w/o a policy attached
                        }
                if (OnAccessPoliciesVisible)
                {
                    AddOnAccessPolicy(null); //last row is a new policy row w/o a policy attached
                }
            }
        }

        [Browsable(false)]
        public Policy[] RetentionPolicies
        {
            get
            {
                List<Policy> policies = new List<Policy>();

                if (RetentionPoliciesVisible)
                {
                    policies.AddRange(GetPolicies(listControlRetentionPolicies));
                }

                return policies.ToArray();
            }
            // The retention list is cleared only when retention is visible; policies of other
            // types in value are still added to their own lists through AddPolicy.
            set
            {
                if (RetentionPoliciesVisible)
                {
                    foreach (Control control in listControlRetentionPolicies.Controls.Cast<Control>().ToList())
                    {
                        if (control.GetType() != typeof(ScheduleRow))
                        {
                            listControlRetentionPolicies.Controls.Remove(control);
                        }
                    }
                }

                foreach (Policy policy in value)
                {
                    AddPolicy(policy);
                }

                if (RetentionPoliciesVisible)
                {
                   AddRetentionPolicy(null); // last row is a new policy row w/o a policy attached
                }
            }
        }
        
        /// <summary>
        /// Collects policies in the list's control order, which is the order the rows are shown and
        /// sorted in.
        /// </summary>
        private static Policy[] GetPolicies(ListControl list)
        {
            List<Policy> policies = new List<Policy>();
            foreach (Control control in list.Controls)
            {
                PolicyRow policyRow = control as PolicyRow;
                if (policyRow != null && policyRow.Policy != null)
                {
                    policies.Add(policyRow.Policy);
                }
            }

            return policies.ToArray();
        }

        [Browsable(false)]
        public Schedule Schedule
        {
            get
            {
                return scheduleRow1.Schedule;
            }
            set
            {
                scheduleRow1.Schedule = value;
            }
        }


        #endregion

        #region private methods
        /// <summary>
        /// Null policies are ignored; a type that matches none of the branches is also dropped.
        /// </summary>
        private void AddPolicy(Policy policy)
        {
            if (policy != null)
            {
                if (policy.Type == PolicyType.Archive || policy.Type == PolicyType.Migration)
                {
                    AddArchiveOrMigrationPolicy(policy);
                }
                else if (policy.Type == PolicyType.OnAccess)
                {
                    AddOnAccessPolicy(policy);
                }
                else if (policy.Type == PolicyType.Threshold)
                {
                    AddThresholdPolicy(policy);
                }
                else if (policy.Type == PolicyType.Retention)
                {
                    AddRetentionPolicy(policy);
                }
            }
        }

        /// <summary>
        /// After this call the migration list ends with the policy rows, then one separator, then
        /// scheduleRow1.
        /// </summary>
        private void AddArchiveOrMigrationPolicy(Policy policy)
        {        
            listControlPolicies.Controls.Add(CreatePolicyRow(policy));

            AddSeparator(listControlPolicies);

            // Removing and re-adding scheduleRow1 moves it to the end of the collection, so it
            // stays below the row just added.
            listControlPolicies.Controls.Remove(scheduleRow1);
            listControlPolicies.Controls.Add(scheduleRow1);

            UpdatePolicySortArrows(listControlPolicies);
        }

        private void AddThresholdPolicy(Policy policy)
        {
            listControlThresholdPolicies.Controls.Add(CreatePolicyRow(policy));

            AddSeparator(listControlThresholdPolicies);

            // Same reordering as for the schedule row, keeping thresholdRow1 last.
            listControlThresholdPolicies.Controls.Remove(thresholdRow1);
            listControlThresholdPolicies.Controls.Add(thresholdRow1);

            UpdatePolicySortArrows(listControlThresholdPolicies);
        }

        /// <summary>
        /// Drops the existing separator and appends a new one at the end, so only one separator
        /// remains and it follows the last policy row.
        /// </summary>
        private void AddSeparator(ListControl listControl)
        {
            for (int i = 0; i < listControl.Controls.Count; i++)
            {
                if (listControl.Controls[i].GetType() == typeof(Rows.SeparatorRow))
                {
                    listControl.Controls.RemoveAt(i);
                }
            }

            listControl.Controls.Add(new Rows.SeparatorRow());
        }

        /// <summary>
        /// File access rows get no separator and no fixed trailing row.
        /// </summary>
        private void AddOnAccessPolicy(Policy policy)
        {
            listControlOnAccessPolicies.Controls.Add(CreatePolicyRow(policy));

            UpdatePolicySortArrows(listControlOnAccessPolicies);
        }

        /// <summary>
        /// Retention rows never get sort arrows, whatever the row count.
        /// </summary>
        private void AddRetentionPolicy(Policy policy)
        {
            listControlRetentionPolicies.Controls.Add(CreatePolicyRow(policy));

            DisablePolicySortArrows(listControlRetentionPolicies);
        }

        /// <summary>
        /// A null policy makes this the empty add row; every row starts collapsed and reports both
        /// its change and add actions to this panel.
        /// </summary>
        private PolicyRow CreatePolicyRow(Policy policy)
        {
            PolicyRow policyRow = new PolicyRow();
            policyRow.Policy = policy;
            policyRow.Expanded = false;
            policyRow.ChangePolicyClicked += new PolicyEventHandler(policyRow_ChangePolicyClicked);
            policyRow.AddClicked += new EventHandler(policyRow_AddClicked);
            return policyRow;
        }

        /// <summary>
        /// Re-applies the visibility flags. The archive expand toggle is shown only when some other
        /// group is visible, because with migration alone there is nothing to collapse it against.
        /// </summary>
        private void UpdateControls()
        {
            panelOnAccess.Visible = OnAccessPoliciesVisible;
            panelThreshold.Visible = ThresholdPoliciesVisible;
            pictureBoxExpandArchive.Visible = OnAccessPoliciesVisible || ThresholdPoliciesVisible || RetentionPoliciesVisible;

            ResizeMainPanel();
            // When no section is expanded, this call expands migration, since null never equals
            // panelMigration.
            if (_currentPanel == null)
            {
                UpdateCollapsedStatus(panelMigration);
            }
        }

        /// <summary>
        /// Accordion toggle. Clicking the expanded section collapses it, leaving all collapsed;
        /// clicking another expands it and collapses the rest. Unless threshold and file access are
        /// both visible, only migration is shown or hidden, and any other click just collapses
        /// migration and records that section as current.
        /// </summary>
        private void UpdateCollapsedStatus(Control control)
        {
            if (ThresholdPoliciesVisible && OnAccessPoliciesVisible)
            {
                if (_currentPanel == control)
                {
                    control = null;
                }
                _currentPanel = control;

                SetMigrationPanelVisible(control == panelMigration);
                SetOnAccessPanelVisible(control == panelOnAccess);
                SetThresholdPanelVisible(control == panelThreshold);
            }
            else
            {
                if (_currentPanel == control)
                {
                    control = null;
                }

                _currentPanel = control;

                SetMigrationPanelVisible(control == panelMigration);
            }
            ResizeMainPanel();
        }

        /// <summary>
        /// Designer values give an expanded height of 35 + 248 + 3 = 286 from the list and a
        /// collapsed height of 3 + 33 + 0 = 36 from the header.
        /// </summary>
        private void SetMigrationPanelVisible(bool visible)
        {
            listControlPolicies.Visible = visible;
            pictureBoxExpandArchive.Image = visible ? Resources.Minus : Resources.Plus1;
            panelMigration.Height = visible ? GetBottomWithMargin(listControlPolicies) : GetBottomWithMargin(panelMigrationTop);
        }

        /// <summary>
        /// Public and static, so callers can measure any control by its bottom edge plus its bottom
        /// margin.
        /// </summary>
        public static int GetBottomWithMargin(Control control)
        {
            return control.Bottom + control.Margin.Bottom;
        }

        private void SetOnAccessPanelVisible(bool visible)
        {
            listControlOnAccessPolicies.Visible = visible;
            pictureBoxExpandOnAccess.Image = visible ? Resources.Minus : Resources.Plus1;
            ResizeOnAccessPanel();
        }

        /// <summary>
        /// Collapsed sections shrink to their header; expanded ones reach the bottom of their list.
        /// </summary>
        private void ResizeOnAccessPanel()
        {
            if (listControlOnAccessPolicies.Visible)
            {
                panelOnAccess.Height = GetBottomWithMargin(listControlOnAccessPolicies);
            }
            else
            {
                panelOnAccess.Height = GetBottomWithMargin(panelOnAccessTop);
            }
            ResizeMainPanel();
        }

        private void SetThresholdPanelVisible(bool visible)
        {
            listControlThresholdPolicies.Visible = visible;
            pictureBoxExpandThreshold.Image = visible ? Resources.Minus : Resources.Plus1;

            ResizeThresholdPanel();
        }

        private void ResizeThresholdPanel()
        {
            if (listControlThresholdPolicies.Visible)
            {
                panelThreshold.Height = GetBottomWithMargin(listControlThresholdPolicies);
            }
            else
            {
                panelThreshold.Height = GetBottomWithMargin(panelThresholdTop);
            }

            ResizeMainPanel();
        }

        /// <summary>
        /// The parent must be a Panel or a subclass of one: any other non-null parent makes this
        /// cast throw.
        /// </summary>
        private void ResizeMainPanel()
        {
            // reset the scroll position of the parent panel
            if(this.Parent != null)
            {
                ((System.Windows.Forms.Panel)Parent).AutoScrollPosition = new Point(0, 0);
            }

            // Sections stack top to bottom as migration, threshold, file access, so the lowest
            // visible one sets the height. With only migration visible and designer values: 3 +
            // 296 + 20 + 10 = 329.
            if (OnAccessPoliciesVisible)
            {
                Height = GetBottomWithMargin(panelOnAccess) + 10;
            }
            else
                if (ThresholdPoliciesVisible)
                {
                    Height = GetBottomWithMargin(panelThreshold) + 10;
                }
                else
                {
                    Height = GetBottomWithMargin(panelMigration) + 10;
                }
        }
        
        #endregion
    }
}
