/*
 * Lets the user view and change the configuration files path held by the service behind the
 * MgtCoreClient passed to the constructor. On load, the current path is fetched into the text box,
 * and Browse replaces it with a folder chosen in the dialog. Apply sends the text box contents
 * together with the overwrite check box state, then closes the form. Each handler reports
 * failures, service faults included, in an error message box, and the form stays open.
 */
namespace MgtGUI
{
    using MgtGUI.ServiceReference1;
    using System;
    using System.ServiceModel;
    using System.Windows.Forms;

    public partial class PathConfigurationForm : Form
    {
        private MgtCoreClient _mgtCore;
        /// <summary>
        /// Apply reloads this from the text box, so a path typed by hand is what gets sent.
        /// </summary>
        private string _selectedPath = string.Empty;

        public PathConfigurationForm(MgtCoreClient mgtCore)
        {
            InitializeComponent();
            _mgtCore = mgtCore;
        }

        private void PathConfigurationForm_Load(object sender, EventArgs e)
        {
            // FaultException must be caught before Exception because it derives from it; both
            // branches show the same message.
            try
            {
                _selectedPath = _mgtCore.GetConfigFilesPath();
                configFilesPathTextBox.Text = _selectedPath;
            }
            catch (FaultException exception)
            {
                MessageBox.Show(exception.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                folderBrowserDialog1.ShowDialog();
                _selectedPath = folderBrowserDialog1.SelectedPath;
                configFilesPathTextBox.Text = _selectedPath;
            }
            catch (FaultException exception)
            {
                MessageBox.Show(exception.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            try
            {
                _selectedPath = configFilesPathTextBox.Text;
                // A fault from this call skips the update and the Close, so the form stays open.
                _mgtCore.GetAppSettings();

                // An empty path is not sent, but the form still closes.
                if(!string.IsNullOrEmpty(_selectedPath))
                    _mgtCore.SetConfigFilesPath(_selectedPath, pathConfigCheckBox.Checked);

                Close();
            }
            catch (FaultException exception)
            {
                MessageBox.Show(exception.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Contoso Status Monitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    }
}
