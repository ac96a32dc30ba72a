using System;
using System.Collections.Generic;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Data.SystemModels
{
    using CommonStrings = global::BELTAVEL.CommonStrings.CommonStrings;

    /// <summary>
    /// Base of the system models: runs their calculation and recalculates when the Deployment
    /// changes.
    /// </summary>
    public abstract class BaseModel
    {
        private Deployment _deployment;

        /// <summary>
        /// default constructor
        /// </summary>
        public BaseModel()
        {
            ModelResults = new List<ModelResult>();
            CreateModelResults();
        }

        /// <summary>
        /// Raised after the model was calculated.
        /// </summary>
        public event Action SystemModelChange;

        /// <summary>
        /// Results of the model.
        /// </summary>
        public List<ModelResult> ModelResults { get; private set; }

        /// <summary>
        /// Deployment the model is calculated for; the model is recalculated when it changes.
        /// </summary>
        public Deployment Deployment
        {
            get { return _deployment; }
            set
            {
                if (_deployment != null)
                    _deployment.DataChange -= DeploymentDataChange;
                _deployment = value;
                if (_deployment != null)
                {
                    _deployment.DataChange += DeploymentDataChange;
                    DeploymentDataChange();
                }
            }
        }

        private void DeploymentDataChange()
        {
            if (_deployment != null && _deployment.Adcp != null)
                CalculateModel();
        }

        /// <summary>
        /// Calculates all model results.
        /// </summary>
        public virtual void CalculateModel()
        {
            CalculateMaxRange();
            CalculateStdDev();
            CalculatePower();

            ValidateAllModelResults();

            OnSystemModelChange();
        }

        public abstract void CalculateStdDev();

        public abstract void CalculatePower();

        public abstract int CalculateMemPerSample();

        /// <summary>
        /// Maximum ranges of the ADCP's nominal figures.
        /// </summary>
        public virtual void CalculateMaxRange()
        {
            PutModelResultValue(ModelResultId.MaximumProfilingRange, Deployment.Adcp.NominalRange);
            PutModelResultValue(ModelResultId.MaximumBottomTrackRange, Deployment.Adcp.MaximumBtRange);
        }

        /// <summary>
        /// Checks of the model results beyond their limits.
        /// </summary>
        public virtual void ValidateSomeModelResults()
        {
        }

        public ModelResult GetModelResultById(ModelResultId id)
        {
            return ModelResults.Find(r => r.Id == id);
        }

        public bool GetModelResultValue(ModelResultId id, ref double value)
        {
            ModelResult result = GetModelResultById(id);
            if (result == null)
                return false;
            value = result.Value;
            return true;
        }

        /// <summary>
        /// Stores a result; ids the model does not hold are left out.
        /// </summary>
        public void PutModelResultValue(ModelResultId id, double value)
        {
            ModelResult result = GetModelResultById(id);
            if (result != null)
                result.Value = value;
        }

        /// <summary>
        /// Adds a warning to a result.
        /// </summary>
        public void AddError(ModelResultId id, string message)
        {
            ModelResult result = GetModelResultById(id);
            if (result == null)
                return;
            result.Warning = string.IsNullOrEmpty(result.Warning) ? message : result.Warning + Environment.NewLine + message;
        }

        /// <summary>
        /// Clears the warnings, warns of every result outside its limits and runs the model's own checks.
        /// </summary>
        protected void ValidateAllModelResults()
        {
            foreach (ModelResult result in ModelResults)
                result.Warning = string.Empty;

            foreach (ModelResult result in ModelResults)
            {
                if (result.Value < result.Limits.Min)
                    AddError(result.Id, string.Format("{0} is below {1}", result.Name, Validator.FormatDouble(result.Limits.Min, 2, true)));
                else if (result.Value > result.Limits.Max)
                    AddError(result.Id, string.Format("{0} is above {1}", result.Name, Validator.FormatDouble(result.Limits.Max, 2, true)));
            }

            ValidateSomeModelResults();
        }

        protected void OnSystemModelChange()
        {
            SystemModelChange?.Invoke();
        }

        /// <summary>
        /// Speed of sound in sea water (m/s) for temperature (C), salinity (ppt) and depth (m).
        /// </summary>
        public static double SpeedOfSound(double temperature, double salinity, double depth)
        {
            double t = temperature;
            double s = salinity;
            double d = depth;

            if (s >= 30.0 && t < 30.0 && d > 1000)
                return 1448.96 + t * (4.591 - t * (0.05304 - 0.0002374 * t)) + d * (0.0163 + d * (0.0000001675 - 0.0000000000007139 * t * d)) + (s - 35.0) * (1.34 - 0.01025 * t);

            return 1449.2 + t * (4.6 + t * (-0.055 + 0.00029 * t)) + (1.34 - 0.01 * t) * (s - 35.0) + 0.016 * d;
        }

        /// <summary>
        /// Sound absorption in sea water (dB/m) for frequency (Hz), temperature (C), salinity (ppt),
        /// depth (m) and pH: boric acid, magnesium sulphate and pure water relaxations.
        /// </summary>
        public static double Absorption(double frequency, double temperature, double salinity, double depth, double pH)
        {
            double f = frequency / 1000.0;
            double t = temperature;
            double s = salinity;
            double d = depth;
            double theta = t + 273.0;
            double c = 1412.0 + 3.21 * t + 1.19 * s + 0.0167 * d;

            // Boric acid
            double a1 = 8.86 / c * Math.Pow(10.0, 0.78 * pH - 5.0);
            double f1 = 2.8 * Math.Sqrt(s / 35.0) * Math.Pow(10.0, 4.0 - 1245.0 / theta);

            // Magnesium sulphate
            double a2 = 21.44 * s / c * (1.0 + 0.025 * t);
            double p2 = 1.0 - 1.37e-4 * d + 6.2e-9 * d * d;
            double f2 = 8.17 * Math.Pow(10.0, 8.0 - 1990.0 / theta) / (1.0 + 0.0018 * (s - 35.0));

            // Pure water
            double a3 = t <= 20.0
                ? 4.937e-4 - 2.59e-5 * t + 9.11e-7 * t * t - 1.50e-8 * t * t * t
                : 3.964e-4 - 1.146e-5 * t + 1.45e-7 * t * t - 6.5e-10 * t * t * t;
            double p3 = 1.0 - 3.83e-5 * d + 4.9e-10 * d * d;

            double ff = f * f;
            double alpha = a1 * f1 * ff / (f1 * f1 + ff) + a2 * p2 * f2 * ff / (f2 * f2 + ff) + a3 * p3 * ff;

            return alpha / 1000.0;
        }

        private void CreateModelResults()
        {
            AddResult(ModelResultId.FirstCellPosition, CommonStrings.ModelResult_FirstCellRange, "m", typeof(double), new Limits(0, double.MaxValue, 0), UnitsType.Meters);
            AddResult(ModelResultId.LastCellPosition, CommonStrings.ModelResult_LastCellRange, "m", typeof(double), new Limits(0, double.MaxValue, 0), UnitsType.Meters);
            AddResult(ModelResultId.MaximumBottomTrackRange, "Maximum bottom track range", "m", typeof(double), new Limits(0, double.MaxValue, 0), UnitsType.Meters);
            AddResult(ModelResultId.MaximumProfilingRange, CommonStrings.ModelResult_MaxProfilingRange, "m", typeof(double), new Limits(0, double.MaxValue, 0), UnitsType.Meters);
            AddResult(ModelResultId.ProfilingStandardDeviation, CommonStrings.StandardDeviation, "m/s", typeof(double), new Limits(0, double.MaxValue, 0), UnitsType.MetersPerSecond);
            AddResult(ModelResultId.EnsembleSizeInBytes, CommonStrings.ModelResult_EnsembleSize, "bytes", typeof(Memory), new Limits(0, double.MaxValue, 0), UnitsType.Bytes);
            AddResult(ModelResultId.DataPerNBBurstInBytes, "Data per NB burst", "bytes", typeof(Memory), new Limits(0, double.MaxValue, 0), UnitsType.Bytes);
            AddResult(ModelResultId.DataPerBBBurstInBytes, "Data per BB burst", "bytes", typeof(Memory), new Limits(0, double.MaxValue, 0), UnitsType.Bytes);
            AddResult(ModelResultId.DataPerInterleavedEnsembleInBytes, "Data per interleaved ensemble", "bytes", typeof(Memory), new Limits(0, double.MaxValue, 0), UnitsType.Bytes);
            AddResult(ModelResultId.DataPerInterleavedBurstInBytes, "Data per interleaved burst", "bytes", typeof(Memory), new Limits(0, double.MaxValue, 0), UnitsType.Bytes);
            AddResult(ModelResultId.DeploymentMemoryUsedInBytes, "Memory used", "bytes", typeof(Memory), new Limits(0, double.MaxValue, 0), UnitsType.Bytes);
            AddResult(ModelResultId.PowerUsage, "Power usage", "Wh", typeof(double), new Limits(0, double.MaxValue, 0), UnitsType.WattHour);
            AddResult(ModelResultId.BatteryPackUsage, "Battery pack usage", "%", typeof(double), new Limits(0, double.MaxValue, 0), UnitsType.None);
            AddResult(ModelResultId.MaximumDeploymentDuration, "Maximum deployment duration", "days", typeof(double), new Limits(0, double.MaxValue, 0), UnitsType.Days);
            AddResult(ModelResultId.Transmit, CommonStrings.ModelResult_Transmit, "m", typeof(double), new Limits(0, double.MaxValue, 0), UnitsType.Meters);
            AddResult(ModelResultId.MinimumPingInterval, "Minimum ping interval", "s", typeof(double), new Limits(0, double.MaxValue, 0), UnitsType.Seconds);
            AddResult(ModelResultId.PingInterval, "Ping interval", "s", typeof(double), new Limits(0, double.MaxValue, 0), UnitsType.Seconds);
            AddResult(ModelResultId.MinimumEnsembleInterval, "Minimum ensemble interval", "s", typeof(double), new Limits(0, double.MaxValue, 0), UnitsType.Seconds);
            AddResult(ModelResultId.EnsembleInterval, "Ensemble interval", "s", typeof(double), new Limits(0, double.MaxValue, 0), UnitsType.Seconds);
            AddResult(ModelResultId.WPPingTime, "Water profile ping time", "ms", typeof(double), new Limits(0, double.MaxValue, 0), UnitsType.None);
            AddResult(ModelResultId.BTPingTime, "Bottom track ping time", "ms", typeof(double), new Limits(0, double.MaxValue, 0), UnitsType.None);
            AddResult(ModelResultId.VPPingTime, "Vertical profile ping time", "ms", typeof(double), new Limits(0, double.MaxValue, 0), UnitsType.None);
            AddResult(ModelResultId.VRPingTime, "Vertical range ping time", "ms", typeof(double), new Limits(0, double.MaxValue, 0), UnitsType.None);
            AddResult(ModelResultId.SerialOutputTime, "Serial output time", "ms", typeof(double), new Limits(0, double.MaxValue, 0), UnitsType.None);
            AddResult(ModelResultId.DeploymentDurationPerBatteryPack, "Deployment duration per battery pack", "days", typeof(double), new Limits(0, double.MaxValue, 0), UnitsType.Days);
        }

        private void AddResult(ModelResultId id, string name, string unit, Type objType, Limits limits, UnitsType baseUnit)
        {
            ModelResults.Add(new ModelResult(id, name, unit, objType, limits, string.Empty, baseUnit));
        }
    }
}
