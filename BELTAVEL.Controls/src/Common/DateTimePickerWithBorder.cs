/*
 * A date picker with a custom border painted over the native control after each WM_PAINT. Unlike
 * the combo box, the border always uses BorderColor, whether the control is enabled or not.
 * Setting either border property invalidates the control so the new border shows on the next
 * paint.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Diagnostics.CodeAnalysis;

namespace BELTAVEL.Controls.Common
{
    public class DateTimePickerWithBorder : DateTimePicker
    {
        Color _borderColor = Color.Black;
        ButtonBorderStyle _borderStyle = ButtonBorderStyle.Solid;

        static int WM_PAINT = 0x0F;

        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT)
            {
                using (Graphics g = Graphics.FromHwnd(Handle))
                {
                    Rectangle rect = new Rectangle(0, 0, Width, Height);
                    ControlPaint.DrawBorder(g, rect, _borderColor, _borderStyle);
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

        public ButtonBorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                Invalidate();
            }
        }
    }
}
