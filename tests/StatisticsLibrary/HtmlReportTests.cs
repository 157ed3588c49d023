using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using ElvaRel.Statistics;
using Xunit;

/// <summary>
/// The HTML statistics report (021) from a vault report CSV in the per-server layout 014 writes
/// and a history CSV of one vault, both written here. It draws with GDI+ and shows a message box
/// on a failure, so it runs apart from the other tests, with the chart control's.
/// </summary>
[Collection("StatisticsSummary")]
public class HtmlReportTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "report-" + Guid.NewGuid().ToString("N"));

    public void Dispose() => Directory.Delete(dir, true);

    [GuiFact]
    public void WritesSummaryDetailPagesAndChartsFromTheCsvs()
    {
        Directory.CreateDirectory(Path.Combine(dir, "out"));
        File.WriteAllText(Path.Combine(dir, "server1.csv"),
            "\"Storage Vault\";\"ID\";\"Managed Files\";\"Managed Data\";\"Managed Data (Byte)\";\"Files in Capacity Tier\";\"Data in Capacity Tier\";\"Data in Capacity Tier (Byte)\";\"Files in Archive Tier\";\"Data in Archive Tier\";\"Data in Archive Tier (Byte)\";\"Archive Volumes\"\n" +
            "\"Vault One\";\"V1\";120;\"3 GByte\";3221225472;100;\"2 GByte\";2147483648;20;\"1 GByte\";1073741824;2\n" +
            "\"Vault Two\";\"V2\";40;\"1 GByte\";1073741824;40;\"1 GByte\";1073741824;0;\"0 Byte\";0;0\n", System.Text.Encoding.UTF8);
        // History of V1: ticks since 1601, files, bytes; 1 GByte on each of three days within ten
        // days, the middle day's in two runs.
        var runs = new[] { (1, 10, 10, 1073741824L), (5, 10, 38, 805306368L), (5, 14, 12, 268435456L), (9, 10, 90, 1073741824L) };
        File.WriteAllText(Path.Combine(dir, "V1.csv"), "Ticks,Files,Bytes\n" + string.Join("\n",
            runs.Select(r => (new DateTime(2024, 3, r.Item1, r.Item2, 0, 0) - new DateTime(1601, 1, 1)).Ticks + "," + r.Item3 + "," + r.Item4)) + "\n");

        Assert.True(new HtmlReportMain().StartHtmlReportGeneration(new HtmlReportBasicInfo
        {
            CsvFileFullName = Path.Combine(dir, "server1.csv"),
            ReportGenerateFilePath = Path.Combine(dir, "out", "Report.html"),
        }));

        string summary = File.ReadAllText(Path.Combine(dir, "out", "Report.html"));
        Assert.Contains("<img src=\"combine_storage_vault_summary.png\"", summary);
        Assert.Contains("<td><a href= \"#V1\">Vault One</a></td><td>3 GByte</td><td>120</td><td>2 GByte</td><td>100</td><td>1 GByte</td><td>20</td>", summary);
        Assert.Contains("<td><a href= \"#V2\">Vault Two</a></td><td>1 GByte</td><td>40</td><td>1 GByte</td><td>40</td><td>0 Byte</td><td>0</td>", summary);
        Assert.Contains("<a href=\"V1.html\"><img src=\"V1/storage_vault_summary.png\"", summary);
        Assert.Contains("<td colspan=\"2\"><img src=\"V2/storage_vault_summary.png\"", summary);   // no history: no link
        Assert.DoesNotContain("single_vault_summary", summary);
        Assert.False(File.Exists(Path.Combine(dir, "out", "V2.html")));

        string detail = File.ReadAllText(Path.Combine(dir, "out", "V1.html"));
        Assert.Contains("<a href=\"Report.html\">", detail);
        Assert.Contains("<h1>Vault One</h1>", detail);
        Assert.Contains("<img src=\"V1/recent_days_summary_cummulative_chart.png\"", detail);
        Assert.Contains("<img src=\"V1/history_summary_chart.png\"", detail);
        Assert.True(File.Exists(Path.Combine(dir, "out", "point_logo.svg")));

        // The bars stand in the ratio of the input's values: managed data 3 : 1 GByte over the
        // vaults, and Vault One's file counts 120 : 100 : 20 over its tiers.
        AssertBars(Path.Combine(dir, "out", "combine_storage_vault_summary.png"), Color.DarkBlue, 3, 1);
        AssertBars(Path.Combine(dir, "out", "V1", "storage_vault_summary.png"), Color.Gray, 120, 100, 20);
        // The 31-day history adds up the runs: a staircase of 1, 2 and 3 GByte, in equal steps.
        using (var history = new Bitmap(Path.Combine(dir, "out", "V1", "recent_days_summary_cummulative_chart.png")))
        {
            var tops = Enumerable.Range(0, history.Width)
                .Select(x => Enumerable.Range(0, history.Height).FirstOrDefault(y => history.GetPixel(x, y).ToArgb() == Color.DarkBlue.ToArgb()))
                .Where(y => y > 0).GroupBy(y => y).Where(g => g.Count() >= 10).Select(g => g.Key).OrderBy(y => y).Take(3).ToList();
            Assert.Equal(3, tops.Count);
            Assert.InRange(tops[2] - tops[1] - (tops[1] - tops[0]), -2, 2);
        }
    }

    static void AssertBars(string png, Color color, params double[] values)
    {
        using (var image = new Bitmap(png))
        {
            List<int> heights = Bars(image, color).Where(h => h > 20).ToList();   // leaves out the legend's key
            Assert.Equal(values.Length, heights.Count);
            for (int i = 1; i < values.Length; i++)
                Assert.InRange(heights[i] / (double)heights[0], values[i] / values[0] - 0.02, values[i] / values[0] + 0.02);
        }
    }

    /// <summary>The height of each run of adjacent columns holding a vertical line of the colour.</summary>
    static List<int> Bars(Bitmap image, Color color)
    {
        var bars = new List<int>();
        int current = 0;
        for (int x = 0; x < image.Width; x++)
        {
            int longest = 0, run = 0;
            for (int y = 0; y < image.Height; y++)
            {
                run = image.GetPixel(x, y).ToArgb() == color.ToArgb() ? run + 1 : 0;
                longest = Math.Max(longest, run);
            }
            if (longest > 0) current = Math.Max(current, longest);
            else if (current > 0) { bars.Add(current); current = 0; }
        }
        return bars;
    }
}
