/*
 * Lists certificates from the local machine's My and WebHosting stores whose subject name contains
 * the filter text and that pass a key-usage check, and lets the user view one, import a .pfx file,
 * create a self-signed certificate or bind the selected one through CertConfiguration. Every
 * reload goes through UpdateAssociatedCertificates, which fills the grid through
 * fillCertificateTableView. View and Bind then read the selected row's hidden cells by fixed
 * index, reopen that store and find the certificate by serial number. CheckCurrentSiteBindingsInfo
 * reads the first IIS site's bindings and sets the status label, the Bind button text and the
 * handler of the View Current Certificate button; it runs after each action and on every row
 * selection. The static m_computerName holds the filter text shared by the load, text-change and
 * validation code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Web.Administration;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using ConfigurationStatus = CertSelector.CertConfiguration.BindingStatus;

namespace CertSelector
{
    public partial class AdvanceBindingDialog : Form
    {
        #region Data Members
        /// <summary>
        /// Static, so it is shared by every instance of the dialog. The constructor seeds it with
        /// the computer name, TextChanged overwrites it with the typed text, and
        /// bIsCertificateValid matches subjects against it.
        /// </summary>
        static private string m_computerName = string.Empty;
        /// <summary>
        /// Store names searched under LocalMachine, both when listing certificates and when
        /// locating the certificate of the current HTTPS binding, so a name added here affects
        /// both.
        /// </summary>
        static private string[] m_certificateStoreArray = new string[] { "My", "WebHosting" };
        CertConfiguration certificateConfiguration;
        #endregion
        #region Public Methods
        /// <summary>
        /// Builds the controls, then creates the CertConfiguration helper that every handler below
        /// relies on.
        /// </summary>
        public AdvanceBindingDialog()
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;
            certificateConfiguration = new CertConfiguration();
            // Seeds the filter before Load runs, so the first list already matches the computer
            // name.
            m_computerName = certificateConfiguration.GetComputerName();
        }
        #endregion
        #region Protected Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Shows the computer name as the filter, loads the grid and reads the current binding
        /// state.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                // The handler is detached while Text is set, so the assignment does not reload the
                // grid a second time before the explicit call below.
                textBox_ComputerName.TextChanged -= textBox_ComputerName_TextChanged;
                textBox_ComputerName.Text = certificateConfiguration.GetComputerName();
                UpdateAssociatedCertificates();
                CheckCurrentSiteBindingsInfo();
                textBox_ComputerName.TextChanged += textBox_ComputerName_TextChanged;
            }
            catch (System.IO.FileNotFoundException fileNotFound)
            {
                // A missing file is treated as fatal, and the dialog closes once the message is
                // acknowledged; any other exception only shows its message and leaves the dialog
                // open.
                DialogResult messageBoxResult = MessageBox.Show("Failed to start HTTPS Configuration:\n\n" + fileNotFound.Message, "Vaultline Suite", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (messageBoxResult == DialogResult.OK)
                {
                    this.Close();
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Rebuilds the grid from scratch: every certificate in the listed LocalMachine stores that
        /// passes bIsCertificateValid becomes one CertificateInformation row.
        /// </summary>
        private void UpdateAssociatedCertificates()
        {
            List<CertificateInformation> certificateInformationList = new List<CertificateInformation>();
            // Iterates all store locations but acts only on LocalMachine, so CurrentUser stores
            // are never listed.
            foreach (StoreLocation currentStoreLocation in Enum.GetValues(typeof(StoreLocation)))
            {
                if (currentStoreLocation == StoreLocation.LocalMachine)
                {
                    foreach (string certificateStoreValue in m_certificateStoreArray)
                    {
                        X509Store storeObject = new X509Store(certificateStoreValue, currentStoreLocation);
                        // Read-only access is enough here, because the stores are only enumerated.
                        storeObject.Open(OpenFlags.ReadOnly);
                        X509Certificate2Enumerator certificateEnumerator = storeObject.Certificates.GetEnumerator();
                        while (certificateEnumerator.MoveNext())
                        {
                            X509Certificate2 currentCertificate = certificateEnumerator.Current;
                            if (bIsCertificateValid(currentCertificate))
                            {
                                CertificateInformation certificateInformation = new CertificateInformation();
                                // Issuer and subject are reduced to a display string by the helper
                                // before they are shown.
                                certificateInformation.IssuerName = certificateConfiguration.GenerateStringFromCommonName(currentCertificate.Issuer);
                                certificateInformation.IssuedToName = certificateConfiguration.GenerateStringFromCommonName(currentCertificate.Subject);
                                certificateInformation.FriendlyName = currentCertificate.FriendlyName;
                                certificateInformation.CertificateStore = storeObject.Name;
                                certificateInformation.ExpirationDate = currentCertificate.NotAfter;
                                certificateInformation.SerialNumber = currentCertificate.SerialNumber;
                                certificateInformation.Thumbprint = currentCertificate.Thumbprint;
                                // Only certificates that passed the check reach this point, so the
                                // hidden Valid column is always true.
                                certificateInformation.IsValid = true;
                                certificateInformation.StoreLocation = currentStoreLocation;
                                certificateInformationList.Add(certificateInformation);
                            }
                        }
                        // Closed after each store, so each pass over the store names holds at most
                        // one store open.
                        storeObject.Close();
                    }
                }
            }
            fillCertificateTableView(certificateInformationList);
        }
        /// <summary>
        /// Accepts a certificate when its subject string contains the filter, case-insensitively,
        /// and its extensions allow the usage. Example: filter "web01" and subject "WEB01-SRV" with
        /// an enhanced key usage extension listing other purposes only gives false; the same
        /// subject with only a basic constraints extension gives true.
        /// </summary>
        private bool bIsCertificateValid(X509Certificate2 certificate)
        {
            bool isValid = false;
            // Substring match on lower-cased strings, so "web01" also accepts "old-web01-test".
            if (certificateConfiguration.GenerateStringFromCommonName(certificate.Subject).ToLower().Contains(m_computerName.ToLower()))
            {
                // A certificate with no extensions at all is accepted outright.
                if (certificate.Extensions.Count == 0)
                {
                    isValid = true;
                }
                else
                {
                    X509ExtensionEnumerator extensionEnumerator = certificate.Extensions.GetEnumerator();
                    while (extensionEnumerator.MoveNext())
                    {
                        // The as-cast yields null for every extension that is not an enhanced key
                        // usage one.
                        X509EnhancedKeyUsageExtension extension = extensionEnumerator.Current as X509EnhancedKeyUsageExtension;
                        if (extension != null)
                        {
                            System.Security.Cryptography.OidEnumerator oidEnumrator = extension.EnhancedKeyUsages.GetEnumerator();
                            while (oidEnumrator.MoveNext())
                            {
                                // Exact ordinal comparison of the OID string; one matching entry
                                // is enough to accept.
                                if (string.Equals(oidEnumrator.Current.Value, "1.3.6.1.5.5.7.3.1"))
                                {
                                    isValid = true;
                                    break;
                                }
                            }
                        }
                        else if (!certificate.Extensions.OfType<X509EnhancedKeyUsageExtension>().Any())
                        {
                            // Reached only at a non-EKU extension when the certificate carries no
                            // EKU extension at all, so such certificates are accepted at their
                            // first extension.
                            isValid = true;
                            break;
                        }
                        // Stops scanning the remaining extensions once a match has been found.
                        if (isValid)
                        {
                            break;
                        }
                    }
                }
            }
            return isValid;
        }
        /// <summary>
        /// Rebinds the grid to the given list with a fixed set of nine columns, then disables Bind
        /// and View until a row is selected again.
        /// </summary>
        private void fillCertificateTableView(List<CertificateInformation> certificateList)
        {
            dataGridView_CertificateList.CancelEdit();
            // Columns and the old data source are cleared first, so repeated calls do not stack
            // columns from earlier loads.
            dataGridView_CertificateList.Columns.Clear();
            dataGridView_CertificateList.DataSource = null;
            dataGridView_CertificateList.Update();
            dataGridView_CertificateList.Refresh();
            // Turned off so only the columns added below exist; View and Bind depend on their
            // positions.
            dataGridView_CertificateList.AutoGenerateColumns = false;
            DataGridViewTextBoxColumn issuedToColumn = new DataGridViewTextBoxColumn();
            issuedToColumn.Name = "Issued To";
            issuedToColumn.DataPropertyName = "IssuedToName";
            issuedToColumn.HeaderText = "Issued To";
            DataGridViewTextBoxColumn expirationDateColumn = new DataGridViewTextBoxColumn();
            expirationDateColumn.Name = "Expiration Date";
            expirationDateColumn.DataPropertyName = "ExpirationDate";
            expirationDateColumn.HeaderText = "Expiration Date";
            DataGridViewTextBoxColumn friendlyNameColumn = new DataGridViewTextBoxColumn();
            friendlyNameColumn.Name = "Friendly Name";
            friendlyNameColumn.DataPropertyName = "FriendlyName";
            friendlyNameColumn.HeaderText = "Friendly Name";
            DataGridViewTextBoxColumn certificateStoreColumn = new DataGridViewTextBoxColumn();
            certificateStoreColumn.Name = "Certificate Store";
            certificateStoreColumn.DataPropertyName = "CertificateStore";
            certificateStoreColumn.HeaderText = "Certificate Store";
            DataGridViewTextBoxColumn issuedByColumn = new DataGridViewTextBoxColumn();
            issuedByColumn.Name = "Issued By";
            issuedByColumn.DataPropertyName = "IssuerName";
            issuedByColumn.HeaderText = "Issued By";
            DataGridViewTextBoxColumn serialNumberColumn = new DataGridViewTextBoxColumn();
            serialNumberColumn.Name = "Serial Number";
            serialNumberColumn.DataPropertyName = "SerialNumber";
            // Serial number, thumbprint, validity and store location are bound but hidden; they
            // carry the data the handlers need to reopen the certificate.
            serialNumberColumn.Visible = false;
            DataGridViewTextBoxColumn thumbprintColumn = new DataGridViewTextBoxColumn();
            thumbprintColumn.Name = "Thumbprint";
            thumbprintColumn.DataPropertyName = "Thumbprint";
            thumbprintColumn.Visible = false;
            DataGridViewTextBoxColumn isValidColumn = new DataGridViewTextBoxColumn();
            isValidColumn.Name = "Valid";
            isValidColumn.DataPropertyName = "IsValid";
            isValidColumn.Visible = false;
            DataGridViewTextBoxColumn storeLocationColumn = new DataGridViewTextBoxColumn();
            storeLocationColumn.Name = "Store Location";
            storeLocationColumn.DataPropertyName = "StoreLocation";
            storeLocationColumn.Visible = false;
            // The order of these adds fixes the cell indexes read elsewhere: 3 is the store name,
            // 5 is the serial number and 8 is the store location.
            dataGridView_CertificateList.Columns.Add(issuedToColumn);
            dataGridView_CertificateList.Columns.Add(expirationDateColumn);
            dataGridView_CertificateList.Columns.Add(friendlyNameColumn);
            dataGridView_CertificateList.Columns.Add(certificateStoreColumn);
            dataGridView_CertificateList.Columns.Add(issuedByColumn);
            dataGridView_CertificateList.Columns.Add(serialNumberColumn);
            dataGridView_CertificateList.Columns.Add(thumbprintColumn);
            dataGridView_CertificateList.Columns.Add(isValidColumn);
            dataGridView_CertificateList.Columns.Add(storeLocationColumn);
            dataGridView_CertificateList.DataSource = certificateList;
            dataGridView_CertificateList.RowHeadersVisible = false;
            dataGridView_CertificateList.BackgroundColor = System.Drawing.Color.White;
            dataGridView_CertificateList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView_CertificateList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView_CertificateList.MultiSelect = false;
            dataGridView_CertificateList.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            dataGridView_CertificateList.AllowUserToResizeRows = false;
            // If binding the data selected a row, RowStateChanged has already enabled these
            // buttons; they are turned off here, and callers run updateButtonState afterwards to
            // enable them again when a row is selected.
            button_Bind.Enabled = false;
            button_View.Enabled = false;
        }
        /// <summary>
        /// Returns true only when the helper reports binding as supported. It also updates the
        /// label, the Bind button text and the View Current Certificate button to match the first
        /// site's bindings.
        /// </summary>
        private bool CheckCurrentSiteBindingsInfo()
        {
            bool isBindingInfoValid = false;
            try
            {
                ServerManager serverManager = new ServerManager();
                SiteCollection siteCollection = serverManager.Sites;
                // Any result other than Supported goes to the else branch below, which disables
                // viewing and shows the IIS Manager hint.
                ConfigurationStatus bindingInfo = certificateConfiguration.IsBindingSupported(false);
                if (bindingInfo == ConfigurationStatus.Supported)
                {
                    isBindingInfoValid = true;
                    // Only the first site in the collection is inspected; any exception raised
                    // here is caught below and the method returns true, since the flag is already
                    // set.
                    Site site = siteCollection[0];
                    // Protocol names are compared in lower case, and the first HTTPS binding found
                    // is the one reported.
                    Microsoft.Web.Administration.Binding httpsBindingInfo = site.Bindings.FirstOrDefault(m => m.Protocol.ToLower() == "https");
                    if (httpsBindingInfo != null)
                    {
                        button_Bind.Text = "Change Certificate";
                        // This method runs on load, on refresh, after every action and on every
                        // row selection, and each run attaches a new lambda below, so the button
                        // is passed to RemoveClickEvent before that.
                        certificateConfiguration.RemoveClickEvent(button_ViewCertificate);
                        button_ViewCertificate.Enabled = true;
                        // The lambda captures this binding, so the viewer later searches for the
                        // hash and store name read during this call.
                        button_ViewCertificate.Click += (sender, EventArgs) =>
                        {
                            button_ViewCertificate_Click(sender, EventArgs, httpsBindingInfo.CertificateHash, httpsBindingInfo.CertificateStoreName);
                        };
                        label_BindingInfo.Text = "'" + site.Name + "' is already configured for HTTPS.";
                    }
                    else
                    {
                        Microsoft.Web.Administration.Binding httpBindingInfo = site.Bindings.FirstOrDefault(m => m.Protocol.ToLower() == "http");
                        button_Bind.Text = "Enable HTTPS";
                        button_ViewCertificate.Enabled = false;
                        label_BindingInfo.Text = "'" + site.Name + "' is not yet configured for HTTPS.";
                    }
                }
                else
                {
                    button_ViewCertificate.Enabled = false;
                    label_BindingInfo.Text = "Binding operation is not supported. Use IIS Manager to change binding.";
                }
            }
            catch (Exception exception)
            {
                // On failure the message is shown and false is returned, so callers leave Bind
                // disabled.
                MessageBox.Show("Failed to fetch current binding information:\n" + exception.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return isBindingInfoValid;
        }
        /// <summary>
        /// Opens the certificate of the selected row in the viewer, or shows an information message
        /// when no row is selected or no match is found.
        /// </summary>
        private void button_View_Click(object sender, EventArgs e)
        {
            try
            {
                bool viewedCertificate = false;
                if (dataGridView_CertificateList.Rows.Count > 0 && dataGridView_CertificateList.SelectedRows.Count > 0)
                {
                    // With full-row selection and MultiSelect off, the first selected cell's row
                    // is the one selected row.
                    int rowIndex = dataGridView_CertificateList.SelectedCells[0].RowIndex;
                    DataGridViewRow selectedRow = dataGridView_CertificateList.Rows[rowIndex];
                    // Cells 5, 3 and 8 are the hidden serial number, store name and store location
                    // columns, in the order fillCertificateTableView adds them.
                    string certificateSerialNumber = Convert.ToString(selectedRow.Cells[5].Value);
                    string certificateStoreName = Convert.ToString(selectedRow.Cells[3].Value);
                    StoreLocation storeLocation = (StoreLocation)selectedRow.Cells[8].Value;
                    X509Store storeObject = new X509Store(certificateStoreName, storeLocation);
                    storeObject.Open(OpenFlags.ReadOnly);
                    X509Certificate2Enumerator certificateEnumerator = storeObject.Certificates.GetEnumerator();
                    while (certificateEnumerator.MoveNext())
                    {
                        X509Certificate2 currentCertificate = certificateEnumerator.Current;
                        // The first certificate in that store whose serial number string matches
                        // exactly is shown.
                        if (certificateSerialNumber.Equals(currentCertificate.SerialNumber))
                        {
                            // The viewer receives the encoded certificate bytes and this form's
                            // handle.
                            certificateConfiguration.ViewCertificate(currentCertificate.RawData, this.Handle);
                            viewedCertificate = true;
                            break;
                        }
                    }
                    storeObject.Close();
                }
                if(!viewedCertificate)
                {
                    MessageBox.Show("No associated certificate found.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show("Failed to open certificate:\n" + exception.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Collects a subject name and an expiry from NewCertificateDialog, asks the helper to
        /// create the certificate, reports the outcome and then filters the list by the new
        /// subject.
        /// </summary>
        private void button_Create_Click(object sender, EventArgs e)
        {
            try
            {
                NewCertificateDialog dialog = new NewCertificateDialog(certificateConfiguration.GetComputerName());
                dialog.StartPosition = FormStartPosition.CenterParent;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;
                    string subjectName = dialog.textBox_SubjectName.Text;
                    // Convert.ToInt32 turns a null selection into 0.
                    int expiryDuration = Convert.ToInt32(dialog.comboBox_ExpiryDuration.SelectedItem);
                    X509Certificate2 newlyCreatedCertificate = certificateConfiguration.GenerateCertificateUsingPowerShell(subjectName, expiryDuration);
                    string messageString = string.Empty;
                    // A null return from the helper is reported as a failed creation instead of
                    // throwing.
                    if (newlyCreatedCertificate != null)
                    {
                        messageString = "The certificate '" + subjectName + "' has been successfully created.";
                    }
                    else
                    {
                        messageString = "The certificate '" + subjectName + "' has not been successfully created.";
                    }
                    this.Cursor = Cursors.Default;
                    if (MessageBox.Show(messageString, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK)
                    {
                        // Setting the filter fires TextChanged, which stores the subject as
                        // m_computerName and reloads the list, so the new certificate is listed.
                        textBox_ComputerName.Text = subjectName;
                        UpdateAssociatedCertificates();
                    }
                }
            }
            catch (Exception exception)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Failed to create certificate:\n" + exception.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs whether creation succeeded, failed or was cancelled, so the binding label
                // and button states are always refreshed.
                this.Cursor = Cursors.Default;
                CheckCurrentSiteBindingsInfo();
                updateButtonState();
            }
        }
        /// <summary>
        /// Looks up the selected row's certificate again in its store and hands the certificate and
        /// the open store to the helper for binding.
        /// </summary>
        private void button_Bind_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (dataGridView_CertificateList.Rows.Count > 0 && dataGridView_CertificateList.SelectedRows.Count > 0)
                {
                    int rowIndex = dataGridView_CertificateList.SelectedCells[0].RowIndex;
                    DataGridViewRow selectedRow = dataGridView_CertificateList.Rows[rowIndex];
                    string certificateSerialNumber = Convert.ToString(selectedRow.Cells[5].Value);
                    string certificateStoreName = Convert.ToString(selectedRow.Cells[3].Value);
                    StoreLocation storeLocation = (StoreLocation)selectedRow.Cells[8].Value;
                    X509Store storeObject = new X509Store(certificateStoreName, storeLocation);
                    // MaxAllowed opens the store with the highest access the current user holds,
                    // since the store object is passed on to the binding helper.
                    storeObject.Open(OpenFlags.MaxAllowed);
                    X509Certificate2Enumerator certificateEnumerator = storeObject.Certificates.GetEnumerator();
                    while (certificateEnumerator.MoveNext())
                    {
                        X509Certificate2 currentCertificate = certificateEnumerator.Current;
                        if (certificateSerialNumber.Equals(currentCertificate.SerialNumber))
                        {
                            // Only the first certificate with a matching serial number is bound.
                            certificateConfiguration.BindGeneratedCertificate(currentCertificate, storeObject);
                            break;
                        }
                    }
                    storeObject.Close();
                    // Reread after binding, so the label and the Bind button text reflect the new
                    // HTTPS binding.
                    CheckCurrentSiteBindingsInfo();
                }
                else
                {
                    // Reached when nothing is selected; the cursor is still reset by the finally
                    // block.
                    MessageBox.Show("Please select at least one certificate from list.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show("Failed to bind selected certificate:\n" + exception.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Closes the dialog without changing any binding.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Every keystroke updates the shared filter and reloads the whole certificate list from
        /// the stores.
        /// </summary>
        private void textBox_ComputerName_TextChanged(object sender, EventArgs e)
        {
            m_computerName = textBox_ComputerName.Text;
            UpdateAssociatedCertificates();
            updateButtonState();
        }
        /// <summary>
        /// Picks a .pfx file, asks for its password, installs the certificate into LocalMachine\My
        /// and reloads the list.
        /// </summary>
        private void button_Import_Click(object sender, EventArgs e)
        {
            try
            {
                openFileDialog_ImportCertificate.Filter = "Certificate File|*.pfx";
                if (DialogResult.OK == openFileDialog_ImportCertificate.ShowDialog() && openFileDialog_ImportCertificate.CheckFileExists)
                {
                    ImportCertificateDialog dialog = new ImportCertificateDialog();
                    dialog.StartPosition = FormStartPosition.CenterParent;
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        string certificateFilePath = openFileDialog_ImportCertificate.FileName;
                        string certificatePassword = dialog.textBox_Password.Text;
                        // Imported certificates always go to LocalMachine\My; OpenExistingOnly
                        // makes the open fail instead of creating a missing store.
                        X509Store storeObject = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                        storeObject.Open(OpenFlags.ReadWrite | OpenFlags.OpenExistingOnly);
                        // MachineKeySet places the private key in the machine key store and
                        // PersistKeySet keeps it after this object is released, so the installed
                        // certificate keeps its key.
                        X509Certificate2 certificateObject = new X509Certificate2(certificateFilePath, certificatePassword, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet);
                        storeObject.Add(certificateObject);
                        storeObject.Close();
                        string messageString = string.Empty;
                        // The friendly name is used in the message when present; otherwise the
                        // display string built from the subject is used.
                        if (string.IsNullOrEmpty(certificateObject.FriendlyName))
                        {
                            messageString = "The certificate (" + certificateConfiguration.GenerateStringFromCommonName(certificateObject.Subject) + ") has been successfully installed.";
                        }
                        else
                        {
                            messageString = "The certificate (" + certificateObject.FriendlyName + ") has been successfully installed.";
                        }
                        this.Cursor = Cursors.Default;
                        if (MessageBox.Show(messageString, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK)
                        {
                            UpdateAssociatedCertificates();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Failed to import certificate:\n" + exception.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                // Runs on success, failure or cancel, so the binding label and buttons are
                // refreshed in every case.
                CheckCurrentSiteBindingsInfo();
                updateButtonState();
            }
        }
        /// <summary>
        /// Searches the listed LocalMachine stores for the certificate of the current HTTPS binding
        /// and opens it in the viewer; wired through the lambda in CheckCurrentSiteBindingsInfo.
        /// </summary>
        private void button_ViewCertificate_Click(object sender, EventArgs e, byte[] certificateHash, string certificateStoreName)
        {
            try
            {
                bool viewedCertificate = false;
                foreach (StoreLocation storeLocation in Enum.GetValues(typeof(StoreLocation)))
                {
                    if (storeLocation == StoreLocation.LocalMachine)
                    {
                        foreach (string certificateStoreValue in m_certificateStoreArray)
                        {
                            X509Store storeObject = new X509Store(certificateStoreValue, storeLocation);
                            // Only the store whose name equals the binding's store name, ignoring
                            // case, is opened; the other names are skipped.
                            if (string.Equals(storeObject.Name.ToLower(), certificateStoreName.ToLower()))
                            {
                                storeObject.Open(OpenFlags.ReadOnly);
                                X509Certificate2Enumerator certificateEnumerator = storeObject.Certificates.GetEnumerator();
                                while (certificateEnumerator.MoveNext())
                                {
                                    X509Certificate2 currentCertificate = certificateEnumerator.Current;
                                    // Matches by comparing the certificate's hash bytes with the
                                    // hash stored on the binding.
                                    if (certificateConfiguration.ByteArrayCompare(currentCertificate.GetCertHash(), certificateHash))
                                    {
                                        certificateConfiguration.ViewCertificate(currentCertificate.RawData, this.Handle);
                                        viewedCertificate = true;
                                        break;
                                    }
                                }
                                storeObject.Close();
                            }
                        }
                    }
                }
                if(!viewedCertificate)
                {
                    MessageBox.Show("No associated certificate found.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show("Failed to open certificate:\n" + exception.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Fires for every row state change; only selection changes enable Bind (when binding is
        /// supported) and View.
        /// </summary>
        private void dataGridView_CertificateList_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            if (e.StateChanged != DataGridViewElementStates.Selected)
            {
                return;
            }
            // Rereads the IIS binding state on each selection, so Bind is enabled only while
            // binding is supported.
            if (CheckCurrentSiteBindingsInfo())
            {
                button_Bind.Enabled = true;
            }
            button_View.Enabled = true;
        }
        /// <summary>
        /// Reloads the certificate list, rereads the binding state and restores the button states,
        /// in that order, so the buttons reflect the new grid.
        /// </summary>
        private void button_Refresh_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                UpdateAssociatedCertificates();
                CheckCurrentSiteBindingsInfo();
                updateButtonState();
                this.Cursor = Cursors.Default;
            }
            catch (Exception exception)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Failed to refresh:\n" + exception.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Title-bar help button: opens the help through the helper and shows any failure as a
        /// message.
        /// </summary>
        private void AdvanceBindingDialog_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                certificateConfiguration.ShowHelp();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// F1 help request: same help display and error handling as the title-bar button.
        /// </summary>
        private void AdvanceBindingDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            try
            {
                certificateConfiguration.ShowHelp();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Only enables buttons, and only when a row is selected; it never disables them, and Bind
        /// additionally requires that binding be supported.
        /// </summary>
        private void updateButtonState()
        {
            if (dataGridView_CertificateList.Rows.Count > 0 && dataGridView_CertificateList.SelectedRows.Count > 0)
            {
                if (CheckCurrentSiteBindingsInfo())
                {
                    button_Bind.Enabled = true;
                }
                button_View.Enabled = true;
            }
        }
        #endregion
    }
}
