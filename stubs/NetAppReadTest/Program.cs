// Stand-in for NetAppReadTest.exe, the access test program (not in the tree) that the monitoring
// service (017) starts as "NetAppReadTest.exe Test <directory>": it reads the directory's entries and
// exits 0 when it can, 1 when there is no such directory, 3 when reading is denied, 2 on any other
// error. Backslashes in the path are read as '/'.
using System;
using System.IO;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 2 || args[0] != "Test")
        {
            return 2;
        }
        string directory = args[1].Replace('\\', '/');
        try
        {
            if (!Directory.Exists(directory))
            {
                return 1;
            }
            Directory.GetFileSystemEntries(directory);
            return 0;
        }
        catch (UnauthorizedAccessException)
        {
            return 3;
        }
        catch (Exception)
        {
            return 2;
        }
    }
}
