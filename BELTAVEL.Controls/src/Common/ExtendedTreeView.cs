/*
 * A tree view whose horizontal scrollbar can be suppressed through a window style flag added when
 * the native handle is created.
 */
using System.Windows.Forms;

namespace BELTAVEL.Controls.Common
{
    public class ExtendedTreeView : TreeView
    {
        private bool _horizontalScrollbar = true;
        public bool HorizontalScrollbar
        {
            get { return _horizontalScrollbar; }
            set
            {
                _horizontalScrollbar = value;
                // The style is read only when the handle is created: in design mode or once the
                // handle exists it is rebuilt at once, since Invalidate alone does not reapply it.
                if (DesignMode || IsHandleCreated)
                {
                    RecreateHandle();
                    return;
                }
                Invalidate();
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (!_horizontalScrollbar)
                {
                    cp.Style |= 0x8000; // TVS_NOHSCROLL
                }

                return cp;
            }
        }
    }
}
