namespace BELTAVEL.Data.PDDriver
{
    /// <summary>
    /// Ping Types available
    /// </summary>
    public enum PingType
    {
        /// <summary>
        /// Narrowband used in deep water for near field velocity
        /// verification
        /// </summary>
        Narrowband = 1,

        /// <summary>
        /// Broadband Mode
        /// </summary>
        Broadband,

        /// <summary>
        /// Bottom Tracking
        /// </summary>
        BottomTrack
    };
}
