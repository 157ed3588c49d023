namespace ElvaRel.Ctrls
{
	partial class Panel_Tier3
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
			if( disposing && ( this.components != null ) )
			{
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelScroll = new System.Windows.Forms.FlowLayoutPanel();
			this.panelStorageDevices = new ElvaRel.Ctrls.Panels.StorageDevicePanel();
			this.panelOptions = new ElvaRel.Ctrls.CustomControls.OptionsPanel();
			this.panelRetention = new ElvaRel.Ctrls.CustomControls.RetentionPanel();
			this.panelFileDeletion = new ElvaRel.Ctrls.CustomControls.FileDeletionPanel();
			this.panelDataProtection = new ElvaRel.Ctrls.CustomControls.DataProtectionPanel();
			this.panelScroll.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelScroll
			// 
			this.panelScroll.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
						| System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.panelScroll.Controls.Add( this.panelStorageDevices );
			this.panelScroll.Controls.Add( this.panelOptions );
			this.panelScroll.Controls.Add(this.panelFileDeletion);
			this.panelScroll.Controls.Add( this.panelRetention );
			this.panelScroll.Controls.Add( this.panelDataProtection );
			this.panelScroll.Location = new System.Drawing.Point( 0, 0 );
			this.panelScroll.Margin = new System.Windows.Forms.Padding( 0 );
			this.panelScroll.Name = "panelScroll";
			this.panelScroll.Size = new System.Drawing.Size( 500, 815 );
			this.panelScroll.TabIndex = 14;
			// 
			// panelStorageDevices
			// 
			this.panelStorageDevices.Anchor = ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right;
			this.panelStorageDevices.Expanded = false;
			this.panelStorageDevices.Location = new System.Drawing.Point( 6, 3 );
			this.panelStorageDevices.Margin = new System.Windows.Forms.Padding( 6, 3, 6, 20 );
			this.panelStorageDevices.Name = "panelStorageDevices";
			this.panelStorageDevices.Size = new System.Drawing.Size( 489, 96 );
			this.panelStorageDevices.StorageDevices = new ElvaRel.Ctrls.Device[0];
			this.panelStorageDevices.TabIndex = 14;
			this.panelStorageDevices.DeviceRequested += new ElvaRel.Ctrls.DeviceEventHandler( this.StorageDevicePanel_DeviceRequested );
			this.panelStorageDevices.DeviceChanged += new System.EventHandler( this.StorageDevicePanel_DeviceChanged );
			this.panelStorageDevices.HeaderClicked += new System.EventHandler(this.Panel_HeaderClicked);
			this.panelStorageDevices.HeightChanged += new System.EventHandler( this.StorageDevicePanel_HeightChanged );
			this.panelStorageDevices.MediaTypeChanged += new System.EventHandler( this.StorageDevicePanel_MediaTypeChanged );
			this.panelStorageDevices.AddMediaTypeClicked += new ElvaRel.Ctrls.MediaTypeEventHandler( this.StorageDevicePanel_AddMediaTypeClicked );
			// 
			// panelOptions
			// 
			this.panelOptions.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) );
			this.panelOptions.EnableFileSpanning = false;
			this.panelOptions.EnableVerification = false;
			this.panelOptions.Location = new System.Drawing.Point( 6, 122 );
			this.panelOptions.LogLevel = ElvaRel.Ctrls.LogLevel.Minimal;
			this.panelOptions.LogType = ElvaRel.Ctrls.LogType.Single;
			this.panelOptions.Margin = new System.Windows.Forms.Padding( 6, 3, 6, 20 );
			this.panelOptions.Name = "panelOptions";
			this.panelOptions.Size = new System.Drawing.Size(488, 238);
			this.panelOptions.TabIndex = 15;
			this.panelOptions.UseTapeExclusive = false;
			this.panelOptions.HeightChanged += new System.EventHandler( this.OptionsPanel_HeightChanged );
			this.panelOptions.HeaderClicked += new System.EventHandler(this.Panel_HeaderClicked);
			this.panelOptions.AddImageTypeClicked += new ElvaRel.Ctrls.MediaTypeEventHandler( this.OptionsPanel_AddImageTypeClicked );
			// 
			// panelFileDeletion
			// 
			this.panelFileDeletion.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) );
			this.panelFileDeletion.Location = new System.Drawing.Point(6, 383);
			this.panelFileDeletion.Margin = new System.Windows.Forms.Padding(6, 3, 6, 20);
			this.panelFileDeletion.Name = "panelFileDeletion";
			this.panelFileDeletion.Size = new System.Drawing.Size(488, 98);
			this.panelFileDeletion.TabIndex = 16;
			this.panelFileDeletion.HeightChanged += new System.EventHandler(this.RetentionPanel_HeightChanged);
			this.panelFileDeletion.HeaderClicked += new System.EventHandler(this.Panel_HeaderClicked);
			// 
			// panelRetention
			// 
			this.panelRetention.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) );
			this.panelRetention.Location = new System.Drawing.Point(6, 383);
			this.panelRetention.Margin = new System.Windows.Forms.Padding(6, 3, 6, 20);
			this.panelRetention.Name = "panelRetention";
			this.panelRetention.Size = new System.Drawing.Size(488, 98);
			this.panelRetention.TabIndex = 16;
			this.panelRetention.HeightChanged += new System.EventHandler(this.RetentionPanel_HeightChanged);
			this.panelRetention.HeaderClicked += new System.EventHandler(this.Panel_HeaderClicked);
			// 
			// panelDataProtection
			// 
			this.panelDataProtection.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) );
			this.panelDataProtection.DataProtectionMode = ElvaRel.Ctrls.DataProtectionMode.Off;
			this.panelDataProtection.Location = new System.Drawing.Point( 6, 504 );
			this.panelDataProtection.Margin = new System.Windows.Forms.Padding( 6, 3, 6, 3 );
			this.panelDataProtection.Name = "panelDataProtection";
			this.panelDataProtection.Size = new System.Drawing.Size(488, 303);
			this.panelDataProtection.TabIndex = 17;
			this.panelDataProtection.HeightChanged += new System.EventHandler( this.DataProtectionPanel_HeightChanged );
			this.panelDataProtection.HeaderClicked += new System.EventHandler(this.Panel_HeaderClicked);
			// 
			// Panel_Tier3
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.panelScroll );
			this.Name = "Panel_Tier3";
			this.Size = new System.Drawing.Size( 500, 815 );
			this.Load += new System.EventHandler( this.Panel_Tier3_Load );
			this.panelScroll.ResumeLayout( false );
			this.ResumeLayout( false );

		}

		#endregion

		private System.Windows.Forms.FlowLayoutPanel panelScroll;
		private Panels.StorageDevicePanel panelStorageDevices;
		private CustomControls.OptionsPanel panelOptions;
		private ElvaRel.Ctrls.CustomControls.DataProtectionPanel panelDataProtection;
		private ElvaRel.Ctrls.CustomControls.RetentionPanel panelRetention;
		private CustomControls.FileDeletionPanel panelFileDeletion;
	}
}
