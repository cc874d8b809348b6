/*
 * Draws small line icons for navigation buttons, chosen by a string key. Each shape is placed by
 * fractions of the bounds rectangle so it scales with the icon size. One rounded-cap pen of width
 * 1.6 in the requested colour is created per call and passed to the shape method. It is disposed
 * once the switch returns. Keys not listed in the switch, the empty string included, draw nothing
 * because there is no default case. Help and About also build a brush of the same colour for their
 * text or filled dot.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NORNEREN.Components
{
    public static class NavGlyphs
    {
        public static void Paint(Graphics g, string key, Rectangle bounds, Color color)
        {
            // Round joins and caps keep the short strokes at 15 px from ending in square corners.
            using (var pen = new Pen(color, 1.6f)
            {
                LineJoin = LineJoin.Round,
                StartCap = LineCap.Round,
                EndCap = LineCap.Round
            })
            {
                switch (key)
                {
                    // Quoting and File both map to Document, so those two buttons show the same
                    // icon.
                    case "Directory": Folder(g, pen, bounds); break;
                    case "Mail": Envelope(g, pen, bounds); break;
                    case "Quoting": Document(g, pen, bounds); break;
                    case "Selling": PriceTag(g, pen, bounds); break;
                    case "Purchasing": Bag(g, pen, bounds); break;
                    case "Planning": Calendar(g, pen, bounds); break;
                    case "Stock": Box(g, pen, bounds); break;
                    case "Costing": Calculator(g, pen, bounds); break;
                    case "Invoicing": Receipt(g, pen, bounds); break;
                    case "Accounting": Ledger(g, pen, bounds); break;
                    case "Quality": Check(g, pen, bounds); break;
                    case "Reports": BarChart(g, pen, bounds); break;
                    case "Bespoke": Puzzle(g, pen, bounds); break;
                    case "Help": QuestionMark(g, pen, color, bounds); break;
                    case "File": Document(g, pen, bounds); break; // same glyph as Quoting — different button, same "document" shape
                    case "Options": Gear(g, pen, bounds); break;
                    case "DemoViews": Eye(g, pen, bounds); break;
                    case "About": InfoCircle(g, pen, color, bounds); break;
                }
            }
        }

        private static void Folder(Graphics g, Pen pen, Rectangle b)
        {
            float w = b.Width, h = b.Height, x = b.X, y = b.Y;
            // The tab rises from the body's top edge at 25% height to 5% height between 35% and
            // 75% of the width; the body below spans 70% of the height, so on 15 px bounds it runs
            // from y + 3.75 to y + 14.25.
            var tab = new[] {
                new PointF(x, y + h * 0.25f), new PointF(x + w * 0.35f, y + h * 0.25f),
                new PointF(x + w * 0.45f, y + h * 0.05f), new PointF(x + w * 0.75f, y + h * 0.05f)
            };
            g.DrawLines(pen, tab);
            g.DrawRectangle(pen, x, y + h * 0.25f, w, h * 0.7f);
        }

        private static void Envelope(Graphics g, Pen pen, Rectangle b)
        {
            // The envelope is 76% tall with 12% left above and below, so it sits vertically
            // centred; the two flap lines meet at the middle, 60% down the rectangle.
            var r = new RectangleF(b.X, b.Y + b.Height * 0.12f, b.Width, b.Height * 0.76f);
            g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
            g.DrawLine(pen, r.Left, r.Top, r.Left + r.Width / 2, r.Top + r.Height * 0.6f);
            g.DrawLine(pen, r.Left + r.Width / 2, r.Top + r.Height * 0.6f, r.Right, r.Top);
        }

        private static void Document(Graphics g, Pen pen, Rectangle b)
        {
            float w = b.Width, h = b.Height, x = b.X, y = b.Y;
            // The folded corner is sized from the width only and used on both axes, so the cut
            // stays at 45 degrees; with w = 15 it is 4.5 px.
            float fold = w * 0.3f;
            // DrawLines does not close a figure, so the start point is repeated as the last point
            // to finish the outline.
            var path = new[] {
                new PointF(x, y), new PointF(x + w - fold, y), new PointF(x + w, y + fold),
                new PointF(x + w, y + h), new PointF(x, y + h), new PointF(x, y)
            };
            g.DrawLines(pen, path);
            g.DrawLine(pen, x + w - fold, y, x + w - fold, y + fold);
            g.DrawLine(pen, x + w - fold, y + fold, x + w, y + fold);
            // Two text lines at 55% and 75% of the height, the second shorter.
            g.DrawLine(pen, x + w * 0.2f, y + h * 0.55f, x + w * 0.75f, y + h * 0.55f);
            g.DrawLine(pen, x + w * 0.2f, y + h * 0.75f, x + w * 0.6f, y + h * 0.75f);
        }

        private static void PriceTag(Graphics g, Pen pen, Rectangle b)
        {
            float w = b.Width, h = b.Height, x = b.X, y = b.Y;
            // Seven points with the first repeated at the end to close the outline for DrawLines;
            // the left end narrows to a short edge between 45% and 55% of the height.
            var p = new[] {
                new PointF(x, y + h * 0.45f), new PointF(x + w * 0.5f, y), new PointF(x + w, y),
                new PointF(x + w, y + h * 0.55f), new PointF(x + w * 0.5f, y + h), new PointF(x, y + h * 0.55f),
                new PointF(x, y + h * 0.45f)
            };
            g.DrawLines(pen, p);
            // Hole, top-right of the tag body (between points 1 and 2).
            g.DrawEllipse(pen, x + w * 0.62f, y + h * 0.12f, w * 0.18f, h * 0.18f);
        }

        private static void Bag(Graphics g, Pen pen, Rectangle b)
        {
            float w = b.Width, h = b.Height, x = b.X, y = b.Y;
            // The handle is the upper half of an ellipse spanning 20% to 80% of the width;
            // starting at 180 degrees and sweeping 180 draws it from left over the top to the
            // right.
            g.DrawArc(pen, x + w * 0.2f, y, w * 0.6f, h * 0.5f, 180, 180);
            // The bag body is a trapezoid, wider at its top (10% to 90%) than its base (20% to
            // 80%), closed by repeating its first point.
            var p = new[] {
                new PointF(x + w * 0.1f, y + h * 0.3f), new PointF(x + w * 0.9f, y + h * 0.3f),
                new PointF(x + w * 0.8f, y + h), new PointF(x + w * 0.2f, y + h), new PointF(x + w * 0.1f, y + h * 0.3f)
            };
            g.DrawLines(pen, p);
        }

        private static void Calendar(Graphics g, Pen pen, Rectangle b)
        {
            float w = b.Width, h = b.Height, x = b.X, y = b.Y;
            // The body starts 15% down to leave room for the two binder strokes, which run from
            // the top of the bounds to the header line at 28% of the body's height.
            var r = new RectangleF(x, y + h * 0.15f, w, h * 0.8f);
            g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
            g.DrawLine(pen, r.Left, r.Top + r.Height * 0.28f, r.Right, r.Top + r.Height * 0.28f);
            g.DrawLine(pen, x + w * 0.28f, y, x + w * 0.28f, r.Top + r.Height * 0.28f);
            g.DrawLine(pen, x + w * 0.72f, y, x + w * 0.72f, r.Top + r.Height * 0.28f);
        }

        private static void Box(Graphics g, Pen pen, Rectangle b)
        {
            float w = b.Width, h = b.Height, x = b.X, y = b.Y;
            // Six corners of a box seen from above at an angle: apex, upper sides at 28%, lower
            // sides at 85%, and the bottom point.
            var top = new PointF(x + w / 2, y);
            var l = new PointF(x, y + h * 0.28f);
            var r = new PointF(x + w, y + h * 0.28f);
            var bl = new PointF(x, y + h * 0.85f);
            var br = new PointF(x + w, y + h * 0.85f);
            var bot = new PointF(x + w / 2, y + h);
            g.DrawLine(pen, top, l); g.DrawLine(pen, top, r);
            g.DrawLine(pen, l, bl); g.DrawLine(pen, r, br);
            g.DrawLine(pen, bl, bot); g.DrawLine(pen, br, bot);
            g.DrawLine(pen, top, new PointF(x + w / 2, y + h * 0.42f)); // inner lid seam
        }

        private static void Calculator(Graphics g, Pen pen, Rectangle b)
        {
            float w = b.Width, h = b.Height, x = b.X, y = b.Y;
            g.DrawRectangle(pen, x, y, w, h);
            g.DrawLine(pen, x + w * 0.15f, y + h * 0.22f, x + w * 0.85f, y + h * 0.22f);
            // Each button circle has a diameter of 10% of the width; with w = 15 that is 1.5 px,
            // and the three columns start at x + 3, x + 7.2 and x + 11.4.
            float r = w * 0.1f;
            for (int row = 0; row < 2; row++)
                for (int col = 0; col < 3; col++)
                {
                    float cx = x + w * 0.2f + col * w * 0.28f;
                    // Two rows start at 45% and 73% of the height, below the display line at 22%.
                    float cy = y + h * 0.45f + row * h * 0.28f;
                    g.DrawEllipse(pen, cx, cy, r, r);
                }
        }

        private static void Receipt(Graphics g, Pen pen, Rectangle b)
        {
            float w = b.Width, h = b.Height, x = b.X, y = b.Y;
            var pts = new System.Collections.Generic.List<PointF> {
                new PointF(x, y), new PointF(x + w, y), new PointF(x + w, y + h * 0.85f)
            };
            // Four teeth give five points, i = 0 to 4, placed from the right edge to the left;
            // even i lie on the bottom edge and odd i at 85%, so with w = 15 the x offsets are 15,
            // 11.25, 7.5, 3.75 and 0.
            int teeth = 4;
            for (int i = 0; i <= teeth; i++)
            {
                // For i = 0 this point continues the right edge from 85% down to the very bottom
                // before the zigzag starts.
                float tx = x + w - (w / teeth) * i;
                float ty = y + h * ((i % 2 == 0) ? 1f : 0.85f);
                pts.Add(new PointF(tx, ty));
            }
            // Returning to the top-left corner draws the left edge and closes the outline.
            pts.Add(new PointF(x, y));
            g.DrawLines(pen, pts.ToArray());
            g.DrawLine(pen, x + w * 0.2f, y + h * 0.3f, x + w * 0.8f, y + h * 0.3f);
            g.DrawLine(pen, x + w * 0.2f, y + h * 0.5f, x + w * 0.8f, y + h * 0.5f);
        }

        private static void Ledger(Graphics g, Pen pen, Rectangle b)
        {
            // Two open book pages meeting in the spine.
            float w = b.Width, h = b.Height, x = b.X, y = b.Y;
            // GDI+ measures angles clockwise from the positive x-axis, so 90 through 270 is the
            // left half (bottom, left, top) and the second arc from 270 is the right half; the 10%
            // offset lets the two pages overlap at the middle.
            g.DrawArc(pen, x, y, w * 0.9f, h, 90, 180);
            g.DrawArc(pen, x + w * 0.1f, y, w * 0.9f, h, 270, 180);
            // The spine runs down the exact centre, where the two half-ellipses meet.
            g.DrawLine(pen, x + w / 2, y, x + w / 2, y + h);
        }

        private static void Check(Graphics g, Pen pen, Rectangle b)
        {
            float w = b.Width, h = b.Height, x = b.X, y = b.Y;
            g.DrawEllipse(pen, x, y, w, h);
            // A three-point tick, dipping at 44% across and rising to the upper right, inside the
            // circle.
            g.DrawLines(pen, new[] {
                new PointF(x + w * 0.28f, y + h * 0.52f),
                new PointF(x + w * 0.44f, y + h * 0.68f),
                new PointF(x + w * 0.74f, y + h * 0.32f)
            });
        }

        private static void BarChart(Graphics g, Pen pen, Rectangle b)
        {
            float w = b.Width, h = b.Height, x = b.X, y = b.Y;
            // The bars share the bottom edge and are 45%, 75% and full height; the third is placed
            // by its right edge at 78% of the width.
            float barW = w * 0.22f;
            g.DrawRectangle(pen, x, y + h * 0.55f, barW, h * 0.45f);
            g.DrawRectangle(pen, x + w * 0.39f, y + h * 0.25f, barW, h * 0.75f);
            g.DrawRectangle(pen, x + w * 0.78f - barW, y, barW, h);
        }

        private static void Puzzle(Graphics g, Pen pen, Rectangle b)
        {
            float w = b.Width, h = b.Height, x = b.X, y = b.Y;
            using (var path = new GraphicsPath())
            {
                // Both arcs are circles of radius bump centred on an edge.
                float bump = w * 0.16f;
                path.AddLine(x, y, x + w * 0.42f, y);
                // Starting at 180 and sweeping -180 runs counter-clockwise through 90 degrees, the
                // bottom of the circle, so the top edge gets a socket dipping into the piece.
                path.AddArc(x + w * 0.42f, y - bump, bump * 2, bump * 2, 180, -180);
                path.AddLine(x + w * 0.58f + bump, y, x + w, y);
                path.AddLine(x + w, y, x + w, y + h * 0.42f);
                // Sweeping clockwise from 270 through 0 makes the right edge bulge outward, so the
                // knob reaches bump pixels beyond the bounds; with w = 15 that is 2.4 px.
                path.AddArc(x + w - bump, y + h * 0.42f, bump * 2, bump * 2, 270, 180);
                // This line starts exactly where the arc ends only when width equals height, as
                // with square icon bounds.
                path.AddLine(x + w, y + h * 0.58f + bump, x + w, y + h);
                path.AddLine(x + w, y + h, x, y + h);
                // CloseFigure draws the left edge back to the starting corner.
                path.CloseFigure();
                g.DrawPath(pen, path);
            }
        }

        private static void QuestionMark(Graphics g, Pen pen, Color color, Rectangle b)
        {
            g.DrawEllipse(pen, b);
            // The font size is 62% of the bounds height, 9.3 for a 15 px icon, in the Font
            // constructor's default unit of points.
            using (var font = new Font(FontFamily.GenericSansSerif, b.Height * 0.62f, FontStyle.Bold))
            using (var brush = new SolidBrush(color))
            using (var fmt = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                g.DrawString("?", font, brush, b, fmt);
        }

        private static void Gear(Graphics g, Pen pen, Rectangle b)
        {
            float w = b.Width, h = b.Height, x = b.X, y = b.Y;
            float cx = x + w / 2, cy = y + h / 2;
            // All radii come from the width, so the gear assumes square bounds; with w = 15 the
            // rim radius is 6.9 and the hole radius 3.3.
            float outer = w * 0.46f, hole = w * 0.22f;
            for (int i = 0; i < 8; i++)
            {
                // Eight teeth at 45-degree steps (PI / 4).
                double angle = i * System.Math.PI / 4;
                float tooth = w * 0.14f;
                float x1 = cx + (float)System.Math.Cos(angle) * outer;
                float y1 = cy + (float)System.Math.Sin(angle) * outer;
                // Each tooth is a radial stroke from the rim outward by 14% of the width, so with
                // w = 15 tips reach 9 px from the centre, 1.5 px beyond the bounds' half-width.
                float x2 = cx + (float)System.Math.Cos(angle) * (outer + tooth);
                float y2 = cy + (float)System.Math.Sin(angle) * (outer + tooth);
                g.DrawLine(pen, x1, y1, x2, y2);
            }
            g.DrawEllipse(pen, cx - outer, cy - outer, outer * 2, outer * 2);
            g.DrawEllipse(pen, cx - hole, cy - hole, hole * 2, hole * 2);
        }

        private static void Eye(Graphics g, Pen pen, Rectangle b)
        {
            float w = b.Width, h = b.Height, x = b.X, y = b.Y;
            using (var path = new GraphicsPath())
            {
                // Upper lid: a cubic Bézier from the left middle to the right middle whose control
                // points lie on the top edge at 25% and 75% of the width.
                path.AddBezier(new PointF(x, y + h / 2), new PointF(x + w * 0.25f, y),
                               new PointF(x + w * 0.75f, y), new PointF(x + w, y + h / 2));
                // The lower lid mirrors the upper one back to the start, closing the outline.
                path.AddBezier(new PointF(x + w, y + h / 2), new PointF(x + w * 0.75f, y + h),
                               new PointF(x + w * 0.25f, y + h), new PointF(x, y + h / 2));
                g.DrawPath(pen, path);
            }
            // The pupil is 24% wide and 44% tall, and its offsets of 38% and 28% centre it exactly
            // (0.38 + 0.12 = 0.5, 0.28 + 0.22 = 0.5).
            g.DrawEllipse(pen, x + w * 0.38f, y + h * 0.28f, w * 0.24f, h * 0.44f);
        }

        private static void InfoCircle(Graphics g, Pen pen, Color color, Rectangle b)
        {
            g.DrawEllipse(pen, b);
            // The dot's diameter is 12% of the height, 1.8 px on a 15 px icon, and it is centred
            // horizontally at 24% down.
            float dot = b.Height * 0.12f;
            using (var brush = new SolidBrush(color))
                g.FillEllipse(brush, b.X + (b.Width - dot) / 2, b.Y + b.Height * 0.24f, dot, dot);
            // The stem of the "i" runs down the vertical centre line from 46% to 74% of the
            // height, below the dot.
            g.DrawLine(pen, b.X + b.Width / 2, b.Y + b.Height * 0.46f,
                            b.X + b.Width / 2, b.Y + b.Height * 0.74f);
        }
    }
}
