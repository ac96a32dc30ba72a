/*
 * Exposes a read-only settings record of 28 bytes from the offset, mixing single bytes with UInt16
 * values at odd positions, since no field is aligned. Each property reads its raw value straight
 * from the buffer. Blank goes through Units.FromCenti and Offset is divided by 10000, while the
 * other fields come back unscaled. Every 16-bit field is unsigned and widened, so those properties
 * stay within 0 to 65535.
 */
using System;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Data.PDDriver
{
    public class SurfaceTrackCommandsData
    {
        private readonly byte[] _data;
        private readonly int _offset;
        private readonly int _size;
        /// <summary>
        /// Overwritten by every accessor before it reads; it holds nothing between calls.
        /// </summary>
        private int _index;

        public SurfaceTrackCommandsData(byte[] data, int offset, int size)
        {
            _data = data;
            _offset = offset;
            _size = size;
        }

        public int Size
        {
            get { return _size; }
        }

        public double Blank
        {
            get
            {
                _index = _offset + 2;
                // The raw UInt16 goes to Units.FromCenti, the same conversion SurfaceLayerLeader
                // applies to its 16-bit fields.
                return Units.FromCenti(BitConverter.ToUInt16(_data, _index));
            }
        }

        public UInt32 Pings
        {
            get
            {
                _index = _offset + 4;
                // Held here as a 16-bit count, while SurfaceTrackAmplitudeData keeps its ping
                // count in one byte.
                return BitConverter.ToUInt16(_data, _index);
            }
        }

        public byte Bandwidth
        {
            get
            {
                _index = _offset + 6;
                return _data[_index];
            }
        }

        public byte DetectMode
        {
            get
            {
                _index = _offset + 7;
                return _data[_index];
            }
        }

        public byte PressureScreen
        {
            get
            {
                _index = _offset + 8;
                return _data[_index];
            }
        }

        public byte RangeScreen
        {
            get
            {
                _index = _offset + 9;
                return _data[_index];
            }
        }

        public byte EdgeDetectThreshold
        {
            get
            {
                _index = _offset + 10;
                return _data[_index];
            }
        }

        public UInt32 EdgeDetectDelta
        {
            get
            {
                _index = _offset + 11;
                // Starts at the odd byte 11, right after EdgeDetectThreshold; BitConverter reads
                // unaligned positions without trouble.
                return BitConverter.ToUInt16(_data, _index);
            }
        }

        public byte ReceiverGain
        {
            get
            {
                _index = _offset + 13;
                return _data[_index];
            }
        }

        public double Offset
        {
            get
            {
                _index = _offset + 14;
                // Divides in double, so a raw 2500 gives 0.25 and the largest raw value, 65535,
                // gives 6.5535.
                return (double)BitConverter.ToUInt16(_data, _index) / 10000.0;
            }
        }

        public UInt32 Scale
        {
            get
            {
                _index = _offset + 16;
                return BitConverter.ToUInt16(_data, _index);
            }
        }

        public UInt32 MaxRange
        {
            get
            {
                _index = _offset + 18;
                return BitConverter.ToUInt16(_data, _index);
            }
        }

        public UInt32 SubPings
        {
            get
            {
                _index = _offset + 20;
                return BitConverter.ToUInt16(_data, _index);
            }
        }

        public UInt32 TransmitLength
        {
            get
            {
                _index = _offset + 22;
                return BitConverter.ToUInt16(_data, _index);
            }
        }

        public byte WThreshold
        {
            get
            {
                _index = _offset + 24;
                return _data[_index];
            }
        }

        public UInt32 WWidth
        {
            get
            {
                _index = _offset + 25;
                // Takes bytes 25 and 26, which is why TransmitPower sits at 27, the last byte of
                // the record.
                return BitConverter.ToUInt16(_data, _index);
            }
        }

        public byte TransmitPower
        {
            get
            {
                _index = _offset + 27;
                return _data[_index];
            }
        }
    }
}
