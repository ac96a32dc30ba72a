/*
 * A rich text box that builds its own context menu on the first right-button release, offering
 * Copy always and Cut and Paste only when the box is editable. Once assigned, the menu stays on
 * the control and Windows Forms shows it on later right clicks, so this handler returns early. The
 * entries therefore reflect ReadOnly and Enabled as they were at that first click.
 */
using System.ComponentModel;
using System;
using System.Windows.Forms;

namespace BELTAVEL.Controls.Common
{
	public class RichTextBoxWithContextMenu : RichTextBox
	{
		#region Constructors
		public RichTextBoxWithContextMenu()
		{
			InitializeComponent();
			LocalizeControl();
			MouseUp += new MouseEventHandler(RichTextBoxWithContextMemu_MouseUp);
			ContextMenuChanged += new EventHandler(RichTextBoxWithContextMenu_ContextMenuChanged);
		}
		#endregion Constructors

		#region private members
		private void RichTextBoxWithContextMenu_ContextMenuChanged(object sender, EventArgs e)
		{
		}

		private void RichTextBoxWithContextMemu_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				if (this.ContextMenu != null)
				{
					return;
				}

				bool edit = !ReadOnly && Enabled;
				ContextMenu c = new ContextMenu();
				MenuItem m;
				if (edit == true)
				{
					m = new MenuItem("Cut");
					m.Click += new EventHandler(CutAction);
					c.MenuItems.Add(m);
				}
				m = new MenuItem("Copy");
				m.Click += new EventHandler(CopyAction);
				c.MenuItems.Add(m);
				if (edit == true)
				{
					m = new MenuItem("Paste");
					m.Click += new EventHandler(PasteAction);
					c.MenuItems.Add(m);
				}
				this.ContextMenu = c;
				// Shown explicitly here because the menu was attached after this click, at the
				// pointer position converted to client coordinates.
				ContextMenu.Show(this, PointToClient(Cursor.Position));
			}
		}

		private void CutAction(object sender, EventArgs e)
		{
			Cut();
		}

		private void CopyAction(object sender, EventArgs e)
		{
			Clipboard.Clear();
			// With nothing selected the whole text is copied, and bare \n line breaks become \r\n,
			// the Windows line ending for clipboard text.
			string data = string.IsNullOrEmpty(SelectedText) ? Text : SelectedText;
			data = data.Replace("\n", "\r\n");
			Clipboard.SetData(System.Windows.Forms.DataFormats.Text, data);
		}

		private void PasteAction(object sender, EventArgs e)
		{
			if (Clipboard.ContainsText(TextDataFormat.Text))
			{
				// Assigning SelectedText inserts at the caret when nothing is selected and
				// overwrites the selection otherwise.
				SelectedText = Clipboard.GetData(DataFormats.Text).ToString();
			}

		}
		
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
		#endregion private members
	}
}
