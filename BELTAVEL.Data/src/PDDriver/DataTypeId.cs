/*
 * Numeric identifiers that label data types, grouped by family so that related records share a
 * base value.
 */
namespace BELTAVEL.Data.PDDriver
{
    public enum DataTypeId
    {
        FixedLeader = 0x0000,
        /// <summary>
        /// Each NB identifier is its base identifier plus one, as 0x0000 becomes 0x0001 and 0x0100
        /// becomes 0x0101.
        /// </summary>
        FixedLeaderNB = 0x0001,
        WavesParameters = 0x000B,
        WavesParameters2 = 0x000C,
        /// <summary>
        /// Surface layer identifiers add 0x10 to the matching base, as 0x0100 becomes 0x0110.
        /// </summary>
        SurfaceLayerLeader = 0x0010,

        VariableLeader = 0x0080,
        VariableLeaderNB = 0x0081,
        InstrumentTransformationMatrix = 0x3200,
        BottomTrack = 0x0600,

        NarrowbandWaterMass = 0x1500,

        /// <summary>
        /// The profile bases step by 0x100, from velocity at 0x0100 through status at 0x0500.
        /// </summary>
        VelocityProfile = 0x0100,
        VelocityProfileNB = 0x0101,
        SurfaceLayerVelocityProfile = 0x0110,

        CorrelationProfile = 0x0200,
        CorrelationProfileNB = 0x0201,
        SurfaceLayerCorrelationProfile = 0x0210,

        AmplitudeProfile = 0x0300,
        AmplitudeProfileNB = 0x0301,
        SurfaceLayerAmplitudeProfile = 0x0310,

        PercentGoodProfile = 0x0400,
        PercentGoodProfileNB = 0x0401,
        SurfaceLayerPercentGoodProfile = 0x0410,

        StatusProfile = 0x0500,
        StatusProfileNB = 0x0501,

        NAVData = 0x2000,
        OldSectionData = 0x2020,
        SectionData = 0x2021,
        NmeaData = 0x2022,

        SurfaceTrackStatus = 0x4000,
        SurfaceTrackCommands = 0x4001,
        SurfaceTrackAmplitude = 0x4002,

        VerticalBeamLeader = 0x0F01,
        /// <summary>
        /// Vertical beam profiles keep the same order as the main profiles, stepping by 0x100 from
        /// 0x0A00 to 0x0D00.
        /// </summary>
        VerticalBeamVelocityProfile = 0x0A00,
        VerticalBeamCorrelationProfile = 0x0B00,
        VerticalBeamAmplitudeProfile = 0x0C00,
        VerticalBeamPercentGoodProfile = 0x0D00,

        /// <summary>
        /// These four identifiers run consecutively from 0x7000.
        /// </summary>
        SentinelVSystemConfiguration = 0x7000,
        SentinelVPingSetup = 0x7001,
        SentinelVADCData = 0x7002,
        SentinelVFeaturesDataID = 0x7003,

        VerticalBeamRange = 0x4100,

        DiagnosticData = 0x8001,
        // Rawfile Records
        FlowData = 0x8002,
        HighRSSIData = 0x8003,
        NoiseSnrData = 0x8004,

        ISMRawData = 0x5901,
        ISMAttitudeData = 0x5902,
    };
}
