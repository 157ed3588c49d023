/*
 * Job lifecycle states, with UNKNOWN as zero, the default value.
 */
namespace ClientAppGUI
{
    public enum JobStatus
    {
        UNKNOWN = 0,
        CREATED,
        QUEUED,
        RUNNING,
        COMPLETED,
        FAILED,
        CANCELLED,
    }
}
