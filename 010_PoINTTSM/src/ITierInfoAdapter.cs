/*
 * Tier queries keyed by server handle, vault ID and tier; ArchiveTier and CapacityTier forward to
 * it.
 */
using System;
using PoINT.TSM.Base;

namespace PoINT.TSM
{
    public interface ITierInfoAdapter
    {
        Device[] GetTierDevices(nint serverHandle, string storageVaultId, tsmTierSpec tierSpec);
        CapacityInfo GetTierInfoFromServer(nint serverHandle, string storageVaultId, tsmTierSpec tierSpec);
    }
}
