/*
 * Device kinds, numbered 0 (tsmDC_Unspecified) through 5 (tsmDC_ObjectStore).
 */
namespace PoINT.TSM.Base
{
    public enum tsmDeviceClass
    {
        tsmDC_Unspecified,
        tsmDC_HD_NAS,
        tsmDC_Autoloader,
        tsmDC_Library,
        tsmDC_SingleDrives,
        tsmDC_ObjectStore
    }
}
