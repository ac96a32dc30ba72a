/*
 * Beam angle codes held in the bits from 8 upward of a 16-bit value.
 */
using System;

namespace BELTAVEL.Data.PDDriver
{
    /// <summary>
    /// Beam Angle Options.
    /// </summary>
    [Flags]
    public enum BeamAngleType
    {
        Angle15Deg = 0,
        Angle20Deg = 0x100,
        Angle30Deg = 0x200,
        OtherAngle = 0x300,
        SentinelVAngle = 1792,
        /// <summary>
        /// This evaluates to 0xFFFF, so the invalid marker stays within 16 bits.
        /// </summary>
        InvalidAngle = -1 & 0xffff,
    }
}
