namespace CYTERIAWeb.RESTGateway
{
    /// <summary>
    /// Response from web service about storage vault statistics
    /// </summary>
    public class ResStorageVaultDetail
    {
        /// <summary>
        /// To indicate weather there is any error
        /// </summary>
        public bool HasError;
        
        /// <summary>
        /// Error Message about the execution
        /// </summary>
        public string Msg;

        /// <summary>
        /// Storage vault detail object
        /// </summary>
        public StorageVaultDetail StorageVault;

        /// <summary>
        /// Initialize the object instance
        /// </summary>
        public ResStorageVaultDetail()
        {
            // Pre-allocated, so reading StorageVault never throws a null reference even when
            // HasError is set; its fields are then just defaults such as zero counts and a false
            // Status.
            this.StorageVault = new StorageVaultDetail();
        }
    }
}
