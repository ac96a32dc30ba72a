/*
 * A list view meant to show what lies behind it and to never keep a selection. It sets an extended
 * window style bit at handle creation and skips background painting. Any item that becomes
 * selected is deselected straight away. On disposal it clears its items and unhooks its own
 * handlers.
 */
using System;
using System.Windows.Forms;

namespace BELTAVEL.Controls.Common
{
    public class ListViewTransparent : ListView
    {
        public ListViewTransparent()
        {
            ItemSelectionChanged += DisableItemSelection;
            Disposed += ListViewTransparent_Disposed;
        }

        void ListViewTransparent_Disposed(object sender, EventArgs e)
        {
            Items.Clear();
            ItemSelectionChanged -= DisableItemSelection;
            Disposed -= ListViewTransparent_Disposed;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x20;
                return cp;
            }
        }

        /// <summary>
        /// Left empty so no background is drawn and whatever is underneath stays visible.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        private void DisableItemSelection(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Reacting only to selection avoids a loop, since the deselect raises this event again
            // with IsSelected false.
            if (e != null && (e.IsSelected))
            {
                e.Item.Selected = false;
            }
        }
    }
}
