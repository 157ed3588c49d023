using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElvaRel.Ctrls.Panels;

namespace ElvaRel.Ctrls
{
  /// <summary>
  /// Panel showing all properties associated with an archive.
  /// The panel shows the properties in a three tiered manner.
  /// At the top one selects from Tier1, Tier2, and Tier3 settings.
  /// The lower layer is containing task panels, appropriate for each of these three tiers.
  /// </summary>
  public partial class ArchiveProperties : System.Windows.Forms.UserControl,
                                           IArchivePropertyAccessor
  {
      // Standard initialization after the .NET user control has been instantiated.
      public ArchiveProperties()
      {
          // The designer builds the child panels before they are sized, so InitializeComponent
          // must run before InitializePanels.
          InitializeComponent();
          // Sizing happens before SelectPanel so the page made visible already fills panelContent.
          InitializePanels();

          // This triggers the initialization of the relevant controls
          SelectPanel(navigationPanel_3Tier1.CurrentSelection);
          
          // Setting the initial vault type.
          _storageVaultType = StorageVaultType.Unknown;
          // This replaces the designer text "(Standard Storage Vault)", which would otherwise stay
          // while the vault type is Unknown.
          UpdateStorageVaultLabel();
          // Unknown is never three-tier, so the control starts with the two-tier navigation panel,
          // whatever SupportsCapacityTier says.
          UpdateNavigationPanel();

          // The tier 1 page adjusts its own controls to the vault type and is not covered by
          // UpdateStorageVaultLabel or UpdateNavigationPanel, so it is updated separately.
          panel_Tier11.UpdateControlsByStorageVaultType(_storageVaultType);
      }

      // End constructor of user control


      // Start of region for panel control management

      #region Panel Control Management

      // Initializing the panels for arrangement under the navigation panel.
      private void InitializePanels()
      {
          // Preset the panels all to the same size
          InitializePanel(panel_Tier11);
          InitializePanel(panel_Tier21);
          InitializePanel(panel_Tier31);
          InitializePanel(panel_ArchivePolicies);
          InitializePanel(panel_MigrationPolicies);
          
          // Prepare the navigation panels to fill their container
          navigationPanel_2Tier1.Dock = DockStyle.Fill;
          // Only one of the two navigation panels is visible at a time, so both can fill the same
          // container.
          navigationPanel_3Tier1.Dock = DockStyle.Fill;

      }

      // Support function for panel initialization
      private void InitializePanel(Control control)
      {
          // All content pages are stacked at the same origin with the same size, and only their
          // Visible flags decide which one shows. The size is taken from panelContent once, here;
          // after that the designer anchors let the width follow resizing but not the height.
          control.Location = new Point(0, 0);
          control.Width = panelContent.Width;
          control.Height = panelContent.Height;
      }

      #endregion

      /// <summary>
      /// Passes the type on to both navigation panels and to the tier 2 page. The SnapLock option
      /// is enabled only for a new NetApp 7-Mode vault; any other type, or an existing vault,
      /// disables it.
      /// </summary>
      public void SetStorageVaultType(StorageVaultType type, bool bIsNewStorageVault)
      {
          navigationPanel_3Tier1.SetStorageVaultType(type);
          navigationPanel_2Tier1.SetStorageVaultType(type);
          if ((StorageVaultType.NetApp_7Mode == type) && bIsNewStorageVault)
          {
              panel_Tier21.EnableSnapLockOption(true);
          }
          else
          {
              panel_Tier21.EnableSnapLockOption(false);
          }

          // This is set after the SnapLock decision, so the tier 2 page gets the type only once
          // the option state has been chosen.
          panel_Tier21.VaultType = type;
      }
      


      // Adapting the panel, as the selection changes
      private void SelectPanel(TierSelection selection)
      {
          // Show the corresponding panel for the selection
          panel_Tier11.Visible = (selection == TierSelection.Tier1);
          // Exactly one page is visible for any selection. Policy1 is the migration policy page
          // and Policy2 the archive policy page.
          panel_Tier21.Visible = (selection == TierSelection.Tier2);
          panel_Tier31.Visible = (selection == TierSelection.Tier3);
          panel_MigrationPolicies.Visible = (selection == TierSelection.Policy1);
          panel_ArchivePolicies.Visible = (selection == TierSelection.Policy2);

          // Raised after visibility has changed, so handlers see the new page already shown.
          // During construction nothing is subscribed yet.
          if (PanelSelectionChanged != null)
          {
              PanelSelectionChanged(this, EventArgs.Empty);
          }
      }

      /// <summary>
      /// Reads from whichever navigation panel IsThreeTier currently makes visible.
      /// </summary>
      internal TierSelection GetSelectedPanel()
      {
          // This Tier1 default is always overwritten by one of the two branches.
          TierSelection selection = TierSelection.Tier1;
          if (IsThreeTier(_storageVaultType))
          {
              selection = navigationPanel_3Tier1.CurrentSelection;
          }
          else
          {
              selection = navigationPanel_2Tier1.CurrentSelection;
          }
          return selection;
      }


      /// <summary>
      /// Both navigation panels are wired to this handler in the designer, so a selection in either
      /// panel switches pages.
      /// </summary>
      private void navigationPanel_SelectionChanged(object sender, SelectionEventArgs e)
      {
          SelectPanel(e.Selection);
      }


      /// <summary>
      /// The vault name is stored only in the title label's text; no separate field holds it.
      /// </summary>
      [Browsable(false)]
      public string StorageVaultName
      {
          get { return labelTitel.Text; }
          set { labelTitel.Text = value; }
      }

      public void SetTAFSComputerReadonly(bool isReadonly)
      {
          panel_Tier11.SetTAFSComputerReadonly(isReadonly);
      }

      public void SetDataSourceReadonly(bool isReadonly)
      {
          panel_Tier11.SetDataSourceReadonly(isReadonly);
      }
      public void SetDataProtectionReadOnly(bool bReadOnly)
      {
          panel_Tier31.SetDataProtectionReadOnly(bReadOnly);
      }

      public void ActivateDataSourceModificationWarning(bool activate)
      {
          panel_Tier11.ActivateDataSourceModificationWarning(activate);
      }

      public void SetMediaTypeList(MediaType[] mediaTypeList, MediaType defaultMediaType)
      {
          panel_Tier31.SetMediaTypeList(mediaTypeList,defaultMediaType);
      }

      [Browsable(false)]
      public DataProtectionMode DataProtectionMode
      {
          get { return panel_Tier31.DataProtectionMode; }
          set { panel_Tier31.DataProtectionMode = value; }
      }

      public void DisableRetention()
      {
          panel_Tier31.DisableRetention();
      }

      [Browsable(false)]
      public bool RetentionTimeStampEnabled
      {
          get { return panel_Tier31.RetentionTimeStampEnabled; }
      }

      [Browsable(false)]
      public DateTime RetentionTimeStamp
      {
          get { return panel_Tier31.RetentionTimeStamp; }
          set { panel_Tier31.RetentionTimeStamp = value; }
      }

      /// <summary>
      /// Maps to the tier 2 page's MinNumJobsFilesOutdated.
      /// </summary>
      [Browsable(false)]
      public int NotFoundMinJobs
      {
          get { return panel_Tier21.MinNumJobsFilesOutdated; }
          set { panel_Tier21.MinNumJobsFilesOutdated = value; }
      }
      
      [Browsable(false)]
      public bool RetentionTimePeriodEnabled
      {
          get { return panel_Tier31.RetentionTimePeriodEnabled; }
      }

      [Browsable(false)]
      public Int64 RetentionTimeSeconds
      {
          get { return panel_Tier31.RetentionTimeSeconds; }
          set { panel_Tier31.RetentionTimeSeconds = value; }
      }

    /// <summary>
    /// Specifies whether the support of Capacity Tier is enabled for this product.
    /// If the value is set to false, the tier selection for Capacity Tier is disabled.
    /// </summary>
    public bool SupportsCapacityTier
    {
        get { return _supportCapacityTier; }
        set
        {
            // The flag is static, so it applies to every instance and changes IsThreeTier for all
            // of them. Only this instance's navigation panel is refreshed here.
            _supportCapacityTier = value;
            UpdateNavigationPanel();
        }
    }

    /// <summary>
    /// Sets the product name that is shown in various dialogs.
    /// Set to "PoINT Storage Manager" by default.
    /// Useful to update the product name for OEM products, to rebrand the product.
    /// </summary>
    /// <param name="productName">Product name to be shown in dialogs.</param>
    public void SetProductName(string productName)
    {
        // This writes a static field, so the name applies to every instance, not just this one.
        _productName = productName;
    }

    /// <summary>
    /// Gets the product name that is to be shown in various dialogs.
    /// </summary>
    /// <returns></returns>
    internal static string GetProductName()
    {
        return _productName;
    }

    /// <summary>
    /// In the two-tier layout, Tier2 and Policy1 are not among its steps (see SetNextPanel).
    /// </summary>
    internal void SetSelection(TierSelection selection)
    {
        if (IsThreeTier(_storageVaultType))
          {
              navigationPanel_3Tier1.CurrentSelection = selection;
          }
          else
          {
              navigationPanel_2Tier1.CurrentSelection = selection;
          }
      }

      /// <summary>
      /// Chooses the starting page for the current layout. It must be called after the vault type
      /// is set, because IsThreeTier reads that type.
      /// </summary>
      internal void SetFirstPanel()
      {
        if (IsThreeTier(_storageVaultType))
        {
            if (_storageVaultType == StorageVaultType.VFS)
            {
                //
                // By default, Data Protection Settings Panel remains disabled if Archive Policy is set to Manual only.
                // Data Migration Policies Option Panel remains disabled always for VFS. 
                // Hence defaulting the panel to Data Protection Settings Panel if its Vault type VFS.
                //
                navigationPanel_3Tier1.CurrentSelection = TierSelection.Tier3;
            }
            else
            {
                navigationPanel_3Tier1.CurrentSelection = TierSelection.Tier1;
            }
        }
        else
        {
            navigationPanel_2Tier1.CurrentSelection = TierSelection.Tier1;
        }
    }

    /// <summary>
    /// Sets the selection to the succeeding panel. E.g. from first tier to second tier.
    /// If the active selection is at the final tier, no action is performed, and the
    /// selection stays with the final tier.
    /// </summary>
    internal void SetNextPanel()
    {
        // Three-tier order: Tier1, Tier2, then Policy1 only if tier 2 has targets, then Tier3,
        // then Policy2 only if tier 3 has a device. Changing CurrentSelection fires
        // SelectionChanged, which switches the visible page.
        if (IsThreeTier(_storageVaultType))
        {
            switch (navigationPanel_3Tier1.CurrentSelection)
            {
                case TierSelection.Tier1:
                    {
                        navigationPanel_3Tier1.CurrentSelection = TierSelection.Tier2;
                        break;
                    }
                case TierSelection.Tier2:
                    {
                        // navigate to required panel
                        if (IsTier2Activated) // go to Policy1
                        {
                            navigationPanel_3Tier1.CurrentSelection = TierSelection.Policy1;
                        }
                        else
                        {
                            // skip policy selection for MigrationOptions
                            navigationPanel_3Tier1.CurrentSelection = TierSelection.Tier3;
                        }
                        break;
                    }
                case TierSelection.Policy1:
                    {
                        navigationPanel_3Tier1.CurrentSelection = TierSelection.Tier3;
                        break;
                    }
                // Without a tier 3 device the selection stays on Tier3, and that is the last step.
                case TierSelection.Tier3:
                    {
                        // navigate to required panel
                        if (IsTier3Activated)
                        {
                            navigationPanel_3Tier1.CurrentSelection = TierSelection.Policy2;
                        }
                        // else no more tiers available
                        break;
                    }
                case TierSelection.Policy2:
                {
                    // Final panel, no further selection
                    break;
                }
            }
        }
        else
        {
            // Two-tier order: Tier1, then Policy2 (archive policies), then Tier3. Tier3 is the
            // last step here.
            switch (navigationPanel_2Tier1.CurrentSelection)
            {
                case TierSelection.Tier1:
                {
                    navigationPanel_2Tier1.CurrentSelection = TierSelection.Policy2;
                    break;
                }
                case TierSelection.Policy2:
                {
                    navigationPanel_2Tier1.CurrentSelection = TierSelection.Tier3;
                    break;
                }
                // These selections do nothing in the two-tier layout, including Tier3, which is
                // already the final step.
                case TierSelection.Tier3:
                case TierSelection.Policy1:
                case TierSelection.Tier2:
                {
                    // Selections that don't exist in this scenario
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Exactly one navigation panel is visible. This must run after any change to the vault type or
    /// to SupportsCapacityTier.
    /// </summary>
    private void UpdateNavigationPanel()
    {
        bool isThreeTier = IsThreeTier(_storageVaultType);
        navigationPanel_2Tier1.Visible = !isThreeTier;
        navigationPanel_3Tier1.Visible = isThreeTier;
    }

    /// <summary>
    /// Three-tier only when capacity tier support is on and the type is in this list. Database and
    /// Unknown always use the two-tier layout.
    /// </summary>
    internal static bool IsThreeTier(StorageVaultType type)
    {
        return _supportCapacityTier &&
            (type == StorageVaultType.TAFS ||
             type == StorageVaultType.VFS ||
             type == StorageVaultType.Standard ||
             type == StorageVaultType.EFM ||
             type == StorageVaultType.NetApp_7Mode ||
             type == StorageVaultType.NetApp_cDotMode);
    }

    // This routine should be called every time the storage vault type has been set.
    // In the designer this label is initialized with the text
    // "(Standard Storage Vault)", and hence it has to be 
    // adapted when the vault type changes.
    private void UpdateStorageVaultLabel()
    {
      // If a type is not listed below, addOnText stays null and the label keeps its previous text.
      string addOnText = null;

      // Determine the text to be used
      switch (_storageVaultType)
      {
        case StorageVaultType.Standard :
          addOnText = "Storage Vault for Standard File System";
          break;
        case StorageVaultType.TAFS :
          addOnText = "Storage Vault for PoINT TAFS";
          break;
        case StorageVaultType.VFS :
          addOnText = "Storage Vault for PoINT VFS";
          break;
        case StorageVaultType.NetApp_7Mode:
          addOnText = "Storage Vault for NetApp FAS (7-Mode)";
          break;
        case StorageVaultType.NetApp_cDotMode:
          addOnText = "Storage Vault for NetApp FAS (Cluster Mode)";
          break;
        case StorageVaultType.Database:
          addOnText = "Storage Vault for Database";
          break;
        case StorageVaultType.EFM:
          addOnText = "Storage Vault for EMC FileMover";
          break;
        case StorageVaultType.Unknown:
          addOnText = "Storage Vault not configured";
          break;
      }
         
      // Update the label with the new text
      if (!String.IsNullOrEmpty(addOnText))
      {
        labelStorageVaultType.Text = addOnText;
      }
    }

    /// <summary>
    /// Each forwarder re-raises a child page's request with this control as sender, so the host
    /// only has to subscribe here.
    /// </summary>
    private void panel_Tier11_DataSourceRequired(object sender, CommonValueEventArgs args)
    {
      if (DataSourceRequested != null)
      {
        DataSourceRequested(this, args);
      }
      else
      {
        // With no host subscribed, the value is cleared so the page receives an explicit "no
        // answer".
        args.Value = null;
      }
    }

    private void panel_Tier11_SymLinkPathRequired(object sender, CommonValueEventArgs args)
    {
      if (SymLinkPathRequired != null)
      {
        SymLinkPathRequired(this, args);
      }
      else
      {
        args.Value = null;
      }
    }

    private void panel_Tier11_UserAccountAndPwRequired(object sender, UserAccountAndPwEventArgs args)
    {
      if (UserAccountAndPwRequired != null)
      {
        UserAccountAndPwRequired(this, args);
      }
      else
      {
        // Only UserAccount is cleared here; any other fields of the args are left as they were.
        args.UserAccount = null;
      }
    }

    private void panel_Tier11_DataSourceFilterRequired(object sender, CommonValueEventArgs args)
    {
      if (DataSourceFilterRequired != null)
      {
        DataSourceFilterRequired(this, args);
      }
      else
        {
            args.Value = null;
        }
    }
    
    private void panel_Tier11_TAFSClientRequired(object sender, CommonValueEventArgs args)
    {
      if (TAFSClientRequested != null)
      {
        TAFSClientRequested(this, args);
      }
      else
      {
        args.Value = null;
      }
    }

    /// <summary>
    /// With no subscriber, the args are left unchanged, unlike the other request forwarders.
    /// </summary>
    private void panel_Tier21_Tier2TargetRequired(object sender, Tier2TargetEventArgs args)
    {
      if (Tier2TargetRequired != null)
      {
        Tier2TargetRequired(this, args);
      }
      
    }

    /// <summary>
    /// The host supplies only the device list. The selection dialog is shown by this control.
    /// </summary>
    private void panel_Tier31_DeviceRequested(object sender, DeviceEventArgs args)
    {
      if (DeviceListRequested != null)
      {
        // A new args object is used, so the device list comes only from what the host puts into
        // it.
        DeviceListEventArgs arg = new DeviceListEventArgs();
        DeviceListRequested(this, arg);

        DeviceSelectionDialog deviceSelectionDialog = new DeviceSelectionDialog();
        deviceSelectionDialog.Text = ArchiveProperties.GetProductName();
        deviceSelectionDialog.SetDeviceList(arg.Devices);

        // The dialog is modal. If it is cancelled, args.Device is not touched, so whatever value
        // the page set beforehand stays.
        if (deviceSelectionDialog.ShowDialog() == DialogResult.OK)
        {
          args.Device = deviceSelectionDialog.SelectedDevice;
        }

      }
      else
      {
        args.Device = null;
      }
    }

    void panel_Tier31_StorageDeviceChanged(object sender, EventArgs e)
    {
        if (StorageDeviceChanged != null)
        {
            StorageDeviceChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Archive and migration requests share the PolicyRequested event, and the host tells them
    /// apart by args.Type. Archive requests pass their type through unchanged.
    /// </summary>
    private void panel_ArchivePolicies_PolicyRequested(object sender, PolicyEventArgs args)
    {
      if (PolicyRequested != null)
      {
        PolicyRequested(this, args);
      }
      else
      {
        args.Policy = null;
      }
    }

    private void panel_ArchivePolicies_ChangePolicyClicked(object sender, PolicyEventArgs args)
    {
      if (ChangePolicyClicked != null)
      {
        ChangePolicyClicked(this, args);
      }
    }

    private void panel_MigrationPolicies_PolicyRequested(object sender, PolicyEventArgs args)
    {
      if (PolicyRequested != null)
      {
        // Policies requested by the migration panel default to migration type
        if (args.Type == PolicyType.Unknown)
        {
          args.Type = PolicyType.Migration;
        }
        // A Type other than Unknown set by the migration page is kept as it is.
        PolicyRequested(this, args);
      }
      else
      {
        args.Policy = null;
      }
    }

    private void panel_MigrationPolicies_ChangePolicyClicked(object sender, PolicyEventArgs args)
    {
      if (ChangePolicyClicked != null)
      {
        ChangePolicyClicked(this, args);
      }
    }

    private void panel_Tier31_AddImageTypeClicked(object sender, MediaTypeEventArgs e)
    {
      if (AddImageTypeClicked != null)
      {
        AddImageTypeClicked(this, e);
      }
    }

    private void panel_Tier31_AddMediaTypeClicked(object sender, MediaTypeEventArgs e)
    {
      if (AddMediaTypeClicked != null)
      {
        AddMediaTypeClicked(this, e);
      }
    }

    string[] IArchivePropertyAccessor.DataSources
    {
      get { return panel_Tier11.DataSources; }
      set { panel_Tier11.DataSources = value; }
    }


    string[] IArchivePropertyAccessor.DataSourceFilters
    {
      get { return panel_Tier11.DataSourceFilters; }
      set { panel_Tier11.DataSourceFilters = value; }
    }

    Policy[] IArchivePropertyAccessor.MigrationPolicies
    {
      get { return panel_MigrationPolicies.Policies; }
      set { panel_MigrationPolicies.Policies = value; }
    }

    Policy[] IArchivePropertyAccessor.ArchivePolicies
    {
      get { return panel_ArchivePolicies.Policies; }
      set { panel_ArchivePolicies.Policies = value; }
    }

    /// <summary>
    /// Gets or sets the archive time retention policies.
    /// </summary>
    /// <value>The retention policies.</value>
    Policy[] IArchivePropertyAccessor.RetentionPolicies
    {
        get { return panel_ArchivePolicies.RetentionPolicies; }
        set { panel_ArchivePolicies.RetentionPolicies = value; }
    }

    /// <summary>
    /// Gets or sets the storage devices.
    /// </summary>
    /// <value>The storage devices.</value>
    Device[] IArchivePropertyAccessor.StorageDevices
    {
      get { return panel_Tier31.StorageDevices; }
      set { this.panel_Tier31.StorageDevices = value; }
    }

    Tier2Target[] IArchivePropertyAccessor.Tier2Targets
    {
      get { return panel_Tier21.Tier2Targets; }
      set { panel_Tier21.Tier2Targets = value; }
    }

    Schedule IArchivePropertyAccessor.MigrationSchedule
    {
      get { return panel_MigrationPolicies.Schedule; }
      set { panel_MigrationPolicies.Schedule = value; }
    }

    Schedule IArchivePropertyAccessor.ArchiveSchedule
    {
      get { return panel_ArchivePolicies.Schedule; }
      set { panel_ArchivePolicies.Schedule = value; }
    }

    StorageVaultType IArchivePropertyAccessor.StorageVaultType
    {
      get { return _storageVaultType; }
      set
      {
        // The field must be assigned first, because the label, the navigation panel and
        // SetFirstPanel/SetNextPanel all read it.
        _storageVaultType = value;
        UpdateStorageVaultLabel();
        UpdateNavigationPanel();
        panel_Tier11.UpdateControlsByStorageVaultType(_storageVaultType);
          
        // false marks the vault as existing, so setting the type through this accessor always
        // disables the SnapLock option.
        SetStorageVaultType(_storageVaultType, false);
      }
    }

    string IArchivePropertyAccessor.TAFSClientComputer
    {
      get { return panel_Tier11.TAFSClientComputer; }
      set { panel_Tier11.TAFSClientComputer = value; }
    }

    WriteProtectionMode IArchivePropertyAccessor.WriteProtectionMode
    {
      get { return panel_Tier11.WriteProtectionMode; }
      set { panel_Tier11.WriteProtectionMode = value; }
    }

    bool IArchivePropertyAccessor.DeduplicationCompatibility
    {
        get { return panel_Tier11.DeduplicationCompatibility; }
        set { panel_Tier11.DeduplicationCompatibility = value; }
    }

    string IArchivePropertyAccessor.NfsParam
    {
        get { return panel_Tier11.NfsParam; }
        set { panel_Tier11.NfsParam = value; }
    }

    string IArchivePropertyAccessor.ManagementAddress
    {
        get { return panel_Tier11.ManagementAddress; }
        set { panel_Tier11.ManagementAddress = value; }
    }

    string IArchivePropertyAccessor.UserAccount
    {
        get { return panel_Tier11.UserAccount; }
        set { panel_Tier11.UserAccount = value; }
    }

    int IArchivePropertyAccessor.PerformanceTierThreshold
    {
      get { return panel_MigrationPolicies.Threshold; }
      set { panel_MigrationPolicies.Threshold = value; }
    }

    Int64 IArchivePropertyAccessor.ArchiveTierThreshold
    {
      get { return panel_ArchivePolicies.TriggerThreshold; }
      set { panel_ArchivePolicies.TriggerThreshold = value; }
    }

    bool IArchivePropertyAccessor.IsTier2PermissionSupportEnabled
    {
      get { return panel_Tier21.IsPermissionSupportEnabled; }
      set { panel_Tier21.IsPermissionSupportEnabled = value; }
    }

    bool IArchivePropertyAccessor.IsTier2HtmlViewAutoCreateEnabled
    {
      get { return panel_Tier21.IsHtmlViewAutoCreateEnabled; }
      set { panel_Tier21.IsHtmlViewAutoCreateEnabled = value; }
    }

    bool IArchivePropertyAccessor.IsSnapshotModeEnabled
    {
      get { return panel_Tier11.UseSnapshot; }
      set { panel_Tier11.UseSnapshot = value; }
    }

    bool IArchivePropertyAccessor.IsFileSpanningEnabled
    {
      get { return panel_Tier31.EnableFileSpanning; }
      set { panel_Tier31.EnableFileSpanning = value; }
    }

    bool IArchivePropertyAccessor.IsVerificationEnabled
    {
      get { return panel_Tier31.EnableVerification; }
      set { panel_Tier31.EnableVerification = value; }
    }

    bool IArchivePropertyAccessor.IsExclusiveTapeUsageEnabled
    {
      get { return panel_Tier31.UseTapeExclusive; }
      set { panel_Tier31.UseTapeExclusive = value; }
    }

    bool IArchivePropertyAccessor.IsArchiveRenamesEnabled
    {
      // Only Enabled reads as true; any other ArchiveRenameOption value reads as false. Setting
      // false always stores Disabled.
      get { return (panel_Tier31.EnableArchiveRenames == ArchiveRenameOption.Enabled); }
      set { panel_Tier31.EnableArchiveRenames = value ? ArchiveRenameOption.Enabled : ArchiveRenameOption.Disabled; }
    }

    bool IArchivePropertyAccessor.IsTier2UpdateFileNamesEnabled
    {
        get { return panel_Tier21.UpdateFileNamesEnabled; }
        set { panel_Tier21.UpdateFileNamesEnabled = value; }
    }

    bool IArchivePropertyAccessor.IsThreeTier
    {
        get { return IsThreeTier(_storageVaultType); }
    }

    LogType IArchivePropertyAccessor.LogType
    {
      get { return panel_Tier31.LogType; }
      set { panel_Tier31.LogType = value; }
    }

    LogLevel IArchivePropertyAccessor.LogLevel
    {
      get { return panel_Tier31.LogLevel; }
      set { panel_Tier31.LogLevel = value; }
    }

    bool IArchivePropertyAccessor.IsArchiveTierDetachable
    {
        get { return panel_Tier31.IsArchiveTierDetachable; }
        set { panel_Tier31.IsArchiveTierDetachable = value; }
    }

    Vfs2Param IArchivePropertyAccessor.Vfs2Settings
    {
        get { return panel_Tier31.Vfs2Settings; }
        set { panel_Tier31.Vfs2Settings = value; }
    }

    // No page holds the delayed purge and copy permissions options: the control keeps them for
    // the host.
    private bool _isDelayedPurgeEnabled;
    private bool _copyPermissions;

    bool IArchivePropertyAccessor.IsDelayedPurgeEnabled
    {
        get { return _isDelayedPurgeEnabled; }
        set { _isDelayedPurgeEnabled = value; }
    }

    bool IArchivePropertyAccessor.CopyPermissions
    {
        get { return _copyPermissions; }
        set { _copyPermissions = value; }
    }

    Tier2DeviceMode IArchivePropertyAccessor.Tier2DeviceMode
    {
        get { return panel_Tier21.DeviceMode; }
        set 
        { 
            // Make sure we can always switch to FileId mode.
            if (Tier2DeviceMode.AbsolutePath == value)
            {
                // AbsolutePath is never kept. It is stored as FileId with the file name and mode
                // options enabled. For example, setting AbsolutePath and then reading returns
                // FileId.
                panel_Tier21.EnableUpdateFileNamesOption(true);
                panel_Tier21.EnableDeviceModeOption(true);
                panel_Tier21.DeviceMode = Tier2DeviceMode.FileId;
            }
            else
            {
                // For any other mode, the mode option is locked and the value is stored as given.
                panel_Tier21.EnableDeviceModeOption(false);
                panel_Tier21.DeviceMode = value;
            }
        }
    }

    private bool IsTier2Activated
    {
      // Tier 2 counts as active as soon as one target exists; this decides whether Policy1 is
      // visited.
      get { return panel_Tier21.Tier2Targets.Length > 0; }
    }

    private bool IsTier3Activated
    {
        // Tier 3 counts as active when the first device slot is filled; this decides whether
        // Policy2 is visited.
        get { return panel_Tier31.StorageDevices[0] != null; }
    }

    /// <summary>
    /// Gets or sets the symbolic link path.
    /// </summary>
    /// <value>The symbolic link path.</value>
    public string SymLinkPath
    {
        get { return panel_Tier11.SymbolicLinkPath; }
        set { panel_Tier11.SymbolicLinkPath = value; }
    }

    /// <summary>
    /// Gets or sets the sparse option for symbolic link path.
    /// </summary>
    /// <value>The sym link path sparse option.</value>
    public bool IsSymLinkSparseEnabled
    {
        get { return panel_Tier11.SymbolicLinkSparseEnabled; }
        set { panel_Tier11.SymbolicLinkSparseEnabled = value; }
    }

    /// <summary>
    /// Gets or sets the case sensitivity option.
    /// </summary>
    /// <value>Sets the case sensitivity option.</value>
    public CaseSensitivityOption CaseSensitivityOption
    {
        get
        {
            // CaseNotSet is always overwritten, so the getter only ever returns CaseEnabled or
            // CaseDisabled, depending on the checkbox.
            CaseSensitivityOption caseSensitivityOption = CaseSensitivityOption.CaseNotSet;
            if(panel_Tier11.CaseSensitivityEnabled == true)
            {
                caseSensitivityOption = CaseSensitivityOption.CaseEnabled;
            }
            else
            {
                caseSensitivityOption = CaseSensitivityOption.CaseDisabled;
            }

            return caseSensitivityOption;
        }
        set
        {
            // The option only matters for a Standard vault. Any other type forces case sensitivity
            // off and leaves the checkbox's Enabled state unchanged.
            if (_storageVaultType == StorageVaultType.Standard)
            {
                // CaseNotSet leaves the user free to choose and keeps the current checked state. A
                // concrete value fixes the state and locks the checkbox.
                if (value == CaseSensitivityOption.CaseNotSet)
                {
                  panel_Tier11.caseSensitivityCheckBoxRow.caseSensitiveEnableCheckbox.Enabled = true;
                }
                else if (value == CaseSensitivityOption.CaseEnabled)
                {
                  panel_Tier11.caseSensitivityCheckBoxRow.caseSensitiveEnableCheckbox.Enabled = false;
                  panel_Tier11.CaseSensitivityEnabled = true;
                }
                else
                {
                  panel_Tier11.caseSensitivityCheckBoxRow.caseSensitiveEnableCheckbox.Enabled = false;
                  panel_Tier11.CaseSensitivityEnabled = false;
                }
            }
            else
            {
                panel_Tier11.CaseSensitivityEnabled = false;
            }
        }
    }

    /// <summary>
    /// Gets or sets the file deletion settings.
    /// </summary>
    public FileDeletionSettings FileDeletionSettings
    {
      get {
          return panel_Tier31.FileDeletionSettings;
      }
      set { panel_Tier31.FileDeletionSettings = value; }
    }

    /// <summary>
    /// The data source has been required by the motor view panel
    /// </summary>
    public event CommonValueEventHandler DataSourceRequested;

    /// <summary>
    /// The user account and corresponding password has been required by the motor view panel
    /// </summary>
    public event UserAccountAndPwEventHandler UserAccountAndPwRequired;

    /// <summary>
    /// The data source filter has been required by the motor view panel
    /// </summary>
    public event CommonValueEventHandler DataSourceFilterRequired;

    /// <summary>
    /// The symbolic link path has been required by the motor view panel
    /// </summary>
    public event CommonValueEventHandler SymLinkPathRequired;

    /// <summary>
    /// The target has been required by the motor tier 2 panel
    /// </summary>
    public event Tier2TargetEventHandler Tier2TargetRequired;

    /// <summary>
    /// The target has been required by the motor tier 3 panel
    /// </summary>
    public event DeviceListEventHandler DeviceListRequested;

    /// <summary>
    /// The policies for archive and migration have been required by corresponding migration panel
    /// </summary>
    public event PolicyEventHandler PolicyRequested;

    /// <summary>
    /// The TAFS client computer has been required by the motor view panel
    /// </summary>
    public event CommonValueEventHandler TAFSClientRequested;

    /// <summary>
    /// The AddMediaType button has been clicked by the motor view panel
    /// </summary>
    public event MediaTypeEventHandler AddMediaTypeClicked;

    /// <summary>
    /// The AddImageType button has been clicked by the motor view panel
    /// </summary>
    public event MediaTypeEventHandler AddImageTypeClicked;

    /// <summary>
    /// The ChangePolicy button has been clicked by the motor view panel
    /// </summary>
    public event PolicyEventHandler ChangePolicyClicked;

    /// <summary>
    /// The panel selection in the 3 tier navigation has been changed by the user.
    /// </summary>
    public event EventHandler PanelSelectionChanged;

    /// <summary>
    /// The Storage Device selection has changed.
    /// </summary>
    public event EventHandler StorageDeviceChanged;
      
    private StorageVaultType _storageVaultType;
    /// <summary>
    /// Static, so it is shared by all instances and read by the static IsThreeTier. The default
    /// true allows the three-tier layout.
    /// </summary>
    private static bool _supportCapacityTier = true;
    /// <summary>
    /// Static and shared by all instances. It changes only through SetProductName.
    /// </summary>
    private static string _productName = "PoINT Storage Manager";
  }
}
