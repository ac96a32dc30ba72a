/*
 * Shows one step of the compass calibration: a title with the one-based step number, an
 * instructions panel drawn for the fixture and up-looking setup, and buttons to take a sample,
 * abort or play a training video. All state comes from the PniCompassCalManager assigned to
 * CompassCalManager. Assigning it refreshes the step, and every paint re-reads WithFixture,
 * UpLooking and Step, so the panel follows the manager as it advances. Taking a sample calls
 * NextCalibrationStep while both action buttons are disabled, and a failure shows LastError.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

using BELTAVEL.CommonStrings;

namespace GalviTix.PNIPrimeCompass.Controls
{
    public partial class CompassCalibrationNextStepControl : UserControl
    {
        /// <summary>
        /// True whenever no sample is being taken; the click handler returns early while it is
        /// false, so a second request does not start another NextCalibrationStep call.
        /// </summary>
        bool done;

        public CompassCalibrationNextStepControl()
        {
            InitializeComponent();
            LocalizeControl();
            done = true;
        }

        public PniCompassCalManager _compassCalManager = null;
        /// <summary>
        /// Assigning a non-null manager immediately refreshes the title, instructions and video
        /// label. UpdateStep, OnPaint and the click handlers all dereference the manager, so it has
        /// to be set before the control is painted or clicked.
        /// </summary>
        public PniCompassCalManager CompassCalManager
        {
            get { return _compassCalManager; }
            set
            {
                _compassCalManager = value;
                if (value != null)
                    UpdateStep();
            }
        }

        public void UpdateStep()
        {
            // Step is zero-based, so Step 3 gives the title step 4.
            int displayStep = CompassCalManager.Step + 1;
            labelTitle.Text = string.Format(BELTAVEL.CommonStrings.CommonStrings.Step, displayStep.ToString());
            instructionsControl.WithFixture = _compassCalManager.WithFixture;
            instructionsControl.UpLooking = _compassCalManager.UpLooking;
            instructionsControl.Refresh();
            // With a fixture the label points to the website; otherwise displayStep 1 to 4 gives
            // "(1 - 4)" and 5 and up gives "(5 - 12)", so Step 4 shows step 5 with "(5 - 12)".
            buttonVideo.Text = BELTAVEL.CommonStrings.CommonStrings.Video + (_compassCalManager.WithFixture ? " (website)" : (displayStep <= 4 ? "(1 - 4)" : "(5 - 12)"));
        }

        private void buttonNextStep_Click(object sender, EventArgs e)
        {
            // Both buttons are disabled before the check and re-enabled on every path.
            buttonStartCalibration.Enabled = false;
            buttonAbort.Enabled = false;

            if (!done)
            {
                buttonStartCalibration.Enabled = true;
                buttonAbort.Enabled = true;
                return;
            }

            done = false;
            if (!CompassCalManager.NextCalibrationStep())
            {
                MessageBoxEx.Error(CompassCalManager.LastError);
            }
            done = true;

            // always re-enable buttons
            buttonStartCalibration.Enabled = true;
            buttonAbort.Enabled = true;
        }

        private void buttonAbort_Click(object sender, EventArgs e)
        {
            CompassCalManager.AbortCalibartion();

            // display calibration results
            string message = string.Empty;
            CompassCalManager.GetCalResults(ref message);
        }

        private void buttonVideo_Click(object sender, EventArgs e)
        {
            // Without a fixture, Step 0 to 3 picks CalStep1_4.wmv from the application folder and
            // later steps pick CalStep5_12.wmv, matching the ranges in the label built by
            // UpdateStep.
            if (_compassCalManager.WithFixture)
            {
                try
                {
                    System.Diagnostics.Process.Start("https://youtu.be/atwjp0vwRd4");
                }
                catch (Exception)
                {
                    MessageBoxEx.Error(BELTAVEL.CommonStrings.CommonStrings.Err_ProblemOpeningBrowser);
                }
            }
            else
            {
                // build the full path to the training video we need.
                string sVideoFile = AppDomain.CurrentDomain.BaseDirectory + "CalStep" + ((CompassCalManager.Step < 4) ? "1_4.wmv" : "5_12.wmv");

                // first check to see if the file exists at all
                if (!File.Exists(sVideoFile))
                {
                    MessageBoxEx.Error(string.Format("{0} - {1}", BELTAVEL.CommonStrings.CommonStrings.Err_FileNotFound, sVideoFile));
                    return;
                }
                try
                {
                    Process.Start(sVideoFile);
                }
                catch (Exception)
                {
                    // The file is checked again here to tell a missing player or file association
                    // apart from a file that vanished after the first check.
                    MessageBoxEx.Error(File.Exists(sVideoFile) ? BELTAVEL.CommonStrings.CommonStrings.Err_WindowsMediaPlayerNotFound : string.Format(BELTAVEL.CommonStrings.CommonStrings.Err_FileDoesNotExist, sVideoFile));
                }
            }
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            // Each paint copies the manager's setup flags into the instructions panel, then has it
            // draw the one-based step with this control's paint arguments.
            int displayStep = CompassCalManager.Step + 1;

            instructionsControl.WithFixture = _compassCalManager.WithFixture;
            instructionsControl.UpLooking = _compassCalManager.UpLooking;

            instructionsControl.UpdateStep(displayStep, e);
        }

        /// <summary>
        /// Replaces the designer texts of Abort and Take Sample with localized strings; called
        /// right after InitializeComponent.
        /// </summary>
        private void LocalizeControl()
        {
            buttonAbort.Text = BELTAVEL.CommonStrings.CommonStrings.Abort;
            buttonStartCalibration.Text = BELTAVEL.CommonStrings.CommonStrings.TakeSample;
        }
    }
}
