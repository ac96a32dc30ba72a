/*
 * The house colours of the BELTAVEL tools, shared by the custom controls. Blue is the tool strip
 * and title colour the forms use.
 */
using System.Drawing;

namespace BELTAVEL.Controls.Common
{
    public static class ZenritroColors
    {
        public static readonly Color Blue = Color.FromArgb(0, 118, 192);
    }
}
