/*
 * Gives in-place typed access to a 50-byte record inside a caller's byte array, and builds blank
 * records tagged 0x000B. Each value is a signed 16-bit integer. Hs, SHmax, SH13 and SH10 are
 * stored in thousandths; Tp, STmax, ST13, ST10, T01, Tz and Tinv1 in tenths; S0 in hundredths; and
 * Dp and Dm unscaled. For the scaled fields, non-positive inputs are written as -1 and any stored
 * value at or below zero reads back as -1.0, while Dp and Dm accept 0 as an ordinary value.
 */
using System;

namespace BELTAVEL.Data.PDDriver
{
    public class WavesParameters
    {
        /// <summary>
        /// Length of a blank record. S0, at bytes 48–49, is the last field and ends exactly here.
        /// </summary>
        private const int WavesParametersDataSize = 50;
        private readonly byte[] _data;
        private readonly int _offset;
        private readonly int _size;
        private int _index;

        public WavesParameters(byte[] data, int offset, int size)
        {
            _data = data;
            _size = size;
            _offset = offset;
        }

        public int Size
        {
            get { return _size; }
        }

        public double Hs
        {
            get
            {
                _index = _offset + 2;
                var rd = BitConverter.ToInt16(_data, _index);
                // Any stored value of zero or less, not only -1, reads back as -1.0; a stored 1250
                // reads as 1.25.
                return rd > 0 ? rd/1000.0 : -1.0;
            }
            set
            {
                _index = _offset + 2;
                // Positive inputs are scaled by 1000 and truncated, so 1.2345 stores 1234;
                // anything at or below zero is written as -1. The product must stay within the
                // Int16 range, which caps the value at 32.767.
                Buffer.BlockCopy(BitConverter.GetBytes((Int16) (value > 0 ? value*1000.0 : -1.0)), 0,
                    _data, _index, 2);
            }
        }

        public double Tp
        {
            get
            {
                _index = _offset + 4;
                var rd = BitConverter.ToInt16(_data, _index);
                return rd > 0 ? rd/10.0 : -1.0;
            }
            set
            {
                _index = _offset + 4;
                // Stored in tenths, so 12.3 stores 123 and the largest storable value is 3276.7.
                Buffer.BlockCopy(BitConverter.GetBytes((Int16) (value > 0 ? value*10.0 : -1.0)), 0, _data,
                    _index, 2);
            }
        }

        public double Dp
        {
            get
            {
                _index = _offset + 6;
                // Unscaled and returned as stored, so 0 reads as 0 and a stored -1 reads as -1.0.
                return BitConverter.ToInt16(_data, _index);
            }
            set
            {
                _index = _offset + 6;
                // Zero is kept as an ordinary value here, unlike in the scaled fields. Negative
                // inputs become -1, and fractions are dropped.
                Buffer.BlockCopy(BitConverter.GetBytes((Int16) (value >= 0 ? value : -1.0)), 0, _data,
                    _index, 2);
            }
        }

        public double Dm
        {
            get
            {
                // Follows Dp's convention, at bytes 16–17. Bytes 8–15 and 18–29 have no accessor
                // here.
                _index = _offset + 16;
                return BitConverter.ToInt16(_data, _index);
            }
            set
            {
                _index = _offset + 16;
                Buffer.BlockCopy(BitConverter.GetBytes((Int16) (value >= 0 ? value : -1.0)), 0, _data,
                    _index, 2);
            }
        }

        public double SHmax
        {
            get
            {
                _index = _offset + 30;
                var rd = BitConverter.ToInt16(_data, _index);
                return rd > 0 ? rd/1000.0 : -1.0;
            }
            set
            {
                _index = _offset + 30;
                Buffer.BlockCopy(BitConverter.GetBytes((Int16) (value > 0 ? value*1000.0 : -1.0)), 0,
                    _data, _index, 2);
            }
        }

        public double SH13
        {
            get
            {
                _index = _offset + 32;
                var rd = BitConverter.ToInt16(_data, _index);
                return rd > 0 ? rd/1000.0 : -1.0;
            }
            set
            {
                _index = _offset + 32;
                Buffer.BlockCopy(BitConverter.GetBytes((Int16) (value > 0 ? value*1000.0 : -1.0)), 0,
                    _data, _index, 2);
            }
        }

        public double SH10
        {
            get
            {
                _index = _offset + 34;
                var rd = BitConverter.ToInt16(_data, _index);
                return rd > 0 ? rd/1000.0 : -1.0;
            }
            set
            {
                _index = _offset + 34;
                Buffer.BlockCopy(BitConverter.GetBytes((Int16) (value > 0 ? value*1000.0 : -1.0)), 0,
                    _data, _index, 2);
            }
        }

        public double STmax
        {
            get
            {
                _index = _offset + 36;
                var rd = BitConverter.ToInt16(_data, _index);
                return rd > 0 ? rd/10.0 : -1.0;
            }
            set
            {
                _index = _offset + 36;
                Buffer.BlockCopy(BitConverter.GetBytes((Int16) (value > 0 ? value*10 : -1.0)), 0, _data,
                    _index, 2);
            }
        }

        public double ST13
        {
            get
            {
                _index = _offset + 38;
                var rd = BitConverter.ToInt16(_data, _index);
                return rd > 0 ? rd/10.0 : -1.0;
            }
            set
            {
                _index = _offset + 38;
                Buffer.BlockCopy(BitConverter.GetBytes((Int16) (value > 0 ? value*10 : -1.0)), 0, _data,
                    _index, 2);
            }
        }

        public double ST10
        {
            get
            {
                _index = _offset + 40;
                var rd = BitConverter.ToInt16(_data, _index);
                return rd > 0 ? rd/10.0 : -1.0;
            }
            set
            {
                _index = _offset + 40;
                Buffer.BlockCopy(BitConverter.GetBytes((Int16) (value > 0 ? value*10 : -1.0)), 0, _data,
                    _index, 2);
            }
        }

        public double T01
        {
            get
            {
                _index = _offset + 42;
                var rd = BitConverter.ToInt16(_data, _index);
                return rd > 0 ? rd/10.0 : -1.0;
            }
            set
            {
                _index = _offset + 42;
                Buffer.BlockCopy(BitConverter.GetBytes((Int16) (value > 0 ? value*10 : -1.0)), 0, _data,
                    _index, 2);
            }
        }

        public double Tz
        {
            get
            {
                _index = _offset + 44;
                var rd = BitConverter.ToInt16(_data, _index);
                return rd > 0 ? rd/10.0 : -1.0;
            }
            set
            {
                _index = _offset + 44;
                Buffer.BlockCopy(BitConverter.GetBytes((Int16) (value > 0 ? value*10 : -1.0)), 0, _data,
                    _index, 2);
            }
        }

        public double Tinv1
        {
            get
            {
                _index = _offset + 46;
                var rd = BitConverter.ToInt16(_data, _index);
                return rd > 0 ? rd/10.0 : -1.0;
            }
            set
            {
                _index = _offset + 46;
                Buffer.BlockCopy(BitConverter.GetBytes((Int16) (value > 0 ? value*10 : -1.0)), 0, _data,
                    _index, 2);
            }
        }

        public double S0
        {
            get
            {
                _index = _offset + 48;
                var rd = BitConverter.ToInt16(_data, _index);
                return rd > 0 ? rd/100.0 : -1.0;
            }
            set
            {
                _index = _offset + 48;
                // The cast drops the fraction instead of rounding, so a product just under a whole
                // number loses one step. For example, 0.29 * 100 evaluates to 28.999999999999996
                // and stores 28.
                Buffer.BlockCopy(BitConverter.GetBytes((Int16) (value > 0 ? value*100 : -1.0)), 0, _data,
                    _index, 2);
            }
        }

        /// <summary>
        /// Returns a zeroed 50-byte record with ID 0x000B in bytes 0–1. Every other field is 0,
        /// which the scaled getters report as -1.0 and the Dp and Dm getters as 0.
        /// </summary>
        public byte[] CreateDataBytes()
        {
            var data = new byte[WavesParametersDataSize];
            Array.Clear(data, 0, data.Length);

            // 0 -> 1 = Data byte ID as 0x000B
            Buffer.BlockCopy(BitConverter.GetBytes((Int16) (0x000B)), 0, data, 0, 2);

            return data;
        }
    }
}
