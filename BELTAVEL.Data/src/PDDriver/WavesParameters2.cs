/*
 * Gives in-place typed access to a 14-byte record of six values within a caller's byte array, and
 * builds blank records tagged 0x000C. The fields are consecutive signed 16-bit slots from byte 2
 * to byte 13 and follow the scaling rules of WavesParameters. The two Hs values are in
 * thousandths, the two Tp values in tenths and the two Dp values unscaled.
 */
using System;

namespace BELTAVEL.Data.PDDriver
{
    public class WavesParameters2
    {
        private const int WavesParameters2DataSize = 14;
        private readonly byte[] _data;
        private readonly int _offset;
        private readonly int _size;
        private int _index;

        public WavesParameters2(byte[] data, int offset, int size)
        {
            _data = data;
            _size = size;
            _offset = offset;
        }

        public int Size
        {
            get { return _size; }
        }

        public double HsSea
        {
            get
            {
                _index = _offset + 2;
                var rd = BitConverter.ToInt16(_data, _index);
                // Stored values of zero or less read as -1.0; a stored 2500 reads as 2.5.
                return rd > 0 ? rd/1000.0 : -1.0;
            }
            set
            {
                _index = _offset + 2;
                // Non-positive inputs are written as -1. Positive ones are multiplied by 1000 and
                // truncated, so the largest storable value is 32.767.
                Buffer.BlockCopy(
                    BitConverter.GetBytes((Int16) (value > 0 ? value*1000.0 : -1.0)), 0, _data,
                    _index, 2);
            }
        }

        public double HsSwell
        {
            get
            {
                _index = _offset + 4;
                var rd = BitConverter.ToInt16(_data, _index);
                return rd > 0 ? rd/1000.0 : -1.0;
            }
            set
            {
                _index = _offset + 4;
                Buffer.BlockCopy(
                    BitConverter.GetBytes((Int16) (value > 0 ? value*1000.0 : -1.0)), 0, _data,
                    _index, 2);
            }
        }

        public double TpSea
        {
            get
            {
                _index = _offset + 6;
                var rd = BitConverter.ToInt16(_data, _index);
                return rd > 0 ? rd/10.0 : -1.0;
            }
            set
            {
                _index = _offset + 6;
                // Stored in tenths, so 8.5 stores 85; zero or a negative input stores -1.
                Buffer.BlockCopy(BitConverter.GetBytes((Int16) (value > 0 ? value*10.0 : -1.0)), 0,
                    _data, _index, 2);
            }
        }

        public double TpSwell
        {
            get
            {
                _index = _offset + 8;
                var rd = BitConverter.ToInt16(_data, _index);
                return rd > 0 ? rd/10.0 : -1.0;
            }
            set
            {
                _index = _offset + 8;
                Buffer.BlockCopy(BitConverter.GetBytes((Int16) (value > 0 ? value*10.0 : -1.0)), 0,
                    _data, _index, 2);
            }
        }

        public double DpSea
        {
            get
            {
                _index = _offset + 10;
                return BitConverter.ToInt16(_data, _index);
            }
            set
            {
                _index = _offset + 10;
                // Unscaled, so 0 stays 0 on write and read. Negative inputs become -1, and
                // fractions are dropped.
                Buffer.BlockCopy(
                    BitConverter.GetBytes((Int16) (value >= 0 ? value : -1.0)), 0, _data, _index,
                    2);
            }
        }

        public double DpSwell
        {
            get
            {
                _index = _offset + 12;
                return BitConverter.ToInt16(_data, _index);
            }
            set
            {
                _index = _offset + 12;
                Buffer.BlockCopy(
                    BitConverter.GetBytes((Int16) (value >= 0 ? value : -1.0)), 0, _data, _index,
                    2);
            }
        }

        /// <summary>
        /// Returns a zeroed 14-byte record with ID 0x000C in bytes 0–1. The Hs and Tp getters
        /// report its zero fields as -1.0, and the Dp getters report them as 0.
        /// </summary>
        public byte[] CreateDataBytes()
        {
            var data = new byte[WavesParameters2DataSize];
            Array.Clear(data, 0, data.Length);

            // 0 -> 1 = Data byte ID as 0x000C
            Buffer.BlockCopy(BitConverter.GetBytes((Int16) (0x000C)), 0, data, 0, 2);
            return data;
        }
    }
}
