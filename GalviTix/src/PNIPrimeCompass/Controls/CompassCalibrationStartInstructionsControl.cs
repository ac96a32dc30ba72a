/*
 * Lets the technician choose fixture or no-fixture calibration, start a calibration, restore
 * factory defaults and save results, all through one shared PniCompassCalManager. Each action
 * first makes sure the instrument link is open, connecting and calling CheckTime if it is not.
 * After a reset, or when the wizard asks, the control reads calibration results back from the
 * manager and shows or hides the status line, the save button and the score panel according to the
 * calibration status.
 */
namespace GalviTix.PNIPrimeCompass.Controls
{
    using System;
    using System.Windows.Forms;
    using BELTAVEL.AdvancedControls;
    using BELTAVEL.CommonStrings;
    using GalviTix;


    public partial class CompassCalibrationStartInstructionsControl : UserControl
    {
        /// <summary>
        /// The wizard hands this same manager instance to all three of its pages, so fixture choice
        /// and results are shared between them.
        /// </summary>
        public PniCompassCalManager _compassCalManager = null;

        public CompassCalibrationStartInstructionsControl()
        {
            InitializeComponent();

            LocalizeControl();
        }

        public PniCompassCalManager CompassCalManager
        {
            get { return _compassCalManager; }
            set {
                // The field is assigned before the radio buttons are changed, because changing
                // Checked fires the CheckedChanged handlers, which write WithFixture back through
                // this property. A null value leaves the radio buttons as they are.
                _compassCalManager = value;
                if (value != null)
                {
                    radioButtonWithFixture.Checked = _compassCalManager.WithFixture;
                    radioButtonWithoutFixture.Checked = !_compassCalManager.WithFixture;
                }
            }
        }

        private void radioButtonUpLooking_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void radioButtonDownLooking_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void radioButtonWithFixture_CheckedChanged(object sender, EventArgs e)
        {
            // One toggle fires both this handler and the one for the other button, and both write
            // the same value, so the order they run in makes no difference.
            CompassCalManager.WithFixture = radioButtonWithFixture.Checked;
        }

        private void radioButtonWithoutFixture_CheckedChanged(object sender, EventArgs e)
        {
            CompassCalManager.WithFixture = !radioButtonWithoutFixture.Checked;
        }

        bool PrepareForCal()
        {
            // Connecting and the time check happen only when the link is closed, so an already
            // open connection is reused as it is.
            if (!CompassCalManager.AdcpCommunicator.IsOpen)
            {
                string errorText = string.Empty;
                if (!CompassCalManager.Connect(ref errorText))
                {
                    // On a failed connect the error text filled in by Connect is shown, and the
                    // caller does nothing further.
                    MessageBoxEx.Error(errorText);
                    return false;
                }

                CompassCalManager.CheckTime();
            }

            // The open state is read again so that the result reflects the connection after any
            // connect attempt.
            return CompassCalManager.AdcpCommunicator.IsOpen;
        }

        private void buttonStartCalibration_Click(object sender, EventArgs e)
        {
            // The button stays disabled while the handler runs and is enabled again afterwards,
            // whether or not calibration was started.
            buttonStartCalibration.Enabled = false;

            if (CompassCalManager != null && PrepareForCal()) // PrepareForCal sets up a connection and sets the time
            {
                CompassCalManager.StartCalibartion();
            }
            
            buttonStartCalibration.Enabled = true;
        }

        private void buttonFactoryDefault_Click(object sender, EventArgs e)
        {
            if (CompassCalManager != null && PrepareForCal()) // PrepareForCal sets up a connection and sets the time
            {
                // Any running calibration is aborted before the factory reset is sent.
                CompassCalManager.AbortCalibartion();

                if (CompassCalManager.RestoreToFactoryDefaults())
                {
                    MessageBoxEx.Info(CommonStrings.CompassCalFactoryDefaults, CommonStrings.Success);
                }
                else
                {
                    MessageBoxEx.Warning(CommonStrings.Warn_FailedSendCommand + " 'AR'");
                }

                // Results are read back after both success and failure so the status line shows
                // what the instrument now reports.
                GetCalResults();
            }

        }

        private void GetCalResults()
        {
            string ErrorMsg = string.Empty;

            if (!CompassCalManager.GetCalResults(ref ErrorMsg))
            {
                // If the read fails, the error message is dropped and the display keeps its
                // current contents.
                return;
            }
            UpdateResultsControl();
        }

        /// <summary>
        /// Called directly by the wizard when it returns to this page. It fetches results again and
        /// ignores whether the fetch succeeded, then shows whatever CalibrationData now holds.
        /// </summary>
        public void UpdateResultsControl()
        {
            string ErrorMsg = string.Empty;
            CompassCalManager.GetCalResults(ref ErrorMsg);

            CalibrationData CalData = CompassCalManager.CalibrationData;
            if (CalData.Status == CalibrationStatus.Unknown)
            {
                labelStatus.Visible = false;
                buttonSaveToFile.Visible = false;
                // Don't show results.
            }
            else
            {
                labelStatus.Visible = true;

                CalibrationData CalDat = CompassCalManager.CalibrationData;
                // After a factory reset the reset time is shown. Otherwise the calibration time is
                // shown.
                string time = CalDat.Status == CalibrationStatus.FactoryDefaults ? CalDat.MagCalResetTime : CalDat.MagCalTime;
                // An all-zero time string is shown as not calibrated and is not passed to
                // FormatTime.
                if (time == "00000000000000")
                {
                    labelStatus.Text = CommonStrings.Info_CompassNotCalibrated;
                }
                else
                {
                    time = CalibrationData.FormatTime(time);

                    // For example, a FactoryDefaults status with a real reset time produces the
                    // restored-on text plus the formatted time, the save button shows, and the
                    // score panel stays hidden further below.
                    string labelStr = CalDat.Status == CalibrationStatus.FactoryDefaults ? CommonStrings.Info_CompassRestoredOn : CommonStrings.Info_CompassCalibratedOn;

                    labelStatus.Text = labelStr + " " + time;
                }

                buttonSaveToFile.Visible = true;
            }

            //If the cal state is factory default, don't show results
            if ((CompassCalManager.CalibrationData.Status == CalibrationStatus.FactoryDefaults) || (CompassCalManager.CalibrationData.Status == CalibrationStatus.Unknown))
            {
                // The score panel is shown only for a status that is neither FactoryDefaults nor
                // Unknown.
                resultsControl.Visible = false;
                return;
            }
            resultsControl.Visible = true;
            resultsControl.SetScore(CompassCalManager.CalibrationData);
        }

        private void SaveResults()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = CommonStrings.TextDocuments + " (*.txt)|*.txt";
            saveFileDialog.Title = CommonStrings.SaveResultsAs;
            saveFileDialog.RestoreDirectory = true;

            DateTime date = System.DateTime.Now;
            string sdate = date.ToShortDateString();
            // The short date is used in the suggested file name, so any slashes are turned into
            // dashes.
            sdate = sdate.Replace('/', '-');

            saveFileDialog.FileName = "SentinelVCompassCal_" + sdate + ".txt";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = saveFileDialog.FileName;
                // ".txt" is added only when the chosen name has no dot at all.
                if (-1 == fileName.IndexOf('.'))
                {
                    fileName += ".txt";
                }

                CompassCalManager.SaveResultsToFile(fileName);

            }

            saveFileDialog.Dispose();


        }

        private void buttonSaveToFile_Click(object sender, EventArgs e)
        {
            SaveResults();
        }

        public void HideResults()
        {
            // The wizard calls this at the start of every manager change. Only the path for the
            // first page can show the results again.
            resultsControl.Visible = false;
        }

        private void LocalizeControl()
        {
            this.labelCalType.Text = CommonStrings.CalibrationType;
            this.radioButtonWithFixture.Text = CommonStrings.WithCalibrationFixture;
            this.radioButtonWithoutFixture.Text = CommonStrings.WithoutCalibrationFixture;
            this.buttonStartCalibration.Text = CommonStrings.StartCalibration;
            this.buttonFactoryDefault.Text = CommonStrings.FactoryDefault;
            this.buttonSaveToFile.Text = CommonStrings.SaveToFile;
            this.labelTitle.Text = CommonStrings.CompassCal_Instructions;
            // The four instruction strings are joined with a blank line between each pair.
            this.labelInstructions.Text =
            CommonStrings.CompassCal_Instruction1 + Environment.NewLine + Environment.NewLine +
            CommonStrings.CompassCal_Instruction2 + Environment.NewLine + Environment.NewLine +
            CommonStrings.CompassCal_Instruction3 + Environment.NewLine + Environment.NewLine +
            CommonStrings.CompassCal_Instruction4;

        }
    }
}
