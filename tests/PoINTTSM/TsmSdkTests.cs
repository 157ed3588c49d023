using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Linq;
using System.Text;
using PoINT.TSM;
using PoINT.TSM.Base;
using Xunit;

[Collection("TSM stand-in")]
public class TsmSdkTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test and disposes it afterwards, so each test's state
    /// folders are deleted and the variable cleared before the next test starts.
    /// </summary>
    public void Dispose() => TsmState.Remove();

    [Fact]
    public void ListsTheServersVaultsWithTypeAndDataSourcePaths()
    {
        string data = TsmState.Create("TSMHOST");
        // The lookup uses lower case while the state lists TSMHOST, so the server name must match
        // regardless of case.
        StorageVault[] vaults = new TsmSDK().GetServer("tsmhost").StorageVaults;
        Assert.Equal(new[] { "V1", "V2" }, vaults.Select(v => v.ID));
        Assert.Equal(("Standard", tsmVaultType.tsmStandardVault), (vaults[0].Name, vaults[0].Type));
        // The standard vault's paths come in order from its semicolon-separated list in the state:
        // the created data folder, then /srv/second.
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
        // Encoding.Unicode writes the list as UTF-16 with a byte-order mark.
        File.WriteAllText(fileList, listedFile, Encoding.Unicode);
        Job job = vault.TriggerPolicy(policyFile, fileList);
        // Both files are deleted right after the trigger, so the job must not need them
        // afterwards.
        File.Delete(policyFile);
        File.Delete(fileList);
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

        // The third status is the end state, and the missing file makes it Failed.
        Assert.Equal(tsmJobStatus.tsmJS_Failed, RunJob(@"\sub\missing.txt", out JobStatus failed)[2]);
        Assert.Equal((tsmErr.TMSE_VAULT_FD_NOT_FOUND, @"\sub\missing.txt: not found"), (failed.ErrorCode, failed.ErrorMessage));
    }

    // The management service's sequence (017 CyteriaAdapter): server, licence and vault info straight
    // through TsmCommon; then the tier info through the SDK's vault.
    [Fact]
    public void VaultTierAndLicenceInfoAsTheManagementServiceReadsThem()
    {
        string data = TsmState.Create("TSMHOST");
        // One archive job of a.txt ("hello", 5 bytes) yields the figures below: 1 file and 5 bytes
        // managed, the same in each tier, on 1 volume.
        RunJob(@"\sub\a.txt", out _);
        tsmErr err = tsmErr.TSM_SUCCESS;
        IntPtr session = TsmCommon.TsmSrvConnect(IntPtr.Zero, ref err, "tsmhost");
        // StructLength is set to the struct's marshalled size before each info call.
        tsmSrvInfo server = new tsmSrvInfo { StructLength = (uint)Marshal.SizeOf(typeof(tsmSrvInfo)) };
        Assert.True(TsmCommon.TsmSrvGetInfo(IntPtr.Zero, ref err, session, ref server));
        Assert.Equal(("TSMHOST", tsmSrvType.tsmST_CYTERIA), (server.ServerSysName, server.ServerType));
        tsmLicenseInfo licence = new tsmLicenseInfo { StructLength = (uint)Marshal.SizeOf(typeof(tsmLicenseInfo)) };
        Assert.False(TsmCommon.TsmSrvGetLicenseInfo(IntPtr.Zero, ref err, session, ref licence));
        Assert.Equal(tsmErr.TSM_E_ILL_LICENSE, err);

        // err still holds the licence error, so it is reset before the next calls set it.
        err = tsmErr.TSM_SUCCESS;
        // Called with null, this returns the vault count; the second call fills an array of that
        // size.
        tsmVault[] vaults = new tsmVault[TsmCommon.TsmSrvGetStorageVaults(IntPtr.Zero, ref err, session, null)];
        TsmCommon.TsmSrvGetStorageVaults(IntPtr.Zero, ref err, session, vaults);
        Assert.Equal((tsmVaultType.TSM_VAULT_TYPE_STANDARD_FS, data), (vaults[0].VaultType, vaults[0].FolderPath));
        tsmVaultInfo info = new tsmVaultInfo { StructLength = (uint)Marshal.SizeOf(typeof(tsmVaultInfo)) };
        Assert.True(TsmCommon.TsmVaultGetInfo(IntPtr.Zero, ref err, session, vaults[0].VaultID, ref info));
        Assert.True(info.IsOnLine && info.HasCapacityTier && info.HasArchiveTier && info.TotalCapacity >= info.UsedCapacity && info.UsedCapacity > 0);
        Assert.Equal(new ulong[] { 1, 5, 1, 5, 1, 5, 1 }, new[] { info.ManagedFiles, info.ManagedBytes, info.FilesInCapacityTier,
            info.ByteInCapacityTier, info.FilesInArchiveTier, info.ByteInArchiveTier, info.NumArchiveVolumes });
        Assert.False(TsmCommon.TsmVaultGetInfo(IntPtr.Zero, ref err, session, "NONE", ref info));
        Assert.Equal(tsmErr.TSM_E_VAULT_NOT_FOUND, err);
        TsmCommon.TsmSrvDisconnect(IntPtr.Zero, ref err, session);

        // The SDK's tiers report the same figures. The vault has no performance tier, so asking
        // for one throws.
        StorageVault vault = new TsmSDK().GetServer("TSMHOST").StorageVaults[0];
        Assert.Equal(info.TotalCapacity, vault.CapacityTier.GetCapacityInfo().TotalCapacityInBytes);
        Assert.Equal(5UL, vault.ArchiveTier.GetCapacityInfo().UsedCapacityInBytes);
        Assert.Equal(tsmErr.TMSE_VAULT_BAD_TIER, Assert.Throws<TsmException>(() => vault.PerformanceTier.GetCapacityInfo()).ErrorCode);
    }
}
