namespace CYTERIAWeb.RESTGateway
{
    /// <summary>
    /// Response variables about a file
    /// </summary>
    public class ResFileInfo
    {
        /// <summary>
        /// To indicate whether there is an error
        /// </summary>
        public bool HasError;

        /// <summary>
        /// Error message details
        /// </summary>
        public string ErrorMessage;

        /// <summary>
        /// ID of the VAULT
        /// </summary>
        public string VaultID;

        /// <summary>
        /// ID of the file
        /// </summary>
        public ulong FileID;

        /// <summary>
        /// Size of the file
        /// </summary>
        public long FileSize;

        /// <summary>
        /// Name of the file
        /// </summary>
        public string FileName;
    }
}
