/*
 * Reads and writes a table of 16-bit components in four rows, at 2, 10, 18 and 26 bytes from the
 * offset. Each row holds one 2-byte entry per beam, numbered from 1, so four beams fill bytes 2 to
 * 33 and the block is 34 bytes. Setters scale by 10000 and round before writing into the shared
 * buffer; getters return the raw stored integer without dividing. CreateDataBytes builds a
 * separate zero-filled buffer and leaves this instance's array untouched.
 */
using System;

namespace BELTAVEL.Data.PDDriver
{
    public class InstrumentTransformationMatrix
    {
        private const int InstrumentTransformationMatrixDataSize = 34; // in bytes

        /// <summary>
        /// Not readonly because the finalizer assigns it.
        /// </summary>
        private byte[] _data;
        private readonly int _offset;
        private readonly int _size;
        private int _index;

        public InstrumentTransformationMatrix(byte[] data, int offset, int size)
        {
            _data = data;
            _size = size;
            _offset = offset;
        }

        ~InstrumentTransformationMatrix()
        {
            _data = null;
        }

        public byte[] CreateDataBytes()
        {
            // The length is the larger of the given size and 34: a size of 20 still yields 34
            // bytes, while a size of 40 yields 40.
            var d = new byte[_size < InstrumentTransformationMatrixDataSize ? InstrumentTransformationMatrixDataSize : _size];
            Array.Clear(d, 0, d.Length);
            Buffer.BlockCopy(BitConverter.GetBytes((short)12800), 0, d, 0, 2);
            return d;
        }

        public void SetXComponents(int beamNumber, double value)
        {
            // Beam 1 maps to byte 2 and each later beam moves two bytes on, so beam 3 lands at
            // offset + 6; beam numbers are not checked, so beam 0 would address the two bytes
            // before the row.
            _index = _offset + 2 + ((beamNumber - 1)*2);
            // A value of 0.5 is stored as 5000, and GetXComponents then returns 5000, not 0.5, so
            // callers must divide by 10000 themselves.
            var temp = BitConverter.GetBytes((UInt16)Math.Round(value * 10000));
            Buffer.BlockCopy(temp, 0, _data, _index, temp.Length);
        }

        public short GetXComponents(int beamNumber)
        {
            _index = _offset + 2 + ((beamNumber - 1)*2);
            return BitConverter.ToInt16(_data, _index);
        }

        public void SetYComponents(int beamNumber, double value)
        {
            _index = _offset + 10 + ((beamNumber - 1)*2);
            var temp = BitConverter.GetBytes((UInt16)Math.Round(value * 10000));
            Buffer.BlockCopy(temp, 0, _data, _index, temp.Length);
        }

        public short GetYComponents(int beamNumber)
        {
            _index = _offset + 10 + ((beamNumber - 1)*2);
            return BitConverter.ToInt16(_data, _index);
        }

        public void SetZComponents(int beamNumber, double value)
        {
            _index = _offset + 18 + ((beamNumber - 1)*2);
            var temp = BitConverter.GetBytes((UInt16) Math.Round(value*10000));
            Buffer.BlockCopy(temp, 0, _data, _index, temp.Length);
        }

        public short GetZComponents(int beamNumber)
        {
            _index = _offset + 18 + ((beamNumber - 1)*2);
            return BitConverter.ToInt16(_data, _index);
        }

        public void SetEComponents(int beamNumber, double value)
        {
            _index = _offset + 26 + ((beamNumber - 1)*2);
            var temp = BitConverter.GetBytes((UInt16) Math.Round(value*10000));
            Buffer.BlockCopy(temp, 0, _data, _index, temp.Length);
        }

        public short GetEComponents(int beamNumber)
        {
            _index = _offset + 26 + ((beamNumber - 1)*2);
            return BitConverter.ToInt16(_data, _index);
        }
    }
}
