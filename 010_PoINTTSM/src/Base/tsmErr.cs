/*
 * Result codes of the native layer, grouped in bands. General and licence codes start at 0, server
 * codes at 100, vault codes at 200, device codes at 300 and file codes at 400. Later members reuse
 * these values under other names, so both names compare equal.
 */
namespace PoINT.TSM.Base
{
    // enum for the error handling
    public enum tsmErr
    {
        TSME_NO_ERROR,
        TSME_BUSY,
        TSME_BAD_HANDLE,
        TSME_BAD_ADDRESS,
        TSME_BAD_PARM,
        TSME_BAD_REQUEST,
        TSME_OUT_OF_MEMORY,
        TSME_CANCELLED,
        TSME_INTERNAL,

        /// <summary>
        /// The licence codes continue the count from 9 through 12.
        /// </summary>
        TSME_ILL_LICENSE_KEY,
        TSME_NO_MORE_LICENSES,
        TSME_NO_UID,
        TSM_E_ILL_LICENSE,

        /// <summary>
        /// Each member after this one counts up by one, so TSME_SRV_COMM_TIMEOUT is 103.
        /// </summary>
        TSME_SRV_NOT_FOUND = 100,
        TSME_SRV_NO_ACCESS,
        TSME_SRV_COMM_FAILED,
        TSME_SRV_COMM_TIMEOUT,
        TSM_E_SRV_COMM_INCOMPATIBLE,

        /// <summary>
        /// TMSE_VAULT_FD_ILL_NAME ends this band at 212.
        /// </summary>
        TMSE_VAULT_NOT_FOUND = 200,
        TMSE_VAULT_NOT_READY,
        TMSE_VAULT_BAD_ID,
        TMSE_VAULT_BAD_TIER,
        TMSE_VAULT_BAD_POL_ID,
        TMSE_VAULT_BAD_POL,
        TMSE_VAULT_BAD_JOB_ID,
        TMSE_VAULT_TOO_MANY_JOBS,
        TMSE_VAULT_FD_NOT_FOUND,
        TMSE_VAULT_FD_EXISTS,
        TMSE_VAULT_FD_NO_ACCESS,
        TMSE_VAULT_FD_NO_SPACE,
        TMSE_VAULT_FD_ILL_NAME,

        TMSE_DEV_NOT_FOUND = 300,
        TMSE_DEV_NOT_READY,
        TMSE_DEV_BAD_ID,

        /// <summary>
        /// This band runs from 400 to 409.
        /// </summary>
        TMSE_FD_NOT_FOUND = 400,
        TMSE_FD_EXISTS,
        TMSE_FD_NO_ACCESS,
        TMSE_FD_NO_HANDLES,
        TMSE_FD_BAD_FORMAT,
        TMSE_FD_READ_ERROR,
        TMSE_FD_WRITE_ERROR,
        TMSE_FD_IO_ERROR,
        TMSE_FD_NO_SPACE,
        TMSE_FD_ILL_NAME,

        // names used by the management service (017)
        TSM_SUCCESS = TSME_NO_ERROR, TSM_E_ILL_LICENSE_KEY = TSME_ILL_LICENSE_KEY, TSM_W_NO_UID = TSME_NO_UID,
        /// <summary>
        /// These aliases add no new values, so turning such a value into a name may give either
        /// member.
        /// </summary>
        TSM_E_SRV_NOT_FOUND = TSME_SRV_NOT_FOUND, TSM_E_SRV_NO_ACCESS = TSME_SRV_NO_ACCESS,
        TSM_E_SRV_COMM_FAILED = TSME_SRV_COMM_FAILED, TSM_E_SRV_COMM_TIMEOUT = TSME_SRV_COMM_TIMEOUT,
        TSM_E_VAULT_NOT_FOUND = TMSE_VAULT_NOT_FOUND, TSM_E_VAULT_NOT_READY = TMSE_VAULT_NOT_READY, TSM_E_VAULT_BAD_ID = TMSE_VAULT_BAD_ID
    }
}
