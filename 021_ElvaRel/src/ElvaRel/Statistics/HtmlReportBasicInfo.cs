/*
 * Event data carrying the two paths that report generation needs: the CSV input file and the full
 * path of the report file to write.
 */
using StatisticsLibrary;
using System;

namespace ElvaRel.Statistics
{
    public class HtmlReportBasicInfo : EventArgs
    {
        string _csvFileFullName;
        /// <summary>
        /// Holds the directory and the file name together, and later code splits it into the two.
        /// </summary>
        string _reportGenerateFilePath;

        public string CsvFileFullName
        {
            get { return _csvFileFullName; }
            set { _csvFileFullName = value; }
        }

        public string ReportGenerateFilePath
        {
            get { return _reportGenerateFilePath; }
            set { _reportGenerateFilePath = value; }
        }
    }
}
