/*
 * Dialog that lets a user turn the access test on or off and set its relative test share through
 * the management service client's AppSettings. On Load it has the service load the settings file
 * and fills the controls from it. Apply fetches the settings again and overwrites them from the
 * controls, then validates them, saving and closing only if validation passes.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace MgtGUI
{
    public partial class TestPathForm : Form
    {
        /// <summary>
        /// Supplied by the caller; this form neither creates it nor disposes it.
        /// </summary>
        private ServiceReference1.MgtCoreClient _mgtCore;

        public TestPathForm(ServiceReference1.MgtCoreClient mgtCore)
        {
            InitializeComponent();
            _mgtCore = mgtCore;
        }

        private void TestPathForm_Load(object sender, EventArgs e)
        {
            ActiveControl = testPathTextBox;

            _mgtCore.LoadAppSettings(_mgtCore.GetSettingsConfigFilePath());
            var settings = _mgtCore.GetAppSettings();

            testPathTextBox.Text = settings.AccessTestPath;

            // bool.ToString() gives "True", so only that exact text ticks the box; any other value
            // leaves the designer default, unchecked.
            if (settings.AccessMonitoringEnabled == true.ToString())
            {
                accessMonitoringChecked.Checked = true;
            }
        }

        private void applyTestPathSettings_Click(object sender, EventArgs e)
        {
            var settings = _mgtCore.GetAppSettings();
            settings.AccessMonitoringEnabled = accessMonitoringChecked.Checked.ToString();
            
            // Empty text leaves AccessTestPath as loaded; "Share\Test" becomes "\Share\Test".
            if (testPathTextBox.Text.StartsWith(@"\") || testPathTextBox.Text.Contains(":"))
                settings.AccessTestPath = testPathTextBox.Text;
            else
                if (!String.IsNullOrEmpty(testPathTextBox.Text))
                    settings.AccessTestPath = @"\" + testPathTextBox.Text;

            // The error boxes offer only OK, so any error leaves result different from Yes:
            // nothing is saved and the dialog stays open, for example with "C:\x" or "\\srv\s".
            DialogResult result = DialogResult.Yes;

            if (accessMonitoringChecked.Checked == true
                && String.IsNullOrEmpty(testPathTextBox.Text) == true)
                result = MessageBox.Show("Please enter a relative path for the test stub to be generated.",
                    "Storage Status Monitor",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            else if ((testPathTextBox.Text.Contains(":") == true 
                    || testPathTextBox.Text.StartsWith(@"\\") == true))
            {
                result = MessageBox.Show("Please enter a relative path for the test file to be generated." + Environment.NewLine + "Path can't be a drive letter or a network share.",
                    "Storage Status Monitor",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            if (result == DialogResult.Yes)
            {
                _mgtCore.SaveAppSettings(_mgtCore.GetSettingsConfigFilePath(), settings, true);
                this.Close();
            }
        }
    }
}
