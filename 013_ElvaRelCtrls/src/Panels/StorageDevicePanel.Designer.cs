namespace ElvaRel.Ctrls.Panels
{
    partial class StorageDevicePanel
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
            this.panelTitel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.titelLabel1 = new ElvaRel.Ctrls.TitelLabel();
            this.listControlDevices = new ElvaRel.Ctrls.ListControl();
            this.storageDeviceRow1 = new ElvaRel.Ctrls.Panels.StorageDeviceRow();
            this.panelTitel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.listControlDevices.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitel
            // 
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
            this.pictureBox1.TabIndex = 14;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // titelLabel1
            // 
            this.titelLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.titelLabel1.Icon = global::ElvaRel.Ctrls.Properties.Resources.hard_drive24x24;
            this.titelLabel1.Label = "Archive Devices";
            this.titelLabel1.Location = new System.Drawing.Point(3, 6);
            this.titelLabel1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 1);
            this.titelLabel1.Name = "titelLabel1";
            this.titelLabel1.Size = new System.Drawing.Size(159, 21);
            this.titelLabel1.TabIndex = 13;
            this.titelLabel1.Click += new System.EventHandler(this.titelLabel1_Click);
            // 
            // listControlDevices
            // 
            this.listControlDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.listControlDevices.Controls.Add(this.storageDeviceRow1);
            this.listControlDevices.DeleteRows = false;
            this.listControlDevices.DrawLines = true;
            this.listControlDevices.DrawTopLine = false;
            this.listControlDevices.Location = new System.Drawing.Point(0, 35);
            this.listControlDevices.Margin = new System.Windows.Forms.Padding(0);
            this.listControlDevices.Name = "listControlDevices";
            this.listControlDevices.Size = new System.Drawing.Size(440, 91);
            this.listControlDevices.TabIndex = 11;
            this.listControlDevices.HeightChanged += new System.EventHandler(this.listControlDevices_HeightChanged);
            this.listControlDevices.SortOrderChanged += new System.EventHandler(this.listControl_SortOrderChanged);
            // 
            // storageDeviceRow1
            // 
            this.storageDeviceRow1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.storageDeviceRow1.DefaultContent = "Not selected";
            this.storageDeviceRow1.Device = null;
            this.storageDeviceRow1.Expanded = false;
            this.storageDeviceRow1.IsAddDeleteEnabled = true;
            this.storageDeviceRow1.IsDeleteButtonVisible = false;
            this.storageDeviceRow1.IsProgressiveDisclosureEnabled = false;
            this.storageDeviceRow1.IsSortDownEnabled = true;
            this.storageDeviceRow1.IsSortUpEnabled = true;
            this.storageDeviceRow1.Location = new System.Drawing.Point(0, 1);
            this.storageDeviceRow1.Margin = new System.Windows.Forms.Padding(0);
            this.storageDeviceRow1.Name = "storageDeviceRow1";
            this.storageDeviceRow1.NumberOfCopies = 1;
            this.storageDeviceRow1.SelectedMediaType = null;
            this.storageDeviceRow1.Size = new System.Drawing.Size(440, 90);
            this.storageDeviceRow1.TabIndex = 13;
            this.storageDeviceRow1.Visibility = true;
            this.storageDeviceRow1.DeleteClicked += new System.EventHandler(this.StorageDeviceRow_DeleteDeviceClicked);
            this.storageDeviceRow1.DeviceChanged += new System.EventHandler(this.StorageDeviceRow_DeviceChanged);
            this.storageDeviceRow1.AddMediaTypeClicked += new System.EventHandler(this.StorageDeviceRow_AddMediaTypeClicked);
            this.storageDeviceRow1.AddClicked += new System.EventHandler(this.StorageDeviceRow_AddDeviceClicked);
            this.storageDeviceRow1.MediaTypeChanged += new System.EventHandler(this.StorageDeviceRow_MediaTypeChanged);
            // 
            // StorageDevicePanel
            // 
            this.Controls.Add(this.panelTitel);
            this.Controls.Add(this.listControlDevices);
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 15);
            this.Name = "StorageDevicePanel";
            this.Size = new System.Drawing.Size(440, 139);
            this.panelTitel.ResumeLayout(false);
            this.panelTitel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.listControlDevices.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private TitelLabel titelLabel1;
        private ListControl listControlDevices;
        private System.Windows.Forms.Panel panelTitel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private StorageDeviceRow storageDeviceRow1;
    }
}
