/*
 * Declares P/Invoke bindings to the exports of DLLTSM64.dll, with every string marshalled as
 * UTF-16, and adds managed wrappers for the entry points that fill arrays of structures. Every
 * entry point takes a window handle and a ref tsmErr that carries the call's error code. Most
 * vault and device calls also take an IntPtr server handle of the kind TsmSrvConnect returns. The
 * array wrappers follow one pattern: they lay out a block of unmanaged memory with one
 * pre-initialised slot per array element, pass its address and the element count to a private
 * extern of the same name, copy the slots back into the caller's array when err reports no error,
 * and free the block in a finally.
 */
using System;
using System.Runtime.InteropServices;

namespace PoINT.TSM.Base
{
    public sealed class TsmCommon
    {
        /// <summary>
        /// Callback signature for TsmRegisterMsgCbFunc; the message struct arrives by reference.
        /// The marshaller builds a native thunk for the delegate, so the caller must keep a
        /// reference to the delegate instance for as long as the native side may call it, or the
        /// garbage collector can collect it.
        /// </summary>
        public delegate void tsmMsgCbFunc(IntPtr hWnd, ref tsmMsgStruct pMS);

        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmRegisterMsgCbFunc(
            IntPtr hWnd,
            ref tsmErr err,
            tsmMsgCbFunc cbFunc
       );

        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmSetTempWorkingDir(
          IntPtr hWnd,
          ref tsmErr err,
          string pPath
       );

        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmSetUidPath(
            IntPtr hWnd,
            ref tsmErr err,
            string pPath
        );

        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmDevGetInfo(
          IntPtr hWnd,
          ref tsmErr err,
          IntPtr SrvHandle,
          string pDevID,
          ref tsmDevInfo pDevInfo
       );

        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmDevPauseResumeDevice(
          IntPtr           hWnd,
          ref tsmErr       err,
          IntPtr           SrvHandle,
          string           pVaultID,
          bool             bPause
       );

        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmDevScanMedium(
         IntPtr     hWnd,
         ref tsmErr err,
         IntPtr     SrvHandle,
         string     pMediumID,
         uint       SlotNr,
         ref tsmJob pJob
       );

        /// <summary>
        /// The code to look up is passed by value in code, while err carries the result of this
        /// lookup call itself. For out string parameters the interop marshaller reads a native
        /// UTF-16 pointer and frees it with CoTaskMemFree, so the native side has to allocate these
        /// strings with CoTaskMemAlloc.
        /// </summary>
        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmGetError(IntPtr hWnd, ref tsmErr err, tsmErr code,
          out string pName, out string pMessage, out int major, out int minor);

        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmSrvGetLicenseInfo(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle,
          ref tsmLicenseInfo pLicenseInfo);

        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmGetModuleInfo(
            IntPtr hWnd,
            ref tsmErr err,
            ref tsmModuleInfo pMI
        );

        /// <summary>
        /// Returns the server handle as a raw IntPtr rather than a bool, so success is read from
        /// err. The handle is the value later passed as SrvHandle, ending with TsmSrvDisconnect.
        /// </summary>
        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr TsmSrvConnect(
         IntPtr hWnd,
         ref tsmErr err,
         string pServerName
       );

        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmSrvDisconnect(
          IntPtr hWnd,
          ref tsmErr err,
          IntPtr SrvHandle
       );

        /// <summary>
        /// Raw form taking an unmanaged buffer and its element count; being private, it can only be
        /// reached through the array overload below.
        /// </summary>
        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        static extern uint TsmSrvGetDevices(
         IntPtr hWnd,
         ref tsmErr err,
         IntPtr SrvHandle,
         IntPtr pDevices,
         uint nDevice
       );

        /// <summary>
        /// Fills pDevices in place and returns the native uint result. The caller sizes the array,
        /// and its length becomes the count passed to the native function.
        /// </summary>
        public static uint TsmSrvGetDevices(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle,
       tsmDevice[] pDevices)
        {
            uint rc = 0;

            // Marshalled size of one element, used both as the stride between slots and as the
            // StructLength written into each slot. For example, with a size of 100 bytes and a
            // three-element array, the block is 300 bytes and the slots start at offsets 0, 100
            // and 200.
            int dwSize = Marshal.SizeOf(typeof(tsmDevice));
            int arraySize = 0;
            // A null array leaves arraySize at 0 and the pointer at IntPtr.Zero. The native
            // function is then called with a null buffer and count 0, and only rc and err reach
            // the caller.
            if (pDevices != null)
            {
                arraySize = pDevices.Length;
            }
            IntPtr pnDevices = IntPtr.Zero;

            if (pDevices != null)
            {
                pnDevices = Marshal.AllocHGlobal(arraySize * dwSize);
            }
            try
            {
                // Template elements only: each gets StructLength set and is written into its slot,
                // so the native side sees initialised memory rather than whatever AllocHGlobal
                // left there.
                tsmDevice[] pDev = new tsmDevice[arraySize];
                for (int i = 0; i < pDev.Length; i++)
                {
                    pDev[i] = new tsmDevice();
                    pDev[i].StructLength = (uint)dwSize;
                    // fDeleteOld is false because the slot holds fresh unmanaged memory; passing
                    // true would make the marshaller try to free sub-structures read from
                    // uninitialised bytes.
                    Marshal.StructureToPtr(pDev[i], new IntPtr(pnDevices.ToInt64() + i * dwSize), false);
                }
                // The IntPtr argument makes this bind to the private extern rather than recurse
                // into this wrapper.
                rc = TsmSrvGetDevices(hWnd, ref err, SrvHandle, pnDevices, (uint)arraySize);
                // Slots are read back only on success; on any error the caller's array keeps its
                // previous contents. All arraySize slots are copied, whatever value rc holds.
                if (err == tsmErr.TSME_NO_ERROR)
                {
                    for (uint i = 0; i < (uint)arraySize; i++)
                    {
                        // The entry is replaced by a new instance, which PtrToStructure then fills
                        // from the matching slot.
                        pDevices[i] = new tsmDevice();
                        Marshal.PtrToStructure
                        (new IntPtr(pnDevices.ToInt64() + i * dwSize),
                        pDevices[i]);
                    }
                }
            }
            finally
            {
                // Runs even if marshalling or the native call throws; the check skips the
                // null-array case, where nothing was allocated.
                if (pnDevices != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pnDevices);
                }
            }
            return rc;
        }

        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmSrvGetInfo(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle,
        ref tsmSrvInfo pSrvInfo);

        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        static extern uint TsmSrvGetStorageVaults(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle,
        IntPtr pVaults, uint nVault);

        /// <summary>
        /// Same slot pattern as TsmSrvGetDevices, with two differences. A null array makes the
        /// native call right here with IntPtr.Zero and 0, before the try block. A non-null empty
        /// array gets a zero-size allocation but no native call, so rc stays 0 and err is
        /// unchanged.
        /// </summary>
        public static uint TsmSrvGetStorageVaults(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle,
        tsmVault[] vaultsArray)
        {
            uint rc = 0;

            int dwSize = Marshal.SizeOf(typeof(tsmVault));
            int arraySize = 0;
            IntPtr pnVaults = IntPtr.Zero;

            if (vaultsArray != null)
            {
                arraySize = vaultsArray.Length;
                pnVaults = Marshal.AllocHGlobal(arraySize * dwSize);
            }
            else
            {
                rc = TsmSrvGetStorageVaults(hWnd, ref err, SrvHandle, IntPtr.Zero, (uint)0);
            }
            try
            {
                // All three conditions must hold for the native call; with a null array the call
                // already happened above and is not repeated.
                if (vaultsArray != null && arraySize > 0 && pnVaults != IntPtr.Zero)
                {
                    tsmVault[] pv = new tsmVault[arraySize];
                    for (int i = 0; i < pv.Length; i++)
                    {
                        pv[i] = new tsmVault();
                        pv[i].StructLength = (uint)dwSize;
                        Marshal.StructureToPtr(pv[i], new IntPtr(pnVaults.ToInt64() + i * dwSize), false);
                    }
                    rc = TsmSrvGetStorageVaults(hWnd, ref err, SrvHandle, pnVaults, (uint)arraySize);
                    if (err == tsmErr.TSME_NO_ERROR)
                    {
                        for (uint i = 0; i < (uint)arraySize; i++)
                        {
                            vaultsArray[i] = new tsmVault();
                            Marshal.PtrToStructure
                            (new IntPtr(pnVaults.ToInt64() + i * dwSize),
                            vaultsArray[i]);
                        }
                    }
                }
            }
            finally
            {
                if (pnVaults != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pnVaults);
                }
            }
            return rc;
        }

        /// <summary>
        /// Five overloads bind the same native export and differ only in the struct passed by
        /// reference. The C# type of the pInfo argument selects which layout is marshalled, and
        /// vaultType is passed alongside it.
        /// </summary>
        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmVaultDataSourceGetInfo(
          IntPtr hWnd,
          ref tsmErr err,
          IntPtr SrvHandle,
          string pVaultID,
          tsmVaultType vaultType,
          ref tsmStdFileSysInfo pInfo);

        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmVaultDataSourceGetInfo(
          IntPtr hWnd,
          ref tsmErr err,
          IntPtr SrvHandle,
          string pVaultID,
          tsmVaultType vaultType,
          ref tsmTafsInfo pInfo);

        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmVaultDataSourceGetInfo(
          IntPtr hWnd,
          ref tsmErr err,
          IntPtr SrvHandle,
          string pVaultID,
          tsmVaultType vaultType,
          ref tsmVfsInfo pInfo);

        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmVaultDataSourceGetInfo(
          IntPtr hWnd,
          ref tsmErr err,
          IntPtr SrvHandle,
          string pVaultID,
          tsmVaultType vaultType,
          ref tsmNetAppFasInfo pInfo);

        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmVaultDataSourceGetInfo(
          IntPtr hWnd,
          ref tsmErr err,
          IntPtr SrvHandle,
          string pVaultID,
          tsmVaultType vaultType,
          ref tsmEmcFileMoverInfo pInfo);

        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmVaultGetInfo(
        IntPtr hWnd,
        ref tsmErr err,
        IntPtr SrvHandle,
        string pVaultID,
        ref tsmVaultInfo pVI
        );

        /// <summary>
        /// One call fills two structs for the given job ID: the job information and the job error.
        /// </summary>
        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmVaultGetJobStatus(
         IntPtr hWnd,
         ref tsmErr err,
         IntPtr SrvHandle,
         string pJobID,
         ref tsmJobInfo pJobInfo,
         ref tsmJobError pJobError);

        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        static extern uint TsmVaultGetPolicies(
        IntPtr hWnd,
        ref tsmErr err,
        IntPtr SrvHandle,
        string pVaultID,
        IntPtr pPolicy,
        uint nPolicy
        );

        /// <summary>
        /// Fills pPolicies with the same slot pattern as TsmSrvGetDevices, passing the vault ID
        /// through unchanged. Each entry read back is a tsmPolicy of the kind the Policy class
        /// wraps.
        /// </summary>
        public static uint TsmVaultGetPolicies(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle,
      string pVaultID, tsmPolicy[] pPolicies)
        {
            uint rc = 0;

            int dwSize = Marshal.SizeOf(typeof(tsmPolicy));
            int arraySize = 0;
            if (pPolicies != null)
            {
                arraySize = pPolicies.Length;
            }
            IntPtr pnPolicies = IntPtr.Zero;

            if (pPolicies != null)
            {
                pnPolicies = Marshal.AllocHGlobal(arraySize * dwSize);
            }
            try
            {
                tsmPolicy[] pPol = new tsmPolicy[arraySize];
                for (int i = 0; i < pPol.Length; i++)
                {
                    pPol[i] = new tsmPolicy();
                    pPol[i].StructLength = (uint)dwSize;
                    Marshal.StructureToPtr(pPol[i], new IntPtr(pnPolicies.ToInt64() + i * dwSize), false);
                }
                rc = TsmVaultGetPolicies(hWnd, ref err, SrvHandle, pVaultID, pnPolicies, (uint)arraySize);
                if (err == tsmErr.TSME_NO_ERROR)
                {
                    for (uint i = 0; i < (uint)arraySize; i++)
                    {
                        pPolicies[i] = new tsmPolicy();
                        Marshal.PtrToStructure
                            (new IntPtr(pnPolicies.ToInt64() + i * dwSize),
                            pPolicies[i]);
                    }
                }
            }
            finally
            {
                if (pnPolicies != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pnPolicies);
                }
            }
            return rc;
        }

        /// <summary>
        /// Delivers the policy identified by vault and policy ID as a file named by pOutFileName
        /// rather than in memory. Policy.SaveToFile calls a method of this name with the same
        /// arguments on its adapter.
        /// </summary>
        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmVaultGetPolicy(
         IntPtr hWnd,
         ref tsmErr err,
         IntPtr SrvHandle,
         string pVaultID,
         string pPolicyID,
         string pOutFileName
         );

        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        static extern uint TsmVaultTierGetDevices(
        IntPtr hWnd,
        ref tsmErr err,
        IntPtr SrvHandle,
        string pVaultID,
        tsmTierSpec Tier,
        IntPtr pDevice,
        uint nDevice
        );

        /// <summary>
        /// Same slot pattern as TsmSrvGetDevices, restricted by vault ID and the tier given in
        /// Tier, which is passed by value to the native function.
        /// </summary>
        public static uint TsmVaultTierGetDevices(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle, string pVaultID,
            tsmTierSpec Tier, tsmDevice[] pDevices)
        {
            uint rc = 0;

            int dwSize = Marshal.SizeOf(typeof(tsmDevice));
            int arraySize = 0;
            if (pDevices != null)
            {
                arraySize = pDevices.Length;
            }
            IntPtr pnDevices = IntPtr.Zero;

            if (pDevices != null)
            {
                pnDevices = Marshal.AllocHGlobal(arraySize * dwSize);
            }
            try
            {
                tsmDevice[] pDev = new tsmDevice[arraySize];
                for (int i = 0; i < pDev.Length; i++)
                {
                    pDev[i] = new tsmDevice();
                    pDev[i].StructLength = (uint)dwSize;
                    Marshal.StructureToPtr(pDev[i], new IntPtr(pnDevices.ToInt64() + i * dwSize), false);
                }
                rc = TsmVaultTierGetDevices(hWnd, ref err, SrvHandle, pVaultID, Tier, pnDevices, (uint)arraySize);
                if (err == tsmErr.TSME_NO_ERROR)
                {
                    for (uint i = 0; i < (uint)arraySize; i++)
                    {
                        pDevices[i] = new tsmDevice();
                        Marshal.PtrToStructure
                            (new IntPtr(pnDevices.ToInt64() + i * dwSize),
                            pDevices[i]);
                    }
                }
            }
            finally
            {
                if (pnDevices != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pnDevices);
                }
            }
            return rc;
        }

        /// <summary>
        /// Forwards every argument unchanged to TsmDevPauseResumeDevice and returns its bool; the
        /// value named vaultId here fills the extern's pVaultID position.
        /// </summary>
        public static bool TsmDevPauseResumeDevice_(
          IntPtr hWnd,
          ref tsmErr err,
          IntPtr SrvHandle,
          string vaultId,
          bool bPause
          ) 
        { return TsmDevPauseResumeDevice(hWnd, ref err, SrvHandle, vaultId, bPause); }

        /// <summary>
        /// Forwards every argument in order to TsmDevScanMedium, including pJob by reference, so
        /// whatever the native call writes into the job struct reaches the caller.
        /// </summary>
        public static bool TsmDevScanMedium_(
          IntPtr hWnd,
          ref tsmErr err,
          IntPtr SrvHandle,
          string deviceId,
          uint slotNr,
          ref tsmJob pJob
        ) 
        { return TsmDevScanMedium(hWnd, ref err, SrvHandle, deviceId, slotNr, ref pJob); }
  
        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        static extern uint TsmVaultFileGetArchiveVolumes(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle,
           string pVaultId, string pFileName, IntPtr pArchVol, uint nArchVol);

        /// <summary>
        /// Same slot pattern as TsmSrvGetDevices, for the file named by pFileName within the vault;
        /// here the error parameter is named pErr and decides whether slots are copied back.
        /// </summary>
        public static uint TsmVaultFileGetArchiveVolumes(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle,
           string pVaultId, string pFileName, tsmArchVol[] pArchVol)
        {
            uint rc = 0;

            int dwSize = Marshal.SizeOf(typeof(tsmArchVol));
            int arraySize = 0;
            if (pArchVol != null)
            {
                arraySize = pArchVol.Length;
            }
            IntPtr pArchV = IntPtr.Zero;

            if (pArchVol != null)
            {
                pArchV = Marshal.AllocHGlobal(arraySize * dwSize);
            }
            try
            {
                tsmArchVol[] pAVolumes = new tsmArchVol[arraySize];
                for (int i = 0; i < pAVolumes.Length; i++)
                {
                    pAVolumes[i] = new tsmArchVol();
                    pAVolumes[i].StructLength = (uint)dwSize;
                    Marshal.StructureToPtr(pAVolumes[i], new IntPtr(pArchV.ToInt64() + i * dwSize), false);
                }
                rc = TsmVaultFileGetArchiveVolumes(hWnd, ref pErr, SrvHandle, pVaultId, pFileName, pArchV, (uint)arraySize);
                if (pErr == tsmErr.TSME_NO_ERROR)
                {
                    for (uint i = 0; i < (uint)arraySize; i++)
                    {
                        pArchVol[i] = new tsmArchVol();
                        Marshal.PtrToStructure
                            (new IntPtr(pArchV.ToInt64() + i * dwSize),
                            pArchVol[i]);
                    }
                }
            }
            finally
            {
                if (pArchV != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pArchV);
                }
            }
            return rc;
        }

        /// <summary>
        /// Unlike the other raw array entry points, this extern is public, so callers can also pass
        /// their own unmanaged buffer and count. Passing a tsmMedium[] selects the wrapper below
        /// instead.
        /// </summary>
        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern uint TsmVaultArchiveVolumeGetMedia(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle,
          string pVaultID, string pArchVolID, IntPtr pMedium, uint nMedium);

        /// <summary>
        /// Same slot pattern as TsmSrvGetDevices, listing the media of the archive volume
        /// pArchVolID within the vault.
        /// </summary>
        public static uint TsmVaultArchiveVolumeGetMedia(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle,
          string pVaultID, string pArchVolID, tsmMedium[] pMedium)
        {
            uint rc = 0;

            int dwSize = Marshal.SizeOf(typeof(tsmMedium));
            int arraySize = 0;
            if (pMedium != null)
            {
                arraySize = pMedium.Length;
            }
            IntPtr pMe = IntPtr.Zero;

            if (pMedium != null)
            {
                pMe = Marshal.AllocHGlobal(arraySize * dwSize);
            }
            try
            {
                tsmMedium[] pM = new tsmMedium[arraySize];
                for (int i = 0; i < pM.Length; i++)
                {
                    pM[i] = new tsmMedium();
                    pM[i].StructLength = (uint)dwSize;
                    Marshal.StructureToPtr(pM[i], new IntPtr(pMe.ToInt64() + i * dwSize), false);
                }
                rc = TsmVaultArchiveVolumeGetMedia(hWnd, ref pErr, SrvHandle, pVaultID, pArchVolID, pMe, (uint)arraySize);
                if (pErr == tsmErr.TSME_NO_ERROR)
                {
                    for (uint i = 0; i < (uint)arraySize; i++)
                    {
                        pMedium[i] = new tsmMedium();
                        Marshal.PtrToStructure
                            (new IntPtr(pMe.ToInt64() + i * dwSize),
                            pMedium[i]);
                    }
                }
            }
            finally
            {
                if (pMe != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pMe);
                }
            }
            return rc;
        }

        /// <summary>
        /// Like TsmVaultGetPolicy, this call and the next two deliver their result as a file named
        /// by pOutFileName rather than through a structure.
        /// </summary>
        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmDevGetPhysicalInfo(
          IntPtr hWnd,
          ref tsmErr err,
          IntPtr SrvHandle,
          string pDevID,
          string pOutFileName);

        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmVaultListArchiveVolumes(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle,
          string pVaultID, string pOutFileName);
       
        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmSrvListMedia(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle,
                 tsmMediaFamily MediaFamily, string pOutFileName);

        /// <summary>
        /// Fills the same tsmDevInfo struct as TsmDevGetInfo, but the device is addressed through
        /// vault, tier and device role instead of by device ID alone.
        /// </summary>
        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmVaultTierDevGetInfo(
          IntPtr hWnd,
          ref tsmErr pErr,
          IntPtr SrvHandle,
          string pVaultID,
          tsmTierSpec Tier,
          string pDevID,
          tsmDeviceRole DevRole,
          ref tsmDevInfo pDevInfo);

        /// <summary>
        /// Both format calls take their parameters in a spec struct passed by reference and fill a
        /// tsmJob through pJob. The tier variant adds a tsmTierSpec and uses a tsmTierFormatSpec.
        /// </summary>
        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmVaultFormatMedium(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle,
          string pVaultID, ref tsmFormatSpec pFS, ref tsmJob pJob);

        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmVaultTierFormatMedium(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle,
          string pVaultID, tsmTierSpec tierSpec, ref tsmTierFormatSpec pTFS, ref tsmJob pJob);

        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmVaultGetArchiveStatus(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle,
          string pVaultID, ref tsmVaultArchiveStatus pVAS);

        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmVaultStartArchiveVolumeMigration(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle,
          string pVaultID);

        /// <summary>
        /// Selection and its reset are both keyed by vault and device role; the reset takes no
        /// medium ID.
        /// </summary>
        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmVaultSelectArchiveMedium(IntPtr hWnd, ref tsmErr pErr, IntPtr SrvHandle,
          string pVaultID, string pMediaID, tsmDeviceRole devRole);

        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmVaultResetArchiveMediaSelection(IntPtr hWnd, ref tsmErr pErr,
          IntPtr SrvHandle, string pVaultID, tsmDeviceRole devRole);

        /// <summary>
        /// The policy is named by ID here and by the pPolicy string in the next call. In both calls
        /// pFiles is a single string and a tsmJob is filled through pJob.
        /// </summary>
        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmVaultTriggerPolicy(IntPtr hWnd, ref tsmErr err, IntPtr SrvHandle,
          string pVaultID, string pPolicyID, string pFiles, ref tsmJob pJob);

        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmVaultTriggerAppDefinedPolicy(
          IntPtr hWnd,
          ref tsmErr err,
          IntPtr SrvHandle,
          string pVaultID,
          string pPolicy,
          string pFiles,
          ref tsmJob pJob);

        /// <summary>
        /// Fills a tsmTierInfo for the tier given in Tier of the named vault.
        /// </summary>
        [DllImport("DLLTSM64.dll", CharSet = CharSet.Unicode)]
        public static extern bool TsmVaultTierGetInfo(
          IntPtr hWnd,
          ref tsmErr err,
          IntPtr SrvHandle,
          string pVaultID,
          tsmTierSpec Tier,
          ref tsmTierInfo pTI);
    }
}
