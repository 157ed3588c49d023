using System.Collections.Generic;
using AuthHelper;
using ClientAppGUI;

namespace ClientIPC
{
    /// <summary>
    /// The calls of the archiving server's REST API. Each answers an Error whose Code is SUCCESS
    /// when the call went through; a failed connection throws.
    /// </summary>
    public interface ClientRestInterface
    {
        /// <summary>
        /// One round of the sign-in: sends the client context's message (Base64) with the session's
        /// token (empty in the first round), receives the token and the server's answer (Base64,
        /// empty when the sign-in is complete).
        /// </summary>
        Error HandshakeRequest(string requestBase64, ref string token, ref string responseBase64);

        /// <summary>
        /// The shares the server manages for this client, each with its policies.
        /// </summary>
        Error GetShareConfiguration(ref List<RESTShareConfigInfo> sharePolicyList, string token, AuthInterface clientContext);

        /// <summary>
        /// The server's status of a job: its guid, status and statistics.
        /// </summary>
        Error GetJobStatus(JobInfo jobInfo, string token, AuthInterface clientContext, ref JobInfo jobStatus);

        /// <summary>
        /// Hands a job with its files and folders to the server, to be archived under the policy.
        /// </summary>
        Error StartQueuingJob(string jobGuid, string policyGuid, List<RESTFileEntry> files, string token, AuthInterface clientContext);

        Error CancelJob(string jobGuid, string token, AuthInterface clientContext);
    }
}
