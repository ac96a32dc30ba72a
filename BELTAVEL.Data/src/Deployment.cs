/*
 * Holds every setting of one ADCP deployment and keeps them consistent with the attached Adcp and
 * ApplicationInfo. CreateSettings fills the catalogue once from the constructor. Assigning Adcp
 * copies instrument limits and capability flags into it, and UpdateFromApplicationInfo copies
 * application-level choices. VerifyDependentParameters overrides the base-class hook: it
 * recomputes derived values and records errors in Validator. Several paths branch on substrings of
 * Adcp.Name. For one family, burst and interleaved schedules are converted in both directions
 * between user-facing burst fields and command-level interval fields, with VerifyBurstInfo closing
 * the settings-to-commands direction.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using BELTAVEL.CommonStrings;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Data
{
    /// <summary>
    /// Class to handle all settings for the current deployment
    /// </summary>
    public class Deployment : SettingsManager
    {
        /// <summary>
        /// Minimum time per ping, in seconds, for the BB, NB and BT ping types. They start at 2, 3
        /// and 3 in the constructor and can be replaced through SetMinPingTimes. The GetMinPinnacle
        /// helpers add together the times of the ping types whose counts are above zero.
        /// </summary>
        private double _minBBTime;
        private double _minNBTime;
        private double _minBTTime;
        public const double WAVES_PING_RATE = 2.0;

        /// <summary>
        /// Backing field for ApplicationInfo. UpdateFromApplicationInfo, AvailableWaterModes and
        /// VerifyBurstInfo read it, and UpdateFromApplicationInfo dereferences it without a null
        /// test.
        /// </summary>
        private ApplicationInfo _appInfo;      // Current Application Information
        /// <summary>
        /// Free text. The constructor starts both fields as empty strings, Copy copies them and
        /// IsEqual compares them; UserCommandsPresent tests only UserCommands.
        /// </summary>
        public string UserCommands;     // User added commands for deployment   
        public string Notes;            // User added notes for deployment

        /// <summary>
        /// Backing field for the Adcp override. Whether it is null at the moment of assignment
        /// decides whether UpdateAdcpLimits is asked to apply defaults.
        /// </summary>
        private Adcp _adcp;             // ADCP in current deployment

        /// <summary>
        /// Builds the catalogue, seeds the delayed start date and time from the clock, sets the
        /// minimum ping times and puts bracketed placeholders into the name and description.
        /// </summary>
        public Deployment()
        {
            // Must run first, because every later line looks up a setting that CreateSettings
            // adds.
            CreateSettings();

            DateTime currentDateTime = DateTime.Now;
            // Removes the time of day, so ToOADate below yields a whole number of days counted
            // from the OLE Automation base date.
            DateTime currentDate = new DateTime(currentDateTime.Year, currentDateTime.Month, currentDateTime.Day);
            // Built on 30 December 1899, whose OADate is zero, so ToOADate returns only the
            // fraction of a day. Minutes and seconds are dropped and only the current hour is
            // kept.
            DateTime currentTime = new DateTime(1899, 12, 30, (currentDateTime.Hour), 0, 0);

            // Example: at 14:37 the value starts as 14:00, becomes 16:00 here, and is stored as
            // 16/24 ≈ 0.6667.
            currentTime = currentTime.AddHours(2);

            double currentDateDouble = currentDate.ToOADate();
            double currentTimeDouble = currentTime.ToOADate();

            // Date and time are stored in two settings. VerifyStartDateTime joins them again,
            // taking the date part of the first and the clock part of the second.
            GetSettingById(SettingId.DelayedStart_Date).Value = currentDateDouble;
            GetSettingById(SettingId.DelayedStart_Time).Value = currentTimeDouble;

            UserCommands = string.Empty;
            Notes = string.Empty;

            // Seconds. These defaults apply until SetMinPingTimes is called.
            _minBBTime = 2;
            _minNBTime = 3;
            _minBTTime = 3;

            // The placeholder is written only when the setting text is still empty, so a name that
            // is already set is kept.
            SetDefaultSetting(SettingId.DeploymentName, string.Format("[{0}]",CommonStrings.CommonStrings.DefaultDeploymentName));
            SetDefaultSetting(SettingId.DeploymentDescription, string.Format("[{0}]",CommonStrings.CommonStrings.DefaultDeploymentDescription));
        }

        /// <summary>
        /// Does nothing when the id has no setting. It writes the default only when ValueString is
        /// null or empty, and any other text is left alone.
        /// </summary>
        private void SetDefaultSetting(SettingId id, string def)
        {
            Setting setting=GetSettingById(id);
            if(setting!=null) 
            {
                if (string.IsNullOrEmpty(setting.ValueString))
                    setting.ValueString = def;
            }
        }
        #region Settings

        /// <summary>
        /// Gets set the ApplicationInfo for this deployment
        /// </summary>
        public ApplicationInfo ApplicationInfo
        {
            get { return _appInfo; }
            set
            {
                // The change is raised for any assignment, null included, unlike the Adcp setter,
                // which raises it only for a non-null value.
                _appInfo = value;
                OnDataChange();
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Cleanup this deployment.
        /// </summary>
        public void Cleanup()
        {
            // Goes through the property setters. Clearing ApplicationInfo raises OnDataChange,
            // while clearing Adcp raises nothing because its setter returns early on null.
            ApplicationInfo = null;
            Adcp = null;
            // Empties the catalogue. Only CreateSettings adds settings, and it runs only from the
            // constructor, so a cleaned-up instance has no settings to look up.
            Settings.Clear();
        }
        #endregion

        #region Convenience Methods

        /// <summary>
        /// Returns if there are any user commands for this deployment.
        /// </summary>
        public bool UserCommandsPresent
        {
            // True for any non-empty text, whitespace included.
            get { return !String.IsNullOrEmpty(UserCommands); }
        }
        #endregion

        /// <summary>
        /// Returns the ADCP in the current deployment.
        /// </summary>
        public override Adcp Adcp
        {
            get { return _adcp; }
            set
            {
                // True only when no ADCP was attached before. The first assignment therefore asks
                // UpdateAdcpLimits to apply defaults, and a replacement ADCP does not. Assigning
                // null resets this, so the next non-null ADCP counts as a first attachment again.
                bool withDefault = (_adcp == null);
                _adcp = value;
                if (value != null)
                {
                    // Limits are updated before features, and both run before listeners are told.
                    // Assigning null skips all three.
                    UpdateAdcpLimits(withDefault);
                    UpdateFeatures();
                    OnDataChange();
                }
            }
        }

        /// <summary>
        /// Copies limit objects from the ADCP onto the matching settings. withDefault is passed
        /// through to UpdateSettingLimits unchanged. Without an ADCP nothing happens.
        /// </summary>
        public void UpdateAdcpLimits(bool withDefault = false)
        {
            if (Adcp != null)
            {
                UpdateSettingLimits(SettingId.Blank, Adcp.Blank, withDefault);
                UpdateSettingLimits(SettingId.CellSize, Adcp.CellSize, withDefault);
                UpdateSettingLimits(SettingId.Range, Adcp.Range, withDefault);

                // The NB blank and range reuse the BB limits. The NB cell size falls back to the
                // BB cell size when the ADCP gives no NB-specific limits.
                UpdateSettingLimits(SettingId.BlankNB, Adcp.Blank, withDefault);
                UpdateSettingLimits(SettingId.CellSizeNB, (Adcp.CellSizeNB == null) ? Adcp.CellSize : Adcp.CellSizeNB, withDefault);
                UpdateSettingLimits(SettingId.RangeNB, Adcp.Range, withDefault);

                // These ADCP limits are optional. When one is null, the setting keeps the limits
                // it was created with in CreateSettings.
                if (Adcp.PingInterval != null)
                    UpdateSettingLimits(SettingId.PingInterval, Adcp.PingInterval, withDefault);

                if (Adcp.PingInterval2 != null)
                    UpdateSettingLimits(SettingId.PingInterval2, Adcp.PingInterval2, withDefault);

                if (Adcp.AmbVelocity != null)
                    UpdateSettingLimits(SettingId.AmbVelocity, Adcp.AmbVelocity, withDefault);

                // The ADCP depth limits go to FirstSetting, which CreateSettings labels as the
                // ADCP depth.
                if (Adcp.AdcpDepth != null)
                    UpdateSettingLimits(SettingId.FirstSetting, Adcp.AdcpDepth, withDefault);

                // For ADCPs whose name contains this string, these values are written on every
                // call, whatever withDefault says, so user edits to bottom mode, boundary range
                // and sub-ping interval are replaced. The water ping count maximum is raised from
                // the 999 set in CreateSettings.
                if (Adcp.Name.Contains("Workhorse"))
                {
                    GetSettingById(SettingId.BottomTrackMode).Value = 5;
                    GetSettingById(SettingId.BoundaryRange).Value = Adcp.NominalRange;
                    GetSettingById(SettingId.M12SubPingInterval).Value = Adcp.DefaultPingInterval;
                    GetSettingById(SettingId.JanusProfilePingCount).Limits.Max = 16384;
                    GetSettingById(SettingId.BoundaryRange).Limits.Max = Adcp.MaximumBtRange;
                }
            }
        }

        /// <summary>
        /// Lists the water mode codes allowed for the attached ADCP. It returns null when there is
        /// no ADCP or the name matches neither family. The first name test wins, so a name
        /// containing both strings gets the first list.
        /// </summary>
        public List<int> AvailableWaterModes()
        {
            if (Adcp != null)
            {
                if (Adcp.Name.Contains("Workhorse"))
                {
                    // Code 1 is always offered to this family. Each feature flag above zero adds
                    // one more code. Example: high-res 1, high-rate 0, LADCP 1 gives {1, 11, 15}.
                    List<int> waterModes = new List<int> {1};
                    // When waves is enabled and the application is waves, the list stays {1}
                    // whatever the other flags are. ApplicationInfo is dereferenced only when the
                    // waves flag is exactly 1, because && stops evaluation early.
                    if (GetSettingById(SettingId.Feature_WavesEnabled).Value == 1 &&
                        ApplicationInfo.Application == ApplicationType.Waves)
                    {
                        return waterModes;
                    }
                    if (((int) GetSettingById(SettingId.Feature_HighResWaterModes).Value) > 0)
                        waterModes.Add(11);
                    if (((int) GetSettingById(SettingId.Feature_HighRatePingingMode).Value) > 0)
                        waterModes.Add(12);
                    if (((int)GetSettingById(SettingId.Feature_LADCPEnabled).Value) > 0)
                        waterModes.Add(15);
                    return waterModes;
                }

                if (Adcp.Name.Contains("Coastal"))
                    return new List<int> { 2 };
            }

            return null;
        }

        /// <summary>
        /// Never returns null. The family matched here gets {8, 9}. Every other ADCP, and no ADCP,
        /// gets {4, 5}, plus 7 when the shallow bottom track feature is set.
        /// </summary>
        public List<int> AvailableBottomTrackModes()
        {
            List<int> bModes;
            if (Adcp != null && Adcp.Name.Contains("Coastal"))
            {
                bModes = new List<int> { 8, 9 };
                return bModes;
            }
            int v = (int)GetSettingById(SettingId.Feature_ShallowBTMode).Value;
            // An attached ADCP whose frequency is not 1200 cancels the shallow mode flag. Example:
            // Frequency 600 with the feature on gives {4, 5}. With no ADCP the frequency is not
            // checked, and the feature flag alone decides.
            if (Adcp != null && Adcp.Frequency != 1200)
                v = 0;
            bModes = new List<int> { 4, 5};
            if (v > 0)
                bModes.Add(7);
            return bModes;
        }

        /// <summary>
        /// Update the features of the deployment based on the ADCP.
        /// </summary>
        public void UpdateFeatures()
        {
            if (Adcp != null)
            {
                bool vertical_beam_cap = Adcp.HasVerticalBeam;
                Setting feature_vert_prof_enabled = GetSettingById(SettingId.Feature_VerticalProfileEnabled);
                Setting feature_vert_range_enabled = GetSettingById(SettingId.Feature_VerticalRangeEnabled);
                Setting feature_BT_enabled = GetSettingById(SettingId.Feature_BottomTrackEnabled);

                // If the ADCP does not have the capability, then the feature will not be enabled
                if (!vertical_beam_cap)
                {
                    // Without a vertical beam both vertical features are cleared. With one, only
                    // the vertical profile feature is switched on, and the vertical range feature
                    // keeps its current value.
                    feature_vert_prof_enabled.Value = Convert.ToDouble(false);
                    feature_vert_range_enabled.Value = Convert.ToDouble(false);
                }
                else
                {
                    feature_vert_prof_enabled.Value = Convert.ToDouble(true);
                }

                Setting ss_vert_prof_enabled = GetSettingById(SettingId.VerticalProfileSamplingEnabled);
                Setting ss_vert_range_enabled = GetSettingById(SettingId.VerticalRangeSamplingEnabled);
                Setting ss_BT_enabled = GetSettingById(SettingId.BottomTrackSamplingEnabled);

                // If they don't have the feature, then they won't be able to sample it.
                if (feature_vert_prof_enabled.Value == 0)
                {
                    ss_vert_prof_enabled.Value = Convert.ToDouble(false);
                }

                if (feature_vert_range_enabled.Value == 0)
                {
                    ss_vert_range_enabled.Value = Convert.ToDouble(false);
                }

                // Bottom track sampling stays allowed if either the bottom track feature or the
                // base-accuracy bottom track feature is nonzero.
                if (feature_BT_enabled.Value == 0 && GetSettingById(SettingId.Feature_BaseAccBottomTrack).Value == 0)
                {
                    ss_BT_enabled.Value = Convert.ToDouble(false);
                }

                // An exact name match, not Contains, forces vertical range sampling on even when
                // the vertical range feature was just cleared above.
                if (Adcp.Name == "ChannelMaster")
                {
                    ss_vert_range_enabled.Value = Convert.ToDouble(true);
                }

                // Get the ping counts and set to default if already on.
                bool ss_vert_prof_enabled_state = Convert.ToBoolean(ss_vert_prof_enabled.Value);
                bool ss_vert_range_enabled_state = Convert.ToBoolean(ss_vert_range_enabled.Value);
                bool ss_BT_enabled_state = Convert.ToBoolean(ss_BT_enabled.Value);

                // The water profile ping count serves as the default count for any sampling type
                // that is enabled but reads zero. Example: water count 20 and vertical profile
                // count "0" with vertical sampling on gives a vertical count of 20.
                Int16 val = Convert.ToInt16(GetSettingById(SettingId.JanusProfilePingCount).Value);
                Setting setting_vert_ping = GetSettingById(SettingId.VerticalProfilePingCount);
                // Disabled sampling forces its count to 0. When sampling is enabled, only a count
                // whose text is exactly "0" is replaced. An empty string or any other value is
                // kept, because the test reads ValueString rather than Value.
                if (ss_vert_prof_enabled_state==false)
                {
                    setting_vert_ping.Value = 0;
                }
                else
                {
                    if (!String.IsNullOrEmpty(setting_vert_ping.ValueString))
                    {
                        if (setting_vert_ping.ValueString == "0")
                            setting_vert_ping.Value = val;
                    }
                }

                Setting setting_vert_range_ping = GetSettingById(SettingId.VerticalRangePingCount);
                if (ss_vert_range_enabled_state == false)
                {
                    setting_vert_range_ping.Value = 0;
                }
                else
                {
                    if (!String.IsNullOrEmpty(setting_vert_range_ping.ValueString))
                    {
                        if (setting_vert_range_ping.ValueString == "0")
                            setting_vert_range_ping.Value = val;
                    }
                }

                Setting setting_BT_ping = GetSettingById(SettingId.BottomTrackPingCount);
                if (ss_BT_enabled_state == false)
                {
                    setting_BT_ping.Value = 0;
                }
                else
                {
                    if (!String.IsNullOrEmpty(setting_BT_ping.ValueString))
                    {
                        if (setting_BT_ping.ValueString == "0")
                            setting_BT_ping.Value = val;
                    }
                }
            }
        }

        /// <summary>
        /// Update the profile dependent settings based on the application.
        /// </summary>
        public void UpdateFromApplicationInfo()
        {
            // Requires ApplicationInfo to be set, since it is dereferenced without a check. Both
            // feature flags are read before anything is written, so values set later in this
            // method cannot change them.
            bool vertProfEnabled = Convert.ToBoolean(GetSettingById(SettingId.Feature_VerticalProfileEnabled).Value);
            // Bottom tracking counts as available when the bottom track feature is set or the
            // base-accuracy flag equals exactly 1.
            bool BTEnabled = Convert.ToBoolean(GetSettingById(SettingId.Feature_BottomTrackEnabled).Value) || GetSettingById(SettingId.Feature_BaseAccBottomTrack).Value == 1;

            GetSettingById(SettingId.DeploymentDuration).Value = ApplicationInfo.DeploymentDuration;
            GetSettingById(SettingId.BatteryPackCount).Value = ApplicationInfo.BatteryCount;

            Setting setting_coord_sys = GetSettingById(SettingId.CoordinateSystem);
            setting_coord_sys.Value = (int)ApplicationInfo.CoordinateSystem;

            Setting setting_janus_ping_count = GetSettingById(SettingId.JanusProfilePingCount);
            setting_janus_ping_count.Value = ApplicationInfo.PingsPerEnsemble;

            Setting setting_vert_ping_count = GetSettingById(SettingId.VerticalProfilePingCount);
            // When the vertical profile feature is off, the sampling flag and ping count are left
            // as they are, not cleared.
            if (vertProfEnabled)
            {
                GetSettingById(SettingId.VerticalProfileSamplingEnabled).Value = Convert.ToDouble(true);
                setting_vert_ping_count.Value = ApplicationInfo.PingsPerEnsemble;
            }

            Setting setting_bt_enabled = GetSettingById(SettingId.BottomTrackSamplingEnabled);
            Setting setting_bt_ping_count = GetSettingById(SettingId.BottomTrackPingCount);
            // Only the two moving application types keep bottom track sampling, with one BT ping
            // per water ping. Every other type turns it off with a count of 0. When BTEnabled is
            // false, both settings are left untouched.
            if (BTEnabled)
            {
                if (ApplicationInfo.Application == ApplicationType.MovingVmdas ||
                    ApplicationInfo.Application == ApplicationType.MovingShip)
                {
                    setting_bt_enabled.Value = Convert.ToDouble(true);
                    setting_bt_ping_count.Value = ApplicationInfo.PingsPerEnsemble;
                }
                else
                {
                    setting_bt_enabled.Value = Convert.ToDouble(false);
                    setting_bt_ping_count.Value = 0;
                }
            }

            Setting setting_ping_interval = GetSettingById(SettingId.PingInterval);
            Setting setting_ens_interval = GetSettingById(SettingId.EnsembleInterval);
            // A null Adcp takes the else branch. In this branch an ensemble with a single ping
            // gets interval 0. Otherwise the interval is one hour divided by EnsemblesPerHour,
            // stored in days. Example: 6 per hour gives 10 minutes, about 0.006944 days.
            if (Adcp != null && !Adcp.Name.Contains("Workhorse"))
            {
                setting_ens_interval.Value = (ApplicationInfo.PingsPerEnsemble == 1 ? 0.0 : Units.HoursToDays(1.0 / ApplicationInfo.EnsemblesPerHour));
                setting_ping_interval.Value = ApplicationInfo.PingInterval;
            }
            else
            {
                //Workhorse pings are ping-pong so cut the interval in half
                if (GetSettingById(SettingId.BottomTrackPingCount).Value > 0)
                {
                    // In BT ping pong mode, the time is cut in half
                    setting_ping_interval.Value = ApplicationInfo.PingInterval / 2;
                }
                else
                {
                    setting_ping_interval.Value = ApplicationInfo.PingInterval;
                }
                // This branch always derives the interval from EnsemblesPerHour, including for
                // single-ping ensembles.
                setting_ens_interval.Value = (Units.HoursToDays(1.0 / ApplicationInfo.EnsemblesPerHour));
            }

            Setting setting_cell_size = GetSettingById(SettingId.CellSize);
            // The starting cell size is the ADCP's default cell size, or the setting's own default
            // when no ADCP is attached. The waves block below can replace it.
            double cs = Adcp != null ? Adcp.CellSize.Default : setting_cell_size.Limits.Default;
            if (Adcp != null && ApplicationInfo.Application == ApplicationType.Waves)
            {
                // For a waves application the cell size is chosen by system id, and any id not
                // listed gets 1.0.
                switch (Adcp.Id)
                {
                    case Data.DataTypes.Adcp.SystemId.SentinelV20_5Beam:
                    case Data.DataTypes.Adcp.SystemId.SentinelV20_4Beam:
                        cs = 0.30;
                        break;
                    case Data.DataTypes.Adcp.SystemId.SentinelV50_5Beam:
                    case Data.DataTypes.Adcp.SystemId.SentinelV50_4Beam:
                        cs = 0.60;
                        break;
                    case Data.DataTypes.Adcp.SystemId.SentinelV100_5Beam:
                    case Data.DataTypes.Adcp.SystemId.SentinelV100_4Beam:
                        cs = 1.20;
                        break;
                    default:
                        cs = 1.0;
                        break;
                }
                // These waves defaults for the matched family overwrite the ping count, ensemble
                // interval, coordinate system and duration written earlier in this method, so they
                // must come after those lines.
                if (Adcp.Name.Contains("Workhorse"))
                {
                    setting_janus_ping_count.Value = 60;
                    setting_ens_interval.Value = Units.SecondsToDays(600);
                    setting_coord_sys.Value = 3;
                    GetSettingById(SettingId.WavesTimeBetweenBursts).Value = 3600;
                    GetSettingById(SettingId.WavesPingsPerBurst).Value = 2400;
                    GetSettingById(SettingId.DeploymentDuration).Value = 30;
                }
            }
            // Writes the cell size to both the value and the limit default. IsFactoryDefaults
            // compares CellSize.Value with Limits.Default, so after this call the cell size counts
            // as a default.
            setting_cell_size.Limits.Default = setting_cell_size.Value = cs;
            GetSettingById(SettingId.Temperature).Value = ApplicationInfo.Temperature;
        }

        #region Verify Settings

        /// <summary>
        /// Verify settings dependent on other values in the deployment.  Because some
        /// settings depend on other values, the input values are checked in CheckInput
        /// but values may also need to be updated here as well.  This logic is to update
        /// values not specifically entered by the user.
        /// </summary>
        protected override void VerifyDependentParameters()
        {
            // Runs the dependent checks in a fixed order. Each check reads current settings, may
            // write derived values, and adds or removes Validator errors.
            UpdateRangeFromNumberOfCells();
            UpdateIndexVelocityCells();
            VerifyStartDateTime();
            VerifyBurstInfo();
            VerifyProfiles();
        }
        /// <summary>
        /// Adds an error when neither BB nor NB profile sampling is enabled. A value counts as
        /// enabled when its integer part is above zero.
        /// </summary>
        private void VerifyProfiles()
        {
            bool nb_enabled = ((int)GetSettingById(SettingId.JanusProfileNBSamplingEnabled).Value) > 0;
            bool bb_enabled = ((int)GetSettingById(SettingId.JanusProfileSamplingEnabled).Value) > 0;

            if (!(nb_enabled || bb_enabled))
            {
                Validator.AddError(SettingId.JanusProfileSamplingEnabled, CommonStrings.CommonStrings.AtLeastOnePingType);
            }
        }
        /// <summary>
        /// Checks the delayed start only when it is enabled. Whenever no error was found, including
        /// when the delayed start is disabled, any earlier error on the date setting is removed.
        /// </summary>
        private void VerifyStartDateTime()
        {
            bool hadError=false;
            if (Convert.ToBoolean(GetSettingById(SettingId.DelayedStart_Enabled).Value))
            {
                double startDate = 0;
                GetSettingValue(SettingId.DelayedStart_Date, ref startDate);
                double startTime = 0;
                GetSettingValue(SettingId.DelayedStart_Time, ref startTime);

                DateTime date = DateTime.FromOADate(startDate);
                DateTime time = DateTime.FromOADate(startTime);

                // Joins the date part of the date setting with the hour, minute and second of the
                // time setting, which matches how the constructor splits them.
                DateTime comparer = new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second);
                if (comparer < DateTime.Now)
                {
                    hadError = true;
                    Validator.AddError(SettingId.DelayedStart_Date,"Error: Start deployment time cannot be in the past.");
                }
                else if ((comparer - DateTime.Now).TotalDays > 31)
                {
                    hadError = true;
                    Validator.AddError(SettingId.DelayedStart_Date, "Error: Start deployment time should be within 1 month.");
                }
            }
            if (!hadError)
            {
                Validator.RemoveError(SettingId.DelayedStart_Date);
            }
        }

        /// <summary>
        /// Computes range = blank + cells × cell size. Example: blank 0.4 m, 20 cells, cell size 1
        /// m gives 20.4 m. Any exception is caught and discarded, and the range keeps its previous
        /// value.
        /// </summary>
        private void UpdateRangeFromNumberOfCells()
        {
            try
            {
                double cellSize = 0;
                GetSettingValue(SettingId.CellSize, ref cellSize);

                double blank = 0;
                GetSettingValue(SettingId.Blank, ref blank);

                double value = 0;
                GetSettingValue(SettingId.NumberOfCells, ref value);

                int numberOfCells = Convert.ToInt32(value);

                // When any input already has a validation error, the method stops and the range is
                // not recomputed from bad values.
                if (Validator.HasSettingError(SettingId.CellSize) || Validator.HasSettingError(SettingId.Blank) || Validator.HasSettingError(SettingId.NumberOfCells))
                    return;

                var rangeSetting = GetSettingById(SettingId.Range);
                rangeSetting.Value = blank + (numberOfCells * cellSize);

                // The new range is validated again so that Validator reflects it against the range
                // limits set from the ADCP.
                Validator.ValidateInput(rangeSetting, rangeSetting.Value.ToString(), false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs only for an exact name match. It ties the index velocity cell window, and the high
        /// RSSI cell window when that is enabled, to the current number of cells.
        /// </summary>
        private void UpdateIndexVelocityCells()
        {
            if (_adcp != null && _adcp.Name == "ChannelMaster")
            {
                // Get the number of cells
                double value = 0;
                GetSettingValue(SettingId.NumberOfCells, ref value);
                int numberOfCells = Convert.ToInt32(value);

                // Get the start and end settings
                Setting startRange = GetSettingById(SettingId.IndexVelocityStartCell);
                Setting endRange = GetSettingById(SettingId.IndexVelocityEndCell);

                // Set the limits
                startRange.Limits.Max = Math.Min(endRange.Value, numberOfCells);
                endRange.Limits.Min = startRange.Value;
                endRange.Limits.Max = numberOfCells;

                // revalidate the inputs
                Validator.ValidateInput(startRange, startRange.Value.ToString(), false);
                Validator.ValidateInput(endRange, endRange.Value.ToString(), false);

                // Check the new setting for limits
                if (GetSettingById(SettingId.HighRssiEnabled).Value == 1)
                {
                    startRange = GetSettingById(SettingId.HighRssiStartCell);
                    endRange = GetSettingById(SettingId.HighRssiEndCell);

                    startRange.Limits.Max = Math.Min(endRange.Value, numberOfCells);
                    endRange.Limits.Min = startRange.Value;
                    endRange.Limits.Max = numberOfCells;

                    Validator.ValidateInput(startRange, startRange.Value.ToString(), false);
                    Validator.ValidateInput(endRange, endRange.Value.ToString(), false);
                }
                else // No limit
                {
                    // With high RSSI disabled, no limits are set. An end cell beyond the cell
                    // count is simply clamped down to it.
                    endRange = GetSettingById(SettingId.HighRssiEndCell);
                    if (endRange.Value > numberOfCells)
                        endRange.Value = numberOfCells;
                }
            }
        }

        /// <summary>
        /// Updates the number of cells from the given range.  This is normally used
        /// after the user has input the range but the number of cells is also limited
        /// by parameters elsewhere.
        /// </summary>
        /// <param name="userRange"></param>
        public void UpdateNumberOfCellsFromRange(double userRange)
        {
            double cellSize = 0;
            GetSettingValue(SettingId.CellSize, ref cellSize);
            double blank = 0;
            GetSettingValue(SettingId.Blank, ref blank);
            double value = 0;
            GetSettingValue(SettingId.Range, ref value);

            Setting settingCells = GetSettingById(SettingId.NumberOfCells);
            int numberOfCells = Convert.ToInt32(settingCells.Value);
            try
            {
                // Floor division drops a partial cell. Example: range 20.4, blank 0.4 and cell
                // size 0.75 gives 26.67, so 26 cells.
                numberOfCells = (int)Math.Floor((userRange - blank) / cellSize);
                if (numberOfCells < settingCells.Limits.Min)
                {
                    numberOfCells = Convert.ToInt32(settingCells.Limits.Min);
                }
                else if (numberOfCells > settingCells.Limits.Max)
                {
                    numberOfCells = Convert.ToInt32(settingCells.Limits.Max);
                }

                settingCells.Value = numberOfCells;
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region Calculate Values

        /// <summary>
        /// Assigns Adcp and ApplicationInfo through their setters, which recalculates limits and
        /// features and raises OnDataChange. The setting values are copied afterwards, so they
        /// overwrite anything those setters changed. A null source field keeps this instance's
        /// value.
        /// </summary>
        public void Copy(Deployment from)
        {

            if (from.Adcp !=null)
                Adcp = from.Adcp;

            if (from.ApplicationInfo != null)
                ApplicationInfo = from.ApplicationInfo;

            UserCommands = from.UserCommands;
            Notes = from.Notes;
            // Settings are paired by list position, not by id. Both instances must hold the
            // catalogue in the order CreateSettings builds it, and the loop is bounded by the
            // source's count.
            for (int i = 0; i < from.Settings.Count; i++)
            {
                Settings[i].Value = from.Settings[i].Value;
                Settings[i].ValueString = from.Settings[i].ValueString; 
            }
        }

        /// <summary>
        /// Compares only UserCommands and Notes, using ordinal string equality. Setting values are
        /// compared separately by HasSameSettingValues.
        /// </summary>
        public bool IsEqual(Deployment to)
        {
            bool result = true;
            result &= (UserCommands == to.UserCommands);
            result &= (Notes == to.Notes);
            return result;
        }

        /// <summary>
        /// Walks this instance's settings and looks each id up in the other instance. Ids the other
        /// lacks are skipped. Each differing id is appended to the caller's list, which is not
        /// cleared first. The method returns false if any value differs.
        /// </summary>
        public bool HasSameSettingValues(Deployment to, ref List<SettingId> ids)
        {
            bool result = true;
            foreach (Setting setting in Settings)
            {
                Setting tset=to.GetSettingById(setting.Id);
                if (tset != null)
                {
                    // Compares only the numeric Value, with exact double inequality. A difference
                    // only in ValueString is not detected.
                    if (tset.Value!=setting.Value)
                    {
                        ids.Add(setting.Id);
                        result = false;
                    }
                }

            }
            return result;
        }

        public bool IsFactoryDefaults()
        {

            // Parallel arrays: entry i of the id array is checked against entry i of the value
            // array. They must stay the same length and order, because the loop is bounded by the
            // id array.
            SettingId[] ist_parm = new SettingId[] { SettingId.FirstSetting, 
                                                     SettingId.Salinity, 
                                                     SettingId.MagVar,
                                                     SettingId.Temperature,
                                                     SettingId.BottomTrackPingCount,
                                                     SettingId.JanusProfilePingCount,
                                                     SettingId.PingInterval,
                                                     SettingId.EnsembleInterval,
                                                     SettingId.NumberOfCells,
                                                     SettingId.CoordinateSystem };

            double[] ist_parm_val = new double[] { 0,
                                                    35,
                                                    0,
                                                    25,
                                                    0,
                                                    60, 
                                                    5,
                                                    Units.SecondsToDays(0),
                                                    30,
                                                    3
                                                    };

            // Returns false on the first exact mismatch. Example: a salinity of 34.9 fails against
            // 35.
            for (int i = 0; i < ist_parm.Length; i++)
            {
                double temp = 0;
                GetSettingValue(ist_parm[i], ref temp);
                if (temp != ist_parm_val[i])
                {
                    return false;
                }
            }

            // Profile parameters are compared with their current limit defaults, not with fixed
            // numbers. Those defaults can move when the ADCP limits change or when
            // UpdateFromApplicationInfo sets the cell size.
            SettingId[] ist_prof_parm = new SettingId[] { SettingId.Blank, 
                                                          SettingId.CellSize,
                                                          SettingId.AmbVelocity,
                                                          SettingId.Bandwidth};

            for (int i = 0; i < ist_prof_parm.Length; i++)
            {
                var setting = GetSettingById(ist_prof_parm[i]);
                if (setting.Value != setting.Limits.Default)
                {
                    return false;
                }
            }

            // The vertical profile ping count is checked only when the vertical profile feature is
            // on.
            if (Convert.ToBoolean((GetSettingById(SettingId.Feature_VerticalProfileEnabled).Value)))
            {
                double temp = 0;
                GetSettingValue(SettingId.VerticalProfilePingCount, ref temp);
                if (temp != 60)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Estimates the averaging interval in seconds from the ping counts. It dereferences Adcp
        /// when the stored ping interval is 0, and writes that default back to the setting.
        /// </summary>
        public void AveragingIntervalFromPings()
        {
            var prate = GetSettingById(SettingId.PingInterval);
            double pingRate = prate.Value;
            if (pingRate == 0)
            {
                pingRate = prate.Value = Adcp.DefaultPingInterval;
            }
            double bbPings = 0;
            GetSettingValue(SettingId.JanusProfilePingCount, ref bbPings);
            double nbPings = 0;
            GetSettingValue(SettingId.VerticalRangePingCount, ref nbPings);
            double ensInterval = 0;
            GetSettingValue(SettingId.EnsembleInterval, ref ensInterval);
            ensInterval = Units.DaysToSeconds(ensInterval);
            double avgInterval = 0;

            double pgOverhead = 3;

            // Minimum time = (BB pings + NB pings − 1) × ping interval + 3 s of overhead, rounded
            // up to a whole second.
            avgInterval = (((bbPings + nbPings) - 1) * pingRate) + pgOverhead;   //Minimum interval

            avgInterval = Math.Ceiling(avgInterval);

            // Above 55 s the result is rounded to 5 s, and from 300 s on to whole minutes.
            // Example: 60 BB pings at 1 s gives 62 s, then 60 s. 300 pings gives 302 s, then 300
            // s.
            if (avgInterval > 55)
            {
                // Round to the nearest minute
                if (avgInterval >= 300)
                    avgInterval = Math.Round(avgInterval / 60.0) * 60;
                else
                    avgInterval = Math.Round(avgInterval / 5.0) * 5;
            }

            // A nonzero ensemble interval caps the result. Example: a computed 300 s with a 120 s
            // ensemble interval stores 120 s.
            if (ensInterval > 0 && avgInterval > ensInterval)
                avgInterval = ensInterval;

            GetSettingById(SettingId.AveragingInterval).Value = Units.SecondsToDays(avgInterval);
        }

        /// <summary>
        /// The reverse of AveragingIntervalFromPings. It requires Adcp, since the ping interval is
        /// always reset to the ADCP default first. It splits the averaging interval into NB and BB
        /// ping counts and stretches the ping interval if a count limit was hit.
        /// </summary>
        public void PingsFromAveragingInterval()
        {
            bool pingLimitReached = false;

            var prate = GetSettingById(SettingId.PingInterval);
            double pingRate = prate.Value;
            pingRate = prate.Value = Adcp.DefaultPingInterval;

            double ensInterval = 0;
            GetSettingValue(SettingId.EnsembleInterval, ref ensInterval);
            ensInterval = Units.DaysToSeconds(ensInterval);
            double avgInterval = 0;
            GetSettingValue(SettingId.AveragingInterval, ref avgInterval);
            avgInterval = Units.DaysToSeconds(avgInterval);

            double dPingIntvalSeconds;
            // One NB ping per 20 s of averaging interval, clamped to between 1 and 100. Hitting
            // 100 marks the limit as reached.
            int nbPings = (int)Math.Truncate((avgInterval / 20.0));
            if (nbPings <= 0)
            {
                nbPings = 1;
            }
            else if (nbPings > 100)
            {
                nbPings = 100;
                pingLimitReached = true;
            }

            double pgOverhead = 3;
            // BB pings fill the time left after the 3 s overhead and the NB pings, clamped to
            // between 1 and 900. Example: 600 s at 1 s per ping gives 30 NB and 568 BB pings.
            int bbPings = (int)Math.Truncate((avgInterval - pgOverhead - ((nbPings - 1) * pingRate)) / pingRate);
            if (bbPings <= 0)
            {
                bbPings = 1;
            }
            else if (bbPings > 900)
            {
                bbPings = 900;
                pingLimitReached = true;
            }

            // Spreads the interval over all pings, but never faster than the ADCP default.
            // Example: 3600 s gives 100 NB and 900 BB pings, so the interval becomes 3597 / 999 ≈
            // 3.60 s. The divisor is at least 1, because both counts are at least 1.
            if (pingLimitReached)
            {
                //If we hit a ping limit, we have to adjust the ping rate
                dPingIntvalSeconds = (avgInterval - pgOverhead) / (bbPings + nbPings - 1);

                if (dPingIntvalSeconds <= Adcp.DefaultPingInterval)
                    dPingIntvalSeconds = Adcp.DefaultPingInterval;

                prate.Value = dPingIntvalSeconds;
            }

            // The NB count is stored in VerticalRangePingCount, the same setting
            // AveragingIntervalFromPings reads as the NB count.
            GetSettingById(SettingId.JanusProfilePingCount).Value = bbPings;
            GetSettingById(SettingId.VerticalRangePingCount).Value = nbPings;
            OnDataChange();
        }

        /// <summary>
        /// Checks burst timing for the two name families. Nothing is checked when there is no ADCP,
        /// or when the name matches neither family.
        /// </summary>
        public void VerifyBurstInfo()
        {
            if (_adcp == null)
                return;

            if (_adcp.Name.Contains("Workhorse"))
            {
                // For this family, checks run only for a waves application with the waves feature
                // enabled. Errors are added here, but none are removed in this branch.
                if (ApplicationInfo != null && GetSettingById(SettingId.Feature_WavesEnabled).Value > 0 &&
                    ApplicationInfo.Application == ApplicationType.Waves)
                {
                    // A burst is taken to last half as many seconds as it has pings. Example: the
                    // default 2400 pings gives 1200 s, which fits in the default 3600 s between
                    // bursts.
                    int intvl_sec = (int)Math.Round(GetSettingById(SettingId.WavesTimeBetweenBursts).Value);
                    int burst_sec = (int)Math.Round(GetSettingById(SettingId.WavesPingsPerBurst).Value / 2.0);
                    if (intvl_sec < burst_sec)
                    {
                        Validator.AddError(SettingId.WavesTimeBetweenBursts, "Time between bursts cannot be smaller than burst duration");
                    }

                    // The ping interval is scaled to hundredths so the 0.5 s checks can use
                    // integer arithmetic.
                    int rate_x100 = (int)Math.Round((GetSettingById(SettingId.PingInterval).Value * 100));
                    if (ApplicationInfo != null)
                    {
                        bool waveEnabled = GetSettingById(SettingId.Feature_WavesEnabled).Value > 0 && ApplicationInfo.Application == ApplicationType.Waves;
                        if (((!Validator.HasSettingError(SettingId.PingInterval)) && rate_x100 < 50) && waveEnabled)
                        {
                            Validator.AddError(SettingId.PingInterval, "Ping interval cannot be smaller than 0.5 sec");
                        }
                    }
                    int mod2;
                    // A nonzero remainder means the interval is not a multiple of 0.5 s. Example:
                    // 1.25 s gives 125, remainder 25, which is an error, while 1.5 s gives 150,
                    // remainder 0.
                    Math.DivRem(rate_x100, 50, out mod2);

                    if (mod2 != 0)
                    {
                        Validator.AddError(SettingId.PingInterval, "For waves deployment ping interval must be multiple of 0.5 sec");
                    }

                    double ens_intvl = GetSettingById(SettingId.EnsembleInterval).Value;
                    ens_intvl = Units.DaysToSeconds(ens_intvl);

                    if (ens_intvl > 0)
                    {
                        int intvl_x100 = (int)(GetSettingById(SettingId.WavesTimeBetweenBursts).Value * 100);
                        int ens_intvl_x100 = (int)Math.Round(ens_intvl * 100);

                        if (ens_intvl_x100 > 0 && intvl_x100 > 0)
                        {
                            int div;
                            int div2;
                            Math.DivRem(intvl_x100, ens_intvl_x100, out div);
                            Math.DivRem(ens_intvl_x100, intvl_x100, out div2);

                            // Whichever of the two intervals is larger must be an integer multiple
                            // of the smaller, and equal values pass. Example: 3600 s and 600 s
                            // pass, while 3600 s and 700 s leave a remainder and fail.
                            if ((intvl_x100 > ens_intvl_x100 && div != 0) || (intvl_x100 < ens_intvl_x100 && div2 != 0))
                            {
                                Validator.AddError(SettingId.EnsembleInterval, "Ensemble interval must be multiple of time between bursts or vice versa");
                            }
                        }
                        else 
                        {
                            // A positive ensemble interval with zero time between bursts is also
                            // reported as not being a multiple.
                            Validator.AddError(SettingId.EnsembleInterval, "Ensemble interval must be multiple of time between bursts or vice versa");
                        }
                    }
                }
            }
            else if (_adcp.Name.Contains("Pinnacle"))
            {
                // Clears the five errors this branch owns, then stops if any other error remains,
                // so the burst checks run only when validation is otherwise clean.
                Validator.RemoveError(SettingId.EnsembleInterval);
                Validator.RemoveError(SettingId.BurstDurationNB);
                Validator.RemoveError(SettingId.BurstDuration);
                Validator.RemoveError(SettingId.PingInterval);
                Validator.RemoveError(SettingId.PingInterval2);

                if (Validator.Errors.Count > 0)
                    return;

                int bb = (int)GetSettingById(SettingId.JanusProfilePingCount).Value;
                int nb = (int)GetSettingById(SettingId.JanusProfilePingCountNB).Value;
                Setting tp_method = GetSettingById(SettingId.EnsembleScheduleType);
                // Schedule type 1 is rejected when BB and NB have the same nonzero ping count.
                // UpdateCmdsSettingsFromBurstInfo sends type 0 to the interleaved conversion.
                if (bb > 0 && nb > 0 && bb == nb && tp_method.Value == 1)
                {
                    Validator.AddError(SettingId.EnsembleScheduleType, "BB and NB Number of pings - must use Interleaved");
                    return;
                }

                bool burst_interval = (((int)GetSettingById(SettingId.EnsembleScheduleType).Value) == 1);
                Setting intvl = GetSettingById(SettingId.EnsembleInterval);
                Setting intvl2 = GetSettingById(SettingId.EnsembleInterval2);
                double intvl_seconds = Units.DaysToSeconds(intvl.Value);
                double intvl2_seconds = Units.DaysToSeconds(intvl2.Value);

                // More than 43200 s, which is 12 hours, is rejected, and the interval is truncated
                // to whole seconds before the test.
                if ((int)(intvl_seconds) > 43200)
                {
                    Validator.AddError(SettingId.EnsembleInterval, "Maximum Ensemble interval is 12 hours");
                    return;
                }

                if (burst_interval && intvl_seconds == 0)
                {
                    Validator.AddError(SettingId.EnsembleInterval, "Ensemble interval should be longer than 0 sec in burst mode");
                    return;
                }

                Setting setting_bb_rate = GetSettingById(SettingId.PingInterval);

                Setting setting_nb_rate = GetSettingById(SettingId.PingInterval2);

                // Both ping interval settings are validated again against their limits before the
                // burst checks.
                Validator.ValidateInput(setting_bb_rate, setting_bb_rate.Value.ToString(), false);
                Validator.ValidateInput(setting_nb_rate, setting_nb_rate.Value.ToString(), false);

                if (burst_interval)
                {
                    Setting num_burst = GetSettingById(SettingId.NumBursts);
                    Setting num_burst2 = GetSettingById(SettingId.NumBurstsNB);
                    Setting burst_duration = GetSettingById(SettingId.BurstDuration);
                    Setting burst_duration2 = GetSettingById(SettingId.BurstDurationNB);

                    // A type that has pings and bursts but a zero burst duration gets its own
                    // error.
                    if (bb > 0 && num_burst.Value > 0 && burst_duration.Value == 0)
                    {
                        Validator.AddError(SettingId.BurstDuration, "Burst duration should be longer than 0 sec");
                    }
                    if (nb > 0 && num_burst2.Value > 0 && burst_duration2.Value == 0)
                    {
                        Validator.AddError(SettingId.BurstDurationNB, "Burst duration should be longer than 0 sec");
                    }

                    if (bb > 0 && nb > 0 && num_burst.Value > 0 && num_burst2.Value > 0)
                    {
                        // The two burst durations, in whole seconds, must fit inside the second
                        // ensemble interval. The message gives minutes, and when rounding gives 0
                        // it uses two decimals instead. Example: 20 s is shown as 0.33 min.
                        int burst_length = (int)Units.DaysToSeconds(burst_duration2.Value + burst_duration.Value);
                        int burst_intvl = (int)intvl2_seconds;

                        if (burst_length > burst_intvl && intvl2.Value > 0)
                        {
                            double minutes = Math.Round(intvl2_seconds / 60);
                            if (minutes <= 0)
                                minutes = Math.Round((double)(intvl2_seconds) / 60, 2);
                            string msg = string.Format("Sum of NB and BB burst should be less than {0} min", minutes);
                            Validator.AddError(SettingId.BurstDurationNB, msg);
                            return;
                        }
                        // Duration times burst count for both types must fit inside the ensemble
                        // interval. Both sides are compared in days, so no conversion is needed.
                        if (((burst_duration2.Value * num_burst2.Value) + (burst_duration.Value * num_burst.Value)) > intvl.Value && intvl.Value > 0)
                        {
                            double minutes = Math.Round(intvl_seconds / 60);
                            if (minutes <= 0)
                                minutes = Math.Round((double)(intvl_seconds) / 60, 2);
                            string msg = string.Format(CommonStrings.CommonStrings.Warning_SumOfBurstDurations, minutes);
                            Validator.AddError(SettingId.BurstDurationNB, msg);
                            return;
                        }
                    }
                    if ((nb > 0) && (num_burst2.Value > 0))
                    {
                        // With spacing type 1, each NB ping's share of the burst must be at least
                        // the NB minimum time. With more than one ping the count is reported; with
                        // one ping the duration is reported.
                        if (GetSettingById(SettingId.PingSpacingTypeNB).Value == 1)
                        {
                            if (((Units.DaysToSeconds(burst_duration2.Value)) / nb) < GetMinPinnacleNBTp())
                            {
                                if (nb > 1)
                                {
                                    string msg = string.Format(CommonStrings.CommonStrings.Warning_TooManyNBPings);
                                    Validator.AddError(SettingId.JanusProfilePingCountNB, msg);
                                }
                                else
                                {
                                    string msg = string.Format(CommonStrings.CommonStrings.Warning_NBBurstDurationTooSmall);
                                    Validator.AddError(SettingId.BurstDurationNB, msg);
                                }
                            }
                        }
                        if (burst_duration2.Value > intvl.Value)
                        {
                            string msg = string.Format("Burst duration is too big");
                            Validator.AddError(SettingId.BurstDurationNB, msg);
                        }
                    }

                    if (bb > 0 && num_burst.Value > 0)
                    {
                        // With spacing type 1, the BB check applies only with more than one BB
                        // ping.
                        if (GetSettingById(SettingId.PingSpacingType).Value == 1)
                        {
                            double pingTp = ((Units.DaysToSeconds(burst_duration.Value)) / bb);
                            double min = GetMinPinnacleBBTp();
                            if (pingTp < min && bb > 1)
                            {
                                string msg = string.Format(CommonStrings.CommonStrings.Warning_BBBurstDurationTooSmall);
                                Validator.AddError(SettingId.BurstDuration, msg);
                            }
                        }
                        if (burst_duration.Value > intvl.Value)
                        {
                            string msg = string.Format("Burst duration is too big");
                            Validator.AddError(SettingId.BurstDuration, msg);
                            return;
                        }
                    }
                }
                else
                {
                    // Interleaved schedule. When the BB count is above 1 only BB is checked, and
                    // NB is checked only when the BB count is 1 or less.
                    if (intvl_seconds > 0)
                    {
                        if (GetSettingById(SettingId.PingSpacingType).Value == 1)
                        {
                            if (bb > 1)
                            {
                                if ((intvl_seconds / bb) < GetMinPinnacleTp())
                                {
                                    string msg = string.Format(CommonStrings.CommonStrings.Warning_TooManyPingsInEnsemble);
                                    Validator.AddError(SettingId.JanusProfilePingCount, msg);
                                    return;
                                }
                            }
                            else if ((nb > 1) && ((intvl_seconds / nb) < GetMinPinnacleTp()))
                            {
                                string msg = string.Format(CommonStrings.CommonStrings.Warning_TooManyPingsInEnsemble);
                                Validator.AddError(SettingId.JanusProfilePingCountNB, msg);
                                return;

                            }
                        }
                        else
                        {
                            // Checks whether the pings fit the interval at the minimum time each.
                            // Example: BB and NB on and BT off gives 2 + 3 = 5 s per ping, so 15
                            // BB pings need 75 s and a 60 s interval is an error.
                            if (bb > 1)
                            {
                                if ((bb * GetMinPinnacleTp()) > intvl_seconds)
                                {
                                    string msg = string.Format(CommonStrings.CommonStrings.Warning_TooManyPingsInEnsemble);
                                    Validator.AddError(SettingId.JanusProfilePingCount, msg);
                                    return;

                                }
                            }
                            else if ((nb > 1) && ((nb * GetMinPinnacleTp()) > intvl_seconds))
                            {
                                string msg = string.Format(CommonStrings.CommonStrings.Warning_TooManyPingsInEnsemble);
                                Validator.AddError(SettingId.JanusProfilePingCountNB, msg);

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the minimum ping times used by the GetMinPinnacle helpers and sets Buffering to
        /// 1.
        /// </summary>
        public void SetMinPingTimes(double bb, double nb, double bt)
        {
            _minBBTime = bb;
            _minNBTime = nb;
            _minBTTime = bt;
            GetSettingById(SettingId.Buffering).Value = 1;
        }

        /// <summary>
        /// Adds the minimum time of each ping type whose count is above zero, then rounds up to the
        /// hundredth. Example: BB 2.004 s and BT 3 s with NB off gives 5.004, rounded up to 5.01.
        /// </summary>
        public double GetMinPinnacleTp()
        {
            var temp = GetSettingById(SettingId.JanusProfilePingCount);
            int bb = (int)temp.Value;
            temp=GetSettingById(SettingId.JanusProfilePingCountNB);
            int nb = (int)temp.Value;
            temp = GetSettingById(SettingId.BottomTrackPingCount);
            int bt = (int)temp.Value;
            return Math.Ceiling(((bb > 0 ? _minBBTime : 0) + (nb > 0 ? _minNBTime : 0) + (bt > 0 ? _minBTTime : 0)) * 100.0) / 100.0;
        }

        /// <summary>
        /// Same rounding as GetMinPinnacleTp, but leaves out NB. It gives the per-ping floor inside
        /// a BB burst.
        /// </summary>
        private double GetMinPinnacleBBTp()
        {
            var temp = GetSettingById(SettingId.JanusProfilePingCount);
            int bb = (int)temp.Value;
            temp = GetSettingById(SettingId.BottomTrackPingCount);
            int bt = (int)temp.Value;
            return Math.Ceiling(((bb > 0 ? _minBBTime : 0) + (bt > 0 ? _minBTTime : 0)) * 100.0) / 100.0;
        }
        /// <summary>
        /// Same rounding as GetMinPinnacleTp, but leaves out BB. It gives the per-ping floor inside
        /// an NB burst.
        /// </summary>
        private double GetMinPinnacleNBTp()
        {
            var temp = GetSettingById(SettingId.JanusProfilePingCountNB);
            int nb = (int)temp.Value;
            temp = GetSettingById(SettingId.BottomTrackPingCount);
            int bt = (int)temp.Value;
            return Math.Ceiling(((nb > 0 ? _minNBTime : 0) + (bt > 0 ? _minBTTime : 0)) * 100.0) / 100.0;
        }

        /// <summary>
        /// Converts command-level settings (ping intervals, burst mode, second interval) into burst
        /// fields for the family matched here. It is the reverse of
        /// UpdateCmdsSettingsFromBurstInfo.
        /// </summary>
        public void UpdateBurstInfoFromCmdsSettings()
        {
            if (_adcp != null && _adcp.Name.Contains("Pinnacle"))
            {
                Setting intvl = GetSettingById(SettingId.EnsembleInterval);
                double intvl_seconds = Units.DaysToSeconds(intvl.Value);
                double bb_rate = GetSettingById(SettingId.PingInterval).Value;
                Setting bb_tp = GetSettingById(SettingId.JanusProfilePingCount);
                int bb = (int)bb_tp.Value;
                Setting nb_tp = GetSettingById(SettingId.JanusProfilePingCountNB);
                int nb = (int)nb_tp.Value;
                Setting burst_int = GetSettingById(SettingId.BurstMode);
                Setting intvl2 = GetSettingById(SettingId.EnsembleInterval2);
                double nb_rate = GetSettingById(SettingId.PingInterval2).Value;
                Setting burst_offset = GetSettingById(SettingId.BurstOffset);
                Setting bbPingSpacingType = GetSettingById(SettingId.PingSpacingType);
                Setting nbPingSpacingType = GetSettingById(SettingId.PingSpacingTypeNB);

                Setting num_burst = GetSettingById(SettingId.NumBursts);
                Setting num_burst2 = GetSettingById(SettingId.NumBurstsNB);
                Setting burst_duration = GetSettingById(SettingId.BurstDuration);
                Setting burst_duration2 = GetSettingById(SettingId.BurstDurationNB);

                Setting nb_first = GetSettingById(SettingId.NBFirst);
                Setting tp_method = GetSettingById(SettingId.EnsembleScheduleType);

                // Burst mode with both ping types gives schedule type 1. Equal intervals mean one
                // burst of each type.
                if (burst_int.Value == 1 && bb > 0 && nb > 0)
                {
                    tp_method.Value = 1;
                    if (intvl2.Value == intvl.Value)
                    {
                        num_burst.Value = 1;
                        num_burst2.Value = 1;
                    }
                    else if ((intvl2.Value < intvl.Value) && intvl2.Value > 0)
                    {
                        // When the second interval is shorter, the ratio of the two intervals,
                        // rounded and at least 1, is the burst count for the type chosen by
                        // NBFirst. The other type gets 1. Example: 3600 s and 1200 s gives 3
                        // bursts.
                        int diff = (int)Math.Round(((double)(intvl.Value) / intvl2.Value));
                        if (diff < 1)
                            diff = 1;
                        if (nb_first.Value == 1)
                        {
                            num_burst.Value = diff;
                            num_burst2.Value = 1;
                        }
                        else
                        {
                            num_burst.Value = 1;
                            num_burst2.Value = diff;
                        }
                    }
                    // When NBFirst is 1, PingInterval holds the NB per-ping time and PingInterval2
                    // the BB time. BurstsToCmds writes them the same way, so the NB duration here
                    // is taken from PingInterval.
                    if (nb_first.Value == 1)
                    {
                        double local_tp;
                        // A zero rate means spacing type 0, and the minimum per-ping time is used
                        // instead. The duration is rounded up to whole seconds. Example: 10 NB
                        // pings at 1.5 s gives 15 s.
                        if (bb_rate == 0)
                        {
                            nbPingSpacingType.Value = 0;
                            local_tp = GetMinPinnacleNBTp();
                        }
                        else
                        {
                            nbPingSpacingType.Value = 1;
                            local_tp = bb_rate;
                        }

                        double bu = Math.Ceiling(local_tp * nb);
                        burst_duration2.Value = Units.SecondsToDays(bu);// min nb - do not go over min time
                        if (nb_rate == 0)
                        {
                            bbPingSpacingType.Value = 0;
                            local_tp = GetMinPinnacleBBTp();
                        }
                        else
                        {
                            bbPingSpacingType.Value = 1;
                            local_tp = nb_rate;
                        }

                        bu = Math.Ceiling(local_tp * bb);
                        burst_duration.Value = Units.SecondsToDays(bu);// min bb - do not go over min time
                    }
                    else
                    {
                        // When NBFirst is 0 the rates are not swapped: PingInterval2 holds the NB
                        // time and PingInterval the BB time.
                        double local_tp;
                        if (nb_rate == 0)
                        {
                            nbPingSpacingType.Value = 0;
                            local_tp = GetMinPinnacleNBTp();
                        }
                        else
                        {
                            nbPingSpacingType.Value = 1;
                            local_tp = nb_rate;
                        }
                        double bu = Math.Ceiling(local_tp * nb);
                        burst_duration2.Value = Units.SecondsToDays(bu);// min nb - do not go over min time
                        if (bb_rate == 0)
                        {
                            bbPingSpacingType.Value = 0;
                            local_tp = GetMinPinnacleBBTp();
                        }
                        else
                        {
                            bbPingSpacingType.Value = 1;
                            local_tp = bb_rate;
                        }
                        bu = Math.Ceiling(local_tp * bb);
                        burst_duration.Value = Units.SecondsToDays(bu);// min bb - do not go over min time
                    }
                }
                else
                {
                    // Without burst mode for both types, the offset and burst mode are cleared and
                    // schedule type 0 is assumed unless a single type needs a burst.
                    burst_offset.Value = 0;
                    burst_int.Value = 0;
                    // A zero ensemble interval collapses any nonzero ping count to 1, with minimum
                    // spacing.
                    if (intvl_seconds == 0)
                    {
                        tp_method.Value = 0;
                        bbPingSpacingType.Value = 0;
                        nbPingSpacingType.Value = 0;
                        if (nb > 0)
                            nb_tp.Value = 1;
                        if (bb > 0)
                            bb_tp.Value = 1;
                    }
                    else
                    {
                        if ((bb > 0) && (nb > 0))
                        {
                            tp_method.Value = 0;
                            if (bb_rate == 0)
                            {
                                bbPingSpacingType.Value = 0;
                                nbPingSpacingType.Value = 0;
                            }
                            else
                            {
                                bbPingSpacingType.Value = 1;
                                nbPingSpacingType.Value = 1;
                            }
                        }
                        else if (nb > 0)
                        {
                            // With only NB pings, the schedule is interleaved when PingInterval
                            // equals the whole seconds per ping. Example: 600 s, 10 pings and a 60
                            // s rate match. InterlevedToCmds writes the NB spacing into
                            // PingInterval, so that is the value compared here.
                            if ((Math.Truncate(intvl_seconds / nb)) == bb_rate)
                            {
                                tp_method.Value = 0;
                                nbPingSpacingType.Value = 1;
                            }
                            else
                            {
                                num_burst2.Value = 1;
                                if (bb_rate == 0)
                                {
                                    double local_tp;
                                    nbPingSpacingType.Value = 0;
                                    // Otherwise one burst of pings × per-ping time is used,
                                    // rounded to whole minutes above 60 s. Example: 40 pings at 2
                                    // s gives 80 s, stored as 60 s.
                                    local_tp = GetMinPinnacleTp() * nb;
                                    if (local_tp > 60)  // Round to the nearest minute
                                        local_tp = Math.Round(local_tp / 60.0) * 60;
                                    burst_duration2.Value = Units.SecondsToDays(local_tp);
                                }
                                else
                                {
                                    nbPingSpacingType.Value = 1;
                                    double local_tp = bb_rate * nb;
                                    if (local_tp > 60)  // Round to the nearest minute
                                        local_tp = Math.Round(local_tp / 60.0) * 60;
                                    burst_duration2.Value = Units.SecondsToDays(local_tp);
                                }
                            }
                        }
                        else if (bb > 0)
                        {
                            // The same steps as the NB-only case, applied to BB pings.
                            if ((Math.Truncate(intvl_seconds / bb)) == bb_rate)
                            {
                                tp_method.Value = 0;
                                bbPingSpacingType.Value = 1;
                            }
                            else
                            {

                                num_burst.Value = 1;
                                if (bb_rate == 0)
                                {
                                    double local_tp;
                                    bbPingSpacingType.Value = 0;
                                    local_tp = GetMinPinnacleTp() * bb;
                                    if (local_tp > 60)
                                        local_tp = Math.Round(local_tp / 60.0) * 60;
                                    burst_duration.Value = Units.SecondsToDays(local_tp);
                                }
                                else
                                {
                                    bbPingSpacingType.Value = 1;
                                    double local_tp = bb_rate * bb;
                                    if (local_tp > 60)
                                        local_tp = Math.Round(local_tp / 60.0) * 60;
                                    burst_duration.Value = Units.SecondsToDays(local_tp);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns an interleaved schedule (type 0) into command settings. It sets NBFirst and clears
        /// burst mode, then derives PingInterval from the ensemble interval and ping count.
        /// </summary>
        private void InterlevedToCmds()
        {
            double ens_Intvl = Units.DaysToSeconds(GetSettingById(SettingId.EnsembleInterval).Value);
            Setting intvl = GetSettingById(SettingId.PingInterval);
            Setting bbTp = GetSettingById(SettingId.JanusProfilePingCount);
            int bb = (int)bbTp.Value;
            Setting nbTp = GetSettingById(SettingId.JanusProfilePingCountNB);
            int nb = (int)nbTp.Value;
            Setting nb_first = GetSettingById(SettingId.NBFirst);
            Setting burst_int = GetSettingById(SettingId.BurstMode);

            nb_first.Value = 1;
            burst_int.Value = 0;

            // A zero ensemble interval gives a zero ping interval, and ping counts above 1 drop to
            // 1.
            if (ens_Intvl == 0)
            {
                intvl.Value = 0;
                if (bb > 1)
                    bbTp.Value = 1;
                if (nb > 1)
                    nbTp.Value = 1;
                return;
            }

            // With BB pings, a nonzero NB count is set equal to the BB count, so interleaving
            // pairs them one to one. Example: a 600 s interval with 20 pings and spacing type 1
            // gives 30 s.
            if (bb > 0)
            {
                if (nb != 0)
                    nbTp.Value = bb;
                if (GetSettingById(SettingId.PingSpacingType).Value == 0)
                {
                    intvl.Value = 0;
                }
                else
                {
                    double temp = ens_Intvl / bb;
                    intvl.Value = temp;
                }
                return;
            }

            // Reached only without BB pings. The NB spacing type decides between zero and an even
            // split of the interval.
            if (nb > 0)
            {
                if (GetSettingById(SettingId.PingSpacingTypeNB).Value == 0)
                {
                    intvl.Value = 0;
                }
                else
                {
                    double temp = ens_Intvl / nb;
                    intvl.Value = temp;
                }
            }
        }

        /// <summary>
        /// Turns a burst schedule into command settings: burst mode, per-ping rates, the second
        /// interval and the offset. NBFirst starts at 1 and may be cleared according to the burst
        /// counts.
        /// </summary>
        private void BurstsToCmds()
        {
            Setting intvl = GetSettingById(SettingId.EnsembleInterval);
            double ens_intvl = Units.DaysToSeconds(intvl.Value);
            Setting rate = GetSettingById(SettingId.PingInterval);
            Setting bbTpSetting = GetSettingById(SettingId.JanusProfilePingCount);
            int bb = (int)bbTpSetting.Value;
            Setting nbTpSetting = GetSettingById(SettingId.JanusProfilePingCountNB);
            int nb = (int)nbTpSetting.Value;
            Setting burst = GetSettingById(SettingId.BurstMode);
            Setting ens_second = GetSettingById(SettingId.EnsembleInterval2);
            Setting nb_rate = GetSettingById(SettingId.PingInterval2);
            Setting burst_offset = GetSettingById(SettingId.BurstOffset);
            Setting bbPingSpacing = GetSettingById(SettingId.PingSpacingType);
            Setting nbPingSpacing = GetSettingById(SettingId.PingSpacingTypeNB);

            Setting num_burst = GetSettingById(SettingId.NumBursts);
            Setting num_burst2 = GetSettingById(SettingId.NumBurstsNB);
            Setting burst_duration = GetSettingById(SettingId.BurstDuration);
            Setting burst_duration2 = GetSettingById(SettingId.BurstDurationNB);

            Setting nb_first = GetSettingById(SettingId.NBFirst);
            nb_first.Value = 1;
            if (bb > 0 && nb > 0)
            {
                burst.Value = 1;
                int bb_burst = (int)num_burst.Value;
                int nb_burst = (int)num_burst2.Value;
                double local_tp = 0;
                // Spacing type 0 fixes the burst duration at the minimum per-ping time × count,
                // rounded up, and leaves the rate at 0. Otherwise the rate is the burst duration
                // divided by the count.
                if (bbPingSpacing.Value == 0)
                {

                    double local_dur = Math.Ceiling(GetMinPinnacleBBTp() * bb);
                    burst_duration.Value = Units.SecondsToDays(local_dur);
                }
                else
                {
                    local_tp = Units.DaysToSeconds(burst_duration.Value) / bb;
                }
                // More NB bursts than BB bursts puts BB first, which swaps the setting that
                // receives each rate.
                if (nb_burst > bb_burst)
                    nb_first.Value = 0;
                if (nb_first.Value == 1)
                {
                    nb_rate.Value = local_tp;
                }
                else
                {
                    rate.Value = local_tp;
                }

                local_tp = 0;
                if (nbPingSpacing.Value == 0)
                {
                    double local_dur = Math.Ceiling(GetMinPinnacleNBTp() * nb);
                    burst_duration2.Value = Units.SecondsToDays(local_dur);
                }
                else
                {
                    local_tp = Units.DaysToSeconds(burst_duration2.Value) / nb;
                }

                if (nb_first.Value == 1)
                {
                    rate.Value = local_tp;
                }
                else
                {
                    nb_rate.Value = local_tp;
                }


                double nbBurstDurationSec = Units.DaysToSeconds(burst_duration2.Value);
                double bbBurstDurationSec = Units.DaysToSeconds(burst_duration.Value);

                // One burst of each type: the second burst starts halfway through when both fit in
                // half the interval. Otherwise it starts at max(0, (interval + NB − BB) / 2)
                // seconds. Example: 600, 100 and 400 give 150 s. The offset is in seconds and the
                // intervals are in days.
                if (bb_burst == 1 && bb_burst == nb_burst)
                {
                    if (nbBurstDurationSec <= ens_intvl / 2.0 && bbBurstDurationSec <= ens_intvl / 2.0)
                    {
                        burst_offset.Value = ens_intvl / 2.0;
                    }
                    else
                    {
                        burst_offset.Value = Math.Max(0, (ens_intvl + nbBurstDurationSec - bbBurstDurationSec) / 2.0);
                    }
                    ens_second.Value = intvl.Value;
                }
                else if (bb_burst > 1)
                {
                    double b_intvl = ens_intvl / bb_burst;
                    ens_second.Value = Units.SecondsToDays(b_intvl);
                    if (nbBurstDurationSec <= b_intvl / 2.0 && bbBurstDurationSec <= b_intvl / 2.0)
                    {
                        burst_offset.Value = b_intvl / 2.0;
                    }
                    else
                    {
                        burst_offset.Value = Math.Max(0, (b_intvl + nbBurstDurationSec - bbBurstDurationSec) / 2.0);
                    }
                }
                else if (nb_burst > 1)
                {
                    nb_first.Value = 0;
                    double b_intvl = ens_intvl / nb_burst;
                    ens_second.Value = Units.SecondsToDays(b_intvl);
                    if (nbBurstDurationSec <= b_intvl / 2.0 && bbBurstDurationSec <= b_intvl / 2.0)
                    {
                        burst_offset.Value = b_intvl / 2.0;
                    }
                    else
                    {
                        burst_offset.Value = Math.Max(0, (b_intvl + bbBurstDurationSec - nbBurstDurationSec) / 2.0);
                    }
                }
            }
            else if (nb > 0)
            {
                burst.Value = 0;
                ens_second.Value = 0;
                burst_offset.Value = 0;
                if (nbPingSpacing.Value == 0)
                {
                    double local_tp = Math.Ceiling(GetMinPinnacleTp() * nb);
                    burst_duration2.Value = Units.SecondsToDays(local_tp);
                    rate.Value = 0;
                }
                else
                {
                    double local_tp = Units.DaysToSeconds(burst_duration2.Value) / nb;
                    rate.Value = local_tp;
                }
            }
            else if (bb > 0)
            {
                burst.Value = 0;
                ens_second.Value = 0;
                burst_offset.Value = 0;
                if (bbPingSpacing.Value == 0)
                {
                    double local_tp = Math.Ceiling(GetMinPinnacleTp() * bb);
                    burst_duration.Value = Units.SecondsToDays(local_tp);
                    rate.Value = 0;
                }
                else
                {
                    double local_tp = Units.DaysToSeconds(burst_duration.Value) / bb;
                    rate.Value = local_tp;
                }
            }
        }

        /// <summary>
        /// Converts burst or interleaved fields into command settings for the family matched here,
        /// then validates the result. The local named nb_first reads EnsembleScheduleType: 0
        /// chooses the interleaved conversion and any other value the burst conversion.
        /// </summary>
        public void UpdateCmdsSettingsFromBurstInfo()
        {
            if (_adcp != null && _adcp.Name.Contains("Pinnacle"))
            {
                Setting nb_first = GetSettingById(SettingId.EnsembleScheduleType);

                if (nb_first.Value == 0)
                {
                    InterlevedToCmds();
                }
                else
                {
                    BurstsToCmds();
                }

                VerifyBurstInfo();
            }
        }
        #endregion

        /// <summary>
        /// Builds the full catalogue in a fixed order. Copy pairs settings by position, so that
        /// order must match between instances. Each Limits takes a minimum, a maximum and a
        /// default, so Salinity defaults to 35. Any exception is caught and discarded, leaving the
        /// settings added so far.
        /// </summary>
        private void CreateSettings()
        {
            try
            {
                // Make sure the OS is using the same culture as ACE.
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                // The UI culture is set to the thread's current culture, so the two cultures
                // match.
                Thread.CurrentThread.CurrentUICulture = culture;

                // 86399 s is the last second of a day. Time-of-day and interval settings are
                // stored as fractions of a day, and this value is their upper limit.
                double endSecond = Units.SecondsToDays(86399);

                Settings.Add(new Setting(SettingId.DelayedStart_Enabled, CommonStrings.CommonStrings.DelayedStart, "", new DataTypes.Limits(0, 1, 0), typeof(Boolean), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.DelayedStart_Date, CommonStrings.CommonStrings.DelayedStartDate, "", new DataTypes.Limits(0, double.MaxValue, 0), typeof(OADate), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.DelayedStart_Time, CommonStrings.CommonStrings.DelayedStartTime, "", new DataTypes.Limits(0, endSecond, 0), typeof(OATime), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.FirstSetting, CommonStrings.CommonStrings.ADCPDepth, "m", new DataTypes.Limits(0, 500, 20), typeof(Double), DataTypes.UnitsType.Meters));
                Settings.Add(new Setting(SettingId.Salinity, CommonStrings.CommonStrings.Salinity, "", new DataTypes.Limits(0, 40, 35), typeof(Double), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.MagVar, CommonStrings.CommonStrings.MagneticVariation, "degrees", new DataTypes.Limits(-180.0, 180.0, 0), typeof(Double), DataTypes.UnitsType.Degrees));
                Settings.Add(new Setting(SettingId.JanusProfileSamplingEnabled, CommonStrings.CommonStrings.EnableWaterPings, "", new DataTypes.Limits(0, 1, 1), typeof(Boolean), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.JanusProfileNBSamplingEnabled, CommonStrings.CommonStrings.EnableNBWaterPings, "", new DataTypes.Limits(0, 1, 1), typeof(Boolean), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.VerticalProfileSamplingEnabled, CommonStrings.CommonStrings.EnableVerticalProfiling, "", new DataTypes.Limits(0, 1, 1), typeof(Boolean), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.BottomTrackSamplingEnabled, CommonStrings.CommonStrings.EnableBottomTracking, "", new DataTypes.Limits(0, 1, 0), typeof(Boolean), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.VerticalRangeSamplingEnabled, CommonStrings.CommonStrings.EnableVerticalRangePings, "", new DataTypes.Limits(0, 1, 0), typeof(Boolean), DataTypes.UnitsType.None));
                // The 999 maximum is raised by UpdateAdcpLimits for one ADCP family.
                Settings.Add(new Setting(SettingId.JanusProfilePingCount, CommonStrings.CommonStrings.NumberOfWaterPings, "", new DataTypes.Limits(0, 999, 1), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.JanusProfilePingCountNB, CommonStrings.CommonStrings.NumberOfNBWaterPings, "", new DataTypes.Limits(0, 999, 1), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.VerticalProfilePingCount, CommonStrings.CommonStrings.NumberOfVerticalProfilePings, "", new DataTypes.Limits(0, 999, 1), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.BottomTrackPingCount, CommonStrings.CommonStrings.NumberOfBottomTrackPings, "", new DataTypes.Limits(0, 999, 0), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.VerticalRangePingCount, CommonStrings.CommonStrings.NumberOfBoundaryPings, "", new DataTypes.Limits(0, 999, 0), typeof(Int32), DataTypes.UnitsType.None));

                // UpdateNumberOfCellsFromRange clamps to these limits, and
                // UpdateIndexVelocityCells uses the value as the top cell.
                Settings.Add(new Setting(SettingId.NumberOfCells, CommonStrings.CommonStrings.NumberOfCells, "", new DataTypes.Limits(1, 255, 20), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.NumberOfCellsNB, CommonStrings.CommonStrings.NumberOfCells, "", new DataTypes.Limits(1, 128, 20), typeof(Int32), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.AmbVelocity, CommonStrings.CommonStrings.AmbiguityVelocity, "m/s", new DataTypes.Limits(0.05, 9.99, 1.75), typeof(Double), DataTypes.UnitsType.MetersPerSecond));
                Settings.Add(new Setting(SettingId.WaterMode, CommonStrings.CommonStrings.WaterMode, "", new DataTypes.Limits(0, 15, 0), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.Bandwidth, CommonStrings.CommonStrings.Bandwidth, "", new DataTypes.Limits(0, 1, 0), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.M12SubPings, CommonStrings.CommonStrings.SubPings, "", new DataTypes.Limits(0, 20, 4), typeof(Int32), DataTypes.UnitsType.None));
                // Ping intervals are held in seconds, unlike the ensemble and burst intervals,
                // which are held in days.
                Settings.Add(new Setting(SettingId.PingInterval, CommonStrings.CommonStrings.PingInterval, "sec", new DataTypes.Limits(0, 3600, 1), typeof(Double), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.PingInterval2, CommonStrings.CommonStrings.PingInterval, "sec", new DataTypes.Limits(0, 3600, 1), typeof(Double), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.Temperature, CommonStrings.CommonStrings.Temperature, "°C", new DataTypes.Limits(-5, 40, 5), typeof(Double), DataTypes.UnitsType.Celcius));

                Settings.Add(new Setting(SettingId.Blank, CommonStrings.CommonStrings.Blank, "m", new DataTypes.Limits(0, 1, 0.4), typeof(Double), DataTypes.UnitsType.Meters));
                Settings.Add(new Setting(SettingId.BlankNB, CommonStrings.CommonStrings.Blank, "m", new DataTypes.Limits(0, 1, 0.4), typeof(Double), DataTypes.UnitsType.Meters));
                Settings.Add(new Setting(SettingId.CellSize, CommonStrings.CommonStrings.CellSize, "m", new DataTypes.Limits(0, 1, 1), typeof(Double), DataTypes.UnitsType.Meters));
                Settings.Add(new Setting(SettingId.CellSizeNB, CommonStrings.CommonStrings.CellSize, "m", new DataTypes.Limits(0, 1, 1), typeof(Double), DataTypes.UnitsType.Meters));
                Settings.Add(new Setting(SettingId.Range, CommonStrings.CommonStrings.Range, "m", new DataTypes.Limits(0, 200, 20), typeof(Double), DataTypes.UnitsType.Meters));
                Settings.Add(new Setting(SettingId.RangeNB, CommonStrings.CommonStrings.Range, "m", new DataTypes.Limits(0, 200, 20), typeof(Double), DataTypes.UnitsType.Meters));

                Settings.Add(new Setting(SettingId.BatteryPackCount, CommonStrings.CommonStrings.BatteryPacks, "", new DataTypes.Limits(0, 10, 4), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.RecorderCardFreeBytesInternal, CommonStrings.CommonStrings.FreeBytes, "", new DataTypes.Limits(0, 137438953472.0, 0), typeof(Int64), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.RecorderCardTotalBytesInternal, CommonStrings.CommonStrings.TotalBytes, "", new DataTypes.Limits(0, 137438953472.0, 0), typeof(Int64), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.RecorderCardFreeBytesRemovable, CommonStrings.CommonStrings.FreeBytes, "", new DataTypes.Limits(0, 137438953472.0, 0), typeof(Int64), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.RecorderCardTotalBytesRemovable, CommonStrings.CommonStrings.TotalBytes, "", new DataTypes.Limits(0, 137438953472.0, 0), typeof(Int64), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.PowerSource, CommonStrings.CommonStrings.PowerSource, "", new DataTypes.Limits(0, 4, 0), typeof(Int32), DataTypes.UnitsType.None));

                // Features (set by user)
                Settings.Add(new Setting(SettingId.Feature_BottomTrackEnabled, CommonStrings.CommonStrings.FeatureBottomTrackEnabled, "", new DataTypes.Limits(0, 1, 0), typeof(Boolean), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.Feature_WavesEnabled, CommonStrings.CommonStrings.FeatureWavesEnabled, "", new DataTypes.Limits(0, 1, 0), typeof(Boolean), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.Feature_VerticalProfileEnabled, CommonStrings.CommonStrings.FeatureVerticalProfileEnabled, "", new DataTypes.Limits(0, 1, 1), typeof(Boolean), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.Feature_VerticalRangeEnabled, CommonStrings.CommonStrings.FeatureVerticalRangeEnabled, "", new DataTypes.Limits(0, 1, 0), typeof(Boolean), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.Feature_WaterProfileEnabled, CommonStrings.CommonStrings.FeatureWaterProfileEnabled, "", new DataTypes.Limits(0, 1, 1), typeof(Boolean), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.DeploymentName, CommonStrings.CommonStrings.Name, "", new DataTypes.Limits(1, 64, 0), typeof(String), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.DeploymentDescription, CommonStrings.CommonStrings.Description, "", new DataTypes.Limits(0, 128, 0), typeof(String), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.DeploymentDuration, CommonStrings.CommonStrings.Duration, "days", new DataTypes.Limits(0, 999, 90), typeof(double), DataTypes.UnitsType.Days));

                Settings.Add(new Setting(SettingId.CoordinateSystem, CommonStrings.CommonStrings.CoordinateSystem, "", new DataTypes.Limits(0, 3, 3), typeof(Int32), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.PressurePresent, CommonStrings.CommonStrings.PressurePresent, "", new DataTypes.Limits(0, 1, 1), typeof(Boolean), DataTypes.UnitsType.None));

                // Stored in days, as the OATime type and the Units conversions used elsewhere
                // show. The default is one second.
                Settings.Add(new Setting(SettingId.EnsembleInterval, CommonStrings.CommonStrings.EnsembleInterval, "s", new DataTypes.Limits(Units.SecondsToDays(0), endSecond, Units.SecondsToDays(1)), typeof(OATime), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.EnsembleInterval2, CommonStrings.CommonStrings.EnsembleInterval, "s", new DataTypes.Limits(Units.SecondsToDays(0), endSecond, Units.SecondsToDays(1)), typeof(OATime), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.CommunicationsType, CommonStrings.CommonStrings.CommunicationsType, "", new DataTypes.Limits(0, 1, 0), typeof(CommunicationsType), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.FirstCellPosition, CommonStrings.CommonStrings.FirstCell, "m", new DataTypes.Limits(0, 1000, 0), typeof(Double), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.BaudRate, CommonStrings.CommonStrings.BaudRate, "", new DataTypes.Limits(0, 10, 0), typeof(BaudRateType), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.BoundaryRange, CommonStrings.CommonStrings.BoundaryRange, "m", new DataTypes.Limits(1, 2000, 1000), typeof(Double), DataTypes.UnitsType.Meters));

                Settings.Add(new Setting(SettingId.Sdi12Enabled, CommonStrings.CommonStrings.SDI12Enabled, "", new DataTypes.Limits(0, 1, 0), typeof(Boolean), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.Sdi12Address, CommonStrings.CommonStrings.SDI12Address, "", new DataTypes.Limits(0, 99, 0), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.Sdi12Units, CommonStrings.CommonStrings.SDI12Units, "", new DataTypes.Limits(0, 1, 0), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.AveragingInterval, CommonStrings.CommonStrings.AveragingInterval, "s", new DataTypes.Limits(Units.SecondsToDays(0), endSecond, Units.SecondsToDays(1)), typeof(OATime), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.IndexVelocityStartCell, CommonStrings.CommonStrings.IndexVelocityStartCell, "", new DataTypes.Limits(1, 200, 1), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.IndexVelocityEndCell, CommonStrings.CommonStrings.IndexVelocityEndCell, "", new DataTypes.Limits(1, 200, 1), typeof(Int32), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.QCalculation, CommonStrings.CommonStrings.QCalculation, "", new DataTypes.Limits(0, 1, 0), typeof(Boolean), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.RecorderOn, CommonStrings.CommonStrings.RecorderOn, "", new DataTypes.Limits(0, 1, 0), typeof(Boolean), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.TransducerElevation, CommonStrings.CommonStrings.TransducerElevation, "m", new DataTypes.Limits(-50, 50, 1), typeof(Double), DataTypes.UnitsType.Meters));
                Settings.Add(new Setting(SettingId.BottomElevation, CommonStrings.CommonStrings.BottomElevation, "m", new DataTypes.Limits(-200, 5000, 0), typeof(Double), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.Bank, CommonStrings.CommonStrings.Bank, "", new DataTypes.Limits(0, 1, 0), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.Orientation, CommonStrings.CommonStrings.Orientation, "", new DataTypes.Limits(0, 1, 1), typeof(Int32), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.PinnaclePowerSource, CommonStrings.CommonStrings.PowerSource, "", new DataTypes.Limits(0, 2, 0), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.Sleep, CommonStrings.CommonStrings.Sleep, "", new DataTypes.Limits(0, 1, 1), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.BurstMode, CommonStrings.CommonStrings.BurstMode, "", new DataTypes.Limits(0, 1, 0), typeof(Int32), DataTypes.UnitsType.None));
                // The offset is kept in seconds, up to one day. BurstsToCmds writes it in seconds.
                Settings.Add(new Setting(SettingId.BurstOffset, CommonStrings.CommonStrings.BurstOffset, "sec", new DataTypes.Limits(0, 24 * 60 * 60, 0), typeof(Double), DataTypes.UnitsType.None));
                // 0 means interleaved and 1 means burst, as used by
                // UpdateCmdsSettingsFromBurstInfo and VerifyBurstInfo.
                Settings.Add(new Setting(SettingId.EnsembleScheduleType, CommonStrings.CommonStrings.PingSchedule, "", new DataTypes.Limits(0, 1, 0), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.PingSpacingType, CommonStrings.CommonStrings.PingSpacing, "", new DataTypes.Limits(0, 1, 1), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.PingSpacingTypeNB, CommonStrings.CommonStrings.PingSpacing, "", new DataTypes.Limits(0, 1, 1), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.NumBursts, CommonStrings.CommonStrings.NumberOfBursts, "", new DataTypes.Limits(1, 10, 1), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.NumBurstsNB, CommonStrings.CommonStrings.NumberOfBursts, "", new DataTypes.Limits(1, 10, 1), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.BurstDuration, CommonStrings.CommonStrings.BurstDuration, "s", new DataTypes.Limits(Units.SecondsToDays(0), endSecond, Units.SecondsToDays(1)), typeof(OATime), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.BurstDurationNB, CommonStrings.CommonStrings.BurstDuration, "s", new DataTypes.Limits(Units.SecondsToDays(0), endSecond, Units.SecondsToDays(1)), typeof(OATime), DataTypes.UnitsType.None));
                // When set, PingInterval holds the NB per-ping time and PingInterval2 the BB time.
                // See BurstsToCmds.
                Settings.Add(new Setting(SettingId.NBFirst, CommonStrings.CommonStrings.PingOrder, "", new DataTypes.Limits(0, 1, 1), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.Buffering, CommonStrings.CommonStrings.Buffering, "", new DataTypes.Limits(0, 1, 1), typeof(Int32), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.InputTriggeringMode, CommonStrings.CommonStrings.InputTriggerMode, "", new DataTypes.Limits(0, 2, 0), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.InputTriggeringDelay, CommonStrings.CommonStrings.InputTriggerDelay, "", new DataTypes.Limits(0, 50, 0), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.InputTriggeringTimeout, CommonStrings.CommonStrings.InputTriggerTimeout, "", new DataTypes.Limits(0, (3 * 60 * 60), 0), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.OutputTriggeringMode, CommonStrings.CommonStrings.OutputTriggerMode, "", new DataTypes.Limits(0, 2, 0), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.OutputTriggeringOffset, CommonStrings.CommonStrings.OutputTriggerOffset, "", new DataTypes.Limits(-10, 10, 0), typeof(Int32), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.Feature_BottomTrackType, CommonStrings.CommonStrings.FeatureBottomTrackType, "", new DataTypes.Limits(-1, 1, -1), typeof(Int32), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.HighRssiEnabled, "", "High RSSI", new DataTypes.Limits(0, 1, 1), typeof(Boolean), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.HighRssiStartCell, "Start cell", "", new DataTypes.Limits(1, 200, 1), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.HighRssiEndCell, "End cell", "", new DataTypes.Limits(1, 200, 1), typeof(Int32), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.AmbientNoiseEnabled, "Ambient Noise", "", new DataTypes.Limits(0, 1, 1), typeof(Boolean), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.Beam3Misalignment, CommonStrings.CommonStrings.Beam3Alignment, "degrees", new DataTypes.Limits(-180.0, 180.0, 0), typeof(Double), DataTypes.UnitsType.Degrees));

                Settings.Add(new Setting(SettingId.TurnKeyMode, "Turn key mode", "", new DataTypes.Limits(0, 1, 0), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.BeamToMask, CommonStrings.CommonStrings.BeamToMask, "", new DataTypes.Limits(0, 4, 0), typeof(Int32), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.WaterMassMethod, "Water mass method", "", new DataTypes.Limits(0, 3, 0), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.WaterMassMin, "Water mass min", "m", new DataTypes.Limits(0.1, 64.0, 16), typeof(Double), DataTypes.UnitsType.Meters));
                Settings.Add(new Setting(SettingId.WaterMassNear, "Water mass near", "m", new DataTypes.Limits(0.1, 999.8, 32), typeof(Double), DataTypes.UnitsType.Meters));
                Settings.Add(new Setting(SettingId.WaterMassFar, "Water mass far", "m", new DataTypes.Limits(0.2, 999.9, 48), typeof(Double), DataTypes.UnitsType.Meters));

                Settings.Add(new Setting(SettingId.PdFormat, "PD", "", new DataTypes.Limits(0, 26, 0), typeof(Int32), DataTypes.UnitsType.None));

                // The default here is 8. UpdateAdcpLimits overwrites it with 5 for one ADCP
                // family.
                Settings.Add(new Setting(SettingId.BottomTrackMode, "Bottom mode", "", new DataTypes.Limits(0, 10, 8), typeof(Int32), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.EngineeringMode, "Eng. mode", "", new DataTypes.Limits(0, 9999, 0), typeof(Int32), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.Feature_HighResWaterModes, CommonStrings.CommonStrings.FeatureHighResWaterModes, "", new DataTypes.Limits(0, 1, 0), typeof(Boolean), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.Feature_ShallowBTMode, CommonStrings.CommonStrings.FeatureShallowBTMode, "", new DataTypes.Limits(0, 1, 0), typeof(Boolean), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.Auto_PingInterval, CommonStrings.CommonStrings.AutoPingInterval, "", new DataTypes.Limits(0, 1, 0), typeof(Boolean), DataTypes.UnitsType.None));
                // VerifyBurstInfo takes half this count as the burst length in seconds.
                Settings.Add(new Setting(SettingId.WavesPingsPerBurst, "Pings per burst", "", new DataTypes.Limits(0, 4800, 2400), typeof(Int32), DataTypes.UnitsType.None));
                // Seconds between waves bursts, which VerifyBurstInfo compares with the burst
                // length and the ensemble interval.
                Settings.Add(new Setting(SettingId.WavesTimeBetweenBursts, "Time between bursts", "", new DataTypes.Limits(0, 3600 * 24, 3600), typeof(int), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.EnsPerBurst, "Ensembles per burst", "", new DataTypes.Limits(1, 65535, 10), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.TimeBetweenBursts, "Time between bursts", "", new DataTypes.Limits(Units.SecondsToDays(0), endSecond, Units.SecondsToDays(3600)), typeof(OATime), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.Feature_HighRatePingingMode, CommonStrings.CommonStrings.FeatureHighRatePingingMode, "", new DataTypes.Limits(0, 1, 0), typeof(Boolean), DataTypes.UnitsType.None));
                // UpdateAdcpLimits overwrites this with the ADCP's default ping interval for one
                // family.
                Settings.Add(new Setting(SettingId.M12SubPingInterval, "Sub-ping interval", "sec", new DataTypes.Limits(0, 3600, 0.220), typeof(Double), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.UseInternalRecorder, "Use internal recorder", "", new DataTypes.Limits(0, 1, 0), typeof(Boolean), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.UsePCHardDrive, "Use PC Hard drive", "", new DataTypes.Limits(0, 1, 0), typeof(Boolean), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.Averaging, "Averaging", "", new DataTypes.Limits(0, 1, 0), typeof(Boolean), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.Feature_LADCPEnabled, "LADCP Enabled", "", new DataTypes.Limits(0, 1, 0), typeof(Boolean), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.SynchMode, "Synch mode", "", new DataTypes.Limits(0, 2, 0), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.SynchTimingMethod, "Synch timing method", "", new DataTypes.Limits(0, 1, 0), typeof(Int32), DataTypes.UnitsType.None));
                // Keeps bottom track sampling allowed in UpdateFeatures and
                // UpdateFromApplicationInfo even when the main bottom track feature is off.
                Settings.Add(new Setting(SettingId.Feature_BaseAccBottomTrack, CommonStrings.CommonStrings.BaseAccuracyBottomTrack, "", new DataTypes.Limits(0, 1, 0), typeof(Boolean), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.AdcpType, "ADCP", "", new DataTypes.Limits(0, 2147483647, 0), typeof(String), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.Frequency, "Frequency", "", new DataTypes.Limits(0, double.MaxValue, 0), typeof(Double), DataTypes.UnitsType.KiloHertz));
                Settings.Add(new Setting(SettingId.BeamAngle, "Beam angle", "", new DataTypes.Limits(0, 90, 0), typeof(Double), DataTypes.UnitsType.Degrees));
                Settings.Add(new Setting(SettingId.FirmwareVersion, "Firmware version", "", new DataTypes.Limits(0, 90, 0), typeof(String), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.SerialNumber, "Serial number", "", new DataTypes.Limits(0, 90, 0), typeof(Int32), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.WaterModeNB, CommonStrings.CommonStrings.WaterMode, "", new DataTypes.Limits(0, 99, 0), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.BandwidthNB, CommonStrings.CommonStrings.Bandwidth, "", new DataTypes.Limits(0, 1, 0), typeof(Int32), DataTypes.UnitsType.None));

                Settings.Add(new Setting(SettingId.AverageTimeInSec, CommonStrings.CommonStrings.AverageTime, "", new DataTypes.Limits(0, 3600 * 24, 0), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.BatteryChemistry, "Battery chemistry", "", new DataTypes.Limits(0, 1, 0), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.TotalBatteryWh, "Total power", "", new DataTypes.Limits(0, 2147483647, 480 * 1), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.SDI12BreakCount, "SDI-12 break count", "", new DataTypes.Limits(0, 255, 0), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.SDI12BreakLength, "SDI-12 break length", "", new DataTypes.Limits(0, 255, 0), typeof(Int32), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.UseWorkhorseAmb, "Use Workhorse ambiguity velocity", "", new DataTypes.Limits(0, 1, 0), typeof(Boolean), DataTypes.UnitsType.None));
                Settings.Add(new Setting(SettingId.SpeedLimit, "Speed limit", "", new DataTypes.Limits(0, 1, 0), typeof(Boolean), DataTypes.UnitsType.None));
            }
            catch (Exception)
            {

            }
        }
    }
}
