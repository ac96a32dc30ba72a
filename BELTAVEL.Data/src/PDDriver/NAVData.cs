namespace BELTAVEL.Data.PDDriver
{
    using System;
    using BELTAVEL.Data.DataTypes;

    /// <summary>
    /// Provides data access to the NAV data of the current Data Block.
    /// </summary>
    /// <remarks>
    /// NAV data structures are used for parsing NAV data provided by the serial data stream of the
    /// ADCP.
    /// </remarks>
    public class NAVData
    {
        private readonly byte[] _data;
        private readonly int _offset;
        private readonly int _size;
        private int _index;

        /// <summary>
        /// Initializes a new instance of the <see cref="NAVData"/> class.
        /// </summary>
        /// <param name="data">array of bytes containing the full data block data.</param>
        /// <param name="offset">the offset into the data block where the PD6 NAV data can be found.</param>
        /// <param name="size">the size of the PD6 NAV data in bytes.</param>
        public NAVData(byte[] data, int offset, int size)
        {
            _data = data;
            _offset = offset;
            _size = size;
        }

        /// <summary>
        /// The size of the PD6 NAV data in bytes.
        /// </summary>
        /// <value>The size of the PD6 NAV data in bytes.</value>
        public int Size
        {
            get { return _size; }
        }

        /// <summary>
        /// Gets or sets the latitude at the start of the Ensemble.
        /// </summary>
        /// <value>The latitude degrees at the start of the Ensemble.</value>
        public double FirstLat
        {
            get
            {
                _index = _offset + 14;
                return BitConverter.ToInt32(_data, _index) / (double)int.MaxValue * 180.0;
            }
            set
            {
                _index = _offset + 14;
                Buffer.BlockCopy(BitConverter.GetBytes((Int32)(value / 180 * int.MaxValue)), 0, _data, _index, 4);
            }
        }

        /// <summary>
        /// Gets or sets the longitude at the start of the Ensemble.
        /// </summary>
        /// <value>The longitude degrees at the start of the Ensemble.</value>
        public double FirstLon
        {
            get
            {
                _index = _offset + 18;
                return BitConverter.ToInt32(_data, _index) / (double)int.MaxValue * 180.0;
            }
            set
            {
                _index = _offset + 18;
                Buffer.BlockCopy(BitConverter.GetBytes((Int32)(value / 180 * int.MaxValue)), 0, _data, _index, 4);
            }
        }

        /// <summary>
        /// Gets or sets the latitude at the end of the Ensemble.
        /// </summary>
        /// <value>The latitude degrees at the end of the Ensemble.</value>
        public double LastLat
        {
            get
            {
                _index = _offset + 26;
                return BitConverter.ToInt32(_data, _index) / (double)int.MaxValue * 180.0;
            }
            set
            {
                _index = _offset + 26;
                Buffer.BlockCopy(BitConverter.GetBytes((Int32)(value / 180 * int.MaxValue)), 0, _data, _index, 4);
            }
        }

        /// <summary>
        /// Gets or sets the longitude at the end of the Ensemble.
        /// </summary>
        /// <value>The longitude degrees at the end of the Ensemble.</value>
        public double LastLon
        {
            get
            {
                _index = _offset + 30;
                return BitConverter.ToInt32(_data, _index) / (double)int.MaxValue * 180.0;
            }
            set
            {
                _index = _offset + 30;
                Buffer.BlockCopy(BitConverter.GetBytes((Int32)(value / 180 * int.MaxValue)), 0, _data, _index, 4);
            }
        }

        /// <summary>
        /// Gets or sets the avg speed true north of the Ensemble.
        /// </summary>
        /// <value>The avg speed true north of the Ensemble.</value>
        public double AvgSpeedTrueNorth
        {
            get
            {
                if (_size > 78)
                {
                    _index = _offset + 78;
                    return Units.FromMilli(BitConverter.ToInt16(_data, _index));
                }

                return 0.0;
            }

            set
            {
                if (_size > 78)
                {
                    _index = _offset + 78;
                    Buffer.BlockCopy(BitConverter.GetBytes((Int16)Units.ToMilliRound(value)), 0, _data, _index, 2);
                }
            }
        }

        /// <summary>
        /// Gets or sets the avg speed true east of the Ensemble.
        /// </summary>
        /// <value>The avg speed true east of the Ensemble.</value>
        public double AvgSpeedTrueEast
        {
            get
            {
                if (_size > 78)
                {
                    _index = _offset + 80;
                    return Units.FromMilli(BitConverter.ToInt16(_data, _index));
                }

                return 0.0;
            }

            set
            {
                if (_size > 78)
                {
                    _index = _offset + 80;
                    Buffer.BlockCopy(BitConverter.GetBytes((Int16)Units.ToMilliRound(value)), 0, _data, _index, 2);
                }
            }
        }

        /// <summary>
        /// Gets or sets the speed made good north of the Ensemble.
        /// </summary>
        /// <value>The speed made good north of the Ensemble.</value>
        public double SpeedMadeGoodNorth
        {
            get
            {
                if (_size > 78)
                {
                    _index = _offset + 86;
                    return Units.FromMilli(BitConverter.ToInt16(_data, _index));
                }

                return 0.0;
            }

            set
            {
                if (_size > 78)
                {
                    _index = _offset + 86;
                    Buffer.BlockCopy(BitConverter.GetBytes((Int16)Units.ToMilliRound(value)), 0, _data, _index, 2);
                }
            }
        }

        /// <summary>
        /// Gets or sets the speed made good east of the Ensemble.
        /// </summary>
        /// <value>The speed made good east of the Ensemble.</value>
        public double SpeedMadeGoodEast
        {
            get
            {
                if (_size > 78)
                {
                    _index = _offset + 88;
                    return Units.FromMilli(BitConverter.ToInt16(_data, _index));
                }

                return 0.0;
            }

            set
            {
                if (_size > 78)
                {
                    _index = _offset + 88;
                    Buffer.BlockCopy(BitConverter.GetBytes((Int16)Units.ToMilliRound(value)), 0, _data, _index, 2);
                }
            }
        }
    }
}
