using System.Drawing;

namespace NORNEREN.Components
{
    /// <summary>
    /// The destination glyphs the side menu draws.
    ///
    /// <para>Each of the three standalone programs has one of them. The drawing lives here rather
    /// than inside the menu so every glyph the menu ever shows comes from one place, and adding a
    /// program adds a branch.</para>
    /// </summary>
    public static class SideMenuGlyphs
    {
        /// <summary>Draws the named glyph into the given square, in <paramref name="color"/>.</summary>
        public static void Paint(Graphics g, string key, Rectangle bounds, Color color)
        {
            // Round joins and caps keep the 1.6 px strokes neat at small sizes. An unknown key
            // draws nothing and throws no error.
            using (Pen pen = new Pen(color, 1.6f) { LineJoin = System.Drawing.Drawing2D.LineJoin.Round, StartCap = System.Drawing.Drawing2D.LineCap.Round, EndCap = System.Drawing.Drawing2D.LineCap.Round })
            {
                switch (key)
                {
                    case "Datekeeper": Calendar(g, pen, bounds); break;
                    case "SFDC": Clock(g, pen, bounds); break;
                    case "NP": People(g, pen, bounds); break;
                }
            }
        }

        /// <summary>Page of a diary with its two rings.</summary>
        private static void Calendar(Graphics g, Pen pen, Rectangle b)
        {
            float w = b.Width, h = b.Height, x = b.X, y = b.Y;
            // The page starts 15% down to leave room for the rings, and ends at 95% of the height.
            var page = new RectangleF(x, y + h * 0.15f, w, h * 0.8f);
            g.DrawRectangle(pen, page.X, page.Y, page.Width, page.Height);
            g.DrawLine(pen, page.Left, page.Top + page.Height * 0.28f, page.Right, page.Top + page.Height * 0.28f);
            // The two rings, at 28% and 72% across, run from the top of the square down to the
            // header line.
            g.DrawLine(pen, x + w * 0.28f, y, x + w * 0.28f, page.Top + page.Height * 0.28f);
            g.DrawLine(pen, x + w * 0.72f, y, x + w * 0.72f, page.Top + page.Height * 0.28f);
        }

        /// <summary>A dial with two hands.</summary>
        private static void Clock(Graphics g, Pen pen, Rectangle b)
        {
            float w = b.Width, h = b.Height, x = b.X, y = b.Y;
            g.DrawEllipse(pen, x, y, w, h);
            // The minute hand goes straight up and the hour hand points to three, drawn from the
            // centre of the square.
            g.DrawLine(pen, x + w / 2f, y + h / 2f, x + w / 2f, y + h * 0.24f);
            g.DrawLine(pen, x + w / 2f, y + h / 2f, x + w * 0.72f, y + h / 2f);
        }

        /// <summary>Two figures, one in front of the other.</summary>
        private static void People(Graphics g, Pen pen, Rectangle b)
        {
            float w = b.Width, h = b.Height, x = b.X, y = b.Y;
            float head = w * 0.16f;
            PointF front = new PointF(x + w * 0.68f, y + h * 0.32f);
            g.DrawEllipse(pen, front.X - head, front.Y - head, head * 2, head * 2);
            // A 200° sweep from 200° traces the upper part of the ellipse, giving the shoulders.
            // The half of the ellipse below the square is never drawn.
            g.DrawArc(pen, x + w * 0.42f, y + h * 0.46f, w * 0.52f, h * 0.50f, 200f, 200f);
            // The figure behind is drawn larger and further left.
            float head2 = w * 0.20f;
            PointF back = new PointF(x + w * 0.36f, y + h * 0.40f);
            g.DrawEllipse(pen, back.X - head2, back.Y - head2, head2 * 2, head2 * 2);
            g.DrawArc(pen, x + w * 0.04f, y + h * 0.56f, w * 0.64f, h * 0.50f, 200f, 200f);
        }
    }
}
