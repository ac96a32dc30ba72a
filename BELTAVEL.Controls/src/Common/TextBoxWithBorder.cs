/*
 * A text box with a custom border painted over the native control after each WM_PAINT, in
 * BorderColor. Setting the border colour invalidates the control so the new border shows on the
 * next paint.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BELTAVEL.Controls.Common
{
    public class TextBoxWithBorder : TextBox
    {
        Color _borderColor = Color.Black;

        static int WM_PAINT = 0x0F;

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT)
            {
                using (Graphics g = Graphics.FromHwnd(Handle))
                {
                    Rectangle rect = new Rectangle(0, 0, Width, Height);
                    ControlPaint.DrawBorder(g, rect, _borderColor, ButtonBorderStyle.Solid);
                }
            }
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                Invalidate();
            }
        }
    }
}
