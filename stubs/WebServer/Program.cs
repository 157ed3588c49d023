// Stand-in for the web server (IIS's part): hosts an ASP.NET site folder in its own ASP.NET
// application domain (System.Web.Hosting) and serves it over HttpListener on 127.0.0.1:PORT.
// Windows authentication is replaced by HTTP Basic against a users file, a line a user:
// "name:password[:SID[:GROUP_SID,GROUP_SID...]]". A request without credentials is asked for them
// (401 with a Basic challenge, as is any 401 of the site), as IIS asks a browser to sign in; valid
// credentials make the request's user that name, with the user's SID and the groups' SIDs as the
// claims a Windows identity carries (PrimarySid, GroupSid); wrong ones leave the request anonymous
// and the site's own checks decide.
// Usage: mono WebServer.exe SITE_FOLDER PORT [USERS_FILE]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Claims;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;

public static class Program
{
    public static void Main(string[] args)
    {
        string site = Path.GetFullPath(args[0]);
        string users = args.Length > 2 ? Path.GetFullPath(args[2]) : null;
        // The application domain loads the host type from the site's bin/ folder.
        string self = typeof(Program).Assembly.Location, copy = Path.Combine(site, "bin", Path.GetFileName(self));
        Directory.CreateDirectory(Path.GetDirectoryName(copy));
        if (!File.Exists(copy) || !File.ReadAllBytes(copy).SequenceEqual(File.ReadAllBytes(self)))
            File.Copy(self, copy, true);
        Console.WriteLine("Serving " + site + " on http://127.0.0.1:" + args[1] + "/");
        while (true)
        {
            // A site restart (web.config or bin/ changed) unloads the domain: host it again.
            var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", site);
            host.Start(int.Parse(args[1]), users);
            try { while (true) { Thread.Sleep(1000); host.Ping(); } }
            catch (AppDomainUnloadedException) { }
            catch (System.Runtime.Remoting.RemotingException) { }
        }
    }
}

public class Host : MarshalByRefObject
{
    internal static Dictionary<string, string[]> Users; // name: password, SID, group SIDs; null: no users file, no sign-in
    HttpListener listener = new HttpListener();

    public override object InitializeLifetimeService() => null;

    public void Ping() { }

    public void Start(int port, string usersFile)
    {
        if (usersFile != null)
        {
            Users = new Dictionary<string, string[]>();
            foreach (string line in File.ReadAllLines(usersFile).Where(l => l.Contains(':')))
                Users[line.Substring(0, line.IndexOf(':'))] = line.Substring(line.IndexOf(':') + 1).Split(':');
        }
        HttpApplication.RegisterModule(typeof(BasicAuthentication));
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        AppDomain.CurrentDomain.DomainUnload += (s, e) => listener.Close();
        new Thread(() =>
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => HttpRuntime.ProcessRequest(new Worker(context)));
                }
            }
            catch (HttpListenerException) { } // closed as the site's domain unloads
        }) { IsBackground = true }.Start();
    }
}

// The web server's authentication: asks for Basic credentials where none came, and sets the
// request's user, with its SID and groups, from valid ones.
public class BasicAuthentication : IHttpModule
{
    public void Init(HttpApplication app)
    {
        app.AuthenticateRequest += (s, e) =>
        {
            string header = app.Request.Headers["Authorization"];
            if (header == null && Host.Users != null)
            {
                app.Response.StatusCode = 401;
                app.CompleteRequest();
            }
            if (header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
                return;
            string[] pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim())).Split(new[] { ':' }, 2);
            if (pair.Length == 2 && Host.Users != null && Host.Users.TryGetValue(pair[0], out string[] user) && user[0] == pair[1])
            {
                var identity = new GenericIdentity(pair[0], "Basic");
                if (user.Length > 1) identity.AddClaim(new Claim(ClaimTypes.PrimarySid, user[1]));
                if (user.Length > 2)
                    foreach (string group in user[2].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        identity.AddClaim(new Claim(ClaimTypes.GroupSid, group));
                app.Context.User = new GenericPrincipal(identity, new string[0]);
            }
        };
        // As IIS does, a refusal (401, from here or from the site) asks the browser to sign in.
        app.EndRequest += (s, e) =>
        {
            if (app.Response.StatusCode == 401 && Host.Users != null)
                app.Response.AddHeader("WWW-Authenticate", "Basic realm=\"" + app.Request.Url.Host + "\"");
        };
    }

    public void Dispose() { }
}

// One request of HttpListener handed to ASP.NET; the response is sent when the request ends.
class Worker : SimpleWorkerRequest
{
    readonly HttpListenerContext context;
    readonly string page;
    readonly byte[] body;
    readonly MemoryStream output = new MemoryStream();

    public Worker(HttpListenerContext context)
        : base(Page(context.Request.Url.AbsolutePath), context.Request.Url.Query.TrimStart('?'), TextWriter.Null)
    {
        this.context = context;
        page = Page(context.Request.Url.AbsolutePath);
        var buffer = new MemoryStream();
        context.Request.InputStream.CopyTo(buffer);
        body = buffer.ToArray();
    }

    // The default document of a folder, as IIS serves it.
    static string Page(string path)
    {
        path = Uri.UnescapeDataString(path).TrimStart('/');
        if ((path == "" || path.EndsWith("/")) && File.Exists(Path.Combine(HttpRuntime.AppDomainAppPath, path, "Default.aspx")))
            path += "Default.aspx";
        return path;
    }

    // The whole path is the file's (SimpleWorkerRequest takes what follows a first folder as path info).
    public override string GetFilePath() => "/" + page;
    public override string GetFilePathTranslated() => Path.Combine(HttpRuntime.AppDomainAppPath, page);
    public override string GetPathInfo() => "";
    public override string GetUriPath() => "/" + page;

    public override string GetHttpVerbName() => context.Request.HttpMethod;
    public override string GetRawUrl() => context.Request.RawUrl;
    public override string GetRemoteAddress() => context.Request.RemoteEndPoint.Address.ToString();
    public override int GetRemotePort() => context.Request.RemoteEndPoint.Port;
    public override string GetLocalAddress() => context.Request.LocalEndPoint.Address.ToString();
    public override int GetLocalPort() => context.Request.LocalEndPoint.Port;
    public override string GetServerName() => context.Request.Url.Host;
    public override string GetKnownRequestHeader(int index) => context.Request.Headers[GetKnownRequestHeaderName(index)];
    public override string GetUnknownRequestHeader(string name) => context.Request.Headers[name];

    public override string[][] GetUnknownRequestHeaders() =>
        context.Request.Headers.AllKeys.Where(k => GetKnownRequestHeaderIndex(k) < 0)
            .Select(k => new[] { k, context.Request.Headers[k] }).ToArray();

    public override byte[] GetPreloadedEntityBody() => body;
    public override bool IsEntireEntityBodyIsPreloaded() => true;
    public override int ReadEntityBody(byte[] buffer, int size) => 0;

    public override void SendStatus(int statusCode, string statusDescription)
    {
        context.Response.StatusCode = statusCode;
        context.Response.StatusDescription = statusDescription;
    }

    public override void SendKnownResponseHeader(int index, string value) => SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);

    public override void SendUnknownResponseHeader(string name, string value)
    {
        if (name.Equals("Content-Length", StringComparison.OrdinalIgnoreCase)) return;
        if (name.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) context.Response.ContentType = value;
        else context.Response.AddHeader(name, value);
    }

    public override void SendResponseFromMemory(byte[] data, int length) => output.Write(data, 0, length);

    public override void SendResponseFromFile(string filename, long offset, long length)
    {
        using (var file = File.OpenRead(filename)) Copy(file, offset, length);
    }

    public override void SendResponseFromFile(IntPtr handle, long offset, long length)
    {
        using (var file = new FileStream(new Microsoft.Win32.SafeHandles.SafeFileHandle(handle, false), FileAccess.Read)) Copy(file, offset, length);
    }

    void Copy(Stream file, long offset, long length)
    {
        file.Seek(offset, SeekOrigin.Begin);
        var data = new byte[length];
        int read = 0, n = 1;
        while (read < length && n > 0) read += n = file.Read(data, read, (int)length - read);
        output.Write(data, 0, read);
    }

    public override void FlushResponse(bool finalFlush) { }

    public override void EndOfRequest()
    {
        context.Response.ContentLength64 = output.Length;
        try { output.WriteTo(context.Response.OutputStream); }
        finally { context.Response.Close(); }
    }
}
