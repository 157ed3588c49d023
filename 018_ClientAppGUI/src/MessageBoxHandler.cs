/*
 * Shows a CustomMessageBox built from these arguments, with the heading placed first, and returns
 * the DialogResult its Show returns.
 */
using System.Windows.Forms;

namespace ClientAppGUI
{
    class MessageBoxHandler
    {
        public static DialogResult Create(IWin32Window owner, string messageDetail, MessageBoxButtons buttons, MessageBoxIcon icon, string messageHeading = "", string additionalMsg = "")
        {
            return new CustomMessageBox(messageHeading, messageDetail, buttons, icon, additionalMsg, owner).Show();
        }
    }
}
