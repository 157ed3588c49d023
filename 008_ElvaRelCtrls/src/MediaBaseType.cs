/*
 * Media kinds as single-bit flags, so several can be combined with a bitwise OR.
 */
using System;

namespace ElvaRel.Ctrls
{
    [Flags]
    public enum MediaBaseType : uint
    {
        Unknown = 0,
        CD = 0x01,
        CD_R = 0x02,
        MO = 0x04,
        WORM = 0x08,
        DVD = 0x10,
        DVD_RAM = 0x20,
        DVD_R = 0x40,
        BD_RAM = 0x80,
        DVD_RW = 0x100,
        CD_RW = 0x200,
        DVD_PLUS_R = 0x400,
        DVD_PLUS_RW = 0x800,
        PDD_RAM = 0x1000,
        PDD_WO = 0x2000,
        VSET = 0x4000,
        UDO_RAM = 0x8000,
        UDO2_RAM = 0x20000,
        UDO2_WO = 0x40000,
        BD_ROM = 0x10000000,
        UDO_WO = 0x20000000,
        DVD_PLUS_R_DL = 0x40000000,
        /// <summary>
        /// Top bit; the uint base type is what lets 0x80000000 fit, since it exceeds the maximum of
        /// int.
        /// </summary>
        BD_RSR = 0x80000000
    }
}
