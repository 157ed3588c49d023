/*
 * Write protection modes; NoProtection is 0, so WriteProtectionRow's currentSelection starts
 * there.
 */
namespace ElvaRel.Ctrls
{
    public enum WriteProtectionMode
    {
        NoProtection,
        AfterArchive,
        AfterPurge,
        AfterReadOnly,
        UntilArchived,
        SnapLock,
        All
    }
}
