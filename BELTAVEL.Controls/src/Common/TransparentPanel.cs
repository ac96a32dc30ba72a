/*
 * A panel whose window is created with extended style bit 0x20 added and whose background paint is
 * empty, so it fills no background of its own.
 */
namespace BELTAVEL.Controls.Common
{
    using System.Windows.Forms;
    using System.Drawing;

    public class TransparentPanel : Panel
    {
        protected Graphics _graphics;

        public TransparentPanel()
        {
        
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x20;
                return cp;
            } // get
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }
    }
}
