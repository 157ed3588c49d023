/*
 * Device roles, numbered unspecified 0, primary 1 and secondary 2.
 */
namespace PoINT.TSM.Base
{
    public enum tsmDeviceRole
    {
        tsmDR_Unspecified,
        tsmDR_Primary,
        tsmDR_Secondary
    }
}
