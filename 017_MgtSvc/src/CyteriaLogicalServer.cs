using System.Collections.Generic;
using System.Diagnostics;
using MgtSvc.Adapter;

namespace MgtSvc
{
    /// <summary>
    /// Pairs a process with the vaults it handles; as a struct it is copied on assignment, though
    /// both fields are references, so copies share the same Process and list.
    /// </summary>
    public struct ProcessVaultInfo
    {
        public Process process;
        public List<CyteriaVault> vaults;
    }

    /// <summary>
    /// Pending and NotReady have no match in CyteriaServerError; they describe the logical state rather
    /// than a native result.
    /// </summary>
    public enum CyteriaServerStatus { Error, NoError, Inactive, NotReady, Pending }

    /// <summary>
    /// Same members in the same order as CyteriaServerError, so a value can be cast between them;
    /// reordering one breaks that.
    /// </summary>
    public enum CyteriaServerLogicalError
    {
        NO_ERROR = 0,
        SRV_NOT_FOUND,             /**< The server could not be found (connection failed, dns lookup fail, etc.) */
        SRV_NO_ACCESS,             /**< Access denied                                     */
        SRV_COMM_TIMEOUT,          /**< Communication async waiting timed out             */
        SRV_COMM_INCOMPATIBLE,     /**< Communication error                               */
        SRV_COMM_FAILED,           /**< Communication error                               */
        ILL_LICENSE_KEY,           /**< The license key was found to be invalid           */
        NO_UID,                    /**< Returned by a metadata search                     */
        INTERNAL_ERROR,            /**< Internal error (bad_alloc, program error)         */
        VAULT_NOT_ACTIVE_LOGICAL_ERROR,  /** The underlying vault is not active */
    }

    /// <summary>
    /// Same order as CyteriaVaultError for the same reason.
    /// </summary>
    public enum CyteriaVaultLogicalError
    {
        NO_ERROR = 0,
        VAULT_NOT_FOUND,           /**< The vaultId was not found (bad vaultId)                     */
        VAULT_NOT_READY,           /**< The vault for some reason can not be used at the moment    */
        VAULT_BAD_ID,              /**< The vault ID is corrupt                                    */
        INTERNAL_ERROR,             /**< Internal error (bad_alloc, program error)                  */
    }

    public enum CyteriaVaultLogicalStatus { Error, Active, Inactive, NotPresent, Pending, Undefined }

    /// <summary>
    /// NotMonitored is the default value, so new vaults are unmonitored until switched.
    /// </summary>
    public enum CyteriaVaultMonitoringStatus { NotMonitored, Monitored }
}
