/*
 * Document window that plays back a PD0 file: the session reads the file in the background and
 * every decoded ensemble is counted and shown in the ensemble display, so the last one stays in
 * view; when the read completes the status line gives the total.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using BELTAVEL.AdvancedControls.Business;
using BELTAVEL.Data.PDDriver;

namespace GalviTix.Controls
{
    public partial class DataDisplayForm : DockContent
    {
        private Session _session;
        private int _ensembles;

        public DataDisplayForm()
        {
            InitializeComponent();
        }

        public Session Session
        {
            get { return _session; }
            set
            {
                if (_session != null)
                {
                    _session.AddEnsemble -= OnAddEnsemble;
                    _session.Pd0Completed -= OnPd0Completed;
                }
                _session = value;
                _ensembles = 0;
                if (_session != null)
                {
                    _session.AddEnsemble += OnAddEnsemble;
                    _session.Pd0Completed += OnPd0Completed;
                }
            }
        }

        /// <summary>
        /// Raised on the reading thread for every PD0 ensemble of the file.
        /// </summary>
        private void OnAddEnsemble(PD0Ensemble ens)
        {
            _ensembles++;
            ensembleDisplayControl.Update(ens);
        }

        private void OnPd0Completed()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(OnPd0Completed));
                return;
            }
            labelStatus.Text = Text + ": " + _ensembles + " ensembles";
        }

        private void DataDisplayForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_session != null)
            {
                _session.InUse = false;
                Session = null;
            }
        }
    }
}
