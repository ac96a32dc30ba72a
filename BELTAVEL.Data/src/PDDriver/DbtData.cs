/*
 * Reads a depth record out of a shared byte buffer without copying it. The constructor only stores
 * the array, the start offset and the size. Each property reads its field at a fixed distance from
 * that offset, using BitConverter in the platform byte order. The layout is a common prefix (an id
 * at 2, a size at 4, a double at 6), then a 7-byte header and three float/char pairs, so the
 * record spans at least 36 bytes. Nothing is parsed until a property is read.
 */
using System;

namespace BELTAVEL.Data.PDDriver
{
    public class DbtData
    {
        private readonly byte[] _data;
        private readonly int _offset;
        private readonly int _size;
        /// <summary>
        /// Scratch position that every accessor overwrites before it reads, so it only reflects the
        /// last access and carries nothing between calls.
        /// </summary>
        private int _index;

        public DbtData(byte[] data, int offset, int size)
        {
            _data = data;
            _size = size;
            _offset = offset;
        }

        /// <summary>
        /// Returns the size given to the constructor; no accessor consults it, so reads are bounded
        /// only by the array length.
        /// </summary>
        public int Size
        {
            get { return _size; }
        }

        public uint NmeaId
        {
            get
            {
                _index = _offset + 2;
                return BitConverter.ToUInt16(_data, _index);
            }
        }

        public uint MessageSize
        {
            get
            {
                _index = _offset + 4;
                return BitConverter.ToUInt16(_data, _index);
            }
        }

        public double DeltaTime
        {
            get
            {
                _index = _offset + 6;
                return BitConverter.ToDouble(_data, _index);
            }
        }

        public String DbtHeader
        {
            get
            {
                _index = _offset + 14;
                var temp = String.Empty;

                // Each byte is cast straight to the char with the same code, so no text encoding
                // is applied and a zero byte stays in the string as '\0'.
                for (int i = 0; i < 7; i++)
                    temp += ((char)_data[_index + i]).ToString();

                return temp;
            }
        }

        public float DepthFeet
        {
            get
            {
                _index = _offset + 21;
                return BitConverter.ToSingle(_data, _index);
            }
        }

        public char FeetIndicator
        {
            get
            {
                _index = _offset + 25;
                return (char)_data[_index];
            }
        }

        public float DepthMeters
        {
            get
            {
                _index = _offset + 26;
                return BitConverter.ToSingle(_data, _index);
            }
        }

        public char MeterIndicator
        {
            get
            {
                _index = _offset + 30;
                return (char)_data[_index];
            }
        }

        public float DepthFathom
        {
            get
            {
                _index = _offset + 31;
                return BitConverter.ToSingle(_data, _index);
            }
        }

        public char FathomIndicator
        {
            get
            {
                _index = _offset + 35;
                return (char)_data[_index];
            }
        }
    }
}
