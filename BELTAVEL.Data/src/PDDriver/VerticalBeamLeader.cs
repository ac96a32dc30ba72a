/*
 * Gives typed access to a record held in a caller's byte array at a given offset. Nineteen fields
 * occupy consecutive two-byte slots from byte 2 to byte 39. Each is read as an unsigned 16-bit
 * value in the machine's byte order and written back in place, and three of them pass through
 * Units conversions. Unlike the Sentinel records, this class has no builder for blank records, and
 * the stored size is reported by Size but never checked by the accessors.
 */
using System;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Data.PDDriver
{
    public class VerticalBeamLeader
    {
        /// <summary>
        /// The reference is readonly, but every setter still changes the array's contents.
        /// </summary>
        private readonly byte[] _data;
        private readonly int _offset;
        private readonly int _size;
        /// <summary>
        /// Left unset by the constructor; each accessor assigns it before reading or writing.
        /// </summary>
        private int _index;

        public VerticalBeamLeader(byte[] data, int offset, int size)
        {
            _data = data;
            _size = size;
            _offset = offset;
        }

        public int Size
        {
            get { return _size; }
        }

        /// <summary>
        /// Unsigned 16-bit count at bytes 2–3. The setter keeps the low 16 bits of the int, so -1
        /// is stored as 65535 and reads back as 65535.
        /// </summary>
        public int DepthCells
        {
            get
            {
                _index = _offset + 2;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 2;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16) (value)), 0, _data, _index, 2);
            }
        }

        public int VPings
        {
            get
            {
                _index = _offset + 4;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 4;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16) (value)), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// Stored as an unsigned 16-bit integer at bytes 6–7. Reads pass the raw value through
        /// Units.FromCenti, and writes pass the double through Units.ToCentiRound and cast the
        /// result to UInt16, so that result must stay within 0–65535 to round-trip.
        /// </summary>
        public double DepthCellSize
        {
            get
            {
                _index = _offset + 6;
                return Units.FromCenti(BitConverter.ToUInt16(_data, _index));
            }
            set
            {
                _index = _offset + 6;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16) (Units.ToCentiRound(value))), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// Uses the same conversion as DepthCellSize, at bytes 8–9.
        /// </summary>
        public double FirstCellRange
        {
            get
            {
                _index = _offset + 8;
                return Units.FromCenti(BitConverter.ToUInt16(_data, _index));
            }
            set
            {
                _index = _offset + 8;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16) (Units.ToCentiRound(value))), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// Plain unsigned 16-bit field at bytes 10–11, with no conversion applied.
        /// </summary>
        public int VMode
        {
            get
            {
                _index = _offset + 10;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 10;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16) (value)), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// Uses the same conversion as DepthCellSize, at bytes 12–13.
        /// </summary>
        public double VTransmit
        {
            get
            {
                _index = _offset + 12;
                return Units.FromCenti(BitConverter.ToUInt16(_data, _index));
            }
            set
            {
                _index = _offset + 12;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16) (Units.ToCentiRound(value))), 0, _data, _index, 2);
            }
        }

        public int VLagLength
        {
            get
            {
                _index = _offset + 14;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 14;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16) (value)), 0, _data, _index, 2);
            }
        }

        public int VLagElement
        {
            get
            {
                _index = _offset + 16;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 16;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16) (value)), 0, _data, _index, 2);
            }
        }

        public int VRssiThresh
        {
            get
            {
                _index = _offset + 18;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 18;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16) (value)), 0, _data, _index, 2);
            }
        }

        public int VShallBin
        {
            get
            {
                _index = _offset + 20;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 20;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16) (value)), 0, _data, _index, 2);
            }
        }

        public int VStartBin
        {
            get
            {
                _index = _offset + 22;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 22;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16) (value)), 0, _data, _index, 2);
            }
        }

        public int VShallRssiBin
        {
            get
            {
                _index = _offset + 24;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 24;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16) (value)), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// The maximum and minimum thresholds sit in adjacent slots at 26 and 28. Nothing here
        /// checks that one exceeds the other.
        /// </summary>
        public int MaxCorThresh
        {
            get
            {
                _index = _offset + 26;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 26;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16) (value)), 0, _data, _index, 2);
            }
        }

        public int MinCorThresh
        {
            get
            {
                _index = _offset + 28;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 28;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16) (value)), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// Unsigned 16-bit whole number at bytes 30–31, with no conversion applied.
        /// </summary>
        public int PingOffsetTime
        {
            get
            {
                _index = _offset + 30;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 30;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16) (value)), 0, _data, _index, 2);
            }
        }

        public int SurfSpare1
        {
            get
            {
                _index = _offset + 32;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 32;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16) (value)), 0, _data, _index, 2);
            }
        }

        public int DepthScreen
        {
            get
            {
                _index = _offset + 34;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 34;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16) (value)), 0, _data, _index, 2);
            }
        }

        public int PctGdThresh
        {
            get
            {
                _index = _offset + 36;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 36;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16) (value)), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// Last slot, at bytes 38–39. The array must hold at least offset + 40 bytes for every
        /// accessor to work.
        /// </summary>
        public int VDoProofing
        {
            get
            {
                _index = _offset + 38;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 38;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16) (value)), 0, _data, _index, 2);
            }
        }
    }
}
