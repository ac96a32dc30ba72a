using System;
using System.Globalization;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Data.PDDriver
{
    /// <summary>
    /// Basic ADCP fixed leader data.
    /// </summary>
    public class FixedLeader
    {
        private byte[] _data;
        private readonly int _offset;
        private readonly int _size;
        private int _index;
        private double _beamAngle;
        private int _frequency;


        /// <summary>
        /// Basic ADCP fixed leader.
        /// </summary>
        /// <param name="data">byte array of raw data values obtained from the ADCP.</param>
        /// <param name="offset">Offset (starting point) for the fixed leader data.</param>
        /// <param name="size">The number of bytes to be used from the array.</param>
        public FixedLeader(byte[] data, int offset, int size)
        {
            _data = data;
            _size = size;
            _offset = offset;
            _index = _offset + 4;
            ushort config0 = BitConverter.ToUInt16(_data, _index);

            // Beam Angle
            BeamAngleType beamAngleType = (BeamAngleType)(config0 & 0x0300);
            switch (beamAngleType)
            {
                case BELTAVEL.Data.PDDriver.BeamAngleType.Angle15Deg:
                    _beamAngle = 15.0;
                    break;
                
                case BELTAVEL.Data.PDDriver.BeamAngleType.Angle20Deg:
                    _beamAngle = 20.0;
                    break;

                case BELTAVEL.Data.PDDriver.BeamAngleType.Angle30Deg:
                    _beamAngle = 30.0;
                    break;

                // 25 or 40 degree (VM, Workhorse)
                case BELTAVEL.Data.PDDriver.BeamAngleType.OtherAngle:
                    // VM commands always either 25 or 40, use configuration
                    if ((MajorFirmwareVersion == 11) || (MajorFirmwareVersion == 66)) // WA or WH
                    {
                        _beamAngle = 25.0;
                    }
                    else
                    {
                        _beamAngle = 40.0;
                    }
                    break;
                
                default:
                    _beamAngle = double.NaN;
                    break;
            }

            // Override beam angle with real angle if it is defined
            if (MajorFirmwareVersion == 47) // OS32 / Surveyor
            {
                _beamAngle = BeamAngleDeg;
            }
            else if (MajorFirmwareVersion == 61)
            {
                _beamAngle = 20.0;
            }

            // Frequency
            FrequencyType frequencyType = (FrequencyType)(config0 & 0x0007);
            switch (frequencyType)
            {
                case BELTAVEL.Data.PDDriver.FrequencyType.Freq38Khz:   // 38400
                    _frequency = 38400;
                    break;

                case BELTAVEL.Data.PDDriver.FrequencyType.Freq75Khz:   // 76800
                    _frequency = 76800;
                    break;

                case BELTAVEL.Data.PDDriver.FrequencyType.Freq150Khz:   // 153600
                    _frequency = 153600;
                    break;

                case BELTAVEL.Data.PDDriver.FrequencyType.Freq300Khz:  // 307200
                    _frequency = 307200;
                    break;

                case BELTAVEL.Data.PDDriver.FrequencyType.Freq600Khz:  // 614400
                    _frequency = 614400;
            
                    // Check if it's OS or Surveyor600K model
                    if ((MajorFirmwareVersion == 47) || (MajorFirmwareVersion == 66))
                    {
                        _frequency = 491520;
                    }
                    break;
                
                case BELTAVEL.Data.PDDriver.FrequencyType.Freq1200Khz: // 1228800
                    _frequency = 1228800;

                    // Check if it's OS or Surveyor model
                    if ((MajorFirmwareVersion == 47) || (MajorFirmwareVersion == 66))
                    {
                        _frequency = 983040;
                    }
                    break;

                case BELTAVEL.Data.PDDriver.FrequencyType.Freq2400Khz: // 2457600
                    _frequency = 2457600;
                    break;
                
                default:
                    _frequency = -1;
                    break;
            }

            // NB For MainsailTM override fixed leader config frequency
            if (MajorFirmwareVersion == 31) // MAINSAIL V
            {
                _frequency = 2000000;
            }

            if (MajorFirmwareVersion == 61) // WHB
            {
                _frequency = 44000;
            }
        }

        /// <summary>
        /// This destructor method exists to insure that the program removes the
        /// retained memory for the object.  
        /// </summary>
        ~FixedLeader()
        {
            _data = null;
        }

        #region Properties

        /// <summary>
        /// The number of bytes used for the fixed leader.
        /// </summary>
        public int Size
        {
            get { return _size; }
        }

        /// <summary>
        /// The firmware version of the instrument.
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                _index = _offset + 2;
                return _data[_index].ToString("F0", CultureInfo.InvariantCulture) + "." + 
                    _data[_index + 1].ToString("00", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Major firmware version.
        /// </summary>
        /// <remarks>
        /// Normally, this propoerty is used to get the value.  
        /// When setting this property, it is usually done during the testing.
        /// </remarks>
        public int MajorFirmwareVersion
        {
            get
            {
                _index = _offset + 2;
                return _data[_index];
            }

            set
            {
                _index = _offset + 2;
                _data[_index] = (byte)value;
            }
        }

        /// <summary>
        /// Firmware revision.
        /// </summary>
        /// <remarks>
        /// Normally, this propoerty is used to get the value.  
        /// When setting this property, it is usually done during the testing.
        /// </remarks>
        public int FirmwareRevision
        {
            get
            {
                _index = _offset + 3;
                return _data[_index];
            }
            set 
            {
                _index = _offset + 3;
                _data[_index] = (byte)value;
            }
        }

        /// <summary>
        /// Raw configuration data from the ADCP.
        /// </summary>
        /// <remarks>
        /// This property may be needed when passing the fixed leader to
        /// unmanaged code.
        /// </remarks>
        public ushort RawConfiguration
        {
            get
            {
                _index = _offset + 4;
                return BitConverter.ToUInt16(_data, _index);
            }
        }

        /// <summary>
        /// Beam angle.
        /// </summary>
        public double BeamAngle
        {
            set 
            {
                _beamAngle = value;
                int rawConfiguration = RawConfiguration;
                rawConfiguration &= 0xf0ff; // Mask out old beam angle

                // Set new value
                if (value.Equals(15))
                {
                    rawConfiguration |= 0x0000;
                }
                else if (value.Equals(25))
                {
                    rawConfiguration |= 0x0700;
                }
                else if (value.Equals(20))
                {
                    rawConfiguration |= 0x0100;
                }
                else if (value.Equals(30))
                {
                    rawConfiguration |= 0x0200;
                }
                else
                {
                    rawConfiguration |= 0x0300;
                }

                // Write value into buffer
                _index = _offset + 4;
                Buffer.BlockCopy(BitConverter.GetBytes(rawConfiguration), 0, _data, _index, 2);

                // Set real beam angle if it is contained in the fixed leader
                _index = _offset + 58;
                if (_size > 58)
                {
                    _data[_index] = (byte)value;
                }
            }

            get { return _beamAngle; }
        }

        /// <summary>
        /// The number of beams used.
        /// </summary>
        public int BeamCount
        {
            get
            {
                return ((RawConfiguration & 0x1000) == 0) ? 4 : 5;
            }
            set
            {
                int rawConfiguration = RawConfiguration;
                rawConfiguration &= 0x0fff; // Mask out old beam count

                // Set new value
                if (value.Equals(5))
                {
                    rawConfiguration |= 0x5000;
                }
                else
                {
                    rawConfiguration |= 0x4000;
                }

                // Write value into buffer
                _index = _offset + 4;
                Buffer.BlockCopy(BitConverter.GetBytes(rawConfiguration), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// Horizontal or vertical.
        /// </summary>
        /// <remarks>
        /// Beam arrangement (concave/convex) is relative to orientation.
        /// </remarks>
        public OrientationType Orientation
        {
            get
            {
                int orientation = ((RawConfiguration & 0x0080) > 0) ? 1 : 0;

                // Set orientation to horizontal for Workhorse
                // because bit 7 may also be used on the Workhorse.
                if ((MajorFirmwareVersion == 11) || (MajorFirmwareVersion == 28))
                {
                    return OrientationType.Horizontal;
                }

                return (OrientationType)orientation;
            }

            set 
            {
                int rawConfiguration = RawConfiguration;

                // Verify that value is 0 or else set to 1
                int newValue = ((int)value == 0) ? 0 : 1;
                rawConfiguration = (newValue == 0) ? rawConfiguration &= 0xff7f : rawConfiguration |= 0x0080;

                // Write value into buffer
                _index = _offset + 4;
                Buffer.BlockCopy(BitConverter.GetBytes(rawConfiguration), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// Concave or convex beams.
        /// </summary>
        /// <remarks>
        /// Beam arrangement (concave/convex) is relative to orientation.
        /// </remarks>
        public GeometryType Geometry
        {
            get
            {
                return ((RawConfiguration & 0x0008) > 0) ? GeometryType.Convex : GeometryType.Concave;
            }
        }

        /// <summary>
        /// Sensor configuration.
        /// </summary>
        public SensorConfigType SensorConfig
        {
            get 
            {
                return (SensorConfigType)(((RawConfiguration & 0x0030) >> 4) + 1);
            }
        }

        /// <summary>
        /// System frequency in Hz.
        /// </summary>
        public int Frequency
        {
            get
            {
                return _frequency;
            }
            set 
            {
                _frequency = value;
                int rawConfiguration = RawConfiguration;
                rawConfiguration &= 0xfff8; // Mask out frequency

                if (value == 38400)
                {
                    rawConfiguration |= 0x0006;
                }
                else if ((value >= 70000) && (value < 100000))
                {
                    rawConfiguration |= 0x0000;
                }
                else if ((value >= 100000) && (value < 200000))
                {
                    rawConfiguration |= 0x0001;
                } 
                else if ((value >= 250000) && (value < 307201))
                {
                    rawConfiguration |= 0x0002;
                }   
                else if ((value >= 307201) && (value < 491521))
                {
                    rawConfiguration |= 0x0003;
                } 
                else if ((value >= 491521) && (value < 1966081))
                {
                    rawConfiguration |= 0x0004;
                } 
                else if ((value >= 1966081) && (value < 2500000))
                {
                    rawConfiguration |= 0x0005;
                }

                // Write value into buffer
                _index = _offset + 4;
                Buffer.BlockCopy(BitConverter.GetBytes(rawConfiguration), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// Frequency code from the configuration.
        /// </summary>
        public FrequencyType FrequencyType
        {
            get
            {
                return (FrequencyType)(RawConfiguration & 0x0007);
            }
        }



        /// <summary>
        /// Attached transducer.
        /// </summary>
        /// <remarks><see langword="true"/> if transducers are attached.</remarks>
        public bool TransducersAttached
        {
            get
            {
                return (RawConfiguration & 0x0040) > 0;
            }
        }

        /// <summary>
        /// Real or simulated data.
        /// </summary>
        /// <remarks><see langword="true"/> if the data collected is simulated data.</remarks>
        public bool Simulated
        {
            get
            {
                _index = _offset + 6;
                return _data[_index] != 0;
            }
        }

        /// <summary>
        /// Lag code elements
        /// </summary>
        public int LagCodeElements
        {
            get
            {
                _index = _offset + 7;
                return _data[_index];
            }

            set 
            {
                _index = _offset + 7;
                _data[_index] = (byte)value;
            }
        }

        /// <summary>
        /// Number of beams.
        /// </summary>
        /// <remarks>
        /// The number of beams used in measurement.
        /// </remarks>
        public int Beams
        {
            get
            {
                _index = _offset + 8;
                return _data[_index];
            }
            set
            {
                _index = _offset + 8;
                _data[_index] = (byte)value;
            }
        }

        /// <summary>
        /// Number of depth cells.
        /// </summary>
        public int DepthCells
        {
            get
            {
                _index = _offset + 9;
                return _data[_index];
            }
            set 
            {
                _index = _offset + 9;
                _data[_index] = (byte)value;
            }
        }

        /// <summary>
        /// Pings.
        /// </summary>
        public int Pings
        {
            get
            {
                _index = _offset + 10;
                return BitConverter.ToUInt16(_data, _index);
            }
            set 
            {
                _index = _offset + 10;
                Buffer.BlockCopy(BitConverter.GetBytes(value), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// Depth cell size.
        /// </summary>
        /// <remarks>
        /// In meters.
        /// </remarks>
        public double DepthCellSize
        {
            get 
            {
                _index = _offset + 12;
                return Units.FromCenti(BitConverter.ToUInt16(_data, _index));
            }
            set 
            {
                _index = _offset + 12;
                Buffer.BlockCopy(BitConverter.GetBytes((ushort)Units.ToCentiRound(value)), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// Blank after transmit.
        /// </summary>
        /// <remarks>
        /// In meters.
        /// </remarks>
        public double Blank
        {
            get 
            {
                _index = _offset + 14;
                return Units.FromCenti(BitConverter.ToUInt16(_data, _index));
            }
            set 
            {
                _index = _offset + 14;
                Buffer.BlockCopy(BitConverter.GetBytes((ushort)Units.ToCentiRound(value)), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// Profiling mode.
        /// </summary>
        public int Mode
        {
            get
            {
                _index = _offset + 16;
                return _data[_index];
            }

            set 
            {
                _index = _offset + 16;
                _data[_index] = (byte)value;
            }
        }

        /// <summary>
        /// Minimum correlation.
        /// </summary>
        public int MinCorrelation
        {
            get
            {
                _index = _offset + 17;
                return _data[_index];
            }

            set
            {
                _index = _offset + 17;
                _data[_index] = (byte)value;
            }
        }

        /// <summary>
        /// COde repetitions.
        /// </summary>
        public int CodeRepetitions
        {
            get
            {
                _index = _offset + 18;
                return _data[_index];
            }

            set 
            {
                _index = _offset + 18;
                _data[_index] = (byte)value;
            }
        }

        /// <summary>
        /// Minimum percentage good.
        /// </summary>
        public decimal MinPercentGood
        {
            get
            {
                _index = _offset + 19;
                return (decimal)_data[_index];
            }

            set 
            {
                _index = _offset + 19;
                _data[_index] = (byte)value;
            }
        }

        /// <summary>
        /// Maximum error velocity.
        /// </summary>
        /// <remarks>
        /// In meters per second.
        /// </remarks>
        public double MaxErrorVelocity
        {
            get
            {
                _index = _offset + 20;
                return Units.FromMilli(BitConverter.ToUInt16(_data, _index));
            }

            set 
            {
                _index = _offset + 20;
                Buffer.BlockCopy(BitConverter.GetBytes((ushort)Units.ToMilliRound(value)), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// Time between ping groups.
        /// </summary>
        public TimeSpan PingInterval
        {
            get
            {
                _index = _offset + 22;
                return new TimeSpan(0, 0, _data[_index], _data[_index+1], _data[_index+2] * 10);
            }
            set 
            {
                _index = _offset + 22;
                _data[_index] = (byte)value.Minutes;
                _data[_index+1] = (byte)value.Seconds;
                _data[_index+2] = (byte)(value.Milliseconds / 10);
            }
        }

        /// <summary>
        /// Coordinate transform type.
        /// </summary>
        public CoordinateType CoordinateTransform
        {
            set 
            {
                _index = _offset + 25;
                int transform = _data[_index];
                _data[_index] = (byte)((transform & 0xe7) | (byte)((int)value << 3));
            }
            get
            {
                _index = _offset + 25;
                return (CoordinateType)((_data[_index] & 0x18) >> 3);
            }
        }

        /// <summary>
        /// The bit that indicates if tilts were used.
        /// </summary>
        /// <remarks>
        /// It takes into account the instrument orientation with
        /// mounting, using tilts, and the tilt sensor.
        /// </remarks>
        public bool TiltsUsed
        {
            get
            {
                _index = _offset + 25;
                return (_data[_index] & 0x04) > 0;
            }
            set 
            {
                _index = _offset + 25;
                int transform = _data[_index];
                _data[_index] = (byte)((transform & 0xfb) | ((value ? 1 : 0) << 2));
            }
        }

        /// <summary>
        /// Bin mapping.
        /// </summary>
        public bool BinMapping
        {
            get
            {
                _index = _offset + 25;
                return (_data[_index] & 0x01) > 0;
            }
            set 
            {
                _index = _offset + 25;
                int transform = _data[_index];
                _data[_index] = (byte)((transform & 0xfe) | ((value ? 1 : 0) << 0));
            }
        }

        /// <summary>
        /// Three beam solutions.
        /// </summary>
        public bool ThreeBeamSolution
        {
            get
            {
                _index = _offset + 25;
                return (_data[_index] & 0x02) > 0;
            }
            set 
            {
                _index = _offset + 25;
                int transform = _data[_index];
                _data[_index] = (byte)((transform & 0xfd) | ((value ? 1 : 0) << 1));
            }
        }

        /// <summary>
        /// Heading alignment from physical mounting.
        /// </summary>
        /// <remarks>
        /// In units of degrees.
        /// </remarks>
        public double HeadingAlignment
        {
            get
            {
                _index = _offset + 26;
                return Units.FromCenti(BitConverter.ToInt16(_data, _index));
            }

            set 
            {
                _index = _offset + 26;
                Buffer.BlockCopy(BitConverter.GetBytes((ushort)Units.ToCentiRound(value)), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// Heading bias.
        /// </summary>
        /// <remarks>
        /// In units of degrees.
        /// </remarks>
        public double HeadingBias
        {
            get
            {
                _index = _offset + 28;
                return Units.FromCenti(BitConverter.ToInt16(_data, _index));
            }

            set 
            {
                _index = _offset + 28;
                Buffer.BlockCopy(BitConverter.GetBytes((ushort)Units.ToCentiRound(value)), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// The sensors used.
        /// </summary>
        public SensorTypes UsedSensors
        {
            get
            {
                _index = _offset + 30;
                return (SensorTypes)_data[_index];
            }
        }

        /// <summary>
        /// The real time sensors available.
        /// </summary>
        public SensorTypes AvailableSensors
        {
            get
            {
                _index = _offset + 31;
                return (SensorTypes)_data[_index];
            }
        }

        /// <summary>
        /// Indicates if the depth sensor is available.
        /// </summary>
        public bool DepthSensorAvailable
        {
            get
            {
                return (((int)AvailableSensors & 0x20) > 0);
            }
        }

        /// <summary>
        /// Indicates if the depth sensor is used.
        /// </summary>
        public bool DepthSensorUsed
        {
            get
            {
                return (((int)UsedSensors & 0x20) > 0);
            }
        }

        /// <summary>
        /// Indicates if the heading sensor is available.
        /// </summary>
        public bool HeadingSensorAvailable
        {
            get
            {
                return (((int)AvailableSensors & 0x10) > 0);
            }
        }

        /// <summary>
        /// Indicates if the heading sensor is used.
        /// </summary>
        public bool HeadingSensorUsed
        {
            get
            {
                return (((int)UsedSensors & 0x10) > 0);
            }
        }

        /// <summary>
        /// Indicates if the pitch sensor is available.
        /// </summary>
        public bool PitchSensorAvailable
        {
            get
            {
                return (((int)AvailableSensors & 0x8) > 0);
            }
        }

        /// <summary>
        /// Indicates if the pitch sensor is used.
        /// </summary>
        public bool PitchSensorUsed
        {
            get
            {
                return (((int)UsedSensors & 0x8) > 0);
            }
        }

        /// <summary>
        /// Indicates if the roll sensor is available.
        /// </summary>
        public bool RollSensorAvailable
        {
            get
            {
                return (((int)AvailableSensors & 0x4) > 0);
            }
        }

        /// <summary>
        /// Indicates if the roll sensor is used.
        /// </summary>
        public bool RollSensorUsed
        {
            get
            {
                return (((int)UsedSensors & 0x4) > 0);
            }
        }

        /// <summary>
        /// Indicates if the salinity sensor is available.
        /// </summary>
        public bool SalinitySensorAvailable
        {
            get
            {
                return (((int)AvailableSensors & 0x2) > 0);
            }
        }

        /// <summary>
        /// Indicates if the salinity sensor is used.
        /// </summary>
        public bool SalinitySensorUsed
        {
            get
            {
                return (((int)UsedSensors & 0x2) > 0);
            }
        }

        /// <summary>
        /// Indicates if the temperature sensor is available.
        /// </summary>
        public bool TemperatureSensorAvailable
        {
            get
            {
                return (((int)AvailableSensors & 0x1) > 0);
            }
        }

        /// <summary>
        /// Indicates if the temperature sensor is used.
        /// </summary>
        public bool TemperatureSensorUsed
        {
            get
            {
                return (((int)UsedSensors & 0x1) > 0);
            }
        }

        /// <summary>
        /// Distance to the middle of the first cell.
        /// </summary>
        /// <remarks>
        /// In meters.
        /// </remarks>
        public double FirstCellRange
        {
            get
            {
                _index = _offset + 32;
                return Units.FromCenti(BitConverter.ToInt16(_data, _index));
            }
            set 
            {
                _index = _offset + 32;
                Buffer.BlockCopy(BitConverter.GetBytes((ushort)Units.ToCentiRound(value)), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// Xmit pulse length.
        /// </summary>
        public double TransmitPulseLength
        {
            get
            {
                _index = _offset + 34;
                return Units.FromCenti(BitConverter.ToInt16(_data, _index));
            }
            set
            {
                _index = _offset + 34;
                Buffer.BlockCopy(BitConverter.GetBytes((ushort)Units.ToCentiRound(value)), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// Use layer for false target detection, first bin.
        /// </summary>
        /// <remarks>
        /// This will be set to zero if the Firmware version is less than WHRetro (15).
        /// </remarks>
        public int ReferenceLayerFirstBin
        {
            get
            {
                _index = _offset + 36;
                return _data[_index];
            }

            set 
            {
                _index = _offset + 36;
                _data[_index] = (byte)value;
            }
        }

        /// <summary>
        /// Use layer for false target detection, last bin.
        /// </summary>
        /// <remarks>
        /// This will be set to zero if the Firmware version is less than WHRetro (15).
        /// </remarks>
        public int ReferenceLayerLastBin
        {
            get
            {
                _index = _offset + 37;
                return _data[_index];
            }

            set 
            {
                _index = _offset + 37;
                _data[_index] = (byte)value;
            }
        }

        /// <summary>
        /// False target threshold.
        /// </summary>
        /// <remarks>
        /// This will be set to zero if the Firmware version is less than WHRetro (15).
        /// </remarks>
        public int FalseTargetThreshold
        {
            get
            {
                _index = _offset + 38;
                return _data[_index];
            }

            set 
            {
                _index = _offset + 38;
                _data[_index] = (byte)value;
            }
        }

        /// <summary>
        /// Lag range.
        /// </summary>
        /// <remarks>
        /// This will be set to zero if the Firmware version is less than WHRetro (15).
        /// </remarks>
       public double LagRange
       {
           get
           {
               _index = _offset + 40;
               return Units.FromCenti(BitConverter.ToInt16(_data, _index));
           }

           set 
           {
               _index = _offset + 40;
               Buffer.BlockCopy(BitConverter.GetBytes((ushort)Units.ToCentiRound(value)), 0, _data, _index, 2);
           }
       }

        /// <summary>
        /// The serial number char array.
        /// </summary>
       public byte CpuSer6
       {
           get
           {
               _index = _offset + 42 + 6;
               return _data[_index];
           }
           set
           {
               _index = _offset + 42 + 6;
               _data[_index] = (byte)value;
           }
       }

        /// <summary>
        /// The serial number char array.
        /// </summary>
        public byte CpuSer7
        {
            get
            {
                _index = _offset + 42 + 7;
                return _data[_index];
            }
            set
            {
                _index = _offset + 42 + 7;
                _data[_index] = (byte)value;
            }
        }

        /// <summary>
        /// The serial number char array.
        /// </summary>
        public byte CpuSer5
        {
            get
            {
                _index = _offset + 42 + 5;
                return _data[_index];
            }
            set
            {
                _index = _offset + 42 + 5;
                _data[_index] = (byte)value;
            }
        }

        /// <summary>
        /// The serial number char array.
        /// </summary>
        public byte CpuSer4
        {
            get
            {
                _index = _offset + 42 + 4;
                return _data[_index];
            }
            set
            {
                _index = _offset + 42 + 4;
                _data[_index] = (byte)value;
            }
        }

        /// <summary>
        /// The CPU serial number.
        /// </summary>
        public string CpuSerialNumber
        {
            get
            {
                string serialNumber = string.Empty;

                if (_size > 50)
                {
                    // Seek to serial number
                    _index = _offset + 42;

                    // Serial number (8 bytes) as hex text
                    for (int j = 0; j < 8; j++)
                    {
                        serialNumber += _data[_index].ToString("X2", CultureInfo.InvariantCulture);
                        _index++;
                    }
                }

                return serialNumber;
            }

            set
            {
                if (string.IsNullOrEmpty(value)) return;
                if (_size <= 50) return;

                try
                {
                    // Seek to serial number
                    _index = _offset + 42;

                    // Serial number (8 bytes) from hex text
                    string serial = value;
                    while (serial.Length > 0)
                    {
                        if (serial.Length >= 2)
                        {
                            int serialByte = Convert.ToInt32(serial.Substring(0, 2), 16);
                            _data[_index] = (byte)serialByte;
                            serial = serial.Substring(2);
                            _index++;

                            // Do not write any more than 8
                            if (_index == _offset + 42 + 8)
                            {
                                break;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// The bandwidth control.
        /// </summary>
        public int Bandwidth
        {
            get
            {
                _index = _offset + 50;
                if (_size >= 52)
                {
                    return BitConverter.ToInt16(_data, _index);
                }
                return 0;
            }
            set
            {
                _index = _offset + 50;
                Buffer.BlockCopy(BitConverter.GetBytes((ushort)value), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// The power level.
        /// </summary>
        public double PowerLevel
        {
            get
            {
                _index = _offset + 52;
                if (_size >= 52)
                {
                    return _data[_index];
                }
                return Double.NaN;
            }

            set
            {
                _index = _offset + 52;
                _data[_index] = (byte)value;
            }
        }

        /// <summary>
        /// The Serial Number of the board.
        /// </summary>
        /// <remarks>
        /// This will be zero if the Firmware version is less than WHRetro (15).
        /// </remarks>
        public uint SerialNumber
        {
            get
            {
                _index = _offset + 54;
                if (_size >= 58)
                    return BitConverter.ToUInt32(_data, _index);
                return 0;
            }
            set 
            {
                _index = _offset + 54;
                if (_size >= 58)
                    Buffer.BlockCopy(BitConverter.GetBytes(value), 0, _data, _index, 4);
            }
        }

        /// <summary>
        /// ADCP configuration beam angle (in degrees).
        /// </summary>
        /// <remarks>
        /// Set to 0 for all systems which do not support this configuration.
        /// </remarks>
        public double BeamAngleDeg
        {
            get
            {
                _index = _offset + 58;
                if (_size >= 58)
                    return _data[_index];
                return Double.NaN;
            }
            set
            {
                if (_size >= 58)
                {
                    _index = _offset + 58;
                    _data[_index] = (byte)value;
                }
            }
        }


        /// <summary>
        /// The ranges in meters to the center of each depth cell.
        /// </summary>
        public double[] CellRanges
        {
            get 
            {
                // Create a return array
                double[] arrValues = null;

                // Get the depth cell size and bin counts
                double cellSize = this.DepthCellSize;
                int cells = this.DepthCells;

                if (cells > 0)
                {
                    // Create array if we have data
                    arrValues = new double[cells];

                    for (int bin = 0; bin < cells; bin++)
                    {
                        arrValues[bin] = this.FirstCellRange + (bin * cellSize);
                    }
                }

                return arrValues;
            }
        }

        /// <summary>
        /// The number of pings per ensemble.
        /// </summary>
        public int PingsPerEnsmbleSetting
        {
            get
            {
                if ((MajorFirmwareVersion == 61) || (MajorFirmwareVersion == 153)) // WHB or Pinpoint
                {
                    _index = _offset + 60;
                    short samples = BitConverter.ToInt16(_data, _index);
                    if (samples == 0) samples = 1;
                    return samples;
                }
                return 0;
            }
            set
            {
                if ((MajorFirmwareVersion == 61) || (MajorFirmwareVersion == 153)) // WHB or Pinpoint
                {
                    _index = _offset + 60;
                    Buffer.BlockCopy(BitConverter.GetBytes((ushort)value), 0, _data, _index, 2);
                }
            }
        }
        #endregion


    }
}
