/*
 * Draws a side view of a current-profiling instrument's measurement cells over a background
 * picture chosen by deployment type, mapping metres to pixels along a vertical axis. Every
 * property setter, and SetProfileParameters, stores its values and calls Draw. Draw reapplies the
 * layout points, recomputes the pixel scale and rebuilds an offscreen bitmap sized to the client
 * area. The Paint handler only copies that bitmap to the screen. DrawOverlay and its helpers take
 * any Graphics and draw the max-range arrow, the cell stack with first and last labels, and the
 * cell-size legend, but only while Valid is true.
 */
namespace BELTAVEL.Controls.Custom
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Windows.Forms;

    using BELTAVEL.Data;
    using BELTAVEL.Images;

    public class AdcpProfileControl : UserControl
    {
        /// <summary>
        /// Offscreen image that every Draw replaces and the Paint handler copies unscaled. It is
        /// null until the first Draw or Paint.
        /// </summary>
        private Bitmap _graphicsBuffer;
        // Position of ADCP represented on the screen
        private Point ptAdcp;
        /// <summary>
        /// Screen point that stands for totalDisplayDistance. Its Y distance from ptAdcp.Y fixes
        /// the pixels-per-metre scale.
        /// </summary>
        private Point ptTotalDistance;
        /// <summary>
        /// Selects the layout points and background picture in SetApplicationParameters, and where
        /// DrawBinLegend places the legend.
        /// </summary>
        private AdcpApplicationDisplay adcpApplication = AdcpApplicationDisplay.Display_Down_Buoy;
        private double binSize = 10.0;
        private int binCount = 10;
        private double blankingDistance = 0.5;
        private double maxProfilingRange = 80.0;
        /// <summary>
        /// Metres mapped onto the span between ptAdcp and ptTotalDistance. Only
        /// SetProfileParameters changes it.
        /// </summary>
        private double totalDisplayDistance = 120.0;
        /// <summary>
        /// Gates DrawOverlay. SetProfileParameters sets it to true.
        /// </summary>
        private bool valid = false;
        /// <summary>
        /// Width of each cell rectangle and of the legend swatch.
        /// </summary>
        private float binWidthInPixels = 20;
        /// <summary>
        /// Pixels per metre. It is negative when ptTotalDistance lies above ptAdcp, so that
        /// distances grow upward on screen.
        /// </summary>
        private double rangeToPixelScaleFactor = 1.0;
        // Drawing locals
        private Pen penBins = new Pen(Color.White, 1.5f);
        private Brush brushBins = new SolidBrush(Color.FromArgb(150, 255, 255, 255));
        private SolidBrush brushFont = new SolidBrush(Color.RoyalBlue);
        private FontFamily fontFamily = new FontFamily("Segoe UI");
        private Brush backBrush = new SolidBrush(Color.FromArgb(220, 255, 255, 255));
        private IContainer components;

        public AdcpProfileControl()
        {
            this.InitializeComponent();
            this.LocalizeControl();
            this._graphicsBuffer = null;
            // UpdateScaling runs while both points are still (0,0), giving a factor of 0.
            // SetApplicationParameters then sets the points and background picture, and each Draw
            // recomputes the factor from them.
            this.UpdateScaling();
            this.SetApplicationParameters();
        }

        public bool Valid
        {
            get => this.valid;

            set
            {
                this.valid = value;
                this.Draw();
            }
        }

        /// <summary>
        /// Unlike the other profile properties, setting FirstCell does not redraw. The next Draw
        /// picks it up.
        /// </summary>
        public double FirstCell { get; set; }

        /// <summary>
        /// The CellCount, CellSize, Blank and MaxRange setters store the value and redraw at once.
        /// None of them recomputes totalDisplayDistance, so the scale stays as the last
        /// SetProfileParameters call left it.
        /// </summary>
        public int CellCount
        {
            get => this.binCount;

            set
            {
                this.binCount = value;
                this.Draw();
            }
        }

        public double CellSize
        {
            get => this.binSize;

            set
            {
                this.binSize = value;
                this.Draw();
            }
        }

        public double Blank
        {
            get => this.blankingDistance;

            set
            {
                this.blankingDistance = value;
                this.Draw();
            }
        }

        public double MaxRange
        {
            get => this.maxProfilingRange;

            set
            {
                this.maxProfilingRange = value;
                this.Draw();
            }
        }

        private void UpdateScaling()
        {
            // An integer pixel span is divided by metres. Downfacing vessel: (450 - 55) / 120 ≈
            // 3.29 px per m. PAR: (60 - 420) / 120 = -3, so the cells stack upward.
            this.rangeToPixelScaleFactor = (this.ptTotalDistance.Y - this.ptAdcp.Y) / this.totalDisplayDistance;
        }

        /// <summary>
        /// Releases the bitmap and the shared pens, brushes and font family when the control is
        /// collected. Dispose(bool) also releases them when disposing is true.
        /// </summary>
        ~AdcpProfileControl()
        {
            if (this._graphicsBuffer != null)
            {
                this._graphicsBuffer.Dispose();
            }

            this.penBins.Dispose();
            this.brushBins.Dispose();
            this.brushFont.Dispose();
            this.fontFamily.Dispose();
            this.backBrush.Dispose();
        }

        /// <summary>
        /// Draw reapplies SetApplicationParameters, so the new points and background picture take
        /// effect with this redraw.
        /// </summary>
        public void SetApplication(AdcpApplicationDisplay application)
        {
            this.adcpApplication = application;
            this.Draw();
        }

        private void SetApplicationParameters()
        {
            // Each case fixes the instrument point, the far-distance point and the background
            // picture. Any unlisted value falls through to the downfacing-vessel layout.
            switch (this.adcpApplication)
            {
                case AdcpApplicationDisplay.Display_Up_Mounted:
                    this.ptAdcp = new Point(10, 420);
                    this.ptTotalDistance = new Point(10, 60);
                    this.BackgroundImage = BELTAVEL.Images.Properties.Resources.up;
                    break;
                case AdcpApplicationDisplay.Display_Down_Vessel:
                    this.ptAdcp = new Point(10, 110);
                    this.ptTotalDistance = new Point(10, 450);
                    this.BackgroundImage = BELTAVEL.Images.Properties.Resources.down_v;
                    break;
                case AdcpApplicationDisplay.Display_Down_Buoy:
                default:
                    this.ptAdcp = new Point(10, 55);
                    this.ptTotalDistance = new Point(10, 450);
                    this.BackgroundImage = BELTAVEL.Images.Properties.Resources.down;
                    break;
            }
        }

        public void SetProfileParameters(double BinSize, int BinCount, double FirstBin, double BlankingDistance, double MaxProfilingRange)
        {
            // Fields are set directly rather than through the properties, so that only one redraw
            // happens, and only after totalDisplayDistance is updated.
            this.valid = true;
            this.binSize = BinSize;
            this.FirstCell = FirstBin;
            this.binCount = BinCount;
            this.blankingDistance = BlankingDistance;
            this.maxProfilingRange = MaxProfilingRange;
            double lastCell = this.FirstCell + ((this.binCount - 1) * this.binSize);
            // The display spans 5% past the max range plus one cell, or up to the last cell
            // distance if that is larger. Example: size 2, count 20, first 3 and max 40 give
            // lastCell 3 + 19 × 2 = 41 and 1.05 × 40 + 2 = 44, so 44 m. In the downfacing layout
            // that is 395 / 44 ≈ 8.98 px per m.
            this.totalDisplayDistance = Math.Max((1.05 * MaxProfilingRange) + this.binSize, lastCell);
            this.Draw();
        }

        private void AdcpProfileControl_Paint(object sender, PaintEventArgs e)
        {
            // A buffer built here takes the current client size. It is rebuilt whenever its size
            // no longer matches the client area.
            if (this._graphicsBuffer == null || this._graphicsBuffer.Size != this.ClientSize)
            {
                this.Draw(this.ClientSize.Width, this.ClientSize.Height);
            }
            if (this._graphicsBuffer != null)
            {
                e.Graphics.DrawImageUnscaled(this._graphicsBuffer, 0, 0);
            }
        }

        private void Draw() => this.Draw(this.ClientSize.Width, this.ClientSize.Height);

        private void Draw(int width, int height)
        {
            this.SetApplicationParameters();
            this.UpdateScaling();
            if (width <= 0 || height <= 0)
            {
                return;
            }

            if (this._graphicsBuffer != null)
            {
                this._graphicsBuffer.Dispose();
            }

            // Width and height must be positive, because the Bitmap constructor rejects zero,
            // which a collapsed control would pass.
            this._graphicsBuffer = new Bitmap(width, height);

            // Create the new graphics object
            Graphics tg = Graphics.FromImage(this._graphicsBuffer);
            tg.SmoothingMode = SmoothingMode.AntiAlias;
            tg.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            int borderWidth = 2;
            // The border uses ClientRectangle rather than the width and height arguments.
            // Inflating a 219 × 410 client by -2 gives a rectangle at (2, 2) of 215 × 406.
            Rectangle borderLine = this.ClientRectangle;
            borderLine.Inflate(-borderWidth, -borderWidth);
            using (Pen pen = new Pen(Color.Green))
            {
                tg.DrawRectangle(pen, borderLine);
            }

            this.DrawOverlay(tg, width, height);
            tg.Dispose();
        }

        private void DrawOverlay(Graphics graphics, int width, int height)
        {
            // Nothing is drawn until Valid is true. The arrow goes first, so the cells and legend
            // paint over it.
            if (this.Valid)
            {
                this.DrawMaxRange(graphics, width, height);
                this.DrawBins(graphics, width, height);
                this.DrawBinLegend(graphics, width, height);
            }
        }

        private void DrawMaxRange(Graphics graphics, int width, int height)
        {
            float penWidth = 20.5f;
            // The arrow column sits 1.5 pen widths from the right edge: a 219 px width gives 219 -
            // 30.75, truncated to 188.
            int xPos = (int)(width - (1.5 * penWidth));
            using (Pen maxLinePen = new Pen(this.backBrush, penWidth))
            {
                using (Font font = new Font(this.fontFamily, 12.0f))
                {
                    using (StringFormat format = new StringFormat())
                    {
                        maxLinePen.StartCap = LineCap.ArrowAnchor;
                        maxLinePen.EndCap = LineCap.ArrowAnchor;

                        // Vertical
                        int bottom = (int)(this.ptAdcp.Y + (this.rangeToPixelScaleFactor * this.maxProfilingRange));
                        // The arrow runs from the instrument to maxProfilingRange metres away.
                        // With the default layout and a 120 m display, 55 + 3.29 × 80 puts the
                        // bottom near 318. With a negative scale the arrow points upward.
                        graphics.DrawLine(maxLinePen, xPos, this.ptAdcp.Y, xPos, bottom);

                        // Text
                        string text = "Max range = " + Validator.FormatDouble(this.maxProfilingRange, 3, true) + " m";
                        format.FormatFlags = StringFormatFlags.DirectionVertical;
                        format.Alignment = StringAlignment.Center;
                        // Translating to the far corner and turning 180 degrees maps each point
                        // (x, y) to (width - x, height - y). The label therefore lands at x = xPos
                        // + font size, at the arrow's midpoint, and the vertical text reads bottom
                        // to top. ResetTransform drops the rotation for later drawing, but the
                        // text hint set here stays on the Graphics.
                        graphics.TranslateTransform(width, height);
                        graphics.RotateTransform(180);
                        graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                        graphics.DrawString(text, font, this.brushFont, (int)(width - xPos - font.Size), (int)(height - (0.5 * (this.ptAdcp.Y + bottom))), format);
                        graphics.ResetTransform();
                    }
                }
            }
        }

        private void DrawBins(Graphics graphics, int width, int height)
        {
            // Cells are skipped when the count is zero or negative, which also avoids indexing an
            // empty array. They are also skipped when one cell is larger than 10 m.
            if (this.binCount > 0 && this.binSize <= 10)
            {
                RectangleF[] rectBins = new RectangleF[this.binCount];

                float cx = this.ptAdcp.X;

                // The stack starts FirstCell metres from the instrument, and each rectangle steps
                // on by one cell height. With first 3, size 2 and 8.98 px per m, the first top is
                // 55 + 26.9 ≈ 81.9 and each cell is about 18 px tall.
                float cy = (float)(this.ptAdcp.Y + (this.rangeToPixelScaleFactor * this.FirstCell));

                float height2 = (float)(this.binSize * this.rangeToPixelScaleFactor);

                for (int i = 0; i < this.binCount; i++)
                {
                    // Create each bin rounded to pixels to prevent a drawing bug.
                    rectBins[i] = UiHelper.NormalizeRectangle(new RectangleF(cx, cy, this.binWidthInPixels, height2));

                    // Move to the next position
                    cy += height2;
                }

                // Draw the bins
                graphics.DrawRectangles(this.penBins, rectBins);

                this.DrawBinCenter(graphics, width, height, rectBins[0], "First", this.FirstCell);

                // The last cell distance is FirstCell + (count - 1) × size, for example 3 + 19 × 2
                // = 41 m.
                this.DrawBinCenter(graphics, width, height, rectBins[rectBins.Length - 1], "Last", this.FirstCell + ((this.binCount - 1) * this.binSize));
            }
        }

        private void DrawBinCenter(Graphics graphics, int width, int height, RectangleF rect, string label, double distance)
        {
            // Marks the rectangle's centre with a small circle and draws a leader line one cell
            // width to the right. It then prints the label above the value, on a backed box that
            // starts at the line's end.
            float penWidth = rect.Width;
            string text = Validator.FormatDouble(distance, 3, true) + " m";

            // Calculate center
            PointF center = UiHelper.GetRectangleCenter(rect);

            // Draw graphics
            PointF right = new PointF(center.X + penWidth, center.Y);
            float diameter = 1.0f;
            // The circle spans 2 px centred on the rectangle's centre, because diameter is used as
            // the half-width.
            RectangleF circle = new RectangleF(
                center.X - diameter,
                center.Y - diameter,
                2.0f * diameter,
                2.0f * diameter);
            graphics.DrawEllipse(this.penBins, circle);
            graphics.DrawLine(this.penBins, right, center);
            using (Font font = new Font(this.fontFamily, 8.0f))
            {
                using (StringFormat format = new StringFormat())
                {
                    format.Alignment = StringAlignment.Near;

                    // Measure
                    SizeF size1 = graphics.MeasureString(label, font);
                    SizeF size2 = graphics.MeasureString(text, font);
                    // The box is as wide as the wider of the two strings and 3 font sizes tall,
                    // starting 1.5 sizes above the line. At 8 pt with the line at y = 100, it
                    // covers 88 to 112, with the label drawn at 88 and the value at 100.
                    RectangleF rect2 = new RectangleF(
                        right.X,
                        (float)(right.Y - (1.5 * font.Size)),
                        Math.Max(size1.Width, size2.Width),
                        (float)(3.0 * font.Size));

                    // Draw background
                    graphics.FillRectangle(this.backBrush, rect2);
                    graphics.DrawString(label, font, this.brushFont, right.X, (float)(right.Y - (1.5 * font.Size)), format);
                    graphics.DrawString(text, font, this.brushFont, right.X, right.Y, format);
                }
            }
        }

        private void DrawBinLegend(Graphics graphics, int width, int height)
        {
            const float pad = 4.5f;
            // The legend appears only under the same 10 m limit as the cells.
            if (this.binSize <= 10)
            {
                string text = "Cell size = " + Validator.FormatDouble(this.binSize, 3, true) + " m";
                using (Font font = new Font(this.fontFamily, 12.0f))
                {
                    using (StringFormat format = new StringFormat())
                    {
                        using (SolidBrush cornBrush = new SolidBrush(Color.CornflowerBlue))
                        {
                            format.Alignment = StringAlignment.Near;
                            graphics.TextRenderingHint = TextRenderingHint.AntiAlias;

                            float binSizeInPixels = (float)(this.binSize * this.rangeToPixelScaleFactor);
                            // The swatch height uses the absolute scale, so the legend also works
                            // for upward layouts. Its Y only feeds the height here, because the
                            // swatch is later drawn centred on the legend.
                            RectangleF binRect = new RectangleF(
                                pad * 2.0f,
                                height - (2.0f * pad) - Math.Abs(binSizeInPixels),
                                this.binWidthInPixels,
                                Math.Abs(binSizeInPixels));

                            // Size of the text
                            SizeF textSize = graphics.MeasureString(text, font);

                            // Size of the legend
                            float legendWidth = (3.0f * pad) + this.binWidthInPixels + textSize.Width;
                            // The legend is as tall as the swatch plus padding or as the text,
                            // whichever is greater. Size 2 at 8.98 px per m gives max(17.96 + 9,
                            // text height).
                            float legendHeight = Math.Max(binRect.Height + (2.0f * pad), textSize.Height);

                            // Find position
                            float top = 0.0f;
                            // Vessel layouts put the legend in the bottom corner, for example at
                            // 410 - 26.96 - 4.5 ≈ 378.5. The PAR layout puts it at the top.
                            if ((this.adcpApplication == AdcpApplicationDisplay.Display_Down_Buoy) ||
                                (this.adcpApplication == AdcpApplicationDisplay.Display_Down_Vessel))
                            {
                                top = height - legendHeight - pad;
                            }
                            else
                            {
                                top = 0 + pad;
                            }

                            RectangleF legendRect = new RectangleF(pad, top, legendWidth, legendHeight);

                            graphics.FillRectangle(this.backBrush, legendRect);
                            graphics.DrawRectangle(this.penBins, legendRect.X, legendRect.Y, legendRect.Width, legendRect.Height);

                            RectangleF circleBackgroundRect = legendRect;
                            // The coloured strip behind the swatch is the legend inset by half a
                            // pad, narrowed to the swatch width plus one pad, 24.5 px.
                            circleBackgroundRect.Inflate(-pad / 2.0f, -pad / 2.0f);
                            circleBackgroundRect.Width = binRect.Width + pad;
                            graphics.FillRectangle(cornBrush, circleBackgroundRect);
                            graphics.DrawRectangle(this.penBins, binRect.X, UiHelper.GetRectangleCenter(legendRect).Y - (binRect.Height / 2.0f), binRect.Width, binRect.Height);
                            // The text starts one pad right of the swatch, at 9 + 20 + 4.5
                            // truncated to 33, and is vertically centred in the legend.
                            graphics.DrawString(text, font, this.brushFont, (int)(binRect.Right + pad), (int)(UiHelper.GetRectangleCenter(legendRect).Y - (textSize.Height / 2.0f)), format);
                        }
                    }
                }
            }
        }

        private void LocalizeControl()
        {
            // Here you can do any specific translations
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            if (disposing)
            {
                if (this._graphicsBuffer != null)
                {
                    this._graphicsBuffer.Dispose();
                    this._graphicsBuffer = null;
                }

                this.penBins.Dispose();
                this.brushBins.Dispose();
                this.brushFont.Dispose();
                this.fontFamily.Dispose();
                this.backBrush.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AdcpProfileControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.DoubleBuffered = true;
            this.Name = "AdcpProfileControl";
            this.Size = new Size(219, 410);
            this.Paint += new PaintEventHandler(this.AdcpProfileControl_Paint);
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
