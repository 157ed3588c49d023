namespace CYTERIAWeb.RESTGateway
{
    using System.Collections.Generic;

    /// <summary>
    /// Data structure returned from the document management server for the file versions request
    /// </summary>
    public class FileVersionStruct
    {
        /// <summary>
        /// error message
        /// </summary>
        public string ErrorMsg;

        /// <summary>
        /// Version File Structure
        /// </summary>
        public FileVersions FileVersions;

        /// <summary>
        /// Intialize file version struct
        /// </summary>
        public FileVersionStruct()
        {
            // Always allocated, so FileVersions is non-null even on error; a failure shows up in
            // ErrorMsg here or in the inner ErrorMsg.
            this.FileVersions = new FileVersions();
        }
    }

    /// <summary>
    /// Data structure to hold the object of versions
    /// </summary>
    public class FileVersions
    {
        /// <summary>
        /// Name of the vault
        /// </summary>
        public string VaultName;

        /// <summary>
        /// Unique Identifier for the Storage vault
        /// </summary>
        public string VaultId;

        /// <summary>
        /// ID of the current entry
        /// </summary>
        public ulong CurrentID;

        /// <summary>
        /// Error message
        /// </summary>
        public string ErrorMsg;

        /// <summary>
        /// Contains the list of file version entries
        /// </summary>
        public List<VersionInfo> FileVersionsList;

        /// <summary>
        /// Breadcrumb List
        /// </summary>
        public List<BreadcrumbInfo> BreadcrumbList;

        /// <summary>
        /// initialize file version object
        /// </summary>
        public FileVersions()
        {
            // Starts empty, so a file with no stored versions gives an empty list rather than
            // null.
            this.FileVersionsList = new List<VersionInfo>();
            // Uses the same BreadcrumbInfo type as folder browsing, so version views can show the
            // same navigation path.
            this.BreadcrumbList = new List<BreadcrumbInfo>();
        }
    }

    /// <summary>
    /// Data structure to hold the object of returned file version information
    /// </summary>
    public class VersionInfo
    {
        /// <summary>
        /// Unique ID of the file
        /// </summary>
        public ulong FileId;

        /// <summary>
        /// Name of the file
        /// </summary>
        public string FileName;

        /// <summary>
        ///  Size of the file
        /// </summary>
        public ulong FileSize;

        /// <summary>
        /// Unique ID of the Parent folder
        /// </summary>
        public ulong ParentId;

        /// <summary>
        /// Time the file version has created
        /// </summary>
        public ulong VersionTime;

        /// <summary>
        ///  Time the file modified
        /// </summary>
        public ulong MTime;

        /// <summary>
        /// Operating system file attributes
        /// </summary>
        public int WinFileAttr;
    }
}
