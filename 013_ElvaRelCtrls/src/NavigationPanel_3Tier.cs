/*
 * Shows a five-column strip of three tier icons with two policy icons between them, and tracks
 * which of the five is selected. The designer routes clicks on each tier's panel, icon and both
 * labels, and on each policy icon, to one handler per item. Each handler checks an enabled flag,
 * stores the choice, redraws the icons and raises SelectionChanged. SetStorageVaultType switches
 * between a mode where every item is clickable and a VFS mode that locks the selection on the
 * archive tier, while CurrentSelection lets callers read or force the selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElvaRel.Ctrls
{
    internal partial class NavigationPanel_3Tier : UserControl
    {
        /// <summary>
        /// Raised after every accepted click, including a click on the item already selected, on
        /// every set of CurrentSelection, and each time VFS mode is applied.
        /// </summary>
        public event SelectionEventHandler SelectionChanged;
        /// <summary>
        /// Holds the enum's default value until a click, a set or VFS mode assigns it; UpdateUI
        /// reads it to choose which icon is drawn at full strength.
        /// </summary>
        private TierSelection _currentSelection;
        /// <summary>
        /// Only compared against VFS; any other value counts as the fully enabled mode.
        /// </summary>
        private StorageVaultType _storageVaultType;

        public NavigationPanel_3Tier()
        {
            InitializeComponent();

            // Applies the mode for the field's default value; no handler can be attached yet, so
            // any SelectionChanged raised here reaches no listener.
            UpdateStorageVaultType();
        }

        /// <summary>
        /// Sets Enabled and Cursor together so the pointer shows No over locked items. The Tier3
        /// panel itself stays enabled; Tier3 clicks are blocked through
        /// pictureBoxArchiveTier.Enabled, which its handler checks instead.
        /// </summary>
        private void UpdateStorageVaultType()
        {
            if (StorageVaultType.VFS == _storageVaultType)
            {
                tableLayoutPanelTier2.Enabled = false;
                tableLayoutPanelTier2.Cursor = Cursors.No;

                tableLayoutPanelTier1.Enabled = false;
                tableLayoutPanelTier1.Cursor = Cursors.No;

                pictureBoxArchiveTier.Enabled = false;
                pictureBoxArchiveTier.Cursor = Cursors.No;

                pictureBoxArchivePolicies.Enabled = false;
                pictureBoxArchivePolicies.Cursor = Cursors.No;

                pictureBoxMigrationPolicies.Enabled = false;
                pictureBoxMigrationPolicies.Cursor = Cursors.No;

                // VFS pins the selection to Tier3, redraws and raises SelectionChanged so
                // listeners follow the new selection.
                _currentSelection = TierSelection.Tier3;

                UpdateUI();
                TriggerSelectionChangedEvent();
            }
            else
            {
                // Leaving VFS re-enables every item but keeps the current selection and raises no
                // event, so Tier3 stays selected until the user or a caller picks another item.
                tableLayoutPanelTier2.Enabled = true;
                tableLayoutPanelTier2.Cursor = Cursors.Hand;

                tableLayoutPanelTier1.Enabled = true;
                tableLayoutPanelTier1.Cursor = Cursors.Hand;

                pictureBoxArchiveTier.Enabled = true;
                pictureBoxArchiveTier.Cursor = Cursors.Hand;

                pictureBoxArchivePolicies.Enabled = true;
                pictureBoxArchivePolicies.Cursor = Cursors.Hand;

                pictureBoxMigrationPolicies.Enabled = true;
                pictureBoxMigrationPolicies.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Sends a snapshot of _currentSelection; with no subscribers it does nothing.
        /// </summary>
        protected void TriggerSelectionChangedEvent()
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, new SelectionEventArgs(_currentSelection));
            }
        }

        /// <summary>
        /// Passing VFS raises SelectionChanged on every call, even when VFS was already set.
        /// </summary>
        public void SetStorageVaultType( StorageVaultType type )
        {
            _storageVaultType = type;
            UpdateStorageVaultType();
        }

        public TierSelection CurrentSelection
        {
            get
            {
                return _currentSelection;
            }
            // Raises SelectionChanged before UpdateUI, so handlers run while the old icons are
            // still shown. It fires even for an unchanged value and ignores which items are
            // enabled, so it can select an item that VFS mode has locked.
            set
            {
                _currentSelection = value;

                TriggerSelectionChangedEvent();
                UpdateUI();
            }
        }

        /// <summary>
        /// When the selection is Tier1, Tier2, Tier3, Policy1 or Policy2, only that item's icon
        /// gets its full image and the rest get the Transparent30 variants. For example, Policy2
        /// highlights pictureBoxArchivePolicies and dims the three server icons and the migration
        /// icon.
        /// </summary>
        private void UpdateUI()
        {
            pictureBoxPerformanceTier.Image = (_currentSelection == TierSelection.Tier1) ?
                ElvaRel.Ctrls.Properties.Resources.server48x48 :
                ElvaRel.Ctrls.Properties.Resources.server48x48_Transparent30;

            pictureBoxCapacityTier.Image = (_currentSelection == TierSelection.Tier2) ?
                ElvaRel.Ctrls.Properties.Resources.server48x48 :
                ElvaRel.Ctrls.Properties.Resources.server48x48_Transparent30;

            pictureBoxArchiveTier.Image = (_currentSelection == TierSelection.Tier3) ?
                ElvaRel.Ctrls.Properties.Resources.server48x48 :
                ElvaRel.Ctrls.Properties.Resources.server48x48_Transparent30;

            pictureBoxMigrationPolicies.Image = (_currentSelection == TierSelection.Policy1) ?
                ElvaRel.Ctrls.Properties.Resources.Separator2 :
                ElvaRel.Ctrls.Properties.Resources.Separator2_Transparent30;

            pictureBoxArchivePolicies.Image = (_currentSelection == TierSelection.Policy2) ?
                ElvaRel.Ctrls.Properties.Resources.Separator2 :
                ElvaRel.Ctrls.Properties.Resources.Separator2_Transparent30;
        }

        /// <summary>
        /// Shared by the Tier1 panel, its icon and both of its labels. It redraws before raising
        /// the event, so listeners see the icons already updated.
        /// </summary>
        protected void tableLayoutPanelTier1_Click(object sender, EventArgs e)
        {
            if (tableLayoutPanelTier1.Enabled)
            {
                _currentSelection = TierSelection.Tier1;

                UpdateUI();
                TriggerSelectionChangedEvent();
            }
            else
            {
                tableLayoutPanelTier1.Cursor = Cursors.No;
            }
        }

        /// <summary>
        /// Gated on the archive icon rather than on tableLayoutPanelTier3, because VFS mode
        /// disables only the icon. Clicks on the Tier3 panel or its labels are therefore ignored in
        /// VFS mode as well.
        /// </summary>
        protected void tableLayoutPanelTier3_Click(object sender, EventArgs e)
        {
            if (pictureBoxArchiveTier.Enabled)
            {
                _currentSelection = TierSelection.Tier3;

                UpdateUI();
                TriggerSelectionChangedEvent();
            }
        }

        /// <summary>
        /// Wired only to the migration policy icon, which stands alone with no panel or labels.
        /// </summary>
        protected void tableLayoutPanelPolicy1_Click(object sender, EventArgs e)
        {
            if (pictureBoxMigrationPolicies.Enabled)
            {
                _currentSelection = TierSelection.Policy1;

                UpdateUI();
                TriggerSelectionChangedEvent();
            }
            else
            {
                pictureBoxMigrationPolicies.Cursor = Cursors.No;
            }
        }

        protected void tableLayoutPanelPolicy2_Click(object sender, EventArgs e)
        {
            if (pictureBoxArchivePolicies.Enabled)
            {
                _currentSelection = TierSelection.Policy2;

                UpdateUI();
                TriggerSelectionChangedEvent();
            }
            else
            {
                pictureBoxArchivePolicies.Cursor = Cursors.No;
            }
        }

        /// <summary>
        /// Shared by the Tier2 panel, its icon and both of its labels.
        /// </summary>
        private void tableLayoutPanelTier2_Click(object sender, EventArgs e)
        {
            if (tableLayoutPanelTier2.Enabled)
            {
                _currentSelection = TierSelection.Tier2;

                UpdateUI();
                TriggerSelectionChangedEvent();
            }
            else
            {
                tableLayoutPanelTier2.Cursor = Cursors.No;
            }
        }
    }
}
