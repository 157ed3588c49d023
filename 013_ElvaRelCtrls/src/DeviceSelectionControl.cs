/*
 * Shows a scrollable list of DeviceSelectionItem rows, one per device, and keeps at most one of
 * them selected. SetDeviceList rebuilds the rows, stacking each under the ones already added
 * through GetRowLocation and wiring its Click to Row_Click. Row_Click selects the clicked row, and
 * SelectedDevice reads back the device of the selected row. Until SetDeviceList has run, there are
 * no rows and no selection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElvaRel.Ctrls.CustomControls;

namespace ElvaRel.Ctrls
{
    /// <summary>
    /// Summary description for DeviceSelectionControl.
    /// </summary>
    public class DeviceSelectionControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds the rows; it fills the control and scrolls when the rows are taller than it is.
        /// </summary>
        private Panel panelDevices;


        public DeviceSelectionControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();


        }
        public void SetDeviceList(Device[] deviceList)
        {
            // A null list leaves the current rows as they are, while an empty array clears them
            // and adds none.
            if (null != deviceList)
            {
                panelDevices.Controls.Clear();

                foreach (Device device in deviceList)
                {
                    DeviceSelectionItem item = new DeviceSelectionItem();

                    item.Device = device;
                    item.BackColor = Color.White;
                    // Each row starts at the panel's current width and, being anchored left and
                    // right, then stretches or shrinks with the panel.
                    item.Width = panelDevices.Width;
                    item.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                    // Must run before the Add below, since the location is the summed height of
                    // the rows already in the panel; for example, with two 30-pixel rows the third
                    // lands at Y = 60.
                    item.Location = GetRowLocation();
                    item.Click += new EventHandler(this.Row_Click);

                    // A list of exactly one device is preselected, so SelectedDevice returns it
                    // without a click.
                    if (1 == deviceList.Length)
                    {
                        item.Selected = true;
                    }

                    panelDevices.Controls.Add(item);
                }
            }
        }
        private void Row_Click(object sender, EventArgs e)
        {
            foreach (Control ctrl in panelDevices.Controls)
            {
                DeviceSelectionItem item = ctrl as DeviceSelectionItem;
                if (null != item)
                {
                    // Selects the row that raised the click and clears all the others.
                    item.Selected = item == sender;
                }
            }
        }
        private Point GetRowLocation()
        {
            Point pt = new Point(0, 0);

            foreach (Control ctrl in panelDevices.Controls)
            {
                pt.Y += ctrl.Height;
            }

            return pt;


        }
        /// <summary>
        /// Returns the device of the first selected row in panel order, or null when nothing is
        /// selected or the list is empty.
        /// </summary>
        public Device SelectedDevice
        {

            get
            {
                Device device = null;

                foreach (Control ctrl in panelDevices.Controls)
                {
                    DeviceSelectionItem item = ctrl as DeviceSelectionItem;
                    if (null != item && item.Selected)
                    {
                        device = item.Device;
                        break;
                    }

                }
                return device;
            }


        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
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
            this.panelDevices = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panelDevices
            // 
            this.panelDevices.AutoScroll = true;
            this.panelDevices.BackColor = System.Drawing.Color.White;
            this.panelDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDevices.Location = new System.Drawing.Point(0, 0);
            this.panelDevices.Name = "panelDevices";
            this.panelDevices.Size = new System.Drawing.Size(301, 212);
            this.panelDevices.TabIndex = 0;
            // 
            // DeviceSelectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelDevices);
            this.Name = "DeviceSelectionControl";
            this.Size = new System.Drawing.Size(301, 212);
            this.ResumeLayout(false);

        }
        #endregion

        #region DeviceItem
        /// <summary>
        /// Wraps a Device so that anything displaying objects through ToString shows the device's
        /// Name.
        /// </summary>
        private class DeviceItem
        {
            private Device _device;

            public DeviceItem(Device device)
            {
                _device = device;
            }

            public Device Device
            {
                get { return _device; }
            }

            public override string ToString()
            {
                return _device.Name;
            }
        }
        #endregion

    }
}
