/*
 * Read actions use codes 1 to 3 and write actions 11 to 13; zero means unknown.
 */
namespace ElvaRel.Statistics
{
    public enum StatActionType
    {
        STAT_Unknown = 0,
        STAT_T1_Read = 1,
        STAT_T2_Read = 2,
        STAT_T3_Read = 3,
        STAT_T1_Write = 11,
        STAT_T2_Write = 12,
        STAT_T3_Write = 13
    }
}
