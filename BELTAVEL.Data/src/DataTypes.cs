/*
 * Groups enumerations for export formats, ensemble selection, application modes and instrument
 * settings; most number their members from 0 in declaration order, while a few pin explicit values
 * that carry meaning.
 */
namespace BELTAVEL.Data
{
   public enum OutputType
   {
      ExportPD0,
      ExportCSV,
      ExportMATLAB,
      ExportNETCDF,
      ExportSQLITE
   }

   public enum OutputEnsembleRangeType
   {
      AllEnsembles,
      ByEnsembleNumber,
      ByEnsembleTime,
      ByRecordNumber
   }

   public enum ApplicationType
   {
      CurrentsUp,
      CurrentsDown,
      Waves,
      MovingVmdas,
      MovingShip,
      LADCP,

      /// <summary>
      /// AppCount is 6, the number of application modes above it; NBI through OS continue at 7 to
      /// 10, and none sits apart at -1.
      /// </summary>
      AppCount,

      NBI,
      NBC,
      PT3,
      OS,

      none = -1
   }

   public enum SpeedOfSoundMethod
   {
      UseAdcpValue,
      CalculateForEachPing,
      Fixed,

      /// <summary>
      /// Count is 3, the number of methods before it.
      /// </summary>
      Count
   }

   /// <summary>
   /// Each value spells its beams as decimal digits, e.g. Beam134 is 134, with None as 0.
   /// </summary>
   public enum BeamSelectionType
   {
      None = 0,
      Beam12 = 12,
      Beam13 = 13,
      Beam23 = 23,
      Beam123 = 123,
      Beam124 = 124,
      Beam134 = 134,
      Beam234 = 234,
      Beam1234 = 1234
   }

   public enum BeamToMask
   {
      None,
      Beam1,
      Beam2,
      Beam3,
      Beam4
   }

   public enum CPPowerSourceType
   {
      Unlimited,
      InternalBatteries,
      ExternalBatteries,
      Both,
      Custom
   }

   public enum InvalidDataDisplay
   {
      Zero,
      NaN,
      NegativeShort
   }

   public enum ModeType
   {
      /// <summary>
      /// The values are the mode numbers themselves, 2 and 12, not 0 and 1.
      /// </summary>
      Mode2 = 2,
      Mode12 = 12
   }

   public enum OrientationType
   {
      Down,
      Up,
      Horizontal
   }

   public enum PowerSourceType
   {
      Unlimited,
      BatteryPack,
      DCells
   }

   public enum RangeToBoundaryType
   {
      None,
      Pressure,
      Intensity,
      BottomTrack,
      VerticalBeam
   }

   public enum ReferenceType
   {
      Adcp,
      BottomTrack
   }

   public enum VelocityReferenceType
   {
      System,
      BottomTrack,
      GPS_GGA,
      GPS_VTG
   }

   public enum WaterDepthSource
   {
      BottomTrack,
      Manual,
      VerticalBeam,
      Composite,
      Last
   }

   public enum WavesStrategyType
   {
      ContinuousEnsembles,
      WavesPackets,
      EnsembleBursts
   }
}
