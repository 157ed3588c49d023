/*
 * Contract exposing one read-write flag, IsLoadingRequested, for implementers.
 */
namespace ElvaRel.Statistics
{
    public interface IStatisticsLibraryAccessor
    {
        bool IsLoadingRequested { get; set; }
    }
}
