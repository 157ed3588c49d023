namespace CYTERIAWeb.RESTGateway
{
    /// <summary>
    /// Type of a user entry on the server, as UserInfo.UserType carries it
    /// </summary>
    public enum UserType
    {
        /// <summary>
        /// Unknown entry
        /// </summary>
        UT_Unknown = 0,

        /// <summary>
        /// Windows (Active Directory) user
        /// </summary>
        UT_ADUser = 1,

        /// <summary>
        /// Windows (Active Directory) group
        /// </summary>
        UT_ADGroup = 2,
    }
}
