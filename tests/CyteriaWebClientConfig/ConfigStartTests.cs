/*
 * Checks the text that Program.Outcome returns for a map-file path. The text lists the server's
 * storage vaults, then the lines of the mapping file. When the file is missing, an empty one is
 * written. When the state is made for another host name, the text ends in a not-running message.
 * Dispose clears the state each test creates.
 */
using System;
using System.IO;
using Xunit;

// The configuration tool's start (020 Program.Outcome, the text its Main shows) against the
// storage server's stand-in; Config connects to the server named like this machine.
[Collection("TSM stand-in")]
public class ConfigStartTests : IDisposable
{
    public void Dispose() => TsmState.Remove();

    [Fact]
    public void ListsVaultsAndMappingsAndCreatesAMissingMapFile()
    {
        string data = TsmState.Create(Environment.MachineName);
        string map = Path.Combine(Path.GetDirectoryName(data), "PathMapConfig.txt");
        // One mapping line of three quoted fields, which Outcome echoes indented by two spaces
        // under a heading that names the map path.
        File.WriteAllText(map, "\"ws-*\" \"D:\\docs\" \"" + data + "\"\n");
        Assert.Equal("Storage vaults of " + Environment.MachineName + ":\n  V1  Standard\n  V2  Tafs\n"
            + "Path mappings (" + map + "):\n  \"ws-*\" \"D:\\docs\" \"" + data + "\"\n", CyteriaWebClientConfig.Program.Outcome(map));

        File.Delete(map);
        Assert.EndsWith("Path mappings (" + map + "):\n", CyteriaWebClientConfig.Program.Outcome(map));
        Assert.Equal("", File.ReadAllText(map));
    }

    [Fact]
    public void ServerNotRunningGivesItsMessage()
    {
        // The state is made for a host name other than this machine's, so the server that Config
        // looks for reports as not running.
        string data = TsmState.Create("SOME-OTHER-HOST");
        Assert.EndsWith("is not running! (100)", CyteriaWebClientConfig.Program.Outcome(Path.Combine(data, "PathMapConfig.txt")));
    }
}
