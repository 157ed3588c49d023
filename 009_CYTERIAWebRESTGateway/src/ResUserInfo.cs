namespace CYTERIAWeb.RESTGateway
{
    /// <summary>
    /// Response from web service associated with user infomation
    /// </summary>
    public class ResUserInfo
    {
        /// <summary>
        /// User Object
        /// </summary>
        public UserInfo User;

        /// <summary>
        /// To indicate whether there is an error
        /// </summary>
        public bool hasError;

        /// <summary>
        /// Error Message
        /// </summary>
        public string Msg;
    }

    /// <summary>
    /// Response from web service associated with user infomation
    /// </summary>
    public class ResUserInfoWithToken
    {
        /// <summary>
        /// User Object
        /// </summary>
        public UserInfoWithToken User;

        /// <summary>
        /// To indicate whether there is an error
        /// </summary>
        public bool hasError;

        /// <summary>
        /// Error Message
        /// </summary>
        public string Msg;
    }
}
