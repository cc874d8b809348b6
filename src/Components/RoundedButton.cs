// Rounded buttons with a 6px radius: the button is made flat with no border,
// its Region trims the corners to the radius, and a Paint handler strokes a
// 1px rounded edge — CogPalette.Edge when enabled, CogPalette.RowLine when not.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NORNEREN.Components
{
    public static class RoundedButton
    {
        public const int Radius = 6;

        public static void DressAll(Control root)
        {
            if (root == null) return;

            Button button = root as Button;
            if (button != null) Dress(button);

            foreach (Control child in root.Controls) DressAll(child);
        }

        public static void Dress(Button button)
        {
            if (button == null || ModernTheme.ShouldSkip(button)) return;

            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;

            // Removed first so that repeated dressing leaves exactly one Resize handler.
            button.Resize -= new EventHandler(Reshape);
            button.Resize += new EventHandler(Reshape);

            // Unsubscribed first, so dressing a button twice does not stroke
            // its edge twice.
            button.Paint -= new PaintEventHandler(DrawEdge);
            button.Paint += new PaintEventHandler(DrawEdge);

            Shape(button);

            button.Invalidate();
        }

        private static void Reshape(object sender, EventArgs e)
        {
            Shape(sender as Button);
        }

        private static void Shape(Button button)
        {
            // A button no larger than twice the radius in either direction keeps whatever Region
            // it already had.
            if (button == null || button.Width <= Radius * 2 || button.Height <= Radius * 2) return;

            using (GraphicsPath rounded = ReusableInput.RoundedRectangle(new Rectangle(0, 0, button.Width, button.Height), Radius))
            {
                Region old = button.Region;
                button.Region = new Region(rounded);
                // The old Region is disposed only after the new one is assigned, so the button is
                // never left pointing at a disposed region.
                if (old != null) old.Dispose();
            }
        }

        private static void DrawEdge(object sender, PaintEventArgs e)
        {
            Button button = sender as Button;
            if (button == null || button.Width <= Radius * 2 || button.Height <= Radius * 2) return;

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // The width and height are reduced by 1 so the 1 px stroke lands on the last pixel row
            // and column rather than just outside the clipped Region.
            using (GraphicsPath rounded = ReusableInput.RoundedRectangle(new Rectangle(0, 0, button.Width - 1, button.Height - 1), Radius))
            using (Pen pen = new Pen(button.Enabled ? CogPalette.Edge : CogPalette.RowLine))
            {
                e.Graphics.DrawPath(pen, rounded);
            }
        }
    }
}
