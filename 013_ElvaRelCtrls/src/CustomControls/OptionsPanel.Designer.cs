namespace ElvaRel.Ctrls.CustomControls
{
    partial class OptionsPanel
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

        private void InitializeComponent()
        {
            this.panelTitel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.titelLabel1 = new TitelLabel();
            this.listControlOptions = new ListControl();
            this.capacityRow1 = new CapacityRow();
            this.optionsCheckboxRowUseExclusive = new OptionsCheckboxRow();
            this.optionsCheckboxRowFileSpanning = new OptionsCheckboxRow();
            this.optionsCheckboxRowVerification = new OptionsCheckboxRow();
            this.optionsCheckboxRowArchiveRenames = new OptionsCheckboxRow();
            this.loggingRow1 = new LoggingRow();
            this.panelTitel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.listControlOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitel
            // 
            this.panelTitel.BackColor = System.Drawing.Color.Transparent;
            this.panelTitel.Controls.Add(this.pictureBox1);
            this.panelTitel.Controls.Add(this.titelLabel1);
            this.panelTitel.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitel.Location = new System.Drawing.Point(0, 0);
            this.panelTitel.Margin = new System.Windows.Forms.Padding(0);
            this.panelTitel.Name = "panelTitel";
            this.panelTitel.Size = new System.Drawing.Size(440, 36);
            this.panelTitel.TabIndex = 14;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = global::ElvaRel.Ctrls.Properties.Resources.Plus1;
            this.pictureBox1.Location = new System.Drawing.Point(423, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(14, 14);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 19;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // titelLabel1
            // 
            this.titelLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.titelLabel1.Icon = global::ElvaRel.Ctrls.Properties.Resources.preferences24x24;
            this.titelLabel1.Label = "Options";
            this.titelLabel1.Location = new System.Drawing.Point(3, 6);
            this.titelLabel1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 1);
            this.titelLabel1.Name = "titelLabel1";
            this.titelLabel1.Size = new System.Drawing.Size(105, 24);
            this.titelLabel1.TabIndex = 13;
            this.titelLabel1.Click += new System.EventHandler(this.titelLabel1_Click);
            // 
            // listControlOptions
            // 
            this.listControlOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listControlOptions.Controls.Add(this.capacityRow1);
            this.listControlOptions.Controls.Add(this.optionsCheckboxRowUseExclusive);
            this.listControlOptions.Controls.Add(this.optionsCheckboxRowFileSpanning);
            this.listControlOptions.Controls.Add(this.optionsCheckboxRowVerification);
            this.listControlOptions.Controls.Add(this.optionsCheckboxRowArchiveRenames);
            this.listControlOptions.Controls.Add(this.loggingRow1);
            this.listControlOptions.DeleteRows = false;
            this.listControlOptions.DrawLines = true;
            this.listControlOptions.DrawTopLine = false;
            this.listControlOptions.Location = new System.Drawing.Point(0, 36);
            this.listControlOptions.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.listControlOptions.Name = "listControlOptions";
            this.listControlOptions.Size = new System.Drawing.Size(440, 551);
            this.listControlOptions.TabIndex = 11;
            this.listControlOptions.HeightChanged += new System.EventHandler(this.listControlOptions_HeightChanged);
            // 
            // capacityRow1
            // 
            this.capacityRow1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.capacityRow1.Expanded = false;
            this.capacityRow1.IsAddDeleteEnabled = true;
            this.capacityRow1.IsDeleteButtonVisible = true;
            this.capacityRow1.IsProgressiveDisclosureEnabled = true;
            this.capacityRow1.IsSortDownEnabled = true;
            this.capacityRow1.IsSortUpEnabled = true;
            this.capacityRow1.Location = new System.Drawing.Point(0, 1);
            this.capacityRow1.Name = "capacityRow1";
            this.capacityRow1.Size = new System.Drawing.Size(440, 177);
            this.capacityRow1.TabIndex = 13;
            this.capacityRow1.Visibility = true;
            this.capacityRow1.AddImageTypeClicked += new MediaTypeEventHandler(this.capacityRow1_AddImageTypeClicked);
            // 
            // optionsCheckboxRowUseExclusive
            // 
            this.optionsCheckboxRowUseExclusive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsCheckboxRowUseExclusive.Checked = false;
            this.optionsCheckboxRowUseExclusive.Content = "Use Media Exclusive";
            this.optionsCheckboxRowUseExclusive.Expanded = false;
            this.optionsCheckboxRowUseExclusive.IsAddDeleteEnabled = true;
            this.optionsCheckboxRowUseExclusive.IsDeleteButtonVisible = true;
            this.optionsCheckboxRowUseExclusive.IsProgressiveDisclosureEnabled = false;
            this.optionsCheckboxRowUseExclusive.IsSortDownEnabled = true;
            this.optionsCheckboxRowUseExclusive.IsSortUpEnabled = true;
            this.optionsCheckboxRowUseExclusive.Location = new System.Drawing.Point(0, 178);
            this.optionsCheckboxRowUseExclusive.Name = "optionsCheckboxRowUseExclusive";
            this.optionsCheckboxRowUseExclusive.Offset = 200;
            this.optionsCheckboxRowUseExclusive.Size = new System.Drawing.Size(440, 36);
            this.optionsCheckboxRowUseExclusive.TabIndex = 13;
            this.optionsCheckboxRowUseExclusive.Visibility = true;
            // 
            // optionsCheckboxRowFileSpanning
            // 
            this.optionsCheckboxRowFileSpanning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsCheckboxRowFileSpanning.Checked = false;
            this.optionsCheckboxRowFileSpanning.Content = "Allow File Spanning";
            this.optionsCheckboxRowFileSpanning.Expanded = false;
            this.optionsCheckboxRowFileSpanning.IsAddDeleteEnabled = true;
            this.optionsCheckboxRowFileSpanning.IsDeleteButtonVisible = true;
            this.optionsCheckboxRowFileSpanning.IsProgressiveDisclosureEnabled = false;
            this.optionsCheckboxRowFileSpanning.IsSortDownEnabled = true;
            this.optionsCheckboxRowFileSpanning.IsSortUpEnabled = true;
            this.optionsCheckboxRowFileSpanning.Location = new System.Drawing.Point(0, 354);
            this.optionsCheckboxRowFileSpanning.Name = "optionsCheckboxRowFileSpanning";
            this.optionsCheckboxRowFileSpanning.Offset = 200;
            this.optionsCheckboxRowFileSpanning.Size = new System.Drawing.Size(440, 34);
            this.optionsCheckboxRowFileSpanning.TabIndex = 13;
            this.optionsCheckboxRowFileSpanning.Visibility = true;
            // 
            // optionsCheckboxRowVerification
            // 
            this.optionsCheckboxRowVerification.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsCheckboxRowVerification.Checked = false;
            this.optionsCheckboxRowVerification.Content = "Compare Files after Archiving";
            this.optionsCheckboxRowVerification.Expanded = false;
            this.optionsCheckboxRowVerification.IsAddDeleteEnabled = true;
            this.optionsCheckboxRowVerification.IsDeleteButtonVisible = true;
            this.optionsCheckboxRowVerification.IsProgressiveDisclosureEnabled = false;
            this.optionsCheckboxRowVerification.IsSortDownEnabled = true;
            this.optionsCheckboxRowVerification.IsSortUpEnabled = true;
            this.optionsCheckboxRowVerification.Location = new System.Drawing.Point(0, 388);
            this.optionsCheckboxRowVerification.Name = "optionsCheckboxRowVerification";
            this.optionsCheckboxRowVerification.Offset = 200;
            this.optionsCheckboxRowVerification.Size = new System.Drawing.Size(440, 34);
            this.optionsCheckboxRowVerification.TabIndex = 14;
            this.optionsCheckboxRowVerification.Visibility = true;
            // 
            // optionsCheckboxRowArchiveRenames
            // 
            this.optionsCheckboxRowArchiveRenames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsCheckboxRowArchiveRenames.Checked = false;
            this.optionsCheckboxRowArchiveRenames.Content = "Update Database during Jobs";
            this.optionsCheckboxRowArchiveRenames.Expanded = false;
            this.optionsCheckboxRowArchiveRenames.IsAddDeleteEnabled = true;
            this.optionsCheckboxRowArchiveRenames.IsDeleteButtonVisible = true;
            this.optionsCheckboxRowArchiveRenames.IsProgressiveDisclosureEnabled = false;
            this.optionsCheckboxRowArchiveRenames.IsSortDownEnabled = true;
            this.optionsCheckboxRowArchiveRenames.IsSortUpEnabled = true;
            this.optionsCheckboxRowArchiveRenames.Location = new System.Drawing.Point(0, 422);
            this.optionsCheckboxRowArchiveRenames.Name = "optionsCheckboxRowArchiveRenames";
            this.optionsCheckboxRowArchiveRenames.Offset = 200;
            this.optionsCheckboxRowArchiveRenames.Size = new System.Drawing.Size(440, 34);
            this.optionsCheckboxRowArchiveRenames.TabIndex = 15;
            this.optionsCheckboxRowArchiveRenames.Visibility = true;
            this.optionsCheckboxRowArchiveRenames.CheckedChanged += new System.EventHandler(this.optionsCheckboxRowArchiveRenames_Clicked);
            // 
            // loggingRow1
            // 
            this.loggingRow1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.loggingRow1.Expanded = false;
            this.loggingRow1.IsAddDeleteEnabled = true;
            this.loggingRow1.IsDeleteButtonVisible = true;
            this.loggingRow1.IsProgressiveDisclosureEnabled = true;
            this.loggingRow1.IsSortDownEnabled = true;
            this.loggingRow1.IsSortUpEnabled = true;
            this.loggingRow1.Location = new System.Drawing.Point(0, 456);
            this.loggingRow1.LogLevel = global::ElvaRel.Ctrls.LogLevel.Minimal;
            this.loggingRow1.LogType = global::ElvaRel.Ctrls.LogType.Single;
            this.loggingRow1.Name = "loggingRow1";
            this.loggingRow1.Size = new System.Drawing.Size(440, 110);
            this.loggingRow1.TabIndex = 16;
            this.loggingRow1.Visibility = true;
            // 
            // OptionsPanel
            // 
            this.Controls.Add(this.panelTitel);
            this.Controls.Add(this.listControlOptions);
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 15);
            this.Name = "OptionsPanel";
            this.Size = new System.Drawing.Size(440, 624);
            this.panelTitel.ResumeLayout(false);
            this.panelTitel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.listControlOptions.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private TitelLabel titelLabel1;
        private ListControl listControlOptions;
        private CapacityRow capacityRow1;
        private OptionsCheckboxRow optionsCheckboxRowUseExclusive;
        private OptionsCheckboxRow optionsCheckboxRowFileSpanning;
        private OptionsCheckboxRow optionsCheckboxRowVerification;
        private OptionsCheckboxRow optionsCheckboxRowArchiveRenames;
        private LoggingRow loggingRow1;
        private System.Windows.Forms.Panel panelTitel;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
