/*
 * Event data reporting file groups over a time range for one action type. Each StatFileGroupInfo
 * gives a group's name, size and action type code. The container holds the start and end time
 * stamps, the action type and a list of these group records, which starts empty.
 */
using System;
using System.Collections.Generic;

namespace ElvaRel.Statistics
{
    /// <summary>
    /// One group record. Its action type is kept per group as well as on the container, and nothing
    /// here makes the two agree.
    /// </summary>
    public class StatFileGroupInfo
    {
        string fileGroupName;
        ulong fileGroupSize;
        ulong fileGroupActionType;

        public string FileGroupName
        {
            get { return fileGroupName; }
            set { fileGroupName = value; }
        }

        public ulong FileGroupSize
        {
            get { return fileGroupSize; }
            set { fileGroupSize = value; }
        }

        public ulong FileGroupActionType
        {
            get { return fileGroupActionType; }
            set { fileGroupActionType = value; }
        }
    }
    public class StatFileGroupInfoEventArgs : EventArgs
    {
        ulong startTimeStamp;
        ulong endTimeStamp;
        ulong actionType;
        /// <summary>
        /// Assigns through the FileGroupInfo property. This works even though the backing field is
        /// declared further down, because C# field order does not limit use in a constructor.
        /// </summary>
        public StatFileGroupInfoEventArgs()
        {
            this.FileGroupInfo = new List<StatFileGroupInfo>();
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
        /// <summary>
        /// Null until the constructor runs, which then sets it to an empty list.
        /// </summary>
        List<StatFileGroupInfo> fileGroupInfo;

        public List<StatFileGroupInfo> FileGroupInfo
        {
            get { return fileGroupInfo; }
            set { fileGroupInfo = value; }
        }
    }
}
