/*
 * Managed mirrors of the native records, laid out sequentially with Unicode strings, so field
 * order, field types and buffer sizes have to match the native declarations byte for byte;
 * reordering or retyping a field shifts every field after it.
 */
using System.Runtime.InteropServices;

namespace PoINT.TSM.Base
{
    // Records of the native interface that the wrappers and callers use. StructLength is set by the
    // caller; each string is an inline buffer of the given number of characters, terminator included.
    // The records filled through arrays are classes, as Marshal.PtrToStructure(IntPtr, object) needs.

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct tsmMsgStruct
    {
        public tsmMsgType MsgType;
        /// <summary>
        /// SizeConst counts characters, not bytes: with CharSet.Unicode each takes two bytes, so
        /// this buffer occupies 2 × (TSM_MAX_PATH + 1) bytes inline whatever the string's length.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.TSM_MAX_PATH + 1)]
        public string Message;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct tsmSrvInfo
    {
        public uint StructLength;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.TSM_MAX_SYS_NAME + 1)]
        public string ServerSysName;
        public tsmSrvType ServerType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.TSM_MAX_ID + 1)]
        public string ServerVersion;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct tsmVaultInfo
    {
        public uint StructLength;
        /// <summary>
        /// A bool field marshals by default as a 4-byte Win32 BOOL, so with default packing
        /// StructLength fills bytes 0–3, IsOnLine 4–7 and TotalCapacity starts aligned at 8.
        /// </summary>
        public bool IsOnLine;
        public ulong TotalCapacity;
        public ulong UsedCapacity;
        /// <summary>
        /// These two BOOLs take bytes 24–31 after UsedCapacity at 16–23, so ManagedFiles starts at
        /// 32 without padding.
        /// </summary>
        public bool HasCapacityTier;
        public bool HasArchiveTier;
        public ulong ManagedFiles;
        public ulong ManagedBytes;
        public ulong FilesInCapacityTier;
        public ulong ByteInCapacityTier;
        public ulong FilesInArchiveTier;
        public ulong ByteInArchiveTier;
        public ulong NumArchiveVolumes;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct tsmLicenseInfo
    {
        public uint StructLength;
        /// <summary>
        /// The 8-byte field is aligned to an 8-byte boundary, so four padding bytes follow
        /// StructLength and LicensedDataVolume starts at offset 8.
        /// </summary>
        public ulong LicensedDataVolume;
        public ulong UsedDataVolume;
    }

    /// <summary>
    /// Paths holds the data-source paths of the vault, separated by ';'.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct tsmStdFileSysInfo
    {
        public uint StructLength;
        /// <summary>
        /// Plain counts here: 256 and 4096 characters with the terminator, so Paths carries at most
        /// 4095 characters for all paths and their ';' separators together.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AgentSysName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
        public string Paths;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct tsmTafsInfo
    {
        public uint StructLength;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AgentSysName;
        /// <summary>
        /// At most 1023 characters of folder path fit, leaving room for the terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string TafsFolderPath;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct tsmTierInfo
    {
        public uint StructLength;
        public ulong TotalCapacity;
        public ulong UsedCapacity;
    }

    // Passed through by the tier format and archive status calls; no caller reads a field of them.
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct tsmTierFormatSpec
    {
        /// <summary>
        /// With StructLength as its only field the record is 4 bytes long, and the native side has
        /// to expect that size for this type.
        /// </summary>
        public uint StructLength;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct tsmVaultArchiveStatus
    {
        public uint StructLength;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class tsmDevice
    {
        public uint StructLength;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.TSM_MAX_ID + 1)]
        public string DevID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.TSM_MAX_DEV_NAME + 1)]
        public string DevName;
        public tsmDeviceClass DevClass;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class tsmVault
    {
        public uint StructLength;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.TSM_MAX_ID + 1)]
        public string VaultID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.TSM_MAX_NAME + 1)]
        public string VaultName;
        public tsmVaultType VaultType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.TSM_MAX_PATH + 1)]
        public string FolderPath;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class tsmPolicy
    {
        public uint StructLength;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.TSM_MAX_ID + 1)]
        public string PolicyID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.TSM_MAX_POL_NAME + 1)]
        public string PolicyName;
        public tsmPolicyType PolicyType;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class tsmArchVol
    {
        public uint StructLength;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.TSM_MAX_ID + 1)]
        public string ArchVolID;
        /// <summary>
        /// An 8-byte value aligned to an 8-byte boundary, so padding may follow ArchVolID depending
        /// on the size of the ID buffer.
        /// </summary>
        public long ArchVolCreationTime64;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class tsmMedium
    {
        public uint StructLength;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.TSM_MAX_ID + 1)]
        public string MediumID;
        /// <summary>
        /// Read back by ArchiveMedium.MediaType, which together with MediumID is all that wrapper
        /// exposes.
        /// </summary>
        public tsmMediaType MediaType;
    }
}
