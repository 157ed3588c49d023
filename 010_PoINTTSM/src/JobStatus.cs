using System;

using PoINT.TSM.Base;

namespace PoINT.TSM
{
 /// <summary>
 /// Pairs a job's info and error structs, taking the status from the info and the code and message
 /// from the error.
 /// </summary>
 public class JobStatus
 {
 	tsmJobInfo info;
 	tsmJobError error;
 	
 	public JobStatus(tsmJobInfo info, tsmJobError error)
 	{
 		this.info = info;
 		this.error = error;
 	}
 	
 	public tsmJobStatus Status {get{ return info.Status;}}
 	
 	public tsmErr ErrorCode {get{return error.Code;}}

 	public String ErrorMessage {get{return error.Message;}}
 }
}
