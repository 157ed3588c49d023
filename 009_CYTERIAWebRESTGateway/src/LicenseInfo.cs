namespace CYTERIAWeb.RESTGateway
{
    /// <summary>
    /// DataStructure which hold the license information
    /// </summary>

    public class LicenseInfo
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
        /// CYTERIA Pro Edition License information
        /// </summary>
        public bool HasWebGUILicense;
    }
}
