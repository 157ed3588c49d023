using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

/// <summary>
/// Runs HsmApplication (015) in-process through its Main, on files made in a temp folder; a timer on
/// the same thread acts on each window the program opens. The engine stand-in's store and the
/// profile (win.ini) are kept in that folder through HSM_STUB_STORE and WINDIR, which are the
/// process's own, so these tests run apart from the others.
/// </summary>
[CollectionDefinition("HsmApplication", DisableParallelization = true)]
public class HsmApplicationCollection { }

[Collection("HsmApplication")]
public class HsmApplicationTests : IDisposable
{
    static readonly Type formType = Type.GetType("HsmApplication.ProgressForm, HsmApplication");
    static readonly Assembly swf = formType.BaseType.Assembly;
    readonly string dir = Path.Combine(Path.GetTempPath(), "hsm-" + Guid.NewGuid().ToString("N"));
    readonly string oldStore = Environment.GetEnvironmentVariable("HSM_STUB_STORE");
    readonly string oldWindir = Environment.GetEnvironmentVariable("WINDIR");
    readonly List<string> shown = new List<string>();
    readonly string files, a, b;

    public HsmApplicationTests()
    {
        files = Directory.CreateDirectory(Path.Combine(dir, "files")).FullName;
        Environment.SetEnvironmentVariable("HSM_STUB_STORE", Path.Combine(dir, "store"));
        Environment.SetEnvironmentVariable("WINDIR", dir);
        a = Path.Combine(files, "a.txt");
        b = Path.Combine(files, "b c.bin");
        File.WriteAllText(a, "first file");
        File.WriteAllBytes(b, Enumerable.Range(0, 200000).Select(i => (byte)i).ToArray());
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("HSM_STUB_STORE", oldStore);
        Environment.SetEnvironmentVariable("WINDIR", oldWindir);
        Directory.Delete(dir, true);
    }

    // Runs Main with the arguments; a timer looks at the open windows. Message boxes are noted as
    // "caption: text" and closed. The progress form, once its run has finished, is noted as
    // "title | file label | progress label | summary", handed to act and closed, unless it closed
    // itself. Any other window is handed to act.
    void Run(Action<dynamic> act, params string[] args)
    {
        dynamic timer = Activator.CreateInstance(swf.GetType("System.Windows.Forms.Timer"));
        timer.Interval = 100;
        timer.Tick += new EventHandler((s, e) =>
        {
            var open = (IEnumerable)swf.GetType("System.Windows.Forms.Application").GetProperty("OpenForms").GetValue(null);
            foreach (dynamic f in open.Cast<object>().ToList())
            {
                if (f.GetType().Name == "MessageBoxForm")
                {
                    shown.Add(f.Text + ": " + Field(f, "msgbox_text"));
                    f.Close();
                }
                else if (f.GetType() == formType && Get(f, "buttonCancel").Text == "Close")
                {
                    shown.Add(f.Text + " | " + Get(f, "labelFileName").Text + " | " + Get(f, "labelProgressInfo").Text + " | " + Get(f, "labelFileProgressInfo").Text);
                    act(f);
                    Get(f, "buttonCancel").PerformClick();
                }
                else if (f.GetType() != formType)
                {
                    act(f);
                }
            }
        });
        timer.Start();
        try
        {
            formType.Assembly.GetType("HsmApplication.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
        }
        finally
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    static void Nothing(dynamic form) { }

    static object Field(object o, string name)
    {
        for (var t = o.GetType(); ; t = t.BaseType)
        {
            var field = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
            if (field != null) return field.GetValue(o);
        }
    }

    static dynamic Get(dynamic form, string name) => form.Controls.Find(name, false)[0];

    static void Click(dynamic control) =>
        control.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });

    [Fact]
    public void PurgeRetrieveAndRemoveLinksActOnTheFilesAndSumUp()
    {
        var data = File.ReadAllBytes(b);
        Run(Nothing, "/s", "/p", "/files:", a, b);
        Assert.Equal(0, new FileInfo(a).Length);
        Assert.Equal(0, new FileInfo(b).Length);

        Run(Nothing, "/s", "/r", "/files:", a, b);
        Assert.Equal("first file", File.ReadAllText(a));
        Assert.Equal(data, File.ReadAllBytes(b));

        Run(Nothing, "/s", "/d", "/files:", files);
        Assert.Empty(Directory.GetFiles(Path.Combine(dir, "store", "archive")));
        Assert.Equal(data, File.ReadAllBytes(b));
        Assert.Equal(new[]
        {
            "Purging files | The operation has finished. |  | 2 done, 0 failed, 0 in use, 2 in all",
            "Retrieving files | The operation has finished. | 195.31 KB of 195.31 KB retrieved | 2 done, 0 failed, 0 in use, 2 in all",
            "Removing links | The operation has finished. |  | 2 done, 0 failed, 0 in use, 2 in all",
        }, shown);
    }

    // Answers the error dialog: notes "error | file", ticks "ignore" if asked, and continues or cancels.
    Action<dynamic> Answer(bool ignore, bool goOn) => f =>
    {
        if (f.GetType().Name != "UserNotification") return;
        shown.Add(Get(f, "labelError").Text + " | " + Get(f, "labelFileName").Text);
        Get(f, "checkBoxIgnore").Checked = ignore;
        Get(f, goOn ? "buttonContinue" : "buttonCancel").PerformClick();
    };

    [Fact]
    public void FailedFilesAskTheUserAndIgnoredErrorsGoOnUnasked()
    {
        string missing = Path.Combine(files, "missing.txt"), missing2 = Path.Combine(files, "missing2.txt");
        using (new FileStream(b, FileMode.Open, FileAccess.Read, FileShare.None))
            Run(Answer(true, true), "/s", "/p", "/files:", missing, a, b, missing2);
        Assert.Equal(0, new FileInfo(a).Length);
        Assert.Equal(200000, new FileInfo(b).Length);
        Assert.Equal(new[]
        {
            "The file or its HSM metadata was not found. | " + missing,
            "The file is in use. | " + b,
            "Purging files | The operation has finished. |  | 1 done, 2 failed, 1 in use, 4 in all",
        }, shown);
    }

    [Fact]
    public void CancelInTheErrorDialogStopsTheRun()
    {
        Run(Answer(false, false), "/s", "/r", "/files:", a, b);
        Assert.Equal(new[]
        {
            "The file or its HSM metadata was not found. | " + a,
            "Retrieving files | The operation was canceled. |  | 0 done, 1 failed, 0 in use, 1 in all",
        }, shown);
    }

    [Fact]
    public void AutoCloseIsKeptForTheNextRun()
    {
        Run(f => Click(Get(f, "checkBoxAutoClose")), "/s", "/p", "/files:", a);
        Assert.Contains("AutoClose=1", File.ReadAllText(Path.Combine(dir, "win.ini")));
        int noted = shown.Count;
        Run(Nothing, "/s", "/p", "/files:", b);
        Assert.Equal(0, new FileInfo(b).Length);
        Assert.Equal(noted, shown.Count);
    }

    [Theory]
    [InlineData("/x /files: A", "Wrong command line. Use: HsmApplication /s /r|/p|/d /files: \"file\" ...")]
    [InlineData("/s /files: A", "Choose an operation after /s: /r retrieve, /p purge or /d remove links.", "Wrong command line. Use: HsmApplication /s /r|/p|/d /files: \"file\" ...")]
    [InlineData("/r /files: A", "Only the silent mode (/s) is implemented.")]
    [InlineData("/s /r a.txt", "No files given: the command line lacks /files:.")]
    public void WrongCommandLineShowsItsMessageAndEnds(string commandLine, params string[] messages)
    {
        Run(Nothing, commandLine.Replace("A", a).Split(' '));
        Assert.Equal(messages.Select(m => "HSM Application: " + m), shown);
        Assert.Equal("first file", File.ReadAllText(a));
    }
}
