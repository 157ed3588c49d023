/*
 * Plain data holders passed between the vault CSV reader, the chart generator and the HTML
 * generator. Each Bundle class inherits its single-item class and adds a list of those items. In
 * the shown code the list is what gets filled, while the bundle's inherited fields stay unset.
 * Byte totals are decimal and file counts are Int64, so large vault sizes fit without overflow.
 */
using System;
using System.Collections.Generic;

namespace StatisticsLibrary
{
    /// <summary>
    /// One row of the multi-vault CSV: name, ID, then file and byte totals for all managed data,
    /// the capacity tier and the archive tier.
    /// </summary>
    public class multiStorageVaultBasicInfo
    {
        public string storageVaultName;
        public string storageVaultID;
        public Int64 managedFiles;
        public decimal managedBytes;
        public Int64 capacityTierFiles;
        public decimal capacityTierBytes;
        public Int64 archiveTierFiles;
        public decimal archiveTierBytes;
        public Int64 archiveVolumes;
    }

    public class multiStorageVaultDataBundle: multiStorageVaultBasicInfo
    {
        /// <summary>
        /// Filled by multiStorageVaultReader with one entry per CSV data row, in file order.
        /// </summary>
        public List<multiStorageVaultBasicInfo> multiSVList = new List<multiStorageVaultBasicInfo>();
    }

    public class combineStorageVaultInfo
    {
        public string storageVaultName;
        /// <summary>
        /// Holds the size already divided by the chosen unit divisor and rounded to two places, not
        /// raw bytes.
        /// </summary>
        public decimal managedBytes;
    }

    public class combineStorageVaultBundle: combineStorageVaultInfo
    {
        public List<combineStorageVaultInfo> combineStorageVaultList = new List<combineStorageVaultInfo>();
    }

    public class singleStorageVaultInfo
    {
        public string name;
        public Int64 totalFiles;
        /// <summary>
        /// Already scaled to the unit picked for this vault, so it is not a raw byte count.
        /// </summary>
        public decimal totalBytes;
    }

    public class singleSVInfoBundle : singleStorageVaultInfo
    {
        public List<singleStorageVaultInfo> singleSVInfoList = new List<singleStorageVaultInfo>();
    }

    public class importDataInfo
    {
        public DateTime executionDate;
        public Int64 totalFileCount;
        public float totalFileSize;
    }

    public class importDataBundle : importDataInfo
    {
        public List<importDataInfo> importDataBundleList = new List<importDataInfo>();
    }

    public class groupedDataInfo
    {
        public string groupDuration;
        public Int64 groupFileCount;
        public decimal groupFileSize;
    }

    public class groupedDataBundle : groupedDataInfo
    {
        public List<groupedDataInfo> groupedDataBundleList = new List<groupedDataInfo>();
    }

    public class sizeOfDataInfo
    {
        public string sizeUnit;
        /// <summary>
        /// Bytes per unit: 1048576 for MByte, 1073741824 for GByte, 1099511627776 for TByte.
        /// </summary>
        public long sizeDivisor;
    }

    public class pathForHTML
    {
        public string chartFullPath;
    }

    public class pathForHTMLBundle : pathForHTML
    {
        public List<pathForHTML> pathList = new List<pathForHTML>();
    }


    public class summaryHTMLInfo
    {
        public string vaultName;
        public string vaultID;
        public string redirectionLink;
        /// <summary>
        /// Full chart path; the HTML generator keeps only its last folder and file name. A null
        /// redirectionLink makes the summary block render without a history link.
        /// </summary>
        public string chartPath;
    }

    public class summaryHTMLInfoBundle : summaryHTMLInfo
    {
        public List<summaryHTMLInfo> summaryInfoList = new List<summaryHTMLInfo>();
    }

    public class errorException
    {
        /// <summary>
        /// Written by the reader: true after a full run, false with the exception message in
        /// typeOfError after a failure.
        /// </summary>
        public bool runSuccess;
        public string typeOfError = "";
    }
}
