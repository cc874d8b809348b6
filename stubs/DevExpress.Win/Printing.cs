// Stand-in for DevExpress WinForms controls: printing links and export options (DevExpress.XtraPrinting), on WinForms printing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraPrinting
{
    /// <summary>Something a link can print; the grid control is one.</summary>
    public interface IPrintable
    {
    }

    public class ExportOptionsBase
    {
    }

    public class XlExportOptionsBase : ExportOptionsBase
    {
        public string SheetName { get; set; }
        public bool ShowGridLines { get; set; } = true;
        public bool ExportHyperlinks { get; set; } = true;
    }

    public class XlsxExportOptions : XlExportOptionsBase
    {
    }

    public class PageArea
    {
        /// <summary>Up to three texts: left, centre and right.</summary>
        public StringCollection Content { get; } = new StringCollection();
    }

    public class PageHeaderArea : PageArea
    {
    }

    public class PageFooterArea : PageArea
    {
    }

    public class PageHeaderFooter
    {
        public PageHeaderArea Header { get; } = new PageHeaderArea();
        public PageFooterArea Footer { get; } = new PageFooterArea();
    }

    public class LinkCollection : CollectionBase
    {
        private readonly PrintingSystem system;

        internal LinkCollection(PrintingSystem system)
        {
            this.system = system;
        }

        public LinkBase this[int index] { get { return (LinkBase)List[index]; } }

        public int Add(LinkBase link)
        {
            link.PrintingSystem = system;
            return List.Add(link);
        }
    }

    public class PrintingSystem : Component
    {
        public PrintingSystem()
        {
            Links = new LinkCollection(this);
        }

        public LinkCollection Links { get; }
    }

    /// <summary>A print document that also draws its pages on bitmaps, which needs no printer.</summary>
    internal class PagedDocument : PrintDocument
    {
        /// <summary>Each page on a white bitmap of the paper's size (a pixel a hundredth of an inch), drawn within the margins.</summary>
        internal List<Bitmap> DrawPages(Size paper, Margins margins)
        {
            List<Bitmap> pages = new List<Bitmap>();
            OnBeginPrint(new PrintEventArgs());
            PrintPageEventArgs e;
            do
            {
                Bitmap page = new Bitmap(paper.Width, paper.Height);
                pages.Add(page);
                using (Graphics graphics = Graphics.FromImage(page))
                {
                    graphics.Clear(Color.White);
                    e = new PrintPageEventArgs(graphics, new Rectangle(margins.Left, margins.Top, paper.Width - margins.Left - margins.Right, paper.Height - margins.Top - margins.Bottom), new Rectangle(Point.Empty, paper), DefaultPageSettings);
                    OnPrintPage(e);
                }
            }
            while (e.HasMorePages && !e.Cancel);
            OnEndPrint(new PrintEventArgs());
            return pages;
        }
    }

    /// <summary>A printable document with margins, orientation, paper, header and footer.</summary>
    public abstract class LinkBase : Component
    {
        private PagedDocument document;

        public PrintingSystem PrintingSystem { get; set; }
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        public bool Landscape { get; set; }
        public PaperKind PaperKind { get; set; } = PaperKind.A4;
        public object PageHeaderFooter { get; set; } = new PageHeaderFooter();

        /// <summary>Takes a snapshot of what is to be printed.</summary>
        public void CreateDocument()
        {
            document = BuildDocument();
            document.DefaultPageSettings.Landscape = Landscape;
            document.DefaultPageSettings.Margins = Margins;
            // Without an installed printer there are no paper sizes to choose from (the preview still shows).
            foreach (PaperSize size in document.PrinterSettings.IsValid ? document.PrinterSettings.PaperSizes : new PrinterSettings.PaperSizeCollection(new PaperSize[0]))
            {
                if (size.Kind == PaperKind)
                {
                    document.DefaultPageSettings.PaperSize = size;
                    break;
                }
            }
        }

        internal abstract PagedDocument BuildDocument();

        /// <summary>
        /// The pages drawn on A4 (the paper the program asks for) and shown one under another: WinForms' own preview
        /// control asks an installed printer for them, which Mono does not have here.
        /// </summary>
        public void ShowPreview()
        {
            if (document == null) CreateDocument();
            FlowLayoutPanel pages = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = SystemColors.AppWorkspace };
            // The preview always draws A4 pages, 827 by 1169 hundredths of an inch and swapped for
            // Landscape, whatever PaperKind holds. DevExpress instead lays the preview out on the
            // chosen paper.
            foreach (Bitmap page in document.DrawPages(Landscape ? new Size(1169, 827) : new Size(827, 1169), Margins))
                pages.Controls.Add(new PictureBox { Image = page, Size = page.Size, Margin = new Padding(12) });
            using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = document, Width = 1000, Height = 750 })
            {
                // The pages and a Close button take the place of its toolbar and preview control, which ask the printer for them.
                Button close = new Button { Text = "Close", Dock = DockStyle.Top, DialogResult = DialogResult.Cancel };
                dialog.Controls.Clear();
                dialog.Controls.AddRange(new Control[] { pages, close });
                dialog.CancelButton = close;
                dialog.ShowDialog();
                foreach (PictureBox page in pages.Controls) page.Image.Dispose();
            }
        }

        public void ShowPreviewDialog()
        {
            // Both preview methods behave the same here and block until the dialog closes. In
            // DevExpress only ShowPreviewDialog is modal, and ShowPreview opens the preview window
            // without waiting.
            ShowPreview();
        }

        public void Print()
        {
            if (document == null) CreateDocument();
            using (PrintDialog dialog = new PrintDialog { Document = document, UseEXDialog = true })
                if (dialog.ShowDialog() == DialogResult.OK) document.Print();
        }

        /// <summary>Header or footer texts laid out left, centre, right; "[Page #]" becomes the page number.</summary>
        internal void DrawArea(Graphics graphics, PageArea area, Rectangle bounds, int page, Font font)
        {
            if (area == null) return;
            TextFormatFlags[] places = { TextFormatFlags.Left, TextFormatFlags.HorizontalCenter, TextFormatFlags.Right };
            for (int i = 0; i < area.Content.Count && i < 3; i++)
            {
                // Only the [Page #] and [Date Printed] placeholders are replaced here. DevExpress
                // also fills others, such as [Pages #] and [Time Printed], which this stub prints
                // as typed.
                string text = (area.Content[i] ?? "").Replace("[Page #]", page.ToString()).Replace("[Date Printed]", DateTime.Today.ToShortDateString());
                TextRenderer.DrawText(graphics, text, font, bounds, Color.Black, places[i] | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
        }
    }

    /// <summary>Prints a grid control's main view: shown columns, shown rows, painted colours.</summary>
    public class PrintableComponentLink : LinkBase
    {
        public PrintableComponentLink()
        {
        }

        public PrintableComponentLink(PrintingSystem system)
        {
            system.Links.Add(this);
        }

        public IPrintable Component { get; set; }

        internal override PagedDocument BuildDocument()
        {
            // Only a GridView main view is printed; for any other view or component the pages hold
            // just the header and footer texts. Rows come from DataRowCount or the selection, so
            // the group rows and group footers that DevExpress prints are left out.
            GridView view = (Component as GridControl)?.MainView as GridView;
            List<GridColumn> columns = view == null ? new List<GridColumn>() : view.VisibleColumnList();
            List<int> handles = new List<int>();
            if (view != null)
            {
                if (view.OptionsPrint.PrintSelectedRowsOnly) handles.AddRange(view.GetSelectedRows());
                else for (int i = 0; i < view.DataRowCount; i++) handles.Add(i);
            }
            List<string[]> texts = handles.Select(h => columns.Select(c => view.GetRowCellDisplayText(h, c)).ToArray()).ToList();
            List<Color[]> backs = handles.Select(h => columns.Select(c =>
            {
                AppearanceObject appearance = view.CellAppearance(h, c, false);
                return appearance.Options.UseBackColor ? appearance.BackColor : Color.Empty;
            }).ToArray()).ToList();
            string[] captions = columns.Select(c => c.GetCaption()).ToArray();
            int[] widths = columns.Select(c => c.Width).ToArray();
            bool fitWidth = view == null || view.OptionsPrint.AutoWidth;
            PageHeaderFooter headerFooter = PageHeaderFooter as PageHeaderFooter;

            PagedDocument document = new PagedDocument { DocumentName = view?.ViewCaption ?? "Grid" };
            int next = 0, page = 0;
            document.BeginPrint += delegate { next = 0; page = 0; };
            document.PrintPage += (sender, e) =>
            {
                page++;
                Rectangle area = e.MarginBounds;
                // The fixed Arial 8 fonts, the gray header and the black text ignore the view's
                // AppearancePrint settings, which DevExpress uses. Only a cell's own back colour
                // from CellAppearance carries over.
                using (Font font = new Font("Arial", 8f))
                using (Font bold = new Font("Arial", 8f, FontStyle.Bold))
                {
                    int lineHeight = font.Height + 4;
                    DrawArea(e.Graphics, headerFooter?.Header, new Rectangle(area.Left, e.PageBounds.Top + 10, area.Width, Math.Max(lineHeight, area.Top - e.PageBounds.Top - 15)), page, font);
                    DrawArea(e.Graphics, headerFooter?.Footer, new Rectangle(area.Left, area.Bottom + 5, area.Width, Math.Max(lineHeight, e.PageBounds.Bottom - area.Bottom - 15)), page, font);
                    float total = Math.Max(1, widths.Sum());
                    float scale = fitWidth || total > area.Width ? area.Width / total : 1f;
                    int y = area.Top;
                    int x = area.Left;
                    for (int c = 0; c < captions.Length; c++)
                    {
                        Rectangle cell = new Rectangle(x, y, (int)(widths[c] * scale), lineHeight);
                        e.Graphics.FillRectangle(Brushes.Gainsboro, cell);
                        e.Graphics.DrawRectangle(Pens.Gray, cell);
                        TextRenderer.DrawText(e.Graphics, captions[c], bold, cell, Color.Black, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                        x += cell.Width;
                    }
                    y += lineHeight;
                    while (next < texts.Count && y + lineHeight <= area.Bottom)
                    {
                        x = area.Left;
                        for (int c = 0; c < captions.Length; c++)
                        {
                            Rectangle cell = new Rectangle(x, y, (int)(widths[c] * scale), lineHeight);
                            if (!backs[next][c].IsEmpty) using (SolidBrush brush = new SolidBrush(backs[next][c])) e.Graphics.FillRectangle(brush, cell);
                            e.Graphics.DrawRectangle(Pens.LightGray, cell);
                            TextRenderer.DrawText(e.Graphics, texts[next][c], font, cell, Color.Black, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                            x += cell.Width;
                        }
                        y += lineHeight;
                        next++;
                    }
                }
                e.HasMorePages = next < texts.Count;
            };
            return document;
        }
    }
}

namespace DevExpress.XtraPrinting.Native
{
    /// <summary>Named by a using alias only.</summary>
    public class Document
    {
    }
}
