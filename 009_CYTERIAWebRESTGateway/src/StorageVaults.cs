namespace CYTERIAWeb.RESTGateway
{
    using System.Collections.Generic;

    /// <summary>
    /// Data structure to hold the object of retured list of storage vaults
    /// </summary>
    public class StorageVaults
    {
        /// <summary>
        /// To indicate whether there is an error
        /// </summary>
        public bool HasError;
        /// <summary>
        /// Error Information
        /// </summary>
        public string ErrorMsg;
        /// <summary>
        /// List of storage vaults
        /// </summary>
        public List<StvInfo> StorageVaultList;

        /// <summary>
        /// initialization of object
        /// </summary>
        public StorageVaults()
        {
            // Starts with an empty list, so an error response or an empty server reply still
            // leaves StorageVaultList enumerable instead of null.
            this.StorageVaultList = new List<StvInfo>();
        }
    }

    /// <summary>
    /// Data structure to hold the object of retured storage vaults
    /// </summary>
    public class StvInfo
    {
        /// <summary>
        /// Unique ID of the storage vault
        /// </summary>
        public string Id;

        /// <summary>
        /// Name of the storage vault
        /// </summary>
        public string Name;

        /// <summary>
        /// Shared path
        /// </summary>
        public string DataSource;

        /// <summary>
        /// Storage vault availability status
        /// </summary>
        public bool Status;
    }
}
