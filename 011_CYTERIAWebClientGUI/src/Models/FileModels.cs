/*
 * Plain data classes that the folder, search and version views bind to: a page of entries with its
 * paging state, the entries, the breadcrumb trail and a file's versions. Nothing here computes the
 * paging values, so whoever fills them sets each one.
 */
using System;
using System.Collections.Generic;

namespace CYTERIAWebClientGUI.Models
{
    /// <summary>
    /// One page of a folder's entries or of a search's results, with the paging state the views use.
    /// </summary>
    public class FileStructure
    {
        public FileStructure()
        {
            // The lists start empty rather than null, so a view can loop over them even on a model
            // that was never filled.
            FileStrList = new List<FileSystemStructure>();
            BreadcrumbsList = new List<BreadcrumbInfo>();
        }

        public string ErrorMessage { get; set; }
        public string VaultId { get; set; }
        public string VaultName { get; set; }
        /// <summary>
        /// ulong has no null, so an unset ID reads as 0.
        /// </summary>
        public ulong ParentId { get; set; }
        public ulong SuperParentID { get; set; }
        public List<FileSystemStructure> FileStrList { get; set; }
        public List<BreadcrumbInfo> BreadcrumbsList { get; set; }
        /// <summary>
        /// The paging counters are ulong and cannot go below zero; unchecked subtraction on them
        /// wraps around instead.
        /// </summary>
        public ulong NextIndex { get; set; }
        public ulong TotalEntries { get; set; }
        public ulong NoOfEntriesPerPage { get; set; }
        public ulong FirstIndex { get; set; }
        public ulong LastIndex { get; set; }
        /// <summary>
        /// These four flags are stored values, not derived from the counters above.
        /// </summary>
        public bool HasNextEntries { get; set; }
        public bool HasPreviousEntries { get; set; }
        public bool IsFirstBtnEnable { get; set; }
        public bool IsLastBtnEnable { get; set; }
    }

    /// <summary>
    /// A file or folder of a page.
    /// </summary>
    public class FileSystemStructure
    {
        public ulong FileId { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// FileSize is a string, so the size arrives as text, while WindowsFileAttribute keeps the
        /// raw int beside its text form.
        /// </summary>
        public string FileSize { get; set; }
        public ulong ParentId { get; set; }
        public string Path { get; set; }
        /// <summary>
        /// Nullable, so an entry may have no modification time.
        /// </summary>
        public DateTime? ModificationTime { get; set; }
        public int WindowsFileAttribute { get; set; }
        public string WindowsFileAttributeStr { get; set; }
    }

    /// <summary>
    /// One folder of the path from the vault's root.
    /// </summary>
    public class BreadcrumbInfo
    {
        public ulong Id { get; set; }
        public ulong ParentId { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// The versions of a file.
    /// </summary>
    public class FileVersionHistory
    {
        public FileVersionHistory()
        {
            // Starts empty for the same reason as FileStructure's lists.
            FileVerList = new List<VersionHistoryInfo>();
            BreadcrumbsList = new List<BreadcrumbInfo>();
        }

        public string ErrorMessage { get; set; }
        public string VaultId { get; set; }
        public string VaultName { get; set; }
        public ulong CurrentID { get; set; }
        public List<VersionHistoryInfo> FileVerList { get; set; }
        public List<BreadcrumbInfo> BreadcrumbsList { get; set; }
    }

    /// <summary>
    /// One version of a file.
    /// </summary>
    public class VersionHistoryInfo
    {
        public ulong FileId { get; set; }
        public string FileName { get; set; }
        public string FileSize { get; set; }
        public ulong ParentId { get; set; }
        /// <summary>
        /// Both times are nullable, so a version can lack either one.
        /// </summary>
        public DateTime? VersionTime { get; set; }
        public DateTime? ModificationTime { get; set; }
        public int WindowsFileAttribute { get; set; }
        public string WindowsFileAttributeStr { get; set; }
    }
}
