/*
 * Exposes a position fix held in a byte buffer as typed properties, each read on demand at a fixed
 * offset from the start given to the constructor. The record opens with the shared prefix of id,
 * size and double time at bytes 2, 4 and 6, then a 7-byte header and a 10-byte time text. Latitude
 * and longitude doubles follow, each with a hemisphere char, then two single bytes and several
 * float/char pairs, ending with a 16-bit value at 69; the record spans 71 bytes. The buffer is
 * held by reference, so later changes to the array show up on the next read.
 */
using System;

namespace BELTAVEL.Data.PDDriver
{
    public class GgaData
    {
        private readonly byte[] _data;
        private readonly int _offset;
        private readonly int _size;
        /// <summary>
        /// Overwritten by every accessor before use; it holds no state between calls.
        /// </summary>
        private int _index;

        public GgaData(byte[] data, int offset, int size)
        {
            _data = data;
            _size = size;
            _offset = offset;
        }

        public int Size
        {
            get { return _size; }
        }

        /// <summary>
        /// The two bytes are read as UInt16 and widened to uint, so the result always lies between
        /// 0 and 65535.
        /// </summary>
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

        public String GgaHeader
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
        /// Bytes 21 through 30 become ten chars, one per byte with the same code, and the text is
        /// returned exactly as stored, with no trimming.
        /// </summary>
        public String Utc
        {
            get
            {
                _index = _offset + 21;
                var temp = String.Empty;
                for (int i = 0; i < 10; i++)
                    temp += ((char)_data[_index + i]).ToString();

                return temp;
            }
        }

        public double Latitude
        {
            get
            {
                _index = _offset + 31;
                return BitConverter.ToDouble(_data, _index);
            }
        }

        public char NorthOrSouth
        {
            get
            {
                _index = _offset + 39;
                return (char)_data[_index];
            }
        }

        public double Longitude
        {
            get
            {
                _index = _offset + 40;
                return BitConverter.ToDouble(_data, _index);
            }
        }

        public char EastOrWest
        {
            get
            {
                _index = _offset + 48;
                return (char)_data[_index];
            }
        }

        /// <summary>
        /// Quality and NumberOfSatellites are single raw bytes, returned without any range check.
        /// </summary>
        public byte Quality
        {
            get
            {
                _index = _offset + 49;
                return _data[_index];
            }
        }

        public byte NumberOfSatellites
        {
            get
            {
                _index = _offset + 50;
                return _data[_index];
            }
        }

        public float Hdop
        {
            get
            {
                _index = _offset + 51;
                return BitConverter.ToSingle(_data, _index);
            }
        }

        public float Altitude
        {
            get
            {
                _index = _offset + 55;
                return BitConverter.ToSingle(_data, _index);
            }
        }

        public char AltitudeUnits
        {
            get
            {
                _index = _offset + 59;
                return (char)_data[_index];
            }
        }

        public float GeoId
        {
            get
            {
                _index = _offset + 60;
                return BitConverter.ToSingle(_data, _index);
            }
        }

        public char GeoIdUnits
        {
            get
            {
                _index = _offset + 64;
                return (char)_data[_index];
            }
        }

        public float DgpsAge
        {
            get
            {
                _index = _offset + 65;
                return BitConverter.ToSingle(_data, _index);
            }
        }

        /// <summary>
        /// Read as a signed Int16 and widened to int, so stored bytes of all ones come back as -1,
        /// not 65535.
        /// </summary>
        public int StationId
        {
            get
            {
                _index = _offset + 69;
                return BitConverter.ToInt16(_data, _index);
            }
        }
    }
}
