/*
 * Job states numbered 0 to 5. The TSM_JOB_STATUS_* aliases give five of them a second name, and
 * tsmJS_Cancelled has no alias.
 */
namespace PoINT.TSM.Base
{
    public enum tsmJobStatus
    {
        tsmJS_Unknown,
        tsmJS_Pending,
        tsmJS_InProgress,
        tsmJS_Succeeded,
        tsmJS_Failed,
        tsmJS_Cancelled,

        // names used by the web client's progress page
        TSM_JOB_STATUS_UNKNOWN = tsmJS_Unknown, TSM_JOB_STATUS_PENDING = tsmJS_Pending, TSM_JOB_STATUS_ACTIVE = tsmJS_InProgress,
        TSM_JOB_STATUS_SUCCESS = tsmJS_Succeeded, TSM_JOB_STATUS_FAILED = tsmJS_Failed
    }
}
