/*
 * Gives typed read and write access to a 16-byte record held inside a larger byte array at a
 * caller-supplied offset, and builds blank copies of that record. Each property works out its
 * absolute position from the offset and reads or writes two bytes in place through BitConverter,
 * in the machine's byte order, so changes land directly in the caller's array. Bytes 0–1 carry the
 * record ID written by CreateDataBytes, and the six values follow in consecutive two-byte slots
 * from byte 2 to byte 15.
 */
using System;

namespace BELTAVEL.Data.PDDriver
{
    public class SentinelVADCData
    {
        /// <summary>
        /// Record length used by CreateDataBytes; the last accessor, VGG, ends exactly at offset +
        /// 16.
        /// </summary>
        private const int SentinelVADCDataDataSize = 16;
        private byte[] _data;
        private readonly int _offset;
        private readonly int _size;
        /// <summary>
        /// Scratch position shared by all accessors. Each accessor sets it before use, so the value
        /// left by the constructor or by an earlier call never matters.
        /// </summary>
        private int _index;

        public SentinelVADCData(byte[] data, int offset, int size)
        {
            _data = data;
            _size = size;
            _offset = offset;
            _index = _offset + 4;
        }

        public int Size
        {
            get { return _size; }
        }

        /// <summary>
        /// Read as an unsigned 16-bit count and widened to double. The setter drops any fraction
        /// toward zero, so 12.9 stores 12, and the value must fit in 0–65535. The other five values
        /// use the same scheme at the following slots.
        /// </summary>
        public double Vin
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

        public double Iin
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

        public double VIO
        {
            get
            {
                _index = _offset + 6;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 6;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16) (value)), 0, _data, _index, 2);
            }
        }

        public double VCore
        {
            get
            {
                _index = _offset + 8;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 8;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16) (value)), 0, _data, _index, 2);
            }
        }

        public double VDD1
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

        public double VRef
        {
            get
            {
                _index = _offset + 12;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 12;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16) (value)), 0, _data, _index, 2);
            }
        }

        public double VGG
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

        /// <summary>
        /// Returns a new zeroed 16-byte record whose first two bytes hold the ID 0x7002. Wrapping
        /// it as new SentinelVADCData(bytes, 0, 16) lets the properties fill in the remaining
        /// fields.
        /// </summary>
        public byte[] CreateDataBytes()
        {
            var data = new byte[SentinelVADCDataDataSize];
            Array.Clear(data, 0, data.Length);

            // 0 -> 1 = Data byte ID as 0x7002 (28674)
            Buffer.BlockCopy(BitConverter.GetBytes((Int16) (0x7002)), 0, data, 0, 2);
            return data;
        }

        ~SentinelVADCData()
        {
            _data = null;
        }
    }
}
