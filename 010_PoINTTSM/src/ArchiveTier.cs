/*
 * Gives the archive tier of one storage vault. The server handle and vault ID given at
 * construction are passed, with tsmTS_Archive, to the supplied ITierInfoAdapter to get devices and
 * capacity figures. Nothing is cached, so each read calls the adapter again.
 */
using PoINT.TSM.Base;

namespace PoINT.TSM
{
    public class ArchiveTier
    {
        private nint serverHandle;
        private string storageVaultID;
        private ITierInfoAdapter tierInfoAdapter;

        internal ArchiveTier(nint serverHandle, string storageVaultID, ITierInfoAdapter tierInfoAdapter)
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
                return this.tierInfoAdapter.GetTierDevices(this.serverHandle, this.storageVaultID, tsmTierSpec.tsmTS_Archive);
            }
        }

        private CapacityInfo GetTierInfoFromServer()
        {
            return this.tierInfoAdapter.GetTierInfoFromServer(this.serverHandle, this.storageVaultID, tsmTierSpec.tsmTS_Archive);
        }
    }
}
