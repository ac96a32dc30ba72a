/*
 * Copies the settings recorded in PD0 ensembles into a Deployment, writing each value into a
 * setting looked up by SettingId. PD0ToDeployment takes the first, second, third and last
 * ensembles and picks the standard or NB leader of each. The first ensemble supplies most values,
 * and the second supplies depth and mounting orientation. The second and third ensembles give the
 * ensemble interval, and the first and last give the deployment duration. The method finishes by
 * deriving the averaging interval and raising the deployment's change notification.
 */
using System;
using BELTAVEL.Data.DataTypes;
using BELTAVEL.Data.PDDriver;

namespace BELTAVEL.Data.PDDriver
{
  /// <summary>
  /// Converter for PD0 data to Deployment program.
  /// </summary>
  public class PD0ToDeploymentConverter
  {
    /// <summary>
    /// Static function to convert PD0 data to current deployment
    /// with first and last ensembles.
    /// Type of ensemble is defined inside.
    /// </summary>
    /// <param name="first">PD0 ensemble for the first deployment ensemble.</param>
    /// <param name="last">PD0 ensemble for the last deployment ensemble.</param>
    /// <param name="middle1">PD0 ensemble for the second deployment ensemble.</param>
    /// <param name="middle2">PD0 ensemble for the third deployment ensemble.</param>
    /// <param name="deployment">Current deployment to convert the PD0 data.</param>
    public static void PD0ToDeployment( PD0Ensemble first, PD0Ensemble last, PD0Ensemble middle1, PD0Ensemble middle2, Deployment deployment )
    {
      // Uses the standard leader when present and falls back to the NB leader. The same pattern is
      // used for every ensemble below, and it gives null only when both are absent.
      VariableLeader firstVarLead = ( first.VariableLeader != null ) ? first.VariableLeader : ( first.VariableLeaderNB != null ) ? first.VariableLeaderNB : null;
      FixedLeader firstFixLead = ( first.FixedLeader != null ) ? first.FixedLeader : ( first.FixedLeaderNB != null ) ? first.FixedLeaderNB : null;

      // Without these the deployment is left untouched. A null middle2 is allowed and only skips
      // the ensemble interval.
      if ( firstVarLead == null || firstFixLead == null || middle1 == null || last == null )
      {
        return;
      }
      
      VariableLeader secondVarLead = ( middle1.VariableLeader != null ) ? middle1.VariableLeader : ( middle1.VariableLeaderNB != null ) ? middle1.VariableLeaderNB : null;
      FixedLeader secondFixLead = ( middle1.FixedLeader != null ) ? middle1.FixedLeader : ( middle1.FixedLeaderNB != null ) ? middle1.FixedLeaderNB : null;
      VariableLeader thirdVarLead = ( middle2 != null ) ? ( middle2.VariableLeader != null ) ? middle2.VariableLeader : ( middle2.VariableLeaderNB != null ) ? middle2.VariableLeaderNB : null : null;
      VariableLeader lastVarLead = ( last.VariableLeader != null ) ? last.VariableLeader : ( last.VariableLeaderNB != null ) ? last.VariableLeaderNB : null;

      #region Deployment Values
      #region Deployment Settings
      Setting depth = deployment.GetSettingById( SettingId.FirstSetting );
      // Depth comes from the second ensemble when it has a leader, otherwise from the first. A
      // negative depth such as -0.3 is stored as 0.
      double firstDepth = ( secondVarLead == null ) ? firstVarLead.PreciseDepth : secondVarLead.PreciseDepth;
      if (firstDepth < 0.0)
          firstDepth = 0;

      depth.Value = Convert.ToDouble(firstDepth);
      // The converted depth also becomes the setting's default.
      depth.Limits.Default = depth.Value;

      // Salinity
      deployment.GetSettingById( SettingId.Salinity ).Value = firstVarLead.Salinity;

      // Magnetic Variation
      deployment.GetSettingById( SettingId.MagVar ).Value = firstFixLead.HeadingBias;

      // Each sampling flag is 1 when the first ensemble carries that data block and 0 when it does
      // not.
      deployment.GetSettingById( SettingId.JanusProfileSamplingEnabled ).Value = Convert.ToDouble( first.VelocityProfile != null );
      deployment.GetSettingById( SettingId.VerticalProfileSamplingEnabled ).Value = Convert.ToDouble( first.VerticalBeamVelocityProfile != null );
      deployment.GetSettingById( SettingId.BottomTrackSamplingEnabled ).Value = Convert.ToDouble( first.BottomTrack != null );
      deployment.GetSettingById( SettingId.VerticalRangeSamplingEnabled ).Value = Convert.ToDouble( first.VerticalBeamRange != null );

      // Janus Ping Count
      deployment.GetSettingById( SettingId.JanusProfilePingCount ).Value = firstFixLead.Pings;

      // Vertical Ping Count
      Setting vertProfPingCount = deployment.GetSettingById( SettingId.VerticalProfilePingCount );
      // With no vertical beam leader the vertical ping count is 0, which also turns the vertical
      // profile feature off further down.
      vertProfPingCount.Value = ( first.VerticalBeamLeader != null ) ? first.VerticalBeamLeader.VPings : 0;

      // Bottom track ping count
      deployment.GetSettingById( SettingId.BottomTrackPingCount ).Value = ( first.BottomTrack != null ) ? first.BottomTrack.Pings : 0;

      // Vertical Range Ping Count
      Setting vertRangePingCount = deployment.GetSettingById( SettingId.VerticalRangePingCount );
      // A vertical beam range block counts as one ping. Otherwise the surface track ping count is
      // used, and 0 when neither block exists.
      if ( first.VerticalBeamRange != null )
      {
        vertRangePingCount.Value = 1;
      }
      else if ( first.SurfaceTrackCommandsData != null )
      {
        vertRangePingCount.Value = first.SurfaceTrackCommandsData.Pings;
      }
      else
      {
        vertRangePingCount.Value = 0;
      }

      // Number of cells
      Setting numberOfCellsSetting = deployment.GetSettingById( SettingId.NumberOfCells );
      // This cell count is read back later as the upper bound for the index velocity and high RSSI
      // end cells.
      numberOfCellsSetting.Value = firstFixLead.DepthCells;

      // Water Mode
      deployment.GetSettingById( SettingId.WaterMode ).Value = 0; // Automatic = 0

      // Bandwidth
      deployment.GetSettingById( SettingId.Bandwidth ).Value = firstFixLead.Bandwidth;
      // Ping Interval
      deployment.GetSettingById( SettingId.PingInterval ).Value = firstFixLead.PingInterval.TotalSeconds;
      // Water Temperature
      deployment.GetSettingById( SettingId.Temperature ).Value = firstVarLead.Temperature;
      // Blank
      deployment.GetSettingById( SettingId.Blank ).Value = firstFixLead.Blank;
      // Cell Size
      deployment.GetSettingById( SettingId.CellSize ).Value = firstFixLead.DepthCellSize;

      // Beam Velocity Mode
      deployment.GetSettingById( SettingId.Feature_BottomTrackEnabled ).Value = 1; // Preserved/Ignored = 1
      deployment.GetSettingById( SettingId.Feature_WavesEnabled ).Value = 1; // Preserved/Ignored = 1
      // Derived from the vertical ping count set above, so a count of 0 gives 0 and any positive
      // count gives 1.
      deployment.GetSettingById( SettingId.Feature_VerticalProfileEnabled ).Value = Convert.ToDouble(vertProfPingCount.Value > 0);
      deployment.GetSettingById( SettingId.Feature_VerticalRangeEnabled ).Value = 0;
      #endregion // Deployment Settings

      #region Deployment
      // Set deployment durations
      if ( first != null && last != null )
      {
        // Timestamps are used as DateTime ticks. Taking the absolute difference keeps the duration
        // positive even when the last timestamp is earlier than the first.
        var firstDate = new DateTime( firstVarLead.Timestamp );
        var lastDate = new DateTime( lastVarLead.Timestamp );
        
        var durationSetting = deployment.GetSettingById( SettingId.DeploymentDuration );
        durationSetting.Value = Units.SecondsToDays( Math.Abs( ( lastDate - firstDate ).TotalSeconds ) );
        durationSetting.Limits.Min = 0;
      }

      // Coordinate Transformation
      Setting ct = deployment.GetSettingById( SettingId.CoordinateSystem );
      // The fixed leader's coordinate transform is stored as its integer enum value.
      ct.Value = (int)firstFixLead.CoordinateTransform;

      // Ensemble Interval
      if ( middle1 != null && middle2 != null )
      {
        // The ensemble interval is the time between the second and third ensembles only. Unlike
        // the duration, this difference is not made absolute.
        var deployDate = new DateTime( secondVarLead.Timestamp );
        var last2Date = new DateTime( thirdVarLead.Timestamp );

        Setting ensembleIntervalSetting = deployment.GetSettingById( SettingId.EnsembleInterval );
        ensembleIntervalSetting.Value = Units.SecondsToDays( ( last2Date - deployDate ).TotalSeconds );
        Units.DaysToSeconds( ensembleIntervalSetting.Value );
      }
      #endregion // Deployment

      #region General Settings
      // Stored as 1 when the fixed leader reports a depth sensor, otherwise 0.
      deployment.GetSettingById( SettingId.PressurePresent ).Value = Convert.ToInt32( firstFixLead.DepthSensorAvailable );
      #endregion // General Settings

      #region Application Info
      if ( middle1 != null && deployment.ApplicationInfo != null )
      {
        // Orientation comes from the second ensemble: any nonzero value selects the up-mounted
        // display and zero selects the down-looking buoy display. This is skipped when the
        // deployment has no ApplicationInfo.
        deployment.ApplicationInfo.Display = ( (int)secondFixLead.Orientation != 0 )
          ? AdcpApplicationDisplay.Display_Up_Mounted
          : AdcpApplicationDisplay.Display_Down_Buoy;
      }
      #endregion // Application Info

      #region ADCP
      // First cell range
      deployment.GetSettingById( SettingId.FirstCellPosition ).Value = firstFixLead.FirstCellRange;
      // These four settings keep their current values when the first ensemble has no flow data
      // block.
      Setting minCell = deployment.GetSettingById( SettingId.IndexVelocityStartCell );
      Setting maxCell = deployment.GetSettingById( SettingId.IndexVelocityEndCell );
      Setting elev = deployment.GetSettingById( SettingId.TransducerElevation );
      Setting bank = deployment.GetSettingById( SettingId.Bank );
      if ( first.FlowData != null ) 
      {
        minCell.Value = first.FlowData.IndexVelocityStartCell;
        maxCell.Value = first.FlowData.IndexVelocityEndCell;
        elev.Value = first.FlowData.TransducerElevation;
        // Any nonzero bank code is collapsed to 1.
        bank.Value = first.FlowData.Bank == 0 ? 0 : 1;
      }

      int numberOfCells = (int)numberOfCellsSetting.Value;
      // The end cell is capped to the cell count, so an end cell of 40 with 30 cells becomes 30.
      if ( maxCell.Value > numberOfCells ) 
        maxCell.Value = numberOfCells;

      // Noise
      deployment.GetSettingById( SettingId.AmbientNoiseEnabled ).Value = ( first.NoiseSnrData == null ) ? 0 : 1;

      // RSSI
      deployment.GetSettingById( SettingId.HighRssiEnabled ).Value = ( first.HighRSSIData == null ) ? 0 : 1;
      // The high RSSI end cell is capped to the cell count even when no RSSI block was read, so an
      // earlier value larger than the new count is also reduced.
      Setting highRSSIEndCell = deployment.GetSettingById( SettingId.HighRssiEndCell );
      if ( first.HighRSSIData != null )
      {
        deployment.GetSettingById( SettingId.HighRssiStartCell ).Value = first.HighRSSIData.StartCell;
        highRSSIEndCell.Value = first.HighRSSIData.EndCell;
      }

      if ( highRSSIEndCell.Value > numberOfCells ) 
        highRSSIEndCell.Value = numberOfCells;

      // The instrument name is looked up from the fixed leader's major firmware version.
      deployment.GetSettingById( SettingId.AdcpType ).ValueString = Options.GetADCPName( firstFixLead.MajorFirmwareVersion );
      // The frequency is scaled by 0.001 and formatted with one decimal and the current culture's
      // group separators, so 614400 becomes 614.4.
      deployment.GetSettingById( SettingId.Frequency ).ValueString = ( firstFixLead.Frequency * 0.001 ).ToString( "N1" );
      deployment.GetSettingById( SettingId.BeamAngle ).Value = firstFixLead.BeamAngle;
      deployment.GetSettingById( SettingId.FirmwareVersion ).ValueString = firstFixLead.FirmwareVersion;
      deployment.GetSettingById( SettingId.SerialNumber ).Value = firstFixLead.SerialNumber;
      #endregion // ADCP

      #region Finish Deployment
      // Runs only after every ping count, ping interval and ensemble setting above has been
      // written.
      deployment.AveragingIntervalFromPings();

      // Notify that deployment is complete
      deployment.OnDataChange();
      #endregion // Finish Deployment
      #endregion // Deployment Values
    }
  }
}
