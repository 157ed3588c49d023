using System.Windows.Forms;

namespace logCompressor
{
    /// <summary>
    /// Modeless progress window. Form1 keeps the UI thread busy while it is shown, so each update
    /// repaints the window itself.
    /// </summary>
    public class ProgressBarForm : Form
    {
        private ProgressBar progressBar1 = new ProgressBar();

        public ProgressBarForm()
        {
            progressBar1.Name = "progressBar1";
            progressBar1.SetBounds(12, 12, 300, 23);
            ClientSize = new System.Drawing.Size(324, 47);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            ShowInTaskbar = false;
            Controls.Add(progressBar1);
        }

        public void updateProgressBar(int value)
        {
            progressBar1.Value = value;
            Refresh();
        }
    }
}
