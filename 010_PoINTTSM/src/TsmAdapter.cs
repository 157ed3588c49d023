/*
 * Implements ITsmAdapter by forwarding: every method passes its arguments unchanged to the
 * TsmCommon method of the same name and returns that result, adding no checks of its own. The
 * shown callers reach an ITsmAdapter through AdapterFactory.GetInstance(). They start err as
 * TSME_NO_ERROR, pass IntPtr.Zero for hWnd, and judge the outcome by err through
 * ErrorHandling.EvaluateErrorCode rather than by the returned bool.
 */
using System;
using PoINT.TSM.Base;

namespace PoINT.TSM
{
    /// <summary>
    /// The program's adapter: forwards each call to the native library through TsmCommon.
    /// </summary>
    internal class TsmAdapter : ITsmAdapter
    {
        /// <summary>
        /// The delegate type is declared in TsmCommon, so callers build their callback against that
        /// signature.
        /// </summary>
        public bool TsmRegisterMsgCbFunc(IntPtr hWnd, ref tsmErr err, TsmCommon.tsmMsgCbFunc cbFunc) => TsmCommon.TsmRegisterMsgCbFunc(hWnd, ref err, cbFunc);
        /// <summary>
        /// Both set a path on the native side from a plain string; err carries the outcome.
        /// </summary>
        public bool TsmSetTempWorkingDir(IntPtr hWnd, ref tsmErr err, string pPath) => TsmCommon.TsmSetTempWorkingDir(hWnd, ref err, pPath);
        public bool TsmSetUidPath(IntPtr hWnd, ref tsmErr err, string pPath) => TsmCommon.TsmSetUidPath(hWnd, ref err, pPath);
        /// <summary>
        /// Fills a caller-supplied tsmDevInfo for one device ID on the given connection.
        /// </summary>
        public bool TsmDevGetInfo(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pDevID, ref tsmDevInfo pDevInfo) => TsmCommon.TsmDevGetInfo(hWnd, ref err, SrvHandle, pDevID, ref pDevInfo);
        /// <summary>
        /// code is the value being looked up, while err reports the outcome of this lookup itself.
        /// The name, message, major and minor come back through out parameters.
        /// </summary>
        public bool TsmGetError(IntPtr hWnd, ref tsmErr err, tsmErr code, out string name, out string message, out int major, out int minor) => TsmCommon.TsmGetError(hWnd, ref err, code, out name, out message, out major, out minor);
        /// <summary>
        /// ModuleInfo wraps the record this fills.
        /// </summary>
        public bool TsmGetModuleInfo(IntPtr hWnd, ref tsmErr err, ref tsmModuleInfo pMI) => TsmCommon.TsmGetModuleInfo(hWnd, ref err, ref pMI);
        /// <summary>
        /// Returns the server handle that Device, Job and the tier objects keep and pass to their
        /// later calls, tying them to this connection.
        /// </summary>
        public IntPtr TsmSrvConnect(IntPtr hWnd, ref tsmErr err, string pServerName) => TsmCommon.TsmSrvConnect(hWnd, ref err, pServerName);
        /// <summary>
        /// Takes the same handle that TsmSrvConnect returned.
        /// </summary>
        public bool TsmSrvDisconnect(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle) => TsmCommon.TsmSrvDisconnect(hWnd, ref err, SrvHandle);
        public bool TsmSrvGetInfo(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, ref tsmSrvInfo pSrvInfo) => TsmCommon.TsmSrvGetInfo(hWnd, ref err, SrvHandle, ref pSrvInfo);
        /// <summary>
        /// Five overloads share this name and differ only in the record type of pInfo. C# picks one
        /// from the type of the variable passed, and vaultType goes along unchanged.
        /// </summary>
        public bool TsmVaultDataSourceGetInfo(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, tsmVaultType vaultType, ref tsmStdFileSysInfo pInfo) => TsmCommon.TsmVaultDataSourceGetInfo(hWnd, ref err, SrvHandle, pVaultID, vaultType, ref pInfo);
        public bool TsmVaultDataSourceGetInfo(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, tsmVaultType vaultType, ref tsmTafsInfo pInfo) => TsmCommon.TsmVaultDataSourceGetInfo(hWnd, ref err, SrvHandle, pVaultID, vaultType, ref pInfo);
        public bool TsmVaultDataSourceGetInfo(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, tsmVaultType vaultType, ref tsmVfsInfo pInfo) => TsmCommon.TsmVaultDataSourceGetInfo(hWnd, ref err, SrvHandle, pVaultID, vaultType, ref pInfo);
        public bool TsmVaultDataSourceGetInfo(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, tsmVaultType vaultType, ref tsmNetAppFasInfo pInfo) => TsmCommon.TsmVaultDataSourceGetInfo(hWnd, ref err, SrvHandle, pVaultID, vaultType, ref pInfo);
        public bool TsmVaultDataSourceGetInfo(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, tsmVaultType vaultType, ref tsmEmcFileMoverInfo pInfo) => TsmCommon.TsmVaultDataSourceGetInfo(hWnd, ref err, SrvHandle, pVaultID, vaultType, ref pInfo);
        public bool TsmVaultGetInfo(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, ref tsmVaultInfo pVI) => TsmCommon.TsmVaultGetInfo(hWnd, ref err, SrvHandle, pVaultID, ref pVI);
        /// <summary>
        /// Job.GetStatus sets StructLength on both records before calling this and builds a
        /// JobStatus from them afterwards.
        /// </summary>
        public bool TsmVaultGetJobStatus(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pJobID, ref tsmJobInfo pJobInfo, ref tsmJobError pJobError) => TsmCommon.TsmVaultGetJobStatus(hWnd, ref err, SrvHandle, pJobID, ref pJobInfo, ref pJobError);
        /// <summary>
        /// Like TsmDevGetPhysicalInfo, TsmVaultListArchiveVolumes and TsmSrvListMedia, this takes a
        /// pOutFileName string and no result record.
        /// </summary>
        public bool TsmVaultGetPolicy(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, string pPolicyID, string pOutFileName) => TsmCommon.TsmVaultGetPolicy(hWnd, ref err, SrvHandle, pVaultID, pPolicyID, pOutFileName);
        /// <summary>
        /// Both fill the tsmJob passed by ref; the first takes pPolicy, the second a policy ID, and
        /// each takes pFiles as one string.
        /// </summary>
        public bool TsmVaultTriggerAppDefinedPolicy(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, string pPolicy, string pFiles, ref tsmJob pJob) => TsmCommon.TsmVaultTriggerAppDefinedPolicy(hWnd, ref err, SrvHandle, pVaultID, pPolicy, pFiles, ref pJob);
        public bool TsmVaultTriggerPolicy(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, string pPolicyID, string pFiles, ref tsmJob pJob) => TsmCommon.TsmVaultTriggerPolicy(hWnd, ref err, SrvHandle, pVaultID, pPolicyID, pFiles, ref pJob);
        /// <summary>
        /// TierInfoAdapter.GetTierInfoFromServer is the shown caller, and it sets StructLength
        /// first.
        /// </summary>
        public bool TsmVaultTierGetInfo(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, tsmTierSpec Tier, ref tsmTierInfo pTI) => TsmCommon.TsmVaultTierGetInfo(hWnd, ref err, SrvHandle, pVaultID, Tier, ref pTI);
        /// <summary>
        /// The uint-returning calls take an array to fill. TierInfoAdapter shows the pattern for
        /// TsmVaultTierGetDevices: a first call with null yields the count, and a second call with
        /// an array of that size fills it.
        /// </summary>
        public uint TsmSrvGetDevices(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, tsmDevice[] pDevices) => TsmCommon.TsmSrvGetDevices(hWnd, ref err, SrvHandle, pDevices);
        public uint TsmSrvGetStorageVaults(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, tsmVault[] nVault) => TsmCommon.TsmSrvGetStorageVaults(hWnd, ref err, SrvHandle, nVault);
        public uint TsmVaultTierGetDevices(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, tsmTierSpec Tier, tsmDevice[] pDevices) => TsmCommon.TsmVaultTierGetDevices(hWnd, ref err, SrvHandle, pVaultID, Tier, pDevices);
        public uint TsmVaultGetPolicies(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, tsmPolicy[] pPolicies) => TsmCommon.TsmVaultGetPolicies(hWnd, ref err, SrvHandle, pVaultID, pPolicies);
        public bool TsmDevGetPhysicalInfo(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pDevID, string pOutFileName) => TsmCommon.TsmDevGetPhysicalInfo(hWnd, ref err, SrvHandle, pDevID, pOutFileName);
        public bool TsmVaultListArchiveVolumes(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID, string pOutFileName) => TsmCommon.TsmVaultListArchiveVolumes(hWnd, ref err, SrvHandle, pVaultID, pOutFileName);
        /// <summary>
        /// These follow the same count-and-array shape, keyed by a file name or by an archive
        /// volume ID within a vault.
        /// </summary>
        public uint TsmVaultFileGetArchiveVolumes(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultId, string pFileName, tsmArchVol[] pArchVol) => TsmCommon.TsmVaultFileGetArchiveVolumes(hWnd, ref err, SrvHandle, pVaultId, pFileName, pArchVol);
        public uint TsmVaultArchiveVolumeGetMedia(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle, string pVaultID, string pArchVolID, tsmMedium[] pMedium) => TsmCommon.TsmVaultArchiveVolumeGetMedia(hWnd, ref pErr, SrvHandle, pVaultID, pArchVolID, pMedium);
        public bool TsmSrvListMedia(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle, tsmMediaFamily MediaFamily, string pOutFileName) => TsmCommon.TsmSrvListMedia(hWnd, ref pErr, SrvHandle, MediaFamily, pOutFileName);
        /// <summary>
        /// Format requests take their spec by ref and fill a tsmJob; the tier variant adds a
        /// tsmTierSpec and its own spec type.
        /// </summary>
        public bool TsmVaultFormatMedium(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle, string pVaultID, ref tsmFormatSpec pFS, ref tsmJob pJob) => TsmCommon.TsmVaultFormatMedium(hWnd, ref pErr, SrvHandle, pVaultID, ref pFS, ref pJob);
        public bool TsmVaultTierFormatMedium(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle, string pVaultID, tsmTierSpec tierSpec, ref tsmTierFormatSpec pTFS, ref tsmJob pJob) => TsmCommon.TsmVaultTierFormatMedium(hWnd, ref pErr, SrvHandle, pVaultID, tierSpec, ref pTFS, ref pJob);
        public bool TsmVaultGetArchiveStatus(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle, string pVaultID, ref tsmVaultArchiveStatus pVAS) => TsmCommon.TsmVaultGetArchiveStatus(hWnd, ref pErr, SrvHandle, pVaultID, ref pVAS);
        public bool TsmVaultStartArchiveVolumeMigration(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle, string pVaultID) => TsmCommon.TsmVaultStartArchiveVolumeMigration(hWnd, ref pErr, SrvHandle, pVaultID);
        /// <summary>
        /// Select and reset both take a tsmDeviceRole; reset takes no medium ID.
        /// </summary>
        public bool TsmVaultSelectArchiveMedium(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle, string pVaultID, string pMediaID, tsmDeviceRole devRole) => TsmCommon.TsmVaultSelectArchiveMedium(hWnd, ref pErr, SrvHandle, pVaultID, pMediaID, devRole);
        public bool TsmVaultResetArchiveMediaSelection(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle, string pVaultID, tsmDeviceRole devRole) => TsmCommon.TsmVaultResetArchiveMediaSelection(hWnd, ref pErr, SrvHandle, pVaultID, devRole);
    }
}
