using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

// Serves a copy of a built site folder (out/NAME) with the web-server stand-in on a free 127.0.0.1
// port, beside the stand-in servers it needs; State (a temporary folder) is removed at the end.
public abstract class SiteHost : IDisposable
{
    public string BaseUrl;
    public readonly string State = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    readonly List<Process> servers = new List<Process>();

    protected static string Root()
    {
        string root = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "All.slnx"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
        return root;
    }

    public static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    // Starts a program with Mono, killed at the end. The web server runs as a site's account does: as
    // root, without the capabilities that pass over a folder's permissions. Its temp folder (the
    // site's files and ASP.NET's compiled pages) is State/tmp, removed with State.
    protected void Start(string program, string arguments, Dictionary<string, string> environment, bool webAccount = false)
    {
        var start = webAccount && Environment.UserName == "root"
            ? new ProcessStartInfo("setpriv", "--inh-caps=-dac_override,-dac_read_search --bounding-set=-dac_override,-dac_read_search mono " + program + " " + arguments)
            : new ProcessStartInfo("mono", program + " " + arguments);
        start.UseShellExecute = false;
        start.EnvironmentVariables["TMPDIR"] = Directory.CreateDirectory(Path.Combine(State, "tmp")).FullName;
        foreach (var variable in environment) start.EnvironmentVariables[variable.Key] = variable.Value;
        servers.Add(Process.Start(start));
    }

    // Serves a copy of out/SITE in State/site (where files put there first stay) with the users file;
    // waits until PROBE answers.
    protected void Serve(string site, string users, Dictionary<string, string> environment, string probe)
    {
        string built = Path.Combine(Root(), "out", site) + "/", copy = Path.Combine(State, "site");
        foreach (string file in Directory.GetFiles(built, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(copy, file.Substring(built.Length));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            if (!File.Exists(target)) File.Copy(file, target);
        }
        int port = FreePort();
        BaseUrl = "http://127.0.0.1:" + port + "/";
        Start(typeof(Host).Assembly.Location, string.Join(" ", copy, port, users), environment, webAccount: true);
        for (int i = 0; i < 100; i++)
        {
            try { new Browser(this, "nobody:wrong").Get(probe); return; }
            catch (WebException) { System.Threading.Thread.Sleep(300); }
        }
    }

    public virtual void Dispose()
    {
        foreach (Process server in servers)
        {
            server.Kill();
            server.WaitForExit();
        }
        Directory.Delete(State, true);
    }
}

// The web client site (out/WebClient) with the storage server's stand-in state in State.
public class SiteFixture : SiteHost
{
    // This machine as the server, one standard vault over State/data holding docs/a.txt, and the
    // client path X:\share mapped to that folder by a wildcard line (after one for another client).
    public SiteFixture()
    {
        string site = Path.Combine(State, "site");
        Directory.CreateDirectory(Path.Combine(State, "data/docs"));
        File.WriteAllText(Path.Combine(State, "data/docs/a.txt"), "archive me");
        string data = Path.Combine(State, "data").Replace('/', '\\');
        File.WriteAllText(Path.Combine(State, "servers"), Environment.MachineName + "\n");
        File.WriteAllText(Path.Combine(State, "vaults"), "V1\tDemo\t1\t" + data + "\n");
        Directory.CreateDirectory(site);
        File.WriteAllText(Path.Combine(site, "PathMapConfig.txt"), "\"otherhost\" \"X:\\share\" \"\\elsewhere\"\n\"*\" \"X:\\share\" \"" + data + "\"\n");
        File.WriteAllText(Path.Combine(State, "users"), "tester:pw\n");
        Serve("WebClient", Path.Combine(State, "users"), new Dictionary<string, string> { ["TSM_STUB_STATE"] = State, ["MONO_IOMAP"] = "all" }, "ErrorPage.aspx");
    }

    // The jobs the storage server's stand-in holds: the lines of each job file.
    public string[][] Jobs() => Directory.Exists(Path.Combine(State, "jobs"))
        ? Directory.GetFiles(Path.Combine(State, "jobs")).Select(File.ReadAllLines).ToArray() : new string[0][];
}

// A browser's side of a site: follows redirects, keeps the session cookie, sends the page it comes
// from as the referrer, posts the forms.
public class Browser
{
    readonly SiteHost site;
    readonly string authorization;
    readonly CookieContainer cookies = new CookieContainer();
    public string Url, Html;
    public byte[] Data;
    public WebHeaderCollection Headers;

    public Browser(SiteHost site, string user) =>
        (this.site, authorization) = (site, user == null ? null : "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user)));

    public Browser Get(string path) => Send(new Uri(new Uri(site.BaseUrl), path), null);

    // Posts the current page's form back with its hidden fields (view state, event validation).
    public Browser Post(params (string name, string value)[] fields)
    {
        var form = Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
            .Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => HttpUtility.HtmlDecode(m.Groups[2].Value));
        foreach (var f in fields) form[f.name] = f.value;
        return Send(new Uri(Url), Encode(form.Select(f => (f.Key, f.Value))));
    }

    // Posts the fields to the path, as a page's script does.
    public Browser PostTo(string path, params (string name, string value)[] fields) =>
        Send(new Uri(new Uri(site.BaseUrl), path), Encode(fields));

    // Submits the form whose action ends in the path, on this page or in the HTML given, with its
    // hidden fields, as its button does.
    public Browser Submit(string path, string html = null)
    {
        Match form = Regex.Match(html ?? Html, "<form action=\"([^\"]*" + Regex.Escape(HttpUtility.HtmlAttributeEncode(path)) + ")\"(.*?)</form>", RegexOptions.Singleline);
        var fields = Regex.Matches(form.Groups[2].Value, "<input name=\"([^\"]+)\" type=\"hidden\" value=\"([^\"]*)\"")
            .Cast<Match>().Select(m => (m.Groups[1].Value, HttpUtility.HtmlDecode(m.Groups[2].Value)));
        return Send(new Uri(new Uri(Url), HttpUtility.HtmlDecode(form.Groups[1].Value)), Encode(fields));
    }

    static string Encode(IEnumerable<(string name, string value)> fields) =>
        string.Join("&", fields.Select(f => f.name + "=" + HttpUtility.UrlEncode(f.value)));

    Browser Send(Uri url, string body)
    {
        while (true)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.AllowAutoRedirect = false;
            request.CookieContainer = cookies;
            if (Url != null) request.Referer = Url;
            if (authorization != null) request.Headers["Authorization"] = authorization;
            if (body != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                using (var w = new StreamWriter(request.GetRequestStream())) w.Write(body);
            }
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                if ((int)response.StatusCode == 302)
                {
                    (url, body) = (new Uri(url, response.Headers["Location"]), null);
                    continue;
                }
                var data = new MemoryStream();
                response.GetResponseStream().CopyTo(data);
                (Url, Data, Headers) = (url.ToString(), data.ToArray(), response.Headers);
                Html = Encoding.UTF8.GetString(Data);
                return this;
            }
        }
    }
}
