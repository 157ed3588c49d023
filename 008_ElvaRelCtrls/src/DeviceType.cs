using System;

namespace ElvaRel.Ctrls
{
    /// <summary>
    /// Defines the possible device types of storage device.
    /// </summary>
    [Flags]
    public enum DeviceType
    {
        /// <summary>
        /// Flag values can be combined, for example Jukebox | Tape gives 0x42; Unknown is zero.
        /// </summary>
        Unknown = 0x0,
        SingleDrive = 0x01,
        Jukebox = 0x02,
        Autoloader = 0x04,
        DiscChanger = 0x08,
        Virtual = 0x10,
        Remote = 0x20,
        Tape = 0x40,
        DeviceGroup = 0x80,
        VVI = 0x100,
        Cloud = 0x200
    }
}
