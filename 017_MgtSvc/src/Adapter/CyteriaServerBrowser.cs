/*
 * Queries one storage server through a native session API and turns the answers into managed
 * result objects. CyteriaAdapter.GetCyteriaServer connects by name, then reads server info,
 * license info, the vault list and each vault's details, and disconnects. It threads a single ref
 * error code through these calls so that the first server-level failure skips the remaining steps.
 * Native error codes are mapped onto the CyteriaServerError and CyteriaVaultError enums and stored
 * on the returned node and its vaults. CyteriaServerNode owns a list of CyteriaVault objects, and
 * each vault owns one CyteriaVaultInfo; nodes and vaults sort by name through CompareTo.
 */
using System;
using System.Collections.Generic;
using PoINT.TSM.Base;
using System.Runtime.InteropServices;
using MgtSvc.Adapter;

namespace MgtSvc.Adapter
{
    /// <summary>
    /// Plain result holder filled in by GetCyteriaServer; its fields keep their constructor or
    /// default values for any step that failed or was skipped.
    /// </summary>
    public class CyteriaServerNode : IComparable<CyteriaServerNode>
    {
        /// <summary>
        /// Internal member variables
        /// </summary>
        private string _serverName;
        /// <summary>
        /// Stays empty when the server info call fails or is skipped.
        /// </summary>
        private string _cyteriaVersion;
        /// <summary>
        /// Like UsedDataVolume, this stays 0 unless the native license call returns true.
        /// </summary>
        private UInt64 _licensedDataVolume;
        private UInt64 _usedDataVolume;
        /// <summary>
        /// Replaced with a copy of the collected vaults only when the vault list was read
        /// successfully; otherwise it keeps the empty list from the constructor.
        /// </summary>
        private List<CyteriaVault> _vaults;
        /// <summary>
        /// Not set by the constructor, so it starts as NO_ERROR, the enum member with value 0.
        /// </summary>
        private CyteriaServerError _error;

        /// <summary>
        /// Constructor
        /// </summary>
        public CyteriaServerNode()
        {
            // Created up front so callers can enumerate Vaults without a null check, even when the
            // connection failed.
            _vaults = new List<CyteriaVault>();
            _serverName = string.Empty;
            _cyteriaVersion = string.Empty;
        }

        /// <summary>
        /// Public member get- an set- functions
        /// </summary>
        public CyteriaServerError Error
        {
            get { return _error; }
            set { _error = value; }
        }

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

        /// <summary>
        /// Returns a List of all Vaults found on the server
        /// </summary>
        public List<CyteriaVault> Vaults
        {
            get { return _vaults; }
            set { _vaults = value; }
        }

        /// <summary>
        /// Orders nodes by ServerName with the culture-sensitive string.CompareTo, so List.Sort
        /// puts servers in name order. Both this node's name and the other node must be non-null,
        /// or the call throws.
        /// </summary>
        public int CompareTo(CyteriaServerNode other)
        {
            return this.ServerName.CompareTo(other.ServerName);
        }
    }
    
    /// <summary>
    /// Per-vault counters copied field by field from the native vault info. All of them stay 0 or
    /// false when the native call for that vault returns false.
    /// </summary>
    public class CyteriaVaultInfo
    {
        /// <summary>
        /// Internal member variables
        /// </summary>
        private CyteriaVaultPhysicalStatus _status;
        private UInt64 _totalCapacity;
        private UInt64 _usedCapacity;
        private bool _hasCapacityTier;
        private bool _hasArchiveTier;
        private UInt64 _managedFiles;
        private UInt64 _managedBytes;
        private UInt64 _filesInCapacityTier;
        private UInt64 _byteInCapacityTier;
        private UInt64 _filesInArchiveTier;
        private UInt64 _byteInArchiveTier;
        private UInt64 _numArchiveVolumes;

        /// <summary>
        /// Constructor
        /// </summary>
        public CyteriaVaultInfo()
        {
            // Undefined marks a vault whose details were never read. GetCyteriaServer overwrites
            // it only when TsmVaultGetInfo returns true.
            _status = CyteriaVaultPhysicalStatus.Undefined;
        }

        /// <summary>
        ///  Public member get- an set- functions
        /// </summary>
        public CyteriaVaultPhysicalStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public UInt64 TotalCapacity
        {
            get { return _totalCapacity; }
            set { _totalCapacity = value; }
        }

        public UInt64 UsedCapacity
        {
            get { return _usedCapacity; }
            set { _usedCapacity = value; }
        }

        public bool HasCapacityTier
        {
            get { return _hasCapacityTier; }
            set { _hasCapacityTier = value; }
        }

        public bool HasArchiveTier
        {
            get { return _hasArchiveTier; }
            set { _hasArchiveTier = value; }
        }

        public UInt64 ManagedFiles
        {
            get { return _managedFiles; }
            set { _managedFiles = value; }
        }

        public UInt64 ManagedBytes
        {
            get { return _managedBytes; }
            set { _managedBytes = value; }
        }

        public UInt64 FilesInCapacityTier
        {
            get { return _filesInCapacityTier; }
            set { _filesInCapacityTier = value; }
        }

        public UInt64 ByteInCapacityTier
        {
            get { return _byteInCapacityTier; }
            set { _byteInCapacityTier = value; }
        }

        public UInt64 FilesInArchiveTier
        {
            get { return _filesInArchiveTier; }
            set { _filesInArchiveTier = value; }
        }

        public UInt64 ByteInArchiveTier
        {
            get { return _byteInArchiveTier; }
            set { _byteInArchiveTier = value; }
        }


        public UInt64 NumArchiveVolumes
        {
            get { return _numArchiveVolumes; }
            set { _numArchiveVolumes = value; }
        }
    }

    /// <summary>
    /// One vault as reported by the server, with its identity, its details in VaultInfo and its own
    /// error code, which is separate from the server's.
    /// </summary>
    public class CyteriaVault : IComparable<CyteriaVault>
    {
        /// <summary>
        /// Internal member variables
        /// </summary>
        private string _ID;
        private string _name;
        private string _type;
        /// <summary>
        /// Not initialised by the constructor, so it is null until set; CopyTsmVaultToCyteriaVault
        /// fills it from the native record.
        /// </summary>
        private string _folderPath;
        private CyteriaVaultInfo _vaultInfo;
        /// <summary>
        /// Defaults to NotMonitored, the first enum member, because nothing in the adapter sets it.
        /// </summary>
        private CyteriaVaultMonitoringStatus _monitoringStatus;
        /// <summary>
        /// Defaults to Success, the first member of AccessTestResult, until something assigns it;
        /// the adapter does not.
        /// </summary>
        private AccessTestResult _accessTestResult;
        private CyteriaVaultError _error;

        /// <summary>
        /// Constructor
        /// </summary>
        public CyteriaVault()
        {
            _ID = string.Empty;
            _name = string.Empty;
            _type = string.Empty;
            // Gives every vault a non-null VaultInfo, so readers need no null check even if the
            // caller never assigns one.
            _vaultInfo = new CyteriaVaultInfo();
        }

        /// <summary>
        /// Public member get- an set- functions
        /// </summary>
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string FolderPath
        {
            get { return _folderPath; }
            set { _folderPath = value; }
        }

        public CyteriaVaultInfo VaultInfo
        {
            get { return _vaultInfo; }
            set { _vaultInfo = value; }
        }

        public CyteriaVaultMonitoringStatus MonitoringStatus
        {
            get { return _monitoringStatus; }
            set { _monitoringStatus = value; }
        }

        public AccessTestResult AccessTestResult
        {
            get { return _accessTestResult; }
            set { _accessTestResult = value; }
        }

        public CyteriaVaultError Error
        {
            get { return _error; }
            set { _error = value; }
        }

        public int CompareTo(CyteriaVault other)
        {
            // Same ordering rule as the server node: culture-sensitive comparison on Name, so
            // neither name nor other may be null.
            return this.Name.CompareTo(other.Name);
        }
    }

    /// <summary>
    /// Undefined is listed first, so it is also the value of an unassigned field of this type.
    /// </summary>
    public enum CyteriaVaultPhysicalStatus
    {
        Undefined,
        Active,
        Inactive,
        NotPresent
    }

    /// <summary>
    /// Members are numbered from 0 in declaration order, so inserting or reordering entries changes
    /// the numeric value of every entry after them.
    /// </summary>
    public enum CyteriaServerError
    {
        NO_ERROR = 0,
        SRV_NOT_FOUND, /**< The server could not be found (connection failed, dns lookup fail, etc.) */
        SRV_NO_ACCESS, /**< Access denied                                     */
        SRV_COMM_TIMEOUT, /**< Communication async waiting timed out             */
        SRV_COMM_INCOMPATIBLE, /**< Communication error                               */
	    SRV_COMM_FAILED, /**< Communication error                               */
        ILL_LICENSE_KEY, /**< The license key was found to be invalid           */
        NO_UID, /**< Returned by a metadata search                     */
        INTERNAL_ERROR, /**< Internal error (bad_alloc, program error)         */
        VAULT_NOT_ACTIVE_LOGICAL_ERROR /** The underlying vault is not active */
    }

    public enum CyteriaVaultError
    {
        NO_ERROR = 0,
        VAULT_NOT_FOUND, /**< The vaultId was not found (bad vaultId)                     */
        VAULT_NOT_READY, /**< The vault for some reason can not be used at the moment    */
        VAULT_BAD_ID, /**< The vault ID is corrupt                                    */
        INTERNAL_ERROR /**< Internal error (bad_alloc, program error)                  */
    }

    public enum AccessTestResult
    {
        Success,
        Error,
        DirectoryNotPresent,
        AccessDenied,
        NotExecuted
    }

    /// <summary>
    /// The one operation the adapter exposes: build a complete server snapshot from a server name.
    /// </summary>
    interface ICyteriaAdapter
    {
        CyteriaServerNode GetCyteriaServer(string serverName);
    }

    /// <summary>
    /// Turns one native session into a CyteriaServerNode. Failures are returned in the Error fields and
    /// never thrown to the caller.
    /// </summary>
    class CyteriaAdapter : ICyteriaAdapter
    {
        /// <summary>
        /// Maps the native vault type to the display string stored in CyteriaVault.Type. Both
        /// TSM_VAULT_TYPE_NA and any unlisted type give "n/a".
        /// </summary>
        private String MapTsmVaultTypeToCyteriaVaultType(tsmVaultType tsmVaultType)
        {
            switch (tsmVaultType)
            {
                case tsmVaultType.TSM_VAULT_TYPE_NA:
                    return "n/a";
                case tsmVaultType.TSM_VAULT_TYPE_STANDARD_FS:
                    return "StandardFileSystem";
                case tsmVaultType.TSM_VAULT_TYPE_VO_VFS:
                    return "PoINT_VFS";
                case tsmVaultType.TSM_VAULT_TYPE_TAFS:
                    return "PoINT_TAFS";
                case tsmVaultType.TSM_VAULT_VO_NETAPP_FILER:
                    return "NetApp_FAS";
                case tsmVaultType.TSM_VAULT_VO_EMC_DRIVER:
                    return "EMC_FileMover";
                default:
                    return "n/a";
            }
        }

        /// <summary>
        /// Only success and the three vault-specific codes have their own value; every other native
        /// code, including communication failures that occur during a vault query, becomes
        /// INTERNAL_ERROR.
        /// </summary>
        private CyteriaVaultError MapTsmErrToCyteriaVaultError(tsmErr tsmError)
        {
            switch (tsmError)
            {
                case tsmErr.TSM_SUCCESS:
                    return CyteriaVaultError.NO_ERROR;
                case tsmErr.TSM_E_VAULT_NOT_FOUND:
                    return CyteriaVaultError.VAULT_NOT_FOUND;
                case tsmErr.TSM_E_VAULT_NOT_READY:
                    return CyteriaVaultError.VAULT_NOT_READY;
                case tsmErr.TSM_E_VAULT_BAD_ID:
                    return CyteriaVaultError.VAULT_BAD_ID; 
                default:
                    return CyteriaVaultError.INTERNAL_ERROR;
            }
        }

        /// <summary>
        /// TSM_E_ILL_LICENSE is not listed here and would become INTERNAL_ERROR; GetCyteriaServer
        /// clears it before it can get this far.
        /// </summary>
        private CyteriaServerError MapTsmErrToCyteriaServerError(tsmErr tsmError)
        {
            switch (tsmError)
            {
                case tsmErr.TSM_SUCCESS:
                    return CyteriaServerError.NO_ERROR;
                case tsmErr.TSM_E_SRV_COMM_FAILED:
                    return CyteriaServerError.SRV_COMM_FAILED;
                case tsmErr.TSM_E_SRV_COMM_TIMEOUT:
                    return CyteriaServerError.SRV_COMM_TIMEOUT;
                case tsmErr.TSM_E_SRV_NOT_FOUND:
                    return CyteriaServerError.SRV_NOT_FOUND;
                case tsmErr.TSM_E_SRV_NO_ACCESS:
                    return CyteriaServerError.SRV_NO_ACCESS;
                case tsmErr.TSM_E_SRV_COMM_INCOMPATIBLE:
                    return CyteriaServerError.SRV_COMM_INCOMPATIBLE;
                case tsmErr.TSM_E_ILL_LICENSE_KEY:
                    return CyteriaServerError.ILL_LICENSE_KEY;
                case tsmErr.TSM_W_NO_UID:
                    return CyteriaServerError.NO_UID;
                default:
                    return CyteriaServerError.INTERNAL_ERROR;
            }
        }

        /// <summary>
        /// Builds a vault from the native record. The info object and error are passed in by the
        /// caller, so a failed detail query still yields a vault with a default VaultInfo and a
        /// non-zero Error.
        /// </summary>
        private CyteriaVault CopyTsmVaultToCyteriaVault(tsmVault tsmvault, CyteriaVaultInfo vaultInfo, CyteriaVaultError error)
        {
            CyteriaVault vault = new CyteriaVault
            {
                ID = tsmvault.VaultID,
                Name = tsmvault.VaultName,
                FolderPath = tsmvault.FolderPath,
                Type = MapTsmVaultTypeToCyteriaVaultType(tsmvault.VaultType),
                VaultInfo = vaultInfo,
                Error = error
            };

            return vault;
        }

        /// <summary>
        /// Every step passes tsmError by ref, and each later step runs only while it still equals
        /// TSM_SUCCESS. The first server-level failure therefore decides cyteriaServer.Error, and
        /// the fields from the steps it skipped stay at their defaults.
        /// </summary>
        public CyteriaServerNode GetCyteriaServer(string serverName)
        {
            CyteriaServerNode cyteriaServer = new CyteriaServerNode();
            List<CyteriaVault> cyteriaVaults = new List<CyteriaVault>();

            // Starting at TSM_SUCCESS matters: the catch block and the disconnect read this same
            // variable.
            tsmErr tsmError = tsmErr.TSM_SUCCESS;

            /// Initialized using IntPtr.Zero
            IntPtr pSESSION = IntPtr.Zero;

            try
            {
                uint cnt = 0;

                /// Set return value
                cyteriaServer.ServerName = serverName;

                // The connection result is reported only through tsmError. A non-zero pSESSION is
                // what later triggers the disconnect.
                pSESSION = TsmCommon.TsmSrvConnect(IntPtr.Zero, ref tsmError, cyteriaServer.ServerName);

                /// Check if something went wrong?
                if (tsmError != tsmErr.TSM_SUCCESS)
                {
                    cyteriaServer.Error = MapTsmErrToCyteriaServerError(tsmError);
                }
                else
                {
                    /// Request SrvInfo
                    tsmSrvInfo structSrvInfo = new tsmSrvInfo();
                    // The length field is filled with the marshalled size of the struct before the
                    // call, as each native info request here does.
                    structSrvInfo.StructLength = (uint)Marshal.SizeOf(typeof(tsmSrvInfo));

                    // If the call returns false, CYTERIAVersion stays empty. Any error it wrote
                    // into tsmError stops the license and vault steps.
                    if (tsmError == tsmErr.TSM_SUCCESS && TsmCommon.TsmSrvGetInfo(IntPtr.Zero, ref tsmError, pSESSION, ref structSrvInfo))
                    {
                        cyteriaServer.CYTERIAVersion = structSrvInfo.ServerVersion;
                    }

                    /// Request LicenseInfo
                    if (tsmError == tsmErr.TSM_SUCCESS)
                    {
                        tsmLicenseInfo structLicenseInfo = new tsmLicenseInfo();
                        structLicenseInfo.StructLength = (uint)Marshal.SizeOf(typeof(tsmLicenseInfo));

                        // The licensed and used volumes are copied only on a true return;
                        // otherwise they remain 0.
                        if (TsmCommon.TsmSrvGetLicenseInfo(IntPtr.Zero, ref tsmError, pSESSION, ref structLicenseInfo))
                        {
                            cyteriaServer.LicensedDataVolume = structLicenseInfo.LicensedDataVolume;
                            cyteriaServer.UsedDataVolume = structLicenseInfo.UsedDataVolume;
                        }

                        // An invalid-license result is cleared here so that the vault list is
                        // still read. The node then reports NO_ERROR, with whatever license
                        // volumes were copied above.
                        if (tsmError == tsmErr.TSM_E_ILL_LICENSE)
                        {
                            tsmError = tsmErr.TSM_SUCCESS;
                        }
                    }

                    /// Get size of array 
                    if (tsmError == tsmErr.TSM_SUCCESS)
                    {
                        // First call passes a null buffer and uses only the returned count, which
                        // sizes the array below.
                        cnt = TsmCommon.TsmSrvGetStorageVaults(IntPtr.Zero, ref tsmError, pSESSION, null);
                    }

                    // If an earlier step failed, cnt is still 0, which gives an empty array; the
                    // branches that follow are skipped.
                    tsmVault[] ListeTsmVaults = new tsmVault[cnt];

                    if (tsmError == tsmErr.TSM_SUCCESS)
                    {
                        // Second call fills the array allocated from the first count. The loop
                        // below walks the array's length, not the reassigned cnt.
                        cnt = TsmCommon.TsmSrvGetStorageVaults(IntPtr.Zero, ref tsmError, pSESSION, ListeTsmVaults);
                    }
                    
                    /// No error?
                    if (tsmError == tsmErr.TSM_SUCCESS)
                    {
                        // A failed detail query does not stop the loop. For example, if vault A
                        // returns TSM_E_VAULT_NOT_READY, A is still added with Error
                        // VAULT_NOT_READY, Status Undefined and zero counters, and vault B is then
                        // queried normally.
                        foreach (var tsmVault in ListeTsmVaults)
                        {
                            CyteriaVaultInfo cyteriaVaultInfo = new CyteriaVaultInfo();
                            tsmVaultInfo structVaultInfo = new tsmVaultInfo();
                            structVaultInfo.StructLength = (uint)Marshal.SizeOf(typeof(tsmVaultInfo));

                            if (TsmCommon.TsmVaultGetInfo(IntPtr.Zero, ref tsmError, pSESSION, tsmVault.VaultID, ref structVaultInfo))
                            {
                                // Online maps to Active and offline to Inactive; Undefined remains
                                // only when the call itself returned false.
                                if (structVaultInfo.IsOnLine == true)
                                {
                                    cyteriaVaultInfo.Status = CyteriaVaultPhysicalStatus.Active;
                                }
                                else if (structVaultInfo.IsOnLine == false)
                                {
                                    cyteriaVaultInfo.Status = CyteriaVaultPhysicalStatus.Inactive;
                                }

                                cyteriaVaultInfo.ByteInArchiveTier = structVaultInfo.ByteInArchiveTier;
                                cyteriaVaultInfo.ByteInCapacityTier = structVaultInfo.ByteInCapacityTier;
                                cyteriaVaultInfo.FilesInArchiveTier = structVaultInfo.FilesInArchiveTier;
                                cyteriaVaultInfo.FilesInCapacityTier = structVaultInfo.FilesInCapacityTier;
                                cyteriaVaultInfo.HasArchiveTier = structVaultInfo.HasArchiveTier;
                                cyteriaVaultInfo.HasCapacityTier = structVaultInfo.HasCapacityTier;
                                cyteriaVaultInfo.ManagedBytes = structVaultInfo.ManagedBytes;
                                cyteriaVaultInfo.ManagedFiles = structVaultInfo.ManagedFiles;
                                cyteriaVaultInfo.NumArchiveVolumes = structVaultInfo.NumArchiveVolumes;
                                cyteriaVaultInfo.TotalCapacity = structVaultInfo.TotalCapacity;
                                cyteriaVaultInfo.UsedCapacity = structVaultInfo.UsedCapacity;
                            }

                            /// add to the list
                            cyteriaVaults.Add(CopyTsmVaultToCyteriaVault(tsmVault, cyteriaVaultInfo, MapTsmErrToCyteriaVaultError(tsmError)));

                            // Reset after each vault so that one vault's error is not carried into
                            // the next vault's Error. It also keeps the value at success for the
                            // disconnect call below.
                            tsmError = tsmErr.TSM_SUCCESS;
                        }

                        // Copies the collected vaults into a new list, which replaces the empty
                        // one from the node's constructor.
                        cyteriaServer.Vaults = new List<CyteriaVault>(cyteriaVaults);
                    }
                    else
                    {
                        // Reached when the license or vault-list step failed; the node keeps its
                        // empty vault list and any version already read.
                        cyteriaServer.Error = MapTsmErrToCyteriaServerError(tsmError);
                    }
                }

            }
            catch (Exception)
            {
                // Any exception from the native calls or from marshalling sets INTERNAL_ERROR, and
                // the fields filled before it are kept. Execution then continues to the disconnect
                // and return, so the caller gets a node instead of an exception.
                cyteriaServer.Error = CyteriaServerError.INTERNAL_ERROR;
            }
            /// If already connected..
            if (pSESSION != IntPtr.Zero)
            {
                /// ..disconnect
                TsmCommon.TsmSrvDisconnect(IntPtr.Zero, ref tsmError, pSESSION);
            }

            /// Return result
            return cyteriaServer;
        }
    }
}
