namespace BELTAVEL.Data.PDDriver
{
    /// <summary>
    /// NMEA IDs in PD8 Nmea data 
    /// </summary>
    public enum NmeaTypeId
    {
        None = 0x00,
        /// <summary>
        /// Old $xxVTG nmea sentece
        /// </summary>
        OldVtg = 0x65,
        /// <summary>
        /// $xxGGA nmea sentece
        /// </summary>
        Gga = 0x68,
        /// <summary>
        /// $xxVTG nmea sentece
        /// </summary>
        Vtg = 0x69,
        /// <summary>
        /// $xxHDT nmea sentece
        /// </summary>
        Hdt = 0x6A,
        /// <summary>
        /// $xxDBT nmea sentece
        /// </summary>
        Dbt = 0x6B,
    }
}
