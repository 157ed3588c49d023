namespace CYTERIAWeb.RESTGateway
{
    using System.Collections.Generic;

    /// <summary>
    /// Data structure returned from the document management server
    /// </summary>
    public class FileStructure
    {
        /// <summary>
        /// Error Information
        /// </summary>
        public string ErrorMsg;

        /// <summary>
        /// File structure
        /// </summary>
        public FileStructureInfo FileStrInfo;

        /// <summary>
        /// Initialization of the object
        /// </summary>
        public FileStructure()
        {
            // Always allocated, so FileStrInfo is non-null even when only ErrorMsg is filled;
            // callers must check ErrorMsg rather than null to detect failure.
            this.FileStrInfo = new FileStructureInfo();
        }
    }

    /// <summary>
    /// Data structure to hold the object of retured file structure
    /// </summary>
    public class FileStructureInfo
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
        /// ID of the parent folder
        /// </summary>
        public ulong ParentId;

        /// <summary>
        /// Index of the first element located in entries collection
        /// </summary>
        public ulong CurrentIndex;

        /// <summary>
        /// Total number of items inside this folder
        /// </summary>
        public ulong TotalEntries;

        /// <summary>
        /// ID of the root folder
        /// </summary>
        public ulong SuperParentID;

        /// <summary>
        /// Contains the list of file and folders
        /// </summary>
        public List<FileProperty> Entries;

        /// <summary>
        /// Navigation Information
        /// </summary>
        public List<BreadcrumbInfo> BreadcrumbList;

        /// <summary>
        /// initialize the FileStructureInfo object
        /// </summary>
        public FileStructureInfo()
        {
            // Entries holds only one page of the folder; CurrentIndex is the index of its first
            // item and TotalEntries counts the whole folder. For example, index 50 with 25 entries
            // and a total of 120 means items 50 to 74 are present.
            this.Entries = new List<FileProperty>();
            // Empty by default, so a folder with no navigation data gives an empty breadcrumb list
            // rather than null.
            this.BreadcrumbList = new List<BreadcrumbInfo>();
        }
    }

    /// <summary>
    /// Data structure to hold the breadcrumb attributes
    /// </summary>
    public class BreadcrumbInfo
    {
        /// <summary>
        /// Folder ID
        /// </summary>
        public ulong Id;

        /// <summary>
        /// Parent ID
        /// </summary>
        public ulong ParentId;

        /// <summary>
        /// Name of the folder
        /// </summary>
        public string Name;
    }

    /// <summary>
    /// Data structure to hold the object of returned fileinfo
    /// </summary>
    public class FileProperty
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
        /// Size of the file
        /// </summary>
        public ulong FileSize;

        /// <summary>
        /// Unique ID of the Parent folder
        /// </summary> 
        public ulong ParentId;

        /// <summary>
        /// CYTERIA file path for the file, only provided by the server if the navigating to search result
        /// </summary>
        public string Path;

        /// <summary>
        /// Time the file modified
        /// </summary>
        public ulong MTime;

        /// <summary>
        /// Operating system file attributes
        /// </summary>
        public int WinFileAttr;
    }
}
