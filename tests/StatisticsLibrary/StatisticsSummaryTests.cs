using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ElvaRel.Statistics;
using LiveCharts.WinForms;
using Xunit;

/// <summary>
/// The statistics chart control (021) hosted in a form, in-process, with the host answering the
/// control's request events from its own figures. Windows Forms runs on this thread, so these
/// tests run apart from the others.
/// </summary>
[CollectionDefinition("StatisticsSummary", DisableParallelization = true)]
public class StatisticsSummaryCollection { }

[Collection("StatisticsSummary")]
public class StatisticsSummaryTests : IDisposable
{
    readonly Form form = new Form { ClientSize = new Size(1500, 480) };
    readonly StatisticsSummary summary = new StatisticsSummary();
    readonly List<StatIntervalDataEventArgs> intervalRequests = new List<StatIntervalDataEventArgs>();
    readonly List<StatFileDataEventArgs> fileRequests = new List<StatFileDataEventArgs>();
    readonly List<StatFileGroupInfoEventArgs> groupRequests = new List<StatFileGroupInfoEventArgs>();
    /// <summary>The host's count for an action type at the k-th newest interval.</summary>
    Func<ulong, int, ulong> counts = (action, k) => (ulong)(k + 1) * 1000 * action;

    public StatisticsSummaryTests()
    {
        summary.ActionTypesRequested += (s, e) => e.ActionTypes.AddRange(new ulong[] { 1, 11 });   // T1 Read, T1 Write
        summary.IntervalDataRequested += (s, e) => { intervalRequests.Add(e); e.DataPoints.AddRange(Answer(e.StartTimeStamp, e.EndTimeStamp, e.IntervalCounts, e.ActionType)); };
        summary.FileDataRequested += (s, e) => { fileRequests.Add(e); e.DataPoints.AddRange(Answer(e.StartTimeStamp, e.EndTimeStamp, e.IntervalCounts, e.ActionType)); };
        summary.StorageVaultNameRequested += (s, e) => e.StorageVaultName = "Vault One";
        summary.FileGroupInfoRequested += (s, e) =>
        {
            groupRequests.Add(e);
            foreach (var g in e.ActionType == 1 ? new[] { ("pdf", 3UL << 20), ("txt", 1UL << 20) } : new[] { ("doc", 2UL << 20) })
                e.FileGroupInfo.Add(new StatFileGroupInfo { FileGroupName = g.Item1, FileGroupSize = g.Item2, FileGroupActionType = e.ActionType });
        };
        summary.FileEntriesRequested += (s, e) =>
        {
            foreach (var f in e.ActionType == 1 ? new[] { ("a.pdf", 3UL << 20), ("b.txt", 1UL << 20) } : new[] { ("c.doc", 2UL << 20) })
                e.FileEntries.Add(new StatFileEntry { FileName = f.Item1, FileSize = f.Item2, FileAction = e.ActionType, FileGroupName = f.Item1.Split('.')[1] });
        };
        form.Controls.Add(summary);
        form.Show();
        summary.IsLoadingRequested = true;
    }

    public void Dispose()
    {
        foreach (Form details in Application.OpenForms.OfType<FileSummaryModal>().ToList()) details.Dispose();
        // The live update's timer is the control's own, not among its components: stopped here.
        ((System.Windows.Forms.Timer)typeof(StatisticsSummary).GetProperty("Timer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(summary)).Dispose();
        form.Dispose();
    }

    /// <summary>The points a host returns: newest first, one at the end of each interval.</summary>
    IEnumerable<ChartDataPoint> Answer(ulong start, ulong end, ulong intervals, ulong action)
    {
        ulong step = (start - end) / intervals;
        for (int k = 0; k < (int)intervals; k++)
            yield return new ChartDataPoint { TimeStamp = start - (ulong)k * step, Count = counts(action, k) };
    }

    static T Field<T>(object owner, string name) =>
        (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

    CartesianChart Chart => Field<CartesianChart>(summary, "cartesianChart1");

    ComboBox Days => Field<ComboBox>(summary, "daysComboBox");

    Bitmap Draw(Control chart)
    {
        var image = new Bitmap(chart.Width, chart.Height);
        chart.DrawToBitmap(image, new Rectangle(0, 0, chart.Width, chart.Height));
        return image;
    }

    static IEnumerable<Point> Pixels(Bitmap image, Color color) =>
        from y in Enumerable.Range(0, image.Height) from x in Enumerable.Range(0, image.Width)
        where image.GetPixel(x, y).ToArgb() == color.ToArgb() select new Point(x, y);

    static void AssertRequest(StatIntervalDataEventArgs request, DateTime start, TimeSpan span, ulong intervals, ulong chartType) =>
        Assert.Equal((start, span, intervals, chartType), (DateTime.FromFileTime((long)request.StartTimeStamp),
            TimeSpan.FromTicks((long)(request.StartTimeStamp - request.EndTimeStamp)), request.IntervalCounts, request.ChartType));

    /// <summary>Clicks the chart where the topmost pixel of the colour is drawn: the highest point of that series.</summary>
    void ClickHighest(Color color)
    {
        Point at;
        using (Bitmap image = Draw(Chart)) at = Pixels(image, color).First();
        typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(Chart, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
    }

    [GuiFact]
    public void AsksTheHostForEachChoiceAndDrawsWhatComesBack()
    {
        // First load: one week up to the next midnight, 28 six-hour points per action type, drawn
        // oldest first as bytes per second.
        Assert.Equal(new ulong[] { 1, 11 }, intervalRequests.Select(r => r.ActionType));
        AssertRequest(intervalRequests.Last(), DateTime.Today.AddDays(1), TimeSpan.FromDays(7), 28, 1);
        Assert.Equal(new[] { "T1 Read", "T1 Write" }, Chart.Series.Select(s => s.Title));
        List<ChartEntry> values = Chart.Series[1].Values.Cast<ChartEntry>().ToList();
        Assert.Equal(28, values.Count);
        Assert.Equal(Math.Round(counts(11, 0) / 21600.0, 2), values.Last()._count);
        Assert.Equal(Math.Round(counts(11, 27) / 21600.0, 2), values.First()._count);
        using (Bitmap image = Draw(Chart)) Assert.True(Pixels(image, Color.Red).Any() && Pixels(image, Color.Purple).Any());

        // Interval, last day, and a step back and forward by the interval.
        Days.SelectedItem = "Four Weeks";
        AssertRequest(intervalRequests.Last(), DateTime.Today.AddDays(1), TimeSpan.FromDays(28), 28, 1);
        Field<DateTimePicker>(summary, "summaryChartDatePicker").Value = new DateTime(2024, 3, 10, 12, 0, 0);
        AssertRequest(intervalRequests.Last(), new DateTime(2024, 3, 11), TimeSpan.FromDays(28), 28, 1);
        Field<Button>(summary, "button_previousDay").PerformClick();
        AssertRequest(intervalRequests.Last(), new DateTime(2024, 2, 12), TimeSpan.FromDays(28), 28, 1);
        Field<Button>(summary, "button_nextDay").PerformClick();
        AssertRequest(intervalRequests.Last(), new DateTime(2024, 3, 11), TimeSpan.FromDays(28), 28, 1);

        // File count instead of volume, then refresh: asked again for both action types.
        Field<RadioButton>(summary, "fileCountRadioButton").Checked = true;
        int asked = intervalRequests.Count;
        AssertRequest(intervalRequests.Last(), new DateTime(2024, 3, 11), TimeSpan.FromDays(28), 28, 2);
        Field<Button>(summary, "Refresh_Button").PerformClick();
        Assert.Equal(new ulong[] { 1, 11 }, intervalRequests.Skip(asked).Select(r => r.ActionType));

        // An action type's box hides its series.
        summary.Controls.OfType<CheckBox>().Single(c => c.Text == "T1 Read").Checked = false;
        using (Bitmap image = Draw(Chart)) Assert.True(!Pixels(image, Color.Red).Any() && Pixels(image, Color.Purple).Any());

        // Last 5 minutes: thirty 10-second points of per-file data, then each tick of the timer
        // asks for the next slot and adds it; the hidden series stays hidden.
        Days.SelectedItem = "Last 5 Minutes";
        StatFileDataEventArgs live = fileRequests.Last();
        Assert.Equal((30UL, (ulong)TimeSpan.FromMinutes(5).Ticks), (live.IntervalCounts, live.StartTimeStamp - live.EndTimeStamp));
        Assert.Equal(System.Windows.Visibility.Hidden, Chart.Series[0].Visibility);
        var waited = Stopwatch.StartNew();
        while (fileRequests.Last().IntervalCounts != 1 && waited.Elapsed < TimeSpan.FromSeconds(30))
        {
            Application.DoEvents();
            Thread.Sleep(50);
        }
        Assert.Equal((1UL, live.StartTimeStamp + (ulong)TimeSpan.FromSeconds(10).Ticks), (fileRequests.Last().IntervalCounts, fileRequests.Last().StartTimeStamp));
        values = Chart.Series[1].Values.Cast<ChartEntry>().ToList();
        Assert.Equal((31, counts(11, 0) / 10.0), (values.Count, values.Last()._count));
    }

    [GuiFact]
    public void ClickingAPointZoomsInAndThenOpensItsDetails()
    {
        // One busy slot of T1 Read: the second newest.
        counts = (action, k) => action == 1 && k == 1 ? 5000000UL : 0;
        Field<DateTimePicker>(summary, "summaryChartDatePicker").Value = new DateTime(2024, 3, 10, 12, 0, 0);

        // On the week, the click zooms in to the day of the point (18:00 on the 10th).
        ClickHighest(Color.Red);
        Assert.Equal("One Day", Days.SelectedItem);
        AssertRequest(intervalRequests.Last(), new DateTime(2024, 3, 11), TimeSpan.FromDays(1), 24, 1);

        // On the day, the click on 23:00 opens the details of the hour before it.
        ClickHighest(Color.Red);
        Assert.All(groupRequests, r => Assert.Equal((new DateTime(2024, 3, 10, 23, 0, 0), new DateTime(2024, 3, 10, 22, 0, 0)),
            (DateTime.FromFileTime((long)r.StartTimeStamp), DateTime.FromFileTime((long)r.EndTimeStamp))));
        Assert.Equal(new ulong[] { 1, 11 }, groupRequests.Select(r => r.ActionType));
        FileSummaryModal details = Application.OpenForms.OfType<FileSummaryModal>().Single();
        Assert.Equal("Details for Vault One", details.Text);
        var pie = Field<PieChart>(details, "pieChart1");
        var grid = Field<DataGridView>(details, "dataGridView1");
        Assert.Equal(new[] { "pdf", "txt" }, pie.Series.Select(s => s.Title));
        Assert.Equal(new[] { "a.pdf", "b.txt" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
        using (Bitmap image = Draw(pie)) Assert.True(Pixels(image, Color.SteelBlue).Any() && Pixels(image, Color.IndianRed).Any());

        Field<ComboBox>(details, "ActionType_ComboBox").SelectedItem = "T1 Write";
        Assert.Equal(new[] { "doc" }, pie.Series.Select(s => s.Title));
        Assert.Equal(new[] { "c.doc" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
    }
}
