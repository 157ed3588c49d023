/*
 * Storage vault kinds; Unknown is 0, so it is the default value.
 */
namespace ElvaRel.Ctrls
{
    public enum StorageVaultType
    {
        Unknown,
        Standard,
        TAFS,
        VFS,
        NetApp_7Mode,
        Database,
        EFM,
        NetApp_cDotMode,
        VFS2
    }
}
