namespace CYTERIAWeb.RESTGateway
{
    /// <summary>
    /// Status of a copy job
    /// </summary>
    public enum JobStatus
    {
        /// <summary>
        /// Copy job is queued
        /// </summary>
        JOB_QUEUED,

        /// <summary>
        /// Copy job is under execution
        /// </summary>
        JOB_RUNNING,

        /// <summary>
        /// Copy job is successfully completed
        /// </summary>
        JOB_SUCCEED,

        /// <summary>
        /// Copy operation has failed
        /// </summary>
        JOB_FAILED,
    }

    /// <summary>
    /// Data structure that holds change notification information sent by the server
    /// </summary>
    public class NotificationInfo
    {
        /// <summary>
        /// Unique identifier of the storage system
        /// </summary>
        public string VaultID;

        /// <summary>
        /// Unique job id
        /// </summary>
        public string JobID;
        
        /// <summary>
        /// Name of the active job running in the system
        /// </summary>
        public string JobName;

        /// <summary>
        /// Local copy path
        /// </summary>
        public string CopyPath;

        /// <summary>
        /// Detail messsage associated with the change status
        /// </summary>
        public string Message;

        /// <summary>
        /// Job status
        /// </summary>
        public JobStatus JobStatus;

        /// <summary>
        /// Job last update time
        /// </summary>
        public ulong LastUpdateTime;
    }
}
