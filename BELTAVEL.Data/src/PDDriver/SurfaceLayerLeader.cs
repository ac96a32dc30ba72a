/*
 * Reads and writes a three-field block in a shared buffer: a one-byte count at 2 and two 16-bit
 * values at 3 and 5. The 16-bit values pass through Units.FromCenti on read and Units.ToCentiRound
 * on write. Setters change the caller's array in place.
 */
using System;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Data.PDDriver
{
    public class SurfaceLayerLeader
    {
        private readonly byte[] _data;
        private readonly int _offset;
        private readonly int _size;
        private int _index;

        public SurfaceLayerLeader(byte[] data, int offset, int size)
        {
            _data = data;
            _size = size;
            _offset = offset;
        }

        public int Size
        {
            get { return _size; }
        }

        public int DepthCells
        {
            get
            {
                _index = _offset + 2;
                return _data[_index];
            }
            set
            {
                _index = _offset + 2;
                // The cast keeps only the low 8 bits, so 300 is stored as 44 and the count
                // round-trips only for 0 to 255.
                _data[_index] = (byte)value;
            }

        }

        public double DepthCellSize
        {
            get
            {
                _index = _offset + 3;
                return Units.FromCenti(BitConverter.ToUInt16(_data, _index));
            }
            set
            {
                _index = _offset + 3;
                // The ToCentiRound result is cast to UInt16, so it must lie in 0 to 65535 to read
                // back as written.
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16)Units.ToCentiRound(value)), 0, _data, _index, 2);
            }
        }

        public double FirstCellRange
        {
            get
            {
                _index = _offset + 5;
                return Units.FromCenti(BitConverter.ToUInt16(_data, _index));
            }
            set
            {
                _index = _offset + 5;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16)Units.ToCentiRound(value)), 0, _data, _index, 2);
            }
        }
    }
}
