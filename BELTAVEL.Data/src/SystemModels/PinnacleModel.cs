/*
 * Turns the deployment settings of a Pinnacle ADCP into predicted figures: velocity standard
 * deviation, transmit length and cell positions for broadband (BB) and narrowband (NB) profiles,
 * maximum ranges, ensemble and burst sizes, data volume, power, battery use and minimum ping
 * intervals. Each method reads inputs through Deployment.GetSettingValue and writes results with
 * PutModelResultValue into the shared ModelResults. Some methods read results that others stored
 * earlier. CalculatePower reads Transmit from CalculateStdDevBB, runs CalculateMemPerSample and
 * then reads its burst totals, and passes its interval figures to
 * CalculateMemPerSampleExtrasDataBufferingOff. ValidateSomeModelResults only checks and rounds
 * figures that are already stored.
 */
using System;
using System.Linq;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Data.SystemModels
{
    using CommonStrings = global::BELTAVEL.CommonStrings.CommonStrings;

    /// <summary>
    /// Model for the Pinnacle system. Throughout, ping counts pick one of several mutually
    /// exclusive modes: one of the two profile counts is zero, both are equal, or both are non-zero
    /// and differ. Each calculation branches on these modes.
    /// </summary>
    public class PinnacleModel : BaseModel
    {
        // NOTE: Pinnacle consumes 2.1 W in Ethernet mode and 1.35 W in Serial mode
        private const Double ACTIVE_POWER_SERIAL = 1.35;
        private const Double ACTIVE_POWER_ETHERNET = 2.1;
        private const Double INPUT_VOLTAGE = 18;

        private const double WP_OVERHEAD = 328E-6;
        private const double BT_OVERHEAD = 328E-6;
        private const double VP_OVERHEAD = 328E-6;
        private const double VR_OVERHEAD = 1.0E-3;
        private const double VR_PROCESS_TIME = 10.0E-3;
        private const double PING_GAP = 10.0E-3;
        private const Int32 ETHERNET_RATE = (1000 * 1000);

        /// <summary>
        /// Upper limit in bytes for a single BB or NB ensemble. ValidateSomeModelResults warns when
        /// a stored ensemble size is larger.
        /// </summary>
        private const double MAX_PINNACLE_ENSEMBLE_SIZE = 4500;

        /// <summary>
        /// default constructor
        /// </summary>
        public PinnacleModel() : base()
        {
            // Registers the Pinnacle-only results during construction, so entries for ids such as
            // TransmitNB and MinimumPingIntervalNB exist before any calculation writes them.
            CreateExtraModelResults();
        }

        /// <summary>
        /// Runs the BB and the NB calculations one after the other. Each reads only settings and
        /// writes its own set of results, so neither depends on the other's output.
        /// </summary>
        public override void CalculateStdDev()
        {
            CalculateStdDevBB();
            CalculateStdDevNB();
        }

        /// <summary>
        /// calculates the narrowband standard deviation, transmit length and cell positions
        /// </summary>
        public void CalculateStdDevNB()
        {
            // HD and FOSC are fixed model constants. HD also appears in the BB and max-range
            // calculations with the same value of 10.
            Int32 HD = 10;
            double FOSC = 32.2;

            var value = new Double();

            // The ping count is rounded to the nearest integer. A count of 0 makes the standard
            // deviation below 0 instead of a division by zero.
            this.Deployment.GetSettingValue(SettingId.JanusProfilePingCountNB, ref value);
            Int32 NbProfiles = (Int32)(Math.Round(value));

            var fVa = new Double();
            this.Deployment.GetSettingValue(SettingId.AmbVelocity, ref fVa);

            var cells = new Double();
            this.Deployment.GetSettingValue(SettingId.NumberOfCellsNB, ref cells);
            // Convert.ToInt32 rounds to the nearest integer, with halves going to even, so 10.5
            // cells becomes 10.
            var iCells = Convert.ToInt32(cells);

            var dCellSize = new Double();
            this.Deployment.GetSettingValue(SettingId.CellSizeNB, ref dCellSize);

            var dBlank = new Double();
            this.Deployment.GetSettingValue(SettingId.BlankNB, ref dBlank);

            var dTemp = new Double();
            this.Deployment.GetSettingValue(SettingId.Temperature, ref dTemp);

            var dSal = new Double();
            this.Deployment.GetSettingValue(SettingId.Salinity, ref dSal);

            var dDepth = new Double();
            this.Deployment.GetSettingValue(SettingId.FirstSetting, ref dDepth);

            var dC = SpeedOfSound(dTemp, dSal, dDepth);                // speed of sound for given conditions
            // Corrects the beam angle for the local sound speed by Snell's law, scaling the sine
            // of the nominal beam angle by dC / 1536. With dC equal to 1536 the angle stays
            // unchanged.
            var dAltAngleRad = Math.Asin(Math.Sin(this.Deployment.Adcp.BeamAngleInRad) * dC / 1536.0);

            var dCp = 1500.0;                     // standard speed of sound


            var dfOsc = this.Deployment.Adcp.ExactFrequency;                   // exact master clock frequency

            var BIN_DIV = 16.0;

            // dDr depends on the actual sound speed and the clock frequency. It feeds the sin()
            // term of dAlpha below.
            var dDr = dC / dfOsc / 1000.0;
            // Bin length uses the actual sound speed for NB and the fixed 1500 m/s for BB, both
            // projected onto the vertical by the corrected angle and scaled through
            // Units.FromMilli.
            var dBinLenNB = (double)Units.FromMilli(dC / 2 * Math.Cos(dAltAngleRad));
            var dBinLenBB = (double)Units.FromMilli(dCp / 2 * Math.Cos(dAltAngleRad));

            // Converts each bin length to a travel-time unit by multiplying by BIN_DIV / clock
            // frequency. The BB value sets how many bins fit into 4 * HD below.
            var dBinTravelTimeNB = BIN_DIV / dfOsc * dBinLenNB;
            var dBinTravelTimeBB = BIN_DIV / dfOsc * dBinLenBB;

            // The NB code-element length in bins is derived from the ambiguity velocity and
            // truncated to an integer. For example, fVa = 2 gives 1500 / 128 = 11.7, which becomes
            // 11. A large fVa can truncate this to 0.
            var dPingTime = (Int32)(dCp / (4 * BIN_DIV * fVa));
            var dPingDr = dPingTime * dBinTravelTimeNB;

            // Number of BB travel-time units in 4 * HD, rounded. It converts the cell size into
            // the integer cell length used next.
            var iCellBBInsert = (Int32)(Math.Round(4 * HD / dBinTravelTimeBB));

            // Cell length in those units, truncated. With iCellBBInsert = 100 and a 2 m cell: (200
            // + 0.5) / 40 = 5.01, which becomes 5.
            var dCellRelative = (Int32)((dCellSize * iCellBBInsert + 0.5) / 4.0 / HD);

            // Raising dPingTime to at least 1 keeps the integer division on the next line from
            // dividing by zero.
            if (dPingTime < 1) dPingTime = 1;
            // Integer division happens first, so Math.Floor receives a whole number. For example,
            // 25 / 11 = 2 gives 3 repeats, and the minimum of 2 repeats applies after that.
            var iPings = (Int32)(Math.Floor((double)(dCellRelative / dPingTime))) + 1;
            if (iPings < 2) iPings = 2;
            if (dCellRelative < 1) dCellRelative = 1;

            // dAlpha is the bandwidth-related term, scaled by fVa.
            var dAlpha = 0.84 * Math.Sin(dDr / (Math.Sqrt(2) * FOSC)) * fVa / dDr;
            // dCov is the cell-size-related term: 5.6 / dCellSize halved, so a 2 m cell gives 1.4.
            // A cell size of 0 makes it infinite.
            var dCov = (5.6 / dCellSize) / 2;
            var dBeta = Math.Sqrt(dAlpha * dAlpha + dCov * dCov);
            var dVt = Math.Sin(dAltAngleRad);
            // Combines the two terms in quadrature, then divides by sqrt(2) * sin(beam angle) to
            // turn a per-beam figure into a horizontal velocity figure.
            dBeta = dBeta / (Math.Sqrt(2) * dVt);

            // Averaging over NbProfiles pings reduces the single-ping error by sqrt(NbProfiles).
            // The result is stored in cm/s, so it is multiplied by 100.
            var dSigma = NbProfiles > 0 ? dBeta / Math.Sqrt(NbProfiles) : 0.0;    //NB velocity error
            PutModelResultValue(ModelResultId.ProfilingStandardDeviationNB_CM, dSigma * 100);

            //------------------------------------------------------------------------------------
            // Store data statistics to Model Results
            //------------------------------------------------------------------------------------
            var tTrans_NB = (iPings - 1) * dPingDr + dPingTime * dBinTravelTimeNB;
            // Transmit length is the repeated codes plus one final code length. With iPings = 3
            // the result is 2 * dPingDr + dPingTime * dBinTravelTimeNB.
            PutModelResultValue(ModelResultId.TransmitNB, tTrans_NB);

            // The first NB cell sits one cell size beyond the blank. For example, blank 0.5 m with
            // 2 m cells puts it at 2.5 m.
            var tFirst_NB = dBlank + dCellSize;
            // The last cell is (cells - 1) cell sizes further. With 10 cells: 2.5 + 9 * 2 = 20.5
            // m. With 0 cells the result lies one cell before the first.
            var tLast_NB = tFirst_NB + (iCells - 1) * dCellSize;

            PutModelResultValue(ModelResultId.FirstCellPositionNB, tFirst_NB);
            PutModelResultValue(ModelResultId.LastCellPositionNB, tLast_NB);
        }

        /// <summary>
        /// BB velocity error, transmit length and cell positions. The steps mirror the NB
        /// calculation, with further terms for the ratio of code length to cell length.
        /// </summary>
        public void CalculateStdDevBB()
        {
            // Fixed model coefficients used in the error formula below. BD is an Int32, but the
            // divisions that use it are double because the numerators are double.
            double Er = 0.8451;
            double HD = 10;
            Int32 BD = 2;
            double A0 = 1.3;
            double A1 = 0.998;
            double AM = 2.2;
            double FOSC = 32.2;
            double PC = 2.5;


            var value = new Double();

            // WP holds the NB ping count and BP the BB ping count. VS, the larger of the two, sets
            // the averaging in the final standard deviation.
            this.Deployment.GetSettingValue(SettingId.JanusProfilePingCountNB, ref value);
            var WP = (Int32)(Math.Round(value));

            this.Deployment.GetSettingValue(SettingId.JanusProfilePingCount, ref value);
            var BP = (Int32)(Math.Round(value));

            var VS = Math.Max(WP, BP);

            var VA = new Double();
            this.Deployment.GetSettingValue(SettingId.AmbVelocity, ref VA);

            var cells = new Double();
            this.Deployment.GetSettingValue(SettingId.NumberOfCells, ref cells);
            var N = Convert.ToInt32(cells);

            var TW = new Double();
            this.Deployment.GetSettingValue(SettingId.CellSize, ref TW);

            var TO = new Double();
            this.Deployment.GetSettingValue(SettingId.Blank, ref TO);

            var Temp = new Double();
            this.Deployment.GetSettingValue(SettingId.Temperature, ref Temp);

            var Sal = new Double();
            this.Deployment.GetSettingValue(SettingId.Salinity, ref Sal);

            var dDepth = new Double();
            this.Deployment.GetSettingValue(SettingId.FirstSetting, ref dDepth);

            var C0 = SpeedOfSound(Temp, Sal, dDepth);
            // Corrected beam angle, using the same Snell scaling against 1536 m/s as in the NB
            // calculation.
            var AA0 = Math.Asin(Math.Sin(this.Deployment.Adcp.BeamAngleInRad) * C0 / 1536.0);

            var C5 = 1500.0;

            var ExactFrequency = this.Deployment.Adcp.ExactFrequency;

            var F2 = 16.0;

            // BT0 uses the fixed 1500 m/s and BL0 the actual sound speed. Both are projected
            // vertically and passed through Units.FromMilli.
            var BT0 = Units.FromMilli(C5 / BD * Math.Cos(AA0));
            var BL0 = Units.FromMilli(C0 / BD * Math.Cos(AA0));
            var DCP = C0 / ExactFrequency;
            var BT = F2 / ExactFrequency * BT0;
            var BL1 = F2 / ExactFrequency * BL0;
            // XC0 is the code length in bins, truncated. For example, VA = 2 gives 11. It is
            // clamped to at least 1 only after BF0 and BF1 are computed.
            var XC0 = (Int32)(C5 / (4.0 * F2 * VA));
            var BF0 = XC0 * BL1;
            // BF1 scales the bin length by the lag-related term that the RF, WT and BS0
            // expressions use.
            var BF1 = DCP / (4.0 * BF0) * BL0;
            // Number of BT units in 4 * HD, rounded. It converts the cell size TW into the integer
            // BD0.
            var I4 = (Int32)(Math.Round(4.0 * HD / BT));

            // Cell length in code units, truncated. It is computed as (TW * 100 * I4 + 500) /
            // 4000, then raised to at least 1 on a later line.
            var BD0 = (Int32)((TW * 100 * I4 + 500.0) / 4000.0);
            if (XC0 < 1) XC0 = 1;

            // Number of code repeats within a cell. BD0 / XC0 is integer division, so 25 / 11
            // gives 2 and 3 repeats, with a minimum of 2.
            var J0 = (Int32)(Math.Floor((double)(BD0 / XC0))) + 1;
            if (J0 < 2) J0 = 2;
            if (BD0 < 1) BD0 = 1;

            // o1 is 0 when the code is longer than the cell. In that case RF below falls back to
            // 1, and AM * o1 / J0 becomes 0, so OF is infinite, 1 / (OF * OF) is 0, and A3 reduces
            // to XY.
            var o1 = XC0 > BD0 ? 0 : J0 - 1;

            // o2 is the fraction (J0 - 1) / J0. For J0 = 3 it is 2/3, and its square o4 is 4/9.
            var o2 = (J0 - 1.0) / J0;
            var o4 = o2 * o2;

            // RF is the correlation-related term built from the repeat counts. The ternary skips
            // the formula when o1 is 0, since o1 appears in a denominator.
            var RF = o1 > 0 ? Math.Sqrt((1.0 / o4 - 1.0) / (2 * BD0) + (2.0 - (double)J0 * XC0 / BD0) / (2 * BD0 * o1)) * BF1 / Math.PI : 1.0;
            var WT = Math.Sqrt((1.0 - o4) / (2.0 * o4)) * BF1 / Math.PI / RF;
            // Squares WT and then scales it by Er.
            WT *= WT * Er;

            // U0 is the cell size measured in BL0 lengths.
            var U0 = TW / BL0;
            var OF = U0 / (AM * o1 / J0);
            var XY = FOSC / VA * 10.0 / PC;
            // A3 combines OF and XY as 1 / sqrt(1/OF^2 + 1/XY^2), so the smaller of the two
            // dominates.
            var A3 = 1.0 / Math.Sqrt(1.0 / (OF * OF) + 1.0 / (XY * XY));
            var A4 = U0 / A3 * XC0 * Er;

            // Transmit length is J0 - 1 lag spacings plus one code length. It is stored as
            // Transmit, which CalculatePower later uses as the BB transmit range.
            var BS = (J0 - 1) * BF0 + XC0 * BL1;
            // Single-ping error in m/s, built from the A0 and A1 coefficients, the averaged term
            // A4 and the correlation term WT. It is then projected to horizontal by sqrt(2) *
            // sin(angle).
            var BS0 = A0 * BF1 / Math.PI * Math.Sqrt((1.0 - A1 * A1) / (2.0 * A1 * A1 * A4) + (1.0 - o4) / WT / (2.0 * A1 * A1 * o4));
            BS0 /= Math.Sqrt(2.0) * Math.Sin(AA0);

            // Divides by sqrt(VS) for VS pings. When both ping counts are 0, VS is 0 and the
            // standard deviation is stored as 0.
            var dSigma = VS > 0 ? BS0 / Math.Sqrt(VS) : 0.0; // m/s -> cm/s
            PutModelResultValue(ModelResultId.ProfilingStandardDeviationBB_CM, dSigma * 100);

            //------------------------------------------------------------------------------------
            // Store data statistics to Model Results
            //------------------------------------------------------------------------------------
            PutModelResultValue(ModelResultId.Transmit, BS);

            // The first BB cell centre lies half of (cell + transmit + lag) beyond the blank TO.
            var T_Begin_Offset = (TW + BS + BF0) / 2 + TO;
            // The last cell lies N - 1 cell sizes beyond the first. It is stored as
            // LastCellPosition and checked in ValidateSomeModelResults against 1.5 times the
            // maximum profiling range.
            var T_FirstEnd_Offset = T_Begin_Offset + (N - 1) * TW;

            PutModelResultValue(ModelResultId.First, T_Begin_Offset);
            PutModelResultValue(ModelResultId.LastCellPosition, T_FirstEnd_Offset);
        }

        /// <summary>
        /// Maximum bottom-track, BB profiling and NB profiling ranges. Each range comes from a
        /// coefficient and exponent pair from the ADCP data applied to the water absorption, plus a
        /// voltage adjustment.
        /// </summary>
        public override void CalculateMaxRange()
        {
            // HD and BD match the constants of the same names in CalculateStdDevBB.
            const Double HD = 10;
            const Int32 BD = 2;

            var fOsc = this.Deployment.Adcp.ExactFrequency;

            var dCellSize = new Double();
            this.Deployment.GetSettingValue(SettingId.CellSize, ref dCellSize);

            var dCellSizeNB = new Double();
            this.Deployment.GetSettingValue(SettingId.CellSizeNB, ref dCellSizeNB);

            var Va = new Double();
            this.Deployment.GetSettingValue(SettingId.AmbVelocity, ref Va);

            // Temp.
            var dTemp = new Double();
            this.Deployment.GetSettingValue(SettingId.Temperature, ref dTemp);
            // Salinity.
            var dSal = new Double();
            this.Deployment.GetSettingValue(SettingId.Salinity, ref dSal);
            // Depth.
            var dDepth = new Double();
            this.Deployment.GetSettingValue(SettingId.FirstSetting, ref dDepth);

            var powerSource = new Double();
            this.Deployment.GetSettingValue(SettingId.PinnaclePowerSource, ref powerSource);
            // Maps the rounded power-source setting to a pack voltage: 0 or less gives 32, 1 gives
            // 34, 2 or more gives 48. This mapping matches the one in CalculatePower.
            var iPowerSource = (Int32)Math.Round(powerSource);
            var PrimaryBatteryPackVoltage = iPowerSource > 0 ? (iPowerSource > 1 ? 48 : 34) : 32;

            var dC = SpeedOfSound(dTemp, dSal, dDepth);                    // speed of sound for given conditions
            var AA = 7.2;
            // Absorption receives the clock frequency multiplied by 1000, along with temperature,
            // salinity, depth and the fixed AA value.
            var fAlpha = Absorption(fOsc * 1000.0, dTemp, dSal, dDepth, AA); // Attenuation
            // The voltage term is 20 * log10(V / 32) scaled by 32. It is 0 at 32 V and about 112.7
            // at 48 V (20 * log10(1.5) = 3.52, times 32).
            var Z1 = this.Deployment.Adcp.BtRangeCoefficient * Math.Pow(fAlpha, this.Deployment.Adcp.BtRangeExponent) + 20.0 * Math.Log10(PrimaryBatteryPackVoltage / 32.0) * 32.0;
            PutModelResultValue(ModelResultId.MaximumBottomTrackRange, Z1);

            var CP = 1500.0;                           // standard speed of sound for veloncity calculation.
            var AA0 = Math.Asin(Math.Sin(this.Deployment.Adcp.BeamAngleInRad) * dC / 1536.0);

            var F2 = 16;
            var BT0 = Units.FromMilli(CP / BD * Math.Cos(AA0));
            var BL0 = Units.FromMilli(dC / BD * Math.Cos(AA0));
            var BT = F2 / fOsc * BT0;
            var BL1 = F2 / fOsc * BL0;
            // Same code-length calculation as in CalculateStdDevBB, here clamped to 1 before BF0
            // uses it.
            var XC0 = (Int32)(CP / (4.0 * F2 * Va));

            if (XC0 < 1)
                XC0 = 1;

            var BF0 = XC0 * BL1;

            // I3 and J0 repeat the BB cell-length and repeat-count steps. The inner (Int32)
            // truncation and the integer division by XC0 happen before Math.Floor.
            var I3 = (Int32)(Math.Round(4 * HD / BT));
            var J0 = (Int32)(Math.Floor((double)((Int32)((dCellSize * 100 * I3 + 500.0) / 4000.0) / XC0))) + 1;

            if (J0 < 2) J0 = 2;

            // BB transmit length, computed as in CalculateStdDevBB. Its power sets the bin-size
            // factor of the profiling range.
            var BS = (J0 - 1) * BF0 + XC0 * BL1;

            // The profiling range is the product of an absorption term and a transmit-length term,
            // each a coefficient times a power.
            var ke = this.Deployment.Adcp.ProfileRangeCoefficient * Math.Pow(fAlpha, this.Deployment.Adcp.ProfileRangeExponent);
            var ki = this.Deployment.Adcp.ProfileRangeBinCoefficient * Math.Pow(BS, this.Deployment.Adcp.ProfileRangeBinExponent);
            // For BB profiling the voltage adjustment uses a factor of 24 instead of the 32 used
            // for bottom track and NB.
            var SpecifiedAdjustmentToZ1 = 20.0 * Math.Log10(PrimaryBatteryPackVoltage / 32.0) * 24;
            var Z2 = ke * ki + SpecifiedAdjustmentToZ1;
            PutModelResultValue(ModelResultId.MaximumProfilingRange, Z2);

            // Moving-ship and moving-VMDAS applications use the _Ship coefficients. Any other
            // application, including a null ApplicationInfo, uses the _Rig coefficients.
            if (this.Deployment.ApplicationInfo != null &&
                (this.Deployment.ApplicationInfo.Application == ApplicationType.MovingShip ||
                 this.Deployment.ApplicationInfo.Application == ApplicationType.MovingVmdas))
            {
                // For NB the bin term comes from the NB cell size, not from a transmit length.
                ke = this.Deployment.Adcp.ProfileRangeCoefficientNB_Ship * Math.Pow(fAlpha, this.Deployment.Adcp.ProfileRangeExponentNB_Ship);
                ki = this.Deployment.Adcp.ProfileRangeBinCoefficientNB_Ship * Math.Pow(dCellSizeNB, this.Deployment.Adcp.ProfileRangeBinExponentNB_Ship);
                SpecifiedAdjustmentToZ1 = 20.0 * Math.Log10(PrimaryBatteryPackVoltage / 32.0) * 32;
            }
            else
            {
                ke = this.Deployment.Adcp.ProfileRangeCoefficientNB_Rig * Math.Pow(fAlpha, this.Deployment.Adcp.ProfileRangeExponentNB_Rig);
                ki = this.Deployment.Adcp.ProfileRangeBinCoefficientNB_Rig * Math.Pow(dCellSizeNB, this.Deployment.Adcp.ProfileRangeBinExponentNB_Rig);
                SpecifiedAdjustmentToZ1 = 20.0 * Math.Log10(PrimaryBatteryPackVoltage / 32.0) * 32;
            }

            // Stored as MaximumProfilingRangeNB, which ValidateSomeModelResults compares with
            // LastCellPositionNB.
            var T2 = ke * ki + SpecifiedAdjustmentToZ1; // profiling range in meters
            PutModelResultValue(ModelResultId.MaximumProfilingRangeNB, T2);
        }

        /// <summary>
        /// This function determines the ensemble sizes and the data per burst for BB, NB and interleaved pings
        /// </summary>
        /// <returns>sample size in bytes</returns>
        public override Int32 CalculateMemPerSample()
        {
            // Fixed output buffer sizes in bytes. Both are added to the per-sample total that this
            // method returns.
            const int Wp_OutSiz = 67;   //BB profile output data buffer size
            const int Vp_OutSiz = 81;   //NB profile output data buffer size

            // The same variable receives the BB ping count and then the NB ping count.
            var value = 0.0;
            this.Deployment.GetSettingValue(SettingId.JanusProfilePingCount, ref value);
            var dBb = (Int32)Math.Round(value);

            this.Deployment.GetSettingValue(SettingId.JanusProfilePingCountNB, ref value);
            var dNb = (Int32)Math.Round(value);

            var btPings = 0.0;
            this.Deployment.GetSettingValue(SettingId.BottomTrackPingCount, ref btPings);
            var dBT = (Int32)Math.Round(btPings);

            var cells = 0.0;
            this.Deployment.GetSettingValue(SettingId.NumberOfCells, ref cells);
            var dCells = Convert.ToInt32(cells);

            this.Deployment.GetSettingValue(SettingId.NumberOfCellsNB, ref cells);
            var dCellsNb = Convert.ToInt32(cells);

            // The schedule type comes from the setting object's Value and is cast to Int32. A
            // value of 1 switches the ensemble-size results to the single-type sizes.
            var dSch = (Int32)this.Deployment.GetSettingById(SettingId.EnsembleScheduleType).Value;

            // Mode flags. dMode1BB is 1 when the BB ping count is 0. dMode1NB is 1 when the NB
            // ping count is 0.
            var dMode1BB = dBb != 0 ? 0 : 1;
            var dMode1NB = dNb != 0 ? 0 : 1;
            // dMode2BB is 1 only when both counts equal 1. dMode2NB is 1 when both counts are
            // equal and greater than 1.
            var dMode2BB = dNb != dBb || dBb != 1 ? 0 : 1;
            var dMode2NB = dNb != dBb || dNb <= 1 ? 0 : 1;
            // dMode1 is 1 only when both counts are non-zero and differ. For example, BB 4 and NB
            // 2 give dMode1 = 1, BB 2 and NB 2 give dMode2NB = 1, and both 0 give dMode1BB =
            // dMode1NB = 1.
            var dMode1 = dMode1BB == 1 || dMode1NB == 1 || dMode2BB == 1 || dMode2NB == 1 ? 0 : 1;

            // sample size for BB profile
            var dSpThBb = 2 + 8 * dCells + 2;
            // sample size for NB profile
            var dSpThNb = 6 + 16 * dCellsNb;
            // sample size for BT
            var dSpThBt = 6 + 16 * dCells;
            // header, profile ping# & tries, echo intensity, correlation mag, prcnt good, ranges(1,2,3), ranges bt, mode
            var dLdat = 2 + 4 * dCells + 2;
            var dLdatBt = 2 + 4 * dCells + 2;
            // Adds the burst block only when more than one BB ping is set.
            var dLdatBurst = dBb > 1 ? 2 + 4 * dCells + 2 : 0;

            // BT output buffer is included when BT pings are enabled
            var dSWp = 81 * (dBT > 0 ? 1 : 0);

            // iMc is 1 without bottom track and 2 with it. It sizes the BT status line (6 + 2 *
            // (iMc + 6)) and the packet (26 * iMc + 3).
            var iMc = dBT == 0 ? 1 : 2;
            var dSdatBt = 6 + 2 * (iMc + 6);
            var dPacketSizeBt = 26 * iMc + 3; // 3 bytes(ID+CHKS)
            // Counts the ping types in use (NB, BB, BT) to size the combined packet. For example,
            // all three active give 26 * 3 + 3 = 81 bytes.
            var dPingGroupCount = (dNb > 0 ? 1 : 0) + (dBb > 0 ? 1 : 0) + (dBT > 0 ? 1 : 0);
            // Each active profile type adds 5 two-byte words and BT adds 1, on top of 2 fixed
            // words and a 6-byte base.
            var dSdatAdcp = 6 + 2 * ((dNb > 0 ? 5 : 0) + (dBb > 0 ? 5 : 0) + (dBT > 0 ? 1 : 0) + 2);
            var dPacketSizeAdcp = 26 * dPingGroupCount + 3; // 3 bytes(ID+CHKS)

            // Per-sample size. For example, 20 BB cells, one BB ping and no BT give 10 + 67 + 81 +
            // 164 + 84 + 84 + 0 + 0 = 490 bytes.
            var dSample = 10 + Wp_OutSiz + Vp_OutSiz + dSpThBb + dLdatBt + dLdat + dLdatBurst + dSWp;

            // NB ensemble size
            var dSWbWb = 144 + dSpThNb + dSWp + 21 + 2 + 2 + dSdatBt + dPacketSizeBt;
            // BB ensemble size
            var dSWpWb = 144 + dSpThBt + dSWp + 21 + 2 + 2 + dSdatBt + dPacketSizeBt;
            // collect data from whole ensemble (all pings)
            var dSWbWba = 288 + dSpThNb + dSpThBt + dSWp + 21 + 2 + 2 + dSdatAdcp + dPacketSizeAdcp;

            // The NB ensemble size is reported only when there are no BB pings or the schedule
            // type is 1, and 0 otherwise. For example, 20 NB cells without BT give 144 + 326 + 21
            // + 2 + 2 + 20 + 29 = 544 bytes.
            PutModelResultValue(ModelResultId.EnsembleSizeInBytesNB, dMode1BB == 1 || dSch == 1 ? dSWbWb : 0);
            // When either profile type is off or the schedule type is 1, the single-type BB size
            // is reported. Otherwise the combined NB, BB and BT ensemble size is reported.
            PutModelResultValue(ModelResultId.EnsembleSizeInBytes, dMode1BB == 1 || dMode1NB == 1 || dSch == 1 ? dSWpWb : dSWbWba);
            // Burst sizes are the per-ensemble sizes times the ping count. CalculatePower reads
            // these back and converts them to KB.
            PutModelResultValue(ModelResultId.DataPerNBBurstInBytes, dSWbWb * dNb);
            PutModelResultValue(ModelResultId.DataPerBBBurstInBytes, dSWpWb * dBb);
            PutModelResultValue(ModelResultId.DataPerInterleavedEnsembleInBytes, dSWbWba);
            PutModelResultValue(ModelResultId.DataPerInterleavedBurstInBytes, dSWbWba * dBb);

            // Per-type totals are non-zero only when that type has pings and either the other type
            // is off or dMode1 is set.
            var xTotalNB = dNb > 0 && (dMode1BB == 1 || dMode1 == 1) ? dSWbWb : 0;
            var xTotalBB = dBb > 0 && (dMode1NB == 1 || dMode1 == 1) ? dSWpWb : 0;
            // In the equal-count modes, TotalDataPerInterleavedBurst34 becomes (1 + dBb) times the
            // combined size. For example, 3 pings with 600 bytes give 2400.
            var xTotalAll = dMode2NB == 1 || dMode2BB == 1 ? dBb * dSWbWba : 0;
            PutModelResultValue(ModelResultId.TotalDataPerInterleavedBurst34InBytes, dMode2BB == 1 || dMode2NB == 1 ? dSWbWba + xTotalAll : 0);

            PutModelResultValue(ModelResultId.TotalDataPerNarrowbandEnsembleInBytes, xTotalNB);
            PutModelResultValue(ModelResultId.TotalDataPerBroadbandEnsembleInBytes, xTotalBB);

            // Returns only the per-sample size. CalculatePower uses it for the serial output time,
            // and the other results are written as side effects.
            return dSample;
        }

        /// <summary>
        /// Computes raw and processed data per hour and the total memory for the deployment. The
        /// three arguments are minimum intervals in milliseconds passed in by CalculatePower: the
        /// ping-group interval, the NB interval and the BB interval.
        /// </summary>
        private void CalculateMemPerSampleExtrasDataBufferingOff(Double EnergyCalcs_F42, Double EnergyCalcs_F53, Double EnergyCalcs_F59)
        {
            var value = new Double();
            this.Deployment.GetSettingValue(SettingId.NumBursts, ref value);
            var iBBBurst = (Int32)Math.Round(value);

            this.Deployment.GetSettingValue(SettingId.NumBurstsNB, ref value);
            var iNBBurst = (Int32)Math.Round(value);

            var pings = new Double();
            this.Deployment.GetSettingValue(SettingId.JanusProfilePingCount, ref pings);
            var dBb = (Int32)Math.Round(pings);

            this.Deployment.GetSettingValue(SettingId.JanusProfilePingCountNB, ref pings);
            var dNb = (Int32)Math.Round(pings);

            var btPings = new Double();
            this.Deployment.GetSettingValue(SettingId.BottomTrackPingCount, ref btPings);
            var dBT = (Int32)Math.Round(btPings);

            var cells = new Double();
            this.Deployment.GetSettingValue(SettingId.NumberOfCells, ref cells);
            var dCells = Convert.ToInt32(cells);

            this.Deployment.GetSettingValue(SettingId.NumberOfCellsNB, ref cells);
            var dCellsNb = Convert.ToInt32(cells);

            var DataDeployment = new Double();
            this.Deployment.GetSettingValue(SettingId.DeploymentDuration, ref DataDeployment);

            var dMode1BB = dBb != 0 ? 0 : 1;
            var dMode1NB = dNb != 0 ? 0 : 1;
            var dMode2BB = dNb != dBb || dBb != 1 ? 0 : 1;
            var dMode2NB = dNb != dBb || dNb <= 1 ? 0 : 1;
            var dMode1 = dMode1BB == 1 || dMode1NB == 1 || dMode2BB == 1 || dMode2NB == 1 ? 0 : 1;

            // A type with no pings is treated as having one burst, so the divisions by burst count
            // below never use 0 for that type.
            if (dMode1BB == 1)
                iBBBurst = 1;

            if (dMode1NB == 1)
                iNBBurst = 1;

            // sample size for NB profile
            var dSpThNb = 6 + 16 * dCellsNb;
            // sample size for BT
            var dSpThBt = 6 + 16 * dCells;

            var dSWp = 81 * (dBT > 0 ? 1 : 0);

            var dSPTWpWBEns = 0.0;
            this.Deployment.GetSettingValue(SettingId.EnsembleInterval, ref dSPTWpWBEns);
            // The ensemble interval setting is in days and is converted to hours. A value of 0
            // makes the burst-period calculations below fall back to ping-interval figures.
            var dSPTWpEnsHour = Units.DaysToHours(dSPTWpWBEns);


            // Same BT line and packet sizing as in CalculateMemPerSample: 1 without BT and 2 with
            // it.
            var dAvgPingsPerEnsembleBurst = dBT == 0 ? 1 : 2;
            var lineSizeBT = 6 + 2 * (dAvgPingsPerEnsembleBurst + 6);
            var dPacketSizeBt = 26 * dAvgPingsPerEnsembleBurst + 3; // 3 bytes(ID+CHKS)
            var dPingGroupCount = (dNb > 0 ? 1 : 0) + (dBb > 0 ? 1 : 0) + (dBT > 0 ? 1 : 0);
            var dSdatAdcp = 6 + 2 * ((dNb > 0 ? 5 : 0) + (dBb > 0 ? 5 : 0) + (dBT > 0 ? 1 : 0) + 2);
            var dPacketSizeAdcp = 26 * dPingGroupCount + 3; // 3 bytes(ID+CHKS)

            var dWbNb = 144 + dSpThNb + dSWp + 21 + 2 + 2 + lineSizeBT + dPacketSizeBt; // NB include bt
            var dWbBb = 144 + dSpThBt + dSWp + 21 + 2 + 2 + lineSizeBT + dPacketSizeBt; // BB include bt
            // Combined NB, BB and BT ensemble size. The 288 base is twice the 144 of a single-type
            // ensemble.
            var dAll = 288 + dSpThNb + dSpThBt + dSWp + 21 + 2 + 2 + dSdatAdcp + dPacketSizeAdcp; // BB & NB & BT

            // Hours per burst for each type. In dMode1 the ensemble interval is shared between
            // that type's bursts. For example, 1 hour with 4 NB bursts gives 0.25 hours.
            var dNBPerBB = dMode1 == 1 ? dSPTWpEnsHour / iNBBurst : dSPTWpEnsHour;
            var dBBPerNB = dMode1 == 1 ? dSPTWpEnsHour / iBBBurst : dSPTWpEnsHour;

            // Only one of F42 and F53 is non-zero, depending on dMode1. Both are converted from ms
            // to seconds.
            var dMem42 = dMode1 == 0 ? EnergyCalcs_F42 / 1000.0 : 0.0;
            var dMem53 = dMode1 == 1 ? EnergyCalcs_F53 / 1000.0 : 0.0;

            var dMemDP = dMode1 == 1 ? EnergyCalcs_F59 / 1000.0 : 0.0;

            // dPingsMax is the interval in seconds that applies to the current mode.
            var dPingsMax = dMode1 == 0 ? dMem42 : dMem53;
            // When there is no ensemble interval, hours per burst become pings times interval
            // divided by 3600. For example, 10 pings at 2 s give 0.0056 hours. Otherwise the value
            // computed above is used.
            var dPings1 = dNBPerBB == 0.0 ?
                    dMode1 != 1 ? Math.Max(dNb, dBb) * dPingsMax / 3600.0 : dNb * dPingsMax / 3600.0 : dNBPerBB;

            // dPings2 is the BB burst period in hours, used only in dMode1.
            var dPingsMaxDP = dMode1 == 1 ? dBBPerNB : 0.0;
            var dPings2 = dMode1 == 1 ? dPingsMaxDP == 0.0 ? dMemDP / 3600.0 : dPingsMaxDP : 0.0;

            // Processed-data line sizes per ensemble: 2 + 4 bytes per cell for each active profile
            // type.
            var dDataPB = dNb > 0 ? 2 + 4 * dCellsNb : 0;
            var dDataPN = dBb > 0 ? 2 + 4 * dCells : 0;

            // Ensemble sizes counted for raw data follow the same conditions as xTotalNB and
            // xTotalBB in CalculateMemPerSample.
            var dEnsNb = dNb > 0 && (dMode1BB == 1 || dMode1 == 1) ? dWbNb : 0;
            var dEnsBb = dBb > 0 && (dMode1NB == 1 || dMode1 == 1) ? dWbBb : 0;

            var dBurstNb = dNb * dEnsNb;
            var dBurstBb = dBb * dEnsBb;
            // Bytes per combined burst in the equal-count modes, otherwise 0.
            var dBurstAll = dMode2NB == 1 || dMode2BB == 1 ? dBb * dAll : 0;

            // Raw bytes per hour: each active mode adds its burst bytes divided by burst hours.
            // dMode2BB instead uses pings per hour (3600 / interval in s) times the combined size.
            // The terms are summed, so when both counts are 0 the two zero-count terms both apply.
            var t = (dMode1BB == 1 ? dBurstNb / dPings1 : 0) +
                    (dMode1NB == 1 ? dBurstBb / dPings1 : 0) +
                    (dMode2BB == 1 ? 3600.0 / dPingsMax * dAll : 0) +
                    (dMode2NB == 1 ? dBurstAll / dPings1 : 0) +
                    (dMode1 == 1 ? dBurstNb / dPings1 + dBurstBb / dPings2 : 0);

            // Processed bytes per hour take the first matching mode in the order given and add the
            // processed line sizes to the ensemble sizes.
            var t1 =
                dMode1BB == 1 ? (dEnsNb + dDataPB) / dPings1 :
                dMode1NB == 1 ? (dEnsBb + dDataPN) / dPings1 :
                dMode2BB == 1 ? dAll * 3600 / dPingsMax :
                dMode2NB == 1 ? (dAll + dDataPB + dDataPN) / dPings1 :
                dMode1 == 1 ? (dEnsNb + dDataPB) / dPings1 + (dEnsBb + dDataPN) / dPings2 :
                0.0;

            PutModelResultValue(ModelResultId.RawDataPerHourInBytes, t);
            PutModelResultValue(ModelResultId.ProcessedDataPerHourInBytes, t1);
            // Hourly rates are multiplied by 24 and by DeploymentDuration, which counts days. The
            // raw and processed totals are then added into DeploymentMemoryUsedInBytes.
            var DataToBeStoredNoBufferImmediateAvg_Bytes_Day = t * 24 * DataDeployment;
            var DataToBeStoredNoBufferDelayedAvg_Bytes_Day = t1 * 24 * DataDeployment;
            var DataToBeStoredTotalAvg_Bytes_Day = (DataToBeStoredNoBufferImmediateAvg_Bytes_Day + DataToBeStoredNoBufferDelayedAvg_Bytes_Day);
            PutModelResultValue(ModelResultId.DeploymentMemoryUsedInBytes, DataToBeStoredTotalAvg_Bytes_Day);  // bytes
        }

        /// <summary>
        /// Calculates the power usage, minimum ping intervals and battery limited deployment duration
        /// </summary>
        public override void CalculatePower()
        {
            // The SC variant uses the file open, close and write-time storage model below. Other
            // variants use write times from a fixed rate and a storage-off time instead.
            var isPinnacleSC = this.Deployment.Adcp.Id == Adcp.SystemId.Pinnacle_SC;

            var value = new Double();
            this.Deployment.GetSettingValue(SettingId.NumBursts, ref value);
            var iBBBurst = (Int32)Math.Round(value);

            this.Deployment.GetSettingValue(SettingId.NumBurstsNB, ref value);
            var iNBBurst = (Int32)Math.Round(value);

            var pings = new Double();
            this.Deployment.GetSettingValue(SettingId.JanusProfilePingCount, ref pings);
            var dBb = (Int32)Math.Round(pings);

            this.Deployment.GetSettingValue(SettingId.JanusProfilePingCountNB, ref pings);
            var dNb = (Int32)Math.Round(pings);

            var btPings = new Double();
            this.Deployment.GetSettingValue(SettingId.BottomTrackPingCount, ref btPings);
            var dBT = (Int32)Math.Round(btPings);

            var dCells = new Double();
            this.Deployment.GetSettingValue(SettingId.NumberOfCells, ref dCells);

            var dCellsNb = new Double();
            this.Deployment.GetSettingValue(SettingId.NumberOfCellsNB, ref dCellsNb);

            var dCellSize = new Double();
            this.Deployment.GetSettingValue(SettingId.CellSize, ref dCellSize);

            var dCellSizeNB = new Double();
            this.Deployment.GetSettingValue(SettingId.CellSizeNB, ref dCellSizeNB);

            var dBlank = new Double();
            this.Deployment.GetSettingValue(SettingId.Blank, ref dBlank);

            var spacing = 0.0;
            this.Deployment.GetSettingValue(SettingId.PingSpacingType, ref spacing);
            // Ping spacing types are truncated to integers. A value of 0 for either type sets that
            // type's burst ping interval to 0 in the dMode1 branch.
            var dSPTWp = (Int32)spacing;

            spacing = 0.0;
            this.Deployment.GetSettingValue(SettingId.PingSpacingTypeNB, ref spacing);
            var dSPTWpWB = (Int32)spacing;

            var schedule = 0.0;
            this.Deployment.GetSettingValue(SettingId.EnsembleScheduleType, ref schedule);
            // A non-zero schedule type makes the NB interval in the no-BB case come from the NB
            // burst duration instead of the ensemble interval.
            var dSch = (Int32)schedule;

            var dPingInterval = 0.0;
            this.Deployment.GetSettingValue(SettingId.PingInterval, ref dPingInterval);

            var dBurstDurationNB = 0.0;
            this.Deployment.GetSettingValue(SettingId.BurstDurationNB, ref dBurstDurationNB);

            var dBurstDuration = 0.0;
            this.Deployment.GetSettingValue(SettingId.BurstDuration, ref dBurstDuration);

            var dEnsembleInterval = 0.0;
            this.Deployment.GetSettingValue(SettingId.EnsembleInterval, ref dEnsembleInterval);
            var dEnsembleIntervalSec = Units.DaysToSeconds(dEnsembleInterval);
            var dEnsembleIntervalHour = Units.DaysToHours(dEnsembleInterval);

            var dDeploymentDuration = 0.0;
            this.Deployment.GetSettingValue(SettingId.DeploymentDuration, ref dDeploymentDuration);

            var communications = 0.0;
            this.Deployment.GetSettingValue(SettingId.CommunicationsType, ref communications);
            var iCommunications = (Int32)communications;
            // A communications type of 1 reports continuous-power energy instead of the
            // duty-cycled energy. Any non-zero type selects the Ethernet rate for the output time.
            var dCommunicationsFlag = iCommunications == 1 ? 1.0 : 0.0;

            // Same mode flags as in the memory methods. Here the zero-count burst overrides are
            // applied before the equal-count flags are computed.
            var dMode1BB = dBb != 0 ? 0 : 1;
            var dMode1NB = dNb != 0 ? 0 : 1;

            if (dMode1BB == 1)
                iBBBurst = 1;

            if (dMode1NB == 1)
                iNBBurst = 1;

            var dMode2BB = dNb != dBb || dBb != 1 ? 0 : 1;
            var dMode2NB = dNb != dBb || dNb <= 1 ? 0 : 1;
            var dMode1 = dMode1BB == 1 || dMode1NB == 1 || dMode2BB == 1 || dMode2NB == 1 ? 0 : 1;

            // Must run before the reads below. It supplies the sample size and writes the burst
            // and total sizes that are read next.
            var iSampleSize = CalculateMemPerSample();

            var dTransmit = 0.0;
            // Transmit was stored by CalculateStdDevBB and is used as the BB transmit range in
            // metres.
            GetModelResultValue(ModelResultId.Transmit, ref dTransmit);

            var dBoundaryRange = 0.0;
            this.Deployment.GetSettingValue(SettingId.BoundaryRange, ref dBoundaryRange);

            var dTemp = 0.0;
            this.Deployment.GetSettingValue(SettingId.Temperature, ref dTemp);

            var dSal = 0.0;
            this.Deployment.GetSettingValue(SettingId.Salinity, ref dSal);

            var dDepth = 0.0;
            this.Deployment.GetSettingValue(SettingId.FirstSetting, ref dDepth);

            var dC = SpeedOfSound(dTemp, dSal, dDepth);
            var dAltAngleRad = Math.Asin(Math.Sin(this.Deployment.Adcp.BeamAngleInRad) * dC / 1536.0);
            // Seconds of two-way travel per metre of vertical range. With c = 1500 and cos(angle)
            // = 0.94 this is about 1.418 ms per metre.
            var dTimePerMeter = 1.0 / (dC / 2.0 * Math.Cos(dAltAngleRad));

            // serial output time
            var iBaudRate = BaudRateHelper.BaudRateTypeToValue((BaudRateType)(Int32)this.Deployment.GetSettingById(SettingId.BaudRate).Value);
            // Communications type 0 uses the serial baud rate. Any other type uses ETHERNET_RATE
            // (1,000,000).
            var iRate = iCommunications == 0 ? iBaudRate : ETHERNET_RATE;
            // Seconds per byte at 10 bits per byte and a 0.79 factor, times the sample size, plus
            // 6 ms. For example, 115200 baud and 490 bytes give 9100.8 bytes/s, about 53.8 ms,
            // plus 6 ms, or 59.8 ms.
            var dSerialOutputTime = 1.0 / (iRate / 10.0 * 0.79);
            dSerialOutputTime = dSerialOutputTime * iSampleSize + 0.006;
            PutModelResultValue(ModelResultId.SerialOutputTime, Units.ToMilli(dSerialOutputTime));

            var dPowerSource = 0.0;
            this.Deployment.GetSettingValue(SettingId.PinnaclePowerSource, ref dPowerSource);
            // Same voltage mapping as in CalculateMaxRange, but tested on the unrounded setting: 0
            // or less gives 32, up to 1 gives 34, above 1 gives 48.
            var dBatteryVoltage = dPowerSource > 0 ? dPowerSource > 1 ? 48.0 : 34.0 : 32.0;

            var dBeamToMask = 0.0;
            this.Deployment.GetSettingValue(SettingId.BeamToMask, ref dBeamToMask);
            // Any positive beam-mask setting counts as a masked beam.
            var iBeamMasked = dBeamToMask > 0 ? 1 : 0;

            var dActivePower = 1.3;
            var dTransmitFactor = 24.705882352941178;
            // Equals V squared times dTransmitFactor / 1024. At 32 V, V squared is exactly 1024,
            // so the per-beam power equals dTransmitFactor, about 24.7.
            var dBeamTransmitPower = dBatteryVoltage * dBatteryVoltage / (1.0 / (dTransmitFactor / 1024.0));
            // Four times the per-beam power without masking and five times with a masked beam.
            var dTransmitPower = iBeamMasked == 0 ? 4.0 * dBeamTransmitPower : dBeamTransmitPower * 5.0;
            var dSleepPower = 0.6;
            // Wake time, group overhead and sleep threshold are in milliseconds, matching the ping
            // times below. Sleep is counted only when the idle time exceeds the threshold.
            var iWakeTime = 2970;
            var iGroupOverhead = 30;
            var iSleepThreshold = 3200;

            var dDataPerNBBurst = 0.0;
            // Burst sizes from CalculateMemPerSample, divided by 1000 to give KB for the file
            // counts.
            GetModelResultValue(ModelResultId.DataPerNBBurstInBytes, ref dDataPerNBBurst);
            dDataPerNBBurst /= 1000.0;

            var dDataPerBBBurst = 0.0;
            GetModelResultValue(ModelResultId.DataPerBBBurstInBytes, ref dDataPerBBBurst);
            dDataPerBBBurst /= 1000.0;

            var dDataPerInterleavedEnsemble = 0.0;
            GetModelResultValue(ModelResultId.DataPerInterleavedEnsembleInBytes, ref dDataPerInterleavedEnsemble);

            var dTotalInterleaved34 = 0.0;
            GetModelResultValue(ModelResultId.TotalDataPerInterleavedBurst34InBytes, ref dTotalInterleaved34);

            var dTotalNB = 0.0;
            GetModelResultValue(ModelResultId.TotalDataPerNarrowbandEnsembleInBytes, ref dTotalNB);

            var dTotalBB = 0.0;
            GetModelResultValue(ModelResultId.TotalDataPerBroadbandEnsembleInBytes, ref dTotalBB);

            var dStoragePower = 0.55;
            var dStandbyPower = 0.5;

            // dMsPerMeter converts a range in metres to ping time in milliseconds.
            var dMsPerMeter = dTimePerMeter * 1000.0;
            // Transmit lengths: BB uses the stored Transmit, NB uses its cell size, and BT uses
            // 20% of the boundary range.
            var dRangeBB = dTransmit;
            var dRangeNB = dCellSizeNB;
            var dRangeBT = 0.2 * dBoundaryRange;
            var dProfileBB = dBlank + dCellSize * dCells;
            var dProfileNB = dBlank + dCellSizeNB * dCellsNb;
            // Receive windows: blank plus all cells for each profile type, and 2.4 / 1.5 = 1.6
            // times the boundary range for BT.
            var dProfileBT = dBoundaryRange / 1.5 * 2.4;

            // The raw ping interval and the ensemble interval in seconds are written directly, and
            // ValidateSomeModelResults compares them later.
            GetModelResultById(ModelResultId.PingInterval).Value = dPingInterval;
            GetModelResultById(ModelResultId.EnsembleInterval).Value = dEnsembleIntervalSec;

            var dBurstDurationNBSec = Units.DaysToSeconds(dBurstDurationNB);
            var dBurstDurationSec = Units.DaysToSeconds(dBurstDuration);

            var dPingIntervalNB = 0.0;
            // The BB interval defaults to BB burst duration over BB pings in dMode1 and 0
            // otherwise. The chain below then sets the NB interval per mode.
            var dPingIntervalBB = dMode1 > 0 ? dBurstDurationSec / dBb : 0.0;

            // With both counts equal to 1 the ping interval is split across NB pings. With equal
            // counts above 1, or no NB pings, the ping interval is used as it is.
            if (dMode2BB == 1)
                dPingIntervalNB = dPingInterval / dNb;
            else if (dMode1 == 1)
            {
                if (dSPTWpWB == 0)
                    dPingIntervalNB = 0.0;
                else
                    dPingIntervalNB = dBurstDurationNBSec / dNb;

                if (dSPTWp == 0)
                    dPingIntervalBB = 0.0;
                else
                    dPingIntervalBB = dBurstDurationSec / dBb;
            }
            else if (dMode2NB == 1)
                dPingIntervalNB = dPingInterval;
            else if (dMode1NB == 1)
                dPingIntervalNB = dPingInterval;
            else if (dMode1BB == 1)
            {
                // With no BB pings, the NB interval is 0 when the NB spacing type is 0. Otherwise
                // it is burst duration or ensemble interval divided by NB pings, depending on the
                // schedule type.
                if (dSPTWpWB == 0)
                    dPingIntervalNB = 0.0;
                else if (dSch > 0)
                    dPingIntervalNB = dBurstDurationNBSec / dNb;
                else
                    dPingIntervalNB = dEnsembleIntervalSec / dNb;
            }

            // Burst intervals in hours. In dMode1 the ensemble interval is divided by the burst
            // count of each type.
            var dBurstIntervalNB = dMode1 > 0 ? dEnsembleIntervalHour / iNBBurst : dEnsembleIntervalHour;
            var dBurstIntervalBB = dMode1 > 0 ? dEnsembleIntervalHour / iBBBurst : dEnsembleIntervalHour;

            var dTotalInterleaved34KB = dTotalInterleaved34 / 1000.0;
            var dTotalNBKB = dTotalNB / 1000.0;
            var dTotalBBKB = dTotalBB / 1000.0;
            var dInterleavedKB = dDataPerInterleavedEnsemble / 1000.0;
            var dWriteRate = 80.0;

            // Storage write times in ms, for non-SC only. The interleaved case divides by a tenth
            // of the 80 KB/s rate, the per-type cases by the full rate.
            var dWriteTimeInterleaved = !isPinnacleSC ? dMode2BB == 1 ? dInterleavedKB / (dWriteRate / 10.0) * 1000.0 : 0.0 : 0.0;
            var dWriteTimeNB = !isPinnacleSC ? dMode1BB == 1 || dMode1 == 1 ? dTotalNBKB / dWriteRate * 1000.0 : 0.0 : 0.0;
            var dWriteTimeBB = !isPinnacleSC ? dMode1NB == 1 || dMode1 == 1 ? dTotalBBKB / dWriteRate * 1000.0 : 0.0 : 0.0;

            // NB ping time (ms)
            var dNbSetup = dNb != 0 ? 30.0 : 0.0;
            // Each ping time in ms is 30 ms of setup, plus transmit and receive at dMsPerMeter,
            // plus a fixed processing time. For example, NB with 2 m cells and a 40.5 m profile
            // gives 30 + 2.8 + 57.4 + 250, about 340 ms.
            var dNbTransmit = dNb != 0 ? dRangeNB * dMsPerMeter : 0.0;
            var dNbReceive = dNb != 0 ? dProfileNB * dMsPerMeter : 0.0;
            var dNbProcess = dNb != 0 ? 250.0 : 0.0;
            var dNbPingTime = dNb != 0 ? dNbSetup + dNbTransmit + dNbReceive + dNbProcess : 0.0;

            // BB ping time (ms)
            var dBbSetup = dBb != 0 ? 30.0 : 0.0;
            var dBbTransmit = dBb != 0 ? dRangeBB * dMsPerMeter : 0.0;
            var dBbReceive = dBb != 0 ? dProfileBB * dMsPerMeter : 0.0;
            var dBbProcess = dBb != 0 ? 170.0 : 0.0;
            var dBbPingTime = dBb != 0 ? dBbSetup + dBbTransmit + dBbReceive + dBbProcess : 0.0;

            // BT ping time (ms)
            var dBtSetup = dBT != 0 ? 30.0 : 0.0;
            var dBtTransmit = dBT != 0 ? dRangeBT * dMsPerMeter : 0.0;
            var dBtReceive = dBT > 0 ? dProfileBT * dMsPerMeter : 0.0;
            var dBtProcess = dBT != 0 ? 100.0 : 0.0;
            var dBtPingTime = dBT != 0 ? dBtSetup + dBtTransmit + dBtReceive + dBtProcess : 0.0;

            // Outside dMode1, one ping group fires the NB, BB and BT pings together, plus 30 ms of
            // overhead.
            var dPingGroupTime = dMode1 == 0 ? dNbPingTime + dBbPingTime + dBtPingTime + iGroupOverhead : 0.0;
            var dWriteTime = !isPinnacleSC ?
                dMode2BB == 1 || dMode2NB == 1 ? dWriteTimeInterleaved :
                dMode1BB == 1 ? dWriteTimeNB :
                dMode1NB == 1 ? dWriteTimeBB : 0.0 : 0.0;
            // The group interval is the larger of the requested NB interval and 110% of group time
            // plus write time. For example, a 500 ms group and a 1 s request give 1000 ms.
            var dMinPingGroupInterval = dMode1 == 0 ? Math.Max(dPingIntervalNB * 1000.0, 1.1 * (dPingGroupTime + dWriteTime)) : 0.0;
            // Idle time is never negative.
            var dIdleTime = dMode1 == 0 ? Math.Max(0.0, dMinPingGroupInterval - dPingGroupTime - dWriteTime) : 0.0;
            // Sleep happens only when idle time exceeds 3200 ms, and 2970 ms of wake time is
            // subtracted. For example, 5000 ms of idle gives 2030 ms of sleep.
            var dSleepTime = dMode1 == 0 ? dIdleTime > iSleepThreshold ? dIdleTime - iWakeTime : 0.0 : 0.0;
            // Idle seconds per burst outside the ping groups: the burst interval in ms minus the
            // group interval times the larger ping count, floored at 0.
            var dEnsembleIdleTime = (dMode1 == 0 ? Math.Max(0.0, dBurstIntervalNB * 3.6E6 - dMinPingGroupInterval * Math.Max(dNb, dBb)) : 0.0) / 1000.0;

            var dWriteTimeNBOnly = !isPinnacleSC ? dMode1 == 1 ? dWriteTimeNB : 0.0 : 0.0;
            var dNbGroupTime = dMode1 == 1 ? dNbPingTime + dBtPingTime : 0.0;
            var dMinPingIntervalNB = dMode1 == 1 ? Math.Max(dPingIntervalNB * 1000.0, 1.1 * (dNbGroupTime + dWriteTimeNBOnly)) : 0.0;
            // Burst period in hours. When the ensemble interval is 0, one ping-interval period is
            // used instead, so the per-hour divisions never divide by 0.
            var dBurstHoursNB = dBurstIntervalNB == 0.0 ? dMode1 == 0 ? dMinPingGroupInterval / 3.6E6 : dMinPingIntervalNB / 3.6E6 : dBurstIntervalNB;

            // Transmit seconds per hour: transmit ms per group times pings per burst, divided by
            // hours per burst.
            var dTransmitTime = dMode1 == 0 ? (dNbTransmit + dBbTransmit + dBtTransmit) * Math.Max(dNb, dBb) / 1000.0 / dBurstHoursNB : 0.0;

            var dFileSize = 600.0;
            // SC file counts: each burst writes floor(KB / 600) + 1 files of at most 600 KB. The
            // interleaved single-ping case counts one file per burst.
            var dFilesInterleaved = isPinnacleSC ? dMode2BB == 1 ? 1.0 / dBurstHoursNB : 0.0 : 0.0;
            var dFilesInterleaved34 = dMode2NB == 1 ? isPinnacleSC ? Math.Floor(dTotalInterleaved34KB / dFileSize) + 1.0 : 0.0 : 0.0;
            var dFilesNB = dMode1 == 1 || dMode1BB == 1 ? isPinnacleSC ? Math.Floor(dDataPerNBBurst / dFileSize) + 1.0 : 0.0 : 0.0;
            var dFilesBB = dMode1 == 1 || dMode1NB == 1 ? isPinnacleSC ? Math.Floor(dDataPerBBBurst / dFileSize) + 1.0 : 0.0 : 0.0;

            var dWriteTimeBBOnly = !isPinnacleSC ? dMode1 == 1 ? dWriteTimeBB : 0.0 : 0.0;
            var dBbGroupTime = dMode1 == 1 ? dBbPingTime + dBtPingTime : 0.0;
            var dMinPingIntervalBB = dMode1 == 1 ? Math.Max(dPingIntervalBB * 1000.0, 1.1 * (dBbGroupTime + dWriteTimeBBOnly)) : 0.0;
            var dBurstHoursBB = dMode1 == 1 ? dBurstIntervalBB == 0.0 ? dMinPingIntervalBB / 3.6E6 : dBurstIntervalBB : 0.0;

            // Files per hour for the SC variant, chosen by mode. In dMode1 the NB and BB burst
            // rates are added. Other variants count no files.
            var dFilesPerHour = isPinnacleSC ?
                dMode1BB == 1 ? dFilesNB / dBurstHoursNB :
                dMode1NB == 1 ? dFilesBB / dBurstHoursNB :
                dMode2BB == 1 ? dFilesInterleaved :
                dMode2NB == 1 ? dFilesInterleaved34 / dBurstHoursNB :
                dMode1 == 1 ? dFilesNB / dBurstHoursNB + dFilesBB / dBurstHoursBB : 0.0 : 0.0;

            // Writes the raw and processed per-hour bytes and the deployment memory, which are
            // read back just below. It must run after the minimum intervals are known.
            CalculateMemPerSampleExtrasDataBufferingOff(dMinPingGroupInterval, dMinPingIntervalNB, dMinPingIntervalBB);

            var dRawPerHour = 0.0;
            GetModelResultValue(ModelResultId.RawDataPerHourInBytes, ref dRawPerHour);

            var dProcessedPerHour = 0.0;
            GetModelResultValue(ModelResultId.ProcessedDataPerHourInBytes, ref dProcessedPerHour);

            var dRawPerHourKB = dRawPerHour / 1000.0;
            // Totals for the deployment in bytes (hourly rate times 24 times days), used here only
            // in GB to size the file open and close times.
            var dRawTotal = dRawPerHour * 24.0 * dDeploymentDuration;
            var dProcessedTotal = dProcessedPerHour * 24.0 * dDeploymentDuration;
            var dTotalGB = (dRawTotal + dProcessedTotal) / 1E9;

            var dStorageWriteTime = isPinnacleSC ? dRawPerHourKB / (dWriteRate / 10.0) : 0.0;
            // File open time grows linearly with the deployment data volume and is never below 2
            // s.
            var dFileOpenTime = Math.Max((4.238E-5 * dTotalGB * 1E6 + 3.03018398) / 2.0, 2.0);
            // Shortest enabled ping in seconds. Disabled types are replaced with 9999 ms so they
            // never win.
            var dMinPingTime = Math.Min(Math.Min(dNb > 0 ? dNbPingTime : 9999.0, dBb > 0 ? dBbPingTime : 9999.0), dBT > 0 ? dBtPingTime : 9999.0) / 1000.0;
            var dFileCloseTime = Math.Max((2.34E-11 * Math.Pow(dTotalGB * 1E6, 2.0) + 4.3420956E-6 * dTotalGB * 1E6 + 3.7074973816755) / 2.0, 3.0);
            // Busy storage time per hour counts only the part of each file open that exceeds the
            // shortest ping, plus the write time, capped at 3600 s.
            var dStorageBusyTime = isPinnacleSC ? Math.Min(3600.0, dFilesPerHour * Math.Max(0.0, dFileOpenTime - dMinPingTime) + dStorageWriteTime) : 0.0;
            // Active storage time per hour adds write time to each file's open and close times,
            // capped at 3600 s. For non-SC variants it is 0.
            var dStorageActiveTime = Math.Min(3600.0, isPinnacleSC ? dStorageWriteTime + dFilesPerHour * (Math.Max(dFileOpenTime, dMinPingTime) + dFileCloseTime) : 0.0);
            // Non-SC variants outside dMode1 count storage as off for the whole hour.
            var dStorageOffTime = !isPinnacleSC ? dMode1 == 0 ? 3600.0 : 0.0 : 0.0;

            // energy per hour with a single ping group
            var dSleepTotal = dMode1 == 0 ? Math.Max(0.0, (dEnsembleIdleTime + dSleepTime / 1000.0 * Math.Max(dNb, dBb)) / dBurstHoursNB - dStorageBusyTime) : 0.0;
            // Energy per hour outside dMode1: active power for the non-sleeping seconds, plus
            // transmit, sleep, storage and standby terms.
            var dActiveEnergy = (dMode1 == 0 ? 3600.0 - dSleepTotal : 0.0) * dActivePower;
            var dTransmitEnergy = dTransmitTime * dTransmitPower;
            // Sleep and standby powers are divided by 1000 before being multiplied by seconds.
            var dSleepEnergy = dSleepTotal * dSleepPower / 1000.0;
            var dStorageEnergy = dMode1 == 0 ? isPinnacleSC ? dStorageActiveTime * dStoragePower : dStorageOffTime * dStoragePower : 0.0;
            // Standby energy is counted for the part of the hour when storage is not active.
            var dStandbyEnergy = dMode1 == 0 ? isPinnacleSC ? (3600.0 - dStorageActiveTime) * dStandbyPower / 1000.0 : (3600.0 - dStorageOffTime) * dStandbyPower / 1000.0 : 0.0;

            // energy per hour with interleaved BB and NB bursts
            var dIdleTimeNB = dMode1 == 1 ? dMinPingIntervalNB - dNbGroupTime : 0.0;
            // In dMode1, sleep inside a burst counts whenever idle time exceeds the wake time, not
            // the 3200 ms threshold.
            var dSleepTimeNB = dMode1 == 1 ? dIdleTimeNB > iWakeTime ? dIdleTimeNB - iWakeTime : 0.0 : 0.0;
            // Active seconds per hour for each type: interval times pings per burst, divided by
            // hours per burst.
            var dActiveTimeNB = dMode1 == 1 ? dMinPingIntervalNB * dNb / 1000.0 / dBurstHoursNB : 0.0;
            var dIdleTimeBB = dMode1 == 1 ? dMinPingIntervalBB - dBbGroupTime : 0.0;
            var dSleepTimeBB = dMode1 == 1 ? dIdleTimeBB > iWakeTime ? dIdleTimeBB - iWakeTime : 0.0 : 0.0;
            var dActiveTimeBB = dMode1 == 1 ? dMinPingIntervalBB * dBb / 1000.0 / dBurstHoursBB : 0.0;
            // Between bursts the instrument sleeps only if the gap exceeds one sleep threshold per
            // burst. One wake time per burst is then subtracted.
            var dBurstsPerHour = dMode1 == 1 ? 1.0 / dBurstHoursNB + 1.0 / dBurstHoursBB : 0.0;
            var dBetweenBurstsTime = dMode1 == 1 ? 3600.0 - dActiveTimeBB - dActiveTimeNB : 0.0;
            var dBetweenBurstsSleep = dMode1 == 1 ? dBetweenBurstsTime > dBurstsPerHour * iSleepThreshold / 1000.0 ? dBetweenBurstsTime - dBurstsPerHour * iWakeTime / 1000.0 : 0.0 : 0.0;
            // Total sleep per hour in dMode1 is between-burst sleep plus in-burst sleep for both
            // types, minus busy storage time, floored at 0.
            var dSleepTotalInterleaved = dMode1 == 1 ? Math.Max(0.0, dBetweenBurstsSleep + dSleepTimeBB / 1000.0 * dBb / dBurstHoursBB + dSleepTimeNB / 1000.0 * dNb / dBurstHoursNB - dStorageBusyTime) : 0.0;
            var dActiveTimeInterleaved = dMode1 == 1 ? 3600.0 - dSleepTotalInterleaved : 0.0;
            // Transmit seconds per hour in dMode1. BT transmit time is added to both the NB and
            // the BB pings.
            var dTransmitTimeInterleaved = dMode1 == 1 ? ((dNbTransmit + dBtTransmit) * dNb / dBurstHoursNB + (dBbTransmit + dBtTransmit) * dBb / dBurstHoursBB) / 1000.0 : 0.0;
            var dStorageOffTimeInterleaved = !isPinnacleSC ? dMode1 == 1 ? 3600.0 : 0.0 : 0.0;

            var dActiveEnergyInterleaved = dActiveTimeInterleaved * dActivePower;
            var dTransmitEnergyInterleaved = dTransmitTimeInterleaved * dTransmitPower;
            var dSleepEnergyInterleaved = dSleepTotalInterleaved * dSleepPower / 1000.0;
            var dStorageEnergyInterleaved = dMode1 == 1 ? isPinnacleSC ? dStorageActiveTime * dStoragePower : dStorageOffTimeInterleaved * dStoragePower : 0.0;
            var dStandbyEnergyInterleaved = dMode1 == 1 ? isPinnacleSC ? (3600.0 - dStorageActiveTime) * dStandbyPower / 1000.0 : (3600.0 - dStorageOffTimeInterleaved) * dStandbyPower / 1000.0 : 0.0;

            var dEnergyPerHour = dMode1 == 0 ? dActiveEnergy + dTransmitEnergy + dSleepEnergy + dStorageEnergy + dStandbyEnergy : 0.0;
            var dEnergyPerHourInterleaved = dMode1 == 1 ? dActiveEnergyInterleaved + dTransmitEnergyInterleaved + dSleepEnergyInterleaved + dStorageEnergyInterleaved + dStandbyEnergyInterleaved : 0.0;
            // Energy for the deployment is the hourly figure times 24 times days, divided by 3600,
            // using the mode's own hourly sum.
            var dDeploymentEnergy = dMode1 == 1 ? dEnergyPerHourInterleaved * 24.0 * dDeploymentDuration / 3600.0 : dEnergyPerHour * 24.0 * dDeploymentDuration / 3600.0;

            // Continuous operation keeps active and storage power plus 0.18 on for the whole hour
            // and adds both transmit energies.
            var dContinuousEnergyPerHour = (dActivePower + dStoragePower + 0.18) * 3600.0 + dTransmitEnergy + dTransmitEnergyInterleaved;
            var dContinuousDeploymentEnergy = dDeploymentDuration * 24.0 * dContinuousEnergyPerHour / 3600.0;

            // Communications type 1 reports continuous energy. Other types report duty-cycled
            // energy.
            var powerUsage = dCommunicationsFlag == 1.0 ? dContinuousDeploymentEnergy : dDeploymentEnergy;
            PutModelResultValue(ModelResultId.PowerUsage, powerUsage);

            // Minimum ping interval in seconds: the group interval outside dMode1, otherwise the
            // larger of the NB and BB intervals.
            var dMinimumPingInterval = dMode1 == 0 ? dMinPingGroupInterval / 1000.0 : Math.Max(dMinPingIntervalNB, dMinPingIntervalBB) / 1000.0;
            PutModelResultValue(ModelResultId.MinimumPingInterval, dMinimumPingInterval);

            // Outside dMode1 both types share one group interval, so the same value is stored for
            // BB and NB.
            if (dMode1 == 0)
            {
                PutModelResultValue(ModelResultId.MinimumPingIntervalBB, dMinPingGroupInterval / 1000.0);
                PutModelResultValue(ModelResultId.MinimumPingIntervalNB, dMinPingGroupInterval / 1000.0);
            }
            else
            {
                PutModelResultValue(ModelResultId.MinimumPingIntervalBB, dMinPingIntervalBB / 1000.0);
                PutModelResultValue(ModelResultId.MinimumPingIntervalNB, dMinPingIntervalNB / 1000.0);
            }

            // Passes 110% of each ping time, in seconds, to the deployment, with 0 for types that
            // have no pings.
            this.Deployment.SetMinPingTimes(dBb > 0 ? 1.1 * dBbPingTime / 1000.0 : 0.0,
                                            dNb > 0 ? 1.1 * dNbPingTime / 1000.0 : 0.0,
                                            dBT > 0 ? 1.1 * dBtPingTime / 1000.0 : 0.0);

            var BatteryCount = 0.0;
            this.Deployment.GetSettingValue(SettingId.BatteryPackCount, ref BatteryCount);

            // Pack capacity is 1440 for a positive power-source setting and 450 otherwise.
            var batteryCapacity = dPowerSource > 0 ? 1440.0 : 450.0;

            var BatteryUsageCalc = BatteryCount * batteryCapacity;
            // Usage is Double.MaxValue when there are no packs or the power source is 2. Otherwise
            // it is the percentage of the total capacity, e.g. 300 of 2 * 450 = 33.3%, and it is 0
            // when capacity is 1 or less.
            var batteryPackUsage = (Int32)BatteryCount == 0 || (Int32)dPowerSource == 2 ? Double.MaxValue : BatteryUsageCalc > 1 ? powerUsage / BatteryUsageCalc * 100.0 : 0.0;

            PutModelResultValue(ModelResultId.BatteryPackUsage, batteryPackUsage);

            var dMaxDuration = Double.MaxValue;
            // Without packs, or with power source 2, the duration limit stays Double.MaxValue.
            if (BatteryUsageCalc > 0 && dPowerSource != 2)
            {
                dMaxDuration = powerUsage > 0 ? BatteryUsageCalc / powerUsage * dDeploymentDuration : 0.0;
                // Scales the planned duration by capacity over energy, e.g. 900 / 300 * 30 days =
                // 90. Only results above 30 are rounded to whole days.
                if (dMaxDuration > 30) dMaxDuration = Math.Round(dMaxDuration);
            }
            PutModelResultValue(ModelResultId.MaximumDeploymentDuration, dMaxDuration);

            // Duration that one pack supports at the current energy use, or 0 when energy use is
            // 0.
            var durationPerBatteryPack = powerUsage > 0 ? batteryCapacity / powerUsage * dDeploymentDuration : 0.0;
            PutModelResultValue(ModelResultId.DeploymentDurationPerBatteryPack, durationPerBatteryPack);
        }

        /// <summary>
        /// Checks whether the obtained input parameters produce too large ensembles or exceed the profiling ranges.
        /// Also the ensemble interval is compared with the calculated Minimum ping interval time.
        /// </summary>
        public override void ValidateSomeModelResults()
        {
            // Validation compares stored results, so it has to run after the calculations have
            // written them.
            var value = new Double();

            this.GetModelResultValue(ModelResultId.EnsembleInterval, ref value);

            var d1 = value;

            var d2 = new Double();
            this.GetModelResultValue(ModelResultId.MinimumPingInterval, ref d2);
            
            // An ensemble interval (seconds, written by CalculatePower) shorter than the minimum
            // ping interval adds an alert to EnsembleInterval.
            if (d1 < d2)
            {
                AddError(ModelResultId.EnsembleInterval, CommonStrings.Alert_MinPingUsedForConsequences);
            }

            // BB
            Double v;
            // The ping count setting is truncated to int. Only BB with at least one ping is
            // checked.
            if ((int)this.Deployment.GetSettingById(SettingId.JanusProfilePingCount).Value > 0)
            {
                v = this.GetModelResultById(ModelResultId.MaximumProfilingRange).Value;
                // The check allows the last cell to lie up to 1.5 times the maximum profiling
                // range before it reports an error on Transmit.
                if (this.GetModelResultById(ModelResultId.LastCellPosition).Value > v*1.5)
                {
                    AddError(ModelResultId.Transmit, CommonStrings.BroadbandPingRangeExceeded);
                }
            }
                    
            // NB
            if ((int)this.Deployment.GetSettingById(SettingId.JanusProfilePingCountNB).Value > 0)
            {
                // The same 1.5-times check applies to NB, with the error attached to TransmitNB.
                v = this.GetModelResultById(ModelResultId.MaximumProfilingRangeNB).Value;
                if (this.GetModelResultById(ModelResultId.LastCellPositionNB).Value > v*1.5)
                {
                    AddError(ModelResultId.TransmitNB, CommonStrings.NarrowbandPingRangeExceeded);
                }
            }

            // some validations are matching up settings to model results

            // adjust setting to number of decimals the display handles
            var blankSetting = this.Deployment.GetSettingById(SettingId.Blank);
            // This changes the deployment's setting, not just a result, by rounding the blank to
            // two decimals.
            blankSetting.Value = Math.Round(blankSetting.Value, 2);

            // adjust setting to number of decimals the display handles
            var narrowBlankSetting = this.Deployment.GetSettingById(SettingId.BlankNB);
            narrowBlankSetting.Value = Math.Round(narrowBlankSetting.Value, 2);
            
            // the ensemble size must stay below about 4.5 KB,
            // so if EnsembleSizeInBytes or EnsembleSizeInBytesNB is more than that, show a warning.
            var bbEnsSize = (double)this.GetModelResultById(ModelResultId.EnsembleSizeInBytes).Value;
            // A warning is added when either the BB or the NB ensemble size exceeds
            // MAX_PINNACLE_ENSEMBLE_SIZE.
            var nbEnsSize = (double)this.GetModelResultById(ModelResultId.EnsembleSizeInBytesNB).Value;
            if (bbEnsSize > MAX_PINNACLE_ENSEMBLE_SIZE 
                || nbEnsSize > MAX_PINNACLE_ENSEMBLE_SIZE)
            {
                // The message joins the exceeded text with the limit and the unit name, e.g. "...
                // (4500 bytes)".
                var warningMessage = string.Format("{0} ({1} {2})", 
                    CommonStrings.EnsembleSizeExceeded, MAX_PINNACLE_ENSEMBLE_SIZE, CommonStrings.UnitBytes);
                AddError(ModelResultId.EnsembleSizeInBytes, warningMessage);
            }
        }

        /// <summary>
        /// Calculate ping group interval by adding ping interval lengths together. Takes ping counts into account
        /// </summary>
        private Double GetPingGroupInterval(Int32 wpPingCount, Double wpPingTime,
                                            Int32 btPingCount, Double btPingTime,
                                            Int32 vpPingCount, Double vpPingTime,
                                            Int32 vrPingCount, Double vrPingTime)
        {
            // Each type adds its time once if its count is positive, whatever the count. For
            // example, 3 WP pings at 0.3 s and 0 BT pings give 0.3 s.
            var pingGroupInterval = 0.0;
            if (wpPingCount > 0)
                pingGroupInterval += wpPingTime;

            if (vpPingCount > 0)
                pingGroupInterval += vpPingTime;

            if (btPingCount > 0)
                pingGroupInterval += btPingTime;

            if (vrPingCount > 0)
                pingGroupInterval += vrPingTime;

            return pingGroupInterval;
        }

        /// <summary>
        /// Estimates the shortest ensemble time. The ping groups run up to the largest count, and
        /// each group holds the types that still have pings left.
        /// </summary>
        private Double GetMinEnsTime(Int32 wpPingCount, Double wpPingTime, Int32 wpCells,
                                    Int32 btPingCount, Double btPingTime,
                                    Int32 vpPingCount, Double vpPingTime,
                                    Int32 vrPingCount, Double vrPingTime, Double pingGroupInterval,
                                    Double dataOutTime)
        {
            // calculating the transmit bin width
            var width = (0.007686 + 3.0E-5 * wpCells);

            var ensTime = 0.0;
            // The loop runs as many times as the largest of the four counts. If all counts are 0
            // the ensemble time is just the larger of 0 and dataOutTime, plus the width.
            Int32 counterLimit = Math.Max(Math.Max(Math.Max(wpPingCount, vpPingCount), btPingCount), vrPingCount);

            for (var i = 0; i < counterLimit; i++)
            {
                var interval = 0.0;
                if (i < wpPingCount)
                    interval += wpPingTime;

                if (i < vpPingCount)
                    interval += vpPingTime;

                if (i < btPingCount)
                    interval += btPingTime;

                if (i < vrPingCount)
                    interval += vrPingTime;

                // Every group except the last is padded up to pingGroupInterval. For example, WP 3
                // pings at 0.2 s, BT 1 at 0.1 s and an interval of 0.5 give 0.5 + 0.5 + 0.2 = 1.2
                // s.
                ensTime += (i == (counterLimit - 1)) ?
                    interval :
                    Math.Max(interval, pingGroupInterval);
            }

            // Data output time replaces the ping time if it is longer, then the transmit width is
            // added. For 20 cells the width is 0.007686 + 0.0006 = 0.008286 s.
            ensTime = Math.Max(ensTime, dataOutTime) + width;

            return ensTime;
        }

        /// <summary>
        /// Bottom-track processing time in seconds: a latency term, a fixed 60 ms and 60 µs per
        /// processed cell.
        /// </summary>
        public double BTProcessTime(double workingAltitude, double travelTime)
        {
            var pairs = 640;
            var pairTime = 10E-6;
            // Latency is the 6.4 ms for 640 pairs minus the travel time, never negative. For
            // example, a 2 ms travel time gives 4.4 ms.
            var latency = Math.Max(0, pairs * pairTime - travelTime);
            var constant = 60E-3;
            var sampleSize = this.Deployment.Adcp.BtSampleSize;
            // Cell count is 5% of the working altitude divided by the ADCP's BT sample size. For
            // example, 100 m and 0.5 give 10 cells, or 0.6 ms.
            var cellCount = workingAltitude * 0.05 / sampleSize;
            var variable = 60E-6 * cellCount;

            return latency + constant + variable;
        }

        /// <summary>
        /// Define Pinnacle extra properties
        /// </summary>
        private void CreateExtraModelResults()
        {
            // Each entry carries an id, a display string, a unit label, a value type, Limits and a
            // UnitsType. Several ids share the same display strings.
            ModelResults.Add(new ModelResult(ModelResultId.FirstCellPositionNB, CommonStrings.ModelResult_FirstCellRange,
                "m", typeof(double), new Limits(0, double.MaxValue, 0), string.Empty, UnitsType.Meters));

            ModelResults.Add(new ModelResult(ModelResultId.LastCellPositionNB, CommonStrings.ModelResult_LastCellRange,
                "m", typeof(double), new Limits(0, double.MaxValue, 0), string.Empty, UnitsType.Meters) );

            ModelResults.Add(new ModelResult(ModelResultId.TransmitNB, CommonStrings.ModelResult_Transmit,
                "m", typeof(double), new Limits(0, double.MaxValue, 0), string.Empty, UnitsType.Meters));

            ModelResults.Add(new ModelResult(ModelResultId.ProfilingStandardDeviationBB_CM, CommonStrings.StandardDeviation,
               "cm/s", typeof(double), new Limits(0, 20000, 0),string.Empty, UnitsType.CentimetersPerSecond));

            ModelResults.Add(new ModelResult(ModelResultId.ProfilingStandardDeviationNB_CM, CommonStrings.StandardDeviation,
                "cm/s", typeof(double), new Limits(0, 20000, 0), string.Empty, UnitsType.CentimetersPerSecond));

            // Unlike the others, the NB maximum profiling range is given Limits(0, 1000, 1000).
            ModelResults.Add(new ModelResult(ModelResultId.MaximumProfilingRangeNB, CommonStrings.ModelResult_MaxProfilingRange,
                "m", typeof(double), new Limits(0, 1000, 1000), string.Empty, UnitsType.Meters));

            ModelResults.Add(new ModelResult(ModelResultId.EnsembleSizeInBytesNB, CommonStrings.ModelResult_EnsembleSize,
                "bytes", typeof(Int32), new Limits(0, double.MaxValue, 0), string.Empty, UnitsType.Bytes));

            ModelResults.Add(new ModelResult(ModelResultId.TotalDataPerInterleavedBurst34InBytes, CommonStrings.ModelResult_EnsembleSize,
                "bytes", typeof(Int32), new Limits(0, double.MaxValue, 0), string.Empty, UnitsType.Bytes));

            ModelResults.Add(new ModelResult(ModelResultId.TotalDataPerNarrowbandEnsembleInBytes, CommonStrings.ModelResult_EnsembleSize,
                "bytes", typeof(Int32), new Limits(0, double.MaxValue, 0), string.Empty, UnitsType.Bytes));

            ModelResults.Add(new ModelResult(ModelResultId.TotalDataPerBroadbandEnsembleInBytes, CommonStrings.ModelResult_EnsembleSize,
                "bytes", typeof(Int32), new Limits(0, double.MaxValue, 0), string.Empty, UnitsType.Bytes));

            ModelResults.Add(new ModelResult(ModelResultId.RawDataPerHourInBytes, CommonStrings.ModelResult_EnsembleSize,
                "bytes", typeof(Int32), new Limits(0, double.MaxValue, 0), string.Empty, UnitsType.Bytes));

            ModelResults.Add(new ModelResult(ModelResultId.ProcessedDataPerHourInBytes, CommonStrings.ModelResult_EnsembleSize,
               "bytes", typeof(Int32), new Limits(0, double.MaxValue, 0), string.Empty, UnitsType.Bytes));

            ModelResults.Add(new ModelResult(ModelResultId.MinimumPingIntervalBB, CommonStrings.PingTimingUsed,
               "s", typeof(Double), new Limits(0, double.MaxValue, 1), string.Empty, UnitsType.Seconds));

            ModelResults.Add(new ModelResult(ModelResultId.MinimumPingIntervalNB, CommonStrings.PingTimingUsed,
               "s", typeof(Double), new Limits(0, double.MaxValue, 1), string.Empty, UnitsType.Seconds));

        }
    }
}
