// The REST stand-in's storage vaults: the vault list and statistics, activation, browsing a vault's
// folder page by page, search, file versions, file information and content, and the file list export.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

public static partial class Program
{
    const int Directory_ = 0x10, Archive = 0x20; // Windows file attributes
    // vault|relative path: entries ID (line n is ID n + 2; 1 is the vault's root); a file version is "path|version time"
    static readonly Dictionary<string, List<string>> Ids = new Dictionary<string, List<string>>();
    // The listings read so far (the server's cache), until /clearcache.
    static readonly Dictionary<string, List<Entry>> Listings = new Dictionary<string, List<Entry>>();

    class Vault
    {
        public string Id, Name, Folder;
        public bool Active;
    }

    class Entry
    {
        public string Path, Name; // relative to the vault's folder, with '/'
        public bool IsFolder;
        public long Size;
        public DateTime Time;
    }

    // vaults: ID, NAME, ACTIVE (1 or 0), FOLDER
    static List<Vault> Vaults() =>
        Lines("vaults").Select(l => new Vault { Id = l[0], Name = l[1], Active = l[2] == "1", Folder = l[3] }).ToList();

    // The vaults a user may use: all for an administrator, else those of the user's or groups' permissions.
    static bool MayUse(User user, string vaultId) => user.IsAdmin ||
        Lines("permissions").Any(p => p[1] == vaultId && (p[0] == user.SID || user.Groups.Contains(p[0])));

    static Vault VaultOf(Call call, string id)
    {
        Vault vault = Vaults().FirstOrDefault(v => v.Id == id);
        if (vault == null || !MayUse(call.User, id))
            throw new Refusal("Storage vault " + id + " not found.");
        return vault;
    }

    static List<string> IdList(Vault vault)
    {
        if (!Ids.TryGetValue(vault.Id, out List<string> list))
        {
            string file = Path.Combine(State, "ids", vault.Id);
            Ids[vault.Id] = list = File.Exists(file) ? File.ReadAllLines(file).ToList() : new List<string>();
        }
        return list;
    }

    static ulong IdOf(Vault vault, string path)
    {
        if (path == "") return 1;
        List<string> list = IdList(vault);
        int index = list.IndexOf(path);
        if (index < 0)
        {
            Directory.CreateDirectory(Path.Combine(State, "ids"));
            File.AppendAllText(Path.Combine(State, "ids", vault.Id), path + "\n");
            list.Add(path);
            index = list.Count - 1;
        }
        return (ulong)index + 2;
    }

    static string PathOf(Vault vault, string id)
    {
        ulong n = ulong.Parse(id ?? "0");
        if (n <= 1) return "";
        List<string> list = IdList(vault);
        if (n - 2 >= (ulong)list.Count)
            throw new Refusal("Entry " + id + " not found.");
        return list[(int)(n - 2)];
    }

    static string Local(Vault vault, string path) => Path.Combine(vault.Folder, path);

    static string Parent(string path) => path.Contains('/') ? path.Substring(0, path.LastIndexOf('/')) : "";

    static string Name(string path) => path.Substring(path.LastIndexOf('/') + 1);

    // A folder's entries, folders first, each by name.
    static List<Entry> Listing(Vault vault, string path)
    {
        string key = vault.Id + "|" + path;
        if (!Listings.TryGetValue(key, out List<Entry> entries))
        {
            if (!Directory.Exists(Local(vault, path)))
                throw new Refusal("Folder " + path + " not found.");
            entries = new DirectoryInfo(Local(vault, path)).GetFileSystemInfos()
                .Select(i => new Entry
                {
                    Path = (path == "" ? "" : path + "/") + i.Name,
                    Name = i.Name,
                    IsFolder = i is DirectoryInfo,
                    Size = i is FileInfo f ? f.Length : 0,
                    Time = i.LastWriteTime,
                })
                .OrderBy(e => !e.IsFolder).ThenBy(e => e.Name, StringComparer.OrdinalIgnoreCase).ToList();
            Listings[key] = entries;
        }
        return entries;
    }

    // A folder's entries and those of its subfolders.
    static IEnumerable<Entry> Tree(Vault vault, string path) =>
        Listing(vault, path).SelectMany(e => new[] { e }.Concat(e.IsFolder ? Tree(vault, e.Path) : new Entry[0]));

    // The folders from the given one up to the vault's root (the client shows them reversed).
    static List<object> Breadcrumbs(Vault vault, string path)
    {
        var crumbs = new List<object>();
        for (; path != ""; path = Parent(path))
            crumbs.Add(new { Id = IdOf(vault, path), ParentId = IdOf(vault, Parent(path)), Name = Name(path) });
        crumbs.Add(new { Id = 1UL, ParentId = 0UL, Name = vault.Name });
        return crumbs;
    }

    // A page of entries; CurrentIndex is where the next page starts.
    static object Page(Call call, Vault vault, string path, List<Entry> entries, bool withPath)
    {
        int start = int.Parse(call.Query["StartIndex"] ?? "0"), count = int.Parse(call.Query["EntriesPerPage"] ?? "100");
        return new
        {
            VaultName = vault.Name,
            VaultId = vault.Id,
            ParentId = IdOf(vault, path),
            CurrentIndex = start + count,
            TotalEntries = entries.Count,
            SuperParentID = 1,
            Entries = entries.Skip(start).Take(count).Select(e => new
            {
                FileId = IdOf(vault, e.Path),
                FileName = e.Name,
                FileSize = e.Size,
                ParentId = IdOf(vault, Parent(e.Path)),
                Path = withPath ? "\\" + e.Path.Replace('/', '\\') : null,
                MTime = e.Time.ToFileTime(),
                WinFileAttr = e.IsFolder ? Directory_ : Archive,
            }).ToList(),
            BreadcrumbList = Breadcrumbs(vault, path),
        };
    }

    // A vault as the vault lists give it.
    static object VaultInfo(Vault v) => new { v.Id, v.Name, DataSource = v.Folder, Status = v.Active };

    [Endpoint("/getstoragevaultlist", Reply.Array)]
    static object VaultList(Call call) => Vaults().Where(v => MayUse(call.User, v.Id)).Select(VaultInfo).ToList();

    // versions/VAULT/PATH/TIME: the file's older versions, TIME its version time (a Windows file time)
    static string VersionFolder(Vault vault, string path) => Path.Combine(State, "versions", vault.Id, path);

    static IEnumerable<string> Versions(Vault vault, string path) =>
        Directory.Exists(VersionFolder(vault, path)) ? Directory.GetFiles(VersionFolder(vault, path)).Select(Path.GetFileName).Where(n => n.All(char.IsDigit)) : new string[0];

    // The files that have versions, by path, whether deleted from the vault's folder or not.
    static IEnumerable<string> VersionedFiles(Vault vault)
    {
        string root = Path.Combine(State, "versions", vault.Id);
        return Directory.Exists(root)
            ? Directory.GetDirectories(root, "*", SearchOption.AllDirectories).Select(d => d.Substring(root.Length + 1)).Where(p => Versions(vault, p).Any())
            : new string[0];
    }

    [Endpoint("/getstoragevaultdetail", Reply.Object)]
    static object VaultDetail(Call call)
    {
        Vault vault = VaultOf(call, call.Query["VaultID"]);
        List<Entry> files = Tree(vault, "").Where(e => !e.IsFolder).ToList();
        List<long> versions = VersionedFiles(vault).SelectMany(p => Versions(vault, p).Select(v => new FileInfo(Path.Combine(VersionFolder(vault, p), v)).Length)).ToList();
        return new
        {
            VaultUID = vault.Id,
            vault.Name,
            DataSource = vault.Folder,
            Status = vault.Active,
            TotalFiles = files.Count + versions.Count,
            TotalBytes = files.Sum(f => f.Size) + versions.Sum(),
            TotalArchiveVolumes = 0,
            FilesInCapacityTier = files.Count,
            BytesInCapacityTier = files.Sum(f => f.Size),
            FilesInArchiveTier = versions.Count,
            BytesInArchiveTier = versions.Sum(),
        };
    }

    // permissions: SID, VAULT, PATH
    [Endpoint("/getassociatedusers", Reply.Array)]
    static object AssociatedUsers(Call call)
    {
        Vault vault = VaultOf(call, call.Query["VaultID"]);
        HashSet<string> sids = new HashSet<string>(Lines("permissions").Where(p => p[1] == vault.Id).Select(p => p[0]));
        return Lines("users").Where(u => sids.Contains(u[0])).Select(UserOf).ToList();
    }

    [Endpoint("/activate", Reply.Array)]
    static object Activate(Call call) => SetActive(call, true);

    [Endpoint("/deactivate", Reply.Array)]
    static object Deactivate(Call call) => SetActive(call, false);

    static object SetActive(Call call, bool active)
    {
        Vault vault = VaultOf(call, call.Query["VaultID"]);
        if (!call.User.IsAdmin)
            throw new Refusal("Only an administrator may activate or deactivate a storage vault.");
        WriteLines("vaults", Lines("vaults").Select(l => l[0] == vault.Id ? new[] { l[0], l[1], active ? "1" : "0", l[3] } : l));
        return new object[0];
    }

    [Endpoint("/getfilestructure", Reply.Object)]
    static object FileStructure(Call call)
    {
        Vault vault = VaultOf(call, call.Query["VaultID"]);
        string path = PathOf(vault, call.Query["ParentID"]);
        return Page(call, vault, path, Listing(vault, path), false);
    }

    // Search type 1 searches the whole vault (the client sends the root), 2 the given folder, both with
    // their subfolders; a name matches when it holds the term, case ignored.
    [Endpoint("/searchentries", Reply.Object)]
    static object Search(Call call)
    {
        Vault vault = VaultOf(call, call.Query["VaultID"]);
        string path = call.Query["SearchType"] == "1" ? "" : PathOf(vault, call.Query["ParentID"]);
        string term = call.Query["SearchTerm"] ?? "";
        List<Entry> found = Tree(vault, path).Where(e => e.Name.IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
        return Page(call, vault, path, found, true);
    }

    [Endpoint("/getversionhistory", Reply.Object)]
    static object VersionHistory(Call call)
    {
        Vault vault = VaultOf(call, call.Query["VaultID"]);
        string path = PathOf(vault, call.Query["FileID"]);
        var versions = new List<object>();
        FileInfo current = new FileInfo(Local(vault, path));
        if (current.Exists)
            versions.Add(Version(vault, path, path, current, current.LastWriteTime.ToFileTime()));
        foreach (string time in Versions(vault, path).OrderByDescending(t => long.Parse(t)))
            versions.Add(Version(vault, path, path + "|" + time, new FileInfo(Path.Combine(VersionFolder(vault, path), time)), long.Parse(time)));
        if (versions.Count == 0)
            throw new Refusal("File " + path + " not found.");
        return new
        {
            VaultName = vault.Name,
            VaultId = vault.Id,
            CurrentID = IdOf(vault, path),
            FileVersionsList = versions,
            BreadcrumbList = Breadcrumbs(vault, Parent(path)),
        };
    }

    static object Version(Vault vault, string path, string id, FileInfo file, long time) => new
    {
        FileId = IdOf(vault, id),
        FileName = Name(path),
        FileSize = file.Length,
        ParentId = IdOf(vault, Parent(path)),
        VersionTime = time,
        MTime = time,
        WinFileAttr = Archive,
    };

    // The file of an entry ID: a current file of the vault's folder or a stored version.
    static FileInfo FileOf(Vault vault, string id, out string path)
    {
        path = PathOf(vault, id);
        string[] version = path.Split('|');
        path = version[0];
        FileInfo file = new FileInfo(version.Length > 1 ? Path.Combine(VersionFolder(vault, path), version[1]) : Local(vault, path));
        if (!file.Exists)
            throw new Refusal("File " + path + " not found.");
        return file;
    }

    [Endpoint("/getfileinfo", Reply.Object)]
    static object FileInformation(Call call)
    {
        Vault vault = VaultOf(call, call.Query["VaultID"]);
        FileInfo file = FileOf(vault, call.Query["FileID"], out string path);
        return new { VaultID = vault.Id, FileID = ulong.Parse(call.Query["FileID"]), FileSize = file.Length, FileName = Name(path) };
    }

    [Endpoint("/getfilecontent", Reply.None)]
    static object FileContent(Call call)
    {
        Vault vault = VaultOf(call, call.Query["VaultID"]);
        return Read(FileOf(vault, call.Query["FileID"], out string path).FullName, call);
    }

    // The part of a file from Offset, Length bytes long; an empty part past the end.
    static Chunk Read(string file, Call call)
    {
        long offset = long.Parse(call.Query["Offset"]), length = long.Parse(call.Query["Length"]);
        using (FileStream stream = File.OpenRead(file))
        {
            byte[] data = new byte[Math.Max(0, Math.Min(length, stream.Length - offset))];
            stream.Seek(Math.Min(offset, stream.Length), SeekOrigin.Begin);
            for (int read = 0; read < data.Length;) read += stream.Read(data, read, data.Length - read);
            return new Chunk { Data = data, Last = offset + data.Length >= stream.Length };
        }
    }

    // Writes the vault's file list (under VaultRelPath) as CSV to exports/FileID.csv. Filter: 1 all
    // files, 2 the deleted ones (only versions left), 3 those not deleted.
    [Endpoint("/exportfilelist", Reply.Object)]
    static object ExportFileList(Call call)
    {
        Vault vault = VaultOf(call, call.Query["VaultID"]);
        string filter = call.Query["FileFilter"], under = (call.Query["VaultRelPath"] ?? "").Replace('\\', '/').Trim('/');
        if (filter != "1" && filter != "2" && filter != "3")
            throw new Refusal("Unknown file filter " + filter + ".");
        List<Entry> files = Tree(vault, under).Where(e => !e.IsFolder).ToList();
        var lines = new List<string> { "Path,Size,Modified,Deleted" };
        if (filter != "2")
            lines.AddRange(files.Select(f => Csv(f.Path) + "," + f.Size + "," + f.Time.ToString("s") + ",no"));
        if (filter != "3")
            lines.AddRange(VersionedFiles(vault).Select(p => p.Replace('\\', '/'))
                .Where(p => (under == "" || p.StartsWith(under + "/")) && !File.Exists(Local(vault, p)))
                .Select(p => Csv(p) + ",,,yes"));
        string name = Path.GetFileName(call.Query["FileID"]) + ".csv";
        Directory.CreateDirectory(Path.Combine(State, "exports"));
        File.WriteAllLines(Path.Combine(State, "exports", name), lines, new UTF8Encoding(false));
        return new { VaultID = vault.Id, FileSize = new FileInfo(Path.Combine(State, "exports", name)).Length, FileName = name };
    }

    static string Csv(string path) => "\"" + ("\\" + path.Replace('/', '\\')).Replace("\"", "\"\"") + "\"";

    static string ExportFile(Call call)
    {
        string file = Path.Combine(State, "exports", Path.GetFileName(call.Query["FileID"] ?? ""));
        if (!File.Exists(file))
            throw new Refusal("Export " + call.Query["FileID"] + " not found.");
        return file;
    }

    // The export's content, part by part; the last part removes it.
    [Endpoint("/exportfilelistcontent", Reply.None)]
    static object ExportContent(Call call)
    {
        string file = ExportFile(call);
        Chunk chunk = Read(file, call);
        if (chunk.Last) File.Delete(file);
        return chunk;
    }

    [Endpoint("/cancelexportfilelist", Reply.Object)]
    static object CancelExport(Call call)
    {
        File.Delete(ExportFile(call));
        return new { };
    }

    [Endpoint("/clearcache", Reply.Object)]
    static object ClearCache(Call call)
    {
        Listings.Clear();
        return new { };
    }
}
