namespace PoINT.TSM.Base
{
    /// <summary>
    /// Values start at 0 and must stay in native order.
    /// </summary>
    public enum tsmJobStatus
    {
        tsmJS_Unknown,
        tsmJS_Pending,
        tsmJS_InProgress,
        tsmJS_Succeeded,
        tsmJS_Failed,
        tsmJS_Cancelled
    }
}
