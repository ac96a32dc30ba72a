/*
 * Views a section record in a shared byte array as typed fields, several of them writable. Setters
 * change the caller's buffer in place, so any other view over the same array sees the new bytes.
 * The layout is a one-byte flag at 2, an Int32 at 6, eight doubles from 10 to 73 and an Int16 at
 * 74, 76 bytes in all; bytes 0, 1 and 3 to 5 are never touched. Each getter and setter computes
 * the same fixed position, so a field keeps its slot across reads and writes.
 */
using System;

namespace BELTAVEL.Data.PDDriver
{
    public class SectionData
    {
        private readonly byte[] _data;
        private readonly int _offset;
        private readonly int _size;
        private int _index;

        public SectionData(byte[] data, int offset, int size)
        {
            _data = data;
            _size = size;
            _offset = offset;
        }

        public int Size
        {
            get { return _size; }
        }

        public Boolean IsEdge
        {
            get
            {
                _index = _offset + 2;
                // BitConverter.ToBoolean reads one byte and yields true for any non-zero value.
                return BitConverter.ToBoolean(_data, _index);
            }
        }

        public int BankShape
        {
            get
            {
                _index = _offset + 6;
                return BitConverter.ToInt32(_data, _index);
            }
        }

        public double OffsetFromIP
        {
            get
            {
                _index = _offset + 10;
                return BitConverter.ToDouble(_data, _index);
            }
            set
            {
                _index = _offset + 10;
                // Writes all eight bytes of the double in the platform byte order, the same order
                // the getter uses, so a value read back after setting is bit-identical.
                Buffer.BlockCopy(BitConverter.GetBytes(value), 0, _data, _index, 8);
            }
        }

        public double DistanceFromIP
        {
            get
            {
                _index = _offset + 18;
                return BitConverter.ToDouble(_data, _index);
            }
            set
            {
                _index = _offset + 18;
                Buffer.BlockCopy(BitConverter.GetBytes(value), 0, _data, _index, 8);
            }
        }

        public double SlopeCoefficient
        {
            get
            {
                _index = _offset + 26;
                return BitConverter.ToDouble(_data, _index);
            }
        }

        public double TransducerDepth
        {
            get
            {
                _index = _offset + 34;
                return BitConverter.ToDouble(_data, _index);
            }
            set
            {
                _index = _offset + 34;
                Buffer.BlockCopy(BitConverter.GetBytes(value), 0, _data, _index, 8);
            }
        }

        public double FlowAngle
        {
            get
            {
                _index = _offset + 42;
                return BitConverter.ToDouble(_data, _index);
            }
            set
            {
                _index = _offset + 42;
                Buffer.BlockCopy(BitConverter.GetBytes(value), 0, _data, _index, 8);
            }
        }

        public double ManualInputDepth
        {
            get
            {
                _index = _offset + 50;
                return BitConverter.ToDouble(_data, _index);
            }
            set
            {
                _index = _offset + 50;
                Buffer.BlockCopy(BitConverter.GetBytes(value), 0, _data, _index, 8);
            }
        }

        public double EdgeDepth
        {
            get
            {
                _index = _offset + 58;
                return BitConverter.ToDouble(_data, _index);
            }
        }

        public double EdgeCorrectionFactor
        {
            get
            {
                _index = _offset + 66;
                return BitConverter.ToDouble(_data, _index);
            }
        }

        public int DischargeMethod
        {
            get
            {
                _index = _offset + 74;
                // Read as a signed 16-bit value and widened to int.
                return BitConverter.ToInt16(_data, _index);
            }
            set
            {
                _index = _offset + 74;
                // In an unchecked context the cast keeps only the low 16 bits, so 70000 is written
                // as 4464; values from -32768 to 32767 round-trip unchanged.
                Buffer.BlockCopy(BitConverter.GetBytes((short)value), 0, _data, _index, 2);
            }
        }
    }
}
