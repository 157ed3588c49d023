/*
 * Event data listing individual file events within a time range. StatFileEntry holds one file's
 * time stamp, action code, group name, id, name and size. StatFileEntryEventArgs wraps a list of
 * these with the range's start and end time stamps and an action type, and starts the list empty.
 */
using System;
using System.Collections.Generic;

namespace ElvaRel.Statistics
{
    /// <summary>
    /// Every numeric member is ulong, so a file size or id can never be negative. The properties
    /// use names such as FileTimeStamp and FileID that differ from the field names.
    /// </summary>
    public class StatFileEntry
    {
        ulong timeStamp;
        /// <summary>
        /// An action code as a number, unlike StatisticsFileEntry, which keeps the action as text.
        /// </summary>
        ulong action;
        string fileGroupName;
        ulong fileId;
        string fileName;
        ulong fileSize;

        public ulong FileTimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        public ulong FileAction
        {
            get { return action; }
            set { action = value; }
        }

        public string FileGroupName
        {
            get { return fileGroupName; }
            set { fileGroupName = value; }
        }

        public ulong FileID
        {
            get { return fileId; }
            set { fileId = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public ulong FileSize
        {
            get { return fileSize; }
            set { fileSize = value; }
        }

    }
    public class StatFileEntryEventArgs : EventArgs
    {
        /// <summary>
        /// Time stamps bound the reported range, with no check that the entries fall inside it.
        /// </summary>
        ulong startTimeStamp;
        ulong endTimeStamp;
        ulong actionType;
        List<StatFileEntry> fileEntry;

       /// <summary>
       /// Sets the list through FileEntries, which writes the fileEntry field; without this the
       /// getter would return null.
       /// </summary>
       public StatFileEntryEventArgs()
        {
            FileEntries = new List<StatFileEntry>();
        }

        public ulong StartTimeStamp
        {
            get { return startTimeStamp; }
            set { startTimeStamp = value; }
        }

        public ulong EndTimeStamp
        {
            get { return endTimeStamp; }
            set { endTimeStamp = value; }
        }

        public ulong ActionType
        {
            get { return actionType; }
            set { actionType = value; }
        }

        public List<StatFileEntry> FileEntries
        {
            get { return fileEntry; }
            set { fileEntry = value; }
        }
    }
}
