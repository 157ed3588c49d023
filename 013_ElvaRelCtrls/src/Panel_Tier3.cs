/*
 * Combines five stacked sub-panels (storage devices, options, file deletion, retention and data
 * protection) into one user control and exposes their settings as its own properties by forwarding
 * each get and set. Changes to the device list drive the options panel: the exclusive-use checkbox
 * is enabled only while a VVI device is present, the capacity row is expandable only while no
 * autoloader is present, and the selected media type follows an autoloader's attached media. Any
 * sub-panel height change recomputes this control's height, and any header click updates the
 * collapsed state of all five panels. Sub-panel events are re-raised with this control as sender.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Linq;

namespace ElvaRel.Ctrls
{
	/// <summary>
	/// Panel for adding Device Type to a policy
	/// </summary>
	internal partial class Panel_Tier3 : UserControl
	{
		#region Constructors

		public Panel_Tier3()
		{
			InitializeComponent();
			behaviour = new FlowLayoutResizeBehaviour(this.panelScroll); // must be done after components are intitalized
			// The designer assigns an empty device array, so these first calls find no VVI and no
			// autoloader: the exclusive-use checkbox starts disabled and the capacity row starts
			// expandable.
			EnableUseExclusiveCheckboxControl();
			EnableAutoloaderCheckboxControl();
		}

		#endregion

		#region Private Fields

		private bool isDetachable = true;
		private FlowLayoutResizeBehaviour behaviour;

		#endregion

		#region Public Properties

		[Browsable( false )]
		public Device[] StorageDevices
		{
			// Every read first pushes the options panel's selected media type into the storage
			// panel as its default. This includes internal reads by IsVVISelected,
			// IsAutoloaderSelected and AssignMediaTypeToCapacityRow.
			get
			{
				panelStorageDevices.SetDefaultMediaType( panelOptions.SelectedMediaType );
				return panelStorageDevices.StorageDevices;
			}
			set
			{
				panelStorageDevices.StorageDevices = value;
				EnableUseExclusiveCheckboxControl();
				EnableAutoloaderCheckboxControl();
				// The media type is taken from the first device only, and only when that entry is
				// non-null. An empty array leaves the options panel's selection unchanged.
				if( value.Length > 0 && value[ 0 ] != null )
				{
					panelOptions.SelectedMediaType = value[ 0 ].AttachedMediaType;
				}
			}
		}

		[ Browsable( false ) ]
		public DataProtectionMode DataProtectionMode
		{
			get
			{
				return panelDataProtection.DataProtectionMode;
			}
			set
			{
				panelDataProtection.DataProtectionMode = value;
			}
		}

		[ Browsable( false ) ]
		public bool EnableVerification
		{
			get { return panelOptions.EnableVerification; }
			set { panelOptions.EnableVerification = value; }
		}
		
		[ Browsable( false ) ]
		public ArchiveRenameOption EnableArchiveRenames
		{
			get { return panelOptions.EnableArchiveRenames; }
			set { panelOptions.EnableArchiveRenames = value; }
		}

		[ Browsable( false ) ]
		public bool EnableFileSpanning
		{
			get { return panelOptions.EnableFileSpanning; }
			set { panelOptions.EnableFileSpanning = value; }
		}

		[ Browsable( false ) ]
		public LogType LogType
		{
			get { return panelOptions.LogType; }
			set { panelOptions.LogType = value; }
		}
		
		[ Browsable( false ) ]
		public LogLevel LogLevel
		{
			get { return panelOptions.LogLevel; }
			set { panelOptions.LogLevel = value; }
		}

		[ Browsable( false ) ]
		public void DisableRetention()
		{
			panelRetention.DisableRetention();
		}

		[ Browsable( false ) ]
		public bool RetentionTimeStampEnabled
		{
			get { return panelRetention.RetentionTimeStampEnabled; }
		}

		[ Browsable( false ) ]
		public DateTime RetentionTimeStamp
		{
			get { return panelRetention.RetentionTimeStamp; }
			set { panelRetention.RetentionTimeStamp = value; }
		}

		[ Browsable( false ) ]
		public bool RetentionTimePeriodEnabled
		{
			get { return panelRetention.RetentionTimePeriodEnabled; }
		}

		[ Browsable( false ) ]
		public long RetentionTimeSeconds
		{
			get { return panelRetention.RetentionTimeSeconds; }
			set { panelRetention.RetentionTimeSeconds = value; }
		}

		[ Browsable( false ) ]
		public Vfs2Param Vfs2Settings
		{
			get { return panelOptions.Vfs2Settings; }
			set { panelOptions.Vfs2Settings = value; }
		}

		[ Browsable( false ) ]
		public bool UseTapeExclusive
		{
			get
			{
				// Reports false whenever no VVI device is present, whatever the checkbox holds.
				// The setter, by contrast, stores the value unconditionally.
				bool useTapeExclusive = false;
				if( IsVVISelected() == true )
				{
					useTapeExclusive = panelOptions.UseTapeExclusive;
				}
				return useTapeExclusive;
			}
			set
			{
				panelOptions.UseTapeExclusive = value;
			}
		}

		/// <summary>
		/// This flag is only stored here, with a default of true. Nothing in this control reads it.
		/// </summary>
		[Browsable(false)]
		internal bool IsArchiveTierDetachable
		{
			get
			{
				return this.isDetachable;
			}
			set
			{
				this.isDetachable = value;
			}
		}

		[Browsable( false )]
		public FileDeletionSettings FileDeletionSettings
		{
			get
			{
				new FileDeletionSettings();
				return panelFileDeletion.FileDeletionSettings;
			}
			set
			{
				panelFileDeletion.FileDeletionSettings = value;
			}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Splits the list by IsImageType and keeps the input order within each group. Image types
		/// go to the options panel together with the default. All other types go to the storage
		/// panel, which is not given the default.
		/// </summary>
		public void SetMediaTypeList( MediaType[] mediaTypeList, MediaType defaultMediaType )
		{
			List<MediaType> mediaTypes = new List<MediaType>();
			List<MediaType> imageTypes = new List<MediaType>();
			foreach( MediaType mediaType in mediaTypeList )
			{
				if( mediaType.IsImageType == true )
				{
					imageTypes.Add( mediaType );
				}
				else
				{
					mediaTypes.Add( mediaType );
				}
			}
			panelStorageDevices.SetMediaTypes( mediaTypes.ToArray() );
			panelOptions.SetMediaTypeList( imageTypes.ToArray(), defaultMediaType );
		}

		/// <summary>
		/// Make the data protection mode read only.
		/// </summary>
		/// <param name="bReadOnly">enable/disable readonly mode.</param>
		public void SetDataProtectionReadOnly( bool bReadOnly )
		{
			this.panelDataProtection.SetDataProtectionReadOnly( bReadOnly );
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// The control is hidden while its height is recomputed and the panels collapse. At load
		/// the storage panel is passed false and the other four panels are passed true.
		/// </summary>
		private void Panel_Tier3_Load(object sender, EventArgs e)
		{
			this.Visible = false;
			ResizePanel();
			UpdateCollapsedStatus( this.panelStorageDevices );
			this.Visible = true;
		}

		/// <summary>
		/// When called off the UI thread, the handler re-invokes itself on the control's thread. It
		/// then fills e.Device with whatever device a DeviceRequested subscriber places into fresh
		/// event args.
		/// </summary>
		private void StorageDevicePanel_AddClick( object sender, DeviceEventArgs e )
		{
			if( this.InvokeRequired )
			{
				this.Invoke( new DeviceEventHandler( StorageDevicePanel_AddClick ), new object[] { sender, e } );
			}
			else
			{
				e.Device = GetDeviceFromEvent();
			}
		}

		/// <summary>
		/// Re-raises the event with this control as sender. If nothing is subscribed, the click is
		/// dropped.
		/// </summary>
		private void StorageDevicePanel_AddMediaTypeClicked( object sender, MediaTypeEventArgs args )
		{
			if( AddMediaTypeClicked != null )
			{
				AddMediaTypeClicked( this, args );
			}
		}

		/// <summary>
		/// The checkbox states and the media type are refreshed before StorageDeviceChanged is
		/// raised. This way, subscribers see the options panel already updated.
		/// </summary>
		private void StorageDevicePanel_DeviceChanged( object sender, EventArgs e )
		{
			EnableUseExclusiveCheckboxControl();
			EnableAutoloaderCheckboxControl();
			AssignMediaTypeToCapacityRow();
			if( this.StorageDeviceChanged != null )
			{
				this.StorageDeviceChanged( this, EventArgs.Empty );
			}
		}

		private void StorageDevicePanel_DeviceRequested( object sender, DeviceEventArgs args )
		{
			if( DeviceRequested != null )
			{
				DeviceRequested( this, args );
			}
		}

		private void StorageDevicePanel_MediaTypeChanged( object sender, EventArgs e )
		{
			AssignMediaTypeToCapacityRow();
		}

		private void StorageDevicePanel_HeightChanged( object sender, EventArgs e )
		{
			ResizePanel();
		}

		private void OptionsPanel_AddImageTypeClicked( object sender, MediaTypeEventArgs e )
		{
			if( AddImageTypeClicked != null )
			{
				AddImageTypeClicked( this, e );
			}
		}

		private void OptionsPanel_HeightChanged( object sender, EventArgs e )
		{
			ResizePanel();
		}

		private void DataProtectionPanel_HeightChanged(object sender, EventArgs e)
		{
			ResizePanel();
		}

		private void RetentionPanel_HeightChanged(object sender, EventArgs e)
		{
			ResizePanel();
		}

		private void Panel_HeaderClicked(object sender, EventArgs e)
		{
			UpdateCollapsedStatus( sender as Control );
		}

		/// <summary>
		/// Only the first two devices are checked. For example, with devices [disk, autoloader with
		/// media M], index 0 fails the autoloader test and index 1 supplies M. An autoloader at
		/// index 0 whose AttachedMediaType is null also falls through to index 1. If neither yields
		/// a type, the current selection stays.
		/// </summary>
		private void AssignMediaTypeToCapacityRow()
		{
			MediaType mediaType = null;
			Device[] devices = StorageDevices;
			if( devices.Length > 0 && IsAutoloader( devices[0] ) )
			{
				mediaType = devices[ 0 ].AttachedMediaType;
			}
			if( mediaType == null && devices.Length > 1 && IsAutoloader( devices[ 1 ] ) )
			{
				mediaType = devices[ 1 ].AttachedMediaType;
			}
			if( mediaType != null )
			{
				panelOptions.SelectedMediaType = mediaType;
			}
		}

		private void EnableUseExclusiveCheckboxControl()
		{
			panelOptions.SetUseExclusiveCheckboxEnabled( IsVVISelected() );
		}

		private void EnableAutoloaderCheckboxControl()
		{
			panelOptions.SetCapacityRowExpandable( !IsAutoloaderSelected() );
		}

		/// <summary>
		/// Returns null when the subscriber leaves Device unset.
		/// </summary>
		private Device GetDeviceFromEvent()
		{
			DeviceEventArgs args = new DeviceEventArgs();
			DeviceRequested( this, args );
			return args.Device;
		}

		/// <summary>
		/// Stops at the first autoloader found. An empty device list gives false.
		/// </summary>
		private bool IsAutoloaderSelected()
		{
			bool autoloaderSelected = false;
			Device[] devices = StorageDevices;
			foreach( Device device in devices )
			{
				if( IsAutoloader( device ) )
				{
					autoloaderSelected = true;
					break;
				}
			}
			return autoloaderSelected;
		}

		/// <summary>
		/// A null entry counts as not an autoloader, so gaps in the device array are skipped.
		/// </summary>
		private static bool IsAutoloader( Device device )
		{
			bool deviceIsAutoloader = false;
			if( device != null )
			{
				deviceIsAutoloader = Common.IsSelected( device.Type, DeviceType.Autoloader );
			}
			return deviceIsAutoloader;
		}

		/// <summary>
		/// True as soon as any non-null device reports a printer. An empty list gives false.
		/// </summary>
		private bool IsPrinterAvailable()
		{
			bool printerAvailable = false;
			foreach( Device device in StorageDevices )
			{
				if( device != null && device.HasPrinter == true )
				{
					printerAvailable = true;
					break;
				}
			}
			return printerAvailable;
		}

		private bool IsVVISelected()
		{
			bool vviSelected = false;
			Device[] devices = StorageDevices;
			foreach( Device device in devices )
			{
				if( IsVVI( device ) )
				{
					vviSelected = true;
					break;
				}
			}
			return vviSelected;
		}

		/// <summary>
		/// Like IsAutoloader, this treats a null device as false.
		/// </summary>
		private static bool IsVVI( Device device )
		{
			bool deviceIsVVI = false;
			if( device != null )
			{
				deviceIsVVI = Common.IsSelected( device.Type, DeviceType.VVI );
			}
			return deviceIsVVI;
		}

		private void ResizePanel()
		{
			//Resetting scrollbar before getting child window's size.
			if( this.Parent != null )
			{
				( (Panel)this.Parent ).AutoScrollPosition = new System.Drawing.Point( 0, 0 );
			}
			// The data protection panel is the last one in the flow, so its bottom, as computed by
			// Panel_Policies.GetBottomWithMargin, becomes this control's height. The parent, when
			// present, must be a Panel because it is cast directly above.
			this.Height = Panel_Policies.GetBottomWithMargin( this.panelDataProtection );
		}

		/// <summary>
		/// The sender is compared by reference. The panel whose header was clicked gets false and
		/// every other panel gets true. A sender that is not a Control becomes null, so all five
		/// panels get true.
		/// </summary>
		private void UpdateCollapsedStatus( Control sender )
		{
			panelStorageDevices.UpdateCollapsedStatus( ( sender != panelStorageDevices ) );
			panelOptions.UpdateCollapsedStatus( ( sender != panelOptions ) );
			panelRetention.UpdateCollapsedStatus( ( sender != panelRetention ) );
			panelFileDeletion.UpdateCollapsedStatus( ( sender != panelFileDeletion ) );
			panelDataProtection.UpdateCollapsedStatus( ( sender != panelDataProtection ) );
		}
		
		#endregion

		#region Events

		/// <summary>
		/// Raised when the storage panel asks for a device, and also from GetDeviceFromEvent.
		/// Subscribers return the device through the args.
		/// </summary>
		public event DeviceEventHandler DeviceRequested;
		public event EventHandler StorageDeviceChanged;
		public event MediaTypeEventHandler AddMediaTypeClicked;
		public event MediaTypeEventHandler AddImageTypeClicked;

		#endregion
	}
}
