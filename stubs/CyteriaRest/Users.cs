// The REST stand-in's users and settings: the user entries (users: SID, NAME, PERMISSION LETTERS,
// TYPE), the vaults each may use (permissions: SID, VAULT, PATH) and the download directory. Only an
// administrator manages them.
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

public static partial class Program
{
    class UserEntry
    {
        public string SID, UserName, UserPermission;
        public int UserType;
    }

    static object UserOf(string[] line) => new { SID = line[0], UserName = line[1], UserPermission = line[2], UserType = int.Parse(line[3]) };

    static void Administrator(Call call)
    {
        if (!call.User.IsAdmin)
            throw new Refusal("Only an administrator may manage users and settings.");
    }

    static string[] UserLine(Call call, string sid)
    {
        Administrator(call);
        return Lines("users").FirstOrDefault(u => u[0] == sid) ?? throw new Refusal("User " + sid + " not found.");
    }

    [Endpoint("/getuserlist", Reply.Array)]
    static object UserList(Call call)
    {
        Administrator(call);
        return Lines("users").Select(UserOf).ToList();
    }

    [Endpoint("/getuserdetail", Reply.Object)]
    static object UserDetail(Call call) => UserOf(UserLine(call, call.Query["SID"]));

    [Endpoint("/adduser", Reply.Object)]
    static object AddUser(Call call)
    {
        Administrator(call);
        UserEntry user = JsonConvert.DeserializeObject<UserEntry>(call.Body);
        if (string.IsNullOrEmpty(user.SID) || Lines("users").Any(u => u[0] == user.SID))
            throw new Refusal("User " + user.SID + " already exists.");
        string[] line = { user.SID, user.UserName, user.UserPermission ?? "", user.UserType.ToString() };
        WriteLines("users", Lines("users").Concat(new[] { line }));
        return UserOf(line);
    }

    [Endpoint("/updateuser", Reply.Object)]
    static object UpdateUser(Call call)
    {
        UserEntry user = JsonConvert.DeserializeObject<UserEntry>(call.Body);
        UserLine(call, user.SID);
        string[] line = { user.SID, user.UserName, user.UserPermission ?? "", user.UserType.ToString() };
        WriteLines("users", Lines("users").Select(u => u[0] == user.SID ? line : u));
        return UserOf(line);
    }

    // Deletes the user entry with its vault permissions.
    [Endpoint("/deleteuser", Reply.Array)]
    static object DeleteUser(Call call)
    {
        string sid = UserLine(call, call.Query["SID"])[0];
        WriteLines("users", Lines("users").Where(u => u[0] != sid));
        WriteLines("permissions", Lines("permissions").Where(p => p[0] != sid));
        return new object[0];
    }

    [Endpoint("/getassociatedstv", Reply.Array)]
    static object AssociatedVaults(Call call)
    {
        string sid = UserLine(call, call.Query["SID"])[0];
        return Vaults().Where(v => Lines("permissions").Any(p => p[0] == sid && p[1] == v.Id)).Select(VaultInfo).ToList();
    }

    [Endpoint("/adduserpermission", Reply.Array)]
    static object AddPermission(Call call)
    {
        var permission = JsonConvert.DeserializeAnonymousType(call.Body, new { SID = "", VaultUID = "", Path = "" });
        UserLine(call, permission.SID);
        if (!Vaults().Any(v => v.Id == permission.VaultUID))
            throw new Refusal("Storage vault " + permission.VaultUID + " not found.");
        if (!Lines("permissions").Any(p => p[0] == permission.SID && p[1] == permission.VaultUID))
            File.AppendAllText(Path.Combine(State, "permissions"), string.Join("\t", permission.SID, permission.VaultUID, permission.Path ?? "") + "\n");
        return new object[0];
    }

    [Endpoint("/removeuserpermission", Reply.Array)]
    static object RemovePermission(Call call)
    {
        Administrator(call);
        string sid = call.Query["SID"], vault = call.Query["VaultID"];
        if (!Lines("permissions").Any(p => p[0] == sid && p[1] == vault))
            throw new Refusal("User " + sid + " has no permission on storage vault " + vault + ".");
        WriteLines("permissions", Lines("permissions").Where(p => !(p[0] == sid && p[1] == vault)));
        return new object[0];
    }

    // Sets the download directory (downloaddir) and answers as /getdownloaddirinfo does.
    [Endpoint("/changedownloaddirpath", Reply.Object)]
    static object ChangeDownloadDirectory(Call call)
    {
        Administrator(call);
        File.WriteAllText(Path.Combine(State, "downloaddir"), call.Query["DownloadDirectoryPath"]);
        return DownloadDirectoryInfo(call);
    }
}
