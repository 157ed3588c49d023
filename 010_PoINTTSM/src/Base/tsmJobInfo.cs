/*
 * Size-tagged job status record filled by TsmVaultGetJobStatus.
 */
using System.Runtime.InteropServices;

namespace PoINT.TSM.Base
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct tsmJobInfo
    {
        public uint StructLength;
        public tsmJobStatus Status;
    }
}
