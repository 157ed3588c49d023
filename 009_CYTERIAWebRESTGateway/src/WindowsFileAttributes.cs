namespace CYTERIAWeb.RESTGateway
{
    /// <summary>
    /// Windows file system attributes
    /// </summary>
    public enum WindowsFileAttributes
    {
        /// <summary>
        /// Archive file
        /// </summary>
        FILE_ATTRIBUTE_ARCHIVE = 0x00000020,
        
        /// <summary>
        /// A file or directory that is compressed
        /// </summary>
        FILE_ATTRIBUTE_COMPRESSED = 0x00000800,
        
        /// <summary>
        /// DEVICE attribute
        /// </summary>
        FILE_ATTRIBUTE_DEVICE = 0x00000040,

        /// <summary>
        /// The entry is a directory
        /// </summary>
        FILE_ATTRIBUTE_DIRECTORY = 0x00000010,

        /// <summary>
        /// A file or directory that is encrypted
        /// </summary>
        FILE_ATTRIBUTE_ENCRYPTED = 0x00004000,

        /// <summary>
        /// The file or directory is hidden
        /// </summary>
        FILE_ATTRIBUTE_HIDDEN = 0x00000002,

        /// <summary>
        /// Attribute indicates that user wants to enable integrity for the file.
        /// </summary>
        FILE_ATTRIBUTE_INTEGRITY_STREAM = 0x00008000,

        /// <summary>
        /// File has no attributes
        /// </summary>
        FILE_ATTRIBUTE_NORMAL = 0x00000080,

        /// <summary>
        /// The file will not be indexed by the content indexing service.
        /// </summary>
        FILE_ATTRIBUTE_NOT_CONTENT_INDEXED = 0x00002000,

        /// <summary>
        /// User prefers not to have data scrubbing applied to the file.
        /// </summary>
        FILE_ATTRIBUTE_NO_SCRUB_DATA = 0x00020000,

        /// <summary>
        /// The data of a file is not available immediately
        /// </summary>
        FILE_ATTRIBUTE_OFFLINE = 0x00001000,
        
        /// <summary>
        /// A read-only file or directory
        /// </summary>
        FILE_ATTRIBUTE_READONLY = 0x00000001,

        /// <summary>
        /// When this attribute is set, it means that the file or directory is not fully present locally
        /// </summary>
        FILE_ATTRIBUTE_RECALL_ON_DATA_ACCESS = 0x00400000,

        /// <summary>
        /// When this attribute is set, it means that the file or directory has no physical representation on the local system;
        /// </summary>
        FILE_ATTRIBUTE_RECALL_ON_OPEN = 0x00040000,

        /// <summary>
        /// A file or directory that has an associated reparse point
        /// </summary>
        FILE_ATTRIBUTE_REPARSE_POINT = 0x00000400,

        /// <summary>
        /// A file that is a sparse file
        /// </summary>
        FILE_ATTRIBUTE_SPARSE_FILE = 0x00000200,

        /// <summary>
        /// A file or directory that the operating system uses a part of, or uses exclusively
        /// </summary>
        FILE_ATTRIBUTE_SYSTEM = 0x00000004,

        /// <summary>
        /// Temporary File
        /// </summary>
        FILE_ATTRIBUTE_TEMPORARY = 0x00000100,

        /// <summary>
        /// A file that is a virtual file
        /// </summary>
        FILE_ATTRIBUTE_VIRTUAL = 0x00010000,
    }
}
