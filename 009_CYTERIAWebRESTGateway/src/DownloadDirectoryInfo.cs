namespace CYTERIAWeb.RESTGateway
{
    /// <summary>
    /// DataStructure which hold information of download directory
    /// </summary>
    public class DownloadDirectoryInfo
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
        /// Current or User defined directory path
        /// </summary>
        public string DownloadDirectoryPath;

        /// <summary>
        /// Total disk space of the target volume
        /// </summary>
        public ulong TotalBytes;

        /// <summary>
        /// Total available disk space of the target volume
        /// </summary>
        public ulong TotalFreeBytes;

        /// <summary>
        /// Error message while reading disk infomation
        /// </summary>
        public string DiskInfoError;
    }
}
