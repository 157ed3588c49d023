using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.IO;
using System.Xml;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Diagnostics;
using MgtSvc.Adapter;
using Microsoft.Win32;

namespace MgtSvc
{
    /// <summary>
    /// Single instance: one MgtCore, with its worker thread and in-memory configuration, serves all
    /// clients.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single), GlobalErrorHandlerBehavior(typeof(GlobalErrorHandler))]
    public class MgtCore : IMgtCore
    {
        private static string _userPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        private static string _configFilesPath = Path.Combine(_userPath, @"PoINT\PoINT Storage Manager");
        private static string _configFilesPathRegistryKey = "ConfigFilesPath";
        public static string _statusMonitorRegistryPath = "HKEY_CURRENT_USER\\Software\\PoINT\\PoINT Storage Manager\\Status Monitor";
        private string _serversConfigFileName = "mgtui.config.xml";
        private string _serversConfigFilePath = string.Empty;
        private string _settingsConfigFileName = "mgtui.settings.xml";
        private string _settingsConfigFilePath = string.Empty;
        private string _netAppReadTestExecutable = "NetAppReadTest.exe";
        private string _eventLogSource = "PoINT Status Monitor";
        private Thread _mgtCoreThread;
        private Thread _timeoutMonitoringThread;
        private object _configLock = new object();
        /// <summary>
        /// Static auto-reset event shared by the worker loop and the client-facing methods. Each
        /// Set wakes the worker's 5-second wait once, so several Sets before the worker waits
        /// collapse into a single early cycle.
        /// </summary>
        private static AutoResetEvent _updateEvent = new AutoResetEvent(false);
        private HashSet<string> _failedNodes = new HashSet<string>();
        public AppSettings _appSettings;
        CyteriaAdapter _cyteriaAdapter = new CyteriaAdapter();
        string _lastSavedEmailNotificationEnabled;
        private string _lastServerAsked = string.Empty;
        // Timestamp for when last update cycle started; needed for communication timeout
        public DateTime _startUpdateTimestamp = DateTime.Now;
        // Setting for server query timeout
        public int _serverQueryTimeOut = 300000;

        // Core configuration
        private List<CyteriaServerNode> _lastSavedConfiguration = new List<CyteriaServerNode>();
        private List<CyteriaServerNode> LastSavedConfiguration
        {
            get { return _lastSavedConfiguration; }
            set { _lastSavedConfiguration = value; }
        }
        // Display configuration
        private List<CyteriaLogicalServerNode> _displayConfiguration = new List<CyteriaLogicalServerNode>();
        private List<CyteriaLogicalServerNode> DisplayConfiguration
        {
            get { return _displayConfiguration; }
            set { _displayConfiguration = value; }
        }

        // Constructor
        public MgtCore()
        {
            // Application settings
            _appSettings = new AppSettings();
            _serversConfigFilePath = Path.Combine(_configFilesPath, _serversConfigFileName);
            _settingsConfigFilePath = Path.Combine(_configFilesPath, _settingsConfigFileName);
            // Start the Status Monitor service
            Start();
        }

        // Method that starts the Status Monitor service - sets up configurations and launches GetConfigurationForDisplay_DoWork method in a thread
        public void Start()
        {
            try
            {
                // Create config files folder if missing
                Directory.CreateDirectory(_configFilesPath);
                // Look up path to config files in registry
                string configFilesFolder = (string)Registry.GetValue(_statusMonitorRegistryPath, _configFilesPathRegistryKey, null);
                // Check that key exists
                if (!String.IsNullOrEmpty(configFilesFolder))
                {
                    _configFilesPath = configFilesFolder;
                    // Update config files path and, if necessary, the registry
                    SetConfigFilesPath(_configFilesPath, false);
                }
                // Load settings file, if it exists
                LoadAppSettings(_settingsConfigFilePath);

                // Save last saved EMailNotificationEnabled value
                _lastSavedEmailNotificationEnabled = _appSettings.EMailNotificationEnabled;

                // Load configuration file, if it exists
                LoadLastSavedConfiguration(_serversConfigFilePath);
                // Initialize the display configuration (provided to clients)
                InitializeDisplayConfiguration();

                // Run the GetConfigurationForDisplay_DoWork() method continuously updating the _displayConfiguration variable
                _mgtCoreThread = new Thread(new ThreadStart(GetConfigurationForDisplay_DoWork));
                _mgtCoreThread.Start();
                _mgtCoreThread.IsBackground = true;
                // Start updating
                _updateEvent.Set();
                // Wait until Core thread is alive
                while (!_mgtCoreThread.IsAlive) ;
            }
            catch (Exception ex)
            {
                // Write event log entry - one line message containing last exception message
                WriteEntryToEventLog(ex);
                // Kill the status monitor service if there is a failure in monitoring 
                Environment.Exit(-1);
            }
        }

        public Process StartNetAppReadTest(string arguments)
        {
            // Launch NetAppReadTest process to test access to file system
            // Mono on Unix splits the arguments as a shell does, where a backslash escapes the next
            // character: doubled there, each backslash of the test path reaches the program.
            return Process.Start(new ProcessStartInfo
            {
                FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, _netAppReadTestExecutable),
                Arguments = Path.DirectorySeparatorChar == '/' ? arguments.Replace(@"\", @"\\") : arguments
            });
        }

        /// <summary>
        /// Starts one read-test process per distinct test directory and then waits for all of them.
        /// Every vault that shares a directory receives the result of that one run. Vaults that are
        /// not tested keep NotExecuted.
        /// </summary>
        private void UpdateAccessStateInfoForDataSources(ref List<CyteriaServerNode> currentConfiguration)
        {
            // Helper to store NetAppReadTest.exe processes, vaults and file paths that need checking
            Dictionary<string, ProcessVaultInfo> volumeInfos = new Dictionary<string, ProcessVaultInfo>();
            // Vault type of NetApp FAS volumes
            string netAppFasVaultType = "NetApp_FAS";
            // Loop over all vaults for all data sources
            foreach (CyteriaServerNode node in currentConfiguration)
            {
                foreach (CyteriaVault vault in node.Vaults)
                {
                    // Initialize AccessTestResult
                    vault.AccessTestResult = AccessTestResult.NotExecuted;

                    // Access monitoring is only relevant for NetApp_FAS volumes that are monitored and active
                    if (_appSettings.AccessMonitoringEnabled == true.ToString() &&
                        vault.MonitoringStatus == CyteriaVaultMonitoringStatus.Monitored &&
                        vault.VaultInfo.Status == CyteriaVaultPhysicalStatus.Active &&
                        vault.Type == netAppFasVaultType)
                    {
                        string accessTestDirectory = string.Empty;
                        // A test path starting with a backslash is tested against the share root
                        // of the vault's UNC folder. For example, a FolderPath of \\host\share\dir
                        // splits into "", "", "host", ... and gives \\host. Any other test path is
                        // tested inside the vault's own folder.
                        if (_appSettings.AccessTestPath.StartsWith("\\"))
                        {
                            string[] dirParts = vault.FolderPath.Split('\\');
                            // A folder path with fewer than three backslash-separated parts has no
                            // host segment. Such a vault is marked DirectoryNotPresent, and
                            // because of the check below no process is started for it.
                            if (dirParts.Length >= 3)
                            {
                                accessTestDirectory = @"\\" + dirParts[2];
                            }
                            else
                            {
                                vault.AccessTestResult = AccessTestResult.DirectoryNotPresent;
                            }
                        }
                        else
                        {
                            accessTestDirectory = vault.FolderPath;
                        }

                        if (vault.AccessTestResult == AccessTestResult.NotExecuted)
                        {
                            ProcessVaultInfo volumeInfo;
                            // The key is lower-cased so that directories differing only in letter
                            // case share a single test process.
                            if (!volumeInfos.TryGetValue(accessTestDirectory.ToLower(), out volumeInfo))
                            {
                                // Leading backslashes are trimmed from the configured path so that
                                // joining it to the directory produces exactly one separator, e.g.
                                // "\\host" + "\" + "x\y" gives "\\host\x\y".
                                string arguments = @"Test " + accessTestDirectory + @"\" + _appSettings.AccessTestPath.TrimStart('\\');
                                Process readTest = StartNetAppReadTest(arguments);
                                volumeInfo = new ProcessVaultInfo { process = readTest, vaults = new List<CyteriaVault>() };
                                volumeInfos.Add(accessTestDirectory.ToLower(), volumeInfo);
                            }
                            volumeInfo.vaults.Add(vault);
                        }
                    }
                }
            }

            // Wait for started NetAppReadTest processes to finish
            foreach (KeyValuePair<string, ProcessVaultInfo> volumeInfo in volumeInfos)
            {
                // Blocks without a time limit. The poll cycle therefore lasts as long as the
                // slowest read-test process.
                volumeInfo.Value.process.WaitForExit();
                // Exit codes 0 to 3 map to specific results. Any other code maps to NotExecuted.
                AccessTestResult vaultResult = MapExitCodeToAccessTestResult(volumeInfo.Value.process.ExitCode);
                foreach (CyteriaVault volume in volumeInfo.Value.vaults)
                {
                    volume.AccessTestResult = vaultResult;
                }
                // Releases the process handle once its exit code has been copied to every vault
                // that waited on it.
                volumeInfo.Value.process.Close();
            }
        }

        // Generates a logical CyteriaServerNode for display, based on the current and saved configuration
        private void GenerateUpdatedDisplayConfiguration()
        {
            try
            {
                // The saved configuration this cycle starts from (each save puts a new list there)
                List<CyteriaServerNode> cycleLastSavedConfiguration = LastSavedConfiguration;
                // Temporary variable containing logical nodes
                List<CyteriaLogicalServerNode> logicalCurrentConfig = new List<CyteriaLogicalServerNode>();
                // Get CyteriaServerNode array from current configuration
                List<CyteriaServerNode> serverNodes = UpdateCurrentConfiguration();
                // Access tests run on the freshly queried nodes before they are merged with the
                // saved configuration. Their results are read later through each vault's
                // AccessTestResult.
                UpdateAccessStateInfoForDataSources(ref serverNodes);
                // Loop on saved configuration to get equivalent nodes from current configuration
                foreach (CyteriaServerNode node in LastSavedConfiguration)
                {
                    CyteriaLogicalServerNode logicalServerNode = new CyteriaLogicalServerNode();
                    List<CyteriaServerNode> tempCurrentNodeList = new List<CyteriaServerNode>();
                    tempCurrentNodeList = serverNodes.Where(item => item.ServerName == node.ServerName).ToList();

                    // A saved server is displayed only when exactly one queried node has the same
                    // name (exact, case-sensitive match). A saved server with no match or with
                    // duplicates is left out of this cycle's list.
                    if (tempCurrentNodeList.Count == 1)
                    {
                        // Compose information
                        logicalServerNode.ServerName = node.ServerName;
                        logicalServerNode.CYTERIAVersion = tempCurrentNodeList[0].CYTERIAVersion;
                        logicalServerNode.LicensedDataVolume = tempCurrentNodeList[0].LicensedDataVolume;
                        logicalServerNode.UsedDataVolume = tempCurrentNodeList[0].UsedDataVolume;
                        logicalServerNode.Error = MapCyteriaServerErrorToCyteriaLogicalServerError(tempCurrentNodeList[0].Error);
                        logicalServerNode.Vaults = ComposeVaultsListForDisplay(node.Vaults, tempCurrentNodeList[0].Vaults, tempCurrentNodeList[0].Error);
                        logicalServerNode.Vaults.Sort();
                        SetServerDisplayStatus(logicalServerNode);

                        // Add the logical node to the configuration
                        logicalCurrentConfig.Add(logicalServerNode);
                    }
                }

                // If appSettings.EMailNotificationEnabled has changed, clear failed nodes:
                if (_appSettings.EMailNotificationEnabled != _lastSavedEmailNotificationEnabled)
                {
                    // Clear failed nodes
                    _failedNodes.Clear();
                    // Save new last saved EMailNotificationEnabled value
                    _lastSavedEmailNotificationEnabled = _appSettings.EMailNotificationEnabled;
                }

                // If appSettings.EMailNotificationEnabled is true, find out if there are new failures and send an e-mail notification:
                if (_appSettings.EMailNotificationEnabled == true.ToString())
                {
                    // Get list of failed nodes
                    List<string> failedNodes = GetListOfFailedNodes(logicalCurrentConfig);
                    // Check if there are any new failures
                    if (failedNodes.Where(item => _failedNodes.Contains(item) == false).ToList().Count > 0)
                    {
                        // Generate subject line
                        string subject = "PoINT Status Monitor on " + GetLocalHostFullyQualifiedDomainName();
                        // Get email content
                        string content = GenerateEMailContent(logicalCurrentConfig);
                        try
                        {
                            // Send the e-email message
                            SendEMail(subject, content);
                        }
                        catch (FaultException ex)
                        {
                            // Write log message and disable e-mail notification to prevent these log mesages occuring with every update:
                            WriteEntryToEventLog(ex);
                            // Turning notifications off only in memory stops repeated failures on
                            // every cycle. The settings file is rewritten only when
                            // SaveAppSettings is called. The check at the top of the next cycle
                            // then clears _failedNodes, because this value now differs from the
                            // last saved one.
                            _appSettings.EMailNotificationEnabled = false.ToString();
                        }
                    }

                    // Clear failed nodes
                    _failedNodes.Clear();
                    // Add failed nodes
                    foreach (string failedNode in failedNodes)
                    {
                        _failedNodes.Add(failedNode);
                    }
                }

                // Lock display configuration while it is changed. Doing this will also
                // lock the lastSavedConfiguration while we are checking its contents
                lock (_configLock)
                {
                    // Copy the last saved configuration
                    List<CyteriaServerNode> faultTolerantLastSaved = new List<CyteriaServerNode>(LastSavedConfiguration);
                    // Compare the lastSaved and current configurations to identify changes
                    if (!UpdatedAndLastSavedConfigAreEqual(logicalCurrentConfig, faultTolerantLastSaved))
                    {
                        // If the last saved configuration, as currently set, is still the one this cycle
                        // started from (no client changed it meanwhile) and every saved server is in the
                        // result, we can update the configuration
                        if (LastSavedConfiguration == cycleLastSavedConfiguration && LastSavedConfiguration.Count == logicalCurrentConfig.Count)
                        {
                            // Sort logical list based on logicalServerNode.ServerName, logicalVault.Vault.Type and logicalVault.Vault.Name
                            logicalCurrentConfig.Sort();
                            // Set the display configuration to the logical node list
                            DisplayConfiguration = new List<CyteriaLogicalServerNode>(logicalCurrentConfig);
                            // Writes DisplayConfiguration to disk and reloads it into
                            // LastSavedConfiguration, so the next comparison runs against the
                            // newly saved state.
                            UpdateCoreConfiguration();
                        }
                        // Signals another cycle right away, so a detected change is confirmed
                        // without waiting the 5-second interval.
                        _updateEvent.Set();
                    }
                    else
                    {
                        // The configurations are the same, but the display list needs updating once in a while to reflect
                        // changes in vault access. So just update the display configuration if there have been no config changes.
                        logicalCurrentConfig.Sort();
                        // Equal configurations still replace the display list, so that changes the
                        // comparison ignores, such as access results and capacity figures, reach
                        // clients.
                        DisplayConfiguration = new List<CyteriaLogicalServerNode>(logicalCurrentConfig);
                    }
                }
            }
            catch (FaultException ex)
            {
                // Write event log entry - one line message containing last exception message
                WriteEntryToEventLog(ex);
            }
            catch (Exception ex)
            {
                // Write event log entry - one line message containing last exception message
                WriteEntryToEventLog(ex);
                // Kill the status monitor service if there is a failure in monitoring 
                Environment.Exit(-1);
            }
        }

        // Check number of nodes and statuses for equality
        private bool UpdatedAndLastSavedConfigAreEqual(List<CyteriaLogicalServerNode> updatedConfig, List<CyteriaServerNode> lastSavedConfig)
        {
            bool configurationsAreEqual = true;
            if (updatedConfig.Count != lastSavedConfig.Count)
            {
                configurationsAreEqual = false;
            }
            else
            {
                // Check each node for equality
                for (int serverIdx = 0; serverIdx < updatedConfig.Count; ++serverIdx)
                {
                    // The saved error is read from the file's SrvError element, so a change in any
                    // server's error counts as a configuration change and causes a save.
                    if (updatedConfig[serverIdx].Error != MapCyteriaServerErrorToCyteriaLogicalServerError(lastSavedConfig[serverIdx].Error))
                    {
                        configurationsAreEqual = false;
                    }
                    else
                    {
                        if (updatedConfig[serverIdx].Vaults.Count != lastSavedConfig[serverIdx].Vaults.Count)
                        {
                            configurationsAreEqual = false;
                            break;
                        }

                        // Check vault statuses
                        for (int vaultIdx = 0; vaultIdx < updatedConfig[serverIdx].Vaults.Count; ++vaultIdx)
                        {
                            if (updatedConfig[serverIdx].Vaults[vaultIdx].MonitoringStatus != lastSavedConfig[serverIdx].Vaults[vaultIdx].MonitoringStatus)
                            {
                                configurationsAreEqual = false;
                                break;
                            }
                            // The logical status is converted to a physical one before comparing.
                            // Logical values with no physical counterpart, such as Error or
                            // Pending, become Undefined.
                            if (MapLogicalToPhysicalStatus(updatedConfig[serverIdx].Vaults[vaultIdx].Status) != lastSavedConfig[serverIdx].Vaults[vaultIdx].VaultInfo.Status)
                            {
                                configurationsAreEqual = false;
                                break;
                            }
                        }
                    }
                }
            }
            return configurationsAreEqual;
        }

        // Method to update configuration internal methods - best way to refresh core configuration during runtime
        public void UpdateCoreConfiguration()
        {
            // Look up path to config files in registry
            string configFilesFolder = (string)Registry.GetValue(_statusMonitorRegistryPath, _configFilesPathRegistryKey, null);
            // Check that key exists
            if (!String.IsNullOrEmpty(configFilesFolder))
            {
                _configFilesPath = configFilesFolder;
            }
            // Save configuration file
            SaveConfiguration(_serversConfigFilePath, true);
            // Signal update
            _updateEvent.Set();
        }

        // Method that returns a current Configuration list
        private List<CyteriaServerNode> UpdateCurrentConfiguration()
        {
            // Create new list to store the node objects
            List<CyteriaServerNode> currentConfiguration = new List<CyteriaServerNode>();

            // Foreach saved CyteriaServerNode from last saved configuration
            foreach (CyteriaServerNode node in LastSavedConfiguration)
            {
                try
                {
                    // Start time tick
                    _startUpdateTimestamp = DateTime.Now;
                    // Store server asked
                    _lastServerAsked = node.ServerName;
                    // Select the current server and use GetCyteriaServer method to return current server information
                    TimeoutMonitoring timeoutMonitoring = new TimeoutMonitoring(this, node.ServerName);
                    // One timeout watcher thread per server query. It reads the timestamp and
                    // server name set just above through GetStartUpdateTimestamp and
                    // GetLastServerAsked, so both must be assigned before the thread starts.
                    _timeoutMonitoringThread = new Thread(new ThreadStart(timeoutMonitoring.GetTimeout_DoWork));
                    _timeoutMonitoringThread.Start();
                    _timeoutMonitoringThread.IsBackground = true;
                    // Wait until thread is alive
                    while (!_timeoutMonitoringThread.IsAlive) ;

                    // This call blocks until the server answers. The watcher thread started above
                    // is the only thing observing how long it takes, against _serverQueryTimeOut.
                    CyteriaServerNode currentServer = _cyteriaAdapter.GetCyteriaServer(node.ServerName);
                    // The watcher is stopped and joined before the next server is queried, so at
                    // most one watcher thread exists at a time and _timeoutMonitoringThread always
                    // refers to it.
                    timeoutMonitoring.RequestStop();
                    _timeoutMonitoringThread.Join();
                    // Foreach vault update the monitoring status with the values from the last saved configuration
                    if (node.Vaults.Count > 0)
                    {
                        foreach (CyteriaVault currentVault in currentServer.Vaults)
                        {
                            foreach (CyteriaVault vault in node.Vaults)
                            {
                                if (vault.ID == currentVault.ID)
                                {
                                    // Any saved vault with the same ID passes its monitoring
                                    // status on to the freshly queried vault, so a user's
                                    // NotMonitored choice survives each poll.
                                    currentVault.MonitoringStatus = vault.MonitoringStatus;
                                    break;
                                }
                                currentVault.MonitoringStatus = CyteriaVaultMonitoringStatus.Monitored;
                            }
                        }
                    }
                    else
                    {
                        // A server with no saved vaults treats every reported vault as Monitored,
                        // so newly added servers start fully monitored.
                        foreach (CyteriaVault currentVault in currentServer.Vaults)
                        {
                            currentVault.MonitoringStatus = CyteriaVaultMonitoringStatus.Monitored;
                        }
                    }
                    // Add the updated CyteriaServerNode object to the current configuration
                    currentConfiguration.Add(currentServer);
                }
                catch (FaultException ex)
                {
                    throw ex;
                }
                catch (Exception ex)
                {
                    // Every non-fault exception is rethrown as a FaultException carrying only the
                    // message. GenerateUpdatedDisplayConfiguration then only logs it and keeps
                    // running, instead of exiting the process.
                    throw new FaultException(ex.Message);
                }
                // Reached only when the query and the timeout watcher finished without an
                // exception. An empty value tells the timeout watcher that no server is being
                // queried.
                _lastServerAsked = string.Empty;
            }
            // Return the updated current configuration
            return currentConfiguration;
        }

        // Method that gets the most recent information about the servers: It runs in a thread, continously updating the output of the UpdateCurrentConfiguration method
        private void GetConfigurationForDisplay_DoWork()
        {
            // Worker loop that never returns. After each cycle it waits up to 5 seconds, or less
            // when _updateEvent is signalled.
            while (true)
            {
                GenerateUpdatedDisplayConfiguration();
                // The timeout sets the polling interval of 5000 ms. Because the event auto-resets,
                // a Set issued during a cycle shortens only the next wait.
                _updateEvent.WaitOne(5000);
            }
        }

        // Get the _configFilesPath file path
        public string GetConfigFilesPath()
        {
            return _configFilesPath;
        }
        // Get the _serversConfigFilePath file path
        public string GetServersConfigFilePath()
        {
            return _serversConfigFilePath;
        }
        // Get the _settingsConfigFilePath file path
        public string GetSettingsConfigFilePath()
        {
            return _settingsConfigFilePath;
        }
        // Set the _configFilesPath
        public void SetConfigFilesPath(string configFilesPath, bool bOverwrite)
        {
            try
            {
                // Create config files folder, if it does not exist
                Directory.CreateDirectory(configFilesPath);
                // Setup file paths
                string serversConfigFilePath = Path.Combine(configFilesPath, _serversConfigFileName);
                string settingsConfigFilePath = Path.Combine(configFilesPath, _settingsConfigFileName);

                // Overwrite writes the current in-memory configuration and settings to the new
                // folder. Otherwise only the missing files are written, and existing files are
                // reloaded into memory through the save methods.
                if (bOverwrite)
                {
                    SaveConfiguration(serversConfigFilePath, true);
                    SaveAppSettings(settingsConfigFilePath, _appSettings, true);
                }
                else
                {
                    bool serverConfigFileExists = File.Exists(serversConfigFilePath);
                    bool settingsConfigFileExists = File.Exists(settingsConfigFilePath);

                    SaveConfiguration(serversConfigFilePath, !serverConfigFileExists);
                    SaveAppSettings(settingsConfigFilePath, _appSettings, !settingsConfigFileExists);
                }
                // Set config files path
                _configFilesPath = configFilesPath;
                // Set file paths
                _serversConfigFilePath = serversConfigFilePath;
                _settingsConfigFilePath = settingsConfigFilePath;
                // Update registry key
                Registry.SetValue(_statusMonitorRegistryPath, _configFilesPathRegistryKey, _configFilesPath);
            }
            catch (FaultException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.Message);
            }
        }
        // Get the _appSettings
        public AppSettings GetAppSettings()
        {
            return _appSettings;
        }

        // Get the _startUpdateTimestamp - used to handle the timeout while querying a server
        public DateTime GetStartUpdateTimestamp()
        {
            return _startUpdateTimestamp;
        }
        // Get the _lastServerAsked - used to handle the timeout while querying a server
        public string GetLastServerAsked()
        {
            return _lastServerAsked;
        }

        // Write an event log entry containing the exception message
        public void WriteEntryToEventLog(Exception ex)
        {
            EventLog eventLog = new EventLog();
            eventLog.Source = _eventLogSource;
            // Writes through the registered source. Start-up and polling failures are reported
            // this way before the process exits.
            eventLog.WriteEntry(_eventLogSource + Environment.NewLine + ex.Message);
        }

        // Retrieve the mapped status
        private CyteriaVaultPhysicalStatus MapStringToCyteriaVaultPhysicalStatus(string status)
        {
            // Strings that match no value give Undefined.
            CyteriaVaultPhysicalStatus localStatus = CyteriaVaultPhysicalStatus.Undefined;
            if (status == CyteriaVaultPhysicalStatus.Undefined.ToString())
            {
                localStatus = CyteriaVaultPhysicalStatus.Undefined;
            }
            if (status == CyteriaVaultPhysicalStatus.NotPresent.ToString())
            {
                localStatus = CyteriaVaultPhysicalStatus.NotPresent;
            }
            if (status == CyteriaVaultPhysicalStatus.Active.ToString())
            {
                localStatus = CyteriaVaultPhysicalStatus.Active;
            }
            if (status == CyteriaVaultPhysicalStatus.Inactive.ToString())
            {
                localStatus = CyteriaVaultPhysicalStatus.Inactive;
            }
            return localStatus;
        }

        // Retrieve the mapped status
        private CyteriaServerError MapStringToCyteriaServerError(string error)
        {
            // Unknown or empty strings give NO_ERROR, so a missing SrvError element reads as no
            // error. The names are compared with those of the logical enum that SaveConfiguration
            // writes.
            CyteriaServerError localError = CyteriaServerError.NO_ERROR;
            if (error == CyteriaServerLogicalError.NO_ERROR.ToString())
            {
                localError = CyteriaServerError.NO_ERROR;
            }
            if (error == CyteriaServerLogicalError.VAULT_NOT_ACTIVE_LOGICAL_ERROR.ToString())
            {
                localError = CyteriaServerError.VAULT_NOT_ACTIVE_LOGICAL_ERROR;
            }
            if (error == CyteriaServerLogicalError.SRV_COMM_FAILED.ToString())
            {
                localError = CyteriaServerError.SRV_COMM_FAILED;
            }
            if (error == CyteriaServerLogicalError.SRV_COMM_INCOMPATIBLE.ToString())
            {
                localError = CyteriaServerError.SRV_COMM_INCOMPATIBLE;
            }
            if (error == CyteriaServerLogicalError.SRV_COMM_TIMEOUT.ToString())
            {
                localError = CyteriaServerError.SRV_COMM_TIMEOUT;
            }
            if (error == CyteriaServerLogicalError.SRV_NOT_FOUND.ToString())
            {
                localError = CyteriaServerError.SRV_NOT_FOUND;
            }
            if (error == CyteriaServerLogicalError.ILL_LICENSE_KEY.ToString())
            {
                localError = CyteriaServerError.ILL_LICENSE_KEY;
            }
            if (error == CyteriaServerLogicalError.SRV_NO_ACCESS.ToString())
            {
                localError = CyteriaServerError.SRV_NO_ACCESS;
            }
            if (error == CyteriaServerLogicalError.NO_UID.ToString())
            {
                localError = CyteriaServerError.NO_UID;
            }
            if (error == CyteriaServerLogicalError.INTERNAL_ERROR.ToString())
            {
                localError = CyteriaServerError.INTERNAL_ERROR;
            }
            return localError;
        }

        // Retrieve the mapped status
        private CyteriaVaultMonitoringStatus MapStringToVaultMonitoringStatus(string status)
        {
            // Set default status to Monitored
            CyteriaVaultMonitoringStatus monitoringStatus = CyteriaVaultMonitoringStatus.Monitored;
            // Map values:
            if (status == CyteriaVaultMonitoringStatus.Monitored.ToString())
            {
                monitoringStatus = CyteriaVaultMonitoringStatus.Monitored;
            }
            if (status == CyteriaVaultMonitoringStatus.NotMonitored.ToString())
            {
                monitoringStatus = CyteriaVaultMonitoringStatus.NotMonitored;
            }
            return monitoringStatus;
        }

        private CyteriaVaultPhysicalStatus MapLogicalToPhysicalStatus(CyteriaVaultLogicalStatus status)
        {
            CyteriaVaultPhysicalStatus physicalStatus = CyteriaVaultPhysicalStatus.Undefined;
            if (status == CyteriaVaultLogicalStatus.Undefined)
            {
                physicalStatus = CyteriaVaultPhysicalStatus.Undefined;
            }
            if (status == CyteriaVaultLogicalStatus.NotPresent)
            {
                physicalStatus = CyteriaVaultPhysicalStatus.NotPresent;
            }
            if (status == CyteriaVaultLogicalStatus.Active)
            {
                physicalStatus = CyteriaVaultPhysicalStatus.Active;
            }
            if (status == CyteriaVaultLogicalStatus.Inactive)
            {
                physicalStatus = CyteriaVaultPhysicalStatus.Inactive;
            }
            return physicalStatus;
        }

        private CyteriaVaultLogicalError MapCyteriaVaultErrorToCyteriaLogicalVaultError(CyteriaVaultError vaultError, CyteriaLogicalVault logicalVault)
        {
            CyteriaVaultLogicalError logicalError = CyteriaVaultLogicalError.NO_ERROR;
            // A real vault error is mapped one to one. Without one, the error is derived from the
            // status: a monitored vault that is Undefined reads as not ready, and one that is
            // NotPresent reads as not found.
            if (vaultError != CyteriaVaultError.NO_ERROR)
            {
                switch (vaultError)
                {
                    case CyteriaVaultError.NO_ERROR:
                        {
                            logicalError = CyteriaVaultLogicalError.NO_ERROR;
                            break;
                        }
                    case CyteriaVaultError.VAULT_NOT_FOUND:
                        {
                            logicalError = CyteriaVaultLogicalError.VAULT_NOT_FOUND;
                            break;
                        }
                    case CyteriaVaultError.VAULT_NOT_READY:
                        {
                            logicalError = CyteriaVaultLogicalError.VAULT_NOT_READY;
                            break;
                        }
                    case CyteriaVaultError.VAULT_BAD_ID:
                        {
                            logicalError = CyteriaVaultLogicalError.VAULT_BAD_ID;
                            break;
                        }
                    case CyteriaVaultError.INTERNAL_ERROR:
                        {
                            logicalError = CyteriaVaultLogicalError.INTERNAL_ERROR;
                            break;
                        }
                }
            }
            else
            {
                if (logicalVault.MonitoringStatus == CyteriaVaultMonitoringStatus.Monitored && logicalVault.Status == CyteriaVaultLogicalStatus.Undefined)
                {
                    logicalError = CyteriaVaultLogicalError.VAULT_NOT_READY;
                }
                if (logicalVault.MonitoringStatus == CyteriaVaultMonitoringStatus.Monitored && logicalVault.Status == CyteriaVaultLogicalStatus.NotPresent)
                {
                    logicalError = CyteriaVaultLogicalError.VAULT_NOT_FOUND;
                }
            }
            return logicalError;
        }

        private CyteriaServerLogicalError MapCyteriaServerErrorToCyteriaLogicalServerError(CyteriaServerError serverError)
        {
            // Server errors with no case here become INTERNAL_ERROR.
            CyteriaServerLogicalError logicalError = CyteriaServerLogicalError.INTERNAL_ERROR;
            switch (serverError)
            {
                case CyteriaServerError.NO_ERROR:
                    {
                        logicalError = CyteriaServerLogicalError.NO_ERROR;
                        break;
                    }
                case CyteriaServerError.VAULT_NOT_ACTIVE_LOGICAL_ERROR:
                    {
                        logicalError = CyteriaServerLogicalError.VAULT_NOT_ACTIVE_LOGICAL_ERROR;
                        break;
                    }
                case CyteriaServerError.SRV_NOT_FOUND:
                    {
                        logicalError = CyteriaServerLogicalError.SRV_NOT_FOUND;
                        break;
                    }
                case CyteriaServerError.SRV_NO_ACCESS:
                    {
                        logicalError = CyteriaServerLogicalError.SRV_NO_ACCESS;
                        break;
                    }
                case CyteriaServerError.SRV_COMM_TIMEOUT:
                    {
                        logicalError = CyteriaServerLogicalError.SRV_COMM_TIMEOUT;
                        break;
                    }
                case CyteriaServerError.SRV_COMM_INCOMPATIBLE:
                    {
                        logicalError = CyteriaServerLogicalError.SRV_COMM_INCOMPATIBLE;
                        break;
                    }
                case CyteriaServerError.SRV_COMM_FAILED:
                    {
                        logicalError = CyteriaServerLogicalError.SRV_COMM_FAILED;
                        break;
                    }
                case CyteriaServerError.ILL_LICENSE_KEY:
                    {
                        logicalError = CyteriaServerLogicalError.ILL_LICENSE_KEY;
                        break;
                    }
                case CyteriaServerError.NO_UID:
                    {
                        logicalError = CyteriaServerLogicalError.NO_UID;
                        break;
                    }
                case CyteriaServerError.INTERNAL_ERROR:
                    {
                        logicalError = CyteriaServerLogicalError.INTERNAL_ERROR;
                        break;
                    }
            }
            return logicalError;
        }

        private AccessTestResult MapExitCodeToAccessTestResult(int exitCode)
        {
            switch (exitCode)
            {
                case 0:
                    return AccessTestResult.Success;
                case 1:
                    return AccessTestResult.DirectoryNotPresent;
                case 2:
                    return AccessTestResult.Error;
                case 3:
                    return AccessTestResult.AccessDenied;
                default:
                    return AccessTestResult.NotExecuted;
            }
        }

        // Get the fully qualified machine name (hostname + domain name)
        public string GetLocalHostFullyQualifiedDomainName()
        {
            try
            {
                IPGlobalProperties ipProperties = IPGlobalProperties.GetIPGlobalProperties();
                // Host name and domain joined with a dot. With an empty domain the result ends in
                // a dot, e.g. "host.".
                string hostFQDN = string.Format("{0}.{1}", ipProperties.HostName, ipProperties.DomainName);
                return hostFQDN;
            }
            catch (FaultException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.Message);
            }
        }

        // Save configuration in XML file - store last saved configuration
        public void SaveConfiguration(string path, bool bSaveConfiguration)
        {
            // Holds the configuration lock while writing the file and reloading it. Callers that
            // already hold it enter again, since Monitor locks are re-entrant.
            lock (_configLock)
            {
                try
                {
                    // Write the configuration XML
                    if (bSaveConfiguration)
                    {
                        // Create PoINT config folder if it does not exist
                        Directory.CreateDirectory(_configFilesPath);
                        using (XmlWriter xmlWriter = XmlWriter.Create(path))
                        {
                            xmlWriter.WriteStartDocument();
                            xmlWriter.WriteStartElement("Servers");
                            foreach (CyteriaLogicalServerNode element in DisplayConfiguration)
                            {
                                xmlWriter.WriteStartElement("Server");
                                xmlWriter.WriteElementString("SrvName", element.ServerName);
                                xmlWriter.WriteElementString("Version", element.CYTERIAVersion);
                                xmlWriter.WriteElementString("SrvError", element.Error.ToString());
                                if (element.Vaults != null)
                                {
                                    foreach (CyteriaLogicalVault vault in element.Vaults)
                                    {
                                        xmlWriter.WriteStartElement("Vault");
                                        xmlWriter.WriteElementString("vName", vault.Vault.Name);
                                        xmlWriter.WriteElementString("vID", vault.Vault.ID);
                                        xmlWriter.WriteElementString("vType", vault.Vault.Type);
                                        // Map logical to physical status, so that it can be parsed back in when the file is loaded
                                        xmlWriter.WriteElementString("vStatus", MapLogicalToPhysicalStatus(vault.Status).ToString());
                                        xmlWriter.WriteElementString("vMonitoringStatus", vault.MonitoringStatus.ToString());
                                        xmlWriter.WriteEndElement();
                                    }
                                }
                                xmlWriter.WriteEndElement();
                            }
                            xmlWriter.WriteEndElement();
                            xmlWriter.WriteEndDocument();
                        }
                    }
                    // Update last saved configuration memory
                    LoadLastSavedConfiguration(path);
                }
                catch (FaultException ex)
                {
                    throw ex;
                }
                catch (Exception ex)
                {
                    throw new FaultException(ex.Message);
                }
            }
        }

        // Save appSettings
        public void SaveAppSettings(string path, AppSettings appSettings, bool bSaveAppSettings)
        {
            try
            {
                // Replaces the in-memory settings object before writing. The reload below then
                // updates that same object in place from the file.
                _appSettings = appSettings;
                // Save settings in XML file
                if (bSaveAppSettings)
                {
                    // Create PoINT config folder if it does not exist
                    Directory.CreateDirectory(_configFilesPath);
                    using (XmlWriter xmlWriter = XmlWriter.Create(path))
                    {
                        xmlWriter.WriteStartDocument();
                        xmlWriter.WriteStartElement("Settings");
                        xmlWriter.WriteElementString("smtpClient", _appSettings.SmtpServer);
                        xmlWriter.WriteElementString("senderEMail", _appSettings.SenderEMail);
                        xmlWriter.WriteElementString("recipientEMail", _appSettings.RecipientEMail);
                        xmlWriter.WriteElementString("eMailNotificationEnabled", _appSettings.EMailNotificationEnabled);
                        xmlWriter.WriteElementString("accessMonitoringEnabled", _appSettings.AccessMonitoringEnabled);
                        xmlWriter.WriteElementString("accessTestPath", _appSettings.AccessTestPath);
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndDocument();
                    }
                }
                // Update current settings memory
                LoadAppSettings(path);
            }
            catch (FaultException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.Message);
            }
        }

        // Load configuration from XML file - store last saved configuration
        private void LoadLastSavedConfiguration(string path)
        {
            try
            {
                // Check if configuration file exists
                if (File.Exists(path))
                {
                    // Create new list to store the node objects
                    List<CyteriaServerNode> tempLastSavedConfiguration = new List<CyteriaServerNode>();
                    // Read the configuration XML
                    using (XmlReader xmlReader = XmlReader.Create(path))
                    {
                        try
                        {
                            // One pass finds each SrvName element. Error, version and vaults are
                            // read by separate full passes over the file, keyed by name, so
                            // duplicate names produce entries that duplicate each other's data.
                            while (xmlReader.Read())
                            {
                                CyteriaServerNode serverNode = new CyteriaServerNode();
                                if (xmlReader.IsStartElement())
                                {
                                    switch (xmlReader.Name)
                                    {
                                        case "Settings":
                                            break;

                                        case "SrvName":
                                            if (xmlReader.Read())
                                            {
                                                serverNode.ServerName = xmlReader.Value.Trim();
                                                serverNode.Error = MapStringToCyteriaServerError(ReadServerErrorFromLastSavedConfiguration(path, serverNode.ServerName));
                                                serverNode.CYTERIAVersion = ReadServerVersionFromLastSavedConfiguration(path, serverNode.ServerName);
                                                serverNode.Vaults = ReadVaultsForServerFromLastSavedConfiguration(path, serverNode.ServerName);
                                                // Servers with empty names are skipped.
                                                if (!string.IsNullOrEmpty(serverNode.ServerName))
                                                {
                                                    tempLastSavedConfiguration.Add(serverNode);
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        catch (XmlException) { throw; }
                    }

                    // Overwrite last saved configuration
                    LastSavedConfiguration = new List<CyteriaServerNode>(tempLastSavedConfiguration);
                }
            }
            catch (FaultException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.Message);
            }
        }

        // Load appSettings from XML file - store last saved settings
        public void LoadAppSettings(string path)
        {
            try
            {
                // Check if configuration file exists
                if (File.Exists(path))
                {
                    // Read the settings XML
                    using (XmlReader xmlReader = XmlReader.Create(path))
                    {
                        try
                        {
                            while (xmlReader.Read())
                            {
                                // An empty element (an empty setting) has no text to read: reading
                                // on would step onto the next element, which the loop then passes.
                                if (xmlReader.IsStartElement())
                                {
                                    switch (xmlReader.Name)
                                    {
                                        case "Settings":
                                            break;

                                        case "smtpClient":
                                            if (!xmlReader.IsEmptyElement && xmlReader.Read())
                                            {
                                                _appSettings.SmtpServer = xmlReader.Value.Trim();
                                            }
                                            break;

                                        case "senderEMail":
                                            if (!xmlReader.IsEmptyElement && xmlReader.Read())
                                            {
                                                _appSettings.SenderEMail = xmlReader.Value.Trim();
                                            }
                                            break;

                                        case "recipientEMail":
                                            if (!xmlReader.IsEmptyElement && xmlReader.Read())
                                            {
                                                _appSettings.RecipientEMail = xmlReader.Value.Trim();
                                            }
                                            break;

                                        case "eMailNotificationEnabled":
                                            if (!xmlReader.IsEmptyElement && xmlReader.Read())
                                            {
                                                _appSettings.EMailNotificationEnabled = xmlReader.Value.Trim();
                                            }
                                            break;

                                        case "accessMonitoringEnabled":
                                            if (!xmlReader.IsEmptyElement && xmlReader.Read())
                                            {
                                                _appSettings.AccessMonitoringEnabled = xmlReader.Value.Trim();
                                            }
                                            break;

                                        case "accessTestPath":
                                            if (!xmlReader.IsEmptyElement && xmlReader.Read())
                                            {
                                                _appSettings.AccessTestPath = xmlReader.Value.Trim();
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        catch (XmlException) { }
                    }
                }
            }
            catch (FaultException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.Message);
            }
        }

        // Initializes the display configuration
        private void InitializeDisplayConfiguration()
        {
            foreach (CyteriaServerNode node in LastSavedConfiguration)
            {
                CyteriaLogicalServerNode logicalNode = new CyteriaLogicalServerNode();
                // Copy server name
                logicalNode.ServerName = node.ServerName;
                // Set pending status
                logicalNode.Status = CyteriaServerStatus.Pending;
                // Loop over vaults
                foreach (CyteriaVault vault in node.Vaults)
                {
                    CyteriaLogicalVault logicalVault = new CyteriaLogicalVault();
                    // Add Vault
                    logicalVault.Vault = vault;
                    // Set pending status
                    logicalVault.Status = CyteriaVaultLogicalStatus.Pending;
                    // Copy monitoring status
                    logicalVault.MonitoringStatus = vault.MonitoringStatus;
                    // Set vault error
                    logicalVault.Error = MapCyteriaVaultErrorToCyteriaLogicalVaultError(CyteriaVaultError.NO_ERROR, logicalVault);
                    // Initialize access test result
                    logicalVault.Vault.AccessTestResult = AccessTestResult.NotExecuted;
                    // Add logical vault to logical server node
                    logicalNode.Vaults.Add(logicalVault);
                }
                // Add logical node
                DisplayConfiguration.Add(logicalNode);
            }
        }

        // Method that returns the display configuration
        public List<CyteriaLogicalServerNode> GetDisplayConfiguration()
        {
            try
            {
                lock (_configLock)
                {
                    // Sort logical list based on logicalServerNode.ServerName, logicalVault.Vault.Type and logicalVault.Vault.Name
                    DisplayConfiguration.Sort();
                    // Returns the live list after sorting it in place, under the same lock the
                    // worker uses when it swaps the list.
                    return DisplayConfiguration;
                }
            }
            catch (FaultException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.Message);
            }
        }

        // Read all vaults from XML file
        private List<CyteriaVault> ReadVaultsForServerFromLastSavedConfiguration(string path, string serverName)
        {
            // Builds vaults from a flat stream of elements. A vault is completed once ID, name,
            // type, status and monitoring status have all been seen for the requested server,
            // after which the fields are reset.
            List<CyteriaVault> vaultList = new List<CyteriaVault>();
            // Save WHILE state to local variable
            string currentServerName = string.Empty;
            using (XmlReader xmlReader = XmlReader.Create(path))
            {
                // Save service information to local variable
                string vStatus = string.Empty;
                string vMonitoringStatus = string.Empty;
                CyteriaVault currentVault = new CyteriaVault();

                // Read XML file
                while (xmlReader.Read())
                {
                    if (xmlReader.IsStartElement())
                    {
                        switch (xmlReader.Name)
                        {
                            case "SrvName":
                                if (xmlReader.Read())
                                {
                                    currentServerName = xmlReader.Value.Trim();
                                }
                                break;

                            case "vName":
                                if (xmlReader.Read() && currentServerName == serverName)
                                {
                                    currentVault.Name = xmlReader.Value.Trim();
                                }
                                break;

                            case "vID":
                                if (xmlReader.Read() && currentServerName == serverName)
                                {
                                    currentVault.ID = xmlReader.Value.Trim();
                                }
                                break;
                            case "vType":
                                if (xmlReader.Read() && currentServerName == serverName)
                                {
                                    currentVault.Type = xmlReader.Value.Trim();
                                }
                                break;

                            case "vStatus":
                                if (xmlReader.Read() && currentServerName == serverName)
                                {
                                    vStatus = xmlReader.Value.Trim();
                                    currentVault.VaultInfo.Status = MapStringToCyteriaVaultPhysicalStatus(vStatus);
                                }
                                break;

                            case "vMonitoringStatus":
                                if (xmlReader.Read() && currentServerName == serverName)
                                {
                                    vMonitoringStatus = xmlReader.Value.Trim();
                                    currentVault.MonitoringStatus = MapStringToVaultMonitoringStatus(vMonitoringStatus);
                                }
                                break;
                        }
                        // Once we have all vault properties: add vault to list and reinitialize
                        if (!string.IsNullOrEmpty(currentVault.ID) && !string.IsNullOrEmpty(currentVault.Name)
                            && !string.IsNullOrEmpty(vStatus) && !string.IsNullOrEmpty(currentVault.Type)
                            && !string.IsNullOrEmpty(vMonitoringStatus))
                        {
                            vaultList.Add(currentVault);
                            // Prepare for next element
                            vStatus = string.Empty;
                            vMonitoringStatus = string.Empty;
                            currentVault = new CyteriaVault();
                        }
                    }
                }
            }
            return vaultList;
        }

        // Read server error from XML file
        private string ReadServerErrorFromLastSavedConfiguration(string path, string serverName)
        {
            // If a name appears more than once, the last matching SrvError wins.
            string currentServerName = string.Empty;
            string currentServerError = string.Empty;
            using (XmlReader xmlReader = XmlReader.Create(path))
            {
                // Read XML file
                while (xmlReader.Read())
                {
                    if (xmlReader.IsStartElement())
                    {
                        switch (xmlReader.Name)
                        {
                            case "SrvName":
                                if (xmlReader.Read())
                                {
                                    currentServerName = xmlReader.Value.Trim();
                                }
                                break;

                            case "SrvError":
                                if (xmlReader.Read() && currentServerName == serverName)
                                {
                                    currentServerError = xmlReader.Value.Trim();
                                }
                                break;
                        }
                    }
                }
            }
            return currentServerError;
        }

        // Read server version from XML file
        private string ReadServerVersionFromLastSavedConfiguration(string path, string serverName)
        {
            string currentServerName = string.Empty;
            string currentServerVersion = string.Empty;
            using (XmlReader xmlReader = XmlReader.Create(path))
            {
                // Read XML file
                while (xmlReader.Read())
                {
                    if (xmlReader.IsStartElement())
                    {
                        switch (xmlReader.Name)
                        {
                            case "SrvName":
                                if (xmlReader.Read())
                                {
                                    currentServerName = xmlReader.Value.Trim();
                                }
                                break;

                            case "Version":
                                if (xmlReader.Read() && currentServerName == serverName)
                                {
                                    currentServerVersion = xmlReader.Value.Trim();
                                }
                                break;
                        }
                    }
                }
            }
            return currentServerVersion;
        }

        // Stablish vault logical status
        private CyteriaVaultLogicalStatus IdentifyVaultDisplayStatus(CyteriaVault currentVault)
        {
            // Set error status by default
            CyteriaVaultLogicalStatus newStatus = CyteriaVaultLogicalStatus.Error;
            // Display Active vaults with green
            if (currentVault.VaultInfo.Status == CyteriaVaultPhysicalStatus.Active)
            {
                newStatus = CyteriaVaultLogicalStatus.Active;
            }
            // Display Inactive vaults either with yellow (if they are not being monitored) or red (if they are being monitored)
            else if (currentVault.VaultInfo.Status == CyteriaVaultPhysicalStatus.Inactive)
            {
                // Display red if the vault is being monitored and its status in Inactive
                if (currentVault.MonitoringStatus == CyteriaVaultMonitoringStatus.Monitored)
                {
                    newStatus = CyteriaVaultLogicalStatus.Error;
                }
                // Display yellow if the vault is not being monitored and its status in Inactive
                else
                {
                    newStatus = CyteriaVaultLogicalStatus.Inactive;
                }
            }
            // Display NotPresent vaults (missing) in dark red
            else if (currentVault.VaultInfo.Status == CyteriaVaultPhysicalStatus.NotPresent)
            {
                newStatus = CyteriaVaultLogicalStatus.NotPresent;
            }
            return newStatus;
        }

        // Stablish server logical status
        private void SetServerDisplayStatus(CyteriaLogicalServerNode logicalNode)
        {
            // Set no error status by default
            logicalNode.Status = CyteriaServerStatus.NoError;
            // Get server error status
            CyteriaServerLogicalError error = logicalNode.Error;
            // If Server is not present but there are no known vaults associated, set error state:
            if (logicalNode.Vaults.Count == 0)
            {
                if (error != CyteriaServerLogicalError.NO_ERROR)
                {
                    logicalNode.Status = CyteriaServerStatus.Error;
                    logicalNode.Error = error;
                }
            }
            // Otherwise, stablish server error depending on status of vaults:
            else
            {
                // If a vault is being monitored and it is not active, set error state
                foreach (CyteriaLogicalVault vault in logicalNode.Vaults)
                {
                    // The first monitored vault that is not Active puts the server in error.
                    // Unmonitored vaults never do.
                    if (vault.MonitoringStatus == CyteriaVaultMonitoringStatus.Monitored && vault.Status != CyteriaVaultLogicalStatus.Active)
                    {
                        logicalNode.Status = CyteriaServerStatus.Error;
                        logicalNode.Error = CyteriaServerLogicalError.VAULT_NOT_ACTIVE_LOGICAL_ERROR;
                        break;
                    }
                }
                // Prioritize error state sent from server object
                if (error != CyteriaServerLogicalError.NO_ERROR)
                {
                    logicalNode.Status = CyteriaServerStatus.Error;
                    logicalNode.Error = error;
                }
            }
        }

        // Get logical vault from current configuration
        private CyteriaLogicalVault GetLogicalVaultFromCurrentConfiguration(List<CyteriaVault> currentVaults, CyteriaVault vault)
        {
            // Method returns a logical status and an error status
            CyteriaLogicalVault logicalVault = new CyteriaLogicalVault();
            List<CyteriaVault> listVaults = new List<CyteriaVault>();
            listVaults = currentVaults.Where(item => item.ID == vault.ID).ToList();
            // Matches on ID and requires exactly one match. Otherwise the returned vault has an
            // empty ID, which the caller treats as missing.
            if (listVaults.Count == 1)
            {
                logicalVault.Vault.ID = vault.ID;
                logicalVault.MonitoringStatus = vault.MonitoringStatus;
                logicalVault.Vault.Name = listVaults[0].Name;
                logicalVault.Vault.Type = listVaults[0].Type;
                logicalVault.Status = IdentifyVaultDisplayStatus(listVaults[0]);
                // Copy vault info properties
                logicalVault.Vault.VaultInfo.ByteInArchiveTier = listVaults[0].VaultInfo.ByteInArchiveTier;
                logicalVault.Vault.VaultInfo.ByteInCapacityTier = listVaults[0].VaultInfo.ByteInCapacityTier;
                logicalVault.Vault.VaultInfo.FilesInArchiveTier = listVaults[0].VaultInfo.FilesInArchiveTier;
                logicalVault.Vault.VaultInfo.FilesInCapacityTier = listVaults[0].VaultInfo.FilesInCapacityTier;
                logicalVault.Vault.VaultInfo.HasArchiveTier = listVaults[0].VaultInfo.HasArchiveTier;
                logicalVault.Vault.VaultInfo.HasCapacityTier = listVaults[0].VaultInfo.HasCapacityTier;
                logicalVault.Vault.VaultInfo.ManagedBytes = listVaults[0].VaultInfo.ManagedBytes;
                logicalVault.Vault.VaultInfo.ManagedFiles = listVaults[0].VaultInfo.ManagedFiles;
                logicalVault.Vault.VaultInfo.NumArchiveVolumes = listVaults[0].VaultInfo.NumArchiveVolumes;
                logicalVault.Vault.VaultInfo.TotalCapacity = listVaults[0].VaultInfo.TotalCapacity;
                logicalVault.Vault.VaultInfo.UsedCapacity = listVaults[0].VaultInfo.UsedCapacity;
                logicalVault.Error = MapCyteriaVaultErrorToCyteriaLogicalVaultError(listVaults[0].Error, logicalVault);

                logicalVault.Vault.AccessTestResult = listVaults[0].AccessTestResult;
                // A vault of this type whose access test ran and returned Error or AccessDenied is
                // shown as Error / not ready.
                if (listVaults[0].Type == "NetApp_FAS")
                {
                    if (_appSettings.AccessMonitoringEnabled == true.ToString() &&
                        vault.MonitoringStatus == CyteriaVaultMonitoringStatus.Monitored &&
                        listVaults[0].AccessTestResult != AccessTestResult.Success &&
                        listVaults[0].AccessTestResult != AccessTestResult.NotExecuted && listVaults[0].AccessTestResult != AccessTestResult.DirectoryNotPresent)
                    {
                        logicalVault.Error = CyteriaVaultLogicalError.VAULT_NOT_READY;
                        logicalVault.Status = CyteriaVaultLogicalStatus.Error;
                    }
                }
            }
            return logicalVault;
        }
        // Get missing vault from saved configuration
        private CyteriaLogicalVault GetMissingVaultFromSavedConfiguration(List<CyteriaVault> savedVaults, CyteriaVault vault, CyteriaServerError serverError)
        {
            // Method returns a logical display status and a error status
            CyteriaLogicalVault logicalVault = new CyteriaLogicalVault();
            List<CyteriaVault> listVaults = new List<CyteriaVault>();
            listVaults = savedVaults.Where(item => item.ID == vault.ID).ToList();
            // Requires a single saved vault with this ID. Duplicate IDs return an empty vault that
            // is still added to the list.
            if (listVaults.Count == 1)
            {
                logicalVault.Vault.Name = vault.Name;
                logicalVault.Vault.ID = vault.ID;
                logicalVault.Vault.Type = vault.Type;
                logicalVault.MonitoringStatus = vault.MonitoringStatus;
                logicalVault.Vault.AccessTestResult = AccessTestResult.NotExecuted;
                // Set logical status to not present due to three possible causes: removed, additional or with errors
                if (serverError == CyteriaServerError.NO_ERROR)
                {
                    logicalVault.Status = CyteriaVaultLogicalStatus.NotPresent;
                    logicalVault.Error = MapCyteriaVaultErrorToCyteriaLogicalVaultError(CyteriaVaultError.VAULT_NOT_FOUND, logicalVault);
                }
                else
                {
                    logicalVault.Status = CyteriaVaultLogicalStatus.Error;
                    logicalVault.Error = MapCyteriaVaultErrorToCyteriaLogicalVaultError(CyteriaVaultError.VAULT_NOT_READY, logicalVault);
                }
            }
            return logicalVault;
        }

        // Compose information
        private List<CyteriaLogicalVault> ComposeVaultsListForDisplay(List<CyteriaVault> savedVaults, List<CyteriaVault> currentVaults, CyteriaServerError serverError)
        {
            // Method to compose information
            List<CyteriaLogicalVault> logicalVaults = new List<CyteriaLogicalVault>();
            // Iterate over saved vaults first:
            foreach (CyteriaVault vault in savedVaults)
            {
                CyteriaLogicalVault logicalVault = new CyteriaLogicalVault();
                logicalVault = GetLogicalVaultFromCurrentConfiguration(currentVaults, vault);
                // Mising logical vault meaning that the server is not present or there is a change since last save
                if (string.IsNullOrEmpty(logicalVault.Vault.ID))
                {
                    logicalVault = GetMissingVaultFromSavedConfiguration(savedVaults, vault, serverError);
                }
                logicalVaults.Add(logicalVault);
            }
            // Iterate over current vaults to identify additional vaults registered to the server
            foreach (CyteriaVault currentVault in currentVaults)
            {
                CyteriaLogicalVault newVault = new CyteriaLogicalVault();
                newVault = GetLogicalVaultFromCurrentConfiguration(currentVaults, currentVault);
                // Add the new vault as logical if it is not in the list
                if (logicalVaults.Where(item => item.Vault.ID == currentVault.ID).ToList().Count == 0)
                {
                    logicalVaults.Add(newVault);
                }
            }
            return logicalVaults;
        }

        // Gets the list of nodes with logical status of error
        private List<string> GetListOfFailedNodes(List<CyteriaLogicalServerNode> logicalCurrentConfig)
        {
            // Generate list of failed nodes
            List<string> errorNodes = new List<string>();
            foreach (CyteriaLogicalServerNode logicalNode in logicalCurrentConfig)
            {
                // All errors:
                if (logicalNode.Error != CyteriaServerLogicalError.NO_ERROR)
                {
                    errorNodes.Add(logicalNode.ServerName);
                }
            }
            // Sorted so that the mail lists servers alphabetically.
            errorNodes.Sort();
            return errorNodes;
        }

        // Generates the notification e-mail content listing the failed servers
        private string GenerateEMailContent(List<CyteriaLogicalServerNode> logicalCurrentConfig)
        {
            // Generate mail content
            string content = string.Empty;
            // Generate list of failed servers
            List<string> failedNodes = GetListOfFailedNodes(logicalCurrentConfig);
            // List each failed server in the content
            foreach (string failingNode in failedNodes)
            {
                content = content + failingNode + Environment.NewLine;
            }
            // With no failures the content stays empty and no header is added.
            if (!string.IsNullOrEmpty(content))
            {
                content = "Following PoINT Storage Manager servers reported an error:" + Environment.NewLine + Environment.NewLine + content;
            }
            return content;
        }

        // Send notification e-mail
        public void SendEMail(string subject, string content)
        {
            try
            {
                // Create SMTP client
                SmtpClient smtpClient = new SmtpClient(_appSettings.SmtpServer);
                // Authenticates to the SMTP server with the service account's credentials (what
                // UseDefaultCredentials = true sets, which Mono's SmtpClient refuses).
                smtpClient.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials;
                // Create from e-mail address object
                MailAddress fromEmailAddress = new MailAddress(_appSettings.SenderEMail);
                // Create to e-mail address list
                string[] toEmailAddressList = _appSettings.RecipientEMail.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                // Create mail message
                MailMessage message = new MailMessage();
                message.From = fromEmailAddress;
                foreach (string to in toEmailAddressList)
                {
                    message.To.Add(to);
                }
                // Save reply to e-mail address
                MailAddress replyToEmailAddress = new MailAddress(_appSettings.SenderEMail);
                message.ReplyToList.Add(replyToEmailAddress);
                message.Subject = subject;
                message.SubjectEncoding = System.Text.Encoding.UTF8;
                message.Body = content;
                message.BodyEncoding = System.Text.Encoding.UTF8;
                message.IsBodyHtml = false;
                // Send email
                smtpClient.Send(message);
            }
            catch (FaultException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.Message);
            }
        }

        // Add server contract
        public void AddServer(CyteriaLogicalServerNode serverNode)
        {
            lock (_configLock)
            {
                try
                {
                    // Clear failed nodes
                    _failedNodes.Clear();
                    // Add server to current display configuration
                    DisplayConfiguration.Add(serverNode);
                    // Update core configuration
                    UpdateCoreConfiguration();
                }
                catch (FaultException ex)
                {
                    throw ex;
                }
                catch (Exception ex)
                {
                    throw new FaultException(ex.Message);
                }
            }
        }
        // Remove server contract
        public void RemoveServer(CyteriaLogicalServerNode serverNode)
        {
            lock (_configLock)
            {
                try
                {
                    // Search for the logical node corresponding to this server
                    int matchIndex = -1;
                    for (int idx = 0; idx < DisplayConfiguration.Count; idx++)
                    {
                        // Name matching is case-insensitive here, but the polling merge matches
                        // names exactly. When several names match, the last one is removed.
                        if (string.Equals(DisplayConfiguration[idx].ServerName, serverNode.ServerName, StringComparison.OrdinalIgnoreCase))
                        {
                            matchIndex = idx;
                        }
                    }

                    // Remove server from display configuration
                    if (matchIndex >= 0)
                    {
                        DisplayConfiguration.RemoveAt(matchIndex);
                    }

                    // Update core configuration
                    UpdateCoreConfiguration();
                }
                catch (FaultException ex)
                {
                    throw ex;
                }
                catch (Exception ex)
                {
                    throw new FaultException(ex.Message);
                }
            }
        }
        // Remove vaults contract
        public void RemoveVault(CyteriaLogicalServerNode serverNode, CyteriaLogicalVault vault)
        {
            lock (_configLock)
            {
                try
                {
                    // Search for the logical node and logical vault corresponding to this one
                    int matchNodeIndex = -1;
                    int matchVaultIndex = -1;
                    for (int nodeIdx = 0; nodeIdx < DisplayConfiguration.Count; nodeIdx++)
                    {
                        if (string.Equals(DisplayConfiguration[nodeIdx].ServerName, serverNode.ServerName, StringComparison.OrdinalIgnoreCase))
                        {
                            matchNodeIndex = nodeIdx;
                            for (int vaultIdx = 0; vaultIdx < DisplayConfiguration[nodeIdx].Vaults.Count; vaultIdx++)
                            {
                                // Only the first vault with this ID in the first matching server
                                // is removed.
                                if (DisplayConfiguration[nodeIdx].Vaults[vaultIdx].Vault.ID == vault.Vault.ID)
                                {
                                    matchVaultIndex = vaultIdx;
                                    break;
                                }
                            }
                            break;
                        }
                    }

                    if (matchNodeIndex >= 0 && matchVaultIndex >= 0)
                    {
                        DisplayConfiguration[matchNodeIndex].Vaults.RemoveAt(matchVaultIndex);
                    }
                    foreach (CyteriaLogicalServerNode logicalNode in DisplayConfiguration)
                    {
                        foreach (CyteriaServerNode savedNode in LastSavedConfiguration)
                        {
                            if (string.Equals(logicalNode.ServerName, savedNode.ServerName, StringComparison.OrdinalIgnoreCase))
                            {
                                // A vault count that differs from the saved one signals an early
                                // cycle, so the added/missing display is refreshed.
                                if (logicalNode.Vaults.Count != savedNode.Vaults.Count)
                                {
                                    // Update "added/missing vault count" display
                                    _updateEvent.Set();
                                    break;
                                }
                            }
                        }
                    }

                    // Update core configuration
                    UpdateCoreConfiguration();
                }
                catch (FaultException ex)
                {
                    throw ex;
                }
                catch (Exception ex)
                {
                    throw new FaultException(ex.Message);
                }
            }
        }
        // Switch vault monitoring status - identify vault ID and switch status
        public void SwitchVaultMonitoringStatus(CyteriaLogicalServerNode serverNode, CyteriaLogicalVault vault, CyteriaVaultMonitoringStatus monitoringStatus)
        {
            lock (_configLock)
            {
                try
                {
                    // Search for the logical node and logical vault corresponding to this one
                    foreach (CyteriaLogicalServerNode logicalNode in DisplayConfiguration)
                    {
                        if (string.Equals(logicalNode.ServerName, serverNode.ServerName, StringComparison.OrdinalIgnoreCase))
                        {
                            foreach (CyteriaLogicalVault logicalVault in logicalNode.Vaults)
                            {
                                // Every vault with this ID in every server whose name matches is
                                // switched. The save below makes the change persistent.
                                if (logicalVault.Vault.ID == vault.Vault.ID)
                                {
                                    // Set new monitoring status received as an input of the method
                                    logicalVault.MonitoringStatus = monitoringStatus;
                                }
                            }
                        }
                    }
                    UpdateCoreConfiguration();
                }
                catch (FaultException ex)
                {
                    throw ex;
                }
                catch (Exception ex)
                {
                    throw new FaultException(ex.Message);
                }
            }
        }
    }
}
