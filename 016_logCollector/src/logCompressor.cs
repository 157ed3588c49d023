using System;
using System.Collections.Generic;

namespace logCompressor
{
    /// <summary>
    /// The log files of the folder, as Form1 lists, filters and packs them.
    /// </summary>
    public class logFileInfoBundle
    {
        public List<logFileInformation> logFileInfoList = new List<logFileInformation>();
    }

    /// <summary>
    /// One log file. startOffset is where content from the start day begins; updatedFileSize is
    /// the length from there to the end.
    /// </summary>
    public class logFileInformation
    {
        public string logFileName;
        public string logFileFullPath;
        public string logFileMessage;
        public string logFileType;
        public ulong logFileSize;
        public DateTime logFileLastWriteTime;
        public bool isSelected;
        public long startOffset;
        public long updatedFileSize;
    }

    /// <summary>
    /// One line of LogIndex.log.
    /// </summary>
    public class logIndexFileInformation
    {
        public string logFilePath;
        public string logGroupID;
        public string logFileID;
        public string logFileType;
        public string logDisplayMessage;
    }

    /// <summary>
    /// A file that goes into the package: the log itself, or a trimmed temporary copy.
    /// </summary>
    public class zipFileInformation
    {
        public string fileFullPath;
        public double fileSize;
        public typeOfFile fileType;
    }

    public enum typeOfFile { ORIGINAL, TEMPORARY }
}
