/*
 * Reads and writes a 16-byte system-configuration record in place inside a caller's byte array,
 * and builds blank copies tagged with ID 0x7000. The firmware version parts sit in single bytes
 * 2–5, an unsigned 32-bit value at 6–9, an unsigned 16-bit value at 10–11 and the schema version
 * bytes at 12–14; byte 15 has no accessor. Every property works out its position from the
 * constructor's offset.
 */
using System;

namespace BELTAVEL.Data.PDDriver
{
    public class SentinelVSystemConfiguration
    {
        /// <summary>
        /// Length used for blank records; the schema bytes end one byte short of it.
        /// </summary>
        private const int SentinelVSystemConfigurationDataSize = 16;
        private byte[] _data;
        private readonly int _offset;
        private readonly int _size;
        private int _index;

        public SentinelVSystemConfiguration(byte[] data, int offset, int size)
        {
            _data = data;
            _size = size;
            _offset = offset;
            _index = _offset + 4;
        }

        /// <summary>
        /// Returns a new zeroed 16-byte record with the ID 0x7000 in bytes 0–1 and every field set
        /// to zero.
        /// </summary>
        public byte[] CreateDataBytes()
        {

            var data = new byte[SentinelVSystemConfigurationDataSize];
            Array.Clear(data, 0, data.Length);

            // 0 -> 1 = Data byte ID as 0x7000 (28672)
            Buffer.BlockCopy(BitConverter.GetBytes((Int16) (0x7000)), 0, data, 0, 2);
            return data;
        }

        public int Size
        {
            get { return _size; }
        }

        /// <summary>
        /// Single byte at offset 12. The setter keeps only the low byte, so writing 256 reads back
        /// as 0.
        /// </summary>
        public int SchemaMajorVersion
        {
            get
            {
                _index = _offset + 12;
                return _data[_index];
            }
            set
            {
                _index = _offset + 12;
                _data[_index] = (byte) value;
            }
        }

        public int SchemaMinorVersion
        {
            get
            {
                _index = _offset + 13;
                return _data[_index];
            }
            set
            {
                _index = _offset + 13;
                _data[_index] = (byte) value;
            }
        }

        public int SchemaRev
        {
            get
            {
                _index = _offset + 14;
                return _data[_index];
            }
            set
            {
                _index = _offset + 14;
                _data[_index] = (byte) value;
            }
        }

        /// <summary>
        /// The firmware version bytes run from offset 2 (primary) to offset 5 (service number), one
        /// unsigned byte per part.
        /// </summary>
        public int FirmwareVersionPrimary
        {
            get
            {
                _index = _offset + 2;
                return _data[_index];
            }
            set
            {
                _index = _offset + 2;
                _data[_index] = (byte) value;
            }
        }

        public int FirmwareVersionSecondary
        {
            get
            {
                _index = _offset + 3;
                return _data[_index];
            }
            set
            {
                _index = _offset + 3;
                _data[_index] = (byte) value;
            }
        }

        public int FirmwareVersionBuildNumber
        {
            get
            {
                _index = _offset + 4;
                return _data[_index];
            }
            set
            {
                _index = _offset + 4;
                _data[_index] = (byte) value;
            }
        }

        public int FirmwareVersionServiceNumber
        {
            get
            {
                _index = _offset + 5;
                return _data[_index];
            }
            set
            {
                _index = _offset + 5;
                _data[_index] = (byte) value;
            }
        }

        /// <summary>
        /// Unsigned 32-bit field at bytes 6–9, read and written at full width.
        /// </summary>
        public UInt32 SystemFrequency
        {
            get
            {
                _index = _offset + 6;
                return BitConverter.ToUInt32(_data, _index);
            }
            set
            {
                _index = _offset + 6;
                Buffer.BlockCopy(BitConverter.GetBytes(value), 0, _data, _index, 4);
            }
        }

        /// <summary>
        /// Read as unsigned but written through an Int16 cast. Both produce the same two bytes, so
        /// any UInt16 round-trips; 50000 stores and reads back as 50000.
        /// </summary>
        public UInt16 PressureRating
        {
            get
            {
                _index = _offset + 10;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 10;
                Buffer.BlockCopy(BitConverter.GetBytes((Int16) value), 0, _data, _index, 2);
            }
        }

        ~SentinelVSystemConfiguration()
        {
            _data = null;
        }
    }
}
