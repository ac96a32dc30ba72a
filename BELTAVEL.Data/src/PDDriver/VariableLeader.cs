namespace BELTAVEL.Data.PDDriver
{
    using System;
    using BELTAVEL.Data.DataTypes;

    /// <summary>
    /// Provides data access to the variable leader data of the current Data Block.
    /// </summary>
    /// <remarks>
    /// Variable Leader data structures are used for parsing variable leader data provided by the serial data stream of the
    /// ADCP.
    /// </remarks>
    public class VariableLeader
    {
        private byte[] _data;
        private readonly int _offset;
        private readonly int _size;
        private int _index;
        private long _timestamp;

        private readonly bool _isVoltageValid;
        private readonly double _voltageOffset;
        private readonly double _voltageScale = 0.1;
        private readonly int _fwVersion;

        /// <summary>
        /// Initializes a new instance of the <see cref="VariableLeader"/> class.
        /// </summary>
        /// <param name="data">array of bytes containing the full data block data.</param>
        /// <param name="offset">the offset into the data block where the variable leader data can be found.</param>
        /// <param name="size">the size of the variable leader data in bytes.</param>
        /// <param name="fwVersion">The firmware version of the instrument.</param>
        public VariableLeader(byte[] data, int offset, int size, int fwVersion)
        {
            _data = data;
            _size = size;
            _offset = offset;
            _index = _offset + 4;

            // Decode Timestamp
            DateTime time = new DateTime(0);

            // If data doesn't have 20th century trimmed off.
            if (_data[_index + 1] != 0)
            {
                // Trim off century, and adjust.
                int year = _data[_index];
                year += year >= 70 ? 1900 : 2000;

                // IF year is above 2038 (do to platform time constraints) just say the
                // instrument didn't have a clock.
                if (year >= 2038)
                {
                    year = 1970;
                }

                time = time.AddYears(year - 1);
                time = time.AddMonths(_data[_index + 1] - 1);
            }
            else
            {
                // If old data, offset to 1969.
                time = time.AddYears(1969);
            }

            _index += 2;

            if (_data[_index] > 0)
            {
                time = time.AddDays(_data[_index] - 1.0);
            }

            _index += 1;

            time = time.AddHours(_data[_index]);

            _index += 1;
            time = time.AddMinutes(_data[_index]);

            _index += 1;
            time = time.AddSeconds(_data[_index]);

            _index += 1;
            time = time.AddMilliseconds(_data[_index] * 10);
            _index += 1;

            _timestamp = time.Ticks;

            // Voltage begins valid, no offset, and is a standard scale.
            _isVoltageValid = true;
            _voltageOffset = 0.0;
            _voltageScale = 0.1;

            // Process each instrument specifically.
            switch (fwVersion)
            {
                // StreamPro
                case 44:
                    _isVoltageValid = true;
                    
                    // StreamPro Uses 12V battery, so an 8V offset.
                    _voltageOffset = 8.0;
                    return;

                // Rio Grande, no offset.
                case 31:
                    _isVoltageValid = true;
                    _voltageOffset = 0.0;
                    break;

                // RDSentinel
                case 61:
                    _isVoltageValid = true;

                    // RDSentinel Uses 36V battery, so an 24V offset.
                    _voltageOffset = 24.0;
                    break;

                default:
                    break;
            }

            _fwVersion = fwVersion;
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the <see cref="VariableLeader" /> class is reclaimed by garbage collection.
        /// </summary>
        /// <remarks>
        /// The finalizer is used to clear the referenced bytes of the specified ensemble.
        /// </remarks>
        ~VariableLeader()
        {
            _data = null;
        }

        /// <summary>
        /// The size of the current variable leader in bytes.
        /// </summary>
        /// <value>The size of the current variable leader in bytes.</value>
        public int Size
        {
            get { return _size; }
        }

        /// <summary>
        /// The ensemble number for the current set of ADCP data.
        /// </summary>
        /// <value>The ensemble number for the current set of ADCP data.</value>
        public uint EnsembleNumber
        {
            get
            {
                _index = _offset + 2;
                return BitConverter.ToUInt16(_data, _index) + ((uint)_data[_index + 9] << 16);
            }
            set
            {
                _index = _offset + 2;
                Buffer.BlockCopy(BitConverter.GetBytes((ushort)value), 0, _data, _index, 2);

                if (value > 65535)
                {
                    byte dataHighByte = (byte)(value >> 16);
                    _data[_index + 9] = dataHighByte;
                }
                else
                {
                    _data[_index + 9] = 0;
                }
            }
        }

        /// <summary>
        /// The time second expressed as a BCD value.
        /// </summary>
        /// <value>The time second expressed as a BCD value.</value>
        public byte TimeSecond
        {
            get
            {
                // RTC minutes, seconds, hundredths
                _index = _offset + 4 + 5;
                return _data[_index];
            }
            set
            {
                _index = _offset + 9;
                _data[_index] = value;
            }
        }

        /// <summary>
        /// The hundreds seconds value expressed as a BCD value.
        /// </summary>
        /// <value>The hundreds seconds value expressed as a BCD value.</value>
        public byte TimeSecond100 // Time in Seconds/100
        {
            get
            {
                // hundredths
                _index = _offset + 4 + 6;
                return _data[_index];
            }
            set
            {
                // RTC minutes, seconds, hundredths
                _index = _offset + 10;
                _data[_index] = value;
            }
        }

        /// <summary>
        /// The current time expressed as a timestamp in ticks since 0000-hours, 1 January 1 A.D..
        /// </summary>
        /// <value>The current time expressed as a timestamp in ticks since 0000-hours, 1 January 1 A.D..</value>
        /// <remarks>
        /// The Timestamp property exposes the time represented by the variable leader's Year, Month, Day, Hour, minute, second(seconds), and second100(hundredths) properties.
        /// </remarks>
        public long Timestamp
        {
            get
            {
                return _timestamp;
            }
            set
            {
                _index = _offset + 4;
                DateTime time = new DateTime(value);

                // Grab off the hundreds of years.
                int tempYear = time.Year / 100;

                // what's left over must be the 21st to 99th year.
                byte leftOverYear = (byte)(time.Year - (tempYear * 100));

                _data[_index] = leftOverYear;
                _index += 1;

                _data[_index] = (byte)time.Month;
                _index += 1;

                _data[_index] = (byte)time.Day;
                _index += 1;

                _data[_index] = (byte)time.Hour;
                _index += 1;

                _data[_index] = (byte)time.Minute;
                _index += 1;

                _data[_index] = (byte)time.Second;
                _index += 1;

                _data[_index] = (byte)(time.Millisecond / 10);

                _timestamp = value;
            }
        }

        /// <summary>
        /// A 2-byte dummy value used by Cost Report to correctly format ensemble data.
        /// </summary>
        /// <value>A 2-byte dummy value used by Cost Report to correctly format ensemble data.</value>
        public ushort Dummy
        {
            get
            {
                _index = _offset + 46;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 46;
                Buffer.BlockCopy(BitConverter.GetBytes(value), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// The bit result value of the built-in test (BIT) of the ADCP.
        /// </summary>
        /// <value>The bit result value of the built-in test (BIT) of the ADCP.</value>
        /// <remarks>
        /// The ADCP processor performs the BIT. Results indicate byte numbers 1, 2, 3, and 4 of the
        /// Fixed Leader data format.
        /// </remarks>
        public ushort BitResult
        {
            get
            {
                _index = _offset + 12;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 12;
                Buffer.BlockCopy(BitConverter.GetBytes(value), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// The speed of sound value in meters per second.
        /// </summary>
        /// <value>The speed of sound value in meters per second.</value>
        public double SpeedOfSound
        {
            get
            {
                _index = _offset + 14;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 14;
                Buffer.BlockCopy(BitConverter.GetBytes((ushort)Math.Round(value)), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// The water depth in cm from a depth sensor.
        /// </summary>
        /// <value>The water depth in cm from a depth sensor.</value>
        public double Depth
        {
            get
            {
                _index = _offset + 16;
                return Units.FromDeci(BitConverter.ToInt16(_data, _index));
            }
            set
            {
                _index = _offset + 16;
                Buffer.BlockCopy(BitConverter.GetBytes((ushort)Units.ToDeciRound(value)), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// The instrument’s heading, in degrees relative to magnetic north.
        /// </summary>
        /// <value>The instrument’s heading, in degrees.</value>
        /// <remarks>
        /// Heading ranges from 0 to 359.99 degrees.
        /// </remarks>
        public double Heading
        {
            get
            {
                _index = _offset + 18;
                return Units.FromCenti(BitConverter.ToUInt16(_data, _index));
            }
            set
            {
                _index = _offset + 18;

                // ensure 0 - 360
                if (value < 0)
                {
                    value = value + 360;
                }
                else if (value >= 360)
                {
                    value = value - 360;
                }

                Buffer.BlockCopy(BitConverter.GetBytes((ushort)Units.ToCentiRound(value)), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// The sensor’s instrument pitch, in degrees, once the instrument is turned on. 
        /// </summary>
        /// <value>The sensor’s instrument pitch, in degrees, once the instrument is turned on.</value>
        /// <remarks>
        /// Valid values are from ±40 degrees.
        /// </remarks>
        public double Pitch
        {
            get
            {
                _index = _offset + 20;
                return Units.FromCenti(BitConverter.ToInt16(_data, _index));
            }
            set
            {
                _index = _offset + 20;
                Buffer.BlockCopy(BitConverter.GetBytes((short)Units.ToCentiRound(value)), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// The instrument roll angle in degrees.
        /// </summary>
        /// <value>The instrument roll angle in degrees.</value>
        /// <remarks>
        /// Roll applies only to down-facing instruments while upward-facing instruments use
        /// negative roll degrees. Valid values are from ±40 degrees.
        /// </remarks>
        public double Roll
        {
            get
            {
                _index = _offset + 22;
                return Units.FromCenti(BitConverter.ToInt16(_data, _index));
            }
            set
            {
                _index = _offset + 22;
                Buffer.BlockCopy(BitConverter.GetBytes((short)Units.ToCentiRound(value)), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// The salinity, in PPT, as specified by the velocity sensor or entered as a
        /// constant into the ADCP.
        /// </summary>
        /// <value>The salinity, in PPT, as specified by the velocity sensor or entered as a constant into the ADCP.</value>
        public double Salinity
        {
            get
            {
                _index = _offset + 24;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 24;
                Buffer.BlockCopy(BitConverter.GetBytes((ushort)Math.Round(value)), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// The instrument temperature in degrees Celsius from the temperature
        /// sensor.
        /// </summary>
        /// <value>The instrument temperature in degrees Celsius from the temperature sensor.</value>
        public double Temperature
        {
            get
            {
                _index = _offset + 26;
                return Units.FromCenti(BitConverter.ToInt16(_data, _index));
            }
            set
            {
                _index = _offset + 26;
                Buffer.BlockCopy(BitConverter.GetBytes((short)Units.ToCentiRound(value)), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// The amount of time, in seconds, the ADCP slept between pings, used to
        /// maintain or match the ping or sampling rate. 
        /// </summary>
        /// <value>The amount of time the ADCP slept between pings, used to maintain or match the ping or sampling rate.</value>
        public TimeSpan SleepTime
        {
            get
            {
                _index = _offset + 28;
                return new TimeSpan(0, 0, _data[_index], _data[_index + 1], _data[_index + 2] * 10);
            }
        }

        /// <summary>
        /// The estimated error, in degrees, of the measured heading estimate.
        /// </summary>
        /// <value>The estimated error, in degrees, of the measured heading estimate.</value>
        /// <remarks>
        /// The value reads 0.0 if the ADCP does not support this sensor. Typical values are from 0.1
        /// to 2 degrees.
        /// </remarks>
        public double HeadingStdDev
        {
            get
            {
                _index = _offset + 31;
                return _data[_index];
            }
            set
            {
                _index = _offset + 31;
                _data[_index] = (byte)value;
            }
        }

        /// <summary>
        /// The estimated error, in degrees, of the measured pitch estimate.
        /// </summary>
        /// <value>The estimated error, in degrees, of the measured pitch estimate.</value>
        /// <remarks>
        /// The value reads 0.0 if the ADCP does not support this sensor. Typical values are from 0.1
        /// to 2 degrees.
        /// </remarks>
        public double PitchStdDev
        {
            get
            {
                _index = _offset + 32;
                return Units.FromDeci(_data[_index]);
            }
            set
            {
                _index = _offset + 32;
                _data[_index] = (byte)Units.ToDeciRound(value);
            }
        }

        /// <summary>
        /// The error, in degrees, of the measured roll estimate.
        /// </summary>
        /// <value>The error, in degrees, of the measured roll estimate.</value>
        /// <remarks>
        /// The value reads 0.0 if the ADCP does not support this sensor. Typical values are from 0.1
        /// to 2 degrees.
        /// </remarks>
        public double RollStdDev
        {
            get
            {
                _index = _offset + 33;
                return Units.FromDeci(_data[_index]);
            }
            set
            {
                _index = _offset + 33;
                _data[_index] = (byte)Units.ToDeciRound(value);
            }
        }

        /// <summary>
        /// A bit result value of the built-in test (BIT) of the ADCP.
        /// </summary>
        /// <value>A bit result value of the built-in test (BIT) of the ADCP.</value>
        /// <remarks>
        /// This value is related to the Bit Result value but is calculated at the instrument.
        /// </remarks>
        public uint ActiveBitResult
        {
            get
            {
                _index = _offset + 42;
                return BitConverter.ToUInt32(_data, _index);
            }
        }

        /// <summary>
        /// The battery voltage measurement at the instrument.
        /// </summary>
        /// <value>The battery voltage measurement at the instrument.</value>
        public double BatteryVoltage
        {
            get
            {
                // first calculate the offset from the base
                _index = _offset + 34;
                byte rangeLSD = _data[_index];
                byte rangeMSD = _data[_index + 1];

                return rangeMSD + (Units.FromCenti(rangeLSD));
            }
        }

        /// <summary>
        /// The atmospheric pressure in dbar.
        /// </summary>
        /// <value>The atmospheric pressure in dbar.</value>
        /// <remarks>
        /// Valid values range from 0 to 10,000 dbar.
        /// </remarks>
        public double Pressure
        {
            get
            {
                _index = _offset + 48;

                double returnValue;
                if (_index + 4 > _data.Length)
                {
                    returnValue = double.NaN;
                }
                else
                {
                    returnValue = Units.FromCenti(BitConverter.ToInt32(_data, _index));
                }

                return returnValue;
            }
            set
            {
                _index = _offset + 48;
                Buffer.BlockCopy(BitConverter.GetBytes(Units.ToCentiRound(value)), 0, _data, _index, 4);
            }
        }

        /// <summary>
        /// The standard deviation of the pressure measurements.
        /// </summary>
        /// <value>The standard deviation of the pressure measurements.</value>
        public double PressureStdDev
        {
            get
            {
                _index = _offset + 52;
                return Units.FromCenti(BitConverter.ToUInt16(_data, _index));
            }
        }

        /// <summary>
        /// The water depth as computed from the sum of the pressure and salinity sensors.
        /// </summary>
        /// <value>The water depth as computed from the sum of the pressure and salinity sensors.</value>
        public double PreciseDepth
        {
            get
            {
                return Units.FromDeci(Pressure * (1.02 - 0.00069 * Salinity));
            }
            set
            {
                // Only if we woudln't be div by 0, set it.
                double denom = 1.02 - 0.00069 * Salinity;
                if (!denom.Equals(0.0))
                {
                    Pressure = Units.ToDeciRound(value / denom);
                }
                else
                {
                    Pressure = 0.0;
                }
            }
        }

        /// <summary>
        /// The temperature of the Rexolite material, in degrees Celsius.
        /// </summary>
        /// <value>The temperature of the Rexolite material, in degrees Celsius.</value>
        public double RexoliteTemperature
        {
            get
            {
                _index = _offset + 56;
                return Units.FromCenti(BitConverter.ToInt16(_data, _index));
            }
        }

        /// <summary>
        /// The internal speed of sound as measured by for the Rexolite Material Correction Factor, expressed in meters per second.
        /// </summary>
        /// <value>The internal speed of sound as measured by for the Rexolite Material Correction Factor, expressed in meters per second.</value>
        public double SpeedOfSoundRexolite
        {
            get
            {
                _index = _offset + 58;
                return Units.FromCenti(BitConverter.ToInt16(_data, _index));
            }
        }

        /// <summary>
        /// Ping percentage if WM4.
        /// </summary>
        /// <value>Ping percentage if WM4.</value>
        public decimal WM4PingPercentage
        {
            get
            {
                _index = _offset + 60;
                return _data[_index];
            }
        }

        /// <summary>
        /// The lag near bottom.
        /// </summary>
        /// <value>Lag near bottom.</value>
        public bool LagNearBottom
        {
            get
            {
                _index = _offset + 65;
                return BitConverter.ToBoolean(_data, _index);
            }
        }

        /// <summary>
        /// The secondary timestamp ticks.
        /// </summary>
        /// <value>The second timestamp ticks.</value>
        public long SecondaryTimestamp
        {
            get
            {
                if (_size < 65)
                {
                    return 0;
                }

                _index = _offset + 57;

                // Decode Timestamp
                DateTime time = new DateTime(0);

                // If data has 20th century in it, use it.
                if (_data[_index + 1] != 0)
                {
                    int year = _data[_index] * 100 + _data[_index + 1];
                    time = time.AddYears(year - 1);
                    time = time.AddMonths(_data[_index + 2] - 1);
                }

                _index += 3;

                if (_data[_index] > 0)
                {
                    time = time.AddDays(_data[_index] - 1.0);
                }

                _index += 1;

                time = time.AddHours(_data[_index]);

                _index += 1;
                time = time.AddMinutes(_data[_index]);

                _index += 1;
                time = time.AddSeconds(_data[_index]);

                _index += 1;
                time = time.AddMilliseconds(_data[_index] * 10);

                return time.Ticks;
            }
            set
            {
                if (_size < 65)
                {
                    return;
                }

                _index = _offset + 57;
                DateTime time = new DateTime(value);

                // Grab off the hundreds of years.
                int temp = time.Year / 100;

                _data[_index] = (byte)temp;
                _index += 1;

                // what's left over must be the 21st to 99th year.
                byte leftOverYear = (byte)(time.Year - (temp * 100));

                _data[_index] = leftOverYear;
                _index += 1;

                _data[_index] = (byte)time.Month;
                _index += 1;

                _data[_index] = (byte)time.Day;
                _index += 1;

                _data[_index] = (byte)time.Hour;
                _index += 1;

                _data[_index] = (byte)time.Minute;
                _index += 1;

                _data[_index] = (byte)time.Second;
                _index += 1;

                _data[_index] = (byte)(time.Millisecond / 10);
            }
        }

        /// <summary>
        /// The instrument health status.
        /// </summary>
        /// <value>The instrument health status.</value>
        public int HealthStatus
        {
            get
            {
                if (_size < 66)
                {
                    return 0;
                }

                _index = _offset + 66;
                return _data[_index];
            }
        }

        /// <summary>
        /// The voltage of leak sensor A.
        /// </summary>
        /// <value>The voltage of leak sensor A.</value>
        public double LeakSensorA
        {
            get
            {
                if (_size < 68)
                {
                    return 0;
                }

                _index = _offset + 67;

                double a = (double)BitConverter.ToInt16(_data, _index);
                return (a * 2.5 / 4095);
            }
        }

        /// <summary>
        /// The voltage of leak sensor B.
        /// </summary>
        /// <value>The voltage of leak sensor B.</value>
        public double LeakSensorB
        {
            get
            {
                if (_size < 70)
                {
                    return 0;
                }

                _index = _offset + 69;

                double a = (double)BitConverter.ToInt16(_data, _index);
                return (a * 2.5 / 4095);
            }
        }

        /// <summary>
        /// The voltage of TX power level.
        /// </summary>
        /// <value>The voltage of TX power level.</value>
        public double TxVoltage
        {
            get
            {
                if (_size < 72)
                {
                    return 0;
                }

                _index = _offset + 71;

                double a = (double)BitConverter.ToInt16(_data, _index);
                return (a) * .001;
            }
        }

        /// <summary>
        /// The current of TX power level in mA.
        /// </summary>
        /// <value>The current of TX power level in mA.</value>
        public double TxCurrent
        {
            get
            {
                if (_size < 74)
                {
                    return 0;
                }

                _index = _offset + 73;

                double a = (double)BitConverter.ToInt16(_data, _index);
                return (double)(a * .001);
            }
        }

        /// <summary>
        /// The voltage of transducer impedance.
        /// </summary>
        /// <value>The voltage of transducer impedance.</value>
        public double Impedance
        {
            get
            {
                if (_size < 77)
                {
                    return 0;
                }

                _index = _offset + 75;

                double a = (double)BitConverter.ToInt16(_data, _index);
                return (double)(a * .001);
            }
        }

        /// <summary>
        /// Monitored ADC result value returned from the ADC converter
        /// </summary>
        /// <param name="result"> Array of bytes</param>     
        public void AdcResult(byte[] result)
        {
            _index = _offset + 34;
            Buffer.BlockCopy(_data, _index, result, 0, result.Length);
        }

        /// <summary>
        /// Monitored ADC result value returned from the ADC converter for the specific instrument
        /// </summary>
        /// <param name="i"> The number of ADC result</param>
        /// <returns>The result from the ADC converter</returns>
        public double AdcResult(int i)
        {
            _index = _offset + 34 + i;
            return _data[_index];
        }

        /// <summary>
        /// Gets or sets the voltage value from the ADC Converter for the specific instrument target
        /// </summary>
        /// <value>The voltage value from the ADC Converter</value>
        public double Voltage
        {
            get
            {
                if (_fwVersion == 28)
                {
                    return BatteryVoltage;
                }

                if (!_isVoltageValid)
                {
                    return double.NaN;
                }

                if (_fwVersion == 84)
                {
                    byte mostSignificant = (byte)AdcResult(1);
                    byte leastSignificant = (byte)AdcResult(0);
                    double supplyVoltageValue = (mostSignificant * 256 + leastSignificant) * 0.01;
                    return supplyVoltageValue;
                }

                return AdcResult(1) * _voltageScale + _voltageOffset;
            }

            set
            {
            }
        }

        /// <summary>
        /// Used to determine a unique sequence number if multiple series pings are used. Starts at 0 at each data.
        /// Currently only applies to Sentinel V.
        /// </summary>
        public int PingSequenceNumber
        {
            get
            {
                if (_fwVersion == 61 || _fwVersion == 153)
                {
                    _index = _offset + 77;
                    return (int)BitConverter.ToInt16(_data, _index);
                }
                else
                {
                    return 0;
                }
            }

            set
            {
                if (_fwVersion == 61 || _fwVersion == 153)
                {
                    _index = _offset + 77;
                    System.Buffer.BlockCopy(BitConverter.GetBytes((UInt16)value), 0, _data, _index, 2);
                }
            }
        }
    }
}
