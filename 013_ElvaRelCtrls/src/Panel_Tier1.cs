/*
 * Lets the user pick a client computer, a list of data source rows with filters on them, and
 * options that depend on the storage vault type. Every value the user picks comes in through a
 * public event whose handler fills in the event args, and the panel writes the answer back into
 * its rows. UpdateControlsByStorageVaultType stores the type that the path helpers and
 * IsAddDataSourceEnabled read. For TAFS, rows show paths without the "\\computer\" prefix, and
 * DataSources adds it back. Callers should set the type first, then TAFSClientComputer, then
 * DataSources, then DataSourceFilters, because each step depends on the one before it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElvaRel.Ctrls.CustomControls;
using ElvaRel.Ctrls.Properties;

namespace ElvaRel.Ctrls
{
    internal partial class Panel_Tier1 : UserControl
    {
        /// <summary>
        /// When true, AbortCurrentOperation asks the user to confirm before a client computer, a
        /// data source or an originally loaded filter is changed. It is set only through
        /// ActivateDataSourceModificationWarning.
        /// </summary>
        private bool displayDataSourceModificationWarning;
        /// <summary>
        /// Filters loaded through the DataSourceFilters setter. Deleting one of these asks for
        /// confirmation, while filters added during the session are deleted without a prompt. A
        /// filter leaves this list once its deletion goes ahead.
        /// </summary>
        private List<string> originalFilterList = new List<string>();
        /// <summary>
        /// Last type passed to UpdateControlsByStorageVaultType, and the enum's default value
        /// before that. Only TAFS changes how paths are converted and whether adding a data source
        /// needs a client computer.
        /// </summary>
        private StorageVaultType _storageVaultType;
        /// <summary>
        /// Created over panelScroll in the constructor and kept in a field for the panel's
        /// lifetime.
        /// </summary>
        FlowLayoutResizeBehaviour flowLayoutBehaviour;

        /// <summary>
        /// Raised by a data source row's Add button. The handler puts the chosen path in Value; a
        /// null or empty Value counts as cancelled and leaves the row unchanged.
        /// </summary>
        public event CommonValueEventHandler DataSourceRequired;
        /// <summary>
        /// The handler receives the current path in Value and returns the new one. Whatever comes
        /// back, even empty, replaces the path.
        /// </summary>
        public event CommonValueEventHandler SymLinkPathRequired;
        /// <summary>
        /// Raised when adding a data source for NetApp_cDotMode or EFM, and when the login row asks
        /// for an account. The handler gets the selected path and the current account, and returns
        /// the account in UserAccount.
        /// </summary>
        public event UserAccountAndPwEventHandler UserAccountAndPwRequired;
        /// <summary>
        /// The handler receives the row's full path, with the computer prefix for TAFS, and returns
        /// the filter in Value.
        /// </summary>
        public event CommonValueEventHandler DataSourceFilterRequired;
        /// <summary>
        /// The handler returns a computer name in Value. An empty answer keeps the current client.
        /// </summary>
        public event CommonValueEventHandler TAFSClientRequired;

        public Panel_Tier1()
        {
            InitializeComponent();
			// The symbolic link path is empty after InitializeComponent, so the sparse checkbox
			// starts disabled. The SymbolicLinkPath setter enables it once a path is set.
			symbolicLinkCheckBoxRow.sparseEnableCheckbox.Enabled = false;
            flowLayoutBehaviour = new FlowLayoutResizeBehaviour(panelScroll);
            listControlDataSources.UpdateLayout();
            writeProtectionRowWriteProtection.Expanded = false;
            // Requests for an account from the login row are forwarded to
            // UserAccountAndPwRequired, together with the current single data source.
            ontapiLoginRow.UserAccountAndPwRequired += ontapiRow_UserAccountRequired;
            // Starts the list with exactly one empty "Not selected" row.
            ClearDataSources();
        }

        private void clientSelectionRow_AddClicked(object sender, EventArgs e)
        {
            if (TAFSClientRequired != null)
            {
                bool abort = false;
                // Captured before the event is raised, so the comparison below can tell whether
                // the client really changed.
                string originalValue = TAFSClientComputer;
                // Only replacing a client that is already set can prompt; the first selection
                // never does.
                if (!String.IsNullOrEmpty(originalValue))
                {
                    abort = AbortCurrentOperation();
                }

                if (!abort)
                {
                    CommonValueEventArgs args = new CommonValueEventArgs();
                    TAFSClientRequired(this, args);
                    if (!String.IsNullOrEmpty(args.Value))
                    {
                        tafsClientRow.Content = args.Value;

                        // The comparison ignores case, so "SRV1" after "srv1" keeps the data
                        // sources. A different computer clears them, because stored paths are
                        // relative to the old computer.
                        if (String.Compare(originalValue, args.Value, true) != 0)
                        {
                            ClearDataSources();
                        }
                    }
                }
            }
        }

        void ontapiRow_UserAccountRequired(object sender, CommonValueEventArgs args)
        {
            // Acts only when exactly one non-empty data source exists; otherwise args.Value is
            // returned unchanged. DataSources returns the path with the computer prefix already
            // added.
            if (1 == DataSources.Length)
            {
                string dataSource = DataSources[0];
                if (!String.IsNullOrEmpty(dataSource))
                {
                    UserAccountAndPwEventArgs ontapiArgs = new UserAccountAndPwEventArgs();
                    ontapiArgs.SelectedTier1Path = dataSource;
                    ontapiArgs.UserAccount = args.Value;
                    UserAccountAndPwRequired(this, ontapiArgs);
                    // Copies the account chosen by the handler back into the args that the login
                    // row passed in.
                    args.Value = ontapiArgs.UserAccount;
                }
            }
        }

        private void labelRow_AddClicked(object sender, EventArgs e)
        {
            if (DataSourceRequired != null)
            {
                CommonValueEventArgs args = new CommonValueEventArgs();
                DataSourceRequired(this, args);

                if (!String.IsNullOrEmpty(args.Value))
                {
                    // The sender is the row whose Add button was clicked. That row receives the
                    // chosen path.
                    DataSourceRow row = sender as DataSourceRow;

                    // For these two types a login is requested for the new path before the path is
                    // stored. The returned account is written into ontapiLoginRow, where the
                    // UserAccount property reads it.
                    if (StorageVaultType.NetApp_cDotMode == _storageVaultType ||
                        StorageVaultType.EFM == _storageVaultType)
                    {
                        UserAccountAndPwEventArgs ontapiArgs = new UserAccountAndPwEventArgs();
                        ontapiArgs.SelectedTier1Path = args.Value;
                        ontapiArgs.UserAccount = ontapiLoginRow.OntapiLogin;
                        UserAccountAndPwRequired(this, ontapiArgs);
                        ontapiLoginRow.OntapiLogin = ontapiArgs.UserAccount;

                        // Stores the path without the computer prefix. AddRow() then appends a
                        // blank row only if the list has no rows at all.
                        row.Content = ExtractComputerNameFromPath(args.Value);
                        AddRow();
                    }
                    else
                    {
                        row.Content = ExtractComputerNameFromPath(args.Value);
                        AddRow();
                    }
                }
            }
        }

        private void symbolicLinkPathChangeClicked(object sender, EventArgs e)
        {
            if (SymLinkPathRequired != null)
            {
                CommonValueEventArgs args = new CommonValueEventArgs();
                args.Value = SymbolicLinkPath;
                SymLinkPathRequired(this, args);
                SymbolicLinkPath = args.Value;
                symbolicLinkPathRow.SymbolicLinkPath = SymbolicLinkPath;
            }
        }

        /// <summary>
        /// For TAFS, builds a UNC path from the client computer. For example, client "srv1" and
        /// path "share\dir" give "\\srv1\share\dir". Other types and empty paths are returned
        /// unchanged.
        /// </summary>
        private string AppendComputerNameToPath(string path)
        {
            string result = path;
            if (!String.IsNullOrEmpty(path) &&
                _storageVaultType == StorageVaultType.TAFS)
            {
                result = String.Format("\\\\{0}\\{1}", TAFSClientComputer, path);
            }
            return result;
        }

        /// <summary>
        /// Reverses AppendComputerNameToPath for TAFS when a client is set. With client "srv1", the
        /// prefix "\\srv1\" is 7 characters long, so "\\srv1\share\dir" becomes "share\dir". The
        /// first prefix-length characters are dropped whatever they are, so the path must start
        /// with this prefix. A shorter path makes Substring throw.
        /// </summary>
        private string ExtractComputerNameFromPath(string path)
        {
            string result = path;
            if (!String.IsNullOrEmpty(path) &&
                !String.IsNullOrEmpty(TAFSClientComputer) &&
                _storageVaultType == StorageVaultType.TAFS)
            {
                string myComputerPrefix = String.Format("\\\\{0}\\", TAFSClientComputer);
                result = path.Substring(myComputerPrefix.Length);
            }
            return result;
        }

        private void labelRow_DeleteClicked(object sender, EventArgs e)
        {
            bool abort = AbortCurrentOperation();
            if (!abort)
            {
                DataSourceRow row = sender as DataSourceRow;
                // The row is blanked first. If it is the only row or the last row, it stays in the
                // list as an empty slot.
                row.Content = null;

                // Only a row that is neither the only row nor the last one is removed, so a
                // trailing row always stays.
                if (AreMultipleRowsPresent() && !IsLastRow(row))
                {
                    listControlDataSources.Controls.Remove(row);
                    if (0 == listControlDataSources.Controls.Count)
                    {
                        AddRow();
                    }
                }
                // The login is cleared after every confirmed delete, including when the row was
                // only blanked.
                ontapiLoginRow.OntapiLogin = "";
            }
        }

        private bool AreMultipleRowsPresent()
        {
            return 1 < listControlDataSources.Controls.Count;
        }

        /// <summary>
        /// Compares against the last control in collection order. An empty collection would give
        /// index -1, so this is only called after AreMultipleRowsPresent succeeds in the &amp;&amp;
        /// above.
        /// </summary>
        private bool IsLastRow(DataSourceRow row)
        {
            return
                listControlDataSources.Controls[listControlDataSources.Controls.Count - 1] == row;
        }

        private void labelRow_ContentChanged(object sender, EventArgs e)
        {
            DataSourceRow row = sender as DataSourceRow;
            // Content decides whether the row may disclose its filters, so this is checked again
            // on every change.
            UpdateProgressiveDisclosureEnabled(row);
        }

        private void listControlDataSources_HeightChanged(object sender, EventArgs e)
        {
            ResizeDataSourcesPanel();
        }

        private void ResizeDataSourcesPanel()
        {
            // The panel height follows the list's bottom edge plus margin, as computed by
            // Panel_Policies.GetBottomWithMargin, so added or removed rows push the options panel
            // up or down.
            panelDataSources.Height = Panel_Policies.GetBottomWithMargin(listControlDataSources);
            ResizeMainPanel();
        }

        private void ResizeMainPanel()
        {
            // Scrolls the parent back to the top before the height changes. The cast requires the
            // parent to be a Panel, or it throws.
            if (null != Parent)
            {
                ((Panel)Parent).AutoScrollPosition = new Point(0, 0);
            }

            // The control ends at the options panel when that panel is shown, otherwise at the
            // data sources panel.
            if (panelOptions.Visible)
            {
                Height = Panel_Policies.GetBottomWithMargin(panelOptions);
            }
            else
            {
                Height = Panel_Policies.GetBottomWithMargin(panelDataSources);
            }
        }

        private void listControlDataSources_RowDeleting(object sender, RowDeletingEventArgs args)
        {
            // Lets the list cancel a row deletion when the user declines the warning.
            args.AbortDeletion = AbortCurrentOperation();
        }

        /// <summary>
        /// Returns true only when the warning is active and the user answers anything other than
        /// Yes. With the warning off it returns false and shows no dialog.
        /// </summary>
        private bool AbortCurrentOperation()
        {
            bool abort = false;
            if (displayDataSourceModificationWarning)
            {
                abort = DialogResult.Yes != MessageBox.Show(
                        "Changing the Data Source can lead to inaccessible data. Refer to the documentation for further information.\n\nDo you want to continue?",
                        "Changing the Data Source",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning);
            }
            return abort;
        }

        [Browsable(false)]
        public string[] DataSources
        {
            // Skips controls that are not DataSourceRow and rows with no content. It adds the
            // computer prefix back for TAFS.
            get
            {
                var list = new List<string>();
                foreach (var obj in listControlDataSources.Controls)
                {
                    DataSourceRow row = obj as DataSourceRow;
                    if (null != row)
                    {
                        if (!String.IsNullOrEmpty(row.Content))
                        {
                            list.Add(AppendComputerNameToPath(row.Content));
                        }
                    }
                }
                return list.ToArray();
            }

            // Replaces every row. Because of AddRow's rule, an empty entry adds a blank row only
            // when it comes first, and an empty array leaves no rows at all. Set the type and
            // TAFSClientComputer beforehand, or the prefix is not stripped.
            set
            {
                listControlDataSources.Controls.Clear();

                foreach (var obj in value)
                {
                    AddRow(ExtractComputerNameFromPath(obj));
                }
            }
        }

        [Browsable(false)]
        public string[] DataSourceFilters
        {
            // Filters exist only when the list holds exactly one row; otherwise the getter returns
            // an empty array and the setter does nothing.
            get
            {
                List<string> list = new List<string>();
                if (1 == listControlDataSources.Controls.Count)
                {
                    DataSourceRow row = listControlDataSources.Controls[0] as DataSourceRow;
                    if (row != null)
                    {
                        foreach (var filter in row.Filters)
                        {
                            list.Add((string) filter);
                        }
                    }
                }
                return list.ToArray();
            }

            set
            {
                if (1 == listControlDataSources.Controls.Count)
                {
                    DataSourceRow row = listControlDataSources.Controls[0] as DataSourceRow;
                    if (row != null)
                    {
                        // Replaces the row's filters and records them as the originals, so
                        // deleting any of them later asks for confirmation.
                        row.Filters.Clear();
                        foreach (var obj in value)
                        {
                            row.Filters.Add(obj);
                        }
                        originalFilterList.Clear();
                        originalFilterList.AddRange(value);
                    }
                }
            }
        }

        [Browsable(false)]
        public bool UseChangeNotification
        {
            get { return optionsCheckboxRowChangeNotification.Checked; }
            set { optionsCheckboxRowChangeNotification.Checked = value; }
        }

        [Browsable(false)]
        public bool DeduplicationCompatibility
        {
            get { return optionsCheckboxRowDedupCompatibility.Checked; }
            set { optionsCheckboxRowDedupCompatibility.Checked = value; }
        }

        [Browsable(false)]
        public int RecycleOptionsDelayDays
        {
            get { return minNumJobsFilesOutdatedRow.DelayDays; }
            set { minNumJobsFilesOutdatedRow.DelayDays = value; }
        }

        /// <summary>
        /// Always reads false; assigned values are discarded.
        /// </summary>
        [Browsable(false)]
        public bool UseSnapshot
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Setting this directly neither warns nor clears data sources, unlike the Select button.
        /// </summary>
        [Browsable(false)]
        public string TAFSClientComputer
        {
            get { return tafsClientRow.Content; }
            set { tafsClientRow.Content = value; }
        }

        [Browsable(false)]
        public WriteProtectionMode WriteProtectionMode
        {
            get { return writeProtectionRowWriteProtection.WriteProtectionMode; }
            set { writeProtectionRowWriteProtection.WriteProtectionMode = value; }
        }

        [Browsable(false)]
        public string NfsParam
        {
            get { return nfsOptionsRow.NfsParam; }
            set { nfsOptionsRow.NfsParam = value; }
        }

        /// <summary>
        /// Kept in the second NfsOptionsRow, which UpdateControlsByStorageVaultType labels
        /// "Management I/F (optional)" for NetApp_cDotMode.
        /// </summary>
        [Browsable(false)]
        public string ManagementAddress
        {
            get { return lifOptionsRow.NfsParam; }
            set { lifOptionsRow.NfsParam = value; }
        }

        [Browsable(false)]
        public string UserAccount
        {
            get { return ontapiLoginRow.OntapiLogin; }
            set { ontapiLoginRow.OntapiLogin = value; }
        }

        [Browsable(false)]
        public string SymbolicLinkPath
        {
            // Reading the path also syncs the sparse checkbox. An empty path disables and unchecks
            // it; a non-empty path enables it but leaves it unchecked.
            get
			{
                if (String.IsNullOrEmpty(symbolicLinkPathRow.SymbolicLinkPath))
                {
                    symbolicLinkCheckBoxRow.sparseEnableCheckbox.Enabled = false;
                    symbolicLinkCheckBoxRow.sparseEnableCheckbox.Checked = false;
                }
                else
                {
                    symbolicLinkCheckBoxRow.sparseEnableCheckbox.Enabled = true;
                }
                return symbolicLinkPathRow.SymbolicLinkPath;
			}
            set
			{
                symbolicLinkPathRow.SymbolicLinkPath = value;
                if (String.IsNullOrEmpty(symbolicLinkPathRow.SymbolicLinkPath))
                {//disable checkbox
                    symbolicLinkCheckBoxRow.sparseEnableCheckbox.Enabled = false;
                    symbolicLinkCheckBoxRow.sparseEnableCheckbox.Checked = false;
                }
                else
                {//enable checkbox
                    symbolicLinkCheckBoxRow.sparseEnableCheckbox.Enabled = true;
                }
            }
        }

        [Browsable(false)]
        public bool SymbolicLinkSparseEnabled
        {
            get { return symbolicLinkCheckBoxRow.SymbolicLinkSparseEnabled; }
            set { symbolicLinkCheckBoxRow.SymbolicLinkSparseEnabled = value; }
        }

        [Browsable(false)]
        public bool CaseSensitivityEnabled
        {
            get { return caseSensitivityCheckBoxRow.CaseSensitivityEnabled; }
            set { caseSensitivityCheckBoxRow.CaseSensitivityEnabled = value; }
        }

        private void ClearDataSources()
        {
            // Leaves exactly one empty row, because AddRow always adds when the list is empty.
            listControlDataSources.Controls.Clear();
            AddRow();
        }

        private void AddRow()
        {
            AddRow(String.Empty);
        }

        private void AddRow(string content)
        {
            // Adds a row when content is non-empty or the list is empty, so a blank row can only
            // appear as the first row.
            if (!String.IsNullOrEmpty(content) || (0 == listControlDataSources.Controls.Count))
            {
                DataSourceRow row = new DataSourceRow();
                row.Anchor = (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
                row.DefaultContent = "Not selected";
                row.Content = content;
                row.ButtonLabel = "Add";
                row.Expanded = false;
                // For TAFS with no client computer, the new row cannot be added to or deleted.
                row.IsAddDeleteEnabled = IsAddDataSourceEnabled();
                // New rows follow the read-only state set through SetDataSourceReadonly; rows that
                // already exist are not updated here.
                row.IsExpandable = listControlDataSources.Enabled;
                UpdateProgressiveDisclosureEnabled(row);
                // Each new row gets the same handlers, and these handlers find their row through
                // the sender.
                row.AddClicked += labelRow_AddClicked;
                row.DeleteClicked += labelRow_DeleteClicked;
                row.ContentChanged += labelRow_ContentChanged;
                row.AddFilterClicked += labelRow_AddFilterClicked;
                row.BeforeDeleteFilterClicked += labelRow_DeleteFilterClicked;
                listControlDataSources.Controls.Add(row);
            }
        }

        private void labelRow_AddFilterClicked(object sender, EventArgs e)
        {
            if (DataSourceFilterRequired != null)
            {
                DataSourceRow row = sender as DataSourceRow;
                CommonValueEventArgs args = new CommonValueEventArgs();
                // The handler receives the full path, with the computer prefix for TAFS, not the
                // relative text shown in the row.
                args.Value = AppendComputerNameToPath(row.Content);

                DataSourceFilterRequired(this, args);
                if (!String.IsNullOrEmpty(args.Value))
                {
                    // A filter that is already present is not added again but is still selected.
                    if (!row.Filters.Contains(args.Value))
                    {
                        row.Filters.Add(args.Value);
                    }

                    row.SelectFilter(args.Value);
                }
            }
        }

        private void labelRow_DeleteFilterClicked(object sender, RowDeletingEventArgs args)
        {
            bool abort = false;

            // Only filters loaded through DataSourceFilters can trigger the warning.
            if (originalFilterList.Contains(args.Parameter))
            {
                abort = AbortCurrentOperation();
            }

            args.AbortDeletion = abort;

            if (!abort)
            {
                originalFilterList.Remove(args.Parameter);
            }
        }

        private void UpdateProgressiveDisclosureEnabled(DataSourceRow row)
        {
            // A row discloses its filters only when it has content and adding is allowed, which
            // for TAFS means a client computer is set.
            row.IsProgressiveDisclosureEnabled = IsAddDataSourceEnabled() && !String.IsNullOrEmpty(row.Content);
        }

        private bool IsAddDataSourceEnabled()
        {
            bool enabled = true;
            // Every type except TAFS always allows adding. TAFS requires a client computer.
            if (_storageVaultType == StorageVaultType.TAFS)
            {
                enabled = !String.IsNullOrEmpty(TAFSClientComputer);
            }
            return enabled;
        }

        internal void SetTAFSComputerReadonly(bool isReadonly)
        {
            tafsClientRow.Enabled = !isReadonly;
        }

        internal void SetDataSourceReadonly(bool isReadonly)
        {
            listControlDataSources.Enabled = !isReadonly;
        }

        internal void ActivateDataSourceModificationWarning(bool activate)
        {
            displayDataSourceModificationWarning = activate;
        }

        public void EnableRecycleOptions(bool enable)
        {
            minNumJobsFilesOutdatedRow.Enabled = enable;
        }

        public void UpdateControlsByStorageVaultType(StorageVaultType type)
        {
            bool hasOptions = false;
            // Compared before the field is overwritten, so the first call with the default value
            // only refreshes the rows instead of clearing them.
            bool isStorageTypeChanged = (_storageVaultType != type);
            _storageVaultType = type;
            // The client computer section is shown only for TAFS.
            panelServerSelection.Visible = (type == StorageVaultType.TAFS);
            // The change notification row and, below, the minimum-jobs row are hidden for every
            // type.
            optionsCheckboxRowChangeNotification.Visibility = false;
            lifOptionsRow.Visibility = false;

            if (type == StorageVaultType.TAFS)
            {
                writeProtectionRowWriteProtection.Visibility = true;
                optionsCheckboxRowDedupCompatibility.Visibility = true;
                hasOptions = true;
            }
            else
            {
                writeProtectionRowWriteProtection.Visibility = false;
                optionsCheckboxRowDedupCompatibility.Visibility = false;
            }
            minNumJobsFilesOutdatedRow.Visibility = false;
            ontapiLoginRow.Visibility = false;

            // NetApp_cDotMode reuses the second NFS options row as a management interface field
            // with its own label.
            if (type == StorageVaultType.NetApp_cDotMode)
            {
                lifOptionsRow.label1.Text = "Management I/F (optional)";
                lifOptionsRow.Visibility = true;
                hasOptions = true;
            }

            if (type == StorageVaultType.EFM || type == StorageVaultType.NetApp_7Mode)
            {
                nfsOptionsRow.Visibility = true;
                hasOptions = true;
            }
            else
            {
                nfsOptionsRow.Visibility = false;
            }

            if (type == StorageVaultType.NetApp_cDotMode)
            {
                ontapiLoginRow.Visibility = true;
                hasOptions = true;
            }

            if (type == StorageVaultType.EFM)
            {
                ontapiLoginRow.Visibility = true;
                hasOptions = true;
            }

            // Standard shows the symbolic link path and case sensitivity rows, but never the
            // sparse checkbox row.
            if (type == StorageVaultType.Standard)
            {
                hasOptions = true;
                symbolicLinkPathRow.Visibility = true;
                symbolicLinkCheckBoxRow.Visibility = false; //always false
                caseSensitivityCheckBoxRow.Visibility = true;
            }
            else
            {
                symbolicLinkPathRow.Visibility = false;
                symbolicLinkCheckBoxRow.Visibility = false;
                caseSensitivityCheckBoxRow.Visibility = false;
            }

            // The options panel is hidden for any type that set none of the rows above, and
            // ResizeMainPanel then measures to the data sources panel instead.
            panelOptions.Visible = hasOptions;

            // A new type clears the data sources, because the meaning of their paths depends on
            // the type. The same type only refreshes each row's flags.
            if (isStorageTypeChanged)
            {
                ClearDataSources();
            }
            else
            {
                foreach (var obj in listControlDataSources.Controls)
                {
                    DataSourceRow row = obj as DataSourceRow;
                    row.IsExpandable = true;
                    row.IsAddDeleteEnabled = IsAddDataSourceEnabled();
                    UpdateProgressiveDisclosureEnabled(row);
                }
            }
        }
    }
}
