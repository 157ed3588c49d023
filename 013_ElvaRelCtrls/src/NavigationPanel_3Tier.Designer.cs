namespace ElvaRel.Ctrls
{
    partial class NavigationPanel_3Tier
    {
        private System.ComponentModel.IContainer components = null;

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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelTier3 = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBoxArchiveTier = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tableLayoutPanelTier1 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBoxPerformanceTier = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBoxMigrationPolicies = new System.Windows.Forms.PictureBox();
            this.pictureBoxArchivePolicies = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanelTier2 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBoxCapacityTier = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanelTier3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxArchiveTier)).BeginInit();
            this.tableLayoutPanelTier1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPerformanceTier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMigrationPolicies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxArchivePolicies)).BeginInit();
            this.tableLayoutPanelTier2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCapacityTier)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanelTier3, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanelTier1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxMigrationPolicies, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxArchivePolicies, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanelTier2, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(534, 107);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanelTier3
            // 
            this.tableLayoutPanelTier3.ColumnCount = 1;
            this.tableLayoutPanelTier3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTier3.Controls.Add(this.label5, 0, 2);
            this.tableLayoutPanelTier3.Controls.Add(this.pictureBoxArchiveTier, 0, 0);
            this.tableLayoutPanelTier3.Controls.Add(this.label6, 0, 1);
            this.tableLayoutPanelTier3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tableLayoutPanelTier3.Location = new System.Drawing.Point(427, 3);
            this.tableLayoutPanelTier3.Name = "tableLayoutPanelTier3";
            this.tableLayoutPanelTier3.RowCount = 3;
            this.tableLayoutPanelTier3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTier3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanelTier3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanelTier3.Size = new System.Drawing.Size(100, 100);
            this.tableLayoutPanelTier3.TabIndex = 8;
            this.tableLayoutPanelTier3.Click += new System.EventHandler(this.tableLayoutPanelTier3_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(3, 82);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(94, 18);
            this.label5.TabIndex = 3;
            this.label5.Text = "Tier";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label5.Click += new System.EventHandler(this.tableLayoutPanelTier3_Click);
            // 
            // pictureBoxArchiveTier
            // 
            this.pictureBoxArchiveTier.Image = ElvaRel.Ctrls.Properties.Resources.server48x48;
            this.pictureBoxArchiveTier.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxArchiveTier.Name = "pictureBoxArchiveTier";
            this.pictureBoxArchiveTier.Size = new System.Drawing.Size(92, 61);
            this.pictureBoxArchiveTier.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxArchiveTier.TabIndex = 1;
            this.pictureBoxArchiveTier.TabStop = false;
            this.pictureBoxArchiveTier.Click += new System.EventHandler(this.tableLayoutPanelTier3_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Location = new System.Drawing.Point(3, 67);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(94, 15);
            this.label6.TabIndex = 2;
            this.label6.Text = "Archive";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label6.Click += new System.EventHandler(this.tableLayoutPanelTier3_Click);
            // 
            // tableLayoutPanelTier1
            // 
            this.tableLayoutPanelTier1.ColumnCount = 1;
            this.tableLayoutPanelTier1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTier1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanelTier1.Controls.Add(this.pictureBoxPerformanceTier, 0, 0);
            this.tableLayoutPanelTier1.Controls.Add(this.label4, 0, 1);
            this.tableLayoutPanelTier1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tableLayoutPanelTier1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelTier1.Name = "tableLayoutPanelTier1";
            this.tableLayoutPanelTier1.RowCount = 3;
            this.tableLayoutPanelTier1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTier1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanelTier1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanelTier1.Size = new System.Drawing.Size(100, 100);
            this.tableLayoutPanelTier1.TabIndex = 7;
            this.tableLayoutPanelTier1.Click += new System.EventHandler(this.tableLayoutPanelTier1_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(94, 18);
            this.label3.TabIndex = 3;
            this.label3.Text = "Tier";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label3.Click += new System.EventHandler(this.tableLayoutPanelTier1_Click);
            // 
            // pictureBoxPerformanceTier
            // 
            this.pictureBoxPerformanceTier.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxPerformanceTier.Image = ElvaRel.Ctrls.Properties.Resources.server48x48;
            this.pictureBoxPerformanceTier.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxPerformanceTier.Name = "pictureBoxPerformanceTier";
            this.pictureBoxPerformanceTier.Size = new System.Drawing.Size(92, 61);
            this.pictureBoxPerformanceTier.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxPerformanceTier.TabIndex = 1;
            this.pictureBoxPerformanceTier.TabStop = false;
            this.pictureBoxPerformanceTier.Click += new System.EventHandler(this.tableLayoutPanelTier1_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(3, 67);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(94, 15);
            this.label4.TabIndex = 2;
            this.label4.Text = "Performance";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label4.Click += new System.EventHandler(this.tableLayoutPanelTier1_Click);
            // 
            // pictureBoxMigrationPolicies
            // 
            this.pictureBoxMigrationPolicies.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxMigrationPolicies.Image = ElvaRel.Ctrls.Properties.Resources.Separator2;
            this.pictureBoxMigrationPolicies.Location = new System.Drawing.Point(109, 3);
            this.pictureBoxMigrationPolicies.Name = "pictureBoxMigrationPolicies";
            this.pictureBoxMigrationPolicies.Size = new System.Drawing.Size(100, 80);
            this.pictureBoxMigrationPolicies.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxMigrationPolicies.TabIndex = 5;
            this.pictureBoxMigrationPolicies.TabStop = false;
            this.pictureBoxMigrationPolicies.Click += new System.EventHandler(this.tableLayoutPanelPolicy1_Click);
            // 
            // pictureBoxArchivePolicies
            // 
            this.pictureBoxArchivePolicies.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxArchivePolicies.Image = ElvaRel.Ctrls.Properties.Resources.Separator2;
            this.pictureBoxArchivePolicies.Location = new System.Drawing.Point(321, 3);
            this.pictureBoxArchivePolicies.Name = "pictureBoxArchivePolicies";
            this.pictureBoxArchivePolicies.Size = new System.Drawing.Size(100, 80);
            this.pictureBoxArchivePolicies.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxArchivePolicies.TabIndex = 4;
            this.pictureBoxArchivePolicies.TabStop = false;
            this.pictureBoxArchivePolicies.Click += new System.EventHandler(this.tableLayoutPanelPolicy2_Click);
            // 
            // tableLayoutPanelTier2
            // 
            this.tableLayoutPanelTier2.ColumnCount = 1;
            this.tableLayoutPanelTier2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTier2.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanelTier2.Controls.Add(this.pictureBoxCapacityTier, 0, 0);
            this.tableLayoutPanelTier2.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanelTier2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tableLayoutPanelTier2.Location = new System.Drawing.Point(215, 3);
            this.tableLayoutPanelTier2.Name = "tableLayoutPanelTier2";
            this.tableLayoutPanelTier2.RowCount = 3;
            this.tableLayoutPanelTier2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTier2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanelTier2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanelTier2.Size = new System.Drawing.Size(100, 100);
            this.tableLayoutPanelTier2.TabIndex = 6;
            this.tableLayoutPanelTier2.Click += new System.EventHandler(this.tableLayoutPanelTier2_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 82);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 18);
            this.label2.TabIndex = 3;
            this.label2.Text = "Tier";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label2.Click += new System.EventHandler(this.tableLayoutPanelTier2_Click);
            // 
            // pictureBoxCapacityTier
            // 
            this.pictureBoxCapacityTier.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxCapacityTier.Image = ElvaRel.Ctrls.Properties.Resources.server48x48;
            this.pictureBoxCapacityTier.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxCapacityTier.Name = "pictureBoxCapacityTier";
            this.pictureBoxCapacityTier.Size = new System.Drawing.Size(92, 61);
            this.pictureBoxCapacityTier.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxCapacityTier.TabIndex = 1;
            this.pictureBoxCapacityTier.TabStop = false;
            this.pictureBoxCapacityTier.Click += new System.EventHandler(this.tableLayoutPanelTier2_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 67);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "Capacity";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Click += new System.EventHandler(this.tableLayoutPanelTier2_Click);
            // 
            // NavigationPanel_3Tier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "NavigationPanel_3Tier";
            this.Size = new System.Drawing.Size(534, 107);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanelTier3.ResumeLayout(false);
            this.tableLayoutPanelTier3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxArchiveTier)).EndInit();
            this.tableLayoutPanelTier1.ResumeLayout(false);
            this.tableLayoutPanelTier1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPerformanceTier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMigrationPolicies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxArchivePolicies)).EndInit();
            this.tableLayoutPanelTier2.ResumeLayout(false);
            this.tableLayoutPanelTier2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCapacityTier)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox pictureBoxMigrationPolicies;
        private System.Windows.Forms.PictureBox pictureBoxArchivePolicies;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTier2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBoxCapacityTier;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTier3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pictureBoxArchiveTier;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTier1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBoxPerformanceTier;
        private System.Windows.Forms.Label label4;
    }
}
