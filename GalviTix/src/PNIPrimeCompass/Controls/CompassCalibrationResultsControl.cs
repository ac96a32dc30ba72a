/*
 * Shows the calibration score held by the manager and offers to save it to the instrument,
 * recalibrate, restore factory defaults or abort, each action delegating to the shared
 * PniCompassCalManager. UpdateScore must be called once the manager holds CalibrationData.
 */
using System;
using System.Windows.Forms;

namespace GalviTix.PNIPrimeCompass.Controls
{
    public partial class CompassCalibrationResultsControl : UserControl
    {
        public CompassCalibrationResultsControl()
        {
            InitializeComponent();
            LocalizeControl();
        }

        public PniCompassCalManager CompassCalManager { get; set; }
        public bool FactoryResetPending { get; set; }

        public void UpdateScore()
        {
            resultsControl.SetScore(CompassCalManager.CalibrationData);
            // Save is hidden only when the status is Failed; any other status lets the result be
            // written to the instrument.
            buttonSave.Visible = CompassCalManager.CalibrationData.Status != CalibrationStatus.Failed;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            CompassCalManager.SaveCalibration();
        }

        private void buttonReCalibrate_Click(object sender, EventArgs e)
        {
            CompassCalManager.StartCalibartion();
        }

        private void buttonFactoryDefault_Click(object sender, EventArgs e)
        {
            // first, abort the calibration
            FactoryResetPending = true;
            // FactoryResetPending is true only while AbortCalibartion runs, so code reading the
            // property during the abort can tell a factory reset follows; it is cleared before
            // RestoreToFactoryDefaults.
            CompassCalManager.AbortCalibartion();
            FactoryResetPending = false;

            // now restore to Factory
            CompassCalManager.RestoreToFactoryDefaults();

            // display calibration results
            string message = string.Empty;
            // Results are requested only after the restore has run.
            CompassCalManager.GetCalResults(ref message);
        }

        private void buttonAbort_Click(object sender, EventArgs e)
        {
            CompassCalManager.AbortCalibartion();

            // display calibration results
            string message = string.Empty;
            CompassCalManager.GetCalResults(ref message);
        }

        /// <summary>
        /// Replaces the designer texts of all four buttons with localized strings.
        /// </summary>
        private void LocalizeControl()
        {
            buttonAbort.Text = BELTAVEL.CommonStrings.CommonStrings.Abort;
            buttonRecalibrate.Text = BELTAVEL.CommonStrings.CommonStrings.ReCalibrate;
            buttonFactoryDefault.Text = BELTAVEL.CommonStrings.CommonStrings.FactoryDefault;
            buttonSave.Text = BELTAVEL.CommonStrings.CommonStrings.SaveToADCP;
        }
    }
}
