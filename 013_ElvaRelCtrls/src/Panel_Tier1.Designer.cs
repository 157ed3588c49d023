using System.Windows.Forms;
using ElvaRel.Ctrls.CustomControls;
using ElvaRel.Ctrls.Properties;

namespace ElvaRel.Ctrls
{
    internal partial class Panel_Tier1
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panelOptions;
        private ListControl listControlOptions;
        private ListControl listControlDataSources;
        private TitelLabel titelLabel2;
        private TitelLabel titelLabel1;
        private System.Windows.Forms.Panel panelDataSources;
        private OptionsCheckboxRow optionsCheckboxRowChangeNotification;
        private OptionsCheckboxRow optionsCheckboxRowDedupCompatibility;
        private MinNumJobsFilesOutdatedRow minNumJobsFilesOutdatedRow;
        private WriteProtectionRow writeProtectionRowWriteProtection;
        private System.Windows.Forms.Panel panelServerSelection;
        private ListControl listControlClient;
        private TitelLabel titelLabel3;
        private LabelRow tafsClientRow;
        private System.Windows.Forms.FlowLayoutPanel panelScroll;
        private NfsOptionsRow nfsOptionsRow;
        private OntapiLoginRow ontapiLoginRow;
        private NfsOptionsRow lifOptionsRow;
        internal SymbolicLinkPathRow symbolicLinkPathRow;
        internal SymbolicLinkCheckBoxRow symbolicLinkCheckBoxRow;
        internal CaseSensitiveCheckBoxRow caseSensitivityCheckBoxRow;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Panel_Tier1));
            this.panelOptions = new System.Windows.Forms.Panel();
            this.titelLabel2 = new TitelLabel();
            this.listControlOptions = new ListControl();
            this.optionsCheckboxRowChangeNotification = new OptionsCheckboxRow();
            this.optionsCheckboxRowDedupCompatibility = new OptionsCheckboxRow();
            this.minNumJobsFilesOutdatedRow = new MinNumJobsFilesOutdatedRow();
            this.writeProtectionRowWriteProtection = new WriteProtectionRow();
            this.panelDataSources = new System.Windows.Forms.Panel();
            this.titelLabel1 = new TitelLabel();
            this.listControlDataSources = new ListControl();
            this.panelServerSelection = new System.Windows.Forms.Panel();
            this.listControlClient = new ListControl();
            this.tafsClientRow = new LabelRow();
            this.titelLabel3 = new TitelLabel();
            this.panelScroll = new System.Windows.Forms.FlowLayoutPanel();
            this.nfsOptionsRow = new NfsOptionsRow();
            this.ontapiLoginRow = new OntapiLoginRow();
            this.lifOptionsRow = new NfsOptionsRow();
            this.symbolicLinkPathRow = new SymbolicLinkPathRow();
            this.symbolicLinkCheckBoxRow = new SymbolicLinkCheckBoxRow();
            this.caseSensitivityCheckBoxRow = new CaseSensitiveCheckBoxRow();
            this.panelOptions.SuspendLayout();
            this.listControlOptions.SuspendLayout();
            this.panelDataSources.SuspendLayout();
            this.panelServerSelection.SuspendLayout();
            this.listControlClient.SuspendLayout();
            this.panelScroll.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelOptions
            // 
            this.panelOptions.Controls.Add(this.nfsOptionsRow);
            this.panelOptions.Controls.Add(this.ontapiLoginRow);
            this.panelOptions.Controls.Add(this.lifOptionsRow);
            this.panelOptions.Controls.Add(this.titelLabel2);
            this.panelOptions.Controls.Add(this.listControlOptions);
            this.panelOptions.Controls.Add(this.symbolicLinkPathRow);
            this.panelOptions.Controls.Add(this.symbolicLinkCheckBoxRow);
            this.panelOptions.Controls.Add(this.caseSensitivityCheckBoxRow);
            this.panelOptions.Location = new System.Drawing.Point(3, 211);
            this.panelOptions.Margin = new System.Windows.Forms.Padding(3, 20, 3, 3);
            this.panelOptions.Name = "panelOptions";
            this.panelOptions.Size = new System.Drawing.Size(559, 151);
            this.panelOptions.TabIndex = 10;
            // 
            // titelLabel2
            // 
            this.titelLabel2.Icon = Resources.preferences24x24;
            this.titelLabel2.Label = "Options";
            this.titelLabel2.Location = new System.Drawing.Point(6, 6);
            this.titelLabel2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.titelLabel2.Name = "titelLabel2";
            this.titelLabel2.Size = new System.Drawing.Size(118, 25);
            this.titelLabel2.TabIndex = 12;
            // 
            // listControlOptions
            // 
            this.listControlOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listControlOptions.Controls.Add(this.optionsCheckboxRowChangeNotification);
            this.listControlOptions.Controls.Add(this.writeProtectionRowWriteProtection);
            this.listControlOptions.Controls.Add(this.optionsCheckboxRowDedupCompatibility);
            this.listControlOptions.Controls.Add(this.minNumJobsFilesOutdatedRow);
            this.listControlOptions.Controls.Add(this.nfsOptionsRow);
            this.listControlOptions.Controls.Add(this.ontapiLoginRow);
            this.listControlOptions.Controls.Add(this.lifOptionsRow);
            this.listControlOptions.Controls.Add(this.symbolicLinkPathRow);
            this.listControlOptions.Controls.Add(this.symbolicLinkCheckBoxRow);
            this.listControlOptions.Controls.Add(this.caseSensitivityCheckBoxRow);
            this.listControlOptions.DeleteRows = true;
            this.listControlOptions.DrawLines = true;
            this.listControlOptions.DrawTopLine = true;
            this.listControlOptions.Location = new System.Drawing.Point(3, 35);
            this.listControlOptions.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.listControlOptions.Name = "listControlOptions";
            this.listControlOptions.Size = new System.Drawing.Size(653, 94);
            this.listControlOptions.TabIndex = 4;
            // 
            // optionsCheckboxRowChangeNotification
            // 
            this.optionsCheckboxRowChangeNotification.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsCheckboxRowChangeNotification.Checked = false;
            this.optionsCheckboxRowChangeNotification.Content = "Use Windows Change Notification";
            this.optionsCheckboxRowChangeNotification.Expanded = false;
            this.optionsCheckboxRowChangeNotification.IsAddDeleteEnabled = true;
            this.optionsCheckboxRowChangeNotification.IsDeleteButtonVisible = true;
            this.optionsCheckboxRowChangeNotification.IsProgressiveDisclosureEnabled = false;
            this.optionsCheckboxRowChangeNotification.IsSortDownEnabled = true;
            this.optionsCheckboxRowChangeNotification.IsSortUpEnabled = true;
            this.optionsCheckboxRowChangeNotification.Location = new System.Drawing.Point(0, 1);
            this.optionsCheckboxRowChangeNotification.Name = "optionsCheckboxRowChangeNotification";
            this.optionsCheckboxRowChangeNotification.Offset = 200;
            this.optionsCheckboxRowChangeNotification.Size = new System.Drawing.Size(553, 30);
            this.optionsCheckboxRowChangeNotification.TabIndex = 0;
            this.optionsCheckboxRowChangeNotification.Visibility = true;
            // 
            // optionsCheckboxRowDedupCompatibility
            // 
            this.optionsCheckboxRowDedupCompatibility.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsCheckboxRowDedupCompatibility.Checked = false;
            this.optionsCheckboxRowDedupCompatibility.Content = "Windows Deduplication Compatibility";
            this.optionsCheckboxRowDedupCompatibility.Expanded = false;
            this.optionsCheckboxRowDedupCompatibility.IsAddDeleteEnabled = true;
            this.optionsCheckboxRowDedupCompatibility.IsDeleteButtonVisible = true;
            this.optionsCheckboxRowDedupCompatibility.IsProgressiveDisclosureEnabled = false;
            this.optionsCheckboxRowDedupCompatibility.IsSortDownEnabled = true;
            this.optionsCheckboxRowDedupCompatibility.IsSortUpEnabled = true;
            this.optionsCheckboxRowDedupCompatibility.Location = new System.Drawing.Point(0, 1);
            this.optionsCheckboxRowDedupCompatibility.Name = "optionsCheckboxRowDedupCompatibility";
            this.optionsCheckboxRowDedupCompatibility.Offset = 200;
            this.optionsCheckboxRowDedupCompatibility.Size = new System.Drawing.Size(553, 30);
            this.optionsCheckboxRowDedupCompatibility.TabIndex = 0;
            this.optionsCheckboxRowDedupCompatibility.Visibility = true;
            // 
            // writeProtectionRowWriteProtection
            // 
            this.writeProtectionRowWriteProtection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.writeProtectionRowWriteProtection.Expanded = false;
            this.writeProtectionRowWriteProtection.IsAddDeleteEnabled = true;
            this.writeProtectionRowWriteProtection.IsDeleteButtonVisible = true;
            this.writeProtectionRowWriteProtection.IsProgressiveDisclosureEnabled = false;
            this.writeProtectionRowWriteProtection.IsSortDownEnabled = true;
            this.writeProtectionRowWriteProtection.IsSortUpEnabled = true;
            this.writeProtectionRowWriteProtection.Location = new System.Drawing.Point(0, 31);
            this.writeProtectionRowWriteProtection.Name = "writeProtectionRowWriteProtection";
            this.writeProtectionRowWriteProtection.Offset = 200;
            this.writeProtectionRowWriteProtection.Size = new System.Drawing.Size(553, 30);
            this.writeProtectionRowWriteProtection.TabIndex = 13;
            this.writeProtectionRowWriteProtection.Visibility = true;
            this.writeProtectionRowWriteProtection.WriteProtectionMode = WriteProtectionMode.NoProtection;
            // 
            // minNumJobsFilesOutdatedRow
            // 
            this.minNumJobsFilesOutdatedRow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.minNumJobsFilesOutdatedRow.Enabled = true;
            this.minNumJobsFilesOutdatedRow.Expanded = false;
            this.minNumJobsFilesOutdatedRow.IsAddDeleteEnabled = true;
            this.minNumJobsFilesOutdatedRow.IsDeleteButtonVisible = true;
            this.minNumJobsFilesOutdatedRow.IsProgressiveDisclosureEnabled = false;
            this.minNumJobsFilesOutdatedRow.IsSortDownEnabled = true;
            this.minNumJobsFilesOutdatedRow.IsSortUpEnabled = true;
            this.minNumJobsFilesOutdatedRow.Location = new System.Drawing.Point(0, 1);
            this.minNumJobsFilesOutdatedRow.Name = "minNumJobsFilesOutdatedRow";
            this.minNumJobsFilesOutdatedRow.Offset = 200;
            this.minNumJobsFilesOutdatedRow.Size = new System.Drawing.Size(553, 30);
            this.minNumJobsFilesOutdatedRow.TabIndex = 0;
            this.minNumJobsFilesOutdatedRow.Visibility = true;
            // 
            // panelDataSources
            // 
            this.panelDataSources.Controls.Add(this.titelLabel1);
            this.panelDataSources.Controls.Add(this.listControlDataSources);
            this.panelDataSources.Location = new System.Drawing.Point(3, 100);
            this.panelDataSources.Name = "panelDataSources";
            this.panelDataSources.Size = new System.Drawing.Size(559, 88);
            this.panelDataSources.TabIndex = 12;
            // 
            // titelLabel1
            // 
            this.titelLabel1.Icon = ((System.Drawing.Image)(resources.GetObject("titelLabel1.Icon")));
            this.titelLabel1.Label = "Data Source";
            this.titelLabel1.Location = new System.Drawing.Point(6, 6);
            this.titelLabel1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.titelLabel1.Name = "titelLabel1";
            this.titelLabel1.Size = new System.Drawing.Size(118, 25);
            this.titelLabel1.TabIndex = 11;
            // 
            // listControlDataSources
            // 
            this.listControlDataSources.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listControlDataSources.DeleteRows = false;
            this.listControlDataSources.DrawLines = true;
            this.listControlDataSources.DrawTopLine = true;
            this.listControlDataSources.Location = new System.Drawing.Point(3, 35);
            this.listControlDataSources.Margin = new System.Windows.Forms.Padding(3, 1, 3, 6);
            this.listControlDataSources.Name = "listControlDataSources";
            this.listControlDataSources.Size = new System.Drawing.Size(553, 41);
            this.listControlDataSources.TabIndex = 9;
            this.listControlDataSources.HeightChanged += new System.EventHandler(this.listControlDataSources_HeightChanged);
            this.listControlDataSources.RowDeleting += new RowDeletingEventHandler(this.listControlDataSources_RowDeleting);
            // 
            // panelServerSelection
            // 
            this.panelServerSelection.Controls.Add(this.listControlClient);
            this.panelServerSelection.Controls.Add(this.titelLabel3);
            this.panelServerSelection.Location = new System.Drawing.Point(3, 3);
            this.panelServerSelection.Margin = new System.Windows.Forms.Padding(3, 3, 3, 20);
            this.panelServerSelection.Name = "panelServerSelection";
            this.panelServerSelection.Size = new System.Drawing.Size(559, 74);
            this.panelServerSelection.TabIndex = 13;
            // 
            // listControlClient
            // 
            this.listControlClient.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listControlClient.Controls.Add(this.tafsClientRow);
            this.listControlClient.DeleteRows = false;
            this.listControlClient.DrawLines = true;
            this.listControlClient.DrawTopLine = true;
            this.listControlClient.Location = new System.Drawing.Point(3, 35);
            this.listControlClient.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.listControlClient.Name = "listControlClient";
            this.listControlClient.Size = new System.Drawing.Size(553, 33);
            this.listControlClient.TabIndex = 13;
            // 
            // tafsClientRow
            // 
            this.tafsClientRow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tafsClientRow.ButtonLabel = "Select";
            this.tafsClientRow.Content = "";
            this.tafsClientRow.DefaultContent = "Not selected";
            this.tafsClientRow.Expanded = false;
            this.tafsClientRow.IsAddDeleteEnabled = true;
            this.tafsClientRow.IsDeleteButtonVisible = false;
            this.tafsClientRow.IsExpandable = false;
            this.tafsClientRow.IsProgressiveDisclosureEnabled = false;
            this.tafsClientRow.IsSortDownEnabled = true;
            this.tafsClientRow.IsSortUpEnabled = true;
            this.tafsClientRow.Location = new System.Drawing.Point(0, 1);
            this.tafsClientRow.Name = "tafsClientRow";
            this.tafsClientRow.Size = new System.Drawing.Size(553, 30);
            this.tafsClientRow.TabIndex = 14;
            this.tafsClientRow.Visibility = true;
            this.tafsClientRow.AddClicked += new System.EventHandler(this.clientSelectionRow_AddClicked);
            // 
            // titelLabel3
            // 
            this.titelLabel3.Icon = Resources.workplace24x24;
            this.titelLabel3.Label = "PoINT TAFS Client Computer";
            this.titelLabel3.Location = new System.Drawing.Point(6, 6);
            this.titelLabel3.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.titelLabel3.Name = "titelLabel3";
            this.titelLabel3.Size = new System.Drawing.Size(223, 25);
            this.titelLabel3.TabIndex = 12;
            // 
            // panelScroll
            // 
            this.panelScroll.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelScroll.Controls.Add(this.panelServerSelection);
            this.panelScroll.Controls.Add(this.panelDataSources);
            this.panelScroll.Controls.Add(this.panelOptions);
            this.panelScroll.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelScroll.Location = new System.Drawing.Point(0, 0);
            this.panelScroll.Margin = new System.Windows.Forms.Padding(0);
            this.panelScroll.Name = "panelScroll";
            this.panelScroll.Size = new System.Drawing.Size(565, 376);
            this.panelScroll.TabIndex = 14;
            this.panelScroll.WrapContents = false;
            // 
            // nfsOptionsRow
            // 
            this.nfsOptionsRow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nfsOptionsRow.Expanded = false;
            this.nfsOptionsRow.IsAddDeleteEnabled = true;
            this.nfsOptionsRow.IsDeleteButtonVisible = true;
            this.nfsOptionsRow.IsProgressiveDisclosureEnabled = false;
            this.nfsOptionsRow.IsSortDownEnabled = true;
            this.nfsOptionsRow.IsSortUpEnabled = true;
            this.nfsOptionsRow.Location = new System.Drawing.Point(0, 89);
            this.nfsOptionsRow.Name = "nfsOptionsRow";
            this.nfsOptionsRow.Size = new System.Drawing.Size(553, 30);
            this.nfsOptionsRow.TabIndex = 13;
            this.nfsOptionsRow.Visibility = true;
            // 
            // ontapiLoginRow
            // 
            this.ontapiLoginRow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ontapiLoginRow.Expanded = false;
            this.ontapiLoginRow.IsAddDeleteEnabled = false;
            this.ontapiLoginRow.IsDeleteButtonVisible = true;
            this.ontapiLoginRow.IsProgressiveDisclosureEnabled = false;
            this.ontapiLoginRow.IsSortDownEnabled = true;
            this.ontapiLoginRow.IsSortUpEnabled = true;
            this.ontapiLoginRow.Location = new System.Drawing.Point(0, 89);
            this.ontapiLoginRow.Name = "ontapiLoginRow";
            this.ontapiLoginRow.Size = new System.Drawing.Size(553, 30);
            this.ontapiLoginRow.TabIndex = 13;
            this.ontapiLoginRow.Visibility = false;
            this.ontapiLoginRow.TabStop = false;
            this.ontapiLoginRow.IsAccessible = false;
            this.ontapiLoginRow.Enabled = false;
            // 
            // symbolicLinkPathRow
            // 
            this.symbolicLinkPathRow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.symbolicLinkPathRow.Expanded = false;
            this.symbolicLinkPathRow.IsAddDeleteEnabled = false;
            this.symbolicLinkPathRow.IsDeleteButtonVisible = false;
            this.symbolicLinkPathRow.IsProgressiveDisclosureEnabled = false;
            this.symbolicLinkPathRow.IsSortDownEnabled = true;
            this.symbolicLinkPathRow.IsSortUpEnabled = true;
            this.symbolicLinkPathRow.Location = new System.Drawing.Point(3, 35);
            this.symbolicLinkPathRow.Name = "symbolicLinkRow1";
            this.symbolicLinkPathRow.Size = new System.Drawing.Size(553, 30);
            this.symbolicLinkPathRow.TabIndex = 12;
            this.symbolicLinkPathRow.Visibility = true;
            this.symbolicLinkPathRow.SymbolicLinkPath = string.Empty;
            this.symbolicLinkPathRow.ChangeSymbolicLinkPathClicked += new System.EventHandler(this.symbolicLinkPathChangeClicked);
            // 
            // symbolicLinkCheckBoxRow
            // 
            this.symbolicLinkCheckBoxRow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.symbolicLinkCheckBoxRow.Expanded = false;
            this.symbolicLinkCheckBoxRow.IsAddDeleteEnabled = false;
            this.symbolicLinkCheckBoxRow.IsDeleteButtonVisible = false;
            this.symbolicLinkCheckBoxRow.IsProgressiveDisclosureEnabled = false;
            this.symbolicLinkCheckBoxRow.IsSortDownEnabled = true;
            this.symbolicLinkCheckBoxRow.IsSortUpEnabled = true;
            this.symbolicLinkCheckBoxRow.Location = new System.Drawing.Point(3, 35);
            this.symbolicLinkCheckBoxRow.Name = "symbolicLinkRow1";
            this.symbolicLinkCheckBoxRow.Size = new System.Drawing.Size(553, 30);
            this.symbolicLinkCheckBoxRow.TabIndex = 12;
            this.symbolicLinkCheckBoxRow.Visibility = true;
            this.symbolicLinkCheckBoxRow.SymbolicLinkSparseEnabled = false;
            // 
            // caseSensitivityCheckBoxRow
            // 
            this.caseSensitivityCheckBoxRow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.caseSensitivityCheckBoxRow.Expanded = false;
            this.caseSensitivityCheckBoxRow.IsAddDeleteEnabled = false;
            this.caseSensitivityCheckBoxRow.IsDeleteButtonVisible = false;
            this.caseSensitivityCheckBoxRow.IsProgressiveDisclosureEnabled = false;
            this.caseSensitivityCheckBoxRow.IsSortDownEnabled = true;
            this.caseSensitivityCheckBoxRow.IsSortUpEnabled = true;
            this.caseSensitivityCheckBoxRow.Location = new System.Drawing.Point(3, 35);
            this.caseSensitivityCheckBoxRow.Name = "caseSensitivityRow1";
            this.caseSensitivityCheckBoxRow.Size = new System.Drawing.Size(553, 30);
            this.caseSensitivityCheckBoxRow.TabIndex = 12;
            this.caseSensitivityCheckBoxRow.Visibility = true;
            this.caseSensitivityCheckBoxRow.CaseSensitivityEnabled = false;
            // 
            // Panel_Tier1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panelScroll);
            this.Name = "Panel_Tier1";
            this.Size = new System.Drawing.Size(565, 376);
            this.panelOptions.ResumeLayout(false);
            this.listControlOptions.ResumeLayout(false);
            this.panelDataSources.ResumeLayout(false);
            this.panelServerSelection.ResumeLayout(false);
            this.listControlClient.ResumeLayout(false);
            this.panelScroll.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
