/*
 * Builds a collapsible section: a title bar of fixed height sits above a ListControl that holds a
 * single row. Clicking the title or the plus/minus picture only raises HeaderClicked; the owner
 * then decides the state by calling UpdateCollapsedStatus, which shows or hides the list and
 * recomputes Height. Changes in the list's height also recompute Height, and each recomputation
 * raises HeightChanged so the owner can lay out its sections again. RetentionPanel and
 * FileDeletionPanel each wrap one specific row and pass its properties through.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElvaRel.Ctrls.Rows;

namespace ElvaRel.Ctrls.CustomControls
{
    /// <summary>
    /// A tier 3 section of one row under a title, laid out and collapsed as DataProtectionPanel
    /// and OptionsPanel are.
    /// </summary>
    internal class RowPanel : UserControl
    {
        public event EventHandler HeightChanged;
        public event EventHandler HeaderClicked;

        private Panel panelTitel;
        private PictureBox pictureBox1;
        private ListControl listControl;
        private Behaviour behaviour;
        private bool _isCollapsed;

        public RowPanel(string titel, Image icon, ListControlRow row)
        {
            TitelLabel titelLabel = new TitelLabel();
            titelLabel.Cursor = Cursors.Hand;
            titelLabel.Icon = icon;
            titelLabel.Label = titel;
            // The title and the picture share Header_Click, so a click on either one raises
            // HeaderClicked.
            titelLabel.Bounds = new Rectangle(3, 6, 200, 27);
            titelLabel.Click += Header_Click;
            pictureBox1 = new PictureBox();
            pictureBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            pictureBox1.Cursor = Cursors.Hand;
            pictureBox1.Image = Properties.Resources.Plus1;
            pictureBox1.Location = new Point(423, 19);
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox1.Click += Header_Click;
            panelTitel = new Panel();
            panelTitel.Size = new Size(440, 36);
            panelTitel.Controls.Add(pictureBox1);
            panelTitel.Controls.Add(titelLabel);
            panelTitel.Dock = DockStyle.Top;
            listControl = new ListControl();
            listControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            listControl.DeleteRows = false;
            listControl.DrawTopLine = false;
            // The list starts directly under the 36-pixel title bar and is made 2 pixels taller
            // than the row.
            listControl.Bounds = new Rectangle(0, 36, 440, row.Height + 2);
            listControl.Margin = new Padding(0);
            listControl.Controls.Add(row);
            // When the row grows or shrinks, for example on expanding, the panel height follows.
            listControl.HeightChanged += (sender, e) => UpdatePanelHeight();
            Controls.Add(panelTitel);
            Controls.Add(listControl);
            // This height holds only until the first UpdatePanelHeight call.
            Size = new Size(440, 280);
            Margin = new Padding(3, 3, 3, 15);
            behaviour = new LinePaintBehaviour(panelTitel);
        }

        private void Header_Click(object sender, EventArgs e)
        {
            if (HeaderClicked != null)
                HeaderClicked(this, EventArgs.Empty);
        }

        /// <summary>
        /// True always collapses. False toggles: an expanded panel collapses, a collapsed one
        /// expands.
        /// </summary>
        public void UpdateCollapsedStatus(bool panelShouldCollapse)
        {
            // Traced cases: (true, any state) collapses; (false, expanded) collapses; (false,
            // collapsed) expands. So false acts as a toggle.
            if ((!panelShouldCollapse) && (!_isCollapsed))
            {
                panelShouldCollapse = true;
            }
            _isCollapsed = panelShouldCollapse;
            pictureBox1.Image = _isCollapsed ? Properties.Resources.Plus1 : Properties.Resources.Minus;
            listControl.Visible = !panelShouldCollapse;
            UpdatePanelHeight();
            Invalidate();
        }

        private void UpdatePanelHeight()
        {
            // The height comes from Panel_Policies.GetBottomWithMargin applied to the title bar
            // when the panel is collapsed, and to the list otherwise.
            Height = Panel_Policies.GetBottomWithMargin(_isCollapsed ? (Control)panelTitel : listControl);
            if (HeightChanged != null)
                HeightChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The retention of archived files (RetentionPeriodRow): none, a period or a fixed date.
    /// </summary>
    internal class RetentionPanel : RowPanel
    {
        private RetentionPeriodRow retentionPeriodRow1;

        public RetentionPanel()
            : this(new RetentionPeriodRow())
        {
        }

        private RetentionPanel(RetentionPeriodRow row)
            : base("Retention", Properties.Resources.lock24x24, row)
        {
            retentionPeriodRow1 = row;
        }

        /// <summary>
        /// Passes the call on to the wrapped row.
        /// </summary>
        public void DisableRetention()
        {
            retentionPeriodRow1.DisableRetention();
        }

        [Browsable(false)]
        public bool RetentionTimeStampEnabled
        {
            // This property is read-only here; it is derived from the row's state.
            get { return retentionPeriodRow1.RetentionTimeStampEnabled; }
        }

        [Browsable(false)]
        public DateTime RetentionTimeStamp
        {
            get { return retentionPeriodRow1.RetentionTimeStamp; }
            set { retentionPeriodRow1.RetentionTimeStamp = value; }
        }

        [Browsable(false)]
        public bool RetentionTimePeriodEnabled
        {
            // This property is read-only here; it is derived from the row's state.
            get { return retentionPeriodRow1.RetentionTimePeriodEnabled; }
        }

        [Browsable(false)]
        public long RetentionTimeSeconds
        {
            get { return retentionPeriodRow1.RetentionTimeSeconds; }
            set { retentionPeriodRow1.RetentionTimeSeconds = value; }
        }
    }

    /// <summary>
    /// The deletion of archived files from the performance tier (FileDeletionRow).
    /// </summary>
    internal class FileDeletionPanel : RowPanel
    {
        private FileDeletionRow fileDeletionRow1;

        public FileDeletionPanel()
            : this(new FileDeletionRow())
        {
        }

        private FileDeletionPanel(FileDeletionRow row)
            : base("File Deletion", Properties.Resources.scroll24x24, row)
        {
            fileDeletionRow1 = row;
        }

        [Browsable(false)]
        public FileDeletionSettings FileDeletionSettings
        {
            get
            {
                // Each read builds a new object from the row's current values. Changing that
                // object has no effect on the row until it is assigned back through the setter.
                FileDeletionSettings settings = new FileDeletionSettings();
                settings.FileAge = fileDeletionRow1.FileAge;
                settings.IncludeFileWithRetentionEnabled = fileDeletionRow1.IncludeFileWithRetentionEnabled;
                settings.TriggerVolumeCleanupEnabled = fileDeletionRow1.TriggerVolumeCleanupEnabled;
                settings.CleanupThresold = fileDeletionRow1.CleanupThresold;
                return settings;
            }
            set
            {
                // A null value leaves the row as it is.
                if (value != null)
                {
                    fileDeletionRow1.FileAge = value.FileAge;
                    fileDeletionRow1.IncludeFileWithRetentionEnabled = value.IncludeFileWithRetentionEnabled;
                    fileDeletionRow1.TriggerVolumeCleanupEnabled = value.TriggerVolumeCleanupEnabled;
                    fileDeletionRow1.CleanupThresold = value.CleanupThresold;
                }
            }
        }
    }
}
