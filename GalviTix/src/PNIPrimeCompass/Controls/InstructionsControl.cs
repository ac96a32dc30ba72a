/*
 * Draws one step of the compass calibration instructions onto a caller's paint surface and sets
 * the two text labels for that step. UpdateStep turns the step number into a row index into the
 * per-step angle and beam tables. It then uses the helpers to draw side views of the tilted
 * instrument, a top view of the fixture or compass face, and faces with the beams to raise shown
 * in cyan. WithFixture picks both the tables and the layout, and it has to be set before painting.
 * The brushes, fonts and the two scaled bitmaps are made once in the constructor and shared by
 * every drawing call.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using BELTAVEL.CommonStrings;
using BELTAVEL.Images.Properties;

namespace GalviTix.PNIPrimeCompass.Controls {
    public partial class InstructionsControl : UserControl{
        #region Constants

        /// <summary>
        /// COMPASS_R is used as the width and height of each face's bounding box, and FACE_R as the
        /// offset from its corner to its centre, so FACE_R must stay half of COMPASS_R.
        /// </summary>
        private const int COMPASS_R = 120;  // dimensions of the compass face
        private const int FACE_R = 60;      // dimensions of the compass face

        private const int ADCP_WIDTH = 80;  // size of the adcp face
        private const int ADCP_HEIGHT = 150;  // size of the adcp face
        /// <summary>
        /// In DrawAdcp this is the height of the domed cap above the body rectangle, and it is also
        /// the offset where the body starts.
        /// </summary>
        private const int TOP_ADCP = 15;    // bottleneck ( peak) holder

        #endregion

        #region Data

        /// <summary>
        /// Holds one heading in degrees per step, indexed by step - 1, for the layout without a
        /// fixture. All the per-step tables must keep 12 entries in the same step order.
        /// </summary>
        private float[] ANGLES = { 0, 90, 180, 270, 30, 60, 120, 150, 210, 240, 300, 330};
        /// <summary>
        /// Holds the fixture rotation per step. From step 5 on, the same angle appears for two
        /// consecutive steps, and the beam rows below tell those two steps apart.
        /// </summary>
        private float[] ANGLES_FIXTURE = { 0, 90, 180, 270, 110,110, 160, 160, 290,290, 340,340 };

        /// <summary>
        /// Gives the clockwise order of beam numbers around a face. DrawFace finds the raised beam
        /// here and places each following entry 90 degrees further on.
        /// </summary>
        private int[] BEAMS_ORDER = { 1, 4, 2, 3 };  // array of beams that order (1,2 or 3 4) 

        /// <summary>
        /// Index 0 is used for steps 1 to 4 and index 1 for later steps. RotateRectangle sizes its
        /// label box differently only when the angle is exactly 40.
        /// </summary>
        float[] FIXTURE_ANG = { 40, 65 };  // fix tilt angles (for first position -40 deg and all others - 65 deg 
        
        /// <summary>
        /// Each row is { beam up, second beam }, where 0 means one beam is up. A non-zero second
        /// entry must be the beam that follows the first in BEAMS_ORDER, because DrawFace
        /// highlights the next beam in that order rather than reading this value.
        /// </summary>
        private int[,] BEAMS_UP = {     { 1, 0 }, { 2, 0 } , { 1, 0 }, { 2, 0 } , 
                                        { 3, 1 }, { 1, 4 } , { 2, 3 }, { 4, 2 } ,
                                        { 3, 1 }, { 1, 4 } , { 2, 3 }, { 4, 2 } } ; // for ADCP

        private int[,] BEAMS_UP_FIXTURE = {  { 1, 0 }, { 2, 0 } , { 1, 0 }, { 2, 0 } , 
                                            { 4, 2 }, { 1, 4 } , { 3, 1 }, { 2, 3 } ,
                                            { 4, 2 }, { 1, 4 } , { 3, 1 }, { 2, 3 }} ; // for ADCP with fixture

        private SolidBrush whiteBrush;
        private SolidBrush blueBrush;
        private Font font;
        private Font bigFont;
        private Pen blackPen;
        /// <summary>
        /// Both bitmaps are scaled once to ADCP_HEIGHT pixels tall so each step only draws them and
        /// never resizes them.
        /// </summary>
        private Bitmap tilt40Image;
        private Bitmap tilt65Image;
        #endregion

        #region Constructor

        public InstructionsControl() {
            InitializeComponent();
            LocalizeControl();
            whiteBrush = new SolidBrush( Color.White);
            blueBrush = new SolidBrush(Color.Blue);
            font = new Font(label1.Font, FontStyle.Bold);
            bigFont = new Font(label2.Font, FontStyle.Bold);
            blackPen = new Pen(Color.Black);
            blackPen.DashStyle = DashStyle.Dash;

            // The fixture layout is the default until a caller sets this to false.
            WithFixture = true;

            // load and rescabe the ADCP pictures for fixtures
            Bitmap originalImage = Resources._40_degrees;
            Bitmap originalImage2 = Resources._65_degrees;

            int width = originalImage.Width;
            int height = originalImage.Height;
            int newHeight = ADCP_HEIGHT;
            // Keeps the aspect ratio by multiplying before dividing in integers. For example, a
            // 300 by 600 source becomes 75 by 150.
            tilt40Image = new Bitmap(originalImage, new Size(width * newHeight / height, newHeight));

            width = originalImage2.Width;
            height = originalImage2.Height;
            newHeight = ADCP_HEIGHT;
            tilt65Image = new Bitmap(originalImage2, new Size(width * newHeight / height, newHeight));

        }

        #endregion

        ~InstructionsControl(  ) {
            whiteBrush.Dispose();
            blueBrush.Dispose();
            font.Dispose();
            blackPen.Dispose();
        }

        /// <summary>
        /// Chooses between the fixture tables and picture layout and the plain ones in UpdateStep
        /// and DrawFace.
        /// </summary>
        public bool WithFixture { get; set; }

        public bool UpLooking { get; set; }


        #region Public Methods

        /// <summary>
        /// Expects a step from 1 to 12 and the args of a Paint event. Any other step uses row 0 of
        /// the tables, while the tilt still follows step &lt;= 4, so step 13 pairs row 0 with the
        /// 65 degree tilt.
        /// </summary>
        public void UpdateStep( int step, PaintEventArgs e ) {
            if( e == null ) {
                return;
            }

            // Any exception thrown while drawing or setting labels is caught and dropped, so this
            // method never passes it on to the paint handler.
            try {
                Graphics graphics = e.Graphics;

                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // Covers a fixed 600 by 400 area with white first so nothing from the previous
                // step's drawing shows through.
                graphics.FillRectangle(whiteBrush, new Rectangle(0, 0, 600, 400));

                // Moves every shape down by 60 pixels so the pictures sit below labelElevation at
                // the top.
                int deltaY = FACE_R;                        // Y-shift of all controls
                // For example, step 5 gives index 4, which means fixture angle 110 and beams { 4,
                // 2 }.
                int index = ( step >= 1 && step <= 12 ? step - 1 : 0 );
                int fixture_angle = (int)( step <= 4 ? FIXTURE_ANG[0] : FIXTURE_ANG[1] );
               
                
                if( WithFixture ) {                         // for ADCP with fixture
                    // The plan label sits 20 pixels lower in this layout than in the other branch.
                    labelPlan.Location = new Point(0, 220);

                    int beam1 = BEAMS_UP_FIXTURE[index, 0];
                    int beam2 = BEAMS_UP_FIXTURE[index, 1];
                    labelElevation.Text =string.Format(CommonStrings.SetFixtureTilt, fixture_angle.ToString(), ANGLES_FIXTURE[index]);
                    // A second beam of 0 selects the one-beam message; otherwise both beam numbers
                    // go into the two-beam message.
                    labelPlan.Text = (beam2 == 0 ? string.Format(CommonStrings.RollADCPSoBeamIsUp, beam1) : string.Format( CommonStrings.RollADCPSoBeamsAreUp, beam1, beam2));

                    // Draws the side view as the tilted-instrument bitmap, then the outline shape
                    // rotated by the tilt about its bottom-right corner. Each tilt uses its own
                    // offsets so the shape lines up with its bitmap.
                    if( step <= 4 ) {
                        graphics.DrawImage(tilt40Image, ADCP_WIDTH, 70 + deltaY);

                        Rectangle adcpRect= new Rectangle(70,30 + deltaY, ADCP_WIDTH, ADCP_HEIGHT);
                        RotateRectangle(graphics, adcpRect, FIXTURE_ANG[0],false,false);


                    } else {
                        graphics.DrawImage(tilt65Image, ADCP_WIDTH, 70 + deltaY);

                        Rectangle adcpRect = new Rectangle(55, 20 + deltaY, ADCP_WIDTH, ADCP_HEIGHT);
                        RotateRectangle(graphics, adcpRect, FIXTURE_ANG[1],false,false);
                    }

                    // The fixture is drawn before the instrument, so the instrument shape is
                    // painted over it. Both turn about this rectangle's centre, (440, 50 + deltaY
                    // + 75).
                    Rectangle rect = new Rectangle( 400, 50+ deltaY, ADCP_WIDTH, ADCP_HEIGHT);
                    int ang = (int)ANGLES_FIXTURE[index];
                    RotateFixture(graphics, rect, ang);
                    RotateRectangle(graphics, rect, ang, true, false);
                    // With x + r = 440 and y + r = 50 + deltaY + 75, the angle text falls on a
                    // circle of radius 75 around the same centre the fixture turned about.
                    DegLabel(graphics, 365, 50 + deltaY, 75, ANGLES_FIXTURE[index]);

                    DrawFace(graphics, ADCP_WIDTH,250 + deltaY, index);
                } else {
                    labelPlan.Location = new Point(0, 200);
                    int beam1 = BEAMS_UP[index, 0];
                    int beam2 = BEAMS_UP[index, 1];
                    string beam = (beam2 == 0 ? " " : "s ");
                    string labelRight = (beam2 == 0 ? " is up" : " and " + beam2+ " are equally up");

                    labelElevation.Text = string.Format(CommonStrings.SetADCPVertically, ANGLES[index]);
                    labelPlan.Text = "Tilt ADCP " + fixture_angle + " deg so beam" + beam + beam1 + labelRight + " and take a sample";
                    // The upper face shows beam 1 pointing at this step's heading, and the lower
                    // face shows which beams must end up raised.
                    DrawFaceWithAngle(graphics, 350,50 + deltaY, ANGLES[index]);
                    DrawFace(graphics,350,230 + deltaY,index);

                    Rectangle r = new Rectangle(ADCP_WIDTH, 35 + deltaY, ADCP_WIDTH, ADCP_HEIGHT);
                    DrawAdcp(graphics, r);

                    Rectangle rect = new Rectangle(ADCP_WIDTH, 230 + deltaY, ADCP_WIDTH, ADCP_HEIGHT);
                    // The tilted copy turns about its bottom-right corner and draws the angle
                    // label, which is the dashed vertical line, the arc and the number.
                    RotateRectangle(graphics, rect, (step <= 4 ? FIXTURE_ANG[0] : FIXTURE_ANG[1]), false, true);
                 }
            } catch( Exception ) {
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Creates an ADCP pictures using as a basis a geometric rectangle r
        /// </summary>
        /// <param name="graphics">
        /// <param name="r">
        public void DrawAdcp(Graphics graphics, Rectangle r) {
            // The cap is a circular segment with chord r.Width and height TOP_ADCP, and its radius
            // is (c² + s²) / 2s. For width 80, c = 40 and s = 15, which gives R ≈ 60.8 and a 121
            // pixel circle shifted 20 pixels left.
            double height = r.Width / 2.0;  // find a big r circle radius for the top part with this formula
            double bottleneck = TOP_ADCP;
            double newR = (Math.Pow(height, 2) + Math.Pow(bottleneck, 2)) / (2.0 * bottleneck);

            int width = (int)(2 * newR);
            Rectangle rect = new Rectangle(r.X - (width - r.Width)/2, r.Y,width, width);
            
            // This is half the angle the chord subtends. With the numbers above, asin(40 / 60.8) ≈
            // 41°, so the pie spans 229° to 311°, centred on 270°, which points straight up in
            // GDI+.
            float pieAng = (float)(Math.Asin(height / newR) * 180 / Math.PI);
            float angleBegin = 270.0F - pieAng;

            graphics.FillPie(blueBrush, rect, angleBegin, 2 * pieAng);

            // The body must be filled after the pie because FillPie draws a wedge down to the
            // circle's centre. The white body hides everything below the chord and leaves only the
            // dome.
            Rectangle rectDown = new Rectangle( r.X, r.Y + TOP_ADCP, r.Width, r.Height - TOP_ADCP);
            graphics.FillRectangle(whiteBrush, rectDown);
            graphics.DrawRectangle(Pens.Black, rectDown);
        }

        /// <summary>
        /// Rotate a fixture pictures by rectangle r
        /// </summary>
        /// <param name="graphics">
        /// <param name="r">bounding Rectangle
        public void RotateFixture(Graphics graphics, Rectangle r, float angle) {
            double angleRound = angle * Math.PI / 180;

            using ( Matrix m = new Matrix()) {
                m.RotateAt(angle, new PointF(r.Left + r.Width / 2, r.Top + r.Height / 2));
                graphics.Transform = m;

                // Draw fixture under the ADCP
                Rectangle rectFixture = new Rectangle(r.X - 5, r.Y + 40,r.Width + 10, r.Height - 40 + 5);
                graphics.FillRectangle(Brushes.Gray, rectFixture);
                graphics.DrawRectangle(Pens.Black,rectFixture);
                
                graphics.ResetTransform();
            }
        }

        /// <summary>
        /// Rotate a picture by Rectangle r 
        /// </summary>
        /// <param name="graphics">graphics
        /// <param name="r">bounding rectangle
        /// <param name="angle">rotate angel
        /// <param name="middle">rotate around the center of the rectangle
        /// <param name="label">draw the angle label
        public void RotateRectangle( Graphics graphics, Rectangle r, float angle,bool middle,bool label) {

            double angleRound = angle * Math.PI / 180;

            
            using( Matrix m = new Matrix()) {
                if(middle) {
                    m.RotateAt(angle, new PointF(r.Left + r.Width/2, r.Top + r.Height/2 ));
                }else {
                    // Without middle, the pivot is the bottom-right corner, so the shape leans
                    // about its base on the right side.
                    m.RotateAt(angle, new PointF(r.Left + r.Width, r.Top + r.Height));
                }
 
                graphics.Transform = m;

                DrawAdcp(graphics, r);
                graphics.ResetTransform();
            }

            // The label has a dashed vertical line along the unrotated right edge and an arc of
            // diameter COMPASS_R centred on the pivot. The arc starts at 270°, straight up, and
            // sweeps clockwise by the angle.
            if (label) {
                int x = r.X + r.Width;
                int y = r.Y + r.Height;
                graphics.DrawLine(blackPen, new Point(x, r.Y), new Point(x, y));
                Rectangle rectCompass = new Rectangle(x - FACE_R, y - FACE_R, COMPASS_R, COMPASS_R);
                graphics.DrawArc(Pens.Black, rectCompass, 270F, angle);

                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;

                string txt = angle.ToString("N0");
                Size sizeString = TextRenderer.MeasureText(txt, bigFont);
                // The number goes just right of the pivot. Its box is 35 by 40 when the angle is
                // exactly 40, and 40 by FACE_R for any other angle.
                Rectangle rectCtrl = new Rectangle(x, y - FACE_R, angle == 40.0 ? 35 : 40 , angle == 40.0 ? 40 : FACE_R);
                graphics.DrawString(txt, bigFont, Brushes.Black, rectCtrl, format);
                format.Dispose();
            }
        }
        /// <summary>
        /// Draws a Compass Face as a Top View with all numbers in black circles, the beams to go up in cyan and all others in white
        /// </summary>
        /// <param name="graphics">
        /// <param name="x">shift along X
        /// <param name="y">shift along Y
        /// <param name="index">index row and column in array fixture BEAMS_UP_FIXTURE
        public void DrawFace( Graphics graphics, int x, int y, int index ) {
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;

            // The second beam only matters as zero or non-zero here, and it decides whether two
            // circles are highlighted.
            int beam = ( WithFixture ? BEAMS_UP_FIXTURE[index, 0] : BEAMS_UP[index, 0] );
            int beam2 = ( WithFixture ? BEAMS_UP_FIXTURE[index, 1] : BEAMS_UP[index, 1] );

            int actualOrder = 0;

            // This finds where the raised beam sits in BEAMS_ORDER. A beam number that is not
            // there leaves actualOrder at 0, so the walk starts at beam 1.
            for( int i = 0; i < 4; ++i ) {
                if( beam == BEAMS_ORDER[i] ) {
                    actualOrder = i;
                    break;
                }
            }

            Rectangle r = new Rectangle( x, y, COMPASS_R,COMPASS_R );
            graphics.FillEllipse( blueBrush, r );
            graphics.DrawEllipse( Pens.Black, r );

            int faceXcenter = x + FACE_R;
            int faceYcenter = y + FACE_R;
            // With one raised beam, the first circle is at the top. With two, the walk starts at
            // -45° so the first two circles sit at -45° and +45°, equally high.
            double angle = ( beam2 > 0 ? -45 : 0 );
            int diamCircle = 40;

            for( int i = 0; i < 4; ++i ) {
                string num = BEAMS_ORDER[actualOrder].ToString();
                Size sizeString = TextRenderer.MeasureText( num, bigFont );

                double angle1 = angle * Math.PI / 180.0;
                // Places the circle centre 35 pixels from the face centre. Sin for X and minus cos
                // for Y make 0° point up and angles turn clockwise. For example, -45° gives an
                // offset of about (-25, -25).
                int X = (int)Math.Round(faceXcenter + (diamCircle - 5) * Math.Sin( angle1 ));
                int Y = (int)Math.Round(faceYcenter - (diamCircle - 5) * Math.Cos( angle1 ));
                
                int x1 = X - sizeString.Width / 2;
                int y1 = Y - sizeString.Height / 2 +1;

                // Turns the centre into the top-left corner of the 40 pixel circle. The text box
                // was worked out from the centre before this shift.
                X -= diamCircle / 2;
                Y -= diamCircle / 2;

                Rectangle rCircle = new Rectangle(X,Y, diamCircle, diamCircle);
                graphics.FillEllipse(Brushes.Black, rCircle);

                Rectangle rectCtrl = new Rectangle(x1, y1,sizeString.Width , sizeString.Height);
                // The first circle is cyan, and so is the second when two beams are up. For row {
                // 4, 2 } the walk goes 4, 2, 3, 1, so 4 and 2 are highlighted.
                graphics.DrawString(num, bigFont, (i ==0 || ( i == 1 && beam2 > 0)?Brushes.Cyan:Brushes.White ), rectCtrl, format);

                angle += 90.0;
                ++actualOrder;
                if( actualOrder >= 4 ) actualOrder = 0;
            }
            format.Dispose();
        }

        /// <summary>
        /// Places beams 1 to 4 in BEAMS_ORDER order, starting with beam 1 at the given angle and
        /// going 90° clockwise each time. Only beam 1 is cyan, and its angle is written just
        /// outside the face.
        /// </summary>
        public void DrawFaceWithAngle( Graphics graphics, int x, int y, double angle ) {
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;

            Rectangle r = new Rectangle(x, y, COMPASS_R, COMPASS_R);
            graphics.FillEllipse(blueBrush, r);
            graphics.DrawEllipse(Pens.Black, r);

            int faceXcenter = x + FACE_R;
            int faceYcenter = y + FACE_R;
            double angleFixture = (angle);

            for (int i = 0; i < 4; ++i) {
                int diamCircle = 40;
                string num = BEAMS_ORDER[i].ToString();
                Size sizeString = TextRenderer.MeasureText(num, bigFont);

                double angle1 = angleFixture * Math.PI / 180.0;
                int X = (int)Math.Round(faceXcenter + (diamCircle - 5) * Math.Sin(angle1));
                int Y = (int)Math.Round(faceYcenter - (diamCircle - 5) * Math.Cos(angle1));

                int x1 = X - sizeString.Width / 2 ;
                int y1 = Y - sizeString.Height / 2 + 1;

                X -= diamCircle / 2;
                Y -= diamCircle / 2;

                Rectangle rCircle = new Rectangle(X, Y, diamCircle, diamCircle);
                graphics.FillEllipse(Brushes.Black, rCircle);

                Rectangle rectCtrl = new Rectangle(x1, y1,sizeString.Width , sizeString.Height );
                graphics.DrawString(num, bigFont, (i == 0  ? Brushes.Cyan : Brushes.White), rectCtrl, format);

                angleFixture += 90.0;

                if (i == 0) {
                    string txt = angle.ToString("N0");
                    sizeString = TextRenderer.MeasureText(txt, bigFont);
                    // diamCircle is declared again on each loop pass, so setting it to FACE_R here
                    // only moves the label out to the face's edge.
                    diamCircle = FACE_R;
                    int h1 = sizeString.Height;
                    int w1 = sizeString.Width;
                    X = (int)Math.Round(faceXcenter + diamCircle * Math.Sin(angle1));
                    Y = (int)Math.Round(faceYcenter - diamCircle * Math.Cos(angle1));

                    // Moves the text box off the circle. Angles in the upper half put it above the
                    // point, and 90 or 270 centre it vertically. For example, at 30° the text sits
                    // up and to the right, and at 240° it sits below and to the left.
                    if( ( angle < 90 )  || ( angle > 270) ) {
                        Y -= h1;
                    }else if ( ( angle == 90 ) || ( angle == 270 ) ) {
                        Y -= h1 / 2;
                    }
                    if( ( angle == 0 ) || ( angle == 180) ) {
                        X -= w1 / 2;
                    }
                    else if( angle > 180) { 
                        X -= w1;
                    }

                    Rectangle rectCtrl1 = new Rectangle(X, Y, sizeString.Width, sizeString.Height);
                    graphics.DrawString(txt, bigFont, Brushes.Black, rectCtrl1, format);            
                }
            }
            format.Dispose();
        }

        /// <summary>
        /// Uses the same placement as the heading label in DrawFaceWithAngle. (x, y) is the
        /// top-left of a square of side 2r, and the text lands on a circle of radius r around its
        /// centre at the given angle.
        /// </summary>
        public void DegLabel(Graphics graphics, int x, int y, int r, double angle) {
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;

            int x1 = x + r;
            int y1 = y + r;

            double angleFixture = (angle) * Math.PI / 180.0;
                string txt = angle.ToString("N0");
            Size sizeString = TextRenderer.MeasureText(txt, bigFont);
                int h1 = sizeString.Height;
                int w1 = sizeString.Width;
                    int X = (int)Math.Round(x1 + r * Math.Sin(angleFixture));
                    int Y = (int)Math.Round(y1 - r * Math.Cos(angleFixture));

                    if ((angle < 90) || (angle > 270)) {
                        Y -= h1;
                    } else if ((angle == 90) || (angle == 270)) {
                        Y -= h1 / 2;
                    }
                    if ((angle == 0) || (angle == 180)) {
                        X -= w1 / 2;
                    } else if (angle > 180) {
                        X -= w1;
                    }

                    Rectangle rectCtrl1 = new Rectangle(X, Y, sizeString.Width, sizeString.Height);
                    graphics.DrawString(txt, bigFont, Brushes.Black, rectCtrl1, format);
                    format.Dispose();
                }
        #endregion

        private void LocalizeControl() {
        }
    }
}
