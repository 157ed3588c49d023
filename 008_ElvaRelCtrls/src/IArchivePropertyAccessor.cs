/*
 * Contract through which vault settings are read and written as one set: sources, policies,
 * devices, tier 2 targets, schedules, thresholds, feature switches, logging and deletion settings.
 * Every member except IsThreeTier has both a getter and a setter.
 */
using ElvaRel.Ctrls;

namespace ElvaRel.Ctrls
{
    public interface IArchivePropertyAccessor
    {
        string[] DataSources { get; set; }
        string[] DataSourceFilters { get; set; }
        Policy[] MigrationPolicies { get; set; }
        Policy[] ArchivePolicies { get; set; }
        Policy[] RetentionPolicies { get; set; }
        Device[] StorageDevices { get; set; }
        Tier2Target[] Tier2Targets { get; set; }
        Schedule MigrationSchedule { get; set; }
        Schedule ArchiveSchedule { get; set; }
        StorageVaultType StorageVaultType { get; set; }
        string TAFSClientComputer { get; set; }
        /// <summary>
        /// The same enum that WriteProtectionRow translates to and from its list text.
        /// </summary>
        WriteProtectionMode WriteProtectionMode { get; set; }
        CaseSensitivityOption CaseSensitivityOption { get; set; }
        string NfsParam { get; set; }
        string ManagementAddress { get; set; }
        string UserAccount { get; set; }
        string SymLinkPath { get; set; }
        bool IsSymLinkSparseEnabled { get; set; }
        /// <summary>
        /// The two thresholds differ in type: int here, long for the archive tier.
        /// </summary>
        int PerformanceTierThreshold { get; set; }
        long ArchiveTierThreshold { get; set; }
        bool IsTier2PermissionSupportEnabled { get; set; }
        bool IsSnapshotModeEnabled { get; set; }
        bool IsFileSpanningEnabled { get; set; }
        bool IsVerificationEnabled { get; set; }
        bool IsDelayedPurgeEnabled { get; set; }
        bool IsExclusiveTapeUsageEnabled { get; set; }
        bool IsArchiveRenamesEnabled { get; set; }
        bool IsTier2UpdateFileNamesEnabled { get; set; }
        /// <summary>
        /// Read-only, so callers cannot set it; the implementing class supplies the value.
        /// </summary>
        bool IsThreeTier { get; }
        bool IsArchiveTierDetachable { get; set; }
        bool IsTier2HtmlViewAutoCreateEnabled { get; set; }
        bool DeduplicationCompatibility { get; set; }
        bool CopyPermissions { get; set; }
        LogType LogType { get; set; }
        LogLevel LogLevel { get; set; }
        Vfs2Param Vfs2Settings { get; set; }
        Tier2DeviceMode Tier2DeviceMode { get; set; }
        int NotFoundMinJobs { get; set; }
        FileDeletionSettings FileDeletionSettings { get; set; }
    }
}
