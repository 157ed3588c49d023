namespace CYTERIAWeb.RESTGateway
{
    using System.Collections.Generic;

    /// <summary>
    /// Response from web service associated with user list
    /// </summary>
    public class ResUserInfoList
    {
        /// <summary>
        /// To indicate whether there is an error
        /// </summary>
        public bool HasError;

        /// <summary>
        /// Error Message
        /// </summary>
        public string Msg;

        /// <summary>
        /// User List
        /// </summary>
        public List<UserInfo> UserList;
        
        /// <summary>
        /// initialize a new instance of the user list
        /// </summary>
        public ResUserInfoList()
        {
            // The list is created up front, so a response with no users gives an empty list rather
            // than null and callers can enumerate it without a null check.
            this.UserList = new List<UserInfo>();
        }
    }
}
