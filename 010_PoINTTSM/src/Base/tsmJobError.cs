/*
 * Job error record that pairs a tsmErr code with an inline 4096-character message buffer.
 */
using System.Runtime.InteropServices;

namespace PoINT.TSM.Base
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct tsmJobError
    {
        public uint StructLength;
        public tsmErr Code;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
        public string Message;
    }
}
