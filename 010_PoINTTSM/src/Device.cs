using System;
using PoINT.TSM.Base;

namespace PoINT.TSM
{
    /// <summary>
    /// One storage device of the server or of a tier, with the server handle it came from.
    /// </summary>
    public class Device
    {
        private tsmDevice device;
        private IntPtr serverHandle;

        internal Device(tsmDevice device, IntPtr serverHandle)
        {
            this.device = device;
            this.serverHandle = serverHandle;
        }

        public string ID { get { return device.DevID; } }
        public string Name { get { return device.DevName; } }
        public tsmDeviceClass Class { get { return device.DevClass; } }
    }
}
