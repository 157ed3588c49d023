namespace CYTERIAWeb.RESTGateway
{
    /// <summary>
    /// Edited user permission infomation
    /// </summary>
    public class UserPermission
    {
        /// <summary>
        /// SID of the user
        /// </summary>
        public string SID;
        /// <summary>
        /// Id of the storage vault
        /// </summary>
        public string VaultUID;
        /// <summary>
        /// Path of the sub directories
        /// </summary>
        public string Path;
    }
}
