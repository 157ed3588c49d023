using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

// The MVC web client site (out/CYTERIAWebClientGUI) served beside the REST API's stand-in, whose
// port both read from the registry under State/registry.
public class MvcSiteFixture : SiteHost
{
    public readonly string Rest, Vault, Downloads, RestUrl;
    public static readonly DateTime OldVersion = new DateTime(2020, 1, 2, 3, 4, 5);

    // Vault V1 over State/vault (docs/a.txt with an older version, docs/b.txt, many/ with 120 files,
    // the versions of a deleted docs/gone.txt) and V2; users: admin (a, w), web (w, assigned to V1),
    // the group staff (w, assigned to V1) whose member signs in as member, and stranger, unknown
    // to the server. The directory: lab.example (newbie, the group Archivists) and the trusted
    // partner.example (dave, password secret).
    public MvcSiteFixture()
    {
        Rest = Path.Combine(State, "rest");
        Vault = Path.Combine(State, "vault");
        Downloads = Path.Combine(Rest, "downloads");
        Directory.CreateDirectory(Path.Combine(Vault, "docs"));
        Directory.CreateDirectory(Path.Combine(Vault, "many"));
        Directory.CreateDirectory(Path.Combine(State, "other"));
        Directory.CreateDirectory(Downloads);
        File.WriteAllText(Path.Combine(Vault, "docs/a.txt"), "current a");
        File.WriteAllText(Path.Combine(Vault, "docs/b.txt"), "bee");
        for (int i = 0; i < 120; i++) File.WriteAllText(Path.Combine(Vault, "many", "f" + i.ToString("000") + ".txt"), "n");
        AddVersion("docs/a.txt", "old a");
        AddVersion("docs/gone.txt", "gone");
        File.WriteAllText(Path.Combine(Rest, "vaults"), "V1\tDemo\t1\t" + Vault + "\nV2\tOther\t1\t" + Path.Combine(State, "other") + "\n");
        File.WriteAllText(Path.Combine(Rest, "users"), "S-1-5-21-9-500\tadmin\taw\t1\nS-1-5-21-9-1000\tweb\tw\t1\nS-1-5-21-9-3000\tstaff\tw\t2\n");
        File.WriteAllText(Path.Combine(Rest, "permissions"), "S-1-5-21-9-1000\tV1\t\nS-1-5-21-9-3000\tV1\t\n");
        File.WriteAllText(Path.Combine(State, "logins"), "admin:pw:S-1-5-21-9-500\nweb:pw:S-1-5-21-9-1000:S-1-5-32-545\n" +
            "member:pw:S-1-5-21-9-2000:S-1-5-32-545,S-1-5-21-9-3000\nstranger:pw:S-1-5-21-9-4000\nnewbie:pw:S-1-5-21-9-5000\n");
        File.WriteAllText(Path.Combine(State, "directory"), "domain\tlab.example\t0\ndomain\tpartner.example\t1\n" +
            "user\tlab.example\tnewbie\tpw\tS-1-5-21-9-5000\ngroup\tlab.example\tArchivists\tS-1-5-21-9-6000\nuser\tpartner.example\tdave\tsecret\tS-1-5-21-8-1001\n");
        var environment = new Dictionary<string, string> { ["MONO_REGISTRY_PATH"] = Path.Combine(State, "registry"), ["DIRECTORY_STUB_FILE"] = Path.Combine(State, "directory") };
        int port = FreePort();
        Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CyteriaRest.exe"), Rest + " " + port, environment);
        RestUrl = "http://localhost:" + port + "/CYTERIA";
        for (int i = 0; i < 100; i++)
        {
            try { WebRequest.Create(RestUrl).GetResponse().Close(); break; }
            catch (WebException) { System.Threading.Thread.Sleep(200); }
        }
        Serve("CYTERIAWebClientGUI", Path.Combine(State, "logins"), environment, "Shared/Index");
    }

    void AddVersion(string path, string content)
    {
        string folder = Path.Combine(Rest, "versions/V1", path);
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, OldVersion.ToFileTime().ToString()), content);
    }

    // The IDs of the entries of a page that bear the name (a file's versions all do).
    public static List<string> Ids(string html, string name) =>
        Regex.Matches(html, "name=\"entry\" value=\"(\\d+)\" /></td>\\s*<td>\\s*(<a [^>]*>)?" + Regex.Escape(name) + "[\\s<]")
            .Cast<Match>().Select(m => m.Groups[1].Value).ToList();
}
