/*
 * Owner-draws each entry of a read-only drop-down list whose items are Adcp objects. Each entry
 * gets a highlight or back-colour background and a light border. The item's resource image is
 * scaled into a square at the right edge. The name is drawn in large bold type, with the sub-name
 * in smaller type beneath it. SplitName moves the text after the first space onto its own line.
 */
using System.Linq;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Text;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.Controls.Custom
{
	public class ADCPSelector : ComboBox
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ADCPSelector ( )
		{
			// Fixed owner drawing gives every entry a height of ItemHeight, and that height also
			// sizes the picture square below.
			DrawMode = DrawMode.OwnerDrawFixed;			// fixed size, but owner drawn
			DropDownStyle = ComboBoxStyle.DropDownList; // effectively make the control a list box.
			HighlightColor = Color.Gray;					// color for highlight
		}

		/// <summary>
		/// Gets or sets the Highlight color.
		/// </summary>
		///
		/// <value>
		/// The color of the highlight.
		/// </value>
		public Color HighlightColor
		{ get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the split name.
		/// </summary>
		///
		/// <value>
		/// true if split name, false if not.
		/// </value>
		[DefaultValue(false)]
		public bool SplitName
		{ get; set; }

		#region Override Methods
		/// <summary>
		/// Event handler. Called for draw item events.
		/// </summary>
		///
		/// <param name="e">
		/// The DrawItemEventArgs to process.
		/// </param>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			int count = Items.Count;
			// An index of -1 or one past the list has no Adcp to draw, so the base drawing is used
			// instead.
			if (e.Index < 0 || count <= e.Index)
			{
				base.OnDrawItem(e);
				return;
			}

			// Draw the background of the item.
			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
			{ using (SolidBrush bgBrush = new SolidBrush(HighlightColor)) { e.Graphics.FillRectangle(bgBrush, e.Bounds); } }
			else
			{ using (SolidBrush bgBrush = new SolidBrush(BackColor)) { e.Graphics.FillRectangle(bgBrush, e.Bounds); } }

			// Draw the focus rectangle around the selected item.
			e.DrawFocusRectangle();

			// Get the bounds for the image and text.
			Rectangle rect = e.Bounds;
			rect.Inflate(-2, -2);

			using (FontFamily fontFamily = new FontFamily("Corbel"))
			using (Font bigBoldFont = new Font(fontFamily, 15, FontStyle.Bold))
			using (Font smallFont = new Font(fontFamily, 10))
			using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Near })
			using (Pen pen = new Pen(Color.Gainsboro, 1.5f))
			{
				e.Graphics.DrawRectangle(pen, rect);

				// Draw the current item text
				Adcp adcp = (Adcp)Items[e.Index];

				int h = ItemHeight;
				// With ItemHeight 40, the square is 40 by 40 at the right edge, and 32 by 32 after
				// inset.
				var iconRect = new Rectangle(e.Bounds.Right - h, e.Bounds.Top, h, h);
				iconRect.Inflate(-4, -4);

				var targetRect = iconRect;
				var image = (Bitmap)Images.Properties.Resources.ResourceManager.GetObject(adcp.ImageName);

				// The height is kept and the width follows the aspect ratio, then the result is
				// centred on the square. A 200x100 image in a 32 square becomes 64 wide and is
				// shifted 16 left.
				targetRect.Width = targetRect.Height * image.Width / image.Height;
				targetRect.X += (int)(0.5 * (iconRect.Width - targetRect.Width));

				e.Graphics.DrawImage(image, targetRect);
				image.Dispose();

				sf.Alignment = StringAlignment.Near;
				e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;

				float x = 8.0f;
				const float DY = 1.5f;
				float y = (float)(iconRect.Top + 0.3 * iconRect.Height);

				string name = adcp.Name;
				string oemVersion = adcp.SubName;
				string baseName = string.Empty;

				// With no sub-name, "ABC 600" is shown as name "ABC" over "600". A space at index
				// 0 is ignored.
				if (oemVersion == "")
				{
					string fullName = name;
					int space = fullName.IndexOf(' ');
					if (space > 0)
					{
						name = fullName.Substring(0, space);
						oemVersion = fullName.Substring(space + 1);
					}
				}

				float dy = DY;
				if (SplitName)
				{
					string fullName = name;
					int ic = fullName.IndexOf(' ');
					if (ic > 0)
					{
						name = fullName.Substring (0,ic);
						baseName = fullName.Substring(ic + 1);

						y = (float) (iconRect.Top + 0.4 * iconRect.Height);
						using (SolidBrush brush = new SolidBrush(e.ForeColor))
						{ e.Graphics.DrawString(baseName, bigBoldFont, brush, x, y - DY * bigBoldFont.Size, sf); }

						// The first word is raised above the rest of the name, which sits one line
						// higher than the sub-name.
						dy = 1.8f * dy;
					}
				}

				using (SolidBrush brush = new SolidBrush(e.ForeColor))
				using (var brush2 = new SolidBrush(e.ForeColor))
				{
					e.Graphics.DrawString(name, bigBoldFont, brush, x, y - dy * bigBoldFont.Size, sf);
					e.Graphics.DrawString(oemVersion, smallFont, brush2, x+4.0f, y, sf);
				}
			}

			// The base call comes last, so any DrawItem handlers run after the custom drawing.
			base.OnDrawItem(e);
		}

		#endregion
	}
}
