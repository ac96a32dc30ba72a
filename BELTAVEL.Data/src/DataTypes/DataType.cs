namespace BELTAVEL.Data.DataTypes
{
   public enum DataType
   {
      FirstDataType = 0,
      None = FirstDataType,
      DataFormat,

      Ensemble,
      DateTime,
      Date,
      Time,
      
      //Mounted in ADCP
      Pitch,
      Roll,
      Heading,
      
      //Measured in ADCP
      Temperature,
      Pressure, //Absolute Pressure
      PressureDepth, //Just pressure converted into depth based on density
      AmplitudeProfile,
      VelocityProfile,
      WaterElevation,

      CellRanges,
      DiagCellRanges,
      DiagVertCellRanges,
      DiagBeam1RSSI,
      DiagBeam2RSSI,
      DiagVertBeamRSSI,

      Stage,
      Beam1Velocity,
      Beam2Velocity,
      Beam3Velocity,
      Beam4Velocity,
      Beam1Intensity,
      Beam2Intensity,
      Beam3Intensity,
      Beam4Intensity,
      AverageIntensity,

      Beam1Correlation,
      Beam2Correlation,
      Beam3Correlation,
      Beam4Correlation,
      AverageCorrelation,

      Beam1PercGood,
      Beam2PercGood,
      Beam3PercGood,
      Beam4PercGood,
      PercGood,
      // Beam
      XVelocity,
      YVelocity,

      DeltaB1B2,

      RSSITheoretical,
      NoiseFloor,
      ProfileRange,

      IndexVelocitySpeed,
      IndexVelocityDir,
      IndexVelocityX,
      IndexVelocityY,
      IndexVelocityIntensity,

      Voltage,
      SpeedOfSound,
      Orientation,

      // Battom Track Bottom Depths
      BtDepth1,
      BtDepth2,
      BtDepth3,
      BtDepth4,
      BtMeanDepth,

      RangeToBoundary,

      // Earth
      Magnitude,
      Direction,

      MagnetometerX,
      MagnetometerY,
      MagnetometerZ,

      RangeToSurface,

      Beam1Noise,
      Beam2Noise,
      AvgNoise,

      Beam1Snr,
      Beam2Snr,
      AvgSnr,

      Beam1IVIntensity,
      Beam2IVIntensity,

      BtVel1,
      BtVel2,
      BtVel3,
      BtVel4,

      Hs,
      Tp,
      Dp,
      WL,

      // DeltaTime calculated (not from ADCP) between ensembles/packets
      DeltaTime,
      LastDataType,

      // This section of the enumeration is used for statistical data
      // and cannot be moved.
      EnsembleCount,
      EnsembleMin,
      EnsembleMax,

      HeadingCount,
      HeadingMin,
      HeadingMax,


      PitchCount,
      PitchMin,
      PitchMax,

      RollCount,
      RollMin,
      RollMax,

      XPos,
      YPos,

      Salinity
   }
}
