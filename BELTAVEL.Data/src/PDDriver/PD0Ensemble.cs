using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Serialization;

namespace BELTAVEL.Data.PDDriver
{
    /// <summary>
    /// PD0Ensemble, that allows to decode PD0 Ensemble data.
    /// </summary>
    public class PD0Ensemble : Ensemble
    {

        #region Constructor

        /// <summary>
        /// PD0 Ensemble constructr
        /// </summary>
        /// <param name="data">The byte array</param>
        public PD0Ensemble(byte[] data)
            : base(data)
        {

            if (data == null || data.Length == 0)
            {
                //Create a new Ensemble.
                bool isLongHeader = true;
                int maxHeaderSize = isLongHeader ? 10 : 8;

                //Create a new object.
                CreateNew(0x7F7F, maxHeaderSize, 6, isLongHeader);
            }
            else
            {
                SetEnsembleDataArray(data);
                HasSecurityWord = true;
                Decode(data);
            }
        }

        /// <summary>
        /// PD0 Ensemble destructor
        /// </summary>
        ~PD0Ensemble()
        {
            Cleanup();
        }


        #endregion

        #region Members

        private SentinelVSystemConfiguration _sentinelVSystemConfiguration;
        private SentinelVPingSetup _sentinelVPingSetup;
        private InstrumentTransformationMatrix _instrumentTransformationMatrix;
        private SentinelVADCData _sentinelVADCData;
        private SentinelVFeaturesData _sentinelVFeaturesData;
        private VariableLeader _variableLeader;
        private BottomTrack _bottomTrack = null;
        private NAVData _navData;
        private ProfileDouble _velocityProfile;
        private ProfileDouble _surfaceLayerVelocityProfile;
        private ProfileInt _correlationProfile;
        private ProfileInt _surfaceLayerCorrelationProfile;
        private ProfileInt _amplitudeProfile;
        private SurfaceLayerLeader _surfaceLayerLeader;
        private ProfileInt _surfaceLayerAmplitudeProfile;
        private ProfileInt _percentGoodProfile;
        private ProfileInt _surfaceLayerPercentGoodProfile;
        private ProfileInt _statusProfile;
        private OldSectionData _oldSectionData;
        private SectionData _sectionData;
        private Collection<GgaData> _ggaData;
        private Collection<VtgData> _vtgData;
        private Collection<HdtData> _hdtData;
        private Collection<DbtData> _dbtData;
        private Collection<OldVtgData> _oldVtgData;
        private VerticalBeamLeader _verticalBeamLeader;
        private ProfileDouble _verticalBeamVelocityProfile;
        private ProfileInt _verticalBeamCorrelationProfile;
        private ProfileInt _verticalBeamAmplitudeProfile;
        private ProfileInt _verticalBeamPercentGoodProfile;
        private WavesParameters _wavesParameters;
        private WavesParameters2 _wavesParameters2;

        #endregion

        #region Properties

        /// <summary>
        /// PD0 Ensemble FixedLeader
        /// </summary>
        public FixedLeader FixedLeader { get; protected set; }

        /// <summary>
        /// Get/Set the FixedLeader for the narrowband profile
        /// </summary>
        public FixedLeader FixedLeaderNB { get; set; }

        /// <summary>
        /// Get/Set SentinelVSystemConfiguration
        /// </summary>
        public SentinelVSystemConfiguration SentinelVSystemConfiguration
        {
            get { return _sentinelVSystemConfiguration; }
            set { _sentinelVSystemConfiguration = value; }
        }

        /// <summary>
        /// Get/Set SentinelVPingSetup
        /// </summary>
        public SentinelVPingSetup SentinelVPingSetup
        {
            get { return _sentinelVPingSetup; }
            set { _sentinelVPingSetup = value; }
        }

        /// <summary>
        /// Get/Set InstrumentTransformationMatrix
        /// </summary>
        public InstrumentTransformationMatrix InstrumentTransformationMatrix
        {
            get { return _instrumentTransformationMatrix; }
            set { _instrumentTransformationMatrix = value; }
        }

        /// <summary>
        /// Get/Set SentinelVADCData
        /// </summary>
        public SentinelVADCData SentinelVADCData
        {
            get { return _sentinelVADCData; }
            set { _sentinelVADCData = value; }
        }


        /// <summary>
        /// Get/Set SentinelVFeaturesData
        /// </summary>
        public SentinelVFeaturesData SentinelVFeaturesData
        {
            get { return _sentinelVFeaturesData; }
            set
            {
                _sentinelVFeaturesData = value;
                this.Remove(0x7003);
                if (value != null)
                {
                    this.Add(value.Data);
                }
            }
        }

        /// <summary>
        /// WorkHorse only - Get/Set the SurfaceLayerLeader data
        /// </summary>
        public SurfaceLayerLeader SurfaceLayerLeader
        {
            get { return _surfaceLayerLeader; }
            set { _surfaceLayerLeader = value; }
        }


        /// <summary>
        /// PD0 Ensemble VariableLeader
        /// </summary>
        public VariableLeader VariableLeader
        {
            get { return _variableLeader; }
            set { _variableLeader = value; }
        }

        /// <summary>
        /// Get/Set the VariableLeader for the narrowband profile
        /// </summary>
        public VariableLeader VariableLeaderNB { get; set; }

        /// <summary>
        /// PD0 Ensemble NAVData
        /// </summary>
        public NAVData NAVData
        {
            get { return _navData; }
            set { _navData = value; }
        }

        /// <summary>
        /// Get/Set BottomTrack
        /// </summary>
        public BottomTrack BottomTrack
        {
            get { return _bottomTrack; }
            set { _bottomTrack = value; }
        }

        /// <summary>
        /// PD0 Ensemble ProfileDouble velocity
        /// </summary>
        public ProfileDouble VelocityProfile
        {
            get { return _velocityProfile; }
            set { _velocityProfile = value; }
        }

        /// <summary>
        /// Get/Set the VelocityProfile for the narrowband profile
        /// </summary>
        public ProfileDouble VelocityProfileNB { get; set; }

        /// <summary>
        /// Get/Set the Profile for the surface layer
        /// </summary>
        public ProfileDouble SurfaceLayerVelocityProfile
        {
            get { return _surfaceLayerVelocityProfile; }
            set { _surfaceLayerVelocityProfile = value; }
        }

        /// <summary>
        /// PD0 Ensemble ProfileInt Correlation
        /// </summary>
        public ProfileInt CorrelationProfile
        {
            get { return _correlationProfile; }
            set { _correlationProfile = value; }
        }

        /// <summary>
        /// Get/Set the CorrelationProfile for the narrowband profile
        /// </summary>
        public ProfileInt CorrelationProfileNB { get; set; }

        /// <summary>
        /// Get/Set the Profile for the surface layer
        /// </summary>
        public ProfileInt SurfaceLayerCorrelationProfile
        {
            get { return _surfaceLayerCorrelationProfile; }
            set { _surfaceLayerCorrelationProfile = value; }
        }

        /// <summary>
        /// PD0 Ensemble ProfileInt Amplitude
        /// </summary>
        public ProfileInt AmplitudeProfile
        {
            get { return _amplitudeProfile; }
            set { _amplitudeProfile = value; }
        }

        /// <summary>
        /// Get/Set the AmplitudeProfile for the narrowband profile
        /// </summary>
        public ProfileInt AmplitudeProfileNB { get; set; }

        /// <summary>
        /// Get/Set the Profile for the surface layer
        /// </summary>
        public ProfileInt SurfaceLayerAmplitudeProfile
        {
            get { return _surfaceLayerAmplitudeProfile; }
            set { _surfaceLayerAmplitudeProfile = value; }
        }

        /// <summary>
        /// PD0 Ensemble ProfileInt PercentGood
        /// </summary>
        public ProfileInt PercentGoodProfile
        {
            get { return _percentGoodProfile; }
            set { _percentGoodProfile = value; }
        }

        /// <summary>
        /// Get/Set the PercentGoodProfile for the narrowband profile
        /// </summary>
        public ProfileInt PercentGoodProfileNB { get; set; }

        /// <summary>
        /// Get/Set PercentGoodProfile - Surface Layer
        /// </summary>
        public ProfileInt SurfaceLayerPercentGoodProfile
        {
            get { return _surfaceLayerPercentGoodProfile; }
            set { _surfaceLayerPercentGoodProfile = value; }
        }

        /// <summary>
        /// Get/Set ProfileInt Status
        /// </summary>
        public ProfileInt StatusProfile
        {
            get { return _statusProfile; }
            set { _statusProfile = value; }
        }

        /// <summary>
        /// Get/Set the StatusProfile for the narrowband profile
        /// </summary>
        public ProfileInt StatusProfileNB { get; set; }

        /// <summary>
        /// Get/Set OldSectionData
        /// </summary>
        public OldSectionData OldSectionData
        {
            get { return _oldSectionData; }
            set { _oldSectionData = value; }
        }

        /// <summary>
        /// Get/Set SectionData
        /// </summary>
        public SectionData SectionData
        {
            get { return _sectionData; }
            set { _sectionData = value; }
        }


        /// <summary>
        /// PD0 Ensemble GGA data
        /// </summary>
        public Collection<GgaData> GgaData
        {
            get { return _ggaData; }
        }

        /// <summary>
        /// PD0 Ensemble VTG data
        /// </summary>
        public Collection<VtgData> VtgData
        {
            get { return _vtgData; }
        }

        /// <summary>
        /// PD0 Ensemble HDT data
        /// </summary>
        public Collection<HdtData> HdtData
        {
            get { return _hdtData; }
        }

        /// <summary>
        /// PD0 Ensemble DBT data
        /// </summary>
        public Collection<DbtData> DbtData
        {
            get { return _dbtData; }
        }

        /// <summary>
        /// PD0 Ensemble vtg data in the old format
        /// </summary>
        public Collection<OldVtgData> OldVtgData
        {
            get { return _oldVtgData; }
        }

        /// <summary>
        /// Get/Set VerticalBeamLeader
        /// </summary>
        public VerticalBeamLeader VerticalBeamLeader
        {
            get
            {
                return _verticalBeamLeader;
            }
            set
            {
                _verticalBeamLeader = value;
            }
        }

        /// <summary>
        /// VerticalBeamVelocityProfile
        /// </summary>
        public ProfileDouble VerticalBeamVelocityProfile
        {
            get { return _verticalBeamVelocityProfile; }
            set { _verticalBeamVelocityProfile = value; }
        }

        /// <summary>
        /// Get/Set ProfileInt VerticalBeamCorrelationProfile
        /// </summary>
        public ProfileInt VerticalBeamCorrelationProfile
        {
            get { return _verticalBeamCorrelationProfile; }
            set { _verticalBeamCorrelationProfile = value; }
        }

        /// <summary>
        /// Get/Set ProfileInt VerticalBeamAplitudeProfile
        /// </summary>
        public ProfileInt VerticalBeamAplitudeProfile
        {
            get { return _verticalBeamAmplitudeProfile; }
            set { _verticalBeamAmplitudeProfile = value; }
        }

        /// <summary>
        /// Get/Set ProfileInt VerticalBeamPercentGoodProfile
        /// </summary>
        public ProfileInt VerticalBeamPercentGoodProfile
        {
            get { return _verticalBeamPercentGoodProfile; }
            set { _verticalBeamPercentGoodProfile = value; }
        }

        /// <summary>
        /// Get/Set WavesParameters
        /// </summary>
        public WavesParameters WavesParameters
        {
            get { return _wavesParameters; }
            set { _wavesParameters = value; }
        }

        /// <summary>
        /// Get/Set WavesParameters2
        /// </summary>
        public WavesParameters2 WavesParameters2
        {
            get { return _wavesParameters2; }
            set { _wavesParameters2 = value; }
        }

        /// <summary>
        /// Get/Set VerticalBeamRange
        /// </summary>
        public VerticalBeamRange VerticalBeamRange { get; set; }

        /// <summary>
        /// Get/Set DiagnosticData
        /// </summary>
        public DiagnosticData DiagnosticData { get; set; }

        /// <summary>
        /// Get/Set Surface tracking status
        /// </summary>
        public SurfaceTrackStatusData SurfaceTrackStatusData { get; set; }

        /// <summary>
        /// Get/Set Surface tracking commands
        /// </summary>
        public SurfaceTrackCommandsData SurfaceTrackCommandsData { get; set; }

        /// <summary>
        /// Get/Set FlowData
        /// </summary>
        public FlowData FlowData { get; set; }

        /// <summary>
        /// Get RiverRay - Is this data comming from a River Ray
        /// </summary>
        public bool IsFromRiverRay
        {
            get
            {
                bool isFromRiverRay = false;
                if (FixedLeader != null)
                {
                    if (FixedLeader.MajorFirmwareVersion == 44)
                        isFromRiverRay = true;
                }

                return isFromRiverRay;
            }
        }

        /// <summary>
        /// Get/Set Interference Sensing Mode Raw Data
        /// </summary>
        public ISMRawData ISMRawData { get; set; }

        /// <summary>
        /// Get/Set Interference Sensing Mode Attitude Data
        /// </summary>
        public ISMAttitudeData ISMAttitudeData { get; set; }

        /// <summary>
        /// Get/Set Noise SNR Data
        /// </summary>
        public NoiseSnrData NoiseSnrData { get; set; }

        /// <summary>
        /// Get/Set High RSSI Data
        /// </summary>
        public HighRSSIData HighRSSIData { get; set; }

        #endregion

        #region Methods


        /// <summary>
        /// Get the raw encoded data section for an Ensemble section with the specified DataType ID. Raw data is the raw encoded data from
        /// the PDO data. The checksum is not included in the data.
        /// </summary>
        /// <param name="id">Binary data section ID.</param>
        /// <returns>Raw data section with the specified DataType ID in the PD0 file. Returns NULL if the ID was not found.</returns>
        public byte[] GetSection(UInt16 id)
        {

            byte[] dataSection = null;

            for (int index = 0; index < (int)HeaderData.DataTypes; index++)
            {
                int offset = HeaderData.Offset(index);  //Get the location of the data section.

                int size = DataSize(index);     //Get the size of the data section.
                if (DataId(index) == id)    //Check for a match.
                {
                    dataSection = new byte[size];

                    //Copy the bytes.
                    Buffer.BlockCopy(EnsembleDataArray(), offset, dataSection, 0, size);
                    break;
                }
            }

            return dataSection;
        }

        /// <summary>
        /// This function will take the Ensemble TimeStamp and convert it to the correct time using OADate.
        /// This is needed since OADate used the base of 1899/12/30.
        /// </summary>
        /// <param name="ensTimeStamp">Timestamp in ticks</param>
        /// <param name="oaDate">OADate - Day</param>
        /// <param name="oaTime">OADate - Time</param>
        public static void ConvertEnsembleTimeStampToOADateTime(long ensTimeStamp, ref double oaDate, ref double oaTime)
        {

            try
            {
                //Get the date.
                DateTime date = new DateTime(ensTimeStamp); //Get the ensemble timestamp

                //Get the time on the OADate base day.
                DateTime time = new DateTime(1899, 12, 30, date.Hour, date.Minute, date.Second);    //Get only the time.
                time = time.AddMilliseconds(date.Millisecond);  //Add milliseconds

                DateTime justDate = new DateTime(date.Year, date.Month, date.Day);
                oaTime = time.ToOADate();   //Convert to OADate - time only
                oaDate = justDate.ToOADate();   //Convert to OADate - date only

                DateTime datetime = DateTime.FromOADate(oaTime);
            }
            catch (System.Exception)
            {
                //Use the defaults
                DateTime date = DateTime.Now;
                oaTime = date.ToOADate();   //Convert to OADate
                oaDate = date.ToOADate();   //Convert to OADate
            }

        }


        /// <summary>
        /// Cleanup all the data sections.
        /// </summary>
        public void Cleanup()
        {
            HeaderData = null;
            FixedLeader = null;
            FixedLeaderNB = null;

            //WorkHorse Surface Layer
            _surfaceLayerLeader = null;

            _variableLeader = null;
            VariableLeaderNB = null;
            _bottomTrack = null;

            _velocityProfile = null;
            VelocityProfileNB = null;
            _surfaceLayerVelocityProfile = null;

            _correlationProfile = null;
            CorrelationProfileNB = null;
            _surfaceLayerCorrelationProfile = null;

            _amplitudeProfile = null;
            AmplitudeProfileNB = null;
            _surfaceLayerAmplitudeProfile = null;

            _percentGoodProfile = null;
            PercentGoodProfileNB = null;
            _surfaceLayerPercentGoodProfile = null;

            _statusProfile = null;
            StatusProfileNB = null;

            _oldSectionData = null;
            _sectionData = null;

            _ggaData = null;
            _vtgData = null;
            _hdtData = null;
            _dbtData = null;

            _oldVtgData = null;

            //Vertical Beam
            _verticalBeamLeader = null;
            _verticalBeamVelocityProfile = null;
            _verticalBeamCorrelationProfile = null;
            _verticalBeamAmplitudeProfile = null;
            _verticalBeamPercentGoodProfile = null;

            //Sentinel V
            _sentinelVSystemConfiguration = null;
            _sentinelVPingSetup = null;
            _instrumentTransformationMatrix = null;
            _sentinelVADCData = null;
            _sentinelVFeaturesData = null;

            //Waves Data
            _wavesParameters = null;
            _wavesParameters2 = null;

            SurfaceTrackStatusData = null;
            SurfaceTrackCommandsData = null;

            //Cleanup the ensemble data.
            SetEnsembleDataArray(null);
        }

        /// <summary>
        /// Decode ensemble data from encoded binary data
        /// </summary>
        /// <param name="data">byte[]. The raw encoded ensemble data.</param>
        protected override void Decode(byte[] data)
        {
            //Clean up old data
            HeaderData = null;
            FixedLeader = null;
            FixedLeaderNB = null;

            //WorkHorse Surface Layer
            _surfaceLayerLeader = null;

            _variableLeader = null;
            VariableLeaderNB = null;
            _bottomTrack = null;

            _velocityProfile = null;
            VelocityProfileNB = null;
            _surfaceLayerVelocityProfile = null;

            _correlationProfile = null;
            CorrelationProfileNB = null;
            _surfaceLayerCorrelationProfile = null;

            _amplitudeProfile = null;
            AmplitudeProfileNB = null;
            _surfaceLayerAmplitudeProfile = null;

            _percentGoodProfile = null;
            PercentGoodProfileNB = null;
            _surfaceLayerPercentGoodProfile = null;

            _statusProfile = null;
            StatusProfileNB = null;

            _oldSectionData = null;
            _sectionData = null;

            _ggaData = null;
            _vtgData = null;
            _hdtData = null;
            _dbtData = null;

            _oldVtgData = null;

            //Vertical Beam
            _verticalBeamLeader = null;
            _verticalBeamVelocityProfile = null;
            _verticalBeamCorrelationProfile = null;
            _verticalBeamAmplitudeProfile = null;
            _verticalBeamPercentGoodProfile = null;

            //Sentinel V
            _sentinelVSystemConfiguration = null;
            _sentinelVPingSetup = null;
            _instrumentTransformationMatrix = null;
            _sentinelVADCData = null;
            _sentinelVFeaturesData = null;

            //Waves Data
            _wavesParameters = null;
            _wavesParameters2 = null;

            //H1 Data
            NoiseSnrData = null;
            HighRSSIData = null;


            if (data == null)
                return;

            //Decode the Header and Offset table.
            base.Decode(data);

            //Decode the Data for each data type.
            for (int iDataType = 0; iDataType < (int)HeaderData.DataTypes; iDataType++)
            {
                int offset = HeaderData.Offset(iDataType);  //Get the location of the data section.
                int secSize = DataSize(iDataType);   //Get the size of the data section.
                var dataTypeId = (DataTypeId)DataId(iDataType);

                switch (dataTypeId)
                {
                    case DataTypeId.SentinelVSystemConfiguration:
                        _sentinelVSystemConfiguration = new SentinelVSystemConfiguration(data, offset, secSize);
                        break;

                    case DataTypeId.SentinelVPingSetup:
                        _sentinelVPingSetup = new SentinelVPingSetup(data, offset, secSize);
                        break;

                    case DataTypeId.InstrumentTransformationMatrix:
                        _instrumentTransformationMatrix = new InstrumentTransformationMatrix(data, offset, secSize);
                        break;

                    case DataTypeId.SentinelVADCData:
                        _sentinelVADCData = new SentinelVADCData(data, offset, secSize);
                        break;

                    case DataTypeId.SentinelVFeaturesDataID:
                        _sentinelVFeaturesData = new SentinelVFeaturesData(data, offset, secSize);
                        break;

                    case DataTypeId.FixedLeader:
                        //ReSharper - disable EmptyIfStatement
                        if (_variableLeader != null) {} else
                            FixedLeader = new FixedLeader(data, offset, secSize);
                        break;

                    case DataTypeId.FixedLeaderNB:
                        FixedLeaderNB = new FixedLeader(data, offset, secSize);
                        break;

                    case DataTypeId.SurfaceLayerLeader:
                        _surfaceLayerLeader = new SurfaceLayerLeader(data, offset, secSize);
                        break;

                    case DataTypeId.VariableLeader:
                        //ReSharper - disable EmptyIfStatement
                        if (_variableLeader != null) {} else
                            _variableLeader = new VariableLeader(data, offset, secSize, FixedLeader != null ? FixedLeader.MajorFirmwareVersion : (byte)0);
                        break;

                    case DataTypeId.VariableLeaderNB:
                        VariableLeaderNB = new VariableLeader(data, offset, secSize, FixedLeaderNB != null ? FixedLeaderNB.MajorFirmwareVersion : (byte)0);
                        break;

                    case DataTypeId.BottomTrack:
                        _bottomTrack = new BottomTrack(data, offset, secSize);
                        break;

                    case DataTypeId.NAVData:
                        _navData = new NAVData(data, offset, secSize);
                        break;

                    case DataTypeId.VelocityProfile:
                        _velocityProfile = new ProfileDouble(data, offset, secSize, 4);
                        break;
                    case DataTypeId.VelocityProfileNB:
                        VelocityProfileNB = new ProfileDouble(data, offset, secSize, 4);
                        break;

                    case DataTypeId.SurfaceLayerVelocityProfile:
                        _surfaceLayerVelocityProfile = new ProfileDouble(data, offset, secSize, 4);
                        break;

                    case DataTypeId.CorrelationProfile:
                        _correlationProfile = new ProfileInt(data, offset, secSize, 4);
                        break;

                    case DataTypeId.CorrelationProfileNB:
                        CorrelationProfileNB = new ProfileInt(data, offset, secSize, 4);
                        break;

                    case DataTypeId.SurfaceLayerCorrelationProfile:
                        _surfaceLayerCorrelationProfile = new ProfileInt(data, offset, secSize, 4);
                        break;

                    case DataTypeId.AmplitudeProfile:
                        _amplitudeProfile = new ProfileInt(data, offset, secSize, 4);
                        break;

                    case DataTypeId.AmplitudeProfileNB:
                        AmplitudeProfileNB = new ProfileInt(data, offset, secSize, 4);
                        break;

                    case DataTypeId.SurfaceLayerAmplitudeProfile:
                        _surfaceLayerAmplitudeProfile = new ProfileInt(data, offset, secSize, 4);
                        break;

                    case DataTypeId.PercentGoodProfile:
                        _percentGoodProfile = new ProfileInt(data, offset, secSize, 4);
                        break;

                    case DataTypeId.PercentGoodProfileNB:
                        PercentGoodProfileNB = new ProfileInt(data, offset, secSize, 4);
                        break;

                    case DataTypeId.SurfaceLayerPercentGoodProfile:
                        _surfaceLayerPercentGoodProfile = new ProfileInt(data, offset, secSize, 4);
                        break;

                    case DataTypeId.StatusProfile:
                        _statusProfile = new ProfileInt(data, offset, secSize, 4);
                        break;

                    case DataTypeId.StatusProfileNB:
                        StatusProfileNB = new ProfileInt(data, offset, secSize, 4);
                        break;

                    case DataTypeId.OldSectionData:
                        _oldSectionData = new OldSectionData(data, offset, secSize);
                        break;

                    case DataTypeId.SectionData:
                        _sectionData = new SectionData(data, offset, secSize);
                        break;

                    case DataTypeId.NmeaData:
                        var nmeaHeader = new NmeaData(data, offset, secSize);

                        if (nmeaHeader.NmeaId == 104u)    //See if this is a GGA string.
                        {
                            if (_ggaData == null)
                                _ggaData = new Collection<GgaData>();

                            var ggaData = new GgaData(data, offset, secSize);
                            _ggaData.Add(ggaData);
                        }
                        else if (nmeaHeader.NmeaId == 105u)   //See if this is a VTG string.
                        {
                            if (_vtgData == null)
                                _vtgData = new Collection<VtgData>();

                            var vtgData = new VtgData(data, offset, secSize);
                            _vtgData.Add(vtgData);
                        }
                        else if (nmeaHeader.NmeaId == 106u)   //See if this is a HDT string.
                        {
                            if (_hdtData == null)
                                _hdtData = new Collection<HdtData>();

                            var hdtData = new HdtData(data, offset, secSize);
                            _hdtData.Add(hdtData);
                        }
                        else if (nmeaHeader.NmeaId == 107u)   //See if this is a DBT string.
                        {
                            if (_dbtData == null)
                                _dbtData = new Collection<DbtData>();

                            var dbtData = new DbtData(data, offset, secSize);
                            _dbtData.Add(dbtData);
                        }
                        else if (nmeaHeader.NmeaId == 101u) //See if this is an OldVtg string
                        {
                            if (_oldVtgData == null)
                                _oldVtgData = new Collection<OldVtgData>();

                            var vtgData = new OldVtgData(data, offset, secSize);
                            _oldVtgData.Add(vtgData);
                        }

                        break;

                    //Begin Vertical Beam
                    case DataTypeId.VerticalBeamLeader:
                        _verticalBeamLeader = new VerticalBeamLeader(data, offset, secSize);
                        break;

                    case DataTypeId.VerticalBeamVelocityProfile:
                        _verticalBeamVelocityProfile = new ProfileDouble(data, offset, secSize, 1);
                        break;

                    case DataTypeId.VerticalBeamCorrelationProfile:
                        _verticalBeamCorrelationProfile = new ProfileInt(data, offset, secSize, 1);
                        break;

                    case DataTypeId.VerticalBeamAmplitudeProfile:
                        _verticalBeamAmplitudeProfile = new ProfileInt(data, offset, secSize, 1);
                        break;

                    case DataTypeId.VerticalBeamPercentGoodProfile:
                        _verticalBeamPercentGoodProfile = new ProfileInt(data, offset, secSize, 1);
                        break;
                        //End Vertical Beam

                    case DataTypeId.WavesParameters:
                        _wavesParameters = new WavesParameters(data, offset, secSize);
                        break;

                    case DataTypeId.WavesParameters2:
                        _wavesParameters2 = new WavesParameters2(data, offset, secSize);
                        break;

                    case DataTypeId.VerticalBeamRange:
                        VerticalBeamRange = new VerticalBeamRange(data, offset, secSize);
                        break;

                    case DataTypeId.DiagnosticData:
                        DiagnosticData = new DiagnosticData(data, offset, secSize);
                        break;

                    case DataTypeId.SurfaceTrackStatus:
                        SurfaceTrackStatusData = new SurfaceTrackStatusData(data, offset, secSize);
                        break;

                    case DataTypeId.SurfaceTrackCommands:
                        SurfaceTrackCommandsData = new SurfaceTrackCommandsData(data, offset, secSize);
                        break;

                    case DataTypeId.FlowData:
                        FlowData = new FlowData(data, offset, secSize);
                        break;

                        //The old interference table format.
                    case DataTypeId.ISMRawData:
                        ISMRawData = new ISMRawData(data, offset, secSize);
                        break;

                    case DataTypeId.ISMAttitudeData:
                        ISMAttitudeData = new ISMAttitudeData(data, offset, secSize);
                        break;

                    case DataTypeId.HighRSSIData:
                        HighRSSIData = new HighRSSIData(data, offset, secSize);
                        break;

                    case DataTypeId.NoiseSnrData:
                        NoiseSnrData = new NoiseSnrData(data, offset, secSize);
                        break;


                    default:    //Ignore any other data section.
                        break;
                }
            }
        }

        #endregion
    }
}
