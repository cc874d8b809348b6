// Puts a button's icon to the LEFT of its words.
//
// Two shapes:
//
//   text + icon — image and text aligned MiddleLeft, image before text,
//     8px padding left and right, and the icon redrawn with a 6px gap after it.
//   icon alone — image overlaid and centred, no padding.
//
// A button with too little room for icon and text is widened to its preferred
// width: one anchored Right (and not Left) grows to the left; otherwise the
// siblings to its right on the same row are pushed along.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NORNEREN.Components
{
    public static class IconButton
    {
        public const int IconSize = 16;
        public const int Gutter = 8;
        public const int Gap = 6;

        private static readonly Dictionary<Image, Image> withGap = new Dictionary<Image, Image>();
        private static readonly Dictionary<Image, Image> alone = new Dictionary<Image, Image>();
        /// <summary>
        /// Every image this class has made. Handing one back returns it unchanged, so dressing a
        /// button twice never shrinks or pads its icon again.
        /// </summary>
        private static readonly HashSet<Image> ours = new HashSet<Image>();

        public static void DressAll(Control root)
        {
            if (root == null) return;

            Button button = root as Button;
            if (button != null) Dress(button);

            foreach (Control child in root.Controls) DressAll(child);
        }

        public static void Dress(Button button)
        {
            if (button == null || button.Image == null) return;
            if (ModernTheme.ShouldSkip(button)) return;

            if (string.IsNullOrEmpty(button.Text)) IconAlone(button);
            else IconAndWords(button);
        }

        // The width the button needs for its text and image.
        public static int RoomNeeded(Button button)
        {
            if (button == null) return 0;
            return button.GetPreferredSize(Size.Empty).Width;
        }

        private static void IconAlone(Button button)
        {
            button.Image = Standardise(button.Image, false);
            button.TextImageRelation = TextImageRelation.Overlay;
            button.ImageAlign = ContentAlignment.MiddleCenter;
            button.Padding = Padding.Empty;
        }

        private static void IconAndWords(Button button)
        {
            button.Image = Standardise(button.Image, true);
            button.TextImageRelation = TextImageRelation.ImageBeforeText;
            button.ImageAlign = ContentAlignment.MiddleLeft;
            button.TextAlign = ContentAlignment.MiddleLeft;

            // Only the left and right sides change; the button's own top and bottom padding are
            // kept.
            button.Padding = new Padding(Gutter, button.Padding.Top, Gutter, button.Padding.Bottom);

            Flex(button);
        }

        private static void Flex(Button button)
        {
            int needed = RoomNeeded(button);
            if (needed > button.Width)
            {
                int grow = needed - button.Width;

                // E.g. a button needing 110 px at width 90 moves 20 px left. AutoSize below then
                // widens it, so its right edge stays put.
                if (GrowsLeftwards(button)) button.Left -= grow;
                else PushAlong(button, grow);
            }

            // GrowOnly lets the button widen later for longer text but never shrink below its
            // current size.
            button.AutoSizeMode = AutoSizeMode.GrowOnly;
            button.AutoSize = true;
        }

        // Right-anchored and not left-anchored — Anchor is a bitmask, so each
        // side is a flag test.
        private static bool GrowsLeftwards(Button button)
        {
            return (button.Anchor & AnchorStyles.Right) == AnchorStyles.Right
                && (button.Anchor & AnchorStyles.Left) != AnchorStyles.Left;
        }

        // Shift the siblings to the right of this button that overlap its row.
        // Docked siblings and those anchored Right are left where they are.
        private static void PushAlong(Button button, int by)
        {
            Control parent = button.Parent;
            if (parent == null || by <= 0) return;

            int rightEdge = button.Right;
            foreach (Control sibling in parent.Controls)
            {
                if (ReferenceEquals(sibling, button)) continue;
                if (sibling.Dock != DockStyle.None) continue;
                if ((sibling.Anchor & AnchorStyles.Right) == AnchorStyles.Right) continue;
                // Compared against the right edge before the button widens, so only controls that
                // started to its right are moved.
                if (sibling.Left < rightEdge) continue;
                // Controls entirely above or below the button's vertical span are left alone.
                if (sibling.Bottom <= button.Top || sibling.Top >= button.Bottom) continue;

                sibling.Left += by;
            }
        }

        // Redraws the icon centred in a 16px cell, on an image 6px wider when
        // a gap is to be left before the text. Each distinct icon is redrawn
        // once and cached, so the same Image is handed back every time.
        private static Image Standardise(Image icon, bool leaveAGap)
        {
            if (icon == null || ours.Contains(icon)) return icon;

            Dictionary<Image, Image> cache = leaveAGap ? withGap : alone;

            Image standardised;
            if (cache.TryGetValue(icon, out standardised)) return standardised;

            Size shape = FittedToTheBox(icon.Size);
            // With a gap the bitmap is 22x16. The icon sits in the left 16 px, and the extra 6 px
            // on the right stay transparent as space before the text.
            Bitmap resampled = new Bitmap(IconSize + (leaveAGap ? Gap : 0), IconSize);

            using (Graphics g = Graphics.FromImage(resampled))
            {
                g.Clear(Color.Transparent);
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                // Centring truncates. A 12x11 shape is placed at (2, 2), and the odd pixel falls
                // to the right or bottom.
                g.DrawImage(icon, new Rectangle((IconSize - shape.Width) / 2,
                                                (IconSize - shape.Height) / 2,
                                                shape.Width, shape.Height));
            }

            // Cached under the caller's original image, so the same source always yields the same
            // redrawn Image.
            cache[icon] = resampled;
            ours.Add(resampled);
            return resampled;
        }

        // Shrink to fit the 16px cell, keep the aspect ratio, never enlarge (a
        // 12px glyph stays 12px); degenerate sizes keep the whole cell.
        private static Size FittedToTheBox(Size natural)
        {
            if (natural.Width <= 0 || natural.Height <= 0) return new Size(IconSize, IconSize);
            if (natural.Width <= IconSize && natural.Height <= IconSize) return natural;

            // Uses the smaller of the two scale factors. For 32x24 that is min(0.5, 0.667) = 0.5,
            // giving 16x12.
            double fit = (double)IconSize / natural.Width;
            if ((double)IconSize / natural.Height < fit) fit = (double)IconSize / natural.Height;

            int width = (int)(natural.Width * fit);
            int height = (int)(natural.Height * fit);

            // Truncation can reach zero on extreme shapes, such as 200x10 giving 16x0. The floor
            // of 1 keeps the size drawable.
            return new Size(Math.Max(width, 1), Math.Max(height, 1));
        }
    }
}
