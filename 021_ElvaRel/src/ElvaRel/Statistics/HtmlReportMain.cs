/*
 * Starts HTML report generation by copying the caller's two paths into new StatisticsLibrary
 * objects, then handing them to a new multiStorageVaultReader and returning the boolean from
 * runMultiSV.
 */
using StatisticsLibrary;

namespace ElvaRel.Statistics
{
    public class HtmlReportMain
    {
        public HtmlReportMain()
        {
            HtmlReportBasicInfo basicInfoArgs = new HtmlReportBasicInfo();
        }

        /// <summary>
        /// Builds every library object fresh on each call, so this class keeps no state between
        /// report runs.
        /// </summary>
        public bool StartHtmlReportGeneration(HtmlReportBasicInfo basicInfoArgs)
        {
            basicInfo _basicinfo = new basicInfo();
            basicVariables _basicVariables = new basicVariables();
            errorException _errorException = new errorException();

            _basicinfo.csvFileFullName = basicInfoArgs.CsvFileFullName;
            _basicinfo.reportGenerateFilePath = basicInfoArgs.ReportGenerateFilePath;
            // Splits the report path, so that C:\out\sum.html gives the directory C:\out here and
            // the file name sum.html on the next line.
            _basicinfo.reportGeneratePath = System.IO.Path.GetDirectoryName(_basicinfo.reportGenerateFilePath);
            _basicVariables.summaryReportName = System.IO.Path.GetFileName(_basicinfo.reportGenerateFilePath);
            return new multiStorageVaultReader(_basicinfo, _basicVariables, _errorException).runMultiSV();
        }

    }
}
