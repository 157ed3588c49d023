using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ServiceModel.Configuration;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using static Members;

/// <summary>
/// Drives the status monitor console (014) in-process through its own forms, against the monitoring
/// service (017) installed through the control manager's stand-in on a free port (MonitoringService).
/// The console's client endpoint is the one of MgtGUI.exe.config, pointed at that port; its GUI
/// settings go to a temp settings folder (XDG_CONFIG_HOME, fixed when its type starts); the folder it
/// starts programs from is set through the program's arguments (Mono's embedding API). A timer answers
/// the dialogs in turn. These are the process's own, so the tests run apart from the others.
/// </summary>
[CollectionDefinition("MgtGUI", DisableParallelization = true)]
public class MgtGUICollection { }

[Collection("MgtGUI")]
public class MgtGUITests : IDisposable
{
    [DllImport("__Internal")] static extern int mono_runtime_set_main_args(int argc, string[] argv);
    static readonly Type uiType = Type.GetType("MgtUI.MgtUI, MgtGUI");
    static readonly string[] hostArgs = Environment.GetCommandLineArgs();
    static readonly string config = Path.Combine(Path.GetTempPath(), "mgtgui-config-" + Guid.NewGuid().ToString("N"));
    static ChannelEndpointElement endpoint;
    readonly MonitoringService service;
    readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
    readonly HashSet<Form> answered = new HashSet<Form>();
    readonly List<string> shown = new List<string>();
    readonly Answerer answerer;
    Form ui;

    static MgtGUITests()
    {
        var old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
        RuntimeHelpers.RunClassConstructor(uiType.TypeHandle);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
        // The program's client endpoint and binding, added to this process's configuration.
        var program = ServiceModelSectionGroup.GetSectionGroup(ConfigurationManager.OpenExeConfiguration(uiType.Assembly.Location));
        var bindings = (BindingsSection)ConfigurationManager.GetSection("system.serviceModel/bindings");
        foreach (NetTcpBindingElement binding in program.Bindings.NetTcpBinding.Bindings) bindings.NetTcpBinding.Bindings.Add(binding);
        endpoint = program.Client.Endpoints.Cast<ChannelEndpointElement>().Single(e => e.Name == "NetNamedPipeBinding_IMgtCore");
        ((ClientSection)ConfigurationManager.GetSection("system.serviceModel/client")).Endpoints.Add(endpoint);
    }

    // The service knows the server STORE1 with the vault V1 (Data) over a folder holding one file.
    public MgtGUITests()
    {
        service = new MonitoringService("store1\n", "");
        Directory.CreateDirectory(Data);
        File.WriteAllText(Path.Combine(Data, "a.txt"), "12345");
        Vaults("V1\tData\t1\t" + Data);
        // The host's endpoint address, as its configuration names it.
        endpoint.Address = new Uri((string)XElement.Load(Path.Combine(service.Root, "app", "MgtSvcHost.exe.config")).Descendants("endpoint").Single().Attribute("address"));
        // The test's own client has opened its session; the host (Mono's) takes the next session
        // only once this one has sent its first message.
        service.Core.GetConfigFilesPath();
        answerer = new Answerer(Answer);
    }

    public void Dispose()
    {
        try
        {
            if (ui != null && !ui.IsDisposed)
            {
                // Closing with no server left asks whether to remove the service: it stays.
                answers.Clear();
                answers.Enqueue(Press("No"));
                ui.Close();
            }
            answerer.Dispose();
            mono_runtime_set_main_args(hostArgs.Length, hostArgs);
        }
        finally
        {
            service.Dispose();
            if (Directory.Exists(config)) Directory.Delete(config, true);
        }
    }

    string Data => Path.Combine(service.Root, "data");

    // Replaces the stand-in's vault list at once, for no query to read it half written.
    void Vaults(string lines)
    {
        File.WriteAllText(Path.Combine(service.Tsm, "vaults.new"), lines + "\n");
        File.Replace(Path.Combine(service.Tsm, "vaults.new"), Path.Combine(service.Tsm, "vaults"), null);
    }

    // Answers the open dialogs (and the main window Main opens) with the next answers, noting a
    // message box's "caption: text"; a dialog without an answer is noted and closed.
    void Answer()
    {
        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => (f.Modal || f.GetType() == uiType) && f.Visible && f != ui).ToList())
        {
            if (!answered.Add(f)) continue;
            if (f.GetType().Name == "MessageBoxForm") shown.Add(f.Text + ": " + Field(f, "msgbox_text"));
            Action<Form> answer = answers.Count > 0 ? answers.Dequeue() : d => { shown.Add("unanswered " + d.GetType().Name); d.Close(); };
            // Posted on its own: an answer that opens a dialog must not hold up the answers to come.
            f.BeginInvoke((Action)(() => answer(f)));
        }
    }

    static Action<Form> Press(string button) =>
        f => ((Button[])Field(f, "buttons")).Single(b => b != null && b.Text == button).PerformClick();

    static Control Find(Control parent, string name) => parent.Controls.Find(name, true)[0];

    static void Raise(object o, string method, EventArgs args) =>
        o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { args });

    T Item<T>(string name) => (T)Field(ui, name);

    DataGridView Grid(string name) => Item<DataGridView>(name);

    List<string> Rows(string grid, params int[] columns) =>
        Grid(grid).Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", columns.Select(c => Convert.ToString(r.Cells[c].Value)))).ToList();

    // Clicks a cell: the row whose cells of the column hold the value.
    void Click(string grid, int column, int keyColumn, string key) =>
        Raise(Grid(grid), "OnCellClick", new DataGridViewCellEventArgs(column, Rows(grid, keyColumn).IndexOf(key)));

    // Pumps the window's messages (its refresh timers) until done.
    static void Until(Func<bool> done, int seconds = 40)
    {
        var end = DateTime.Now.AddSeconds(seconds);
        while (!done())
        {
            Assert.True(DateTime.Now < end, "timed out");
            Application.DoEvents();
            Thread.Sleep(100);
        }
    }

    void Open()
    {
        ui = (Form)Activator.CreateInstance(uiType);
        ui.Show();
    }

    // Opens the window once the service shows the servers added, STORE1 with its vault.
    void OpenWith(params string[] servers)
    {
        foreach (string server in servers) service.Core.AddServer(MonitoringService.NewServer(server));
        service.Server("STORE1", node => node.Status == MgtSvc.CyteriaServerStatus.NoError);
        Open();
    }

    static void RunMain()
    {
        Type program = uiType.Assembly.GetType("MgtGUI.Program");
        program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        // Main's handlers end the process on any error: they go with the program.
        Application.ThreadException -= (ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(ThreadExceptionEventHandler), program, "Application_ThreadException");
        AppDomain.CurrentDomain.UnhandledException -= (UnhandledExceptionEventHandler)Delegate.CreateDelegate(typeof(UnhandledExceptionEventHandler), program, "CurrentDomain_UnhandledException");
    }

    [GuiFact]
    public void StartInstallsTheMissingServiceAndStartsAStoppedOne()
    {
        // The program's folder holds the service's host; the host runs with this process's environment.
        service.Uninstall();
        mono_runtime_set_main_args(1, new[] { Path.Combine(service.Root, "app", "MgtGUI.exe") });
        var variables = new Dictionary<string, string> { ["SCM_STUB_STATE"] = Path.Combine(service.Root, "scm"), ["TSM_STUB_STATE"] = service.Tsm, ["HOME"] = service.Home };
        var old = variables.Keys.ToDictionary(k => k, Environment.GetEnvironmentVariable);
        foreach (var v in variables) Environment.SetEnvironmentVariable(v.Key, v.Value);
        var monitor = new ServiceController("LorralinStatusMonitor");
        try
        {
            var windows = new List<string>();
            Action<Form> closeWindow = f => { windows.Add(f.GetType().Name + ": " + f.Text); f.Close(); };
            answers.Enqueue(Press("Yes"));
            answers.Enqueue(f =>
            {
                Find(f, "userNameTextBox").Text = "monitor";
                Find(f, "passwordTextBox").Text = "se\"cret";
                ((Button)Find(f, "installButton")).PerformClick();
            });
            answers.Enqueue(closeWindow);
            answers.Enqueue(Press("No"));
            RunMain();
            Assert.Equal(ServiceControllerStatus.Running, monitor.Status);
            // Installed for the account given (the stand-in records it).
            Assert.Equal("monitor", File.ReadAllLines(Path.Combine(service.Root, "scm", "LorralinStatusMonitor.service"))[1]);

            // Stopped, it is started on request; closing the window with no server removes it.
            monitor.Stop();
            monitor.WaitForStatus(ServiceControllerStatus.Stopped);
            answers.Enqueue(Press("Yes"));
            answers.Enqueue(closeWindow);
            answers.Enqueue(Press("Yes"));
            RunMain();
            Assert.DoesNotContain(ServiceController.GetServices(), s => s.ServiceName == "LorralinStatusMonitor");
            string empty = "Contoso Status Monitor: The list of servers to be monitored is empty. Do you want to remove the background service?";
            Assert.Equal(new[] {
                "Contoso Status Monitor: 'Contoso Status Monitor' service is not installed on this machine.\nDo you want to install the service?", empty,
                "Contoso Status Monitor: Contoso Status Monitor service is not running.\nDo you want to start the service?", empty }, shown);
            Assert.Equal(new[] { "MgtUI: Contoso Status Monitor", "MgtUI: Contoso Status Monitor" }, windows);
        }
        finally
        {
            if (ServiceController.GetServices().Any(s => s.ServiceName == "LorralinStatusMonitor"))
                Process.Start(new ProcessStartInfo("mono", Path.Combine(service.Root, "app", "MgtSvcHost.exe") + " -uninstall") { UseShellExecute = false }).WaitForExit();
            foreach (var v in old) Environment.SetEnvironmentVariable(v.Key, v.Value);
        }
    }

    [GuiFact]
    public void TheGridsShowTheServersAndVaultsTheServiceReports()
    {
        Open();
        Assert.Empty(Rows("dataGridViewServers", 1));
        // Added by another client, the server appears on a refresh, first pending, then with its vault.
        service.Core.AddServer(MonitoringService.NewServer("STORE1"));
        service.Core.AddServer(MonitoringService.NewServer("NOSUCH"));
        Until(() => Rows("dataGridViewServers", 1, 2, 3).Contains("STORE1|stand-in 1.0|OK"));
        Until(() => Rows("dataGridViewServers", 1, 3).Contains("NOSUCH|Server not running"));
        Assert.Equal(new[] { "NOSUCH", "STORE1" }, Rows("dataGridViewServers", 1));
        Click("dataGridViewServers", 1, 1, "STORE1");
        Assert.Equal(new[] { "True|Data|Standard File System|Active|V1" }, Rows("dataGridViewVaults", 1, 2, 3, 4, 6));
    }

    [GuiFact]
    public void AddsServersByNameFromTheBrowserAndFromAList()
    {
        Open();
        // The box has the designer's width; entering it clears the watermark, and a name typed is
        // added with Enter.
        var box = Item<ToolStripTextBox>("toolStripTextBox1");
        Assert.Equal((300, "Enter server name"), (box.Width, box.Text));
        box.TextBox.Focus();
        box.TextBox.AppendText("store1");
        Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
        Assert.Equal(new[] { "STORE1" }, service.Core.GetDisplayConfiguration().Select(n => n.ServerName));
        // With the box empty, the browser picks this machine.
        Assert.Equal("", box.Text);
        Item<ToolStripButton>("toolStripButton1").PerformClick();
        string list = Path.Combine(service.Root, "servers.txt");
        File.WriteAllText(list, "other1\nSTORE1\nother2\n");
        answers.Enqueue(f => ChooseFile(f, list));
        Item<ToolStripMenuItem>("importServerListToolStripMenuItem").PerformClick();
        string host = Dns.GetHostName().ToUpper();
        Assert.Equal(new[] { host, "OTHER1", "OTHER2", "STORE1" }.OrderBy(n => n), service.Core.GetDisplayConfiguration().Select(n => n.ServerName));
        Assert.Equal(new[] { host, "OTHER1", "OTHER2", "STORE1" }.OrderBy(n => n), Rows("dataGridViewServers", 1));
        Assert.Empty(shown);
    }

    // Answers a file dialog with the file.
    static void ChooseFile(Form dialog, string file)
    {
        object fileDialog = Field(dialog, "owner");
        ((ComboBox)Field(fileDialog, "fileNameComboBox")).Text = file;
        ((Button)Field(fileDialog, "openSaveButton")).PerformClick();
    }

    [GuiFact]
    public void RemovesAServerAndAMissingVaultAndSwitchesMonitoring()
    {
        Vaults("V1\tData\t1\t" + Data + "\nV2\tMore\t1\t" + Data);
        OpenWith("STORE1", "OTHER");
        Click("dataGridViewServers", 7, 1, "OTHER");
        Assert.Equal(new[] { "STORE1" }, service.Core.GetDisplayConfiguration().Select(n => n.ServerName));
        Assert.Equal(new[] { "STORE1" }, Rows("dataGridViewServers", 1));

        // A vault the server no longer reports can be removed.
        Vaults("V1\tData\t1\t" + Data);
        Until(() => Rows("dataGridViewVaults", 4, 6).Contains("Vault not found|V2"));
        Assert.True(Grid("dataGridViewVaults").Columns[7].Visible);
        Click("dataGridViewVaults", 7, 6, "V2");
        Assert.Equal(new[] { "V1" }, service.Server("STORE1", n => true).Vaults.Select(v => v.Vault.ID));
        Assert.Equal(new[] { "V1" }, Rows("dataGridViewVaults", 6));

        // The monitoring check box (ticked while monitored) switches one vault. A right-click on
        // the column switches the vault too, as a click, and opens the menu that switches all.
        Click("dataGridViewVaults", 1, 6, "V1");
        Assert.Equal(MgtSvc.CyteriaVaultMonitoringStatus.NotMonitored, service.Server("STORE1", n => true).Vaults[0].MonitoringStatus);
        Assert.Equal(new[] { "False" }, Rows("dataGridViewVaults", 1));
        DataGridView vaults = Grid("dataGridViewVaults");
        System.Drawing.Rectangle cell = vaults.GetCellDisplayRectangle(1, 0, false);
        var at = (IntPtr)((cell.Y + cell.Height / 2) << 16 | (cell.X + cell.Width / 2));
        // Mouse move, right button down and up (MK_RBUTTON), as the window system sends them.
        foreach (int message in new[] { 0x200, 0x204, 0x205 })
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(vaults, new object[] { Message.Create(vaults.Handle, message, (IntPtr)2, at) });
        Assert.True(vaults.ContextMenuStrip.Visible);
        vaults.ContextMenuStrip.Items[1].PerformClick();
        Assert.Equal(MgtSvc.CyteriaVaultMonitoringStatus.NotMonitored, service.Server("STORE1", n => true).Vaults[0].MonitoringStatus);
        Assert.Equal(new[] { "False" }, Rows("dataGridViewVaults", 1));
    }

    [GuiFact]
    public void WritesOneReportForAllServersAndOneForEachServer()
    {
        OpenWith("STORE1", "NOSUCH");
        service.Server("NOSUCH", n => n.Status == MgtSvc.CyteriaServerStatus.Error);
        string reports = Path.Combine(service.Root, "reports");
        Directory.CreateDirectory(reports);
        answers.Enqueue(f => ChooseFile(f, Path.Combine(reports, "all.csv")));
        answers.Enqueue(Press("OK"));
        Item<ToolStripMenuItem>("generateOneReportFileForAllServersToolStripMenuItem1").PerformClick();
        string header = "\"Storage Vault\";\"ID\";\"Managed Files\";\"Managed Data\";\"Managed Data (Byte)\";\"Files in Capacity Tier\";\"Data in Capacity Tier\";\"Data in Capacity Tier (Byte)\";\"Files in Archive Tier\";\"Data in Archive Tier\";\"Data in Archive Tier (Byte)\";\"Archive Volumes\"";
        string row = "\"Data\";\"V1\";1;\"5 Byte\";5;1;\"5 Byte\";5;0;\"0 Byte\";0;0";
        Assert.Equal(new[] { "\"Server\";" + header, "\"STORE1\";" + row }, File.ReadAllLines(Path.Combine(reports, "all.csv")));

        // The folder dialog starts in the last report's folder.
        answers.Enqueue(f => ((Button)Field(Field(f, "owner"), "okButton")).PerformClick());
        answers.Enqueue(Press("OK"));
        Item<ToolStripMenuItem>("generateSeparateReportFileForEachServerToolStripMenuItem").PerformClick();
        Assert.Equal(new[] { header, row }, File.ReadAllLines(Path.Combine(reports, "STORE1.csv")));
        Assert.Equal(new[] { "all.csv", "STORE1.csv" }, Directory.GetFiles(reports).Select(Path.GetFileName).OrderBy(n => n));
        string warning = "Contoso Status Monitor: Some servers are not responding. No report has been generated for these servers:" + Environment.NewLine + Environment.NewLine + "NOSUCH" + Environment.NewLine;
        Assert.Equal(new[] { warning, warning }, shown);
    }

    [GuiFact]
    public void SettingsAndAboutAndClosingSaveTheirValues()
    {
        Open();
        answers.Enqueue(f =>
        {
            Find(f, "smtpServerTextBox").Text = "127.0.0.1";
            Find(f, "senderEMailTextBox").Text = "monitor@example.com";
            Find(f, "recipientEMailTextBox").Text = "ops@example.com;lead@example.com";
            ((CheckBox)Find(f, "eMailNotificationCheckBox")).Checked = true;
            ((Button)Find(f, "applyEMailSettings")).PerformClick();
        });
        Item<ToolStripMenuItem>("eMailSettingsToolStripMenuItem").PerformClick();
        answers.Enqueue(f =>
        {
            Find(f, "testPathTextBox").Text = @"tests\stub";
            ((CheckBox)Find(f, "accessMonitoringChecked")).Checked = true;
            ((Button)Find(f, "applyTestPathSettings")).PerformClick();
        });
        Item<ToolStripMenuItem>("accessTestSettingsToolStripMenuItem").PerformClick();
        MgtSvc.AppSettings settings = service.Core.GetAppSettings();
        Assert.Equal(new[] { "127.0.0.1", "monitor@example.com", "ops@example.com;lead@example.com", "True", "True", @"\tests\stub" },
            new[] { settings.SmtpServer, settings.SenderEMail, settings.RecipientEMail, settings.EMailNotificationEnabled, settings.AccessMonitoringEnabled, settings.AccessTestPath });

        // The configuration files move to the folder typed, and the form showed the current one.
        string moved = Path.Combine(service.Home, "moved"), current = null;
        answers.Enqueue(f =>
        {
            current = Find(f, "configFilesPathTextBox").Text;
            Find(f, "configFilesPathTextBox").Text = moved;
            ((CheckBox)Find(f, "pathConfigCheckBox")).Checked = true;
            ((Button)Find(f, "applyButton")).PerformClick();
        });
        Item<ToolStripMenuItem>("configurationFilesPathSettingsToolStripMenuItem").PerformClick();
        Assert.Equal(Path.GetDirectoryName(service.Core.GetServersConfigFilePath()), moved);
        Assert.Equal(Path.Combine(service.Home, ".config", @"PoINT\PoINT Storage Manager"), current);

        string about = null;
        answers.Enqueue(f => { about = Find(f, "aboutTextLabel").Text; ((Button)Find(f, "okButton")).PerformClick(); });
        Item<ToolStripMenuItem>("aboutToolStripMenuItem").PerformClick();
        Assert.StartsWith("Contoso Status Monitor \nBuild ", about);

        // Each view keeps its splitter distance, here one wider than the horizontal view is high.
        var split = Item<SplitContainer>("splitContainer1");
        Item<ToolStripButton>("switchViewToolStripButton").PerformClick();
        split.SplitterDistance = 700;
        Item<ToolStripButton>("switchViewToolStripButton").PerformClick();
        Item<ToolStripButton>("switchViewToolStripButton").PerformClick();
        Assert.Equal((Orientation.Vertical, 700), (split.Orientation, split.SplitterDistance));
        Item<ToolStripButton>("switchViewToolStripButton").PerformClick();

        // Closing writes the service's settings and the window's.
        File.Delete(service.Core.GetSettingsConfigFilePath());
        answers.Enqueue(Press("No"));
        ui.Close();
        Assert.Equal("ops@example.com;lead@example.com", (string)XElement.Load(Path.Combine(moved, "mgtui.settings.xml")).Element("recipientEMail"));
        XElement window = XElement.Load(Path.Combine(config, "PoINT", "PoINT Storage Manager", "mgtui.gui.settings.xml"));
        Assert.Equal(new[] { "Horizontal", "False" }, new[] { (string)window.Element("orientation"), (string)window.Element("collapseState") });
        Assert.Equal(new[] { "Contoso Status Monitor: The list of servers to be monitored is empty. Do you want to remove the background service?" }, shown);
    }

    [GuiFact]
    public void TheLogColumnOpensTheLogCollectorOnTheServersLogShare()
    {
        // The program's folder is the build's, beside LogCollector.exe.
        mono_runtime_set_main_args(1, new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MgtGUI.exe") });
        OpenWith("STORE1");
        Click("dataGridViewServers", 6, 1, "STORE1");
        // The program started as the process whose arguments name STORE1; it is ended here.
        string[] started = null;
        int pid = 0;
        Until(() => Directory.GetDirectories("/proc").Any(p =>
        {
            try { started = File.ReadAllText(Path.Combine(p, "cmdline")).Split('\0'); }
            catch (Exception) { return false; }
            return started.Any(a => a.Contains("STORE1")) && int.TryParse(Path.GetFileName(p), out pid);
        }));
        Process.GetProcessById(pid).Kill();
        Assert.Contains(@"\\STORE1\PoINT_logs", started);
    }
}
