using System;
using PoINT.TSM.Base;

namespace PoINT.TSM
{
    /// <summary>
    /// A job started on the server; keeps the server handle so its status can be asked for later in
    /// the same session. An empty ID stands for no job.
    /// </summary>
    public class Job
    {
        private IntPtr serverHandle;
        private string id;
        private tsmJobType type;

        public Job(IntPtr serverHandle, string id, tsmJobType type)
        {
            this.serverHandle = serverHandle;
            this.id = id;
            this.type = type;
        }

        public string ID { get { return id; } }
        public tsmJobType Type { get { return type; } }

        public JobStatus GetStatus()
        {
            tsmErr err = tsmErr.TSME_NO_ERROR;
            tsmJobInfo info = new tsmJobInfo();
            info.StructLength = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tsmJobInfo));
            tsmJobError error = new tsmJobError();
            error.StructLength = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tsmJobError));
            AdapterFactory.GetInstance().TsmVaultGetJobStatus(IntPtr.Zero, ref err, serverHandle, id, ref info, ref error);
            ErrorHandling.EvaluateErrorCode(err, "TsmVaultGetJobStatus");
            return new JobStatus(info, error);
        }
    }
}
