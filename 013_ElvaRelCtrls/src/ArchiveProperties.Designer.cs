namespace ElvaRel.Ctrls
{
  partial class ArchiveProperties
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.labelTitel = new System.Windows.Forms.Label();
      this.panelTitel = new System.Windows.Forms.Panel();
      this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
      this.labelStorageVaultType = new System.Windows.Forms.Label();
      this.panelNavigation = new System.Windows.Forms.Panel();
      this.navigationPanel_2Tier1 = new ElvaRel.Ctrls.NavigationPanel_2Tier();
      this.navigationPanel_3Tier1 = new ElvaRel.Ctrls.NavigationPanel_3Tier();
      this.panelContent = new System.Windows.Forms.Panel();
      this.panel_Tier21 = new ElvaRel.Ctrls.Panels.Panel_Tier2();
      this.panel_MigrationPolicies = new ElvaRel.Ctrls.Panel_Policies();
      this.panel_ArchivePolicies = new ElvaRel.Ctrls.Panel_Policies();
      this.panel_Tier31 = new ElvaRel.Ctrls.Panel_Tier3();
      this.panel_Tier11 = new ElvaRel.Ctrls.Panel_Tier1();
      this.panelTitel.SuspendLayout();
      this.flowLayoutPanel1.SuspendLayout();
      this.panelNavigation.SuspendLayout();
      this.panelContent.SuspendLayout();
      this.SuspendLayout();
      // 
      // labelTitel
      // 
      this.labelTitel.AutoSize = true;
      this.labelTitel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelTitel.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
      this.labelTitel.Location = new System.Drawing.Point(3, 3);
      this.labelTitel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
      this.labelTitel.Name = "labelTitel";
      this.labelTitel.Size = new System.Drawing.Size(181, 25);
      this.labelTitel.TabIndex = 0;
      this.labelTitel.Text = "My Archive Name";
      this.labelTitel.UseMnemonic = false;
      // 
      // panelTitel
      // 
      this.panelTitel.Controls.Add(this.flowLayoutPanel1);
      this.panelTitel.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelTitel.Location = new System.Drawing.Point(0, 0);
      this.panelTitel.Name = "panelTitel";
      this.panelTitel.Size = new System.Drawing.Size(490, 42);
      this.panelTitel.TabIndex = 1;
      // 
      // flowLayoutPanel1
      // 
      this.flowLayoutPanel1.Controls.Add(this.labelTitel);
      this.flowLayoutPanel1.Controls.Add(this.labelStorageVaultType);
      this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.flowLayoutPanel1.Name = "flowLayoutPanel1";
      this.flowLayoutPanel1.Size = new System.Drawing.Size(490, 42);
      this.flowLayoutPanel1.TabIndex = 1;
      this.flowLayoutPanel1.WrapContents = false;
      // 
      // labelStorageVaultType
      // 
      this.labelStorageVaultType.AutoSize = true;
      this.labelStorageVaultType.Location = new System.Drawing.Point(190, 12);
      this.labelStorageVaultType.Margin = new System.Windows.Forms.Padding(3, 12, 3, 0);
      this.labelStorageVaultType.Name = "labelStorageVaultType";
      this.labelStorageVaultType.Size = new System.Drawing.Size(123, 13);
      this.labelStorageVaultType.TabIndex = 1;
      this.labelStorageVaultType.Text = "(Standard Storage Vault)";
      // 
      // panelNavigation
      // 
      this.panelNavigation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.panelNavigation.Controls.Add(this.navigationPanel_2Tier1);
      this.panelNavigation.Controls.Add(this.navigationPanel_3Tier1);
      this.panelNavigation.Location = new System.Drawing.Point(43, 48);
      this.panelNavigation.Name = "panelNavigation";
      this.panelNavigation.Size = new System.Drawing.Size(405, 100);
      this.panelNavigation.TabIndex = 2;
      // 
      // navigationPanel_2Tier1
      // 
      this.navigationPanel_2Tier1.CurrentSelection = ElvaRel.Ctrls.TierSelection.Tier1;
      this.navigationPanel_2Tier1.Location = new System.Drawing.Point(206, 3);
      this.navigationPanel_2Tier1.Name = "navigationPanel_2Tier1";
      this.navigationPanel_2Tier1.Size = new System.Drawing.Size(168, 94);
      this.navigationPanel_2Tier1.TabIndex = 1;
      this.navigationPanel_2Tier1.Visible = false;
      this.navigationPanel_2Tier1.SelectionChanged += new ElvaRel.Ctrls.SelectionEventHandler(this.navigationPanel_SelectionChanged);
      // 
      // navigationPanel_3Tier1
      // 
      this.navigationPanel_3Tier1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.navigationPanel_3Tier1.BackColor = System.Drawing.Color.White;
      this.navigationPanel_3Tier1.CurrentSelection = ElvaRel.Ctrls.TierSelection.Tier1;
      this.navigationPanel_3Tier1.Location = new System.Drawing.Point(3, 0);
      this.navigationPanel_3Tier1.Name = "navigationPanel_3Tier1";
      this.navigationPanel_3Tier1.Size = new System.Drawing.Size(174, 100);
      this.navigationPanel_3Tier1.TabIndex = 0;
      this.navigationPanel_3Tier1.SelectionChanged += new ElvaRel.Ctrls.SelectionEventHandler(this.navigationPanel_SelectionChanged);
      // 
      // panelContent
      // 
      this.panelContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.panelContent.AutoScroll = true;
      this.panelContent.Controls.Add(this.panel_Tier21);
      this.panelContent.Controls.Add(this.panel_MigrationPolicies);
      this.panelContent.Controls.Add(this.panel_ArchivePolicies);
      this.panelContent.Controls.Add(this.panel_Tier31);
      this.panelContent.Controls.Add(this.panel_Tier11);
      this.panelContent.Location = new System.Drawing.Point(15, 173);
      this.panelContent.Margin = new System.Windows.Forms.Padding(15, 3, 15, 3);
      this.panelContent.Name = "panelContent";
      this.panelContent.Size = new System.Drawing.Size(460, 318);
      this.panelContent.TabIndex = 3;
      // 
      // panel_Tier21
      // 
      this.panel_Tier21.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.panel_Tier21.BackColor = System.Drawing.Color.White;
      this.panel_Tier21.Location = new System.Drawing.Point(258, 181);
      this.panel_Tier21.Name = "panel_Tier21";
      this.panel_Tier21.Size = new System.Drawing.Size(66, 400);
      this.panel_Tier21.TabIndex = 4;
      this.panel_Tier21.Tier2TargetRequired += new ElvaRel.Ctrls.Tier2TargetEventHandler(this.panel_Tier21_Tier2TargetRequired);
      // 
      // panel_MigrationPolicies
      // 
      this.panel_MigrationPolicies.ActivateTriggerControl = false;
      this.panel_MigrationPolicies.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.panel_MigrationPolicies.BackColor = System.Drawing.Color.White;
      this.panel_MigrationPolicies.IsEndTimeSupported = false;
      this.panel_MigrationPolicies.Location = new System.Drawing.Point(13, 181);
      this.panel_MigrationPolicies.Name = "panel_MigrationPolicies";
      this.panel_MigrationPolicies.OnAccessPoliciesVisible = true;
      this.panel_MigrationPolicies.Size = new System.Drawing.Size(49, 398);
      this.panel_MigrationPolicies.TabIndex = 2;
      this.panel_MigrationPolicies.ThresholdPoliciesVisible = true;
      this.panel_MigrationPolicies.RetentionPoliciesVisible = false;
      this.panel_MigrationPolicies.Titel = "Migration Policies";
      this.panel_MigrationPolicies.Visible = false;
      this.panel_MigrationPolicies.ChangePolicyClicked += new ElvaRel.Ctrls.PolicyEventHandler(this.panel_MigrationPolicies_ChangePolicyClicked);
      this.panel_MigrationPolicies.PolicyRequested += new ElvaRel.Ctrls.PolicyEventHandler(this.panel_MigrationPolicies_PolicyRequested);
      // 
      // panel_ArchivePolicies
      // 
      this.panel_ArchivePolicies.ActivateTriggerControl = false;
      this.panel_ArchivePolicies.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.panel_ArchivePolicies.BackColor = System.Drawing.Color.White;
      this.panel_ArchivePolicies.IsEndTimeSupported = true;
      this.panel_ArchivePolicies.Location = new System.Drawing.Point(138, 181);
      this.panel_ArchivePolicies.Name = "panel_ArchivePolicies";
      this.panel_ArchivePolicies.OnAccessPoliciesVisible = false;
      this.panel_ArchivePolicies.Size = new System.Drawing.Size(84, 355);
      this.panel_ArchivePolicies.TabIndex = 3;
      this.panel_ArchivePolicies.ThresholdPoliciesVisible = false;
      this.panel_ArchivePolicies.Titel = "Archive Policies";
      this.panel_ArchivePolicies.Visible = true;
      this.panel_ArchivePolicies.RetentionPoliciesVisible = true;
      this.panel_ArchivePolicies.ChangePolicyClicked += new ElvaRel.Ctrls.PolicyEventHandler(this.panel_ArchivePolicies_ChangePolicyClicked);
      this.panel_ArchivePolicies.PolicyRequested += new ElvaRel.Ctrls.PolicyEventHandler(this.panel_ArchivePolicies_PolicyRequested);
      // 
      // panel_Tier31
      // 
      this.panel_Tier31.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.panel_Tier31.BackColor = System.Drawing.Color.Transparent;
      this.panel_Tier31.DataProtectionMode = ElvaRel.Ctrls.DataProtectionMode.Off;
      this.panel_Tier31.EnableFileSpanning = false;
      this.panel_Tier31.EnableVerification = false;
      this.panel_Tier31.Location = new System.Drawing.Point(205, 17);
      this.panel_Tier31.LogLevel = ElvaRel.Ctrls.LogLevel.Minimal;
      this.panel_Tier31.LogType = ElvaRel.Ctrls.LogType.Single;
      this.panel_Tier31.Name = "panel_Tier31";
      this.panel_Tier31.Size = new System.Drawing.Size(119, 138);
      this.panel_Tier31.StorageDevices = new ElvaRel.Ctrls.Device[0];
      this.panel_Tier31.TabIndex = 1;
      this.panel_Tier31.UseTapeExclusive = false;
      this.panel_Tier31.Visible = false;
      this.panel_Tier31.DeviceRequested += new ElvaRel.Ctrls.DeviceEventHandler(this.panel_Tier31_DeviceRequested);
      this.panel_Tier31.StorageDeviceChanged += new System.EventHandler(this.panel_Tier31_StorageDeviceChanged);
      this.panel_Tier31.AddImageTypeClicked += new ElvaRel.Ctrls.MediaTypeEventHandler(this.panel_Tier31_AddImageTypeClicked);
      this.panel_Tier31.AddMediaTypeClicked += new ElvaRel.Ctrls.MediaTypeEventHandler(this.panel_Tier31_AddMediaTypeClicked);
      // 
      // panel_Tier11
      // 
      this.panel_Tier11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.panel_Tier11.AutoScrollMargin = new System.Drawing.Size(0, 10);
      this.panel_Tier11.BackColor = System.Drawing.Color.White;
      this.panel_Tier11.DataSourceFilters = new string[0];
      this.panel_Tier11.DataSources = new string[0];
      this.panel_Tier11.Location = new System.Drawing.Point(3, 17);
      this.panel_Tier11.Name = "panel_Tier11";
      this.panel_Tier11.Size = new System.Drawing.Size(119, 138);
      this.panel_Tier11.TabIndex = 0;
      this.panel_Tier11.TAFSClientComputer = "";
      this.panel_Tier11.UseChangeNotification = false;
      this.panel_Tier11.UseSnapshot = false;
      this.panel_Tier11.WriteProtectionMode = ElvaRel.Ctrls.WriteProtectionMode.NoProtection;
      this.panel_Tier11.TAFSClientRequired += new ElvaRel.Ctrls.CommonValueEventHandler(this.panel_Tier11_TAFSClientRequired);
      this.panel_Tier11.DataSourceRequired += new ElvaRel.Ctrls.CommonValueEventHandler(this.panel_Tier11_DataSourceRequired);
      this.panel_Tier11.SymLinkPathRequired += new ElvaRel.Ctrls.CommonValueEventHandler(this.panel_Tier11_SymLinkPathRequired);
      this.panel_Tier11.UserAccountAndPwRequired += new ElvaRel.Ctrls.UserAccountAndPwEventHandler(this.panel_Tier11_UserAccountAndPwRequired);
      this.panel_Tier11.DataSourceFilterRequired += new ElvaRel.Ctrls.CommonValueEventHandler(this.panel_Tier11_DataSourceFilterRequired);
      // 
      // ArchiveProperties
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.panelContent);
      this.Controls.Add(this.panelNavigation);
      this.Controls.Add(this.panelTitel);
      this.Name = "ArchiveProperties";
      this.Size = new System.Drawing.Size(490, 491);
      this.panelTitel.ResumeLayout(false);
      this.flowLayoutPanel1.ResumeLayout(false);
      this.flowLayoutPanel1.PerformLayout();
      this.panelNavigation.ResumeLayout(false);
      this.panelContent.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Label labelTitel;
    private System.Windows.Forms.Panel panelTitel;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private System.Windows.Forms.Label labelStorageVaultType;
    private System.Windows.Forms.Panel panelNavigation;
    private System.Windows.Forms.Panel panelContent;
    private NavigationPanel_3Tier navigationPanel_3Tier1;
    private Panel_Tier1 panel_Tier11;
    private Panel_Tier3 panel_Tier31;
    private NavigationPanel_2Tier navigationPanel_2Tier1;
    private ElvaRel.Ctrls.Panels.Panel_Tier2 panel_Tier21;
    internal Panel_Policies panel_ArchivePolicies;
    internal Panel_Policies panel_MigrationPolicies;
  }
}
