// Tests of the DevExpress WinForms stand-in (stubs/DevExpress.Win): a shown grid (right-click, editing) and the xlsx export.
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Xunit;
using Color = System.Drawing.Color;

namespace NORNEREN.Tests
{
    /// <summary>
    /// xUnit runs the classes of the WinForms collection one after another rather than in parallel.
    /// </summary>
    [Collection("WinForms")]
    public class GridScreenTests
    {
        /// <summary>
        /// The form is sized and shown, and DoEvents lets it handle its pending messages, so the
        /// grid is laid out before any cell is measured. Single throws unless the grid holds
        /// exactly one DataGridView.
        /// </summary>
        private static DataGridView Shown(GridControl grid, Form form)
        {
            grid.Dock = DockStyle.Fill;
            form.Size = new Size(600, 400);
            form.Controls.Add(grid);
            form.Show();
            Application.DoEvents();
            return grid.Controls.OfType<DataGridView>().Single();
        }

        /// <summary>
        /// Calls the protected DataGridView mouse handler named in method through reflection, with
        /// a click count of 1 and no wheel delta, so no real mouse input is needed.
        /// </summary>
        private static void Mouse(DataGridView display, string method, MouseButtons button, Point point)
        {
            typeof(DataGridView).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MouseEventArgs) }, null)
                .Invoke(display, new object[] { new MouseEventArgs(button, 1, point.X, point.Y, 0) });
        }

        [Fact]
        public void RightClickOnARowFocusesItAndRaisesPopupMenuShowingWithAnEmptyMenu()
        {
            using (Form form = new Form())
            {
                GridControl grid = new GridControl();
                GridView view = GridViewTests.Bind(grid, GridViewTests.Orders());
                DataGridView display = Shown(grid, form);
                PopupMenuShowingEventArgs shown = null;
                int itemsBefore = -1;
                // The handler records the event and the item count it found before adding its own
                // item, which lets the test tell that the menu arrived empty.
                view.PopupMenuShowing += (s, e) =>
                {
                    shown = e;
                    itemsBefore = e.Menu.Items.Count;
                    e.Menu.Items.Add(new DXMenuItem("Open", delegate { }));
                };

                // This is column 1 of row 2. The point 5 pixels right of and below the cell's
                // top-left corner lies inside the cell, so the hit must resolve to row handle 2.
                Rectangle cell = display.GetCellDisplayRectangle(1, 2, false);
                Point inside = new Point(cell.X + 5, cell.Y + 5);
                // Down then up, in the order a real right click sends them.
                Mouse(display, "OnMouseDown", MouseButtons.Right, inside);
                Mouse(display, "OnMouseUp", MouseButtons.Right, inside);

                Assert.NotNull(shown);
                Assert.Equal(GridMenuType.Row, shown.MenuType);
                Assert.Equal(0, itemsBefore);
                Assert.Equal(2, shown.HitInfo.RowHandle);
                Assert.Equal(2, view.FocusedRowHandle);
            }
        }

        [Fact]
        public void EditorOpensOnlyWhereReadOnlyFlagsAndShowingEditorAllow()
        {
            using (Form form = new Form())
            {
                GridControl grid = new GridControl();
                GridView view = GridViewTests.Bind(grid, GridViewTests.Orders());
                view.Columns["ID"].OptionsColumn.ReadOnly = true;
                // The editor is cancelled only for Qty on row 0; the test never moves off row 0,
                // so the Qty attempt below meets this handler.
                view.ShowingEditor += (s, e) => e.Cancel = view.FocusedColumn.FieldName == "Qty" && view.FocusedRowHandle == 0;
                Shown(grid, form);

                // ID is read-only, Qty is stopped by the handler, and Customer has neither, so
                // only the third ShowEditor opens an editor. DoEvents after each focus change lets
                // the grid act on the change first.
                view.FocusedColumn = view.Columns["ID"];
                Application.DoEvents();
                view.ShowEditor();
                Assert.False(view.IsEditing);

                view.FocusedColumn = view.Columns["Qty"];
                Application.DoEvents();
                view.ShowEditor();
                Assert.False(view.IsEditing);

                view.FocusedColumn = view.Columns["Customer"];
                Application.DoEvents();
                view.ShowEditor();
                Assert.True(view.IsEditing);
                view.HideEditor();
            }
        }

        [Fact]
        public void XlsxExportHoldsShownColumnsRowsValuesAndCellColours()
        {
            GridControl grid = new GridControl();
            GridView view = GridViewTests.Bind(grid, GridViewTests.Orders());
            // Expected in the file: hiding ID drops its column, so the header is Customer then
            // Qty. The descending sort sets the row order, the filter leaves out rows with no Qty,
            // and the style handler colours Qty cells below 2 yellow.
            view.Columns["ID"].Visible = false;
            view.Columns["Qty"].DisplayFormat.FormatType = FormatType.Numeric;
            view.Columns["Qty"].DisplayFormat.FormatString = "N2";
            view.Columns["Customer"].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
            view.ActiveFilterString = "[Qty] IS NOT NULL";
            view.RowCellStyle += (s, e) => { if (e.Column.FieldName == "Qty" && (decimal)view.GetRowCellValue(e.RowHandle, "Qty") < 2m) e.Appearance.BackColor = Color.Yellow; };
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            try
            {
                grid.ExportToXlsx(path, new DevExpress.XtraPrinting.XlsxExportOptions { SheetName = "Orders", ShowGridLines = false });
                using (SpreadsheetDocument document = SpreadsheetDocument.Open(path, false))
                {
                    WorkbookPart workbook = document.WorkbookPart;
                    Assert.Equal("Orders", workbook.Workbook.Descendants<Sheet>().Single().Name.Value);
                    // Row 0 is the header; the data rows follow in the grid's shown order.
                    Row[] rows = workbook.WorksheetParts.Single().Worksheet.Descendants<Row>().ToArray();
                    // A text cell may hold an inline string instead of a cell value, so the reader
                    // takes whichever is present.
                    Func<Cell, string> text = c => c.InlineString != null ? c.InlineString.InnerText : c.CellValue.Text;
                    Assert.Equal(new[] { "Customer", "Qty" }, rows[0].Elements<Cell>().Select(text));
                    Assert.Equal(new[] { "Brill", "Atlas", "Acme" }, rows.Skip(1).Select(r => text(r.Elements<Cell>().First())));
                    Cell atlasQty = rows[2].Elements<Cell>().ElementAt(1);
                    // The cell holds the raw quantity "1", not "1.00": the N2 display format is
                    // carried as a number format, which is checked below as "#,##0.00".
                    Assert.Equal("1", atlasQty.CellValue.Text);
                    // The cell's StyleIndex picks its CellFormat, whose FillId picks the fill and
                    // whose NumberFormatId picks the numbering format. "FFFFFF00" is yellow
                    // written as alpha, red, green and blue.
                    CellFormat format = workbook.WorkbookStylesPart.Stylesheet.CellFormats.Elements<CellFormat>().ElementAt((int)atlasQty.StyleIndex.Value);
                    Fill fill = workbook.WorkbookStylesPart.Stylesheet.Fills.Elements<Fill>().ElementAt((int)format.FillId.Value);
                    Assert.Equal("FFFFFF00", fill.PatternFill.ForegroundColor.Rgb.Value);
                    NumberingFormat number = workbook.WorkbookStylesPart.Stylesheet.NumberingFormats.Elements<NumberingFormat>().Single(n => n.NumberFormatId.Value == format.NumberFormatId.Value);
                    Assert.Equal("#,##0.00", number.FormatCode.Value);
                }
            }
            finally
            {
                // The file is deleted in finally, so a failed assertion leaves nothing behind in
                // the temp folder.
                File.Delete(path);
            }
        }
    }
}
