using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

/// <summary>
/// Runs HsmApplication (015) through its Main, on files made in a temp folder, each run in an
/// application domain of its own, as a start of the program: the statics of Main and of its Windows
/// Forms are that run's. A timer on Main's thread acts on the windows it opens.
/// The engine stand-in's store and the profile (win.ini) are kept in the temp folder through
/// HSM_STUB_STORE and WINDIR, which are the process's own, so these tests run apart from the others.
/// </summary>
[CollectionDefinition("HsmApplication", DisableParallelization = true)]
public class HsmApplicationCollection { }

[Collection("HsmApplication")]
public class HsmApplicationTests : IDisposable
{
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

    // Runs the program with the arguments; answer tells HsmRunner how to answer its windows.
    void Run(string answer, params string[] args)
    {
        var setup = new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(typeof(HsmRunner).Assembly.Location) };
        var domain = AppDomain.CreateDomain("HsmApplication", null, setup);
        try
        {
            var runner = (HsmRunner)domain.CreateInstanceAndUnwrap(typeof(HsmRunner).Assembly.FullName, typeof(HsmRunner).FullName);
            shown.AddRange(runner.Run(answer, args));
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    [GuiFact]
    public void PurgeRetrieveAndRemoveLinksActOnTheFilesAndSumUp()
    {
        var data = File.ReadAllBytes(b);
        Run("", "/s", "/p", "/files:", a, b);
        Assert.Equal(0, new FileInfo(a).Length);
        Assert.Equal(0, new FileInfo(b).Length);

        Run("", "/s", "/r", "/files:", a, b);
        Assert.Equal("first file", File.ReadAllText(a));
        Assert.Equal(data, File.ReadAllBytes(b));

        Run("", "/s", "/d", "/files:", files);
        Assert.Empty(Directory.GetFiles(Path.Combine(dir, "store", "archive")));
        Assert.Equal(data, File.ReadAllBytes(b));
        Assert.Equal(new[]
        {
            "Purging files | The operation has finished. |  | 2 done, 0 failed, 0 in use, 2 in all",
            "Retrieving files | The operation has finished. | 195.31 KB of 195.31 KB retrieved | 2 done, 0 failed, 0 in use, 2 in all",
            "Removing links | The operation has finished. |  | 2 done, 0 failed, 0 in use, 2 in all",
        }, shown);
    }

    [GuiFact]
    public void FailedFilesAskTheUserAndIgnoredErrorsGoOnUnasked()
    {
        string missing = Path.Combine(files, "missing.txt"), missing2 = Path.Combine(files, "missing2.txt");
        using (new FileStream(b, FileMode.Open, FileAccess.Read, FileShare.None))
            Run("ignore", "/s", "/p", "/files:", missing, a, b, missing2);
        Assert.Equal(0, new FileInfo(a).Length);
        Assert.Equal(200000, new FileInfo(b).Length);
        Assert.Equal(new[]
        {
            "The file or its HSM metadata was not found. | " + missing,
            "The file is in use. | " + b,
            "Purging files | The operation has finished. |  | 1 done, 2 failed, 1 in use, 4 in all",
        }, shown);
    }

    [GuiFact]
    public void CancelInTheErrorDialogStopsTheRun()
    {
        Run("cancel", "/s", "/r", "/files:", a, b);
        Assert.Equal(new[]
        {
            "The file or its HSM metadata was not found. | " + a,
            "Retrieving files | The operation was canceled. |  | 0 done, 1 failed, 0 in use, 1 in all",
        }, shown);
    }

    [GuiFact]
    public void AutoCloseIsKeptForTheNextRun()
    {
        Run("autoclose", "/s", "/p", "/files:", a);
        Assert.Contains("AutoClose=1", File.ReadAllText(Path.Combine(dir, "win.ini")));
        int noted = shown.Count;
        Run("", "/s", "/p", "/files:", b);
        Assert.Equal(0, new FileInfo(b).Length);
        Assert.Equal(noted, shown.Count);
    }

    [GuiTheory]
    [InlineData("/x /files: A", "Wrong command line. Use: HsmApplication /s /r|/p|/d /files: \"file\" ...")]
    [InlineData("/s", "Choose an operation after /s: /r retrieve, /p purge or /d remove links.", "Wrong command line. Use: HsmApplication /s /r|/p|/d /files: \"file\" ...")]
    [InlineData("/s /files: A", "Choose an operation after /s: /r retrieve, /p purge or /d remove links.", "Wrong command line. Use: HsmApplication /s /r|/p|/d /files: \"file\" ...")]
    [InlineData("/r /files: A", "Only the silent mode (/s) is implemented.")]
    [InlineData("/s /r a.txt", "No files given: the command line lacks /files:.")]
    public void WrongCommandLineShowsItsMessageAndEnds(string commandLine, params string[] messages)
    {
        Run("", commandLine.Replace("A", a).Split(' '));
        Assert.Equal(messages.Select(m => "HSM Application: " + m), shown);
        Assert.Equal("first file", File.ReadAllText(a));
    }
}

/// <summary>
/// Runs HsmApplication's Main in its own application domain. A timer on Main's thread notes message
/// boxes as "caption: text" and closes them; notes the error dialog as "error | file" and answers it
/// ("ignore": ticks its box and goes on, else "cancel" stops, any other answer goes on); notes the
/// progress form, once its run has finished, as "title | file label | progress label | summary",
/// clicks its auto-close box for "autoclose" and closes it, unless it closed itself.
/// </summary>
public class HsmRunner : MarshalByRefObject
{
    public string[] Run(string answer, string[] args)
    {
        var shown = new List<string>();
        var formType = Type.GetType("HsmApplication.ProgressForm, HsmApplication");
        var swf = formType.BaseType.Assembly;
        using (new Answerer(() =>
        {
            var open = (IEnumerable)swf.GetType("System.Windows.Forms.Application").GetProperty("OpenForms").GetValue(null);
            foreach (dynamic f in open.Cast<object>().ToList())
            {
                if (f.GetType().Name == "MessageBoxForm")
                {
                    shown.Add(f.Text + ": " + f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.Close();
                }
                else if (f.GetType().Name == "UserNotification")
                {
                    shown.Add(Get(f, "labelError").Text + " | " + Get(f, "labelFileName").Text);
                    Get(f, "checkBoxIgnore").Checked = answer == "ignore";
                    Get(f, answer == "cancel" ? "buttonCancel" : "buttonContinue").PerformClick();
                }
                else if (f.GetType() == formType && Get(f, "buttonCancel").Text == "Close")
                {
                    shown.Add(f.Text + " | " + Get(f, "labelFileName").Text + " | " + Get(f, "labelProgressInfo").Text + " | " + Get(f, "labelFileProgressInfo").Text);
                    if (answer == "autoclose")
                    {
                        dynamic box = Get(f, "checkBoxAutoClose");
                        box.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
                    }
                    Get(f, "buttonCancel").PerformClick();
                }
            }
        }, 100))
            AppDomain.CurrentDomain.ExecuteAssembly(formType.Assembly.Location, args);
        return shown.ToArray();
    }

    static dynamic Get(dynamic form, string name) => form.Controls.Find(name, false)[0];
}
