/*
 * Decodes a surface-tracking amplitude record with a fixed part followed by per-ping tables. The
 * fixed part is a ping count at 2 and three groups of a bin location plus two amplitude bytes,
 * from 3 to 14. From byte 15 come Pings UInt16 bin locations, then Pings bytes each of evaluation
 * amplitude, W-filter amplitude and W-filter status. The record therefore takes 15 + 5 × Pings
 * bytes, which is 35 with 4 pings. The per-ping methods take a 1-based ping number and read the
 * count from the buffer on every call to place the tables.
 */
using System;

namespace BELTAVEL.Data.PDDriver
{
    public class SurfaceTrackAmplitudeData
    {
        private readonly byte[] _data;
        private readonly int _offset;
        private readonly int _size;
        private int _index;

        public SurfaceTrackAmplitudeData(byte[] data, int offset, int size)
        {
            _data = data;
            _offset = offset;
            _size = size;
        }

        public int Size
        {
            get { return _size; }
        }

        public byte Pings
        {
            get
            {
                _index = _offset + 2;
                return _data[_index];
            }
        }

        public UInt32 BinLocation
        {
            get
            {
                _index = _offset + 3;
                return BitConverter.ToUInt16(_data, _index);
            }
        }

        public byte EvaluationAmplitude
        {
            get
            {
                _index = _offset + 5;
                return _data[_index];
            }
        }

        public byte AmplitudeAtSurface
        {
            get
            {
                _index = _offset + 6;
                return _data[_index];
            }
        }

        public UInt32 WFilterBinLocation
        {
            get
            {
                _index = _offset + 7;
                return BitConverter.ToUInt16(_data, _index);
            }
        }

        public byte WFilterEvaluationAmplitude
        {
            get
            {
                _index = _offset + 9;
                return _data[_index];
            }
        }

        public byte WFilterAmplitudeAtSurface
        {
            get
            {
                _index = _offset + 10;
                return _data[_index];
            }
        }

        public UInt32 LEFilterBinLocation
        {
            get
            {
                _index = _offset + 11;
                return BitConverter.ToUInt16(_data, _index);
            }
        }

        public byte LEFilterEvaluationAmplitude
        {
            get
            {
                _index = _offset + 13;
                return _data[_index];
            }
        }

        public byte LEFilterAmplitudeAtSurface
        {
            get
            {
                _index = _offset + 14;
                return _data[_index];
            }
        }

        public UInt32 PingBinLocation(int ping)
        {
            // Ping numbers outside 1 to Pings return 0, which cannot be told apart from a stored
            // 0; when Pings is 0, every call returns 0.
            if (ping < 1 || ping > Pings)
                return 0;

            // Two bytes per ping, so ping 3 starts at offset + 19.
            _index = _offset + 15 + (2*(ping - 1));

            return BitConverter.ToUInt16(_data, _index);
        }

        public UInt32 PingEvaluationAmplitude(int ping)
        {
            if (ping < 1 || ping > Pings)
                return 0;

            // Skips the 2 × Pings bytes of bin locations; with 4 pings, ping 3 reads offset + 25.
            _index = _offset + 15 + (2*Pings) + (ping - 1);

            return _data[_index];
        }

        public UInt32 WFilterAmplitude(int ping)
        {
            if (ping < 1 || ping > Pings)
                return 0;

            // Each one-byte table follows the previous one, so with 4 pings, ping 3 reads offset +
            // 29 here and offset + 33 in WFilterStatus.
            _index = _offset + 15 + (3*Pings) + (ping - 1);

            return _data[_index];
        }

        public UInt32 WFilterStatus(int ping)
        {
            if (ping < 1 || ping > Pings)
                return 0;

            _index = _offset + 15 + (4*Pings) + (ping - 1);

            return _data[_index];
        }
    }
}
