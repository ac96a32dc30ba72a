/*
 * Builds a performance model of an acoustic profiler deployment from the Deployment settings and
 * the Deployment.Adcp properties, and publishes every figure through PutModelResultValue.
 * CalculateModel runs the steps in a fixed order: maximum ranges, then standard deviation and
 * geometry, then power and timing. CalculatePower reads back the Transmit and
 * MaximumBottomTrackRange results that the two earlier steps store, so it must run after them. It
 * also fills the _tm and _tp fields, which ValidateSomeModelResults later turns into
 * ping-interference suggestions. Helper methods turn ping counts and per-ping times into group
 * intervals, processing times and ensemble byte sizes.
 */
using System;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Data  
{
	/// <summary>
	/// System Model class.
	/// </summary>
	public class SystemModel : SystemModels.BaseModel
	{
		/// <summary>
		/// Active power level for the idle part of each averaging cycle in CalculatePower, chosen
		/// by the CommunicationsType setting.
		/// </summary>
		private const double ACTIVE_POWER_SERIAL = 1.35;
		private const double ACTIVE_POWER_ETHERNET = 2.10;

		/// <summary>
		/// Squared in CalculatePower to derive the peak transmit amplitude term ampl.
		/// </summary>
		private const double INPUT_VOLTAGE = 18.0;

		/// <summary>
		/// Water Profiling Overhead
		/// </summary>
		private const double WP_OVERHEAD = 0.328 / 1000.0;

		/// <summary>
		/// Bottom Track Profiling Overhead
		/// </summary>
		private const double BT_OVERHEAD = 0.328 / 1000.0;

		/// <summary>
		/// Vertical Profiling Overhead
		/// </summary>
		private const double VP_OVERHEAD = 0.328 / 1000.0;

		/// <summary>
		/// Vertical Range Overhead
		/// </summary>
		private const double VR_OVERHEAD = 1 / 1000.0;

		/// <summary>
		/// Vertical Range Process time (for profiling processing time)
		/// </summary>
		private const double VR_PROCESS_TIME = 10 / 1000.0;

		/// <summary>
		/// Extra seconds added to the bottom-track and vertical-range ping times in CalculatePower.
		/// </summary>
		private const double PING_GAP = 10 / 1000.0;

		/// <summary>
		/// Used in place of the baud rate in the output-time formula whenever the communications
		/// type is not Serial.
		/// </summary>
		private const int   ETHERNET_RATE = 1000000;

		/// <summary>
		/// Extra ping spacing, in seconds, found by the boundary overlap checks in CalculatePower;
		/// ValidateSomeModelResults turns it into a "#TM" suggestion in milliseconds.
		/// </summary>
		double _tm;
		/// <summary>
		/// Ping group interval, in seconds, needed to avoid overlap; CalculatePower sets it and
		/// ValidateSomeModelResults reports it rounded up to hundredths.
		/// </summary>
		double _tp;

		/// <summary>
		/// Reruns the whole model pipeline, so every stored result reflects the current settings.
		/// </summary>
		private void DeploymentChanged()
		{
			CalculateModel();
		}

		public SystemModel()
		{
		}

		/// <summary>
		/// Order matters: CalculatePower reads Transmit from CalculateStdDev and
		/// MaximumBottomTrackRange from CalculateMaxRange. The limits are set before validation so
		/// validation checks against the current settings. Listeners are notified only after all
		/// results are stored.
		/// </summary>
		public override void CalculateModel()
		{
			CalculateMaxRange();
			CalculateStdDev();
			CalculatePower();

			SetValidationLimits();

			ValidateAllModelResults();

		    OnSystemModelChange();
		}

		/// <summary>
		/// Derives the profiling standard deviation, transmit pulse length and first/last cell
		/// positions from the sound speed, frequency, beam angle and cell settings, using a
		/// layered-lag model.
		/// </summary>
		public override void CalculateStdDev()
		{
			const int cLAGPERLAYER = 4;
			const int cLAGPING     = 16;

			const double cTPDUNCERTAINTY = 0.85;
			const double cBTDUNC         = 0.95;

			// Tunable parameter - Strong Ensemble assumption
			const int cENSEMBLE = 10;

			// Tunable parameter - Medium layer to min total depth ratio
			const int cMINCOUNT = 2;

			// Tunable parameter - Medium layer ensemble assumption
			const double cMLST = 0.72;

			// Tunable parameter
			const double cACFUNCERTMODIFIER = 1.2;
			const double cPPLSCALEFACTOR    = 1.2;

			double xpCount   = 0; // Number of ping in a ping group
			double beamAngle = Deployment.Adcp.BeamAngleInRad; // Beam Angle
			double blankDist = 0; // Blanking Distance
			double xprof     = 0; // Ambiguity velocity
			int    bins      = 0; // # of bins
			double firstCell = 0;
			double tdwell    = 0;

			Deployment.GetSettingValue(SettingId.Bandwidth, ref tdwell);
			Deployment.GetSettingValue(SettingId.JanusProfilePingCount, ref xpCount);

			Deployment.GetSettingValue(SettingId.AmbVelocity, ref xprof);
			double cellCount = 0;
			Deployment.GetSettingValue(SettingId.NumberOfCells, ref cellCount);
			bins = Convert.ToInt32(cellCount);

			double cellSize = 0;
			Deployment.GetSettingValue(SettingId.CellSize, ref cellSize);

			Deployment.GetSettingValue(SettingId.Blank, ref blankDist);

			double temperature = 0;
			Deployment.GetSettingValue(SettingId.Temperature, ref temperature);
			double salinity = 0;
			Deployment.GetSettingValue(SettingId.Salinity, ref salinity);
			Deployment.GetSettingValue(SettingId.FirstSetting, ref firstCell);

		    double c = SystemModels.BaseModel.SpeedOfSound(temperature, salinity, firstCell);

			const double waterSpeed = 1500.0; // Nominal horizontal velocity (suggested value)

			double freq = Deployment.Adcp.ExactFrequency;

			// A zero Bandwidth setting selects 4 lags and the 0.85 uncertainty factor; any other
			// value selects 16 lags and 0.95.
			int lagPerLayer = tdwell == 0 ? cLAGPERLAYER : cLAGPING;
			double cpswt    = c / freq;
			// rcs and pps scale the computed sound speed and the fixed 1500 value by the
			// beam-angle cosine and the medium-layer ratio, then convert the result with
			// Units.FromMilli.
			double rcs      = Units.FromMilli(c / cMINCOUNT * Math.Cos(beamAngle));
			double pps      = Units.FromMilli(waterSpeed / cMINCOUNT * Math.Cos(beamAngle));

			double dbs = lagPerLayer / freq * rcs; // Minimum bin size determined by Dual Lag (m)
			double dbp = lagPerLayer / freq * pps;

			// Truncated to an int. For example, 1500 / (4 * 4 * 1.0) = 93.75 becomes 93. dbv1 and
			// dswdsd use this value before the lower clamp below is applied.
			var V1Ens     = (int) (waterSpeed / (4 * lagPerLayer * xprof)); // Velocities within 4/10 mm/s
			double dbv1   = V1Ens * dbs; // Minimum bin size to meet 4/10 mm/s (m)
			double dswdsd = cpswt / (4.0 * dbv1) * rcs; // Multilayer ensemble/bin size tradeoff

			int    Nmbwm  = (int) Math.Round(4 * cENSEMBLE / dbp);   // Minimum number of bins with multiple layers
			int    minwmd = (int) ((cellSize * Nmbwm + 0.5) / 4.0 / cENSEMBLE); // Minimum total profile depth with multiple layers

			// From here V1Ens is at least 1, so the division below is safe. minwmd / V1Ens is
			// integer division, so with minwmd 5 and V1Ens 2, Nl = 2 + 1 = 3.
			V1Ens   = V1Ens < 1 ? 1 : V1Ens;
			var Nl = (int) Math.Floor((double) (minwmd / V1Ens)) + 1; // Maximum number of layers at minimum bin size
			Nl      = Nl < 2 ? 2 : Nl;
			minwmd  = minwmd < 1 ? 1 : minwmd;

			// Zero when a single layer already exceeds the minimum depth; otherwise Nl - 1, which
			// is at least 1.
			int LFmax = V1Ens > minwmd ? 0 : Nl - 1; // Layer reduction factor

			// With Nl = 2, dswds = 0.5 and rcss = 0.25. Because Nl is at least 2, rcss stays below
			// 1 and 1 - rcss stays positive in stdev1.
			double dswds = (double) (Nl - 1) / Nl;
			double rcss  = dswds * dswds;

			double tpdunc = tdwell == 0 ? cTPDUNCERTAINTY : cBTDUNC;

			double aobsq; // Number of independent observations in a profile?
			// Picks the count of independent observations: minwmd for a single layer, a reduced
			// share for many layers, and a square-root blend when exactly one layer can be
			// removed.
			if (LFmax == 0)
			{
				aobsq = minwmd;
			}
			else if (LFmax > 1)
			{
				aobsq = cMLST * minwmd;
			}
			else
			{
				aobsq = Math.Sqrt(V1Ens * 1.0 / minwmd) * minwmd;
			}
			aobsq *= tpdunc / cACFUNCERTMODIFIER;

			double stdev1 = cPPLSCALEFACTOR * dswdsd / Math.PI * Math.Sqrt((1 - rcss) / (2 * rcss * aobsq)); // Normalized Standard Deviation

			// Compute transducer xfrm uncertainty error
			double sysAngle = Math.Sin(beamAngle);

			// Zero when no profile pings are configured. Otherwise stdev1 is projected onto the
			// beam and shrinks with the square root of the ping count, so 4 pings halve it.
			double sDur   = xpCount > 0 ? stdev1 / (Math.Sqrt(2) * sysAngle) / Math.Sqrt(xpCount) : 0; // Normalized Standard Deviation for the beam

			PutModelResultValue(ModelResultId.ProfilingStandardDeviation,     sDur);
			PutModelResultValue(ModelResultId.ProfilingStandardDeviationBB_CM, sDur * 100);

			// Transmit pulse length
			double lpg = (Nl - 1) * dbv1 + V1Ens * dbp;
			// Stored so that CalculatePower can read it back as the transmit pulse length.
			PutModelResultValue( ModelResultId.Transmit, lpg);

			// First, Last 
			double wf = blankDist + (lpg + cellSize + dbv1) / 2;
			// Example: blank 0.5, lpg 1, cell 1, dbv1 0 gives wf = 0.5 + 2/2 = 1.5; with 10 bins,
			// wl = 1.5 + 9 * 1 = 10.5.
			double wl = wf + (bins - 1) * cellSize;

			PutModelResultValue(ModelResultId.First, wf);
			PutModelResultValue(ModelResultId.LastCellPosition, wl);
		}

		/// <summary>
		/// Sums three terms: a pad that covers any part of 640 sample periods (6.4 ms) not already
		/// spent in travelTime, a fixed 60 ms, and 60 µs for each unit of averaging time. The
		/// averaging time grows with altitude divided by the bottom-track sample size. Example:
		/// travelTime 0.002 gives a pad of 0.0044.
		/// </summary>
		public double BTProcessTime(double workingAltitude, double travelTime)
		{
			var profileCounter = 640;

			const double spiTime = 10/(1000*1000.0); // Sampling Period Interval Time (SPI)
			double processingPad = Math.Max(0, profileCounter*spiTime - travelTime);

		    const double efTime = 60/1000.0; // Empirical Factor Time
            double bsize = Deployment.Adcp.BtSampleSize; // Bins size of BT feature
			double averagingTime = workingAltitude * 0.05 / bsize; // Averaging time

		    double amTime = 60 / (1000.0 * 1000.0) * averagingTime;

			double processingTime = processingPad + efTime + amTime;

			return processingTime;
		}

		/// <summary>
		/// Estimates per-ping processing time from the bin count. beamAngle is in degrees, and 0
		/// selects the cheaper vertical-beam costs. Above 64 bins, the bins processed while data is
		/// still arriving are discounted in steps capped at 64, 128 and 192. Counts above 255 keep
		/// the default 100. The result is veltime / 1000.
		/// </summary>
		public static double ProcessingTime(double binSize, int binCount, double beamAngle, double speedOfSound)
		{
			const int      bTypicalBInUm  = 64;
			const int      bMaxBInUm      = 128;
			const int      bEaseList      = 192;

		    double fpsruntime    = beamAngle == 0.0 ? 0.2 : 0.6;
		    double fRBCorruntime = beamAngle == 0.0 ? 12.0 : 13.0;

			// Amount of time to move through a bin of data. Units in samples
		    double twidth    = 2 * binSize / speedOfSound / Math.Cos(Math.PI * beamAngle / 180.0) * 1000.0;

		    double veltime = 100;

			// Includes 64 itself. Example with a slanted beam and 30 bins: 13 + 0.6 * 30 = 31,
			// which returns 0.031.
			if (binCount < 65) // less then 64
			{
				veltime = fRBCorruntime + fpsruntime * binCount;
			}
			else if (binCount < 128) // less then 128
			{
				// Process required as fast as raw data can be collected.
				double lastinseq = (binCount - bTypicalBInUm) * twidth / fpsruntime;
				// At most 64 bins can be hidden behind data collection; only the remaining bins
				// add per-bin cost.
				lastinseq = Math.Min(lastinseq, bTypicalBInUm);

				// Process all the data bins, back to back, with only the first delayed
				double numbinst = binCount - lastinseq;
				veltime         = fRBCorruntime + fpsruntime * numbinst;
			}
			else if (binCount < 192) // less then 192
			{
				// Process required as fast as raw data can be collected.
				double winwind = (binCount - bMaxBInUm) * twidth;
				double lastinseq = bTypicalBInUm * twidth / fpsruntime;
				lastinseq = Math.Min(lastinseq, bTypicalBInUm);
				lastinseq += winwind / fpsruntime;
				lastinseq = Math.Min(lastinseq, bMaxBInUm);

				// Process all the data bins, back to back, with only the first delayed
				double numbinst = binCount - lastinseq;
				veltime = fRBCorruntime + fpsruntime * numbinst;
			}
			else if (binCount <= 255) // less the 256
			{
				// Process required as fast as raw data can be collected.
				double winwind = (binCount - bEaseList) * twidth;
				// This branch truncates each step to whole bins before capping, while the smaller
				// branches keep fractional counts.
				int lastinseq = (int) (bTypicalBInUm * twidth / fpsruntime);
				lastinseq = Math.Min(lastinseq, bTypicalBInUm);
				lastinseq += (int) (bTypicalBInUm * twidth / fpsruntime);
				lastinseq = Math.Min(lastinseq, bMaxBInUm);
				lastinseq += (int) (winwind / fpsruntime);
				lastinseq = Math.Min(lastinseq, bEaseList);

				// Process all the data bins, back to back, with only the first delayed
				int numbinst = binCount - lastinseq;
				veltime = fRBCorruntime + fpsruntime * numbinst;
			}

			// Convert from microseconds to miliseconds
			return (veltime / 1000.0);
		}

		/// <summary>
		/// Computes absorption at the exact frequency, then applies the ADCP's power-law
		/// coefficients to get the bottom-track range and the profiling range. The profiling range
		/// is also scaled by a cell-size power law and by 1.07 when Bandwidth is nonzero.
		/// </summary>
		public override void CalculateMaxRange()
		{
		    const double fLFsrcLevel = 7.2;
            double freq = Units.FromKilo(Deployment.Adcp.ExactFrequency); // Transducer nominal frequency - Hz
			double dist = 0; // Water cell distance 
			double bandwidth = 0;
			double temp = 0; // Temperature
			double salt = 0; // Salinity
			double bin1 = 0;

			Deployment.GetSettingValue(SettingId.CellSize, ref dist);
		    Deployment.GetSettingValue(SettingId.Bandwidth, ref bandwidth);
			Deployment.GetSettingValue(SettingId.Temperature, ref temp);
			Deployment.GetSettingValue(SettingId.Salinity, ref salt);
			Deployment.GetSettingValue(SettingId.FirstSetting, ref bin1);
			
			// Calculate bottom track maximum range (m)
            double absorption = SystemModels.BaseModel.Absorption(freq, temp, salt, bin1, fLFsrcLevel);
			double maxBTRange = Deployment.Adcp.BtRangeCoefficient*Math.Pow(absorption, Deployment.Adcp.BtRangeExponent);
			PutModelResultValue(ModelResultId.MaximumBottomTrackRange, maxBTRange);

			// Calculate profiling maximum range (m)
			double firstBin = 1.0;

			double maxProfRange = Deployment.Adcp.ProfileRangeCoefficient * Math.Pow(absorption, Deployment.Adcp.ProfileRangeExponent);
			double maxBinRange = Deployment.Adcp.ProfileRangeBinCoefficient * Math.Pow(dist, Deployment.Adcp.ProfileRangeBinExponent);
			double binFactor = 1 + (bandwidth == 0 ? 0 : firstBin * 0.07);

			double maxRange = maxProfRange * maxBinRange * binFactor;

			PutModelResultValue(ModelResultId.MaximumProfilingRange, maxRange);
		}

        /// <summary>
        /// Adds up the byte sizes of the ensemble blocks. Ping-count settings are rounded to ints.
        /// Example with 10 cells: beam1 = 84, beams 2 and 4 = 44 each, and beam 3 = 44 only when
        /// there is more than one profile ping. Vertical blocks appear only with a vertical beam
        /// and pings. The total is stored as EnsembleSizeInBytes and also returned.
        /// </summary>
        public override int CalculateMemPerSample()
		{
			double wpCnts = 0;
			Deployment.GetSettingValue(SettingId.JanusProfilePingCount, ref wpCnts);
			var wpCnt = (int) Math.Round(wpCnts);

			double vpCnts = 0;
			Deployment.GetSettingValue(SettingId.VerticalProfilePingCount, ref vpCnts);
			var vpCnt = (int) Math.Round(vpCnts);

			double btCnts = 0;
			Deployment.GetSettingValue(SettingId.BottomTrackPingCount, ref btCnts);
			var btCnt = (int) Math.Round(btCnts);

		    double vrAltCnts = 0;
		    Deployment.GetSettingValue(SettingId.VerticalRangePingCount, ref vrAltCnts);
		    var vrAltCnt = (int) Math.Round(vrAltCnts);

			double numCells = 0; // Get number of cells
			Deployment.GetSettingValue(SettingId.NumberOfCells, ref numCells);
			var numCell =  Convert.ToInt32(numCells);

			const int amb1HeaderSize = 62;
			const int amb2HeaderSize = 68;
		    int wpBeam1Size = 2 + 8 * numCell + 2;
            int wpBeam2Size = 2 + 4 * numCell + 2;
            int wpBeam4Size = 2 + 4 * numCell + 2;

		    int wpBeam3Size = wpCnt > 1 ? 2 + 4 * numCell + 2 : 0; 
			
		    int wpBeamVertSize = 0;
			int wpBeamVertLagSize = 0; 
			int wpBeamVertCorSize = 0; 
            int wpBeamVertAmpSize = 0; 
			int wpBeamVertPrcSize = 0; 

			if (Deployment.Adcp.HasVerticalBeam && vpCnt > 0)
			{
				wpBeamVertSize = 8 * 4 + 4; 

				wpBeamVertLagSize = 2 + 2 * numCell + 2;

				wpBeamVertCorSize = 2 + numCell + 2;
				wpBeamVertAmpSize = 2 + numCell + 2;

                wpBeamVertPrcSize = vpCnt > 1 ? 2 + numCell + 2 : 0;
            }

		    int btSize = 0;
			// Bottom-track bytes need both the feature flag setting, converted with
			// Convert.ToBoolean, and a positive ping count.
			if (Convert.ToBoolean( Deployment.GetSettingById(SettingId.Feature_BottomTrackEnabled).Value) && btCnt > 0)
			{
				btSize = 83;
			}

		    int vrAltSize = 0;
		    if (Deployment.Adcp.HasVerticalBeam && vrAltCnt > 0)
		    {
		        vrAltSize = 3 * 3 + 2; // Vertical range and Velocity data
		    }

		    int cCSHeader = 36;
			int cGPS = 20;
			int cBin1 = 18;

			// Get ping interval
			double piDbl = 0;
			Deployment.GetSettingValue(SettingId.PingInterval, ref piDbl);
	
			double edDbl = 0;
			Deployment.GetSettingValue(SettingId.EnsembleInterval, ref edDbl);
			var ed = Units.DaysToSeconds(edDbl);
	
			// A ping interval of at most 0.1 with a zero ensemble interval counts as continuous
			// pinging, which drops the header, GPS and bin-1 blocks.
			if (piDbl <= 0.1 && ed == 0)
			{
				// Continuous ping mode, no AHSDataGPS, no AHRSData, no NAVData;
				cGPS = 0;
				cBin1 = 0;
				cCSHeader = 0;
			}

			int emSize = 10 + cCSHeader + cGPS + cBin1 + amb1HeaderSize + amb2HeaderSize + wpBeam1Size + wpBeam4Size + wpBeam2Size + wpBeam3Size + btSize + vrAltSize + wpBeamVertSize + wpBeamVertLagSize + wpBeamVertCorSize + wpBeamVertAmpSize + wpBeamVertPrcSize;

			PutModelResultValue(ModelResultId.EnsembleSizeInBytes, emSize);
			return emSize;
		}

		/// <summary>
		/// This function caculates the following:
		///     PingTime
		///     SerialOutputTime
		///     
		/// </summary>
		public override void CalculatePower()
		{
		    double janPingDbl = 0;
			Deployment.GetSettingValue(SettingId.JanusProfilePingCount, ref janPingDbl);
			var janPing = (int)Math.Round(janPingDbl);

            double vertPingDbl = 0;
		    Deployment.GetSettingValue(SettingId.VerticalProfilePingCount, ref vertPingDbl);
			var vertPing = (int)Math.Round(vertPingDbl);

		    double btPingDbl = 0;
			Deployment.GetSettingValue(SettingId.BottomTrackPingCount, ref btPingDbl);
			var btPing = (int)Math.Round(btPingDbl);

		    double vrPingDbl = 0;
		    Deployment.GetSettingValue(SettingId.VerticalRangePingCount, ref vrPingDbl);
		    var vrPing = (int)Math.Round(vrPingDbl);

			double numCellsTmp = 0;
			Deployment.GetSettingValue(SettingId.NumberOfCells, ref numCellsTmp);

		    double ambCellsTmp = 0;
			Deployment.GetSettingValue(SettingId.CellSize, ref ambCellsTmp);
			var ambCells = ambCellsTmp;

			double ambBlankTmp = 0;
			Deployment.GetSettingValue(SettingId.Blank, ref ambBlankTmp);
			var ambBlank = ambBlankTmp;

			double piTmp = 0;
			Deployment.GetSettingValue(SettingId.PingInterval, ref piTmp);
			var pingInt = piTmp;

			double edTmp = 0;
			Deployment.GetSettingValue(SettingId.EnsembleInterval, ref edTmp);
			var edSec = Units.DaysToSeconds(edTmp);

			double deplTTmp = 0;
			Deployment.GetSettingValue(SettingId.DeploymentDuration, ref deplTTmp);
			var deplT = deplTTmp;

			double commTypeDbl = 0;
			Deployment.GetSettingValue(SettingId.CommunicationsType, ref commTypeDbl);
			// The double setting is cast to int first and then to the enum.
			var commType = (CommunicationsType) ((int) commTypeDbl);

			// Besides returning the size, this call stores EnsembleSizeInBytes.
			int emSize = CalculateMemPerSample();

			// Deployment system losses
			const double inpwr = INPUT_VOLTAGE;
			const double syseff = 0.85;

			double power    = Deployment.Adcp.NominalTransmitPower; // Power of the transducer - W

			// P = (V^2)/R  &    (100V)^2 *(power/100)/(cImpedance/2)^2
			double ampl = Math.Pow(inpwr, 2) * power / Math.Pow(14, 2) / syseff; // Peak amplitude voltage

			double transmitPulse = 0;
			// Both values were stored earlier by CalculateStdDev and CalculateMaxRange, which
			// CalculateModel runs first.
			GetModelResultValue(ModelResultId.Transmit, ref transmitPulse);

			double maximumBtRange = 0; // Maximum bottom track range
			GetModelResultValue(ModelResultId.MaximumBottomTrackRange, ref maximumBtRange);

			double temTemp = 0;
			Deployment.GetSettingValue(SettingId.Temperature, ref temTemp);

			double salTemp = 0;
			Deployment.GetSettingValue(SettingId.Salinity, ref salTemp);

			double firTemp = 0;
			Deployment.GetSettingValue(SettingId.FirstSetting, ref firTemp);

		    double c = SystemModels.BaseModel.SpeedOfSound(temTemp, salTemp, firTemp);

			// Time for (signal) to go down and up (2*b)
			double rcs = 2.0 / c / Math.Cos((Deployment.Adcp.BeamAngleInRad));
		    double pps = 2.0 / c;

			// pwl uses the smaller of the bottom-track range estimate and two thirds of the ADCP's
			// maximum bottom-track range.
			double pbd = Deployment.Adcp.MaximumBtRange * 0.6667;
			double bx1 = maximumBtRange;

			double wpb = transmitPulse * rcs;
			double wfswp = 0.2 * bx1 * rcs;

			double pwv = transmitPulse * pps;
			double wfswv = 0.2 * bx1 * pps;

		    // Transmit-on time per ping type times its count; psab is their total, and the power
		    // step subtracts it from the cycle to get idle time.
		    double t0 = janPing * wpb;
            double t1 = btPing * wfswp;
			double t2 = vertPing * pwv;
			double t3 = vrPing * wfswv;

			double psab = t0 + t1 + t2 + t3;

			// The Cell List time is independent of Twidth, though not for mode 17
			double twl = (numCellsTmp * ambCells + ambBlank) * rcs;
			double pwl = 2.40 * (bx1 < pbd ? bx1 : pbd) * rcs;
			double twlp = (numCellsTmp * ambCells + ambBlank) * pps;
			double pwlp = 2.4 * bx1 * pps;

		    // The profile processing uses the real beam angle in degrees; the vertical processing
		    // passes 0.
		    double cs2 = ProcessingTime(ambCells, (int) numCellsTmp, Deployment.Adcp.BeamAngle, c);
		    double cs1 = ProcessingTime(ambCells, (int) numCellsTmp, 0.0, c);

		    double cs3 = BTProcessTime(maximumBtRange, pwl);
		    // When profile pings exist, bottom tracking gets at least 0.12 s of extra time.
		    double cs4 = janPing > 0 ? Math.Max(0.12, pwl / 4) : 0;

		    double cs6 = 60.0 / (1000.0 * 1000.0) * numCellsTmp + 15.0 / 1000.0; // Ambiguity solution time
		    const double cs7 = 0.011; // Delay time due to ping gap

		    double latency = (cs3 + BT_OVERHEAD + pwl) * 0.05; // Latency time b/n the group bottom-track and last profiling water track

			// Per-ping durations in seconds for profile, bottom-track, vertical-profile and
			// vertical-range pings. Each is stored in milliseconds, or as 0 when its count is
			// zero.
			double tpwp = wpb + WP_OVERHEAD + cs2 + twl + cs6;

			double tpbt = wfswp + BT_OVERHEAD + cs3 + PING_GAP + pwl + latency + cs4;
			double pwBt = tpbt;

			double tpwv = pwv + VP_OVERHEAD + cs1 + twlp + cs7;

			double tpvt = wfswv + VR_OVERHEAD + PING_GAP + pwlp;

			PutModelResultValue(ModelResultId.WPPingTime, janPing == 0 ? 0 : Units.ToMilli(tpwp));
			PutModelResultValue(ModelResultId.BTPingTime, btPing == 0 ? 0 : Units.ToMilli(tpbt));
			PutModelResultValue(ModelResultId.VPPingTime, vertPing == 0 ? 0 : Units.ToMilli(tpwv));
			PutModelResultValue(ModelResultId.VRPingTime, vrPing == 0 ? 0 : Units.ToMilli(tpvt));

            // Calculate Serial Port Data Time with Settings
            int baudRate = BaudRateHelper.BaudRateTypeToValue((BaudRateType)(int) Deployment.GetSettingById(SettingId.BaudRate).Value);

            double commRate = commType == CommunicationsType.Serial ? baudRate : ETHERNET_RATE;

            // Seconds per byte, assuming 10 line bits per byte at 79% efficiency. Example: 115200
            // baud and 500 bytes gives about 0.0549 s, plus 0.006 s, stored as about 60.9 ms.
            double cbs = 1.0 / (commRate / 10.0 * 0.79);

            // Get message size for text output
            double bSize = cbs * emSize;
            bSize += 0.006;

            PutModelResultValue(ModelResultId.SerialOutputTime, Units.ToMilli(bSize));

			double pg1 = 0.0;
			// Ping grouping applies when any ping type repeats more than once.
			bool useGroups = (janPing > 1 || btPing>1 || vertPing>1 || vrPing>1) ? true : false;

			// mint keeps the unrounded group time for the later overlap check; pg1 is then rounded
			// up through the centi conversion.
			pg1 = GetPingGroupInterval(janPing, tpwp, btPing, pwBt, vertPing, tpwv, vrPing, tpvt);

		    double mint = pg1;
			pg1 = Units.FromCenti(Math.Ceiling(Units.ToCenti(pg1)));

			// The ping interval setting is passed as the spacing applied between pings within the
			// group.
			double min_ens = GetMinEnsTime(janPing, tpwp, (int) numCellsTmp, btPing, pwBt, vertPing, tpwv, vrPing, tpvt, pingInt, bSize);
			min_ens = Units.FromCenti(Math.Ceiling(Units.ToCenti(min_ens)));

			PutModelResultValue(ModelResultId.MinimumEnsembleInterval, min_ens);

			if (!useGroups)
			{
				// Single ping is OK as long as other ping settings don't
				// constrain further above the execpeted burst interval.
				pg1 = min_ens > pg1 ? min_ens : pg1;
			}

		    PutModelResultValue(ModelResultId.MinimumPingInterval, pg1);

			// Cumulative timing computation
			double boundaryRange = 0.0;
			this.Deployment.GetSettingValue(SettingId.BoundaryRange, ref boundaryRange);

			bool boundarySpecified = true;

	        // A zero boundary, or one beyond 1.2 times the bottom-track range estimate, is
	        // ignored. All _tm and _tp updates below require a specified boundary.
	        if ((boundaryRange == 0)
				|| (boundaryRange > bx1 * 1.2)) // x1: Max BT Range estimate
			{
				boundarySpecified = false; // No boundary specified
			}

			// Round-trip times to the boundary: wpbdr along the slanted beam, btbdr along the
			// vertical.
			double wpbdr = rcs * boundaryRange;
			double btbdr = pps * boundaryRange;

			double swp = (janPing > 0) ? tpwp : 0;
			double svp = (vertPing > 0) ? tpwv : 0;

			// Reset on every run so suggestions from earlier settings are not reported again.
			_tm = 0.0;
			_tp = 0.0;

			if (janPing > 0)
			{
				if (vertPing > 0)
				{
					const double b = 0.000328;

					double T1start = b + wpb;
					double T1stop = swp + pwv + b;
					double T1stop2 = T1stop + twlp;
					double T2start = b + btbdr;
					double bt1 = T1start + wpbdr;
					// If the vertical ping's window overlaps the boundary echo of the profile
					// ping, _tm becomes 1.2 times the overlap plus 10 ms.
					if (T2start <= T1stop2 && T1stop <= bt1)
					{
						if (boundarySpecified)
						{
							_tm = (bt1 - T1stop) * 1.2 + 10 / 1000.0;
						}
					}

					if (btPing == 0)
					{
						double T2base = swp + b;
						double T2stop = T2base + pwv;
						double T1start2 = pingInt + wpb + b;
						double T1stop2x = T1start2 + twl;
						double T2start2 = T2base + btbdr;
						double bt2 = T2stop + wpbdr;

						// Checks the next cycle's profile ping against the current boundary echo.
						// On overlap, _tp = 1.2 * overlap + ping interval.
						if (T2start2 <= T1stop2x && T1start2 <= bt2)
						{
							if (boundarySpecified)
							{
								_tp = (bt2 - T1start2) * 1.2 + pingInt;
							}
						}
					}
				}

				if (btPing > 0)
				{
					const double b = 0.000328;
					double T1start1 = swp + svp + b + wfswp;
					double T1stop1 = pingInt + wpb + b + twl;
					// Applies only when the boundary is closer than a third of the bottom-track
					// range estimate. Example: bx1 30 and boundary 5 give a ratio of 6, so bt1 = 6
					// * wpbdr + T1start1.
					double bt1 = boundaryRange > 0 && bx1 / boundaryRange > 3 ? wpbdr * bx1 / boundaryRange + T1start1 : 0;
					if ((bt1 > T1stop1) && boundarySpecified)
					{
						double hold = _tp;
						_tp = (bt1 - T1stop1) * 1.2 + pingInt;
						// Keeps the larger of the two requirements, so an earlier _tp is never
						// lowered.
						_tp = Math.Max(hold, _tp);
					}
				}
				else
				{
					if (vertPing == 0)
					{
						double b = 0.000328;
						double t1_start = b + wpb;
						double pt = pingInt;
						// The next ping starts no earlier than the unrounded group time.
						if (mint > pt)
						{
							pt = mint;
						}

						double t1_start2 = pt + wpb + b;
						double t2_stop = t1_start2 + twl;

						double bt_stop = b + btbdr;
						double bt2 = t1_start + wpbdr;
						if (bt_stop <= t2_stop && t1_start2 <= bt2)
						{
							if (boundarySpecified) 
							{
								_tp = Math.Max(_tp, (bt2 - t1_start2) * 1.2 + pt);
							}
						}
					}
				}
			}

	        // The result objects are updated in place: the limits get the computed minimums and
	        // the values get the configured intervals, with the ensemble interval in seconds.
	        ModelResult piResult = GetModelResultById(ModelResultId.PingInterval);
			piResult.Limits.Min = pg1;
			piResult.Value = pingInt;

	        ModelResult eiResult = GetModelResultById(ModelResultId.EnsembleInterval);
			eiResult.Limits.Min = min_ens;
			eiResult.Value = edSec;

			// Calculate Power in Watts
			double lpgs = Math.Max(Math.Max(min_ens, edSec), pingInt);
		    Units.ToPercentage(psab / lpgs);

			// Number of cycles over the deployment duration, which is converted from days to
			// seconds.
			double TmRt = Units.DaysToSeconds(deplT) / lpgs;

			// Transmit time of profile and bottom-track pings is weighted four times the
			// amplitude; vertical pings are weighted once.
			double PwPb = ampl * 4 * (t0  + t1) + ampl * (t2 + t3);

			// Total Power (averaged over sample interval)
			double PwrTot = lpgs - psab; // Idle time - Seconds
			double ActPower = commType == CommunicationsType.Serial ? ACTIVE_POWER_SERIAL : ACTIVE_POWER_ETHERNET;
			// Example: a 1 s cycle with 0.01 s of transmit at 1.35 gives 1.3365 per cycle before
			// transmit energy; over one day (86400 cycles) divided by 3600, that is about 32.08.
			double PwTot = (PwrTot * ActPower + PwPb) * TmRt / 3600;

			PutModelResultValue(ModelResultId.PowerUsage, PwTot);

			// Memory equals the number of cycles times the ensemble byte size, rounded.
			double MDepRm = Math.Round(TmRt * emSize);
			PutModelResultValue(ModelResultId.DeploymentMemoryUsedInBytes, MDepRm);

			// Pack Usage (540 Wh per pack)
			double pakUsg = 0;
			Deployment.GetSettingValue(SettingId.BatteryPackCount, ref pakUsg);

			// Each pack counts for 540. With no packs, usage is reported as double.MaxValue;
			// otherwise it is a percentage.
			double bpl = pakUsg * 540.00;

			double pu;
			if ((int) pakUsg == 0)
			{
				pu = double.MaxValue;
			}
			else
			{
				pu = bpl > 1 ? PwTot / bpl * 100 : 0;
			}
		
			PutModelResultValue(ModelResultId.BatteryPackUsage, pu);

			double mdd = double.MaxValue;

			if (bpl > 0)
			{
				mdd = PwTot > 0 ? bpl / PwTot * deplT : 0;
				// Durations above 30 are truncated to whole numbers; smaller ones keep their
				// fraction.
				mdd = mdd > 30 ? (int) mdd : mdd;
			}

			PutModelResultValue(ModelResultId.MaximumDeploymentDuration, mdd);

			// Duration one 540 pack would support at this consumption, or 0 when the consumption
			// is not positive.
			double bdl = PwTot > 0 ? 540.0 / PwTot * deplT : 0;

		    PutModelResultValue(ModelResultId.DeploymentDurationPerBatteryPack, bdl);

			if (!useGroups)
			{
				// Without groups, the ensemble interval has no lower limit, overriding the minimum
				// set above.
				eiResult.Limits.Min = 0;
			}
		}

		/// <summary>
		/// Adds one ping time for each type with a positive count, whatever that count is.
		/// </summary>
		private double GetPingGroupInterval(int wpPingCount, double wpPingTime, int btPingCount, double btPingTime, int vpPingCount, double vpPingTime, int vrPingCount, double vrPingTime)
		{
			double winter = 0;

			if (wpPingCount > 0)
			{
				winter = winter + wpPingTime;
			}
			if (vpPingCount > 0)
			{
				winter = winter + vpPingTime;
			}
			if (btPingCount > 0)
			{
				winter = winter + btPingTime;
			}
			if (vrPingCount > 0)
			{
				winter = winter + vrPingTime;
			}
			return (winter);
		}

		// Min Ens Time Calculation - Basic equation for one ping group with individual pings
		private double GetMinEnsTime(int wpPingCount, double wpPingTime, int wpCells, int btPingCount, double btPingTime, int vpPingCount, double vpPingTime, int vrPingCount, double vrPingTime, double pingGroupInterval, double dataOutTime)
		{
			// Calculated for now, but possible need to be delivered by someone else
			double timeBt = 0.0076860;

	        double minTime = timeBt + 30 / 1000000.0 * wpCells; // 30 us per cell
			double minTimePerGroup = 0.0;

			// Each pass adds the ping types that still have a ping at index i. Every pass except
			// the last is padded to at least pingGroupInterval. Example: 2 profile pings of 0.1, 1
			// bottom-track ping of 0.2 and an interval of 0.25 give 0.3 + 0.1 = 0.4.
			int loops = Math.Max(Math.Max(Math.Max(wpPingCount, vpPingCount), btPingCount), vrPingCount);

		    for (int i = 0; i < loops; i++)
			{
				double aPingTime = 0.0;

                // Calculate
				if (i < wpPingCount)
			    {
				    aPingTime = aPingTime + wpPingTime;
			    }
				if (i < vpPingCount)
				{
					aPingTime = aPingTime + vpPingTime;
				}
				if (i < btPingCount)
				{
				    aPingTime = aPingTime + btPingTime;
				}
				if (i < vrPingCount)
				{
					aPingTime = aPingTime + vrPingTime;
				}

                // Check out premise
			    if (i == loops - 1)
			    {
			        minTimePerGroup = minTimePerGroup + aPingTime;
			    }
			    else
			    {
				    minTimePerGroup = minTimePerGroup + Math.Max(aPingTime, pingGroupInterval);
			    }
			}
			// Data output can extend the group time. A fixed 0.007686 s plus 30 µs per cell is
			// then added.
			minTimePerGroup = Math.Max(minTimePerGroup, dataOutTime) + minTime;

			return (minTimePerGroup);
		}

		/// <summary>
		/// A source of 0 yields 0. Source 1 starts at 540 and any other source at 150, and 1080 is
		/// added per battery pack.
		/// </summary>
		public static double GetBatteryPower(int powerSource, int batteryPacksCount)
		{
		    if (powerSource == 0)
                return 0;

	        return (powerSource == 1 ? 540.0 : 150.0) + (1080.0 * batteryPacksCount);
		}
		public override void ValidateSomeModelResults()
		{
			// Check for ping collisions, suggests commands
			double comType = 0;
			Deployment.GetSettingValue(SettingId.CommunicationsType, ref comType);

			// Rounded up to whole milliseconds. For example, _tm of 0.0123 suggests "#TM13".
			int tmi = (int) Math.Ceiling(_tm * 1000.0);

			if (tmi > 0)
			{
				string myString = "#TM" + tmi;

				AddError(ModelResultId.WPPingTime, "Please add " + myString + " command to avoid ping to ping interference");
			}

			if (_tp > 0)
			{
				// Rounded up to hundredths. For example, 0.231 becomes 0.24.
				double val = (int) Math.Ceiling(_tp * 100) * 0.01; // (100ths of a second - 2 digits after decimal point)
				string myString = string.Format("Please increase ping group interval to {0:0.00} to avoid ping to ping interference", val);

				AddError(ModelResultId.WPPingTime, myString);
			}
		}

		/// <summary>
		/// Runs before validation: pack usage may not exceed 100 unless there are no packs, and the
		/// maximum supported duration must reach the requested deployment duration.
		/// </summary>
		private void SetValidationLimits ()
		{
			double batteryPackCount = 0;
			Deployment.GetSettingValue(SettingId.BatteryPackCount, ref batteryPackCount);

			GetModelResultById(ModelResultId.BatteryPackUsage).Limits.Max = ((int)batteryPackCount == 0) ? double.MaxValue : 100;

			double deplDur = 0;
			Deployment.GetSettingValue(SettingId.DeploymentDuration, ref deplDur);
			
			GetModelResultById(ModelResultId.MaximumDeploymentDuration).Limits.Min = deplDur;
		}

	}
}
