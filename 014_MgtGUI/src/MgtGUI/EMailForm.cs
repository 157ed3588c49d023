using System;
using System.Windows.Forms;

namespace MgtGUI
{
    /// <summary>
    /// The service's e-mail notification settings: the SMTP server, the sender, the recipients
    /// (separated by ';') and whether new failures are mailed. The caller owns the client.
    /// </summary>
    public partial class EMailForm : Form
    {
        private ServiceReference1.MgtCoreClient _mgtCore;

        public EMailForm(ServiceReference1.MgtCoreClient mgtCore)
        {
            InitializeComponent();
            _mgtCore = mgtCore;
        }

        private void EMailForm_Load(object sender, EventArgs e)
        {
            _mgtCore.LoadAppSettings(_mgtCore.GetSettingsConfigFilePath());
            var settings = _mgtCore.GetAppSettings();

            smtpServerTextBox.Text = settings.SmtpServer;
            senderEMailTextBox.Text = settings.SenderEMail;
            recipientEMailTextBox.Text = settings.RecipientEMail;
            // The flag is stored as text, and only the exact string written by bool.ToString,
            // "True", checks the box.
            eMailNotificationCheckBox.Checked = settings.EMailNotificationEnabled == true.ToString();
        }

        private void applyEMailSettings_Click(object sender, EventArgs e)
        {
            // Starts from the current settings, so fields this form does not edit are saved back
            // unchanged.
            var settings = _mgtCore.GetAppSettings();
            settings.SmtpServer = smtpServerTextBox.Text.Trim();
            settings.SenderEMail = senderEMailTextBox.Text.Trim();
            // Trimmed only at the ends; the ';'-separated list is passed on as typed.
            settings.RecipientEMail = recipientEMailTextBox.Text.Trim();
            settings.EMailNotificationEnabled = eMailNotificationCheckBox.Checked.ToString();

            _mgtCore.SaveAppSettings(_mgtCore.GetSettingsConfigFilePath(), settings, true);
            Close();
        }
    }
}
