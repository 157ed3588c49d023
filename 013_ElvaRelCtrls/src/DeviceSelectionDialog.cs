/*
 * Shows a DeviceSelectionControl above a bottom strip with OK and Cancel buttons. Because each
 * button has a DialogResult, a click on either one ends a modal ShowDialog with that result;
 * AcceptButton and CancelButton map Enter and Escape to them. SetDeviceList and SelectedDevice
 * pass straight through to the control. SelectedDevice reads the control's current pick whatever
 * the result, so the caller has to check for OK itself.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ElvaRel.Ctrls
{
    /// <summary>
    /// Modal dialog around a DeviceSelectionControl: the device picked there is SelectedDevice
    /// when the dialog ends with OK.
    /// </summary>
    internal class DeviceSelectionDialog : Form
    {
        private DeviceSelectionControl deviceSelectionControl1;

        public DeviceSelectionDialog()
        {
            deviceSelectionControl1 = new DeviceSelectionControl();
            deviceSelectionControl1.Dock = DockStyle.Fill;
            Button buttonOK = new Button();
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // The x positions of 170 and 255 place both buttons at the right of the 340-pixel
            // strip; the bottom-right anchors keep them there.
            buttonOK.Location = new Point(170, 8);
            Button buttonCancel = new Button();
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Location = new Point(255, 8);
            Panel panelButtons = new Panel();
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Size = new Size(340, 40);
            panelButtons.Controls.Add(buttonOK);
            panelButtons.Controls.Add(buttonCancel);
            Controls.Add(deviceSelectionControl1);
            // The last control added is docked first, so the button strip takes the bottom edge
            // and the selection control fills the space above it.
            Controls.Add(panelButtons);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(340, 300);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        public void SetDeviceList(Device[] deviceList)
        {
            deviceSelectionControl1.SetDeviceList(deviceList);
        }

        public Device SelectedDevice
        {
            get { return deviceSelectionControl1.SelectedDevice; }
        }
    }
}
