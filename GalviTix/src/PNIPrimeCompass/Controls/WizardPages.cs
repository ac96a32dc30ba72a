/*
 * Provides a tab control whose tab headers are hidden at run time, so its pages act as wizard
 * steps that only change when code selects a page. In the designer the tabs still show, so pages
 * can be edited there.
 */
using System.Windows.Forms;

namespace GalviTix.PNIPrimeCompass.Controls {
    public partial class WizardPages : TabControl {
        #region Constructor

        public WizardPages() {
            InitializeComponent();
            LocalizeControl();
        }

        #endregion

        #region Protected Methods

        protected override void WndProc( ref Message m ) {
            // Answering TCM_ADJUSTRECT with 1, without passing it to the base, keeps the tab strip
            // from taking space, so the page fills the control and no headers are drawn.
            if( m.Msg == 0x1328 && !DesignMode ) { // TCM_ADJUSTRECT
                m.Result = (System.IntPtr)1;
            } else {
                base.WndProc( ref m );
            }
        }

        protected override void OnKeyDown( KeyEventArgs ke ) {
            // Swallowing Ctrl+Tab, Ctrl+PageUp and Ctrl+PageDown stops the keyboard from moving
            // between pages. All other keys go on to the base handler.
            if( ke.Control && ( ke.KeyCode == Keys.Tab || ke.KeyCode == Keys.PageUp || ke.KeyCode == Keys.PageDown ) )
                return;
            base.OnKeyDown( ke );
        }

        #endregion

        #region Private Methods

        private void LocalizeControl() {

        }

        #endregion
    }
}
