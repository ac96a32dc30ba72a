namespace BELTAVEL.Data
{
    /// <summary>
    /// Horizontal components of an earth velocity.
    /// </summary>
    public enum EarthUV
    {
        East = 0,
        North = 1
    }

    /// <summary>
    /// Components of a transformed velocity; Beams is the count of values per cell.
    /// </summary>
    public enum BeamVelocity
    {
        IdxX = 0,
        IdxY = 1,
        IdxUp = 2,
        IdxError = 3,
        Beams = 4
    }

    /// <summary>
    /// Bank of a flow data record.
    /// </summary>
    public static class Bank
    {
        public const int Left = 0;
        public const int Right = 1;
    }

    /// <summary>
    /// Water modes of the fixed leader.
    /// </summary>
    public static class BeamMode
    {
        public const int MODE_15 = 15;
    }

    /// <summary>
    /// PD0 data definitions.
    /// </summary>
    public static class AdcpDefs
    {
        public const int PD0_BEAMS = 4;
    }
}
