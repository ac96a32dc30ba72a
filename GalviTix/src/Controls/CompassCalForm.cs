/*
 * Dialog that runs the compass calibration wizard on a session's port. The wizard gets its own
 * calibration manager for that port; closing the dialog aborts a calibration still under way but
 * leaves the port open for the session.
 */
using System.Windows.Forms;
using BELTAVEL.Communications;
using GalviTix.PNIPrimeCompass;

namespace GalviTix.Controls
{
    public partial class CompassCalForm : Form
    {
        private readonly PniCompassCalManager _manager;

        public CompassCalForm(BasePort port)
        {
            InitializeComponent();
            _manager = new PniCompassCalManager(port);
            compassCalibrationWizard.CompassCalManager = _manager;
        }

        private void CompassCalForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_manager.CalibrationInProgress)
            {
                _manager.AbortCalibartion();
            }
        }
    }
}
