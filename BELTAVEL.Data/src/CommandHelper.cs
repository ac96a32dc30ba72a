/*
 * Builds ADCP command files from a Deployment's settings and reads such files back into a
 * Deployment. GenerateCommands, GeneratePinnacleCommands and GenerateChannelMasterCommands each
 * join the lines from small section builders in a fixed order. They close with CK/CS and then add
 * ';' info lines describing the instrument, which DecodeCommandFile parses first to pick the Adcp
 * before it decodes anything. On load, ';' lines go to DecodeSystemInfo, while command lines are
 * upper-cased and sent by prefix through the static _decodeCmdMap to handlers that write Setting
 * values. Writers and readers come in pairs with matching formats, for example Units.ToCentiRound
 * on output and Units.FromCenti on input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BELTAVEL.CommonStrings;
using BELTAVEL.Data.DataTypes;
using static BELTAVEL.Data.DataTypes.Adcp;
using BELTAVEL.Data.SystemModels;
using System.Globalization;


namespace BELTAVEL.Data
{
    /// <summary>
    /// A static helper with no instance state; the only shared state is the two static dictionaries
    /// that map command prefixes to getter and decoder delegates.
    /// </summary>
    public class CommandHelper
    {
        #region Add Commands
        /// <summary>
        /// Adds the delayed start TF command
        /// </summary>
        /// <param name="on">TF command on</param>
        /// <param name="deployment">Current deployment info</param>
        /// <param name="utc">Flag to indicate the time should be in UTC time</param>
        /// <returns></returns>
        public static string AddDelayedStart(bool on, Deployment deployment, bool utc = false)
        {
            // The computed start time is thrown away; callers that need it use the overload with
            // the out parameter.
            DateTime tfTime;
            return AddDelayedStart(on, deployment, utc, out tfTime);
        }

        /// <summary>
        /// Returns the delayed start command and the start time.
        /// </summary>
        /// <param name="on">If TRUE, delayed start is turned on.</param>
        /// <param name="deployment">Current deployment info</param>
        /// <param name="utc">Flag to indicate the time should be in UTC time</param>
        /// <param name="tfTime">Out parmaeter with the start time</param>
        /// <returns>Command to start ---OR-- Empty if no delayed start.</returns>
        public static string AddDelayedStart(bool on, Deployment deployment, bool utc, out DateTime tfTime)
        {
            // The enabled flag is written first, so turning delayed start off still clears
            // DelayedStart_Enabled. The stored date and time settings keep their previous values,
            // and the method returns an empty string.
            deployment.GetSettingById(SettingId.DelayedStart_Enabled).Value = (on ? 1 : 0);

            // tfTime defaults to the current local time and is replaced by the computed start only
            // when on is true.
            tfTime = DateTime.Now;
            if (on == true)
            {
                // Two problems come into play when getting the delayed start time.
                // First is the C# and VB6 epoch don't match which is fixed when 
                // the setting values are calculated.
                // Next, the start time needs to be snapped to a TP boundary. This
                // deals with the issue of large CPU delay causing a SYNC or XX errors

                // Get Ens interval
                double ei = 0;
                // EnsembleInterval is stored in days, so it is converted to seconds before the
                // snap step is chosen.
                deployment.GetSettingValue(SettingId.EnsembleInterval, ref ei);
                double secs = Units.DaysToSeconds(ei);

                // Calculate the number of seconds of one TP in minutes
                TimeSpan interval;
                // The snap step is a whole number of minutes. Below 60 s it is one minute;
                // otherwise the ensemble seconds are divided by 60 and rounded, so 900 s gives 15
                // minutes and 89 s gives 1 minute. Because secs is at least 60 in the second
                // branch, the step is never zero.
                if (secs < 60)
                    interval = TimeSpan.FromMinutes(1);
                else
                    interval = TimeSpan.FromMinutes(Math.Round(secs / 60));

                // Stepping starts at midnight of the chosen clock's current day, so every
                // candidate start lies on a multiple of the step counted from midnight.
                DateTime now = utc ? DateTime.UtcNow : DateTime.Now;
                DateTime start = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
                // The extra minute is lead time. With a 15-minute step and a clock reading 10:07,
                // the target becomes 10:08 and the loop stops at 10:15.
                now += TimeSpan.FromMinutes(1);
                // The do-while always adds at least one step, so the start is never midnight
                // itself. Late in the evening the loop can run past midnight into the next day.
                do
                {
                    start += interval;
                } while (start < now);

                // Get the start date and time in double format
                DateTime d = new DateTime(start.Year, start.Month, start.Day);
                // The time is placed on 1899-12-30, the OLE Automation epoch, so its ToOADate
                // value is only the fraction of a day. Seconds are forced to zero.
                DateTime t = new DateTime(1899, 12, 30, start.Hour, start.Minute, 0);

                // Date and time are stored as two separate OADate doubles; GenerateTimingCommands
                // and GeneratePinnacleTimingCommands add them back together with
                // DateTime.FromOADate.
                double d1 = d.ToOADate();
                double t1 = t.ToOADate();

                deployment.GetSettingById(SettingId.DelayedStart_Date).Value = d1;
                deployment.GetSettingById(SettingId.DelayedStart_Time).Value = t1;

                // Pull out what is needed for the TF command
                int year = d.Year - ((d.Year / 100) * 100);
                // The format is TFyy/mm/dd,hh:mm:ss with a two-digit year. DecodeTF reads it back
                // by splitting on '/', ',' and ':' and adding 2000 to the year.
                string cmd = "TF" + string.Format("{0:00}/{1:00}/{2:00},{3:00}:{4:00}:{5:00}", year, d.Month, d.Day, t.Hour, t.Minute, t.Second) + Environment.NewLine;

                // Out parameter
                tfTime = new DateTime(d.Year, d.Month, d.Day, t.Hour, t.Minute, t.Second);

                // Return command
                return cmd;
            }
            else
                return String.Empty;
        }

        /// <summary>
        /// Generates the CF11101 command, if you have SDI-12 enabled or CF11111, if not.
        /// </summary>
        /// <param name="deployment">Deployment containing current settings.</param>
        /// <returns>Value of CF command</returns>
        private static string GenerateStartChannelMasterCCommands(Deployment deployment)
        {
            // Only an Sdi12Enabled value of exactly 1 selects CF11101; any other value gives
            // CF11111.
            string cmds = (((int)deployment.GetSettingById(SettingId.Sdi12Enabled).Value) == 1 ? "CF11101" : "CF11111") + Environment.NewLine;
            return cmds;
        }

        #endregion //-- Add Commands

        /// <summary>
        /// Generates the command string based upon the ADCP type of the specified deployment.
        /// </summary>
        /// <param name="deployment">Deployment containing current settings.</param>
        /// <param name="options">Options that describe the ADCPs available.</param>
        /// <param name="version">Reference identifying which model is being used.</param>
        /// <param name="withEndCmds">var identifying whether to include the terminating commands (std. ChannelMaster only).</param>
        /// <param name="all">Identifies whether to generate all commands (true) or just custome commands (false).</param>
        /// <returns>A string containing all of the commands to be sent to the ADCP.</returns>
        public static string GenerateChannelMasterCommands(Deployment deployment, Options options, string version, bool withEndCmds = true, bool all = true)
        {
            // The sections are appended in a fixed order, from the CF line through the
            // vertical-beam range line, before any user commands or end commands.
            string cmds = string.Empty;

            cmds += GenerateStartChannelMasterCCommands(deployment);
            cmds += GenerateSensorCommands(deployment);
            cmds += GenerateDiagnosticCommands(deployment);
            cmds += GenerateIndexVelocityCommands(deployment);
            cmds += GenerateRecorderCommands(deployment);
            cmds += GenerateTimingCommands(options, deployment);
            cmds += GenerateWaterProfileCommands(deployment);
            cmds += GenerateVBRangeCommands(deployment);
            // When all is false, the user commands and the info block are left out. The marker
            // line begins with '<', which DecodeCommandFile skips because it is not an accepted
            // first character.
            if (!all)
            {
                cmds += "<-- " + CommonStrings.CommonStrings.CustomCommands + Environment.NewLine;              
                cmds += GenerateEndCCommands();
                return cmds;
            }

            cmds += GenerateUserCommands(deployment);

            // With withEndCmds false there is no CK/CS and no ';' info block, so DecodeCommandFile
            // would find no Instrument line in this text.
            if (withEndCmds)
            {
                cmds += GenerateEndCCommands();
                // GenerateCMInfo writes the Adcp.Id enum name as the instrument, and
                // DecodeCommandFile matches ChannelMaster files against SystemId names.
                cmds += GenerateCMInfo(deployment, version);
            }
            
            return cmds;
        }

        /// <summary>
        /// Writes the closing ';' info block for ChannelMaster files: the instrument id, a fixed
        /// water-profile YES, the VB range flag and the caller's version string.
        /// </summary>
        public static string GenerateCMInfo(Deployment deployment, string version)
        {
            AssemblyName assy = Assembly.GetExecutingAssembly().GetName();

            bool hasBT = Convert.ToBoolean(deployment.GetSettingById(SettingId.Feature_BottomTrackEnabled).Value);
            bool hasVP = Convert.ToBoolean(deployment.GetSettingById(SettingId.Feature_VerticalProfileEnabled).Value);
            bool hasVR = Convert.ToBoolean(deployment.GetSettingById(SettingId.Feature_VerticalRangeEnabled).Value);
            bool hasWV = Convert.ToBoolean(deployment.GetSettingById(SettingId.Feature_WavesEnabled).Value);
            double bp = 0;
            deployment.GetSettingValue(SettingId.BatteryPackCount, ref bp);
            double dd = 0;
            deployment.GetSettingValue(SettingId.DeploymentDuration, ref dd);
            double br = 0;
            deployment.GetSettingValue(SettingId.BoundaryRange, ref br);
            double it = 0;
            deployment.GetSettingValue(SettingId.CommunicationsType, ref it); // 0=Serial, 1=Ethernet
            double ib = 0;
            deployment.GetSettingValue(SettingId.BaudRate, ref ib);

            string cmds = ";" + Environment.NewLine;

            // Labels are padded to 20 characters and followed by ' = '. The decoders take the text
            // two characters past '=', so this separator must stay exactly as written.
            cmds += "; Instrument ".PadRight(20) + " = " + deployment.Adcp.Id.ToString() + Environment.NewLine;
            cmds += "; Water profile".PadRight(20) + " = " + "YES" + Environment.NewLine;
            cmds += "; VB range".PadRight(20) + " = " + (hasVR ? "YES" : "NO") + Environment.NewLine;
            cmds += "; Software version".PadRight(20) + " = " + version + Environment.NewLine;

            return cmds;
        }

        /// <summary>
        /// Generates the command string based upon the properties defined within the ADCP.
        /// </summary>
        /// <param name="deployment">Deployment containing current settings.</param>
        /// <param name="options">Options that describe the ADCPs available.</param>
        /// <param name="version">Reference identifying which model is being used.</param>
        /// <param name="model">Reference to current model.</param>
        /// <param name="ItemIds">List of consequences reference IDs to be used to generate the consequence string.</param>
        /// <param name="all">Identifies whether to generate all commands (true) or just custome commands (false).</param>
        /// <returns>A string containing all of the commands to be sent to the ADCP.</returns>
        public static string GeneratePinnacleCommands(Deployment deployment, Options options, string version, BaseModel model = null, List<ModelResultId> ItemIds = null, bool all = true)
        {
            // On load this line passes the first-character filter but matches no _decodeCmdMap
            // key, so DecodeCommand returns true and changes nothing.
            string cmds = "CR1" + Environment.NewLine;  // Reset to make sure CK will work
            // Control commands (CL/CD) appear only in Pinnacle files; GenerateCommands and
            // GenerateChannelMasterCommands do not call GenerateControlCommands.
            cmds += GenerateControlCommands(deployment);
            cmds += GenerateSensorCommands(deployment);
            cmds += GenerateWaterProfileCommands(deployment);
            cmds += GenerateNBWaterProfileCommands(deployment);
            // Bottom track lines are included whenever Feature_BottomTrackEnabled converts to
            // true, that is, for any non-zero value.
            if ( Convert.ToBoolean(deployment.GetSettingById(SettingId.Feature_BottomTrackEnabled).Value) )
            	cmds += GeneratePinnacleBTCommands(deployment);
            // The timing section comes after the profile and bottom track sections and reads the
            // same ping counts to build TO.
            cmds += GeneratePinnacleTimingCommands(options, deployment);
            cmds += GeneratePinnacleTriggerCommands(options, deployment);
            if (!all)
            {
                cmds += "<-- " + CommonStrings.CommonStrings.CustomCommands + Environment.NewLine;
                cmds += GenerateEndCCommands();
                return cmds;
            }

            cmds += GenerateUserCommands(deployment);
            cmds += GenerateEndCCommands();
            // The Pinnacle info block writes Adcp.Name, which DecodeCommandFile passes to
            // Options.GetAdcpByName with a beam count of four.
            cmds += GeneratePinnacleInfo(deployment, version);

            return cmds;
        }

        /// <summary>
        /// Generates the command string based upon the ADCP type of the specified deployment.
        /// </summary>
        /// <param name="deployment">Deployment containing current settings.</param>
        /// <param name="options">Options that describe the ADCPs available.</param>
        /// <param name="version">Reference identifying which model is being used.</param>
        /// <param name="model">Reference to current model.</param>
        /// <param name="ItemIds">List of consequences reference IDs to be used to generate the consequence string.</param>
        /// <param name="all">Identifies whether to generate all commands (true) or just custome commands (false).</param>
        /// <returns>A string containing all of the commands to be sent to the ADCP.</returns>
        public static string GenerateCommands(Deployment deployment, Options options, string version, BaseModel model = null, List<ModelResultId> ItemIds = null, bool all = true)
        {
            string cmds = String.Empty;
            // Bottom track lines are wanted when either the full bottom track feature or the
            // base-accuracy bottom track feature is exactly 1.
            bool btIsAvailable = ((deployment.GetSettingById(SettingId.Feature_BottomTrackEnabled).Value == 1) || (deployment.GetSettingById(SettingId.Feature_BaseAccBottomTrack).Value == 1));
            bool hasVP = Convert.ToBoolean(deployment.GetSettingById(SettingId.Feature_VerticalProfileEnabled).Value);
            bool hasVR = Convert.ToBoolean(deployment.GetSettingById(SettingId.Feature_VerticalRangeEnabled).Value);

            // Writes CR1, then the Workhorse-only $W line, then CF.
            cmds += GenerateStartCCommands(deployment);

            #region Return to Factory Default; Set; and Activate Water Profiling

            // Bottom track lines are written before the sensor and profile lines.
            if (btIsAvailable)
                cmds += GenerateBTCommands(deployment);
            cmds += GenerateSensorCommands(deployment);
            cmds += GenerateWaterProfileCommands(deployment);

            // The vertical-beam range and profile lines need both the Adcp's HasVerticalBeam and
            // the matching feature flag.
            if (deployment.Adcp.HasVerticalBeam)
            {
                if (hasVR)
                    cmds += GenerateVBRangeCommands(deployment);
                if (hasVP)
                    cmds += GenerateVBProfileCommands(deployment);
            }

            // Synch lines are written only when lowered ADCP is enabled and WaterMode is 15.
            // GenerateSynchCommands itself adds nothing for instruments that are not Workhorse.
            if ((deployment.GetSettingById(SettingId.Feature_LADCPEnabled).Value == 1) &&
                (deployment.GetSettingById(SettingId.WaterMode).Value == 15))
                cmds += GenerateSynchCommands(deployment);

            #endregion

            #region Set and activate Timing Parameters

            //This must be done after bottom track and water profiling commands have executed
            //so that the d1 values will be adjusted appropriately
            cmds += GenerateTimingCommands(options, deployment);

            #endregion
            
            #region Set switch SDIO_BRK_ENB

            // Waves lines need both the waves feature and the Waves application. An instrument
            // without Workhorse in its name still gets nothing from GenerateWavesCommands.
            if ((deployment.GetSettingById(SettingId.Feature_WavesEnabled).Value == 1) &&
                (deployment.ApplicationInfo.Application == ApplicationType.Waves))
                cmds += GenerateWavesCommands(deployment);

            #endregion

            if (!all)
            {
                // This marker uses a literal text where the other two generators use
                // CommonStrings.CustomCommands. It also starts with '<', so decoding skips it.
                cmds += "<-- " + "Custom commands" + Environment.NewLine;
                cmds += GenerateEndCCommands();
                return cmds;
            }

            cmds += GenerateUserCommands(deployment);
            cmds += GenerateEndCCommands();
            // Notes must come last. Once DecodeCommandFile sees the notes header, it treats every
            // later line as note text and decodes no more commands.
            cmds += GenerateInstrumentInfo(deployment, version);
            // Consequences are written only when a model is passed; ItemIds chooses which results
            // appear.
            if (model != null)
                cmds += GenerateConsequences(model, ItemIds, version);
            cmds += GenerateNotes(deployment);

            return cmds;
        }

        /// <summary>
        /// Decodes the passed frequency string, returning an adcp instrument name.
        /// </summary>
        /// <param name="inst">Instrument name to be returned if frequency is not Workhorse.</param>
        /// <param name="s">String containing frequency information</param>
        /// <returns></returns>
        private static string DecodeFrequency(string inst, string s)
        {
            // GenerateWorkhorseInfo writes ExactFrequency times 1000, truncated, and these are the
            // values it can match. For example, an ExactFrequency of 614.4 writes 614400, which
            // maps to the 600 kHz name.
            const string F300 = "307200";
            const string F600 = "614400";
            const string F1200 = "1228800";

            // Only a name that already contains the Workhorse text is refined. This depends on the
            // Instrument line coming before the frequency line, which is the order
            // GenerateWorkhorseInfo writes them in.
            if (!inst.Contains(CommonStrings.CommonStrings.Workhorse))
                return inst;

            // Contains is used rather than equality, so the whole 'label = value' line can be
            // passed in. A frequency that matches none of the constants leaves the name unchanged.
            if (s.Contains(F300)) return "Workhorse 300 kHz";
            if (s.Contains(F600)) return "Workhorse 600 kHz";
            if (s.Contains(F1200)) return "Workhorse 1200 kHz";

            return inst;
        }

        /// <summary>
        /// Decodes an entire command file. Updates the current deployment with the commands.
        /// </summary>
        /// <param name="cmds">Commands to be loaded into the deployment.</param>
        /// <param name="options">Reference to the options object.</param>
        /// <param name="deployment">Deployment object that will be updated with the decoded commands.</param>
        /// <param name="justCommands">true=no error checking for the 'instrument' line in the ';' comment line.</param>
        /// <returns>True = Success.</returns>
        public static bool DecodeCommandFile(string[] cmds, Options options, ref Deployment deployment, BaseModel model = null, bool justCommands = false)
        {
            // A null array or one with fewer than eight lines is rejected before the deployment is
            // touched.
            if ((cmds == null) || (cmds.Length < 8))
                return false;

            bool foundInstrumentInfo = false;
            string instr = string.Empty;
            // Beams defaults to 5. It becomes 4 for Pinnacle or frequency lines, or the value of a
            // '; Beams' line; since the loop never stops early, the last matching line wins.
            int beams = 5;

            // Pre parse to get instrument name and beam count used to generate deployment
            for (int code = 0; code < cmds.Length; ++code)
            {
                string s = cmds[code];
                // i is the index of the first '=', or -1. The Instrument and Beams branches check
                // it before use; the frequency branch passes the whole line.
                int i = s.IndexOf('=');
                if ( (s.Length >= 1) && (s.Contains("Instrument")) )
                {
                    if (i > 0)
                    {
                        foundInstrumentInfo = true;
                        // i + 2 skips '=' and the space the writers put after it, so 'Instrument =
                        // X' yields 'X'.
                        instr = s.Substring(i + 2);
                        if (instr.Contains("Pinnacle"))
                        {
                            // A bare 'Pinnacle' is widened to 'Pinnacle SC' for the later name
                            // lookup.
                            if (instr == "Pinnacle")
                                instr = "Pinnacle SC";
                            beams = 4;
                        }
                    }
                }
                else if (s.Contains(CommonStrings.CommonStrings.Frequency))
                {
                    instr = DecodeFrequency(instr, s);
                    beams = 4;
                }
                else if ((s.Length >= 1) && (s.Contains("; Beams")))
                {
                    if (i > 0)
                    {
                        // Only the '=' is skipped here; int.Parse accepts the leading space. A
                        // value it cannot read throws FormatException to the caller, because this
                        // loop has no try.
                        s = s.Substring(i + 1);
                        beams = int.Parse(s);
                    }
                }
            }
            // Without an Instrument line the file is rejected unless justCommands is set. The
            // deployment has not been changed at this point.
            if ((!justCommands) && (!foundInstrumentInfo))
                return false;

            // Load instrument from system options, if it has not already been set
            bool needADCP = (deployment.Adcp != null && String.IsNullOrEmpty(deployment.Adcp.FirmwareVersion)) || foundInstrumentInfo;
            if (needADCP)
            {
                // ChannelMaster names do not match with the Adcp.Name so retrieve by id
                if (instr.Contains(CommonStrings.CommonStrings.ChannelMaster))
                {
                    // ChannelMaster files store the SystemId enum name, so each id from 0 up to
                    // ChannelMaster_300 is compared by its name. Only ids in that range can match.
                    for (SystemId i = 0; i <= SystemId.ChannelMaster_300; i++)
                    {
                        if (instr == i.ToString())
                            deployment.Adcp = options.GetAdcpById(i);
                    }
                }
                else
                {
                    // The name lookup uses the beam count from the pre-parse; if it finds nothing,
                    // the same text is tried as an id string.
                    deployment.Adcp = options.GetAdcpByName(instr, beams);
                    if (deployment.Adcp == null)
                        deployment.Adcp = options.GetAdcpByIdString(instr);
                }
            }

            // User commands and notes are rebuilt from the file, so earlier values are cleared
            // even when the file contains none.
            deployment.UserCommands = string.Empty;
            bool userCmds = false;
            deployment.Notes = string.Empty;
            bool notes = false;

            // Parse all commands provided to generate the decoded deployment
            for (int code = 0; code < cmds.Length; ++code)
            {
                string s = cmds[code];
                // Empty lines are skipped in every mode, so blank lines inside a user-command
                // block are not kept.
                if (s.Length >= 1)
                {
                    // Inside a user-command block every line, command or comment, is copied as is
                    // until the end marker, and none of them is decoded.
                    if (userCmds)
                    {
                        if (s.Contains("; End of user"))
                        {
                            userCmds = false;
                            continue;
                        }
                        else
                        {
                            deployment.UserCommands += s + Environment.NewLine;
                            continue;
                        }
                    }
                    else if ( notes )
                    {
                        // Once notes mode is on, every remaining line reaches this branch. A line
                        // containing '; ' loses its first two characters and is joined with '\n'.
                        // Any other line is neither kept as a note nor decoded.
                        if (s.Contains("; "))
                            deployment.Notes += s.Substring(2) + "\n";
                    }
                    else if (s.Contains(CommonStrings.CommonStrings.StartUserCommands))
                    {
                        userCmds = true;
                        continue;
                    }
                    else if (s.Contains(CommonStrings.CommonStrings.UserNotes))
                    {
                        notes = true;
                        continue;
                    }
                    else if (s[0] == ';')
                    {
                        // Comment lines carry the instrument info block; DecodeSystemInfo reads
                        // them without upper-casing.
                        DecodeSystemInfo(s, options, ref deployment);
                        continue;
                    }
                    else
                    {
                        // Commands are upper-cased before the prefix lookup, so lower-case command
                        // text decodes the same way.
                        s = s.ToUpper();
                        // Lines whose first character is not one of these letters or '#' are
                        // ignored. This drops lines such as the '$W' line and the '<--' marker.
                        if (s[0].ToString().IndexOfAny("BCEIMNWVZSTH#".ToCharArray()) == -1)
                            continue;
                        // DecodeCommand's error text goes no further. A line that fails to parse
                        // neither stops the loop nor changes this method's result.
                        string err = "";
                        DecodeCommand(s, deployment, options, ref err);
                    }
                }
            } // next input line from file

            // For Pinnacle deployments the model, if given, is recalculated and burst information
            // is derived from the decoded settings. Both steps run only after every line has been
            // applied.
            if (deployment.Adcp != null && deployment.Adcp.Name.Contains("Pinnacle"))
            {
                if (model != null)
                    model.CalculateModel();
                deployment.UpdateBurstInfoFromCmdsSettings();
            }

            // If no application has been decoded to this point, set to the default
            if (deployment.ApplicationInfo == null)
                deployment.ApplicationInfo = options.GetApplicationByType(ApplicationType.CurrentsUp);

            //Call this method to update all the unmanaged properties
            deployment.OnDataChange();

            return true;
        }

        /// <summary>
        /// Generates the consequences string based on the consequences requested.
        /// NOTE: For some reason, WHII Plan version 1.10 doesn't place a ' ' after the semi-colon.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="ItemIds"></param>
        /// <returns></returns>
        private static string GenerateConsequences(BaseModel model, List<ModelResultId> ItemIds, string version = "")
        {
            // Workhorse output puts no space after ';', to match its own header text; other
            // instruments use '; '.
            string space =  " ";
            string results = ";" + Environment.NewLine + ";";

            if (model.Deployment.Adcp.Name.Contains(CommonStrings.CommonStrings.Workhorse))
            {
                space = string.Empty;
                results += "Consequences generated by Workhorse II Plan version " + version + ":" + Environment.NewLine;
            }
            else
            {
                results += space + "Consequences:" + Environment.NewLine;
            }
            
            foreach (ModelResultId id in ItemIds)
            {
                ModelResult result = model.GetModelResultById(id);

                // Memory results are scaled by Units.FormatMemory, which also supplies the unit
                // text, and shown with three decimals. This branch does not check for
                // double.MaxValue.
                if (result.ObjType == typeof(Memory))
                {
                    double value = result.Value;

                    string unit = string.Empty;
                    Units.FormatMemory(ref value, ref unit);

                    results += ";" + space + result.Name.PadRight(20) + " = " + Validator.FormatDouble(value, 3, true) + " " + unit + Environment.NewLine;
                }
                else if (result.Value != double.MaxValue && !string.IsNullOrEmpty(result.Name) ) // Add only valid numbers
                {
                    // Other results need a non-empty name and a value other than double.MaxValue,
                    // which marks an unavailable result. They get two decimals and the result's
                    // own unit.
                    results += ";" + space + result.Name.PadRight(20) + " = " + Validator.FormatDouble(result.Value, 2, true) + " " + result.Unit + Environment.NewLine;
                }
            }

            // For Workhorse, do no include the following times
            if (model.Deployment.Adcp.Name.Contains(CommonStrings.CommonStrings.Workhorse))
                return results;
            
            // For non-Workhorse instruments the five ping-time and output-time results are always
            // appended. Those lines use '; ' whatever spacing was chosen above.
            ItemIds = new List<ModelResultId>{
                            ModelResultId.WPPingTime, 
                            ModelResultId.BTPingTime, 
                            ModelResultId.VPPingTime,
                            ModelResultId.VRPingTime,
                            ModelResultId.SerialOutputTime};

            foreach (ModelResultId id in ItemIds)
            {
                ModelResult result = model.GetModelResultById(id);

                // Unavailable times print N/A. Others use the '0.' format, which shows no
                // fractional digits, so 12.6 prints as 13.
                string s = result.Value == double.MaxValue ? "N/A" : result.Value.ToString("0.");
                results += "; " + result.Name.PadRight(20) + " = " + s + " " + result.Unit + Environment.NewLine;
            }

            return results;
        }

        /// <summary>
        /// Generates the Workhorse deployment information for the deployment.
        /// </summary>
        /// <param name="deployment">Current deployment info.</param>
        /// <param name="version">Version string of WHII Plan.</param>
        /// <returns>Deployment information.</returns>
        private static string GenerateWorkhorseInfo(Deployment deployment, string version)
        {
            // The frequency is ExactFrequency times 1000, truncated to an int; DecodeFrequency
            // compares this text with its fixed constants.
            int i_currInstrFreq = (int)(deployment.Adcp.ExactFrequency * 1000);
            int hasBT = (int)deployment.GetSettingById(SettingId.Feature_BottomTrackEnabled).Value;
            bool hasBaseBT = (deployment.GetSettingById(SettingId.Feature_BaseAccBottomTrack).Value == 1);
            bool hasLADCP = (deployment.GetSettingById(SettingId.Feature_LADCPEnabled).Value == 1);
            double hasHiRes = deployment.GetSettingById(SettingId.Feature_HighResWaterModes).Value;
            double hasRP = deployment.GetSettingById(SettingId.Feature_HighRatePingingMode).Value;
            double hasSH = deployment.GetSettingById(SettingId.Feature_ShallowBTMode).Value;
            double hasWV = deployment.GetSettingById(SettingId.Feature_WavesEnabled).Value;
            int temperature = (int)deployment.GetSettingById(SettingId.Temperature).Value;
            // Duration is stored in days and written in hours with two decimals. DecodeSystemInfo
            // divides by 24 for ';Deployment hours', so 30 days is written as 720.00 and read back
            // as 30.
            double dd = Units.DaysToHours(deployment.GetSettingById(SettingId.DeploymentDuration).Value);
            int bp = (int)deployment.GetSettingById(SettingId.BatteryPackCount).Value;
            double ap = deployment.GetSettingById(SettingId.Auto_PingInterval).Value;
            int iudir = (int)deployment.GetSettingById(SettingId.UseInternalRecorder).Value;

            // Recorder size is written in whole MB (bytes divided by 1048576, truncated) and
            // multiplied back by 1024*1024 on load. A 2147483648-byte card is written as 2048.
            long i_cardSize = (long)(deployment.GetSettingById(SettingId.RecorderCardTotalBytesInternal).Value / (1024.0 * 1024.0));
            // Some Adcps do not support the values that CP has, so set to minimum
            if (i_cardSize == 0)
                i_cardSize = 4096;

            int appType = (int)deployment.ApplicationInfo.Application;
            double boundary = deployment.GetSettingById(SettingId.BoundaryRange).Value;

            string header = ";" + Environment.NewLine;
            // These labels have no space after ';', and the instrument is the fixed Workhorse
            // Monitor text. The pre-parse finds it through 'Instrument', and the frequency line
            // then refines the name.
            header += ";Instrument ".PadRight(20) + " = " + CommonStrings.CommonStrings.Workhorse + " Monitor" + Environment.NewLine;
            header += ";Frequency ".PadRight(20) + " = " + i_currInstrFreq.ToString() + Environment.NewLine;
            header += ";Water Profile ".PadRight(20) + " = " + "YES" + Environment.NewLine;
            header += ";Bottom Track ".PadRight(20) + " = " + (hasBT > 0 ? "YES" : "NO") + Environment.NewLine;
            header += ";Base Accuracy BT ".PadRight(20) + " = " + (hasBaseBT ? "YES" : "NO") + Environment.NewLine;
            header += ";High Res. Modes ".PadRight(20) + " = " + (hasHiRes > 0 ? "YES" : "NO") + Environment.NewLine;
            header += ";High Rate Pinging ".PadRight(20) + " = " + (hasRP > 0 ? "YES" : "NO") + Environment.NewLine;
            header += ";Shallow Bottom Mode".PadRight(20) + " = " + (hasSH > 0 ? "YES" : "NO") + Environment.NewLine;
            header += ";Wave Gauge ".PadRight(20) + " = " + (hasWV > 0 ? "YES" : "NO") + Environment.NewLine;
            header += ";Lowered ADCP ".PadRight(20) + " = " + (hasLADCP ? "YES" : "NO") + Environment.NewLine;
            // Ice track, surface track and beam angle are fixed values, not read from settings.
            header += ";Ice Track ".PadRight(20) + " = " + "NO" + Environment.NewLine;
            header += ";Surface Track ".PadRight(20) + " = " + "NO" + Environment.NewLine;
            header += ";Beam angle ".PadRight(20) + " = " + "20" + Environment.NewLine;
            header += ";Temperature ".PadRight(20) + " = " + temperature.ToString() + Environment.NewLine;
            header += ";Deployment hours ".PadRight(20) + " = " + dd.ToString("0.00", CultureInfo.InvariantCulture) + Environment.NewLine;
            header += ";Battery packs ".PadRight(20) + " = " + bp.ToString() + Environment.NewLine;
            header += ";Automatic TP".PadRight(20) + " = " + (ap > 0 ? "YES" : "NO") + Environment.NewLine;
            header += ";Application type ".PadRight(20) + " = " + appType.ToString() + Environment.NewLine;
            header += ";Boundary".PadRight(20) + " = " + boundary.ToString("0.00", CultureInfo.InvariantCulture) + Environment.NewLine;
            // The memory line is written only when the internal recorder is on. DecodeSystemInfo
            // turns UseInternalRecorder on whenever it sees a memory line, so the flag comes back
            // the same on reload.
            if (iudir > 0)  // Recorder On
                header += ";Memory size [MB] ".PadRight(20) + " = " + i_cardSize.ToString() + Environment.NewLine;

            return header;
        }

        /// <summary>
        /// Generates the ADCP settings based upon the decoded commands.
        /// </summary>
        /// <param name="deployment">Current deployment info.</param>
        /// <param name="version">Version string of WHII Plan.</param>
        /// <returns>Decoded command settings in command format.</returns>
        private static string GenerateInstrumentInfo(Deployment deployment, string version)
        {
            // Workhorse instruments use their own header format; everything below applies to other
            // instruments.
            if (deployment.Adcp.Name.Contains(CommonStrings.CommonStrings.Workhorse))
                return GenerateWorkhorseInfo(deployment, version);

            AssemblyName assy = Assembly.GetExecutingAssembly().GetName();

            bool hasBT = Convert.ToBoolean(deployment.GetSettingById(SettingId.Feature_BottomTrackEnabled).Value);
            bool hasVP = Convert.ToBoolean(deployment.GetSettingById(SettingId.Feature_VerticalProfileEnabled).Value);
            bool hasVR = Convert.ToBoolean(deployment.GetSettingById(SettingId.Feature_VerticalRangeEnabled).Value);
            bool hasWV = Convert.ToBoolean(deployment.GetSettingById(SettingId.Feature_WavesEnabled).Value);
            double bp = 0;
            deployment.GetSettingValue(SettingId.BatteryPackCount, ref bp);
            double dd = 0;
            deployment.GetSettingValue(SettingId.DeploymentDuration, ref dd);
            double br = 0;
            deployment.GetSettingValue(SettingId.BoundaryRange, ref br);
            double it = 0;
            deployment.GetSettingValue(SettingId.CommunicationsType, ref it); // 0=Serial, 1=Ethernet
            double ib = 0;
            deployment.GetSettingValue(SettingId.BaudRate, ref ib);
            // ApplicationInfo must not be null here; only GeneratePinnacleInfo substitutes a
            // default.
            int appType=(int)deployment.ApplicationInfo.Application;
            

            string cmds = ";" + Environment.NewLine;

            // Adcp.Id is written as its enum name. DecodeCommandFile tries it first as a name and
            // then through GetAdcpByIdString.
            cmds += "; Instrument ".PadRight(20) + " = " + deployment.Adcp.Id.ToString() + Environment.NewLine;
            // This Beams line supplies the beam count that the pre-parse passes to GetAdcpByName.
            cmds += "; Beams ".PadRight(20) + " = " + deployment.Adcp.BeamCount.ToString() + Environment.NewLine;
            cmds += "; Water profile".PadRight(20) + " = " + "YES" + Environment.NewLine;
            cmds += "; Bottom track ".PadRight(20) + " = " + (hasBT ? "YES" : "NO") + Environment.NewLine;
            cmds += "; Waves feature".PadRight(20) + " = " + (hasWV ? "YES" : "NO") + Environment.NewLine;
            cmds += "; VB profile".PadRight(20) + " = " + (hasVP ? "YES" : "NO") + Environment.NewLine;
            cmds += "; VB range".PadRight(20) + " = " + (hasVR ? "YES" : "NO") + Environment.NewLine;
            cmds += "; Application type".PadRight(20) + " = " + appType.ToString() + Environment.NewLine;
            cmds += "; Software version".PadRight(20) + " = " + version + Environment.NewLine;
            cmds += "; Battery packs".PadRight(20) + " = " + ((int)bp).ToString() + Environment.NewLine;
            // Duration is written in whole days, truncated, and the decoder stores the number back
            // as days.
            cmds += "; Expected duration".PadRight(20) + " = " + ((int)(dd)).ToString() + Environment.NewLine;
            cmds += "; Boundary".PadRight(20) + " = " + br.ToString("0.00", CultureInfo.InvariantCulture) + Environment.NewLine;
            // Serial links write SERIAL followed directly by the baud value from BaudRateHelper,
            // with no space. DecodeSystemInfo reads the text after those six characters and passes
            // 0 to BaudRateToType if it cannot parse it.
            cmds += "; Communications".PadRight(20) + " = " + (it == 0 ? "SERIAL" + BaudRateHelper.BaudRateTypeToValue((BaudRateType)(int)ib) : "ETHERNET") + Environment.NewLine;

            // Only names containing the Workhorse Proteus text get a memory line here, since other
            // Workhorse names returned earlier.
            if (deployment.Adcp.Name.Contains(CommonStrings.CommonStrings.Workhorse + " Proteus"))
            {
                int recorderON = (int)deployment.GetSettingById(SettingId.UseInternalRecorder).Value;
                long i_cardSize = (long)(deployment.GetSettingById(SettingId.RecorderCardTotalBytesInternal).Value / (1024.0 * 1024.0));
                // Some Adcps do not support the values that CP has, so set to minimum
                if (i_cardSize == 0)
                    i_cardSize = 4096;

                if (recorderON > 0)
                    cmds += "; Memory size [MB] ".PadRight(20) + " = " + i_cardSize.ToString() + Environment.NewLine;
            }

            return cmds;
        }

        /// <summary>
        /// Generates the ADCP settings based upon the decoded commands.
        /// </summary>
        /// <param name="deployment">Current deployment info.</param>
        /// <param name="version">Version string of WHII Plan.</param>
        /// <returns>Decoded command settings in command format.</returns>
        private static string GeneratePinnacleInfo(Deployment deployment, string version)
        {
            AssemblyName assy = Assembly.GetExecutingAssembly().GetName();

            bool hasBT = Convert.ToBoolean(deployment.GetSettingById(SettingId.Feature_BottomTrackEnabled).Value);
            // N.B. VR & VP are not available (or even used) for Pinnacle
            bool hasVP = Convert.ToBoolean(deployment.GetSettingById(SettingId.Feature_VerticalProfileEnabled).Value);
            bool hasVR = Convert.ToBoolean(deployment.GetSettingById(SettingId.Feature_VerticalRangeEnabled).Value);
            bool hasWV = Convert.ToBoolean(deployment.GetSettingById(SettingId.Feature_WavesEnabled).Value);
            double bp = 0;
            deployment.GetSettingValue(SettingId.BatteryPackCount, ref bp);
            double pp = 0;
            deployment.GetSettingValue(SettingId.PinnaclePowerSource, ref pp);
            double dd = 0;
            deployment.GetSettingValue(SettingId.DeploymentDuration, ref dd);
            double br = 0;
            deployment.GetSettingValue(SettingId.BoundaryRange, ref br);
            double it = 0;
            deployment.GetSettingValue(SettingId.CommunicationsType, ref it); // 0=Serial, 1=Ethernet
            double ib = 0;
            deployment.GetSettingValue(SettingId.BaudRate, ref ib);
            // A missing ApplicationInfo is written as CurrentsUp, the same default
            // DecodeCommandFile applies.
            int appType=(int)(deployment.ApplicationInfo == null ? ApplicationType.CurrentsUp : deployment.ApplicationInfo.Application);
            // For later version, read deployment name and description
            string depName = string.Empty;
            deployment.GetSettingString(SettingId.DeploymentName, ref depName);
            string depDesc = string.Empty;
            deployment.GetSettingString(SettingId.DeploymentDescription, ref depDesc);
            // CR LF pairs in the description become the literal characters \r\n, so the text stays
            // on one comment line; DecodeSystemInfo turns them back.
            depDesc = depDesc.Replace("\r\n", "\\r\\n");

            string cmds = ";" + Environment.NewLine;

            // Pinnacle writes Adcp.Name instead of the Adcp id that GenerateInstrumentInfo uses.
            cmds += "; Instrument ".PadRight(20) + " = " + deployment.Adcp.Name + Environment.NewLine;
            cmds += "; Software version".PadRight(20) + " = " + version + Environment.NewLine;
            cmds += "; Application type".PadRight(20) + " = " + appType.ToString() + Environment.NewLine;
            cmds += "; Water profile".PadRight(20) + " = " + "YES" + Environment.NewLine;
            cmds += "; Bottom track ".PadRight(20) + " = " + (hasBT ? "YES" : "NO") + Environment.NewLine;
            cmds += "; Expected duration".PadRight(20) + " = " + ((int)(dd)).ToString() + Environment.NewLine;
            cmds += "; Battery packs".PadRight(20) + " = " + ((int)(bp)).ToString() + Environment.NewLine;
            // Power source and ensemble schedule are written as integers. DecodeSystemInfo accepts
            // 0 to 2 and 0 to 1 respectively and maps anything else to 0.
            cmds += "; Power source".PadRight(20) + " = " + ((int)(pp)).ToString() + Environment.NewLine;
            cmds += "; Ens schedule".PadRight(20) + " = " + ((int)deployment.GetSettingById(SettingId.EnsembleScheduleType).Value).ToString() + Environment.NewLine;
            // For later version, read deployment name and description
            cmds += "; Deployment name".PadRight(20) + " = " + depName + Environment.NewLine;
            cmds += "; Deployment description".PadRight(20) + " = " + depDesc + Environment.NewLine;
            cmds += "; Communications".PadRight(20) + " = " + (it == 0 ? "SERIAL" + BaudRateHelper.BaudRateTypeToValue((BaudRateType)(int)ib) : "ETHERNET") + Environment.NewLine;
            return cmds;
        }

        /// <summary>
        /// Generates the user notes as comment lines.
        /// </summary>
        /// <param name="deployment">Deployment details.</param>
        /// <returns>User notes in command file format ---OR--- Empty if there are no notes.</returns>
        private static string GenerateNotes(Deployment deployment)
        {
            string notes = deployment.Notes;

            // Null or empty notes produce nothing, not even the header, so the decoder never
            // enters notes mode.
            if (string.IsNullOrEmpty(notes))
                return string.Empty;

            // Notes are split only on '\n', and each piece, including a trailing empty one,
            // becomes '; ' plus its text.
            char[] separator = new char[1] { '\n' };
            string[] lines = notes.Split(separator, StringSplitOptions.None);

            string cmds = "; User notes:" + Environment.NewLine;

            for (int i = 0; i < lines.Length; ++i)
            {
                cmds += "; " + lines[i] + Environment.NewLine;
            }

            return cmds;
        }

        /// <summary>
        /// Start command of command file.
        /// </summary>
        /// <param name="deployment"></param>
        /// <returns></returns>
        private static string GenerateStartCCommands(Deployment deployment, bool withCR1 = true)
        {
            string cmds = string.Empty;

            // withCR1 defaults to true; passing false returns only the CF line.
            if (withCR1)
            {
                cmds += "CR1" + Environment.NewLine;
                if ( (deployment.Adcp != null) && deployment.Adcp.Name.Contains(CommonStrings.CommonStrings.Workhorse) )
                {
                    // The $W line is written only for Workhorse. It starts with '$', so
                    // DecodeCommandFile skips it on load.
                    cmds += "$W\">\",1" + Environment.NewLine;
                }
            }

            // Need to set up CF command
            cmds += GetCF(deployment);

            return cmds;
        }

        /// <summary>
        /// End commands of command file.
        /// </summary>
        /// <returns></returns>
        public static string GenerateEndCCommands()
        {
            // CK then CS close every complete file from all three generators. Neither has a
            // decoder, so both are ignored on load.
            var cmds = "CK" + Environment.NewLine;
            cmds += "CS" + Environment.NewLine;

            return cmds;
        }

        /// <summary>
        /// Generates the user commands.
        /// </summary>
        /// <param name="d">Deployment details.</param>
        /// <returns></returns>
        private static string GenerateUserCommands(Deployment d)
        {
            string userCmds = d.UserCommands;
            // Without user commands no markers are written, so the decoder never enters
            // user-command mode.
            if (string.IsNullOrEmpty(userCmds))
                return string.Empty;

            string cmds = CommonStrings.CommonStrings.StartUserCommandsData + Environment.NewLine;
            char[] separator = new char[1] { '\n' };
            // The text is split on '\n', and the pieces are written one per line between the start
            // and end markers.
            string[] lines = userCmds.Split(separator, StringSplitOptions.None);

            for (int i = 0; i < lines.Length; ++i)
            {
                cmds += lines[i] + Environment.NewLine;
            }

            cmds += CommonStrings.CommonStrings.EndUserCommandsData + Environment.NewLine;

            return cmds;
        }

        /// <summary>
        /// Generate the sensor commands and channel settings.
        /// </summary>
        /// <param name="d">Deployment containing current settings.</param>
        /// <returns>Sensor commands</returns>
        public static string GenerateSensorCommands(Deployment d)
        {
            // The order is EB, ED, ES, ET, EX, EZ. EB is left out for ChannelMaster and EZ is
            // written only for Workhorse, so the number of lines depends on the model.
            string cmds = GetEB(d);
            cmds += GetED(d);
            cmds += GetES(d);
            cmds += GetET(d);
            cmds += GetEX(d);
            cmds += GetEZ(d);

            return cmds;
        }

        /// <summary>
        /// Generate Control Commands.
        /// </summary>
        /// <param name="deployment">Deployment.</param>
        /// <returns></returns>
        public static string GenerateControlCommands(Deployment deployment)
        {
            string cmds = string.Empty;

            // Sleep (CL) command
            double d = 0;
            // CL0 is written only when Sleep is 0. Any other value writes no CL line, so the
            // instrument keeps its own setting.
            deployment.GetSettingValue(SettingId.Sleep, ref d);
            if ((int)d == 0)
                cmds += "CL0" + Environment.NewLine;

            // Pinnacle_DR always gets CD0 whatever Buffering holds; other instruments get CD0 or
            // CD1 from Buffering truncated to an int.
            if (deployment.Adcp != null && deployment.Adcp.Id == SystemId.Pinnacle_DR)
            {
                cmds += "CD0" + Environment.NewLine;
            }
            else
            {
                double buffer = 0;
                deployment.GetSettingValue(SettingId.Buffering, ref buffer);
                if ((int)buffer == 0) // Off
                    cmds += "CD0" + Environment.NewLine;
                else
                    cmds += "CD1" + Environment.NewLine;
            }
            
            return cmds;
        }

        /// <summary>
        /// Generate water profiling commands
        /// </summary>
        /// <param name="d">Deployment containing current settings.</param>
        /// <returns>Water profiling commands.</returns>
        private static string GenerateWaterProfileCommands(Deployment deployment)
        {
            string cmds = string.Empty;
            double x = 0;
            int i = 0;
            // The broadband ping count, rounded, decides whether the profile block is written at
            // all.
            deployment.GetSettingValue(SettingId.JanusProfilePingCount, ref x);
            int pingCountWP = (int)Math.Round(x);
            bool wavesEnabled = (deployment.GetSettingById(SettingId.Feature_WavesEnabled).Value == 1);
            // With waves enabled the block is written even for zero pings. WP0 then appears inside
            // the block, and WN is left out because GetWN requires pings.
            if (pingCountWP != 0 || wavesEnabled)
            {
                // Pinnacle skips WB, WD, WM and WO and begins at WF.
                if (!deployment.Adcp.Name.Contains(CommonStrings.CommonStrings.Pinnacle))
                {
                    deployment.GetSettingValue(SettingId.Bandwidth, ref x);
                    i = (int)Math.Round(x);
                    cmds += "WB" + i.ToString() + Environment.NewLine;

                    // ChannelMaster is matched by exact name and Workhorse by substring; both get
                    // the fixed WD line below.
                    if (deployment.Adcp.Name != CommonStrings.CommonStrings.ChannelMaster && !deployment.Adcp.Name.Contains(CommonStrings.CommonStrings.Workhorse) )
                    {
                        string emptyPing = "1";
                        double pingInterval = 0;
                        deployment.GetSettingValue(SettingId.PingInterval, ref pingInterval);
                        double ensembleInterval = 0;
                        deployment.GetSettingValue(SettingId.EnsembleInterval, ref ensembleInterval);
                        double secs = Units.DaysToSeconds(ensembleInterval);
                        // The empty-ping digit is 0 only when the ping interval is at most 0.1 s
                        // and the ensemble interval is zero.
                        if ((pingInterval <= .1 && secs == 0))
                            emptyPing = "0";

                        string multipingEnabled = pingCountWP > 1 ? "1" : "0";
                        // For example, 5 pings with a non-zero ensemble interval give
                        // WD1111000011. One ping with a 0.05 s ping interval and a zero ensemble
                        // interval gives WD1110000000.
                        cmds += String.Format("WD111{0}0000{1}{1}", multipingEnabled, emptyPing) + Environment.NewLine;
                    }
                    else
                    {
                        cmds += "WD111100000" + Environment.NewLine;
                    }

                    cmds += GetWM(deployment);
                    cmds += GetWO(deployment);
                }

                // Blank and cell size go through Units.ToCentiRound; DecodeWF and DecodeWS restore
                // them with Units.FromCenti.
                deployment.GetSettingValue(SettingId.Blank, ref x);
                i = Units.ToCentiRound(x);
                cmds += "WF" + i.ToString() + Environment.NewLine;

                deployment.GetSettingValue(SettingId.CellSize, ref x);
                i = Units.ToCentiRound(x);
                cmds += "WS" + i.ToString() + Environment.NewLine;

                cmds += GetWN(deployment);

                // On load, DecodeWP turns negative counts into 0 and sets the sampling and
                // averaging flags from this value.
                cmds += "WP" + pingCountWP.ToString() + Environment.NewLine;

                // Instruments other than ChannelMaster get WV; ChannelMaster gets WR and WQ
                // instead.
                if (deployment.Adcp.Name != CommonStrings.CommonStrings.ChannelMaster)
                {
                    deployment.GetSettingValue(SettingId.AmbVelocity, ref x);
                    i = Units.ToCentiRound(x);
                    cmds += "WV" + i.ToString() + Environment.NewLine;
                }
                else
                {
                    bool rssiAutoRange = deployment.GetSettingById(SettingId.HighRssiEnabled).Value == 1;
                    int rssiStart = (int)deployment.GetSettingById(SettingId.HighRssiStartCell).Value;
                    int rssiEnd = (int)deployment.GetSettingById(SettingId.HighRssiEndCell).Value;

                    // With auto range off the cells are written as 0,0. DecodeWR stores 1 and 1 in
                    // that case, because it reads the cells only when the first value is 1.
                    if (rssiAutoRange)
                        cmds += String.Format("WR1,{0},{1}", rssiStart, rssiEnd);
                    else
                        cmds += "WR0,0,0";

                    cmds += Environment.NewLine;

                    int ambientNoiseEnabled = (int)deployment.GetSettingById(SettingId.AmbientNoiseEnabled).Value;
                    cmds += String.Format("WQ{0}", ambientNoiseEnabled) + Environment.NewLine;
                }
            }
            else
            {
                // This is an assignment, but cmds is still empty here, so the result is just WP0.
                cmds = "WP0" + Environment.NewLine;
            }

            return cmds;
        }

        /// <summary>
        /// Generate narrowband water profiling commands (for Pinnacle only)
        /// </summary>
        /// <param name="d">Deployment containing current settings.</param>
        /// <returns>Water profiling commands.</returns>
        private static string GenerateNBWaterProfileCommands(Deployment deployment)
        {
            string cmds = string.Empty;
            double x = 0;
            int i = 0;
            deployment.GetSettingValue(SettingId.JanusProfilePingCountNB, ref x);
            int pingCountNB = (int)Math.Round(x);
            // Narrowband lines are written only when the narrowband ping count rounds to a
            // non-zero value; otherwise the result is the single line NP0.
            if (pingCountNB != 0) 
            {
                deployment.GetSettingValue(SettingId.BlankNB, ref x);
                i = Units.ToCentiRound(x);
                // NF and NS use the centi conversion, like WF and WS. DecodeNS replaces a cell
                // size outside the setting's limits with the setting's default.
                cmds += "NF" + i.ToString() + Environment.NewLine;

                deployment.GetSettingValue(SettingId.CellSizeNB, ref x);
                i = Units.ToCentiRound(x);
                cmds += "NS" + i.ToString() + Environment.NewLine;

                deployment.GetSettingValue(SettingId.NumberOfCellsNB, ref x);
                i = (int)Math.Round(x);
                cmds += "NN" + i.ToString() + Environment.NewLine;

                cmds += "NP" + pingCountNB.ToString() + Environment.NewLine;

                // This line starts with '#', so DecodeCommand looks for a three-character key. No
                // key matches '#ND', so the line is ignored on load.
                if ( deployment.GetSettingById(SettingId.AmbVelocity).Value >= 5 )  // Check against 0.5
                    cmds += "#ND1" + Environment.NewLine;  // Diagnostic narrowband profile turned on
            }
            else
            {
                cmds = "NP0" + Environment.NewLine;
            }

            return cmds;
        }

        /// <summary>
        /// Generate vertical beam profiling commands
        /// </summary>
        /// <param name="d">Deployment containing current settings.</param>
        /// <returns>Water profiling commands.</returns>
        private static string GenerateVBProfileCommands(Deployment deployment)
        {
            string cmds = string.Empty;
            double x = 0;
            deployment.GetSettingValue(SettingId.VerticalProfilePingCount, ref x);
            int i = (int)Math.Round(x);
            // The count is rounded, and zero gives ZP0. On load, DecodeZP treats -1 as a request
            // to copy the broadband ping count.
            if (i != 0)
            {
                cmds += "ZP" + i.ToString() + Environment.NewLine;
            }
            else
            {
                cmds = "ZP0" + Environment.NewLine;
            }

            return cmds;
        }

        /// <summary>
        /// Generate vertical beam profiling range commands
        /// </summary>
        /// <param name="d">Deployment containing current settings.</param>
        /// <returns>Water profiling commands.</returns>
        private static string GenerateVBRangeCommands(Deployment deployment)
        {
            string cmds = string.Empty;
            double x = 0;
            deployment.GetSettingValue(SettingId.VerticalRangePingCount, ref x);
            int i = (int)Math.Round(x);

            // VP is always written, even for a zero count, and DecodeVP stores the value
            // unchanged.
            cmds += "VP" + i.ToString() + Environment.NewLine;

            return cmds;
        }
        /// <summary>
        /// Generate bottom tracking commands
        /// </summary>
        /// <param name="d">Deployment containing current settings.</param>
        /// <returns>Water profiling commands.</returns>
        private static string GenerateBTCommands(Deployment deployment)
        {
            string cmds = string.Empty;
            double x = 0;
            deployment.GetSettingValue(SettingId.BottomTrackPingCount, ref x);
            int pingCountBT = (int)Math.Round(x);

            // BM is considered only when there are pings, and GetBM itself writes it only for
            // Workhorse.
            if (pingCountBT > 0)
                cmds += GetBM(deployment);

            // BP is written even for a zero or negative count, so decoding it sets
            // BottomTrackSamplingEnabled to 0.
            cmds += "BP" + pingCountBT.ToString() + Environment.NewLine;

            if (pingCountBT > 0)
            {
                // GetBX returns nothing for Workhorse, and &R needs a Workhorse instrument with
                // bottom track mode 7.
                cmds += GetBX(deployment);
                cmds += GetAmpR(deployment);
            }

            return cmds;
        }

        /// <summary>
        /// Generate bottom tracking commands specific to Pinnacle
        /// </summary>
        /// <param name="d">Deployment containing current settings.</param>
        /// <returns>Water profiling commands.</returns>
        private static string GeneratePinnacleBTCommands(Deployment deployment)
        {
            string cmds = string.Empty;
            double x = 0;
            deployment.GetSettingValue(SettingId.BottomTrackPingCount, ref x);
            int pingCountBT = (int)Math.Round(x);
            deployment.GetSettingValue(SettingId.JanusProfilePingCount, ref x);
            int pingCountWP = (int)Math.Round(x);
            deployment.GetSettingValue(SettingId.JanusProfilePingCountNB, ref x);
            int pingCountNB = (int)Math.Round(x); 

            if (pingCountBT > 0)
            {
                // An enabled count is replaced by the larger of the broadband and narrowband ping
                // counts, with a minimum of 1. For example, WP 10 and NB 4 give BP10. Burst mode
                // forces 1, and a disabled count of 0 or below is written as it is.
                pingCountBT = Math.Max(Math.Max(pingCountWP, pingCountNB), 1);
                if (deployment.GetSettingById(SettingId.BurstMode).Value == 1)
                    pingCountBT = 1;
            }

            cmds += "BP" + pingCountBT.ToString() + Environment.NewLine;

            // BX follows any non-zero count, so a negative count also gets a BX line.
            if (pingCountBT != 0) 
            {
                cmds += GetBX(deployment);
            }

            return cmds;
        }

        /// <summary>
        /// Generates the timing process, which is currently done within each generated method (Bottom Track, Current Profiling)
        /// </summary>
        /// <returns></returns>
        private static string GeneratePinnacleTimingCommands(Options options, Deployment deployment)
        {
            string cmds = string.Empty;
            double x = 0;
            // EM: Beams to mask
            deployment.GetSettingValue(SettingId.BeamToMask, ref x);
            // BeamToMask is rounded to an integer, and DecodeEM reads it back as an integer.
            cmds += "EM" + ((int)Math.Round(x)).ToString() + Environment.NewLine;

            // TO
            x = 0;
            deployment.GetSettingValue(SettingId.JanusProfilePingCount, ref x);
            int WPPings = (int)Math.Round(x);
            x = 0;
            deployment.GetSettingValue(SettingId.JanusProfilePingCountNB, ref x);
            int NBPings = (int)Math.Round(x);
            x = 0;
            deployment.GetSettingValue(SettingId.BottomTrackPingCount, ref x);
            int BTPings = (int)Math.Round(x);
            // For TO, burst mode needs BurstMode 1 and more than one narrowband burst; this flag
            // affects nothing else in the method.
            bool burstMode = deployment.GetSettingById(SettingId.NumBurstsNB).Value > 1 && deployment.GetSettingById(SettingId.BurstMode).Value == 1;
            cmds += "TO";
            string starts = string.Empty;
            int i = 0;
            // TO lists up to three digits in order and pads with 0: 2 for broadband pings, 1 for
            // narrowband, 3 for bottom track. Without burst, narrowband and broadband pings and no
            // bottom track give TO120, and broadband only gives TO200. Burst with all three gives
            // TO213.
            if (burstMode && WPPings > 0) { starts += "2"; ++i; }
            if (NBPings > 0) { starts += "1"; ++i; }
            if (WPPings > 0 && i < 2) { starts += "2"; ++i; }
            if (BTPings > 0) { starts += "3"; ++i; } else { starts += "0"; ++i; } // Assign entry to zero if BTPinings <= 0
            while (i<3) { starts += "0"; ++i; }
            cmds += starts + Environment.NewLine;

            // TP
            double pingInterval = 0;
            deployment.GetSettingValue(SettingId.PingInterval, ref pingInterval);
            double interval = pingInterval;
            // The ping interval in seconds is split into whole minutes and remaining seconds, so
            // 75.5 s gives TP01:15.50; DecodeTP adds them back together.
            int minutes = (int)Units.SecondsToMinutes(interval);
            double remainder = interval - Units.MinutesToSeconds(minutes);
            cmds += "TP" + string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00.00}", minutes, remainder) + Environment.NewLine;

            // TE - Ensemble
            x = 0;
            deployment.GetSettingValue(SettingId.EnsembleInterval, ref x);
            // The ensemble interval in days is first rounded to whole seconds and then split into
            // hours, minutes and seconds, so 3725 s gives TE01:02:05.00.
            double ensembleInterval = Math.Round(Units.DaysToSeconds(x));
            int hours = (int)Units.SecondsToHours(ensembleInterval);
            remainder = ensembleInterval - Units.HoursToSeconds(hours);
            minutes = (int)Units.SecondsToMinutes(remainder);
            remainder = remainder - Units.MinutesToSeconds(minutes);
            cmds += "TE" + string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}:{2:00.00}", hours, minutes, remainder) + Environment.NewLine;
            // TC - Disabled for Pinnacle, as it has only TB for rep bursts

            // TB1, TE2, TP2
            x = 0;
            deployment.GetSettingValue(SettingId.BurstMode, ref x);
            // All burst settings go on one TB line: '1', the burst offset as mm:ss.ss, the second
            // ping interval as mm:ss.ss and the second ensemble interval as hh:mm:ss.ss. After
            // splitting, DecodeTB expects these eight values for instruments that are not
            // Workhorse.
            if ( (int)Math.Round(x) == 1 ) 
            {
                cmds += "TB 1 ";
                // Burst Offset
                x = 0;
                deployment.GetSettingValue(SettingId.BurstOffset, ref x);
                // BurstOffset and PingInterval2 are used directly as seconds, while
                // EnsembleInterval2 is held in days like EnsembleInterval.
                double offset = x;
                minutes = (int)Units.SecondsToMinutes(offset);
                remainder = offset - Units.MinutesToSeconds(minutes);
                cmds += string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00.00} ", minutes, remainder);

                x = 0;
                deployment.GetSettingValue(SettingId.PingInterval2, ref x);
                double interval2 = x;
                minutes = (int)Units.SecondsToMinutes(interval2);
                remainder = interval2 - Units.MinutesToSeconds(minutes);
                cmds += string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00.00} ", minutes, remainder);  // TP2

                // Second TE
                x = 0;
                deployment.GetSettingValue(SettingId.EnsembleInterval2, ref x);
                ensembleInterval = Math.Round(Units.DaysToSeconds(x));
                hours = (int)Units.SecondsToHours(ensembleInterval);
                remainder = ensembleInterval - Units.HoursToSeconds(hours);
                minutes = (int)Units.SecondsToMinutes(remainder);
                remainder = remainder - Units.MinutesToSeconds(minutes);
                cmds += string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}:{2:00.00}", hours, minutes, remainder) + Environment.NewLine;
            }

            // TF: Delayed Start
            bool hasDelayedStart = Convert.ToBoolean(deployment.GetSettingById(SettingId.DelayedStart_Enabled).Value);
            // The date part and the day-fraction time are added back into one OADate, undoing the
            // split made by AddDelayedStart and DecodeTF.
            DateTime d = DateTime.FromOADate(
                deployment.GetSettingById(SettingId.DelayedStart_Date).Value +
                deployment.GetSettingById(SettingId.DelayedStart_Time).Value);
            
            // TF is written only for a start still in the future by the local clock. A start that
            // has passed drops the TF line even while DelayedStart_Enabled stays set.
            if (hasDelayedStart && d > DateTime.Now)
            {
                // The year is reduced to its last two digits by taking away its hundreds, which
                // matches the +2000 in DecodeTF.
                var k = d.Year - ((d.Year / 100) * 100);
                cmds += "TF" + String.Format("{0:00}/{1:00}/{2:00},{3:00}:{4:00}:{5:00}", k, d.Month, d.Day, d.Hour, d.Minute, d.Second) + Environment.NewLine;
            }

            return cmds;
        }

        /// <summary>
        /// Generates command to enable and set the output or input triggering, if active
        /// </summary>
        /// <param name="options">reference to options object</param>
        /// <param name="deployment">reference to deployment object</param>
        /// <returns>the commands</returns>
        private static string GeneratePinnacleTriggerCommands(Options options, Deployment deployment)
        {
            string cmds = string.Empty;
            double x = 0;
            deployment.GetSettingValue(SettingId.InputTriggeringMode, ref x);
            int mode = (int)Math.Round(x);
            // Mode 0 writes no input-trigger line. Otherwise mode indexes options.InputTriggers
            // and that entry's Value is written, followed by the delay and timeout rounded to
            // integers.
            if (mode>0)
            {
                x = 0;
                deployment.GetSettingValue(SettingId.InputTriggeringDelay, ref x);
                int delay = (int)Math.Round(x);
                x = 0;
                deployment.GetSettingValue(SettingId.InputTriggeringTimeout, ref x);
                int timeout = (int)Math.Round(x);
                // The '#' prefix makes DecodeCommand skip three characters, and the '#CX' key
                // sends the line to DecodeCX.
                cmds += string.Format("#CX {0} {1} {2}", options.InputTriggers[mode].Value, delay, timeout);
                cmds += Environment.NewLine;
            }

            x = 0;
            deployment.GetSettingValue(SettingId.OutputTriggeringMode, ref x);
            int mode2 = (int)Math.Round(x);
            if (mode2 > 0)
            {
                x = 0;
                deployment.GetSettingValue(SettingId.OutputTriggeringOffset, ref x);
                int offset = (int)Math.Round(x);
                // The first value is fixed at 1. DecodeCO takes the mode from the second value
                // only when the first is above 0.
                cmds += string.Format("#CO 1 {0} {1}", options.OutputTriggers[mode2].Value, offset);
                cmds += Environment.NewLine;
            }
            return cmds;
        }

        private static string GenerateWavesCommands(Deployment deployment)
        {
            string cmds = string.Empty;
            // Only Workhorse names get waves lines; every other instrument gets an empty string.
            if (deployment.Adcp.Name.Contains(CommonStrings.CommonStrings.Workhorse))
            {
                cmds += "HD111000000" + Environment.NewLine;
                cmds += "HB5" + Environment.NewLine;
                int pingsPerBurst = (int)deployment.GetSettingById(SettingId.WavesPingsPerBurst).Value;
                cmds += "HP" + pingsPerBurst.ToString() + Environment.NewLine;
                // WavesTimeBetweenBursts is held in seconds, not days, and is rounded before being
                // split like TE. For example, 3600 s gives HR01:00:00.00, which DecodeHR turns
                // back into seconds.
                double timeBetweenBurstsInSeconds = Math.Round(deployment.GetSettingById(SettingId.WavesTimeBetweenBursts).Value);
                int h = (int)Units.SecondsToHours(timeBetweenBurstsInSeconds);
                double remainder = timeBetweenBurstsInSeconds - Units.HoursToSeconds(h);
                int m = (int)Units.SecondsToMinutes(remainder);
                double s = remainder - Units.MinutesToSeconds(m);
                cmds += "HR" + String.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}:{2:00.00}", h, m, s) + Environment.NewLine; // Interval between bursts
                cmds += "HT00:00:00.50" + Environment.NewLine; // Always .5 seconds
            }
            return cmds;
        }

        private static string GenerateSynchCommands(Deployment deployment)
        {
            string cmds = string.Empty;
            int synchMode = (int)deployment.GetSettingById(SettingId.SynchMode).Value;
            int synchTimingType = (int)deployment.GetSettingById(SettingId.SynchTimingMethod).Value;
            // Only Workhorse names produce lines, and synch modes other than 1 and 2 produce
            // nothing.
            if (deployment.Adcp.Name.Contains(CommonStrings.CommonStrings.Workhorse))
            {
                if (synchMode == 1)
                {
                    cmds += "SM1" + Environment.NewLine;
                    cmds += "SA001" + Environment.NewLine;
                    cmds += "SI0" + Environment.NewLine;
                    // Timing type 0 writes SW75 and any other type writes SW5000. DecodeSW maps 0
                    // to 1000 back to 0 and larger values to 1, so both choices come back the
                    // same.
                    cmds += (synchTimingType == 0 ? "SW75" : "SW5000") + Environment.NewLine;
                }
                else if (synchMode == 2)
                {
                    cmds += "SM2" + Environment.NewLine;
                    cmds += "SA001" + Environment.NewLine;
                    cmds += "ST300" + Environment.NewLine;
                }
            }
            return cmds;
        }

        private static string GenerateTimingCommands(Options options, Deployment deployment)
        {
            bool hasDelayedStart = Convert.ToBoolean(deployment.GetSettingById(SettingId.DelayedStart_Enabled).Value);
            //Calculate Ping Interval

            double ensembleInterval = 0;
            deployment.GetSettingValue(SettingId.EnsembleInterval, ref ensembleInterval);
            // Ensemble seconds keep two decimals here, while the Pinnacle path rounds to whole
            // seconds. For example, 3725.5 s gives TE01:02:05.50.
            double seconds = Math.Round(Units.DaysToSeconds(ensembleInterval), 2);

            int Hours = (int)Units.SecondsToHours(seconds);
            seconds = seconds - Units.HoursToSeconds(Hours);
            int Minutes = (int)Units.SecondsToMinutes(seconds);
            double Seconds = seconds - Units.MinutesToSeconds(Minutes);
            string cmds = "TE" + String.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}:{2:00.00}", Hours, Minutes, Seconds) + Environment.NewLine;

            double pingInterval = 0;
            deployment.GetSettingValue(SettingId.PingInterval, ref pingInterval);
            // If Options.GetPingRateByMatchingTp finds a ping rate for this interval, its
            // MatchingTp is written instead of the raw interval. From here on the variable
            // ensembleInterval holds that ping value.
            PingRate pr = options.GetPingRateByMatchingTp(pingInterval);
            if (pr == null)
                ensembleInterval = pingInterval;
            else
                ensembleInterval = pr.MatchingTp;

            Minutes = (int)Units.SecondsToMinutes(ensembleInterval);
            Seconds = ensembleInterval - Units.MinutesToSeconds(Minutes);
            cmds += "TP" + String.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00.00}", Minutes, Seconds) + Environment.NewLine;

            DateTime d = DateTime.FromOADate(
                deployment.GetSettingById(SettingId.DelayedStart_Date).Value +
                deployment.GetSettingById(SettingId.DelayedStart_Time).Value);

            // TE and TP NOT supported by the firmware, hold off activating until the firmware fixes this issue.
            int burstMode = (int)deployment.GetSettingById(SettingId.BurstMode).Value;
            int ensPerBurst = (int)deployment.GetSettingById(SettingId.EnsPerBurst).Value;
            // TB and TC are written only for Workhorse with burst mode on and a positive
            // ensembles-per-burst count. DecodeTC sets BurstMode back to 1 when it reads a
            // positive TC.
            if (burstMode > 0 && ensPerBurst > 0 &&
                deployment.Adcp.Name.Contains(CommonStrings.CommonStrings.Workhorse))
            {

                // Generate Time between bursts (TB is inverse of TE in Workhorse)
                double timeBetweenBurts = deployment.GetSettingById(SettingId.TimeBetweenBursts).Value;
                // TimeBetweenBursts is held in days and rounded to whole seconds before the hours,
                // minutes and seconds split; DecodeTB converts the three parts back to days.
                seconds = Math.Round(Units.DaysToSeconds(timeBetweenBurts));
                Hours = (int)Units.SecondsToHours(seconds);
                seconds = seconds - Units.HoursToSeconds(Hours);
                Minutes = (int)Units.SecondsToMinutes(seconds);
                Seconds = seconds - Units.MinutesToSeconds(Minutes);
                cmds += "TB" + String.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}:{2:00.00}", Hours, Minutes, Seconds) + Environment.NewLine;

                // Generate Ens per Burst
                cmds += "TC" + ensPerBurst.ToString() + Environment.NewLine;
            }

            // Uses the same future-only test as the Pinnacle timing path.
            if (hasDelayedStart && d > DateTime.Now)
            {
                // 5/6/2013 - TF must be AFTER TE and TP
                var i = d.Year - ((d.Year / 100) * 100);
                cmds += "TF" + String.Format("{0:00}/{1:00}/{2:00},{3:00}:{4:00}:{5:00}", i, d.Month, d.Day, d.Hour, d.Minute, d.Second) + Environment.NewLine;
            }
            
            return cmds;
        }

        /// <summary>
        /// Returns the recorder on/off command except MN macro.  The deployment name will be used
        /// for the filename.
        /// </summary>
        /// <param name="deployment">Deployment details.</param>
        /// <returns>MR command string.</returns>
        private static string GenerateRecorderCommands(Deployment deployment)
        {
            string cmds = string.Empty;

            // The recorder is always switched on and the name is always the fixed text CM_,
            // whatever the deployment holds. Only MR has a decoder.
            cmds += "MR1" + Environment.NewLine;
            cmds += "MN CM_" + Environment.NewLine;

            return cmds;
        }

        private static string GenerateDiagnosticCommands(Deployment deployment)
        {
            string cmds = string.Empty;

            // Both values are fixed, and neither DP nor DV is decoded on load.
            cmds += "DP0" + Environment.NewLine;
            cmds += "DV0" + Environment.NewLine;

            return cmds;
        }

        /// <summary>
        /// Generates the IO,IB,IS,IE commands.
        /// </summary>
        /// <param name="deployment">Deployment object.</param>
        /// <returns>Index velocity commands.</returns>
        public static string GenerateIndexVelocityCommands(Deployment deployment)
        {
            // N.B. Used for ChannelMaster
            string cmds = string.Empty;

            // IO is always 1 here; DecodeIO stores whatever number it reads into QCalculation.
            cmds += "IO1" + Environment.NewLine;
            // Any non-zero Bank writes IB1.
            int bank = deployment.GetSettingById(SettingId.Bank).Value == 0 ? 0 : 1;
            cmds += String.Format("IB{0}", bank) + Environment.NewLine;
            double hab = deployment.GetSettingById(SettingId.TransducerElevation).Value;
            double hbb = deployment.GetSettingById(SettingId.BottomElevation).Value;
            // The elevations use invariant culture and three decimals. The comma between them is
            // one of DecodeCommand's delimiters, so DecodeIE receives exactly two parts.
            cmds += string.Format(CultureInfo.InvariantCulture, "IE{0:0.000},{1:0.000}", hab, hbb) + Environment.NewLine;
            int st = (int)deployment.GetSettingById(SettingId.IndexVelocityStartCell).Value;
            int et = (int)deployment.GetSettingById(SettingId.IndexVelocityEndCell).Value;
            // The first value is fixed at 100. DecodeIS ignores it and reads the start and end
            // cells from the second and third values.
            cmds += String.Format("IS100,{0},{1}", st, et) + Environment.NewLine;
            return cmds;
        }

        public static string GenerateSDI12Commands(Deployment deployment)
        {
            int sdi12Enabled = (int)deployment.GetSettingById(SettingId.Sdi12Enabled).Value;
            string cmds = string.Empty;

            // Lines are written only when Sdi12Enabled is exactly 1; otherwise the result is
            // empty.
            if (sdi12Enabled == 1)
            {
                int sdi12Address = (int)deployment.GetSettingById(SettingId.Sdi12Address).Value;
                int sdi12Units = (int)deployment.GetSettingById(SettingId.Sdi12Units).Value;
                // The address is written in hexadecimal, so 10 becomes A, and DecodeCJ parses it
                // with NumberStyles.HexNumber.
                cmds = string.Format("CJ {0},{1:X},{2}", sdi12Enabled, sdi12Address, sdi12Units) + Environment.NewLine;
                // IU repeats 1 for units 0 and 2 for any other units value.
                cmds += (sdi12Units == 0 ? "IU 1,1,1,1,1" : "IU 2,2,2,2,2") + Environment.NewLine;
            }

            return cmds;
        }

        /// <summary>
        /// Decodes the system information, which are in comments in the original text file.
        /// </summary>
        /// <param name="s">Comment line from original command file.</param>
        private static bool DecodeSystemInfo(string s, Options options, ref Deployment deployment)
        {
            // result is never changed, so this method always returns true.
            bool result = true;

            #region Instrument data information

            // The checks form one else-if chain, so each line updates at most one setting in this
            // region. The feature region below is a separate chain.
            if (s.Contains("; Expected duration"))
            {
                Setting t0 = deployment.GetSettingById(SettingId.DeploymentDuration);
                int i = s.IndexOf('=');
                if (i >= 0)
                {
                    s = s.Substring(i + 2);
                    // Expected duration is read as days, as GenerateInstrumentInfo and
                    // GeneratePinnacleInfo write it. This call uses the current culture, unlike
                    // the invariant parse used for hours.
                    t0.Value = Convert.ToDouble(s);
                }
            }
            else if (s.Contains(";Deployment hours"))
            {
                Setting t0 = deployment.GetSettingById(SettingId.DeploymentDuration);
                int i = s.IndexOf('=');
                if (i >= 0)
                {
                    s = s.Substring(i + 2);
                    t0.Value = Convert.ToDouble(s, CultureInfo.InvariantCulture) / 24;
                }
            }
            else if ((s.Contains(";Memory size")) || (s.Contains("; Memory size")))
            {
                Setting t0 = deployment.GetSettingById(SettingId.RecorderCardTotalBytesInternal);
                int i = s.IndexOf('=');
                if (i >= 0)
                {
                    s = s.Substring(i + 2);
                    // Megabytes are turned back into bytes, and any memory line with an '=' after
                    // position 0 also switches the internal recorder on.
                    t0.Value = Convert.ToDouble(s) * 1024 * 1024;
                }
                // if there is a memory size value, then use the internal recorder
                if (i > 0)
                    deployment.GetSettingById(SettingId.UseInternalRecorder).Value = 1;
            }
            else if ((s.Contains("; Battery packs")) || (s.Contains(";Battery packs")))
            {
                Setting t0 = deployment.GetSettingById(SettingId.BatteryPackCount);
                int i = s.IndexOf('=');
                if (i >= 0)
                {
                    s = s.Substring(i + 2);
                    t0.Value = Convert.ToDouble(s, CultureInfo.InvariantCulture);
                }
            }
            else if ((s.Contains("; Boundary")) || (s.Contains(";Boundary")))
            {
                Setting t0 = deployment.GetSettingById(SettingId.BoundaryRange);
                int i = s.IndexOf('=');
                if (i >= 0)
                {
                    s = s.Substring(i + 2);
                    t0.Value = Convert.ToDouble(s, CultureInfo.InvariantCulture);
                }
            }
            else if ((s.Contains("; Application type")) || (s.Contains(";Application type")))
            {
                int i = s.IndexOf('=');
                if (i >= 0)
                {
                    s = s.Substring(i + 2);
                    ApplicationType appType = (ApplicationType)Convert.ToInt32(s);
                    // The number is cast to ApplicationType and looked up in options; no other
                    // line in a file sets ApplicationInfo.
                    deployment.ApplicationInfo = options.GetApplicationByType(appType);
                }
            }
            else if ( s.Contains("; Deployment name"))
            {
                Setting t0 = deployment.GetSettingById(SettingId.DeploymentName);
                int i = s.IndexOf('=');
                if (i >= 0)
                {
                    s = s.Substring(i + 2);
                    // An empty value leaves the existing name in place, and the description below
                    // follows the same rule.
                    if (!string.IsNullOrEmpty(s) )
                        t0.ValueString = s;
                }
            }
            else if (s.Contains("; Deployment description"))
            {
                Setting t0 = deployment.GetSettingById(SettingId.DeploymentDescription);
                int i = s.IndexOf('=');
                if (i >= 0)
                {
                    s = s.Substring(i + 2);
                    if (!string.IsNullOrEmpty(s))
                    {
                        // Restores the line breaks that GeneratePinnacleInfo wrote as the literal
                        // text \r\n.
                        s = s.Replace("\\r\\n", "\r\n");
                        t0.ValueString = s;
                    }
                }
            }
            else if (s.Contains("; Power source"))
            {
                Setting t0 = deployment.GetSettingById(SettingId.PinnaclePowerSource);
                int i = s.IndexOf('=');
                if (i >= 0)
                {
                    s = s.Substring(i + 2);
                    int j = (int)Convert.ToDouble(s);
                    t0.Value = j >= 0 && j <= 2 ? j : 0;  // 0=Ext Only; 1= Ext+Int; 2=Int Only
                }
            }
            else if (s.Contains("; Ens schedule"))
            {
                Setting t0 = deployment.GetSettingById(SettingId.EnsembleScheduleType);
                int i = s.IndexOf('=');
                if (i >= 0)
                {
                    s = s.Substring(i + 2);
                    int j = (int)Convert.ToDouble(s);
                    t0.Value = j >= 0 && j <= 1 ? j : 0;  // 0=Free run; 1= Fixed on Hour
                }
            }

            #endregion

            // Ignore system info indicators if decoding from ADCP
            if (deployment.Adcp != null && deployment.Adcp.SerialNumber != 0)
                return result;

            #region Decode features

            // The feature flags in this chain are applied only when there is no Adcp or its
            // SerialNumber is 0. Each is set to 1 when the line contains YES and to 0 otherwise.
            // The 'range' exclusion keeps a bottom-track range line from being read as the feature
            // flag.
            if ((s.Contains("; Bottom track")) || (s.Contains(";Bottom Track") && (!s.Contains("range"))))
                deployment.GetSettingById(SettingId.Feature_BottomTrackEnabled).Value = Convert.ToDouble(s.Contains("YES"));
            else if (s.Contains(";Base Accuracy BT"))
                deployment.GetSettingById(SettingId.Feature_BaseAccBottomTrack).Value = Convert.ToDouble(s.Contains("YES"));
            else if ((s.Contains("; Waves feature")) || (s.Contains(";Wave Gauge")))
                deployment.GetSettingById(SettingId.Feature_WavesEnabled).Value = Convert.ToDouble(s.Contains("YES"));
            else if (s.Contains(";Lowered ADCP"))
                deployment.GetSettingById(SettingId.Feature_LADCPEnabled).Value = Convert.ToDouble(s.Contains("YES"));
            else if (s.Contains("; VB profile"))
                deployment.GetSettingById(SettingId.Feature_VerticalProfileEnabled).Value = Convert.ToDouble(s.Contains("YES"));
            else if (s.Contains("; VB range"))
                deployment.GetSettingById(SettingId.Feature_VerticalRangeEnabled).Value = Convert.ToDouble(s.Contains("YES"));
            else if ((s.Contains("; High res water modes")) || (s.Contains(";High Res. Modes")))
                deployment.GetSettingById(SettingId.Feature_HighResWaterModes).Value = Convert.ToDouble(s.Contains("YES"));
            else if ((s.Contains("; High rate pinging mode")) || (s.Contains(";High Rate Pinging")))
                deployment.GetSettingById(SettingId.Feature_HighRatePingingMode).Value = Convert.ToDouble(s.Contains("YES"));
            else if ((s.Contains("; Shallow bottom mode")) || (s.Contains(";Shallow Bottom Mode")) )
                deployment.GetSettingById(SettingId.Feature_ShallowBTMode).Value = Convert.ToDouble(s.Contains("YES"));
            else if ((s.Contains("Automatic TP")))
                deployment.GetSettingById(SettingId.Auto_PingInterval).Value = Convert.ToDouble(s.Contains("YES"));
            else if ((s.Contains("; Communications")))
            {
                Setting t0 = deployment.GetSettingById(SettingId.CommunicationsType);
                int i = s.IndexOf('=');
                if (i >= 0)
                {
                    s = s.Substring(i + 2);

                    // In the writer's format SERIAL is followed directly by digits, so the six
                    // characters of SERIAL are skipped to reach the baud value.
                    i = s.IndexOf("SERIAL");
                    if (i >= 0) // Serial found (i>=0), so not ETHERNET
                    {
                        t0.Value = 0;
                        s = s.Substring(i + 6);
                        // A failed parse leaves i at 0, and 0 is still passed to BaudRateToType.
                        int.TryParse(s, out i);
                        deployment.GetSettingById(SettingId.BaudRate).Value = (int)BaudRateHelper.BaudRateToType(i);
                    }
                    else
                    {
                        // Any text without SERIAL, not only ETHERNET, selects type 1.
                        t0.Value = 1;
                    }
                }
            }

            #endregion

            return result;
        }

        #region Get Methods

        /// <summary>
        /// Gets BM command (Bottom Track Mode)
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private static string GetBM(Deployment deployment)
        {
            string cmds = string.Empty;

            // BM is written only for Workhorse names. DecodeBM accepts a mode only when
            // AvailableBottomTrackModes lists it.
            if (deployment.Adcp.Name.Contains(CommonStrings.CommonStrings.Workhorse))
            {
                int bottomTrackMode = (int)deployment.GetSettingById(SettingId.BottomTrackMode).Value;

                cmds += "BM" + bottomTrackMode.ToString() + Environment.NewLine;
            }

            return cmds;
        }

        /// <summary>
        /// Gets BX command (Bottom Track max range)
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private static string GetBX(Deployment deployment)
        {
            string cmds = string.Empty;

            double boundary = deployment.GetSettingById(SettingId.BoundaryRange).Value;
            // BoundaryRange goes through Units.ToDeciRound and is then rounded to an int; DecodeBX
            // reverses this with Units.FromDeci.
            boundary = Units.ToDeciRound(boundary);

            // A Workhorse name always gets an empty result from this method, whatever the
            // boundary.
            if (deployment.Adcp.Name.Contains(CommonStrings.CommonStrings.Workhorse))
            {
                boundary = boundary * 1.200; // We must send (1.2 * the boundary)
                return string.Empty; // This command is moved to the If StartSoftware tree, and has already been included
            }

            int i = (int)Math.Round(boundary);

            cmds += "BX" + i.ToString() + Environment.NewLine;

            return cmds;
        }

        /// <summary>
        /// Gets CF command.
        /// </summary>
        /// <param name="deployment"></param>
        /// <returns></returns>
        private static string GetCF(Deployment deployment)
        {
            string cmds = string.Empty;

            if (deployment.Adcp.Name.Contains(CommonStrings.CommonStrings.Workhorse))
            {
                int usePCHD = (int)deployment.GetSettingById(SettingId.UsePCHardDrive).Value;
                int useIntRecorder = (int)deployment.GetSettingById(SettingId.UseInternalRecorder).Value;

                // Workhorse CF is CF111 followed by the PC-hard-drive and internal-recorder flags
                // as digits, so 0 and 1 give CF11101. DecodeCF reads those two digits from
                // positions 3 and 4 of the five-digit value.
                cmds = String.Format("CF111{0}{1}", usePCHD, useIntRecorder) + Environment.NewLine;
            }
            else
                cmds = "CF11110" + Environment.NewLine;

            return cmds;
        }

        /// <summary>
        /// Gets EB command
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private static string GetEB(Deployment deployment)
        {
            string cmds = string.Empty;

            // This is an exact-name test, so only an Adcp whose name equals the ChannelMaster text
            // skips EB. On load, DecodeEB handles both EB and EV lines, and both write MagVar.
            if (deployment.Adcp.Name != CommonStrings.CommonStrings.ChannelMaster)
            {
                int i = Units.ToCentiRound(deployment.GetSettingById(SettingId.MagVar).Value);
                cmds += "EB" + i.ToString() + Environment.NewLine;
            }

            return cmds;
        }

        /// <summary>
        /// Gets ED command
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private static string GetED(Deployment deployment)
        {
            // FirstSetting uses the deci conversion, which DecodeED reverses with Units.FromDeci.
            int i = Units.ToDeciRound(deployment.GetSettingById(SettingId.FirstSetting).Value);
            string cmds = "ED" + i.ToString() + Environment.NewLine;

            return cmds;
        }

        /// <summary>
        /// Gets ES command
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private static string GetES(Deployment deployment)
        {
            // Salinity is rounded to an integer; DecodeES stores the parsed integer as is.
            int i = (int)Math.Round(deployment.GetSettingById(SettingId.Salinity).Value);
            string cmds = "ES" + i.ToString() + Environment.NewLine;

            return cmds;
        }

        /// <summary>
        /// Gets ET command
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private static string GetET(Deployment deployment)
        {
            // Temperature uses the centi conversion, which DecodeET reverses with Units.FromCenti.
            int i = Units.ToCentiRound(deployment.GetSettingById(SettingId.Temperature).Value);
            string cmds = "ET" + i.ToString() + Environment.NewLine;

            return cmds;
        }

        /// <summary>
        /// Get EX command.
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private static string GetEX(Deployment deployment)
        {
            int i = (int)Math.Round(deployment.GetSettingById(SettingId.CoordinateSystem).Value);
            // The coordinate system index picks one of these five-digit values, and an index
            // outside 0 to 3 falls back to index 0. DecodeEX compares only the first two digits,
            // so index 2 writes EX10111 and reads back as 2.
            string[] s = { "00000", "01010", "10111", "11111" };
            string cmds;

            // The ChannelMaster value also starts with 00, so DecodeEX reads it back as index 0.
            if (i == 0 && deployment.Adcp.Name == CommonStrings.CommonStrings.ChannelMaster)  // Default for ChannelMaster is Instrument and not Beam
                cmds = "EX00010" + Environment.NewLine;
            else
                cmds = "EX" + ((i >= 0 && i <= 3) ? s[i] : s[0]) + Environment.NewLine;
            return cmds;
        }

        /// <summary>
        /// Get EZ command.
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private static string GetEZ(Deployment deployment)
        {
            string cmds = string.Empty;

            // Only Workhorse gets this fixed value, and EZ has no decoder.
            if (deployment.Adcp.Name.Contains(CommonStrings.CommonStrings.Workhorse))
            {
                cmds = "EZ1111101" + Environment.NewLine;
            }

            return cmds;
        }

        /// <summary>
        /// Gets &R command
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private static string GetAmpR(Deployment deployment)
        {
            string cmds = string.Empty;
            if (deployment.Adcp.Name.Contains(CommonStrings.CommonStrings.Workhorse))
            {
                double bottomTrackMode = deployment.GetSettingById(SettingId.BottomTrackMode).Value;

                // Mode 7 with a positive bottom track ping count is the only case that writes
                // &R30; &R has no entry in _decodeCmdMap.
                if ( (deployment.GetSettingById(SettingId.BottomTrackPingCount).Value > 0) &&
                     (bottomTrackMode == 7) )
                    cmds += "&R30" + Environment.NewLine;   // 3 - backup btm track; 0 - No auto resume; 
            }
            return cmds;
        }

        /// <summary>
        /// Gets WM command
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private static string GetWM(Deployment deployment)
        {
            string cmds = string.Empty;

            // ChannelMaster gets no WM line, and other models that are not Workhorse always get
            // WM2.
            if (deployment.Adcp.Name != CommonStrings.CommonStrings.ChannelMaster)
            {
                if (deployment.Adcp.Name.Contains(CommonStrings.CommonStrings.Workhorse))
                {
                    int mode = (int)deployment.GetSettingById(SettingId.WaterMode).Value;

                    // A Workhorse mode of 1 is not written, so loading such a file keeps whatever
                    // WaterMode the deployment already had.
                    if ( mode != 1 )
                        cmds += "WM" + mode.ToString() + Environment.NewLine;
                }
                else
                    cmds += "WM2" + Environment.NewLine;
            }

            return cmds;
        }

        /// <summary>
        /// Gets WN command
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private static string GetWN(Deployment deployment)
        {
            string cmds = string.Empty;

            // WN is written only when the broadband ping count, truncated, is positive.
            if ((int)deployment.GetSettingById(SettingId.JanusProfilePingCount).Value > 0)
            {
                int i = (int)deployment.GetSettingById(SettingId.NumberOfCells).Value;
                cmds += "WN" + i.ToString() + Environment.NewLine;
            }

            return cmds;
        }

        /// <summary>
        /// Gets WO command
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private static string GetWO(Deployment deployment)
        {
            string cmds = string.Empty;

            if ((int)deployment.GetSettingById(SettingId.WaterMode).Value == 12) // Mode 12 has ambiguity
            {
                int intensitySubPings = (int)deployment.GetSettingById(SettingId.M12SubPings).Value;
                // The interval uses the centi conversion. DecodeWO reads the first value as the
                // sub-ping count and the second back through Units.FromCenti.
                int intensitySubPingsInterval = Units.ToCentiRound(deployment.GetSettingById(SettingId.M12SubPingInterval).Value);
                cmds += String.Format("WO{0},{1}", intensitySubPings, intensitySubPingsInterval) + Environment.NewLine;
            }

            return cmds;
        }

        #endregion //-- End Get methods

        #region Decode Commands

        /// <summary>
        /// Getter signature: reads settings and returns one or more command lines, or an empty
        /// string.
        /// </summary>
        public delegate string GetCommandHandler(Deployment deployment);
        /// <summary>
        /// Decoder signature: parts are the parameters after the command letters, already split,
        /// and the return value says whether the parameter count was accepted.
        /// </summary>
        public delegate bool DecodeCommandHandler(string[] parts, Deployment deployment);

        /// <summary>
        /// Get command processing map.  (Note: must be static for C#:  not required for VB6.)
        /// </summary>
        private static Dictionary<string, GetCommandHandler> _getCmdMap = new Dictionary<string, GetCommandHandler> {
            { "BM", new GetCommandHandler(GetBM) },
            { "BX", new GetCommandHandler(GetBX) },
            { "CF", new GetCommandHandler(GetCF) },
            { "EB", new GetCommandHandler(GetEB) },
            { "ED", new GetCommandHandler(GetED) },
            { "ES", new GetCommandHandler(GetES) },
            { "ET", new GetCommandHandler(GetET) },
            { "EX", new GetCommandHandler(GetEX) },
            { "EZ", new GetCommandHandler(GetEZ) },
            { "&R", new GetCommandHandler(GetAmpR) },
            { "WM", new GetCommandHandler(GetWM) },
            { "WN", new GetCommandHandler(GetWN) },
            { "WO", new GetCommandHandler(GetWO) }
        };

        /// <summary>
        /// Decode command processing map.  (Note: must be static for C#:  not required for VB6.)
        /// </summary>
        private static readonly Dictionary<string, DecodeCommandHandler> _decodeCmdMap = new Dictionary<string, DecodeCommandHandler> { 
            { "BK", new DecodeCommandHandler(DecodeBK) },
            { "BL", new DecodeCommandHandler(DecodeBL) },
            { "BM", new DecodeCommandHandler(DecodeBM) },
            { "BP", new DecodeCommandHandler(DecodeBP) },
            { "BX", new DecodeCommandHandler(DecodeBX) },
            { "CF", new DecodeCommandHandler(DecodeCF) },
            { "CD", new DecodeCommandHandler(DecodeCD) },
            { "CL", new DecodeCommandHandler(DecodeCL) },
            { "CJ", new DecodeCommandHandler(DecodeCJ) },
            { "#CO", new DecodeCommandHandler(DecodeCO) },
            { "CT", new DecodeCommandHandler(DecodeCT) },
            { "#CX", new DecodeCommandHandler(DecodeCX) },
            { "CX", new DecodeCommandHandler(DecodeCX) },
            { "EA", new DecodeCommandHandler(DecodeEA) },
            { "EB", new DecodeCommandHandler(DecodeEB) },
            { "ED", new DecodeCommandHandler(DecodeED) },
            { "EM", new DecodeCommandHandler(DecodeEM) },
            { "ES", new DecodeCommandHandler(DecodeES) },
            { "ET", new DecodeCommandHandler(DecodeET) },
            { "EV", new DecodeCommandHandler(DecodeEB) },
            { "EX", new DecodeCommandHandler(DecodeEX) },
            { "HP", new DecodeCommandHandler(DecodeHP) },
            { "HR", new DecodeCommandHandler(DecodeHR) },
            { "IB", new DecodeCommandHandler(DecodeIB) },
            { "IE", new DecodeCommandHandler(DecodeIE) },
            { "IS", new DecodeCommandHandler(DecodeIS) },
            { "IO", new DecodeCommandHandler(DecodeIO) },
            { "MR", new DecodeCommandHandler(DecodeMR) },
            { "&N", new DecodeCommandHandler(DecodeAmpN) },
            { "NF", new DecodeCommandHandler(DecodeNF) },
            { "NN", new DecodeCommandHandler(DecodeNN) },
            { "NP", new DecodeCommandHandler(DecodeNP) },
            { "NS", new DecodeCommandHandler(DecodeNS) },
            { "PD", new DecodeCommandHandler(DecodePD) },
            { "WB", new DecodeCommandHandler(DecodeWB) },
            { "WF", new DecodeCommandHandler(DecodeWF) },
            { "WM", new DecodeCommandHandler(DecodeWM) },
            { "WN", new DecodeCommandHandler(DecodeWN) },
            { "WO", new DecodeCommandHandler(DecodeWO) },
            { "WP", new DecodeCommandHandler(DecodeWP) },
            { "WR", new DecodeCommandHandler(DecodeWR) },
            { "WQ", new DecodeCommandHandler(DecodeWQ) },
            { "WS", new DecodeCommandHandler(DecodeWS) },
            { "WV", new DecodeCommandHandler(DecodeWV) },
            { "SM", new DecodeCommandHandler(DecodeSM) },
            { "SW", new DecodeCommandHandler(DecodeSW) },
            { "TB", new DecodeCommandHandler(DecodeTB) },
            { "TC", new DecodeCommandHandler(DecodeTC) },
            { "TE", new DecodeCommandHandler(DecodeTE) },
            { "TF", new DecodeCommandHandler(DecodeTF) },
            { "TO", new DecodeCommandHandler(DecodeTO) },
            { "TP", new DecodeCommandHandler(DecodeTP) },
            { "VP", new DecodeCommandHandler(DecodeVP) },
            { "ZP", new DecodeCommandHandler(DecodeZP) }
        };

        /// <summary>
        /// Decodes a specified ADCP command by calling the specified method.
        /// </summary>
        /// <param name="cmd">ADCP command string.</param>
        /// <param name="deployment">Deployment Model that will be updated with details from the command.</param>
        /// <param name="options">Initialized options.</param>
        /// <param name="error">Returned string that identifies the error with the command.</param>
        /// <returns>True - Command processing successful.</returns>
        public static bool DecodeCommand(string cmd, Deployment deployment, Options options, ref string error)
        {
            bool result = true;

            // Commands that start with '#' have three-character names such as #CO and #CX, while
            // the others have two; the parameters begin right after the name.
            int i = (cmd[0] == '#' ? 3 : 2);

            string params1 = cmd.Substring(i);
            char[] delimiters = new char[] { ' ', ',', ':', '/', '=' };
            // '.' is not a delimiter, so decimal seconds survive: TE00:10:00.00 gives 00, 10 and
            // 00.00. Empty pieces from repeated delimiters are dropped.
            string[] values = params1.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

            try
            {
                // The first key that the command starts with wins. No key is a prefix of another,
                // so dictionary order does not matter. A command with no matching key leaves the
                // loop and returns true with nothing changed.
                foreach (KeyValuePair<string, DecodeCommandHandler> kv in _decodeCmdMap)
                {
                    if (cmd.IndexOf(kv.Key) == 0)
                    {
                        result = kv.Value(values, deployment);

                        if (!result)
                            error = "Failed to parse " + cmd;

                        return result;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from a handler, such as Int32.Parse on a missing or non-numeric
                // value, ends in the same error text and a false result.
                error = "Failed to parse " + cmd;
                result = false;
            }

            return result;
        }

        private static bool DecodeBK(string[] parts, Deployment deployment)
        {
            Setting t0 = deployment.GetSettingById(SettingId.WaterMassMethod);
            t0.Value = Int32.Parse(parts[0]);

            return true;
        }

        private static bool DecodeBL(string[] parts, Deployment deployment)
        {
            // Exactly three values are required, and each is converted with Units.FromDeci.
            if (parts.Length == 3)
            {
                Setting t0 = deployment.GetSettingById(SettingId.WaterMassMin);
                Setting t1 = deployment.GetSettingById(SettingId.WaterMassNear);
                Setting t2 = deployment.GetSettingById(SettingId.WaterMassFar);

                t0.Value = Units.FromDeci(Int32.Parse(parts[0]));
                t1.Value = Units.FromDeci(Int32.Parse(parts[1]));
                t2.Value = Units.FromDeci(Int32.Parse(parts[2]));

                return true;
            }

            return false;
        }

        private static bool DecodeBM(string[] parts, Deployment deployment)
        {
            Setting t0 = deployment.GetSettingById(SettingId.BottomTrackMode);

            // An unknown mode, or no mode list at all, leaves BottomTrackMode unchanged, and the
            // method still returns true.
            List<int> modes = deployment.AvailableBottomTrackModes();
            if (modes != null)
            {
                int i = Int32.Parse(parts[0]);
                if (modes.Contains(i))
                    t0.Value = i;
            }

            return true;
        }

        private static bool DecodeBP(string[] parts, Deployment deployment)
        {
            Setting t0 = deployment.GetSettingById(SettingId.BottomTrackPingCount);
            t0.Value = Int32.Parse(parts[0]);
            // Any positive count switches bottom track sampling on; zero or a negative count
            // switches it off.
            deployment.GetSettingById(SettingId.BottomTrackSamplingEnabled).Value = t0.Value > 0 ? 1 : 0;

            return true;
        }

        private static bool DecodeBX(string[] parts, Deployment deployment)
        {
            Setting t0 = deployment.GetSettingById(SettingId.BoundaryRange);
            int i;
            // A value that is not an integer is ignored without failing.
            if (Int32.TryParse(parts[0], out i))
            {
                double d = Units.FromDeci(i);
                if (deployment.Adcp != null && deployment.Adcp.Name.Contains(CommonStrings.CommonStrings.Workhorse))
                    d = d / 1.2;    // Take off the 1.2 value from actual range (to get base value)
                t0.Value = d;
            }

            return true;
        }

        private static bool DecodeCF(string[] parts, Deployment deployment)
        {
            string s = parts[0];

            // Must be 5 characters
            if (s.Length == 5)
            {
                // Position 3 is the PC-hard-drive flag and position 4 the internal-recorder flag,
                // and only '1' counts as on. For example, '11101' gives 0 and 1.
                deployment.GetSettingById(SettingId.UsePCHardDrive).Value = s[3] == '1' ? 1 : 0;
                deployment.GetSettingById(SettingId.UseInternalRecorder).Value = s[4] == '1' ? 1 : 0;
                return true;
            }

            return false;
        }

        private static bool DecodeCD(string[] parts, Deployment deployment)
        {
            deployment.GetSettingById(SettingId.Buffering).Value = Int32.Parse(parts[0]);  // 0=off, 1=on
            return true;
        }

        private static bool DecodeCL(string[] parts, Deployment deployment)
        {
            deployment.GetSettingById(SettingId.Sleep).Value = Int32.Parse(parts[0]);
            return true;
        }

        private static bool DecodeCJ(string[] parts, Deployment deployment)
        {
            int sdi = 0;
            int addrHex = 0;
            int unitsInEnglish = 0;

            // With anything other than three values, or with values that fail to parse, the 0
            // defaults are stored, which also switches SDI-12 off.
            if (parts.Length == 3)
            {
                int num;
                if (int.TryParse(parts[0], out num))
                    sdi = num;
                if (int.TryParse(parts[1], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out num))
                    addrHex = num;
                if (int.TryParse(parts[2], out num))
                    unitsInEnglish = num;
            }

            deployment.GetSettingById(SettingId.Sdi12Enabled).Value = sdi;
            deployment.GetSettingById(SettingId.Sdi12Address).Value = addrHex;
            deployment.GetSettingById(SettingId.Sdi12Units).Value = unitsInEnglish;
            return true;
        }

        private static bool DecodeCO(string[] parts, Deployment deployment)
        {
            // At least three values are needed: the first enables output triggering, the second is
            // the mode and the third is the offset.
            if (parts.Length >= 3)
            {
                Setting t0 = deployment.GetSettingById(SettingId.OutputTriggeringMode);
                int a1 = Int32.Parse(parts[0]);
                if (parts.Length >= 3)
                {
                    int a2 = Int32.Parse(parts[1]);
                    int a3 = Int32.Parse(parts[2]);

                    t0.Value = a1 > 0 ? a2 : 0;  // Don't set mode if output triggering is disabled
                    deployment.GetSettingById(SettingId.OutputTriggeringOffset).Value = a3;
                }
                else
                    t0.Value = a1;

                return true;
            }

            return false;
        }

        private static bool DecodeCT(string[] parts, Deployment deployment)
        {
            deployment.GetSettingById(SettingId.TurnKeyMode).Value = Int32.Parse(parts[0]);
            return true;
        }

        private static bool DecodeCX(string[] parts, Deployment deployment)
        {
            // Three values are required and stored as mode, delay and timeout; with fewer, the
            // method returns false and changes nothing.
            if (parts.Length >= 3)
            {
                Setting t0 = deployment.GetSettingById(SettingId.InputTriggeringMode);
                int a1 = Int32.Parse(parts[0]);
                int a2 = Int32.Parse(parts[1]);
                int a3 = Int32.Parse(parts[2]);

                t0.Value = a1;
                deployment.GetSettingById(SettingId.InputTriggeringDelay).Value = a2;
                deployment.GetSettingById(SettingId.InputTriggeringTimeout).Value = a3;

                return true;
            }

            return false;
        }

        private static bool DecodeEA(string[] parts, Deployment deployment)
        {
            // Beam 3 misalignment uses the centi conversion, like EB.
            deployment.GetSettingById(SettingId.Beam3Misalignment).Value = Units.FromCenti(Int32.Parse(parts[0]));
            return true;
        }

        private static bool DecodeEB(string[] parts, Deployment deployment)
        {
            deployment.GetSettingById(SettingId.MagVar).Value = Units.FromCenti(Int32.Parse(parts[0]));
            return true;
        }

        private static bool DecodeED(string[] parts, Deployment deployment)
        {
            deployment.GetSettingById(SettingId.FirstSetting).Value = Units.FromDeci(Int32.Parse(parts[0]));
            return true;
        }

        private static bool DecodeEM(string[] parts, Deployment deployment)
        {
            deployment.GetSettingById(SettingId.BeamToMask).Value = Int32.Parse(parts[0]);;
            return true;
        }

        private static bool DecodeES(string[] parts, Deployment deployment)
        {
            deployment.GetSettingById(SettingId.Salinity).Value = Int32.Parse(parts[0]);
            return true;
        }

        private static bool DecodeET(string[] parts, Deployment deployment)
        {
            deployment.GetSettingById(SettingId.Temperature).Value = Units.FromCenti(Int32.Parse(parts[0]));
            return true;
        }

        private static bool DecodeEX(string[] parts, Deployment deployment)
        {
            Setting t0 = deployment.GetSettingById(SettingId.CoordinateSystem);
            string[] s = { "00", "01", "10", "11" };
            
            int n = 0; // This will change if a match is found.
            string s1 = parts[0];
            // Only the first two characters are compared. A value shorter than two characters
            // matches nothing and gives 0.
            if (s1.Length > 2)
                s1 = s1.Substring(0, 2);

            for (int i = 0; i < s.Length; ++i)
            {
                if (s1.Contains(s[i]))
                {
                    n = i;
                    break;
                }
            }

            t0.Value = n;

            return true;
        }

        private static bool DecodeHP(string[] parts, Deployment deployment)
        {
            deployment.GetSettingById(SettingId.WavesPingsPerBurst).Value = Int32.Parse(parts[0]);

            return true;
        }

        private static bool DecodeHR(string[] parts, Deployment deployment)
        {
            Setting t0 = deployment.GetSettingById(SettingId.WavesTimeBetweenBursts);

            if (parts.Length >= 3)
            {
                int a1 = Int32.Parse(parts[0]);
                int a2 = Int32.Parse(parts[1]);
                double a3 = Double.Parse(parts[2], CultureInfo.InvariantCulture);

                // Hours, minutes and seconds become seconds, so 01, 30, 00.00 gives 5400. Unlike
                // TE, the result stays in seconds.
                double d = ((a1 * 60) + a2) * 60 + a3;
                t0.Value = d;

                return true;
            }
            return false;
        }

        private static bool DecodeIB(string[] parts, Deployment deployment)
        {
            Setting t0 = deployment.GetSettingById(SettingId.Bank);
            int i;
            // A value that does not parse leaves i at 0, which selects bank 0; any non-zero value
            // becomes 1.
            int.TryParse(parts[0], out i);
            t0.Value = i == 0 ? 0 : 1;

            return true;
        }

        private static bool DecodeIE(string[] parts, Deployment deployment)
        {
            // Exactly two values are needed. Each value that parses is stored, and one that does
            // not leaves its setting unchanged while the method still returns true.
            if (parts.Length == 2)
            {
                double elevation;
                if (double.TryParse(parts[0], NumberStyles.Any, CultureInfo.InvariantCulture, out elevation))
                    deployment.GetSettingById(SettingId.TransducerElevation).Value = elevation;
                if (double.TryParse(parts[1], NumberStyles.Any, CultureInfo.InvariantCulture, out elevation))
                    deployment.GetSettingById(SettingId.BottomElevation).Value = elevation;
                return true;
            }
            return false;
        }

        private static bool DecodeIS(string[] parts, Deployment deployment)
        {
            if (parts.Length == 3)
            {
                double depth;
                // The first value (written as 100) is never read; the cells come from the second
                // and third values.
                if (double.TryParse(parts[1], NumberStyles.Any, CultureInfo.InvariantCulture, out depth))
                    deployment.GetSettingById(SettingId.IndexVelocityStartCell).Value = depth;
                if (double.TryParse(parts[2], NumberStyles.Any, CultureInfo.InvariantCulture, out depth))
                    deployment.GetSettingById(SettingId.IndexVelocityEndCell).Value = depth;
                return true;
            }
            return false;
        }

        private static bool DecodeIO(string[] parts, Deployment deployment)
        {
            Setting t0 = deployment.GetSettingById(SettingId.QCalculation);
            int i;
            // A value that does not parse stores 0.
            int.TryParse(parts[0], out i);
            t0.Value = i;

            return true;
        }

        private static bool DecodeMR(string[] parts, Deployment deployment)
        {
            deployment.GetSettingById(SettingId.RecorderOn).Value = Int32.Parse(parts[0]);

            return true;
        }

        private static bool DecodeAmpN(string[] parts, Deployment deployment)
        {
            // This has configuration details.  It is formatted with 3 (hex) decimal values and a binary one.
            // e.g. N3200001

            Setting t0 = deployment.GetSettingById(SettingId.EngineeringMode);

            int x;
            if (int.TryParse(parts[0], out x))
                t0.Value = x;
            
            return true;
        }

        private static bool DecodeNF(string[] parts, Deployment deployment)
        {
            deployment.GetSettingById(SettingId.BlankNB).Value = Units.FromCenti(Int32.Parse(parts[0]));
            return true;
        }

        private static bool DecodeNN(string[] parts, Deployment deployment)
        {
            deployment.GetSettingById(SettingId.NumberOfCellsNB).Value = Int32.Parse(parts[0]);
            return true;
        }

        private static bool DecodeNP(string[] parts, Deployment deployment)
        {
            Setting t0 = deployment.GetSettingById(SettingId.JanusProfilePingCountNB);
            int i = Int32.Parse(parts[0]);
            t0.Value = i > 0 ? i : 0; // Must be zero if disabled, and not -1, which is the default
            // A positive count also switches narrowband sampling on; zero or a negative count
            // stores 0 and switches it off.
            deployment.GetSettingById(SettingId.JanusProfileNBSamplingEnabled).Value = i > 0 ? 1 : 0;
            return true;
        }

        private static bool DecodeNS(string[] parts, Deployment deployment)
        {
            Setting t0 = deployment.GetSettingById(SettingId.CellSizeNB);
            double d = Units.FromCenti(Int32.Parse(parts[0]));
            // Do limit check for WHII
            if (d < t0.Limits.Min || d > t0.Limits.Max)
                d = t0.Limits.Default;

            t0.Value = d;
            return true;
        }

        private static bool DecodePD(string[] parts, Deployment deployment)
        {
            deployment.GetSettingById(SettingId.PdFormat).Value = Int32.Parse(parts[0]);
            return true;
        }

        private static bool DecodeWB(string[] parts, Deployment deployment)
        {
            Setting t0 = deployment.GetSettingById(SettingId.Bandwidth);
            int i = Int32.Parse(parts[0]);
            t0.Value = i;
            return true;
        }

        private static bool DecodeWF(string[] parts, Deployment deployment)
        {
            deployment.GetSettingById(SettingId.Blank).Value = Units.FromCenti(Int32.Parse(parts[0]));
            return true;
        }

        private static bool DecodeWM(string[] parts, Deployment deployment)
        {
            Setting t0 = deployment.GetSettingById(SettingId.WaterMode);
            // Unlike DecodeBM, the parsed mode is stored without checking it against the available
            // list.
            List<int> modes = deployment.AvailableWaterModes();
            if (modes == null)
                t0.Value = 0;    // If nothing else found, must be zero for channelmaster
            else
            {
                int i = Int32.Parse(parts[0]);
                t0.Value = i;
            }

            return true;
        }

        private static bool DecodeWN(string[] parts, Deployment deployment)
        {
            deployment.GetSettingById(SettingId.NumberOfCells).Value = Int32.Parse(parts[0]);
            return true;
        }

        private static bool DecodeWS(string[] parts, Deployment deployment)
        {
            deployment.GetSettingById(SettingId.CellSize).Value = Units.FromCenti(Int32.Parse(parts[0]));
            return true;
        }

        private static bool DecodeWO(string[] parts, Deployment deployment)
        {
            deployment.GetSettingById(SettingId.M12SubPings).Value = Int32.Parse(parts[0]);

            // The interval is optional, and a single value changes only the sub-ping count.
            if (parts.Length > 1)
            {
                double d = Units.FromCenti(Int32.Parse(parts[1]));
                deployment.GetSettingById(SettingId.M12SubPingInterval).Value = d;
            }

            return true;
        }

        private static bool DecodeWP(string[] parts, Deployment deployment)
        {
            Setting t0 = deployment.GetSettingById(SettingId.JanusProfilePingCount);
            int i = Int32.Parse(parts[0]);
            t0.Value = i > 0 ? i : 0; // Must be zero if disabled, and not -1, which is the default
            deployment.GetSettingById(SettingId.JanusProfileSamplingEnabled).Value = i > 0 ? 1 : 0;
            // Averaging is on only for more than one ping, so WP1 enables sampling but leaves
            // averaging off.
            deployment.GetSettingById(SettingId.Averaging).Value = i > 1 ? 1 : 0;
            return true;
        }

        private static bool DecodeWR(string[] parts, Deployment deployment)
        {
            int startCell = 1;
            int endCell = 1;
            int useAutoRange = 0; // Default for command input when this is false
            // With fewer than three values, auto range stays off with cells 1 and 1. A first value
            // other than 1 is stored as given, but the cells still become 1.
            if (parts.Length >= 3)
            {
                useAutoRange = Int32.Parse(parts[0]);
                if (useAutoRange == 1)
                {
                    startCell = Int32.Parse(parts[1]);
                    endCell = Int32.Parse(parts[2]);
                }
            }

            deployment.GetSettingById(SettingId.HighRssiEnabled).Value = useAutoRange;
            deployment.GetSettingById(SettingId.HighRssiStartCell).Value = startCell;
            deployment.GetSettingById(SettingId.HighRssiEndCell).Value = endCell;

            return true;
        }

        private static bool DecodeWQ(string[] parts, Deployment deployment)
        {
            int enabled = Int32.Parse(parts[0]);
            deployment.GetSettingById(SettingId.AmbientNoiseEnabled).Value = enabled == 0 ? 0 : 1;
            return true;
        }

        private static bool DecodeWV(string[] parts, Deployment deployment)
        {
            deployment.GetSettingById(SettingId.AmbVelocity).Value = Units.FromCenti(Int32.Parse(parts[0]));
            return true;
        }

        private static bool DecodeSM(string[] parts, Deployment deployment)
        {
            Setting t0 = deployment.GetSettingById(SettingId.SynchMode);
            int i = Int32.Parse(parts[0]);
            if (i >= 0 && i <= 2) // Check for invalid values
                t0.Value = i;
            return true;
        }

        private static bool DecodeSW(string[] parts, Deployment deployment)
        {
            Setting t0 = deployment.GetSettingById(SettingId.SynchTimingMethod);
            int i = Int32.Parse(parts[0]);
            if (i>=0 && i<=1000)
                t0.Value = 0; // Fast mode
            else
                t0.Value = 1; // Turnaround mode
            return true;
        }

        /// <summary>
        /// Decodes the TB command (time between bursts, or burst settings for non-Workhorse instruments).
        /// </summary>
        /// <param name="parts">Command parameters.</param>
        /// <param name="deployment">Deployment that will be updated.</param>
        /// <returns></returns>
        private static bool DecodeTB(string[] parts, Deployment deployment)
        {
            // For Workhorse, TB is a time between bursts in hh:mm:ss.ss, converted to days. Other
            // instruments use the eight-value burst form that GeneratePinnacleTimingCommands
            // writes.
            if (deployment.Adcp.Name.Contains(CommonStrings.CommonStrings.Workhorse))
            {
                if (parts.Length >= 3)
                {
                    int a0 = Int32.Parse(parts[0]);
                    int a1 = Int32.Parse(parts[1]);
                    double a2 = Double.Parse(parts[2], CultureInfo.InvariantCulture);
                    double d = Units.SecondsToDays(Units.MinutesToSeconds(Units.HoursToMinutes(a0) + a1) + a2);
                    deployment.GetSettingById(SettingId.TimeBetweenBursts).Value = d;
                }
            }
            else
            {
                Setting t0 = deployment.GetSettingById(SettingId.EnsembleInterval2);
                Setting t1 = deployment.GetSettingById(SettingId.PingInterval2);
                Setting t2 = deployment.GetSettingById(SettingId.BurstOffset);
                Setting t3 = deployment.GetSettingById(SettingId.BurstMode);

                double d1 = 0;
                double d0 = 0;
                double d2 = 0;
                int i = 0;

                // With fewer than eight values BurstMode becomes 0. With eight values and a first
                // value other than 1, BurstMode takes that value. In both cases the burst
                // intervals are left unchanged.
                if (parts.Length >= 8)
                {
                    i = Int32.Parse(parts[0]);
                    if (i == 1)
                    {
                        int a0 = Int32.Parse(parts[1]);
                        double a1 = Double.Parse(parts[2], CultureInfo.InvariantCulture);
                        d2 = Units.MinutesToSeconds(a0) + a1;

                        a0 = Int32.Parse(parts[3]);
                        a1 = Double.Parse(parts[4], CultureInfo.InvariantCulture);
                        d1 = Units.MinutesToSeconds(a0) + a1;

                        int a2 = Int32.Parse(parts[5]);
                        a0 = Int32.Parse(parts[6]);
                        a1 = Double.Parse(parts[7], CultureInfo.InvariantCulture);
                        // For example, 1, 00, 30.00, 00, 02.00, 01, 00, 00.00 gives a 30 s offset,
                        // a 2 s second ping interval and a second ensemble interval of one hour,
                        // stored as 1/24 day.
                        d0 = Units.SecondsToDays(Units.MinutesToSeconds(Units.HoursToMinutes(a2) + a0) + a1);
                    }
                }

                t3.Value = i;
                if (i==1)
                {
                    t0.Value = d0; // Ens2
                    t1.Value = d1; // Ping2
                    t2.Value = d2; // Burst offset
                }
            }
            return true;
        }

        private static bool DecodeTC(string[] parts, Deployment deployment)
        {
            Setting t0 = deployment.GetSettingById(SettingId.EnsPerBurst);
            t0.Value = Int32.Parse(parts[0]);
            // A positive count switches burst mode on; zero leaves BurstMode as it was.
            if (t0.Value > 0)
            {
                Setting t1 = deployment.GetSettingById(SettingId.BurstMode);
                t1.Value = 1;
            }
            return true;
        }

        private static bool DecodeTE(string[] parts, Deployment deployment)
        {
            Setting t0 = deployment.GetSettingById(SettingId.EnsembleInterval);
            if (parts.Length >= 3)
            {
                int a0 = Int32.Parse(parts[0]);
                int a1 = Int32.Parse(parts[1]);
                double a2 = Double.Parse(parts[2], CultureInfo.InvariantCulture);

                // Hours, minutes and seconds become seconds and are stored as days, so 00, 10,
                // 00.00 gives 600 s, about 0.00694 days.
                double d = ((a0 * 60) + a1) * 60 + a2;
                t0.Value = Units.SecondsToDays(d);
                return true;
            }
            return false;
        }

        private static bool DecodeTF(string[] parts, Deployment deployment)
        {
            Setting t0 = deployment.GetSettingById(SettingId.DelayedStart_Enabled);

            // TFyy/mm/dd,hh:mm:ss splits into six values. The year gets 2000 added, and the date
            // and time are stored as separate OADate parts with seconds dropped, the same layout
            // AddDelayedStart uses. With fewer than three values delayed start is switched off.
            if (parts.Length >= 3)
            {
                int i1 = Int32.Parse(parts[0]) + 2000;
                int i2 = Int32.Parse(parts[1]);
                int i3 = Int32.Parse(parts[2]);
                int i4 = Int32.Parse(parts[3]);
                int i5 = Int32.Parse(parts[4]);

                DateTime d = new DateTime(i1, i2, i3);
                DateTime t = new DateTime(1899, 12, 30, i4, i5, 0);

                double d2 = d.ToOADate();
                double t2 = t.ToOADate();

                deployment.GetSettingById(SettingId.DelayedStart_Date).Value = d2;
                deployment.GetSettingById(SettingId.DelayedStart_Time).Value = t2;

                t0.Value = 1;
            }
            else
                t0.Value = 0;

            return true;
        }

        private static bool DecodeTO(string[] parts, Deployment deployment)
        {
            // This (First parameter) is first ensemble type.  0 = bottom track; 1 = wb waterProfile; 2 = NB water profile; 3 = vertical
            Setting t0 = deployment.GetSettingById(SettingId.NBFirst);
            string s = parts[0].TrimStart();

            // Only the first digit counts: NBFirst becomes 1 when it is '1' and 0 otherwise.
            // GeneratePinnacleTimingCommands puts 1 first when narrowband pings exist, unless
            // burst mode with broadband pings has put 2 there.
            t0.Value = (s[0]) == '1' ? 1 : 0;

            return true;
        }

        private static bool DecodeTP(string[] parts, Deployment deployment)
        {
            Setting t0 = deployment.GetSettingById(SettingId.PingInterval);

            if (parts.Length >= 2)
            {
                int i = Int32.Parse(parts[0]);
                double d = Double.Parse(parts[1], CultureInfo.InvariantCulture);

                // Minutes and seconds become seconds, so 01, 15.50 gives 75.5. With fewer than two
                // values nothing changes, and the method still returns true.
                double d2 = Units.MinutesToSeconds(i) + d;
                t0.Value = d2;
            }

            return true;
        }

        private static bool DecodeVP(string[] parts, Deployment deployment)
        {
            deployment.GetSettingById(SettingId.VerticalRangePingCount).Value = Int32.Parse(parts[0]);

            return true;
        }

        private static bool DecodeZP(string[] parts, Deployment deployment)
        {
            int i = Int32.Parse(parts[0]);
            if (i == -1) // Special case, for installation matches adcp setup
                i = (int)deployment.GetSettingById(SettingId.JanusProfilePingCount).Value;
            Setting t0 = deployment.GetSettingById(SettingId.VerticalProfilePingCount);
            t0.Value = i;
            // Vertical-beam sampling follows the stored count, so -1 with zero broadband pings
            // switches it off.
            deployment.GetSettingById(SettingId.VerticalProfileSamplingEnabled).Value = t0.Value > 0 ? 1 : 0;

            return true;
        }
        #endregion
    } // end class CommanHelper
} // end namespace BELTAVEL.Data
