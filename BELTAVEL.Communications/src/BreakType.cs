/*
 * How a port wakes the instrument: the "===" text (SoftwareBreak) or a line break held for a given
 * time (HardwareBreak). CHANGE is used while searching for the baud rate; every value other than
 * SoftwareBreak sends a line break where the port has one.
 */
namespace BELTAVEL.Communications
{
    public enum BreakType
    {
        SoftwareBreak = 0,
        HardwareBreak,
        CHANGE
    }
}
