namespace CYTERIAWeb.RESTGateway
{
    /// <summary>
    /// Response from web service after modifying user permission
    /// </summary>
    public class ResUserPermission
    {
        /// <summary>
        /// Permission Object
        /// </summary>
        public UserPermission Permission;
        
        /// <summary>
        /// To indicate whether there is an error
        /// </summary>
        public bool HasError;

        /// <summary>
        /// Error Message
        /// </summary>
        public string Msg;
    }
}
