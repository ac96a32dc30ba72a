using System;

namespace BELTAVEL.Data.DataTypes
{
    public enum UnitsType
    {
        First,
        Unknown = 0,	// Unknown should get 0; it can be useful when there is uncertainty.
        None,		// Ratio, RPM, Ohms, Flags
        Bytes,		// Bytes
        Celcius,		// Temperature in Celcius
        Fahrenheit,		// Temperature in Fahrenheit
        Counts,		// ADC Counts
        Days,		// Days
        Decibels,		// dB
        Degrees,		// Angle in Degrees
        Radians,		// Angle in Radians
        Feet,		// Depth in feet
        FeetPerSecond,		// Velocity in feet per second (also applies to sea current)
        Meters,		// Depth in meters
        MetersPerSecond,		// Velocity in meters per second (also applies to sea current)
        Feet2,		// Area in square feet
        Feet2PerSecond,		// Cross section in square feet per second
        Meters2,		// Area in square meters
        Meters2PerSecond,		// Cross section in square meters per second
        Feet3,		// Volume in cubic feet
        Feet3PerSecond,		// Discharge in cubic feet per second
        Meters3,		// Volume in cubic meters
        Meters3PerSecond,		// Discharge in cubic meters per second
        Seconds,		// Period in seconds
        Volts,		// Electric tension in volts
        KiloPascal,     // KiloPascal
        WattHour,   // Watt-hour
        KiloHertz,   // Frequency in Kilo Hertz
        CentimetersPerSecond, // Cm/Sec
        Hours,         // hours
        Hertz,         // Frequency in Hertz
        Enumerated,    // Shown as text, not converted
        Last
    }

    public enum UnitsSystemType
    {
        SI,
        English
    }
}
