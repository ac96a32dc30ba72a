using System;

namespace BELTAVEL.Data.PDDriver
{
    /// <summary>
    /// Sensor types available on the ADCP.
    /// </summary>
    [Flags]
    public enum SensorTypes
    {
        Temperature = 0x001,
        Salinity = 0x002,
        Roll = 0x004,
        Pitch = 0x008,
        Heading = 0x010,
        Depth = 0x020,
        SpeedOfSound = 0x040,
    }
}
