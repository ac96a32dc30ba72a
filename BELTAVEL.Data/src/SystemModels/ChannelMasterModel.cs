/*
 * Estimates profiling accuracy, ensemble size and energy use for a family of three-frequency
 * instruments. It reads every input from the deployment settings and publishes results through
 * PutModelResultValue. Each calculation maps the ADCP system id to an index of 0, 1 or 2, which
 * selects one entry from the per-frequency arrays declared below. CalculateStdDev derives velocity
 * standard deviation and cell geometry from sound speed, beam angle, bandwidth and cell layout.
 * CalculatePower calls CalculateMemPerSample first, so the ensemble size result is written as a
 * side effect, and it overwrites the public tp field with the ping interval it uses.
 */
using System;
using System.Linq;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Data.SystemModels
{
    public class ChannelMasterModel : BaseModel
    {
        /// <summary>
        /// Indexed by FreqSel: the _300 id selects entry 0, the _600 id selects entry 1, and any
        /// other id selects entry 2; the per-frequency arrays read in the methods share that index.
        /// </summary>
        private double[] frequency = { 307.2, 614.4, 1228.8 };

        private int[] defaultCellSize = { 100, 50, 25 };
        private int[] defaultBlank = { 200, 100, 50 };

        /// <summary>
        /// Fallback ping interval used by CalculatePower when the PingInterval setting is 0.
        /// </summary>
        private double[] defaultTP = { 1.0, 0.5, 0.25 };
        /// <summary>
        /// Timing coefficients per frequency index, combined with blank, cell size and cell count
        /// into Tbins, which the power model divides by 1000 before comparing it with tp.
        /// </summary>
        private double[] tx = { 2.49, 2.49, 3.50 };
        private double[] tr = { 1.43, 1.43, 1.84 };
        private double[] tbin = { 0.457, 0.457, 0.55 };
        private double[] tAvail = { 0.225, 0.225, 0 };
        /// <summary>
        /// Transmit factor per frequency index, scaled in CalculatePower by ping count, cell size
        /// and sound travel time.
        /// </summary>
        private double[] pXmt = { 32, 16, 8 };
        /// <summary>
        /// Enters velres in CalculateStdDev as Ua / 100.
        /// </summary>
        private double Ua = 175;
        /// <summary>
        /// Fixed overheads for the power timeline: tpOh is added to Tbins, teOh / 1000 is added to
        /// TeX, tSlp is the sleep threshold and tWu is the wake-up time subtracted from sleep.
        /// </summary>
        private double tpOh = 4;
        private double teOh = 13;
        private double tSlp = 2;
        private double tWu = 1;

        private int[] samplesHi = { 19, 38, 90 };
        private int[] samplesLo = { 85, 169, 339 };

        public enum Output
        {
            PD0, ShortPD0, PD14
        };
        /// <summary>
        /// Public, and overwritten by each CalculatePower call with the ping interval setting or
        /// its per-frequency default.
        /// </summary>
        public double tp = 10;
        /// <summary>
        /// Vertical-beam constants for CalculatePower: vdepth scales the BL, vBT and vVR terms, and
        /// vs - 1 multiplies vBT and VR.
        /// </summary>
        public int vdepth = 1000;
        public int vf = 5;
        public int vs = 16;

        public int cellsMin = 1;
        public int cellsMax = 128;
        public int[] cellSizeMin = { 50, 20, 10 };
        public int[] cellSizeMax = { 1600, 800, 400 };
        public int[] blankMin = { 20, 10, 5 };
        public int[] blankMax = { 1000, 1000, 1000 };
        public int salinityMin = 0;
        public int salinityMax = 50;
        public double[] range = { 300.0, 90.0, 20.0 };

        /// <summary>
        /// Reads the settings, then chains intermediate terms into four results: standard deviation
        /// over the ping count, transmit length, first cell position and last cell position.
        /// </summary>
        public override void CalculateStdDev()
        {
            //Standard Deviation
            double bCount = 0;
            Deployment.GetSettingValue(SettingId.JanusProfilePingCount, ref bCount);

            double beamAngle = Deployment.Adcp.BeamAngleInRad;

            double Bw = 0;
            Deployment.GetSettingValue(SettingId.Bandwidth, ref Bw);

            double AmbVel = 0;
            Deployment.GetSettingValue(SettingId.AmbVelocity, ref AmbVel);

            double NCells = 0;
            Deployment.GetSettingValue(SettingId.NumberOfCells, ref NCells);
            // Convert.ToInt32 rounds the cell count to the nearest integer; m then sets how many
            // cell steps separate _first from _last.
            int m = Convert.ToInt32(NCells);

            double cellSize = 0;
            Deployment.GetSettingValue(SettingId.CellSize, ref cellSize);

            double Blank = 0;
            Deployment.GetSettingValue(SettingId.Blank, ref Blank);

            double T = 15;
            Deployment.GetSettingValue(SettingId.Temperature, ref T);
            double S = 0;
            Deployment.GetSettingValue(SettingId.Salinity, ref S);
            double D = 0;
            SpeedOfSound(T, S, D);

            // Cellsize is the cell size times 100, while cellSize keeps the original scale for
            // binlen and _last.
            double Cellsize = cellSize * 100.0;
            double Celltime = T;
            // Sound-speed polynomial in temperature and salinity; with T = 15 and S = 35 the
            // salinity term vanishes and Csq is about 1506.8.
            double Csq = 1449.2 + 4.6 * Celltime - 0.055 * Celltime * Celltime + 0.00029 * Celltime * Celltime * Celltime + (1.34 - 0.01 * Celltime) * (S - 35.0);

            // Starts at index 2, so any id other than the two checked selects the last entry.
            int FreqSel = 2;
            if (Deployment.Adcp.Id == Adcp.SystemId.ChannelMaster_300)
            {
                FreqSel = 0;
            }
            else if (Deployment.Adcp.Id == Adcp.SystemId.ChannelMaster_600)
            {
                FreqSel = 1;
            }

            double fig9_freq = frequency[FreqSel];

            // lambda is the inverse of the two-way travel time per metre along the slanted beam, 2
            // / Csq / cos(beamAngle) scaled by 1000.
            double lambda = 1.0 / (2.0 / Csq / Math.Cos(beamAngle) * 1000);
            double cs1 = 1.0 / fig9_freq * lambda * 100; // Eqn. 1f
            double twoSet = (Bw == 0) ? 4.0 : 16.0; // Figure 9 value for T 4 or 16
            double one2 = cs1 * twoSet;
            double Ts = twoSet / fig9_freq;  // ADCP cycle
            double velres = 1500.0 / (4 * fig9_freq * 1000 * Ua / 100) * 1000;
            double cs2 = Ts / 1000 * 1500 / 2 * Math.Cos(beamAngle) * 100;
            // pwrlev is rounded to a whole number before it scales Cellsize in bincm4.
            int pwrlev = (int)Math.Round(1000.0 / cs2 * (4.194304E3 / 1.048576E3), 0);
            // bins is truncated, so a fractional velres / Ts count drops its remainder.
            double bins = Math.Truncate(velres / Ts);

            // Math.Max keeps bincm4 at least 2. At 2, a is 0.5 and _b is 1.0; otherwise _b falls
            // to 0.65 and a rises towards 1, for example 2/3 at bincm4 = 3.
            double bincm4 = Math.Max(Math.Truncate(Math.Truncate((Cellsize * pwrlev + 500.0) / 4000) / bins) + 1, 2);
            double a = (bincm4 - 1) / bincm4;
            double _b = (bincm4 == 2) ? 1.0 : 0.65;
            double bincm5 = bins * one2;
            double bincm3 = Csq / (fig9_freq * 1000) * 100 / (4 * bincm5) * 1000 * lambda * 100;
            double binlen = cellSize / one2 * 0.75;
            double bincm2 = 1.3 * bincm3 / Math.PI * Math.Sqrt((1 - a * a) / (2 * a * a * binlen * _b)) / (Math.Sqrt(2) * Math.Sin(beamAngle));
            // Dividing by the square root of the ping count averages per-ping noise, so 100 pings
            // cut bincm2 by a factor of 10; with a ping count of 0 the double division gives
            // positive infinity.
            double stdev = bincm2 / Math.Sqrt(bCount);
            double Me = bincm2 / Math.Sqrt(0.75 * bCount * m); //single ping

            double transmit = bins * bincm4 * one2;
            // The first cell centre is the blank plus half of transmit, Cellsize and bincm5
            // combined, divided by 100 to return to the cellSize scale. Later cells step by
            // cellSize, so 10 cells put _last at _first + 9 * cellSize.
            double _first = Blank + (transmit + Cellsize + bincm5) / 2 / 100.0;
            double _last = _first + (m - 1) * cellSize;

            PutModelResultValue(ModelResultId.ProfilingStandardDeviation, stdev);
            // Transmit is published divided by 100, matching the scale used for _first.
            PutModelResultValue(ModelResultId.Transmit, transmit / 100);
            PutModelResultValue(ModelResultId.First, _first);
            PutModelResultValue(ModelResultId.LastCellPosition, _last);
        }

        /// <summary>
        /// Sums fixed header sizes and per-cell blocks into the ensemble size in bytes, publishes
        /// it, and returns it for CalculatePower.
        /// </summary>
        public override int CalculateMemPerSample()
        {
            double m = 0;
            Deployment.GetSettingValue(SettingId.NumberOfCells, ref m);

            int n = (int)m;
            int b = 58;
            int c = 60;
            // d grows by 8 bytes per cell and e through h by 4 bytes per cell, each with a 2-byte
            // header.
            int d = 2 + 8 * n;  // long
            int e = 2 + 4 * n;  // short
            int f = 2 + 4 * n;  // shortBottomtrack
            int g = 2 + 4 * n;  // velocity
            int h = 2 + 4 * n;  // vertBeamRng
            int i = 16;
            int j = 15 + 5 * i;
            int k = 28;
            int l = 46;
            int o = 50;
            int memoryPerSample = 0;

            // The switch value is the constant Output.PD0, so the PD0 case is taken; for 10 cells
            // it gives 32+58+60+82+4*42+95+28+46+50 = 619 bytes.
            switch ((int)Output.PD0)
            {
                case (int)Output.PD0:
                    memoryPerSample = 32 + b + c + d + e + f + g + h + j + k + l + o;
                    break;
                case (int)Output.ShortPD0:
                    memoryPerSample = 24 + b + c + d + e + j + k + l;
                    break;
                case (int)Output.PD14:
                    memoryPerSample = 23 + 2 + 10 * n;
                    break;
            }

            PutModelResultValue(ModelResultId.EnsembleSizeInBytes, memoryPerSample);
            return memoryPerSample;
        }

        /// <summary>
        /// Builds a timeline of ping, vertical-beam, storage and sleep time per ensemble, converts
        /// each period to energy, and scales the result by the number of ensembles in the
        /// deployment.
        /// </summary>
        public override void CalculatePower()
        {
            int FreqSel = 2;
            if (Deployment.Adcp.Id == Adcp.SystemId.ChannelMaster_300)
            {
                FreqSel = 0;
            }
            else if (Deployment.Adcp.Id == Adcp.SystemId.ChannelMaster_600)
            {
                FreqSel = 1;
            }

            double theta = Deployment.Adcp.BeamAngleInRad;
            double T = 0;
            Deployment.GetSettingValue(SettingId.Temperature, ref T);

            double S = 0;
            Deployment.GetSettingValue(SettingId.Salinity, ref S);

            double bCount = 0;
            Deployment.GetSettingValue(SettingId.JanusProfilePingCount, ref bCount);
            int n = (int)(Math.Round(bCount));

            double vCount = 0;
            Deployment.GetSettingValue(SettingId.VerticalRangePingCount, ref vCount);
            int v = (int)(Math.Round(vCount));

            double NCells = 0;
            Deployment.GetSettingValue(SettingId.NumberOfCells, ref NCells);
            int m = Convert.ToInt32(NCells);

            double cellSize = 0;
            Deployment.GetSettingValue(SettingId.CellSize, ref cellSize);

            double Blank = 0;
            Deployment.GetSettingValue(SettingId.Blank, ref Blank); //cm

            // Blank is multiplied by 100 here and scaled back by .01 inside Tbins.
            Blank = Blank * 100.0;

            // ping_interval
            double pingInterval = 0;
            Deployment.GetSettingValue(SettingId.PingInterval, ref pingInterval);
            tp = pingInterval;
            // A ping interval of 0 falls back to the per-frequency default, for example 0.5 for
            // index 1.
            if (tp == 0)
            {
                tp = defaultTP[FreqSel];
            }

            //ensemble duration
            double ensembleInterval = 0;
            Deployment.GetSettingValue(SettingId.EnsembleInterval, ref ensembleInterval);
            // td is the ensemble interval in seconds; it becomes Tshut, the period that every time
            // and energy term below is measured against.
            double td = Units.DaysToSeconds(ensembleInterval);

            //deployment duration
            double deploymentDuration = 0;
            Deployment.GetSettingValue(SettingId.DeploymentDuration, ref deploymentDuration);
            

            int memoryPerSample = CalculateMemPerSample();
            double Etx = 0.9;
            double Erx = 0.25;

            double tp_OH = tpOh;//4;
            double tx = this.tx[FreqSel];
            double tr = this.tr[FreqSel];
            double tbin = this.tbin[FreqSel];
            double tAvail = this.tAvail[FreqSel];
            double pXmt = this.pXmt[FreqSel];
            double B = 84.0;
            double Ml = 11.1;
            double C = 56;
            double Rl = 15;
            double Ds = 500.0; //depth

            double Cell_Size = cellSize;
            // Tbins is divided by 1000 wherever it is compared with tp; the tAvail term subtracts
            // per-cell time and is zero at index 2.
            double Tbins = ((Blank * .01) + (Cell_Size * m)) * tr + (Cell_Size * tx) + (m * tbin) + tp_OH + 50 - (tAvail * m * Cell_Size);
            double BL = Ml * vdepth * 0.01;
            double vBT = (vdepth < Ds ? 0 : (vdepth - Ds) * 0.01 * 5.1) * (vs - 1);
            double VR = (vs - 1) * C;
            double vVR = Rl * vdepth * 0.01;
            // The (v > 0 ? 1 : 0) factor zeroes the whole vertical-beam overhead when no vertical
            // pings are set.
            double F = (B + BL + vBT + VR + vVR) * (v > 0 ? 1 : 0);
            double fsx = memoryPerSample / 1024.0;

            double Bw = 38400;
            int W = 0;
            // Example with 619 bytes: 619 / 528 + 0.5 is about 1.67, which rounds to 2 and gives
            // TbufX = 0.062. With W = 0 the bandwidth term is zero, so TeX is 0.075.
            double TbufX = (Math.Round(memoryPerSample / 528.0 + 0.5) * 31) / 1000.0;
            double TeX = (Math.Max(memoryPerSample / Bw * 10 * W, TbufX)) + (teOh / 1000.0);
            Math.Max(Tbins / 1000.0, tp);
            double TbX = 0;
            int nB = n;

            // With no profile pings TbX stays 0. With n pings, n - 1 spacings of max(Tbins/1000,
            // tp) are followed by one Tbins/1000 for the last ping when n > 1, plus v vertical
            // pings, each taking F/1000 + tp.
            if (nB > 0)
            {
                TbX = Math.Max(Tbins / 1000.0, tp) * (nB - 1) + (nB > (1) ? (Tbins / 1000.0) : 0) + (v == 0 ? 0 : ((F / 1000.0 + tp) * (v - 1) + tp + F / 1000.0));
            }

            double Tslp = tSlp;
            double Twup = tWu;

            double TsX = TbX + TeX; //Total Bi time for all beams
            // Sleep between pings is credited only when a ping plus Tslp fits inside tp; each of
            // the n - 1 profile gaps then adds tp - Tbins/1000 - Twup.
            double wakeup = ((Tbins / 1000.0 + Tslp < tp) ? (tp - Tbins / 1000.0 - Twup) : 0) * (nB - 1);
            double vwakeup = ((F / 1000.0 + Tslp < tp) ? (tp - F / 1000.0) : 0) * v;
            double Tshut = td;

            double TsdX = 0;
            // Sleep after the burst exists only when the ensemble interval exceeds the active time
            // plus Tslp; otherwise TsdX stays 0.
            if (Tshut > TsX + Tslp)
            {
                TsdX = Tshut - TsX - Twup;
            }

            double Tsd = TsdX + vwakeup + wakeup; /* Total Sleep time */
            // TsdA is the active time: the longer of TsX and Tshut, less all sleep time.
            double TsdA = Math.Max(TsX, Tshut) - Tsd; // Minimum time to complete Burst Process
            double temp = T;
            double ss = 1449.2 + 4.6 * temp - 0.055 * temp * temp + 0.00029 * temp * temp * temp + (1.34 - 0.01 * temp) * (S - 35.0);
            double txd = 2 / ss / Math.Cos(theta) * 1000;

            double pXmt10 = pXmt;
            // Txd scales the per-metre beam travel time by ping count, cell size and the pXmt
            // factor, with the constants 2 and 0.85 applied on top.
            double Txd = n * Cell_Size * txd / 1000 * pXmt10 * 2 / 0.85;
            double Txdv = Erx / 1000.0 * Tsd; // sleep time
            double TxdA = TsdA * Etx; //burst time
            double Ei = Txd + TxdA + Txdv;
            // Average power over one ensemble; a zero ensemble interval gives 0 instead of
            // dividing by zero.
            double Td_Watts = Tshut > 0 ? (Ei / Tshut) : 0;

            // The int cast truncates the count of whole ensembles that fit in 4194304 bytes
            // (4194304 / 619 gives 6775). That count is multiplied by the ensemble interval in
            // seconds and converted to days.
            double Maxt = (int)(4194304.0 / memoryPerSample) * Tshut / 3600.0 / 24.0;
            PutModelResultValue(ModelResultId.MaximumDeploymentDuration, Maxt);

            Deployment.GetSettingValue(SettingId.DeploymentDuration, ref deploymentDuration);
            // Pw counts the ensembles across the deployment: deployment days in seconds divided by
            // the ensemble interval, or 0 when the interval is 0.
            double Pw = Tshut > 0 ? (Units.DaysToSeconds(deploymentDuration) / Tshut) : 0;

            // Energy per ensemble times the ensemble count, divided by 3600.
            double Pf_watt = Ei * Pw / 3600.0;
            PutModelResultValue(ModelResultId.PowerUsage, Pf_watt);
        }
    }
}
