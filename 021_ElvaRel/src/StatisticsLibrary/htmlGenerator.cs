/*
 * Builds the report web pages. Each page starts from an HTML template embedded in this assembly;
 * placeholder tokens are replaced with dates, names, file names and generated HTML fragments, and
 * the result is written to disk, overwriting any earlier file. The detail page is written as
 * "<vaultID>.html" and lists the vault's chart images. The summary page is written once per run
 * and combines the overall chart, one block per vault linking to its detail page, and a vault
 * table whose columns depend on which tiers hold data. Image and link paths are kept relative so
 * pages and charts can be moved together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace StatisticsLibrary
{
    /// <summary>
    /// No access modifier, so the class is internal and is reached only from inside
    /// StatisticsLibrary, for example by multiStorageVaultReader.
    /// </summary>
    class htmlGenerator
    {

        /// <summary>
        /// Create html page for Detail report
        /// </summary>
        /// <param name="listOfPath">Path of images froom getting ahead</param>
        public void createHTMLForDetailPage(pathForHTMLBundle listOfPath, string vaultName, string vaultID, string reportPath, basicVariables variables)
        {
            // The steps below load the template, fill the tokens in a fixed order, then write the
            // page.
            string textContent = string.Empty;

            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();

            // If no resource has this name, GetManifestResourceStream returns null and the
            // StreamReader constructor throws ArgumentNullException. This method does not catch
            // it.
            using (Stream resourceStream = asm.GetManifestResourceStream(asm.GetName().Name + ".Resources." + variables.detailTemplateName))
            {
                using (StreamReader reader = new StreamReader(resourceStream))
                {
                    textContent = reader.ReadToEnd();
                }
            }

            // Each Replace changes every occurrence. The Contains check only skips the replace
            // when the token is absent.
            if (textContent.Contains(variables.backlink))
            {
                textContent = textContent.Replace(variables.backlink, variables.summaryReportName);
            }

            if (textContent.Contains(variables.snapshotDate))
            {
                // Uses the current local time, formatted with the current culture's default
                // pattern, as the snapshot stamp.
                textContent = textContent.Replace(variables.snapshotDate, DateTime.Now.ToLocalTime().ToString());
            }

            if (textContent.Contains(variables.storagevaultname))
            {
                textContent = textContent.Replace(variables.storagevaultname, vaultName);
            }

            StringBuilder chartHTML = new StringBuilder();

            foreach (pathForHTML svpath in listOfPath.pathList)
            {
                // Keeps only the parent folder and file name. For example, "C:\rep\V1\a.png"
                // becomes "V1/a.png", which resolves when the page sits in the folder above V1.
                string pathname = Path.GetFileName(Path.GetDirectoryName(svpath.chartFullPath)) + "/" + Path.GetFileName(svpath.chartFullPath);
                // One table row per chart, in the same order as pathList; an empty list inserts an
                // empty string.
                chartHTML.Append(codeForChartHTML(pathname));
            }

            string chartholder = chartHTML.ToString();
            if (textContent.Contains(variables.chartPlacing))
            {
                textContent = textContent.Replace(variables.chartPlacing, chartholder);
            }

            // Overwrites (append is false) the file "<vaultID>.html" in reportPath.
            StreamWriter pageContent = new StreamWriter(Path.Combine(reportPath, vaultID + variables.htmlExtension), false);
            pageContent.Write(textContent);
            pageContent.Close();
        }

        /// <summary>
        /// Returns one table row spanning two columns, with pathname inserted verbatim as the img
        /// src.
        /// </summary>
        private string codeForChartHTML(string pathname)
        {
            StringBuilder txtBuilder = new StringBuilder();

            txtBuilder.Append("<tr>");
            txtBuilder.Append("<td colspan=\"2\"><img src=\"" + pathname + "\" alt=\"Image\"/></td>");
            txtBuilder.Append("</tr>");

            return txtBuilder.ToString();
        }


        /// <summary>
        /// Create Summary Html Page
        /// </summary>
        /// <param name="summaryChardata"></param>
        /// <param name="reportPath"></param>
        /// <param name="StorageVaultSummaryInfo"></param>
        public void createHTMLForSummaryPage(summaryHTMLInfoBundle summaryChardata, string reportPath, basicVariables variables, List<multiStorageVaultBasicInfo> StorageVaultSummaryInfo)
        {
            // Same load-replace-write flow as the detail page, with the summary template and extra
            // tokens.
            string textContent = string.Empty;

            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();

            using (Stream resourceStream = asm.GetManifestResourceStream(asm.GetName().Name + ".Resources." + variables.summaryTemplateName))
            {
                using (StreamReader reader = new StreamReader(resourceStream))
                {
                    textContent = reader.ReadToEnd();
                }
            }

            if (textContent.Contains(variables.snapshotDate))
            {
                textContent = textContent.Replace(variables.snapshotDate, DateTime.Now.ToLocalTime().ToString());
            }

            if (textContent.Contains(variables.combineSummaryTemplateText))
            {
                // Inserts only the chart's file name, so the combined chart must sit in the same
                // folder as Summary_Report.html. multiStorageVaultReader draws it into that
                // folder.
                textContent = textContent.Replace(variables.combineSummaryTemplateText, variables.combineStorageVaultSummaryChartName);
            }

            StringBuilder chartHTML = new StringBuilder();

            foreach (summaryHTMLInfo summarypath in summaryChardata.summaryInfoList)
            {
                // Same parent-folder-plus-file relative path rule as the detail page charts.
                string pathname = Path.GetFileName(Path.GetDirectoryName(summarypath.chartPath)) + "/" + Path.GetFileName(summarypath.chartPath);
                // Path.GetFileName(null) returns null, so computing this before the null check
                // does not throw.
                string redirectName = Path.GetFileName(summarypath.redirectionLink);

                // A vault with a detail page gets a block with a "View History" link; otherwise it
                // gets the same block without a link.
                if (summarypath.redirectionLink != null)
                {
                    chartHTML.Append(codeForSummaryHTML(summarypath.vaultName, summarypath.vaultID, pathname, redirectName));
                }
                else
                {
                    chartHTML.Append(codeForSummaryHTMLDetailNotAvailable(summarypath.vaultName, summarypath.vaultID, pathname));
                }
            }

            // The table is built only when the template contains its token. It lists the vaults
            // passed in, which may differ from summaryInfoList.
            if(textContent.Contains(variables.storageVaultSummaryTableText))
            {
                string table = codeForStorageVaultSummaryTable(StorageVaultSummaryInfo);
                textContent = textContent.Replace(variables.storageVaultSummaryTableText, table);
            }

            string chartholder = chartHTML.ToString();
            if (textContent.Contains(variables.summaryChartPlacing))
            {
                textContent = textContent.Replace(variables.summaryChartPlacing, chartholder);
            }

            // Always written as summaryReportName in reportPath, replacing any earlier summary.
            StreamWriter pageContent = new StreamWriter(Path.Combine(reportPath, variables.summaryReportName), false);
            pageContent.Write(textContent);
            pageContent.Close();
        }

        /// <summary>
        /// Wraps the block in a named anchor equal to the vault ID, so "#ID" links in the summary
        /// table jump here. The link is the detail page's file name, relative to the summary page.
        /// </summary>
        private string codeForSummaryHTML(string name, string ID, string path, string link)
        {
            StringBuilder txtBuilder = new StringBuilder();

            txtBuilder.Append("<a name=\"" + ID + "\">");
            txtBuilder.Append("<table class=\"single-vault-summary-table\">");
            txtBuilder.Append("<tr>");
            txtBuilder.Append("<td style=\"width:70%\"><strong>" + name + "</strong></td>");
            txtBuilder.Append("<td style=\"width:30%; text-align:right;\"><a href=\"" + link + "\">View History</td>");
            txtBuilder.Append("</tr>");
            txtBuilder.Append("<tr>");
            txtBuilder.Append("<td colspan=\"2\"><a href=\"" + link + "\"><img src=\"" + path + "\" alt=\"Image\"/></td>");
            txtBuilder.Append("</tr>");
            txtBuilder.Append("<br />");
            txtBuilder.Append("</table>");
            txtBuilder.Append("</a>");

            return txtBuilder.ToString();
        }

        /// <summary>
        /// Same layout as codeForSummaryHTML but with an empty right cell and no link around the
        /// image.
        /// </summary>
        private string codeForSummaryHTMLDetailNotAvailable(string name, string ID, string path)
        {
            StringBuilder txtBuilder = new StringBuilder();

            txtBuilder.Append("<a name=\"" + ID + "\">");
            txtBuilder.Append("<table class=\"single-vault-summary-table\">");
            txtBuilder.Append("<tr>");
            txtBuilder.Append("<td style=\"width:70%\"><strong>" + name + "</strong></td>");
            txtBuilder.Append("<td style=\"width:30%; text-align:right;\"></td>");
            txtBuilder.Append("</tr>");
            txtBuilder.Append("<tr>");
            txtBuilder.Append("<td colspan=\"2\"><img src=\"" + path + "\" alt=\"Image\"/></td>");
            txtBuilder.Append("</tr>");
            txtBuilder.Append("<br />");
            txtBuilder.Append("</table>");
            txtBuilder.Append("</a>");

            return txtBuilder.ToString();
        }

        /// <summary>
        /// Builds one index row per vault, each linking to the anchor "#vaultID".
        /// </summary>
        private string codeForStorageVaultIndex(List<summaryHTMLInfo> stvList)
        {
            StringBuilder txtBuilder = new StringBuilder();
            foreach (summaryHTMLInfo stv in stvList)
            {
                txtBuilder.Append("<tr><td><a href=\"#" + stv.vaultID + "\">" + stv.vaultName + "</a></td></tr>");
            }

            return txtBuilder.ToString();
        }

        /// <summary>
        /// The column layout depends on two flags. Capacity columns appear if any vault has both
        /// capacity bytes and files above zero, and archive columns work the same way. For example,
        /// one vault with 10 capacity files and 5000 capacity bytes, and no archive data anywhere,
        /// gives Total plus Capacity Tier columns only.
        /// </summary>
        private string codeForStorageVaultSummaryTable(List<multiStorageVaultBasicInfo> vaultInformation)
        {
            StringBuilder sb = new StringBuilder();
            // Any on an empty list is false. With no tier data at all, no header and no rows are
            // written, and the result is just "<tbody></tbody>".
            bool isCapacityTierDataAvailable = vaultInformation.Any(a => a.capacityTierBytes > 0 && a.capacityTierFiles > 0);
            bool isArchiveTierDataAvailable = vaultInformation.Any(a => a.archiveTierBytes > 0 && a.archiveTierFiles > 0);

            if (isCapacityTierDataAvailable && isArchiveTierDataAvailable)
            {
                sb.Append("<thead><tr class=\"center-align\"><td rowspan=\"2\"><strong>Storage Vault</strong></td><td colspan=\"2\"><strong>Total</strong></td><td colspan=\"2\"><strong>Capacity Tier</strong></td><td colspan=\"2\"><strong>Archive Tier</strong></td></tr><tr class=\"center-align\"><td><strong>Data</strong></td><td><strong>Files</strong></td><td><strong>Data</strong></td><td><strong>Files</strong></td><td><strong>Data</strong></td><td><strong>Files</strong></td></tr></thead>");
            }
            else if (isCapacityTierDataAvailable && !isArchiveTierDataAvailable)
            {
                sb.Append("<thead><tr class=\"center-align\"><td rowspan=\"2\"><strong>Storage Vault</strong></td><td colspan=\"2\"><strong>Total</strong></td><td colspan=\"2\"><strong>Capacity Tier</strong></td></tr><tr class=\"center-align\"><td><strong>Data</strong></td><td><strong>Files</strong></td><td><strong>Data</strong></td><td><strong>Files</strong></td></tr></thead>");
            }
            else if (!isCapacityTierDataAvailable && isArchiveTierDataAvailable)
            {
                sb.Append("<thead><tr class=\"center-align\"><td rowspan=\"2\"><strong>Storage Vault</strong></td><td colspan=\"2\"><strong>Total</strong></td><td colspan=\"2\"><strong>Archive Tier</strong></td></tr><tr class=\"center-align\"><td><strong>Data</strong></td><td><strong>Files</strong></td><td><strong>Data</strong></td><td><strong>Files</strong></td></tr></thead>");
            }

            sb.Append("<tbody>");

            foreach (multiStorageVaultBasicInfo vault in vaultInformation)
            {
                if (isCapacityTierDataAvailable && isArchiveTierDataAvailable)
                {
                    // Only this layout links each vault name to its anchor; the two-tier-missing
                    // layouts show plain names. Convert.ToUInt64 rounds the decimal and throws
                    // OverflowException for negative values.
                    sb.Append("<tr class=\"center-align\"><td><a href= \"#" + vault.storageVaultID + "\">" + vault.storageVaultName + "</a></td><td>" + BytesToString(Convert.ToUInt64(vault.managedBytes)) + "</td><td>" + vault.managedFiles.ToString() + "</td><td>" + BytesToString(Convert.ToUInt64(vault.capacityTierBytes)) + "</td><td>" + vault.capacityTierFiles.ToString() + "</td><td>" + BytesToString(Convert.ToUInt64(vault.archiveTierBytes)) + "</td><td>" + vault.archiveTierFiles.ToString() + "</td></tr>");
                }
                else if (isCapacityTierDataAvailable && !isArchiveTierDataAvailable)
                {
                    sb.Append("<tr class=\"center-align\"><td>" + vault.storageVaultName + "</td><td>" + BytesToString(Convert.ToUInt64(vault.managedBytes)) + "</td><td>" + vault.managedFiles.ToString() + "</td><td>" + BytesToString(Convert.ToUInt64(vault.capacityTierBytes)) + "</td><td>" + vault.capacityTierFiles.ToString() + "</td></tr>");
                }
                else if (!isCapacityTierDataAvailable && isArchiveTierDataAvailable)
                {
                    sb.Append("<tr class=\"center-align\"><td>" + vault.storageVaultName + "</td><td>" + BytesToString(Convert.ToUInt64(vault.managedBytes)) + "</td><td>" + vault.managedFiles.ToString() + "</td><td>" + BytesToString(Convert.ToUInt64(vault.archiveTierBytes)) + "</td><td>" + vault.archiveTierFiles.ToString() + "</td></tr>");
                }

            }

            sb.Append("</tbody>");

            return sb.ToString();
        }


        //function to convert bytes to understandable bytes form like TB,GB,MB,KB
        private string BytesToString(ulong bytes, bool perSecondsRequired = false)
        {
            string[] suffix;

            if (perSecondsRequired)
            {
                suffix = new string[] { "Byte/s", "KByte/s", "MByte/s", "GByte/s", "TByte/s", "PByte/s", "EByte/s" };
            }
            else
            {
                suffix = new string[] { "Byte", "KByte", "MByte", "GByte", "TByte", "PByte", "EByte" };
            }

            // Zero is handled first because Math.Log(0) is negative infinity, which cannot index
            // the suffix array.
            if (bytes == 0)
            {
                if (perSecondsRequired)
                {
                    return "0 Byte/s";
                }
                else
                {
                    return "0 Byte";
                }
            }

            // ulong.MaxValue gives log1024 ≈ 6.4, so i never exceeds 6, the last suffix index.
            int i = Convert.ToInt32(Math.Floor(Math.Log(bytes, 1024)));

            // Rounded to two decimals and formatted with the current culture's decimal separator.
            return Math.Round(bytes / Math.Pow(1024, i), 2).ToString() + " " + suffix[i];
        }
    }
}
