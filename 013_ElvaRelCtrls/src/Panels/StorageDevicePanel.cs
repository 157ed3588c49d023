/*
 * Manages a collapsible list of archive device rows: each row holds at most one device, and an
 * empty row waits at the end for the next one, up to four rows. When a row's add button is
 * clicked, the panel asks its host for a device through DeviceRequested, assigns it, rebuilds the
 * empty rows and refreshes the sort arrows and the copies field. Media types flow the other way:
 * SetMediaTypes and the host's AddMediaTypeClicked answer are pushed into every row. The
 * StorageDevices getter reads the rows back into Device objects, and its setter rebuilds the rows
 * from an array. Collapsing hides the list and resizes the panel, and HeightChanged is raised
 * after every resize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ElvaRel.Ctrls.Properties;

namespace ElvaRel.Ctrls.Panels
{
    internal partial class StorageDevicePanel : UserControl
    {
        public event MediaTypeEventHandler AddMediaTypeClicked;
        public event EventHandler DeviceChanged;
        public event EventHandler MediaTypeChanged;
        /// <summary>
        /// Raised with an empty DeviceEventArgs; the handler chooses a device by filling in
        /// args.Device, or leaves it null to cancel the add.
        /// </summary>
        public event DeviceEventHandler DeviceRequested;
        /// <summary>
        /// Raised after every UpdatePanelHeight call, whether or not the height actually changed.
        /// </summary>
        public event EventHandler HeightChanged;
        public event EventHandler HeaderClicked;

        ////////////////////////////////
        // attributes
        ////////////////////////////////

        private const int MAX_NUMBER_OF_ROWS = 4;

        /// <summary>
        /// Built on the title panel in the constructor and not used again here; the field keeps the
        /// object referenced.
        /// </summary>
        private Behaviour behaviour;
        /// <summary>
        /// Starts false, so a new panel reports Expanded as true even though the picture box starts
        /// with the plus image.
        /// </summary>
        private bool _isCollapsed;
        /// <summary>
        /// Used by GetAttachedMediaType for rows that have a non-autoloader device but no media
        /// type selected.
        /// </summary>
        private MediaType _defaultMediaType;
        /// <summary>
        /// Kept so that rows created later by AddRow get the same media type choices as the
        /// existing rows.
        /// </summary>
        private MediaType[] _currentMediaTypes;

        ////////////////////////////////
        // constructors
        ////////////////////////////////

        public StorageDevicePanel()
        {
            InitializeComponent();
            behaviour = new LinePaintBehaviour(panelTitel);
            storageDeviceRow1.Expanded = false;
        }

        ////////////////////////////////
        // event methods
        ////////////////////////////////

        private void listControlDevices_HeightChanged(object sender, EventArgs e)
        {
            UpdatePanelHeight();
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            TriggerHeaderClickedEvent();
        }

        private void StorageDeviceRow_AddDeviceClicked(object sender, EventArgs e)
        {
            // A null result means no handler supplied a device, and then the rows are left as they
            // are.
            var device = GetDeviceFromEvent();
            if (device != null)
            {
                // The sender is the row whose add button was clicked, so the new device goes into
                // that row, usually the trailing empty row.
                AssignDeviceToRow(sender as StorageDeviceRow, device);
                // delete all empty rows
                foreach (Control c in listControlDevices.Controls)
                {
                    if ((c as StorageDeviceRow).Device == null)
                        {
                            listControlDevices.Controls.Remove(c);
                        }
                }
                // After the empty rows are removed, exactly one fresh empty row is appended,
                // unless four rows are already filled.
                AddRow();
                UpdateDeviceSortArrows(listControlDevices);
                UpdateNumberOfCopiesVisibility();
            }
        }

        private void StorageDeviceRow_AddMediaTypeClicked(object sender, EventArgs e)
        {
            if (AddMediaTypeClicked != null)
            {
                // The handler is expected to put the new media type into these args; a null
                // MediaType means nothing is added.
                var meidaTypeEventArgs = new MediaTypeEventArgs();
                AddMediaTypeClicked(this, meidaTypeEventArgs);
                if (meidaTypeEventArgs.MediaType != null)
                {
                    foreach (StorageDeviceRow row in listControlDevices.Controls)
                    {
                        // Every row gets the new media type in its list, so all the rows offer the
                        // same choices.
                        row.AddMediaType(meidaTypeEventArgs.MediaType);
                        // Only the row that asked for the new type also selects it; the other rows
                        // keep their current selection.
                        if (sender == row)
                        {
                            row.SelectedMediaType = meidaTypeEventArgs.MediaType;    
                        }
                    }
                }    
            }
        }

        private void StorageDeviceRow_DeleteDeviceClicked(object sender, EventArgs e)
        {
            var storageDeviceRow = sender as StorageDeviceRow;
            // delete whole row
            listControlDevices.Controls.Remove(storageDeviceRow);
            // DeviceChanged is raised here as soon as the row is removed, before the empty rows
            // are rebuilt.
            TriggerDeviceChangeEvent();
            // delete all empty rows
            foreach (Control c in listControlDevices.Controls)
            {
                if ((c as StorageDeviceRow).Device == null)
                {
                    listControlDevices.Controls.Remove(c);
                }
            }
            // Removing all empty rows and appending one keeps a single trailing empty row,
            // whichever row was deleted.
            AddRow();
            UpdateDeviceSortArrows(listControlDevices);
            UpdateNumberOfCopiesVisibility();
        }

        private void StorageDeviceRow_DeviceChanged(object sender, EventArgs e)
        {
            TriggerDeviceChangeEvent();
        }

        private void StorageDeviceRow_MediaTypeChanged(object sender, EventArgs e)
        {
            if (MediaTypeChanged != null)
            {
                MediaTypeChanged(this, e);
            }
        }

        private void titelLabel1_Click(object sender, EventArgs e)
        {
            TriggerHeaderClickedEvent();
        }

        private void listControl_SortOrderChanged(object sender, EventArgs e)
        {
            // A reorder changes which rows are first and last, so the up and down arrows must be
            // recomputed.
            UpdateDeviceSortArrows((ListControl) sender);
        }

        [Browsable(false)]
        public bool Expanded
        {
            get { return !_isCollapsed; }
            set
            {
                // UpdateCollapsedStatus toggles when asked to expand an already expanded panel, so
                // setting Expanded to true on an open panel collapses it.
                UpdateCollapsedStatus(!value);
            }
        }

        [Browsable(false)]
        public Device[] StorageDevices
        {
            get
            {
                // Rows without a device, such as the trailing empty row, are left out, so the
                // array holds only the assigned devices, in row order.
                var storageDevices = new List<Device>();
                foreach (var control in listControlDevices.Controls)
                {
                    var row = control as StorageDeviceRow;
                    if (row != null)
                    {
                        Device device = null;
                        if (row.Device != null)
                        {
                            device = row.Device;
                            // The device objects held by the rows are changed in place: their
                            // media type and number of copies are overwritten on every read.
                            device.AttachedMediaType = GetAttachedMediaType(row);
                            // Only the last autoloader row shows a copies field, so only its value
                            // is kept; every other device reports 1.
                            if (IsLastAutoloaderRow(row))
                            {
                                device.NumberOfCopies = row.NumberOfCopies;
                            }
                            else
                            {
                                device.NumberOfCopies = 1; // don't care for anything else but the last autoloader shows numberOfCopies
                            }
                            storageDevices.Add(device);    
                        }
                    }
                }
                return storageDevices.ToArray();
            }
            set
            {
                // Stops before index 0, so every row except the first is removed and the first row
                // is reused.
                for (int i = listControlDevices.Controls.Count - 1; i > 0; i--)
                {
                    listControlDevices.Controls.RemoveAt(i);
                }
                // With an empty array the reused first row is cleared, which leaves one empty row
                // and no devices.
                if (value.Length == 0 && listControlDevices.Controls.Count > 0)
                {
                    var firstRow = listControlDevices.Controls[0] as StorageDeviceRow;
                    if (firstRow != null)
                    {
                        firstRow.Device = null;
                    }
                }

                // Example with two devices: row 0 gets device 0, a row is added for device 1, the
                // count of 2 equals the length, and a trailing empty row is added. Devices beyond
                // the fourth get no row, since AddRow stops at four and SetDevice ignores an index
                // past the last row.
                for (int i = 0; i < value.Length; i++)
                {
                    if (i > 0)
                    {
                        AddRow();
                    }
                    SetDevice(i, value[i]);
                }

                // Every row holds a device, so an empty row is appended for the next add; with
                // four devices AddRow adds nothing.
                if (listControlDevices.Controls.Count == value.Length)
                {
                    AddRow();
                }

                UpdateDeviceSortArrows(listControlDevices);
                UpdateNumberOfCopiesVisibility();
            }
        }

        ////////////////////////////////
        // methods
        ////////////////////////////////

        private void AddRow()
        {
            // don't add more than the max number of rows (currently 4)
            if (listControlDevices.Controls.Count < MAX_NUMBER_OF_ROWS)
            {
                // add a new row to the list
                var row = new StorageDeviceRow();
                // These settings repeat the designer settings of storageDeviceRow1, so added rows
                // look and behave like the first one.
                row.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                row.DefaultContent = "Not selected";
                row.Expanded = true;
                row.NumberOfCopies = 1;
                row.SelectedMediaType = null;
                // The width follows the list's current client width rather than a fixed value, so
                // it matches the list when the row is created.
                row.Size = new System.Drawing.Size(listControlDevices.ClientSize.Width, 90);
                row.TabIndex = 14;
                row.Visibility = true;

                // Each new row is wired to the same handlers as the designer row, so the sender
                // tells the handlers which row fired.
                row.DeleteClicked += StorageDeviceRow_DeleteDeviceClicked;
                row.DeviceChanged += StorageDeviceRow_DeviceChanged;
                row.AddMediaTypeClicked += StorageDeviceRow_AddMediaTypeClicked;
                row.AddClicked += StorageDeviceRow_AddDeviceClicked;
                row.MediaTypeChanged += StorageDeviceRow_MediaTypeChanged;
                row.Expanded = false;
                // Passes the last list given to SetMediaTypes, which is null if SetMediaTypes has
                // not been called yet.
                row.SetMediaTypes(_currentMediaTypes);
                listControlDevices.Controls.Add(row);
            }
        }

        private void AssignDeviceToRow(StorageDeviceRow row, Device device)
        {
            if (row != null)
            {
                // Autoloader rows are expanded so that their extra settings show; other rows keep
                // their current expanded state.
                row.Device = device;
                // expand row in case of autoloader
                if (IsAutoloader(device))
                {
                    row.Expanded = true;
                }
            }
        }

        private MediaType GetAttachedMediaType(StorageDeviceRow row)
        {
            // Order of choice: the row's selected type, then null for empty or autoloader rows,
            // then the panel's default type.
            MediaType result = null;
            if (row != null)
            {
                if (row.SelectedMediaType != null)
                {
                    result = row.SelectedMediaType;
                }
                else if (row.Device == null || IsAutoloader(row.Device))
                {
                    result = null;
                }
                else
                {
                    result = _defaultMediaType;
                }    
            }
            return result;
        }

        private StorageDeviceRow FindLastAutoloaderRow()
        {
            StorageDeviceRow row = null;
            var numberOfDevices = listControlDevices.Controls.Count;
            if (numberOfDevices > 0)
            {
                // Scans from the end, so when there are several autoloaders the one lowest in the
                // list is returned; null if none.
                for (int i = numberOfDevices - 1; i >= 0; i--)
                {
                    var current = (StorageDeviceRow)listControlDevices.Controls[i];
                    if (IsAutoloader(current.Device))
                    {
                        row = current;
                        break;
                    }    
                }    
            }
            return row;
        }

        private Device GetDeviceFromEvent()
        {
            // If no handler is attached, the fresh args keep their Device, so the caller gets
            // whatever DeviceEventArgs starts with.
            var args = new DeviceEventArgs();
            if (DeviceRequested != null)
            {
                DeviceRequested(this, args);
            }
            return args.Device;
        }

        private void HideAllNumberOfCopiesRows()
        {
            var numberOfDevices = listControlDevices.Controls.Count;
            if (numberOfDevices > 0)
            {
                // exclude add row
                for (int i = 0; i < numberOfDevices - 1; i++)
                {
                    var current = (StorageDeviceRow)listControlDevices.Controls[i];
                    current.SetNumberOfCopiesVisible(false);
                }
            }
        }

        private static bool IsAutoloader(Device device)
        {
            var isAutoLoader = false;
            if (device != null)
            {
                // Device.Type is checked with Common.IsSelected against the Autoloader flag rather
                // than compared for equality.
                isAutoLoader = Common.IsSelected(device.Type, DeviceType.Autoloader);
            }
            return isAutoLoader;
        }

        private bool IsLastAutoloaderRow(StorageDeviceRow row)
        {
            // When the panel has no autoloader, FindLastAutoloaderRow returns null, so this is
            // true only for a null row.
            return row == FindLastAutoloaderRow();
        }

        private bool IsLastRow(StorageDeviceRow storageDeviceRow)
        {
            var storageDeviceRowIsLast = false;
            if (storageDeviceRow != null)
            {
                storageDeviceRowIsLast = listControlDevices.Controls[listControlDevices.Controls.Count - 1] == storageDeviceRow;
            }
            return storageDeviceRowIsLast;
        }

        private bool IsSecondLastRow(StorageDeviceRow storageDeviceRow)
        {
            var storageDeviceRowIsSecondLast = false;
            if (storageDeviceRow != null && listControlDevices.Controls.Count > 1)
            {
                // Needs at least two rows; with one row this returns false instead of reading
                // index -1.
                storageDeviceRowIsSecondLast = listControlDevices.Controls[listControlDevices.Controls.Count - 2] == storageDeviceRow;
            }
            return storageDeviceRowIsSecondLast;
        }

        private void RemoveLastRowIfEmpty()
        {
            if (listControlDevices.Controls.Count > 0)
            {
                // Only the final row is checked, and it is removed only when it holds no device.
                var lastRow = listControlDevices.Controls[listControlDevices.Controls.Count - 1] as StorageDeviceRow;
                if (lastRow.Device == null)
                {
                    listControlDevices.Controls.Remove(lastRow);    
                }    
            }
        }

        private void UpdateDeviceSortArrows(ListControl listControl)
        {
            StorageDeviceRow firstRealRow = null;
            StorageDeviceRow lastRealRow = null;
            foreach (var control in listControl.Controls)
            {
                var storageDeviceRow = control as StorageDeviceRow;
                // Rows without a device are not touched, so the empty add row keeps whatever arrow
                // state it had.
                if (storageDeviceRow != null && storageDeviceRow.Device != null)
                {
                    storageDeviceRow.IsSortUpEnabled = true;
                    storageDeviceRow.IsSortDownEnabled = true;
                    if (firstRealRow == null)
                    {
                        firstRealRow = storageDeviceRow;
                    }
                    lastRealRow = storageDeviceRow;
                }
            }
            if (firstRealRow != null)
            {
                // The arrows are first enabled on every device row and only the ends are switched
                // off; with a single device both of its arrows end up disabled.
                firstRealRow.IsSortUpEnabled = false;        
            }
            if (lastRealRow != null)
            {
                lastRealRow.IsSortDownEnabled = false;
            }
        }

        public void SetDefaultMediaType(MediaType mediaType)
        {
            _defaultMediaType = mediaType;
        }

        private void SetDevice(int index, Device device)
        {
            if (index < listControlDevices.Controls.Count)
            {
                var row = listControlDevices.Controls[index] as StorageDeviceRow;
                if (row != null)
                {
                    // make sure the device is NOT null
                    if (device == null)
                    {
                        // A null entry gets a placeholder device, so the row counts as filled and
                        // appears in the StorageDevices getter.
                        device = new Device(0, "Unknown device", DeviceType.Unknown, false);
                    }
                    row.Device = device;
                    // A count of zero or less leaves the row's current number of copies in place.
                    if (device.NumberOfCopies > 0)
                    {
                        row.NumberOfCopies = device.NumberOfCopies;
                    }
                    // A null media type leaves the row's current selection in place.
                    if (device.AttachedMediaType != null)
                    {
                        row.SelectedMediaType = device.AttachedMediaType;
                    }
                }
            }
        }

        public void SetMediaTypes(MediaType[] mediaTypes)
        {
            // Stored as well as passed to the rows, so AddRow can give the same list to rows
            // created later.
            _currentMediaTypes = mediaTypes;
            foreach (StorageDeviceRow row in listControlDevices.Controls)
            {
                row.SetMediaTypes(mediaTypes);
            }
        }

        private void ShowLastNumberOfCopiesRow()
        {
            // Called after HideAllNumberOfCopiesRows, so at most one row shows the copies field at
            // a time.
            var autoloaderRow = FindLastAutoloaderRow();
            if (autoloaderRow != null)
            {
                autoloaderRow.SetNumberOfCopiesVisible(true);
            }
        }

        private void TriggerDeviceChangeEvent()
        {
            if (DeviceChanged != null)
            {
                DeviceChanged(this, EventArgs.Empty);
            }
        }

        private void TriggerHeaderClickedEvent()
        {
            if (HeaderClicked != null)
            {
                HeaderClicked(this, EventArgs.Empty);
            }
        }

        public void UpdateCollapsedStatus(bool panelShouldCollapse)
        {
            if (!panelShouldCollapse)
            {
                // Asking to expand an already expanded panel turns into a collapse; asking to
                // expand a collapsed panel expands it, and asking to collapse always collapses.
                if (!_isCollapsed)
                {
                    panelShouldCollapse = true;
                }
            }

            _isCollapsed = panelShouldCollapse;
            // The picture box shows plus while collapsed and minus while expanded.
            pictureBox1.Image = _isCollapsed ? Resources.Plus1 : Resources.Minus;
            listControlDevices.Visible = !panelShouldCollapse;
            // The list is hidden before the height is recomputed, so the new height is measured
            // against the right control.
            UpdatePanelHeight();
            Invalidate();
        }

        private void UpdateNumberOfCopiesVisibility()
        {
            // Hide then show: every row except the last loses its copies field, then only the last
            // autoloader row gets it back.
            HideAllNumberOfCopiesRows();
            ShowLastNumberOfCopiesRow();
        }

        private void UpdatePanelHeight()
        {
            var newSize = Size;
            if (_isCollapsed)
            {
                // Panel_Policies.GetBottomWithMargin measures from the title panel when collapsed,
                // or from the device list when expanded, and the width stays as it is.
                newSize.Height = Panel_Policies.GetBottomWithMargin(panelTitel);
            }
            else
            {
                newSize.Height = Panel_Policies.GetBottomWithMargin(listControlDevices);
            }
            Size = newSize;

            if (HeightChanged != null)
            {
                HeightChanged(this, EventArgs.Empty);
            }
        }
    }
}
