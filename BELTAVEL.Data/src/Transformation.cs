using System;
using BELTAVEL.Data.PDDriver;

namespace BELTAVEL.Data
{
    /// <summary>
    /// Coordinate transformation of velocities.
    /// </summary>
    public class Transformation
    {
        private const int BEAMS = AdcpDefs.PD0_BEAMS;

        /// <summary>
        /// Speed of sound over which a phased array's beam sine is 1 (sin(angle) = c / 3072).
        /// </summary>
        private const double PHASED_ARRAY_SOUND_SPEED = 3072.0;

        private readonly double[,] _beamToXyz = new double[BEAMS, BEAMS];
        private readonly double[,] _xyzToShip = new double[3, 3];
        private readonly double[,] _xyzToEarth = new double[3, 3];
        private double _heading;

        public Transformation()
        {
            InputCoordinateSystem = CoordinateType.Beam;
            OutputCoordinateSystem = CoordinateType.Earth;
            Orientation = OrientationType.Down;
            Geometry = GeometryType.Convex;
            BinMapping = true;
            ThreeBeamSolution = true;
            BeamSelection = BeamSelectionType.Beam1234;

            CreateDefaultBeamToXyz(20.0, false, 0);
            CreateTransformationMatrix(0, 0, 0);
        }

        /// <summary>
        /// Coordinate system of the input velocities.
        /// </summary>
        public CoordinateType InputCoordinateSystem { get; set; }

        /// <summary>
        /// Coordinate system of the output velocities.
        /// </summary>
        public CoordinateType OutputCoordinateSystem { get; set; }

        /// <summary>
        /// Up-looking heads get 180 degrees added to the roll.
        /// </summary>
        public OrientationType Orientation { get; set; }

        /// <summary>
        /// Beams pointing outward (convex) or inward (concave).
        /// </summary>
        public GeometryType Geometry { get; set; }

        public bool BinMapping { get; set; }

        /// <summary>
        /// Use the 3-beam solution when one beam is bad.
        /// </summary>
        public bool ThreeBeamSolution { get; set; }

        public BeamSelectionType BeamSelection { get; set; }

        /// <summary>
        /// Creates the nominal beam to XYZ matrix. A piston head's beam angle does not depend on
        /// the speed of sound; the old method (phased array) takes it from the speed of sound the
        /// ADCP used, sin(angle) = c / 3072, when one is given.
        /// </summary>
        public void CreateDefaultBeamToXyz(double beamAngle, bool oldBeamToXyz, double speedOfSound)
        {
            if (double.IsNaN(beamAngle) || beamAngle <= 0)
                beamAngle = 20.0;

            double angle = beamAngle * Math.PI / 180.0;
            if (oldBeamToXyz && speedOfSound > 0 && speedOfSound < PHASED_ARRAY_SOUND_SPEED)
                angle = Math.Asin(speedOfSound / PHASED_ARRAY_SOUND_SPEED);

            double c = (Geometry == GeometryType.Convex) ? 1.0 : -1.0;
            double a = 1.0 / (2.0 * Math.Sin(angle));
            double b = 1.0 / (4.0 * Math.Cos(angle));
            double d = a / Math.Sqrt(2.0);

            double[,] m =
            {
                { c * a, -c * a, 0, 0 },
                { 0, 0, -c * a, c * a },
                { b, b, b, b },
                { d, d, -d, -d }
            };
            Array.Copy(m, _beamToXyz, m.Length);
        }

        /// <summary>
        /// Creates the instrument to ship and instrument to earth rotations (angles in degrees).
        /// </summary>
        public void CreateTransformationMatrix(double pitch, double roll, double heading)
        {
            if (Orientation == OrientationType.Up)
                roll += 180.0;

            double p = pitch * Math.PI / 180.0;
            double r = roll * Math.PI / 180.0;

            // Pitch measured on the gimballed sensor
            p = Math.Atan(Math.Tan(p) * Math.Cos(r));

            _heading = heading;
            FillRotation(_xyzToShip, p, r, 0);
            FillRotation(_xyzToEarth, p, r, heading * Math.PI / 180.0);
        }

        /// <summary>
        /// Converts one set of velocities from the input to the output coordinate system.
        /// </summary>
        public void ConvertVelocities(double[] input, double[] output)
        {
            double[] vel = new double[BEAMS];
            for (int i = 0; i < BEAMS; i++)
                vel[i] = (i < input.Length) ? input[i] : double.NaN;

            CoordinateType from = InputCoordinateSystem;
            if (OutputCoordinateSystem > from)
            {
                if (from == CoordinateType.Beam)
                {
                    vel = BeamToXyz(vel);
                    from = CoordinateType.Instrument;
                }

                if (OutputCoordinateSystem > from)
                {
                    double[,] rotation;
                    if (from == CoordinateType.Instrument)
                    {
                        rotation = (OutputCoordinateSystem == CoordinateType.Ship) ? _xyzToShip : _xyzToEarth;
                    }
                    else
                    {
                        rotation = new double[3, 3];
                        FillRotation(rotation, 0, 0, _heading * Math.PI / 180.0);
                    }
                    vel = Rotate(rotation, vel);
                }
            }

            for (int i = 0; i < BEAMS && i < output.Length; i++)
                output[i] = vel[i];
        }

        /// <summary>
        /// Converts the first rows of a profile (cells by beams).
        /// </summary>
        public void ConvertVelocities(int rows, double[,] input, double[,] output)
        {
            double[] inRow = new double[BEAMS];
            double[] outRow = new double[BEAMS];
            for (int row = 0; row < rows; row++)
            {
                for (int i = 0; i < BEAMS; i++)
                    inRow[i] = (i < input.GetLength(1)) ? input[row, i] : double.NaN;
                ConvertVelocities(inRow, outRow);
                for (int i = 0; i < BEAMS && i < output.GetLength(1); i++)
                    output[row, i] = outRow[i];
            }
        }

        private double[] BeamToXyz(double[] beam)
        {
            int bad = -1;
            int badCount = 0;
            for (int i = 0; i < BEAMS; i++)
            {
                if (double.IsNaN(beam[i]))
                {
                    bad = i;
                    badCount++;
                }
            }

            double[] xyz = { double.NaN, double.NaN, double.NaN, double.NaN };
            if (badCount > 1 || (badCount == 1 && !ThreeBeamSolution))
                return xyz;

            if (badCount == 1)
            {
                // Rebuild the bad beam so that the error velocity is zero: b1 + b2 = b3 + b4
                beam = (double[])beam.Clone();
                switch (bad)
                {
                    case 0: beam[0] = beam[2] + beam[3] - beam[1]; break;
                    case 1: beam[1] = beam[2] + beam[3] - beam[0]; break;
                    case 2: beam[2] = beam[0] + beam[1] - beam[3]; break;
                    default: beam[3] = beam[0] + beam[1] - beam[2]; break;
                }
            }

            for (int row = 0; row < BEAMS; row++)
            {
                xyz[row] = 0;
                for (int col = 0; col < BEAMS; col++)
                    xyz[row] += _beamToXyz[row, col] * beam[col];
            }
            return xyz;
        }

        private static double[] Rotate(double[,] rotation, double[] vel)
        {
            double[] result = new double[BEAMS];
            for (int row = 0; row < 3; row++)
            {
                result[row] = 0;
                for (int col = 0; col < 3; col++)
                    result[row] += rotation[row, col] * vel[col];
            }
            result[3] = vel[3];
            return result;
        }

        private static void FillRotation(double[,] m, double p, double r, double h)
        {
            double ch = Math.Cos(h), sh = Math.Sin(h);
            double cp = Math.Cos(p), sp = Math.Sin(p);
            double cr = Math.Cos(r), sr = Math.Sin(r);

            m[0, 0] = ch * cr + sh * sp * sr;
            m[0, 1] = sh * cp;
            m[0, 2] = ch * sr - sh * sp * cr;
            m[1, 0] = -sh * cr + ch * sp * sr;
            m[1, 1] = ch * cp;
            m[1, 2] = -sh * sr - ch * sp * cr;
            m[2, 0] = -cp * sr;
            m[2, 1] = sp;
            m[2, 2] = cp * cr;
        }
    }
}
