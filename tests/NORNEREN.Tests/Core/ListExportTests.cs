// List export: a DataGridView through DataGridViewXlsxExporter and, through Factory.GetGridControlExporter as GridExport
// does, of a GridControl; DataGridViewXlsxExporter and XlsxSheet, read back with DocumentFormat.OpenXml.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using NORNEREN.Common_Code;
using Xunit;

namespace NORNEREN.Tests
{
    public class ListExportTests : IDisposable
    {
        /// <summary>
        /// The folder is not created here; the exporter has to create it, including the extra "sub"
        /// level used further down.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // The check is needed because a test that fails before exporting leaves no folder, and
            // Directory.Delete throws on a missing one; the recursive delete also removes "sub".
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        // Each cell of the one sheet as "text|style", heading row first.
        private static List<string[]> Read(string path, out Worksheet sheet, out string sheetName)
        {
            using (SpreadsheetDocument document = SpreadsheetDocument.Open(path, false))
            {
                WorkbookPart workbook = document.WorkbookPart;
                // Single() makes every read fail unless the exporter wrote exactly one sheet.
                sheetName = workbook.Workbook.Descendants<Sheet>().Single().Name;
                sheet = workbook.WorksheetParts.Single().Worksheet;
                // A cell with no value gives "" before the bar and a missing StyleIndex gives 0,
                // so "|3" means an empty cell that still carries style 3; values are compared as
                // the stored text.
                return sheet.Descendants<Row>().Select(r => r.Elements<Cell>().Select(c =>
                    (c.CellValue == null ? "" : c.CellValue.Text) + "|" + (c.StyleIndex == null ? 0 : c.StyleIndex.Value)).ToArray()).ToList();
            }
        }

        private static string Oa(DateTime date)
        {
            // Dates are stored as OLE Automation serials, and "R" in the invariant culture gives
            // the exact text to compare: 1 March 2024 is 45352, and 09:30 adds 9.5/24, about
            // 0.3958.
            return date.ToOADate().ToString("R", System.Globalization.CultureInfo.InvariantCulture);
        }

        [Fact]
        public void ColumnsFollowTheirDisplayIndexNotTheirPlace()
        {
            var grid = new DataGridView();
            grid.Columns.AddRange(Column("a", "A"), Column("b", "B"), Column("c", "C"), Column("d", "D"));
            // Moving "c" to display index 0 shifts A and B up by one, so the columns are shown as
            // C, A, B, D.
            grid.Columns["c"].DisplayIndex = 0;
            grid.Rows.Add("1", "2", "3", "4");
            string[] shown = grid.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).Select(c => c.HeaderText).ToArray();
            // Without this guard, an exporter that ignored DisplayIndex would still pass.
            Assert.NotEqual(new[] { "A", "B", "C", "D" }, shown);
            Worksheet sheet;
            string name;
            // Export returns the path it wrote, so that path goes straight into Read.
            List<string[]> rows = Read(DataGridViewXlsxExporter.Export(grid, Path.Combine(folder, "o.xlsx"), "O"), out sheet, out name);
            Assert.Equal(shown.Select(h => h + "|1"), rows[0]);
            // Each row value is its letter's position, so heading "C" expects "3"; style 7 shows
            // that plain digits in an untyped column are written as whole numbers.
            Assert.Equal(shown.Select(h => (h[0] - 'A' + 1) + "|7"), rows[1]);
        }

        private static DataGridViewTextBoxColumn Column(string name, string heading, Type type = null, string format = null, string tip = null)
        {
            // A null ValueType leaves the column untyped, so the exporter has only the format, the
            // tooltip and the heading to go on.
            var column = new DataGridViewTextBoxColumn { Name = name, HeaderText = heading, ValueType = type, ToolTipText = tip ?? "" };
            column.DefaultCellStyle.Format = format;
            return column;
        }

        [Fact]
        public void GridViewColumnsAreWrittenInTheOrderShownEachAsItsKind()
        {
            var grid = new DataGridView();
            grid.Columns.AddRange(
                Column("Ref", "Works Order", typeof(int)),
                Column("Amount", "Amount", null, "C2"),
                Column("When", "When", null, "dd/MM/yyyy HH:mm"),
                Column("Qty", "Qty", typeof(int)),
                Column("Guess", " ", typeof(string)),
                Column("Secret", "Secret"),
                Column("Due", "Due", null, null, "DATE"),
                Column("Notes", "Notes"));
            // Hidden columns are skipped, which leaves seven columns, A to G.
            grid.Columns["Secret"].Visible = false;
            grid.Rows.Add(123, 4.5, new DateTime(2024, 3, 1, 9, 30, 0), 7, "1.5", "hidden", new DateTime(2024, 3, 2), true);
            grid.Rows.Add(456, "n/a", new DateTime(2024, 3, 1), 8, "2", "hidden", null, "x");
            string path = Path.Combine(folder, "sub", "list.xlsx");

            // The "sub" folder does not exist yet, so Export must create it and then return the
            // path unchanged.
            Assert.Equal(path, DataGridViewXlsxExporter.Export(grid, path, "Orders/[March]"));

            Worksheet sheet;
            string name;
            List<string[]> rows = Read(path, out sheet, out name);
            // "/", "[" and "]" are each replaced by a space and the end is trimmed, which leaves
            // two spaces between the words.
            Assert.Equal("Orders  March", name);
            // The blank heading " " is written as the column's name, "Guess".
            Assert.Equal(new[] { "Works Order|1", "Amount|1", "When|1", "Qty|1", "Guess|1", "Due|1", "Notes|1" }, rows[0]);
            // Reference kept as words, money, date and time, whole, guessed decimals, date, words.
            Assert.Equal(new[] { "123|2", "4.5|5", Oa(new DateTime(2024, 3, 1, 9, 30, 0)) + "|4", "7|7", "1.5|6", Oa(new DateTime(2024, 3, 2)) + "|3", "True|2" }, rows[1]);
            // Text that is not a number, like "n/a" under Amount, falls back to style 2; the null
            // Due keeps the column's date style 3; the whole-day DateTime under When still takes
            // style 4.
            Assert.Equal(new[] { "456|2", "n/a|2", Oa(new DateTime(2024, 3, 1)) + "|4", "8|7", "2|6", "|3", "x|2" }, rows[2]);
            Assert.Equal(3, rows.Count);
            // The filter runs from the heading to the last row across the seven written columns.
            Assert.Equal("A1:G3", sheet.Descendants<AutoFilter>().Single().Reference.Value);
            // The frozen pane starts at A2, so the heading row stays in view.
            Assert.Equal("A2", sheet.Descendants<Pane>().Single().TopLeftCell.Value);
            // Here the listed columns are A (Works Order) and G (Notes), both written as words;
            // Amount is not listed, although one of its values fell back to text.
            Assert.Equal("A:A G:G", sheet.Descendants<IgnoredError>().Single().SequenceOfReferences.InnerText);
        }

        /// <summary>
        /// Each format alone picks the style of an untyped column: C2-like "£#,##0" gives 5, "G"
        /// gives 4, "N2" and "0.00" give 6, "#,##0" gives 7, the percent format P1 gives 8, and an
        /// unknown "X" falls back to words.
        /// </summary>
        [Theory]
        [InlineData("P1", 8)]
        [InlineData("£#,##0", 5)]
        [InlineData("yyyy-MM-dd", 3)]
        [InlineData("G", 4)]
        [InlineData("N2", 6)]
        [InlineData("0.00", 6)]
        [InlineData("#,##0", 7)]
        [InlineData("X", 2)]
        public void FormatStringTellsTheKind(string format, int style)
        {
            var grid = new DataGridView();
            grid.Columns.Add(Column("Value", "Value", null, format));
            // A single null leaves the cell without a value, so only its style can be read.
            grid.Rows.Add(new object[] { null });
            // A null sheet name gives the default "Export", which is checked below.
            string path = DataGridViewXlsxExporter.Export(grid, Path.Combine(folder, "f.xlsx"), null);
            Worksheet sheet;
            string name;
            // An empty cell keeps its column's style.
            Assert.Equal("|" + style, Read(path, out sheet, out name)[1][0]);
            Assert.Equal("Export", name);
        }

        [Theory]
        [InlineData("Customer No", "Words")]
        [InlineData("Postcode", "Words")]
        [InlineData("Notes", "Whole")]
        [InlineData("Phone number", "Words")]
        [InlineData("Nominal", "Whole")]
        public void HeadingsThatNameAReferenceKeepNumbersAsText(string heading, string kind)
        {
            var grid = new DataGridView();
            grid.Columns.Add(Column("c", heading));
            grid.Rows.Add("0042");
            string path = DataGridViewXlsxExporter.Export(grid, Path.Combine(folder, "r.xlsx"), "R");
            Worksheet sheet;
            string name;
            // Headings taken as references keep "0042" as text with style 2; "Notes" and "Nominal"
            // also begin with "No" but are written as the number 42 with style 7.
            Assert.Equal(kind == "Words" ? "0042|2" : "42|7", Read(path, out sheet, out name)[1][0]);
        }

        [Fact]
        public void GridWithoutColumnsToShowIsRefused()
        {
            var grid = new DataGridView();
            grid.Columns.Add(Column("a", "A"));
            // When every column is hidden, nothing is left to write, so Export throws.
            grid.Columns["a"].Visible = false;
            Assert.Throws<InvalidOperationException>(() => DataGridViewXlsxExporter.Export(grid, Path.Combine(folder, "x.xlsx"), "X"));
            Assert.Throws<ArgumentNullException>(() => DataGridViewXlsxExporter.Export(null, Path.Combine(folder, "x.xlsx"), "X"));
            // Assert.Throws matches the exact type, so an empty column list must raise
            // ArgumentException itself and not one of its subclasses.
            Assert.Throws<ArgumentException>(() => XlsxSheet.Write(Path.Combine(folder, "y.xlsx"), "Y", new List<XlsxSheet.Column>(), null));
            // None of the refusals leaves a file behind.
            Assert.False(File.Exists(Path.Combine(folder, "x.xlsx")));
        }

        [Fact]
        public void WideSheetIsLetteredPastZ()
        {
            // With 28 columns, the letters run on past Z to AA and AB; only the first column gets
            // a width.
            var columns = Enumerable.Range(1, 28).Select(i => new XlsxSheet.Column { Heading = "C" + i, Kind = XlsxSheet.Kind.Number, Width = i == 1 ? 3.0 : (double?)null }).ToList();
            // Null rows give a sheet that holds only the heading row, which is why the filter ends
            // at AB1.
            string path = XlsxSheet.Write(Path.Combine(folder, "wide.xlsx"), "Wide", columns, null);
            Worksheet sheet;
            string name;
            Read(path, out sheet, out name);
            Assert.Equal("A1:AB1", sheet.Descendants<AutoFilter>().Single().Reference.Value);
            Assert.Equal("A:A", sheet.Descendants<IgnoredError>().Single().SequenceOfReferences.InnerText);
            Column[] widths = sheet.Descendants<Column>().ToArray();
            Assert.Equal(3.0, widths[0].Width.Value);
            // A column without a width gets 9.0.
            Assert.Equal(9.0, widths[1].Width.Value);
        }

        [Theory]
        [InlineData(null, "Export")]
        [InlineData(" [/] ", "Export")]
        [InlineData("A/B", "A B")]
        [InlineData("Purchase orders awaiting receipt and costing", "Purchase orders awaiting receip")]
        public void SheetNameIsMadeSafe(string wanted, string name)
        {
            // Characters Excel forbids become spaces and the result is trimmed; an empty result
            // becomes "Export"; the last case is cut to Excel's 31-character limit.
            Assert.Equal(name, XlsxSheet.SheetNameFrom(wanted));
        }

        private static GridControl Orders(out GridView view)
        {
            var table = new DataTable();
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("Customer", typeof(string));
            table.Columns.Add("Qty", typeof(decimal));
            table.Columns.Add("Due", typeof(DateTime));
            table.Rows.Add(1, "Acme", 5m, new DateTime(2024, 5, 1));
            // The comma and quotes test CSV quoting, and DBNull leaves Due empty.
            table.Rows.Add(2, "O'Brien, \"Ltd\"", 12.5m, DBNull.Value);
            var grid = new GridControl { DataSource = table };
            view = (GridView)grid.MainView;
            // The hidden ID column and the Qty caption and sort let the test show that the export
            // follows the view rather than the table.
            view.Columns["ID"].Visible = false;
            view.Columns["Qty"].Caption = "Quantity";
            // The descending sort on Qty puts the 12.5 row before 5.
            view.Columns["Qty"].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
            return grid;
        }

        [Fact]
        public void GridControlIsExportedAsTheViewShowsIt()
        {
            GridView view;
            GridControl grid = Orders(out view);
            string csv = NORNEREN.Factory.GetGridControlExporter(NORNEREN.ExportFileTypes.FileTypes.CSV).Export(grid, Path.Combine(folder, "o.csv"));
            // The CSV has captions, no ID, rows in sort order, quotes doubled inside a quoted
            // field, an empty DBNull and the date day first.
            Assert.Equal(new[] { "Customer,Quantity,Due", "\"O'Brien, \"\"Ltd\"\"\",12.5,", "Acme,5,01/05/2024" }, File.ReadAllLines(csv));

            // The export is given no sheet name, so the workbook uses "Export".
            string xlsx = NORNEREN.Factory.GetGridControlExporter(NORNEREN.ExportFileTypes.FileTypes.XLSX).Export(grid, Path.Combine(folder, "o.xlsx"));
            Worksheet sheet;
            string name;
            List<string[]> rows = Read(xlsx, out sheet, out name);
            Assert.Equal("Export", name);
            Assert.Equal(new[] { "Customer|1", "Quantity|1", "Due|1" }, rows[0]);
            // string is written as style 2, decimal as 6 and DateTime as the date-only style 3.
            Assert.Equal(new[] { "O'Brien, \"Ltd\"|2", "12.5|6", "|3" }, rows[1]);
            Assert.Equal(new[] { "Acme|2", "5|6", Oa(new DateTime(2024, 5, 1)) + "|3" }, rows[2]);
        }
            // Column pinning: the column header menu gains Fixed None/Left/Right, the one in force ticked.
        [Fact]
        public void ColumnMenuPinsTheColumnToTheChosenEdge()
        {
            GridView view;
            // Only the view is needed here; the returned GridControl is dropped.
            Orders(out view);
            var menu = new DevExpress.XtraGrid.Menu.GridViewColumnMenu(view, view.Columns["Qty"]);
            // createFixedMenuItems adds the three check items to the menu built for Qty.
            new XtraGridMenuAdjustments().createFixedMenuItems(new PopupMenuShowingEventArgs(GridMenuType.Column, menu, null));
            var items = menu.Items.Cast<DevExpress.Utils.Menu.DXMenuCheckItem>().ToArray();
            Assert.Equal(new[] { "Fixed None", "Fixed Left", "Fixed Right" }, items.Select(i => i.Caption));
            // "Fixed None" is ticked because Qty starts unpinned.
            Assert.Equal(new[] { true, false, false }, items.Select(i => i.Checked));
            // PerformClick is non-public on DXMenuItem, so reflection fires the click as a user's
            // choice would.
            typeof(DevExpress.Utils.Menu.DXMenuItem).GetMethod("PerformClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(items[2], null);
            Assert.Equal(DevExpress.XtraGrid.Columns.FixedStyle.Right, view.Columns["Qty"].Fixed);
        }
    }
}
