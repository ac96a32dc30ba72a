/*
 * Numbers three edit data kinds from zero: Double is 0, Int 1, String 2.
 */
namespace BELTAVEL.Controls.Common
{
    using System;

    /// <summary>
    /// Use this enum to determine the data type for the edit control.
    /// </summary>
    public enum EditType
    {
        Double = 0,
        Int,
        String
    }
}
