/*
 * The tool strip renderer of the BELTAVEL tools. Strips are filled flat with their own BackColor
 * (the blue of the forms) without the professional gradient and border, and a button under the
 * mouse or pressed is shaded darker, so its white text stays readable. Items whose Tag is the
 * string "Disabled" stay clickable but are drawn greyed: grey text and a faded image. The forms
 * mark unavailable menu items that way instead of clearing Enabled. Drop-downs of the strip's
 * items are given this renderer too, as they do not always take over the renderer of their owner.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BELTAVEL.Controls
{
    public class BELTAVELRenderer : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// Tag value that marks an item as unavailable
        /// </summary>
        private const string DisabledTag = "Disabled";

        private static bool IsMarkedDisabled(ToolStripItem item)
        {
            return item != null && (item.Tag as string) == DisabledTag;
        }

        /// <summary>
        /// Hands this renderer on to the drop-down of an item, before that drop-down is shown.
        /// </summary>
        private void ShareWithDropDown(ToolStripItem item)
        {
            ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
            if (dropDownItem != null && dropDownItem.HasDropDownItems && dropDownItem.DropDown.Renderer != this)
            {
                dropDownItem.DropDown.Renderer = this;
            }
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            if (e.ToolStrip is ToolStripDropDown)
            {
                base.OnRenderToolStripBackground(e);
                return;
            }
            // A transparent strip has already been painted with its parent's background.
            if (e.BackColor.A == 255)
            {
                using (SolidBrush brush = new SolidBrush(e.BackColor))
                {
                    e.Graphics.FillRectangle(brush, e.AffectedBounds);
                }
            }
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            if (e.ToolStrip is ToolStripDropDown)
            {
                base.OnRenderToolStripBorder(e);
            }
        }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            if (!RenderStripButtonBackground(e))
            {
                base.OnRenderButtonBackground(e);
            }
        }

        protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
        {
            if (!RenderStripButtonBackground(e))
            {
                base.OnRenderDropDownButtonBackground(e);
            }
        }

        /// <summary>
        /// Shades a selected or pressed button of a strip (not of a drop-down) darker than the
        /// strip; returns false when the professional look is kept.
        /// </summary>
        private static bool RenderStripButtonBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.ToolStrip is ToolStripDropDown)
            {
                return false;
            }
            if (e.Item.Selected || e.Item.Pressed)
            {
                Color shade = e.Item.Pressed ? Color.FromArgb(0, 70, 130) : Color.FromArgb(0, 94, 160);
                using (SolidBrush brush = new SolidBrush(shade))
                {
                    e.Graphics.FillRectangle(brush, new Rectangle(Point.Empty, e.Item.Size));
                }
            }
            return true;
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            ShareWithDropDown(e.Item);
            if (IsMarkedDisabled(e.Item))
            {
                e.TextColor = SystemColors.GrayText;
            }
            base.OnRenderItemText(e);
        }

        protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e)
        {
            ShareWithDropDown(e.Item);
            if (IsMarkedDisabled(e.Item) && e.Image != null)
            {
                using (Image faded = CreateDisabledImage(e.Image))
                {
                    base.OnRenderItemImage(new ToolStripItemImageRenderEventArgs(e.Graphics, e.Item, faded, e.ImageRectangle));
                }
                return;
            }
            base.OnRenderItemImage(e);
        }
    }
}
