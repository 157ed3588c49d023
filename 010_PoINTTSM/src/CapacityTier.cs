/*
 * Gives the capacity tier of one storage vault. The handle and vault ID from construction are
 * passed, with tsmTS_Capacity, to the supplied ITierInfoAdapter to get devices and capacity
 * figures. Nothing is cached, so each read calls the adapter again.
 */
using PoINT.TSM.Base;

namespace PoINT.TSM
{
    public class CapacityTier
    {
        private nint serverHandle;
        private string storageVaultID;
        private ITierInfoAdapter tierInfoAdapter;

        internal CapacityTier(nint serverHandle, string storageVaultID, ITierInfoAdapter tierInfoAdapter)
        {
            this.serverHandle = serverHandle;
            this.storageVaultID = storageVaultID;
            this.tierInfoAdapter = tierInfoAdapter;
        }

        public CapacityInfo GetCapacityInfo()
        {
            return this.GetTierInfoFromServer();
        }

        public Device[] Devices
        {
            get
            {
                return this.tierInfoAdapter.GetTierDevices(this.serverHandle, this.storageVaultID, tsmTierSpec.tsmTS_Capacity);
            }
        }

        /// <summary>
        /// Internal rather than private, so other code in the assembly can fetch tier capacity
        /// directly.
        /// </summary>
        internal CapacityInfo GetTierInfoFromServer()
        {
            return this.tierInfoAdapter.GetTierInfoFromServer(this.serverHandle, this.storageVaultID, tsmTierSpec.tsmTS_Capacity);
        }
    }
}
