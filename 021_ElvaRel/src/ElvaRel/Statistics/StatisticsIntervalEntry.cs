/*
 * One interval total: a nullable time stamp, the action as StatActionType, the file group name,
 * and the file count and byte size as unsigned 64-bit values.
 */
using System;

namespace ElvaRel.Statistics
{
    public class StatisticsIntervalEntry
    {
        public DateTime? _timeStamp { get; set; }
        public StatActionType _action { get; set; }
        public string _fileGroup { get; set; }
        public UInt64 _fileCount { get; set; }
        public UInt64 _fileSize { get; set; }
    };
}
