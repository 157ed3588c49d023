using System.Windows.Forms;

namespace MgtGUI
{
    /// <summary>
    /// The About box: the text its caller sets, and OK.
    /// </summary>
    public partial class AboutBoxForm : Form
    {
        public AboutBoxForm()
        {
            InitializeComponent();
        }

        public string AboutText
        {
            get { return aboutTextLabel.Text; }
            set { aboutTextLabel.Text = value; }
        }
    }
}
