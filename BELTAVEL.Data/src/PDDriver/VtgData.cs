/*
 * Decodes a track-and-speed record with a 7-byte header, so its float/char pairs follow at bytes
 * 21 to 40, and derives speed and velocity components from the km/h field. Speed divides that
 * float by 36 and passes the result to Units.ToDeci. Direction is the true track, and the velocity
 * properties split Speed along it, with the sine going east and the cosine going north. Each
 * derived value rereads the buffer, so nothing is cached between calls.
 */
using System;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Data.PDDriver
{
    public class VtgData
    {
        private readonly byte[] _data;
        private readonly int _offset;
        private readonly int _size;
        private int _index;

        public VtgData(byte[] data, int offset, int size)
        {
            _data = data;
            _size = size;
            _offset = offset;
        }

        public int Size
        {
            get { return _size; }
        }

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

        public String VtgHeader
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
        /// Starts right after the 7-byte header; OldVtgData puts the same field at 34 because its
        /// header is 20 bytes.
        /// </summary>
        public float TrueTrackMadeGood
        {
            get
            {
                _index = _offset + 21;
                return BitConverter.ToSingle(_data, _index);
            }
        }

        public char TrueTrackIndicator
        {
            get
            {
                _index = _offset + 25;
                return (char)_data[_index];
            }
        }

        public float MagneticTrackMadeGood
        {
            get
            {
                _index = _offset + 26;
                return BitConverter.ToSingle(_data, _index);
            }
        }

        public char MagneticTrackIndicator
        {
            get
            {
                _index = _offset + 30;
                return (char)_data[_index];
            }
        }

        public float SpeedKnots
        {
            get
            {
                _index = _offset + 31;
                return BitConverter.ToSingle(_data, _index);
            }
        }

        public char KnotsIndicator
        {
            get
            {
                _index = _offset + 35;
                return (char)_data[_index];
            }
        }

        public float SpeedKmh
        {
            get
            {
                _index = _offset + 36;
                return BitConverter.ToSingle(_data, _index);
            }
        }

        public char KmhIndicator
        {
            get
            {
                _index = _offset + 40;
                return (char)_data[_index];
            }
        }

        public double Speed
        {
            get
            {
                // SpeedKmh is divided by 36.0 before Units.ToDeci, so 36 goes in as 1.0. Unlike
                // OldVtgData, there is no check for a -32768 marker here, so that value is passed
                // on unchanged.
                return Units.ToDeci((SpeedKmh/36.0));
            }
        }

        public double Direction
        {
            get
            {
                return TrueTrackMadeGood;
            }
        }

        public double EastVelocity
        {
            get
            {
                // A converted Direction of 0 gives a sine of 0, so EastVelocity is 0 and
                // NorthVelocity takes all of Speed.
                return Speed*Math.Sin(Units.DegToRad(Direction));
            }
        }

        public double NorthVelocity
        {
            get
            {
                return Speed*Math.Cos(Units.DegToRad(Direction));
            }
        }
    }
}
