/*
 * Shows three clickable columns in a 3x3 table: performance tier, archive policies (a picture
 * only) and archive tier. Every picture and label of a column routes its click to that column's
 * handler. SelectPart accepts a click only when the column's picture is enabled, then updates the
 * images and raises SelectionChanged. For a VFS vault, UpdateStorageVaultType disables the first
 * two columns and forces Tier3. Assigning CurrentSelection raises the event whatever the enabled
 * state of the columns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElvaRel.Ctrls
{
    /// <summary>
    /// The two-tier form of NavigationPanel_3Tier: performance tier (Tier1), archive policies
    /// (Policy2) and archive tier (Tier3). It selects, draws and raises SelectionChanged as the
    /// three-tier panel does; for a VFS vault only the archive tier can be chosen.
    /// </summary>
    internal class NavigationPanel_2Tier : UserControl
    {
        public event SelectionEventHandler SelectionChanged;
        private TierSelection _currentSelection;
        private StorageVaultType _storageVaultType;
        private TableLayoutPanel tableLayoutPanel1;
        private PictureBox pictureBoxPerformanceTier;
        private PictureBox pictureBoxArchivePolicies;
        private PictureBox pictureBoxArchiveTier;
        private Control[] tier1Parts;

        public NavigationPanel_2Tier()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.RowCount = 3;
            // The three columns each take a third of the width. Row 0, the picture, takes what is
            // left after the 15- and 18-pixel label rows.
            for (int i = 0; i < 3; i++)
            {
                tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));
            }
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 15F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            pictureBoxPerformanceTier = AddPart(new PictureBox(), 0, 0, tier1_Click);
            Label label4 = AddPart(new Label { Text = "Performance" }, 0, 1, tier1_Click);
            Label label3 = AddPart(new Label { Text = "Tier" }, 0, 2, tier1_Click);
            pictureBoxArchivePolicies = AddPart(new PictureBox(), 1, 0, policy2_Click);
            pictureBoxArchiveTier = AddPart(new PictureBox(), 2, 0, tier3_Click);
            AddPart(new Label { Text = "Archive" }, 2, 1, tier3_Click);
            AddPart(new Label { Text = "Tier" }, 2, 2, tier3_Click);
            // The policy picture is in this list too, so disabling the performance tier also
            // disables the policies column.
            tier1Parts = new Control[] { pictureBoxPerformanceTier, label4, label3, pictureBoxArchivePolicies };
            Controls.Add(tableLayoutPanel1);
            BackColor = Color.White;
            Size = new Size(320, 107);
            // Applies the vault type before the first drawing, so the images match a possible
            // forced Tier3.
            UpdateStorageVaultType();
            UpdateUI();
        }

        /// <summary>
        /// Every part fills its cell, shows a hand cursor and routes its clicks to the given
        /// handler. Pictures are centred; labels are centred horizontally and vertically.
        /// </summary>
        private T AddPart<T>(T part, int column, int row, EventHandler click) where T : Control
        {
            part.Dock = DockStyle.Fill;
            part.Cursor = Cursors.Hand;
            part.Click += click;
            PictureBox pictureBox = part as PictureBox;
            if (pictureBox != null)
            {
                pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            }
            Label label = part as Label;
            if (label != null)
            {
                label.TextAlign = ContentAlignment.MiddleCenter;
            }
            tableLayoutPanel1.Controls.Add(part, column, row);
            return part;
        }

        public void SetStorageVaultType(StorageVaultType type)
        {
            _storageVaultType = type;
            UpdateStorageVaultType();
        }

        /// <summary>
        /// Raises SelectionChanged on every assignment, as the three-tier panel does.
        /// </summary>
        public TierSelection CurrentSelection
        {
            get { return _currentSelection; }
            set
            {
                // SelectionChanged is raised before UpdateUI, so handlers see the new value while
                // the images still show the old one.
                _currentSelection = value;
                TriggerSelectionChangedEvent();
                UpdateUI();
            }
        }

        private void UpdateStorageVaultType()
        {
            bool enabled = StorageVaultType.VFS != _storageVaultType;
            foreach (Control part in tier1Parts)
            {
                part.Enabled = enabled;
                part.Cursor = enabled ? Cursors.Hand : Cursors.No;
            }
            // Tier3 is forced and the event is raised even when Tier3 was already selected.
            if (!enabled)
            {
                _currentSelection = TierSelection.Tier3;
                UpdateUI();
                TriggerSelectionChangedEvent();
            }
        }

        private void UpdateUI()
        {
            // The selected column shows the full image; the other columns show the faded
            // "_Transparent30" variant.
            pictureBoxPerformanceTier.Image = (_currentSelection == TierSelection.Tier1) ?
                Properties.Resources.server48x48 : Properties.Resources.server48x48_Transparent30;
            pictureBoxArchivePolicies.Image = (_currentSelection == TierSelection.Policy2) ?
                Properties.Resources.Separator2 : Properties.Resources.Separator2_Transparent30;
            pictureBoxArchiveTier.Image = (_currentSelection == TierSelection.Tier3) ?
                Properties.Resources.server48x48 : Properties.Resources.server48x48_Transparent30;
        }

        private void TriggerSelectionChangedEvent()
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, new SelectionEventArgs(_currentSelection));
            }
        }

        private void SelectPart(TierSelection selection, Control part)
        {
            // Only the column's picture is checked. A click on one of its labels relies on the
            // labels sharing the picture's Enabled state, which UpdateStorageVaultType sets
            // together.
            if (part.Enabled)
            {
                _currentSelection = selection;
                UpdateUI();
                TriggerSelectionChangedEvent();
            }
        }

        private void tier1_Click(object sender, EventArgs e)
        {
            SelectPart(TierSelection.Tier1, pictureBoxPerformanceTier);
        }

        private void policy2_Click(object sender, EventArgs e)
        {
            SelectPart(TierSelection.Policy2, pictureBoxArchivePolicies);
        }

        private void tier3_Click(object sender, EventArgs e)
        {
            SelectPart(TierSelection.Tier3, pictureBoxArchiveTier);
        }
    }
}
