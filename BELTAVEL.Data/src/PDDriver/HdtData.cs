/*
 * Gives typed access to a heading record in a byte buffer. The layout is the shared id, size and
 * time prefix at bytes 2 to 13, a 7-byte header at 14, an 8-byte double at 21 and a char at 29, so
 * the record takes 30 bytes from the offset. Each property recomputes its position from the stored
 * offset and reads straight from the array.
 */
using System;

namespace BELTAVEL.Data.PDDriver
{
    public class HdtData
    {
        private readonly byte[] _data;
        private readonly int _offset;
        private readonly int _size;
        private int _index;

        public HdtData(byte[] data, int offset, int size)
        {
            _data = data;
            _size = size;
            _offset = offset;
        }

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

        public String HdtHeader
        {
            get
            {
                _index = _offset + 14;
                var temp = String.Empty;

                for (int i = 0; i < 7; i++)
                    temp += ((char)_data[_index + i]).ToString();

                return temp;
            }
        }

        /// <summary>
        /// The double spans bytes 21 to 28, which is why the indicator char sits at 29 and not at
        /// 25 as in the float-based records.
        /// </summary>
        public double Heading
        {
            get
            {
                _index = _offset + 21;
                return BitConverter.ToDouble(_data, _index);
            }
        }

        public char HeadingIndicator
        {
            get
            {
                _index = _offset + 29;
                return (char)_data[_index];
            }
        }
    }
}
