/*
 * Shows the calibration scores from a CalibrationData as numbers in three labels, each with a
 * coloured disk holding its point score, and one larger disk for the overall status. All drawing
 * goes through one Graphics made from the control in the constructor, not through the paint
 * event's own Graphics. Because a repaint erases that drawing, SetScore keeps the score and the
 * Paint handler calls SetScore again with it each time the visible control repaints.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using BELTAVEL.CommonStrings;

namespace GalviTix.PNIPrimeCompass.Controls {
    public partial class ResultsControl : UserControl {
        #region Constants

        private const int BIG_R = 80;

        #endregion

        #region Data

        private SolidBrush redBrush;
        private SolidBrush greenBrush;
        private SolidBrush yellowBrush;
        private Font font;
        private Graphics graphics;
        /// <summary>
        /// This stays null until the first SetScore call, and OnPaint draws nothing while it is
        /// null.
        /// </summary>
        private CalibrationData lastScore;

        #endregion

        #region Constructor

        public ResultsControl() {
            InitializeComponent();
            LocalizeControl();
            redBrush = new SolidBrush(Color.Red);
            greenBrush = new SolidBrush(Color.ForestGreen);
            yellowBrush = new SolidBrush(Color.Orange);
            graphics = CreateGraphics();
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            font = new Font(labelStdDev.Font, FontStyle.Bold);
            lastScore = null;
            Disposed += delegate {
                redBrush.Dispose();
                greenBrush.Dispose();
                yellowBrush.Dispose();
                font.Dispose();
                graphics.Dispose();
            };
        }

        #endregion

        ~ResultsControl( ) {
            redBrush.Dispose();
            greenBrush.Dispose();
            yellowBrush.Dispose();
            font.Dispose();
            graphics.Dispose();
        }
        #region Public Methods

        /// <summary>
        /// score must not be null because its members are read straight away. Each call rewrites
        /// the label texts and redraws all four disks.
        /// </summary>
        public void SetScore(CalibrationData score) {
            labelStdDev.Text = score.StdDevErr.ToString("N2");
            labelXYCoverage.Text = score.XyCoverage.ToString("N2");
            labelZCoverage.Text = score.ZCoverage.ToString("N2");

            PlotScore(labelStdDev, score.StdDevPoints);
            PlotScore(labelXYCoverage, score.XYCoveragePoints);
            PlotScore(labelZCoverage, score.ZCoveragePoints);

            // The status disk is a square as tall as the three value rows together. With the
            // designer layout, that is 146 - 60 = 86 pixels at x = 270 + 3 × 16 = 318.
            int width = Math.Abs(labelStdDev.Bounds.Top - labelZCoverage.Bounds.Bottom);
            Rectangle r = new Rectangle(labelStdDev.Bounds.Right + labelStdDev.Bounds.Height * 3, labelStdDev.Bounds.Top, width, width);
            PlotFinalStatus(r, score.Status);

            lastScore = score;
        }

        #endregion

        #region Private Methods

        private void PlotScore(Control control, int score) {
            // The pad is a quarter of the label height, 4 pixels for 16. The disk becomes 24 by 24
            // at (274, 56), centred on the label's row just right of the label.
            int pad = (int)(control.Bounds.Height / 4.0);
            int x = control.Bounds.Right + 2 * pad;
            int y = control.Bounds.Top;
            int width = control.Bounds.Height;
            int height = control.Bounds.Height;

            Rectangle r = new Rectangle(x - pad, y - pad, width + 2 * pad, height + 2 * pad);

            // Scores of 5 or less are red, 6 and 7 are orange, and 8 or more are green.
            graphics.FillEllipse(score <= 5 ? redBrush : score <= 7 ? yellowBrush : greenBrush, r);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            graphics.DrawString(score.ToString(), font, Brushes.White, r, format);
            format.Dispose();
        }

        private void PlotFinalStatus(Rectangle rectangle, CalibrationStatus status) {
            // An Unknown status is drawn the same as Failed. The text then reads "Failed".
            if( status == CalibrationStatus.Unknown ) {
                status = CalibrationStatus.Failed;
            }

            graphics.FillEllipse(status == CalibrationStatus.Marginal ? yellowBrush : status == CalibrationStatus.Failed ? redBrush : greenBrush, rectangle);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            // The disk shows the enum member's name as its text.
            graphics.DrawString(status.ToString(), font, Brushes.White, rectangle, format);
            format.Dispose();
        }

        /// <summary>
        /// This is wired to Paint in the designer. It draws the stored score again after each
        /// repaint, but only while the control is visible.
        /// </summary>
        private void OnPaint( object sender, PaintEventArgs e ) {
            if( Visible && lastScore != null ) {
                SetScore(lastScore);
            }
        }

        #endregion

        private void LocalizeControl() {
            labelTitle.Text = CommonStrings.CompassResults;
            labelXYCov.Text = "X-Y " + CommonStrings.Coverage;
            labelZCov.Text = "Z " + CommonStrings.Coverage;
        }
    }
}
