/*
 * Sequential job record used by the trigger and format calls. JobID is an inline 64-character
 * buffer that includes the terminator.
 */
using System.Runtime.InteropServices;

namespace PoINT.TSM.Base
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct tsmJob
    {
        public uint StructLength;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.TSM_MAX_ID + 1)]
        public string JobID;
        public tsmJobType JobType;
    }
}
