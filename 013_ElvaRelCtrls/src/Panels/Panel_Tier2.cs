/*
 * Hosts the capacity-tier settings page: a list of target rows padded with blank rows up to
 * MAX_PATHS, plus option rows whose availability follows the chosen device mode. Targets arrive
 * through the Tier2Targets setter, or when a row's add or change click raises Tier2TargetRequired
 * and the handler fills in a path or object store. Sort arrows are recomputed over filled rows
 * only. Mode state lives in _deviceMode, _vaultType and _wormAllowed. UpdateDeviceModes builds the
 * offered labels from that state, then UpdateDeviceModeDependendControls enables, checks and
 * defaults the option rows, so option values set before a mode or vault change can be overwritten
 * by it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace ElvaRel.Ctrls.Panels
{
    internal partial class Panel_Tier2 : UserControl
    {
        #region Constants, members

        /// <summary>
        /// Row count up to which blank target rows are added. The Tier2Targets setter pads to it,
        /// and AddEmptyCapacityTierDeviceRow adds nothing once this many rows exist, so two filled
        /// rows leave no blank row.
        /// </summary>
        private const int MAX_PATHS = 2;

        // Layout behaviour
        private FlowLayoutResizeBehaviour behaviour;

        // Device Mode for Tier2
        private Tier2DeviceMode _deviceMode;
        /// <summary>
        /// Decides which mode labels UpdateDeviceModes offers and which legacy help text
        /// getToolTipTextForMode returns; it is written only through the VaultType setter.
        /// </summary>
        private StorageVaultType _vaultType;
        /// <summary>
        /// When true, the SnapLock label is offered whatever the vault type; set by
        /// EnableSnapLockOption.
        /// </summary>
        private bool _wormAllowed;

        // Options
        private bool _permissionsAllowed = true;

        // Device mode options
        private String _modeObjectBased = "Object Based";
        /// <summary>
        /// Each mode label is both the text shown in capacityTierModeRow and the key that
        /// capacityTierModeRow_ModeChanged and getToolTipTextForMode compare with Equals, so
        /// editing a label changes matching too; each Help string is the tooltip for its label.
        /// </summary>
        private String _modeObjectBasedHelp = "Recommended mode with most flexibility.\n" +
            "Files will be stored in object based layout on Capacity Tier.";
        private String _modeLegacy = "Original File Structure";
        private String _modeLegacyHelp = "File structure of Performance Tier will be replicated to " +
                "Capacity Tier. Requires tracking all rename operations on Performance Tier.";
        /// <summary>
        /// Used instead of _modeLegacyHelp when the vault type is Standard.
        /// </summary>
        private String _modeLegacyHelpStd = "Files will be stored on Capacity Tier using their original names.";
        private String _modeStubMigration = "Storage Migration";
        private String _modeStubMigrationHelp = "Special mode to migrate data from the storage system configured" +
            " in Capacity Tier to the new storage system in Peformance Tier.\n" +
            "Cannot be used with Archive Tier.";
        private String _modeWormCompatibility = "Original File Structure with WORM Compatibility";
        private String _modeWormCompatibilityHelp = "Files will be stored on Capacity Tier using their original names. " +
            "Files in Capacity Tier cannot be overwritten and renames will not be tracked.\n" +
            "Cannot be used with Archive Tier.";
        private String _modeSnapLock = "Original File Structure with NetApp SnapLock";
        private String _modeSnapLockHelp = "Files will be stored on Capacity Tier using their original names. " +
            "Copied files cannot be overwritten.\n" +
            "Cannot be used with Archive Tier.";

        #endregion

        #region Structors

        // ctor
        public Panel_Tier2()
        {
            // Init
            InitializeComponent();

            behaviour = new FlowLayoutResizeBehaviour(flowLayoutPanelContent);

            // At least one row must be present
            CreateCapacityDeviceRow(null);

            // Wire up event handlers
            capacityTierModeRow.ModeChanged += capacityTierModeRow_ModeChanged;
        }

        #endregion

        #region Public

        [System.ComponentModel.Browsable(false)]
        public Tier2Target[] Tier2Targets 
        { 
            // Collects the devices of filled rows in control order, which the sort arrows change;
            // blank rows are skipped, so with no targets the result is an empty array.
            get
            {
                List<Tier2Target> list = new List<Tier2Target>();
                foreach (Control control in listControlDataSources.Controls)
                {
                    CapacityTierDeviceRow row = control as CapacityTierDeviceRow;
                    if ((row != null) && (row.Tier2Device != null))
                    {
                        list.Add(row.Tier2Device);
                    }
                }
                return list.ToArray();
            }
            // Replaces all rows: one per target in order, then blank rows until MAX_PATHS rows
            // exist. One target gives one filled and one blank row, zero targets two blank rows,
            // three targets three rows. The value must not be null, since foreach over null
            // throws. RowDeleted is detached meanwhile so listControlDataSources_RowDeleted cannot
            // add rows or touch arrows while the list is cleared and rebuilt.
            set
            {
                listControlDataSources.RowDeleted -= listControlDataSources_RowDeleted;

                listControlDataSources.Controls.Clear();
                foreach (Tier2Target target in value)
                {
                    CreateCapacityDeviceRow(target);
                }
                while (listControlDataSources.Controls.Count < MAX_PATHS)
                {
                    CreateCapacityDeviceRow(null);
                }

                listControlDataSources.RowDeleted += listControlDataSources_RowDeleted;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public bool IsPermissionSupportEnabled
        {
            // Pass-through to the checkbox; any mode refresh may check or uncheck it, so set it
            // after DeviceMode and VaultType.
            get { return optionsCheckboxPermissions.Checked; }
            set { optionsCheckboxPermissions.Checked = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool UpdateFileNamesEnabled
        {
            get { return optionsCheckboxUpdateFileNames.Checked; }
            set { optionsCheckboxUpdateFileNames.Checked = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool IsHtmlViewAutoCreateEnabled
        {
            get { return optionsCheckboxAutoCreateHtmlView.Checked; }
            set { optionsCheckboxAutoCreateHtmlView.Checked = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public Tier2DeviceMode DeviceMode
        {
            get { return _deviceMode; }
            // Stores the mode, rebuilds the offered labels and reapplies the option rules.
            // UpdateDeviceModes can replace the stored mode if its label is not offered, so the
            // getter may return a different value afterwards.
            set
            {
                _deviceMode = value;
                UpdateDeviceModes();
                UpdateDeviceModeDependendControls();
            }
        }

        [System.ComponentModel.Browsable(false)]
        public StorageVaultType VaultType
        {
            // Write-only; reruns the same refresh as DeviceMode, so a mode set earlier can be
            // replaced if the new vault type does not offer it.
            set
            {
                this._vaultType = value;
                UpdateDeviceModes();
                UpdateDeviceModeDependendControls();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised by row_AddClicked for both add and change clicks, which read Path, StoreConfig,
        /// StoreName and StoreType from the args once the handler returns. With no subscriber those
        /// clicks do nothing.
        /// </summary>
        public event Tier2TargetEventHandler Tier2TargetRequired;

        #endregion

        #region Capacity Tier

        private void listControlDataSources_HeightChanged(object sender, EventArgs e)
        {
            ResizeDataSourcePanel();
        }

        private void ResizeDataSourcePanel()
        {
            // Fits the panel to the list's bottom plus its bottom margin, e.g. top 35, height 87
            // and margin 6 give 128, then resizes this control.
            panelDataSources.Height = GetBottomWithMargin(listControlDataSources);
            ResizeMainPanel();
        }

        private void listControlDataSources_RowDeleting(object sender, RowDeletingEventArgs args)
        {
            // Every deletion is allowed to proceed.
            args.AbortDeletion = false;
        }

        void listControlDataSources_RowDeleted(object sender, EventArgs args)
        {
            // A blank row is restored if the list dropped below MAX_PATHS with none blank, and the
            // first or last filled row may have changed, so arrows are recomputed.
            AddEmptyCapacityTierDeviceRow();
            UpdateCapacityDeviceSortArrows(listControlDataSources);
        }

        /// <summary>
        /// Adds one row, blank when target is null, and hooks its add and change clicks into the
        /// Tier2TargetRequired flow. The arrow refresh can be skipped for blank rows because
        /// UpdateCapacityDeviceSortArrows ignores rows without a device.
        /// </summary>
        private void CreateCapacityDeviceRow(
            Tier2Target target,
            bool bNeedToUpdateSortArrows = true)
        {
            CapacityTierDeviceRow row = new ElvaRel.Ctrls.CapacityTierDeviceRow();
            row.Tier2Device = target;
            row.Expanded = false;
            row.ChangeTier2TargetClicked += CapacityDeviceRow_ChangeTier2TargetClicked;
            row.AddClicked += row_AddClicked;
            listControlDataSources.Controls.Add(row);

            if (bNeedToUpdateSortArrows)
            {
                UpdateCapacityDeviceSortArrows(listControlDataSources);
            }
        }

        /// <summary>
        /// An EventArgs.Empty argument gets fresh args; any other argument must be
        /// Tier2TargetEventArgs, as passed by CapacityDeviceRow_ChangeTier2TargetClicked, or the
        /// cast throws. sender must be the CapacityTierDeviceRow that was clicked.
        /// </summary>
        void row_AddClicked(object sender, EventArgs e)
        {
            if (Tier2TargetRequired != null)
            {
                Tier2TargetEventArgs args = new Tier2TargetEventArgs();
                if (e != EventArgs.Empty)
                {
                    args = (Tier2TargetEventArgs)e;
                }

                Tier2TargetRequired(this, args);

                // A result counts only if it is an object store or has a Path; otherwise the row
                // keeps its current device, so a handler that fills nothing acts as a cancel.
                if (args.IsObjectStore() || (args.Path != null))
                {
                    var t2Target = new Tier2Target();
                    if (args.IsObjectStore())
                    {
                        t2Target.StoreConfig = args.StoreConfig;
                        t2Target.StoreName = args.StoreName;
                    }
                    else
                    {
                        t2Target.Path = args.Path;
                    }
                    // StoreType is copied for both kinds; object stores get config and name, file
                    // targets only Path.
                    t2Target.StoreType = args.StoreType;

                    ((CapacityTierDeviceRow)sender).Tier2Device = t2Target;

                    UpdateCapacityDeviceSortArrows(listControlDataSources);
                }

                // Runs even when nothing was chosen, appending a blank row whenever the list has
                // fewer than MAX_PATHS rows and none blank.
                AddEmptyCapacityTierDeviceRow();
            }
        }

        void CapacityDeviceRow_ChangeTier2TargetClicked(object sender, Tier2TargetEventArgs args)
        {
            // Reuses the add flow, passing the row's own args through so row_AddClicked does not
            // swap them for empty ones.
            row_AddClicked(sender, args);
        }

        private void listControl_SortOrderChanged(object sender, EventArgs e)
        {
            // The designer wires this only to listControlDataSources; sender is cast directly to
            // ListControl.
            UpdateCapacityDeviceSortArrows((ListControl)sender);
        }

        /// <summary>
        /// Only rows with a device count, in control order: each gets both arrows, then the first
        /// loses up and the last loses down. Filled A, filled B, blank C leaves A with down only
        /// and B with up only; a lone filled row loses both. Blank rows keep their flags.
        /// </summary>
        private void UpdateCapacityDeviceSortArrows(ListControl listControl)
        {
            CapacityTierDeviceRow firstRow = null;
            CapacityTierDeviceRow lastRow = null;

            // Enable all sort arrows
            foreach (Control control in listControl.Controls)
            {
                CapacityTierDeviceRow row = control as CapacityTierDeviceRow;
                if ((row != null) && (row.Tier2Device != null))
                {
                    row.IsSortUpEnabled = true;
                    row.IsSortDownEnabled = true;

                    if (firstRow == null)
                    {
                        firstRow = row;
                    }
                    lastRow = row;
                }
            }

            // Disable first and last row
            if (firstRow != null)
            {
                firstRow.IsSortUpEnabled = false;
            }
            if (lastRow != null)
            {
                lastRow.IsSortDownEnabled = false;
            }
        }

        /// <summary>
        /// Adds blank rows only while fewer than MAX_PATHS rows exist. Zero rows end with one blank
        /// row, since the next pass finds it and stops; one blank row adds nothing; one filled row
        /// gets a blank row appended, reaching MAX_PATHS. Each control is cast to
        /// CapacityTierDeviceRow, so only such rows may be in the list.
        /// </summary>
        private void AddEmptyCapacityTierDeviceRow()
        {
            bool emptyRowFound = false;
            while (listControlDataSources.Controls.Count < MAX_PATHS)
            {
                if (listControlDataSources.Controls.Count == 0)
                {
                    CreateCapacityDeviceRow(target: null, bNeedToUpdateSortArrows: false);
                    continue;
                }

                foreach (Control control in listControlDataSources.Controls)
                {
                    if ((control as CapacityTierDeviceRow).Tier2Device == null)
                    {
                        // Empty row already present => do not add another
                        emptyRowFound = true;
                        break;
                    }

                    CreateCapacityDeviceRow(target: null, bNeedToUpdateSortArrows: false);
                }

                if (emptyRowFound)
                {
                    break;
                }
            }
        }

        #endregion

        #region Options

        public void EnableSnapLockOption(Boolean enable)
        {
            // Changes the offered labels; option rows are refreshed only through the ModeChanged
            // call inside UpdateDeviceModes, which runs only when some label is selectable.
            _wormAllowed = enable;
            UpdateDeviceModes();
        }

        void capacityTierModeRow_ModeChanged(object sender, EventArgs e)
        {
            // Called by the mode row's event and directly by UpdateDeviceModes with a null sender.
            // The label is mapped back to a mode by exact match; a label matching none leaves
            // _deviceMode unchanged.
            string selString = capacityTierModeRow.CurrentSelection;

            if (!String.IsNullOrEmpty(selString))
            {
                if (selString.Equals(_modeLegacy)) _deviceMode = Tier2DeviceMode.LegacyNasDevice;
                else if (selString.Equals(_modeSnapLock)) _deviceMode = Tier2DeviceMode.SnapLock;
                else if (selString.Equals(_modeObjectBased)) _deviceMode = Tier2DeviceMode.FileId;  
                else if (selString.Equals(_modeStubMigration)) _deviceMode = Tier2DeviceMode.StubMigration;
                else if (selString.Equals(_modeWormCompatibility)) _deviceMode = Tier2DeviceMode.WormCompatibility;

                this.capacityTierModeRow.SetCurrentSelection(selString, getToolTipTextForMode(selString));
            }

            // Runs even with no selection, applying the rules for the current _deviceMode.
            UpdateDeviceModeDependendControls();
        }

        public void EnablePermissionOption(Boolean enable)
        {
            _permissionsAllowed = enable;
            // The next mode refresh sets Enabled again from _deviceMode, so this holds only until
            // then.
            optionsCheckboxPermissions.Enabled = enable;
        }

        public void EnableAutoCreateHtmlViewOption(Boolean enable)
        {
            // Disabling also unchecks; enabling leaves the checked state as it is.
            optionsCheckboxAutoCreateHtmlView.Enabled = enable;

            if (!enable)
                optionsCheckboxAutoCreateHtmlView.Checked = false;
        }

        public void EnableUpdateFileNamesOption(Boolean enable)
        {
            optionsCheckboxUpdateFileNames.Enabled = enable;

            if (!enable)
                optionsCheckboxUpdateFileNames.Checked = false;
        }

        [System.ComponentModel.Browsable(false)]
        public int MinNumJobsFilesOutdated
        {
            // Every mode refresh overwrites DelayDays with 3 or 0, so set this after DeviceMode
            // and VaultType.
            get { return minNumJobsFilesOutdatedRow.DelayDays; }
            set { minNumJobsFilesOutdatedRow.DelayDays = value; }
        }

        public void EnableRecycleOptions(Boolean enable)
        {
            // Only toggles Enabled; the next mode refresh resets Enabled and DelayDays from the
            // mode.
            minNumJobsFilesOutdatedRow.Enabled = enable;
        }

        public void EnableDeviceModeOption(Boolean enable)
        {
            // Also decides defaults in a mode refresh: FileId checks update-file-names and
            // StubMigration checks permissions only while this row is enabled. UpdateDeviceModes
            // may disable it but never re-enables it.
            capacityTierModeRow.Enabled = enable;
        }

        /// <summary>
        /// Per-mode rules; a mode not handled here leaves the checkboxes untouched but still
        /// reaches the DelayDays step.
        /// </summary>
        private void UpdateDeviceModeDependendControls()
        {
            switch (_deviceMode)
            {
                case Tier2DeviceMode.FileId:
                    optionsCheckboxAutoCreateHtmlView.Enabled = true;
                    optionsCheckboxPermissions.Enabled = false;
                    optionsCheckboxUpdateFileNames.Enabled = true;

                    optionsCheckboxPermissions.Checked = false;
                    minNumJobsFilesOutdatedRow.Enabled = true;
                    // With the mode row disabled, the current checked state is kept.
                    if (capacityTierModeRow.Enabled) { optionsCheckboxUpdateFileNames.Checked = true; }
                    break;

                case Tier2DeviceMode.LegacyNasDevice:
                case Tier2DeviceMode.SnapLock:
                    optionsCheckboxAutoCreateHtmlView.Enabled = false;
                    optionsCheckboxAutoCreateHtmlView.Checked = false;

                    optionsCheckboxPermissions.Enabled = false;
                    optionsCheckboxPermissions.Checked = false;

                    optionsCheckboxUpdateFileNames.Enabled = false;
                    optionsCheckboxUpdateFileNames.Checked = false;
                    minNumJobsFilesOutdatedRow.Enabled = false;
                    break;

                case Tier2DeviceMode.WormCompatibility:
                    optionsCheckboxAutoCreateHtmlView.Enabled = false;
                    optionsCheckboxAutoCreateHtmlView.Checked = false;

                    optionsCheckboxPermissions.Enabled = false;
                    optionsCheckboxPermissions.Checked = false;

                    // Left enabled but unchecked, unlike the SnapLock and legacy case where it is
                    // disabled.
                    optionsCheckboxUpdateFileNames.Enabled = true;
                    optionsCheckboxUpdateFileNames.Checked = false;
                    minNumJobsFilesOutdatedRow.Enabled = false;
                    break;

                case Tier2DeviceMode.StubMigration:
                    optionsCheckboxAutoCreateHtmlView.Enabled = false;
                    optionsCheckboxAutoCreateHtmlView.Checked = false;

                    optionsCheckboxUpdateFileNames.Enabled = true;
                    optionsCheckboxUpdateFileNames.Checked = false;
                    minNumJobsFilesOutdatedRow.Enabled = false;

                    optionsCheckboxPermissions.Enabled = true;
                    // As with FileId, the default check applies only while the mode row is
                    // enabled.
                    if (this.capacityTierModeRow.Enabled) { optionsCheckboxPermissions.Checked = true; }
                    break;
            }

            // set default delay days depending on type and enabled status
            if (minNumJobsFilesOutdatedRow.Enabled)
            {
                // Follows the recycle row's state after the switch: 3 for FileId, 0 for the other
                // handled modes; for an unhandled mode it follows whatever state the row already
                // had.
                minNumJobsFilesOutdatedRow.DelayDays = 3; 
            }
            else
            {
                minNumJobsFilesOutdatedRow.DelayDays = 0;
            }
        }

        /// <summary>
        /// Rebuilds the offered labels from _vaultType and _wormAllowed, then selects the label for
        /// _deviceMode or a fallback and applies it through capacityTierModeRow_ModeChanged.
        /// </summary>
        private void UpdateDeviceModes()
        {
            string sel = "";
            List<String> allowedModes = new List<String>();

            switch (_vaultType)
            {
                // These four vault types offer the object-based, storage-migration and
                // WORM-compatibility labels; Standard omits storage migration, and any other type
                // offers none of them.
                case StorageVaultType.TAFS:
                case StorageVaultType.NetApp_7Mode:
                case StorageVaultType.EFM:
                case StorageVaultType.NetApp_cDotMode:
                    allowedModes.Add(_modeObjectBased);
                    allowedModes.Add(_modeStubMigration);
                    allowedModes.Add(_modeWormCompatibility);
                    break;

                case StorageVaultType.Standard:
                    allowedModes.Add(_modeObjectBased);
                    allowedModes.Add(_modeWormCompatibility);
                    break;
            }

            // SnapLock stays offered while it is the current mode even if _wormAllowed is false,
            // so an existing SnapLock mode keeps its label.
            if (_wormAllowed || Tier2DeviceMode.SnapLock == _deviceMode)
            {
                allowedModes.Add(_modeSnapLock);
            }

            capacityTierModeRow.AllowedSelections = allowedModes;
            // With at most one choice the row is disabled, except for Standard vaults; e.g. an
            // unlisted vault type with _wormAllowed true offers only SnapLock and is disabled.
            if (allowedModes.Count <= 1 && StorageVaultType.Standard != _vaultType)
            {
                capacityTierModeRow.Enabled = false;
            }

            // Show currently selected or preset mode of vault
            switch (_deviceMode)
            {
                case Tier2DeviceMode.FileId:
                    sel = _modeObjectBased;
                    break;

                case Tier2DeviceMode.LegacyNasDevice:
                    sel = _modeLegacy;
                    break;

                case Tier2DeviceMode.StubMigration:
                    sel = _modeStubMigration;
                    break;

                case Tier2DeviceMode.WormCompatibility:
                    sel = _modeWormCompatibility;
                    break;

                case Tier2DeviceMode.SnapLock:
                    sel = _modeSnapLock;
                    break;
            }

            // Make sure to show only an available mode
            if (!allowedModes.Contains(sel))
            {
                // Falls back to the first offered label: StubMigration on a Standard vault shows
                // Object Based, and ModeChanged then sets _deviceMode to FileId. With no labels,
                // sel stays empty.
                sel = (allowedModes.Count > 0) ? allowedModes[0] : "";
            }

            // Trigger modechange tooltip and update
            if (!String.IsNullOrEmpty(sel))
            {
                // The direct ModeChanged call syncs _deviceMode to the shown label and refreshes
                // the options; with an empty sel neither happens, so only callers that then call
                // UpdateDeviceModeDependendControls refresh them.
                this.capacityTierModeRow.SetCurrentSelection(sel, getToolTipTextForMode(sel));
                capacityTierModeRow_ModeChanged(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Uses the shorter legacy text for Standard vaults; an empty or unknown label yields an
        /// empty string.
        /// </summary>
        private string getToolTipTextForMode(string selString)
        {
            string tt = "";
            if (!String.IsNullOrEmpty(selString))
            {
                if (selString.Equals(_modeLegacy)) 
                { 
                    if (this._vaultType == StorageVaultType.Standard)
                    {
                        tt = _modeLegacyHelpStd; 
                    }
                    else
                    {
                        tt = _modeLegacyHelp; 
                    }
                }
                else if (selString.Equals(_modeSnapLock)) { tt = _modeSnapLockHelp; }
                else if (selString.Equals(_modeObjectBased)) { tt = _modeObjectBasedHelp; }
                else if (selString.Equals(_modeStubMigration)) { tt = _modeStubMigrationHelp; }
                else if (selString.Equals(_modeWormCompatibility)) { tt = _modeWormCompatibilityHelp; }
            }
            return tt;
        }

        #endregion

        #region Layout

        public static int GetBottomWithMargin(Control control)
        {
            // Bottom is Top plus Height, so a panel at 157 with height 190 and bottom margin 3
            // gives 350.
            return (control.Bottom + control.Margin.Bottom);
        }

        private void ResizeMainPanel()
        {
            if (this.Parent != null)
            {
                (this.Parent as Panel).AutoScrollPosition = new Point(0, 0);
            }

            // Height ends 10 pixels below the options panel's bottom margin, e.g. 350 becomes 360.
            Height = (GetBottomWithMargin(panelOptions) + 10);
        }

        #endregion
    }
}
