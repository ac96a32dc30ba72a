/*
 * Draws a button clipped to a rounded rectangle with a border. Each paint draws the normal button,
 * builds a rounded path from the control's size, sets the control's region to it so the corners
 * are cut away, and then strokes the path with BorderColor and BorderWidth.
 */
namespace BELTAVEL.Controls.Common
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class RoundedButton : Button
    {
        [Category("Custom")]
        public Color BorderColor { get; set; }

        [Category("Custom")]
        public float BorderWidth { get; set; }

        private GraphicsPath GetRoundPath(RectangleF Rect, int radius)
        {
            // Each corner arc sits in a radius-by-radius box, so r2 is where the straight edges
            // meet the arcs: with a radius of 50, the edges start 25 pixels from each corner.
            float r2 = radius / 2f;

            GraphicsPath GraphPath = new GraphicsPath();

            GraphPath.AddArc(Rect.X, Rect.Y, radius, radius, 180, 90);
            GraphPath.AddLine(Rect.X + r2, Rect.Y, Rect.Width - r2, Rect.Y);
            GraphPath.AddArc(Rect.X + Rect.Width - radius, Rect.Y, radius, radius, 270, 90);
            GraphPath.AddLine(Rect.Width, Rect.Y + r2, Rect.Width, Rect.Height - r2);
            GraphPath.AddArc(Rect.X + Rect.Width - radius, Rect.Y + Rect.Height - radius, radius, radius, 0, 90);
            GraphPath.AddLine(Rect.Width - r2, Rect.Height, Rect.X + r2, Rect.Height);
            GraphPath.AddArc(Rect.X, Rect.Y + Rect.Height - radius, radius, radius, 90, 90);
            GraphPath.AddLine(Rect.X, Rect.Height - r2, Rect.X, Rect.Y + r2);
            GraphPath.CloseFigure();

            return GraphPath;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            RectangleF Rect = new RectangleF(0, 0, this.Width, this.Height);
            GraphicsPath GraphPath = GetRoundPath(Rect, 50);
            // The region is rebuilt on every paint, so it follows the current Width and Height
            // after a resize.
            this.Region = new Region(GraphPath);

            using (Pen pen = new Pen(BorderColor, BorderWidth))
            {
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                e.Graphics.InterpolationMode = InterpolationMode.High;
                // Inset keeps the stroke inside the path, so clipping to the region does not cut
                // off the outer half of the border.
                pen.Alignment = PenAlignment.Inset;
                e.Graphics.DrawPath(pen, GraphPath);
            }

            GraphPath.Dispose();
        }
    }
}
