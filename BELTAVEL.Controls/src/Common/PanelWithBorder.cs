/*
 * A transparent, double-buffered user control that draws a solid border of one colour and width on
 * all four edges at every paint, serving as a framed container for child controls such as a unit
 * label. The border is drawn inside ClientRectangle, so child controls placed near the edges are
 * painted over it.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace BELTAVEL.Controls.Common
{
    public class PanelWithBorder : UserControl
    {
        public PanelWithBorder()
        {
            InitializeComponent();

            Paint += new PaintEventHandler(UserControl_Paint);
            BorderColor = Color.White;
            BorderWidth = 1;
        }

        [Category("Custom")]
        public Color BorderColor { get; set; }

        [Category("Custom")]
        public int BorderWidth { get; set; }

        #region Event Handling
        /// <summary>
        /// Paint
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Paint(object sender, PaintEventArgs e)
        {
            // The same colour, width and Solid style are passed for the left, top, right and
            // bottom edges; BorderWidth is each edge's thickness in pixels, drawn inward from the
            // client rectangle's edges.
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle,
                BorderColor, BorderWidth, ButtonBorderStyle.Solid,
                BorderColor, BorderWidth, ButtonBorderStyle.Solid,
                BorderColor, BorderWidth, ButtonBorderStyle.Solid,
                BorderColor, BorderWidth, ButtonBorderStyle.Solid);
        }
        #endregion Event Handling

        #region protected members
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            // PanelWithBorder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Name = "PanelWithBorder";
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code

        #endregion protected members

        private System.ComponentModel.IContainer components;
    }
}
