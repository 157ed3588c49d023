using System;
using System.Windows.Forms;

namespace MgtGUI
{
    /// <summary>
    /// Installs the monitoring service: asks for the account the service is to run as (both boxes
    /// left empty: none, the service's default account) and runs MgtSvcHost.exe -install. A failed
    /// installation has shown its system message and leaves the form open for another try.
    /// </summary>
    public partial class ServiceAccountForm : Form
    {
        public ServiceAccountForm()
        {
            InitializeComponent();
        }

        public bool InstallationSucceeded { get; private set; }

        private void installButton_Click(object sender, EventArgs e)
        {
            InstallationSucceeded = InstallHelper.ExecuteInstaller("-install", this, userNameTextBox.Text.Trim(), passwordTextBox.Text);
            if (InstallationSucceeded)
            {
                Close();
            }
        }
    }
}
