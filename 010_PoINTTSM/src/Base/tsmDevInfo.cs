/*
 * Sequential, size-tagged device status record. The bool IsOnLine marshals as a 4-byte Win32 BOOL
 * by default.
 */
using System.Runtime.InteropServices;

namespace PoINT.TSM.Base
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct tsmDevInfo
    {
        public uint StructLength;

        public bool IsOnLine;
        public tsmMediaFamily MediaFamily;
        public ulong TotalCapacity;
        public ulong UsedCapacity;
    }
}
