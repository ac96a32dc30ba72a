namespace BELTAVEL.Data.PDDriver
{
    /// <summary>
    /// Intensity bump method options
    /// </summary>
    public enum IntensityBumpMethod
    {
        Slant,
        Vertical,
        Both
    }
}
