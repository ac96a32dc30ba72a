/*
 * A flat button that switches to highlight colours while the mouse is over it and restores its
 * normal colours when the mouse leaves. The constructor sets default colours, font and size. The
 * first time the button becomes visible it records its BackColor and ForeColor as the normal ones.
 * This way any values assigned after construction, e.g. by the designer, are what mouse leave
 * restores.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BELTAVEL.Controls.Common
{
    public class HighlightButton : Button
    {
        private IContainer components;
        readonly Font _normalFont = new Font("Segoe UI", (float)9.75, FontStyle.Regular);
        private Color _backNormal = Color.Transparent;
        private readonly Color _backActive = Color.FromArgb(41, 57, 85);
        private Color _fore = Color.White;
        /// <summary>
        /// Ensures the normal colours are captured only on the first VisibleChanged that finds the
        /// button visible.
        /// </summary>
        private bool first = true;

        public HighlightButton()
            : base()
        {
            InitializeComponent();
            Font = _normalFont;
            BackColor = _backNormal;
            ForeColor = _fore;
            Size = new Size(97, 35);
            UseVisualStyleBackColor = false;

            HighlightColor = _backActive;
            BackColor = _backNormal;
            HighlightTextColor = Color.White;
            DisabledTextColor = Color.LightGray;
        }

        /// <summary>
        /// The finalizer releases the font created for this instance.
        /// </summary>
        ~HighlightButton()
        {
            _normalFont.Dispose();
        }

        [Category("Custom")]
        public Color HighlightColor
        {
            get;
            set;
        }

        [Category("Custom")]
        public Color HighlightTextColor { get; set; }
        [Category("Custom")]
        public Color DisabledTextColor { get; set; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            UseVisualStyleBackColor = false;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Hidden buttons skip hover handling entirely, so neither the base event nor the
            // colour swap runs.
            if (!Visible)
                return;

            base.OnMouseEnter(e);
            base.BackColor = HighlightColor;
            base.ForeColor = HighlightTextColor;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (!Visible)
                return;

            base.OnMouseLeave(e);
            base.BackColor = _backNormal;
            base.ForeColor = _fore;
        }

        private void HighlightButton_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible || !first)
                return;
            first = false;

            // Captured here instead of in the constructor so that property values set after
            // construction become the colours restored on mouse leave.
            _backNormal = BackColor;
            _fore = ForeColor;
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
            SuspendLayout();
            VisibleChanged += HighlightButton_VisibleChanged;
            ResumeLayout(false);
        }
    }
}
