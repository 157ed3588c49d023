/*
 * Data rows for interval charts. FileGroupInfo describes one group, and IntervalChartEntry holds
 * the totals for one interval with its per-group breakdown. ChartEntry is a single point with a
 * nullable time stamp and a floating-point count.
 */
using StatisticsLibrary;
using System;
using System.Collections.Generic;

namespace ElvaRel.Statistics
{
    public class FileGroupInfo
    {
        public string _fileGroupName { get; set; }
        public UInt64 _fileGroupSize { get; set; }
        /// <summary>
        /// The action type is text here, while StatFileGroupInfo stores it as a ulong code.
        /// </summary>
        public string _fileGroupActionType { get; set; }
        public string _fileGroupSizeStr { get; set; }
    };
    public class IntervalChartEntry
    {
        /// <summary>
        /// Starts the group list empty so the breakdown can be filled without a null check.
        /// </summary>
        public IntervalChartEntry()
        {
            _fileGroupList = new List<FileGroupInfo>();
        }

        public DateTime? _timeStamp { get; set; }
        public UInt64 _index { get; set; }
        public UInt64 _totalSize { get; set; }
        public UInt64 _totalCount { get; set; }
        public StatActionType _action { get; set; }
        public List<FileGroupInfo> _fileGroupList { get; set; }
    };

    public class ChartEntry
    {
        public DateTime? _timeStamp { get; set; }
        /// <summary>
        /// Held as a double, unlike the ulong counts elsewhere, so it can carry fractions.
        /// </summary>
        public double _count { get; set; }
    };
}
