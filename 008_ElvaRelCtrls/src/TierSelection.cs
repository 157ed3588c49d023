/*
 * Tiers and policies listed alternately, with the implicit values 0 to 4.
 */
namespace ElvaRel.Ctrls
{
    public enum TierSelection
    {
        Tier1,
        Policy1,
        Tier2,
        Policy2,
        Tier3
    }
}
