/*
 * Stand-in for the VS2013 theme package of DockPanelSuite (ThemeVS2013), which is not available
 * from the package feed. DockPanelSuite 3.1.1 refuses to show any window without a theme whose
 * Extender has every factory set, and it ships no public theme. This theme takes the library's
 * own default factories and replaces the two that draw nothing: the document/tool tab strip
 * (tabs with icon and text in the VS2013 blue colours; a click activates a tab, the middle button
 * or the tab's close glyph closes it, the right button opens the tab's context menu) and the tool
 * window caption (title and a close glyph). The program uses no auto-hide windows, so the auto-hide
 * strip stays hidden: shown, it would cover the docked tool windows under Mono, which ignores the
 * region the library's strip clips itself to.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class VS2013BlueTheme : ThemeBase
    {
        internal static readonly Color Background = Color.FromArgb(41, 57, 85);
        internal static readonly Color ActiveTab = Color.FromArgb(255, 242, 157);
        internal static readonly Color SelectedTab = Color.FromArgb(77, 96, 130);
        internal static readonly Color ActiveText = Color.Black;
        internal static readonly Color InactiveText = Color.White;

        public VS2013BlueTheme()
        {
            // The library's internal default theme holds a working factory for every part; the
            // public ThemeBase leaves most of them unset.
            Type defaultType = typeof(ThemeBase).Assembly.GetType("WeifenLuo.WinFormsUI.Docking.DefaultTheme");
            ThemeBase defaultTheme = (ThemeBase)Activator.CreateInstance(defaultType, true);
            foreach (var property in typeof(DockPanelExtender).GetProperties())
            {
                if (property.CanWrite)
                {
                    property.SetValue(Extender, property.GetValue(defaultTheme.Extender, null), null);
                }
            }
            Extender.DockPaneStripFactory = new TabStripFactory();
            Extender.DockPaneCaptionFactory = new CaptionFactory();
            Extender.AutoHideStripFactory = new AutoHideStripFactory();
        }

        private class TabStripFactory : DockPanelExtender.IDockPaneStripFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane)
            {
                return new TabStrip(pane);
            }
        }

        private class CaptionFactory : DockPanelExtender.IDockPaneCaptionFactory
        {
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane)
            {
                return new Caption(pane);
            }
        }

        private class AutoHideStripFactory : DockPanelExtender.IAutoHideStripFactory
        {
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel)
            {
                return new AutoHideStrip(panel);
            }
        }

        private class AutoHideStrip : AutoHideStripBase
        {
            public AutoHideStrip(DockPanel panel) : base(panel)
            {
                Visible = false;
            }

            protected override void SetVisibleCore(bool value)
            {
                base.SetVisibleCore(false);
            }

            protected override int MeasureHeight()
            {
                return 0;
            }

            protected override IDockContent HitTest(Point point)
            {
                return null;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                return Rectangle.Empty;
            }
        }

        /// <summary>
        /// Tabs laid out from the left, each as wide as its icon and text; tool windows show the
        /// strip only when more than one window shares the pane.
        /// </summary>
        private class TabStrip : DockPaneStripBase
        {
            private const int TabHeight = 24;
            private const int GlyphSize = 14;

            public TabStrip(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
                Font = new Font("Segoe UI", 9F);
            }

            private bool IsDocument
            {
                get { return Appearance == DockPane.AppearanceStyle.Document; }
            }

            protected override int MeasureHeight()
            {
                return (IsDocument || Tabs.Count > 1) ? TabHeight : 0;
            }

            protected override void EnsureTabVisible(IDockContent content)
            {
            }

            private Rectangle LayoutTab(int index)
            {
                int x = 0;
                for (int i = 0; i <= index; i++)
                {
                    IDockContent content = Tabs[i].Content;
                    int width = TextRenderer.MeasureText(content.DockHandler.TabText ?? string.Empty, Font).Width + 12;
                    if (ShowIcon(content)) width += 20;
                    if (IsDocument) width += GlyphSize + 4;
                    if (i == index) return new Rectangle(x, 0, width, TabHeight);
                    x += width + 1;
                }
                return Rectangle.Empty;
            }

            private bool ShowIcon(IDockContent content)
            {
                return content.DockHandler.Icon != null && (!IsDocument || DockPane.DockPanel.ShowDocumentIcon);
            }

            private Rectangle CloseGlyph(Rectangle tab)
            {
                return new Rectangle(tab.Right - GlyphSize - 4, tab.Top + (tab.Height - GlyphSize) / 2, GlyphSize, GlyphSize);
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                return LayoutTab(Tabs.IndexOf(tab));
            }

            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                {
                    if (LayoutTab(i).Contains(point)) return i;
                }
                return -1;
            }

            public override GraphicsPath GetOutline(int index)
            {
                GraphicsPath path = new GraphicsPath();
                Rectangle tab = RectangleToScreen(LayoutTab(index));
                Rectangle pane = DockPane.RectangleToScreen(DockPane.ClientRectangle);
                path.AddRectangle(tab);
                path.AddRectangle(new Rectangle(pane.Left, tab.Bottom, pane.Width, pane.Bottom - tab.Bottom));
                return path;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(Background);
                for (int i = 0; i < Tabs.Count; i++)
                {
                    IDockContent content = Tabs[i].Content;
                    Rectangle tab = LayoutTab(i);
                    bool selected = DockPane.ActiveContent == content;
                    bool active = selected && DockPane.IsActivated;
                    if (selected)
                    {
                        using (Brush brush = new SolidBrush(active || IsDocument && DockPane.IsActiveDocumentPane ? ActiveTab : SelectedTab))
                            e.Graphics.FillRectangle(brush, tab);
                    }
                    Color text = selected && (active || IsDocument && DockPane.IsActiveDocumentPane) ? ActiveText : InactiveText;
                    int x = tab.Left + 6;
                    if (ShowIcon(content))
                    {
                        e.Graphics.DrawIcon(content.DockHandler.Icon, new Rectangle(x, tab.Top + 4, 16, 16));
                        x += 20;
                    }
                    Rectangle textBounds = new Rectangle(x, tab.Top, tab.Right - x, tab.Height);
                    TextRenderer.DrawText(e.Graphics, content.DockHandler.TabText, Font, textBounds, text, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.SingleLine);
                    if (IsDocument && selected)
                    {
                        DrawCross(e.Graphics, CloseGlyph(tab), text);
                    }
                }
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left && IsDocument)
                {
                    int index = HitTest(e.Location);
                    if (index >= 0 && DockPane.ActiveContent == Tabs[index].Content && CloseGlyph(LayoutTab(index)).Contains(e.Location))
                    {
                        TryCloseTab(index);
                        return;
                    }
                }
                base.OnMouseUp(e);
            }

            protected override void OnRefreshChanges()
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Title bar of a tool window pane with the active window's caption and a close glyph.
        /// </summary>
        private class Caption : DockPaneCaptionBase
        {
            private const int CaptionHeight = 22;

            public Caption(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
                Font = new Font("Segoe UI", 9F);
            }

            protected override int MeasureHeight()
            {
                return CaptionHeight;
            }

            private Rectangle CloseGlyph
            {
                get { return new Rectangle(ClientRectangle.Right - 20, (CaptionHeight - 14) / 2, 14, 14); }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                bool active = DockPane.IsActivated;
                using (Brush brush = new SolidBrush(active ? ActiveTab : Background))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                Color text = active ? ActiveText : InactiveText;
                Rectangle textBounds = new Rectangle(6, 0, Math.Max(0, CloseGlyph.Left - 8), CaptionHeight);
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, textBounds, text, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
                DrawCross(e.Graphics, CloseGlyph, text);
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left && CloseGlyph.Contains(e.Location))
                {
                    DockPane.CloseActiveContent();
                    return;
                }
                base.OnMouseUp(e);
            }

            protected override void OnRefreshChanges()
            {
                Invalidate();
            }
        }

        private static void DrawCross(Graphics graphics, Rectangle glyph, Color color)
        {
            using (Pen pen = new Pen(color, 1.6F))
            {
                graphics.DrawLine(pen, glyph.Left + 3, glyph.Top + 3, glyph.Right - 4, glyph.Bottom - 4);
                graphics.DrawLine(pen, glyph.Left + 3, glyph.Bottom - 4, glyph.Right - 4, glyph.Top + 3);
            }
        }
    }
}
