/*
 * Tier 2 device modes; Unknown is 0, so it is the default value.
 */
namespace ElvaRel.Ctrls
{
    public enum Tier2DeviceMode
    {
        Unknown,
        LegacyNasDevice,
        FileId,
        StubMigration,
        WormCompatibility,
        SnapLock,
        AbsolutePath
    }
}
