/*
 * Declares the shared vocabulary of the ElvaRel.Ctrls namespace: enumerations for archive, device,
 * media, policy, schedule and tier settings, event-handler delegate signatures, and one interface
 * for reading and writing archive configuration. None of it holds logic, so behaviour lives in the
 * types that implement or use these declarations.
 */
namespace ElvaRel.Ctrls
{
    using System;

    /// <summary>
    /// Values are implicit, so Enabled is 0 and is what an unassigned field of this type holds.
    /// </summary>
    public enum ArchiveRenameOption
    {
        Enabled,
        Disabled,
        DisabledSelectable
    }

    /// <summary>
    /// CaseNotSet is 0, so a freshly created field reads as "not set" rather than as an explicit
    /// enabled or disabled choice.
    /// </summary>
    public enum CaseSensitivityOption
    {
        CaseNotSet,
        CaseDisabled,
        CaseEnabled
    }

    /// <summary>
    /// Each handler delegate takes the sender plus a typed args object, so subscribers get strongly
    /// typed data without casting from EventArgs.
    /// </summary>
    public delegate void CommonValueEventHandler(object sender, CommonValueEventArgs args);

    /// <summary>
    /// Off is 0 and is therefore the default value.
    /// </summary>
    public enum DataProtectionMode
    {
        Off,
        Mode1,
        Mode2
    }

    public delegate void DeviceEventHandler(object sender, DeviceEventArgs args);

    public delegate void DeviceListEventHandler(object sender, DeviceListEventArgs args);

    /// <summary>
    /// Members are distinct bits, so one value can describe several traits, for example Jukebox |
    /// Remote is 0x22. Unknown is 0, so HasFlag(Unknown) returns true for every value; test for it
    /// with equality instead.
    /// </summary>
    [Flags]
    public enum DeviceType
    {
        Unknown = 0,
        SingleDrive = 1,
        Jukebox = 2,
        Autoloader = 4,
        DiscChanger = 8,
        Virtual = 0x10,
        Remote = 0x20,
        Tape = 0x40,
        DeviceGroup = 0x80,
        VVI = 0x100,
        Cloud = 0x200
    }

    /// <summary>
    /// Groups read/write access to archive configuration; array properties are replaced through
    /// their setters. IsThreeTier has no setter, so implementers must derive it rather than accept
    /// it from callers.
    /// </summary>
    public interface IArchivePropertyAccessor
    {
        string[] DataSources { get; set; }

        string[] DataSourceFilters { get; set; }

        ElvaRel.Ctrls.Policy[] MigrationPolicies { get; set; }

        ElvaRel.Ctrls.Policy[] ArchivePolicies { get; set; }

        ElvaRel.Ctrls.Policy[] RetentionPolicies { get; set; }

        ElvaRel.Ctrls.Device[] StorageDevices { get; set; }

        ElvaRel.Ctrls.Tier2Target[] Tier2Targets { get; set; }

        ElvaRel.Ctrls.Schedule MigrationSchedule { get; set; }

        ElvaRel.Ctrls.Schedule ArchiveSchedule { get; set; }

        ElvaRel.Ctrls.StorageVaultType StorageVaultType { get; set; }

        string TAFSClientComputer { get; set; }

        ElvaRel.Ctrls.WriteProtectionMode WriteProtectionMode { get; set; }

        ElvaRel.Ctrls.CaseSensitivityOption CaseSensitivityOption { get; set; }

        string NfsParam { get; set; }

        string ManagementAddress { get; set; }

        string UserAccount { get; set; }

        string SymLinkPath { get; set; }

        bool IsSymLinkSparseEnabled { get; set; }

        /// <summary>
        /// This threshold is an int while ArchiveTierThreshold is a long, so it cannot exceed
        /// int.MaxValue.
        /// </summary>
        int PerformanceTierThreshold { get; set; }

        long ArchiveTierThreshold { get; set; }

        bool IsTier2PermissionSupportEnabled { get; set; }

        bool IsSnapshotModeEnabled { get; set; }

        bool IsFileSpanningEnabled { get; set; }

        bool IsVerificationEnabled { get; set; }

        bool IsExclusiveTapeUsageEnabled { get; set; }

        bool IsArchiveRenamesEnabled { get; set; }

        bool IsTier2UpdateFileNamesEnabled { get; set; }

        bool IsThreeTier { get; }

        bool IsArchiveTierDetachable { get; set; }

        bool IsTier2HtmlViewAutoCreateEnabled { get; set; }

        bool DeduplicationCompatibility { get; set; }

        ElvaRel.Ctrls.LogType LogType { get; set; }

        ElvaRel.Ctrls.LogLevel LogLevel { get; set; }

        ElvaRel.Ctrls.Tier2DeviceMode Tier2DeviceMode { get; set; }

        int NotFoundMinJobs { get; set; }

        ElvaRel.Ctrls.FileDeletionSettings FileDeletionSettings { get; set; }
    }

    public enum LogLevel
    {
        Minimal,
        Standard,
        Detailed
    }

    public enum LogType
    {
        Single,
        Multiple
    }

    /// <summary>
    /// The underlying type is uint so that BD_RSR, 0x80000000, fits without overflow. Values are
    /// not in ascending order; combine bits, for example DVD | DVD_R is 0x50.
    /// </summary>
    [Flags]
    public enum MediaBaseType : uint
    {
        Unknown = 0,
        CD = 1,
        CD_R = 2,
        BD_RSR = 0x80000000,
        BD_RAM = 0x80,
        BD_ROM = 0x10000000,
        CD_RW = 0x200,
        DVD = 0x10,
        DVD_PLUS_R = 0x400,
        DVD_PLUS_R_DL = 0x40000000,
        DVD_PLUS_RW = 0x800,
        DVD_R = 0x40,
        DVD_RAM = 0x20,
        DVD_RW = 0x100,
        MO = 4,
        PDD_RAM = 0x1000,
        PDD_WO = 0x2000,
        UDO_RAM = 0x8000,
        UDO_WO = 0x20000000,
        UDO2_RAM = 0x20000,
        UDO2_WO = 0x40000,
        VSET = 0x4000,
        WORM = 8
    }

    public delegate void MediaTypeEventHandler(object sender, MediaTypeEventArgs args);

    public delegate void PolicyEventHandler(object sender, PolicyEventArgs args);

    public enum PolicyType
    {
        Archive,
        Migration,
        Threshold,
        OnAccess,
        Retention
    }

    public delegate void PrintLabelEventHandler(object sender, PrintLabelEventArgs args);

    /// <summary>
    /// Internal, so this delegate and SelectionEventHandler can only be used inside this assembly.
    /// </summary>
    internal delegate void RowDeletingEventHandler(object sender, RowDeletingEventArgs args);

    /// <summary>
    /// Manual is 0, so an unassigned schedule type means manual.
    /// </summary>
    public enum ScheduleType
    {
        Manual,
        Daily,
        Weekly,
        Monthly,
        Yearly
    }

    internal delegate void SelectionEventHandler(object sender, SelectionEventArgs args);

    public enum StorageVaultType
    {
        Unknown,
        Standard,
        TAFS,
        VFS,
        NetApp_7Mode,
        Database,
        EFM,
        NetApp_cDotMode
    }

    public enum Tier2DeviceMode
    {
        Unknown,
        LegacyNasDevice,
        FileId,
        StubMigration,
        WormCompatibility,
        SnapLock
    }

    public delegate void Tier2TargetEventHandler(object sender, Tier2TargetEventArgs args);

    /// <summary>
    /// Tiers and policies alternate, so the underlying values 0 to 4 follow that order.
    /// </summary>
    public enum TierSelection
    {
        Tier1,
        Policy1,
        Tier2,
        Policy2,
        Tier3
    }

    public delegate void UserAccountAndPwEventHandler(object sender, UserAccountAndPwEventArgs args);

    /// <summary>
    /// No Flags attribute, so All is the plain value 5, not a union of the other members.
    /// </summary>
    public enum WriteProtectionMode
    {
        NoProtection,
        AfterArchive,
        AfterPurge,
        AfterReadOnly,
        UntilArchived,
        All
    }
}
