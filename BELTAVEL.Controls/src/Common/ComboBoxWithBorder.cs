/*
 * A combo box that draws its own items and a one-pixel-style border over the native control. After
 * the base handles WM_PAINT, a border is drawn over the whole control, grey when disabled. Items
 * are drawn by hand so that an item exposing a Valid property set to false shows in red. The
 * border properties repaint the control when set.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

namespace BELTAVEL.Controls.Common
{
    public class ComboBoxWithBorder : ComboBox
    {
        Color _borderColor = Color.Black;
        ButtonBorderStyle _borderStyle = ButtonBorderStyle.Solid;

        public ComboBoxWithBorder()
            : base()
        {
            this.IntegralHeight = false;
            // Owner drawing is what routes item rendering through OnDrawItem; IntegralHeight off
            // stops the drop-down from snapping its height to whole items.
            this.DrawMode = DrawMode.OwnerDrawVariable;
            BackColor = Color.White;
        }

        private static readonly int WM_PAINT = 0x0F;

        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        protected override void WndProc(ref Message m)
        {
            // The border must come after the base paint, or the native drawing would cover it.
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT)
            {
                using (Graphics g = Graphics.FromHwnd(Handle))
                {
                    Rectangle rect = new Rectangle(0, 0, Width, Height);
                    ControlPaint.DrawBorder(g, rect, Enabled ? _borderColor : Color.Gray, _borderStyle);
                }
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Item height is recomputed on every draw from the font's height for a single
            // character plus 2 pixels; set only when it changes, since setting it repaints.
            int itemHeight = TextRenderer.MeasureText("1", Font).Height + 2;
            if (ItemHeight != itemHeight)
                ItemHeight = itemHeight;
            e.DrawBackground();

            // An index of -1 (nothing to draw, e.g. no selection) or one past the end draws only
            // the background.
            if (e.Index < 0 || Items.Count <= e.Index)
                return;

            if (!Enabled)
            {
                //give us a disabled gray background
                using (System.Drawing.SolidBrush br = new SolidBrush(Color.WhiteSmoke))
                {
                    e.Graphics.FillRectangle(br, e.Bounds);
                }
            }

            object o = Items[e.Index];
            bool valid = true;
            // Any item type with a Valid property is checked through reflection; that property
            // must be a bool or the cast throws.
            if (o.GetType().GetProperty("Valid") != null)
            {
                valid = (bool)o.GetType().GetProperty("Valid").GetValue(o, null);
            }
            string text = o.ToString();
            // Invalid wins over disabled: an invalid item stays red even when the control is
            // disabled.
            Color textColor = !valid ? Color.Red : (Enabled ? e.ForeColor : Color.Gray);
            SolidBrush b = new SolidBrush(textColor);
            Font f = Font;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            TextRenderer.DrawText(e.Graphics, text, f, e.Bounds, textColor, TextFormatFlags.Default | TextFormatFlags.SingleLine);
            b.Dispose();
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
