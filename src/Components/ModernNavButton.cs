/*
 * Draws a custom-painted navigation button made of a line icon, a caption and a trailing "▾"
 * chevron. It renders either as a flat button with a rounded hover tint or as one arrow-shaped
 * segment of a chained row. Setting Caption or Chain re-measures the text and resizes the control,
 * while Glyph and Locked only repaint. Mouse enter and leave set the hover flag that OnPaint
 * reads. OnPaint picks fill and text colours from ModernTheme by segment kind and lock state, then
 * hands the icon to NavGlyphs.Paint in the caption colour.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NORNEREN.Components
{
    public class ModernNavButton : Control
    {
        /// <summary>
        /// Standalone draws flat with a rounded hover tint; the other three draw a filled arrow
        /// segment, and every value except First also gets a notch cut into its left edge.
        /// </summary>
        public enum ChainSegment { Standalone = 0, First = 1, Middle = 2, Last = 3 }

        /// <summary>
        /// MeasureWidth and OnPaint both use these pixel sizes, and the caption rectangle is
        /// whatever lies between icon and chevron, so a size changed in only one place clips or
        /// misplaces the caption.
        /// </summary>
        private const int IconSize = 15, IconTextGap = 10, HorizontalPadding = 10,
                          ChevronWidth = 14, ArrowSize = 10, ChainContentPadding = 8;

        private bool isHovered;
        private bool isLocked;
        private string glyphKey = "";
        private string caption = "";
        private ChainSegment chainSegment = ChainSegment.Standalone;

        public ModernNavButton()
        {
            // All drawing happens in OnPaint with double buffering; ResizeRedraw is needed because
            // the chain path and every position are computed from Width and Height.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            Cursor = Cursors.Hand;
            Font = ModernTheme.At(9f);
            Margin = Padding.Empty;
            TabStop = false;
            // Repaint from the ModernTheme palette the moment it changes.
            ModernTheme.ShellThemeChanged += (s, e) => Invalidate();
        }

        public string Glyph { get { return glyphKey; } set { glyphKey = value ?? ""; Invalidate(); } }

        public string Caption
        {
            get { return caption; }
            // Width is recomputed from the new text using the Font in effect at that moment, so
            // the control sizes itself to its caption.
            set { caption = value ?? ""; Width = MeasureWidth(); Invalidate(); }
        }

        public ChainSegment Chain
        {
            get { return chainSegment; }
            // The segment kind changes LeftInset, so the width is re-measured as well.
            set { chainSegment = value; Width = MeasureWidth(); Invalidate(); }
        }

        /// <summary>
        /// Locked buttons are drawn greyed out and get no hover highlight.
        /// </summary>
        public bool Locked
        {
            get { return isLocked; }
            set
            {
                isLocked = value;
                Tag = value ? "locked" : "";
                Invalidate();
            }
        }

        /// <summary>Raises the Click event programmatically.</summary>
        public void PerformClick() { OnClick(EventArgs.Empty); }

        /// <summary>
        /// Middle and Last start 8 px further right because BuildChainPath cuts a notch of
        /// ArrowSize depth into their left edge, and the icon must clear it.
        /// </summary>
        private int LeftInset { get { return chainSegment == ChainSegment.Standalone || chainSegment == ChainSegment.First ? 10 : 18; } }
        private int RightInset { get { return 10; } }

        /// <summary>
        /// Adds the fixed parts to the measured caption width; a Standalone button whose caption
        /// measures 40 px gets 10 + 15 + 10 + 40 + 14 + 10 = 99 px, and as Middle or Last it gets
        /// 107.
        /// </summary>
        private int MeasureWidth()
        {
            Size captionSize = TextRenderer.MeasureText(caption, Font);
            return LeftInset + IconSize + IconTextGap + captionSize.Width + ChevronWidth + RightInset;
        }

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); isHovered = true; Invalidate(); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); isHovered = false; Invalidate(); }

        private GraphicsPath BuildChainPath()
        {
            // The arrow tip sits at mid-height on the right edge, ArrowSize pixels beyond where
            // the top and bottom edges stop.
            float w = Width, h = Height, arrowDepth = h / 2f;
            var path = new GraphicsPath();
            if (chainSegment == ChainSegment.First)
            {
                path.AddPolygon(new[] { new PointF(0, 0), new PointF(w - ArrowSize, 0), new PointF(w, arrowDepth), new PointF(w - ArrowSize, h), new PointF(0, h) });
            }
            else
            {
                // Last also takes this shape, so it ends in a point too; the sixth vertex is the
                // notch that receives the previous segment's tip.
                path.AddPolygon(new[] { new PointF(0, 0), new PointF(w - ArrowSize, 0), new PointF(w, arrowDepth), new PointF(w - ArrowSize, h), new PointF(0, h), new PointF(ArrowSize, arrowDepth) });
            }
            return path;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            // The client area is first filled with the parent's background, or ShellSurface
            // without a parent, so the corners outside the arrow path or the rounded hover shape
            // blend with what is behind.
            using (var backgroundBrush = new SolidBrush(Parent != null ? Parent.BackColor : ModernTheme.ShellSurface))
                g.FillRectangle(backgroundBrush, ClientRectangle);

            bool isFlowSegment = chainSegment != ChainSegment.Standalone;
            int leftInset = LeftInset, rightInset = RightInset;
            Color captionColor;

            if (isFlowSegment)
            {
                using (GraphicsPath chainPath = BuildChainPath())
                {
                    using (var fillBrush = new SolidBrush(isLocked ? ModernTheme.ShellFieldEdge : ModernTheme.ShellAccent))
                        g.FillPath(fillBrush, chainPath);
                    // A translucent white layer over the accent fill lightens the segment while
                    // hovered.
                    if (isHovered && !isLocked)
                        using (var hoverOverlay = new SolidBrush(Color.FromArgb(40, Color.White)))
                            g.FillPath(hoverOverlay, chainPath);
                }
                captionColor = isLocked ? ModernTheme.ShellLabelText : Color.White;
            }
            else
            {
                if (isHovered && !isLocked)
                {
                    using (GraphicsPath roundedPath = ReusableInput.RoundedRectangle(new Rectangle(2, 2, Width - 4, Height - 4), 6))
                        using (var hoverFill = new SolidBrush(Color.FromArgb(28, ModernTheme.ShellAccent)))
                            g.FillPath(hoverFill, roundedPath);
                }
                // Locked standalone text uses the label colour at alpha 140, so it draws
                // semi-transparent.
                captionColor = isLocked ? Color.FromArgb(140, ModernTheme.ShellLabelText) : ModernTheme.ShellAccentDark;
            }

            // Integer division centres the icon vertically; a Height of 32 puts it at y = 8.
            Rectangle iconBounds = new Rectangle(leftInset, (Height - IconSize) / 2, IconSize, IconSize);
            // The icon is drawn in the caption colour, so hover and lock changes affect icon and
            // text alike.
            NavGlyphs.Paint(g, glyphKey, iconBounds, captionColor);

            // Math.Max keeps the caption width at zero rather than negative when the control is
            // narrower than its fixed parts.
            Rectangle captionBounds = new Rectangle(
                iconBounds.Right + IconTextGap,
                0,
                Math.Max(0, Width - iconBounds.Right - IconTextGap - ChevronWidth - rightInset),
                Height);
            TextRenderer.DrawText(g, caption, Font, captionBounds, captionColor, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);

            // The chevron fills the last ChevronWidth pixels before RightInset, matching the space
            // MeasureWidth reserved.
            Rectangle chevronBounds = new Rectangle(Width - rightInset - ChevronWidth, 0, ChevronWidth, Height);
            TextRenderer.DrawText(g, "▾", Font, chevronBounds, captionColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
        }
    }
}
