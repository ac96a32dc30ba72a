/*
 * A tab control for wizard pages. At run time it answers message 0x1328 itself instead of passing
 * it to the base control, while the designer still gets normal handling. It also ignores Ctrl+Tab,
 * so that shortcut cannot switch pages.
 */
namespace BELTAVEL.Controls.Common
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;

    /// <summary>
    /// Tab control whose tab headers are hidden at run time, for use as a wizard.
    /// </summary>
    public class WizardControl : TabControl
    {
        #region ctor

        public WizardControl()
        {
            // InitializeComponent creates the components container that Dispose later releases.
            InitializeComponent();
            LocalizeControl();
            BackColor = Color.Red;
        }

        #endregion ctor

        #region Overrides

        protected override void WndProc(ref Message m)
        {
            // DesignMode is checked so tabs stay usable in the designer; at run time the message
            // gets result 1 and the base never sees it.
            if (m.Msg == 0x1328 && !DesignMode)
                m.Result = (IntPtr)1;
            else
                base.WndProc(ref m);
        }

        /// <summary>OnKeyDown</summary>
        /// <remarks>Handle the Ctrl + Tab key combination</remarks>
        protected override void OnKeyDown(KeyEventArgs ke)
        {
            // Only the Control flag is tested, so Ctrl+Shift+Tab is dropped too; skipping
            // base.OnKeyDown is what stops the page change.
            if (ke.Control && ke.KeyCode == Keys.Tab)
            {
                // OK, we have Ctrl + Tab
                // We do nothing, so the user cannot switch pages using the keyboard.
                return;
            }
            else
            {
                base.OnKeyDown(ke);
            } // if
        }

        #endregion Overrides

        private void LocalizeControl()
        {
        }

        #region IDisposable Interface

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
