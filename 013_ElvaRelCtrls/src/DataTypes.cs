using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElvaRel.Ctrls
{
    /// <summary>
    /// A migration, archive, threshold, on-access or retention policy as the host hands it to the
    /// policy pages; the pages sort it into their lists by Type and show its Name.
    /// </summary>
    public class Policy
    {
        public Policy(PolicyType type, string name, int id)
        {
            Type = type;
            Name = name;
            Id = id;
        }

        public PolicyType Type { get; set; }
        public string Name { get; set; }
        public int Id { get; set; }
    }

    /// <summary>
    /// A storage device of the archive tier. The tier 3 page writes the attached media type and
    /// the number of copies into it.
    /// </summary>
    public class Device
    {
        public Device(int id, string name, DeviceType type, bool hasPrinter)
        {
            Id = id;
            Name = name;
            Type = type;
            HasPrinter = hasPrinter;
            NumberOfCopies = 1;
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public DeviceType Type { get; set; }
        public bool HasPrinter { get; set; }
        public MediaType AttachedMediaType { get; set; }
        public int NumberOfCopies { get; set; }
    }

    /// <summary>
    /// A media type offered for the archive devices; image types are offered in the options panel
    /// instead.
    /// </summary>
    public class MediaType
    {
        public MediaType(string name, bool isImageType)
        {
            Name = name;
            IsImageType = isImageType;
        }

        public string Name { get; set; }
        public bool IsImageType { get; set; }

        /// <summary>
        /// The combo boxes show media types by this text.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// A capacity tier target: a path, or an object store given by its configuration and name.
    /// </summary>
    public class Tier2Target
    {
        public string Path { get; set; }
        public string StoreConfig { get; set; }
        public string StoreName { get; set; }
        public uint StoreType { get; set; }

        /// <summary>
        /// The rows show an object store by its name and any other target by its path.
        /// </summary>
        public override string ToString()
        {
            return StoreType != 0 ? StoreName : Path;
        }
    }

    /// <summary>
    /// When a job runs: the interval type, the days and the start (and optional end) time of day.
    /// </summary>
    public class Schedule
    {
        public ScheduleType ScheduleType { get; set; }
        public DayOfWeek DayOfWeek { get; set; }
        public int Day { get; set; }
        public int Month { get; set; }
        public int Multiplier { get; set; }
        public int WeekOfMonth { get; set; }
        public int StartHour { get; set; }
        public int StartMinute { get; set; }
        public int EndHour { get; set; }
        public int EndMinute { get; set; }
        public bool IsEndTimeValid { get; set; }
    }

    /// <summary>
    /// The settings of the file deletion row: the file age in seconds (0 = off), whether files
    /// under retention are included and the volume cleanup with its threshold in bytes.
    /// </summary>
    public class FileDeletionSettings
    {
        public ulong FileAge { get; set; }
        public bool IncludeFileWithRetentionEnabled { get; set; }
        public bool TriggerVolumeCleanupEnabled { get; set; }
        public ulong CleanupThresold { get; set; }
    }

    /// <summary>
    /// Archive job parameters of a VFS2 vault, in seconds.
    /// </summary>
    public class Vfs2Param
    {
        public uint m_minCycleSec;
        public uint m_maxCycleSec;
        public uint m_minFileAgeSec;
    }

    /// <summary>
    /// A retention policy as kept in the retention policy file.
    /// </summary>
    public class RetentionPolicy
    {
        public string PolicyName { get; set; }
    }

    /// <summary>
    /// The retention policies of a retention policy file (see RetentionPolicyLoader).
    /// </summary>
    [XmlRoot("RetentionPolicyList")]
    public class RetentionPolicyList : List<RetentionPolicy>
    {
    }

    internal static class Common
    {
        /// <summary>
        /// True when the flag is set in the value; Unknown (0) is never selected.
        /// </summary>
        public static bool IsSelected(DeviceType value, DeviceType flag)
        {
            return (value & flag) != 0;
        }
    }
}
