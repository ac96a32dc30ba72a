/*
 * A small bar shown over a session window to rename it. It opens pre-filled with the current
 * title; Enter or OK raises Rename with the typed name and hides the bar, Esc or Cancel only hides
 * it. The session form decides what an empty name or the port name means.
 */
using System;
using System.Windows.Forms;
using BELTAVEL.AdvancedControls.Controls;

namespace GalviTix.Controls
{
    public partial class RenameControl : UserControl
    {
        public event TerminalControl.RenameHandler Rename;

        /// <summary>
        /// The name the text box starts with when the bar is shown.
        /// </summary>
        public string newName
        {
            set { textBoxName.Text = value; }
        }

        public RenameControl()
        {
            InitializeComponent();
        }

        private void Accept()
        {
            Visible = false;
            Rename?.Invoke(textBoxName.Text.Trim());
        }

        private void RenameControl_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                BringToFront();
                textBoxName.Focus();
                textBoxName.SelectAll();
            }
        }

        private void TextBoxName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                Accept();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                Visible = false;
            }
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            Accept();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            Visible = false;
        }
    }
}
