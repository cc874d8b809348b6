using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NORNEREN.Components
{
    /// <summary>
    /// WinForms flexbox. Lays its children along a single axis - set Direction=Row and they
    /// sit left to right, exactly like display:flex;flex-direction:row. Wrap turns on
    /// flex-wrap:wrap, so a narrow panel reflows its children onto extra lines instead of
    /// cutting them off.
    ///
    /// Children are added with Dock None and anchored Top/Left - they are positioned by the
    /// flex algorithm, and each keeps its own size. A child wider than the panel is clipped,
    /// never squashed, matching flex-shrink:0.
    /// </summary>
    public sealed class ReusableFlexPanel : Panel
    {
        private bool arranging;

        // The near group packs from one edge, the far group from the other. The two groups
        // keep their own gap between them - a row with one toolbar on the left and another
        // on the right, or a header with a title and a group of buttons at the far edge.
        private readonly List<Control> near = new List<Control>();
        private readonly List<Control> far = new List<Control>();

        public ReusableFlexPanel()
        {
            Direction = FlexDirection.Row;
            Gap = 6;
            LineGap = 4;
            Wrap = true;
            FitToContent = true;
            // The padding is added around the content, so even an empty panel reports at least 16
            // by 8.
            Padding = new Padding(8, 4, 8, 4);
        }

        public FlexDirection Direction { get; set; }

        /// <summary>Space between children running along the layout line.</summary>
        public int Gap { get; set; }

        /// <summary>Space between wrapped lines.</summary>
        public int LineGap { get; set; }

        public bool Wrap { get; set; }

        /// <summary>
        /// Sizes the panel to its content on the cross axis, so a top panel grows taller
        /// when its children wrap onto more lines.
        /// </summary>
        public bool FitToContent { get; set; }

        /// <summary>Adds children along the layout line. They appear left to right in Row mode.</summary>
        public ReusableFlexPanel Add(params Control[] children)
        {
            return AddTo(near, children);
        }

        /// <summary>
        /// Adds children packed against the panel's END instead - order is preserved, so
        /// Add(a, b) then AddFar(c, d) reads a, b ..... c, d across the row.
        /// </summary>
        public ReusableFlexPanel AddFar(params Control[] children)
        {
            return AddTo(far, children);
        }

        private ReusableFlexPanel AddTo(List<Control> group, Control[] children)
        {
            // A null array or null entries are skipped silently, and the call still returns the
            // panel for chaining.
            if (children == null)
            {
                return this;
            }

            foreach (var c in children)
            {
                if (c == null)
                {
                    continue;
                }
                // Docking or right and bottom anchoring would let the parent move the child again
                // after the flex placement.
                c.Dock = DockStyle.None;
                c.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                // The group list fixes the order used for layout, independent of the order in
                // Controls.
                group.Add(c);
                Controls.Add(c);
            }
            // Lays out once per call, not once per child.
            PerformLayout();
            return this;
        }

        /// <summary>
        /// Adds a row panel docked Top to the grid's parent, so it sits above the grid.
        /// The grid keeps its own docking.
        /// </summary>
        public static ReusableFlexPanel Above(Control grid)
        {
            if (grid == null)
            {
                throw new ArgumentNullException(nameof(grid));
            }
            // The bar joins the grid's parent, so the grid has to be placed before this call.
            var parent = grid.Parent;
            if (parent == null)
            {
                throw new InvalidOperationException("The grid is not on a container yet - add it first.");
            }

            // Dock Top on this panel lets FitToContent adjust Height as children wrap.
            var panel = new ReusableFlexPanel { Direction = FlexDirection.Row, Dock = DockStyle.Top };
            parent.Controls.Add(panel);
            panel.SendToBack(); // docking follows z-order, so this keeps it ABOVE the grid
            return panel;
        }

        /// <summary>
        /// Moves whatever is already on a host container into a flex panel that fills the
        /// host, keeping the children in the reading order of their current positions.
        /// </summary>
        public static ReusableFlexPanel Adopt(Control host, FlexDirection direction)
        {
            if (host == null)
            {
                throw new ArgumentNullException(nameof(host));
            }

            // The list is taken before Clear, because Clear empties the collection.
            var ordered = host.Controls.Cast<Control>().ToList();
            ordered.Sort((a, b) => ReadingOrder(a, b, direction));

            var panel = new ReusableFlexPanel
            {
                Direction = direction,
                Dock = DockStyle.Fill,
                Padding = Padding.Empty,
                FitToContent = false
            };

            // The host is emptied first so the flex panel ends up as its only child.
            host.Controls.Clear();
            panel.Add(ordered.ToArray());
            host.Controls.Add(panel);

            return panel;
        }

        private static int ReadingOrder(Control a, Control b, FlexDirection direction)
        {
            if (direction == FlexDirection.Column)
            {
                int byTop = a.Top.CompareTo(b.Top);
                return byTop != 0 ? byTop : a.Left.CompareTo(b.Left);
            }

            // Children within twelve pixels of the same top edge are treated as one run,
            // read left to right.
            if (System.Math.Abs(a.Top - b.Top) > 12)
            {
                return a.Top.CompareTo(b.Top);
            }
            return a.Left.CompareTo(b.Left);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Moving children and resizing the panel below both raise layout again; this flag
            // makes those nested calls return at once instead of re-entering Arrange.
            if (arranging)
            {
                return;
            }
            arranging = true;
            SuspendLayout();
            try
            {
                var natural = Arrange(true);

                // With FitToContent off the children are placed but the panel keeps its own size.
                // PreferredHeight gives the size it would need.
                if (!FitToContent)
                {
                    return;
                }

                // Only the extent on the docked side is adjusted here.
                if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
                {
                    if (Height != natural.Height)
                    {
                        Height = natural.Height;
                        return; // resizing re-runs OnLayout
                    }
                }
                else if (Dock == DockStyle.Left || Dock == DockStyle.Right)
                {
                    if (Width != natural.Width)
                    {
                        Width = natural.Width;
                    }
                }
            }
            finally
            {
                // performLayout false, so closing the suspend block does not start another pass; a
                // pass that still needs to run comes from the Height change itself.
                ResumeLayout(performLayout: false);
                arranging = false;
            }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            // proposedSize is ignored. The result uses the current client size and Wrap setting,
            // and place false leaves every child where it is.
            return Arrange(place: false);
        }

        /// <summary>
        /// The height the panel needs if it docks Top - useful when FitToContent is off and
        /// the caller wants to resize once if the content has grown onto a second line.
        /// </summary>
        public int PreferredHeight => GetPreferredSize(Size.Empty).Height;

        // Two groups - NEAR packs from the start edge, FAR packs from the end edge. The
        // gap stays between the groups. Children keep their own size on the cross axis,
        // clipped rather than squashed. No controls -> returns the padding, never zero.
        private Size Arrange(bool place)
        {
            bool row = Direction == FlexDirection.Row;
            int along = row ? ClientSize.Width - Padding.Horizontal : ClientSize.Height - Padding.Vertical;

            // When the panel itself is hidden every child reports Visible false, so all children
            // are counted; once shown, only children that are visible take part.
            var near = this.near.Where(c => c.Parent == this && !c.IsDisposed && (!Visible || c.Visible)).ToList();
            var far = this.far.Where(c => c.Parent == this && !c.IsDisposed && (!Visible || c.Visible)).ToList();

            if (near.Count == 0 && far.Count == 0)
            {
                return new Size(Padding.Horizontal, Padding.Vertical);
            }

            if (along <= 0)
            {
                // Docked panels can be asked to lay out before they have a size - lay out
                // away from the edges rather than dividing everything by nothing.
                along = int.MaxValue;
            }

            int farExtent = Extent(far, row);
            // The far group shares the first line when it fits there beside at least the
            // first near child, or when there are no near children at all.
            bool reserve = far.Count > 0 && (near.Count == 0 || farExtent + Gap + Along(near[0], row) <= along);

            // --- break the near children into lines, keeping each line within budget ---
            var lines = new List<List<Control>>();
            var line = new List<Control>();
            int lineLength = 0;

            foreach (var child in near)
            {
                int span = Along(child, row);
                int budget = along;
                if (reserve && lines.Count == 0)
                {
                    // Only the first line gives up room to the far group, and only when the far
                    // group was placed there.
                    budget -= farExtent + Gap;
                }

                // Gap is counted only between children. Widths 50 and 30 with Gap 6 give 50, then
                // 86.
                int next = line.Count == 0 ? span : lineLength + Gap + span;

                // A child that starts a line is always kept on it, even when it alone exceeds the
                // budget. With Wrap off, every near child stays on one line.
                if (Wrap && line.Count > 0 && next > budget)
                {
                    lines.Add(line);
                    line = new List<Control>();
                    next = span;
                }

                line.Add(child);
                lineLength = next;
            }
            if (line.Count > 0)
            {
                lines.Add(line);
            }

            if (lines.Count == 0)
            {
                // Only far children - they still need to lay out on a line here.
                lines.Add(new List<Control>());
            }

            if (far.Count > 0 && !reserve)
            {
                // No room beside the near children - the far group gets its own line so it
                // still lands at the end rather than spilling off the panel.
                lines.Add(new List<Control>());
            }

            // Either the first line, or the empty line added for the far group at the end.
            int farLine = reserve ? 0 : lines.Count - 1;

            // --- each line's thickness is that of its thickest child ---
            var thickness = new int[lines.Count];
            for (int i = 0; i < lines.Count; i++)
            {
                int widest = lines[i].Count == 0 ? 0 : lines[i].Max(c => Across(c, row));
                if (i == farLine)
                {
                    // The far group shares this line, so its thickest child can set the line's
                    // thickness too.
                    widest = System.Math.Max(widest, far.Count == 0 ? 0 : far.Max(c => Across(c, row)));
                }
                thickness[i] = widest;
            }

            // Line gaps fall only between lines. Thicknesses 24 and 30 with LineGap 4 give 24+4+30
            // = 58.
            int natural = thickness.Sum() + LineGap * System.Math.Max(0, lines.Count - 1);

            // --- place ---
            int maxAlong = 0;
            int cross = row ? Padding.Top : Padding.Left;

            for (int i = 0; i < lines.Count; i++)
            {
                // near children pack from the start edge
                int position = row ? Padding.Left : Padding.Top;

                foreach (var child in lines[i])
                {
                    if (place)
                    {
                        PlaceAt(child, position, cross, thickness[i], row);
                    }
                    position += Along(child, row) + Gap;
                }

                // position has run one Gap past the last child. For children 50 and 30 wide, Gap 6
                // and Padding.Left 8, position is 8+56+36 = 100, and 100-6-8 gives the 80 pixels
                // actually used.
                maxAlong = System.Math.Max(maxAlong, position - Gap - (row ? Padding.Left : Padding.Top));

                // far children pack to the end edge - from the far edge they are laid out
                // in their own order, so Add(a,b) then AddFar(c,d) reads a,b.....c,d
                if (i == farLine && far.Count > 0)
                {
                    // With no known width the far group follows straight after the near children.
                    // position already holds one trailing Gap, so exactly one Gap separates the
                    // two groups.
                    int end = along == int.MaxValue ? position + farExtent : (row ? Padding.Left : Padding.Top) + along;
                    int start = end - farExtent;

                    foreach (var child in far)
                    {
                        if (place)
                        {
                            PlaceAt(child, start, cross, thickness[i], row);
                        }
                        start += Along(child, row) + Gap;
                    }
                    maxAlong = System.Math.Max(maxAlong, end - (row ? Padding.Left : Padding.Top));
                }

                cross += thickness[i] + LineGap;
            }

            return row
                ? new Size(maxAlong + Padding.Horizontal, natural + Padding.Vertical)
                : new Size(natural + Padding.Horizontal, maxAlong + Padding.Vertical);
        }

        private void PlaceAt(Control child, int along, int cross, int lineThickness, bool row)
        {
            // A child smaller than its line is centred on the cross axis (align:center). A
            // larger one was sized to define the line and is clipped by the panel edge.
            int offset = System.Math.Max(0, (lineThickness - Across(child, row)) / 2);
            int a = cross + offset;

            var location = row ? new Point(along, a) : new Point(a, along);
            // Assigning only on change avoids moving children that are already in place.
            if (child.Location != location)
            {
                child.Location = location;
            }
        }

        // Width taken by a group of children packed along the line
        private int Extent(List<Control> group, bool row)
        {
            if (group.Count == 0)
            {
                return 0;
            }
            // Counts Gap once fewer than the number of children, so a single child has no gap.
            return group.Sum(c => Along(c, row)) + Gap * (group.Count - 1);
        }

        // Extent of a child along the layout line
        private static int Along(Control c, bool row)
        {
            return row ? c.Width : c.Height;
        }

        // Extent of a child across the layout line
        private static int Across(Control c, bool row)
        {
            return row ? c.Height : c.Width;
        }
    }
}
