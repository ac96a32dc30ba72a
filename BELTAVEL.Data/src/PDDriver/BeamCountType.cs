/*
 * Beam count codes whose top hex digit of 16 bits equals the count.
 */
using System;

namespace BELTAVEL.Data.PDDriver
{
    /// <summary>
    /// Beam Options.
    /// </summary>
    [Flags]
    public enum BeamCountType
    {
        BeamCount4 = 0x4000,
        BeamCount5 = 0x5000,
    }
}
