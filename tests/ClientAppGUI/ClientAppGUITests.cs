using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using ClientAppGUI;
using Microsoft.Win32;
using Xunit;
using static Members;

/// <summary>
/// Drives the archiving tray client (018) in-process through its own forms, against the REST
/// stand-in (stubs/PsmApi) started on a free port, with the program's database under a temp
/// settings folder (XDG_CONFIG_HOME). Jobs come from the job stand-in (stubs/ClientJobWriter), run
/// in-process so that its named event reaches the client. A timer answers the dialogs in turn.
/// The settings folder and the form are the process's, so these tests run apart from the others.
/// </summary>
[CollectionDefinition("ClientAppGUI", DisableParallelization = true)]
public class ClientAppGUICollection { }

[Collection("ClientAppGUI")]
public class ClientAppGUITests : IDisposable
{
    static readonly Type formType = typeof(ServerInfo).Assembly.GetType("ClientAppGUI.OverviewForm");
    static readonly Assembly swf = formType.BaseType.Assembly;
    const string RunOnce = @"Software\Microsoft\Windows\CurrentVersion\RunOnce";
    readonly string root = Path.Combine(Path.GetTempPath(), "uca-" + Guid.NewGuid().ToString("N"));
    readonly string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
    readonly Queue<Action<dynamic>> answers = new Queue<Action<dynamic>>();
    readonly List<string> shown = new List<string>();
    readonly int port;
    readonly string createdKey;
    Process server;
    dynamic form;
    Answerer answerer;

    string State => Path.Combine(root, "state");
    string Database => Path.Combine(root, "config", "Fabrikam", "Fabrikam Storage Manager", "UCA_Config.db");

    // The server's state: one share over root/share (holding docs/a.txt) with two policies.
    public ClientAppGUITests()
    {
        Directory.CreateDirectory(Path.Combine(root, "share", "docs"));
        File.WriteAllText(Path.Combine(root, "share", "docs", "a.txt"), "a");
        Directory.CreateDirectory(State);
        File.WriteAllText(Path.Combine(State, "shares"), "\\\\files\\share\t" + Path.Combine(root, "share") + "\n");
        File.WriteAllText(Path.Combine(State, "policies"), "\\\\files\\share\tp-1\tKeep 10 years\n\\\\files\\share\tp-2\tMove to tape\n");
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "config"));
        // Windows has this key; the program notes its restart there while created jobs wait. What
        // is made of it here goes again afterwards.
        createdKey = Enumerable.Range(1, 5).Select(n => string.Join("\\", RunOnce.Split('\\').Take(n)))
            .FirstOrDefault(k => { using (var key = Registry.CurrentUser.OpenSubKey(k)) return key == null; });
        Registry.CurrentUser.CreateSubKey(RunOnce).Dispose();
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        StartServer();
    }

    public void Dispose()
    {
        try
        {
            if (form == null) return;
            EndWorker();
            answerer.Dispose();
            ((dynamic)Field(form, "notificationDisplayTimer")).Stop();
            ((dynamic)Field(form, "notifyIcon1")).Visible = false;
            form.Dispose();
            formType.GetField("_overviewFormInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
        finally
        {
            if (!server.HasExited) server.Kill();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
            using (var key = Registry.CurrentUser.OpenSubKey(RunOnce, true)) key.DeleteValue("ClientAppGUI", false);
            if (createdKey != null) Registry.CurrentUser.DeleteSubKeyTree(createdKey);
            Directory.Delete(root, true);
        }
    }

    // Ends the worker as Exit does, without ending the process.
    void EndWorker()
    {
        formType.GetField("bStartAppClosingRoutine", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, true);
        var worker = (Thread)Field(form, "updationThread");
        Until(() => !worker.IsAlive, hurry: true);
    }

    void StartServer()
    {
        string exe = Type.GetType("Program, PsmApi").Assembly.Location;
        server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" \"" + State + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true });
        server.StandardOutput.ReadLine();
    }

    // Starts the program's window as Main does with its arguments ("hidden", "/i").
    void Start(bool hidden, bool configure)
    {
        form = formType.GetMethod("GetInstance").Invoke(null, new object[] { hidden, configure });
        answerer = new Answerer(Answer);
        form.Show();
    }

    // The first start ("/i", no server yet): the add dialog opens by itself and is given the
    // stand-in's address; then the worker signs in and syncs the share.
    void StartWithServer()
    {
        answers.Enqueue(d => ServerDialog(d, "127.0.0.1:" + port, "HTTP/files"));
        Start(false, true);
        Until(() => Cells("dataGridView_ShareTable", 1).Count == 1);
    }

    // Answers the open modal dialogs with the next answers, noting a message box's text.
    void Answer()
    {
        var open = (IEnumerable)swf.GetType("System.Windows.Forms.Application").GetProperty("OpenForms").GetValue(null);
        foreach (dynamic f in open.Cast<object>().Where(f => ((dynamic)f).Modal).ToList())
        {
            if (f.GetType().Name == "CustomMessageBox") shown.Add(Find(f, "label_Detail").Text);
            try { answers.Dequeue()(f); }
            catch (Exception ex)
            {
                // No answer, or not the dialog the test expected: noted and closed.
                shown.Add(f.Text + ": " + ex.Message);
                f.Close();
            }
        }
    }

    static void ServerDialog(dynamic dialog, string address, string principalName)
    {
        Find(dialog, "textBox_ServerURL").Text = address;
        Find(dialog, "textBox_ServerPrincipalName").Text = principalName;
        Find(dialog, "button_OK").PerformClick();
    }

    static void Press(dynamic dialog, string button) => Find(dialog, "button_" + button).PerformClick();

    static dynamic Find(dynamic parent, string name) => parent.Controls.Find(name, true)[0];

    dynamic Control(string name) => Find(form, name);

    // Pumps the window's messages until done; hurry wakes the worker for a pass each time.
    void Until(Func<bool> done, int seconds = 40, bool hurry = false)
    {
        var end = DateTime.Now.AddSeconds(seconds);
        while (!done())
        {
            Assert.True(DateTime.Now < end, "timed out");
            if (hurry) ((EventWaitHandle)Field(form, "updationEvent")).Set();
            swf.GetType("System.Windows.Forms.Application").GetMethod("DoEvents").Invoke(null, null);
            Thread.Sleep(100);
        }
    }

    // Lets the worker end its pass, whose grid redraws show what it read before, then goes on.
    void Settle()
    {
        var end = DateTime.Now.AddSeconds(1);
        Until(() => DateTime.Now > end);
    }

    // The values of a grid's column, row by row.
    List<string> Cells(string grid, int column)
    {
        var values = new List<string>();
        foreach (dynamic row in Control(grid).Rows) values.Add(Convert.ToString(row.Cells[column].Value));
        return values;
    }

    void GridEvent(string grid, string handler, int column, int row) =>
        Control(grid).GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(Control(grid), new[] { Activator.CreateInstance(swf.GetType("System.Windows.Forms.DataGridViewCellEventArgs"), column, row) });

    List<string> Query(string sql)
    {
        using (var c = new SQLiteConnection("Data Source=" + Database))
        using (var reader = new SQLiteCommand(sql, c.OpenAndReturn()).ExecuteReader())
        {
            var rows = new List<string>();
            while (reader.Read()) rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(reader.GetValue)));
            return rows;
        }
    }

    string[] ServerJob(string guid) => File.ReadAllLines(Path.Combine(State, "jobs", guid));

    // The job stand-in, run in-process: a job of the share under the policy, with these paths.
    static string WriteJob(string policy, params string[] paths)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            Assert.Equal(0, Type.GetType("Program, ClientJobWriter").GetMethod("Main").Invoke(null, new object[] { new[] { "\\\\files\\share", policy }.Concat(paths).ToArray() }));
        }
        finally { Console.SetOut(console); }
        return output.ToString().Trim();
    }

    [GuiFact]
    public void FirstStartAddsAServerWhichIsThenChangedAndRemoved()
    {
        StartWithServer();
        Assert.Equal(new[] { "127.0.0.1|HTTP/files|127.0.0.1:" + port }, Query("SELECT * FROM Servers"));
        Assert.Equal("127.0.0.1", Control("comboBox_Servers").Text);

        string shownAddress = null;
        answers.Enqueue(d => { shownAddress = Find(d, "textBox_ServerURL").Text; ServerDialog(d, "localhost:" + port, "HTTP/files2"); });
        Control("button_ServerProperties").PerformClick();
        Assert.Equal("127.0.0.1:" + port, shownAddress);
        Assert.Equal(new[] { "localhost|HTTP/files2|localhost:" + port }, Query("SELECT * FROM Servers"));
        Assert.Equal("localhost", Control("comboBox_Servers").Text);

        answers.Enqueue(d => Press(d, "Yes"));
        Control("button_RemoveServer").PerformClick();
        Assert.Equal(new[] { "Do you want to remove 'localhost' and all related jobs?" }, shown);
        Assert.Empty(Query("SELECT * FROM Servers"));
        Assert.Equal(0, Control("comboBox_Servers").Items.Count);
    }

    [GuiFact]
    public void SyncFetchesTheServersSharesAndPoliciesAndFollowsItsChanges()
    {
        StartWithServer();
        Assert.Equal(new[] { "\\\\files\\share" }, Cells("dataGridView_ShareTable", 1));
        Assert.Equal(new[] { "p-1|Keep 10 years", "p-2|Move to tape" }, Query("SELECT PolicyID, Policy FROM Policies ORDER BY PolicyID"));

        // A share added, a policy dropped; then a share dropped goes with its policies.
        File.WriteAllText(Path.Combine(State, "shares"), "\\\\files\\share\tx\n\\\\files\\other\ty\n");
        File.WriteAllText(Path.Combine(State, "policies"), "\\\\files\\share\tp-1\tKeep 10 years\n\\\\files\\other\tp-3\tKeep forever\n");
        Until(() => Cells("dataGridView_ShareTable", 1).Count == 2, hurry: true);
        Assert.Equal(new[] { "p-1|Keep 10 years", "p-3|Keep forever" }, Query("SELECT PolicyID, Policy FROM Policies ORDER BY PolicyID"));
        File.WriteAllText(Path.Combine(State, "shares"), "\\\\files\\other\ty\n");
        Until(() => Cells("dataGridView_ShareTable", 1).Count == 1, hurry: true);
        Assert.Equal(new[] { "\\\\files\\other" }, Cells("dataGridView_ShareTable", 1));
        Assert.Equal(new[] { "p-3|Keep forever" }, Query("SELECT PolicyID, Policy FROM Policies"));
    }

    [GuiFact]
    public void AFailedSignInIsNotifiedUntilTheServerAnswers()
    {
        server.Kill();
        server.WaitForExit();
        answers.Enqueue(d => ServerDialog(d, "127.0.0.1:" + port, "HTTP/files"));
        Start(false, true);
        Until(() => Cells("dataGridView_Notifications", 2).Count == 1, hurry: true);
        Assert.Equal("Connection to '127.0.0.1' failed.", Cells("dataGridView_Notifications", 2)[0]);
        StartServer();
        Until(() => Cells("dataGridView_Notifications", 2).Count == 0, hurry: true);
        Until(() => Cells("dataGridView_ShareTable", 1).Count == 1, hurry: true);
    }

    [GuiFact]
    public void AWrittenJobIsQueuedAndFollowedToCompletionAndAFailedOneNotified()
    {
        StartWithServer();
        string done = WriteJob("Keep 10 years", "\\\\files\\share\\docs\\", "\\\\files\\share\\docs\\a.txt");
        string failed = WriteJob("Move to tape", "\\\\files\\share\\gone.txt");
        Until(() => Cells("dataGridViewJobs", 1).SequenceEqual(new[] { "Failed", "Completed" }), hurry: true);
        Assert.Equal(new[] { failed, done }, Cells("dataGridViewJobs", 0));
        Assert.Equal(new[] { "COMPLETED\tp-1\t" + Environment.UserName + "\t2\t0", "1\t\\\\files\\share\\docs", "0\t\\\\files\\share\\docs\\a.txt" }, ServerJob(done));
        Assert.Equal("FAILED\tp-2\t" + Environment.UserName + "\t0\t1", ServerJob(failed)[0]);
        Until(() => Cells("dataGridView_Notifications", 2).Count == 1);
        Assert.Equal(("Job failure.", "Job completed with failures.", failed),
            (Cells("dataGridView_Notifications", 2)[0], Cells("dataGridView_Notifications", 3)[0], Cells("dataGridView_Notifications", 1)[0]));
        // A new entry is still drawn when an old one is refreshed unchanged before the timer's redraw;
        // the worker is ended first, so that no pass of its redraws the grid.
        EndWorker();
        object handler = Field(form, "notificationHandler");
        Type kind = handler.GetType().GetNestedType("NotificationType");
        MethodInfo add = handler.GetType().GetMethod("AddNotification");
        add.Invoke(handler, new[] { Enum.Parse(kind, "DATABASE_ERROR"), "127.0.0.1", "database is locked" });
        add.Invoke(handler, new[] { Enum.Parse(kind, "JOB_ERROR"), failed, "Job completed with failures." });
        Until(() => Cells("dataGridView_Notifications", 2).Count == 2, seconds: 10);
    }

    [GuiFact]
    public void RemovingJobsCancelsTheUnfinishedOnesOnTheServer()
    {
        StartWithServer();
        Control("tabControl1").SelectedIndex = 0;
        // Each job is removed while it is queued: a worker pass takes it, the next (5 s on) moves it.
        string first = WriteJob("Keep 10 years", "\\\\files\\share\\docs\\a.txt");
        Until(() => Cells("dataGridViewJobs", 1).SequenceEqual(new[] { "Queued" }));
        Settle();
        answers.Enqueue(d => Press(d, "Yes"));
        GridEvent("dataGridViewJobs", "OnCellClick", 4, 0);
        Assert.Empty(Cells("dataGridViewJobs", 0));
        string second = WriteJob("Keep 10 years", "\\\\files\\share\\docs\\a.txt");
        Until(() => Cells("dataGridViewJobs", 1).SequenceEqual(new[] { "Queued" }));
        Settle();
        answers.Enqueue(d => Press(d, "Yes"));
        Control("button_removeAllJobs").PerformClick();
        Assert.Equal(new[] { "Do you want to remove the selected job?", "Do you want to remove all jobs?" }, shown);
        Assert.Empty(Cells("dataGridViewJobs", 0));
        Assert.Empty(Query("SELECT * FROM Jobs"));
        Assert.Empty(Query("SELECT * FROM Files"));
        Until(() => ServerJob(first)[0].StartsWith("CANCELLED") && ServerJob(second)[0].StartsWith("CANCELLED"), hurry: true);
        // A running job is cancelled too.
        string third = WriteJob("Keep 10 years", "\\\\files\\share\\docs\\a.txt");
        Until(() => Cells("dataGridViewJobs", 1).SequenceEqual(new[] { "Running" }));
        Settle();
        answers.Enqueue(d => Press(d, "Yes"));
        Control("button_removeAllJobs").PerformClick();
        Until(() => ServerJob(third)[0].StartsWith("CANCELLED"), hurry: true);
    }

    [GuiFact]
    public void JobDetailsShowTheStatisticsTheServerReturned()
    {
        StartWithServer();
        WriteJob("Keep 10 years", "\\\\files\\share\\docs\\", "\\\\files\\share\\docs\\a.txt", "\\\\files\\share\\gone.txt");
        Until(() => Cells("dataGridViewJobs", 1).SequenceEqual(new[] { "Failed" }), hurry: true);
        string[] details = null;
        answers.Enqueue(d =>
        {
            details = new[] { "label_ServerName", "label_Status", "label_Policy", "label_Statistics", "richTextBox_Files" }.Select(n => (string)Find(d, n).Text).ToArray();
            d.Close();
        });
        GridEvent("dataGridViewJobs", "OnCellDoubleClick", 1, 0);
        Assert.Equal(new[] { "127.0.0.1", "Failed", "Keep 10 years", "Processed: 2; Failed: 1", "\\\\files\\share\\docs\n\\\\files\\share\\docs\\a.txt\n\\\\files\\share\\gone.txt" }, details);
    }

    // The About tab reads the program's version from the entry assembly, which the test host's
    // domain lacks: it is shown in a domain of its own where the program's Main ran first (as a
    // second copy, the named mutex being held, Main returns at once).
    static void ShowAbout()
    {
        dynamic f = formType.GetMethod("GetInstance").Invoke(null, new object[] { false, false });
        f.Show();
        Find(f, "tabControl1").SelectedIndex = 3;
        AppDomain.CurrentDomain.SetData("about", new string[] { Find(f, "text_version").Text, Find(f, "text_DatabasePath").Text });
    }

    [GuiFact]
    public void AboutTabTrayShowAndExitWarningWhileCreatedJobsWait()
    {
        var domain = AppDomain.CreateDomain("About", null, AppDomain.CurrentDomain.SetupInformation);
        try
        {
            using (new Mutex(true, "ClientAppGUI")) domain.ExecuteAssembly(formType.Assembly.Location, new string[0]);
            domain.DoCallBack(ShowAbout);
            Assert.Equal(new[] { formType.Assembly.GetName().Version.ToString(), Database }, (string[])domain.GetData("about"));
        }
        finally { AppDomain.Unload(domain); }

        StartWithServer();

        // Closing the window leaves the program in the tray; the tray's menu shows it again.
        form.Close();
        Assert.False(form.Visible);
        ((dynamic)Field(form, "showToolStripMenuItem")).PerformClick();
        Assert.True(form.Visible);
        Assert.Equal("Normal", form.WindowState.ToString());

        // A job the server cannot take stays created: Exit warns, and Cancel keeps the program.
        server.Kill();
        server.WaitForExit();
        WriteJob("Keep 10 years", "\\\\files\\share\\docs\\a.txt");
        // The worker's pass fails to queue it and shows it.
        Until(() => Cells("dataGridViewJobs", 1).Take(1).SequenceEqual(new[] { "Queue Pending" }));
        answers.Enqueue(d => Press(d, "Cancel"));
        ((dynamic)Field(form, "exitToolStripMenuItem")).PerformClick();
        Assert.Equal(new[] { "Newly created jobs will not be queued if the GUI is not running." }, shown);
        Assert.True(((Thread)Field(form, "updationThread")).IsAlive);
        Assert.Equal(new[] { "Queue Pending" }, Cells("dataGridViewJobs", 1).Take(1).ToArray());
    }

    [GuiFact]
    public void HiddenStartOfTheProgramSyncsItsServerInTheBackground()
    {
        var gateway = typeof(ServerInfo).Assembly.GetType("ClientAppGUI.DatabaseGateway");
        object db = Activator.CreateInstance(gateway, BindingFlags.Public | BindingFlags.Instance, null, new object[] { null }, null);
        Assert.Equal("", gateway.GetMethod("AddServer").Invoke(db, new object[] { new ServerInfo { ServerName = "127.0.0.1", ServerPrincipalName = "HTTP/files", ServerAddress = "127.0.0.1:" + port } }));
        var start = new ProcessStartInfo("mono", "\"" + formType.Assembly.Location + "\" hidden") { UseShellExecute = false };
        start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(root, "config");
        using (var program = Process.Start(start))
        {
            try
            {
                for (int i = 0; i < 300 && Query("SELECT Share FROM Shares").Count == 0; i++) Thread.Sleep(100);
                Assert.Equal(new[] { "\\\\files\\share" }, Query("SELECT Share FROM Shares"));
                Assert.False(program.HasExited);
            }
            finally { program.Kill(); }
        }
    }
}
