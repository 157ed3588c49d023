using System;
using System.Collections.Generic;

namespace CYTERIAWebClientGUI.Models
{
    /// <summary>
    /// Outcome of starting or restarting a copy job.
    /// </summary>
    public class ResultCopyOperation
    {
        public bool HasError { get; set; }
        public string Message { get; set; }
        public string SourcePath { get; set; }
        public bool IsTimeoutOccured { get; set; }
        public string JobID { get; set; }
    }

    /// <summary>
    /// Outcome of removing a copy job.
    /// </summary>
    public class ResultRemoveJob
    {
        public bool HasError { get; set; }
        public string Message { get; set; }
        public bool IsSuccessfullyRemoved { get; set; }
    }

    /// <summary>
    /// A copy job's state, as the status poll shows it.
    /// </summary>
    public class NotificationInfo
    {
        public string VaultID { get; set; }
        public string JobID { get; set; }
        public string JobName { get; set; }
        public string CopyPath { get; set; }
        public string Message { get; set; }
        public JobStatus JobStatus { get; set; }
        public DateTime LastUpdatedTime { get; set; }
    }

    /// <summary>
    /// The copy jobs of the user, newest first.
    /// </summary>
    public class NotificationsInformation
    {
        public NotificationsInformation()
        {
            Notifications = new List<NotificationInfo>();
        }

        public List<NotificationInfo> Notifications { get; set; }
        public bool HasNewNotification { get; set; }
    }

    /// <summary>
    /// The server's download directory, where copy jobs put their files, and its disk.
    /// </summary>
    public class DownloadDirectoryInformation
    {
        public bool HasError { get; set; }
        public string ErrorMessage { get; set; }
        public string DirectoryPath { get; set; }
        public ulong TotalBytes { get; set; }
        public string TotalBytesStr { get; set; }
        public ulong TotalFreeBytes { get; set; }
        public string TotalFreeBytesStr { get; set; }
        public string DiskInfoError { get; set; }
        public string DiskMemoryStr { get; set; }
    }

    /// <summary>
    /// A copy job's folder as shared on the network.
    /// </summary>
    public class SharedFolderInfo
    {
        public bool HasError { get; set; }
        public string ErrorMessage { get; set; }
        public bool IsShared { get; set; }
        public string Message { get; set; }
        public string SharedPath { get; set; }
        public string SharedPathForWindows { get; set; }
        public string SharedPathForLinux { get; set; }
    }
}
