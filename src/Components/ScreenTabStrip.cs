/*
 * Draws a strip of tabs, one per item, and turns the pointer and keyboard into selection changes
 * and close requests. All sizes are scaled from the font height; LayOut recomputes every tab's
 * bounds and close box on each paint, and hit-testing reads the rectangles from the last paint.
 * Selection is an index into the item list, kept valid by Remove and changed only through Select,
 * which raises SelectedChanged. The strip never removes a tab on its own: it raises
 * CloseRequested, and the owner calls Remove.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NORNEREN.Components
{
    /*
     * Early access
     *
     * The strip of tabs the host draws above the screens it holds. A tab
     * whose screen is read-only carries a padlock; a tab that has been
     * squeezed below its name shows the full name as a tooltip.
     */
    public class ScreenTabStrip : Control
    {
        private const int StripHeightAt96 = 36;
        private const int ShoulderAt96 = 13;
        private const int MinTabWidthAt96 = 120;
        private const int MaxTabWidthAt96 = 260;
        private const int CloseSizeAt96 = 15;
        private const int LeftInsetAt96 = 12;
        private const int SqueezedTabWidthAt96 = 54;

        /// <summary>Every size of the strip, stated at the size the screen was drawn for.</summary>
        private int Scale(int at96)
        {
            // A missing font, or a height of 1 or less, leaves every size at its unscaled value.
            float height = Font != null ? Font.GetHeight() : 0f;
            if (height <= 1f) return at96;

            // The ratio is floored at 1, so sizes only grow: a font height of 27.8 gives ratio 2,
            // and the 36 strip height becomes 72.
            float ratio = height / 13.9f;
            if (ratio < 1f) ratio = 1f;
            return (int)Math.Round(at96 * ratio);
        }

        private int StripHeightWanted { get { return Scale(StripHeightAt96); } }
        private int MinTabWidth { get { return Scale(MinTabWidthAt96); } }
        private int MaxTabWidth { get { return Scale(MaxTabWidthAt96); } }
        private int CloseSize { get { return Scale(CloseSizeAt96); } }
        private int LeftInset { get { return Scale(LeftInsetAt96); } }
        private int Shoulder { get { return Scale(ShoulderAt96); } }

        /// <summary>
        /// Raised by Select and Remove only when the selected position actually changes.
        /// </summary>
        public event EventHandler SelectedChanged;
        /// <summary>
        /// The strip does not remove the tab itself; the handler decides, and calls Remove if the
        /// tab should go.
        /// </summary>
        public event EventHandler<TabEventArgs> CloseRequested;

        private readonly List<Item> items = new List<Item>();
        /// <summary>
        /// -1 means no tab is selected.
        /// </summary>
        private int selectedIndex = -1;
        /// <summary>
        /// Tab under the pointer, or -1; hoverClose is true only while the pointer is also over
        /// that tab's close box.
        /// </summary>
        private int hoverIndex = -1;
        private bool hoverClose;
        private ToolTip tips;

        public ScreenTabStrip()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
                     | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            Height = StripHeightWanted;
            SetStyle(ControlStyles.Selectable, true);
            TabStop = false;
            Dock = DockStyle.Top;

            ModernTheme.ShellThemeChanged += delegate { Invalidate(); };
        }

        public class Item
        {
            public string Text = "";
            public bool ReadOnly;
            /// <summary>Whatever the host wants to hold with the tab.</summary>
            public object Tag;

            /// <summary>
            /// Both rectangles are written by LayOut on every paint and read by hit-testing and the
            /// tooltip, so they are empty until the first paint.
            /// </summary>
            internal Rectangle Bounds;
            internal Rectangle CloseButton;
        }

        public class TabEventArgs : EventArgs
        {
            public ScreenTabStrip.Item Item;
            public TabEventArgs(ScreenTabStrip.Item item) { Item = item; }
        }

        /// <summary>
        /// The backing list itself, not a copy.
        /// </summary>
        public IList<Item> Items { get { return items; } }

        public Item Selected
        {
            // Null when nothing is selected or the index is past the end.
            get { return selectedIndex < 0 || selectedIndex >= items.Count ? null : items[selectedIndex]; }
        }

        public void Add(Item item)
        {
            items.Add(item);
            // A newly added tab always becomes the selected one.
            Select(item);
        }

        public void Remove(Item item)
        {
            int index = items.IndexOf(item);
            if (index < 0) return;
            items.Remove(item);
            // Removing any tab other than the selected one keeps the same tab selected.
            if (selectedIndex >= 0 && index != selectedIndex)
            {
                // Tabs after the removed one shift left by one, so a selection at 3 becomes 2
                // after removing index 1.
                if (index < selectedIndex) selectedIndex--;
                Invalidate();
                return;
            }
            // After the selected tab is removed, the tab at the same position is selected, or the last
            // tab if the removed one was at the end. For example, removing index 2 of 3 selects index 1.
            selectedIndex = items.Count == 0 ? -1 : Math.Min(index, items.Count - 1);
            Invalidate();
            // This branch is also taken when nothing was selected, so SelectedChanged is raised
            // then too.
            Raise(SelectedChanged);
        }

        public void Select(Item item)
        {
            int index = items.IndexOf(item);
            // An unknown item, or the already selected one, only repaints and raises no event.
            if (index < 0 || index == selectedIndex) { Invalidate(); return; }
            selectedIndex = index;
            Invalidate();
            Raise(SelectedChanged);
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private void LayOut()
        {
            if (items.Count == 0) return;

            // Every tab gets the same step width; for example, at scale 1 a width of 1000 with 3
            // tabs gives (1000 - 13 - 12) / 3 = 325, which is capped to 260.
            int width = (Width - Shoulder - LeftInset) / items.Count;
            width = Math.Min(MaxTabWidth, width);
            // Below the minimum, the width is kept but not allowed under the squeezed width: 575 /
            // 20 = 28 becomes 54, and the tabs then run past the right edge.
            if (width < MinTabWidth) width = Math.Max(SqueezedTabWidth, width);

            int right = LeftInset;
            foreach (Item item in items)
            {
                // Each tab is one Shoulder wider than the step, so neighbours overlap by a
                // shoulder and their curved sides interlock.
                item.Bounds = new Rectangle(right, 0, width + Shoulder, Height);
                // The close box sits 4 pixels inside the right shoulder and is centred vertically,
                // one pixel low.
                item.CloseButton = new Rectangle(item.Bounds.Right - Shoulder - CloseSize - 4,
                                                 (Height - CloseSize) / 2 + 1, CloseSize, CloseSize);
                right += width;
            }
        }

        private int SqueezedTabWidth { get { return Scale(SqueezedTabWidthAt96); } }

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // Laying out here keeps the bounds in step with the current width and font before
            // anything is drawn or hit-tested.
            LayOut();

            using (LinearGradientBrush back = CogPalette.StripGloss(ClientRectangle))
                g.FillRectangle(back, ClientRectangle);

            // Unselected tabs are drawn first, then the base line, then the selected tab, so the
            // selected tab covers both its neighbours' overlap and the line.
            for (int i = 0; i < items.Count; i++)
            {
                if (i == selectedIndex) continue;
                PaintTab(g, items[i], false, i == hoverIndex);
            }

            using (Pen line = new Pen(CogPalette.Edge))
                g.DrawLine(line, 0, Height - 1, Width, Height - 1);

            if (selectedIndex >= 0 && selectedIndex < items.Count)
                PaintTab(g, items[selectedIndex], true, selectedIndex == hoverIndex);
        }

        private void PaintTab(Graphics g, Item item, bool selected, bool hovered)
        {
            Rectangle b = item.Bounds;
            using (GraphicsPath path = TabPath(b))
            {
                if (selected)
                {
                    using (LinearGradientBrush face = CogPalette.FaceGloss(b))
                        g.FillPath(face, path);
                    using (Pen edge = new Pen(CogPalette.Edge))
                        g.DrawPath(edge, path);

                    // A thin accent bar runs along the top of the selected tab, between the two
                    // shoulders.
                    Rectangle accent = new Rectangle(b.Left + Shoulder, b.Top + 1, b.Width - Shoulder * 2, 2);
                    using (SolidBrush dot = new SolidBrush(CogPalette.Rule))
                    using (GraphicsPath strip = ReusableInput.RoundedRectangle(accent, 1))
                        g.FillPath(dot, strip);
                    CogPalette.DrawSheen(g, new Rectangle(accent.Left, accent.Bottom, accent.Width, 1));
                }
                else if (hovered)
                {
                    using (SolidBrush wash = new SolidBrush(Color.FromArgb(30, CogPalette.Core)))
                        g.FillPath(wash, path);
                }
            }

            PaintLabel(g, item, selected);
            // The close box is drawn only on the selected or hovered tab, matching where
            // OnMouseDown accepts a click on it.
            if (selected || hovered) PaintClose(g, item, selected);
        }

        private GraphicsPath TabPath(Rectangle b)
        {
            // The path is left open along the bottom: DrawPath outlines only the sides and top,
            // while FillPath closes it for filling.
            float left = b.Left, right = b.Right, top = b.Top + 1, bottom = b.Bottom - 1;
            GraphicsPath path = new GraphicsPath();

            path.AddBezier(new PointF(left, bottom),
                           new PointF(left + Shoulder * 0.7f, bottom),
                           new PointF(left + Shoulder * 0.3f, top),
                           new PointF(left + Shoulder, top));

            path.AddLine(left + Shoulder, top, right - Shoulder, top);

            path.AddBezier(new PointF(right - Shoulder, top),
                           new PointF(right - Shoulder * 0.3f, top),
                           new PointF(right - Shoulder * 0.7f, bottom),
                           new PointF(right, bottom));
            return path;
        }

        private void PaintLabel(Graphics g, Item item, bool selected)
        {
            // The label runs from just past the left shoulder to 4 pixels before the close box.
            Rectangle area = new Rectangle(item.Bounds.Left + Shoulder + 2, item.Bounds.Top,
                                           item.CloseButton.Left - item.Bounds.Left - Shoulder - 6,
                                           item.Bounds.Height - 1);
            // When the tab is too narrow, neither the padlock nor the text is drawn.
            if (area.Width <= 0) return;

            Color ink = selected ? CogPalette.HeadingInk : CogPalette.QuietInk;

            if (item.ReadOnly)
            {
                // The padlock is a fixed 9 by 9 pixels, centred vertically, and the text starts 14
                // pixels further right.
                Rectangle lock_ = new Rectangle(area.Left, (Height - 9) / 2, 9, 9);
                PaintPadlock(g, lock_, selected ? CogPalette.Rule : CogPalette.QuietInk);
                area = new Rectangle(area.Left + 14, area.Top, area.Width - 14, area.Height);
            }

            // A fixed font is used rather than the control's Font, bold for the selected tab;
            // NoPrefix shows an ampersand literally.
            using (Font font = new Font("Segoe UI", 8.5f, selected ? FontStyle.Bold : FontStyle.Regular))
                TextRenderer.DrawText(g, item.Text, font, area, ink,
                                      TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
        }

        private static void PaintPadlock(Graphics g, Rectangle b, Color ink)
        {
            using (Pen pen = new Pen(ink, 1.3f))
            {
                // The body fills the lower part of the box, and the shackle is the upper half of
                // an ellipse 8 pixels high.
                Rectangle body = new Rectangle(b.Left, b.Top + 4, b.Width, b.Height - 4);
                using (SolidBrush fill = new SolidBrush(ink))
                using (GraphicsPath path = ReusableInput.RoundedRectangle(body, 2))
                    g.FillPath(fill, path);
                g.DrawArc(pen, b.Left + 2, b.Top, b.Width - 4, 8, 180, 180);
            }
        }

        private void PaintClose(Graphics g, Item item, bool selected)
        {
            Rectangle b = item.CloseButton;
            // The hot state applies only to the tab under the pointer, and only while the pointer
            // is inside its close box.
            bool hot = hoverClose && hoverIndex == items.IndexOf(item);

            if (hot)
            {
                using (SolidBrush wash = new SolidBrush(Color.FromArgb(38, CogPalette.Core)))
                using (GraphicsPath path = ReusableInput.RoundedRectangle(b, 4))
                    g.FillPath(wash, path);
            }

            using (Pen pen = new Pen(hot ? CogPalette.Rule : selected ? CogPalette.LabelInk : Color.FromArgb(150, CogPalette.QuietInk), 1.4f))
            {
                pen.StartCap = LineCap.Round; pen.EndCap = LineCap.Round;
                // The two strokes of the cross are inset 4 pixels from each side of the close box.
                int pad = 4;
                g.DrawLine(pen, b.Left + pad, b.Top + pad, b.Right - pad, b.Bottom - pad);
                g.DrawLine(pen, b.Right - pad, b.Top + pad, b.Left + pad, b.Bottom - pad);
            }
        }

        #endregion

        #region Input

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int before = hoverIndex;
            bool beforeClose = hoverClose;

            hoverIndex = IndexAt(e.Location);
            hoverClose = hoverIndex >= 0 && items[hoverIndex].CloseButton.Contains(e.Location);
            Cursor = hoverIndex >= 0 ? Cursors.Hand : Cursors.Default;

            // Repaints only when the hovered tab or the close-box state changes.
            if (hoverIndex != before || hoverClose != beforeClose) Invalidate();

            // The tooltip is recomputed only when the pointer moves to a different tab.
            if (hoverIndex != before) ShowFullNameWhereItDoesNotFit();
        }

        /// <summary>
        /// A tab squeezed below its name still has its name held on it.
        ///
        /// A long screen title is cut at the close button by #EndEllipsis#, so
        /// when the title does not fit, the full title is shown as a tooltip.
        /// </summary>
        private void ShowFullNameWhereItDoesNotFit()
        {
            // The tooltip is created the first time it is needed; an empty string clears it.
            if (tips == null) tips = new ToolTip();
            if (hoverIndex < 0 || hoverIndex >= items.Count)
            {
                tips.SetToolTip(this, "");
                return;
            }

            Item item = items[hoverIndex];
            // The space between the left shoulder and the close box, compared with the title's
            // width in the regular font.
            int room = item.CloseButton.Left - item.Bounds.Left - Shoulder - Scale(6);
            using (Font font = new Font("Segoe UI", 8.5f))
            {
                int wanted = TextRenderer.MeasureText(item.Text, font).Width;
                tips.SetToolTip(this, wanted > room ? item.Text : "");
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Clearing hover also removes the close box from unselected tabs on the next paint.
            hoverIndex = -1;
            hoverClose = false;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int index = IndexAt(e.Location);
            if (index < 0) return;
            Item item = items[index];

            // A middle click asks to close any tab under the pointer, without selecting it.
            if (e.Button == MouseButtons.Middle) { AskToClose(item); return; }
            if (e.Button != MouseButtons.Left) return;

            // A left click on the close box counts only on a tab that shows it; otherwise the
            // click selects the tab.
            if (item.CloseButton.Contains(e.Location) && (index == selectedIndex || index == hoverIndex))
            {
                AskToClose(item);
                return;
            }
            Select(item);
        }

        private void AskToClose(Item item)
        {
            EventHandler<TabEventArgs> handler = CloseRequested;
            if (handler != null) handler(this, new TabEventArgs(item));
        }

        /// <summary>Ctrl+Tab to the next tab, Ctrl+Shift+Tab back, Ctrl+W or Ctrl+F4 to close.</summary>
        public bool HandleShortcut(Keys keyData)
        {
            // Without Ctrl, or with no tabs, the key is left for the form to handle.
            if ((keyData & Keys.Control) != Keys.Control || items.Count == 0) return false;

            Keys key = keyData & Keys.KeyCode;
            if (key == Keys.Tab)
            {
                bool back = (keyData & Keys.Shift) == Keys.Shift;
                Step(back ? -1 : 1);
                return true;
            }
            if (key == Keys.W || key == Keys.F4)
            {
                Item current = Selected;
                // The key is consumed even when nothing is selected.
                if (current != null) AskToClose(current);
                return true;
            }
            return false;
        }

        private void Step(int by)
        {
            if (items.Count == 0) return;
            // With no selection, stepping starts from index 0, so Ctrl+Tab then selects index 1.
            int next = ((selectedIndex < 0 ? 0 : selectedIndex) + by) % items.Count;
            // C# % keeps the sign of the left side: with 3 tabs, 0 + -1 gives -1 % 3 = -1, which
            // wraps to 2.
            if (next < 0) next += items.Count;
            Select(items[next]);
        }

        private int IndexAt(Point point)
        {
            // The selected tab is tested first because it is painted on top of its neighbours.
            if (selectedIndex >= 0 && selectedIndex < items.Count && items[selectedIndex].Bounds.Contains(point))
                return selectedIndex;

            // The search runs from the end because each later tab is painted over the shoulder of
            // the one before it.
            for (int i = items.Count - 1; i >= 0; i--)
                if (items[i].Bounds.Contains(point)) return i;
            return -1;
        }

        #endregion
    }
}
