using System.IO;
using System.Linq;
using System.Text;
using PoINT.TSM;
using PoINT.TSM.Base;
using Xunit;

[Collection("TSM stand-in")]
public class TsmSdkTests
{
    [Fact]
    public void ListsTheServersVaultsWithTypeAndDataSourcePaths()
    {
        string data = TsmState.Create("TSMHOST");
        StorageVault[] vaults = new TsmSDK().GetServer("tsmhost").StorageVaults;
        Assert.Equal(new[] { "V1", "V2" }, vaults.Select(v => v.ID));
        Assert.Equal(("Standard", tsmVaultType.tsmStandardVault), (vaults[0].Name, vaults[0].Type));
        Assert.Equal(new[] { data, "/srv/second" }, vaults[0].GetStdDataSourceInfo().Paths);
        Assert.Equal(tsmVaultType.tsmTafsVault, vaults[1].Type);
        Assert.Equal("/srv/tafs", vaults[1].GetTafsDataSourceInfo().TafsFolderPath);
    }

    [Fact]
    public void UnknownServerAndWrongVaultTypeEndInTsmException()
    {
        TsmState.Create("TSMHOST");
        Assert.Equal(tsmErr.TSME_SRV_NOT_FOUND, Assert.Throws<TsmException>(() => new TsmSDK().GetServer("OTHER")).ErrorCode);
        StorageVault tafs = new TsmSDK().GetServer("TSMHOST").StorageVaults[1];
        Assert.Equal(tsmErr.TSME_BAD_PARM, Assert.Throws<TsmException>(() => tafs.GetStdDataSourceInfo()).ErrorCode);
    }

    // Triggers 001's archive policy on a file list as the web client does and follows the job.
    static tsmJobStatus[] RunJob(string listedFile, out JobStatus last)
    {
        StorageVault vault = new TsmSDK().GetServer("TSMHOST").StorageVaults[0];
        string policyFile = Path.GetTempFileName(), fileList = Path.GetTempFileName();
        new Policy().GenerateXmlFileForArchivePolicy(policyFile);
        File.WriteAllText(fileList, listedFile, Encoding.Unicode);
        Job job = vault.TriggerPolicy(policyFile, fileList);
        Assert.Equal(tsmJobType.tsmJT_Archive, job.Type);
        tsmJobStatus[] seen = new tsmJobStatus[4];
        last = null;
        for (int i = 0; i < seen.Length; i++) seen[i] = (last = job.GetStatus()).Status;
        return seen;
    }

    [Fact]
    public void AppDefinedPolicyJobRunsFromPendingToItsEndState()
    {
        TsmState.Create("TSMHOST");
        Assert.Equal(new[] { tsmJobStatus.tsmJS_Pending, tsmJobStatus.tsmJS_InProgress, tsmJobStatus.tsmJS_Succeeded, tsmJobStatus.tsmJS_Succeeded },
            RunJob(@"\sub\a.txt", out JobStatus done));
        Assert.Equal(tsmErr.TSME_NO_ERROR, done.ErrorCode);

        Assert.Equal(tsmJobStatus.tsmJS_Failed, RunJob(@"\sub\missing.txt", out JobStatus failed)[2]);
        Assert.Equal((tsmErr.TMSE_VAULT_FD_NOT_FOUND, @"\sub\missing.txt: not found"), (failed.ErrorCode, failed.ErrorMessage));
    }
}
