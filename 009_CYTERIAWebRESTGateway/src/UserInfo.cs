namespace CYTERIAWeb.RESTGateway
{
    /// <summary>
    /// User infomation
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// SID of the windows user(actual or group)
        /// </summary>
        public string SID;

        /// <summary>
        /// Windows user name
        /// </summary>
        public string UserName;

        /// <summary>
        /// Whether the user has full permission
        /// </summary>
        public string UserPermission;

        /// <summary>
        /// Type of the user, default or group user
        /// </summary>
        public int UserType;
    }

    /// <summary>
    /// User infomation with token
    /// </summary>
    public class UserInfoWithToken
    {
        /// <summary>
        /// SID of the windows user(actual or group)
        /// </summary>
        public string SID;

        /// <summary>
        /// Whether the user has full permission
        /// </summary>
        public string UserPermission;

        /// <summary>
        /// Type of the user, default or group user
        /// </summary>
        public int UserType;

        /// <summary>
        /// Session token 
        /// </summary>
        public string Token;
    }
}
