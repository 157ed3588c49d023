/*
 * Data classes for the vault list and the vault detail page. They hold values and compute nothing,
 * and each list starts empty in its constructor so views can iterate an unfilled model.
 */
using System.Collections.Generic;

namespace CYTERIAWebClientGUI.Models
{
    /// <summary>
    /// The storage vaults the server lists.
    /// </summary>
    public class StorageVaults
    {
        public StorageVaults()
        {
            stvList = new List<StorageVaultInfo>();
        }

        public bool HasError { get; set; }
        public string ErrorMessage { get; set; }
        public List<StorageVaultInfo> stvList { get; set; }
    }

    /// <summary>
    /// One storage vault of the list.
    /// </summary>
    public class StorageVaultInfo
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string DataSource { get; set; }
        public bool Status { get; set; }
    }

    /// <summary>
    /// A storage vault's statistics and the users who may use it.
    /// </summary>
    public class StorageVaultDetailModel
    {
        public StorageVaultDetailModel()
        {
            Users = new List<UserInformation>();
        }

        public bool HasError { get; set; }
        public string Message { get; set; }
        public string VaultUID { get; set; }
        public string Name { get; set; }
        public string DataSource { get; set; }
        public bool Status { get; set; }
        /// <summary>
        /// The counts are ulong, so an unset value reads as 0 rather than null. The per-tier file
        /// and byte counts sit beside the vault totals, and no code here ties them together.
        /// </summary>
        public ulong TotalFiles { get; set; }
        public ulong TotalBytes { get; set; }
        public ulong TotalArchiveVolumes { get; set; }
        public ulong FilesInCapacityTier { get; set; }
        public ulong BytesInCapacityTier { get; set; }
        public ulong FilesInArchiveTier { get; set; }
        public ulong BytesInArchiveTier { get; set; }
        /// <summary>
        /// These three are text fields next to the numeric ones, and nothing here derives one from
        /// the other.
        /// </summary>
        public string ManagedDataInfo { get; set; }
        public string CapacityTierInfo { get; set; }
        public string ArchiveTierInfo { get; set; }
        public List<UserInformation> Users { get; set; }
    }
}
