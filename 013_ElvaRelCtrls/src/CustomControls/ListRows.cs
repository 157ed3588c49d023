/*
 * Specialised list rows: a single-value row with Add, Change and Remove, its policy subclass, a
 * data source row with a filter list, and a schedule row. Each row puts its own controls into the
 * inherited panelHeadContent, which is the title line, or into panelContent, the part below it,
 * and sets its height to fit them. Actions a row cannot finish itself go to the owner through
 * events. Only filter removal is done by the row, after the owner has had the chance to abort it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElvaRel.Ctrls.CustomControls
{
    /// <summary>
    /// A label row that holds one value: without it the row offers "Add" and shows its default
    /// content; with it the row shows the value's text and offers "Remove", "Change" and sorting.
    /// </summary>
    internal class ChangeableLabelRow : LabelRow
    {
        private IconButton changeButton;

        /// <summary>
        /// "Change" is docked right inside the title's text area and stays hidden until a value is
        /// set.
        /// </summary>
        public ChangeableLabelRow()
        {
            changeButton = new IconButton();
            changeButton.Label = "Change";
            changeButton.Icon = Properties.Resources.edit16x16;
            changeButton.Dock = DockStyle.Right;
            changeButton.Width = 74;
            changeButton.Visible = false;
            changeButton.Clicked += (sender, e) => OnChangeClicked();
            panelHeadContent.Controls.Add(changeButton);
            // The text and "Change" end where the add/delete, sort and disclosure part begins.
            panelHeadContent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // With all four sides anchored, the width set here fixes the gap to the row's right
            // edge, and later resizes keep that gap.
            panelHeadContent.Width = panelHead.Controls[1].Left;
            DefaultContent = "Not selected";
            ButtonLabel = "Add";
            // A new row starts in the no-value state: no "Change", no delete and no sorting.
            ShowValue(null, false);
        }

        /// <summary>
        /// The one place that keeps the text, delete, sorting and "Change" in step; the derived
        /// value setters call it with hasValue true exactly when their value is not null.
        /// </summary>
        protected void ShowValue(string text, bool hasValue)
        {
            Content = text;
            IsDeleteButtonVisible = hasValue;
            IsSortable = hasValue;
            changeButton.Visible = hasValue;
        }

        /// <summary>
        /// Does nothing here; derived rows override it to raise their own event with their own
        /// value.
        /// </summary>
        protected virtual void OnChangeClicked()
        {
        }
    }

    /// <summary>
    /// A policy in a policy list; "Change" raises ChangePolicyClicked with the policy.
    /// </summary>
    internal class PolicyRow : ChangeableLabelRow
    {
        private Policy _policy;

        public event PolicyEventHandler ChangePolicyClicked;

        [Browsable(false)]
        public Policy Policy
        {
            get { return _policy; }
            set
            {
                _policy = value;
                ShowValue(value != null ? value.Name : null, value != null);
            }
        }

        /// <summary>
        /// The args carry the policy and, separately, its Type, so handlers can switch on the type
        /// without reading it from the policy.
        /// </summary>
        protected override void OnChangeClicked()
        {
            if (ChangePolicyClicked != null)
            {
                PolicyEventArgs args = new PolicyEventArgs();
                args.Policy = _policy;
                args.Type = _policy.Type;
                ChangePolicyClicked(this, args);
            }
        }
    }

    /// <summary>
    /// A data source path with its filters below it (shown when expanded). Adding a filter is
    /// asked of the owner through AddFilterClicked; removing one is announced first through
    /// BeforeDeleteFilterClicked, whose handler may abort it.
    /// </summary>
    internal class DataSourceRow : LabelRow
    {
        private ListBox listBoxFilters;

        public event EventHandler AddFilterClicked;
        public event RowDeletingEventHandler BeforeDeleteFilterClicked;

        /// <summary>
        /// The filter list sits at x 10 and the buttons at x 320 anchored right, so the list widens
        /// with the row while the buttons stay at its right edge.
        /// </summary>
        public DataSourceRow()
        {
            listBoxFilters = new ListBox();
            listBoxFilters.Location = new Point(10, 5);
            listBoxFilters.Size = new Size(300, 70);
            listBoxFilters.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            IconButton addFilterButton = new IconButton();
            addFilterButton.Label = "Add Filter";
            addFilterButton.Icon = Properties.Resources.add_16x16;
            addFilterButton.Bounds = new Rectangle(320, 5, 110, 24);
            addFilterButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            addFilterButton.Clicked += (sender, e) =>
            {
                if (AddFilterClicked != null)
                {
                    AddFilterClicked(this, EventArgs.Empty);
                }
            };
            IconButton removeFilterButton = new IconButton();
            removeFilterButton.Label = "Remove Filter";
            removeFilterButton.Icon = Properties.Resources.remove_16x16;
            removeFilterButton.Bounds = new Rectangle(320, 35, 110, 24);
            removeFilterButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            removeFilterButton.Clicked += removeFilterButton_Clicked;
            panelContent.Controls.Add(listBoxFilters);
            panelContent.Controls.Add(addFilterButton);
            panelContent.Controls.Add(removeFilterButton);
            Size = new Size(Width, 110);
            // The row is 110 pixels high but starts collapsed, so the filters are hidden until it
            // is expanded.
            Expanded = false;
            // A chosen data source is offered for removal, an empty row for adding.
            ContentChanged += (sender, e) => IsDeleteButtonVisible = !string.IsNullOrEmpty(Content);
        }

        [Browsable(false)]
        public ListBox.ObjectCollection Filters
        {
            get { return listBoxFilters.Items; }
        }

        /// <summary>
        /// The match is by equality, so a string with the same text selects the entry.
        /// </summary>
        public void SelectFilter(string filter)
        {
            listBoxFilters.SelectedItem = filter;
        }

        /// <summary>
        /// Nothing happens without a selected filter. The handler gets the filter and the row and
        /// can set AbortDeletion to keep the entry. Removal goes by value, so of two equal entries
        /// the first one is removed.
        /// </summary>
        private void removeFilterButton_Clicked(object sender, EventArgs e)
        {
            string filter = listBoxFilters.SelectedItem as string;
            if (filter != null)
            {
                RowDeletingEventArgs args = new RowDeletingEventArgs();
                args.Parameter = filter;
                args.Row = this;
                if (BeforeDeleteFilterClicked != null)
                {
                    BeforeDeleteFilterClicked(this, args);
                }
                if (!args.AbortDeletion)
                {
                    listBoxFilters.Items.Remove(filter);
                }
            }
        }
    }

    /// <summary>
    /// The schedule of a policy list, edited in a ScheduleControl below the row's title.
    /// </summary>
    internal class ScheduleRow : ListControlRow
    {
        private ScheduleControl scheduleControl;

        /// <summary>
        /// The height is the title's height plus the schedule control's, so an expanded row shows
        /// the whole control; the row starts collapsed and can be opened through its disclosure
        /// button.
        /// </summary>
        public ScheduleRow()
        {
            Label label = new Label();
            label.Text = "Schedule";
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleLeft;
            panelHeadContent.Controls.Add(label);
            scheduleControl = new ScheduleControl();
            scheduleControl.Dock = DockStyle.Fill;
            panelContent.Controls.Add(scheduleControl);
            Size = new Size(426, panelHeadContent.Height + scheduleControl.Height);
            IsProgressiveDisclosureVisible = true;
            Expanded = false;
        }

        /// <summary>
        /// This and the other properties only pass through to the schedule control, so the row
        /// keeps no schedule state of its own.
        /// </summary>
        public bool ActivateTriggerControl
        {
            get { return scheduleControl.ActivateTriggerOption; }
            set { scheduleControl.ActivateTriggerOption = value; }
        }

        public bool IsEndTimeSupported
        {
            get { return scheduleControl.IsEndTimeSupported; }
            set { scheduleControl.IsEndTimeSupported = value; }
        }

        [Browsable(false)]
        public Schedule Schedule
        {
            get { return scheduleControl.Schedule; }
            set { scheduleControl.Schedule = value; }
        }

        [Browsable(false)]
        public long TriggerThreshold
        {
            get { return scheduleControl.TriggerThreshold; }
            set { scheduleControl.TriggerThreshold = value; }
        }
    }
}
