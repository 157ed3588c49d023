using System.ServiceModel;
using System.Collections.Generic;
using MgtSvc.Adapter;
using System;

namespace MgtSvc
{
    [ServiceContract]
    public interface IMgtCore
    {
        /// <summary>
        /// Returns the host computer full qualified domain name
        /// Includes host name and domain suffix
        /// </summary>
        [OperationContract]
        string GetLocalHostFullyQualifiedDomainName();

        /// <summary>
        /// Returns the timestamp the update process was started.
        /// </summary>
        [OperationContract]
        DateTime GetStartUpdateTimestamp();

        /// <summary>
        /// Returns the application settings read by MGT Service.
        /// </summary>
        [OperationContract]
        AppSettings GetAppSettings();

        /// <summary>
        /// Loads the settings within a file into MGT Service.
        /// </summary>
        [OperationContract]
        void LoadAppSettings(string path);

        /// <summary>
        /// Send the application settings to MGT Service for saving them on a file.
        /// </summary>
        [OperationContract]
        void SaveAppSettings(string path, AppSettings appSettings, 
            bool bSaveAppSettings);

        /// <summary>
        /// Saves the MGT Service configuration.
        /// </summary>
        [OperationContract]
        void SaveConfiguration(string path, bool bSaveConfiguration);

        /// <summary>
        /// Sends an email with supplied content via settings 
        /// from AppSetting.
        /// </summary>
        [OperationContract]
        void SendEMail(string subject, string content);

        /// <summary>
        /// Exposed over WCF; every data type in these signatures must stay serializable for the
        /// client.
        /// </summary>
        [OperationContract]
        string GetLastServerAsked();

        [OperationContract]
        string GetConfigFilesPath();

        [OperationContract]
        string GetServersConfigFilePath();

        [OperationContract]
        string GetSettingsConfigFilePath();

        /// <summary>
        /// The bOverwrite argument is passed through to the service; what it overwrites is decided
        /// there.
        /// </summary>
        [OperationContract]
        void SetConfigFilesPath(string configFilesPath, bool bOverwrite);

        [OperationContract]
        List<CyteriaLogicalServerNode> GetDisplayConfiguration();

        [OperationContract]
        void AddServer(CyteriaLogicalServerNode serverNode);

        [OperationContract]
        void RemoveServer(CyteriaLogicalServerNode serverNode);

        [OperationContract]
        void RemoveVault(CyteriaLogicalServerNode serverNode, CyteriaLogicalVault vault);

        [OperationContract]
        void SwitchVaultMonitoringStatus(CyteriaLogicalServerNode serverNode, CyteriaLogicalVault vault,
            CyteriaVaultMonitoringStatus monitoringStatus);
    }
}
