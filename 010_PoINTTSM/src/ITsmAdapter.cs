using System;
using PoINT.TSM.Base;

namespace PoINT.TSM
{
    /// <summary>
    /// Managed view of the native module's exports. Every method reports failure through err, so
    /// callers check err and do not rely only on the return value. hWnd is passed as IntPtr.Zero by
    /// the wrappers.
    /// </summary>
    public interface ITsmAdapter
    {
        /// <summary>
        /// The delegate must stay referenced for as long as native code may call it, or the
        /// collector may free it.
        /// </summary>
        bool TsmRegisterMsgCbFunc(IntPtr hWnd, ref tsmErr err, TsmCommon.tsmMsgCbFunc cbFunc);

        // sets the temp/working directory
        bool TsmSetTempWorkingDir(IntPtr hWnd, ref tsmErr err, string pPath);

        // sets the uid path
        bool TsmSetUidPath(IntPtr hWnd, ref tsmErr err, string pPath);

        /// <summary>
        /// pDevInfo.StructLength must be set before the call.
        /// </summary>
        bool TsmDevGetInfo(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pDevID, ref tsmDevInfo pDevInfo);

        // resolves an error code into its name, message and version numbers
        bool TsmGetError(IntPtr hWnd, ref tsmErr err, tsmErr code, out string name, out string message, out int major, out int minor);

        // collect info about the used module
        bool TsmGetModuleInfo(IntPtr hWnd, ref tsmErr err, ref tsmModuleInfo pMI);

        // starts a new session
        IntPtr TsmSrvConnect(IntPtr hWnd, ref tsmErr err, string pServerName);

        // closes a session
        bool TsmSrvDisconnect(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle);

        // returns general information for this server
        bool TsmSrvGetInfo(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, ref tsmSrvInfo pSrvInfo);

        // return information about a storage vaults underlying data source
        bool TsmVaultDataSourceGetInfo(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, tsmVaultType vaultType, ref tsmStdFileSysInfo pInfo);

        // return information about a storage vaults underlying data source
        bool TsmVaultDataSourceGetInfo(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, tsmVaultType vaultType, ref tsmTafsInfo pInfo);

        // return information about a storage vaults underlying data source
        bool TsmVaultDataSourceGetInfo(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, tsmVaultType vaultType, ref tsmVfsInfo pInfo);

        // return information about a storage vaults underlying data source
        bool TsmVaultDataSourceGetInfo(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, tsmVaultType vaultType, ref tsmNetAppFasInfo pInfo);

        // return information about a storage vaults underlying data source
        bool TsmVaultDataSourceGetInfo(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, tsmVaultType vaultType, ref tsmEmcFileMoverInfo pInfo);

        // return information about a storage vault
        bool TsmVaultGetInfo(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, ref tsmVaultInfo pVI);

        // check the job status
        bool TsmVaultGetJobStatus(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pJobID, ref tsmJobInfo pJobInfo, ref tsmJobError pJobError);

        /// <summary>
        /// Writes the policy to pOutFileName instead of returning a struct.
        /// </summary>
        bool TsmVaultGetPolicy(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID,	string pPolicyID, string  pOutFileName);

        /// <summary>
        /// pPolicy names a policy file rather than a policy ID; pFiles may be null.
        /// </summary>
        bool TsmVaultTriggerAppDefinedPolicy(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, string pPolicy, string pFiles, ref tsmJob pJob);

        // start a policy
        bool TsmVaultTriggerPolicy(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, string pPolicyID, string pFiles, ref tsmJob pJob);

        // retrieves information about a specific tier of a storage vault
        bool TsmVaultTierGetInfo(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, tsmTierSpec Tier, ref tsmTierInfo pTI);

        // returns available storage devices
        uint TsmSrvGetDevices(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, tsmDevice[] pDevices);

        // returns the available storage vaults
        uint TsmSrvGetStorageVaults(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, tsmVault[] nVault);

        // returns the devices associated with a specific tier of a vault
        uint TsmVaultTierGetDevices(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, tsmTierSpec Tier, tsmDevice[] pDevices);

        // returns available policies
        uint TsmVaultGetPolicies(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, tsmPolicy[] pPolicies);

        /// <summary>
        /// Physical device details go to the named output file.
        /// </summary>
        bool TsmDevGetPhysicalInfo(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pDevID, string pOutFileName);

        /// <summary>
        /// The volume list goes to pOutFileName.
        /// </summary>
        bool TsmVaultListArchiveVolumes(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, string pOutFileName);

        /// <summary>
        /// Count methods take the array to fill; a null array returns only the count, so callers
        /// call twice.
        /// </summary>
        uint TsmVaultFileGetArchiveVolumes(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultId, string pFileName, tsmArchVol[] pArchVol);

        /// <summary>
        /// Each element's StructLength must be set before the second, filling call.
        /// </summary>
        uint TsmVaultArchiveVolumeGetMedia(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle, string pVaultID, string pArchVolID, tsmMedium[] pMedium);

        /// <summary>
        /// Media of the given family are written to the output file.
        /// </summary>
        bool TsmSrvListMedia(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle, tsmMediaFamily MediaFamily, string pOutFileName);

        /// <summary>
        /// pFS and pJob must have StructLength set; the job returned tracks the format.
        /// </summary>
        bool TsmVaultFormatMedium(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle, string pVaultID, ref tsmFormatSpec pFS, ref tsmJob pJob);

        /// <summary>
        /// Same as FormatMedium but aimed at one tier.
        /// </summary>
        bool TsmVaultTierFormatMedium(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle, string pVaultID, tsmTierSpec tierSpec, ref tsmTierFormatSpec pTFS, ref tsmJob pJob);

        /// <summary>
        /// pVAS.StructLength must be set before the call.
        /// </summary>
        bool TsmVaultGetArchiveStatus(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle, string pVaultID, ref tsmVaultArchiveStatus pVAS);

        bool TsmVaultStartArchiveVolumeMigration(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle, string pVaultID);

        /// <summary>
        /// devRole picks the primary or secondary device for the selection.
        /// </summary>
        bool TsmVaultSelectArchiveMedium(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle, string pVaultID, string pMediaID, tsmDeviceRole devRole);

        /// <summary>
        /// Clears the selection made for the given role.
        /// </summary>
        bool TsmVaultResetArchiveMediaSelection(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle, string pVaultID, tsmDeviceRole devRole);
    }
}
