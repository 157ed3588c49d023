/*
 * Tests a certificate-selection dialog loaded by reflection and driven through dynamic calls. Each
 * test writes a one-site configuration file, creates self-signed certificates whose subjects carry
 * a per-instance tag, and opens the dialog filtered by that tag. It then clicks buttons and checks
 * the grid rows, the rewritten bindings, native output and the messages noted. Answer is handed to
 * an Answerer and clicks through whatever dialogs those buttons open, recording message boxes in
 * shown, so an unexpected prompt makes a test fail. Dispose undoes everything: forms, environment
 * variable, tagged certificates in My and WebHosting, and the temp folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using CertSelector;
using Xunit;
using static Members;

/// <summary>
/// Drives the HTTPS certificate tool (006) in-process: its dialogs are shown on this thread, and a
/// timer answers the dialogs they open. IIS's sites come from a temp file named by IIS_STUB_CONFIG;
/// certificates go to Mono's LocalMachine stores under a subject unique to the test, and are removed
/// afterwards. The certificate view (libwin32.so) writes to standard output, read here from fd 1.
/// </summary>
[CollectionDefinition("CertSelector", DisableParallelization = true)]
public class CertSelectorCollection { }

[Collection("CertSelector")]
public class CertSelectorTests : IDisposable
{
    static readonly Type dialogType = Type.GetType("CertSelector.AdvanceBindingDialog, CertSelector");
    /// <summary>
    /// The assembly of the dialog's base class; Answer looks up System.Windows.Forms.Application in
    /// it by name.
    /// </summary>
    static readonly Assembly swf = dialogType.BaseType.Assembly;
    readonly string dir = Path.Combine(Path.GetTempPath(), "cs-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Twelve hex characters of a GUID go into every subject, so filters and the cleanup in Dispose
    /// touch only this instance's certificates.
    /// </summary>
    readonly string tag = "certsel-" + Guid.NewGuid().ToString("N").Substring(0, 12);
    /// <summary>
    /// Holds "caption: text" per message box plus dashboard markers; tests compare it whole.
    /// </summary>
    readonly List<string> shown = new List<string>();
    readonly List<dynamic> forms = new List<dynamic>();
    readonly Answerer answerer;
    /// <summary>
    /// Read by Answer when the file dialog or the password dialog appears, so a test sets them
    /// before clicking Import.
    /// </summary>
    string importFile, importPassword;
    /// <summary>
    /// Chooses between the dashboard's Cancel button and its create-and-bind button.
    /// </summary>
    bool cancelQuickPath;

    public CertSelectorTests()
    {
        Directory.CreateDirectory(dir);
        // The starting site has only an HTTP binding on port 80, so it is not yet configured for
        // HTTPS.
        Sites("<binding protocol=\"http\" bindingInformation=\"*:80:\" />");
        Environment.SetEnvironmentVariable("IIS_STUB_CONFIG", Path.Combine(dir, "applicationHost.config"));
        // Created last, once the configuration file and the variable naming it exist.
        answerer = new Answerer(Answer);
    }

    public void Dispose()
    {
        answerer.Dispose();
        foreach (var f in forms) f.Close();
        Environment.SetEnvironmentVariable("IIS_STUB_CONFIG", null);
        foreach (var name in new[] { "My", "WebHosting" })
        {
            var store = new X509Store(name, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadWrite);
            // Contains(tag) also matches subjects such as "x" + tag and tag + "-new", so every
            // certificate a test made is removed.
            foreach (var c in store.Certificates.Cast<X509Certificate2>().Where(c => c.Subject.Contains(tag)).ToList()) store.Remove(c);
            store.Close();
        }
        Directory.Delete(dir, true);
    }

    void Sites(string bindings) => File.WriteAllText(Path.Combine(dir, "applicationHost.config"),
        "<configuration><system.applicationHost><sites><site name=\"Default Web Site\" id=\"1\"><bindings>" + bindings + "</bindings></site></sites></system.applicationHost></configuration>");

    /// <summary>
    /// Returns the first binding with that protocol, or null when there is none.
    /// </summary>
    XElement Binding(string protocol) => XDocument.Load(Path.Combine(dir, "applicationHost.config")).Descendants("binding").FirstOrDefault(b => (string)b.Attribute("protocol") == protocol);

    X509Certificate2 NewCertificate(string name, string store = "My")
    {
        // Runs the cmdlet in-process and returns the first result's underlying certificate; store
        // is "My" or "WebHosting".
        using (var ps = PowerShell.Create())
            return (X509Certificate2)ps.AddCommand("New-SelfSignedCertificate").AddParameter("DnsName", name)
                .AddParameter("CertStoreLocation", @"Cert:\LocalMachine\" + store).Invoke()[0].BaseObject;
    }

    // Answers message boxes with OK, noting "caption: text"; answers the file, password and new-certificate dialogs;
    // takes the quick path's create-and-bind.
    void Answer()
    {
        var open = (IEnumerable)swf.GetType("System.Windows.Forms.Application").GetProperty("OpenForms").GetValue(null);
        // The open forms are copied to a list first, because clicking a button can close a form
        // and change the collection.
        foreach (dynamic f in open.Cast<object>().ToList())
        {
            string type = f.GetType().Name;
            if (type == "MessageBoxForm")
            {
                shown.Add(f.Text + ": " + Field(f, "msgbox_text"));
                f.AcceptButton.PerformClick();
            }
            else if (type == "DialogForm")
            {
                // The file dialog keeps its controls on the object in its owner field; clicking
                // open there selects importFile.
                var dialog = Field(f, "owner");
                ((dynamic)Field(dialog, "fileNameComboBox")).Text = importFile;
                ((dynamic)Field(dialog, "openSaveButton")).PerformClick();
            }
            else if (type == "ImportCertificateDialog")
            {
                ((dynamic)Field(f, "textBox_Password")).Text = importPassword;
                f.AcceptButton.PerformClick();
            }
            else if (type == "NewCertificateDialog")
            {
                ((dynamic)Field(f, "textBox_SubjectName")).Text = tag + "-new";
                f.AcceptButton.PerformClick();
            }
            else if (type == "DashboardDialog" && !shown.Contains("DashboardDialog"))
            {
                // The marker keeps later passes from clicking again while the dashboard's own work
                // runs.
                shown.Add("DashboardDialog");
                // Cancel is the button Escape presses.
                (cancelQuickPath ? f.CancelButton : Get(f, "button_CreateAndBind")).PerformClick();
            }
            else if (type == "DashboardDialog" && cancelQuickPath)
            {
                // Reached only if the dashboard outlives Cancel; the extra entry makes the
                // quick-path test's assertion fail.
                shown.Add("DashboardDialog still open");
                f.Close();
            }
        }
    }

    /// <summary>
    /// Searches direct children only and throws if the name is missing.
    /// </summary>
    static dynamic Get(dynamic form, string name) => form.Controls.Find(name, false)[0];

    object Open(string filter)
    {
        dynamic f = Activator.CreateInstance(dialogType);
        forms.Add(f);
        // Shown modelessly, so the test thread keeps control and can click the dialog's buttons
        // itself.
        f.Show();
        Get(f, "textBox_ComputerName").Text = filter;
        return f;
    }

    static List<CertificateInformation> Rows(object f) => (List<CertificateInformation>)Get(f, "dataGridView_CertificateList").DataSource;

    static void Select(object f, string subject)
    {
        dynamic grid = Get(f, "dataGridView_CertificateList");
        grid.ClearSelection();
        // FindIndex gives -1 for a missing subject, and the row indexer then throws.
        grid.Rows[Rows(f).FindIndex(r => r.IssuedToName == subject)].Selected = true;
    }

    [DllImport("libc")] static extern int dup(int fd);
    [DllImport("libc")] static extern int dup2(int fd, int fd2);
    [DllImport("libc")] static extern int close(int fd);
    [DllImport("libc")] static extern int fflush(IntPtr stream);

    // What native code writes to standard output while the action runs.
    string NativeOutput(Action action)
    {
        string file = Path.Combine(dir, "stdout");
        using (var output = File.Create(file))
        {
            // Keeps a copy of descriptor 1 so standard output can be restored afterwards.
            int saved = dup(1);
            dup2((int)output.SafeFileHandle.DangerousGetHandle(), 1);
            try { action(); }
            finally { fflush(IntPtr.Zero); dup2(saved, 1); close(saved); }
        }
        return File.ReadAllText(file);
    }

    /// <summary>
    /// The first 64 Base64 characters of the DER bytes are the first line of a PEM body, so
    /// Contains can find it.
    /// </summary>
    static string Pem(X509Certificate2 c) => Convert.ToBase64String(c.RawData).Substring(0, 64);

    [GuiFact]
    public void ListsServerCertificatesOfMyAndWebHostingMatchingTheFilter_RefreshAddsNewOnes()
    {
        NewCertificate(tag + "-a");
        NewCertificate(tag + "-b", "WebHosting");
        // Carries the tag but not tag + "-", so the filter must leave it out.
        NewCertificate("x" + tag);
        var f = Open(tag + "-");
        Assert.Equal(new[] { tag + "-a My", tag + "-b WebHosting" }, Rows(f).Select(r => r.IssuedToName + " " + r.CertificateStore).OrderBy(s => s));
        NewCertificate(tag + "-c");
        Get(f, "button_Refresh").PerformClick();
        // The third certificate appears only after Refresh, showing that the list is reloaded.
        Assert.Equal(3, Rows(f).Count);
        Assert.Empty(shown);
    }

    [GuiFact]
    public void CreateMakesASelfSignedServerCertificateAndListsIt()
    {
        var f = Open(tag);
        Get(f, "button_Create").PerformClick();
        // Answer named the new certificate tag + "-new" in the new-certificate dialog.
        Assert.Equal(new[] { "Information: The certificate '" + tag + "-new' has been successfully created." }, shown);
        var row = Assert.Single(Rows(f));
        Assert.Equal(new[] { tag + "-new", tag + "-new", "My" }, new[] { row.IssuedToName, row.IssuerName, row.CertificateStore });
        // The expiry must fall within a day of one year from now.
        Assert.InRange(row.ExpirationDate, DateTime.Now.AddYears(1).AddDays(-1), DateTime.Now.AddYears(1).AddDays(1));
    }

    [GuiFact]
    public void ImportAddsThePfxWithItsPasswordToTheMachinesPersonalStore()
    {
        var c = NewCertificate(tag + "-pfx");
        importFile = Path.Combine(dir, "server.pfx");
        importPassword = "secret";
        File.WriteAllBytes(importFile, c.Export(X509ContentType.Pfx, importPassword));
        var my = new X509Store(StoreName.My, StoreLocation.LocalMachine);
        my.Open(OpenFlags.ReadWrite);
        // The certificate is taken out of the store after export, so only the import can bring it
        // back into the grid.
        my.Remove(c);
        my.Close();
        var f = Open(tag);
        Assert.Empty(Rows(f));
        Get(f, "button_Import").PerformClick();
        Assert.Equal(new[] { "Information: The certificate (" + tag + "-pfx) has been successfully installed." }, shown);
        Assert.Equal(c.Thumbprint, Assert.Single(Rows(f)).Thumbprint);
    }

    [GuiFact]
    public void ViewShowsTheSelectedCertificate()
    {
        NewCertificate(tag + "-a");
        var b = NewCertificate(tag + "-b");
        var f = Open(tag);
        Select(f, tag + "-b");
        string output = NativeOutput(() => Get(f, "button_View").PerformClick());
        Assert.Contains("Certificate\n-----BEGIN CERTIFICATE-----\n" + Pem(b), output);
        Assert.Empty(shown);
    }

    [GuiFact]
    public void BindSetsTheSitesHttpsCertificate_ThenTheBindingIsShownAndViewable()
    {
        var c = NewCertificate(tag + "-a");
        var f = Open(tag);
        Assert.Equal("'Default Web Site' is not yet configured for HTTPS.", Get(f, "label_BindingInfo").Text);
        Select(f, tag + "-a");
        Get(f, "button_Bind").PerformClick();
        var https = Binding("https");
        // Binding writes port 443 on all addresses with the selected thumbprint and its store
        // name.
        Assert.Equal(new[] { "*:443:", c.Thumbprint, "My" }, new[] { (string)https.Attribute("bindingInformation"), (string)https.Attribute("certificateHash"), (string)https.Attribute("certificateStoreName") });
        Assert.Equal("'Default Web Site' is already configured for HTTPS.", Get(f, "label_BindingInfo").Text);
        Assert.Equal("Change Certificate", Get(f, "button_Bind").Text);
        Get(f, "button_Refresh").PerformClick();
        string output = NativeOutput(() => Get(f, "button_ViewCertificate").PerformClick());
        // Skip(1) drops the text before the first marker, so exactly one certificate must have
        // been printed.
        Assert.Single(output.Split(new[] { "-----BEGIN CERTIFICATE-----" }, StringSplitOptions.None).Skip(1));
        Assert.Contains(Pem(c), output);
        Assert.Empty(shown);
    }

    [GuiFact]
    public void InstallOpensTheQuickPathOnlyWhileTheSiteHasNoHttpsBinding()
    {
        // Main is private, so it is found by reflection and called with the install argument.
        var main = dialogType.Assembly.GetType("CertSelector.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
        // Cancel ends the program and leaves the site as it was.
        string site = File.ReadAllText(Path.Combine(dir, "applicationHost.config"));
        cancelQuickPath = true;
        main.Invoke(null, new object[] { new[] { "install" } });
        Assert.Equal(new[] { "DashboardDialog" }, shown);
        // Cancel must leave the configuration file byte for byte as it was.
        Assert.Equal(site, File.ReadAllText(Path.Combine(dir, "applicationHost.config")));
        // Clearing shown also removes the dashboard marker, so Answer clicks create-and-bind on
        // the next run.
        shown.Clear();
        cancelQuickPath = false;
        main.Invoke(null, new object[] { new[] { "install" } });
        Assert.Equal(new[] { "DashboardDialog", "Information: The certificate '" + tag + "-new' has been created and bound to the web site." }, shown);
        Assert.Equal("My", (string)Binding("https").Attribute("certificateStoreName"));
        shown.Clear();
        // An HTTPS binding already exists, so install must open no dialog at all.
        Sites("<binding protocol=\"http\" bindingInformation=\"*:80:\" /><binding protocol=\"https\" bindingInformation=\"*:443:\" />");
        main.Invoke(null, new object[] { new[] { "install" } });
        Assert.Empty(shown);
    }
}
