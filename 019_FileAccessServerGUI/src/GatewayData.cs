using System.Collections.Generic;

namespace FileAccessServerGUI
{
    /// <summary>
    /// The configurations that DatabaseGateway.GetConfigurationsData reads.
    /// </summary>
    public class FileAccessServerInfoList
    {
        public List<FileAccessServerInformation> InfoList { get; set; }

        public FileAccessServerInfoList()
        {
            InfoList = new List<FileAccessServerInformation>();
        }
    }

    /// <summary>
    /// One row of the configurations table; AdditionalConfig holds the fields read out of its XML.
    /// </summary>
    public class FileAccessServerInformation
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public int State { get; set; }
        public string ConfigText { get; set; }
        public AdditionalConfigInformation AdditionalConfig { get; set; } = new AdditionalConfigInformation();
    }

    public class AdditionalConfigInformation
    {
        public string SystemName { get; set; }
        public string ManagementInterface { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int ServerMode { get; set; }
    }

    /// <summary>
    /// One row of the servers table; Status and Remove are blank grid columns.
    /// </summary>
    public class ServerInformation
    {
        public string FQDN { get; set; }
        public string LastAddress { get; set; }
        public int Connection { get; set; }
        public int State { get; set; }
        public string LastUpdate { get; set; }
        public string Status { get; set; }
        public string Remove { get; set; }
    }

    /// <summary>
    /// One row of the devices table with the count of its instances; Status is a blank grid column.
    /// </summary>
    public class DeviceInformation
    {
        public int ID { get; set; }
        public int InstanceCount { get; set; }
        public string UID { get; set; }
        public string Type { get; set; }
        public int State { get; set; }
        public int Priority { get; set; }
        public string Name { get; set; }
        public string HomeServer { get; set; }
        public string Configuration { get; set; }
        public string Status { get; set; }
    }
}
