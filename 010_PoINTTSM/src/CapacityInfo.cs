using System;
using PoINT.TSM.Base;

namespace PoINT.TSM
{
    /// <summary>
    /// Capacity of one tier, copied from the server's answer; not refreshed.
    /// </summary>
    public class CapacityInfo
    {
        private tsmTierInfo tierInfo;

        internal CapacityInfo(tsmTierInfo tierInfo)
        {
            this.tierInfo = tierInfo;
        }

        public UInt64 TotalCapacityInBytes { get { return tierInfo.TotalCapacity; } }

        public UInt64 UsedCapacityInBytes { get { return tierInfo.UsedCapacity; } }
    }
}
