namespace BELTAVEL.Data.PDDriver
{
    /// <summary>
    /// Triplet Ping Processing Method.
    /// </summary>
    public enum WavesProcessingTripletMethod
    {
        /// <summary>
        /// Use (UVW) algorithm.
        /// </summary>
        Uvw = 0,

        /// <summary>
        /// Use (PUV) algorithim.
        /// </summary>
        Puv
    };
}
