namespace CYTERIAWeb.RESTGateway
{
    /// <summary>
    /// DataStructure which hold the directory sharing information
    /// </summary>
    public class DirectorySharingInfo
    {
        /// <summary>
        /// To indicate whether there is an error
        /// </summary>
        public bool HasError;

        /// <summary>
        /// Error Message
        /// </summary>
        public string ErrorMessage;

        /// <summary>
        /// SharedDirectoryPath
        /// </summary>
        public string SharedDirectoryPath;
    }
}
