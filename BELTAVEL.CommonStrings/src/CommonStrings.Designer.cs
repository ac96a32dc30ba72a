namespace BELTAVEL.CommonStrings {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class CommonStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CommonStrings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BELTAVEL.CommonStrings.CommonStrings", typeof(CommonStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Abort.
        /// </summary>
        public static string Abort {
            get {
                return ResourceManager.GetString("Abort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to About.
        /// </summary>
        public static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activate.
        /// </summary>
        public static string Activate {
            get {
                return ResourceManager.GetString("Activate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Active.
        /// </summary>
        public static string Active {
            get {
                return ResourceManager.GetString("Active", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ADCP depth.
        /// </summary>
        public static string ADCPDepth {
            get {
                return ResourceManager.GetString("ADCPDepth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Address.
        /// </summary>
        public static string Address {
            get {
                return ResourceManager.GetString("Address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The ensemble interval is shorter than the minimum ping interval; the minimum ping interval is used for the consequences..
        /// </summary>
        public static string Alert_MinPingUsedForConsequences {
            get {
                return ResourceManager.GetString("Alert_MinPingUsedForConsequences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All files.
        /// </summary>
        public static string AllFiles {
            get {
                return ResourceManager.GetString("AllFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ambiguity velocity.
        /// </summary>
        public static string AmbiguityVelocity {
            get {
                return ResourceManager.GetString("AmbiguityVelocity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to At least one ping type (broadband or narrowband) must be enabled..
        /// </summary>
        public static string AtLeastOnePingType {
            get {
                return ResourceManager.GetString("AtLeastOnePingType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automatic ping interval.
        /// </summary>
        public static string AutoPingInterval {
            get {
                return ResourceManager.GetString("AutoPingInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Averaging time.
        /// </summary>
        public static string AverageTime {
            get {
                return ResourceManager.GetString("AverageTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Averaging interval.
        /// </summary>
        public static string AveragingInterval {
            get {
                return ResourceManager.GetString("AveragingInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bandwidth.
        /// </summary>
        public static string Bandwidth {
            get {
                return ResourceManager.GetString("Bandwidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bank.
        /// </summary>
        public static string Bank {
            get {
                return ResourceManager.GetString("Bank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Base accuracy bottom track.
        /// </summary>
        public static string BaseAccuracyBottomTrack {
            get {
                return ResourceManager.GetString("BaseAccuracyBottomTrack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Battery packs.
        /// </summary>
        public static string BatteryPacks {
            get {
                return ResourceManager.GetString("BatteryPacks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Baud rate.
        /// </summary>
        public static string BaudRate {
            get {
                return ResourceManager.GetString("BaudRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beam 3 misalignment.
        /// </summary>
        public static string Beam3Alignment {
            get {
                return ResourceManager.GetString("Beam3Alignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beam angle.
        /// </summary>
        public static string BeamAngle {
            get {
                return ResourceManager.GetString("BeamAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beam.
        /// </summary>
        public static string BeamCoordinate {
            get {
                return ResourceManager.GetString("BeamCoordinate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to beams.
        /// </summary>
        public static string Beams {
            get {
                return ResourceManager.GetString("Beams", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beam to mask.
        /// </summary>
        public static string BeamToMask {
            get {
                return ResourceManager.GetString("BeamToMask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Blank.
        /// </summary>
        public static string Blank {
            get {
                return ResourceManager.GetString("Blank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottom elevation.
        /// </summary>
        public static string BottomElevation {
            get {
                return ResourceManager.GetString("BottomElevation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottom Track.
        /// </summary>
        public static string BottomTrack {
            get {
                return ResourceManager.GetString("BottomTrack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Range to boundary.
        /// </summary>
        public static string BoundaryRange {
            get {
                return ResourceManager.GetString("BoundaryRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Broadband.
        /// </summary>
        public static string Broadband {
            get {
                return ResourceManager.GetString("Broadband", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The last broadband cell is beyond the maximum profiling range..
        /// </summary>
        public static string BroadbandPingRangeExceeded {
            get {
                return ResourceManager.GetString("BroadbandPingRangeExceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Broadcast (automatic address).
        /// </summary>
        public static string BroadcastAuto {
            get {
                return ResourceManager.GetString("BroadcastAuto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Broadcast (manual address).
        /// </summary>
        public static string BroadcastManual {
            get {
                return ResourceManager.GetString("BroadcastManual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buffering.
        /// </summary>
        public static string Buffering {
            get {
                return ResourceManager.GetString("Buffering", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Burst duration.
        /// </summary>
        public static string BurstDuration {
            get {
                return ResourceManager.GetString("BurstDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Burst mode.
        /// </summary>
        public static string BurstMode {
            get {
                return ResourceManager.GetString("BurstMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Burst offset.
        /// </summary>
        public static string BurstOffset {
            get {
                return ResourceManager.GetString("BurstOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calibration type.
        /// </summary>
        public static string CalibrationType {
            get {
                return ResourceManager.GetString("CalibrationType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cell size.
        /// </summary>
        public static string CellSize {
            get {
                return ResourceManager.GetString("CellSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ChannelMaster.
        /// </summary>
        public static string ChannelMaster {
            get {
                return ResourceManager.GetString("ChannelMaster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checking baud rate.
        /// </summary>
        public static string CheckingBaudRate {
            get {
                return ResourceManager.GetString("CheckingBaudRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Communications.
        /// </summary>
        public static string CommunicationsType {
            get {
                return ResourceManager.GetString("CommunicationsType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1. Move the ADCP away from metal objects, magnets and electrical equipment, and mount the battery as it will be used in the deployment..
        /// </summary>
        public static string CompassCal_Instruction1 {
            get {
                return ResourceManager.GetString("CompassCal_Instruction1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 2. Choose whether the calibration is done with or without the calibration fixture..
        /// </summary>
        public static string CompassCal_Instruction2 {
            get {
                return ResourceManager.GetString("CompassCal_Instruction2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 3. Press Start Calibration and follow the picture for each step; take a sample only when the ADCP is still in the position shown..
        /// </summary>
        public static string CompassCal_Instruction3 {
            get {
                return ResourceManager.GetString("CompassCal_Instruction3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 4. When all steps are done, check the results and save the calibration to the ADCP..
        /// </summary>
        public static string CompassCal_Instruction4 {
            get {
                return ResourceManager.GetString("CompassCal_Instruction4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Compass calibration instructions.
        /// </summary>
        public static string CompassCal_Instructions {
            get {
                return ResourceManager.GetString("CompassCal_Instructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The compass calibration was restored to the factory defaults..
        /// </summary>
        public static string CompassCalFactoryDefaults {
            get {
                return ResourceManager.GetString("CompassCalFactoryDefaults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Compass calibration results.
        /// </summary>
        public static string CompassResults {
            get {
                return ResourceManager.GetString("CompassResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connect.
        /// </summary>
        public static string Connect {
            get {
                return ResourceManager.GetString("Connect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Coordinate system.
        /// </summary>
        public static string CoordinateSystem {
            get {
                return ResourceManager.GetString("CoordinateSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copyright.
        /// </summary>
        public static string Copyright {
            get {
                return ResourceManager.GetString("Copyright", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Coverage.
        /// </summary>
        public static string Coverage {
            get {
                return ResourceManager.GetString("Coverage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The maximum number of sessions is open. Close a session before opening a new one..
        /// </summary>
        public static string CreateSessionMax {
            get {
                return ResourceManager.GetString("CreateSessionMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom commands.
        /// </summary>
        public static string CustomCommands {
            get {
                return ResourceManager.GetString("CustomCommands", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Output.
        /// </summary>
        public static string DataOutput {
            get {
                return ResourceManager.GetString("DataOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deployment description.
        /// </summary>
        public static string DefaultDeploymentDescription {
            get {
                return ResourceManager.GetString("DefaultDeploymentDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deployment name.
        /// </summary>
        public static string DefaultDeploymentName {
            get {
                return ResourceManager.GetString("DefaultDeploymentName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delayed start.
        /// </summary>
        public static string DelayedStart {
            get {
                return ResourceManager.GetString("DelayedStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start date.
        /// </summary>
        public static string DelayedStartDate {
            get {
                return ResourceManager.GetString("DelayedStartDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start time.
        /// </summary>
        public static string DelayedStartTime {
            get {
                return ResourceManager.GetString("DelayedStartTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Destination IP.
        /// </summary>
        public static string DestinationIP {
            get {
                return ResourceManager.GetString("DestinationIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disconnect.
        /// </summary>
        public static string Disconnect {
            get {
                return ResourceManager.GetString("Disconnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Down.
        /// </summary>
        public static string Down {
            get {
                return ResourceManager.GetString("Down", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deployment duration.
        /// </summary>
        public static string Duration {
            get {
                return ResourceManager.GetString("Duration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duration of transmit.
        /// </summary>
        public static string DurationTransmit {
            get {
                return ResourceManager.GetString("DurationTransmit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duration of transmit and receive.
        /// </summary>
        public static string DurationTransmitReceive {
            get {
                return ResourceManager.GetString("DurationTransmitReceive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Earth.
        /// </summary>
        public static string EarthCoordinate {
            get {
                return ResourceManager.GetString("EarthCoordinate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable bottom tracking.
        /// </summary>
        public static string EnableBottomTracking {
            get {
                return ResourceManager.GetString("EnableBottomTracking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable narrowband water pings.
        /// </summary>
        public static string EnableNBWaterPings {
            get {
                return ResourceManager.GetString("EnableNBWaterPings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable vertical beam profiling.
        /// </summary>
        public static string EnableVerticalProfiling {
            get {
                return ResourceManager.GetString("EnableVerticalProfiling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable vertical beam range pings.
        /// </summary>
        public static string EnableVerticalRangePings {
            get {
                return ResourceManager.GetString("EnableVerticalRangePings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable water pings.
        /// </summary>
        public static string EnableWaterPings {
            get {
                return ResourceManager.GetString("EnableWaterPings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ; End of user commands.
        /// </summary>
        public static string EndUserCommandsData {
            get {
                return ResourceManager.GetString("EndUserCommandsData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ensemble interval.
        /// </summary>
        public static string EnsembleInterval {
            get {
                return ResourceManager.GetString("EnsembleInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ensemble size exceeds the maximum.
        /// </summary>
        public static string EnsembleSizeExceeded {
            get {
                return ResourceManager.GetString("EnsembleSizeExceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot create directory.
        /// </summary>
        public static string Err_CannotCreateDirectory {
            get {
                return ResourceManager.GetString("Err_CannotCreateDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Compass calibration is only available for instruments with a PNI compass..
        /// </summary>
        public static string Err_CompassCalPNI {
            get {
                return ResourceManager.GetString("Err_CompassCalPNI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calibration step mismatch: expected step {0}, the compass reported step {1}..
        /// </summary>
        public static string Err_CompassCalStepMismatch {
            get {
                return ResourceManager.GetString("Err_CompassCalStepMismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The download was canceled..
        /// </summary>
        public static string Err_DataDownload_DownloadCanceled {
            get {
                return ResourceManager.GetString("Err_DataDownload_DownloadCanceled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is no data to download..
        /// </summary>
        public static string Err_DataDownload_NoDataToDownload {
            get {
                return ResourceManager.GetString("Err_DataDownload_NoDataToDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select at least one file to download..
        /// </summary>
        public static string Err_DataDownload_SelectAtLeastOneFile {
            get {
                return ResourceManager.GetString("Err_DataDownload_SelectAtLeastOneFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter a valid IP address..
        /// </summary>
        public static string Err_EnterValidIPAddress {
            get {
                return ResourceManager.GetString("Err_EnterValidIPAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error opening or reading file.
        /// </summary>
        public static string Err_ErrorOpeningReadingFile {
            get {
                return ResourceManager.GetString("Err_ErrorOpeningReadingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error saving file.
        /// </summary>
        public static string Err_ErrorSavingFile {
            get {
                return ResourceManager.GetString("Err_ErrorSavingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to find the ADCP settings. Check the connection and that the ADCP is powered..
        /// </summary>
        public static string Err_FailedFindADCPSettings {
            get {
                return ResourceManager.GetString("Err_FailedFindADCPSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to open port.
        /// </summary>
        public static string Err_FailedToOpenPort {
            get {
                return ResourceManager.GetString("Err_FailedToOpenPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to send command {0}..
        /// </summary>
        public static string Err_FailedToSendCommand {
            get {
                return ResourceManager.GetString("Err_FailedToSendCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to set the ADCP clock..
        /// </summary>
        public static string Err_FailedToSetClock {
            get {
                return ResourceManager.GetString("Err_FailedToSetClock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Feature code {0} contains invalid characters.
        /// </summary>
        public static string Err_FeatureCodeInvalidChar {
            get {
                return ResourceManager.GetString("Err_FeatureCodeInvalidChar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Feature code {0} is too short.
        /// </summary>
        public static string Err_FeatureCodeTooShort {
            get {
                return ResourceManager.GetString("Err_FeatureCodeTooShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Feature installation failed.
        /// </summary>
        public static string Err_FeatureInstallationFailed {
            get {
                return ResourceManager.GetString("Err_FeatureInstallationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File {0} does not exist..
        /// </summary>
        public static string Err_FileDoesNotExist {
            get {
                return ResourceManager.GetString("Err_FileDoesNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File not found.
        /// </summary>
        public static string Err_FileNotFound {
            get {
                return ResourceManager.GetString("Err_FileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Incorrect response from the ADCP..
        /// </summary>
        public static string Err_IncorresctResponse {
            get {
                return ResourceManager.GetString("Err_IncorresctResponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file is not a valid PD0 file..
        /// </summary>
        public static string Err_InvalidPD0File {
            get {
                return ResourceManager.GetString("Err_InvalidPD0File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid port number.
        /// </summary>
        public static string Err_InvalidPortNumber {
            get {
                return ResourceManager.GetString("Err_InvalidPortNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No response from the ADCP..
        /// </summary>
        public static string Err_NoResponseFromADCP {
            get {
                return ResourceManager.GetString("Err_NoResponseFromADCP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to write to file.
        /// </summary>
        public static string Err_PlanV_FailedToWriteToFile {
            get {
                return ResourceManager.GetString("Err_PlanV_FailedToWriteToFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to open the document. Check that a PDF reader is installed..
        /// </summary>
        public static string Err_PlanV_NoAcrobat {
            get {
                return ResourceManager.GetString("Err_PlanV_NoAcrobat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please open the communication port first..
        /// </summary>
        public static string Err_PleaseOpenComPortFirst {
            get {
                return ResourceManager.GetString("Err_PleaseOpenComPortFirst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There was a problem opening the web browser..
        /// </summary>
        public static string Err_ProblemOpeningBrowser {
            get {
                return ResourceManager.GetString("Err_ProblemOpeningBrowser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Problem reading file {0}: {1}.
        /// </summary>
        public static string Err_ProblemReadingFile {
            get {
                return ResourceManager.GetString("Err_ProblemReadingFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to play the video. Check that a media player is installed..
        /// </summary>
        public static string Err_WindowsMediaPlayerNotFound {
            get {
                return ResourceManager.GetString("Err_WindowsMediaPlayerNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ethernet.
        /// </summary>
        public static string Ethernet {
            get {
                return ResourceManager.GetString("Ethernet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Factory Default.
        /// </summary>
        public static string FactoryDefault {
            get {
                return ResourceManager.GetString("FactoryDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fax:.
        /// </summary>
        public static string Fax {
            get {
                return ResourceManager.GetString("Fax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottom track feature.
        /// </summary>
        public static string FeatureBottomTrackEnabled {
            get {
                return ResourceManager.GetString("FeatureBottomTrackEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottom track type.
        /// </summary>
        public static string FeatureBottomTrackType {
            get {
                return ResourceManager.GetString("FeatureBottomTrackType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to High rate pinging feature.
        /// </summary>
        public static string FeatureHighRatePingingMode {
            get {
                return ResourceManager.GetString("FeatureHighRatePingingMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to High resolution water modes feature.
        /// </summary>
        public static string FeatureHighResWaterModes {
            get {
                return ResourceManager.GetString("FeatureHighResWaterModes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Features.
        /// </summary>
        public static string Features {
            get {
                return ResourceManager.GetString("Features", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Features files.
        /// </summary>
        public static string FeaturesFiles {
            get {
                return ResourceManager.GetString("FeaturesFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shallow bottom mode feature.
        /// </summary>
        public static string FeatureShallowBTMode {
            get {
                return ResourceManager.GetString("FeatureShallowBTMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The features were installed..
        /// </summary>
        public static string FeaturesInstalled {
            get {
                return ResourceManager.GetString("FeaturesInstalled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy feature string.
        /// </summary>
        public static string FeatureString {
            get {
                return ResourceManager.GetString("FeatureString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The feature string was copied to the clipboard..
        /// </summary>
        public static string FeatureStringCopied {
            get {
                return ResourceManager.GetString("FeatureStringCopied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vertical beam profile feature.
        /// </summary>
        public static string FeatureVerticalProfileEnabled {
            get {
                return ResourceManager.GetString("FeatureVerticalProfileEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vertical beam range feature.
        /// </summary>
        public static string FeatureVerticalRangeEnabled {
            get {
                return ResourceManager.GetString("FeatureVerticalRangeEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water profile feature.
        /// </summary>
        public static string FeatureWaterProfileEnabled {
            get {
                return ResourceManager.GetString("FeatureWaterProfileEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waves feature.
        /// </summary>
        public static string FeatureWavesEnabled {
            get {
                return ResourceManager.GetString("FeatureWavesEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File.
        /// </summary>
        public static string File {
            get {
                return ResourceManager.GetString("File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file already exists. Overwrite it or append to it?.
        /// </summary>
        public static string FileExists {
            get {
                return ResourceManager.GetString("FileExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Find.
        /// </summary>
        public static string Find {
            get {
                return ResourceManager.GetString("Find", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware update.
        /// </summary>
        public static string FirmwareUpdate {
            get {
                return ResourceManager.GetString("FirmwareUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware version.
        /// </summary>
        public static string FirmwareVersion {
            get {
                return ResourceManager.GetString("FirmwareVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First cell position.
        /// </summary>
        public static string FirstCell {
            get {
                return ResourceManager.GetString("FirstCell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Free memory.
        /// </summary>
        public static string FreeBytes {
            get {
                return ResourceManager.GetString("FreeBytes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Frequency.
        /// </summary>
        public static string Frequency {
            get {
                return ResourceManager.GetString("Frequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware package.
        /// </summary>
        public static string FWPackage {
            get {
                return ResourceManager.GetString("FWPackage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select firmware package.
        /// </summary>
        public static string FWSelectPackage {
            get {
                return ResourceManager.GetString("FWSelectPackage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Help.
        /// </summary>
        public static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to High Accuracy Bottom Track.
        /// </summary>
        public static string HighAccuracyBottomTrack {
            get {
                return ResourceManager.GetString("HighAccuracyBottomTrack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Index velocity end cell.
        /// </summary>
        public static string IndexVelocityEndCell {
            get {
                return ResourceManager.GetString("IndexVelocityEndCell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Index velocity start cell.
        /// </summary>
        public static string IndexVelocityStartCell {
            get {
                return ResourceManager.GetString("IndexVelocityStartCell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The download was successful..
        /// </summary>
        public static string Inf_DataDownload_DownloadSuccessful {
            get {
                return ResourceManager.GetString("Inf_DataDownload_DownloadSuccessful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The ADCP clock was set successfully..
        /// </summary>
        public static string Info_ClockSetSuccessfully {
            get {
                return ResourceManager.GetString("Info_ClockSetSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Compass calibrated on.
        /// </summary>
        public static string Info_CompassCalibratedOn {
            get {
                return ResourceManager.GetString("Info_CompassCalibratedOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The compass has not been calibrated..
        /// </summary>
        public static string Info_CompassNotCalibrated {
            get {
                return ResourceManager.GetString("Info_CompassNotCalibrated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Compass restored to factory defaults on.
        /// </summary>
        public static string Info_CompassRestoredOn {
            get {
                return ResourceManager.GetString("Info_CompassRestoredOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input trigger delay.
        /// </summary>
        public static string InputTriggerDelay {
            get {
                return ResourceManager.GetString("InputTriggerDelay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input trigger mode.
        /// </summary>
        public static string InputTriggerMode {
            get {
                return ResourceManager.GetString("InputTriggerMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input trigger timeout.
        /// </summary>
        public static string InputTriggerTimeout {
            get {
                return ResourceManager.GetString("InputTriggerTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Instrument.
        /// </summary>
        public static string InstrumentCoordinate {
            get {
                return ResourceManager.GetString("InstrumentCoordinate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Instrument.
        /// </summary>
        public static string InstrumentReference {
            get {
                return ResourceManager.GetString("InstrumentReference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download.
        /// </summary>
        public static string Label_Download {
            get {
                return ResourceManager.GetString("Label_Download", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download location.
        /// </summary>
        public static string Label_DownloadLocation {
            get {
                return ResourceManager.GetString("Label_DownloadLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get Info.
        /// </summary>
        public static string Label_GetInfo {
            get {
                return ResourceManager.GetString("Label_GetInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overall progress.
        /// </summary>
        public static string Label_OverallProgress {
            get {
                return ResourceManager.GetString("Label_OverallProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select All/None.
        /// </summary>
        public static string Label_SelectAllNone {
            get {
                return ResourceManager.GetString("Label_SelectAllNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select files to download.
        /// </summary>
        public static string Label_SelectFilesToDownload {
            get {
                return ResourceManager.GetString("Label_SelectFilesToDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total size:.
        /// </summary>
        public static string Label_TotalSize {
            get {
                return ResourceManager.GetString("Label_TotalSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Layout.
        /// </summary>
        public static string Layout {
            get {
                return ResourceManager.GetString("Layout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Level high.
        /// </summary>
        public static string LevelHigh {
            get {
                return ResourceManager.GetString("LevelHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local computer IP.
        /// </summary>
        public static string LocalComputerIP {
            get {
                return ResourceManager.GetString("LocalComputerIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local time.
        /// </summary>
        public static string LocalTime {
            get {
                return ResourceManager.GetString("LocalTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logging.
        /// </summary>
        public static string Logging {
            get {
                return ResourceManager.GetString("Logging", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logging started to.
        /// </summary>
        public static string LoggingStartedTo {
            get {
                return ResourceManager.GetString("LoggingStartedTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Logging stopped.
        /// </summary>
        public static string LoggingStopped {
            get {
                return ResourceManager.GetString("LoggingStopped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log to file.
        /// </summary>
        public static string LogToFile {
            get {
                return ResourceManager.GetString("LogToFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Magnetic variation.
        /// </summary>
        public static string MagneticVariation {
            get {
                return ResourceManager.GetString("MagneticVariation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual time.
        /// </summary>
        public static string ManualTime {
            get {
                return ResourceManager.GetString("ManualTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ensemble size.
        /// </summary>
        public static string ModelResult_EnsembleSize {
            get {
                return ResourceManager.GetString("ModelResult_EnsembleSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First cell range.
        /// </summary>
        public static string ModelResult_FirstCellRange {
            get {
                return ResourceManager.GetString("ModelResult_FirstCellRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last cell range.
        /// </summary>
        public static string ModelResult_LastCellRange {
            get {
                return ResourceManager.GetString("ModelResult_LastCellRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max profiling range.
        /// </summary>
        public static string ModelResult_MaxProfilingRange {
            get {
                return ResourceManager.GetString("ModelResult_MaxProfilingRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transmit length.
        /// </summary>
        public static string ModelResult_Transmit {
            get {
                return ResourceManager.GetString("ModelResult_Transmit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Narrowband.
        /// </summary>
        public static string Narrowband {
            get {
                return ResourceManager.GetString("Narrowband", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The last narrowband cell is beyond the maximum profiling range..
        /// </summary>
        public static string NarrowbandPingRangeExceeded {
            get {
                return ResourceManager.GetString("NarrowbandPingRangeExceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New.
        /// </summary>
        public static string New {
            get {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of bottom track pings.
        /// </summary>
        public static string NumberOfBottomTrackPings {
            get {
                return ResourceManager.GetString("NumberOfBottomTrackPings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of boundary pings.
        /// </summary>
        public static string NumberOfBoundaryPings {
            get {
                return ResourceManager.GetString("NumberOfBoundaryPings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of bursts.
        /// </summary>
        public static string NumberOfBursts {
            get {
                return ResourceManager.GetString("NumberOfBursts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of cells.
        /// </summary>
        public static string NumberOfCells {
            get {
                return ResourceManager.GetString("NumberOfCells", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of narrowband water pings.
        /// </summary>
        public static string NumberOfNBWaterPings {
            get {
                return ResourceManager.GetString("NumberOfNBWaterPings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of vertical beam profile pings.
        /// </summary>
        public static string NumberOfVerticalProfilePings {
            get {
                return ResourceManager.GetString("NumberOfVerticalProfilePings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of water pings.
        /// </summary>
        public static string NumberOfWaterPings {
            get {
                return ResourceManager.GetString("NumberOfWaterPings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Off.
        /// </summary>
        public static string Off {
            get {
                return ResourceManager.GetString("Off", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open.
        /// </summary>
        public static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Orientation.
        /// </summary>
        public static string Orientation {
            get {
                return ResourceManager.GetString("Orientation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CSV.
        /// </summary>
        public static string OutputFormatCSV {
            get {
                return ResourceManager.GetString("OutputFormatCSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NetCDF.
        /// </summary>
        public static string OutputFormatNetCDF {
            get {
                return ResourceManager.GetString("OutputFormatNetCDF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PD0.
        /// </summary>
        public static string OutputFormatPD0 {
            get {
                return ResourceManager.GetString("OutputFormatPD0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output trigger mode.
        /// </summary>
        public static string OutputTriggerMode {
            get {
                return ResourceManager.GetString("OutputTriggerMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output trigger offset.
        /// </summary>
        public static string OutputTriggerOffset {
            get {
                return ResourceManager.GetString("OutputTriggerOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PD0 file.
        /// </summary>
        public static string PD0File {
            get {
                return ResourceManager.GetString("PD0File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Peer to peer.
        /// </summary>
        public static string PeerToPeer {
            get {
                return ResourceManager.GetString("PeerToPeer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Phone:.
        /// </summary>
        public static string Phone {
            get {
                return ResourceManager.GetString("Phone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ping interval.
        /// </summary>
        public static string PingInterval {
            get {
                return ResourceManager.GetString("PingInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ping order.
        /// </summary>
        public static string PingOrder {
            get {
                return ResourceManager.GetString("PingOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ping schedule.
        /// </summary>
        public static string PingSchedule {
            get {
                return ResourceManager.GetString("PingSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ping spacing.
        /// </summary>
        public static string PingSpacing {
            get {
                return ResourceManager.GetString("PingSpacing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ping timing used.
        /// </summary>
        public static string PingTimingUsed {
            get {
                return ResourceManager.GetString("PingTimingUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pinnacle.
        /// </summary>
        public static string Pinnacle {
            get {
                return ResourceManager.GetString("Pinnacle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Port.
        /// </summary>
        public static string Port {
            get {
                return ResourceManager.GetString("Port", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power source.
        /// </summary>
        public static string PowerSource {
            get {
                return ResourceManager.GetString("PowerSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pressure sensor present.
        /// </summary>
        public static string PressurePresent {
            get {
                return ResourceManager.GetString("PressurePresent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Discharge calculation.
        /// </summary>
        public static string QCalculation {
            get {
                return ResourceManager.GetString("QCalculation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Range.
        /// </summary>
        public static string Range {
            get {
                return ResourceManager.GetString("Range", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Intensity.
        /// </summary>
        public static string RangeSourceIntensity {
            get {
                return ResourceManager.GetString("RangeSourceIntensity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        public static string RangeSourceNone {
            get {
                return ResourceManager.GetString("RangeSourceNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pressure.
        /// </summary>
        public static string RangeSourcePressure {
            get {
                return ResourceManager.GetString("RangeSourcePressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recalibrate.
        /// </summary>
        public static string ReCalibrate {
            get {
                return ResourceManager.GetString("ReCalibrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recorder on.
        /// </summary>
        public static string RecorderOn {
            get {
                return ResourceManager.GetString("RecorderOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Response:.
        /// </summary>
        public static string Response {
            get {
                return ResourceManager.GetString("Response", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rising edge.
        /// </summary>
        public static string RisingEdge {
            get {
                return ResourceManager.GetString("RisingEdge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Roll the ADCP so that beam {0} is up and take a sample.
        /// </summary>
        public static string RollADCPSoBeamIsUp {
            get {
                return ResourceManager.GetString("RollADCPSoBeamIsUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Roll the ADCP so that beams {0} and {1} are equally up and take a sample.
        /// </summary>
        public static string RollADCPSoBeamsAreUp {
            get {
                return ResourceManager.GetString("RollADCPSoBeamsAreUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Salinity.
        /// </summary>
        public static string Salinity {
            get {
                return ResourceManager.GetString("Salinity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save results as.
        /// </summary>
        public static string SaveResultsAs {
            get {
                return ResourceManager.GetString("SaveResultsAs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save to ADCP.
        /// </summary>
        public static string SaveToADCP {
            get {
                return ResourceManager.GetString("SaveToADCP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save to file.
        /// </summary>
        public static string SaveToFile {
            get {
                return ResourceManager.GetString("SaveToFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Script Editor.
        /// </summary>
        public static string ScriptEditor {
            get {
                return ResourceManager.GetString("ScriptEditor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SDI-12 address.
        /// </summary>
        public static string SDI12Address {
            get {
                return ResourceManager.GetString("SDI12Address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SDI-12 enabled.
        /// </summary>
        public static string SDI12Enabled {
            get {
                return ResourceManager.GetString("SDI12Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SDI-12 units.
        /// </summary>
        public static string SDI12Units {
            get {
                return ResourceManager.GetString("SDI12Units", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select data output type.
        /// </summary>
        public static string SelectDataOutputType {
            get {
                return ResourceManager.GetString("SelectDataOutputType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select features file.
        /// </summary>
        public static string SelectFeatureFile {
            get {
                return ResourceManager.GetString("SelectFeatureFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select PD0 file.
        /// </summary>
        public static string SelectPD0File {
            get {
                return ResourceManager.GetString("SelectPD0File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select script file.
        /// </summary>
        public static string SelectScriptPlanFile {
            get {
                return ResourceManager.GetString("SelectScriptPlanFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the working folder.
        /// </summary>
        public static string SelectWorkingFolder {
            get {
                return ResourceManager.GetString("SelectWorkingFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send.
        /// </summary>
        public static string Send {
            get {
                return ResourceManager.GetString("Send", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial.
        /// </summary>
        public static string Serial {
            get {
                return ResourceManager.GetString("Serial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial number.
        /// </summary>
        public static string SerialNumber {
            get {
                return ResourceManager.GetString("SerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set.
        /// </summary>
        public static string Set {
            get {
                return ResourceManager.GetString("Set", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set ADCP Time.
        /// </summary>
        public static string SetADCPTime {
            get {
                return ResourceManager.GetString("SetADCPTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stand the ADCP vertically with beam 1 pointing to {0} deg.
        /// </summary>
        public static string SetADCPVertically {
            get {
                return ResourceManager.GetString("SetADCPVertically", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set the fixture tilt to {0} deg and turn the ADCP on the fixture to {1} deg.
        /// </summary>
        public static string SetFixtureTilt {
            get {
                return ResourceManager.GetString("SetFixtureTilt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set UTC.
        /// </summary>
        public static string SetGMT {
            get {
                return ResourceManager.GetString("SetGMT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Local.
        /// </summary>
        public static string SetLocal {
            get {
                return ResourceManager.GetString("SetLocal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set time.
        /// </summary>
        public static string SetTime {
            get {
                return ResourceManager.GetString("SetTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Settings.
        /// </summary>
        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ship.
        /// </summary>
        public static string ShipCoordinate {
            get {
                return ResourceManager.GetString("ShipCoordinate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sleep.
        /// </summary>
        public static string Sleep {
            get {
                return ResourceManager.GetString("Sleep", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard deviation.
        /// </summary>
        public static string StandardDeviation {
            get {
                return ResourceManager.GetString("StandardDeviation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Calibration.
        /// </summary>
        public static string StartCalibration {
            get {
                return ResourceManager.GetString("StartCalibration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start of user commands.
        /// </summary>
        public static string StartUserCommands {
            get {
                return ResourceManager.GetString("StartUserCommands", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ; Start of user commands.
        /// </summary>
        public static string StartUserCommandsData {
            get {
                return ResourceManager.GetString("StartUserCommandsData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Step {0}.
        /// </summary>
        public static string Step {
            get {
                return ResourceManager.GetString("Step", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stop logging?.
        /// </summary>
        public static string StopLogging {
            get {
                return ResourceManager.GetString("StopLogging", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sub pings.
        /// </summary>
        public static string SubPings {
            get {
                return ResourceManager.GetString("SubPings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Success.
        /// </summary>
        public static string Success {
            get {
                return ResourceManager.GetString("Success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Successful.
        /// </summary>
        public static string Successful {
            get {
                return ResourceManager.GetString("Successful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System time.
        /// </summary>
        public static string SystemTime {
            get {
                return ResourceManager.GetString("SystemTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Take Sample.
        /// </summary>
        public static string TakeSample {
            get {
                return ResourceManager.GetString("TakeSample", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temperature.
        /// </summary>
        public static string Temperature {
            get {
                return ResourceManager.GetString("Temperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text documents.
        /// </summary>
        public static string TextDocuments {
            get {
                return ResourceManager.GetString("TextDocuments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tools.
        /// </summary>
        public static string Tools {
            get {
                return ResourceManager.GetString("Tools", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total memory.
        /// </summary>
        public static string TotalBytes {
            get {
                return ResourceManager.GetString("TotalBytes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transducer elevation.
        /// </summary>
        public static string TransducerElevation {
            get {
                return ResourceManager.GetString("TransducerElevation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Turn on the wireless network connection to check for firmware updates..
        /// </summary>
        public static string TurnOnWireless {
            get {
                return ResourceManager.GetString("TurnOnWireless", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to bytes.
        /// </summary>
        public static string UnitBytes {
            get {
                return ResourceManager.GetString("UnitBytes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to cm/s.
        /// </summary>
        public static string UnitCentimetersPerSecondAbbr {
            get {
                return ResourceManager.GetString("UnitCentimetersPerSecondAbbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to counts.
        /// </summary>
        public static string UnitCounts {
            get {
                return ResourceManager.GetString("UnitCounts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to days.
        /// </summary>
        public static string UnitDays {
            get {
                return ResourceManager.GetString("UnitDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to dB.
        /// </summary>
        public static string UnitDecibelAbbr {
            get {
                return ResourceManager.GetString("UnitDecibelAbbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to °C.
        /// </summary>
        public static string UnitDegCelsiusAbbr {
            get {
                return ResourceManager.GetString("UnitDegCelsiusAbbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to deg.
        /// </summary>
        public static string UnitDegreesAbbr {
            get {
                return ResourceManager.GetString("UnitDegreesAbbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to °F.
        /// </summary>
        public static string UnitFahrenheitAbbr {
            get {
                return ResourceManager.GetString("UnitFahrenheitAbbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ft.
        /// </summary>
        public static string UnitFeetAbbr {
            get {
                return ResourceManager.GetString("UnitFeetAbbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ft/s.
        /// </summary>
        public static string UnitFeetPerSecondAbbr {
            get {
                return ResourceManager.GetString("UnitFeetPerSecondAbbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GB.
        /// </summary>
        public static string UnitGigaBytesAbbr {
            get {
                return ResourceManager.GetString("UnitGigaBytesAbbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to hours.
        /// </summary>
        public static string UnitHours {
            get {
                return ResourceManager.GetString("UnitHours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to h.
        /// </summary>
        public static string UnitHoursAbbr {
            get {
                return ResourceManager.GetString("UnitHoursAbbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to KB.
        /// </summary>
        public static string UnitKiloBytesAbbr {
            get {
                return ResourceManager.GetString("UnitKiloBytesAbbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to kHz.
        /// </summary>
        public static string UnitKiloHetzAbbr {
            get {
                return ResourceManager.GetString("UnitKiloHetzAbbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MB.
        /// </summary>
        public static string UnitMegaBytesAbbr {
            get {
                return ResourceManager.GetString("UnitMegaBytesAbbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to m.
        /// </summary>
        public static string UnitMetersAbbr {
            get {
                return ResourceManager.GetString("UnitMetersAbbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to m/s.
        /// </summary>
        public static string UnitMetersPerSecAbbr {
            get {
                return ResourceManager.GetString("UnitMetersPerSecAbbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to minutes.
        /// </summary>
        public static string UnitMinutes {
            get {
                return ResourceManager.GetString("UnitMinutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to min.
        /// </summary>
        public static string UnitMinutesAbbr {
            get {
                return ResourceManager.GetString("UnitMinutesAbbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to months.
        /// </summary>
        public static string UnitMonths {
            get {
                return ResourceManager.GetString("UnitMonths", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to rad.
        /// </summary>
        public static string UnitRadiansAbbr {
            get {
                return ResourceManager.GetString("UnitRadiansAbbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to seconds.
        /// </summary>
        public static string UnitSeconds {
            get {
                return ResourceManager.GetString("UnitSeconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to s.
        /// </summary>
        public static string UnitSecondsAbbr {
            get {
                return ResourceManager.GetString("UnitSecondsAbbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hz.
        /// </summary>
        public static string UnitsHertzAbbr {
            get {
                return ResourceManager.GetString("UnitsHertzAbbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to kPa.
        /// </summary>
        public static string UnitsKiloPascalAbbr {
            get {
                return ResourceManager.GetString("UnitsKiloPascalAbbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to V.
        /// </summary>
        public static string UnitsVoltsAbbr {
            get {
                return ResourceManager.GetString("UnitsVoltsAbbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wh.
        /// </summary>
        public static string UnitsWattHourAbbr {
            get {
                return ResourceManager.GetString("UnitsWattHourAbbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TB.
        /// </summary>
        public static string UnitTeraBytesAbbr {
            get {
                return ResourceManager.GetString("UnitTeraBytesAbbr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Up.
        /// </summary>
        public static string Up {
            get {
                return ResourceManager.GetString("Up", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User notes.
        /// </summary>
        public static string UserNotes {
            get {
                return ResourceManager.GetString("UserNotes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UTC time.
        /// </summary>
        public static string UTCTime {
            get {
                return ResourceManager.GetString("UTCTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version.
        /// </summary>
        public static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vertical Beam Profile.
        /// </summary>
        public static string VerticalBeamProfile {
            get {
                return ResourceManager.GetString("VerticalBeamProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Video.
        /// </summary>
        public static string Video {
            get {
                return ResourceManager.GetString("Video", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to send command.
        /// </summary>
        public static string Warn_FailedSendCommand {
            get {
                return ResourceManager.GetString("Warn_FailedSendCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Broadband burst duration is too small for the number of pings..
        /// </summary>
        public static string Warning_BBBurstDurationTooSmall {
            get {
                return ResourceManager.GetString("Warning_BBBurstDurationTooSmall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Narrowband burst duration is too small..
        /// </summary>
        public static string Warning_NBBurstDurationTooSmall {
            get {
                return ResourceManager.GetString("Warning_NBBurstDurationTooSmall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sum of NB and BB burst durations should be less than {0} min.
        /// </summary>
        public static string Warning_SumOfBurstDurations {
            get {
                return ResourceManager.GetString("Warning_SumOfBurstDurations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Too many narrowband pings for the burst duration..
        /// </summary>
        public static string Warning_TooManyNBPings {
            get {
                return ResourceManager.GetString("Warning_TooManyNBPings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Too many pings for the ensemble interval..
        /// </summary>
        public static string Warning_TooManyPingsInEnsemble {
            get {
                return ResourceManager.GetString("Warning_TooManyPingsInEnsemble", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water mode.
        /// </summary>
        public static string WaterMode {
            get {
                return ResourceManager.GetString("WaterMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water Profile.
        /// </summary>
        public static string WaterProfile {
            get {
                return ResourceManager.GetString("WaterProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waves Gauge.
        /// </summary>
        public static string WavesGauge {
            get {
                return ResourceManager.GetString("WavesGauge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to With calibration fixture.
        /// </summary>
        public static string WithCalibrationFixture {
            get {
                return ResourceManager.GetString("WithCalibrationFixture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Without calibration fixture.
        /// </summary>
        public static string WithoutCalibrationFixture {
            get {
                return ResourceManager.GetString("WithoutCalibrationFixture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Workhorse.
        /// </summary>
        public static string Workhorse {
            get {
                return ResourceManager.GetString("Workhorse", resourceCulture);
            }
        }
    }
}
