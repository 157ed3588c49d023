// Stand-in for the archiving server's REST API that the user-controlled archiving client (018)
// calls at http://ADDRESS/PSMAPI/V1: serves it on http://127.0.0.1:PORT/PSMAPI/V1, one endpoint an
// operation (HandshakeRequest, GetShareConfiguration, GetJobStatus, StartQueuingJob, CancelJob),
// answering JSON; a refusal is {"error": message, "code": the client's ClientAppError name}.
// Usage: mono PsmApi.exe STATE_FOLDER PORT
// State folder:
//   shares    one share a line: SHARE_PATH<TAB>FOLDER (the folder that holds the share's files here)
//   policies  one policy a line: SHARE_PATH<TAB>POLICY_GUID<TAB>POLICY_NAME
//   jobs/<job guid> (written): STATUS<TAB>POLICY_GUID<TAB>USER[<TAB>PROCESSED<TAB>FAILED], then one
//             line a file or folder: IS_DIRECTORY<TAB>PATH
// Sign-in is the plain exchange of stubs/AuthHelperNative (NEGOTIATE, CHALLENGE, AUTHENTICATE);
// its tokens live in memory, so a restart asks every client to sign in again. A queued job moves on
// one step at each status query: running, then completed, or failed when a listed file or folder
// is missing under its share's folder; its statistics count the entries processed and failed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public static class Program
{
    class Session { public string User, Nonce; public bool SignedIn; }

    class Refusal : Exception
    {
        public readonly int Status; public readonly string Code;
        public Refusal(int status, string code, string message) : base(message) { Status = status; Code = code; }
    }

    static string state;
    static readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();

    public static void Main(string[] args)
    {
        state = Path.GetFullPath(args[0]);
        Directory.CreateDirectory(Path.Combine(state, "jobs"));
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + args[1] + "/PSMAPI/V1/");
        listener.Start();
        Console.WriteLine("Serving " + state + " on http://127.0.0.1:" + args[1] + "/PSMAPI/V1");
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            int status = 200;
            JToken answer;
            try
            {
                answer = Answer(context.Request);
            }
            catch (Refusal r)
            {
                status = r.Status;
                answer = new JObject { ["error"] = r.Message, ["code"] = r.Code };
            }
            catch (Exception e)
            {
                status = 400;
                answer = new JObject { ["error"] = e.Message, ["code"] = "GENERAL_ERROR" };
            }
            byte[] body = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    static JToken Answer(HttpListenerRequest request)
    {
        string operation = request.Url.AbsolutePath.Substring("/PSMAPI/V1/".Length);
        JObject body = request.HasEntityBody ? JObject.Parse(new StreamReader(request.InputStream).ReadToEnd()) : new JObject();
        if (operation == "HandshakeRequest")
            return Handshake((string)body["Token"], (string)body["Data"]);

        string token = (request.Headers["Authorization"] ?? "").Replace("token ", "");
        if (!sessions.TryGetValue(token, out Session session) || !session.SignedIn)
            throw new Refusal(401, "INVALID_TOKEN", "The session token is not valid.");
        switch (operation)
        {
            case "GetShareConfiguration":
                return new JArray(Lines("shares").Select(share => new JObject
                {
                    ["SharePath"] = share[0],
                    ["Policies"] = new JArray(Lines("policies").Where(p => p[0] == share[0]).Select(p => new JObject { ["PolicyGuid"] = p[1], ["PolicyName"] = p[2] }))
                }));
            case "GetJobStatus":
                string jobGuid = request.QueryString["JobGuid"];
                return JobStatus(jobGuid, Job(jobGuid, session, "JOB_STATUS_FAILED"));
            case "StartQueuingJob":
                return Queue((string)body["JobGuid"], (string)body["PolicyGuid"], (JArray)body["Files"], session);
            case "CancelJob":
                string[] job = Job((string)body["JobGuid"], session, "JOB_CANCEL_FAILED");
                if (job[0] == "QUEUED" || job[0] == "RUNNING")
                {
                    job[0] = "CANCELLED";
                    WriteJob((string)body["JobGuid"], job);
                }
                return new JObject();
        }
        throw new Refusal(404, "WRONG_URI", "Unknown operation '" + operation + "'.");
    }

    static JToken Handshake(string token, string data)
    {
        string[] message = Encoding.UTF8.GetString(Convert.FromBase64String(data ?? "")).Split('\n');
        if (message[0] == "NEGOTIATE" && message.Length == 3)
        {
            token = Guid.NewGuid().ToString();
            var session = new Session { User = message[1], Nonce = Guid.NewGuid().ToString("N") };
            sessions[token] = session;
            return new JObject { ["Token"] = token, ["Data"] = Convert.ToBase64String(Encoding.UTF8.GetBytes("CHALLENGE\n" + session.Nonce)) };
        }
        if (message[0] == "AUTHENTICATE" && message.Length == 3 && token != null && sessions.TryGetValue(token, out Session s)
            && s.User == message[1] && s.Nonce == message[2])
        {
            s.SignedIn = true;
            return new JObject { ["Token"] = token, ["Data"] = "" };
        }
        throw new Refusal(403, "ACCESS_DENIED", "The sign-in was refused.");
    }

    static JToken Queue(string jobGuid, string policyGuid, JArray files, Session session)
    {
        string path = JobPath(jobGuid);
        if (File.Exists(path))
        {
            if (File.ReadLines(path).First().Split('\t')[2] != session.User)
                throw new Refusal(403, "JOB_INVALID_OWNER", "The job belongs to another user.");
            throw new Refusal(409, "JOB_ALREADY_EXIST", "The job is already queued.");
        }
        if (!Lines("policies").Any(p => p[1] == policyGuid))
            throw new Refusal(400, "JOB_QUEUE_FAILED", "Unknown policy '" + policyGuid + "'.");
        File.WriteAllLines(path, new[] { "QUEUED\t" + policyGuid + "\t" + session.User }
            .Concat(files.Select(f => ((bool)f["IsDirectory"] ? "1" : "0") + "\t" + (string)f["Path"])));
        return new JObject();
    }

    /// <summary>Moves the job on one step and reports it.</summary>
    static JToken JobStatus(string guid, string[] header)
    {
        if (header[0] == "QUEUED")
            header[0] = "RUNNING";
        else if (header[0] == "RUNNING")
        {
            var entries = File.ReadLines(JobPath(guid)).Skip(1).Select(l => l.Split('\t')).ToList();
            int failed = entries.Count(e => !Exists(e[1], e[0] == "1"));
            header = new[] { failed == 0 ? "COMPLETED" : "FAILED", header[1], header[2], (entries.Count - failed).ToString(), failed.ToString() };
        }
        WriteJob(guid, header);
        var answer = new JObject { ["JobGuid"] = guid, ["Status"] = header[0] };
        if (header.Length > 3)
            answer["Statistics"] = new JObject { ["Processed"] = int.Parse(header[3]), ["Failed"] = int.Parse(header[4]) };
        return answer;
    }

    /// <summary>A file's or folder's place here: its share's folder, then the rest of its path.</summary>
    static bool Exists(string path, bool isDirectory)
    {
        string[] share = Lines("shares").FirstOrDefault(s => path.StartsWith(s[0] + "\\", StringComparison.OrdinalIgnoreCase));
        if (share == null)
            return false;
        string local = Path.Combine(share[1], path.Substring(share[0].Length + 1).Replace('\\', '/'));
        return isDirectory ? Directory.Exists(local) : File.Exists(local);
    }

    /// <summary>The job's header fields; refused when the job is unknown or another user's.</summary>
    static string[] Job(string guid, Session session, string failure)
    {
        if (string.IsNullOrEmpty(guid) || guid.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !File.Exists(JobPath(guid)))
            throw new Refusal(404, failure, "Unknown job '" + guid + "'.");
        string[] header = File.ReadLines(JobPath(guid)).First().Split('\t');
        if (header[2] != session.User)
            throw new Refusal(403, "JOB_INVALID_OWNER", "The job belongs to another user.");
        return header;
    }

    static void WriteJob(string guid, string[] header)
    {
        var lines = File.ReadAllLines(JobPath(guid));
        lines[0] = string.Join("\t", header);
        File.WriteAllLines(JobPath(guid), lines);
    }

    static string JobPath(string guid) => Path.Combine(state, "jobs", guid);

    static IEnumerable<string[]> Lines(string file)
    {
        string path = Path.Combine(state, file);
        return File.Exists(path) ? File.ReadAllLines(path).Where(l => l.Trim() != "").Select(l => l.Split('\t')) : new string[0][];
    }
}
