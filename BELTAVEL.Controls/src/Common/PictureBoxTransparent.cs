/*
 * A picture box whose back colour is transparent, which requires enabling transparent back colour
 * support first.
 */
using System.Windows.Forms;

namespace BELTAVEL.Controls.Common
{
    public class PictureBoxTransparent : PictureBox
    {
        public PictureBoxTransparent()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = System.Drawing.Color.Transparent;
        }

    }
}
