/*
 * Builds its controls in code and offers two ways out. Create and Bind asks NewCertificateDialog
 * for a subject name and a number of years, creates the certificate in the LocalMachine Personal
 * store through CertConfiguration, binds it to the first IIS site and closes; any failure keeps
 * the form open. Advanced hides this form, runs AdvanceBindingDialog modally and closes once it
 * returns.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace CertSelector
{
    /// <summary>
    /// The installation's quick path, shown while the web site has no HTTPS binding yet: create a
    /// self-signed certificate and bind it, or choose one in the advanced dialog.
    /// </summary>
    public class DashboardDialog : Form
    {
        /// <summary>
        /// CertConfiguration keeps no fields of its own, so one instance serves both handlers.
        /// </summary>
        private CertConfiguration certificateConfiguration = new CertConfiguration();
        private Label label_Information = new Label();
        private Button button_CreateAndBind = new Button();
        private Button button_Advanced = new Button();
        private Button button_Cancel = new Button();

        public DashboardDialog()
        {
            label_Information.Text = "The web site is not yet configured for HTTPS. Create a self-signed certificate and bind it, or choose a certificate in the advanced configuration.";
            label_Information.SetBounds(12, 12, 400, 45);
            button_CreateAndBind.Name = "button_CreateAndBind";
            button_CreateAndBind.Text = "Create and Bind";
            button_CreateAndBind.SetBounds(12, 66, 130, 27);
            button_CreateAndBind.Click += button_CreateAndBind_Click;
            button_Advanced.Name = "button_Advanced";
            button_Advanced.Text = "Advanced...";
            button_Advanced.SetBounds(148, 66, 130, 27);
            button_Advanced.Click += button_Advanced_Click;
            button_Cancel.Text = "Cancel";
            button_Cancel.DialogResult = DialogResult.Cancel;
            // The dialog is the program's main window, not a modal one, which DialogResult alone closes.
            button_Cancel.Click += (sender, e) => Close();
            button_Cancel.SetBounds(332, 66, 80, 27);
            CancelButton = button_Cancel;
            Text = "Vaultline Suite - HTTPS Configuration";
            ClientSize = new System.Drawing.Size(424, 105);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            Controls.AddRange(new Control[] { label_Information, button_CreateAndBind, button_Advanced, button_Cancel });
        }

        private void button_CreateAndBind_Click(object sender, EventArgs e)
        {
            try
            {
                // The subject name box starts with this machine's name, which the user may edit.
                NewCertificateDialog dialog = new NewCertificateDialog(certificateConfiguration.GetComputerName());
                dialog.StartPosition = FormStartPosition.CenterParent;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                string subjectName = dialog.textBox_SubjectName.Text;
                // SelectedItem is one of the list strings, e.g. "5", so Convert.ToInt32 yields 5
                // and the certificate's NotAfter lands five years from now.
                X509Certificate2 certificate = certificateConfiguration.GenerateCertificateUsingPowerShell(subjectName, Convert.ToInt32(dialog.comboBox_ExpiryDuration.SelectedItem));
                // GenerateCertificateUsingPowerShell returns null both when PowerShell throws and
                // when no certificate comes back; the form stays open for another try.
                if (certificate == null)
                {
                    MessageBox.Show("The certificate '" + subjectName + "' has not been successfully created.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // This store has to be the one the certificate was created in, LocalMachine My,
                // because its Name is written as the binding's store name next to the certificate
                // hash.
                certificateConfiguration.BindGeneratedCertificate(certificate, new X509Store(StoreName.My, StoreLocation.LocalMachine));
                MessageBox.Show("The certificate '" + subjectName + "' has been created and bound to the web site.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
            catch (Exception exception)
            {
                // Reached by failures while binding, such as committing the IIS configuration;
                // nothing is closed, so the user can retry.
                MessageBox.Show("Failed to bind the certificate:\n" + exception.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void button_Advanced_Click(object sender, EventArgs e)
        {
            // Hiding first leaves only the advanced dialog visible; Close runs whatever that
            // dialog returns, so the dashboard is not shown again.
            Hide();
            new AdvanceBindingDialog().ShowDialog();
            Close();
        }
    }
}
