namespace CYTERIAWeb.RESTGateway
{
    /// <summary>
    /// data structure to store result from copy operation while invoking through restful gateway
    /// </summary>
    public class ResCopyOperation
    {
        /// <summary>
        /// Identify whether the web service call has failed
        /// </summary>
        public bool hasError;

        /// <summary>
        /// Detail message about the web service execution
        /// </summary>
        public string Msg;

        /// <summary>
        /// Local file systems path where copied files reside
        /// </summary>
        public string srcPath;

        /// <summary>
        /// Indicate whether the specified timeout value exceed while communicationg with the file system manager
        /// </summary>
        public bool isTimeoutOccurred;

        /// <summary>
        /// JobID of the copy operation
        /// </summary>
        public string jobID;
    }
}
