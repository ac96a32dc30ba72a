/*
 * Live view of the newest ensemble a session decoded: type, number, time, attitude, temperature,
 * sound speed, cells and the first cell's velocity in each beam. Update is called on the port's receive
 * thread; it only keeps the newest ensemble and posts one refresh to the UI thread, so ensembles
 * arriving faster than the screen repaints are skipped rather than queued.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using BELTAVEL.AdvancedControls.Controls;
using BELTAVEL.Data.PDDriver;

namespace GalviTix.Controls
{
    public partial class EnsembleDisplayControl : UserControl
    {
        private Ensemble _newest;
        private bool _refreshPending;
        private readonly object _lock = new object();
        private int _count;

        public EnsembleDisplayControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the ensemble and asks the UI thread to show it; safe to call from any thread.
        /// </summary>
        public void Update(Ensemble ens)
        {
            if (ens == null) return;
            lock (_lock)
            {
                _newest = ens;
                _count++;
                if (_refreshPending) return;
                _refreshPending = true;
            }
            if (InvokeRequired)
            {
                if (!IsHandleCreated || IsDisposed)
                {
                    lock (_lock) { _refreshPending = false; }
                    return;
                }
                try
                {
                    BeginInvoke(new Action(ShowNewest));
                }
                catch (InvalidOperationException)
                {
                    lock (_lock) { _refreshPending = false; }
                }
            }
            else
            {
                ShowNewest();
            }
        }

        private void ShowNewest()
        {
            Ensemble ens;
            int count;
            lock (_lock)
            {
                ens = _newest;
                count = _count;
                _refreshPending = false;
            }
            if (ens == null || IsDisposed) return;

            itemCount.Value = count.ToString();
            itemType.Value = ens.Id == 0x7F7F ? "PD0" : ens.Id == 0x7D ? "PD4" : ens.Id == 0x17D ? "PD5" : "0x" + ens.Id.ToString("X4");
            itemBytes.Value = ens.Length.ToString();

            PD0Ensemble pd0 = ens as PD0Ensemble;
            VariableLeader vl = pd0 != null ? pd0.VariableLeader : null;
            FixedLeader fl = pd0 != null ? pd0.FixedLeader : null;
            ProfileDouble vel = pd0 != null ? pd0.VelocityProfile : null;

            itemNumber.Value = vl != null ? vl.EnsembleNumber.ToString() : "-";
            itemDate.Value = vl != null ? new DateTime(vl.Timestamp).ToString("yyyy/MM/dd", CultureInfo.InvariantCulture) : "-";
            itemTime.Value = vl != null ? new DateTime(vl.Timestamp).ToString("HH:mm:ss.ff", CultureInfo.InvariantCulture) : "-";
            itemHeading.Value = vl != null ? vl.Heading.ToString("F2") : "-";
            itemPitch.Value = vl != null ? vl.Pitch.ToString("F2") : "-";
            itemRoll.Value = vl != null ? vl.Roll.ToString("F2") : "-";
            itemTemperature.Value = vl != null ? vl.Temperature.ToString("F2") : "-";
            itemSoundSpeed.Value = vl != null ? vl.SpeedOfSound.ToString("F1") : "-";
            itemCells.Value = fl != null ? fl.DepthCells + " x " + fl.DepthCellSize.ToString("F2") : "-";
            itemBeams.Value = fl != null ? fl.Beams.ToString() : "-";
            TabularDataItem[] beams = { itemBeam1, itemBeam2, itemBeam3, itemBeam4 };
            for (int beam = 0; beam < beams.Length; beam++)
            {
                bool has = vel != null && vel.Cells > 0 && beam < vel.Beams;
                beams[beam].Value = has ? vel.Profile(0, beam).ToString("F3") : "-";
            }
        }
    }
}
