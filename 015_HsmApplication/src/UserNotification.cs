using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace ClientTool
{
    /// <summary>
    /// Tells the user that a file failed and asks whether to go on (OK) or stop (Cancel);
    /// IgnoreError asks to go on without this question for further errors of the same kind.
    /// </summary>
    public class UserNotification : Form
    {
        /// <summary>
        /// isFirstFileEntryDirectory chooses whether the question speaks of a folder or of files.
        /// </summary>
        public UserNotification(ResourceManager resourceManager, HctErr errorCode, string fileName, bool isFirstFileEntryDirectory)
        {
            labelError = new Label();
            labelFileName = new Label();
            labelQuestion = new Label();
            checkBoxIgnore = new CheckBox();
            buttonContinue = new Button();
            buttonCancel = new Button();

            labelError.SetBounds(12, 12, 416, 32);
            labelError.Name = "labelError";
            labelError.Text = getErrorString(resourceManager, errorCode);
            labelFileName.SetBounds(12, 48, 416, 32);
            labelFileName.Name = "labelFileName";
            labelFileName.Text = fileName;
            labelQuestion.SetBounds(12, 84, 416, 20);
            labelQuestion.Name = "labelQuestion";
            labelQuestion.Text = resourceManager.GetString(isFirstFileEntryDirectory ? "Msg_ContinueFolder" : "Msg_ContinueFiles");
            checkBoxIgnore.SetBounds(12, 108, 416, 20);
            checkBoxIgnore.Name = "checkBoxIgnore";
            checkBoxIgnore.Text = resourceManager.GetString("Msg_IgnoreError");
            buttonContinue.SetBounds(272, 140, 75, 25);
            buttonContinue.Name = "buttonContinue";
            buttonContinue.Text = resourceManager.GetString("ButtonText_Continue");
            // These DialogResult values close the dialog when it is shown modally, giving OK to go
            // on and Cancel to stop.
            buttonContinue.DialogResult = DialogResult.OK;
            buttonCancel.SetBounds(353, 140, 75, 25);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = resourceManager.GetString("ButtonText_Cancel");
            buttonCancel.DialogResult = DialogResult.Cancel;

            Controls.AddRange(new Control[] { labelError, labelFileName, labelQuestion, checkBoxIgnore, buttonContinue, buttonCancel });
            // Enter continues; Esc cancels.
            AcceptButton = buttonContinue;
            CancelButton = buttonCancel;
            ClientSize = new Size(440, 177);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            // CenterParent only takes effect when the dialog is shown with an owner.
            StartPosition = FormStartPosition.CenterParent;
            Name = "UserNotification";
            Text = resourceManager.GetString("App_Title");
        }

        public bool IgnoreError
        {
            get { return checkBoxIgnore.Checked; }
        }

        /// <summary>
        /// The text of an error code: the string "Err_" + its name, e.g. Err_HCTE_FD_NOT_FOUND, or
        /// Err_Unknown with the number.
        /// </summary>
        public static string getErrorString(ResourceManager resourceManager, HctErr errorCode)
        {
            // The enum's name forms the key, e.g. Err_HCTE_FD_DIRTY. ResourceManager.GetString
            // returns null for a missing key, and a value with no member name turns into its
            // number.
            string text = resourceManager.GetString("Err_" + errorCode);
            // The error number fills Err_Unknown's {0}.
            return text ?? string.Format(resourceManager.GetString("Err_Unknown"), (int)errorCode);
        }

        private Label labelError;
        private Label labelFileName;
        private Label labelQuestion;
        private CheckBox checkBoxIgnore;
        private Button buttonContinue;
        private Button buttonCancel;
    }
}
