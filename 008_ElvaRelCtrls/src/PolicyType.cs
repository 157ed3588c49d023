/*
 * Kinds of policy; Unknown is last, so its value is 5, not 0.
 */
namespace ElvaRel.Ctrls
{
    public enum PolicyType
    {
        Archive,
        Migration,
        Threshold,
        OnAccess,
        Retention,
        Unknown
    }
}
