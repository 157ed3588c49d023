/*
 * Declares the job, media, message, policy, server, tier and vault codes as enums with fixed
 * numeric values, plus structs laid out sequentially with fixed-size inline Unicode strings so
 * they can be marshalled as flat blocks. Several enums give extra alias names to existing values,
 * so one number can be written under more than one name.
 */
using System.Runtime.InteropServices;

namespace PoINT.TSM.Base
{
    //JobTypes
    public enum tsmJobType
    {
        /// <summary>
        /// The alias below shares value 0, so both names compare equal, and ToString on 0 is not
        /// guaranteed to pick either one.
        /// </summary>
        tsmJT_Unknown = 0, tsmJT_Migration = 1, tsmJT_Archive = 2,
        // name used by the web client
        tsmUnknownJob = tsmJT_Unknown
    }

    //MediaFamily
    public enum tsmMediaFamily
    {
        tsmMF_Unspecified = 0, tsmMF_HD_NAS = 1, tsmMF_Optical = 2, tsmMF_Tape = 3
    }

    //MediaTypes
    public enum tsmMediaType
    {
        /// <summary>
        /// The numbers skip 6 and 21 to 23, which is why each value is set explicitly; casting one
        /// of those integers yields an unnamed value rather than an error.
        /// </summary>
        tsmMT_Unspecified = 0,  tsmMT_HD = 1,  tsmMT_NAS = 2, tsmMT_CD_R = 3, tsmMT_CD_RW = 4, tsmMT_DVD_MINUS_R = 5, tsmMT_DVD_MINUS_RW = 7,  tsmMT_DVD_PLUS_R = 8, tsmMT_DVD_PLUS_R_DL = 9, tsmMT_DVD_PLUS_RW = 10, 
        tsmMT_DVD_PLUS_RW_DL = 11, tsmMT_DVD_RAM = 12, tsmMT_MO_WO = 13, tsmMT_MO_RW = 14, tsmMT_UDO1_WO = 15, tsmMT_UDO1_RW = 16, tsmMT_UDO2_WO = 17, tsmMT_UDO2_RW = 18, tsmMT_BD_R= 19, 
        tsmMT_BD_RE = 20, tsmMT_LTO2 = 24, tsmMT_LTO3 = 25, tsmMT_LTO4 = 26, tsmMT_LTO5 = 27, tsmMT_LTO6 = 28
    }

    //ModuleInfo
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct tsmModuleInfo
    {
        /// <summary>
        /// Each ByValTStr field is a fixed inline UTF-16 buffer, so this struct marshals to
        /// (64+64+32+17)×2 = 354 bytes, and longer strings are cut to SizeConst−1 characters plus a
        /// terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string CopyrightID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string ModuleID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string VersionID;
        /// <summary>
        /// A size of 17 leaves room for at most 16 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        public string SerialNumber;
    }

    //MsgTags
    public enum tsmMsgTag
    {
        tsmMT_PureText = 0, tsmMT_FmtText = 1, tsmMT_PathText = 2
    }

    //MsgTypes
    public enum tsmMsgType
    {
        tsmMT_Info = 0, tsmMT_Warning = 1, tsmMT_Error = 2, tsmMT_Panic = 3
    }
   
    //PolicyTypes
    public enum tsmPolicyType
    {
        tsmPT_Unspecified = 0, tsmPT_Migration = 1, tsmPT_Archive = 2
    }

    //ServerTypes
    public enum tsmSrvType
    {
        tsmST_Unknown = 0, tsmST_PA = 1, tsmST_CYTERIA = 2
    }

   //TierSpeces
    public enum tsmTierSpec
    {
        tsmTS_Unspecified = 0, tsmTS_Performance = 1, tsmTS_Capacity = 2, tsmTS_Archive = 3
    }

    //VaultType
    public enum tsmVaultType
    {
        tsmVT_Unspecified = 0, tsmVT_StandardFileSystem = 1, tsmVT_PoINT_VFS = 2, tsmVT_PoINT_TAFS = 3, tsmVT_NetApp_FAS = 4, tsmVT_EMC_FileMover = 5,
        // names used by the web client (002) and the management service (017)
        tsmStandardVault = tsmVT_StandardFileSystem, tsmTafsVault = tsmVT_PoINT_TAFS, tsmNetAppVault = tsmVT_NetApp_FAS, tsmEMCVault = tsmVT_EMC_FileMover,
        /// <summary>
        /// These aliases add no new values, so Enum.Parse accepts any of the names for the same
        /// number.
        /// </summary>
        TSM_VAULT_TYPE_NA = tsmVT_Unspecified, TSM_VAULT_TYPE_STANDARD_FS = tsmVT_StandardFileSystem, TSM_VAULT_TYPE_VO_VFS = tsmVT_PoINT_VFS,
        TSM_VAULT_TYPE_TAFS = tsmVT_PoINT_TAFS, TSM_VAULT_VO_NETAPP_FILER = tsmVT_NetApp_FAS, TSM_VAULT_VO_EMC_DRIVER = tsmVT_EMC_FileMover
    }

    //VfsInfo
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct tsmVfsInfo
    {
        /// <summary>
        /// With 4 bytes of uint and (256+1024+256)×2 bytes of text, Marshal.SizeOf gives 3076 for
        /// this struct.
        /// </summary>
        public uint StructLength;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AgentSysName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string VfsMountPath;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string VfsFolderName;
    }

    //NetAppFasInfo
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct tsmNetAppFasInfo
    {
        /// <summary>
        /// This struct marshals to 4 + (256+256+1024+1024)×2 = 5124 bytes.
        /// </summary>
        public uint StructLength;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AgentSysName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string NetAppSysName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string NetAppVolName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string NetAppVolPath;
    }
}
