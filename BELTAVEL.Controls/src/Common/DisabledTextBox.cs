/*
 * A single-line, read-only text box that drops left-button down and double-click window messages,
 * so mouse clicks cannot place a caret or start a selection while the text can still be set in
 * code.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace BELTAVEL.Controls.Common
{
	/// <summary>
	/// Disabled single line text box
	/// </summary>
	public class DisabledTextBox : TextBox
	{
		private const int WM_LBUTTONDOWN = 0x0201;
		private const int WM_LBUTTONDBLCLK = 0x0203;

		#region protected functions
		/// <summary>
		/// Ignores left mouse button clicks and double clicks
		/// </summary>
		/// <param name="m"></param>
		protected override void WndProc(ref Message m)
		{
			// Only these two messages are swallowed; right clicks, mouse moves and button-up still
			// reach the base handler.
			if (m.Msg != WM_LBUTTONDOWN && m.Msg != WM_LBUTTONDBLCLK)
			{
				base.WndProc(ref m);
			}
		}
		#endregion protected functions

		#region class constructor
		public DisabledTextBox()
		{
			InitializeComponent();
			LocalizeControl();
			Multiline = false;
		    ReadOnly = true;
		    // An arrow cursor replaces the I-beam so the box does not look editable.
		    Cursor = Cursors.Arrow;
		}
		#endregion class constructor

		/// <summary>
		/// Localize control
		/// </summary>
		private void LocalizeControl()
		{
		}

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
			components = new Container();
		}
		#endregion Component Designer generated code

		private IContainer components;
	}
}
