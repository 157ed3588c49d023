/*
 * Module names and length limits for the native layer. Where the shown structs use a limit,
 * SizeConst adds one for the terminator: TSM_MAX_ID 63 gives a 64-character JobID buffer.
 */
namespace PoINT.TSM.Base
{
    class Constants
    {
        internal const string BASEMODULENAME = "DLLTSM";
        internal const string MODULEFILENAME = "DLLTSM64.dll";


        public const int TSM_MAX_FD_NAME = 255;

        public const int TSM_MAX_PATH = 1023;

        public const int TSM_MAX_ID = 63;

        public const int TSM_MAX_SYS_NAME = 255;

        public const int TSM_MAX_VOL_NAME = 1023;

        public const int TSM_MAX_POL_NAME = 255;

        public const int TSM_MAX_DEV_NAME = 255;

        public const int TSM_MAX_NAME = 255;

        public const int TSM_MAX_LABEL = 128;
    }
}
