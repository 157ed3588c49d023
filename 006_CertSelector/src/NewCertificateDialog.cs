/*
 * Modal prompt built in code: the caller passes a default subject name, shows the dialog and, on
 * OK, reads textBox_SubjectName and comboBox_ExpiryDuration, which are internal for that reason.
 * The subject text is handed back as typed, with no check here.
 */
using System.Windows.Forms;

namespace CertSelector
{
    /// <summary>Asks for the subject name of a new self-signed certificate and its validity in years.</summary>
    public class NewCertificateDialog : Form
    {
        internal TextBox textBox_SubjectName = new TextBox();
        internal ComboBox comboBox_ExpiryDuration = new ComboBox();
        private Label label_SubjectName = new Label();
        private Label label_ExpiryDuration = new Label();
        private Button button_OK = new Button();
        private Button button_Cancel = new Button();

        public NewCertificateDialog(string subjectName)
        {
            label_SubjectName.Text = "Subject name:";
            label_SubjectName.SetBounds(12, 15, 110, 20);
            textBox_SubjectName.Name = "textBox_SubjectName";
            textBox_SubjectName.Text = subjectName;
            textBox_SubjectName.SetBounds(125, 12, 220, 20);
            label_ExpiryDuration.Text = "Valid for (years):";
            label_ExpiryDuration.SetBounds(12, 44, 110, 20);
            comboBox_ExpiryDuration.Name = "comboBox_ExpiryDuration";
            // DropDownList forbids typed text, so SelectedItem is always one of the five listed
            // strings.
            comboBox_ExpiryDuration.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_ExpiryDuration.Items.AddRange(new object[] { "1", "2", "3", "5", "10" });
            // Index 0 preselects "1", so SelectedItem is not null when OK is pressed and
            // Convert.ToInt32 gets a number.
            comboBox_ExpiryDuration.SelectedIndex = 0;
            comboBox_ExpiryDuration.SetBounds(125, 41, 60, 21);
            button_OK.Text = "OK";
            // A DialogResult on the button closes the modal dialog and becomes ShowDialog's return
            // value, with no Click handler needed.
            button_OK.DialogResult = DialogResult.OK;
            button_OK.SetBounds(189, 74, 75, 23);
            button_Cancel.Text = "Cancel";
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.SetBounds(270, 74, 75, 23);
            AcceptButton = button_OK;
            CancelButton = button_Cancel;
            Text = "Create Self-Signed Certificate";
            ClientSize = new System.Drawing.Size(357, 109);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Controls.AddRange(new Control[] { label_SubjectName, textBox_SubjectName, label_ExpiryDuration, comboBox_ExpiryDuration, button_OK, button_Cancel });
        }
    }
}
