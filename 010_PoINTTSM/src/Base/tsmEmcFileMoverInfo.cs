/*
 * Fixed-layout record for a vault's file-mover data source. Each string is an inline Unicode
 * buffer whose SizeConst includes the terminator, so AgentSysName holds up to 255 characters.
 */
using System.Runtime.InteropServices;

namespace PoINT.TSM.Base
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct tsmEmcFileMoverInfo
    {
        public uint StructLength;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string AgentSysName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string EmcSysName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string EmcFolderPath;
    }
}
