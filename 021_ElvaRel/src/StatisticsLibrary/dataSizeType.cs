/*
 * Three size units: MB, GB and TB.
 */
namespace StatisticsLibrary
{
    public enum dataSizeType
    {
        MB,
        GB,
        TB
    }
}
