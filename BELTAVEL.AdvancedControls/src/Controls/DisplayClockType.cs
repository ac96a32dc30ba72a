/*
 * Selects which clock is shown: both, local time, or GMT.
 */
namespace BELTAVEL.AdvancedControls.Controls
{
    public enum DisplayClockType
    {
        Both,
        Local,
        GMT,
    }
}
