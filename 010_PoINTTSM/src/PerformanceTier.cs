/*
 * Exposes the performance tier of one vault by passing the stored handle, the vault ID and
 * tsmTS_Performance to the tier adapter on every call. Nothing is cached, so each call reflects
 * the server at that moment, and the adapter can be swapped through the constructor.
 */
using PoINT.TSM.Base;

namespace PoINT.TSM
{
    /// <summary>
    /// View of a vault's performance tier; like the other tiers, each member asks the server again.
    /// </summary>
    public class PerformanceTier
    {
        private nint serverHandle;
        private string storageVaultID;
        private ITierInfoAdapter tierInfoAdapter;

        internal PerformanceTier(nint serverHandle, string storageVaultID, ITierInfoAdapter tierInfoAdapter)
        {
            this.serverHandle = serverHandle;
            this.storageVaultID = storageVaultID;
            this.tierInfoAdapter = tierInfoAdapter;
        }

        public CapacityInfo GetCapacityInfo()
        {
            return this.tierInfoAdapter.GetTierInfoFromServer(this.serverHandle, this.storageVaultID, tsmTierSpec.tsmTS_Performance);
        }

        /// <summary>
        /// Each read makes the adapter's two native calls and returns a new array, so reading it
        /// twice costs two round trips.
        /// </summary>
        public Device[] Devices
        {
            get { return this.tierInfoAdapter.GetTierDevices(this.serverHandle, this.storageVaultID, tsmTierSpec.tsmTS_Performance); }
        }
    }
}
