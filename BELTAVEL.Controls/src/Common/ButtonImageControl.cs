/*
 * A radio button drawn as a flat toggle tile, with a scaled image above bottom-aligned text. The
 * constructor sets the look: a darker border and a blue fill when checked. Each paint sets the
 * border colour from Checked, updates the text, lets the base draw the button, then draws
 * ButtonImage scaled to fit the height left above the text area and centred across the width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace BELTAVEL.Controls.Common
{
    public class ButtonImageControl : RadioButton
    {
        private readonly string _check = string.Empty;
        private Image _backgroundImage;
        private IContainer components;

        public ButtonImageControl()
        {
            InitializeComponent();
            LocalizeControl();
            TextAlign = ContentAlignment.BottomCenter;
            TextImageRelation = TextImageRelation.ImageAboveText;
            Appearance = Appearance.Button;
            FlatStyle = FlatStyle.Flat;
            MarginForText = 30;
            BackColor = SystemColors.ControlLight;
            FlatAppearance.BorderColor = SystemColors.ControlDark;
            FlatAppearance.BorderSize = 2;
            FlatAppearance.CheckedBackColor = ZenritroColors.Blue;
        }

        public int MarginForText { get; set; }

        public Image ButtonImage
        {
            get { return _backgroundImage; }
            set { _backgroundImage = value; }
        }

        /// <summary>
        /// Stretches the image to exactly width by height without keeping its aspect ratio; the
        /// caller owns and must dispose the returned bitmap.
        /// </summary>
        public static Bitmap ResizeImage(Image image, int width, int height)
        {
            var rect = new Rectangle(0, 0, width, height);
            var bestFit = new Bitmap(width, height);

            using (var g = Graphics.FromImage(bestFit))
            {
                g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                using (var wrapMode = new ImageAttributes())
                {
                    // Mirrored tiling at the edges stops the high-quality sampler from blending in
                    // transparent pixels beyond the source, which would leave faint borders.
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                    g.DrawImage(image, rect, 0, 0, image.Width, image.Height,
                                GraphicsUnit.Pixel, wrapMode);
                }
            }
            return bestFit;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            FlatAppearance.BorderColor = Checked
                                             ? Color.Black
                                             : SystemColors.ControlDark;
            // Adds the _check marker in front of the text when checked and strips that many
            // characters from the start when unchecked, so the label follows the state.
            if (Checked)
            {
                string newText = Text;
                if (!newText.Contains(_check))
                    newText = _check + newText;
                Text = newText;
            }
            else
            {
                string newText = Text;
                if (newText.Contains(_check))
                    newText = newText.Remove(0, _check.Length);
                Text = newText;
            }

            base.OnPaint(e);

            // The image starts 10 pixels from the top and leaves MarginForText pixels at the
            // bottom for the label; a client height of 100 with the default margin of 30 gives 60.
            int imageHeight = ClientSize.Height - MarginForText - 10;
            if (_backgroundImage != null && imageHeight > 0)
            {
                // Width is scaled to keep the aspect ratio, e.g. a 200 by 100 image at height 60
                // becomes 120 wide, and on a 160-wide button it is drawn at x = 20.
                int imageWidth = _backgroundImage.Size.Width*imageHeight/_backgroundImage.Size.Height;
                Bitmap resizeImage = ResizeImage(_backgroundImage, imageWidth, imageHeight);
                int centerX = (ClientRectangle.Width - imageWidth)/2;
                e.Graphics.DrawImage(resizeImage, centerX, 10);
                // A resized copy is made and disposed on every paint rather than cached.
                resizeImage.Dispose();
            }
        }

        private void LocalizeControl()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
