/*
 * Holds string constants for six column names (time stamp, action type, file group, file count,
 * file ID, file size) so code shares one spelling.
 */
namespace ElvaRel.Statistics
{
    public static class DBColumnNames
    {
        public const string _dbColumnTimeStamp = "TimeStamp";
        public const string _dbColumnActionType = "ActionType";
        public const string _dbColumnFileGroup = "FileGroup";
        public const string _dbColumnFileCount = "FileCount";
        public const string _dbColumnFileID = "FileID";
        public const string _dbColumnFileSize = "FileSize";
    }
}
