/*
 * Data protection setting: Off is zero, followed by two numbered modes.
 */
namespace ElvaRel.Ctrls
{
    public enum DataProtectionMode
    {
        Off = 0,
        Mode1 = 1,
        Mode2 = 2
    }
}
