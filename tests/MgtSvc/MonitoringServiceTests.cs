using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;
using MgtSvc;
using MgtSvc.Adapter;
using Xunit;

/// <summary>
/// The monitoring service's jobs (017), each against its own installed host, called over net.tcp as
/// MgtGUI calls it. The storage server stand-in knows the server STORE1 (its licence call always
/// refuses); any other name is not found.
/// </summary>
public class MonitoringServiceTests
{
    /// <summary>
    /// Makes a subfolder of the service's Root, so Dispose deletes it with everything else; an
    /// existing folder is simply reused.
    /// </summary>
    static string Folder(MonitoringService service, string name)
    {
        string folder = Path.Combine(service.Root, name);
        Directory.CreateDirectory(folder);
        return folder;
    }

    [Fact]
    public void AddedServersShowTheKnownServersVaultsAndTheUnknownServersError()
    {
        using (var service = new MonitoringService("store1\n", ""))
        {
            string data = Folder(service, "data");
            File.WriteAllText(Path.Combine(data, "a.txt"), "12345");
            // The constructor wrote an empty vaults file, so this is the list the first cycle
            // reads. V1's folder holds only a.txt, which the ManagedFiles value of 1 below
            // expects; T1's folder data/gone is never created.
            File.WriteAllText(Path.Combine(service.Tsm, "vaults"), "V1\tData\t1\t" + data + "\nT1\tTape\t3\t" + data + "/gone\n");
            service.Core.AddServer(MonitoringService.NewServer("STORE1"));
            service.Core.AddServer(MonitoringService.NewServer("NOSUCH"));

            CyteriaLogicalServerNode known = service.Server("STORE1", node => node.Vaults != null && node.Vaults.Count == 2);
            CyteriaLogicalServerNode unknown = service.Server("NOSUCH", node => node.Status == CyteriaServerStatus.Error);
            // NOSUCH was added after STORE1 but comes first: the configuration is listed by server
            // name.
            Assert.Equal(new[] { "NOSUCH", "STORE1" }, service.Core.GetDisplayConfiguration().Select(node => node.ServerName));
            Assert.Equal(CyteriaServerLogicalError.SRV_NOT_FOUND, unknown.Error);
            // An unknown server gets an empty vault list, not null.
            Assert.Empty(unknown.Vaults);
            // The licence refusal leaves the volumes unread and the vaults listed.
            Assert.Equal("stand-in 1.0", known.CYTERIAVersion);
            Assert.Equal(0UL, known.LicensedDataVolume);
            // Vaults are listed by ID, so index 0 below is the tape vault T1 and index 1 is V1.
            Assert.Equal(new[] { "T1", "V1" }, known.Vaults.Select(vault => vault.Vault.ID));
            CyteriaLogicalVault tape = known.Vaults[0], standard = known.Vaults[1];
            Assert.Equal(new object[] { "PoINT_TAFS", CyteriaVaultLogicalStatus.Error, CyteriaVaultMonitoringStatus.Monitored },
                new object[] { tape.Vault.Type, tape.Status, tape.MonitoringStatus });
            Assert.Equal(new object[] { "StandardFileSystem", CyteriaVaultLogicalStatus.Active, CyteriaVaultLogicalError.NO_ERROR, 1UL },
                new object[] { standard.Vault.Type, standard.Status, standard.Error, standard.Vault.VaultInfo.ManagedFiles });
            // A monitored vault that is offline puts its server in error.
            Assert.Equal(CyteriaServerStatus.Error, known.Status);
            Assert.Equal(CyteriaServerLogicalError.VAULT_NOT_ACTIVE_LOGICAL_ERROR, known.Error);
        }
    }

    [Fact]
    public void RemovesAServerAndAMissingVaultAndSwitchesMonitoring()
    {
        using (var service = new MonitoringService("store1\n", ""))
        {
            string data = Folder(service, "data");
            // Both vaults point at the same folder, so only V2's absence from the list can change
            // its state later.
            File.WriteAllText(Path.Combine(service.Tsm, "vaults"), "V1\tData\t1\t" + data + "\nV2\tMore\t1\t" + data + "\n");
            service.Core.AddServer(MonitoringService.NewServer("STORE1"));
            service.Core.AddServer(MonitoringService.NewServer("OTHER"));
            service.Server("STORE1", node => node.Vaults != null && node.Vaults.Count == 2);
            // With a condition that is always true, Server returns the node as soon as it exists;
            // that node is what RemoveServer takes.
            service.Core.RemoveServer(service.Server("OTHER", node => true));
            Assert.Equal(new[] { "STORE1" }, service.Core.GetDisplayConfiguration().Select(node => node.ServerName));

            // A vault the server no longer reports stays, as not present, until it is removed. (The
            // list is replaced at once, for no query to read it half written.)
            File.WriteAllText(Path.Combine(service.Tsm, "vaults.new"), "V1\tData\t1\t" + data + "\n");
            File.Replace(Path.Combine(service.Tsm, "vaults.new"), Path.Combine(service.Tsm, "vaults"), null);
            // Polls until a cycle has read the shortened list and marked V2.
            CyteriaLogicalServerNode store = service.Server("STORE1", node => node.Vaults.Any(vault => vault.Status == CyteriaVaultLogicalStatus.NotPresent));
            CyteriaLogicalVault missing = store.Vaults.Single(vault => vault.Status == CyteriaVaultLogicalStatus.NotPresent);
            Assert.Equal(new object[] { "V2", CyteriaVaultLogicalError.VAULT_NOT_FOUND }, new object[] { missing.Vault.ID, missing.Error });
            service.Core.RemoveVault(store, missing);
            // Waiting for NoError as well shows that removing the missing vault also clears the
            // server's error.
            store = service.Server("STORE1", node => node.Vaults.Count == 1 && node.Status == CyteriaServerStatus.NoError);
            Assert.Equal("V1", store.Vaults.Single().Vault.ID);

            service.Core.SwitchVaultMonitoringStatus(store, store.Vaults[0], CyteriaVaultMonitoringStatus.NotMonitored);
            // Reads the node again rather than the local store, whose monitoring status is
            // unchanged.
            Assert.Equal(CyteriaVaultMonitoringStatus.NotMonitored, service.Server("STORE1", node => true).Vaults[0].MonitoringStatus);
            // The servers file is read straight from disk, which works because the host runs on
            // this machine under Home.
            XElement saved = XElement.Load(service.Core.GetServersConfigFilePath());
            Assert.Equal(new[] { "STORE1" }, saved.Elements("Server").Select(server => (string)server.Element("SrvName")));
            // Each saved vault is shown as "ID:status", so one entry means V1 is the only vault
            // left after RemoveVault.
            Assert.Equal(new[] { "V1:NotMonitored" }, saved.Descendants("Vault").Select(vault => vault.Element("vID").Value + ":" + vault.Element("vMonitoringStatus").Value));
            service.Core.SwitchVaultMonitoringStatus(store, store.Vaults[0], CyteriaVaultMonitoringStatus.Monitored);
            Assert.Equal(CyteriaVaultMonitoringStatus.Monitored, service.Server("STORE1", node => true).Vaults[0].MonitoringStatus);
        }
    }

    [Fact]
    public void SavesAndReloadsSettingsAndConfigurationAndMovesTheirFolder()
    {
        using (var service = new MonitoringService("store1\n", ""))
        {
            service.Core.AddServer(MonitoringService.NewServer("STORE1"));
            AppSettings settings = service.Core.GetAppSettings();
            // A fresh Home has no settings file, and the SMTP server then reads as an empty
            // string.
            Assert.Equal("", settings.SmtpServer);
            settings.SmtpServer = "mail.example.com";
            settings.AccessMonitoringEnabled = "True";
            service.Core.SaveAppSettings(service.Core.GetSettingsConfigFilePath(), settings, true);
            // The saved file keeps the SMTP server in an element named smtpClient.
            Assert.Equal("mail.example.com", (string)XElement.Load(service.Core.GetSettingsConfigFilePath()).Element("smtpClient"));

            // Loading a file changes the settings it holds.
            string other = Path.Combine(service.Home, "other.xml");
            File.WriteAllText(other, "<Settings><recipientEMail>ops@example.com</recipientEMail></Settings>");
            service.Core.LoadAppSettings(other);
            settings = service.Core.GetAppSettings();
            // The loaded file held only recipientEMail; the SMTP server and access flag keep their
            // earlier values.
            Assert.Equal(new[] { "mail.example.com", "ops@example.com", "True" }, new[] { settings.SmtpServer, settings.RecipientEMail, settings.AccessMonitoringEnabled });

            // Moved with overwrite, the settings and servers are written to the new folder, which a
            // restarted service reads them from.
            string moved = Path.Combine(service.Home, "moved");
            service.Core.SetConfigFilesPath(moved, true);
            Assert.Equal(moved, service.Core.GetConfigFilesPath());
            Assert.Equal(Path.Combine(moved, "mgtui.config.xml"), service.Core.GetServersConfigFilePath());
            Assert.Equal("STORE1", (string)XElement.Load(Path.Combine(moved, "mgtui.config.xml")).Element("Server").Element("SrvName"));
            // Mono writes the registry, where the folder is kept, a few seconds after a change.
            MonitoringService.Until(() => Directory.GetFiles(service.Home, "values.xml", SearchOption.AllDirectories), files => files.Length > 0);
            // Reinstalling reuses the same app, Home and control manager folders, so the registry
            // and the moved files are still there.
            service.Uninstall();
            service.Install();
            Assert.Equal(moved, service.Core.GetConfigFilesPath());
            settings = service.Core.GetAppSettings();
            // SenderEMail was never set, so it is still empty after the reload.
            Assert.Equal(new[] { "mail.example.com", "", "ops@example.com", "True" },
                new[] { settings.SmtpServer, settings.SenderEMail, settings.RecipientEMail, settings.AccessMonitoringEnabled });
            Assert.Equal(new[] { "STORE1" }, service.Core.GetDisplayConfiguration().Select(node => node.ServerName));

            // A folder that cannot be made is refused with its reason, and the folder stays.
            FaultException fault = Assert.Throws<FaultException>(() => service.Core.SetConfigFilesPath(Path.Combine(other, "sub"), true));
            // The fault has to give the real reason, not a generic internal error text.
            Assert.DoesNotContain("internal error", fault.Message);
            Assert.Equal(moved, service.Core.GetConfigFilesPath());
        }
    }

    [Fact]
    public void ANewFailureIsMailedToTheRecipientsOnce()
    {
        using (var service = new MonitoringService("store1\n", ""))
        {
            string mail = service.StartSmtpSink();
            // Recipients are separated by ';' here, and the To header below expects them joined
            // with ", ".
            var settings = new AppSettings { SmtpServer = "127.0.0.1", SenderEMail = "monitor@example.com", RecipientEMail = "ops@example.com;lead@example.com", EMailNotificationEnabled = "True" };
            service.Core.SaveAppSettings(service.Core.GetSettingsConfigFilePath(), settings, true);
            service.Core.AddServer(MonitoringService.NewServer("STORE1"));
            service.Server("STORE1", node => node.Status == CyteriaServerStatus.NoError);
            // A server without error sends no mail.
            Assert.Empty(Directory.GetFiles(mail));

            service.Core.AddServer(MonitoringService.NewServer("NOSUCH"));
            string[] sent = MonitoringService.Until(() => Directory.GetFiles(mail), files => files.Length > 0);
            string message = File.ReadAllText(Assert.Single(sent));
            Assert.Contains("From: monitor@example.com", message);
            Assert.Contains("To: ops@example.com, lead@example.com", message);
            // The body starts after the first blank line and is base64-encoded UTF-8; +4 skips the
            // CRLF CRLF separator.
            string body = Encoding.UTF8.GetString(Convert.FromBase64String(message.Substring(message.IndexOf("\r\n\r\n") + 4).Trim()));
            Assert.StartsWith("Following PoINT Storage Manager servers reported an error:", body);
            Assert.EndsWith("NOSUCH", body.Trim());

            // The next cycle finds the same failure: no second mail.
            DateTime sentAt = service.Core.GetStartUpdateTimestamp();
            // Waits for a cycle that starts more than 4 s after the one that mailed, so at least
            // one more cycle has seen NOSUCH fail again.
            MonitoringService.Until(() => service.Core.GetStartUpdateTimestamp(), started => started > sentAt.AddSeconds(4));
            // Gives that later cycle a second to send a mail before the files are counted.
            System.Threading.Thread.Sleep(1000);
            Assert.Single(Directory.GetFiles(mail));
        }
    }

    [Fact]
    public void TheAccessTestOfMonitoredNetAppVaultsGivesReadableMissingOrDenied()
    {
        using (var service = new MonitoringService("store1\n", ""))
        {
            string readable = Folder(service, "readable"), missing = Folder(service, "missing"), denied = Folder(service, "denied");
            // Readable and denied have the probe subfolder; missing has none, so its test finds no
            // folder.
            Directory.CreateDirectory(Path.Combine(readable, "probe"));
            Directory.CreateDirectory(Path.Combine(denied, "probe"));
            // As root the host runs as nobody (see MonitoringService), so mode 000 makes this
            // probe unreadable to it.
            MonitoringService.Shell("chmod 000 " + Path.Combine(denied, "probe"));
            File.WriteAllText(Path.Combine(service.Tsm, "vaults"), "R1\tReadable\t4\t" + readable + "\nM1\tMissing\t4\t" + missing + "\nD1\tDenied\t4\t" + denied + "\n");
            // AccessTestPath is relative: it is looked up in each vault's folder, as the folder
            // layout above expects.
            var settings = new AppSettings { AccessMonitoringEnabled = "True", AccessTestPath = "probe" };
            service.Core.SaveAppSettings(service.Core.GetSettingsConfigFilePath(), settings, true);
            service.Core.AddServer(MonitoringService.NewServer("STORE1"));

            // Waits until every vault has an access test result, not just until the three vaults
            // are listed.
            CyteriaLogicalServerNode store = service.Server("STORE1", node => node.Vaults != null && node.Vaults.Count == 3
                && node.Vaults.All(vault => vault.Vault.AccessTestResult != AccessTestResult.NotExecuted));
            // Sorting by ID (D1, M1, R1) gives the same order as these names, so index 0 is
            // Denied.
            Assert.Equal(new[] { "Denied", "Missing", "Readable" }, store.Vaults.Select(vault => vault.Vault.Name));
            Assert.Equal(new[] { AccessTestResult.AccessDenied, AccessTestResult.DirectoryNotPresent, AccessTestResult.Success },
                store.Vaults.Select(vault => vault.Vault.AccessTestResult).ToArray());
            // Only a failed access makes the vault not ready.
            Assert.Equal(new[] { CyteriaVaultLogicalStatus.Error, CyteriaVaultLogicalStatus.Active, CyteriaVaultLogicalStatus.Active },
                store.Vaults.Select(vault => vault.Status).ToArray());
            // VAULT_NOT_READY is the error of the denied vault; the missing probe folder leaves
            // its vault Active.
            Assert.Equal(CyteriaVaultLogicalError.VAULT_NOT_READY, store.Vaults[0].Error);
        }
    }
}
