/*
 * Central settings object handed to the reader, chart and HTML code. It holds embedded template
 * names, placeholder tokens that are swapped into those templates, output file names, and chart
 * titles, axis texts, colours, sizes and series types. Because every consumer reads the same
 * instance, changing a value here changes every report that uses it.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;

namespace StatisticsLibrary
{
    public class basicVariables
    {
        /// <summary>
        /// Looked up as the embedded resource "&lt;assembly name&gt;.Resources." followed by this
        /// name. Renaming it without renaming the resource makes template loading fail.
        /// </summary>
        public string detailTemplateName = "Template_Detail.html";
        public string summaryTemplateName = "Template_Summary.html";
        public string pointLogoName = "point_logo.svg";
        /// <summary>
        /// Placeholder tokens: htmlGenerator replaces every occurrence with string.Replace. Any
        /// other template text that contains the same word is replaced as well, so each token must
        /// appear only where a value belongs.
        /// </summary>
        public string snapshotDate = "snapshot_date";
        public string backlink = "back_link";
        public string storagevaultname = "storage_vault_name";
        public string chartPlacing = "chart_holder";
        public string summaryChartPlacing = "single_vault_summary";
        /// <summary>
        /// Used both as the summary page's output file name and as the back-link target written
        /// into each detail page, so the two stay consistent.
        /// </summary>
        public string summaryReportName = "Summary_Report.html";
        public string htmlExtension = ".html";

        /// <summary>
        /// Token in the summary template that is replaced by combineStorageVaultSummaryChartName,
        /// which is a file name relative to the summary page.
        /// </summary>
        public string combineSummaryTemplateText = "combine_summary";
        public string managedDataChartText = "Total Managed Data";
        public string capacityTierChartText = "Capacity Tier";
        public string archiveTierChartText = "Archive Tier";

        public string csvExtension = ".csv";

        /// <summary>
        /// Written into each vault's own report folder, so every vault has a chart with this same
        /// file name in a different directory.
        /// </summary>
        public string summaryChartName = "storage_vault_summary.png";
        public string combineStorageVaultSummaryChartName = "combine_storage_vault_summary.png";
        /// <summary>
        /// Token replaced by the generated vault table HTML.
        /// </summary>
        public string storageVaultSummaryTableText = "storage_vault_detail_summary_table";

        public int chartWidth = 800;
        public int chartHeight = 600;

        public Color dataSizeColor = Color.DarkBlue;
        public Color fileCountColor = Color.Gray;

        #region Detail Chart Vriables
        public SeriesChartType detailChartType = SeriesChartType.StepLine;

        public string XaxisTextForDetailChart = "Time of Execution";
        public string YLeftaxisTextForDetailChart = "No. of Files";
        public string YRightaxisTextForDetailChart = "Stored Data Size";

        //Title for detail page chart. Check in detail page cs file
        public string detailChartTitle = "";

        public string last31DaysChartTitle = "History for Last 31 Days";
        public string lastYearChartTitle = "History for Last 12 Months";
        public string completeHistoryChartTitle = "Complete History";

        public Color detailChartBackColor = Color.White;
        #endregion


        #region Summary Chart Variables
        public SeriesChartType summaryChartType = SeriesChartType.Column;

        public string XaxisTextForSummaryChart = "Type of Tier";
        public string YLeftaxisTextForSummaryChart = "No. of Files";
        public string YRightaxisTextForSummaryChart = "Stored Data Size";

        public string summaryChartTitle = "Data Distribution on Capacity & Archive Tier";

        public Color summaryChartBackColor = Color.White;
        #endregion


        #region Combine Summary Variables
        public string XaxisTextForCombineSummaryChart = "Storage Vaults";
        public SeriesChartType combineSummaryChartType = SeriesChartType.Column;
        #endregion
    }
}
