/*
 * Prints a list of PrintLine entries over as many pages as needed, with nextLine keeping the index
 * of the next line to print between page events. OnBeginPrint sets it back to 0 so the document
 * can be printed again. Each page fills downward from the top margin until the next line would go
 * past the bottom margin. HasMorePages then asks for another page while lines remain.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace NORNEREN.frmInvoicing
{
    /// <summary>
    /// Prints the prepared lines of a delivery/collection notice page by page: bold lines in bold,
    /// separator lines as a rule across the page.
    /// </summary>
    internal class DeliveryNotePrintDocument : PrintDocument
    {
        private readonly List<PrintLine> lines;
        private readonly Font normalFont = new Font("Arial", 10);
        private readonly Font boldFont = new Font("Arial", 10, FontStyle.Bold);
        /// <summary>
        /// Shared between OnPrintPage calls, so each page carries on where the last one stopped.
        /// </summary>
        private int nextLine;

        public DeliveryNotePrintDocument(List<PrintLine> lines)
        {
            this.lines = lines ?? new List<PrintLine>();
            DocumentName = "Delivery Notice";
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            nextLine = 0;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            Rectangle area = e.MarginBounds;
            float y = area.Top;
            while (nextLine < lines.Count)
            {
                PrintLine line = lines[nextLine];
                Font font = line.Bold ? boldFont : normalFont;
                // A separator always takes one normal line's height, even when marked bold, and
                // its rule is drawn through the middle of that height.
                float height = line.IsSeparator ? normalFont.GetHeight(e.Graphics) : font.GetHeight(e.Graphics);
                // A page always takes at least one line, so an oversized line cannot stall printing.
                if (y + height > area.Bottom && y > area.Top)
                {
                    break;
                }
                if (line.IsSeparator)
                {
                    float mid = y + height / 2;
                    e.Graphics.DrawLine(Pens.Black, area.Left, mid, area.Right, mid);
                }
                else
                {
                    // Drawing into a rectangle one line high cuts off text that is too long to fit
                    // on the line.
                    e.Graphics.DrawString(line.Text ?? "", font, Brushes.Black, new RectangleF(area.Left, y, area.Width, height));
                }
                y += height;
                nextLine++;
            }
            // Printing ends as soon as the last line has been placed.
            e.HasMorePages = nextLine < lines.Count;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The fonts belong to this document, so they are released when it is disposed.
                normalFont.Dispose();
                boldFont.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
