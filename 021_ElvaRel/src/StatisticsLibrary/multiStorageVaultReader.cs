/*
 * Turns a semicolon-separated CSV of storage vault totals into the full report set. runMultiSV
 * parses every row after the header into multiSVData, then draws a combined chart across all
 * vaults. For each vault it then draws a tier summary chart, and builds a detail report when
 * "<vaultID>.csv" exists beside the main CSV. It finishes by writing the summary page. Any
 * exception aborts the rest of the run, shows a message box, and is recorded in the errorException
 * object shared with the caller. The lists in multiSVData and summaryChartData are never cleared,
 * so a second run on the same instance appends to the first run's data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ElvaRel.Statistics;

namespace StatisticsLibrary
{
    public class multiStorageVaultReader
    {
        basicInfo basicinfo;
        basicVariables variables;
        /// <summary>
        /// Same object the caller passed in, so success and error text written here are visible to
        /// the caller.
        /// </summary>
        errorException error;
        multiStorageVaultDataBundle multiSVData = new multiStorageVaultDataBundle();
        htmlGenerator generateHTML = new htmlGenerator();
        summaryHTMLInfoBundle summaryChartData = new summaryHTMLInfoBundle();

        /// <summary>
        /// Overwritten for every vault in the loop; after a run they hold the last vault's paths.
        /// </summary>
        public string fileFullPath = "";
        public string reportGenerateFullPath = "";

        public multiStorageVaultReader(basicInfo baseinfo, basicVariables variable, errorException err)
        {
            basicinfo = baseinfo;
            variables = variable;
            error = err;
        }

        /// <summary>
        /// Returns the flag set inside storageVaultDataExtracter: true only if parsing, charts and
        /// pages all completed.
        /// </summary>
        public bool runMultiSV()
        {
            storageVaultDataExtracter();
            return error.runSuccess;
        }


        /// <summary>
        /// Read Multi Storage Vault data from CSV file
        /// </summary>
        private void storageVaultDataExtracter()
        {
            try
            {

                using (StreamReader reader = new StreamReader(basicinfo.csvFileFullName))
                {
                    // Matches fields separated by ';'. A field may be double-quoted, with ""
                    // standing for a literal quote. Each match keeps its leading delimiter: for
                    // example, A;"B;C";5 yields "A", ";\"B;C\"" and ";5".
                    Regex CSVParser = new Regex("(\\;|\\n|^)(?:\"([^\"]*(?:\"\"[^\"]*)*)\"|([^\"\\;\\n]*))");

                    // Discards the header row.
                    reader.ReadLine();
                    while (!reader.EndOfStream)
                    {
                        string line = reader.ReadLine();

                        string[] values = CSVParser.Matches(line).Cast<Match>().Select(m => m.Value).ToArray();

                        // Strips the delimiter, one surrounding quote on each side, and un-doubles
                        // quotes, so the example above becomes A, B;C and 5.
                        values = values.Select(x => x.Trim(';')).Select(x => x.StartsWith("\"") ? x.Substring(1, x.Length - 1) : x).Select(x => x.EndsWith("\"") ? x.Substring(0, x.Length - 1) : x).Select(z => z.Replace("\"\"", "\"")).ToArray();

                        // Column map: 0 name, 1 ID, 2/4 managed files/bytes, 5/7 capacity
                        // files/bytes, 8/10 archive files/bytes, 11 volumes; columns 3, 6 and 9
                        // are not read. A short row or a non-numeric value throws, and the catch
                        // below ends the whole run.
                        multiSVData.multiSVList.Add(new multiStorageVaultBasicInfo()
                        {
                            storageVaultName = values[0],
                            storageVaultID = values[1],
                            managedFiles = Convert.ToInt64(values[2]),
                            managedBytes = Convert.ToDecimal(values[4]),
                            capacityTierFiles = Convert.ToInt64(values[5]),
                            capacityTierBytes = Convert.ToDecimal(values[7]),
                            archiveTierFiles = Convert.ToInt64(values[8]),
                            archiveTierBytes = Convert.ToDecimal(values[10]),
                            archiveVolumes = Convert.ToInt64(values[11])
                        });
                    }

                    reader.Close();
                    reader.Dispose();

                    // The combined chart is drawn before the per-vault work. runSuccess becomes
                    // true only after both steps finish without throwing.
                    combineStorageVaultSummary();
                    singleStorageVaultDataReader();

                    error.runSuccess = true;
                }

            }
            catch (Exception ex)
            {
                // Records the message, marks failure and shows a modal error box; no
                // partial-success state is kept.
                error.typeOfError = ex.Message;
                error.runSuccess = false;
                System.Windows.Forms.MessageBox.Show(ex.Message, "Failed to create chart", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }


        /// <summary>
        /// Create chart for all the storage vaults
        /// </summary>
        private void combineStorageVaultSummary()
        {
            chartGenerator chart = new chartGenerator();
            combineStorageVaultBundle combinedata = new combineStorageVaultBundle();

            // Max throws InvalidOperationException when the CSV has only a header, which ends the
            // run through the catch.
            decimal maximumSize = multiSVData.multiSVList.Max(x => x.managedBytes);
            // One unit for all vaults keeps the bars comparable. For example, a largest vault of 3
            // TiB makes a 512 GiB vault show as 0.5 TByte.
            sizeOfDataInfo sizeOfData = calculateDivisionFactor(maximumSize);

            foreach (multiStorageVaultBasicInfo vault in multiSVData.multiSVList)
            {
                combinedata.combineStorageVaultList.Add(new combineStorageVaultInfo()
                {
                    storageVaultName = vault.storageVaultName,
                    managedBytes = Math.Round((vault.managedBytes / sizeOfData.sizeDivisor), 2)
                });
            }

            chart.drawingCombineStorageVaultSummaryChart(combinedata, variables.combineStorageVaultSummaryChartName, basicinfo.reportGeneratePath, sizeOfData.sizeUnit, variables);
        }

        /// <summary>
        /// Create Chart for single storage vault and call the function for detail report generation
        /// </summary>
        private void singleStorageVaultDataReader()
        {
            List<multiStorageVaultBasicInfo> storageVaultSummaryInfo = new List<multiStorageVaultBasicInfo>();

            foreach (multiStorageVaultBasicInfo vault in multiSVData.multiSVList)
            {
                fileReader read = new fileReader();
                singleSVInfoBundle siSVInfo = new singleSVInfoBundle();
                chartGenerator chart = new chartGenerator();

                // The detail CSV is expected next to the main CSV as "<vaultID>.csv"; output goes
                // to reportGeneratePath\<vaultID>.
                fileFullPath = Path.Combine(Path.GetDirectoryName(basicinfo.csvFileFullName), vault.storageVaultID + variables.csvExtension);
                reportGenerateFullPath = Path.Combine(basicinfo.reportGeneratePath, vault.storageVaultID);

                // The unit for each vault is taken from the largest of its own three byte totals.
                decimal maximumSize = Math.Max(vault.managedBytes, Math.Max(vault.capacityTierBytes, vault.archiveTierBytes));

                sizeOfDataInfo sizeOfData = calculateDivisionFactor(maximumSize);

                siSVInfo.singleSVInfoList.Add(new singleStorageVaultInfo()
                {
                    name = variables.managedDataChartText,
                    totalFiles = vault.managedFiles,
                    totalBytes = Math.Round((vault.managedBytes / sizeOfData.sizeDivisor), 2)
                });

                siSVInfo.singleSVInfoList.Add(new singleStorageVaultInfo()
                {
                    name = variables.capacityTierChartText,
                    totalFiles = vault.capacityTierFiles,
                    totalBytes = Math.Round((vault.capacityTierBytes / sizeOfData.sizeDivisor), 2)
                });

                siSVInfo.singleSVInfoList.Add(new singleStorageVaultInfo()
                {
                    name = variables.archiveTierChartText,
                    totalFiles = vault.archiveTierFiles,
                    totalBytes = Math.Round((vault.archiveTierBytes / sizeOfData.sizeDivisor), 2)
                });


                // Because the folder is created here, the Directory.Exists branch below is taken
                // whenever the vault's CSV is missing.
                Directory.CreateDirectory(reportGenerateFullPath);

                if (File.Exists(fileFullPath))
                {
                    // With a detail CSV, fileReader builds the vault's detail output before the
                    // summary chart is drawn. The summary entry then links to "<vaultID>.html".
                    read.csvDataExtracter(fileFullPath, reportGenerateFullPath, vault.storageVaultName, vault.storageVaultID, basicinfo, variables);
                    chart.drawingSummaryChart(siSVInfo, variables.summaryChartName, reportGenerateFullPath, sizeOfData.sizeUnit, variables);

                    summaryChartData.summaryInfoList.Add(new summaryHTMLInfo()
                    {
                        vaultName = vault.storageVaultName,
                        vaultID = vault.storageVaultID,
                        chartPath = Path.Combine(reportGenerateFullPath, variables.summaryChartName),
                        redirectionLink = Path.Combine(basicinfo.reportGeneratePath, vault.storageVaultID + variables.htmlExtension)
                    });

                    storageVaultSummaryInfo.Add(vault);
                }
                else if (Directory.Exists(reportGenerateFullPath))
                {
                    // Without a detail CSV, only the tier chart is drawn. The entry has no
                    // redirectionLink, so the summary page shows it without a history link.
                    chart.drawingSummaryChart(siSVInfo, variables.summaryChartName, reportGenerateFullPath, sizeOfData.sizeUnit, variables);

                    summaryChartData.summaryInfoList.Add(new summaryHTMLInfo()
                    {
                        vaultName = vault.storageVaultName,
                        vaultID = vault.storageVaultID,
                        chartPath = Path.Combine(reportGenerateFullPath, variables.summaryChartName),
                    });

                    storageVaultSummaryInfo.Add(vault);
                }
            }

            // Runs once after all vaults, with every vault that reached either branch.
            generateHTML.createHTMLForSummaryPage(summaryChartData, basicinfo.reportGeneratePath, variables, storageVaultSummaryInfo);
        }

        //function to pick the unit (TB, GB or MB) and its divisor for the given size
        private sizeOfDataInfo calculateDivisionFactor(decimal maximumSize)
        {
            sizeOfDataInfo divisionFactor = new sizeOfDataInfo();

            // The comparisons are strict, so exactly 1099511627776 bytes falls to GByte and shows
            // as 1024. For example, 5000000000 / 1073741824 ≈ 4.66 gives GByte. Anything up to 1
            // GiB, including zero, uses MByte.
            if (maximumSize / 1099511627776 > 1)
            {
                divisionFactor.sizeDivisor = 1099511627776;
                divisionFactor.sizeUnit = "TByte";
            }
            else if (maximumSize / 1073741824 > 1)
            {
                divisionFactor.sizeDivisor = 1073741824;
                divisionFactor.sizeUnit = "GByte";
            }
            else
            {
                divisionFactor.sizeDivisor = 1048576;
                divisionFactor.sizeUnit = "MByte";
            }

            return divisionFactor;
        }
    }
}
