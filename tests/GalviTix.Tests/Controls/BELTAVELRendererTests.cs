/*
 * Tests of the tool strip renderer on which Main's Tools menu rests: Main marks unavailable items
 * with Tag "Disabled" instead of clearing Enabled, so only the renderer shows them as unavailable,
 * also inside the menu's drop-down.
 */
using System.Drawing;
using System.Windows.Forms;
using BELTAVEL.Controls;
using GalviTix.Tests.Support;
using Xunit;

namespace GalviTix.Tests.Controls
{
    public class BELTAVELRendererTests
    {
        [Fact]
        public void ToolsItemTaggedDisabledIsDrawnGreyInTheDropDown()
        {
            UiThread.Run(() =>
            {
                var toolStrip = new ToolStrip();
                var tools = new ToolStripDropDownButton("Tools");
                var available = new ToolStripMenuItem("Set Clock");
                var unavailable = new ToolStripMenuItem("Set Clock") { Tag = "Disabled" };
                tools.DropDownItems.AddRange(new ToolStripItem[] { available, unavailable });
                toolStrip.Items.Add(tools);
                var renderer = new BELTAVELRenderer();
                toolStrip.Renderer = renderer;

                // Painting the strip's button hands the renderer on to the button's drop-down.
                DarkestTextPixel(toolStrip.Renderer, tools);
                Assert.Same(renderer, tools.DropDown.Renderer);

                Assert.True(DarkestTextPixel(tools.DropDown.Renderer, available) < 60);
                Assert.True(DarkestTextPixel(tools.DropDown.Renderer, unavailable) > 90);
            });
        }

        // Draws the item's text in black on white and returns the lowest brightness (0-255) drawn.
        private static int DarkestTextPixel(ToolStripRenderer renderer, ToolStripItem item)
        {
            using (var bitmap = new Bitmap(120, 24))
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                var rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                renderer.DrawItemText(new ToolStripItemTextRenderEventArgs(g, item, item.Text, rect, Color.Black, SystemFonts.DefaultFont, TextFormatFlags.Left));
                int darkest = 255;
                for (int x = 0; x < bitmap.Width; x++)
                    for (int y = 0; y < bitmap.Height; y++)
                    {
                        Color c = bitmap.GetPixel(x, y);
                        darkest = System.Math.Min(darkest, (c.R + c.G + c.B) / 3);
                    }
                return darkest;
            }
        }
    }
}
