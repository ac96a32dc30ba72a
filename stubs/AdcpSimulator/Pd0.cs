/*
 * Pd0.cs: part of AdcpSimulator, the instrument stand-in used for running and testing the program
 * here; not project code.
 *
 * Builds binary PD0 ensembles the way an instrument sends them while pinging and stores them in its
 * recorder: header with the offset table, fixed leader, variable leader, velocity, correlation, echo
 * intensity, percent good and bottom track, then two reserved bytes and the checksum (sum of every
 * byte before it). The water, attitude and bottom follow slow functions of the time since start plus
 * a little noise, so every ensemble differs.
 */
using System;

namespace AdcpSimulator
{
    public class Pd0Setup
    {
        public int FirmwareMajor;
        public int FirmwareMinor;
        public ushort Configuration;
        public int BeamAngle;
        public uint SerialNumber;
        public int Cells = 30;
        public int CellSizeCm = 100;
        public int BlankCm = 88;
        public int Pings = 45;
        public int BottomPings = 1;
        public double TransducerDepthM = 0.5;
    }

    public static class Pd0
    {
        private const int Beams = 4;
        private static readonly Random _random = new Random();

        /// <summary>
        /// One ensemble. t is the time in seconds since the stand-in started; it drives the attitude,
        /// the currents and the bottom.
        /// </summary>
        public static byte[] Build(Pd0Setup s, int ensembleNumber, DateTime time, double t)
        {
            int cells = Math.Max(1, Math.Min(255, s.Cells));
            ushort[] ids = { 0x0000, 0x0080, 0x0100, 0x0200, 0x0300, 0x0400, 0x0600 };
            int[] lengths = { 59, 65, 2 + cells * Beams * 2, 2 + cells * Beams, 2 + cells * Beams, 2 + cells * Beams, 85 };
            int header = 6 + 2 * ids.Length;
            int total = header + 4;
            foreach (int l in lengths)
                total += l;

            byte[] e = new byte[total];
            e[0] = 0x7F;
            e[1] = 0x7F;
            Put16(e, 2, total - 2);
            e[5] = (byte)ids.Length;
            int[] at = new int[ids.Length];
            int offset = header;
            for (int i = 0; i < ids.Length; i++)
            {
                at[i] = offset;
                Put16(e, 6 + 2 * i, offset);
                Put16(e, offset, ids[i]);
                offset += lengths[i];
            }

            // Attitude, bottom and boat motion
            double heading = (t * 3.0 + 2.0 * Math.Sin(t / 7.0)) % 360.0;
            double pitch = 2.5 * Math.Sin(2 * Math.PI * t / 20.0) + Noise(0.1);
            double roll = 1.5 * Math.Sin(2 * Math.PI * t / 13.0) + Noise(0.1);
            double bottom = 25.0 + 1.5 * Math.Sin(2 * Math.PI * t / 600.0);
            double boatEast = 0.8 * Math.Cos(2 * Math.PI * t / 300.0);
            double boatNorth = 0.5 * Math.Sin(2 * Math.PI * t / 300.0);
            double cosAngle = Math.Cos(s.BeamAngle * Math.PI / 180.0);

            // Fixed leader
            int f = at[0];
            e[f + 2] = (byte)s.FirmwareMajor;
            e[f + 3] = (byte)s.FirmwareMinor;
            Put16(e, f + 4, s.Configuration);
            e[f + 7] = 13;
            e[f + 8] = Beams;
            e[f + 9] = (byte)cells;
            Put16(e, f + 10, s.Pings);
            Put16(e, f + 12, s.CellSizeCm);
            Put16(e, f + 14, s.BlankCm);
            e[f + 16] = 1;
            e[f + 17] = 64;
            e[f + 18] = 5;
            Put16(e, f + 20, 2000);
            e[f + 23] = 1;
            e[f + 25] = 0x1F;
            e[f + 30] = 0x7D;
            e[f + 31] = 0x3D;
            Put16(e, f + 32, s.BlankCm + s.CellSizeCm);
            Put16(e, f + 34, s.CellSizeCm);
            e[f + 36] = 1;
            e[f + 37] = 5;
            e[f + 38] = 50;
            Put16(e, f + 40, s.CellSizeCm / 4);
            Put32(e, f + 42, (int)s.SerialNumber * 7 + 1);
            e[f + 52] = 255;
            Put32(e, f + 54, (int)s.SerialNumber);
            e[f + 58] = (byte)s.BeamAngle;

            // Variable leader
            int v = at[1];
            Put16(e, v + 2, ensembleNumber & 0xFFFF);
            e[v + 4] = (byte)(time.Year % 100);
            e[v + 5] = (byte)time.Month;
            e[v + 6] = (byte)time.Day;
            e[v + 7] = (byte)time.Hour;
            e[v + 8] = (byte)time.Minute;
            e[v + 9] = (byte)time.Second;
            e[v + 10] = (byte)(time.Millisecond / 10);
            e[v + 11] = (byte)(ensembleNumber >> 16);
            Put16(e, v + 14, 1500 + (int)Noise(2));
            Put16(e, v + 16, (int)(s.TransducerDepthM * 10));
            Put16(e, v + 18, (int)Math.Round((heading + 360.0) % 360.0 * 100));
            Put16(e, v + 20, (int)Math.Round(pitch * 100));
            Put16(e, v + 22, (int)Math.Round(roll * 100));
            Put16(e, v + 24, 35);
            Put16(e, v + 26, (int)Math.Round((12.5 + 0.5 * Math.Sin(t / 900.0)) * 100));
            e[v + 31] = 2;
            e[v + 32] = 1;
            e[v + 33] = 1;
            // The ADC channel bytes are the same fixed values in every ensemble in this stub,
            // whereas an instrument fills them with readings it takes while pinging, so anything
            // derived from them, such as transmit current or voltage, never changes here.
            byte[] adc = { 120, 148, 160, 98, 77, 150, 130, 128 };
            Buffer.BlockCopy(adc, 0, e, v + 34, adc.Length);
            Put32(e, v + 48, (int)(s.TransducerDepthM * 1000));
            // The pressure variance is a fixed 12 in every ensemble, while the pressure itself
            // follows the set transducer depth; an instrument reports a variance it measured.
            Put32(e, v + 52, 12);
            e[v + 57] = (byte)(time.Year / 100);
            e[v + 58] = (byte)(time.Year % 100);
            e[v + 59] = (byte)time.Month;
            e[v + 60] = (byte)time.Day;
            e[v + 61] = (byte)time.Hour;
            e[v + 62] = (byte)time.Minute;
            e[v + 63] = (byte)time.Second;
            e[v + 64] = (byte)(time.Millisecond / 10);

            // Profiles in earth coordinates (east, north, up, error); cells below the bottom are bad
            for (int c = 0; c < cells; c++)
            {
                double range = (s.BlankCm + s.CellSizeCm * (c + 1)) / 100.0 + s.TransducerDepthM;
                bool good = range < bottom * cosAngle * 0.94;
                double shear = 1.0 - (double)c / (cells * 1.5);
                int[] vel =
                {
                    (int)Math.Round((0.35 * Math.Sin(2 * Math.PI * t / 400.0) * shear - boatEast) * 1000 + Noise(15)),
                    (int)Math.Round((0.25 + 0.1 * Math.Cos(2 * Math.PI * t / 250.0) * shear - boatNorth) * 1000 + Noise(15)),
                    (int)Math.Round(Noise(8)),
                    (int)Math.Round(Noise(10))
                };
                for (int b = 0; b < Beams; b++)
                {
                    Put16(e, at[2] + 2 + 2 * (c * Beams + b), good ? vel[b] : -32768);
                    e[at[3] + 2 + c * Beams + b] = (byte)(good ? Clamp(125 - c + Noise(4)) : Clamp(20 + Noise(4)));
                    e[at[4] + 2 + c * Beams + b] = (byte)Clamp(good ? 170 - 3 * c + 2 * b + Noise(3) : 40 + Noise(3));
                    e[at[5] + 2 + c * Beams + b] = (byte)(b == 3 && good ? 100 : 0);
                }
            }

            // Bottom track
            int bt = at[6];
            Put16(e, bt + 2, s.BottomPings);
            e[bt + 6] = 220;
            e[bt + 7] = 30;
            e[bt + 9] = 5;
            Put16(e, bt + 10, 1000);
            int[] btVel = { (int)Math.Round(-boatEast * 1000 + Noise(5)), (int)Math.Round(-boatNorth * 1000 + Noise(5)), (int)Math.Round(Noise(3)), (int)Math.Round(Noise(4)) };
            for (int b = 0; b < Beams; b++)
            {
                int rangeCm = (int)Math.Round((bottom - s.TransducerDepthM) / cosAngle * 100 + Noise(3));
                Put16(e, bt + 16 + 2 * b, rangeCm & 0xFFFF);
                Put16(e, bt + 24 + 2 * b, btVel[b]);
                e[bt + 32 + b] = (byte)Clamp(245 + Noise(3));
                e[bt + 36 + b] = (byte)Clamp(200 + Noise(5));
                e[bt + 40 + b] = 100;
                e[bt + 58 + b] = (byte)Clamp(120 + Noise(3));
                e[bt + 62 + b] = (byte)Clamp(160 + Noise(3));
                e[bt + 66 + b] = 100;
                e[bt + 72 + b] = (byte)Clamp(180 + Noise(5));
                e[bt + 77 + b] = (byte)(rangeCm >> 16);
            }
            Put16(e, bt + 44, 20);
            Put16(e, bt + 46, 80);
            Put16(e, bt + 48, 160);
            Put16(e, bt + 70, 999);
            e[bt + 76] = 1;

            int sum = 0;
            for (int i = 0; i < total - 2; i++)
                sum += e[i];
            Put16(e, total - 2, sum);
            return e;
        }

        private static double Noise(double amplitude)
        {
            lock (_random)
            {
                return (_random.NextDouble() * 2 - 1) * amplitude;
            }
        }

        private static int Clamp(double value)
        {
            return (int)Math.Max(0, Math.Min(255, Math.Round(value)));
        }

        private static void Put16(byte[] a, int i, int value)
        {
            a[i] = (byte)value;
            a[i + 1] = (byte)(value >> 8);
        }

        private static void Put32(byte[] a, int i, int value)
        {
            Put16(a, i, value);
            Put16(a, i + 2, value >> 16);
        }
    }
}
