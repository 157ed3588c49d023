using System;
using System.Collections.Generic;
using System.IO;

// A fresh state folder for the storage server's stand-in (stubs/dlltsm64), named by TSM_STUB_STATE:
// one known server and two vaults, a standard one whose data source holds sub/a.txt and a TAFS one.
// Tests that use it share the collection "TSM stand-in", so they don't change the variable under
// each other; each removes the folders it made when it ends.
static class TsmState
{
    static readonly List<string> made = new List<string>();

    public static string Create(string server)
    {
        string state = Path.Combine(Path.GetTempPath(), "tsmstate-" + Guid.NewGuid().ToString("N"));
        made.Add(state);
        string data = Path.Combine(state, "data");
        Directory.CreateDirectory(Path.Combine(data, "sub"));
        File.WriteAllText(Path.Combine(data, "sub", "a.txt"), "hello");
        File.WriteAllText(Path.Combine(state, "servers"), server + "\n");
        File.WriteAllText(Path.Combine(state, "vaults"), "V1\tStandard\t1\t" + data + ";/srv/second\nV2\tTafs\t3\t/srv/tafs\n");
        Environment.SetEnvironmentVariable("TSM_STUB_STATE", state);
        return data;
    }

    public static void Remove()
    {
        foreach (string state in made) Directory.Delete(state, true);
        made.Clear();
        Environment.SetEnvironmentVariable("TSM_STUB_STATE", null);
    }
}
