namespace BELTAVEL.Data.PDDriver
{
    using System;
    using BELTAVEL.Data.DataTypes;

    /// <summary>
    /// Provides data access to the bottom track  data of the current Ensemble Data.
    /// </summary>
    /// <remarks>
    /// Bottom track data structures are used for parsing bottom track data provided by the serial data stream of the
    /// ADCP.
    /// </remarks>
    public class BottomTrack
    {
        private readonly byte[] _data;
        private readonly int _offset;
        private readonly int _size;
        private int _index;

        /// <summary>
        /// Initializes a new instance of the <see cref="BottomTrack"/> class.
        /// </summary>
        /// <param name="data">array of bytes containing the full ensamble data.</param>
        /// <param name="offset">the offset into the ensamble data where the bottom track data can be found.</param>
        /// <param name="size">the size of the bottom track data in bytes.</param>
        public BottomTrack(byte[] data, int offset, int size)
        {
            _data = data;
            _offset = offset;
            _size = size;
        }

        /// <summary>
        /// Gets the size of the bottom track data in bytes.
        /// </summary>
        /// <value>The size of the bottom track data in bytes.</value>
        public int Size
        {
            get { return _size; }
        }

        /// <summary>
        /// Gets or sets the number of pings to average.
        /// </summary>
        /// <value>The Pings to Average value.</value>
        public int Pings
        {
            get
            {
                _index = _offset + 2;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 2;
                Buffer.BlockCopy(BitConverter.GetBytes((ushort)value), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// Gets or sets the reacquire delay value.
        /// </summary>
        public int ReacquireDelay
        {
            get
            {
                _index = _offset + 4;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 4;
                Buffer.BlockCopy(BitConverter.GetBytes((ushort)value), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// Gets or sets the minimum correlation value.
        /// </summary>
        public int MinCorrelation
        {
            get
            {
                _index = _offset + 6;
                return _data[_index];
            }
            set
            {
                _index = _offset + 6;
                _data[_index] = (byte)value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum evaluation amplitude.
        /// </summary>
        /// <value>The Minimum Evaluation Amplitude.</value>
        public int MinEvalAmplitude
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
        /// Gets or sets the minimum percent good of a bottom track ping
        /// that is used in the average.
        /// </summary>
        /// <value>The minimum bottom track percent good.</value>
        public decimal MinPercentGood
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
        /// Gets or sets the bottom mode.
        /// </summary>
        /// <value>The bottom Mode.</value>
        public int Mode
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
        /// Gets the max error velocity allowed.
        /// </summary>
        /// <value>The Max Error Velocity allowed.</value>
        /// <remarks>
        /// Instruments that do not actively support error velocity return a default value of 0.2 m/s.
        /// </remarks>
        public double MaxErrorVelocity
        {
            get
            {
                // Velocity kept in millimeters per second
                _index = _offset + 10;
                return Units.FromMilli(BitConverter.ToUInt16(_data, _index));
            }
        }

        /// <summary>
        /// Gets the number of search pings.
        /// </summary>
        /// <value>The Search Pings.</value>
        /// <remarks>
        /// Always reports 0 for instruments that does not implement this field.
        /// </remarks>
        public int SearchPings
        {
            get
            {
                _index = _offset + 12;
                return BitConverter.ToInt16(_data, _index);
            }
        }

        /// <summary>
        /// Gets the number of tracking pings.
        /// </summary>
        /// <value>The Tracking Pings.</value>
        /// <remarks>
        /// Always reports 0 for instruments that does not implement this field.
        /// </remarks>
        public int TrackingPings
        {
            get
            {
                _index = _offset + 14;
                return BitConverter.ToInt16(_data, _index);
            }
        }

        /// <summary>
        /// Gets the minimum reference layer size.
        /// </summary>
        /// <value>The Minumum Reference Layer size.</value>
        /// <remarks>
        /// Always reports 0 for instruments that does not implement this field.
        /// </remarks>
        public double MinReferenceLayerSize
        {
            get
            {
                _index = _offset + 44;
                return Units.FromCenti(BitConverter.ToUInt16(_data, _index));
            }
        }

        /// <summary>
        /// Gets the near reference layer limit.
        /// </summary>
        /// <value>The surface limit of the reference layer, measured
        /// in cm from the face of the ADCP transducer head.</value>
        /// <remarks>
        /// Always reports 0 for instruments that does not implement this field.
        /// </remarks>
        public double NearReferenceLayerLimit
        {
            get
            {
                _index = _offset + 46;
                return Units.FromCenti(BitConverter.ToUInt16(_data, _index));
            }
        }

        /// <summary>
        /// Gets the far reference layer limit.
        /// </summary>
        /// <value>The far limit of the reference layer, measured
        /// in cm from the face of the ADCP transducer head.</value>
        /// <remarks>
        /// Always reports 0 for instruments that does not implement this field.
        /// </remarks>
        public double FarReferenceLayerLimit
        {
            get
            {
                _index = _offset + 48;
                return Units.FromCenti(BitConverter.ToUInt16(_data, _index));
            }
        }

        /// <summary>
        /// Gets the maximum range reported.
        /// </summary>
        /// <value>The largest range, in cm from the instrument to
        /// the bottom, regardless the beam, used in the average range
        /// calculations.</value>
        /// <remarks>
        /// Always reports 0 for instruments that does not implement this field.
        /// </remarks>
        public double MaxRange
        {
            get
            {
                _index = _offset + 70;
                return Units.FromCenti(BitConverter.ToUInt16(_data, _index));
            }
        }

        /// <summary>
        /// Gets or sets the gaint setting to use when <see cref="Mode"/> is set to Fixed.
        /// </summary>
        public int GainSetting
        {
            get
            {
                _index = _offset + 76;
                return _data[_index];
            }
            set
            {
                _index = _offset + 76;
                _data[_index] = (byte)value;
            }
        }

        /// <summary>
        /// Returns the range to the bottom data for all four beams.  If Mode is &lt; 2, Fixed Mode,
        /// this value is the Range From The Bottom Track Ping.
        /// If Mode is >= 2, Bin Mode, this value is the range calculated
        /// from[ bin * (depth cell size) +(blanking distance) + (profile range correction)] *  cos theta,
        /// where theta is the actual beam angle.
        /// </summary>
        /// <param name="distance">An out array to collect the range bottom results.</param>
        public void Range(double[] distance)
        {
            // start on range LSB bytes
            _index = _offset + 16;

            // these are MSB bytes for extended ranges, only PD8+ uses larger than word now.
            int r = _offset + 77;

            for (int i = 0; i < 4; i++)
            {
                // Just LSB bytes
                double range = BitConverter.ToUInt16(_data, _index);

                // if we have the MSB data byte, then add it in
                if (_size >= 81)
                {
                    range += ((_data[r]) << 16);
                }

                distance[i] = Units.FromCenti(range);

                _index += 2;
                r += 1;
            }
        }

        /// <summary>
        /// Sets the range to the bottom data for all four beams.
        /// </summary>
        /// <param name="range">The range bottom array values.</param>
        public void SetRange(double[] range)
        {
            // start on range LSB bytes
            _index = _offset + 16;

            // store LSB bytes of range, for all 4 beams
            ushort[] rangesLSB = new ushort[4];

            // store MSB bytes of range, for some 4 beams
            byte[] rangesMSB = new byte[4];

            for (int i = 0; i < 4; ++i)
            {
                double item = range[i];
                if (double.IsNaN(item))
                {
                    rangesLSB[i] = 0;
                    rangesMSB[i] = 0;
                }
                else
                {
                    UInt32 temp = (UInt32)Units.ToCentiRound(item);
                    rangesLSB[i] = (UInt16)(temp & 0xFFFF);

                    if (_size >= 81)
                    {
                        rangesMSB[i] = (byte)(temp / 0x10000);
                    }
                }
            }

            Buffer.BlockCopy(rangesLSB, 0, _data, _index, rangesLSB.Length * sizeof(UInt16));

            if (_size >= 81)
            {
                Buffer.BlockCopy(rangesMSB, 0, _data, _offset + 77, rangesMSB.Length * sizeof(byte));
            }
        }

        /// <summary>
        /// Returns the water track corrected for vessel speed velocity computed from the bottom track ping.
        /// </summary>
        /// <param name="velocity">An out array to collect the bottom velocity results.</param>
        public void BottomVelocity(double[] velocity)
        {
            // start on velocity MSB
            _index = _offset + 24;

            for (int i = 0; i < 4; i++)
            {
                Int16 temp = BitConverter.ToInt16(_data, _index);
                if (temp == -32768)
                {
                    velocity[i] = double.NaN;
                }
                else
                {
                    velocity[i] = Units.FromMilli(temp);
                }

                // 2 bytes for each word
                _index += 2;
            }
        }

        /// <summary>
        /// Sets the water track corrected for vessel speed velocity computed from the bottom track ping.
        /// </summary>
        /// <param name="velocity">The bottom velocity array.</param>
        public void SetBottomVelocity(double[] velocity)
        {
            // start on velocity MSB
            _index = _offset + 24;

            Int16[] vels = new Int16[4];

            for (int i = 0; i < 4; i++)
            {
                double v = velocity[i];
                if (double.IsNaN(v))
                {
                    vels[i] = -32768;
                }
                else
                {
                    vels[i] = (Int16)Units.ToMilliRound(v);
                }
            }

            Buffer.BlockCopy(vels, 0, _data, _index, vels.Length * sizeof(Int16));
        }

        /// <summary>
        /// Returns the correlation for the beams computed from the bottom track ping.
        /// </summary>
        /// <param name="correlation">An out array to collect the bottom correlation results.</param>
        public void BottomCorrelation(int[] correlation)
        {
            // start after MSB, so just LSBs
            _index = _offset + 32;

            // Probably not the most efficient way of doing this, but it works.
            for (int i = 0; i < 4; i++)
            {
                correlation[i] = _data[_index];
                _index = _index + 1;
            }
        }

        /// <summary>
        /// Returns the echo intensity for the beams computed from the bottom track ping.
        /// </summary>
        /// <param name="amplitude">An out array to collect the bottom amplitude results.</param>
        public void EvalAmplitude(int[] amplitude)
        {
            // start after MSB, so just LSBs, and after correlations.
            _index = _offset + 36;

            // Probably not the most efficient way of doing this, but it works.
            for (int i = 0; i < 4; i++)
            {
                amplitude[i] = _data[_index];
                _index = _index + 1;
            }
        }

        /// <summary>
        /// Returns the percent good for the beams computed from the bottom track ping.
        /// </summary>
        /// <param name="percent">An out array to collect the bottom percent good results.</param>
        public void BottomPercentGood(int[] percent)
        {
            // start after MSB, so just LSBs, and after correlation and amplitudes.
            _index = _offset + 40;

            // Probably not the most efficient way of doing this, but it works.
            for (int i = 0; i < 4; i++)
            {
                percent[i] = _data[_index];
                _index = _index + 1;
            }
        }

        /// <summary>
        /// Returns the reference layer velocity computed
        /// from the bottom track ping.
        /// </summary>
        /// <param name="velocity">An out array to collect the reference velocity values.</param>
        public void ReferenceVelocity(double[] velocity)
        {
            // start right
            _index = _offset + 50;

            for (int i = 0; i < 4; i++)
            {
                Int16 temp = BitConverter.ToInt16(_data, _index);
                if (temp == -32768)
                {
                    velocity[i] = double.NaN;
                }
                else
                {
                    velocity[i] = Units.FromMilli(temp);
                }

                // 2 bytes for each word
                _index += 2;
            }
        }

        /// <summary>
        /// Returns the reference layer percent correlation
        /// computed from the bottom track ping.
        /// </summary>
        /// <param name="correlation">An out array to collect the reference correlation results.</param>
        public void ReferenceCorrelation(int[] correlation)
        {
            // start after MSB, so just LSBs
            _index = _offset + 58;

            // Probably not the most efficient way of doing this, but it works.
            for (int i = 0; i < 4; i++)
            {
                correlation[i] = _data[_index];
                _index = _index + 1;
            }
        }

        /// <summary>
        /// Returns the reference layer percent echo
        /// intensity computed from the bottom track
        /// ping.
        /// </summary>
        /// <param name="amplitude">An out array to collect the reference amplitude values.</param>
        public void ReferenceAmplitude(int[] amplitude)
        {
            // start after LSBs
            _index = _offset + 62;

            // Probably not the most efficient way of doing this, but it works.
            for (int i = 0; i < 4; i++)
            {
                amplitude[i] = _data[_index];
                _index = _index + 1;
            }
        }

        /// <summary>
        /// Returns the reference layer percent good
        /// computed from the bottom track ping.
        /// </summary>
        /// <param name="percent">An out array to collect the reference percent good values.</param>
        public void ReferencePercentGood(int[] percent)
        {
            // start after LSBs
            _index = _offset + 66;

            // Probably not the most efficient way of doing this, but it works.
            for (int i = 0; i < 4; i++)
            {
                percent[i] = _data[_index];
                _index = _index + 1;
            }
        }

        /// <summary>
        /// Returns the average bottom amplitude computed from the bottom track ping
        /// </summary>
        /// <param name="amplitude">An out array to collect the bottom amplitude values.</param>
        public void BottomAmplitude(int[] amplitude)
        {
            // start after LSBs
            _index = _offset + 72;

            // Probably not the most efficient way of doing this, but it works.
            for (int i = 0; i < 4; i++)
            {
                amplitude[i] = _data[_index];
                _index = _index + 1;
            }
        }
    }
}
