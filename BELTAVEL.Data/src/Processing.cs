/*
 * Builds a fixed catalog of processing settings and checks that the chosen ensemble range holds
 * together. The constructor adds every setting, each with a display name, a unit string, Limits, a
 * value type and a units kind, to the inherited Settings list in one fixed order.
 * VerifyDependentParameters, the base class hook, runs the ensemble-range checks: first ensemble
 * number against last, and first and last date/time against the window set by the date and time
 * settings' Limits.Default. Errors go to the inherited Validator. Clone depends on the fixed
 * order, because it copies settings between two instances by index.
 */
using System;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Data
{
    /// <summary>
    /// Holds no state of its own beyond what SettingsManager provides; all values live in the
    /// inherited Settings list.
    /// </summary>
    public class Processing : SettingsManager
    {
        /// <summary>
        /// CreateSettings runs after the base constructor, so each new instance, including the one
        /// Clone makes, starts with the whole catalog in the same order.
        /// </summary>
        public Processing() : base() 
        {
            CreateSettings();
        }

        /// <summary>
        /// Empties the inherited list, so later GetSettingById lookups for these ids find nothing.
        /// Clone on a cleared instance copies nothing and returns a freshly populated Processing.
        /// </summary>
        public void Cleaup()
        {
            Settings.Clear();
        }

        /// <summary>
        /// The order of these Add calls sets each setting's index, which Clone uses to pair
        /// settings. Inserting, removing or reordering entries changes that pairing for every
        /// setting that follows.
        /// </summary>
        private void CreateSettings()
        {
            // Typed as the CoordinateType enum but bounded numerically, 0 to 3, so the enum value
            // is handled as a number.
            Settings.Add(new Setting(SettingId.CoordinateSystem,
                "Coordinate System",
                "",
                new Limits(0, 3, 3), 
                typeof(CoordinateType),
                UnitsType.None
                ));

            Settings.Add(new Setting(SettingId.MagVar,
                "Magnetic variation",
                "degrees",
                new Limits(-180, 360, 0), 
                typeof(Double),
                UnitsType.None
                ));

            Settings.Add(new Setting(SettingId.VelocityReference,
                "Velocity reference",
                "",
                new Limits(0, 3, 0), 
                typeof(VelocityReferenceType),
                UnitsType.None
                ));


            // Boolean-typed settings are still bounded numerically, here 0 to 1.
            Settings.Add(new Setting(SettingId.Allow3BeamSolutions,
                "Allow 3-Beam solutions",
                "",
                new Limits(0, 1, 0), 
                typeof(Boolean),
                UnitsType.None
                ));

            Settings.Add(new Setting(SettingId.BinMappingMethod,
                "Bin mapping",
                "",
                new Limits(0, 2, 2), 
                typeof(Int32),
                UnitsType.None
                ));

            Settings.Add(new Setting(SettingId.RangeToBoundarySource,
                "Range To Boundary Source",
                "",
                new Limits(0, 3, 0), 
                typeof(Int32),
                UnitsType.None
                ));

            Settings.Add(new Setting(SettingId.RemoveSideLobeInterference,
                "Remove side lobe interference",
                "",
                new Limits(0, 1, 0), 
                typeof(Boolean),
                UnitsType.None
                ));

            // The Limits allow whole counts from 0 to 255 extra cells.
            Settings.Add(new Setting(SettingId.RangeRemoveExtraCells,
                "Extra cells",
                "",
                new Limits(0, 255, 0), 
                typeof(Int32),
                UnitsType.None
                ));


            Settings.Add(new Setting(SettingId.EnableAveraging,
                "Enable averaging",
                "",
                new Limits(0, 1, 0), 
                typeof(Boolean),
                UnitsType.None
                ));

            // The count is bounded at 1 rather than 0, so averaging never covers zero ensembles.
            Settings.Add(new Setting(SettingId.AveragingNumberOfEnsembles,
                "Number of ensembles to average",
                "",
                new Limits(1, 500, 1), 
                typeof(Int32),
                UnitsType.None
                ));

            // The three maximum error velocities share one range, 0 to 9.999 m/s, with 9.999 given
            // twice.
            Settings.Add(new Setting(SettingId.Screening_MaxErrorVelocityBB,
                "Max error velocity BB",
                "m/s",
                new Limits(0, 9.999, 9.999), 
                typeof(Double),
                UnitsType.None
                ));
            Settings.Add(new Setting(SettingId.Screening_MaxErrorVelocityNB,
                "Max error velocity NB",
                "m/s",
                new Limits(0, 9.999, 9.999), 
                typeof(Double),
                UnitsType.None
                ));
            Settings.Add(new Setting(SettingId.Screening_MaxErrorVelocityBT,
                "Max error velocity BT",
                "m/s",
                new Limits(0, 9.999, 9.999), 
                typeof(Double),
                UnitsType.None
                ));
            // The up-velocity limit reaches 10 m/s, higher than the 9.999 used for the error
            // velocities above.
            Settings.Add(new Setting(SettingId.Screening_MaxUpVelocity,
                "Max up velocity",
                "m/s",
                new Limits(0, 10, 10), 
                typeof(Double),
                UnitsType.None
                ));

            Settings.Add(new Setting(SettingId.Screening_FishScreeningBB,
                "Fish screening BB",
                "counts",
                new Limits(0, 255, 255), 
                typeof(Double),
                UnitsType.None
                ));

            Settings.Add(new Setting(SettingId.Screening_FishScreeningNB,
                "Fish screening NB",
                "counts",
                new Limits(0, 255, 50), 
                typeof(Double),
                UnitsType.None
                ));

            // The correlation and intensity settings from here on pass UnitsType.Counts, while the
            // two fish screening settings above pass UnitsType.None even though their unit string
            // is also "counts".
            Settings.Add(new Setting(SettingId.Screening_MinCorrelationBB,
                "Min correlation BB",
                "counts",
                new Limits(0, 255, 64), 
                typeof(Double),
                UnitsType.Counts
                ));
            Settings.Add(new Setting(SettingId.Screening_MinCorrelationNB,
                "Min correlation NB",
                "counts",
                new Limits(0, 255, 255), 
                typeof(Double),
                UnitsType.Counts
                ));
            Settings.Add(new Setting(SettingId.Screening_MinCorrelationBT,
                "Min correlation BT",
                "counts",
                new Limits(0, 255, 40), 
                typeof(Double),
                UnitsType.Counts
                ));

            Settings.Add(new Setting(SettingId.Screening_MinIntensity,
                "Min intensity",
                "counts",
                new Limits(0, 200, 0), 
                typeof(Double),
                UnitsType.Counts
                ));

            Settings.Add(new Setting(SettingId.Screening_EvaluationAmplitude,
                "Evaluation Amplitude BT",
                "counts",
                new Limits(0, 255, 40), 
                typeof(Double),
                UnitsType.Counts
                ));

            // The only screening value bounded as a fraction, from 0 to 1.
            Settings.Add(new Setting(SettingId.Screening_SecondBounce,
                "Second Bounce BT",
                "",
                new Limits(0, 1, 0.6), 
                typeof(Double),
                UnitsType.None
                ));


            // Stored under SettingId.FirstSetting despite the "ADCP depth" label, so lookups for
            // this value must use that id. The range runs from 0 to 7000 m.
            Settings.Add(new Setting(SettingId.FirstSetting,
                "ADCP depth",
                "m",
                new Limits(0, 7000, 20), 
                typeof(Double),
                UnitsType.None
                ));

            Settings.Add(new Setting(SettingId.Salinity,
                "Salinity",
                "",
                new Limits(0, 40, 35), 
                typeof(Double),
                UnitsType.None
                ));

            Settings.Add(new Setting(SettingId.OutputEnsembleRangeType,
                "Output range of ensembles",
                "",
                new Limits(0, 2, 0), 

                typeof(OutputEnsembleRangeType),
                UnitsType.None
                ));

            // The upper bound Int32.MaxValue is not final: VerifyEnsembleRange replaces Limits.Max
            // with the current LastEnsembleNumber value.
            Settings.Add(new Setting(SettingId.FirstEnsembleNumber,
                "First ensemble",
                "",
                new Limits(0, Int32.MaxValue, 1), 
                typeof(Int32),
                UnitsType.None
                ));

            // Its own upper bound stays at Int32.MaxValue, and its value becomes the cap for
            // FirstEnsembleNumber.
            Settings.Add(new Setting(SettingId.LastEnsembleNumber,
                "Last ensemble",
                "",
                new Limits(0, Int32.MaxValue, Int32.MaxValue), 
                typeof(Int32),
                UnitsType.None
                ));

            // The four date and time settings hold OLE Automation numbers: whole days in the date
            // part, fractions of a day in the time part. OADateTimeToDateTime joins each date with
            // its time.
            Settings.Add(new Setting(SettingId.FirstEnsembleDate,
                "Start date",
                "",
                new Limits(0, double.MaxValue, 0),
                typeof(OADate),
                UnitsType.None
                ));

            Settings.Add(new Setting(SettingId.FirstEnsembleTime,
                "Start time",
                "",
                new Limits(0, double.MaxValue, 0),
                typeof(OATime),
                UnitsType.None
                ));

            Settings.Add(new Setting(SettingId.LastEnsembleDate,
                "End date",
                "",
                new Limits(0, double.MaxValue, 0),
                typeof(OADate),
                UnitsType.None
                ));

            Settings.Add(new Setting(SettingId.LastEnsembleTime,
                "End time",
                "",
                new Limits(0, double.MaxValue, 0),
                typeof(OATime),
                UnitsType.None
                ));

            // EnsembleSize and EnsembleSizeNB below share the display name "Ensemble size", so
            // only the id tells them apart.
            Settings.Add(new Setting(SettingId.EnsembleSize,
                "Ensemble size",
                "",
                new Limits(0, Int32.MaxValue, 0), 
                typeof(Int32),
                UnitsType.None
                ));
            Settings.Add(new Setting(SettingId.EnsembleSizeNB,
                "Ensemble size",
                "",
                new Limits(0, Int32.MaxValue, 0), 
                typeof(Int32),
                UnitsType.None
                ));
     


            // The only Int64 setting, so its Limits use Int64.MaxValue as the upper bound.
            Settings.Add(new Setting(SettingId.FileSize,
                "File size",
                "",
                new Limits(0, Int64.MaxValue, 0), 
                typeof(Int64),
                UnitsType.None
                ));

            Settings.Add(new Setting(SettingId.Beam3Misalignment,
                "Beam 3 Misalignment",
                "degrees",
                new Limits(-180, 360, 0), 
                typeof(Double),
                UnitsType.None
                ));

             // SensorAdjustment, UseTilts and the Use... screening flags below are typed Int32
             // with a 0 to 1 range, not Boolean. Callers read them as integers.
             Settings.Add(new Setting(SettingId.SensorAdjustment,
                "Sensor Adjustment",
                "",
                new Limits(0, 1, 1), 
                typeof(Int32),
                UnitsType.None
                ));

             Settings.Add(new Setting(SettingId.UseTilts,
                "Use Tilts",
                "",
                new Limits(0, 1, 0), 
                typeof(Int32),
                UnitsType.None
                ));



            Settings.Add(new Setting(SettingId.UseCorrelationScreening,
                "Use correlation",
                "",
                new Limits(0, 1, 1), 
                typeof(Int32),
                UnitsType.None
                ));

            Settings.Add(new Setting(SettingId.UseErrorVelocityScreening,
                "Use Error Velocity Screening",
                "",
                new Limits(0, 1, 1), 
                typeof(Int32),
                UnitsType.None
                ));
            Settings.Add(new Setting(SettingId.UseFishScreening,
                "Use Fish Screening",
                "",
                new Limits(0, 1, 1), 
                typeof(Int32),
                UnitsType.None
                ));
            Settings.Add(new Setting(SettingId.UseUpVelocityScreening,
                "Use Up Velocity Screening",
                "",
                new Limits(0, 1, 1), 
                typeof(Int32),
                UnitsType.None
                ));
            Settings.Add(new Setting(SettingId.UseEvaluationAmplitudeScreening,
                "Use Evaluation Amplitude Screening",
                "",
                new Limits(0, 1, 1), 
                typeof(Int32),
                UnitsType.None
                ));
            Settings.Add(new Setting(SettingId.UseSecondBounceScreening,
                "Use SecondBounce Screening",
                "",
                new Limits(0, 1, 1), 
                typeof(Int32),
                UnitsType.None
                ));
            Settings.Add(new Setting(SettingId.CorrectForSpeedOfSound,
                "Correct For Speed Of Sound",
                "",
                new Limits(0, 1, 1), 
                typeof(Int32),
                UnitsType.None
                ));

            // ExportType here and ExportUnaveraged further down both show the name "Export"; look
            // them up by id.
            Settings.Add(new Setting(SettingId.ExportType,
                "Export",
                "",
                new Limits(0, 2, 0),
                typeof(Int32),
                UnitsType.None
                ));

            Settings.Add(new Setting(SettingId.SidelobeType,
                "Sidelobe",
                "",
                new Limits(0, 1, 0),
                typeof(Int32),
                UnitsType.None
                ));

            Settings.Add(new Setting(SettingId.UseStdScreening,
                "Use Std Screening",
                "",
                new Limits(0, 1, 1),
                typeof(Int32),
                UnitsType.None
                ));

            // The lower bound is 0.1, not 0, so the factor cannot be set to zero.
            Settings.Add(new Setting(SettingId.StdScreeningFactor,
                "Std Factor",
                "",
                new Limits(.1, 10, 2),
                typeof(Double),
                UnitsType.None
                ));

            Settings.Add(new Setting(SettingId.ExportUnaveraged,
                "Export",
                "",
                new Limits(0, 1, 0),
                typeof(Int32),
                UnitsType.None
                ));

            // The upper bound works out to 60 * 60 * 24 = 86400 seconds, one day.
            Settings.Add(new Setting(SettingId.AverageTimeInSec,
                CommonStrings.CommonStrings.AverageTime,
                "",
                new Limits(0, 60 * 60 * 24, 0),
                typeof(Int32),
                UnitsType.None
                ));

            Settings.Add(new Setting(SettingId.OutputSubsectionType,
              "Subsection",
              "",
              new Limits(0, 2, 0),
              typeof(Int32),
              UnitsType.None
              ));
        }

        /// <summary>
        /// Overrides the base hook; in this class the only dependent checks are the ensemble-range
        /// rules.
        /// </summary>
        protected override void VerifyDependentParameters()
        {
            VerifyEnsembleRange();
        }

        #region Helper functions
        //Convert OADate and OATime  to DateTime
        public static DateTime OADateTimeToDateTime(double date, double time)
        {
            // DateTime.FromOADate throws ArgumentException for values outside its supported OLE
            // Automation range.
            DateTime d = DateTime.FromOADate(date);
            DateTime tm = DateTime.FromOADate(time);

            // Takes only the calendar day from date and only the clock time from time. With date
            // 45000.75 and time 0.5, the 0.75 fraction is dropped and the result is that day at
            // 12:00:00.
            DateTime retVal = new DateTime(d.Year, d.Month, d.Day, tm.Hour, tm.Minute, tm.Second);
            // The DateTime constructor used above has no millisecond argument, so the milliseconds
            // of the time part are added back here.
            retVal = retVal.AddMilliseconds(tm.Millisecond);

            return retVal;
        }

        /// <summary>
        /// Verify ensemble range
        /// 1. Set up minum and maximum limits for the first ensemble number 
        /// 2. Verify dates and times are within valid range
        /// </summary>
        private void VerifyEnsembleRange()
        {
            // Receives LastEnsembleNumber through the ref call below, so the integer setting is
            // read as a double.
            Double DoubleValue = 0;

            // Get setting objects
            Setting fensSetting = GetSettingById(SettingId.FirstEnsembleNumber);
            GetSettingValue(SettingId.LastEnsembleNumber, ref DoubleValue);
            // Caps the first ensemble number at the last one. For example, with last = 100 and
            // first = 150, Max becomes 100 and the revalidation below checks "150" against it.
            fensSetting.Limits.Max = DoubleValue;
            // Revalidates the current value as a string now that Max may have changed, so a first
            // number above the last is judged against the new cap.
            this.Validator.ValidateInput(fensSetting, fensSetting.Value.ToString(), false);

            Setting fensDateSetting = GetSettingById(SettingId.FirstEnsembleDate);
            Setting fensTimeSetting = GetSettingById(SettingId.FirstEnsembleTime);

            // Limits.Default of the date and time settings serves as the allowed window: the first
            // settings' defaults mark its start and the last settings' defaults mark its end.
            DateTime fensDateTime = OADateTimeToDateTime(fensDateSetting.Value, fensTimeSetting.Value);
            DateTime fensDefDateTime = OADateTimeToDateTime(fensDateSetting.Limits.Default, fensTimeSetting.Limits.Default);


            Setting lensDateSetting = GetSettingById(SettingId.LastEnsembleDate);
            Setting lensTimeSetting = GetSettingById(SettingId.LastEnsembleTime);

            DateTime lensDateTime = OADateTimeToDateTime(lensDateSetting.Value, lensTimeSetting.Value);
            DateTime lensDefDateTime = OADateTimeToDateTime(lensDateSetting.Limits.Default, lensTimeSetting.Limits.Default);

            // The first check flags a start earlier than the window start only by at least one
            // whole second, because tick division truncates. A start 0.5 s early gives 5,000,000 /
            // 10,000,000 = 0 and passes. The second check flags a start after the window end.
            if ((fensDefDateTime - fensDateTime).Ticks / TimeSpan.TicksPerSecond > 0 || lensDefDateTime < fensDateTime)
            {
                // The message uses the name of the first date setting, "Start date", and shows the
                // full window from both sets of defaults.
                string errorMessage = fensDateSetting.Name + " is invalid." + 
                    String.Format(" Valid value is between {0} {1} and {2} {3}.", 
                    fensDefDateTime.ToShortDateString(), 
                    fensDefDateTime.ToShortTimeString(), 
                    lensDefDateTime.ToShortDateString(),
                    lensDefDateTime.ToShortTimeString());

                this.Validator.AddError(SettingId.FirstEnsembleDate, errorMessage);
            }

            // The end must lie within the window, inclusive. These comparisons are exact, with no
            // one-second tolerance as in the start check.
            if (lensDateTime < fensDefDateTime || lensDefDateTime < lensDateTime)
            {
                string errorMessage = lensDateSetting.Name + " is invalid." +
                    String.Format(" Valid value is between {0} {1} and {2} {3}.",
                    fensDefDateTime.ToShortDateString(),
                    fensDefDateTime.ToShortTimeString(),
                    lensDefDateTime.ToShortDateString(),
                    lensDefDateTime.ToShortTimeString());

                this.Validator.AddError(SettingId.LastEnsembleDate, errorMessage);
            }
            // Errors are added, not returned, so one bad pair can produce up to three entries.
            // This ordering error is filed under FirstEnsembleTime.
            if (lensDateTime < fensDateTime)
            {
                this.Validator.AddError(SettingId.FirstEnsembleTime, "Last ensemble date/time must be greater than first ensemble date/time.");
            }
        }

        #endregion


        /// <summary>
        /// Creates a new instance with the full catalog, then has each of its settings copy from
        /// the setting at the same index here. The pairing holds only while both lists keep the
        /// order set by CreateSettings.
        /// </summary>
        public Processing Clone()
        {
            Processing p = new Processing();

            // The loop bound is this instance's count, so a cleared source copies nothing into the
            // new, fully populated instance.
            for (Int32 i = 0; i < Settings.Count; i++)
            {
                p.Settings[i].CopyFrom(this.Settings[i]);
            }

            return p;
        }
    }
}
