/*
 * A flow layout panel with double buffering and full user painting in WM_PAINT, to cut flicker
 * when it redraws.
 */
using System.Windows.Forms;

namespace BELTAVEL.Controls.Common
{
    public class FlowLayoutPanelWithVScollBar : FlowLayoutPanel
    {
        public FlowLayoutPanelWithVScollBar()
        {
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
        }
    }
}
