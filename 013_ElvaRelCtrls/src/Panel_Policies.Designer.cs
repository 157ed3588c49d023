using System.Windows.Forms;
namespace ElvaRel.Ctrls
{
    partial class Panel_Policies
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            Schedule schedule1 = new Schedule();
            this.panelScroll = new System.Windows.Forms.FlowLayoutPanel();
            this.panelMigration = new System.Windows.Forms.Panel();
            this.panelMigrationTop = new System.Windows.Forms.Panel();
            this.pictureBoxExpandArchive = new System.Windows.Forms.PictureBox();
            this.titelLabel5 = new ElvaRel.Ctrls.TitelLabel();
            this.listControlPolicies = new ElvaRel.Ctrls.ListControl();
            this.scheduleRow1 = new ElvaRel.Ctrls.CustomControls.ScheduleRow();
            this.panelThreshold = new System.Windows.Forms.Panel();
            this.panelThresholdTop = new System.Windows.Forms.Panel();
            this.pictureBoxExpandThreshold = new System.Windows.Forms.PictureBox();
            this.titelLabel1 = new ElvaRel.Ctrls.TitelLabel();
            this.listControlThresholdPolicies = new ElvaRel.Ctrls.ListControl();
            this.thresholdRow1 = new ElvaRel.Ctrls.Rows.ThresholdRow();
            this.panelOnAccess = new System.Windows.Forms.Panel();
            this.panelOnAccessTop = new System.Windows.Forms.Panel();
            this.pictureBoxExpandOnAccess = new System.Windows.Forms.PictureBox();
            this.titelLabelOnAccess = new ElvaRel.Ctrls.TitelLabel();
            this.listControlOnAccessPolicies = new ElvaRel.Ctrls.ListControl();
            this.pictureBoxExpandRetention = new System.Windows.Forms.PictureBox();
            this.titelLabelRetention = new ElvaRel.Ctrls.TitelLabel();
            this.listControlRetentionPolicies = new ElvaRel.Ctrls.ListControl();
            this.panelScroll.SuspendLayout();
            this.panelMigration.SuspendLayout();
            this.panelMigrationTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExpandArchive)).BeginInit();
            this.listControlPolicies.SuspendLayout();
            this.panelThreshold.SuspendLayout();
            this.panelThresholdTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExpandThreshold)).BeginInit();
            this.listControlThresholdPolicies.SuspendLayout();
            this.panelOnAccess.SuspendLayout();
            this.panelOnAccessTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExpandOnAccess)).BeginInit();
            this.SuspendLayout();
            // 
            // panelScroll
            // 
            this.panelScroll.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelScroll.Controls.Add(this.panelMigration);
            this.panelScroll.Controls.Add(this.panelThreshold);
            this.panelScroll.Controls.Add(this.panelOnAccess);
            this.panelScroll.Location = new System.Drawing.Point(0, 0);
            this.panelScroll.Margin = new System.Windows.Forms.Padding(0);
            this.panelScroll.Name = "panelScroll";
            this.panelScroll.Size = new System.Drawing.Size(602, 539);
            this.panelScroll.TabIndex = 15;
            // 
            // panelMigration
            // 
            this.panelMigration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMigration.Controls.Add(this.panelMigrationTop);
            this.panelMigration.Controls.Add(this.listControlPolicies);
            this.panelMigration.Location = new System.Drawing.Point(3, 3);
            this.panelMigration.Margin = new System.Windows.Forms.Padding(3, 3, 3, 20);
            this.panelMigration.Name = "panelMigration";
            this.panelMigration.Size = new System.Drawing.Size(585, 296);
            this.panelMigration.TabIndex = 15;
            // 
            // panelMigrationTop
            // 
            this.panelMigrationTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMigrationTop.BackColor = System.Drawing.Color.Transparent;
            this.panelMigrationTop.Controls.Add(this.pictureBoxExpandArchive);
            this.panelMigrationTop.Controls.Add(this.titelLabel5);
            this.panelMigrationTop.Location = new System.Drawing.Point(3, 3);
            this.panelMigrationTop.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.panelMigrationTop.Name = "panelMigrationTop";
            this.panelMigrationTop.Size = new System.Drawing.Size(579, 33);
            this.panelMigrationTop.TabIndex = 10;
            // 
            // pictureBoxExpandArchive
            // 
            this.pictureBoxExpandArchive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxExpandArchive.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxExpandArchive.Image = global::ElvaRel.Ctrls.Properties.Resources.Plus1;
            this.pictureBoxExpandArchive.Location = new System.Drawing.Point(562, 16);
            this.pictureBoxExpandArchive.Name = "pictureBoxExpandArchive";
            this.pictureBoxExpandArchive.Size = new System.Drawing.Size(14, 14);
            this.pictureBoxExpandArchive.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxExpandArchive.TabIndex = 15;
            this.pictureBoxExpandArchive.TabStop = false;
            this.pictureBoxExpandArchive.Click += new System.EventHandler(this.pictureBoxExpandArchive_Click);
            // 
            // titelLabel5
            // 
            this.titelLabel5.Icon = global::ElvaRel.Ctrls.Properties.Resources.scroll24x24;
            this.titelLabel5.Label = "Migration";
            this.titelLabel5.Location = new System.Drawing.Point(3, 3);
            this.titelLabel5.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.titelLabel5.Name = "titelLabel5";
            this.titelLabel5.Size = new System.Drawing.Size(235, 25);
            this.titelLabel5.TabIndex = 1;
            // 
            // listControlPolicies
            // 
            this.listControlPolicies.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listControlPolicies.Controls.Add(this.scheduleRow1);
            this.listControlPolicies.DeleteRows = true;
            this.listControlPolicies.DrawLines = true;
            this.listControlPolicies.DrawTopLine = false;
            this.listControlPolicies.Location = new System.Drawing.Point(3, 35);
            this.listControlPolicies.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.listControlPolicies.Name = "listControlPolicies";
            this.listControlPolicies.Size = new System.Drawing.Size(579, 248);
            this.listControlPolicies.TabIndex = 1;
            this.listControlPolicies.HeightChanged += new System.EventHandler(this.listControlPolicies_HeightChanged);
            this.listControlPolicies.SortOrderChanged += new System.EventHandler(this.listControl_SortOrderChanged);
            this.listControlPolicies.RowDeleted += new System.EventHandler(this.listControlPolicies_RowDeleted);
            // 
            // scheduleRow1
            // 
            this.scheduleRow1.ActivateTriggerControl = true;
            this.scheduleRow1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scheduleRow1.Expanded = true;
            this.scheduleRow1.IsAddDeleteEnabled = true;
            this.scheduleRow1.IsDeleteButtonVisible = true;
            this.scheduleRow1.IsEndTimeSupported = true;
            this.scheduleRow1.IsProgressiveDisclosureEnabled = true;
            this.scheduleRow1.IsSortDownEnabled = true;
            this.scheduleRow1.IsSortUpEnabled = true;
            this.scheduleRow1.Location = new System.Drawing.Point(0, 1);
            this.scheduleRow1.Name = "scheduleRow1";
            schedule1.Day = 0;
            schedule1.EndHour = 0;
            schedule1.EndMinute = 0;
            schedule1.IsEndTimeValid = false;
            schedule1.Month = 0;
            schedule1.Multiplier = 0;
            schedule1.ScheduleType = ScheduleType.Manual;
            schedule1.StartHour = 0;
            schedule1.StartMinute = 0;
            this.scheduleRow1.Schedule = schedule1;
            this.scheduleRow1.Size = new System.Drawing.Size(579, 242);
            this.scheduleRow1.TabIndex = 12;
            this.scheduleRow1.TriggerThreshold = ((long)(0));
            this.scheduleRow1.Visibility = true;
            // 
            // panelThreshold
            // 
            this.panelThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelThreshold.Controls.Add(this.panelThresholdTop);
            this.panelThreshold.Controls.Add(this.listControlThresholdPolicies);
            this.panelThreshold.Location = new System.Drawing.Point(3, 322);
            this.panelThreshold.Margin = new System.Windows.Forms.Padding(3, 3, 3, 20);
            this.panelThreshold.Name = "panelThreshold";
            this.panelThreshold.Size = new System.Drawing.Size(585, 88);
            this.panelThreshold.TabIndex = 16;
            // 
            // panelThresholdTop
            // 
            this.panelThresholdTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelThresholdTop.Controls.Add(this.pictureBoxExpandThreshold);
            this.panelThresholdTop.Controls.Add(this.titelLabel1);
            this.panelThresholdTop.Location = new System.Drawing.Point(3, 3);
            this.panelThresholdTop.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.panelThresholdTop.Name = "panelThresholdTop";
            this.panelThresholdTop.Size = new System.Drawing.Size(579, 33);
            this.panelThresholdTop.TabIndex = 14;
            // 
            // pictureBoxExpandThreshold
            // 
            this.pictureBoxExpandThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxExpandThreshold.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxExpandThreshold.Image = global::ElvaRel.Ctrls.Properties.Resources.Plus1;
            this.pictureBoxExpandThreshold.Location = new System.Drawing.Point(562, 16);
            this.pictureBoxExpandThreshold.Name = "pictureBoxExpandThreshold";
            this.pictureBoxExpandThreshold.Size = new System.Drawing.Size(14, 14);
            this.pictureBoxExpandThreshold.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxExpandThreshold.TabIndex = 15;
            this.pictureBoxExpandThreshold.TabStop = false;
            this.pictureBoxExpandThreshold.Click += new System.EventHandler(this.pictureBoxExpandThreshold_Click);
            // 
            // titelLabel1
            // 
            this.titelLabel1.Icon = global::ElvaRel.Ctrls.Properties.Resources.scroll24x24;
            this.titelLabel1.Label = "Capacity Threshold";
            this.titelLabel1.Location = new System.Drawing.Point(3, 3);
            this.titelLabel1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.titelLabel1.Name = "titelLabel1";
            this.titelLabel1.Size = new System.Drawing.Size(235, 25);
            this.titelLabel1.TabIndex = 1;
            // 
            // listControlThresholdPolicies
            // 
            this.listControlThresholdPolicies.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listControlThresholdPolicies.Controls.Add(this.thresholdRow1);
            this.listControlThresholdPolicies.DeleteRows = true;
            this.listControlThresholdPolicies.DrawLines = true;
            this.listControlThresholdPolicies.DrawTopLine = false;
            this.listControlThresholdPolicies.Location = new System.Drawing.Point(3, 35);
            this.listControlThresholdPolicies.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.listControlThresholdPolicies.Name = "listControlThresholdPolicies";
            this.listControlThresholdPolicies.Size = new System.Drawing.Size(579, 43);
            this.listControlThresholdPolicies.TabIndex = 1;
            this.listControlThresholdPolicies.HeightChanged += new System.EventHandler(this.listControlThresholdPolicies_HeightChanged);
            this.listControlThresholdPolicies.SortOrderChanged += new System.EventHandler(this.listControl_SortOrderChanged);
            // 
            // thresholdRow1
            // 
            this.thresholdRow1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.thresholdRow1.Expanded = false;
            this.thresholdRow1.IsAddDeleteEnabled = true;
            this.thresholdRow1.IsDeleteButtonVisible = true;
            this.thresholdRow1.IsProgressiveDisclosureEnabled = false;
            this.thresholdRow1.IsSortDownEnabled = true;
            this.thresholdRow1.IsSortUpEnabled = true;
            this.thresholdRow1.Location = new System.Drawing.Point(0, 1);
            this.thresholdRow1.Name = "thresholdRow1";
            this.thresholdRow1.Size = new System.Drawing.Size(579, 34);
            this.thresholdRow1.TabIndex = 16;
            this.thresholdRow1.Threshold = 70;
            this.thresholdRow1.Visibility = true;
            // 
            // panelOnAccess
            // 
            this.panelOnAccess.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelOnAccess.Controls.Add(this.panelOnAccessTop);
            this.panelOnAccess.Controls.Add(this.listControlOnAccessPolicies);
            this.panelOnAccess.Location = new System.Drawing.Point(3, 433);
            this.panelOnAccess.Name = "panelOnAccess";
            this.panelOnAccess.Size = new System.Drawing.Size(585, 100);
            this.panelOnAccess.TabIndex = 17;
            // 
            // panelOnAccessTop
            // 
            this.panelOnAccessTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelOnAccessTop.Controls.Add(this.pictureBoxExpandOnAccess);
            this.panelOnAccessTop.Controls.Add(this.titelLabelOnAccess);
            this.panelOnAccessTop.Location = new System.Drawing.Point(3, 3);
            this.panelOnAccessTop.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.panelOnAccessTop.Name = "panelOnAccessTop";
            this.panelOnAccessTop.Size = new System.Drawing.Size(579, 33);
            this.panelOnAccessTop.TabIndex = 15;
            // 
            // pictureBoxExpandOnAccess
            // 
            this.pictureBoxExpandOnAccess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxExpandOnAccess.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxExpandOnAccess.Image = global::ElvaRel.Ctrls.Properties.Resources.Plus1;
            this.pictureBoxExpandOnAccess.Location = new System.Drawing.Point(562, 16);
            this.pictureBoxExpandOnAccess.Name = "pictureBoxExpandOnAccess";
            this.pictureBoxExpandOnAccess.Size = new System.Drawing.Size(14, 14);
            this.pictureBoxExpandOnAccess.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxExpandOnAccess.TabIndex = 15;
            this.pictureBoxExpandOnAccess.TabStop = false;
            this.pictureBoxExpandOnAccess.Click += new System.EventHandler(this.pictureBoxExpandOnAccess_Click);
            // 
            // titelLabelOnAccess
            // 
            this.titelLabelOnAccess.Icon = global::ElvaRel.Ctrls.Properties.Resources.scroll24x24;
            this.titelLabelOnAccess.Label = "File Access Policies";
            this.titelLabelOnAccess.Location = new System.Drawing.Point(3, 3);
            this.titelLabelOnAccess.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.titelLabelOnAccess.Name = "titelLabelOnAccess";
            this.titelLabelOnAccess.Size = new System.Drawing.Size(235, 25);
            this.titelLabelOnAccess.TabIndex = 1;
            // 
            // listControlOnAccessPolicies
            // 
            this.listControlOnAccessPolicies.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listControlOnAccessPolicies.DeleteRows = true;
            this.listControlOnAccessPolicies.DrawLines = true;
            this.listControlOnAccessPolicies.DrawTopLine = false;
            this.listControlOnAccessPolicies.Location = new System.Drawing.Point(3, 35);
            this.listControlOnAccessPolicies.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.listControlOnAccessPolicies.Name = "listControlOnAccessPolicies";
            this.listControlOnAccessPolicies.Size = new System.Drawing.Size(579, 54);
            this.listControlOnAccessPolicies.TabIndex = 1;
            this.listControlOnAccessPolicies.HeightChanged += new System.EventHandler(this.listControlOnAccessPolicies_HeightChanged);
            this.listControlOnAccessPolicies.SortOrderChanged += new System.EventHandler(this.listControl_SortOrderChanged);
            // 
            // Panel_Policies
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelScroll);
            this.Name = "Panel_Policies";
            this.Size = new System.Drawing.Size(602, 539);
            this.panelScroll.ResumeLayout(false);
            this.panelMigration.ResumeLayout(false);
            this.panelMigrationTop.ResumeLayout(false);
            this.panelMigrationTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExpandArchive)).EndInit();
            this.listControlPolicies.ResumeLayout(false);
            this.panelThreshold.ResumeLayout(false);
            this.panelThresholdTop.ResumeLayout(false);
            this.panelThresholdTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExpandThreshold)).EndInit();
            this.listControlThresholdPolicies.ResumeLayout(false);
            this.panelOnAccess.ResumeLayout(false);
            this.panelOnAccessTop.ResumeLayout(false);
            this.panelOnAccessTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExpandOnAccess)).EndInit();
            this.listControlOnAccessPolicies.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private ListControl listControlPolicies;
        private ListControl listControlThresholdPolicies;
        private ListControl listControlOnAccessPolicies;
        private ListControl listControlRetentionPolicies;
        private System.Windows.Forms.FlowLayoutPanel panelScroll;
        private System.Windows.Forms.Panel panelMigration;
        private System.Windows.Forms.Panel panelMigrationTop;
        private TitelLabel titelLabel5;
        private System.Windows.Forms.Panel panelThreshold;
        private System.Windows.Forms.Panel panelThresholdTop;
        private TitelLabel titelLabel1;
        private Rows.ThresholdRow thresholdRow1;
        private System.Windows.Forms.Panel panelOnAccess;
        private System.Windows.Forms.Panel panelOnAccessTop;
        private TitelLabel titelLabelOnAccess;
        private TitelLabel titelLabelRetention;
        private System.Windows.Forms.PictureBox pictureBoxExpandOnAccess;
        private System.Windows.Forms.PictureBox pictureBoxExpandRetention;
        private System.Windows.Forms.PictureBox pictureBoxExpandThreshold;
        private System.Windows.Forms.PictureBox pictureBoxExpandArchive;
        internal CustomControls.ScheduleRow scheduleRow1;
    }
}
