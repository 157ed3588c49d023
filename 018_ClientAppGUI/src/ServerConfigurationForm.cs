/*
 * Lays out a fixed dialog with address and principal-name boxes and OK and Cancel buttons whose
 * DialogResult closes it. When a server is passed in, its values fill the boxes. The boxes are
 * internal fields, so calling code in the same assembly can read what was typed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ClientAppGUI
{
    /// <summary>
    /// The add and change dialog of a server: its address ("host" or "host:port" of the REST API)
    /// and its service principal name, filled from the server given (none when adding).
    /// </summary>
    class ServerConfigurationForm : Form
    {
        internal TextBox textBox_ServerURL;
        internal TextBox textBox_ServerPrincipalName;
        private Label label1;
        private Label label2;
        private Button button_OK;
        private Button button_Cancel;

        public ServerConfigurationForm(ServerInfo serverInfo)
        {
            InitializeComponent();
            Icon = Properties.Resources.UserControlledArchiving;
            if (serverInfo != null)
            {
                textBox_ServerURL.Text = serverInfo.ServerAddress;
                textBox_ServerPrincipalName.Text = serverInfo.ServerPrincipalName;
            }
        }

        private void InitializeComponent()
        {
            label1 = new Label { AutoSize = true, Location = new Point(12, 15), Text = "Server address:" };
            textBox_ServerURL = new TextBox { Name = "textBox_ServerURL", Location = new Point(150, 12), Size = new Size(250, 20), TabIndex = 0 };
            label2 = new Label { AutoSize = true, Location = new Point(12, 45), Text = "Server principal name:" };
            textBox_ServerPrincipalName = new TextBox { Name = "textBox_ServerPrincipalName", Location = new Point(150, 42), Size = new Size(250, 20), TabIndex = 1 };
            button_OK = new Button { Name = "button_OK", Location = new Point(244, 78), Size = new Size(75, 23), TabIndex = 2, Text = "OK", DialogResult = DialogResult.OK };
            button_Cancel = new Button { Name = "button_Cancel", Location = new Point(325, 78), Size = new Size(75, 23), TabIndex = 3, Text = "Cancel", DialogResult = DialogResult.Cancel };
            AcceptButton = button_OK;
            CancelButton = button_Cancel;
            ClientSize = new Size(412, 113);
            Controls.AddRange(new Control[] { label1, textBox_ServerURL, label2, textBox_ServerPrincipalName, button_OK, button_Cancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "ServerConfigurationForm";
            Text = "Server Configuration";
        }
    }
}
