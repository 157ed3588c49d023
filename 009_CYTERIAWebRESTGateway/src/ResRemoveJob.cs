namespace CYTERIAWeb.RESTGateway
{
    /// <summary>
    /// Data structure to hold the remove job response
    /// </summary>
    public class ResRemoveJob
    {
        /// <summary>
        /// Has there been an error while communication
        /// </summary>
        public bool HasError;

        /// <summary>
        /// Message
        /// </summary>
        public string Message;

        /// <summary>
        /// Whether remove succeed
        /// </summary>
        public bool IsSuccessfullyRemoved;
    }
}
