namespace ElvaRel.Ctrls.Panels
{
    partial class Panel_Tier2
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Panel_Tier2));
            this.panelDataSources = new System.Windows.Forms.Panel();
            this.titelLabel1 = new ElvaRel.Ctrls.TitelLabel();
            this.listControlDataSources = new ElvaRel.Ctrls.ListControl();
            this.panelOptions = new System.Windows.Forms.Panel();
            this.titelLabel2 = new ElvaRel.Ctrls.TitelLabel();
            this.listControlOptions = new ElvaRel.Ctrls.ListControl();
            this.optionsCheckboxPermissions = new ElvaRel.Ctrls.OptionsCheckboxRow();
            this.optionsCheckboxUpdateFileNames = new ElvaRel.Ctrls.OptionsCheckboxRow();
            this.optionsCheckboxUpdateFileNames = new ElvaRel.Ctrls.OptionsCheckboxRow();
            this.optionsCheckboxAutoCreateHtmlView = new ElvaRel.Ctrls.OptionsCheckboxRow();
            this.flowLayoutPanelContent = new System.Windows.Forms.FlowLayoutPanel();
            this.capacityTierModeRow = new ElvaRel.Ctrls.CapacityTierModeRow();
            this.minNumJobsFilesOutdatedRow = new ElvaRel.Ctrls.MinNumJobsFilesOutdatedRow();
            this.panelDataSources.SuspendLayout();
            this.panelOptions.SuspendLayout();
            this.listControlOptions.SuspendLayout();
            this.flowLayoutPanelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDataSources
            // 
            this.panelDataSources.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDataSources.Controls.Add(this.titelLabel1);
            this.panelDataSources.Controls.Add(this.listControlDataSources);
            this.panelDataSources.Location = new System.Drawing.Point(3, 3);
            this.panelDataSources.Margin = new System.Windows.Forms.Padding(3, 3, 3, 20);
            this.panelDataSources.Name = "panelDataSources";
            this.panelDataSources.Size = new System.Drawing.Size(594, 131);
            this.panelDataSources.TabIndex = 13;
            // 
            // titelLabel1
            // 
            this.titelLabel1.Icon = ((System.Drawing.Image)(resources.GetObject("titelLabel1.Icon")));
            this.titelLabel1.Label = "Capacity Tier";
            this.titelLabel1.Location = new System.Drawing.Point(6, 6);
            this.titelLabel1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.titelLabel1.Name = "titelLabel1";
            this.titelLabel1.Size = new System.Drawing.Size(213, 25);
            this.titelLabel1.TabIndex = 11;
            // 
            // listControlDataSources
            // 
            this.listControlDataSources.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listControlDataSources.DeleteRows = true;
            this.listControlDataSources.DrawLines = true;
            this.listControlDataSources.DrawTopLine = true;
            this.listControlDataSources.Location = new System.Drawing.Point(3, 35);
            this.listControlDataSources.Margin = new System.Windows.Forms.Padding(3, 1, 3, 6);
            this.listControlDataSources.Name = "listControlDataSources";
            this.listControlDataSources.Size = new System.Drawing.Size(588, 87);
            this.listControlDataSources.TabIndex = 9;
            this.listControlDataSources.HeightChanged += new System.EventHandler(this.listControlDataSources_HeightChanged);
            this.listControlDataSources.RowDeleting += new ElvaRel.Ctrls.RowDeletingEventHandler(this.listControlDataSources_RowDeleting);
            this.listControlDataSources.RowDeleted += new System.EventHandler(this.listControlDataSources_RowDeleted);
            this.listControlDataSources.SortOrderChanged += new System.EventHandler(this.listControl_SortOrderChanged);
            // 
            // panelOptions
            // 
            this.panelOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelOptions.Controls.Add(this.titelLabel2);
            this.panelOptions.Controls.Add(this.listControlOptions);
            this.panelOptions.Location = new System.Drawing.Point(3, 157);
            this.panelOptions.Name = "panelOptions";
            this.panelOptions.Size = new System.Drawing.Size(594, 190);
            this.panelOptions.TabIndex = 14;
            // 
            // titelLabel2
            // 
            this.titelLabel2.Icon = global::ElvaRel.Ctrls.Properties.Resources.preferences24x24;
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
            this.listControlOptions.Controls.Add(this.capacityTierModeRow);
            this.listControlOptions.Controls.Add(this.optionsCheckboxPermissions);
            this.listControlOptions.Controls.Add(this.optionsCheckboxUpdateFileNames);
            this.listControlOptions.Controls.Add(this.optionsCheckboxAutoCreateHtmlView);
            this.listControlOptions.Controls.Add(this.minNumJobsFilesOutdatedRow);
            this.listControlOptions.DeleteRows = true;
            this.listControlOptions.DrawLines = true;
            this.listControlOptions.DrawTopLine = true;
            this.listControlOptions.Location = new System.Drawing.Point(3, 35);
            this.listControlOptions.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.listControlOptions.Name = "listControlOptions";
            this.listControlOptions.Size = new System.Drawing.Size(588, 34);
            this.listControlOptions.TabIndex = 4;
            // 
            // capacityTierModeRow
            // 
            this.capacityTierModeRow.Enabled = false;
            this.capacityTierModeRow.Expanded = false;
            this.capacityTierModeRow.IsAddDeleteEnabled = true;
            this.capacityTierModeRow.IsDeleteButtonVisible = true;
            this.capacityTierModeRow.IsProgressiveDisclosureEnabled = false;
            this.capacityTierModeRow.IsSortDownEnabled = true;
            this.capacityTierModeRow.IsSortUpEnabled = true;
            this.capacityTierModeRow.Location = new System.Drawing.Point(0, 1);
            this.capacityTierModeRow.Name = "capacityTierModeRow";
            this.capacityTierModeRow.Offset = 200;
            this.capacityTierModeRow.Size = new System.Drawing.Size(588, 30);
            this.capacityTierModeRow.TabIndex = 0;
            this.capacityTierModeRow.Visibility = true;
            // 
            // optionsCheckboxAutoCreateHtmlView
            // 
            this.optionsCheckboxAutoCreateHtmlView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsCheckboxAutoCreateHtmlView.Checked = false;
            this.optionsCheckboxAutoCreateHtmlView.Content = "Create Content View after Job";
            this.optionsCheckboxAutoCreateHtmlView.Enabled = false;
            this.optionsCheckboxAutoCreateHtmlView.Expanded = false;
            this.optionsCheckboxAutoCreateHtmlView.IsAddDeleteEnabled = true;
            this.optionsCheckboxAutoCreateHtmlView.IsDeleteButtonVisible = true;
            this.optionsCheckboxAutoCreateHtmlView.IsProgressiveDisclosureEnabled = false;
            this.optionsCheckboxAutoCreateHtmlView.IsSortDownEnabled = true;
            this.optionsCheckboxAutoCreateHtmlView.IsSortUpEnabled = true;
            this.optionsCheckboxAutoCreateHtmlView.Location = new System.Drawing.Point(0, 1);
            this.optionsCheckboxAutoCreateHtmlView.Name = "optionsCheckboxAutoCreateHtmlView";
            this.optionsCheckboxAutoCreateHtmlView.Offset = 200;
            this.optionsCheckboxAutoCreateHtmlView.Size = new System.Drawing.Size(588, 30);
            this.optionsCheckboxAutoCreateHtmlView.TabIndex = 0;
            this.optionsCheckboxAutoCreateHtmlView.Visibility = true;
            // 
            // optionsCheckboxPermissions
            // 
            this.optionsCheckboxPermissions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsCheckboxPermissions.Checked = false;
            this.optionsCheckboxPermissions.Content = "Copy Permissions during Recovery";
            this.optionsCheckboxPermissions.Enabled = false;
            this.optionsCheckboxPermissions.Expanded = false;
            this.optionsCheckboxPermissions.IsAddDeleteEnabled = true;
            this.optionsCheckboxPermissions.IsDeleteButtonVisible = true;
            this.optionsCheckboxPermissions.IsProgressiveDisclosureEnabled = false;
            this.optionsCheckboxPermissions.IsSortDownEnabled = true;
            this.optionsCheckboxPermissions.IsSortUpEnabled = true;
            this.optionsCheckboxPermissions.Location = new System.Drawing.Point(0, 1);
            this.optionsCheckboxPermissions.Name = "optionsCheckboxPermissions";
            this.optionsCheckboxPermissions.Offset = 200;
            this.optionsCheckboxPermissions.Size = new System.Drawing.Size(588, 30);
            this.optionsCheckboxPermissions.TabIndex = 0;
            this.optionsCheckboxPermissions.Visibility = true;
            // 
            // optionsCheckboxUpdateFileNames
            // 
            this.optionsCheckboxUpdateFileNames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsCheckboxUpdateFileNames.Checked = true;
            this.optionsCheckboxUpdateFileNames.Content = "Update Database during Jobs";
            this.optionsCheckboxUpdateFileNames.Enabled = true;
            this.optionsCheckboxUpdateFileNames.Expanded = false;
            this.optionsCheckboxUpdateFileNames.IsAddDeleteEnabled = true;
            this.optionsCheckboxUpdateFileNames.IsDeleteButtonVisible = true;
            this.optionsCheckboxUpdateFileNames.IsProgressiveDisclosureEnabled = false;
            this.optionsCheckboxUpdateFileNames.IsSortDownEnabled = true;
            this.optionsCheckboxUpdateFileNames.IsSortUpEnabled = true;
            this.optionsCheckboxUpdateFileNames.Location = new System.Drawing.Point(0, 1);
            this.optionsCheckboxUpdateFileNames.Name = "optionsCheckboxRowUpdateFileNames";
            this.optionsCheckboxUpdateFileNames.Offset = 200;
            this.optionsCheckboxUpdateFileNames.Size = new System.Drawing.Size(588, 30);
            this.optionsCheckboxUpdateFileNames.TabIndex = 0;
            this.optionsCheckboxUpdateFileNames.Visibility = true;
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
            // flowLayoutPanelContent
            // 
            this.flowLayoutPanelContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanelContent.Controls.Add(this.panelDataSources);
            this.flowLayoutPanelContent.Controls.Add(this.panelOptions);
            this.flowLayoutPanelContent.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelContent.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelContent.Name = "flowLayoutPanelContent";
            this.flowLayoutPanelContent.Size = new System.Drawing.Size(600, 330);
            this.flowLayoutPanelContent.TabIndex = 15;
            // 
            // Panel_Tier2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.flowLayoutPanelContent);
            this.Name = "Panel_Tier2";
            this.Size = new System.Drawing.Size(600, 340);
            this.panelDataSources.ResumeLayout(false);
            this.panelOptions.ResumeLayout(false);
            this.listControlOptions.ResumeLayout(false);
            this.flowLayoutPanelContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelDataSources;
        private TitelLabel titelLabel1;
        private ListControl listControlDataSources;
        private System.Windows.Forms.Panel panelOptions;
        private TitelLabel titelLabel2;
        private ListControl listControlOptions;
        private OptionsCheckboxRow optionsCheckboxPermissions;
        private OptionsCheckboxRow optionsCheckboxUpdateFileNames;
        private OptionsCheckboxRow optionsCheckboxAutoCreateHtmlView;
        private CapacityTierModeRow capacityTierModeRow;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelContent;
        private MinNumJobsFilesOutdatedRow minNumJobsFilesOutdatedRow;
    }
}
