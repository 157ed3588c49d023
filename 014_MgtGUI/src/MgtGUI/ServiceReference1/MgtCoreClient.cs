#pragma warning disable 1591

namespace MgtGUI.ServiceReference1 {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CyteriaVaultError", Namespace="http://schemas.datacontract.org/2004/07/MgtSvc.Adapter")]
    public enum CyteriaVaultError : int {
        
        /// <summary>
        /// Vault is OK.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NO_ERROR = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VAULT_NOT_FOUND = 1,
        
        /// <summary>
        /// Vault is not ready to use.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VAULT_NOT_READY = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VAULT_BAD_ID = 3,
        
        /// <summary>
        /// Internal error.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INTERNAL_ERROR = 4,
    }
    
    /// <summary>
    /// Describes the logical status of a vault.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CyteriaVaultLogicalStatus", Namespace="http://schemas.datacontract.org/2004/07/MgtSvc")]
    public enum CyteriaVaultLogicalStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 0,
        
        /// <summary>
        /// The vault is active.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Active = 1,
        
        /// <summary>
        /// The vault is inactive.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Inactive = 2,
        
        /// <summary>
        /// The vault is missed on the server.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotPresent = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pending = 4,
    }
    
    /// <summary>
    /// Describes the physical status of a vault.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CyteriaVaultPhysicalStatus", Namespace="http://schemas.datacontract.org/2004/07/MgtSvc.Adapter")]
    public enum CyteriaVaultPhysicalStatus : int {
        
        /// <summary>
        /// Status undetermined.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Undefined = 0,
        
        /// <summary>
        /// Vault is active.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Active = 1,
        
        /// <summary>
        /// Vault is inactive.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Inactive = 2,
        
        /// <summary>
        /// Vault is not present.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotPresent = 3,
    }
    
    /// <summary>
    /// Describes the logical error status of a server.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CyteriaServerLogicalError", Namespace="http://schemas.datacontract.org/2004/07/MgtSvc")]
    public enum CyteriaServerLogicalError : int {
        
        /// <summary>
        /// No error.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NO_ERROR = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SRV_NOT_FOUND = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SRV_NO_ACCESS = 2,
        
        /// <summary>
        /// Server communication timeout.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SRV_COMM_TIMEOUT = 3,
        
        /// <summary>
        /// Server communication incompatiblility.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SRV_COMM_INCOMPATIBLE = 4,
        
        /// <summary>
        /// Unspecified error in server communication.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SRV_COMM_FAILED = 5,
        
        /// <summary>
        /// Invalid license key.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ILL_LICENSE_KEY = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NO_UID = 7,
        
        /// <summary>
        /// Internal error.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INTERNAL_ERROR = 8,
        
        /// <summary>
        /// Some Vaults are not actives.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VAULT_NOT_ACTIVE_LOGICAL_ERROR = 9,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CyteriaServerStatus", Namespace="http://schemas.datacontract.org/2004/07/MgtSvc")]
    public enum CyteriaServerStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoError = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Inactive = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotReady = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pending = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CyteriaVaultLogicalError", Namespace="http://schemas.datacontract.org/2004/07/MgtSvc")]
    public enum CyteriaVaultLogicalError : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NO_ERROR = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VAULT_NOT_FOUND = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VAULT_NOT_READY = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VAULT_BAD_ID = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        INTERNAL_ERROR = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CyteriaVaultMonitoringStatus", Namespace="http://schemas.datacontract.org/2004/07/MgtSvc")]
    public enum CyteriaVaultMonitoringStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotMonitored = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Monitored = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AccessTestResult", Namespace="http://schemas.datacontract.org/2004/07/MgtSvc.Adapter")]
    public enum AccessTestResult : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DirectoryNotPresent = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessDenied = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotExecuted = 4,
    }
    
    /// <summary>
    /// Manager Core Service.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference1.IMgtCore")]
    public interface IMgtCore {
        
        /// <summary>
        /// Get the fully qualified name of this machine.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMgtCore/GetLocalHostFullyQualifiedDomainName", ReplyAction="http://tempuri.org/IMgtCore/GetLocalHostFullyQualifiedDomainNameResponse")]
        string GetLocalHostFullyQualifiedDomainName();
        
        /// <summary>
        /// Get the start timestamp of last monitoring update.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMgtCore/GetStartUpdateTimestamp", ReplyAction="http://tempuri.org/IMgtCore/GetStartUpdateTimestampResponse")]
        System.DateTime GetStartUpdateTimestamp();
        
        /// <summary>
        /// Get the app settings used by the manager service.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMgtCore/GetAppSettings", ReplyAction="http://tempuri.org/IMgtCore/GetAppSettingsResponse")]
        MgtGUI.ServiceReference1.AppSettings GetAppSettings();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMgtCore/LoadAppSettings", ReplyAction="http://tempuri.org/IMgtCore/LoadAppSettingsResponse")]
        void LoadAppSettings(string path);
        
        /// <summary>
        /// Save the app settings in the given path.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMgtCore/SaveAppSettings", ReplyAction="http://tempuri.org/IMgtCore/SaveAppSettingsResponse")]
        void SaveAppSettings(string path, MgtGUI.ServiceReference1.AppSettings appSettings, bool bSaveAppSettings);
        
        /// <summary>
        /// Save the monitoring configuration in the given path.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMgtCore/SaveConfiguration", ReplyAction="http://tempuri.org/IMgtCore/SaveConfigurationResponse")]
        void SaveConfiguration(string path, bool bSaveConfiguration);
        
        /// <summary>
        /// Send an e-mail message with the given subject and content.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMgtCore/SendEMail", ReplyAction="http://tempuri.org/IMgtCore/SendEMailResponse")]
        void SendEMail(string subject, string content);
        
        /// <summary>
        /// Get the last server name asked to configure.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMgtCore/GetLastServerAsked", ReplyAction="http://tempuri.org/IMgtCore/GetLastServerAskedResponse")]
        string GetLastServerAsked();
        
        /// <summary>
        /// Get the file path for monitoring configuration files.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMgtCore/GetConfigFilesPath", ReplyAction="http://tempuri.org/IMgtCore/GetConfigFilesPathResponse")]
        string GetConfigFilesPath();
        
        /// <summary>
        /// Get the full path of servers configuration file.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMgtCore/GetServersConfigFilePath", ReplyAction="http://tempuri.org/IMgtCore/GetServersConfigFilePathResponse")]
        string GetServersConfigFilePath();
        
        /// <summary>
        /// Get the full path of settings configuration file.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMgtCore/GetSettingsConfigFilePath", ReplyAction="http://tempuri.org/IMgtCore/GetSettingsConfigFilePathResponse")]
        string GetSettingsConfigFilePath();
        
        /// <summary>
        /// Set the file path for new monitoring configuration files.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMgtCore/SetConfigFilesPath", ReplyAction="http://tempuri.org/IMgtCore/SetConfigFilesPathResponse")]
        void SetConfigFilesPath(string configFilesPath, bool bOverwrite);
        
        /// <summary>
        /// Get monitoring configuration data (flat list of logical server nodes with its associated logical vaults).
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMgtCore/GetDisplayConfiguration", ReplyAction="http://tempuri.org/IMgtCore/GetDisplayConfigurationResponse")]
        MgtGUI.ServiceReference1.CyteriaLogicalServerNode[] GetDisplayConfiguration();
        
        /// <summary>
        /// Add the given server node to the monitoring list.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMgtCore/AddServer", ReplyAction="http://tempuri.org/IMgtCore/AddServerResponse")]
        void AddServer(MgtGUI.ServiceReference1.CyteriaLogicalServerNode serverNode);
        
        /// <summary>
        /// Remove the given server node from the monitoring list.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMgtCore/RemoveServer", ReplyAction="http://tempuri.org/IMgtCore/RemoveServerResponse")]
        void RemoveServer(MgtGUI.ServiceReference1.CyteriaLogicalServerNode serverNode);
        
        /// <summary>
        /// Remove the given vault from the monitoring list.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMgtCore/RemoveVault", ReplyAction="http://tempuri.org/IMgtCore/RemoveVaultResponse")]
        void RemoveVault(MgtGUI.ServiceReference1.CyteriaLogicalServerNode serverNode, MgtGUI.ServiceReference1.CyteriaLogicalVault vault);
        
        /// <summary>
        /// Switch the vault monitoring status.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMgtCore/SwitchVaultMonitoringStatus", ReplyAction="http://tempuri.org/IMgtCore/SwitchVaultMonitoringStatusResponse")]
        void SwitchVaultMonitoringStatus(MgtGUI.ServiceReference1.CyteriaLogicalServerNode serverNode, MgtGUI.ServiceReference1.CyteriaLogicalVault vault, MgtGUI.ServiceReference1.CyteriaVaultMonitoringStatus monitoringStatus);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IMgtCoreChannel : MgtGUI.ServiceReference1.IMgtCore, System.ServiceModel.IClientChannel {
    }
    
    /// <summary>
    /// The client of the monitoring service, its endpoint (address and binding) read from the
    /// application configuration's client endpoint of the given name.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class MgtCoreClient : System.ServiceModel.ClientBase<MgtGUI.ServiceReference1.IMgtCore>, MgtGUI.ServiceReference1.IMgtCore {
        
        public MgtCoreClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public string GetLocalHostFullyQualifiedDomainName() {
            return base.Channel.GetLocalHostFullyQualifiedDomainName();
        }
        
        public System.DateTime GetStartUpdateTimestamp() {
            return base.Channel.GetStartUpdateTimestamp();
        }
        
        public MgtGUI.ServiceReference1.AppSettings GetAppSettings() {
            return base.Channel.GetAppSettings();
        }
        
        public void LoadAppSettings(string path) {
            base.Channel.LoadAppSettings(path);
        }
        
        public void SaveAppSettings(string path, MgtGUI.ServiceReference1.AppSettings appSettings, bool bSaveAppSettings) {
            base.Channel.SaveAppSettings(path, appSettings, bSaveAppSettings);
        }
        
        public void SaveConfiguration(string path, bool bSaveConfiguration) {
            base.Channel.SaveConfiguration(path, bSaveConfiguration);
        }
        
        public void SendEMail(string subject, string content) {
            base.Channel.SendEMail(subject, content);
        }
        
        public string GetLastServerAsked() {
            return base.Channel.GetLastServerAsked();
        }
        
        public string GetConfigFilesPath() {
            return base.Channel.GetConfigFilesPath();
        }
        
        public string GetServersConfigFilePath() {
            return base.Channel.GetServersConfigFilePath();
        }
        
        public string GetSettingsConfigFilePath() {
            return base.Channel.GetSettingsConfigFilePath();
        }
        
        public void SetConfigFilesPath(string configFilesPath, bool bOverwrite) {
            base.Channel.SetConfigFilesPath(configFilesPath, bOverwrite);
        }
        
        public MgtGUI.ServiceReference1.CyteriaLogicalServerNode[] GetDisplayConfiguration() {
            return base.Channel.GetDisplayConfiguration();
        }
        
        public void AddServer(MgtGUI.ServiceReference1.CyteriaLogicalServerNode serverNode) {
            base.Channel.AddServer(serverNode);
        }
        
        public void RemoveServer(MgtGUI.ServiceReference1.CyteriaLogicalServerNode serverNode) {
            base.Channel.RemoveServer(serverNode);
        }
        
        public void RemoveVault(MgtGUI.ServiceReference1.CyteriaLogicalServerNode serverNode, MgtGUI.ServiceReference1.CyteriaLogicalVault vault) {
            base.Channel.RemoveVault(serverNode, vault);
        }
        
        public void SwitchVaultMonitoringStatus(MgtGUI.ServiceReference1.CyteriaLogicalServerNode serverNode, MgtGUI.ServiceReference1.CyteriaLogicalVault vault, MgtGUI.ServiceReference1.CyteriaVaultMonitoringStatus monitoringStatus) {
            base.Channel.SwitchVaultMonitoringStatus(serverNode, vault, monitoringStatus);
        }
    }
}

#pragma warning restore 1591
