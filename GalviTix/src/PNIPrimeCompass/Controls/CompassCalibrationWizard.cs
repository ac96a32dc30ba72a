/*
 * Hosts the three calibration pages (start, step-by-step and results) and chooses which one is
 * visible from the manager's Step value each time the manager raises its change event. Step -1
 * selects the start page and step 12 selects the results page. Any other step selects the step
 * page and refreshes it. Assigning a manager passes the same instance to every page, moves the
 * event subscription over, and syncs the pages at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BELTAVEL.CommonStrings;
using GalviTix.Properties;
using BELTAVEL.Data;

namespace GalviTix.PNIPrimeCompass.Controls
{
    public partial class CompassCalibrationWizard : UserControl
    {
        /// <summary>
        /// Holds the same manager that the setter passes on to each child page.
        /// </summary>
        public PniCompassCalManager _compassCalManager = null;

        public CompassCalibrationWizard()
        {
            InitializeComponent();

            LocalizeControl();
        }

        public PniCompassCalManager CompassCalManager 
        {
            get { return _compassCalManager; }
            set {

                if (_compassCalManager != null)
                {
                    // The handler is removed from the old manager so that a replaced manager can
                    // no longer switch pages here.
                    _compassCalManager.PniCompassCalManagerChange -= new PniCompassCalManager.PniCompassCalManagerChangeHandler(PniCompassCalManagerChange);
                }
                _compassCalManager = value;
                // The child pages receive the manager before the first refresh below, because that
                // refresh calls into them.
                compassCalibrationStartInstructionsControl1.CompassCalManager = value;
                compassCalibrationNextStepControl1.CompassCalManager = value;
                compassCalibrationResultsControl1.CompassCalManager = value;

                if (value !=null)
                {
                    _compassCalManager.PniCompassCalManagerChange += new PniCompassCalManager.PniCompassCalManagerChangeHandler(PniCompassCalManagerChange);
                    // This runs once right away so the visible page matches the manager's current
                    // step without waiting for an event.
                    PniCompassCalManagerChange();
                }


            }
        }

        /// <summary>
        /// The setter only subscribes and calls this method when the manager is not null.
        /// </summary>
        public void PniCompassCalManagerChange() // Update 
        {
            compassCalibrationStartInstructionsControl1.HideResults();

            

            if(CompassCalManager.Step == -1)
            {
                wizardPages1.SelectedIndex = 0;
                
                // The start page's results are not refreshed while the results page reports a
                // pending factory reset.
                if(!compassCalibrationResultsControl1.FactoryResetPending)
                {
                    compassCalibrationStartInstructionsControl1.UpdateResultsControl();
                }

            }
            else if(CompassCalManager.Step== 12)
            {
                wizardPages1.SelectedIndex = 2;
                compassCalibrationResultsControl1.UpdateScore();
            }
            else
            {
                // The page is switched only when needed, but UpdateStep runs on every change so
                // the step page follows each step.
                if (wizardPages1.SelectedIndex != 1)
                {
                    wizardPages1.SelectedIndex = 1;
                }
                else
                {
                    // Nothing to do here. Things are already set up.
                }
               
                compassCalibrationNextStepControl1.UpdateStep();
            }
        }


        private void CompassCalibrationWizard_SizeChanged(object sender, EventArgs e)
        {
            // The page container is resized to match this control whenever the control changes
            // size.
            wizardPages1.Size = new Size(this.Size.Width, this.Size.Height);
        }

        private void LocalizeControl()
        {
        }
    }
}
