using System.Linq;

namespace BELTAVEL.Data.PDDriver
{
    /// <summary>
    /// Serial port sensor configuration.<br/>
    /// Note: This options sets or queries, depending on the function called. 
    /// If it queries a magic value -1 is replaced with the current 
    /// configuration for the non queried sensor.
    /// </summary>
    public enum SensorConfigType
    {
        /// <summary>
        /// No external sensors.<br/>
        /// NOTE: This should only be used in a query.
        /// </summary>
        None = 0,
        /// <summary>
        /// Heading, Roll, Pitch available from external sensor.
        /// </summary>
        Config1,
        /// <summary>
        /// Heading available from external sensor.
        /// </summary>
        Config2,
        /// <summary>
        /// Heading, Pitch available from external sensor.
        /// </summary>
        Config3,
    }
}
