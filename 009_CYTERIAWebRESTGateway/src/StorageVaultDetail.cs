namespace CYTERIAWeb.RESTGateway
{
    /// <summary>
    /// Holds the storage vault statistics
    /// </summary>
    public class StorageVaultDetail
    {
        /// <summary>
        /// Unique ID of the VAULT
        /// </summary>
        public string VaultUID;

        /// <summary>
        /// Name of the Vault
        /// </summary>
        public string Name;

        /// <summary>
        /// Associated path
        /// </summary>
        public string DataSource;

        /// <summary>
        /// Is online or offline
        /// </summary>
        public bool Status;

        /// <summary>
        /// Number of files
        /// </summary>
        public ulong TotalFiles;

        /// <summary>
        /// Bytes used
        /// </summary>
        public ulong TotalBytes;

        /// <summary>
        /// Total archive volumes
        /// </summary>
        public ulong TotalArchiveVolumes;

        /// <summary>
        /// File count on capacity tier
        /// </summary>
        public ulong FilesInCapacityTier;

        /// <summary>
        /// Total bytes on capacity tier
        /// </summary>
        public ulong BytesInCapacityTier;

        /// <summary>
        /// File count on archive tier
        /// </summary>
        public ulong FilesInArchiveTier;

        /// <summary>
        /// Total bytes on archive tier
        /// </summary>
        public ulong BytesInArchiveTier;
    }
}
