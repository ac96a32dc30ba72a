/*
 * Decodes a track-and-speed record with a 20-byte header and derives speed and velocity components
 * from it. The raw fields are floats at 34, 40, 46 and 52, each followed by an indicator char;
 * bytes 39, 45 and 51 are not read, and the last field sits at byte 56. Speed converts the km/h
 * float and maps the -32768 marker to NaN. Direction passes the true track through, and the two
 * velocity properties split Speed along it. Every derived value rereads the buffer on each call.
 */
using System;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Data.PDDriver
{
    public class OldVtgData
    {
        private readonly byte[] _data;
        private readonly int _offset;
        private readonly int _size;
        private int _index;

        public OldVtgData(byte[] data, int offset, int size)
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

                // Twenty bytes, 14 through 33, unlike the 7-byte header in VtgData; this shifts
                // every later field.
                for (int i = 0; i < 20; i++)
                    temp += ((char)_data[_index + i]).ToString();

                return temp;
            }
        }

        public float TrueTrackMadeGood
        {
            get
            {
                _index = _offset + 34;
                return BitConverter.ToSingle(_data, _index);
            }
        }

        public char TrueTrackIndicator
        {
            get
            {
                _index = _offset + 38;
                return (char)_data[_index];
            }
        }

        public float MagneticTrackMadeGood
        {
            get
            {
                _index = _offset + 40;
                return BitConverter.ToSingle(_data, _index);
            }
        }

        public char MagneticTrackIndicator
        {
            get
            {
                _index = _offset + 44;
                return (char)_data[_index];
            }
        }

        public float SpeedKnots
        {
            get
            {
                _index = _offset + 46;
                return BitConverter.ToSingle(_data, _index);
            }
        }

        public char KnotsIndicator
        {
            get
            {
                _index = _offset + 50;
                return (char)_data[_index];
            }
        }

        public float SpeedKmh
        {
            get
            {
                _index = _offset + 52;
                return BitConverter.ToSingle(_data, _index);
            }
        }

        public char KmhIndicator
        {
            get
            {
                _index = _offset + 56;
                return (char)_data[_index];
            }
        }

        public double Speed
        {
            get
            {
                double speed = SpeedKmh;

                // The exact comparison works because the float marker widens to exactly -32768.0
                // as a double; any other value, including a NaN already in the buffer, goes
                // through the scaling.
                if (!speed.Equals(-32768.0))
                    speed *= 0.27777777777777777777777777777778;
                else
                    speed = Double.NaN;

                return speed;
            }
        }

        public double Direction
        {
            get { return TrueTrackMadeGood; }
        }

        public double EastVelocity
        {
            get
            {
                // Returns NaN early for the marker, so both velocity parts are NaN whenever Speed
                // is.
                if (Double.IsNaN(Speed))
                    return Double.NaN;

                // The sine goes to the east part and the cosine to the north part, so a converted
                // angle of 0 puts all of Speed into NorthVelocity.
                return Speed*Math.Sin(Units.DegToRad(Direction));
            }
        }

        public double NorthVelocity
        {
            get
            {
                if (Double.IsNaN(Speed))
                    return Double.NaN;

                return Speed*Math.Cos(Units.DegToRad(Direction));
            }
        }
    }
}
