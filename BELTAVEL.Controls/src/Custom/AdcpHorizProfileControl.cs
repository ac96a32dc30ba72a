/*
 * Draws a horizontal picture of a current profiler: the instrument icon at the left, a row of
 * numbered cells to its right, and arrows labelled with the profiling range and a selected cell
 * range. Property setters and SetProfileParameters store values and then call Draw(), which only
 * invalidates the control. The Paint handler does the drawing later, and nothing appears unless
 * Valid is true. DrawMaxRange lays out stacked rows and recomputes rangeToPixelScaleFactor. It
 * must do so before DrawBins, which reads that factor, so one paint turns distances into pixels
 * with one scale.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;

using BELTAVEL.Data.DataTypes;
using BELTAVEL.Data;

namespace BELTAVEL.Controls.Custom
{
  /// <summary>
  /// Custom-painted control. Distances stay in meters internally and are converted to display units
  /// only when label text is built.
  /// </summary>
  public class AdcpHorizProfileControl : UserControl
  {
    #region Public data members

    private String _bottomText;

    /// <summary>
    /// Zero is shown as the left bank; any other value is shown as the right bank.
    /// </summary>
    private int bank;

    private double binSize;
    private int binCount;
    private double blankingDistance;
    private double maxProfilingRange;
    /// <summary>
    /// Distance mapped onto the full plot width. It is set only in the constructor and in
    /// SetProfileParameters, so the other property setters leave the scale unchanged.
    /// </summary>
    private double totalDisplayDistance;

    /// <summary>
    /// Defaults to false, so a new control paints nothing until Valid is set or
    /// SetProfileParameters is called.
    /// </summary>
    private bool valid;

    public bool Valid
    {
      get { return valid; }
      set
      {
        valid = value;
        Draw();
      }
    }
    public double FirstCell { get; set; }
    /// <summary>
    /// One-based index of the first selected cell, used for the lower arrow.
    /// </summary>
    public int StartCell { get; set; }
    /// <summary>
    /// Index of the last selected cell. SetProfileParameters clamps it to the cell count, but this
    /// setter does not.
    /// </summary>
    public int EndCell { get; set; }

    public int CellCount
    {
      get { return binCount; }
      set
      {
        binCount = value;
        Draw();
      }
    }

    public double CellSize
    {
      get { return binSize; }
      set
      {
        binSize = value;
        Draw();
      }
    }

    public double Blank
    {
      get { return blankingDistance; }
      set
      {
        blankingDistance = value;
        Draw();
      }
    }

    public double MaxRange
    {
      get { return maxProfilingRange; }
      set
      {
        maxProfilingRange = value;
        Draw();
      }
    }

    public int Bank
    {
      get { return bank; }
      set
      {
        bank = value;
        Draw();
      }
    }

    #endregion

    #region Private variables

    private float binWidthInPixels;
    /// <summary>
    /// Pixels per meter. DrawMaxRange rewrites it on every paint before the bins are drawn.
    /// </summary>
    private double rangeToPixelScaleFactor;
    private Color binColor;
    private Pen penBins;
    private Brush brushBins;
    private SolidBrush brushFont;
    private FontFamily fontFamily;
    private Brush backBrush;

    /// <summary>
    /// Both flags are set by SetProfileParameters. When a flag is false, its rows or the instrument
    /// icon take zero height in the layout.
    /// </summary>
    bool _withProfilingInfo = true;
    bool _withSystem = true;

    private IContainer components;

    #endregion

    #region Constructor / Destructor

    /// <summary>
    /// This control is used to display a horizontal representation of an ADCP thumbnail.  This control is custom
    /// drawn and only valid when the Valid property is set.
    /// </summary>
    public AdcpHorizProfileControl()
    {
      // The Paint handler is hooked up inside InitializeComponent, so it must run before anything
      // can paint.
      InitializeComponent();
      LocalizeControl();
      DoubleBuffered = true;
      binSize = 10.0;
      binCount = 10;
      blankingDistance = 0.5;
      maxProfilingRange = 80.0;
      totalDisplayDistance = 120.0;
      binWidthInPixels = 20;
      rangeToPixelScaleFactor = 1.0;

      binColor = Color.FromArgb(0, 118, 192);
      penBins = new Pen(binColor);
      brushBins = new SolidBrush(Color.White);
      brushFont = new SolidBrush(Color.White);
      fontFamily = new FontFamily("Segoe UI");
      backBrush = new SolidBrush(Color.FromArgb(220, 255, 255, 255));
    }

    /// <summary>
    /// Releases the GDI+ pens, brushes and font family created in the constructor when the
    /// control is not disposed explicitly.
    /// </summary>
    ~AdcpHorizProfileControl()
    {
      penBins.Dispose();
      brushBins.Dispose();
      brushFont.Dispose();
      fontFamily.Dispose();
      backBrush.Dispose();
    }

    #endregion

    #region Public member functions

    /// <summary>
    /// Sets the bin size, bin count, bin offset, and blanking distance for the control.  Causes re-draw.
    /// </summary>
    /// <param name="BinSize">Bin size in meters</param>
    /// <param name="BinCount">Number of bins</param>
    /// <param name="FirstBin">Start of first bin in meters</param>
    /// <param name="BlankingDistance">Blanking distance in meters</param>
    /// <param name="Bank">Bank</param>
    public void SetProfileParameters(double BinSize, int BinCount, double FirstBin, double BlankingDistance, int startCell, int endCell, 
      int Bank, String bottomText, bool withProfilling = true, bool withSystem = true)
    {
      // Fields are assigned directly rather than through the properties, so only the single Draw()
      // at the end queues a repaint.
      valid = true;
      binSize = BinSize;
      FirstCell = FirstBin;
      StartCell = startCell;
      binCount = BinCount;
      bank = Bank;
      // Clamps the selection so the lower arrow cannot extend past the last cell.
      this.EndCell = endCell < binCount ? endCell : binCount;
      blankingDistance = BlankingDistance;
      // Example: FirstBin 1.5, BinCount 10, BinSize 0.5 gives 1.5 + 5.0 = 6.5 m. That value
      // becomes both MaxRange and the distance spread across the plot width.
      double maxProfilingRange = FirstCell + (binCount * binSize);
      this.maxProfilingRange = maxProfilingRange;
      totalDisplayDistance = maxProfilingRange;
      _withProfilingInfo = withProfilling;
      _withSystem = withSystem;
      _bottomText = bottomText;
      Draw();
    }

    #endregion

    #region Private member functions

    private void AdcpHorizProfileControl_Paint(object sender, PaintEventArgs e)
    {
      // Passes the client size, but Draw builds its own rectangle from ClientRectangle and does
      // not use the width and height.
      Draw(e.Graphics, this.ClientSize.Width, this.ClientSize.Height);
    }

    private void Draw()
    {
      // Only marks the control for repainting; the real drawing happens in the Paint handler.
      Invalidate();
    }

    private void Draw(Graphics graphics, int width, int height)
    {
      graphics.SmoothingMode = SmoothingMode.AntiAlias;
      graphics.TextRenderingHint = TextRenderingHint.SystemDefault;

      int overlayOffset = 4;
      Rectangle rOver = this.ClientRectangle;
      // Leaves a 4-pixel margin on every side, so a 292 × 263 control draws inside 284 × 255.
      rOver.Inflate(-overlayOffset, -overlayOffset);
      DrawOverlay(graphics, rOver);
    }

    private void DrawOverlay(Graphics graphics, Rectangle rect)
    {
      if (Valid)
      {
        DrawMaxRange(graphics, rect);
      }
    }

    /// <summary>
    /// The pen width sets both the line thickness and the size of the arrowheads, which appear at
    /// both ends.
    /// </summary>
    private void DrawArrow(Graphics graphics, PointF start, PointF end, Color color, float arrowHeight)
    {
      using (Pen aPen = new System.Drawing.Pen(color, arrowHeight))
      {
        aPen.StartCap = LineCap.ArrowAnchor;
        aPen.EndCap = LineCap.ArrowAnchor;
        graphics.DrawLine(aPen, start, end);
      }
    }

    private void DrawArrowWithText(Graphics graphics, PointF start, PointF end, Color color, float arrowHeight, string textStart, string textEnd, bool textAtTop, RectangleF rectTextBounds)
    {
      DrawArrow(graphics, start, end, color, arrowHeight);
      using (Font font = new Font(fontFamily, 8.25F, GraphicsUnit.Point))
      {
        using (StringFormat stringFormat = new StringFormat())
        {
          // With textAtTop, the text sits 1.8 font sizes above the bottom of the bounds. Otherwise
          // it starts at the top edge.
          float yPos = textAtTop ? (rectTextBounds.Bottom - (1.8f * font.Size)) : rectTextBounds.Top;
          stringFormat.Alignment = StringAlignment.Near;
          graphics.DrawString(textStart, font, brushFont, rectTextBounds.Left, yPos, stringFormat);
          stringFormat.Alignment = StringAlignment.Far;
          // Far alignment at the right edge makes the end text finish at that edge, while the
          // start text begins at the left edge.
          graphics.DrawString(textEnd, font, brushFont, rectTextBounds.Right, yPos, stringFormat);
        }
      }
    }
    
   
    /// <summary>
    /// Draws the system, the bins and the arrows with the profiling range and the selected cell range
    /// </summary>
    /// <param name="graphics"></param>
    /// <param name="rect"></param>
    private void DrawMaxRange(Graphics graphics, Rectangle rect)
    {
      // The rows stack top to bottom: top info, profiling info, instrument/cells, bottom info,
      // then the bottom label row.
      int h = rect.Height;
      int w = rect.Width;

      float systemControlHeight = _withSystem ? 24 : 0;
      float systemsControlWidth = 24f;

      float profilingControlHeight = _withProfilingInfo ? 14 : 0;
      float topInfoControlHeight = _withProfilingInfo ? 14 : 0;

      RectangleF rectTopInfo = new RectangleF(rect.Left, rect.Top, w, topInfoControlHeight);
      RectangleF rectProfilingInfo = new RectangleF(rect.Left, rect.Top + topInfoControlHeight, w, profilingControlHeight);
      RectangleF rectSystem = new RectangleF(rect.Left, rect.Top + topInfoControlHeight + profilingControlHeight, systemsControlWidth, systemControlHeight);
      RectangleF rectPlot = new RectangleF(rectSystem.Right, rectSystem.Top, rect.Width - systemsControlWidth, rectSystem.Height);

      // Both heights are reset to 14 after the upper rows are built. The two bottom rows therefore
      // always take 14 pixels, even when the profiling info is hidden.
      topInfoControlHeight = 14;
      profilingControlHeight = 14;
      RectangleF rectBottomInfo = new RectangleF(rect.Left, rectSystem.Bottom, w, profilingControlHeight);
      RectangleF rectOutfit = new RectangleF(rect.Left, rectBottomInfo.Bottom, w, topInfoControlHeight);

      // Example: rect width 284 leaves a plot 260 pixels wide. With totalDisplayDistance 6.5 m
      // this gives 40 pixels per meter.
      rangeToPixelScaleFactor = rectPlot.Width / totalDisplayDistance;
      if (_withSystem)
      {
        DrawSystem(graphics, rectSystem);
      }
      // With no cells, only the instrument icon is drawn. Both arrows and all labels are skipped.
      if (binCount <= 0)
      {
        return;
      }
      // Near edge of the first cell, half a cell before FirstCell. Example: 1.5 − 0.5 × 0.5 = 1.25
      // m.
      double startBlankingDist = FirstCell - 0.5 * binSize;
      rectPlot.X += (float)(startBlankingDist * rangeToPixelScaleFactor);
      // The cells span binCount × binSize. With the example numbers they end at 1.25 + 5.0 = 6.25
      // m, half a cell short of the 6.5 m plot edge.
      rectPlot.Width = (float)(binCount * binSize * rangeToPixelScaleFactor);
      if (_withSystem)
      {
        DrawBins(graphics, rectPlot);
      }
      // 0.4 × 14 = 5.6 pixels, used as the arrow pen width.
      float textSpaceH = 0.4f * profilingControlHeight;
      //Draw arrows with the profiling range and the selected cell range
      {
        double startArrowDist = startBlankingDist;
        double endArrowDist = startBlankingDist + binCount * binSize;

        // Arrows are measured from the icon's right edge, the same origin as the shifted cell row,
        // so arrows and cells line up.
        float arrowStartXPos = rectSystem.Right + (float)(startArrowDist * rangeToPixelScaleFactor);
        float arrowEndXPos = rectSystem.Right + (float)(endArrowDist * rangeToPixelScaleFactor);
        string units = " " + Units.GetAbbrUnitsString(UnitsType.Meters);
        PointF rectCenter = UiHelper.GetRectangleCenter(rectTopInfo);
        // Both unit systems get two decimal places.
        int nDigits = Units.UnitsSystem == UnitsSystemType.SI ? 2 : 2;
        if (_withProfilingInfo)
        {
          string labelText1 = "PROFILING: Start = " + Validator.FormatDouble(Units.GetValue(startArrowDist, UnitsType.Meters), nDigits, true) + units + " - End = " + Validator.FormatDouble(Units.GetValue(endArrowDist, UnitsType.Meters), nDigits, true) + units;
          string labelText2 = "BANK: " + (bank == 0 ? "Left" : "Right");
          // Profiling range on the left, bank on the right, both drawn in the top info row.
          DrawArrowWithText(graphics, new PointF(arrowStartXPos, rectCenter.Y), new PointF(arrowEndXPos, rectCenter.Y), Color.FromArgb(255, 253, 183, 0), textSpaceH, labelText1, labelText2, true, rectTopInfo);
        }
        // StartCell is one-based, so the selection starts at that cell's near edge and ends at
        // EndCell's far edge. Example: StartCell 3, EndCell 5, 0.5 m cells, start 1.25 m: start is
        // 1.25 + 1.0 = 2.25 m and end is 1.25 + 2.5 = 3.75 m.
        double startArrowDist1 = startBlankingDist + (StartCell - 1) * CellSize;
        double endArrowDist1 = startBlankingDist + EndCell * CellSize;

        float arrowStartXPos1 = rectSystem.Right + (float)(startArrowDist1 * rangeToPixelScaleFactor);
        float arrowEndXPos1 = rectSystem.Right + (float)(endArrowDist1 * rangeToPixelScaleFactor);
        rectCenter = UiHelper.GetRectangleCenter(rectBottomInfo);
        string labelText3 = _bottomText + " Start = " + Validator.FormatDouble(Units.GetValue(startArrowDist1, UnitsType.Meters), nDigits, true) + units + " - End = " + Validator.FormatDouble(Units.GetValue(endArrowDist1, UnitsType.Meters), nDigits, true) + units;

        // Drawn even when the profiling info is hidden. Its label goes at the top of the last row,
        // and nothing is drawn on the right.
        DrawArrowWithText(graphics, new PointF(arrowStartXPos1, rectCenter.Y), new PointF(arrowEndXPos1, rectCenter.Y), Color.FromArgb(255, 84, 188, 0), textSpaceH, labelText3, string.Empty, false, rectOutfit);
      }
    }

    private void DrawSystem(Graphics graphics, RectangleF rect)
    {
      // The electronics block fills the right 40% at full height. The mechanical body spans the
      // full width across the middle 60%.
      RectangleF rectElectronic = new RectangleF(rect.X + 0.6f * rect.Width, rect.Top, 0.4f * rect.Width, rect.Height);
      RectangleF rectMechanical = new RectangleF(rect.X, rect.Top + 0.2f * rect.Height, rect.Width, 0.6f * rect.Height);
      
      RectangleF rectElectronicWyswig = rectElectronic;
      rectElectronicWyswig.Inflate(-2.5f, -1.5f);
      // The ellipse is shrunk and then shifted 2.5 pixels right, so it sits against the block's
      // right side.
      rectElectronicWyswig.Offset(2.5f, 0f);

      RectangleF rectBlockElectronic = rectElectronic;
      RectangleF rectBlockMechanical = rectMechanical;
      rectBlockElectronic.Inflate(1.0f, 1.0f);
      rectBlockMechanical.Inflate(1.0f, 1.0f);

      using (GraphicsPath path = new GraphicsPath())
      {
        // Traces the outline of both blocks, each enlarged by 1 pixel, so the white fill shows as
        // a border around the icon.
        PointF[] points = { new PointF(rectBlockElectronic.Left, rectBlockElectronic.Top), new PointF(rectBlockElectronic.Right, rectBlockElectronic.Top), new PointF(rectBlockElectronic.Right, rectBlockElectronic.Bottom), new PointF(rectBlockElectronic.Left, rectBlockElectronic.Bottom), new PointF(rectBlockElectronic.Left, rectBlockMechanical.Bottom),
                            new PointF(rectBlockMechanical.Left, rectBlockMechanical.Bottom), new PointF(rectBlockMechanical.Left, rectBlockMechanical.Top), new PointF(rectBlockElectronic.Left, rectBlockMechanical.Top)};

        path.AddPolygon(points);
        graphics.FillPath(Brushes.White, path);
      }

      Color c1 = Color.FromArgb(100, 30, 48, 164);
      Color c2 = Color.FromArgb(255, 30, 48, 164);
      RectangleF rectShadX = rectMechanical;
      // The body is filled in two halves, light to dark and then dark to light, so it looks shaded
      // toward the middle.
      rectShadX.Height = 0.5f * rectMechanical.Height;
      
      using (LinearGradientBrush brush = new LinearGradientBrush(rectShadX, c1, c2, LinearGradientMode.Vertical))
      {
        graphics.FillRectangle(brush, rectShadX);
      }
      rectShadX.Offset(0f, 0.5f * rectMechanical.Height);
      using (LinearGradientBrush brush = new LinearGradientBrush(rectShadX, c2, c1, LinearGradientMode.Vertical))
      {
        graphics.FillRectangle(brush, rectShadX);
      }
      using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, 0, 50, 150)))
      {
        graphics.FillRectangle(brush, rectElectronic);
      }
      using (Pen pen = new Pen(Color.FromArgb(255, 30, 48, 164), 0.5f))
      {
        graphics.DrawRectangle(pen, rectElectronic.X, rectElectronic.Y, rectElectronic.Width, rectElectronic.Height);
      }

      using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, 179, 26, 0)))
      {
        graphics.FillEllipse(brush, rectElectronicWyswig);
      }
    }

    private void DrawBins(Graphics graphics, RectangleF rect)
    {
      if (binCount <= 0)
        return;

      // Cells larger than 10 m are not drawn at all, though the arrows still are.
      if (binSize > 10)
        return;

      RectangleF[] binRects = new RectangleF[binCount];
      // Example: a 0.5 m cell at 40 pixels per meter is 20 pixels wide.
      float binWidth = (float)(binSize * rangeToPixelScaleFactor);
      float inflateOffset = 1.25f;

      //Find rectangles for each bin
      float x = rect.Left;
      for (int i = 0; i < binCount; i++)
      {
        RectangleF aBinRect = new RectangleF(x, rect.Top, binWidth, rect.Height);
        // Shrinking each cell by 1.25 pixels per side leaves a 2.5-pixel gap between neighbours.
        aBinRect.Inflate(-inflateOffset, -inflateOffset);
        binRects[i] = UiHelper.NormalizeRectangle(aBinRect);
        x = x += binWidth;
      }
      graphics.FillRectangles(brushBins, binRects);
      graphics.DrawRectangles(penBins, binRects);

      //Draw bin number using a font size based on the bin width
      float fontSize = 0.4f * binWidth;
      // Numbers are drawn only when cells are wide enough. Example: a 20-pixel cell gives 0.4 × 20
      // = 8 pt, which passes; anything under 17.5 pixels wide gets no numbers.
      if (fontSize < 7)
      {
        return;
      }
      else
      {
        // Caps the text at 20 pt, reached once a cell is 50 pixels wide.
        if (fontSize > 20)
        {
          fontSize = 20;
        }
        string binLabel = "0";
        using (Font aFont = new Font("Microsoft Sans Serif", fontSize, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))))
        {
          using (StringFormat stringFormat = new StringFormat(StringFormatFlags.DirectionVertical))
          {

            using (SolidBrush fontBrush = new SolidBrush(binColor))
            {
              SizeF szLabel = graphics.MeasureString(binLabel, aFont);
              stringFormat.Alignment = StringAlignment.Center;

              for (int i = 0; i < binRects.Length; i++)
              {
                // Labels count from 1 to match the one-based StartCell.
                binLabel = (i + 1).ToString();
                // Vertical text is placed at the cell's left edge and centred on its vertical
                // middle.
                graphics.DrawString(binLabel, aFont, fontBrush, binRects[i].Left, (float)(binRects[i].Top + 0.5 * binRects[i].Height), stringFormat);
              }
              fontBrush.Dispose();
            }
          }
        }
      }
    }

    /// <summary>
    /// Marks the centre of rect with a 1-pixel-radius circle and draws a line of rect.Width to the
    /// right. At the line's end it writes the label, with the distance in meters below it, over a
    /// translucent backdrop.
    /// </summary>
    private void DrawBinCenter(Graphics graphics, int width, int height, RectangleF rect, string label, double distance)
    {
      float x = rect.Width;
      string distanceText = Validator.FormatDouble(distance, 3, true) + " m";

      PointF start = UiHelper.GetRectangleCenter(rect);
      PointF end = new PointF(start.X + x, start.Y);

      //Draw center point
      float theRadius = 1;
      RectangleF circleRect = new RectangleF(start.X - theRadius, start.Y - theRadius, 2 * theRadius, 2 * theRadius);
      graphics.DrawEllipse(penBins, circleRect);

      //Draw line from center point
      graphics.DrawLine(penBins, end, start);

      //Draw center point text
      using (Font aFont = new Font(fontFamily, 8))
      {
        using (StringFormat stringFormat = new StringFormat())
        {
          stringFormat.Alignment = StringAlignment.Near;
          SizeF szLabel = graphics.MeasureString(label, aFont);
          SizeF szDistance = graphics.MeasureString(distanceText, aFont);
          // The backdrop is as wide as the longer of the two strings and three font sizes tall,
          // starting 1.5 font sizes above the line.
          RectangleF rBackgroundText = new RectangleF(end.X, (float)(end.Y - 1.5 * aFont.Size), Math.Max(szLabel.Width, szDistance.Width), (float)(3.0 * aFont.Size));
          graphics.FillRectangle(backBrush, rBackgroundText);
          graphics.DrawString(label, aFont, brushFont, end.X, (float)(end.Y - 1.5 * aFont.Size), stringFormat);
          graphics.DrawString(distanceText, aFont, brushFont, end.X, end.Y, stringFormat);
        }
      }
    }

    /// <summary>
    /// Draws a legend box in the lower-left corner: a cell outline drawn at the current scale
    /// beside a "Cell size" caption in meters. Like DrawBins, it is skipped for cells larger than
    /// 10 m.
    /// </summary>
    private void DrawBinLegend(Graphics graphics, int width, int height)
    {
      if (binSize > 10)
        return;

      float inset = 4.5f;
      string text = "Cell size = " + Validator.FormatDouble(binSize, 3, true) + " m";
      using (Font aFont = new Font(fontFamily, 12))
      {
        using (StringFormat stringFormat = new StringFormat())
        {
          using (SolidBrush brushCornflower = new SolidBrush(Color.CornflowerBlue))
          {
            stringFormat.Alignment = StringAlignment.Near;
            // Math.Abs keeps the sample cell's height positive if the scale is negative.
            float binDrawHeight = (float)(binSize * rangeToPixelScaleFactor);
            RectangleF rBin = new RectangleF(inset * 2, height - 2 * inset - Math.Abs(binDrawHeight), binWidthInPixels, Math.Abs(binDrawHeight));
            SizeF szLabel = graphics.MeasureString(text, aFont);
            float rectWidth = 3 * inset + binWidthInPixels + szLabel.Width;
            // The box height fits whichever is taller, the sample cell plus padding or the
            // caption, and sits one inset above the bottom.
            float rectHeight = Math.Max(rBin.Height + 2 * inset, szLabel.Height);
            float top = 0;
            {
              top = height - rectHeight - inset;
            }
            RectangleF rLegend = new RectangleF(inset, top, rectWidth, rectHeight);
            graphics.FillRectangle(backBrush, rLegend);
            graphics.DrawRectangle(penBins, rLegend.X, rLegend.Y, rLegend.Width, rLegend.Height);
            RectangleF rLegendInflate = rLegend;
            rLegendInflate.Inflate(-inset / 2, -inset / 2);
            // The blue strip covers only the sample-cell column, not the caption.
            rLegendInflate.Width = rBin.Width + inset;
            graphics.FillRectangle(brushCornflower, rLegendInflate);
            graphics.DrawRectangle(penBins, rBin.X, (UiHelper.GetRectangleCenter(rLegend).Y - rBin.Height / 2), rBin.Width, rBin.Height);
            graphics.DrawString(text, aFont, brushFont, (int)(rBin.Right + inset), (int)(UiHelper.GetRectangleCenter(rLegend).Y - szLabel.Height / 2), stringFormat);
          }
        }
      }
    }

    private void LocalizeControl()
    {
    }

    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Releases the designer container and the drawing resources created in the constructor.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      if (disposing)
      {
        penBins.Dispose();
        brushBins.Dispose();
        brushFont.Dispose();
        fontFamily.Dispose();
        backBrush.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Sets a transparent background and double buffering, and subscribes the Paint handler that
    /// performs all drawing.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // AdcpHorizProfileControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.DoubleBuffered = true;
      this.Name = "AdcpHorizProfileControl";
      this.Size = new System.Drawing.Size(292, 263);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.AdcpHorizProfileControl_Paint);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
