/*
 * Defines the enumerations the models use for user kinds, job states, export filters and file
 * attribute bits.
 */
namespace CYTERIAWebClientGUI.Models
{
    //
    // ENUMERATIONS
    //
    public enum UserType
    {
        /// <summary>
        /// Zero is the default for an unset UserType field, so uninitialised values read as
        /// UT_Unknown.
        /// </summary>
        UT_Unknown = 0,
        UT_ADUser = 1,
        UT_ADGroup = 2,
    }

    public enum JobStatus
    {
        /// <summary>
        /// With no unknown member here, a default JobStatus value reads as JOB_QUEUED.
        /// </summary>
        JOB_QUEUED = 0,
        JOB_RUNNING = 1,
        JOB_SUCCEED = 2,
        JOB_FAILED = 3,
    }

    public enum FileExportFilter
    {
        FLF_Unknown = 0,
        FLF_ExportAll = 1,
        FLF_ExportOnlyDeleted = 2,
        FLF_ExportOnlyNotDeleted = 3,
    }

    /// <summary>
    /// Various file attributes
    /// </summary>
    public enum FileAttributes
    {
        /// <summary>
        /// Each member is a single bit matching the Win32 file attribute constants, so members
        /// combine with bitwise OR; for example READONLY | HIDDEN gives 0x3, and testing with &amp;
        /// recovers each.
        /// </summary>
        FILE_ATTRIBUTE_READONLY = 0x00000001,
        FILE_ATTRIBUTE_HIDDEN = 0x00000002,
        FILE_ATTRIBUTE_SYSTEM = 0x00000004,
        FILE_ATTRIBUTE_DIRECTORY = 0x00000010,
        FILE_ATTRIBUTE_ARCHIVE = 0x00000020,
        FILE_ATTRIBUTE_DEVICE = 0x00000040,
        FILE_ATTRIBUTE_NORMAL = 0x00000080,
        FILE_ATTRIBUTE_TEMPORARY = 0x00000100,
        FILE_ATTRIBUTE_SPARSE_FILE = 0x00000200,
        FILE_ATTRIBUTE_REPARSE_POINT = 0x00000400,
        FILE_ATTRIBUTE_COMPRESSED = 0x00000800,
        FILE_ATTRIBUTE_OFFLINE = 0x00001000,
        FILE_ATTRIBUTE_NOT_CONTENT_INDEXED = 0x00002000,
        FILE_ATTRIBUTE_ENCRYPTED = 0x00004000,
        FILE_ATTRIBUTE_INTEGRITY_STREAM = 0x00008000,
        FILE_ATTRIBUTE_VIRTUAL = 0x00010000,
        FILE_ATTRIBUTE_NO_SCRUB_DATA = 0x00020000,
        FILE_ATTRIBUTE_RECALL_ON_OPEN = 0x00040000,
        FILE_ATTRIBUTE_RECALL_ON_DATA_ACCESS = 0x00400000,
    }
}
