// Stand-in for the archive agent's private REST API, http://localhost:PORT/CYTERIA, that the MVC web
// client (011) calls through CYTERIAWeb.RESTGateway (009). It listens on this machine at the port of
// the registry value the client reads (HKLM\SOFTWARE\PoINT\PoINT Storage Manager\ArchiveAgent,
// PrivateApiPort; 7779 when unset), and keeps its state in files of STATE_FOLDER (README):
// vaults, their files (a vault's files are those of its folder) and older versions, users and their
// vault permissions, session tokens, copy jobs and the download directory. Each endpoint answers
// with the JSON shape the client parses, an error as {"error": ...} (in an array where the client
// reads an array). The web GUI licence status always answers "not licensed".
// Usage: mono CyteriaRest.exe STATE_FOLDER [PORT]  (a PORT is first stored as the registry value)
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using Newtonsoft.Json;

public static partial class Program
{
    const string PortKey = @"SOFTWARE\PoINT\PoINT Storage Manager\ArchiveAgent";
    static string State;
    // Every call runs holding this lock; a copy call waits on it for its job (Monitor.Wait).
    static readonly object Lock = new object();

    public static void Main(string[] args)
    {
        State = Path.GetFullPath(args[0]);
        int port;
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(PortKey))
        {
            if (args.Length > 1)
            {
                key.SetValue("PrivateApiPort", int.Parse(args[1]));
                key.Flush(); // for the web client to read it now
            }
            port = (int)key.GetValue("PrivateApiPort", 0);
        }
        if (port == 0) port = 7779;
        var endpoints = typeof(Program).GetMethods(BindingFlags.Static | BindingFlags.NonPublic)
            .Where(m => m.GetCustomAttribute<EndpointAttribute>() != null)
            .ToDictionary(m => m.GetCustomAttribute<EndpointAttribute>().Path, StringComparer.OrdinalIgnoreCase);
        var listener = new HttpListener();
        listener.Prefixes.Add("http://localhost:" + port + "/");
        listener.Start();
        Console.WriteLine("Serving the REST API on http://localhost:" + port + "/CYTERIA with state " + State);
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            ThreadPool.QueueUserWorkItem(_ => Serve(context, endpoints));
        }
    }

    static void Serve(HttpListenerContext context, Dictionary<string, MethodInfo> endpoints)
    {
        string path = context.Request.Url.AbsolutePath;
        HttpListenerResponse response = context.Response;
        try
        {
            if (!path.StartsWith("/CYTERIA", StringComparison.OrdinalIgnoreCase))
            {
                Send(response, 404, "Not Found", new byte[0], null);
                return;
            }
            path = path.Substring("/CYTERIA".Length);
            if (path == "" || path == "/")
            {
                Send(response, 200, "OK", Encoding.UTF8.GetBytes("{}"), "application/json");
                return;
            }
            if (!endpoints.TryGetValue(path, out MethodInfo method))
            {
                Send(response, 404, "Not Found", new byte[0], null);
                return;
            }
            EndpointAttribute endpoint = method.GetCustomAttribute<EndpointAttribute>();
            var call = new Call
            {
                Query = context.Request.QueryString,
                Body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd(),
            };
            string authorization = context.Request.Headers["Authorization"];
            if (authorization != null && authorization.StartsWith("token ", StringComparison.OrdinalIgnoreCase))
                call.Token = authorization.Substring(6).Trim();
            object result;
            lock (Lock)
            {
                try
                {
                    if (!endpoint.Anonymous)
                        call.User = SignedIn(call.Token);
                    result = method.Invoke(null, new object[] { call });
                }
                catch (TargetInvocationException e) when (e.InnerException is Refusal) { result = e.InnerException; }
                catch (Refusal e) { result = e; }
            }
            if (result is Refusal refusal)
            {
                if (endpoint.Reply == Reply.None)
                    Send(response, 404, refusal.Message, new byte[0], null);
                else
                    SendJson(response, endpoint.Reply == Reply.Array ? (object)new[] { new { error = refusal.Message } } : new { error = refusal.Message });
            }
            else if (result is Chunk chunk)
                Send(response, chunk.Last ? 200 : 206, chunk.Last ? "OK" : "Partial Content", chunk.Data, "application/octet-stream");
            else
                SendJson(response, result);
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(path + ": " + e);
            try { Send(response, 500, "Internal Server Error", Encoding.UTF8.GetBytes(e.Message), "text/plain"); } catch (Exception) { }
        }
    }

    static void SendJson(HttpListenerResponse response, object value) =>
        Send(response, 200, "OK", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value)), "application/json; charset=utf-8");

    static void Send(HttpListenerResponse response, int status, string description, byte[] data, string type)
    {
        response.StatusCode = status;
        response.StatusDescription = description;
        if (type != null) response.ContentType = type;
        response.ContentLength64 = data.Length;
        response.OutputStream.Write(data, 0, data.Length);
        response.Close();
    }

    // The state's files: tab-separated lines.
    static List<string[]> Lines(string name)
    {
        string file = Path.Combine(State, name);
        return File.Exists(file) ? File.ReadAllLines(file).Where(l => l.Length > 0).Select(l => l.Split('\t')).ToList() : new List<string[]>();
    }

    static void WriteLines(string name, IEnumerable<string[]> lines) =>
        File.WriteAllLines(Path.Combine(State, name), lines.Select(l => string.Join("\t", l)));

    // A session token as the web client's StorageManager describes it: the UTC time (8 bytes) and a GUID.
    static string NewToken() =>
        Convert.ToBase64String(BitConverter.GetBytes(DateTime.UtcNow.ToBinary()).Concat(Guid.NewGuid().ToByteArray()).ToArray());

    // The signed-in user of a token (tokens: TOKEN, SID, PERMISSION, GROUP SIDS); a token lasts 24 hours.
    static User SignedIn(string token)
    {
        string[] line = Lines("tokens").FirstOrDefault(l => l[0] == token);
        if (line == null || DateTime.FromBinary(BitConverter.ToInt64(Convert.FromBase64String(token), 0)) < DateTime.UtcNow.AddHours(-24))
            throw new Refusal("The session token is not valid. Please sign in again.");
        return new User { SID = line[1], Permission = line[2], Groups = line[3].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries) };
    }

    [Endpoint("/logon/getuserstatus", Reply.Object, Anonymous = true)]
    static object UserStatus(Call call)
    {
        // users: SID, NAME, PERMISSION (letters), TYPE (1 user, 2 group)
        string sid = call.Query["SID"] ?? "";
        string[] groups = (call.Query["Groups"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        List<string[]> users = Lines("users");
        string[] user = users.FirstOrDefault(u => u[0] == sid);
        string permission = user != null ? user[2]
            : new string(users.Where(u => groups.Contains(u[0])).SelectMany(u => u[2]).Distinct().ToArray());
        if (permission == "")
            throw new Refusal("The user is not allowed to use the web client.");
        string token = NewToken();
        File.AppendAllText(Path.Combine(State, "tokens"), string.Join("\t", token, sid, permission, string.Join(",", groups)) + "\n");
        return new { SID = sid, UserPermission = permission, UserType = user != null ? int.Parse(user[3]) : 2, Token = token };
    }

    [Endpoint("/logon/getlicensestatus", Reply.Object, Anonymous = true)]
    static object LicenseStatus(Call call) => new { HasWebGUILicense = false };

    [Endpoint("/getaboutinfo", Reply.Object)]
    static object About(Call call) => new
    {
        ProductName = "Archive agent REST API (stand-in)",
        ProductEdition = "Stand-in",
        ProductVersion = typeof(Program).Assembly.GetName().Version.ToString(),
        ProductBuild = typeof(Program).Assembly.GetName().Version.Build.ToString(),
        ProductUpdateLevel = "0",
        ProductSerial = "none",
    };
}

enum Reply { Object, Array, None }

// An endpoint's path under /CYTERIA and the JSON shape its errors take.
[AttributeUsage(AttributeTargets.Method)]
class EndpointAttribute : Attribute
{
    public EndpointAttribute(string path, Reply reply) => (Path, Reply) = (path, reply);
    public string Path { get; }
    public Reply Reply { get; }
    public bool Anonymous { get; set; } // answered without a session token
}

class Call
{
    public NameValueCollection Query;
    public string Body, Token;
    public User User;
}

class User
{
    public string SID, Permission;
    public string[] Groups;
    public bool IsAdmin => Permission.Contains("a");
}

// A part of a file's content; the last part is answered 200, the others 206.
class Chunk
{
    public byte[] Data;
    public bool Last;
}

// A call the server refuses: its message goes back as the error.
class Refusal : Exception
{
    public Refusal(string message) : base(message) { }
}
