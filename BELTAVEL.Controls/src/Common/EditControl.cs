/*
 * A single-line text box for numbers. A key filter lets through only characters that can form a
 * number of the chosen EditType, and entering the box or double-clicking it selects all of its
 * text. A static formatter renders doubles with trailing zeros trimmed. Error is kept in the text
 * colour itself, red for an error and black otherwise, so it needs no separate field. Host
 * controls fill the box through Format or FormatToString and set Error after checking the entered
 * value.
 */
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;
using System;

namespace BELTAVEL.Controls.Common
{
	/// <summary>
	/// Edit control
	/// </summary>
	public class EditControl : TextBox
	{
		private const int WM_LBUTTONDOWN = 0x0201;

		#region Constructors
		/// <param name="editType"></param>
		public EditControl(EditType editType = EditType.Double)
		{
			InitializeComponent();
			LocalizeControl();
			Multiline = false;
			EditType = editType;
		}

		public EditControl()
		{
			InitializeComponent();
			LocalizeControl();
			Multiline = false;
			EditType = EditType.Double;
		}
		#endregion Constructors

		#region Properties
		/// <summary>
		/// Edit type
		/// </summary>
		public EditType EditType { get; set; }
        #endregion Properties

		public void Format(int value)
		{
			this.Text = value.ToString("");
		}

		/// <summary>
		/// Formats with the given pattern, then, if the text holds the separator, strips trailing '0'
		/// characters one at a time; when the separator becomes the last character it is removed
		/// too and stripping stops. With the default pattern, 2.5 gives "2.500", then "2.50", then
		/// "2.5"; 10 gives "10.000" down to "10." and then "10", while the pattern "0" leaves 100 as
		/// "100".
		/// </summary>
		public static string FormatToString(double value, string format = "0.000")
		{
			var nativeDelimiter = Convert.ToChar(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
			var number = value.ToString(format);
			while ((number.IndexOf(nativeDelimiter) >= 0) && (number.Length > 0) && (number[number.Length - 1] == '0'))
			{
				number = number.Remove(number.Length - 1);
				if ((number.Length > 0) && (number[number.Length - 1] == nativeDelimiter))
				{
					number = number.Remove(number.Length - 1);
					break;
				}
			}
			return number;
		}

		public void Format(double value)
		{
			this.Text = FormatToString(value);
		}

		/// <summary>
		/// Error
		/// </summary>
		public bool Error
		{
			set
			{
				ForeColor = value ? System.Drawing.Color.Red : System.Drawing.Color.Black;
			}
			get
			{
				// Any colour other than red reads as false, including the white that a host may
				// set for read-only display.
				return ForeColor == System.Drawing.Color.Red;
			}
		}

		#region Event Handlers
		/// <summary>
		/// Edit control key press
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void EditControl_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Setting Handled drops the key; control characters pass, so Backspace and clipboard
			// shortcuts still work.
			if (EditType == EditType.Double)
			{
				var nativeDelimiter = Convert.ToChar(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

                if (!Char.IsDigit(e.KeyChar) // allow digits
                    && Char.IsControl(e.KeyChar) == false // allow control commands
                    && Char.Equals(e.KeyChar, nativeDelimiter) == false // allow delimiter
                    && Char.Equals(e.KeyChar, '+') == false // allow +
                    && Char.Equals(e.KeyChar, '-') == false) // allow -
				{
					e.Handled = true;
				}
			}
			else if (EditType == EditType.Int)
			{
				// Int accepts the same keys minus the decimal separator; any other EditType value
				// leaves every key unfiltered.
				if (!Char.IsDigit(e.KeyChar) // allow digits
					&& Char.IsControl(e.KeyChar) == false // allow control commands
					&& Char.Equals(e.KeyChar, '+') == false // allow +
					&& Char.Equals(e.KeyChar, '-') == false) // allow -
				{
					e.Handled = true;
				}
			}
		}

		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void EditControl_Enter(object sender, EventArgs e)
		{
            // Selecting the whole text on entry lets a new value be typed over the old one.
            if (!string.IsNullOrEmpty(Text))
            {
                SelectionStart = 0;
                SelectionLength = Text.Length;
            }
		}

		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void EditControl_DoubleClick(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(Text))
			{
				SelectionStart = 0;
				SelectionLength = Text.Length;
			}
		}
		#endregion Event Handlers

		#region protected members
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
			SuspendLayout();
			// 
			// EditControl
			// 
			DoubleClick += new System.EventHandler(this.EditControl_DoubleClick);
			Enter += new System.EventHandler(this.EditControl_Enter);
			KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EditControl_KeyPress);
			ResumeLayout(false);
		}
		#endregion Component Designer generated code

		private IContainer components;

		#endregion protected members
	}
}
