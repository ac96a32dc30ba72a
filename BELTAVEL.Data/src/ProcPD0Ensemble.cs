using System;
using System.Globalization;
using BELTAVEL.Data.PDDriver;
using Units = BELTAVEL.Data.DataTypes.Units;
using AdcpType = BELTAVEL.Data.DataTypes.AdcpType;
using AdcpHelper = BELTAVEL.Data.DataTypes.AdcpHelper;
using BELTAVEL.Data.SystemModels;

namespace BELTAVEL.Data
{
    public class ProcPD0Ensemble : PD0Ensemble
    {
        /// <summary>
        /// Min ratio of range for screening
        /// </summary>
        private const double SCREEN_DEPTH_THRESHOLD = 1.75;

        /// <summary>
        /// No threshold turn off.
        /// </summary>
        private const double VELOCITY_THRESHOLD_OFF = 10;

        /// <summary>
        /// No threshold turn off
        /// </summary>
        private const double FISH_THRESHOLD_OFF = 255;

        #region Member variables

        /// <summary>
        /// Speed of sound correction factor.  Calculated when first needed.
        /// </summary>
        private double _velSpeedOfSoundFactor;

        /// <summary>
        /// Depth of sound correction factor.  Calculated when first needed.
        /// </summary>
        private double _depthSpeedOfSoundFactor;

        /// <summary>
        /// Vertical beam water depth
        /// </summary>
        private double _vertRange;

        #endregion

        #region Constructor

        /// <summary>
        /// Initialize the valid member variables
        /// </summary>
        public ProcPD0Ensemble(Byte[] data, EnsembleProcessingParams param, Transformation transform)
            : base(data)
        {
            this.ProcParams = param;
            this.Transformation = transform;

            if (data != null)
            {

                SetupTransformation();

                ProcessEnsemble();

                this.IsProcessed = true;
            }
        }

        #endregion

        /// <summary>
        /// Processing parameters passed in by the user
        /// </summary>
        public EnsembleProcessingParams ProcParams { get; set; }

        /// <summary>
        /// Transformation of the data
        /// </summary>
        public Transformation Transformation { get; set; }

        /// <summary>
        /// Water depth
        /// </summary>
        public Double WaterDepth { get; set; }

        /// <summary>
        /// Sidelobe depth
        /// </summary>
        public Double Sidelobe { get; set; }

        /// <summary>
        /// Cell depth for each cell
        /// </summary>
        public Double[] CellDepth { get; set; }

        /// <summary>
        /// Cell size for each cell
        /// </summary>
        public Double[] CellSize { get; set; }

        /// <summary>
        /// Bottom track range for each beam and used for depth
        /// </summary>
        public Double[] BottomTrackRange { get; set; }

        /// <summary>
        /// Bottom track depth for each beam
        /// </summary>
        public Double[] BottomTrackDepth { get; set; }

        /// <summary>
        /// Mean intensity of all cells from user specified first to last intensities
        /// </summary>
        public Double MeanIntensity { get; set; }

        /// <summary>
        /// East mean water velocity.
        /// </summary>
        public Double EastMeanWaterVel { get; set; }

        /// <summary>
        /// North mean water velocity.
        /// </summary>
        public Double NorthMeanWaterVel { get; set; }

        /// <summary>
        /// Mean water speed.
        /// </summary>
        public Double MeanWaterSpeed
        {
            get
            {
                Double evel = this.EastMeanWaterVel;
                Double nvel = this.NorthMeanWaterVel;

                if (!Double.IsNaN(evel) && !Double.IsNaN(nvel)) return Math.Sqrt(evel * evel + nvel * nvel);
                else return Double.NaN;
            }
        }

        /// <summary>
        /// Mean water direction.
        /// </summary>
        public Double MeanWaterDirection
        {
            get
            {
                Double evel = this.EastMeanWaterVel;
                Double nvel = this.NorthMeanWaterVel;

                if (!Double.IsNaN(evel) && !Double.IsNaN(nvel)) return Units.RadToDeg(Math.Atan2(evel, nvel), true);
                else return Double.NaN;
            }
        }

        /// <summary>
        /// Mean intensity of each beam
        /// </summary>
        public Double[] MeanBeamIntensity { get; set; }

        public void SetBottomTrackDepth(int beam, double value)
        {
            if (this.BottomTrackDepth != null)
                this.BottomTrackDepth[beam] = value;
        }


        /// <summary>
        /// Bottom track velocity for each beam
        /// </summary>
        public Double[] BottomRawVelocity { get; set; }

        /// <summary>
        /// Bottom track velocities as BXERS
        /// </summary>
        public Double[] BottomEarthVelocity { get; set; }

        /// <summary>
        /// Calculate the theoretical for each cell.
        /// Equ 17 - Awater Application Note
        /// </summary>
        public static Double[] Theoretical(Double[] intensity, Double[] ranges, Double beamAngleRad, double transmit, double frequency,
            Double temperature, Double salinity, Double adcpDepth, double pH = 6.4)
        {
            //Make sure ranges and intensity are the same length.
            if (intensity.Length != ranges.Length)
                return null;

            // Calculate frequency value
            int freq = (frequency / 1000 > 1000) ? 0 : (frequency / 1000 > 500) ? 1 : 2;

            // List of calculated values for Frequency of ADCP
            Double[] freqFactor = { 1.71, 2.96, 2.69 };

            // Transmit constant
            double MTC = 0.43;                                              // RiverRay/H-ADCP Only - Assume value for now
            Double cosBeam = Math.Cos(beamAngleRad);

            // Determine absorbtion factor alpha
            Double alpha = BaseModel.Absorption(frequency, temperature, salinity, adcpDepth, pH);

            // Create storrage space for Theoretical values
            Double[] theoretical = new Double[intensity.Length];

            // Determine near field correction
            Double allowedFarFieldRange = 0.0;
            Double Pn = 0.0;
            for (int r = 0; r < ranges.Length; r++)
            {
                // Calculate depth in the center of the bin of intrest
                Double rangeTemp = ranges[r] / cosBeam;

                // Determine if bin is ready for correction
                if ((rangeTemp < freqFactor[freq]) || r == 0)
                {
                    allowedFarFieldRange = ranges[r] / cosBeam;
                    Pn = intensity[r] * MTC + 20.0 * Math.Log10(allowedFarFieldRange) + 2.0 * allowedFarFieldRange * alpha;
                }
            }

            // Calculate Theoretical for each cell 
            for (int r = 0; r < intensity.Length; r++)
            {
                // Calculate depth in the center of the bin of intrest
                Double rangeTemp = ranges[r] / cosBeam;

                // Calculate Theoretical
                theoretical[r] = Pn - 20.0 * Math.Log10(rangeTemp) - 2.0 * rangeTemp * alpha;
            }

            return theoretical;
        }

        /// <summary>
        /// Set the bottom track velocities as BXERS
        /// </summary>
        public void SetBottomEarthVelocity(int beam, double value)
        {
            if (this.BottomEarthVelocity != null)
                this.BottomEarthVelocity[beam] = value;
        }

        /// <summary>
        /// Calulate the magnitude of the bottom vloctity BXERS
        /// </summary>
        public Double BottomMagnitude()
        {
            if (this.BottomEarthVelocity != null)
            {

                double evel = this.BottomEarthVelocity[(int)EarthUV.East];
                double nvel = this.BottomEarthVelocity[(int)EarthUV.North];
                if (!Double.IsNaN(evel) && !Double.IsNaN(nvel))
                    return Math.Sqrt(evel * evel + nvel * nvel);
            }
            return Double.NaN;
        }

        /// <summary>
        /// Calulate the direction of the bottom track vloctity BXERS
        /// </summary>
        public Double BottomDirection()
        {
            if (this.BottomEarthVelocity != null)
            {

                double evel = this.BottomEarthVelocity[(int)EarthUV.East];
                double nvel = this.BottomEarthVelocity[(int)EarthUV.North];
                if (!Double.IsNaN(evel) && !Double.IsNaN(nvel))
                    return Units.RadToDeg(Math.Atan2(evel, nvel), true);
            }
            return Double.NaN;
        }

        /// <summary>
        /// Reference layer raw velocity of each beam
        /// </summary>
        public Double[] ReferenceLayerRawVelocity { get; set; }

        /// <summary>
        /// Reference layer BXERS velocities
        /// </summary>
        public Double[] ReferenceLayerEarthVelocity { get; set; }

        /// <summary>
        /// Calulate the magnitude of the reference vloctity BXERS
        /// </summary>
        public Double ReferenceLayerMagnitude()
        {
            if (this.ReferenceLayerEarthVelocity != null)
            {

                Double evel = this.ReferenceLayerEarthVelocity[(int)EarthUV.East];
                Double nvel = this.ReferenceLayerEarthVelocity[(int)EarthUV.North];
                if (!Double.IsNaN(evel) && !Double.IsNaN(nvel))
                    return Math.Sqrt(evel * evel + nvel * nvel);
            }
            return Double.NaN;
        }

        /// <summary>
        /// Calulate the direction of the reference vloctity BXERS
        /// </summary>
        public Double ReferenceLayerDirection()
        {
            if (this.ReferenceLayerEarthVelocity != null)
            {

                Double evel = this.ReferenceLayerEarthVelocity[(int)EarthUV.East];
                Double nvel = this.ReferenceLayerEarthVelocity[(int)EarthUV.North];
                if (!Double.IsNaN(evel) && !Double.IsNaN(nvel))
                    return Units.RadToDeg(Math.Atan2(evel, nvel), true);
            }
            return Double.NaN;
        }

        /// <summary>
        /// Water profile for each beam
        /// </summary>
        public Double[,] WaterRawVelocity { get; set; }

        public Double[,] Correlation { get; set; }

        /// <summary>
        /// Water amplitude profile for each beam.
        /// </summary>
        public Int32[,] Amplitude { get; set; }

        /// <summary>
        /// Water BXERS velocities
        /// </summary>
        public Double[,] WaterEarthVel { get; set; }

        /// <summary>
        /// Calculate the magnitude of the water profile BXERS.
        /// </summary>
        /// <param name="bin">Water bin number to calculate.</param>
        public Double WaterMagnitude(int bin)
        {
            if (this.WaterEarthVel != null)
            {
                if (bin < this.WaterEarthVel.GetLength(0))
                {
                    Double evel = this.WaterEarthVel[bin, (int)EarthUV.East];
                    Double nvel = this.WaterEarthVel[bin, (int)EarthUV.North];
                    if (!Double.IsNaN(evel) && !Double.IsNaN(nvel))
                        return Math.Sqrt(evel * evel + nvel * nvel);
                }
            }
            return Double.NaN;
        }

        /// <summary>
        /// Calulate the magnitude of the water profile BXERS regardless of 
        /// where the reference layer is from
        /// </summary>
        /// <param name="bin">Water bin number to calculate.</param>
        public Double WaterMagnitudeRef(int bin)
        {
            Double t = Double.NaN;
            if (this.WaterEarthVel != null)
            {
                int count = this.WaterEarthVel.GetLength(0);
                if (bin < count)
                {
                    Double evel = this.WaterEarthVelocityRef(bin, (int)EarthUV.East);
                    Double nvel = this.WaterEarthVelocityRef(bin, (int)EarthUV.North);
                    if (!Double.IsNaN(evel) && !Double.IsNaN(nvel))
                        t = Math.Sqrt(evel * evel + nvel * nvel);
                }
            }
            return t;
        }

        /// <summary>
        /// Calculate the direction of the water profile BXERS
        /// </summary>
        /// <param name="bin">Water bin number to calculate.</param>
        public Double WaterDirection(int bin)
        {
            if (this.WaterEarthVel != null)
            {
                if (bin < this.WaterEarthVel.GetLength(0))
                {
                    Double evel = this.WaterEarthVel[bin, (int)EarthUV.East];
                    Double nvel = this.WaterEarthVel[bin, (int)EarthUV.North];
                    if (!Double.IsNaN(evel) && !Double.IsNaN(nvel))
                        return Units.RadToDeg(Math.Atan2(evel, nvel), true);
                }
            }
            return Double.NaN;
        }

        /// <summary>
        /// Calculate the direction of the water profile BXERS regardless of 
        /// where the reference layer is from
        /// </summary>
        /// <param name="bin">Water bin number to calculate.</param>
        public Double WaterDirectionRef(int bin)
        {
            Double t = Double.NaN;
            if (this.WaterEarthVel != null)
            {
                if (bin < this.WaterEarthVel.GetLength(0))
                {
                    Double evel = this.WaterEarthVelocityRef(bin, (int)EarthUV.East);
                    Double nvel = this.WaterEarthVelocityRef(bin, (int)EarthUV.North);
                    if (!Double.IsNaN(evel) && !Double.IsNaN(nvel))
                        t = Units.RadToDeg(Math.Atan2(evel, nvel), true);
                }
            }
            return t;

        }

        /// <summary>
        /// Calculate the mean water speed and direction.
        /// </summary>
        /// <param name="speed">Mean water speed.</param>
        /// <param name="direction">Mean water direction.</param>
        /// <param name="goodCells">Number of cells used.</param>
        public void MeanWaterSpeedAndDirection(ref Double speed, ref Double direction, ref int goodCells)
        {
            if (this.WaterEarthVel != null && this.CellDepth != null)
            {
                int count = this.CellDepth.Length;
                double evel = 0;
                double nvel = 0;
                int cells = 0;

                for (int bin = 0; bin < count; bin++)
                {
                    double e = this.WaterEarthVelocityRef(bin, (int)EarthUV.East);
                    double n = this.WaterEarthVelocityRef(bin, (int)EarthUV.North);

                    if (!double.IsNaN(e) && !double.IsNaN(n))
                    {
                        cells++;
                        evel += e;
                        nvel += n;
                    }
                }

                if (cells > 0)
                {
                    speed = Math.Sqrt(evel * evel + nvel * nvel) / cells;
                    goodCells = cells;
                    direction = Units.RadToDeg(Math.Atan2(evel, nvel), true);
                    return;
                }
            }

            speed = double.NaN;
            direction = double.NaN;
            goodCells = 0;
        }

        /// <summary>
        /// Calculate the water profile for the given bin and beam based on the reference layer
        /// </summary>
        /// <param name="bin">Water bin number to calculate</param>
        /// <param name="beam">Water beam number to calculate</param>
        /// <returns>
        /// Water profile for the given bin and beam based on the reference layer
        /// </returns>
        public Double WaterRawVelocityRef(int bin, int beam)
        {
            if (this.WaterRawVelocity == null)
                return Double.NaN;

            Double t = this.WaterRawVelocity[bin, beam];

            if (this.ProcParams.Reference == ReferenceType.Adcp)
            {
                return t;
            }
            else if (this.ProcParams.Reference == ReferenceType.BottomTrack)
            {
                if (this.BottomRawVelocity == null || Double.IsNaN(this.BottomRawVelocity[beam]) || Double.IsNaN(t))
                    return Double.NaN;

                //68-12012 and greater will have the 3-Beam used set false if the 3-Beam was not calculated due to 4-Beam only WM15
                if (this.FixedLeader != null && this.FixedLeader.CoordinateTransform != CoordinateType.Beam && beam == (int)BeamVelocity.IdxError)
                {
                    //Turned off if not calculated
                    return t;
                }

                int signChange = 1;
                if (this.FixedLeader != null && this.FixedLeader.Mode == BeamMode.MODE_15)
                    signChange = -1;

                t -= signChange * this.BottomRawVelocity[beam];
                return t;
            }

            return Double.NaN;
        }

        /// <summary>
        /// Calculate the water BXERS profile for the given bin and beam
        /// </summary>
        /// <param name="bin">Water bin number to calculate</param>
        /// <param name="beam">Water beam number to calculate</param>
        /// <returns>
        /// Water BXERS profile for the given bin and beam
        /// </returns>
        public double WaterEarthVelocityRef(int bin, int beam)
        {
            if (this.WaterEarthVel == null)
                return Double.NaN;

            Double t = Double.NaN;
            if (this.WaterEarthVel.Length > (bin * beam))
                t = this.WaterEarthVel[bin, beam];


            if (this.ProcParams.Reference == ReferenceType.Adcp)
            {
                return t;
            }
            else if (this.ProcParams.Reference == ReferenceType.BottomTrack)
            {
                int signChange = 1;
                if (this.FixedLeader != null && this.FixedLeader.Mode == BeamMode.MODE_15)
                    signChange = -1;

                if (this.BottomEarthVelocity == null || Double.IsNaN(this.BottomEarthVelocity[beam]) || Double.IsNaN(t))
                    return Double.NaN;

                //68-12012 and greater will have the 3-Beam used set false if the 3-Beam was not calculated due to 4-Beam only WM15
                if (beam != (int)BeamVelocity.IdxError)
                    t -= signChange * this.BottomEarthVelocity[beam];

                return t;
            }

            return Double.NaN;
        }

        /// <summary>
        /// Rotate the velocities to a new angle.
        /// </summary>
        /// <param name="angle">Angle to rotate velocities.</param>
        public void RotateVelocities(Double angle)
        {
            double angleRadian = Units.DegToRad(angle);
            double cos = Math.Cos(angleRadian);
            double sin = Math.Sin(angleRadian);

            // Rotate the water profile
            if (this.WaterEarthVel != null)
            {
                int count = this.WaterEarthVel.Length / (int)VelocityProfile.Beams;

                for (int bin = 0; bin < count; bin++)
                {
                    double evel = this.WaterEarthVel[bin, (int)EarthUV.East];
                    double nvel = this.WaterEarthVel[bin, (int)EarthUV.North];

                    if (!double.IsNaN(evel) && !double.IsNaN(nvel))
                    {
                        double evelnew = (evel * cos) - (nvel * sin);
                        double nvelnew = (evel * sin) + (nvel * cos);
                        this.WaterEarthVel[bin, (int)EarthUV.East] = evelnew;
                        this.WaterEarthVel[bin, (int)EarthUV.North] = nvelnew;
                    }
                }
            }

            // Rotate the bottom track
            if (this.BottomEarthVelocity != null)
            {
                double evel = this.BottomEarthVelocity[(int)EarthUV.East];
                double nvel = this.BottomEarthVelocity[(int)EarthUV.North];

                if (!double.IsNaN(evel) && !double.IsNaN(nvel))
                {
                    double evelnew = (evel * cos) - (nvel * sin);
                    double nvelnew = (evel * sin) + (nvel * cos);
                    this.BottomEarthVelocity[(int)EarthUV.East] = evelnew;
                    this.BottomEarthVelocity[(int)EarthUV.North] = nvelnew;
                }
            }
        }

        #region Process Ensemble

        /// <summary>
        /// Process the ensemble based on the user provided settings.
        /// </summary>
        public void ProcessEnsemble()
        {
            // Process the fixed leader data
            this.ProcessFixLeader();

            // Process the surface layer leader
            this.ProcessSurfaceLayerLeader();

            // Process the vertical range
            this.ProcessVerticalRange();

            // Process the bottom track data
            this.ProcessBottomTrack();

            // Process the reference layer data
            this.ProcessRefLayer();

            // Process the water profile data
            this.ProcessWaterProfile();
        }

        /// <summary>
        /// Process the fixed leader data.
        /// </summary>
        public void ProcessFixLeader()
        {
            // Only process this data if we have fixed leader
            if (this.FixedLeader == null)
                return;

            int count = this.FixedLeader.DepthCells;

            // Cell depth/size are needed for all the other data to process correctly
            if (this.CellDepth == null || count != this.CellSize.Length)
            {
                this.CellDepth = new double[count];
                this.CellSize = new double[count];
            }

            // Calculate the cell depth and cell size for each cell in the profile.
            for (int bin = 0; bin < count; bin++)
            {
                this.CellSize[bin] = this.FixedLeader.DepthCellSize;
                this.CellDepth[bin] = this.ProcParams.TransducerDepth + this.FixedLeader.FirstCellRange + bin * this.FixedLeader.DepthCellSize;
            }

            // Correct the original data depth for the speed of sound correction.
            this.SpeedOfSoundCorrection();
        }

        /// <summary>
        /// Process the data for the surface layer.
        /// </summary>
        public void ProcessSurfaceLayerLeader()
        {
            if (this.SurfaceLayerLeader == null)
                return;

            int count = this.SurfaceLayerLeader.DepthCells;

            double[] tempCellDepth = new double[count + this.CellDepth.Length];
            double[] tempCellSize = new double[count + this.CellSize.Length];

            for (int bin = 0; bin < count; bin++)
            {
                tempCellDepth[bin] = this.ProcParams.TransducerDepth + this.SurfaceLayerLeader.FirstCellRange + bin * this.SurfaceLayerLeader.DepthCellSize;
                tempCellSize[bin] = this.SurfaceLayerLeader.DepthCellSize;
            }

            for (int bin = 0; bin < this.CellDepth.Length; bin++)
            {
                int binNew = bin + count;
                tempCellDepth[binNew] = this.CellDepth[bin];
                tempCellSize[binNew] = this.CellSize[bin];
            }

            this.CellDepth = tempCellDepth;
            this.CellSize = tempCellSize;
        }

        /// <summary>
        /// Setup data in the transformation.
        /// </summary>
        public void SetupTransformation()
        {
            if (!this.ProcParams.TransformData)
                return;

            if (this.FixedLeader != null)
            {
                this.Transformation.InputCoordinateSystem = this.FixedLeader.CoordinateTransform;
                this.Transformation.Orientation = this.FixedLeader.Orientation;
                this.Transformation.Geometry = this.FixedLeader.Geometry;
                AdcpType adcptype = AdcpHelper.GetAdcpType(this.FixedLeader.MajorFirmwareVersion, this.FixedLeader.BeamCount);
                bool oldBeamToXyz = adcptype == AdcpType.RiverRay;

                // Create the default transformation to XYZ.
                double sos = (this.ProcParams.SpeedOfSoundMethod == SpeedOfSoundMethod.Fixed) ? this.ProcParams.FixedSpeedOfSound : this.VariableLeader.SpeedOfSound;
               
                if (this.ProcParams.SpeedOfSoundMethod == SpeedOfSoundMethod.CalculateForEachPing)
                {
                    sos = SpeedOfSound(this.VariableLeader.Temperature, this.ProcParams.NewSalinity, this.VariableLeader.Depth);
                }
                

                // RiverRay and RiverPro use the old method to calculate the transformation.
                this.Transformation.CreateDefaultBeamToXyz(this.FixedLeader.BeamAngle, oldBeamToXyz, sos);
                this.Transformation.CreateTransformationMatrix(this.VariableLeader.Pitch, this.VariableLeader.Roll,
                    this.VariableLeader.Heading);

                // RiverRay and RiverPro do not use bin mapping
                if (oldBeamToXyz || (adcptype == AdcpType.RiverPro))
                {
                    this.Transformation.BinMapping = false;
                }
            }
        }

        /// <summary>
        /// Calculated the vertical water depth.
        /// If speed of sound correction is on correct for depth.
        /// </summary>
        private void ProcessVerticalRange()
        {
            _vertRange = Double.NaN;
            if (this.VerticalBeamRange != null && this.VerticalBeamRange.IsDepthValid)
            {
                _vertRange = this.VerticalBeamRange.Depth;

                //correct for speed of sound
                if (this.ProcParams.SpeedOfSoundMethod != SpeedOfSoundMethod.UseAdcpValue)
                    _vertRange *= _depthSpeedOfSoundFactor;
            }
        }

        /// <summary>
        /// Process the bottom track data.
        /// </summary>
        private void ProcessBottomTrack()
        {
            // Initialize values to zero
            this.WaterDepth = double.NaN;
            this.Sidelobe = Double.NaN;

            // Process the data if bottom track exists
            if (this.BottomTrack != null)
            {
                this.BottomTrackRange = new double[(int)BeamVelocity.Beams];
                this.BottomTrack.Range(this.BottomTrackRange);

                // Correct the bottom ranges for speed of sound
                if (this.ProcParams.SpeedOfSoundMethod != SpeedOfSoundMethod.UseAdcpValue)
                    CorrectForSpeedOfSound(this.BottomTrackRange, this._depthSpeedOfSoundFactor);

                this.BottomRawVelocity = new double[(int)BeamVelocity.Beams];
                this.BottomTrack.BottomVelocity(this.BottomRawVelocity);

                double firmVer = Convert.ToDouble(FixedLeader.FirmwareVersion, CultureInfo.InvariantCulture);
                AdcpType adcptype = AdcpHelper.GetAdcpType(FixedLeader.MajorFirmwareVersion, FixedLeader.BeamCount);
                if (adcptype != AdcpType.RiverRay)
                {
                    // Correct the ping velocities for speed of sound
                    CorrectForSpeedOfSound(this.BottomRawVelocity, this._velSpeedOfSoundFactor);
                }

                ScreenRawBottom();

                if (this.ProcParams.TransformData)
                {
                    this.BottomEarthVelocity = new double[(int)BeamVelocity.Beams];

                    // Get the transformation mode to use when beams are bad
                    this.Transformation.ThreeBeamSolution = this.ProcParams.BT3BeamSolution;
                    this.Transformation.ConvertVelocities(this.BottomRawVelocity, this.BottomEarthVelocity);

                }

                if (adcptype == AdcpType.RiverRay)
                {
                    // Correct the ping velocities for speed of sound
                    CorrectForSpeedOfSound(this.BottomEarthVelocity, this._velSpeedOfSoundFactor, (int)BeamVelocity.IdxUp);
                }

                ScreenEarthBottom();

                // Set the beam depth
                this.BottomTrackDepth = new double[(int)BeamVelocity.Beams];

                // Screen the bottom track depths as needed
                ScreenDepth();
            }
            else
            {
                this.BottomTrackRange = null;
                this.BottomTrackDepth = null;
                this.BottomRawVelocity = null;
                this.BottomEarthVelocity = null;
                this.WaterDepth = double.NaN;
                this.Sidelobe = double.NaN;
            }

            // Calculate the final bottom depth
            this.CalculateBottomDepth();
        }

        /// <summary>
        /// Process the data for the reference layer.
        /// </summary>
        private void ProcessRefLayer()
        {
            if (this.BottomTrack != null)
            {
                this.ReferenceLayerRawVelocity = new double[(int)BeamVelocity.Beams];
                this.BottomTrack.ReferenceVelocity(this.ReferenceLayerRawVelocity);

                if (this.ProcParams.TransformData)
                {
                    this.ReferenceLayerEarthVelocity = new double[(int)BeamVelocity.Beams];
                    this.Transformation.ConvertVelocities(this.ReferenceLayerRawVelocity, this.ReferenceLayerEarthVelocity);
                }
                else
                {
                    this.ReferenceLayerEarthVelocity = null;
                }
            }
            else
            {
                this.ReferenceLayerRawVelocity = null;
                this.ReferenceLayerEarthVelocity = null;
            }
        }

        /// <summary>
        /// Process the data for the water profile.
        /// </summary>
        private void ProcessWaterProfile()
        {
            // Get the count of surface cells and total cells
            int surfaceCount = 0, totalCount = 0, flipSign = 1;

            // Is post RG16 data flipped for left bank.
            if ((this.FlowData != null) && this.FlowData.Bank == Bank.Left)
                flipSign = -1;

            if (this.SurfaceLayerVelocityProfile != null)
            {
                surfaceCount = this.SurfaceLayerVelocityProfile.Cells;
                totalCount = surfaceCount;
            }

            if (this.VelocityProfile != null)
                totalCount += this.VelocityProfile.Cells;

            // If we have water data process it.
            this.WaterRawVelocity = new double[totalCount, AdcpDefs.PD0_BEAMS];

            if (this.AmplitudeProfile != null)
                this.Amplitude = new Int32[totalCount, AdcpDefs.PD0_BEAMS];

            if (this.CorrelationProfile != null)
                this.Correlation = new double[totalCount, AdcpDefs.PD0_BEAMS];

            for (int bin = 0; bin < totalCount; bin++)
            {
                for (int beam = 0; beam < AdcpDefs.PD0_BEAMS; beam++)
                {
                    // Calculations assume this is in XYZ space!
                    this.WaterRawVelocity[bin, beam] = flipSign * GetVelocityProfile(bin, beam);

                    if (this.AmplitudeProfile != null)
                        this.Amplitude[bin, beam] = GetAmplitudeProfile(bin, beam);

                    if (this.CorrelationProfile != null)
                        this.Correlation[bin, beam] = GetCorrelationProfile(bin, beam);
                }
            }

            double firmwareVer = Convert.ToDouble(FixedLeader.FirmwareVersion, CultureInfo.InvariantCulture);

            if (totalCount > 0)
            {
                AdcpType adcptype = AdcpHelper.GetAdcpType(FixedLeader.MajorFirmwareVersion, FixedLeader.BeamCount);
                if (adcptype != AdcpType.RiverRay)
                {
                    // Correct to the speed of sound
                    this.CorrectForSpeedOfSound(this.WaterRawVelocity);
                }
            }

            // Remove data below the sidelobe
            if (totalCount > 0 && this.ProcParams.MarkBadBelowSidelobe)
            {
                MarkBadBelowDepth(this.WaterRawVelocity, this.CellDepth, this.CellSize, this.Sidelobe);
                MarkBadBelowDepth(this.Correlation, this.CellDepth, this.CellSize, this.Sidelobe);
            }

            // Remove data below the bottom
            if (totalCount > 0 && this.ProcParams.MarkBadBelowBottom)
            {
                MarkBadBelowDepth(this.WaterRawVelocity, this.CellDepth, this.CellSize, (this.ProcParams.ManualDepth >= 0) ? this.ProcParams.ManualDepth : this.WaterDepth);
                MarkBadBelowDepth(this.Correlation, this.CellDepth, this.CellSize, (this.ProcParams.ManualDepth >= 0) ? this.ProcParams.ManualDepth : this.WaterDepth);
            }

            // Update the correlation data
            for (int bin = 0; bin < totalCount; bin++)
            {
                for (int beam = 0; beam < AdcpDefs.PD0_BEAMS; beam++)
                {
                    if (this.CorrelationProfile != null && (bin - surfaceCount) >= 0)
                        this.CorrelationProfile.SetProfile(bin - surfaceCount, beam, (int)this.Correlation[bin, beam]);
                }
            }

            // Transform the data
            if (totalCount > 0 && this.ProcParams.TransformData)
            {
                this.WaterEarthVel = new double[totalCount, AdcpDefs.PD0_BEAMS];

                this.Transformation.ThreeBeamSolution = this.ProcParams.WT3BeamSolution;

                this.Transformation.ConvertVelocities(totalCount, this.WaterRawVelocity, this.WaterEarthVel);

                AdcpType type = AdcpHelper.GetAdcpType(FixedLeader.MajorFirmwareVersion, FixedLeader.BeamCount);
                if (type == AdcpType.RiverRay)
                {
                    this.CorrectForSpeedOfSound(this.WaterEarthVel, (int)BeamVelocity.IdxUp);
                }

                // Screen the Velocities
                this.ScreenEarthWater();

                if (this.ProcParams.MarkBadBelowSidelobe)
                {
                    // NOTE: This must be done after ScreenEarthWater or the marked data will be lost.
                    MarkBadBelowDepth(this.WaterEarthVel, this.CellDepth, this.CellSize, this.Sidelobe);
                }

                if (this.ProcParams.MarkBadBelowBottom)
                {
                    // NOTE: This must be done after ScreenEarthWater or the marked data will be lost.
                    MarkBadBelowDepth(this.WaterEarthVel, this.CellDepth, this.CellSize, (this.ProcParams.ManualDepth >= 0) ? this.ProcParams.ManualDepth : this.WaterDepth);
                }

                if (this.ProcParams.Beam3Mislignment != 0)
                {
                    this.RotateVelocities(-this.ProcParams.Beam3Mislignment);
                }
            }
            else if (totalCount > 0)
            {
                this.WaterEarthVel = null;
            }
            else
            {
                this.WaterRawVelocity = null;
                this.WaterEarthVel = null;
                this.Amplitude = null;
            }

            // Calculate the mean velocity
            this.CalculateMeanVelocity();

            // Calculate the mean intensity
            this.CalculateMeanIntensity();
        }

        public void CalculateMeanIntensity()
        {
            this.MeanIntensity = 0;

            FixedLeader fixLeader = this.FixedLeader;
            if (fixLeader == null || this.Amplitude == null)
                return;

            if (this.MeanBeamIntensity == null)
                this.MeanBeamIntensity = new Double[AdcpDefs.PD0_BEAMS];

            int beamcount = this.Transformation.BeamSelection == BeamSelectionType.Beam12 ? 2 : AdcpDefs.PD0_BEAMS;
            int dataTotalCells = fixLeader.DepthCells;
            double beamsum = 0;
            double totalCells = 0;

            int lastMeanVelCel = this.ProcParams.LastMeanVelCel;
            if (lastMeanVelCel > dataTotalCells)
                lastMeanVelCel = dataTotalCells;

            // NOTE: Amplitude is beam based so no need to transform it.

            // Sum each beam
            for (int beam = 0; beam < beamcount; beam++)
            {
                int cellSum2 = 0;
                int cellCount2 = 0;

                for (int cell = this.ProcParams.FirstMeanVelCell - 1; cell < lastMeanVelCel; cell++)
                {
                    int sum = this.Amplitude[cell, beam];

                    if (sum != 0 && !double.IsNaN(sum))
                    {
                        beamsum += sum;
                        totalCells++;
                        cellSum2 += sum;
                        cellCount2++;
                    }
                }

                //Sum single beams and count bins summed
                this.MeanBeamIntensity[beam] = cellCount2 == 0 ? 0 : (double)cellSum2 / cellCount2;
            }

            if (totalCells > 0)
            {
                this.MeanIntensity = beamsum / totalCells;
            }
        }

        public void CalculateMeanVelocity()
        {
            this.EastMeanWaterVel = double.NaN;
            this.NorthMeanWaterVel = double.NaN;

            FixedLeader fixLeader = this.FixedLeader;
            if (fixLeader == null || this.WaterRawVelocity == null)
                return;

            int dataTotalCells = fixLeader.DepthCells;
            double evelsum = 0;
            double nvelsum = 0;
            double totalCells = 0;

            int lastMeanVelCel = this.ProcParams.LastMeanVelCel;
            if (lastMeanVelCel > dataTotalCells)
                lastMeanVelCel = dataTotalCells;

            // Data should be transposed into Earth space
            if (this.ProcParams.TransformData)
            {
                // Average the transponded cells used to calculate mean speed
                for (int cell = this.ProcParams.FirstMeanVelCell - 1; cell < lastMeanVelCel; cell++)
                {
                    double evel = this.WaterEarthVelocityRef(cell, (int)EarthUV.East);
                    double nvel = this.WaterEarthVelocityRef(cell, (int)EarthUV.North);

                    if (!double.IsNaN(evel) && !double.IsNaN(nvel))
                    {
                        evelsum += evel;
                        nvelsum += nvel;
                        totalCells++;
                    }
                }
            }

            if (totalCells > 0)
            {
                this.EastMeanWaterVel = evelsum / totalCells;
                this.NorthMeanWaterVel = nvelsum / totalCells;
            }
        }

        /// <summary>
        /// Change the output settings to those that are being output.
        /// </summary>
        public void PrepareForOutput()
        {
            // Nothing required if there was no transformed performed because no processing was performed
            if (!this.ProcParams.TransformData)
                return;

            // If the input source was XYZ or BEAM, we did 3-Beam solutions
            if (this.Transformation.InputCoordinateSystem == CoordinateType.Beam)
            {
                // Turn the 3-Beam transformation on
                this.FixedLeader.ThreeBeamSolution = true;

                // Turn the tilt transformation on
                if (this.Transformation.OutputCoordinateSystem == CoordinateType.Ship || this.Transformation.OutputCoordinateSystem == CoordinateType.Earth)
                    this.FixedLeader.TiltsUsed = true;
            }

            // Turn the output to the new coordinate transformation
            this.FixedLeader.CoordinateTransform = this.Transformation.OutputCoordinateSystem;

            // Update velocities
            if (this.VelocityProfile != null)
            {
                for (int bin = 0; bin < this.VelocityProfile.Cells; bin++)
                {
                    for (int beam = 0; beam < (int)VelocityProfile.Beams; beam++)
                    {
                        this.VelocityProfile.SetProfile(bin, beam, this.WaterEarthVel[bin + (this.SurfaceLayerVelocityProfile != null ? this.SurfaceLayerVelocityProfile.Cells : 0), beam]);
                    }
                }
            }

            // Update the bottom velocity
            if (this.BottomTrack != null)
            {
                this.BottomTrack.SetBottomVelocity(this.BottomEarthVelocity);
            }

            // Recalculate the checksum to update the header
            this.RecalculateChecksum();
        }
        #endregion

        /// <summary>
        /// Get the amplitude profile.
        /// </summary>
        /// <param name="bin">Amplitude bin.</param>
        /// <param name="beam">Amplitude beam.</param>
        public int GetAmplitudeProfile(int bin, int beam)
        {
            int t = 0;
            if (this.SurfaceLayerAmplitudeProfile != null && bin < this.SurfaceLayerAmplitudeProfile.Cells)
                t = this.SurfaceLayerAmplitudeProfile.Profile(bin, beam);
            else if (this.AmplitudeProfile != null)
            {
                // Because the amplitude shares the same parent as the velocity beam, subtract the number of surface cells
                int binnumber = bin;
                if (this.SurfaceLayerAmplitudeProfile != null)
                    binnumber -= this.SurfaceLayerAmplitudeProfile.Cells;

                t = (this.AmplitudeProfile != null && binnumber < this.AmplitudeProfile.Cells) ? this.AmplitudeProfile.Profile(binnumber, beam) : 0;
            }
            return t;
        }

        /// <summary>
        /// Get the correlation profile.
        /// </summary>
        /// <param name="bin">Correlation bin.</param>
        /// <param name="beam">Correlation beam.</param>
        /// <details>
        /// Since the surface and corrleation share the same parent CorrelationProfile,
        /// to prevent an out of bounds error, decrement the bin for the surface layer.
        /// </details>
        public double GetCorrelationProfile(int bin, int beam)
        {
            double t;
            if (this.SurfaceLayerCorrelationProfile != null && bin < this.SurfaceLayerCorrelationProfile.Cells)
                t = this.SurfaceLayerCorrelationProfile.Profile(bin, beam);
            else
            {
                // Because the amplitude shares the same parent as the velocity beam, subtract the number of surface cells
                int binnumber = bin;
                if (this.SurfaceLayerCorrelationProfile != null)
                    binnumber -= this.SurfaceLayerCorrelationProfile.Cells;

                t = (binnumber < this.CorrelationProfile.Cells) ? this.CorrelationProfile.Profile(binnumber, beam) : 0;
            }
            return t;
        }

        /// <summary>
        /// Get the percent good profile.
        /// </summary>
        /// <param name="bin">Percent good bin.</param>
        /// <param name="beam">Percent good beam.</param>
        /// <details>
        /// Since the surface and percent good share the same parent PercentGoodProfile,
        /// to prevent an out of bounds error, decrement the bin for the surface layer.
        /// </details>
        public double GetPercentGoodProfile(int bin, int beam)
        {
            double t;
            if (this.SurfaceLayerPercentGoodProfile != null && bin < this.SurfaceLayerPercentGoodProfile.Cells)
                t = this.SurfaceLayerPercentGoodProfile.Profile(bin, beam);
            else
            {
                // Because the amplitude shares the same parent as the velocity beam, subtract the number of surface cells
                int binnumber = bin;
                if (this.SurfaceLayerPercentGoodProfile != null)
                    binnumber -= this.SurfaceLayerPercentGoodProfile.Cells;

                t = (binnumber < this.PercentGoodProfile.Cells) ? this.PercentGoodProfile.Profile(binnumber, beam) : 0;
            }
            return t;
        }

        /// <summary>
        /// Get the velocity profile.
        /// </summary>
        /// <param name="bin">Velocity bin.</param>
        /// <param name="beam">Velocity beam.</param>
        /// <returns>Velocity beam.</returns>
        /// <details>
        /// Since the surface and velocity share the same parent VelocityProfile,
        /// to prevent an out of bounds error, decrement the bin for the surface layer.
        /// </details>
        public double GetVelocityProfile(int bin, int beam)
        {
            double t;
            if (this.SurfaceLayerVelocityProfile != null && bin < this.SurfaceLayerVelocityProfile.Cells)
                t = this.SurfaceLayerVelocityProfile.Profile(bin, beam);
            else
            {
                // Because the amplitude shares the same parent as the velocity beam, subtract the number of surface cells
                int binnumber = bin;
                if (this.SurfaceLayerVelocityProfile != null)
                    binnumber -= this.SurfaceLayerVelocityProfile.Cells;

                t = (binnumber < this.VelocityProfile.Cells) ? this.VelocityProfile.Profile(binnumber, beam) : double.NaN;
            }
            return t;
        }


        #region Screen Velocity
        /// <summary>
        /// Screen the bottom track for a given threshold.
        /// </summary>
        private void ScreenRawBottom()
        {
            // Remove erroneous velocity data
            if (this.Transformation.InputCoordinateSystem != CoordinateType.Beam)
            {
                // Screen depending on the error velocity
                ScreenVelocityWithErrorVelocity(this.BottomRawVelocity, this.ProcParams.BTErrorVelocity);

                // Screen the out water profile depending on the up velocity
                ScreenVelocityWithUpVelocity(this.BottomRawVelocity, this.ProcParams.BTUpVelocity);
            }
        }

        /// <summary>
        /// Screen the earth velocities.
        /// </summary>
        private void ScreenEarthBottom()
        {
            // Remove erroneous velocity data
            if (this.ProcParams.TransformData)
            {
                // Screen depending on the error velocity
                ScreenVelocityWithErrorVelocity(this.BottomEarthVelocity, this.ProcParams.BTErrorVelocity);

                // Screen the bottom track depending on the up velocity
                ScreenVelocityWithUpVelocity(this.BottomEarthVelocity, this.ProcParams.BTUpVelocity);
            }
        }
        #endregion

        #region  Screen Depth

        public static double CalculateMeanRange(double[] BottomTrackRange, bool useWeightedMeanDepth = false)
        {
            double beamsUsed = 0;
            double rangeSum = 0;
            double nearest = double.MaxValue;
            //Sum BT ranges values and number of beams used
            for (int i = 0; i < BottomTrackRange.Length; i++)
            {
                if (BottomTrackRange[i] > 0 && !double.IsNaN(BottomTrackRange[i]))
                {
                    beamsUsed++;
                    rangeSum += BottomTrackRange[i];
                    if (BottomTrackRange[i] < nearest)
                        nearest = BottomTrackRange[i];
                }
                else
                {
                    BottomTrackRange[i] = double.NaN;
                }
            }


            if (beamsUsed >= 3)
            {
                if (useWeightedMeanDepth)
                {
                    double beamCount = beamsUsed - 1;
                    double dw = 0;
                    foreach (var value in BottomTrackRange)
                        if (!double.IsNaN(value))
                        {
                            double weightFactor = (1 - value / rangeSum);
                            dw += (value * weightFactor) / beamCount;
                        }
                    return dw;
                }
                else
                {
                    return rangeSum / beamsUsed;
                }
            }
            else
            {
                return double.NaN;
            }
        }

        /// <summary>
        /// Calculate the bottom track depth.  From the Bottom Track beam vertical component.
        /// </summary>
        #region BottomTrackDepth
        private void CalculateBottomDepth()
        {
            // Make sure fixed leader exist
            if (this.FixedLeader != null)
            {
                // XMT Pulse + Lag are used for the sidelobe calculation.
                double beamAngle = Units.DegToRad(this.FixedLeader.BeamAngle);
                double lagDistance = this.FixedLeader.LagRange;
                double xmtPulse = this.FixedLeader.TransmitPulseLength;
                int mode = this.FixedLeader.Mode;
                bool firmLagTurned0 = false;

                // Check for lag near bottom
                double firmVersion = Convert.ToDouble(FixedLeader.FirmwareVersion, CultureInfo.InvariantCulture);
                AdcpType adcp = AdcpHelper.GetAdcpType(FixedLeader.MajorFirmwareVersion, FixedLeader.BeamCount);
                if (adcp == AdcpType.RiverPro || adcp == AdcpType.RiverRay)
                {
                    // If lag ET01G+ sets this value.
                    if (VariableLeader.LagNearBottom)
                        firmLagTurned0 = true;
                }


                // Set lag to 0 if Zero Lag is on
                if (mode == 5 || mode == 8 || mode == 11 || firmLagTurned0)
                    lagDistance = 0;

                // Calculate the bottom depth and sidelobe
                if (this.BottomTrack != null)
                {
                    double depth = 0;
                    double nearBottomDepth = 0;
                    double minNear = Double.MaxValue;

                    for (int i = 0; i < BottomTrackRange.Length; i++)
                    {
                        if (this.BottomTrackRange[i] > 0 && !Double.IsNaN(BottomTrackRange[i]))
                        {
                            this.BottomTrackDepth[i] = this.ProcParams.TransducerDepth + this.BottomTrackRange[i];
                            depth += 1;
                            nearBottomDepth += BottomTrackRange[i];

                            if (BottomTrackRange[i] < minNear) minNear = BottomTrackRange[i];

                        }
                        else
                        {
                            this.BottomTrackDepth[i] = Double.NaN;
                            BottomTrackRange[i] = Double.NaN;
                        }
                    }

                    if (depth >= 3)
                    {
                        //Calculate Weighted Mean Depth with min/max/sum.
                        if (this.ProcParams.UseWeightedMeanDepth)
                        {
                            double depthCount = depth - 1;
                            double depthWeight = 0;
                            foreach (var value in BottomTrackRange)
                                if (!Double.IsNaN(value))
                                {
                                    double weightFactor = (1 - value / nearBottomDepth);
                                    depthWeight = depthWeight + (value * weightFactor) / depthCount;
                                }
                            WaterDepth = depthWeight + this.ProcParams.TransducerDepth;
                        }
                        else
                        {
                            WaterDepth = (nearBottomDepth / depth) + this.ProcParams.TransducerDepth;
                        }

                        this.Sidelobe = this.ProcParams.TransducerDepth + minNear * Math.Cos(beamAngle) - (xmtPulse + lagDistance) / 2.0;
                        if (this.Sidelobe < 0)
                            this.Sidelobe = 0;
                    }
                }
                else
                {
                    this.WaterDepth = double.NaN;
                    this.Sidelobe = double.NaN;
                }

                // Use the manual depth instead of calculate depth
                if (this.ProcParams.ManualDepth >= 0 && this.ProcParams.WaterDepthSource == WaterDepthSource.Manual)
                {
                    this.WaterDepth = this.ProcParams.ManualDepth;

                    this.Sidelobe = ProcParams.ManualDepth * Math.Cos(beamAngle) - (xmtPulse + lagDistance) / 2.0;

                    if (this.Sidelobe < 0)
                        this.Sidelobe = 0;
                }

                // Use the vertical beam instead of the bottom track
                double verticalDepth = double.NaN;
                double verticalSidelobe = double.NaN;
                if (this.VerticalBeamRange != null && this.VerticalBeamRange.IsDepthValid)
                {
                    // Get the vertical range
                    verticalDepth = this._vertRange;

                    verticalSidelobe = this.ProcParams.TransducerDepth + verticalDepth * Math.Cos(beamAngle) - (xmtPulse + lagDistance) / 2.0;

                    verticalDepth = verticalDepth + this.ProcParams.TransducerDepth;

                    if (verticalSidelobe < 0)
                        verticalSidelobe = 0;
                }

                // Use the vertical beam only
                if (this.ProcParams.WaterDepthSource == WaterDepthSource.VerticalBeam)
                {
                    this.WaterDepth = verticalDepth;
                    this.Sidelobe = verticalSidelobe;
                }
                else if (this.ProcParams.WaterDepthSource == WaterDepthSource.Composite && !double.IsNaN(verticalDepth))
                {
                    // Use the vertical range and sidelobe before manual tests
                    this.WaterDepth = verticalDepth;
                    this.Sidelobe = verticalSidelobe;
                }
            }
        }
        #endregion


        /// <summary>
        /// Use the instrument and corrections to determine the RiverRay correction factor.
        /// </summary>
        /// <param name="sos">SOS used to correct.</param>
        /// <returns>RiverRay correction factor for water depth.</returns>
        private double GetRiverRayCorrection(double sos)
        {
            double beamAngleRad = Units.DegToRad(this.FixedLeader.BeamAngle);

            double NBINS = 4.0;      // All ocean.
            double factor = NBINS * Math.Cos(beamAngleRad);

            double ratio = (sos) > 0 ? (3072.0 / sos) : 2.0;

            if (ratio > 1)
            {
                return factor / (2.0 * Math.Sqrt(ratio * ratio - 1));
            }
            return 1.0;
        }

        /// <summary>
        /// Calculate the correction for the speed of sound.
        /// </summary>
        private void SpeedOfSoundCorrection()
        {
            int NBeams = FixedLeader.BeamCount;
            AdcpType adcptype = AdcpHelper.GetAdcpType(FixedLeader.MajorFirmwareVersion, FixedLeader.BeamCount);
            bool isRiverRay = adcptype == AdcpType.RiverRay;

            if (this.ProcParams.SpeedOfSoundMethod == SpeedOfSoundMethod.UseAdcpValue)
            {
                this._depthSpeedOfSoundFactor = 1;
                this._velSpeedOfSoundFactor = 1;
                return;
            }

            // Get the speed of sound used for origianl calculations
            double originalMps = this.VariableLeader.SpeedOfSound;
            double rr_dss_org = originalMps / 3072;          // From POST doc

            if (this.ProcParams.SpeedOfSoundMethod == SpeedOfSoundMethod.Fixed)
            {
                this._depthSpeedOfSoundFactor = (originalMps > 0) ? this.ProcParams.FixedSpeedOfSound / originalMps : 1;

                // These rr_depth corrections are use only if RiverRay or RiverPro
                if (isRiverRay)
                {
                    double rr_dss_new = this.ProcParams.FixedSpeedOfSound / 3072;    // From POST doc
                    this._depthSpeedOfSoundFactor *= Math.Sqrt(1 - rr_dss_new * rr_dss_new)
                        / Math.Sqrt(1 - rr_dss_org * rr_dss_org);
                }

                this._velSpeedOfSoundFactor = (isRiverRay) ? 1 : this._depthSpeedOfSoundFactor;
            }
            else
            {
                double newMps = SpeedOfSound(this.VariableLeader.Temperature, this.ProcParams.NewSalinity, this.VariableLeader.Depth);

                this._depthSpeedOfSoundFactor = (originalMps > 0) ? newMps / originalMps : 1;

                // These rr_depth corrections are use only if RiverRay or RiverPro
                if (isRiverRay)
                {
                    double rr_dss_new = newMps / 3072;    // From POST doc
                    this._depthSpeedOfSoundFactor *= Math.Sqrt(1 - rr_dss_new * rr_dss_new)
                        / Math.Sqrt(1 - rr_dss_org * rr_dss_org);
                }

                this._velSpeedOfSoundFactor = (isRiverRay) ? 1 : this._depthSpeedOfSoundFactor;
            }
        }

        /// <summary>
        /// Correct the velocity for speed of sound.
        /// </summary>
        private static void CorrectForSpeedOfSound(double[] velocity, double correction, int index = -1)
        {
            if (velocity == null)
                return;

            // Correct all the velocities
            if (index < 0)
            {
                for (int i = 0; i < velocity.Length; i++)
                {
                    if (!double.IsNaN(velocity[i]))
                        velocity[i] *= correction;
                }

            }
            else
            {
                if (index < velocity.Length)
                {
                    if (!double.IsNaN(velocity[index]))
                        velocity[index] *= correction;
                }
            }
        }

        /// <summary>
        /// Correct the velocity for speed of sound.
        /// </summary>
        private void CorrectForSpeedOfSound(double[,] velocity, int index = -1)
        {
            int cols = velocity.GetUpperBound(1) + 1;
            int count = velocity.GetUpperBound(0) + 1;

            // Correct all the velocities
            if (index < 0)
            {
                for (int bin = 0; bin < count; bin++)
                {
                    for (int beam = 0; beam < cols; beam++)
                    {
                        if (!double.IsNaN(velocity[bin, beam]))
                            velocity[bin, beam] *= this._velSpeedOfSoundFactor;
                    }
                }
            }
            else
            {
                if (index < cols)
                {
                    for (int bin = 0; bin < count; bin++)
                    {
                        if (!double.IsNaN(velocity[bin, index]))
                            velocity[bin, index] *= this._velSpeedOfSoundFactor;
                    }
                }
            }
        }

        /// <summary>
        /// Screen the out water profile for a given threshold.
        /// </summary>
        private void ScreenRawWater()
        {
            // Remove erroneous velocity data
            if (this.Transformation.InputCoordinateSystem != CoordinateType.Beam)
            {
                // Use the bottom track to determine if the reference layer is being used
                double vUpBT = 0;
                if (this.ProcParams.Reference == ReferenceType.BottomTrack)
                    vUpBT = this.BottomEarthVelocity[(int)BeamVelocity.IdxUp];

                // Screen depending on the error velocity
                ScreenVelocityWithErrorVelocity(this.WaterRawVelocity, this.ProcParams.WTErrorVelocity);

                // Screen the out water profile depending on the up velocity
                ScreenVelocityWithUpVelocity(this.WaterRawVelocity, vUpBT, this.ProcParams.WTUpVelocity);

                // Screen depending on the Fish intensity
                if (this.Amplitude != null) ScreenEarthVelocityForFish(this.WaterRawVelocity, this.Amplitude, this.ProcParams.FishIntensityThreshold);
            }
            else
            {
                // Screen depending on the Fish intensity
                if (this.Amplitude != null) ScreenBeamVelocityForFish(this.WaterRawVelocity, this.Amplitude, this.ProcParams.FishIntensityThreshold);
            }
        }

        /// <summary>
        /// Screen the out water profile for a given threshold.
        /// </summary>
        private void ScreenEarthWater()
        {
            // Use the bottom track to determine if the reference layer is being used 
            double vUpBT = 0;
            if (this.ProcParams.Reference == ReferenceType.BottomTrack && this.BottomEarthVelocity != null)
                vUpBT = this.BottomEarthVelocity[(int)BeamVelocity.IdxUp];

            // Screen depending on the error velocity
            ScreenVelocityWithErrorVelocity(this.WaterEarthVel, this.ProcParams.WTErrorVelocity);

            // Screen the out water profile depending on the up velocity
            ScreenVelocityWithUpVelocity(this.WaterEarthVel, vUpBT, this.ProcParams.WTUpVelocity);
            
            // Screen depending on the Fish intensity
            if (this.Amplitude != null)
                ScreenEarthVelocityForFish(this.WaterEarthVel, this.Amplitude, this.ProcParams.FishIntensityThreshold);
        }

        /// <summary>
        /// Screen the bottom for a given threshold based on bottom track velocity.
        /// </summary>
        private void ScreenDepth()
        {
            if (this.ProcParams.ScreenDepthUsingSpeed && this.BottomEarthVelocity != null)
            {
                if (double.IsNaN(this.BottomEarthVelocity[(int)EarthUV.East]) ||
                    double.IsNaN(this.BottomEarthVelocity[(int)EarthUV.North]))
                {
                    for (int i = 0; i < BottomTrackRange.Length; i++)
                    {
                        BottomTrackRange[i] = Double.NaN;
                        BottomTrackDepth[i] = Double.NaN;
                    }
                }
            }

            if (this.ProcParams.ScreenDepth)
            {
                bool[] beamRemovals = new bool[(int)BeamVelocity.Beams];

                for (int i = 0; i < (int)BeamVelocity.Beams; i++)
                    beamRemovals[i] = false;

                for (int beam = 0; beam < (int)BeamVelocity.Beams; beam++)
                {
                    int matches = 0;
                    if (!double.IsNaN(this.BottomTrackRange[beam]))
                    {
                        for (int i = 0; i < (int)BeamVelocity.Beams; i++)
                        {
                            if (!double.IsNaN(this.BottomTrackRange[i]) && ((this.BottomTrackRange[beam] / this.BottomTrackRange[i]) >= SCREEN_DEPTH_THRESHOLD))
                                matches++;
                        }

                        if (matches >= 1)
                        {
                            beamRemovals[beam] = true;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < (int)BeamVelocity.Beams; i++)
                        {
                            beamRemovals[i] = true;
                        }
                    }
                }

                for (int i = 0; i < (int)BeamVelocity.Beams; i++)
                {
                    if (beamRemovals[i])
                    {
                        this.BottomTrackRange[i] = Double.NaN;
                    }
                }
            }


        }
        #endregion


        #region Screen
        /// <summary>
        /// Screen the data based on the maximum allowable error velocity.
        /// </summary>
        private static void ScreenVelocityWithErrorVelocity(double[] velocity, double threshold)
        {
            int count = velocity.Length;

            // Check for no threshold
            if (threshold >= VELOCITY_THRESHOLD_OFF)
                return;

            // Check if this is a bad velocity
            if (!Double.IsNaN(velocity[(int)BeamVelocity.IdxError])) // Only error velocity used, filtering vertical velocity causes problems versus WinRiver II
            {
                // If beyond the threshold screen it
                if (Math.Abs(velocity[(int)BeamVelocity.IdxError]) > threshold)
                {
                    for (int beam = 0; beam < count; beam++)
                        velocity[beam] = Double.NaN;
                }
            }
        }

        /// <summary>
        /// Screen the data based on the maximum allowable error velocity.
        /// </summary>
        private static void ScreenVelocityWithErrorVelocity(double[,] velocity, double threshold)
        {
            int cols = velocity.GetUpperBound(1) + 1;
            int count = velocity.GetUpperBound(0) + 1;

            // Check for no threshold
            if (threshold >= VELOCITY_THRESHOLD_OFF)
                return;

            // Check if this is a bad velocity
            for (int cell = 0; cell < count; cell++)
            {
                // Only error velocity used, filtering vertical velocity causes problems versus WinRiver II
                if ((!double.IsNaN(velocity[cell, (int)BeamVelocity.IdxError])) && (Math.Abs(velocity[cell, (int)BeamVelocity.IdxError]) > threshold))
                {
                    for (int beam = 0; beam < cols; beam++)
                        velocity[cell, beam] = Double.NaN;
                }
            }
        }

        /// <summary>
        /// Screen the data based on the maximum allowable up velocity.
        /// </summary>
        public static void ScreenVelocityWithUpVelocity(double[] velocity, double threshold)
        {
            int count = velocity.Length;

            // Check for no threshold
            if (threshold >= VELOCITY_THRESHOLD_OFF)
                return;

            // Check if this is a bad velocity
            if (!Double.IsNaN(velocity[(int)BeamVelocity.IdxUp]))
            {
                // If beyond the threshold screen it
                if (Math.Abs(velocity[(int)BeamVelocity.IdxUp]) > threshold)
                {
                    for (int beam = 0; beam < count; beam++)
                        velocity[beam] = Double.NaN;
                }
            }
        }

        /// <summary>
        /// Screen the data based on the Up velocity of the ADCP.
        /// </summary>
        private static void ScreenVelocityWithUpVelocity(double[,] velocity, double refUp, double threshold)
        {
            int cols = velocity.GetUpperBound(1) + 1;
            int count = velocity.GetUpperBound(0) + 1;

            // Check for no threshold
            if (threshold >= VELOCITY_THRESHOLD_OFF)
                return;

            // Check if this is a bad velocity
            for (int cell = 0; cell < count; cell++)
            {
                if (!Double.IsNaN(velocity[cell, (int)BeamVelocity.IdxUp]) && (Math.Abs(velocity[cell, (int)BeamVelocity.IdxUp] - refUp) > threshold))
                {
                    for (int beam = 0; beam < cols; beam++)
                        velocity[cell, beam] = Double.NaN;
                }
            }
        }

        /// <summary>
        /// Screen the velocities with fish.
        /// </summary>
        #region ScreenForFish

        private static void ScreenBeamVelocityForFish(double[,] velocity, int[,] amplitude, int threshold)
        {
            // If the FDT is set not screen
            if (threshold == FISH_THRESHOLD_OFF)
                return;

            // == Do nothing if no amp data
            if (amplitude == null)
                return;

            int numberBeams = velocity.GetUpperBound(1) + 1;
            int numberTime = velocity.GetUpperBound(0) + 1;

            for (int i = 0; i < numberTime; i++)
            {
                // Find the largest intensity of the cell
                int maxIntensity = 0;

                for (int j = 0; j < numberBeams; j++)
                {
                    int intensity = amplitude[i, j];
                    if (intensity > maxIntensity)
                        maxIntensity = intensity;
                }

                // Find bad values per each cell
                int removalCount = 0;
                for (int j = 0; j < numberBeams; j++)
                {
                    int etemp = amplitude[i, j];

                    if (maxIntensity - etemp > threshold)
                    {
                        removalCount += 1;
                        velocity[i, j] = double.NaN;
                    }
                }

                // Mark the velocity as bad
                if (removalCount >= 2)
                {
                    for (int j = 0; j < numberBeams; j++)
                        velocity[i, j] = double.NaN;
                }
            }
        }

        /// <summary>
        /// Screen the earth velocities with fish.
        /// </summary>
        private static void ScreenEarthVelocityForFish(double[,] velocity, int[,] amplitude, int threshold)
        {
            // If the FDT is set not screen
            if (threshold == FISH_THRESHOLD_OFF)
                return;

            // == Do nothing if no amp data
            if (amplitude == null)
                return;

            int beamCount = velocity.GetUpperBound(1) + 1;
            int cellCount = velocity.GetUpperBound(0) + 1;

            for (int cell = 0; cell < cellCount; cell++)
            {
                int maxIntensity = 0;
                int minIntensity = 255;

                for (int beam = 0; beam < beamCount; beam++)
                {
                    int intensity = amplitude[cell, beam];

                    if (intensity > maxIntensity)
                        maxIntensity = intensity;

                    if (intensity < minIntensity)
                        minIntensity = intensity;
                }

                if (maxIntensity - minIntensity > threshold)
                {
                    for (int beam = 0; beam < beamCount; beam++)
                        velocity[cell, beam] = double.NaN;
                }
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Calculate the speed of sound.
        /// </summary>
        /// <param name="temperature">Water temperature.</param>
        /// <param name="salinity">Water salinity.</param>
        /// <param name="depth">Water depth.</param>
        /// <returns>Speed of sound.</returns>
        private static double SpeedOfSound(double temperature, double salinity, double depth)
        {
            double t = temperature;
            double d = depth;
            double s = salinity;


            // Values outside of the allowed range use one equation
            if (s >= 30.0 && t < 30.0 && d > 1000)
                return 1448.96 + t *
                    (4.591 - t *
                    (0.05304 - 0.0002374 * t)) + d *
                    (0.0163 + d *
                    (0.0000001675 - 0.0000000000007139 * t * d)) + (s - 35.0) *
                    (1.34 - 0.01025 * t);

            return 1449.2 + t *
                (4.6 + t *
                (-0.055 + 0.00029 * t)) + (1.34 - 0.01 * t) * (s - 35.0) + 0.016 * d;
        }

        /// <summary>
        /// Mark every cell whose lower edge reaches the given depth as bad.
        /// </summary>
        /// <param name="velocity">Profile to mark.</param>
        /// <param name="cellDepth">Depth of each cell.</param>
        /// <param name="cellSize">Size of each cell.</param>
        /// <param name="depth">Depth limit.</param>
        public static void MarkBadBelowDepth(double[,] velocity, double[] cellDepth, double[] cellSize, double depth)
        {
            if (velocity == null)
                return;

            int cols = velocity.GetUpperBound(1) + 1;
            int count = velocity.GetUpperBound(0) + 1;

            for (int cell = 0; cell < count; cell++)
            {
                if (cellDepth[cell] + 0.5 * cellSize[cell] >= depth || double.IsNaN(depth))
                {
                    for (int beam = 0; beam < cols; beam++)
                        velocity[cell, beam] = double.NaN;
                }
            }
        }

        public static double DEFAULT_PRECISION = 0.0009;
    }
}
