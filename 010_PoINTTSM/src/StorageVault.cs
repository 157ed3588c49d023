/*
 * Wraps one vault record and a server handle, and turns vault-level requests into calls on the
 * adapter from AdapterFactory.GetInstance(). Each call starts with err set to TSME_NO_ERROR and
 * passes it by ref. The call's name goes with err to ErrorHandling.EvaluateErrorCode before any
 * result is used. Array queries run in two passes: a call with a null array yields the count, then
 * that many size-tagged structs are allocated, filled by a second call and wrapped one to one.
 * Tier properties build fresh tier objects that share this vault's TierInfoAdapter.
 */
using System;
using PoINT.TSM.Base;

namespace PoINT.TSM
{
    public class StorageVault
    {
        /// <summary>
        /// The record given at construction. ID, Name and Type are read from it without any server
        /// call.
        /// </summary>
        private tsmVault storageVault;

        /// <summary>
        /// Passed unchanged into every adapter call and into each tier, Policy and Job object
        /// created here.
        /// </summary>
        private nint serverHandle;

        /// <summary>
        /// One adapter per vault, created with the object and shared by every tier object its
        /// properties return.
        /// </summary>
        private ITierInfoAdapter tierInfoAdapter = new TierInfoAdapter();

        /// <summary>
        /// No server call happens here; the record and the handle are only stored.
        /// </summary>
        internal StorageVault(tsmVault tsmVault, nint serverHandle)
        {
            this.storageVault = tsmVault;
            this.serverHandle = serverHandle;
        }

        public string ID { get { return this.storageVault.VaultID; } }
        public string Name { get { return this.storageVault.VaultName; } }
        public tsmVaultType Type { get { return this.storageVault.VaultType; } }

        /// <summary>
        /// Each access builds a new ArchiveTier over this vault's ID, so two reads give different
        /// objects that query the same tier.
        /// </summary>
        public ArchiveTier ArchiveTier
        {
            get { return new ArchiveTier(this.serverHandle, this.ID, this.tierInfoAdapter); }
        }

        public PerformanceTier PerformanceTier
        {
            get { return new PerformanceTier(this.serverHandle, this.ID, this.tierInfoAdapter); }
        }

        /// <summary>
        /// Capacity-tier counterpart of ArchiveTier, also built fresh on each read.
        /// </summary>
        public CapacityTier CapacityTier
        {
            get { return new CapacityTier(this.serverHandle, this.ID, this.tierInfoAdapter); }
        }

        /// <summary>
        /// Reads the vault's policies with the two-pass count-then-fill protocol. A vault with no
        /// policies yields an empty array after a single adapter call.
        /// </summary>
        public Policy[] Policies
        {
            get
            {
                // Starts as TSME_NO_ERROR, so a call that leaves err untouched passes that value
                // on to the evaluation.
                tsmErr err = tsmErr.TSME_NO_ERROR;
                uint policyCnt = 0;

                // get the number of policies 
                policyCnt = AdapterFactory.GetInstance().TsmVaultGetPolicies(IntPtr.Zero, ref err, this.serverHandle, this.storageVault.VaultID, null);
                // evaluate the result code
                ErrorHandling.EvaluateErrorCode(err, "TsmVaultGetPolicies");

                // Sized by the first call's count. When the count is zero, the fill call is
                // skipped entirely.
                tsmPolicy[] policies = new tsmPolicy[policyCnt];
                if (policies.Length > 0)
                {
                    for (int i = 0; i < policies.Length; i++)
                    {
                        policies[i] = new tsmPolicy();
                        // Each element is tagged with its marshalled size before the array goes to
                        // the adapter, as every struct sent from this class is.
                        policies[i].StructLength = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tsmPolicy));
                    }
                    // get the policies
                    policyCnt = AdapterFactory.GetInstance().TsmVaultGetPolicies(IntPtr.Zero, ref err, this.serverHandle, this.storageVault.VaultID, policies);
                    // evaluate the result code
                    ErrorHandling.EvaluateErrorCode(err, "TsmVaultGetPolicies");
                }

                // convert into wrapper objects
                Policy[] sPolicies = new Policy[policyCnt];
                if (sPolicies.Length > 0)
                {
                    for (int i = 0; i < sPolicies.Length; i++)
                    {
                        // policyCnt now holds the fill call's count. For example, a count of 3
                        // from both calls gives three Policy objects, each built from policies[i]
                        // with the handle and vault ID.
                        sPolicies[i] = new Policy(this.serverHandle, this.storageVault.VaultID, policies[i]);
                    }
                }
                // return data
                return sPolicies;
            }
        }

        /// <summary>
        /// Lists the archive volumes that hold filename, using the same two passes with filename
        /// sent on both calls. Zero volumes give an empty array.
        /// </summary>
        public ArchiveVolume[] GetArchiveVolumesForFile(string filename)
        {
            tsmErr err = tsmErr.TSME_NO_ERROR;
            uint avCnt = 0;

            // get the number of archive volumes 
            avCnt = AdapterFactory.GetInstance().TsmVaultFileGetArchiveVolumes(IntPtr.Zero, ref err, this.serverHandle, this.storageVault.VaultID, filename, null);
            // evaluate the result code
            ErrorHandling.EvaluateErrorCode(err, "TsmVaultFileGetArchiveVolumes");

            // If the first call reports 2, two tagged structs go out, the second call fills them,
            // and two ArchiveVolume objects come back.
            tsmArchVol[] tsmArchVols = new tsmArchVol[avCnt];
            if (tsmArchVols.Length > 0)
            {
                for (int i = 0; i < tsmArchVols.Length; i++)
                {
                    tsmArchVols[i] = new tsmArchVol();
                    // Size tag on each element, as in Policies.
                    tsmArchVols[i].StructLength = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tsmArchVol));
                }
                // get the archive volumes
                avCnt = AdapterFactory.GetInstance().TsmVaultFileGetArchiveVolumes(IntPtr.Zero, ref err, this.serverHandle, this.storageVault.VaultID, filename, tsmArchVols);
                // evaluate the result code
                ErrorHandling.EvaluateErrorCode(err, "TsmVaultFileGetArchiveVolumes");
            }

            // convert into wrapper objects
            ArchiveVolume[] rVolumes = new ArchiveVolume[avCnt];
            if (rVolumes.Length > 0)
            {
                for (int i = 0; i < rVolumes.Length; i++)
                {
                    rVolumes[i] = new ArchiveVolume(tsmArchVols[i]);
                }
            }
            // return data
            return rVolumes;
        }

        /// <summary>
        /// Lists the media of one archive volume by its ID, using the two-pass pattern. A null
        /// volume throws NullReferenceException at volume.ID before any adapter call.
        /// </summary>
        public ArchiveMedium[] GetMediaForArchiveVolumes(ArchiveVolume volume)
        {
            tsmErr err = tsmErr.TSME_NO_ERROR;
            uint mCnt = 0;

            // get the number of media 
            mCnt = AdapterFactory.GetInstance().TsmVaultArchiveVolumeGetMedia(IntPtr.Zero, ref err, this.serverHandle, this.storageVault.VaultID, volume.ID, null);
            // evaluate the result code
            ErrorHandling.EvaluateErrorCode(err, "TsmVaultArchiveVolumeGetMedia");

            // Zero media leave this array empty and skip the fill call, which gives an empty
            // result.
            tsmMedium[] tsmMedia = new tsmMedium[mCnt];
            if (tsmMedia.Length > 0)
            {
                for (int i = 0; i < tsmMedia.Length; i++)
                {
                    tsmMedia[i] = new tsmMedium();
                    tsmMedia[i].StructLength = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tsmMedium));
                }
                // get the media
                mCnt = AdapterFactory.GetInstance().TsmVaultArchiveVolumeGetMedia(IntPtr.Zero, ref err, this.serverHandle, this.storageVault.VaultID, volume.ID, tsmMedia);
                // evaluate the result code
                ErrorHandling.EvaluateErrorCode(err, "TsmVaultArchiveVolumeGetMedia");
            }

            // convert into wrapper objects
            ArchiveMedium[] mMedia = new ArchiveMedium[mCnt];
            if (mMedia.Length > 0)
            {
                for (int i = 0; i < mMedia.Length; i++)
                {
                    mMedia[i] = new ArchiveMedium(tsmMedia[i]);
                }
            }
            // return data
            return mMedia;
        }

        /// <summary>
        /// Has the server write the vault's archive volume list into the file named by
        /// pOutFileName. Nothing comes back in memory, and the outcome is reported only through
        /// err.
        /// </summary>
        public void GetArchiveVolumeList(string pOutFileName)
        {
            tsmErr err = tsmErr.TSME_NO_ERROR;

            AdapterFactory.GetInstance().TsmVaultListArchiveVolumes(IntPtr.Zero, ref err, this.serverHandle, this.ID, pOutFileName);

            ErrorHandling.EvaluateErrorCode(err, "TsmVaultListArchiveVolumes");
        }

        /// <summary>
        /// Fetches the raw vault info and wraps it; each call queries the server again.
        /// </summary>
        public StorageVaultInfo GetVaultInfo()
        {
            return new StorageVaultInfo(GetVaultInfoFromServer());
        }

        /// <summary>
        /// Returns the raw struct to callers inside the assembly. err and the size tag are set
        /// before the call, and the adapter fills info through ref.
        /// </summary>
        internal tsmVaultInfo GetVaultInfoFromServer()
        {
            tsmErr err = tsmErr.TSME_NO_ERROR;
            tsmVaultInfo info = new tsmVaultInfo();
            info.StructLength = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tsmVaultInfo));

            // get the vault info
            AdapterFactory.GetInstance().TsmVaultGetInfo(
                IntPtr.Zero,
                ref err,
                this.serverHandle,
                this.ID,
                ref info);

            // evaluate the result code
            ErrorHandling.EvaluateErrorCode(err, "TsmVaultGetInfo");

            // return data
            return info;
        }

        /// <summary>
        /// Starts a stored policy by its ID with null as the file argument. The adapter writes
        /// JobID and JobType into job, and the returned Job carries them along with the handle. A
        /// null policy throws NullReferenceException at policy.ID.
        /// </summary>
        public Job TriggerPolicy(Policy policy)
        {
            tsmErr err = tsmErr.TSME_NO_ERROR;
            tsmJob job = new tsmJob();
            job.StructLength = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tsmJob));

            AdapterFactory.GetInstance().TsmVaultTriggerPolicy(
                    IntPtr.Zero,
                    ref err,
                    this.serverHandle,
                    this.ID,
                    policy.ID,
                    null,
                    ref job
                );
            // evaluate the result code
            ErrorHandling.EvaluateErrorCode(err, "TsmVaultTriggerPolicy");
            // Built from the fields the native call wrote into the ref struct; only StructLength
            // was set before the call.
            return new Job(this.serverHandle, job.JobID, job.JobType);
        }

        /// <summary>
        /// Same as the policy-only overload, but filtersFileName is passed as the file argument.
        /// </summary>
        public Job TriggerPolicy(Policy policy, string filtersFileName)
        {
            tsmErr err = tsmErr.TSME_NO_ERROR;
            tsmJob job = new tsmJob();
            job.StructLength = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tsmJob));

            AdapterFactory.GetInstance().TsmVaultTriggerPolicy(
                    IntPtr.Zero,
                    ref err,
                    this.serverHandle,
                    this.ID,
                    policy.ID,
                    filtersFileName,
                    ref job
                );
            // evaluate the result code
            ErrorHandling.EvaluateErrorCode(err, "TsmVaultTriggerPolicy");
            return new Job(this.serverHandle, job.JobID, job.JobType);
        }

        /// <summary>
        /// Starts an application-defined policy given by policyFileName, instead of a stored
        /// Policy, through TsmVaultTriggerAppDefinedPolicy with null as the file argument.
        /// </summary>
        public Job TriggerPolicy(string policyFileName)
        {
            tsmErr err = tsmErr.TSME_NO_ERROR;
            tsmJob job = new tsmJob();
            job.StructLength = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tsmJob));

            AdapterFactory.GetInstance().TsmVaultTriggerAppDefinedPolicy(
                    IntPtr.Zero,
                    ref err,
                    this.serverHandle,
                    this.ID,
                    policyFileName,
                    null,
                    ref job
                );

            // evaluate the result code
            ErrorHandling.EvaluateErrorCode(err, "TsmVaultTriggerAppDefinedPolicy");
            return new Job(this.serverHandle, job.JobID, job.JobType);
        }

        /// <summary>
        /// Application-defined policy, with filtersFileName passed as the file argument.
        /// </summary>
        public Job TriggerPolicy(string policyFileName, string filtersFileName)
        {
            tsmErr err = tsmErr.TSME_NO_ERROR;
            tsmJob job = new tsmJob();
            job.StructLength = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tsmJob));

            AdapterFactory.GetInstance().TsmVaultTriggerAppDefinedPolicy(
                    IntPtr.Zero,
                    ref err,
                    this.serverHandle,
                    this.ID,
                    policyFileName,
                    filtersFileName,
                    ref job
                );

            // evaluate the result code
            ErrorHandling.EvaluateErrorCode(err, "TsmVaultTriggerAppDefinedPolicy");
            return new Job(this.serverHandle, job.JobID, job.JobType);
        }

        /// <summary>
        /// Queries the vault's data source as a standard file system. The vault type sent is fixed
        /// here and Type is not checked. The ref struct's type picks the matching adapter overload
        /// at compile time.
        /// </summary>
        public StandardFileSystemInfo GetStdDataSourceInfo()
        {
            tsmErr err = tsmErr.TSME_NO_ERROR;
            tsmStdFileSysInfo stdInfo = new tsmStdFileSysInfo();
            stdInfo.StructLength = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tsmStdFileSysInfo));
            AdapterFactory.GetInstance().TsmVaultDataSourceGetInfo(
                IntPtr.Zero,
                ref err,
                this.serverHandle,
                this.storageVault.VaultID,
                tsmVaultType.tsmVT_StandardFileSystem,
                ref stdInfo);
            // evaluate the result code
            ErrorHandling.EvaluateErrorCode(err, "TsmVaultDataSourceGetInfo");
            return new StandardFileSystemInfo(stdInfo);
        }

        /// <summary>
        /// Same pattern, with tsmVT_PoINT_TAFS and a tsmTafsInfo struct.
        /// </summary>
        public TafsInfo GetTafsDataSourceInfo()
        {
            tsmErr err = tsmErr.TSME_NO_ERROR;
            tsmTafsInfo tafsInfo = new tsmTafsInfo();
            tafsInfo.StructLength = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tsmTafsInfo));
            AdapterFactory.GetInstance().TsmVaultDataSourceGetInfo(
                IntPtr.Zero,
                ref err,
                this.serverHandle,
                this.storageVault.VaultID,
                tsmVaultType.tsmVT_PoINT_TAFS,
                ref tafsInfo);
            // evaluate the result code
            ErrorHandling.EvaluateErrorCode(err, "TsmVaultDataSourceGetInfo");
            return new TafsInfo(tafsInfo);
        }

        /// <summary>
        /// Same pattern, with tsmVT_PoINT_VFS; the filled tsmVfsInfo is wrapped in a VfsInfo.
        /// </summary>
        public VfsInfo GetVfsDataSourceInfo()
        {
            tsmErr err = tsmErr.TSME_NO_ERROR;
            tsmVfsInfo vfsInfo = new tsmVfsInfo();
            vfsInfo.StructLength = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tsmVfsInfo));
            AdapterFactory.GetInstance().TsmVaultDataSourceGetInfo(
                IntPtr.Zero,
                ref err,
                this.serverHandle,
                this.storageVault.VaultID,
                tsmVaultType.tsmVT_PoINT_VFS,
                ref vfsInfo);
            // evaluate the result code
            ErrorHandling.EvaluateErrorCode(err, "TsmVaultDataSourceGetInfo");
            return new VfsInfo(vfsInfo);
        }

        /// <summary>
        /// Same pattern, with the vault type and struct for this kind of data source.
        /// </summary>
        public NetAppFasInfo GetNetAppFasDataSourceInfo()
        {
            tsmErr err = tsmErr.TSME_NO_ERROR;
            tsmNetAppFasInfo netAppFasInfo = new tsmNetAppFasInfo();
            netAppFasInfo.StructLength = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tsmNetAppFasInfo));
            AdapterFactory.GetInstance().TsmVaultDataSourceGetInfo(
                IntPtr.Zero,
                ref err,
                this.serverHandle,
                this.storageVault.VaultID,
                tsmVaultType.tsmVT_NetApp_FAS,
                ref netAppFasInfo);
            // evaluate the result code
            ErrorHandling.EvaluateErrorCode(err, "TsmVaultDataSourceGetInfo");
            return new NetAppFasInfo(netAppFasInfo);
        }

        /// <summary>
        /// Same pattern; the file-mover struct carries three inline strings that are passed to the
        /// wrapper.
        /// </summary>
        public EMCFileMoverInfo GetEMCFileMoverDataSourceInfo()
        {
            tsmErr err = tsmErr.TSME_NO_ERROR;
            tsmEmcFileMoverInfo emcFileMoverInfo = new tsmEmcFileMoverInfo();
            emcFileMoverInfo.StructLength = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tsmEmcFileMoverInfo));
            AdapterFactory.GetInstance().TsmVaultDataSourceGetInfo(
                IntPtr.Zero,
                ref err,
                this.serverHandle,
                this.storageVault.VaultID,
                tsmVaultType.tsmVT_EMC_FileMover,
                ref emcFileMoverInfo);
            // evaluate the result code
            ErrorHandling.EvaluateErrorCode(err, "TsmVaultDataSourceGetInfo");
            return new EMCFileMoverInfo(emcFileMoverInfo);
        }
    }
}
