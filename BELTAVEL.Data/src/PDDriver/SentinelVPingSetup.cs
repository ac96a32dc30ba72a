/*
 * Maps a ping-setup record inside a shared byte array onto typed properties, and builds blank
 * records of the right length. The first 44 bytes form a fixed block. When the size given to the
 * constructor exceeds 44, an extended section follows, with three 16-bit counters at bytes 44, 46
 * and 48 and then a table of four-byte sub-ping entries from byte 50. Every accessor works out its
 * position from the stored offset and edits the caller's array in place. The extended accessors
 * check the stored size first and return 0, or skip the write, when the record is the short form.
 */
using System;

namespace BELTAVEL.Data.PDDriver
{
    public class SentinelVPingSetup
    {
        /// <summary>
        /// Length of the fixed block. It is also the size threshold that decides whether the
        /// extended section is present.
        /// </summary>
        private const int SentinelVPingSetupDataSize = 44;
        private byte[] _data;
        private readonly int _offset;
        private readonly int _size;
        private int _index;

        public SentinelVPingSetup(byte[] data, int offset, int size)
        {
            _data = data;
            _size = size;
            _offset = offset;
            _index = _offset + 4;
        }

        /// <summary>
        /// Allocates a zeroed record with ID 0x7001 in bytes 0–1. With no sub-pings it is just the
        /// 44-byte fixed block; otherwise it adds the 6 counter bytes plus 4 bytes per entry, so 3
        /// sub-pings give 50 + 12 = 62 bytes. The counters themselves are left at zero.
        /// </summary>
        public byte[] CreateDataBytes(Int32 numSubPingsInSet = 0)
        {

            var data = new byte[
                (numSubPingsInSet > 0 ? 50 + (numSubPingsInSet*4) : SentinelVPingSetupDataSize)];
            Array.Clear(data, 0, data.Length);

            // 0 -> 1 = Data byte ID as 0x7001 (28673)
            Buffer.BlockCopy(BitConverter.GetBytes((Int16) (0x7001)), 0, data, 0, 2);

            return data;
        }

        /// <summary>
        /// Gets the ID field for a specific subping configuration
        /// </summary>
        /// <param name="subPingNumber"> The subping configuration to get data for.</param>
        public int GetSubPingID(Int32 subPingNumber)
        {

            // Short records have no entry table, so 0 is returned instead of reading beyond the
            // fixed block.
            if (_size > SentinelVPingSetupDataSize)
            {
                // Entry n starts at byte 44 + 6 + 4n, past the three counters, and its ID is the
                // first signed 16-bit half; for n = 2 that is offset + 58. The index is not
                // compared with _size or CombinedModeSubPingSetCount, so n must name an entry
                // inside the array or BitConverter throws.
                _index = _offset + SentinelVPingSetupDataSize + 2 + 2 + 2 + (4*subPingNumber);
                return BitConverter.ToInt16(_data, _index);
            }
            else
            {
                return 0;
            }
        }

        public int GetSubPingOffset(Int32 subPingNumber)
        {

            if (_size > SentinelVPingSetupDataSize)
            {
                // The offset is the second half of the same entry, two bytes after its ID, so
                // entry 2 reads offset + 60.
                _index = _offset + SentinelVPingSetupDataSize + 2 + 2 + 2 + (4*subPingNumber) + 2;
                return BitConverter.ToInt16(_data, _index);
            }
            else
            {
                return 0;
            }
        }

        public void SetSubPingID(Int32 subPingNumber, Int32 id){

            // As with the getters, a short record makes this a silent no-op. The int is cast to
            // Int16, so only values within −32768..32767 read back unchanged through GetSubPingID.
            if (_size > SentinelVPingSetupDataSize)
            {
                _index = _offset + SentinelVPingSetupDataSize + 2 + 2 + 2 + (4*subPingNumber);
                Buffer.BlockCopy(BitConverter.GetBytes((Int16)id), 0, _data, _index, 2);
            }
        }

        public void SetSubPingOffset(Int32 subPingNumber, Int32 offset)
        {

            if (_size > SentinelVPingSetupDataSize)
            {
                _index = _offset + SentinelVPingSetupDataSize + 2 + 2 + 2 + (4*subPingNumber) + 2;
                Buffer.BlockCopy(BitConverter.GetBytes((Int16)offset), 0, _data, _index, 2);
            }
        }

        public int Size
        {
            get { return _size; }
        }

        /// <summary>
        /// Signed 16-bit field at bytes 2–3; the setter keeps only the low 16 bits of the int.
        /// </summary>
        public int PingID
        {
            get
            {
                _index = _offset + 2;
                return BitConverter.ToInt16(_data, _index);
            }
            set
            {
                _index = _offset + 2;
                Buffer.BlockCopy(BitConverter.GetBytes((Int16)value), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// Signed 32-bit field at bytes 4–7, exposed as double. Writing 1.75 stores 1, and values
        /// outside the Int32 range cannot be held.
        /// </summary>
        public double EnsembleInterval
        {
            get
            {
                _index = _offset + 4;
                return BitConverter.ToInt32(_data, _index);
            }

            set
            {
                _index = _offset + 4;
                Buffer.BlockCopy(BitConverter.GetBytes((Int32)value), 0, _data, _index, 4);
            }
        }

        /// <summary>
        /// Unsigned 16-bit field at bytes 8–9, so reads always fall in 0–65535.
        /// </summary>
        public int NumberOfPings
        {
            get
            {
                _index = _offset + 8;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 8;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16)value), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// Signed 32-bit field at bytes 10–13, written at full width with no cast.
        /// </summary>
        public int TimeBetweenPings
        {
            get
            {
                _index = _offset + 10;
                return BitConverter.ToInt32(_data, _index);
            }
            set
            {
                _index = _offset + 10;
                Buffer.BlockCopy(BitConverter.GetBytes(value), 0, _data, _index, 4);
            }
        }

        /// <summary>
        /// Signed 32-bit field at bytes 14–17, exposed as double and truncated on write like
        /// EnsembleInterval. No accessor here covers bytes 18–21.
        /// </summary>
        public double OffsetBetweenPings
        {
            get
            {
                _index = _offset + 14;
                return BitConverter.ToInt32(_data, _index);
            }

            set
            {
                _index = _offset + 14;
                Buffer.BlockCopy(BitConverter.GetBytes((Int32)value), 0, _data, _index, 4);
            }
        }

        /// <summary>
        /// Declared UInt32 but stored in only two bytes at 22–23. A written value above 65535 keeps
        /// just its low 16 bits, so 65537 reads back as 1.
        /// </summary>
        public UInt32 PingSequenceNumberWithinEnsemble
        {
            get
            {
                _index = _offset + 22;
                return BitConverter.ToUInt16(_data, _index);
            }
            set
            {
                _index = _offset + 22;
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16) value), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// Signed 16-bit field at bytes 24–25, exposed as float. Any fraction is dropped toward
        /// zero on write, so -2.7 stores -2.
        /// </summary>
        public float AmbiguityVelocity
        {
            get
            {
                _index = _offset + 24;
                return BitConverter.ToInt16(_data, _index);
            }
            set
            {
                _index = _offset + 24;
                Buffer.BlockCopy(BitConverter.GetBytes((Int16) value), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// Single byte at offset 26. The double is cast to byte, so only whole values in 0–255 are
        /// kept.
        /// </summary>
        public double RXGain
        {
            get
            {
                _index = _offset + 26;
                return _data[_index];
            }
            set
            {
                _index = _offset + 26;
                _data[_index] = (byte) value;
            }
        }

        /// <summary>
        /// Bytes 27 and 28 (TXBeamMask) each hold one byte. Byte 29 has no accessor, and the next
        /// field starts at 30.
        /// </summary>
        public double RXBeamMask
        {
            get
            {
                _index = _offset + 27;
                return _data[_index];
            }
            set
            {
                _index = _offset + 27;
                _data[_index] = (byte) value;
            }
        }

        public double TXBeamMask
        {
            get
            {
                _index = _offset + 28;
                return _data[_index];
            }
            set
            {
                _index = _offset + 28;
                _data[_index] = (byte) value;
            }
        }

        /// <summary>
        /// Signed 32-bit field at bytes 30–33, written at full width.
        /// </summary>
        public int EnsembleOffset
        {
            get
            {
                _index = _offset + 30;
                return BitConverter.ToInt32(_data, _index);
            }

            set
            {
                _index = _offset + 30;
                Buffer.BlockCopy(BitConverter.GetBytes(value), 0, _data, _index, 4);
            }
        }

        /// <summary>
        /// Signed 16-bit field at bytes 34–35.
        /// </summary>
        public int EnsembleCount
        {
            get
            {
                _index = _offset + 34;
                return BitConverter.ToInt16(_data, _index);
            }
            set
            {
                _index = _offset + 34;
                Buffer.BlockCopy(BitConverter.GetBytes((Int16)value), 0, _data, _index, 2);
            }
        }

        /// <summary>
        /// The scheduled start is spread over one byte each at offsets 36–43, century first and
        /// hundredths last, ending the 44-byte fixed block. Each setter keeps only the low byte of
        /// the int.
        /// </summary>
        public int ScheduledDeploymentStartCentury
        {
            get
            {
                _index = _offset + 36;
                return _data[_index];
            }
            set
            {
                _index = _offset + 36;
                _data[_index] = (byte) value;
            }
        }

        public int ScheduledDeploymentStartYear
        {
            get
            {
                _index = _offset + 37;
                return _data[_index];
            }
            set
            {
                _index = _offset + 37;
                _data[_index] = (byte) value;
            }
        }

        public int ScheduledDeploymentStartMonth
        {
            get
            {
                _index = _offset + 38;
                return _data[_index];
            }
            set
            {
                _index = _offset + 38;
                _data[_index] = (byte) value;
            }
        }

        public int ScheduledDeploymentStartDay
        {
            get
            {
                _index = _offset + 39;
                return _data[_index];
            }
            set
            {
                _index = _offset + 39;
                _data[_index] = (byte) value;
            }
        }

        public int ScheduledDeploymentStartHour
        {
            get
            {
                _index = _offset + 40;
                return _data[_index];
            }
            set
            {
                _index = _offset + 40;
                _data[_index] = (byte) value;
            }
        }

        public int ScheduledDeploymentStartMinute
        {
            get
            {
                _index = _offset + 41;
                return _data[_index];
            }
            set
            {
                _index = _offset + 41;
                _data[_index] = (byte) value;
            }
        }

        public int ScheduledDeploymentStartSecond
        {
            get
            {
                _index = _offset + 42;
                return _data[_index];
            }
            set
            {
                _index = _offset + 42;
                _data[_index] = (byte) value;
            }
        }

        public int ScheduledDeploymentStartHundredths
        {
            get
            {
                _index = _offset + 43;
                return _data[_index];
            }
            set
            {
                _index = _offset + 43;
                _data[_index] = (byte) value;
            }
        }

        /// <summary>
        /// First extended counter, at byte 44, present only when the size exceeds 44. The getter
        /// reads it as unsigned and the setter writes it through a signed cast, which stores the
        /// same bit pattern, so every value in 0–65535 round-trips.
        /// </summary>
        public int CombinedModeBurstCount
        {
            get
            {
                _index = _offset + SentinelVPingSetupDataSize;

                if (_size > SentinelVPingSetupDataSize)
                {
                    return BitConverter.ToUInt16(_data, _index);
                }
                else
                {
                    return 0;
                }

            }
            set
            {
                _index = _offset + SentinelVPingSetupDataSize;

                if (_size > SentinelVPingSetupDataSize)
                {
                    Buffer.BlockCopy(BitConverter.GetBytes((Int16)value), 0, _data, _index, 2);
                }
            }
        }

        /// <summary>
        /// Second extended counter, at bytes 46–47. It returns 0 and ignores writes when the size
        /// is 46 or less.
        /// </summary>
        public int CombinedModeBurstInterval
        {
            get
            {
                _index = _offset + 46;

                if (_size > 46)
                {
                    return BitConverter.ToUInt16(_data, _index);
                }
                else
                {
                    return 0;
                }

            }
            set
            {
                _index = _offset + 46;

                if (_size > 46)
                {
                    Buffer.BlockCopy(BitConverter.GetBytes((Int16)value), 0, _data, _index, 2);
                }
            }
        }

        /// <summary>
        /// Third extended counter, at bytes 48–49, the last field before the sub-ping entry table
        /// at byte 50. Nothing in this class writes it automatically, CreateDataBytes included, and
        /// the table accessors never read it.
        /// </summary>
        public int CombinedModeSubPingSetCount
        {
            get
            {
                _index = _offset + 48;

                if (_size > 48)
                {
                    return BitConverter.ToUInt16(_data, _index);
                }
                else
                {
                    return 0;
                }

            }
            set
            {
                _index = _offset + 48;

                if (_size > 48)
                {
                    Buffer.BlockCopy(BitConverter.GetBytes((Int16)value), 0, _data, _index, 2);
                }
            }
        }

        ~SentinelVPingSetup()
        {
            _data = null;
        }
    }
}
