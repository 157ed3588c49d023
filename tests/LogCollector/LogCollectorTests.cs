/*
 * Runs the log collector's Form1 in-process on the GUI thread against a log folder made fresh for
 * each test. The static constructor starts Form1's type once with its settings in a temp folder.
 * Each test's constructor writes the folder and sets the process's arguments to a program path and
 * that folder, which Form1 reads when made. Open makes and shows a Form1 and, on its first call,
 * starts one Answerer that closes message boxes and fills save dialogs from saveAs. Dispose closes
 * the forms, stops Form1's static timer, restores the host's arguments and deletes the folders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;
using static Members;

/// <summary>
/// Drives the log collector (016) in-process: Form1 reads its folder from the program's arguments,
/// which are set here through Mono's embedding API, and a timer answers its file and message
/// dialogs. A missing folder ends the program, so that test runs LogCollector.exe as a child and
/// closes its message.
/// The arguments are the process's own, so these tests run apart from the others.
/// </summary>
[CollectionDefinition("LogCollector", DisableParallelization = true)]
public class LogCollectorCollection { }

[Collection("LogCollector")]
public class LogCollectorTests : IDisposable
{
    /// <summary>
    /// Sets the arguments the runtime reports as the program's: argv[0] is the program path,
    /// argv[1] the folder.
    /// </summary>
    [DllImport("__Internal")] static extern int mono_runtime_set_main_args(int argc, string[] argv);
    static readonly Type formType = Type.GetType("logCollector.Form1, LogCollector");
    static readonly Assembly swf = formType.BaseType.Assembly;
    /// <summary>
    /// Read when the type starts, before any test replaces the arguments, so Dispose can put the
    /// runner's own back.
    /// </summary>
    static readonly string[] hostArgs = Environment.GetCommandLineArgs();
    /// <summary>
    /// Shared by every test here, since Form1 fixes its settings path only once; each Dispose
    /// removes it if present.
    /// </summary>
    static readonly string config = Path.Combine(Path.GetTempPath(), "lc-config-" + Guid.NewGuid().ToString("N"));
    readonly string dir = Path.Combine(Path.GetTempPath(), "lc-" + Guid.NewGuid().ToString("N"));
    readonly List<string> shown = new List<string>();
    readonly List<dynamic> forms = new List<dynamic>();
    Answerer answerer;
    string saveAs;

    static LogCollectorTests()
    {
        // Form1 fixes its settings file when its type starts: keep it in a temp folder.
        var old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
        // Must run while the variable points at the temp folder: restoring it afterwards no longer
        // affects Form1.
        RuntimeHelpers.RunClassConstructor(formType.TypeHandle);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
    }

    public LogCollectorTests()
    {
        Directory.CreateDirectory(dir);
        // The index gives a.log the description "Service log"; files it does not list are shown by
        // their own name.
        File.WriteAllText(Path.Combine(dir, "LogIndex.log"), "LogFileName\tGroupID\tLogFileID\tLogFileType\tLogMessage\na.log\t1\t1\tNormal\tService log\n");
        File.WriteAllText(Path.Combine(dir, "a.log"), Line(0, "started"));
        // a.log is dated today and old.log 30 days back, so the default date leaves old.log out
        // while a date 40 days back takes it in.
        File.SetLastWriteTime(Path.Combine(dir, "a.log"), DateTime.Today);
        File.WriteAllText(Path.Combine(dir, "old.log"), Line(30, "old"));
        File.SetLastWriteTime(Path.Combine(dir, "old.log"), DateTime.Today.AddDays(-30));
        // big.log holds 2500 lines for each of the 11 days from ten days back to today, oldest
        // first.
        using (var w = new StreamWriter(Path.Combine(dir, "big.log")))
            for (int d = 10; d >= 0; d--)
                for (int i = 0; i < 2500; i++) w.Write(Line(d, i + new string('x', 60)));
        // The program path lies in dir/bin, where the viewer test puts its viewer.
        mono_runtime_set_main_args(2, new[] { Path.Combine(dir, "bin", "LogCollector.exe"), dir });
    }

    public void Dispose()
    {
        answerer?.Dispose();
        foreach (var f in forms) f.Close();
        // Form1's date timer is static: a change left pending would rescan the removed folder (and
        // end the process) when a later test pumps messages.
        ((dynamic)formType.GetField("datePickerTimer", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Stop();
        mono_runtime_set_main_args(hostArgs.Length, hostArgs);
        Directory.Delete(dir, true);
        if (Directory.Exists(config)) Directory.Delete(config, true);
    }

    /// <summary>
    /// One log line: the date daysBack before today, then T12:00:00+00:00, a space, the text and a
    /// newline.
    /// </summary>
    static string Line(int daysBack, string text) => DateTime.Today.AddDays(-daysBack).ToString("yyyy-MM-dd") + "T12:00:00+00:00 " + text + "\n";

    dynamic Open()
    {
        // Made on the first Open only, so one timer serves every form of the test.
        if (answerer == null) answerer = new Answerer(Answer);
        dynamic f = Activator.CreateInstance(formType);
        forms.Add(f);
        f.Show();
        return f;
    }

    // Closes message boxes, noting "caption: text", and answers the save dialog with saveAs.
    void Answer()
    {
        var open = (IEnumerable)swf.GetType("System.Windows.Forms.Application").GetProperty("OpenForms").GetValue(null);
        // Copied first: closing a form changes OpenForms, which would break the enumeration.
        foreach (dynamic f in open.Cast<object>().ToList())
        {
            if (f.GetType().Name == "MessageBoxForm")
            {
                shown.Add(f.Text + ": " + Field(f, "msgbox_text"));
                f.Close();
            }
            else if (f.GetType().Name == "DialogForm")
            {
                // The dialog form's owner is the file dialog whose name box and open/save button
                // are set.
                var dialog = Field(f, "owner");
                ((dynamic)Field(dialog, "fileNameComboBox")).Text = saveAs;
                ((dynamic)Field(dialog, "openSaveButton")).PerformClick();
            }
        }
    }

    /// <summary>
    /// Finds a non-public instance method on the object's runtime type, such as a protected event
    /// raiser or a private handler.
    /// </summary>
    static object Call(object o, string method, params object[] args) =>
        o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

    /// <summary>
    /// Searches direct children only and takes the first match; throws if none has the name.
    /// </summary>
    static dynamic Get(dynamic form, string name) => form.Controls.Find(name, false)[0];

    /// <summary>
    /// The grid's DataTable rows as "first column|second column", in display order.
    /// </summary>
    static List<string> Rows(dynamic form) =>
        ((DataTable)Get(form, "logFileInfoDisplayTable").DataSource).Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1]).ToList();

    [GuiFact]
    public void ListsLogsChangedSinceTheDateWithIndexDescriptions()
    {
        var f = Open();
        Assert.Equal(new[] { "big.log|big.log", "a.log|Service log" }, Rows(f));
        Assert.Equal("2 of 2 items selected", Get(f, "label2").Text);
    }

    [GuiFact]
    public void DateChangeRefreshesTheListAndIsKeptForTheNextStart()
    {
        var f = Open();
        dynamic picker = Get(f, "dateTimePicker1");
        // The value is set between the drop-down and close-up calls, as when the user picks it.
        Call(picker, "OnDropDown", EventArgs.Empty);
        picker.Value = DateTime.Today.AddDays(-40);
        Call(picker, "OnCloseUp", EventArgs.Empty);
        Assert.Equal(new[] { "big.log|big.log", "a.log|Service log", "old.log|old.log" }, Rows(f));
        // A second Form1 starts with the date the first one kept.
        Assert.Equal(DateTime.Today.AddDays(-40), Get(Open(), "dateTimePicker1").Value.Date);
        // Tomorrow, the latest date offered, is kept too.
        Call(picker, "OnDropDown", EventArgs.Empty);
        picker.Value = DateTime.Today.AddDays(1);
        Call(picker, "OnCloseUp", EventArgs.Empty);
        Assert.Equal(DateTime.Today.AddDays(1), Get(Open(), "dateTimePicker1").Value.Date);
    }

    [GuiFact]
    public void SelectedRowsGiveTheTotalAndTheEstimate()
    {
        var f = Open();
        dynamic grid = Get(f, "logFileInfoDisplayTable");
        grid.ClearSelection();
        // Row 1 is a.log, after big.log.
        grid.Rows[1].Selected = true;
        var size = new FileInfo(Path.Combine(dir, "a.log")).Length;
        // The estimate is the size divided by 10 in integer division: a.log holds 34 bytes, so it
        // reads "34 Byte (estimated compressed size: 3 Byte)".
        Assert.Equal(size + " Byte (estimated compressed size: " + size / 10 + " Byte)", Get(f, "label1").Text);
        Assert.Equal("1 of 2 items selected", Get(f, "label2").Text);
    }

    [GuiFact]
    public void PackageHoldsTheSelectedFilesWithTheLargeOneTrimmedToThePeriod()
    {
        // Set before the click, for Answer to type it into the save dialog.
        saveAs = Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "out")).FullName, "pkg.zip");
        Get(Open(), "startCompBtn").PerformClick();
        Assert.Equal(new[] { "Log Collector: Package successfully created." }, shown);
        var zipFile = Type.GetType("System.IO.Compression.ZipFile, System.IO.Compression.FileSystem, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089");
        using (dynamic zip = zipFile.GetMethod("OpenRead").Invoke(null, new object[] { saveAs }))
        {
            // Ordinal order puts "Partial - big.log" first, since 'P' sorts before 'a'.
            Assert.Equal(new[] { "Partial - big.log", "a.log" }, ((IEnumerable)zip.Entries).Cast<dynamic>().Select(e => (string)e.FullName).OrderBy(n => n, StringComparer.Ordinal));
            string partial = new StreamReader(zip.GetEntry("Partial - big.log").Open()).ReadToEnd();
            // The trimmed file must begin at big.log's first line dated seven days back.
            Assert.StartsWith(Line(7, "0x").Trim(), partial);
        }
    }

    [GuiFact]
    public void DoubleClickOpensTheLogInTheViewerBesideTheProgram()
    {
        var viewer = Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "bin")).FullName, "PelrobexLogView.exe");
        // The script writes its first argument to a .tmp file and renames it, so .opened appears
        // only once complete.
        File.WriteAllText(viewer, "#!/bin/sh\necho \"$1\" > \"$0.tmp\" && mv \"$0.tmp\" \"$0.opened\"\n");
        Process.Start("chmod", "+x \"" + viewer + "\"").WaitForExit();
        var f = Open();
        // Column 1, row 1: the a.log row.
        Call(f, "logFileInfoDisplayTable_CellDoubleClick", Get(f, "logFileInfoDisplayTable"),
            Activator.CreateInstance(swf.GetType("System.Windows.Forms.DataGridViewCellEventArgs"), 1, 1));
        // Polls up to 100 times, 100 ms apart: at most about ten seconds.
        for (int i = 0; i < 100 && !File.Exists(viewer + ".opened"); i++) Thread.Sleep(100);
        Assert.Equal(Path.Combine(dir, "a.log"), File.ReadAllText(viewer + ".opened").Trim());
    }

    [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(string name);
    [DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr d);
    [DllImport("libX11.so.6")] static extern int XQueryTree(IntPtr d, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
    [DllImport("libX11.so.6")] static extern int XFetchName(IntPtr d, IntPtr w, out IntPtr name);
    [DllImport("libX11.so.6")] static extern IntPtr XInternAtom(IntPtr d, string name, bool onlyIfExists);
    [DllImport("libX11.so.6")] static extern int XSendEvent(IntPtr d, IntPtr w, bool propagate, IntPtr mask, ref XClientMessageEvent e);
    [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr d);
    /// <summary>
    /// Laid out as Xlib's client message event, its longs as IntPtr so they keep the native long's
    /// width on 64-bit Linux.
    /// </summary>
    struct XClientMessageEvent { public int type; public IntPtr serial; public int send_event; public IntPtr display, window, message_type; public int format; public IntPtr l0, l1, l2, l3, l4; }

    /// <summary>
    /// Looks only at the root window's direct children and returns the first whose WM_NAME equals
    /// the title, or zero.
    /// </summary>
    static IntPtr TopWindow(IntPtr d, string title)
    {
        XQueryTree(d, XDefaultRootWindow(d), out _, out _, out var children, out var n);
        for (int i = 0; i < n; i++)
        {
            var w = Marshal.ReadIntPtr(children, i * IntPtr.Size);
            if (XFetchName(d, w, out var name) != 0 && Marshal.PtrToStringAnsi(name) == title) return w;
        }
        return IntPtr.Zero;
    }

    [GuiFact]
    public void MissingFolderShowsTheErrorAndEndsWithCode1()
    {
        // The child gets a folder that does not exist; CodeBase is a URI, turned here into a file
        // path.
        var p = Process.Start(new ProcessStartInfo("mono", "\"" + new Uri(formType.Assembly.CodeBase).LocalPath + "\" \"" + Path.Combine(dir, "missing") + "\"") { UseShellExecute = false });
        try
        {
            var d = XOpenDisplay(null);
            var w = IntPtr.Zero;
            // Up to 100 polls, 200 ms apart, stopping early if the child has exited.
            for (int i = 0; i < 100 && w == IntPtr.Zero && !p.HasExited; i++) { Thread.Sleep(200); w = TopWindow(d, "Error Message"); }
            Assert.NotEqual(IntPtr.Zero, w);
            // Type 33 is ClientMessage; WM_PROTOCOLS carrying WM_DELETE_WINDOW is the standard
            // request to close a window, with format 32 marking the data as longs.
            var close = new XClientMessageEvent { type = 33, window = w, message_type = XInternAtom(d, "WM_PROTOCOLS", false), format = 32, l0 = XInternAtom(d, "WM_DELETE_WINDOW", false) };
            XSendEvent(d, w, false, IntPtr.Zero, ref close);
            // Closing the display flushes Xlib's buffer, which sends the queued event.
            XCloseDisplay(d);
            Assert.True(p.WaitForExit(20000));
            Assert.Equal(1, p.ExitCode);
        }
        finally { if (!p.HasExited) p.Kill(); }
    }
}
