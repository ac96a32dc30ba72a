/*
 * Identifies each computed result; members take consecutive values from 0 in declaration order, so
 * inserting one shifts every later value.
 */
using System.Xml.Serialization;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Data.DataTypes
{
   public enum ModelResultId
   {
      /// <summary>
      /// First and FirstCellPosition share value 0, giving a start point for loops over the ids.
      /// </summary>
      First = 0,
      FirstCellPosition = First,
      LastCellPosition,
      MaximumBottomTrackRange,
      MaximumProfilingRange,
      ProfilingStandardDeviation,
      EnsembleSizeInBytes,
      DataPerNBBurstInBytes,
      DataPerBBBurstInBytes,
      DataPerInterleavedEnsembleInBytes,
      DataPerInterleavedBurstInBytes,
      DeploymentMemoryUsedInBytes,
      PowerUsage,
      BatteryPackUsage,
      MaximumDeploymentDuration,
      Transmit,
      MinimumPingInterval,
      PingInterval,
      MinimumEnsembleInterval,
      EnsembleInterval,
      WPPingTime,
      BTPingTime,
      VPPingTime,
      VRPingTime,
      SerialOutputTime,
      DeploymentDurationPerBatteryPack,

      // ADCP
      BaudRate,

      //Wave Mode 34
      FirstCellPositionNB,
      /// <summary>
      /// The Wave Mode 34 group continues the same numbering after BaudRate.
      /// </summary>
      LastCellPositionNB,
      TransmitNB,
      ProfilingStandardDeviationBB_CM,
      ProfilingStandardDeviationNB_CM,
      MaximumProfilingRangeNB,
      EnsembleSizeInBytesNB,
      TotalDataPerInterleavedBurst34InBytes,
      TotalDataPerNarrowbandEnsembleInBytes,
      TotalDataPerBroadbandEnsembleInBytes,
      RawDataPerHourInBytes,
      ProcessedDataPerHourInBytes,
      MinimumPingIntervalBB,
      MinimumPingIntervalNB,
      PingsPerBurst,

      /// <summary>
      /// Last follows every real id, so its value equals their count and marks the loop end.
      /// </summary>
      Last
   }
}
