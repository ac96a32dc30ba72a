using System;
using System.Linq;
using BELTAVEL.Data.DataTypes;
using BELTAVEL.Data.PDDriver;

namespace BELTAVEL.Data.PDDriver
{
  /// <summary>
  /// Class to convert PD0 data to processing values.
  /// </summary>
  public class PD0ToProcessingConverter
  {
    /// <summary>
    /// Update the size from the PD0 file info.
    /// </summary>
    /// <param name="size">The size of the file.</param>
    /// <param name="processing">The Processing set to update.</param>
    public static void FileInfoToProcessing( long size, Processing processing )
    {
      processing.GetSettingById(SettingId.FileSize).Value = size;
    }

    /// <summary>
    /// Update the first date time from the PD0 time stamp.
    /// </summary>
    /// <param name="timeStamp">The PD0 time stamp.</param>
    /// <param name="processing">The Proceesing set to update.</param>
    public static void UpdateFirstDateTime( long timeStamp, Processing processing )
    {
      double date = 0;
      double time = 0;
      PD0Ensemble.ConvertEnsembleTimeStampToOADateTime( timeStamp, ref date, ref time );
      var first = processing.GetSettingById(SettingId.FirstEnsembleDate);
      var firstTime = processing.GetSettingById(SettingId.FirstEnsembleTime);
      first.Value = date;
      first.Limits.Default = first.Value;
      firstTime.Value = time;
      firstTime.Limits.Default = firstTime.Value;
    }

    /// <summary>
    /// Update the last date time from the PD0 time stamp.
    /// </summary>
    /// <param name="timeStamp">The PD0 time stamp.</param>
    /// <param name="processing">The Proceesing set to update.</param>
    public static void UpdateLastDateTime( long timeStamp, Processing processing, bool check = false )
    {
      double date = 0;
      double time = 0;
      PD0Ensemble.ConvertEnsembleTimeStampToOADateTime( timeStamp, ref date, ref time );
      var last = processing.GetSettingById(SettingId.LastEnsembleDate);
      var lastTime = processing.GetSettingById(SettingId.LastEnsembleTime);

      // Only set if greater
      if (check)
      {
        if (date < last.Value || (date == last.Value && time < lastTime.Value))
          return;
      }

      last.Value = date;
      last.Limits.Default = last.Value;
      lastTime.Value = time;
      lastTime.Limits.Default = lastTime.Value;

      // Notify of changes to the processing data
      if (check)
        processing.OnDataChange();
    }

    /// <summary>
    /// Copy values from a processing object to a deployment object
    /// </summary>
    /// <param name="deployment">Deployment object.</param>
    /// <param name="processing">Processing object.</param>
    public static void ProcessingToDeployment(Deployment deployment, Processing processing)
    {
      foreach (var setting in processing.Settings)
      {
        var depSetting = deployment.GetSettingById(setting.Id);

        if (depSetting != null)
        {
          depSetting.Value = setting.Value;
          depSetting.ValueString = setting.ValueString;
        }
      }
    }

    /// <summary>
    /// Static function to convert PD0 data to current processing project.
    /// If last is null or first has no leaders, no change will occur.
    /// </summary>
    /// <param name="first">First PD0 Ensemble to convert.</param>
    /// <param name="last">Last PD0 Ensemble to convert.</param>
    /// <param name="middle">Middle PD0 Ensemble of two ensembles.</param>
    /// <param name="processing">Processing object to update.</param>
    public static void PD0ToProcessing( PD0Ensemble first, PD0Ensemble last, PD0Ensemble middle, Processing processing )
    {
      VariableLeader firstVarLead = ( first.VariableLeader != null ) ? first.VariableLeader : ( first.VariableLeaderNB != null ) ? first.VariableLeaderNB : null;
      FixedLeader firstFixLead = ( first.FixedLeader != null ) ? first.FixedLeader : ( first.FixedLeaderNB != null ) ? first.FixedLeaderNB : null;

      if ( firstVarLead == null || firstFixLead == null || last == null )
      {
        return;
      }

      #region Screen Assessment
      if ( first.BottomTrack != null )
      {
        BottomTrack bt = first.BottomTrack;
        processing.GetSettingById(SettingId.Screening_MinCorrelationBT).Value = bt.MinCorrelation;
        processing.GetSettingById(SettingId.Screening_EvaluationAmplitude).Value = bt.MinEvalAmplitude;
      }
      #endregion

      VariableLeader lastVarLead = ( last.VariableLeader != null ) ? last.VariableLeader : ( last.VariableLeaderNB != null ) ? last.VariableLeaderNB : null;
      Setting besmVar = processing.GetSettingById(SettingId.CoordinateSystem);
      besmVar.Value = (int)firstFixLead.CoordinateTransform;
      besmVar.Limits.Min = besmVar.Value;
      Setting magVar = processing.GetSettingById(SettingId.MagVar);
      magVar.Value = firstFixLead.HeadingBias;
      magVar.Limits.Default = magVar.Value;
      processing.GetSettingById(SettingId.Beam3Misalignment).Value = firstFixLead.HeadingAlignment;
      processing.GetSettingById(SettingId.Beam3Misalignment).Limits.Default = processing.GetSettingById(SettingId.Beam3Misalignment).Value;
      processing.GetSettingById(SettingId.Allow3BeamSolutions).Value = Convert.ToDouble( firstFixLead.ThreeBeamSolution );
      processing.GetSettingById(SettingId.BinMappingMethod).Value = Convert.ToDouble( firstFixLead.BinMapping );

      processing.GetSettingById(SettingId.RangeRemoveExtraCells).Limits.Max = ( firstFixLead.DepthCells >= 2 ) ? firstFixLead.DepthCells - 2 : 0;
      Setting maxErrorVel = processing.GetSettingById(SettingId.Screening_MaxErrorVelocityBB);
      double checkedMaxVel = firstFixLead.MaxErrorVelocity;
      if ( checkedMaxVel >= 10 )
      {
        checkedMaxVel = 9.999;
      }
      else if ( checkedMaxVel == 0 )
      {
        checkedMaxVel = 9.999;
      }
      maxErrorVel.Value = checkedMaxVel;
      maxErrorVel.Limits.Default = maxErrorVel.Value;
      Setting falseTarget = processing.GetSettingById(SettingId.Screening_FishScreeningBB);
      int checkedFalseThreshold = firstFixLead.FalseTargetThreshold;
      if ( checkedFalseThreshold == 0 ) checkedFalseThreshold = 50;
      falseTarget.Value = checkedFalseThreshold;
      falseTarget.Limits.Default = falseTarget.Value;
      Setting correlationThreshold = processing.GetSettingById(SettingId.Screening_MinCorrelationBB);
      int checkedMinCorrelation = firstFixLead.MinCorrelation;
      if ( checkedMinCorrelation == 0 ) checkedMinCorrelation = 64;
      correlationThreshold.Value = checkedMinCorrelation;
      correlationThreshold.Limits.Default = correlationThreshold.Value;

      Setting depth = processing.GetSettingById(SettingId.FirstSetting);
      double firstDepth = ( middle == null || middle.VariableLeader == null ) ? firstVarLead.PreciseDepth : middle.VariableLeader.PreciseDepth;
      if (firstDepth < 0.0)
        firstDepth = 0;
      depth.Value = firstDepth;
      depth.Limits.Default = depth.Value;
      Setting salinity = processing.GetSettingById(SettingId.Salinity);
      salinity.Value = firstVarLead.Salinity;
      salinity.Limits.Default = salinity.Value;
      processing.GetSettingById(SettingId.EnsembleSize).Value = 999; // Default of 999
      Setting firstEnsemble = processing.GetSettingById(SettingId.FirstEnsembleNumber);
      Setting lastEnsemble = processing.GetSettingById(SettingId.LastEnsembleNumber);
      firstEnsemble.Value = (int)firstVarLead.EnsembleNumber;
      firstEnsemble.Limits.Default = firstEnsemble.Value;
      lastEnsemble.Value = (int)((lastVarLead != null) ? lastVarLead.EnsembleNumber : 0);
      lastEnsemble.Limits.Default = lastEnsemble.Value;

      // Set limit values to make sure they work
      firstEnsemble.Limits.Min = lastEnsemble.Limits.Min = firstEnsemble.Value;
      firstEnsemble.Limits.Max = lastEnsemble.Limits.Max = lastEnsemble.Value;

      UpdateFirstDateTime( firstVarLead.Timestamp, processing );
      if ( lastVarLead != null )
        UpdateLastDateTime( lastVarLead.Timestamp, processing );

      // Notify of changes to the processing data
      processing.OnDataChange();
    }
  }
}
