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

// Serves the built site (out/WebClient) with the web-server stand-in on a free 127.0.0.1 port.
public class SiteFixture : IDisposable
{
    public readonly string BaseUrl, State = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    readonly Process server;

    // A copy of the built site, served with the storage server's stand-in state in State: this
    // machine as the server, one standard vault over State/data holding docs/a.txt, and the client
    // path X:\share mapped to that folder by a wildcard line (after one for another client).
    public SiteFixture()
    {
        string root = AppDomain.CurrentDomain.BaseDirectory, site = Path.Combine(State, "site");
        while (!File.Exists(Path.Combine(root, "All.slnx"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
        string built = Path.Combine(root, "out/WebClient/");
        foreach (string file in Directory.GetFiles(built, "*", SearchOption.AllDirectories))
        {
            string copy = Path.Combine(site, file.Substring(built.Length));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(file, copy);
        }
        Directory.CreateDirectory(Path.Combine(State, "data/docs"));
        File.WriteAllText(Path.Combine(State, "data/docs/a.txt"), "archive me");
        string data = Path.Combine(State, "data").Replace('/', '\\');
        File.WriteAllText(Path.Combine(State, "servers"), Environment.MachineName + "\n");
        File.WriteAllText(Path.Combine(State, "vaults"), "V1\tDemo\t1\t" + data + "\n");
        File.WriteAllText(Path.Combine(site, "PathMapConfig.txt"), "\"otherhost\" \"X:\\share\" \"\\elsewhere\"\n\"*\" \"X:\\share\" \"" + data + "\"\n");
        File.WriteAllText(Path.Combine(State, "users"), "tester:pw\n");
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        BaseUrl = "http://127.0.0.1:" + port + "/";
        var start = new ProcessStartInfo("mono", string.Join(" ", typeof(Host).Assembly.Location, site, port, Path.Combine(State, "users")))
            { UseShellExecute = false };
        start.EnvironmentVariables["TSM_STUB_STATE"] = State;
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        server = Process.Start(start);
        for (int i = 0; i < 100; i++)
        {
            try { new Browser(this, "tester:wrong").Get("ErrorPage.aspx"); return; }
            catch (WebException) { System.Threading.Thread.Sleep(300); }
        }
    }

    // The jobs the storage server's stand-in holds: the lines of each job file.
    public string[][] Jobs() => Directory.Exists(Path.Combine(State, "jobs"))
        ? Directory.GetFiles(Path.Combine(State, "jobs")).Select(File.ReadAllLines).ToArray() : new string[0][];

    public void Dispose()
    {
        server.Kill();
        Directory.Delete(State, true);
    }
}

// A browser's side of the site: follows redirects, keeps the session cookie, posts the forms.
public class Browser
{
    readonly SiteFixture site;
    readonly string authorization;
    readonly CookieContainer cookies = new CookieContainer();
    public string Url, Html;

    public Browser(SiteFixture site, string user) =>
        (this.site, authorization) = (site, user == null ? null : "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user)));

    public Browser Get(string path) => Send(new Uri(new Uri(site.BaseUrl), path), null);

    // Posts the current page's form back with its hidden fields (view state, event validation).
    public Browser Post(params (string name, string value)[] fields)
    {
        var form = Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
            .Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => HttpUtility.HtmlDecode(m.Groups[2].Value));
        foreach (var f in fields) form[f.name] = f.value;
        return Send(new Uri(Url), string.Join("&", form.Select(f => f.Key + "=" + HttpUtility.UrlEncode(f.Value))));
    }

    Browser Send(Uri url, string body)
    {
        while (true)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.AllowAutoRedirect = false;
            request.CookieContainer = cookies;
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
                Url = url.ToString();
                Html = new StreamReader(response.GetResponseStream()).ReadToEnd();
                return this;
            }
        }
    }
}
