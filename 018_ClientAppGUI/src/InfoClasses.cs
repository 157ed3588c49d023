using System;
using System.Collections.Generic;
using AuthHelper;

namespace ClientAppGUI
{
    /// <summary>
    /// A row of the Servers table. ServerAddress is the address as typed ("host:port"); the worker
    /// qualifies it to the REST API's URL on its own copy.
    /// </summary>
    public class ServerInfo
    {
        public string ServerName { get; set; }
        public string ServerPrincipalName { get; set; }
        public string ServerAddress { get; set; }
    }

    /// <summary>
    /// A row of the Shares table; the share grid binds ShareGuid and SharedPath.
    /// </summary>
    public class ShareInfo
    {
        public string ShareGuid { get; set; }
        public string ServerName { get; set; }
        public string SharedPath { get; set; }
    }

    /// <summary>
    /// A row of the Policies table.
    /// </summary>
    public class PolicyInfo
    {
        public string PolicyGuid { get; set; }
        public string ShareGuid { get; set; }
        public string Policy { get; set; }
    }

    /// <summary>
    /// Policies are the same when their guids are: RemovePolicy deletes by guid alone.
    /// </summary>
    public class PolicyInfoComparer : IEqualityComparer<PolicyInfo>
    {
        public bool Equals(PolicyInfo x, PolicyInfo y)
        {
            return string.Equals(x.PolicyGuid, y.PolicyGuid);
        }

        public int GetHashCode(PolicyInfo policyInfo)
        {
            return policyInfo.PolicyGuid == null ? 0 : policyInfo.PolicyGuid.GetHashCode();
        }
    }

    /// <summary>
    /// A row of the Jobs table, and a job's status as the server reports it.
    /// </summary>
    public class JobInfo
    {
        public string JobGuid { get; set; }
        public string ShareGuid { get; set; }
        public string PolicyGuid { get; set; }
        public DateTime CreationTime { get; set; }
        public string Statistics { get; set; }
        public JobStatus Status { get; set; }
    }

    /// <summary>
    /// A row of the job grid; the column names are these property names.
    /// </summary>
    public class JobGridViewInfo
    {
        public string JobGuid { get; set; }
        public string StatusText { get; set; }
        public DateTime CreationTime { get; set; }
        public string Path { get; set; }
        public string Policy { get; set; }
        public string TooltipText { get; set; }
        public JobStatus Status { get; set; }
    }

    /// <summary>
    /// What the job details dialog shows.
    /// </summary>
    public class JobDetailInfo
    {
        public string JobGuid { get; set; }
        public DateTime CreationTime { get; set; }
        public JobStatus JobStatus { get; set; }
        public string JobStatusText { get; set; }
        public string Policy { get; set; }
        public string StatisticsText { get; set; }
        public string ServerName { get; set; }
        public List<string> FilesFullPath { get; set; } = new List<string>();
    }

    /// <summary>
    /// A row of the Files table (a file or folder of a job).
    /// </summary>
    internal class FileInfo
    {
        public string JobGuid { get; set; }
        public string FilePath { get; set; }
        public bool IsDirectory { get; set; }
        public DateTime ModifiedTime { get; set; }
        public FileStatus Status { get; set; }
    }

    /// <summary>
    /// A signed-in session with a server: its token and the client context that made it.
    /// </summary>
    public class SessionContextInfo
    {
        public string ServerName { get; set; }
        public string Token { get; set; }
        public DateTime UpdationTime { get; set; }
        public AuthInterface ClientContext { get; set; }
    }
}
