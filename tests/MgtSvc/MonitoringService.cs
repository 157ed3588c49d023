using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using System.Transactions;
using MgtSvc;

/// <summary>
/// The monitoring service (017) installed and started as MgtGUI does it: a copy of the built host
/// folder (its endpoint and mail port moved to free ports) run with -install through the service
/// control stand-in, then called over net.tcp. Its own folders: the storage server stand-in's state
/// (Tsm), the home folder that holds the settings and Mono's registry, the control manager's state.
/// As root the host runs as nobody, so that a folder without permissions is denied to its access
/// test; the folders it writes are open to it.
/// </summary>
public class MonitoringService : IDisposable
{
    public readonly string Root = Path.Combine(Path.GetTempPath(), "mgtsvc-" + Guid.NewGuid().ToString("N"));
    public readonly string Tsm, Home;
    public readonly int SmtpPort = FreePort();
    public IMgtCore Core;
    readonly string app;
    readonly int port = FreePort();
    ChannelFactory<IMgtCore> factory;
    Process smtpSink;

    public MonitoringService(string servers, string vaults)
    {
        Tsm = Path.Combine(Root, "tsm");
        Home = Path.Combine(Root, "home");
        app = Path.Combine(Root, "app");
        Directory.CreateDirectory(Tsm);
        Directory.CreateDirectory(Home);
        Directory.CreateDirectory(Path.Combine(Root, "scm"));
        File.WriteAllText(Path.Combine(Tsm, "servers"), servers);
        File.WriteAllText(Path.Combine(Tsm, "vaults"), vaults);
        string tests = AppDomain.CurrentDomain.BaseDirectory, root = tests;
        while (!File.Exists(Path.Combine(root, "All.slnx"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
        string built = Path.Combine(root, "017_MgtSvc/MgtSvcHost", tests.Substring(Path.Combine(root, "tests/").Length));
        Directory.CreateDirectory(app);
        foreach (string file in Directory.GetFiles(built))
            File.Copy(file, Path.Combine(app, Path.GetFileName(file)));
        string config = Path.Combine(app, "MgtSvcHost.exe.config");
        File.WriteAllText(config, File.ReadAllText(config).Replace("127.0.0.1:8808", "127.0.0.1:" + port).Replace("port=\"2525\"", "port=\"" + SmtpPort + "\""));
        Shell("chmod 777 " + Home + " " + Path.Combine(Root, "scm"));
        try { Install(); }
        catch
        {
            Dispose();
            throw;
        }
    }

    // Installs and starts the service, and connects to it.
    public void Install()
    {
        Assert(Host("-install") == 0, "-install failed");
        factory = new ChannelFactory<IMgtCore>(new NetTcpBinding(SecurityMode.None), new EndpointAddress("net.tcp://127.0.0.1:" + port + "/MgtSvc"));
        Core = factory.CreateChannel();
        // Mono's net.tcp channel factory opens a transaction scope on this thread and never ends it:
        // its transaction would stay the ambient one of this pool thread, in which the SQLite
        // connections of a later test run here would enlist and keep the database locked.
        Transaction.Current = null;
    }

    // Stops and removes the service.
    public void Uninstall()
    {
        factory.Abort();
        factory = null;
        // Aborting or closing the factory leaves such a transaction too (see Install).
        Transaction.Current = null;
        Assert(Host("-uninstall") == 0, "-uninstall failed");
    }

    // Runs MgtSvcHost.exe with the arguments; its exit code.
    public int Host(string arguments)
    {
        bool root = Environment.UserName == "root";
        var start = new ProcessStartInfo(root ? "setpriv" : "mono", (root ? "--reuid=65534 --regid=65534 --clear-groups mono " : "")
            + Path.Combine(app, "MgtSvcHost.exe") + " " + arguments) { UseShellExecute = false };
        start.EnvironmentVariables["HOME"] = Home;
        start.EnvironmentVariables["TSM_STUB_STATE"] = Tsm;
        start.EnvironmentVariables["SCM_STUB_STATE"] = Path.Combine(Root, "scm");
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        using (Process host = Process.Start(start))
        {
            host.WaitForExit();
            return host.ExitCode;
        }
    }

    // Starts the SMTP stand-in on SmtpPort; it writes the messages it receives to the returned folder.
    public string StartSmtpSink()
    {
        string mail = Path.Combine(Root, "mail");
        smtpSink = Process.Start(new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SmtpSink.exe") + " " + SmtpPort + " " + mail)
            { UseShellExecute = false, RedirectStandardOutput = true });
        smtpSink.StandardOutput.ReadLine();
        return mail;
    }

    // The display configuration's node for a server, once it satisfies the condition.
    public CyteriaLogicalServerNode Server(string name, Func<CyteriaLogicalServerNode, bool> done) =>
        Until(() => Core.GetDisplayConfiguration().FirstOrDefault(node => node.ServerName == name), node => node != null && done(node));

    public static CyteriaLogicalServerNode NewServer(string name) =>
        // MgtGUI's node arrives without a vault list.
        new CyteriaLogicalServerNode { ServerName = name, Status = CyteriaServerStatus.Pending, Vaults = null };

    // Polls until the value satisfies the condition (at most 30 s), and returns the last value.
    public static T Until<T>(Func<T> get, Func<T, bool> done)
    {
        T value = get();
        for (int i = 0; i < 100 && !done(value); i++)
        {
            Thread.Sleep(300);
            value = get();
        }
        return value;
    }

    public static void Shell(string command) => Process.Start(new ProcessStartInfo("sh", "-c \"" + command + "\"") { UseShellExecute = false }).WaitForExit();

    static void Assert(bool condition, string message)
    {
        if (!condition) throw new InvalidOperationException(message);
    }

    static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int free = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return free;
    }

    // Removes the service and everything this started, also when its start or stop failed.
    public void Dispose()
    {
        try
        {
            if (factory != null) Uninstall();
        }
        finally
        {
            // mono-service's lock file names the service's process: one that did not stop is ended.
            string lockFile = Path.Combine(Root, "scm", "LorralinStatusMonitor.lock");
            if (File.Exists(lockFile) && int.TryParse(File.ReadAllText(lockFile).Trim(), out int pid)
                && File.Exists("/proc/" + pid + "/cmdline") && File.ReadAllText("/proc/" + pid + "/cmdline").Contains(Root))
                Process.GetProcessById(pid).Kill();
            if (smtpSink != null)
            {
                smtpSink.Kill();
                smtpSink.WaitForExit();
            }
            Directory.Delete(Root, true);
        }
    }
}
