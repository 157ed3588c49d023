namespace ElvaRel.Ctrls.CustomControls
{
    partial class DataProtectionPanel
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
            this.listControlDataProtection = new ListControl();
            this.dataProtectionRow1 = new DataProtectionRow();
            this.titelLabel3 = new TitelLabel();
            this.panelTitel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.listControlDataProtection.SuspendLayout();
            this.panelTitel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // listControlDataProtection
            // 
            this.listControlDataProtection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listControlDataProtection.Controls.Add(this.dataProtectionRow1);
            this.listControlDataProtection.DeleteRows = false;
            this.listControlDataProtection.DrawLines = true;
            this.listControlDataProtection.DrawTopLine = false;
            this.listControlDataProtection.Location = new System.Drawing.Point(0, 36);
            this.listControlDataProtection.Margin = new System.Windows.Forms.Padding(0);
            this.listControlDataProtection.Name = "listControlDataProtection";
            this.listControlDataProtection.Size = new System.Drawing.Size(440, 240);
            this.listControlDataProtection.TabIndex = 11;
            this.listControlDataProtection.HeightChanged += new System.EventHandler(this.listControlDataProtection_HeightChanged);
            // 
            // dataProtectionRow1
            // 
            this.dataProtectionRow1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataProtectionRow1.Expanded = false;
            this.dataProtectionRow1.IsAddDeleteEnabled = true;
            this.dataProtectionRow1.IsDeleteButtonVisible = true;
            this.dataProtectionRow1.IsProgressiveDisclosureEnabled = false;
            this.dataProtectionRow1.IsSortDownEnabled = true;
            this.dataProtectionRow1.IsSortUpEnabled = true;
            this.dataProtectionRow1.Location = new System.Drawing.Point(0, 1);
            this.dataProtectionRow1.Margin = new System.Windows.Forms.Padding(0);
            this.dataProtectionRow1.Name = "dataProtectionRow1";
            this.dataProtectionRow1.Offset = 200;
            this.dataProtectionRow1.SeletedMode = global::ElvaRel.Ctrls.DataProtectionMode.Off;
            this.dataProtectionRow1.Size = new System.Drawing.Size(440, 240);
            this.dataProtectionRow1.TabIndex = 0;
            this.dataProtectionRow1.Visibility = true;
            // 
            // titelLabel3
            // 
            this.titelLabel3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.titelLabel3.Icon = global::ElvaRel.Ctrls.Properties.Resources.lock24x24;
            this.titelLabel3.Label = "Encryption";
            this.titelLabel3.Location = new System.Drawing.Point(3, 6);
            this.titelLabel3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 1);
            this.titelLabel3.Name = "titelLabel3";
            this.titelLabel3.Size = new System.Drawing.Size(142, 27);
            this.titelLabel3.TabIndex = 13;
            this.titelLabel3.Click += new System.EventHandler(this.titelLabel3_Click);
            // 
            // panelTitel
            // 
            this.panelTitel.Controls.Add(this.pictureBox1);
            this.panelTitel.Controls.Add(this.titelLabel3);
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
            this.pictureBox1.TabIndex = 20;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // DataProtectionPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelTitel);
            this.Controls.Add(this.listControlDataProtection);
            this.Name = "DataProtectionPanel";
            this.Size = new System.Drawing.Size(440, 279);
            this.listControlDataProtection.ResumeLayout(false);
            this.panelTitel.ResumeLayout(false);
            this.panelTitel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private TitelLabel titelLabel3;
        private ListControl listControlDataProtection;
        private DataProtectionRow dataProtectionRow1;
        private System.Windows.Forms.Panel panelTitel;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
