/*
 * Modal password prompt for a .pfx import: OK and Cancel carry DialogResults that end ShowDialog,
 * Enter and Esc reach them through AcceptButton and CancelButton, and the caller reads
 * textBox_Password afterwards.
 */
using System.Windows.Forms;

namespace CertSelector
{
    /// <summary>Asks for the password of the .pfx file being imported.</summary>
    public class ImportCertificateDialog : Form
    {
        /// <summary>
        /// Internal so that code in the same assembly can read its Text once ShowDialog returns OK;
        /// the box masks input with the system password character.
        /// </summary>
        internal TextBox textBox_Password = new TextBox();
        private Label label_Password = new Label();
        private Button button_OK = new Button();
        private Button button_Cancel = new Button();

        public ImportCertificateDialog()
        {
            label_Password.Text = "Password:";
            label_Password.SetBounds(12, 15, 80, 20);
            textBox_Password.Name = "textBox_Password";
            textBox_Password.UseSystemPasswordChar = true;
            textBox_Password.SetBounds(95, 12, 220, 20);
            button_OK.Text = "OK";
            button_OK.DialogResult = DialogResult.OK;
            button_OK.SetBounds(159, 44, 75, 23);
            button_Cancel.Text = "Cancel";
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.SetBounds(240, 44, 75, 23);
            AcceptButton = button_OK;
            CancelButton = button_Cancel;
            Text = "Import Certificate";
            ClientSize = new System.Drawing.Size(327, 79);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Controls.AddRange(new Control[] { label_Password, textBox_Password, button_OK, button_Cancel });
        }
    }
}
