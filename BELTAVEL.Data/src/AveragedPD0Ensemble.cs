/*
 * Accumulates a stream of processed PD0 ensembles into running sums and per-cell, per-beam sample
 * counts, then writes the means back into itself. Because it derives from ProcPD0Ensemble, the
 * first ensemble accepted by Add becomes the template: its bytes are copied, decoded and
 * processed, so this object has leaders and profiles to hold the results. Add is called once per
 * ensemble, Average afterwards overwrites the template's values with the averages, and Reset
 * clears the sums for a new period. When consecutive ensembles use different cell sizes,
 * SetUpCells can rebuild the cell grid and move the existing sums, and CreateMap supplies the
 * row-to-bin map the Add helpers read through.
 */
namespace BELTAVEL.Data
{
    using System;

    /// <summary>
    /// Averages ensembles together.
    /// </summary>
    public class AveragedPD0Ensemble : ProcPD0Ensemble
    {
        #region: Fields

        /// <summary>
        /// Plain sums of variable leader values. AverageVarLeader divides each one by Ensembles.
        /// </summary>
        private double _depthSum;
        /// <summary>
        /// Heading is summed as the sine and cosine of its angle rather than in degrees, so
        /// headings on either side of north average correctly.
        /// </summary>
        private double _headingESum;
        private double _headingNSum;
        private double _pitchSum;
        private double _rollSum;
        private double _tempSum;
        private double _pressSum;

        /// <summary>
        /// Amplitude sums indexed [accumulator cell, beam], with a matching count of samples that
        /// were added. The count array starts empty rather than null, and both arrays are sized
        /// from the first ensemble that carries an amplitude profile.
        /// </summary>
        private double[,] _amplitudeSum;
        private int[,] _goodAmplituedEnsembles = new int[0, 0];

        /// <summary>
        /// Correlation sums and counts, laid out the same way as the amplitude arrays.
        /// </summary>
        private double[,] _correlationSum;
        private int[,] _goodCorrelationEnsembles = new int[0, 0];

        /// <summary>
        /// Percent-good sums and counts. AddVelocity can also add to the sums in the transformed
        /// path.
        /// </summary>
        private double[,] _pgSum;
        private int[,] _goodPercentGoodEnsembles = new int[0, 0];

        /// <summary>
        /// Velocity sums and counts. Each is created on its own null check in AddVelocity, which is
        /// why Reset checks them separately.
        /// </summary>
        private double[,] _velocitySum;
        private int[,] _velocityCount;

        /// <summary>
        /// Per-beam bottom-track depth sums for four beams. The counts are held as doubles so the
        /// division in AverageBottomTrack is floating point.
        /// </summary>
        private double[] _bottomDepth;
        private double[] _bottomDepthCount;

        /// <summary>
        /// Per-beam bottom-track earth velocity sums and counts for four beams.
        /// </summary>
        private double[] _bottomVelocity;
        private double[] _bottomVelocityCount;

        /// <summary>
        /// Water depth sum and count. A value is added only in the same step as a valid sidelobe,
        /// so the two counts stay equal.
        /// </summary>
        private double _meanDepthSum;
        private double _meanDepthCount;

        private double _sidelobeSum;
        private double _sidelobeCount;

        /// <summary>
        /// Maps each accumulator row to the bin of the incoming ensemble that feeds it, or -1 when
        /// no bin does. It starts empty, and Add either grows it into an identity map or replaces
        /// it with the result of CreateMap.
        /// </summary>
        private int[] _binsMapped = new int[0];

        /// <summary>
        /// The last ensemble given to Add, kept by reference so that the next one can be compared
        /// with it by cell size.
        /// </summary>
        private ProcPD0Ensemble _prevEnsemble;

        /// <summary>
        /// Vertical-beam depth sum and count. Only depths marked valid are counted.
        /// </summary>
        private double _vbDepthSum;
        private int _vbDepthCount;

        /// <summary>
        /// Surface-track corrected-depth sum and count. These are used only for ensembles whose
        /// vertical-beam depth is missing or invalid.
        /// </summary>
        private double _vbRangeSum;
        private int _vbRangeCount;

        /// <summary>
        /// Diagnostic RSSI sums and counts with a fixed four beams. They are indexed by the
        /// diagnostic cell directly, not through the bin map.
        /// </summary>
        private double[,] _diagnosticRssiSum;
        private int[,] _goodDiagnosticRssiEnsembles = new int[0, 0];

        /// <summary>
        /// Mean intensity sum and count. A zero intensity is treated as missing.
        /// </summary>
        private double _meanIntensitySum;
        private int _meanIntensityCount;

        /// <summary>
        /// Mean water velocity sums. One shared count is used because an east and north pair is
        /// added only when both are numbers.
        /// </summary>
        private double _eastMeanVelSum;
        private double _northMeanVelSum;
        private int _meanVelCount;

        /// <summary>
        /// A single count of ensembles with noise data, which serves as the divisor for every beam
        /// of both the noise and SNR sums.
        /// </summary>
        private int _noiseSnrCount;
        private double[] _noiseSum;
        private double[] _snrSum;

        #endregion

        #region: Constructors

        /// <summary>
        /// Initializes a new instance of the AveragedPD0Ensemble class.
        /// </summary>
        /// <param name="parameters">EnsembleProcessingParams object.</param>
        /// <param name="transform">Transformation object.</param>
        public AveragedPD0Ensemble(EnsembleProcessingParams parameters, Transformation transform)
            : base(null, parameters, transform)
        {
            // A StartTime of zero ticks means "not yet set". Add replaces it with the first
            // ensemble's timestamp.
            this.StartTime = new DateTime(0);
            // A null value means the first accepted ensemble cannot trigger a cell remap.
            this._prevEnsemble = null;
        }
        #endregion

        #region: Properties
        /// <summary>
        /// Gets or sets the Number of ensembles.
        /// </summary>
        public UInt64 Ensembles { get; set; }

        /// <summary>
        /// Gets or sets The start date of the ensembles.
        /// </summary>
        public DateTime StartTime { get; set; }
        #endregion

        #region: Methods

        /// <summary>
        /// Reset the data for the average ensemble.
        /// </summary>
        public void Reset()
        {
            // Zeroes each scalar sum and clears the arrays in place, so their sizes, and the grid
            // they describe, carry over into the next period. Setting Ensembles to zero makes the
            // next Add copy its bytes in as a fresh template. _prevEnsemble and _binsMapped are
            // left as they are.
            this.Ensembles = 0;
            this._depthSum = 0;
            this._pitchSum = 0;
            this._rollSum = 0;
            this._headingESum = 0;
            this._headingNSum = 0;
            this._tempSum = 0;

            this._pressSum = 0;
            this._vbDepthSum = 0;
            this._vbDepthCount = 0;

            this._vbRangeSum = 0;
            this._vbRangeCount = 0;

            this._meanIntensitySum = 0;
            this._meanIntensityCount = 0;

            this._eastMeanVelSum = 0;
            this._northMeanVelSum = 0;
            this._meanVelCount = 0;

            this._meanDepthSum = 0;
            this._meanDepthCount = 0;
            this._sidelobeSum = 0;
            this._sidelobeCount = 0;
            // Back to zero ticks so the next Add records a new start time.
            this.StartTime = new DateTime(0);

            // The count arrays are cleared under the guard of their sum arrays because the Add
            // helpers create each pair together.
            if (this._amplitudeSum != null)
            {
                System.Array.Clear(this._amplitudeSum, 0, this._amplitudeSum.Length);
                System.Array.Clear(this._goodAmplituedEnsembles, 0, this._goodAmplituedEnsembles.Length);
            }

            if (this._correlationSum != null)
            {
                System.Array.Clear(this._correlationSum, 0, this._correlationSum.Length);
                System.Array.Clear(this._goodCorrelationEnsembles, 0, this._goodCorrelationEnsembles.Length);
            }

            if (this._pgSum != null)
            {
                System.Array.Clear(this._pgSum, 0, this._pgSum.Length);
                System.Array.Clear(this._goodPercentGoodEnsembles, 0, this._goodPercentGoodEnsembles.Length);
            }

            // The velocity sum and count are created by separate checks, so each one gets its own
            // guard.
            if (this._velocitySum != null)
            {
                System.Array.Clear(this._velocitySum, 0, this._velocitySum.Length);
            }

            if (this._velocityCount != null)
            {
                System.Array.Clear(this._velocityCount, 0, this._velocityCount.Length);
            }

            if (this._bottomDepth != null)
            {
                System.Array.Clear(this._bottomDepth, 0, this._bottomDepth.Length);
                System.Array.Clear(this._bottomDepthCount, 0, this._bottomDepthCount.Length);
            }

            if (this._bottomVelocity != null)
            {
                System.Array.Clear(this._bottomVelocity, 0, this._bottomVelocity.Length);
                System.Array.Clear(this._bottomVelocityCount, 0, this._bottomVelocityCount.Length);
            }

            if (this._diagnosticRssiSum != null)
            {
                System.Array.Clear(this._diagnosticRssiSum, 0, this._diagnosticRssiSum.Length);
                System.Array.Clear(this._goodDiagnosticRssiEnsembles, 0, this._goodDiagnosticRssiEnsembles.Length);
            }

            // The noise count is zeroed even when no noise arrays exist yet.
            this._noiseSnrCount = 0;
            if (this._noiseSum != null)
            {
                System.Array.Clear(this._noiseSum, 0, this._noiseSum.Length);
            }

            if (this._snrSum != null)
            {
                System.Array.Clear(this._snrSum, 0, this._snrSum.Length);
            }
        }

        /// <summary>
        /// Add an ensemble to the averages.
        /// </summary>
        /// <param name="ensemble">The ProcPD0Ensemble object.</param>
        public void Add(ProcPD0Ensemble ensemble)
        {
            // The start time is taken before the fixed-leader check. An ensemble that is later
            // rejected can still set it. The timestamp is read as DateTime ticks.
            if (this.StartTime.Ticks == 0)
            {
                this.StartTime = new DateTime(ensemble.VariableLeader.Timestamp);
            }

            // An ensemble without a fixed leader adds nothing and is not counted.
            if (ensemble.FixedLeader == null)
            {
                return;
            }

            // For the first counted ensemble, its raw bytes are copied into a new buffer owned by
            // this object, then decoded and processed with its parameters. This gives the averaged
            // ensemble the same blocks and cell layout. Because the bytes are copied, later writes
            // of averages do not change the caller's buffer.
            if (this.Ensembles == 0)
            {
                int ensSize = ensemble.EnsembleDataArray().Length;

                this.SetEnsembleDataArray(new byte[ensSize]);
                System.Buffer.BlockCopy(ensemble.EnsembleDataArray(), 0, this.EnsembleDataArray(), 0, ensSize);

                this.Decode(this.EnsembleDataArray());
                this.ProcParams = ensemble.ProcParams;
                this.SetupTransformation();
                this.ProcessEnsemble();

                // Cell depths are copied from the source ensemble over those computed by
                // ProcessEnsemble. The loop bound is this object's cell count.
                double[] depths = ensemble.CellDepth;
                for (int i = 0; i < this.CellDepth.Length; i++)
                {
                    this.CellDepth[i] = depths[i];
                }
            }

            // The map must cover the larger of the two cell counts. If it is too short it is
            // rebuilt as an identity map, where row x reads bin x. For example, 30 cells here and
            // 40 incoming gives 40 entries, 0 to 39. A longer map from an earlier CreateMap is
            // kept.
            int mapSize = (this.CellSize.Length > ensemble.CellSize.Length) ? this.CellSize.Length : ensemble.CellSize.Length;
            if (this._binsMapped.Length < mapSize)
            {
                this._binsMapped = new int[mapSize];
                for (int x = 0; x < this._binsMapped.Length; x++)
                {
                    this._binsMapped[x] = x;
                }
            }

            // This runs when the cell count differs from the previous ensemble or any cell size
            // differs by DEFAULT_PRECISION or more. SetUpCells may widen the grid and move the
            // sums, then the map is rebuilt from the incoming cells onto this object's possibly
            // new cells.
            if ((this._prevEnsemble != null) && CellSizesDiffer(ensemble, this._prevEnsemble))
            {
                this.SetUpCells(ensemble);
                this._binsMapped = CreateMap(ensemble.CellDepth, ensemble.CellSize, this.CellDepth, this.CellSize);
            }

            // Stored before the Add helpers run, so the next call compares against this ensemble
            // whatever the helpers do.
            this._prevEnsemble = ensemble;

            // AddPercentGood must run before AddVelocity, because the transformed velocity path
            // adds to _pgSum only once AddPercentGood has created it. Ensembles is incremented
            // only after every helper has run.
            this.AddVarLeader(ensemble);
            this.AddAmplitude(ensemble);
            this.AddCorrelation(ensemble);
            this.AddPercentGood(ensemble);
            this.AddVelocity(ensemble);
            this.AddBottomTrack(ensemble);
            this.AddVerticalRange(ensemble);
            this.AddDiagnosticRssi(ensemble);
            this.AddNoiseSnr(ensemble);
            this.Ensembles++;
        }

        /// <summary>
        /// Average ensembles for each attribute.
        /// </summary>
        public void Average()
        {
            // FixedLeader exists only after an accepted ensemble has been decoded into this
            // object. Before that there is nothing to average.
            if (this.FixedLeader == null)
            {
                return;
            }

            // AverageBottomTrack runs before AverageVerticalRange so a vertical-beam water depth
            // can override the bottom-track one. It also runs before AverageVelocity, which adds
            // the averaged bottom velocity when the reference is bottom track.
            this.AverageFixLeader();
            this.AverageVarLeader();
            this.AverageBottomTrack();
            this.AverageVerticalRange();
            this.AverageAmplitude();
            this.AverageCorrelation();
            this.AveragePercentGood();
            this.AverageVelocity();
            this.AverageDiagnosticRssi();
            this.AverageNoiseSnr();
        }


        /// <summary>
        /// Add variable leader to actual average values.
        /// </summary>
        /// <param name="ensemble">The ProcPD0Ensemble object.</param>
        private void AddVarLeader(ProcPD0Ensemble ensemble)
        {
            if (ensemble.VariableLeader == null)
            {
                return;
            }

            // Depth, pitch, roll, temperature and pressure are summed directly. The divisor later
            // is Ensembles, which counts every accepted ensemble.
            this._depthSum += ensemble.VariableLeader.Depth;

            // Converts the heading to a unit vector so that, for example, 350 and 10 degrees sum
            // to a sine of 0 and a positive cosine, and average to 0 rather than 180.
            double r = BELTAVEL.Data.DataTypes.Units.DegToRad(ensemble.VariableLeader.Heading);
            this._headingESum += Math.Sin(r);
            this._headingNSum += Math.Cos(r);
            this._pitchSum += ensemble.VariableLeader.Pitch;
            this._rollSum += ensemble.VariableLeader.Roll;
            this._tempSum += ensemble.VariableLeader.Temperature;
            this._pressSum += ensemble.VariableLeader.Pressure;
        }

        /// <summary>
        /// Add vertical beam to actual average values.
        /// </summary>
        /// <param name="ensemble">The ProcPD0Ensemble object.</param>
        private void AddVerticalRange(ProcPD0Ensemble ensemble)
        {
            // Each ensemble adds to at most one of the two sums. A valid vertical-beam depth takes
            // priority over the surface-track corrected depth, and a corrected depth of exactly
            // zero is treated as missing.
            if ((ensemble.VerticalBeamRange != null) && ensemble.VerticalBeamRange.IsDepthValid)
            {
                this._vbDepthSum += ensemble.VerticalBeamRange.Depth;
                this._vbDepthCount++;
            }
            else if ((ensemble.SurfaceTrackStatusData != null) && (ensemble.SurfaceTrackStatusData.CorrectedDepth != 0.0))
            {
                this._vbRangeSum += ensemble.SurfaceTrackStatusData.CorrectedDepth;
                this._vbRangeCount++;
            }
        }

        /// <summary>
        /// Add bottom track to actual average values.
        /// </summary>
        /// <param name="ensemble">The ProcPD0Ensemble object.</param>
        private void AddBottomTrack(ProcPD0Ensemble ensemble)
        {
            if (ensemble.BottomTrack == null)
            {
                return;
            }

            // The four-beam arrays are created on the first ensemble that has bottom track.
            if (this._bottomDepth == null)
            {
                this._bottomDepth = new double[4];
                this._bottomVelocity = new double[4];

                this._bottomDepthCount = new double[4];
                this._bottomVelocityCount = new double[4];
            }

            double[] depth = ensemble.BottomTrackDepth;
            double[] vel = ensemble.BottomEarthVelocity;
            for (int x = 0; x < 4; x++)
            {
                // A depth of zero or NaN counts as no detection for that beam, so it is excluded
                // from both the sum and the count.
                if ((depth[x] != 0) && !double.IsNaN(depth[x]))
                {
                    this._bottomDepth[x] += depth[x];
                    this._bottomDepthCount[x]++;
                }

                // Velocities are filtered only for NaN. A zero velocity is a real sample and is
                // counted.
                if ((vel != null) && !double.IsNaN(vel[x]))
                {
                    this._bottomVelocity[x] += vel[x];
                    this._bottomVelocityCount[x]++;
                }
            }

            // Water depth is added only when the sidelobe value is a number, so both means are
            // over the same ensembles.
            if (!double.IsNaN(ensemble.Sidelobe))
            {
                this._meanDepthSum += ensemble.WaterDepth;
                this._meanDepthCount++;
                this._sidelobeSum += ensemble.Sidelobe;
                this._sidelobeCount++;
            }
        }

        /// <summary>
        /// Add amplitude values to the rolling sum.
        /// </summary>
        /// <param name="ensemble">The ProcPD0Ensemble object.</param>
        private void AddAmplitude(ProcPD0Ensemble ensemble)
        {
            if (ensemble.AmplitudeProfile == null)
            {
                return;
            }

            // The row count combines the surface-layer and main cells. Accumulator rows follow
            // that combined order, which SetAmplitudeProfile splits back apart. The size is fixed
            // the first time the arrays are created.
            int cells = ensemble.AmplitudeProfile.Cells;

            if (ensemble.SurfaceLayerAmplitudeProfile != null)
            {
                cells += ensemble.SurfaceLayerAmplitudeProfile.Cells;
            }

            if (this._amplitudeSum == null)
            {
                this._amplitudeSum = new double[cells, ensemble.AmplitudeProfile.Beams];
                System.Array.Clear(this._amplitudeSum, 0, this._amplitudeSum.Length);

                this._goodAmplituedEnsembles = new int[cells, ensemble.AmplitudeProfile.Beams];
                System.Array.Clear(this._goodAmplituedEnsembles, 0, this._goodAmplituedEnsembles.Length);
            }

            // Each map entry pairs accumulator row x with the ensemble bin j it reads. Rows mapped
            // to -1 receive nothing from this ensemble.
            for (int x = 0; x < this._binsMapped.Length; x++)
            {
                int j = this._binsMapped[x];
                if (j < 0)
                {
                    continue;
                }

                for (int b = 0; b < ensemble.AmplitudeProfile.Beams; b++)
                {
                    int amp = ensemble.GetAmplitudeProfile(j, b);
                    // An amplitude of zero is treated as no data and is neither summed nor
                    // counted.
                    if (amp == 0)
                    {
                        continue;
                    }

                    this._amplitudeSum[x, b] += amp;
                    this._goodAmplituedEnsembles[x, b]++;
                }
            }

            // A zero mean intensity is skipped so it does not pull the average down.
            if (ensemble.MeanIntensity != 0)
            {
                this._meanIntensitySum += ensemble.MeanIntensity;
                this._meanIntensityCount++;
            }
        }

        /// <summary>
        /// Add correlation values to the rolling sum.
        /// </summary>
        /// <param name="ensemble">The ProcPD0Ensemble object.</param>
        private void AddCorrelation(ProcPD0Ensemble ensemble)
        {
            if (ensemble.CorrelationProfile == null)
            {
                return;
            }

            int cells = ensemble.CorrelationProfile.Cells;

            if (ensemble.SurfaceLayerCorrelationProfile != null)
            {
                cells += ensemble.SurfaceLayerCorrelationProfile.Cells;
            }

            if (this._correlationSum == null)
            {
                this._correlationSum = new double[cells, ensemble.CorrelationProfile.Beams];
                System.Array.Clear(this._correlationSum, 0, this._correlationSum.Length);

                this._goodCorrelationEnsembles = new int[cells, ensemble.CorrelationProfile.Beams];
                System.Array.Clear(this._goodCorrelationEnsembles, 0, this._goodCorrelationEnsembles.Length);
            }

            // Unlike amplitude, the loop is bounded by this ensemble's combined cell count rather
            // than by the map length.
            for (int x = 0; x < cells; x++)
            {
                int j = this._binsMapped[x];
                if (j < 0)
                {
                    continue;
                }

                for (int b = 0; b < ensemble.CorrelationProfile.Beams; b++)
                {
                    double corr = ensemble.GetCorrelationProfile(j, b);

                    // Both NaN and zero correlations are treated as missing.
                    if ((double.IsNaN(corr)) || (corr == 0))
                    {
                        continue;
                    }

                    this._correlationSum[x, b] += corr;
                    this._goodCorrelationEnsembles[x, b]++;
                }
            }
        }

        /// <summary>
        /// Add percent good values to the rolling sum.
        /// </summary>
        /// <param name="ensemble">The ProcPD0Ensemble object.</param>
        private void AddPercentGood(ProcPD0Ensemble ensemble)
        {
            if (ensemble.PercentGoodProfile == null)
            {
                return;
            }

            int cells = ensemble.PercentGoodProfile.Cells;

            if (ensemble.SurfaceLayerPercentGoodProfile != null)
            {
                cells += ensemble.SurfaceLayerPercentGoodProfile.Cells;
            }

            if (this._pgSum == null)
            {
                this._pgSum = new double[cells, ensemble.PercentGoodProfile.Beams];
                System.Array.Clear(this._pgSum, 0, this._pgSum.Length);

                this._goodPercentGoodEnsembles = new int[cells, ensemble.PercentGoodProfile.Beams];
                System.Array.Clear(this._goodPercentGoodEnsembles, 0, this._goodPercentGoodEnsembles.Length);
            }

            // When transforming from beam coordinates, the ensemble's own percent-good values are
            // not summed here. The arrays are still created first, because AddVelocity writes to
            // _pgSum in that case.
            if (this.ProcParams.TransformData && (this.Transformation.InputCoordinateSystem == CoordinateType.Beam))
            {
                return;
            }

            for (int x = 0; x < cells; x++)
            {
                int j = this._binsMapped[x];
                if (j < 0)
                {
                    continue;
                }

                for (int b = 0; b < ensemble.PercentGoodProfile.Beams; b++)
                {
                    double pgval = ensemble.GetPercentGoodProfile(j, b);

                    // Only NaN is skipped, so a percent good of zero is averaged in.
                    if (double.IsNaN(pgval))
                    {
                        continue;
                    }

                    this._pgSum[x, b] += pgval;
                    this._goodPercentGoodEnsembles[x, b]++;
                }
            }
        }

        /// <summary>
        /// Append velocity values to the rolling sum.
        /// </summary>
        /// <param name="ensemble">The ProcPD0Ensemble object.</param>
        private void AddVelocity(ProcPD0Ensemble ensemble)
        {
            if (ensemble.VelocityProfile == null)
            {
                return;
            }

            int cells = ensemble.VelocityProfile.Cells;

            if (ensemble.SurfaceLayerVelocityProfile != null)
            {
                cells += ensemble.SurfaceLayerVelocityProfile.Cells;
            }

            if (this._velocitySum == null)
            {
                this._velocitySum = new double[cells, ensemble.VelocityProfile.Beams];
                System.Array.Clear(this._velocitySum, 0, this._velocitySum.Length);
            }

            if (this._velocityCount == null)
            {
                this._velocityCount = new int[cells, ensemble.VelocityProfile.Beams];
                System.Array.Clear(this._velocityCount, 0, this._velocityCount.Length);
            }
            // With transformation on, the summed values are the ensemble's earth-referenced water
            // velocities. Otherwise they are its raw velocities. Either way the accumulator row
            // comes from the bin map.
            if (this.ProcParams.TransformData)
            {
                for (int x = 0; x < cells; x++)
                {
                    int j = this._binsMapped[x];
                    if (j < 0)
                    {
                        continue;
                    }

                    for (int b = 0; b < ensemble.VelocityProfile.Beams; b++)
                    {
                        double vel = ensemble.WaterEarthVelocityRef(j, b);
                        if (double.IsNaN(vel))
                        {
                            continue;
                        }

                        this._velocitySum[x, b] += vel;
                        this._velocityCount[x, b]++;
                    }

                    // For each mapped cell, 100 is added to exactly one percent-good column,
                    // chosen from which velocity components are NaN. For example, if component 0
                    // is NaN then column 2 gains 100; else if component 3 is NaN then column 0
                    // does; otherwise column 3 does. The counts are not changed.
                    if (this._pgSum != null)
                    {
                        if (double.IsNaN(ensemble.WaterEarthVelocityRef(j, 0)))
                        {
                            this._pgSum[x, 2] += 100;
                        }
                        else if (double.IsNaN(ensemble.WaterEarthVelocityRef(j, 3)))
                        {
                            this._pgSum[x, 0] += 100;
                        }
                        else
                        {
                            this._pgSum[x, 3] += 100;
                        }
                    }
                }
            }
            else
            {
                for (int x = 0; x < cells; x++)
                {
                    int j = this._binsMapped[x];
                    if (j < 0)
                    {
                        continue;
                    }

                    for (int b = 0; b < ensemble.VelocityProfile.Beams; b++)
                    {
                        double vel = ensemble.WaterRawVelocityRef(j, b);
                        if (!double.IsNaN(vel))
                        {
                            this._velocitySum[x, b] += vel;
                            this._velocityCount[x, b]++;
                        }
                    }
                }
            }

            // The mean water velocity pair is counted only when both components are numbers,
            // keeping east and north over the same ensembles.
            double east = ensemble.EastMeanWaterVel;
            double north = ensemble.NorthMeanWaterVel;
            if (!double.IsNaN(east) && !double.IsNaN(north))
            {
                this._eastMeanVelSum += east;
                this._northMeanVelSum += north;
                this._meanVelCount++;
            }
        }

        /// <summary>
        /// Add Diagnostic Rssi values to the rolling sum.
        /// </summary>
        /// <param name="ensemble">The ProcPD0Ensemble object.</param>
        private void AddDiagnosticRssi(ProcPD0Ensemble ensemble)
        {
            if (ensemble.DiagnosticData == null)
            {
                return;
            }

            // The first ensemble with diagnostic data fixes the row count.
            int cells = ensemble.DiagnosticData.Cells;

            if (this._diagnosticRssiSum == null)
            {
                this._diagnosticRssiSum = new double[cells, 4];
                System.Array.Clear(this._diagnosticRssiSum, 0, this._diagnosticRssiSum.Length);

                this._goodDiagnosticRssiEnsembles = new int[cells, 4];
                System.Array.Clear(this._goodDiagnosticRssiEnsembles, 0, this._goodDiagnosticRssiEnsembles.Length);
            }

            for (int x = 0; x < cells; x++)
            {
                for (int b = 0; b < 4; b++)
                {
                    double val = ensemble.DiagnosticData.Profile(x, b);
                    // Zero and NaN readings are excluded from both the sum and the count.
                    if ((val == 0) || double.IsNaN(val))
                    {
                        continue;
                    }

                    this._diagnosticRssiSum[x, b] += val;
                    this._goodDiagnosticRssiEnsembles[x, b]++;
                }
            }
        }

        /// <summary>
        /// Add Noise/SNR values to the rolling sum.
        /// </summary>
        /// <param name="ensemble">The ProcPD0Ensemble object.</param>
        private void AddNoiseSnr(ProcPD0Ensemble ensemble)
        {
            if (ensemble.NoiseSnrData == null)
            {
                return;
            }

            // The sum arrays are sized from the first ensemble that reports at least one beam.
            int beams = ensemble.NoiseSnrData.NumberOfBeams;

            if ((this._noiseSum == null) && (beams > 0))
            {
                this._noiseSum = new double[beams];
            }

            if ((this._snrSum == null) && (beams > 0))
            {
                this._snrSum = new double[beams];
            }

            // The count rises for every ensemble with noise data, even one with zero beams. Values
            // are summed without filtering, so a NaN from any ensemble carries into that beam's
            // average.
            this._noiseSnrCount++;

            if (this._noiseSum != null)
            {
                for (int x = 0; x < beams; x++)
                {
                    this._noiseSum[x] += ensemble.NoiseSnrData.AmbientNoise(x);
                }
            }

            if (this._snrSum != null)
            {
                for (int x = 0; x < beams; x++)
                {
                    this._snrSum[x] += ensemble.NoiseSnrData.Snr(x);
                }
            }
        }

        /// <summary>
        /// Records in the fixed leader's Pings how many ensembles were combined.
        /// </summary>
        private void AverageFixLeader()
        {
            if ((this.VariableLeader == null) || (this.Ensembles == 0))
            {
                return;
            }

            this.FixedLeader.Pings = (int)this.Ensembles;
        }

        /// <summary>
        /// Average variable leader values.
        /// </summary>
        private void AverageVarLeader()
        {
            if ((this.VariableLeader == null) || (this.Ensembles == 0))
            {
                return;
            }

            // Each mean uses Ensembles as its divisor.
            this.VariableLeader.Depth = this._depthSum / this.Ensembles;

            // Recovers the heading from the mean sine and cosine with Atan2. Using the 350 and 10
            // degree example, the mean sine is 0 and the mean cosine is about 0.985, giving 0
            // radians.
            double h = this._headingESum / this.Ensembles;
            double y = this._headingNSum / this.Ensembles;
            double heading = Math.Atan2(h, y);
            heading = BELTAVEL.Data.DataTypes.Units.RadToDeg(heading, true);
            this.VariableLeader.Heading = heading;
            this.VariableLeader.Pitch = this._pitchSum / this.Ensembles;
            this.VariableLeader.Roll = this._rollSum / this.Ensembles;
            this.VariableLeader.Temperature = this._tempSum / this.Ensembles;
            this.VariableLeader.Pressure = this._pressSum / this.Ensembles;
        }

        /// <summary>
        /// Average Bottom Track Data Values.
        /// </summary>
        private void AverageBottomTrack()
        {
            // No bottom track was ever added, so the template's values stay as they are.
            if (this._bottomDepth == null)
            {
                return;
            }


            // Means are written only when more than one sample was seen. With zero or one sample,
            // the value decoded from the first ensemble remains.
            if (this._sidelobeCount > 1)
            {
                this.Sidelobe = this._sidelobeSum / this._sidelobeCount;
                this.WaterDepth = this._meanDepthSum / this._meanDepthCount;
            }

            for (int x = 0; x < 4; x++)
            {
                if (this._bottomDepthCount[x] > 1)
                {
                    // Each beam is divided by its own count. For example, depths of 20.0 and 20.4
                    // over two samples give 20.2.
                    this.SetBottomTrackDepth(x, this._bottomDepth[x] / this._bottomDepthCount[x]);
                }

                if (this._bottomVelocityCount[x] > 1)
                {
                    this.SetBottomEarthVelocity(x, this._bottomVelocity[x] / this._bottomVelocityCount[x]);
                }
            }
        }

        /// <summary>
        /// Average Vertical Beam Range Values.
        /// </summary>
        private void AverageVerticalRange()
        {
            // The surface-track corrected depth is replaced only when this object has that block
            // and samples were counted.
            if ((this.SurfaceTrackStatusData != null) && (this._vbRangeCount != 0))
            {
                double vbRange = this._vbRangeSum / this._vbRangeCount;
                this.SurfaceTrackStatusData.CorrectedDepth = vbRange;
            }

            // If the template has no vertical-beam block but valid depths were summed, a zeroed
            // 11-byte block with its first byte set is added through the base Add(byte[])
            // overload, giving the average somewhere to live. The next check still guards against
            // the block being absent.
            if (this.VerticalBeamRange == null)
            {
                if (this._vbDepthCount == 0)
                {
                    return;
                }

                byte[] buffer = new byte[11];
                System.Array.Clear(buffer, 0, buffer.Length);
                buffer[0x00] = 0x41;
                this.Add(buffer);
            }

            if (this.VerticalBeamRange != null)
            {
                // With no valid samples, the depth is written as 0 and flagged invalid rather than
                // keeping the first ensemble's value.
                if (this._vbDepthCount == 0)
                {
                    this.VerticalBeamRange.Depth = 0;
                    this.VerticalBeamRange.IsDepthValid = false;
                }
                else
                {
                    double vbBottom = this._vbDepthSum / this._vbDepthCount;
                    this.VerticalBeamRange.Depth = vbBottom;
                    this.VerticalBeamRange.IsDepthValid = true;
                }

                // When the processing parameters choose the vertical beam as the water depth
                // source, its averaged depth replaces the one from AverageBottomTrack. This
                // happens even when that depth is 0 and invalid.
                if (this.ProcParams.WaterDepthSource == WaterDepthSource.VerticalBeam)
                {
                    this.WaterDepth = this.VerticalBeamRange.Depth;
                }
            }
        }

        /// <summary>
        /// Average Amplitude Rolling Values.
        /// </summary>
        private void AverageAmplitude()
        {
            if ((this._amplitudeSum == null) || (this.Ensembles <= 0) || (this.AmplitudeProfile == null))
            {
                return;
            }

            // The row count is derived from the accumulator's total size divided by the beam
            // count, so it follows any regrid done by SetUpCells.
            int cells = this._amplitudeSum.Length / this.AmplitudeProfile.Beams;
            for (int x = 0; x < cells; x++)
            {
                for (int b = 0; b < this.AmplitudeProfile.Beams; b++)
                {
                    if (this._goodAmplituedEnsembles[x, b] == 0)
                    {
                        // A cell and beam with no counted samples is written as 0.
                        this.SetAmplitudeProfile(x, b, 0);
                    }
                    else
                    {
                        // DEFAULT_PRECISION is added before rounding. With a small positive value,
                        // a mean of exactly 20.5 becomes slightly more and rounds to 21, where
                        // Math.Round on its own would round half to even and give 20.
                        double pr = this._amplitudeSum[x, b] / this._goodAmplituedEnsembles[x, b];
                        pr += DEFAULT_PRECISION;

                        this.SetAmplitudeProfile(x, b, (int)Math.Round(pr));
                    }
                }
            }

            // The mean intensity is 0 when every ensemble had a zero intensity.
            this.MeanIntensity = (this._meanIntensityCount != 0) ? this._meanIntensitySum / this._meanIntensityCount : 0;
        }

        /// <summary>
        /// Average Correlation Rolling Values.
        /// </summary>
        private void AverageCorrelation()
        {
            if ((this._correlationSum == null) || (this.Ensembles <= 0) || (this.CorrelationProfile == null))
            {
                return;
            }

            int cells = this._correlationSum.Length / this.CorrelationProfile.Beams;

            for (int x = 0; x < cells; x++)
            {
                for (int b = 0; b < this.CorrelationProfile.Beams; b++)
                {
                    // A zero sum is also written as 0, even if samples were counted.
                    if ((this._goodCorrelationEnsembles[x, b] == 0) || (this._correlationSum[x, b] == 0.0))
                    {
                        this.SetCorrelationProfile(x, b, 0);
                    }
                    else
                    {
                        double corr = this._correlationSum[x, b] / this._goodCorrelationEnsembles[x, b];
                        corr += DEFAULT_PRECISION;

                        this.SetCorrelationProfile(x, b, (int)Math.Round(corr));
                    }
                }
            }
        }

        /// <summary>
        /// Average Percent Good Rolling Values.
        /// </summary>
        private void AveragePercentGood()
        {
            if ((this._pgSum == null) || (this.Ensembles <= 0) || (this.PercentGoodProfile == null))
            {
                return;
            }

            // Percent good follows the same rule. Rows that were never counted, including those
            // only written by AddVelocity, are written as 0.
            int cells = this._pgSum.Length / this.PercentGoodProfile.Beams;
            for (int x = 0; x < cells; x++)
            {
                for (int b = 0; b < this.PercentGoodProfile.Beams; b++)
                {
                    if (this._goodPercentGoodEnsembles[x, b] == 0)
                    {
                        this.SetPercentGoodProfile(x, b, 0);
                    }
                    else
                    {
                        double pgval = this._pgSum[x, b] / this._goodPercentGoodEnsembles[x, b];
                        pgval += DEFAULT_PRECISION;

                        this.SetPercentGoodProfile(x, b, (int)Math.Round(pgval));
                    }
                }
            }
        }

        /// <summary>
        /// Average Velocity Rolling Values.
        /// </summary>
        private void AverageVelocity()
        {
            // Without a velocity profile, the mean water velocities are reported as NaN rather
            // than left from the template.
            if (this.VelocityProfile == null)
            {
                this.EastMeanWaterVel = double.NaN;
                this.NorthMeanWaterVel = double.NaN;
                return;
            }

            if ((this._velocityCount == null) || (this.Ensembles <= 0))
            {
                return;
            }

            int cells = this._velocityCount.Length / this.VelocityProfile.Beams;
            double[,] avg = new double[cells, this.VelocityProfile.Beams];

            if (this.ProcParams.TransformData)
            {
                // When beam data is transformed, the fixed leader is marked as a three-beam
                // solution, and as using tilts when the output is ship or earth coordinates. The
                // bin mapping and output coordinate system are copied in, so the written header
                // describes the transformed values.
                if (this.Transformation.InputCoordinateSystem == CoordinateType.Beam)
                {
                    this.FixedLeader.ThreeBeamSolution = true;
                    if ((this.Transformation.OutputCoordinateSystem == CoordinateType.Ship) ||
                        (this.Transformation.OutputCoordinateSystem == CoordinateType.Earth))
                    {
                        this.FixedLeader.TiltsUsed = true;
                    }
                }

                this.FixedLeader.BinMapping = this.Transformation.BinMapping;
                this.FixedLeader.CoordinateTransform = this.Transformation.OutputCoordinateSystem;

                // WaterEarthVel is replaced with a larger array when it cannot hold every cell and
                // beam of the accumulator.
                if (this.WaterEarthVel.Length < cells * this.VelocityProfile.Beams)
                {
                    this.WaterEarthVel = new double[cells, this.VelocityProfile.Beams];
                }
            }

            for (int x = 0; x < cells; x++)
            {
                for (int b = 0; b < this.VelocityProfile.Beams; b++)
                {
                    // Cells with no samples become NaN, not zero, so they can be told apart from
                    // still water.
                    if (this._velocityCount[x, b] == 0)
                    {
                        avg[x, b] = double.NaN;
                    }
                    else
                    {
                        avg[x, b] = this._velocitySum[x, b] / this._velocityCount[x, b];

                        // For bottom-track referencing, the averaged bottom velocity of the same
                        // column is added to the mean. For example, a mean of 0.30 with a bottom
                        // value of -0.10 gives 0.20. This relies on AverageBottomTrack having run
                        // first.
                        if (this.ProcParams.Reference == ReferenceType.BottomTrack)
                        {
                            avg[x, b] += this.BottomEarthVelocity[b];
                        }
                    }

                    // The value goes to the profile through the surface-layer split, and to
                    // WaterEarthVel at the combined row index.
                    this.SetVelocityProfile(x, b, avg[x, b]);

                    if (this.WaterEarthVel != null)
                    {
                        this.WaterEarthVel[x, b] = avg[x, b];
                    }
                }
            }

            // No valid pairs means both mean components are NaN.
            if (this._meanVelCount == 0)
            {
                this.EastMeanWaterVel = double.NaN;
                this.NorthMeanWaterVel = double.NaN;
            }
            else
            {
                this.EastMeanWaterVel = this._eastMeanVelSum / this._meanVelCount;
                this.NorthMeanWaterVel = this._northMeanVelSum / this._meanVelCount;
            }
        }

        /// <summary>
        /// Average Diagnsotic Rssi Rolling Values.
        /// </summary>
        private void AverageDiagnosticRssi()
        {
            if ((this._diagnosticRssiSum == null) || (this.Ensembles <= 0) || (this.DiagnosticData == null))
            {
                return;
            }

            // The four-beam layout matches the arrays created in AddDiagnosticRssi.
            int cells = this._diagnosticRssiSum.Length / 4;
            for (int x = 0; x < cells; x++)
            {
                for (int b = 0; b < 4; b++)
                {
                    // A zero sum or zero count is written as 0. Otherwise the mean is nudged by
                    // DEFAULT_PRECISION and rounded like the other integer profiles.
                    if ((this._diagnosticRssiSum[x, b] == 0.0) || (this._goodDiagnosticRssiEnsembles[x, b] == 0))
                    {
                        this.DiagnosticData.SetProfile(x, b, 0);
                    }
                    else
                    {
                        double val = this._diagnosticRssiSum[x, b] / this._goodDiagnosticRssiEnsembles[x, b];
                        val += DEFAULT_PRECISION;

                        this.DiagnosticData.SetProfile(x, b, (int)Math.Round(val));
                    }
                }
            }
        }

        /// <summary>
        /// Average Noise/SNR Rolling Values.
        /// </summary>
        private void AverageNoiseSnr()
        {
            // Nothing is written before at least one ensemble with noise data has been counted.
            if ((this._noiseSum == null) || (this._noiseSnrCount <= 0) || (this.NoiseSnrData == null))
            {
                return;
            }

            int beams = this.NoiseSnrData.NumberOfBeams;

            if ((this._noiseSum != null) && (beams > 0))
            {
                double noise = 0;
                for (int x = 0; x < beams; x++)
                {
                    // Each beam's mean uses the shared count. The overall noise average is the
                    // mean of these per-beam means.
                    double val = this._noiseSum[x] / this._noiseSnrCount;
                    noise += val;
                    this.NoiseSnrData.SetAmbientNoise(x, val);
                }
                this.NoiseSnrData.AverageAmbientNoise = noise / beams;
            }

            if ((this._snrSum != null) && (beams > 0))
            {
                double noise = 0;
                for (int x = 0; x < beams; x++)
                {
                    // The SNR follows the same scheme, but its overall average is rounded to an
                    // integer. For example, per-beam means of 20 and 22 give 21.
                    double val = this._snrSum[x] / this._noiseSnrCount;
                    noise += val;
                    this.NoiseSnrData.SetSnr(x, val);
                }
                this.NoiseSnrData.AverageSnr = (int)Math.Round(noise / beams);
            }
        }

        /// <summary>
        /// Compare to cell sizes.
        /// </summary>
        /// <param name="ensemble">The ProcPD0Ensemble object with one set of ensmble data.</param>
        /// <param name="prevEnsemble">The ProcPD0Ensemble object with a previous set of ensemble data.</param>
        /// <returns>True if cell sizes differ otherwise, false.</returns>
        private static bool CellSizesDiffer(ProcPD0Ensemble ensemble, ProcPD0Ensemble prevEnsemble)
        {
            bool differ = false;
            // A missing previous ensemble or a different cell count counts as a difference without
            // checking each size.
            if ((prevEnsemble == null) || (prevEnsemble.CellSize.Length != ensemble.CellSize.Length))
            {
                differ = true;
            }
            else
            {
                for (int i = 0; i < (int)prevEnsemble.CellSize.Length; i++)
                {
                    // Sizes are compared within DEFAULT_PRECISION, so tiny floating-point noise
                    // does not trigger a remap.
                    if (Compare(prevEnsemble.CellSize[i], ensemble.CellSize[i]) != 0)
                    {
                        differ = true;
                        break;
                    }
                }
            }

            return differ;
        }

        /// <summary>
        /// Compare two doubles using the default precision value.
        /// </summary>
        /// <param name="first">First double.</param>
        /// <param name="second">Second double.</param>
        /// <returns>
        /// Zero (0) if they are equal. Less than zero (0) if first is less than second.
        /// Greater than zero (0) if first is greater than second.
        /// </returns>
        public static int Compare(double first, double second)
        {
            // Uses DEFAULT_PRECISION as the tolerance for equality.
            return Compare(first, second, DEFAULT_PRECISION);
        }

        /// <summary>
        /// Compare two doubles using the given precision value.
        /// </summary>
        /// <param name="first">First double.</param>
        /// <param name="second">Second double.</param>
        /// <param name="precision">Precision of the comparison.</param>
        /// <returns>
        /// Zero (0) if they are equal. Less than zero (0) if first is less than second.
        /// Greater than zero (0) if first is greater than second.
        /// </returns>
        public static int Compare(double first, double second, double precision)
        {
            // The strict less-than makes a difference equal to the precision count as unequal. If
            // either value is NaN, the test fails and so does first < second, so the result is 1.
            if (Math.Abs(first - second) < precision)
            {
                return 0;
            }

            return (first < second) ? -1 : 1;
        }

        /// <summary>
        /// Sets up cell for the ensemble.
        /// </summary>
        /// <param name="ensemble">The ProcPD0Ensemble object.</param>
        private void SetUpCells(ProcPD0Ensemble ensemble)
        {
            // Any exception ends the remap without being reported. Fields assigned before the
            // failure keep their new values.
            try
            {
                // With remapping off, the grid is never changed. Add still rebuilds the map onto
                // the current cells.
                if (this.ProcParams.RemapCells == false)
                {
                    return;
                }

                // collect the new cell size and depth list.
                double[] nDepths = ensemble.CellDepth;
                double[] nSizes = ensemble.CellSize;

                int nCount = nDepths.Length;

                double[] oDepths = this.CellDepth;
                double[] oSizes = this.CellSize;

                // determine the depth of the bottom and surface cell.
                double bottom = oDepths[oDepths.Length - 1] + (0.5 * oSizes[oSizes.Length - 1]);
                double nBottom = nDepths[nCount - 1] + (0.5 * nSizes[nCount - 1]);

                if (bottom < nBottom)
                {
                    bottom = nBottom;
                }

                double surface = oDepths[0] - (0.5 * oSizes[0]);
                double nSurface = nDepths[0] - (0.5 * nSizes[0]);
                if (surface > nSurface)
                {
                    surface = nSurface;
                }

                // find max cell sizes.
                double oSize = oSizes[0];
                double nSize = nSizes[0];

                if (oSize > nSize)
                {
                    oSize = nSize;
                }

                // The surface-layer cell counts come from each surface-layer leader, and are 0
                // when there is none.
                int oSl = 0;
                if (this.SurfaceLayerLeader != null)
                {
                    oSl = this.SurfaceLayerLeader.DepthCells;
                }

                int nSl = 0;
                if (ensemble.SurfaceLayerLeader != null)
                {
                    nSl = ensemble.SurfaceLayerLeader.DepthCells;
                }

                // Determine surface
                double slTop = oDepths[oSl] - (0.5 * oSizes[oSl]);
                double nSlTop = nDepths[nSl] - (0.5 * nSizes[nSl]);
                if (slTop < nSlTop)
                {
                    slTop = nSlTop;
                }

                // count is how many surface-spaced cells fit between the surface and slTop,
                // rounded to nearest, and it becomes the new surface-layer count. slCells keeps
                // the old count. For example, a surface of 1.0, slTop of 3.0 and spacing 0.5 give
                // 4.5, truncated to 4.
                int count = 0;
                int slCells = oSl;
                if (oSize > 0.0)
                {
                    count = (int)(((slTop - surface) / oSize) + 0.5);
                    oSl = count;
                }

                // find max cell sizes.
                double size = nSizes[nCount - 1];
                if (oSizes[oSizes.Length - 1] < size)
                {
                    size = oSizes[oSizes.Length - 1];
                }

                // The main cell count is the depth left below the surface layer divided by the
                // main size. DEFAULT_PRECISION is subtracted before Ceiling so that a quotient a
                // hair over a whole number does not add a cell. For example, a surface of 1,
                // bottom of 21, 4 surface cells of 0.5 and size 1 give 18, so cells is 22. The
                // main part is capped at 255, and the total is at least the incoming cell count.
                int cells = oSl + Convert.ToInt16(Math.Ceiling(((bottom - surface - (oSl * oSize)) / size) - DEFAULT_PRECISION));
                if ((cells - oSl) > 255)
                {
                    cells = 255 + oSl;
                }

                if (cells < nCount)
                {
                    cells = nCount;
                }

                // The grid is kept unchanged when it already has enough cells, the surface-layer
                // count matches, the main size equals the current last size, and the first depths
                // agree to the nearest 0.01.
                if ((this.CellDepth.Length >= cells) && (count == nSl) && (size == this.CellSize[this.CellSize.Length - 1]) && (Math.Round(oDepths[0] * 100) == Math.Round(nDepths[0] * 100)))
                {
                    return;
                }

                // Builds the new cell centres and sizes. Surface cells are spaced by oSize from
                // the surface, and main cells start at the bottom edge of the last surface cell.
                // Continuing the example, the surface centres are 1.25, 1.75, 2.25 and 2.75, and
                // main cells are centred at 3.5, 4.5 and so on.
                double[] p = new double[cells];
                double[] s = new double[cells];
                double v = surface + (0.5 * oSize);

                for (int x = 0; x < oSl; x++)
                {
                    s[x] = oSize;
                    p[x] = v + (x * oSize);
                }

                v = (oSl > 0 ? p[oSl - 1] + (0.5 * oSize) : surface) + (0.5 * size);

                for (int x = oSl; x < cells; x++)
                {
                    s[x] = size;
                    p[x] = v + ((x - oSl) * size);
                }

                // Maps each new row to the old accumulator row it overlaps, using this object's
                // current cells as the old grid. Rows with no match start empty.
                int[] map = CreateMap(oDepths, oSizes, p, s);

                // The temporary arrays are fixed at four beams, while the copy loops run over the
                // velocity profile's beam count.
                double[,] am = new double[cells, 4];
                System.Array.Clear(am, 0, am.Length);
                int[,] gam = new int[cells, 4];
                System.Array.Clear(gam, 0, gam.Length);

                double[,] cor = new double[cells, 4];
                System.Array.Clear(cor, 0, cor.Length);
                int[,] gcor = new int[cells, 4];
                System.Array.Clear(gcor, 0, gcor.Length);

                double[,] pg = null;
                int[,] gpg = null;

                if (this.PercentGoodProfile != null)
                {
                    pg = new double[cells, 4];
                    System.Array.Clear(pg, 0, pg.Length);
                    gpg = new int[cells, 4];
                    System.Array.Clear(gpg, 0, gpg.Length);
                }

                double[,] vel = new double[cells, 4];
                System.Array.Clear(vel, 0, vel.Length);
                int[,] gvel = new int[cells, 4];
                System.Array.Clear(gvel, 0, gvel.Length);

                for (int x = 0; x < cells; x++)
                {
                    int j = map[x];
                    if (map[x] >= 0)
                    {
                        for (int b = 0; b < this.VelocityProfile.Beams; b++)
                        {
                            am[x, b] = this._amplitudeSum[j, b];
                            gam[x, b] = this._goodAmplituedEnsembles[j, b];

                            cor[x, b] = this._correlationSum[j, b];
                            gcor[x, b] = this._goodCorrelationEnsembles[j, b];

                            if (pg != null)
                            {
                                pg[x, b] = this._pgSum[j, b];
                                gpg[x, b] = this._goodPercentGoodEnsembles[j, b];
                            }

                            vel[x, b] = this._velocitySum[j, b];
                            gvel[x, b] = this._velocityCount[j, b];
                        }
                    }
                    else
                    {
                        for (int b = 0; b < this.VelocityProfile.Beams; b++)
                        {
                            am[x, b] = 0;
                            gam[x, b] = 0;

                            cor[x, b] = 0;
                            gcor[x, b] = 0;

                            if (pg != null)
                            {
                                pg[x, b] = 0;
                                gpg[x, b] = 0;
                            }

                            vel[x, b] = 0;
                            gvel[x, b] = 0;
                        }
                    }
                }

                // This branch runs when the new surface-layer count is below the incoming
                // ensemble's. length is the change in surface-layer cells. Each existing
                // surface-layer block is removed and replaced by a zeroed buffer enlarged by
                // length times beams times bytes per value. Where this object lacks a block that
                // the incoming one has, a zeroed block of the incoming size is added. Each
                // buffer's first two bytes carry its identifier, low byte first.
                if (count < nSl)
                {
                    int length = oSl - slCells;

                    if ((this.SurfaceLayerLeader == null) && (ensemble.SurfaceLayerLeader != null))
                    {
                        byte[] slBuf = new byte[ensemble.SurfaceLayerLeader.Size];
                        int pid = 0x0110;
                        slBuf[0x00] = (byte)pid;
                        slBuf[0x01] = (byte)(pid >> 0x08);
                        this.Add(slBuf);
                    }

                    if (this.SurfaceLayerVelocityProfile != null)
                    {
                        int slLength = length;
                        slLength *= this.SurfaceLayerVelocityProfile.Beams;
                        slLength *= 2; // two bytes per value

                        byte[] slBuf = new byte[this.SurfaceLayerVelocityProfile.Size + slLength];
                        int pid = 0x0110;
                        slBuf[0x00] = (byte)pid;
                        slBuf[0x01] = (byte)(pid >> 0x08);
                        this.Remove((ushort)pid);
                        this.Add(slBuf);
                    }
                    else if (ensemble.SurfaceLayerVelocityProfile != null)
                    {
                        byte[] slBuf = new byte[ensemble.SurfaceLayerVelocityProfile.Size];
                        int pid = 0x0110;
                        slBuf[0x00] = (byte)pid;
                        slBuf[0x01] = (byte)(pid >> 0x08);
                        this.Add(slBuf);
                    }

                    if (this.SurfaceLayerCorrelationProfile != null)
                    {
                        int slLength = length;
                        slLength *= this.SurfaceLayerCorrelationProfile.Beams;
                        slLength *= 1; // one bytes per value

                        byte[] slBuf = new byte[this.SurfaceLayerCorrelationProfile.Size + slLength];
                        int pid = 0x0210;
                        slBuf[0x00] = (byte)pid;
                        slBuf[0x01] = (byte)(pid >> 0x08);
                        this.Remove((ushort)pid);
                        this.Add(slBuf);
                    }
                    else if (ensemble.SurfaceLayerCorrelationProfile != null)
                    {
                        byte[] slBuf = new byte[ensemble.SurfaceLayerCorrelationProfile.Size];
                        int pid = 0x0210;
                        slBuf[0x00] = (byte)pid;
                        slBuf[0x01] = (byte)(pid >> 0x08);
                        this.Add(slBuf);
                    }

                    if (this.SurfaceLayerAmplitudeProfile != null)
                    {
                        int slLength = length;
                        slLength *= this.SurfaceLayerAmplitudeProfile.Beams;
                        slLength *= 1; // one bytes per value

                        byte[] slBuf = new byte[this.SurfaceLayerAmplitudeProfile.Size + slLength];
                        int pid = 0x0310;
                        slBuf[0x00] = (byte)pid;
                        slBuf[0x01] = (byte)(pid >> 0x08);
                        this.Remove((ushort)pid);
                        this.Add(slBuf);
                    }
                    else if (ensemble.SurfaceLayerAmplitudeProfile != null)
                    {
                        byte[] slBuf = new byte[ensemble.SurfaceLayerAmplitudeProfile.Size];
                        int pid = 0x0310;
                        slBuf[0x00] = (byte)pid;
                        slBuf[0x01] = (byte)(pid >> 0x08);
                        this.Add(slBuf);
                    }

                    if (this.SurfaceLayerPercentGoodProfile != null)
                    {
                        int slLength = length;
                        slLength *= this.SurfaceLayerPercentGoodProfile.Beams;
                        slLength *= 1; // one bytes per value

                        byte[] slBuf = new byte[this.SurfaceLayerPercentGoodProfile.Size + slLength];
                        int pid = 0x0410;
                        slBuf[0x00] = (byte)pid;
                        slBuf[0x01] = (byte)(pid >> 0x08);
                        this.Remove((ushort)pid);
                        this.Add(slBuf);
                    }
                    else if (ensemble.SurfaceLayerPercentGoodProfile != null)
                    {
                        byte[] slBuf = new byte[ensemble.SurfaceLayerPercentGoodProfile.Size];
                        int pid = 0x0410;
                        slBuf[0x00] = (byte)pid;
                        slBuf[0x01] = (byte)(pid >> 0x08);
                        this.Add(slBuf);
                    }

                    // The surface-layer leader is updated to the new surface cell count and the
                    // centre of the first new cell.
                    if (this.SurfaceLayerLeader != null)
                    {
                        this.SurfaceLayerLeader.DepthCells = oSl;
                        this.SurfaceLayerLeader.FirstCellRange = p[0];
                    }
                }

                // When the new main cell count exceeds the current count of non-surface cells,
                // each main profile block is replaced with a zeroed buffer enlarged for the added
                // cells. Velocity uses two bytes per value and the others use one. The fixed
                // leader then records the new main count and the centre of the first main cell.
                if ((this.CellSize.Length - count) < (cells - oSl))
                {
                    int addedCells = cells - oSl - (this.CellSize.Length - count);
                    int varLen = 0;
                    if (this.VelocityProfile != null)
                    {
                        varLen = addedCells;
                        varLen *= this.VelocityProfile.Beams;
                        varLen *= 2; // two bytes per value

                        byte[] buf = new byte[this.VelocityProfile.Size + varLen];
                        int pid = 0x0100;
                        buf[0x00] = (byte)pid;
                        buf[0x01] = (byte)(pid >> 0x08);
                        this.Remove((ushort)pid);
                        this.Add(buf);
                    }

                    if (this.CorrelationProfile != null)
                    {
                        varLen = addedCells;
                        varLen *= this.CorrelationProfile.Beams;
                        varLen *= 1; // one bytes per value

                        byte[] buf = new byte[this.CorrelationProfile.Size + varLen];
                        int pid = 0x0200;
                        buf[0x00] = (byte)pid;
                        buf[0x01] = (byte)(pid >> 0x08);
                        this.Remove((ushort)pid);
                        this.Add(buf);
                    }

                    if (this.AmplitudeProfile != null)
                    {
                        varLen = addedCells;
                        varLen *= this.AmplitudeProfile.Beams;
                        varLen *= 1; // one bytes per value

                        byte[] buf = new byte[this.AmplitudeProfile.Size + varLen];
                        int pid = 0x0300;
                        buf[0x00] = (byte)pid;
                        buf[0x01] = (byte)(pid >> 0x08);
                        this.Remove((ushort)pid);
                        this.Add(buf);
                    }

                    if (this.PercentGoodProfile != null)
                    {
                        varLen = addedCells;
                        varLen *= this.PercentGoodProfile.Beams;
                        varLen *= 1; // one bytes per value

                        byte[] buf = new byte[this.PercentGoodProfile.Size + varLen];
                        int pid = 0x0400;
                        buf[0x00] = (byte)pid;
                        buf[0x01] = (byte)(pid >> 0x08);
                        this.Remove((ushort)pid);
                        this.Add(buf);
                    }

                    this.FixedLeader.DepthCells = cells - oSl;
                    this.FixedLeader.FirstCellRange = p[oSl];
                }

                // The new grid is installed, and each accumulator is replaced with the remapped
                // sums and counts.
                int nc = cells;

                double[] cellDepth = new double[nc];
                Array.Copy(p, cellDepth, nc);
                double[] cellSize = new double[nc];
                Array.Copy(s, cellSize, nc);

                this.CellDepth = cellDepth;
                this.CellSize = cellSize;

                this._amplitudeSum = new double[nc, ensemble.AmplitudeProfile.Beams];
                // Array.Copy treats both arrays as flat row-major sequences, so rows line up only
                // when the profile has four beams, matching the temporaries.
                System.Array.Copy(am, this._amplitudeSum, this._amplitudeSum.Length);

                this._goodAmplituedEnsembles = new int[nc, ensemble.AmplitudeProfile.Beams];
                System.Array.Copy(gam, this._goodAmplituedEnsembles, this._goodAmplituedEnsembles.Length);

                this._correlationSum = new double[nc, ensemble.CorrelationProfile.Beams];
                System.Array.Copy(cor, this._correlationSum, this._correlationSum.Length);

                this._goodCorrelationEnsembles = new int[nc, ensemble.CorrelationProfile.Beams];
                System.Array.Copy(gcor, this._goodCorrelationEnsembles, this._goodCorrelationEnsembles.Length);

                // Percent-good arrays are replaced only if this object has a percent-good profile.
                // Otherwise the old arrays stay at their previous size.
                if (pg != null)
                {
                    this._pgSum = new double[nc, ensemble.PercentGoodProfile.Beams];
                    System.Array.Copy(pg, this._pgSum, this._pgSum.Length);

                    this._goodPercentGoodEnsembles = new int[nc, ensemble.PercentGoodProfile.Beams];
                    System.Array.Copy(gpg, this._goodPercentGoodEnsembles, this._goodPercentGoodEnsembles.Length);
                }

                this._velocitySum = new double[nc, ensemble.VelocityProfile.Beams];
                System.Array.Copy(vel, this._velocitySum, this._velocitySum.Length);

                this._velocityCount = new int[nc, ensemble.VelocityProfile.Beams];
                System.Array.Copy(gvel, this._velocityCount, this._velocityCount.Length);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Create a map between old and new cell depths.
        /// </summary>
        /// <param name="oldDepths">Old Depths.</param>
        /// <param name="oldSizes">Old Sizes.</param>
        /// <param name="newDepths">New Depths.</param>
        /// <param name="newSizes">New Sizes.</param>
        /// <returns>Map.</returns>
        public static int[] CreateMap(double[] oldDepths, double[] oldSizes, double[] newDepths, double[] newSizes)
        {
            // For each new cell, finds the old cell that covers most of it, or leaves -1. Both
            // depth lists are walked downward together, and the old index i only moves forward. A
            // break leaves i in place, so one old cell can feed several new cells.
            int n = newDepths.Length;
            int o = oldDepths.Length;

            int[] map = new int[n];
            int i = 0;
            for (int x = 0; x < n; x++)
            {
                map[x] = -1;
            }

            for (int x = 0; x < n; x++)
            {
                // h is the new cell's top edge and l its bottom edge, with depth increasing
                // downward. h2 and l2 are the same edges of old cell i.
                double h = newDepths[x] - (0.5 * newSizes[x]);
                double l = newDepths[x] + (0.5 * newSizes[x]);

                for (; i < o; i++)
                {
                    double h2 = oldDepths[i] - (0.5 * oldSizes[i]);
                    double l2 = oldDepths[i] + (0.5 * oldSizes[i]);

                    // The new cell lies wholly above old cell i, so it gets no match. The same old
                    // cell is tried for the next new cell.
                    if (l <= h2)
                    {
                        break;
                    }

                    // The new cell starts above the old cell's top. It maps to that old cell only
                    // if at least half of it lies below the old top.
                    if (h < h2)
                    {
                        if ((l - h2) >= (0.5 * newSizes[x]))
                        {
                            map[x] = i;
                        }

                        break;
                    }
                    else if (l <= l2)
                    {
                        map[x] = i;
                        break;
                    }
                    else if ((h < l2) && ((l2 - h) >= (0.5 * newSizes[x])))
                    {
                        map[x] = i;
                        break;
                    }
                }
            }

            return map;
        }

        /// <summary>
        /// Sets an amplitude value in the profile.
        /// </summary>
        /// <param name="bin">The bin to set.</param>
        /// <param name="beam">The beam to set.</param>
        /// <param name="value">The new value of the amplitude element.</param>
        public void SetAmplitudeProfile(int bin, int beam, int value)
        {
            // Rows use the combined order, with the surface layer first. Bins below the
            // surface-layer cell count go there, and the rest are shifted into the main profile.
            // For example, with 5 surface cells, bin 7 becomes main cell 2. Bins past the main
            // profile are ignored.
            if ((this.SurfaceLayerAmplitudeProfile != null) && (bin < this.SurfaceLayerAmplitudeProfile.Cells))
            {
                this.SurfaceLayerAmplitudeProfile.SetProfile(bin, beam, value);
                return;
            }

            int j = bin;
            if (this.SurfaceLayerAmplitudeProfile != null)
            {
                j -= this.SurfaceLayerAmplitudeProfile.Cells;
            }

            if (j < this.AmplitudeProfile.Cells)
            {
                this.AmplitudeProfile.SetProfile(j, beam, value);
            }
        }

        /// <summary>
        /// Sets an correlation value in the profile.
        /// </summary>
        /// <param name="bin">The bin to set.</param>
        /// <param name="beam">The beam to set.</param>
        /// <param name="value">The new value of the correlation element.</param>
        public void SetCorrelationProfile(int bin, int beam, int value)
        {
            if ((this.SurfaceLayerCorrelationProfile != null) && (bin < this.SurfaceLayerCorrelationProfile.Cells))
            {
                this.SurfaceLayerCorrelationProfile.SetProfile(bin, beam, value);
                return;
            }

            int j = bin;
            if (this.SurfaceLayerCorrelationProfile != null)
            {
                j -= this.SurfaceLayerCorrelationProfile.Cells;
            }

            if (j < this.CorrelationProfile.Cells)
            {
                this.CorrelationProfile.SetProfile(j, beam, value);
            }
        }

        /// <summary>
        /// Sets an pgood value in the profile.
        /// </summary>
        /// <param name="bin">The bin to set.</param>
        /// <param name="beam">The beam to set.</param>
        /// <param name="value">The new value of the pgood element.</param>
        public void SetPercentGoodProfile(int bin, int beam, int value)
        {
            if ((this.SurfaceLayerPercentGoodProfile != null) && (bin < this.SurfaceLayerPercentGoodProfile.Cells))
            {
                this.SurfaceLayerPercentGoodProfile.SetProfile(bin, beam, value);
                return;
            }

            // The same split as amplitude, but the shifted index is passed on without checking it
            // against the main profile's cell count.
            int j = bin;
            if (this.SurfaceLayerPercentGoodProfile != null)
            {
                j -= this.SurfaceLayerPercentGoodProfile.Cells;
            }

            this.PercentGoodProfile.SetProfile(j, beam, value);
        }

        /// <summary>
        /// Sets an velocity value in the profile.
        /// </summary>
        /// <param name="bin">The bin to set.</param>
        /// <param name="beam">The beam to set.</param>
        /// <param name="value">The new value of the velocity element.</param>
        public void SetVelocityProfile(int bin, int beam, double value)
        {
            // Splits the combined row between the surface-layer and main velocity profiles, like
            // the other setters.
            if ((this.SurfaceLayerVelocityProfile != null) && (bin < this.SurfaceLayerVelocityProfile.Cells))
            {
                this.SurfaceLayerVelocityProfile.SetProfile(bin, beam, value);
                return;
            }

            int j = bin;
            if (this.SurfaceLayerVelocityProfile != null)
            {
                j -= this.SurfaceLayerVelocityProfile.Cells;
            }

            if (j < this.VelocityProfile.Cells)
            {
                this.VelocityProfile.SetProfile(j, beam, value);
                // The raw velocity array is also updated, indexed by the combined bin rather than
                // the shifted one, when that row is within its first dimension.
                if (this.WaterRawVelocity != null && (bin <= this.WaterRawVelocity.GetUpperBound(0)))
                {
                    this.WaterRawVelocity[bin, beam] = value;
                }
            }
        }

        #endregion
    }
}
