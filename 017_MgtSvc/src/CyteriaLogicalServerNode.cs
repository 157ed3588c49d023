using System;
using System.Collections.Generic;
using MgtSvc.Adapter;

namespace MgtSvc
{
    /// <summary>
    /// A monitored server as the clients see it: the queried node's figures with logical status and
    /// error. Sorting follows ServerName. A node that arrives from a client through WCF is built
    /// without this constructor, so its Vaults can be null.
    /// </summary>
    public class CyteriaLogicalServerNode : IComparable<CyteriaLogicalServerNode>
    {
        /// <summary>
        /// Internal member variables
        /// </summary>
        private string _serverName;
        private string _cyteriaVersion;
        private UInt64 _licensedDataVolume;
        private UInt64 _usedDataVolume;
        private CyteriaServerLogicalError _error;
        private CyteriaServerStatus _status;
        private List<CyteriaLogicalVault> _vaults;

        /// <summary>
        /// Constructor
        /// </summary>
        public CyteriaLogicalServerNode()
        {
            _serverName = string.Empty;
            _cyteriaVersion = string.Empty;
            _vaults = new List<CyteriaLogicalVault>();
        }

        /// <summary>
        /// Public member get- an set- functions
        /// </summary>
        public string ServerName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }

        public string CYTERIAVersion
        {
            get { return _cyteriaVersion; }
            set { _cyteriaVersion = value; }
        }

        public UInt64 LicensedDataVolume
        {
            get { return _licensedDataVolume; }
            set { _licensedDataVolume = value; }
        }

        public UInt64 UsedDataVolume
        {
            get { return _usedDataVolume; }
            set { _usedDataVolume = value; }
        }

        public CyteriaServerLogicalError Error
        {
            get { return _error; }
            set { _error = value; }
        }

        public CyteriaServerStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public List<CyteriaLogicalVault> Vaults
        {
            get { return _vaults; }
            set { _vaults = value; }
        }

        public int CompareTo(CyteriaLogicalServerNode other)
        {
            return this.ServerName.CompareTo(other.ServerName);
        }
    }

    /// <summary>
    /// A vault as the clients see it: the vault's data with its logical status, monitoring status
    /// and error. Sorting follows Vault.Type, then Vault.Name.
    /// </summary>
    public class CyteriaLogicalVault : IComparable<CyteriaLogicalVault>
    {
        /// <summary>
        /// Internal member variables
        /// </summary>
        private CyteriaVault _vault;
        private CyteriaVaultLogicalStatus _status;
        private CyteriaVaultMonitoringStatus _monitoringStatus;
        private CyteriaVaultLogicalError _error;

        /// <summary>
        /// Constructor
        /// </summary>
        public CyteriaLogicalVault()
        {
            _vault = new CyteriaVault();
        }

        /// <summary>
        /// Public member get- an set- functions
        /// </summary>
        public CyteriaVault Vault
        {
            get { return _vault; }
            set { _vault = value; }
        }

        public CyteriaVaultLogicalStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public CyteriaVaultMonitoringStatus MonitoringStatus
        {
            get { return _monitoringStatus; }
            set { _monitoringStatus = value; }
        }

        public CyteriaVaultLogicalError Error
        {
            get { return _error; }
            set { _error = value; }
        }

        public int CompareTo(CyteriaLogicalVault other)
        {
            int result = this.Vault.Type.CompareTo(other.Vault.Type);
            if (result == 0)
            {
                result = this.Vault.Name.CompareTo(other.Vault.Name);
            }
            return result;
        }
    }
}
