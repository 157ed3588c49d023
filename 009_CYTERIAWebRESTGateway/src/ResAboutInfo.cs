namespace CYTERIAWeb.RESTGateway
{
    /// <summary>
    /// Data structure that holds product information
    /// </summary>
    public class ResAboutInfo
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
        /// CYTERIA Product Name
        /// </summary>
        public string ProductName;

        /// <summary>
        /// Edition
        /// </summary>
        public string ProductEdition;

        /// <summary>
        /// Product Version
        /// </summary>
        public string ProductVersion;

        /// <summary>
        /// Product Build No
        /// </summary>
        public string ProductBuild;

        /// <summary>
        /// Product Update Level
        /// </summary>
        public string ProductUpdateLevel;

        /// <summary>
        /// Product Serial No
        /// </summary>
        public string ProductSerial;
    }
}
