// The REST stand-in's copy jobs: a job copies the chosen files, folders or versions of a vault into
// the folder the client names (under the download directory), on a thread of its own; the copy call
// waits for it up to the client's timeout. Also the status of the user's jobs, their removal and
// restart, the download directory and the sharing of a job's folder.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;

public static partial class Program
{
    enum Status { Queued, Running, Succeeded, Failed }

    // jobs: ID, SID, VAULT, STATUS (0 queued, 1 running, 2 succeeded, 3 failed), LAST UPDATE (Windows
    // file time), COPY PATH, VERSIONS (1 or 0), ENTRY IDS (comma-separated), MESSAGE
    const int JobId = 0, JobSid = 1, JobVault = 2, JobStatus = 3, JobTime = 4, JobPath = 5, JobIds = 7, JobMessage = 8;

    static string[] JobOf(Call call, string id) =>
        Lines("jobs").FirstOrDefault(j => j[JobId] == id && j[JobSid] == call.User.SID) ?? throw new Refusal("Job " + id + " not found.");

    static void Update(string id, Status status, string message)
    {
        WriteLines("jobs", Lines("jobs").Select(j => j[JobId] != id ? j
            : j.Take(JobStatus).Concat(new[] { ((int)status).ToString(), DateTime.Now.ToFileTime().ToString() }).Concat(j.Skip(JobTime + 1).Take(3)).Concat(new[] { message }).ToArray()));
        Monitor.PulseAll(Lock);
    }

    // Runs the job: copies each entry into the job's folder (a version as "name (version time).ext").
    static void Run(string id)
    {
        string[] job;
        Vault vault;
        string[][] copies; // source, destination
        lock (Lock)
        {
            job = Lines("jobs").First(j => j[JobId] == id);
            Update(id, Status.Running, "Copying.");
            vault = Vaults().First(v => v.Id == job[JobVault]);
            try
            {
                copies = job[JobIds].Split(',').Select(entry =>
                {
                    string path = PathOf(vault, entry), name = Name(path.Split('|')[0]);
                    if (path.Contains('|'))
                    {
                        string time = DateTime.FromFileTime(long.Parse(path.Split('|')[1])).ToString("yyyy-MM-dd HH-mm-ss");
                        name = Path.GetFileNameWithoutExtension(name) + " (" + time + ")" + Path.GetExtension(name);
                        return new[] { FileOf(vault, entry, out path).FullName, name };
                    }
                    return new[] { Local(vault, path), name };
                }).ToArray();
            }
            catch (Refusal e)
            {
                Update(id, Status.Failed, e.Message);
                return;
            }
        }
        try
        {
            foreach (string[] copy in copies)
                Copy(copy[0], Path.Combine(job[JobPath], copy[1]));
            lock (Lock) Update(id, Status.Succeeded, copies.Length + " entries copied.");
        }
        catch (Exception e)
        {
            lock (Lock) Update(id, Status.Failed, e.Message);
        }
    }

    static void Copy(string source, string destination)
    {
        if (Directory.Exists(source))
        {
            Directory.CreateDirectory(destination);
            foreach (string entry in Directory.GetFileSystemEntries(source))
                Copy(entry, Path.Combine(destination, Path.GetFileName(entry)));
        }
        else if (File.Exists(source))
        {
            Directory.CreateDirectory(Path.GetDirectoryName(destination));
            File.Copy(source, destination, true);
        }
        else
            throw new FileNotFoundException("File " + Path.GetFileName(source) + " not found.");
    }

    static void Start(string id) => new Thread(() => Run(id)) { IsBackground = true }.Start();

    static bool Ended(string id) =>
        Lines("jobs").Where(j => j[JobId] == id).All(j => j[JobStatus] == "2" || j[JobStatus] == "3");

    [Endpoint("/copyfiles", Reply.Array)]
    static object CopyFiles(Call call)
    {
        Vault vault = VaultOf(call, call.Query["VaultID"]);
        string[] entries = JArray.Parse(call.Body).Select(t => (string)t).ToArray();
        if (entries.Length == 0)
            throw new Refusal("No file is selected.");
        string id = (Lines("jobs").Select(j => int.Parse(j[JobId])).DefaultIfEmpty(0).Max() + 1).ToString();
        string copyPath = call.Query["CopyPath"];
        bool versions = string.Equals(call.Query["IsVersionRequest"], "true", StringComparison.OrdinalIgnoreCase);
        File.AppendAllText(Path.Combine(State, "jobs"), string.Join("\t", id, call.User.SID, vault.Id, "0", DateTime.Now.ToFileTime(),
            copyPath, versions ? "1" : "0", string.Join(",", entries), "Queued.") + "\n");
        Start(id);
        DateTime until = DateTime.Now.AddSeconds(int.Parse(call.Query["Timeout"] ?? "10"));
        while (!Ended(id) && DateTime.Now < until)
            Monitor.Wait(Lock, until - DateTime.Now > TimeSpan.Zero ? until - DateTime.Now : TimeSpan.Zero);
        string[] job = Lines("jobs").First(j => j[JobId] == id);
        if (job[JobStatus] == "3")
            return new object[] { new { jobid = id }, new { error = job[JobMessage] } };
        return new object[] { new { jobid = id }, new { istimeoutoccured = !Ended(id) }, new { downloadpath = copyPath } };
    }

    [Endpoint("/copyjobstatus", Reply.None)]
    static object CopyJobStatus(Call call) =>
        Lines("jobs").Where(j => j[JobSid] == call.User.SID).Select(j => new
        {
            VaultID = j[JobVault],
            JobID = j[JobId],
            JobName = "Copy of " + j[JobIds].Split(',').Length + (j[6] == "1" ? " versions" : " entries") + " from " + (Vaults().FirstOrDefault(v => v.Id == j[JobVault])?.Name ?? j[JobVault]),
            CopyPath = j[JobPath],
            Message = j[JobMessage],
            JobStatus = int.Parse(j[JobStatus]),
            LastUpdateTime = long.Parse(j[JobTime]),
        }).ToList();

    // Removes the job and the files it copied.
    [Endpoint("/removejob", Reply.Object)]
    static object RemoveJob(Call call)
    {
        string[] job = JobOf(call, call.Query["JobID"]);
        if (job[JobStatus] == "0" || job[JobStatus] == "1")
            throw new Refusal("Job " + job[JobId] + " is still running.");
        WriteLines("jobs", Lines("jobs").Where(j => j[JobId] != job[JobId]));
        if (Directory.Exists(job[JobPath]))
            Directory.Delete(job[JobPath], true);
        return new { IsSuccessfullyRemoved = true };
    }

    // Runs the job again; the status calls tell how it ends.
    [Endpoint("/restartjob", Reply.Array)]
    static object RestartJob(Call call)
    {
        string[] job = JobOf(call, call.Query["JobID"]);
        if (job[JobStatus] == "0" || job[JobStatus] == "1")
            throw new Refusal("Job " + job[JobId] + " is still running.");
        Update(job[JobId], Status.Queued, "Queued.");
        Start(job[JobId]);
        return new object[] { new { istimeoutoccured = true }, new { jobid = job[JobId] } };
    }

    // downloaddir: the download directory (STATE/downloads when the file is missing)
    static string DownloadDirectory()
    {
        string file = Path.Combine(State, "downloaddir");
        return File.Exists(file) ? File.ReadAllText(file).Trim() : Path.Combine(State, "downloads");
    }

    [Endpoint("/getdownloaddirinfo", Reply.Object)]
    static object DownloadDirectoryInfo(Call call)
    {
        string path = DownloadDirectory();
        if (!Directory.Exists(path))
            return new { DownloadDirectoryPath = path, DiskInfoError = "The directory " + path + " does not exist." };
        // The disk that holds the directory: the drive with the longest root it starts with.
        DriveInfo drive = DriveInfo.GetDrives().Where(d => d.IsReady && Path.GetFullPath(path).StartsWith(d.RootDirectory.FullName))
            .OrderByDescending(d => d.RootDirectory.FullName.Length).First();
        return new { DownloadDirectoryPath = path, TotalBytes = drive.TotalSize, TotalFreeBytes = drive.AvailableFreeSpace };
    }

    // Shares a finished job's folder on the network: shares: JOB, SHARED PATH, FOLDER
    [Endpoint("/sharedirectory", Reply.Object)]
    static object ShareDirectory(Call call)
    {
        string[] job = JobOf(call, call.Query["JobID"]);
        if (job[JobStatus] != "2")
            throw new Refusal("Job " + job[JobId] + " has not copied its files.");
        string shared = @"\\" + Environment.MachineName + @"\" + Path.GetFileName(job[JobPath].TrimEnd('/', '\\'));
        if (!Lines("shares").Any(s => s[0] == job[JobId]))
            File.AppendAllText(Path.Combine(State, "shares"), string.Join("\t", job[JobId], shared, job[JobPath]) + "\n");
        return new { SharedDirectoryPath = shared };
    }
}
