/*
 * Reads a surface-tracking status record of 46 bytes in which most depth figures are 32-bit
 * integers counting ten-thousandths. After scaling, the unsigned fields span 0 to 429496.7295. The
 * two pressure fields at 25 and 29 are signed, so they can come back negative. Only CorrectedDepth
 * is writable; its setter rescales and rounds into the caller's buffer.
 */
using System;

namespace BELTAVEL.Data.PDDriver
{
    public class SurfaceTrackStatusData
    {
        private readonly byte[] _data;
        private readonly int _offset;
        private readonly int _size;
        private int _index;

        public SurfaceTrackStatusData(byte[] data, int offset, int size)
        {
            _data = data;
            _size = size;
            _offset = offset;
        }

        public int Size
        {
            get { return _size; }
        }

        public double CorrectedDepth
        {
            get
            {
                _index = _offset + 2;
                // Casting to double before dividing keeps the fraction, so a raw 12345 gives
                // 1.2345.
                return (double)BitConverter.ToUInt32(_data, _index) / 10000.0;
            }
            set
            {
                _index = _offset + 2;

                // Scales up and rounds with Math.Round's default round-half-to-even before the
                // unsigned cast, so 1.23456 is stored as 12346 and reads back as 1.2346.
                Buffer.BlockCopy(BitConverter.GetBytes((UInt32) Math.Round(value*10000.0)),
                                 0, _data, _index, 4);
            }
        }

        public double UncorrectedDepth
        {
            get
            {
                _index = _offset + 6;
                return (double)BitConverter.ToUInt32(_data, _index) / 10000.0;
            }
        }


        public byte EvaluationAmplitude
        {
            get
            {
                _index = _offset + 10;
                return _data[_index];
            }
        }

        public byte AmplitudeAtSurface
        {
            get
            {
                _index = _offset + 11;
                return _data[_index];
            }
        }

        public byte PercentGood
        {
            get
            {
                _index = _offset + 12;
                return _data[_index];
            }
        }

        public double StdDevSurfaceTrack
        {
            get
            {
                _index = _offset + 13;
                return (double)BitConverter.ToUInt32(_data, _index) / 10000.0;
            }
        }

        public double MinSurfaceTrack
        {
            get
            {
                _index = _offset + 17;
                return (double)BitConverter.ToUInt32(_data, _index) / 10000.0;
            }
        }

        public double MaxSurfaceTrack
        {
            get
            {
                _index = _offset + 21;
                return (double)BitConverter.ToUInt32(_data, _index) / 10000.0;
            }
        }

        public double PressureDepthCorrection
        {
            get
            {
                _index = _offset + 25;
                // A signed Int32, so a raw -5000 gives -0.5; dividing the int by the double
                // 10000.0 already yields a fractional result without an explicit cast.
                return BitConverter.ToInt32(_data, _index) / 10000.0;
            }
        }

        public double UncorrectedPressureDepth
        {
            get
            {
                _index = _offset + 29;
                return (double)BitConverter.ToInt32(_data, _index) / 10000.0;
            }
        }

        public byte PercentGoodPressure
        {
            get
            {
                _index = _offset + 33;
                // A single unscaled byte between the pressure depth at 29 to 32 and the pressure
                // statistics starting at 34.
                return _data[_index];
            }
        }

        public double StdDevPressureDepth
        {
            get
            {
                _index = _offset + 34;
                return (double)BitConverter.ToUInt32(_data, _index) / 10000.0;
            }
        }

        public double MinPressureDepth
        {
            get
            {
                _index = _offset + 38;
                return (double)BitConverter.ToUInt32(_data, _index) / 10000.0;
            }
        }

        public double MaxPressureDepth
        {
            get
            {
                _index = _offset + 42;
                return (double)BitConverter.ToUInt32(_data, _index) / 10000.0;
            }
        }
    }
}
