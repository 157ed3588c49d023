/*
 * Builds a fixed-size dialog in code: an icon at the top left, with the bold heading, the detail
 * text and the additional line beside it, and a strip of buttons along the bottom. The constructor
 * turns the requested button set into dialog results, makes one button per result and picks the
 * Enter and Escape buttons. Show then runs the dialog modally against the owner stored at
 * construction.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ClientAppGUI
{
    /// <summary>
    /// The program's message box: a heading above the message, an additional line below it, the
    /// icon and the buttons asked for. Show() shows it modally and returns the button pressed.
    /// </summary>
    class CustomMessageBox : Form
    {
        private const string MessageBoxTitle = "User Controlled Archiving";
        private readonly IWin32Window m_owner;

        private Label label_Heading;
        private Label label_Detail;
        private Label label_Additional;
        private PictureBox pictureBox_Icon;
        private FlowLayoutPanel panel_Buttons;

        public CustomMessageBox(string messageHeading, string messageDetail, MessageBoxButtons buttons, MessageBoxIcon icon, string additionalMsg, IWin32Window owner)
        {
            m_owner = owner;
            Text = MessageBoxTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            // With no owner the dialog stands alone, so it gets a taskbar entry and centres on the
            // screen; with an owner it centres on that parent.
            ShowInTaskbar = owner == null;
            StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
            ClientSize = new Size(420, 150);

            pictureBox_Icon = new PictureBox { Location = new Point(12, 12), Size = new Size(32, 32), Image = IconOf(icon) };
            label_Heading = new Label { Name = "label_Heading", Location = new Point(56, 12), Size = new Size(352, 18), Text = messageHeading, Font = new Font(Font, FontStyle.Bold) };
            label_Detail = new Label { Name = "label_Detail", Location = new Point(56, 34), Size = new Size(352, 48), Text = messageDetail };
            label_Additional = new Label { Name = "label_Additional", Location = new Point(56, 84), Size = new Size(352, 18), Text = additionalMsg };
            // Docked to the bottom, the strip takes the lowest 38 of the 150 client pixels, just
            // below the additional line, which ends at 102.
            panel_Buttons = new FlowLayoutPanel { Name = "panel_Buttons", Dock = DockStyle.Bottom, Height = 38, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
            Controls.AddRange(new Control[] { pictureBox_Icon, label_Heading, label_Detail, label_Additional, panel_Buttons });

            DialogResult[] results = ResultsOf(buttons);
            // Right to left: the last result's button comes first.
            for (int i = results.Length - 1; i >= 0; i--)
            {
                Button button = new Button { Name = "button_" + results[i], Text = results[i].ToString(), DialogResult = results[i] };
                panel_Buttons.Controls.Add(button);
                // The first result takes Enter, so for YesNoCancel that is Yes.
                if (i == 0)
                {
                    AcceptButton = button;
                }
                // The loop runs downward, so for YesNoCancel, Cancel is set first and then No
                // replaces it, and Escape answers No. A lone OK button takes both keys, and
                // AbortRetryIgnore matches none, so it has no Escape button.
                if (results[i] == DialogResult.Cancel || results[i] == DialogResult.No || results.Length == 1)
                {
                    CancelButton = button;
                }
            }
        }

        /// <summary>
        /// Hides Form.Show through the new modifier, so a call only reaches this version through a
        /// CustomMessageBox reference; through a Form reference, Show stays modeless.
        /// </summary>
        public new DialogResult Show()
        {
            return ShowDialog(m_owner);
        }

        /// <summary>
        /// Any button set not listed, OK included, yields a single OK result.
        /// </summary>
        private static DialogResult[] ResultsOf(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
                default: return new[] { DialogResult.OK };
            }
        }

        /// <summary>
        /// Hand and Stop share Error's value, so they get its icon; None gives no image and leaves
        /// the picture box blank.
        /// </summary>
        private static Image IconOf(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return SystemIcons.Error.ToBitmap();
                case MessageBoxIcon.Question: return SystemIcons.Question.ToBitmap();
                case MessageBoxIcon.Warning: return SystemIcons.Warning.ToBitmap();
                case MessageBoxIcon.Information: return SystemIcons.Information.ToBitmap();
                default: return null;
            }
        }
    }
}
