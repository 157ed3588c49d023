/*
 * Turns tier queries into native calls through the adapter from AdapterFactory, and checks each
 * call's error code with ErrorHandling.EvaluateErrorCode. The results are wrapped as Device and
 * CapacityInfo objects.
 */
using System;
using PoINT.TSM.Base;

namespace PoINT.TSM
{
    /// <summary>
    /// Answers the tier objects' queries through the native tier calls.
    /// </summary>
    internal class TierInfoAdapter : ITierInfoAdapter
    {
        public Device[] GetTierDevices(nint serverHandle, string storageVaultId, tsmTierSpec tierSpec)
        {
            tsmErr err = tsmErr.TSME_NO_ERROR;
            // Same two-pass pattern as Server.Devices: count with null, then fill.
            uint count = AdapterFactory.GetInstance().TsmVaultTierGetDevices(IntPtr.Zero, ref err, serverHandle, storageVaultId, tierSpec, null);
            ErrorHandling.EvaluateErrorCode(err, "TsmVaultTierGetDevices");
            // A count of zero gives an empty array, and ConvertAll then returns an empty Device
            // array.
            tsmDevice[] devices = new tsmDevice[count];
            AdapterFactory.GetInstance().TsmVaultTierGetDevices(IntPtr.Zero, ref err, serverHandle, storageVaultId, tierSpec, devices);
            ErrorHandling.EvaluateErrorCode(err, "TsmVaultTierGetDevices");
            // Each Device keeps the same server handle the query used, so later calls from it go
            // to the same connection.
            return Array.ConvertAll(devices, d => new Device(d, serverHandle));
        }

        public CapacityInfo GetTierInfoFromServer(nint serverHandle, string storageVaultId, tsmTierSpec tierSpec)
        {
            tsmErr err = tsmErr.TSME_NO_ERROR;
            tsmTierInfo info = new tsmTierInfo();
            // StructLength carries the record's marshalled size into the native call, as
            // Job.GetStatus does for its records.
            info.StructLength = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tsmTierInfo));
            AdapterFactory.GetInstance().TsmVaultTierGetInfo(IntPtr.Zero, ref err, serverHandle, storageVaultId, tierSpec, ref info);
            ErrorHandling.EvaluateErrorCode(err, "TsmVaultTierGetInfo");
            return new CapacityInfo(info);
        }
    }
}
