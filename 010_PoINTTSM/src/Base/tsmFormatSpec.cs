/*
 * Sequential format request. DevID marshals as a string pointer, while Label is an inline
 * 129-character buffer.
 */
using System.Runtime.InteropServices;

namespace PoINT.TSM.Base
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct tsmFormatSpec
    {
        public uint StructLength;
        public string DevID;
        public uint SlotNumber;
        public uint DeviceIndex;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.TSM_MAX_LABEL + 1)]
        public string Label;
    }
}
