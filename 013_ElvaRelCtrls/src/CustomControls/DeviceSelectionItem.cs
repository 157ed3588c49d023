/*
 * Shows one device as a white tile with its name beside a 48×48 icon, and shows it as highlighted
 * while it is selected. Setting Device refreshes the label and the picture at once. Setting
 * Selected swaps the colours. Clicks on the label or the picture are raised again as the item's
 * own Click, so whoever hosts the item gets one click source. The constructor applies the
 * unselected colours only after InitializeComponent has created the child controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElvaRel.Ctrls.CustomControls
{
    internal class DeviceSelectionItem : UserControl
    {
        public DeviceSelectionItem() 
        {
            InitializeComponent();
            
            // Assigning through the setter makes UpdateSelection paint the unselected colours; the
            // backing field alone would leave the colours unset.
            Selected = false;
        }

        #region Device part

        private Device _device;

        public Device Device
        {
            get
            {
                return _device;
            }
            set
            {
                _device = value;
                // A null device clears both the label text and the picture.
                UpdateUI();
            }
        }

        private void UpdateUI()
        {
            if (_device != null)
            {
                label1.Text = _device.Name;
                pictureBox1.Image = GetImageForDevice(_device);
            }
            else
            {
                label1.Text = string.Empty;
                pictureBox1.Image = null;
            }
        }

        /// <summary>
        /// The device types are tested in a fixed order, and the first match picks the icon, so a
        /// type that passes two checks gets the earlier icon. Jukebox, DiscChanger, Virtual and
        /// DeviceGroup share the network drive image. A null device, or a type that matches no
        /// check, returns null and leaves the picture empty.
        /// </summary>
        private static Image GetImageForDevice(Device device)
        {
            Bitmap bitmap = null;
            if (device != null)
            {
                if (Common.IsSelected(device.Type, DeviceType.SingleDrive))
                {
                    bitmap = ElvaRel.Ctrls.Properties.Resources.floppy_drive_48x48;
                }
                else if (Common.IsSelected(device.Type, DeviceType.Jukebox))
                {
                    bitmap = ElvaRel.Ctrls.Properties.Resources.hard_drive_network_48x48;
                }
                else if (Common.IsSelected(device.Type, DeviceType.Tape))
                {
                    bitmap = ElvaRel.Ctrls.Properties.Resources.videotape_48x48;
                }
                else if (Common.IsSelected(device.Type, DeviceType.Autoloader))
                {
                    bitmap = ElvaRel.Ctrls.Properties.Resources.printer_48x48;
                }
                else if (Common.IsSelected(device.Type, DeviceType.DiscChanger))
                {
                    bitmap = ElvaRel.Ctrls.Properties.Resources.hard_drive_network_48x48;
                }
                else if (Common.IsSelected(device.Type, DeviceType.Cloud))
                {
                    bitmap = ElvaRel.Ctrls.Properties.Resources.cloud_48x48;
                }
                else if (Common.IsSelected(device.Type, DeviceType.Virtual))
                {
                    bitmap = ElvaRel.Ctrls.Properties.Resources.hard_drive_network_48x48;
                }
                else if (Common.IsSelected(device.Type, DeviceType.Remote))
                {
                    bitmap = ElvaRel.Ctrls.Properties.Resources.printer_network_48x48;
                }
                else if (Common.IsSelected(device.Type, DeviceType.DeviceGroup))
                {
                    bitmap = ElvaRel.Ctrls.Properties.Resources.hard_drive_network_48x48;
                }
            }

            return bitmap;
        }

        #endregion

        #region Selection part

        private bool _selected;

        public bool Selected
        {
            get
            {
                return _selected;
            }
            // The setter repaints even when the value is unchanged, so assigning the same value
            // again is harmless.
            set
            {
                _selected = value;
                UpdateSelection();
            }
        }

        private void UpdateSelection()
        {
            // When selected, the item uses the system highlight colour with white text; when not,
            // it uses white with the normal window text colour.
            BackColor = Selected ? SystemColors.Highlight : Color.White;
            ForeColor = Selected ? Color.White : SystemColors.WindowText;
        }

        #endregion

        /// <summary>
        /// The label and the picture cover most of the item, so both forward their clicks with
        /// empty args; this makes a click anywhere raise the item's Click.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            OnClick(EventArgs.Empty);
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            OnClick(EventArgs.Empty);
        }

        #region Component Designer generated code

        private IContainer components;
        private PictureBox pictureBox1;
        private Label label1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// UseMnemonic is off so that an ampersand in a device name shows as written. The
        /// designer's placeholder icon and "label1" text stay until Device is first set.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.pictureBox1 = new PictureBox();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(59, 3);
            this.label1.Name = "label1";
            this.label1.Size = new Size(265, 50);
            this.label1.TabIndex = 1;
            this.label1.Text = "label1";
            this.label1.UseMnemonic = false;
            this.label1.Click += new EventHandler(this.label1_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ElvaRel.Ctrls.Properties.Resources.hard_drive_network_48x48;
            this.pictureBox1.Location = new Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(50, 50);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            // 
            // DeviceSelectionItem
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Name = "DeviceSelectionItem";
            this.Size = new Size(327, 57);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
