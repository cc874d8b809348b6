// The grid stand-in (stubs/DevExpress.Win) as the program's screens use it, opened from the shell behind the licence
// check: one key press acts once, the new item row keeps its data row after InitNewRow,
// loading another record drops a pending new row, a lookup cell stores its value member, a filtered grid's rows
// are stepped through by their places, and a print preview shows its pages without a printer.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Xpo;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test and calls Dispose after it, so the constructor's
    /// setup runs afresh for every test.
    /// </summary>
    [Collection("Database")]
    public class GridStandInFaultsTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this keeps the connection string
        /// from before NewCompany; Dispose puts it back.
        /// </summary>
        private readonly string saved = XpoDefault.ConnectionString;
        private readonly frmShell shell;

        public GridStandInFaultsTests(SqlServerFixture server)
        {
            NewCompany(server);
            int admin = Person("Gina", "Grid", true);
            // The shell is made for the person just added, and every screen in these tests is
            // opened from its menus.
            shell = ShellBehindLogin(admin);
        }

        public void Dispose()
        {
            shell.Dispose();
            XpoDefault.ConnectionString = saved;
        }

        /// <summary>
        /// Finds the menu and its item by name, clicks the item, and returns the last MDI child,
        /// which the tests take to be the screen the click opened. A name that is not found ends in
        /// an exception.
        /// </summary>
        private Form Open(string menu, string item)
        {
            ((ToolStripMenuItem)((ToolStripMenuItem)shell.MainMenuStrip.Items[menu]).DropDownItems[item]).PerformClick();
            Pump(300);
            return shell.MdiChildren.Last();
        }

        // A key pressed on the focused control as the message loop delivers it: PreProcessMessage (ProcessCmdKey,
        // ProcessDialogKey) first, then the window, unless the key was used on the way.
        private static void Press(Control focused, Keys key)
        {
            // Only one message is sent, with the key code as its wParam; no release or character
            // message follows it.
            Message down = Message.Create(focused.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            // MessageProcessed means a pre-processing step used the key, and in that case the
            // window never receives the message.
            if (focused.PreProcessControlMessage(ref down) != PreProcessControlState.MessageProcessed)
            {
                focused.WindowTarget.OnMessage(ref down);
            }
            Pump(300);
        }

        private static DataGridView Display(Form screen, string grid)
        {
            return Field<GridControl>(screen, grid).Controls.OfType<DataGridView>().First();
        }

        // Alpha Metals' quote R-1 with line 1 (10 x P1), opened in Quoting › Quotes with the lines grid focused.
        private Form Quotes(out int quote)
        {
            // Setup: a customer company, VAT code 1, quote header R-1 and one line of 10 at 12.5
            // with a net price of 125; the quote's id is handed back through quote.
            int alpha = Id("INSERT INTO tblCompanies (Company_Name, Is_Customer, Account_Active) VALUES ('Alpha Metals', 1, 1)");
            Sql("INSERT INTO tblVATCodes (No, Rate, Description) VALUES (1, 20, 'Standard')");
            quote = Id("INSERT INTO tblQuoteHeaders (Quote_Company, QuoteTo_Type, QuoteTo_ID, DeliverTo_Type, DeliverTo_ID, Reference, Quote_Date, Return_By_Date, Currency, Quote_Authorised) "
                + "VALUES (@p0, 'Company', @p0, 'Company', @p0, 'R-1', @p1, @p1, 'GBP', 0)", alpha, DateTime.Today);
            Sql("INSERT INTO tblQuoteDetails (Quote_ID, Line_No, Product_Code, Issue_Level, Description, Qty, Man_Qty, Unit_Price, Net_Price, VAT_Code, Status, Base_Price, Internal_Notes, External_Notes) "
                + "VALUES (@p0, 1, 'P1', 'A', 'Widget', 10, 10, 12.5, 125, 1, '', 10, '', '')", quote);
            Form screen = Open("quotingToolStripMenuItem", "quotesToolStripMenuItem");
            using (new DialogWatch())
            {
                CallOn(screen, "loadRecord", quote.ToString());
            }
            Pump(300);
            // The grid's DataGridView gets focus last, because Press sends keys to the control it
            // is given and the tests expect the lines grid to be active.
            Display(screen, "gridControl1").Focus();
            Pump(200);
            return screen;
        }

        private static int Lines(int quote)
        {
            // Counts the quote's saved lines, so what the grid did is checked in the database.
            return Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblQuoteDetails WHERE Quote_ID = @p0", quote));
        }

        // Item 1: Insert adds one line and F12 in Product Code opens Search Products once.
        [Fact]
        public void InsertAddsOneQuoteLineAndF12OpensOneProductSearch()
        {
            Form screen = Quotes(out int quote);
            DataGridView grid = Display(screen, "gridControl1");
            using (new DialogWatch())
            {
                Press(grid, Keys.Insert);
            }
            // The quote starts with one line, so 2 here means the Insert key added exactly one.
            Assert.Equal(2, Lines(quote));

            GridView view = Field<GridView>(screen, "gridView1");
            view.FocusedRowHandle = 0;
            view.FocusedColumn = Field<GridColumn>(screen, "itemsProductCode");
            Pump(200);
            // The watch's function returns "Cancel" for the product search form and null for any
            // other. Assert.Single on the closed forms fails if F12 opened the search twice or not
            // at all.
            using (DialogWatch watch = new DialogWatch(f => f is frmSearchRalvimexProducts ? "Cancel" : null))
            {
                Press(grid, Keys.F12);
                Assert.Single(watch.Closed, s => s.Window is frmSearchRalvimexProducts);
            }
        }

        // Item 2: Down on the last line adds the new item row; F12 there and a picked product fill and save the line.
        [Fact]
        public void AProductPickedOnTheNewItemRowIsSavedOnItsLine()
        {
            // The product is inserted before the quote screen opens, so the search has P7 to
            // offer.
            Sql("INSERT INTO tblProducts (Product_Key, Product_Code, Issue_Level, Full_Description, Product_Type, Internal_Manufacture) VALUES ('P7+A', 'P7', 'A', 'Bracket', 'Assembly', 0)");
            Form screen = Quotes(out int quote);
            DataGridView grid = Display(screen, "gridControl1");
            Field<GridView>(screen, "gridView1").FocusedColumn = Field<GridColumn>(screen, "itemsProductCode");
            using (DialogWatch watch = new DialogWatch(f => f is frmSearchRalvimexProducts ? "Select" : null))
            {
                // Down on the only line moves to the new item row, and F12 there opens the search.
                // The exact list of closed forms allows no other form to close.
                Press(grid, Keys.Down);
                Press(grid, Keys.F12);
                Assert.Equal(new[] { "frmSearchRalvimexProducts" }, watch.Closed.Select(s => s.Window.GetType().Name));
            }
            Assert.Equal(2, Lines(quote));
            Assert.Equal("Bracket", Sql("SELECT Description FROM tblQuoteDetails WHERE Quote_ID = @p0 AND Line_No = 2 AND Product_Code = 'P7'", quote));
        }

        // Item 3: a line being typed is dropped when Search loads another quote, whose (no) lines the grid then shows.
        [Fact]
        public void SearchLoadsAnotherQuoteOverALineBeingTyped()
        {
            Form screen = Quotes(out int quote);
            // The second quote copies the first header with reference R-2 and gets no lines, so an
            // empty grid after the load shows the typed line was dropped.
            int other = Id("INSERT INTO tblQuoteHeaders (Quote_Company, QuoteTo_Type, QuoteTo_ID, DeliverTo_Type, DeliverTo_ID, Reference, Quote_Date, Return_By_Date, Currency, Quote_Authorised) "
                + "SELECT Quote_Company, 'Company', QuoteTo_ID, 'Company', DeliverTo_ID, 'R-2', Quote_Date, Return_By_Date, 'GBP', 0 FROM tblQuoteHeaders WHERE Quote_ID = @p0", quote);
            GridView view = Field<GridView>(screen, "gridView1");
            DataGridView grid = Display(screen, "gridControl1");
            using (new DialogWatch(f =>
            {
                // When the quote search appears, the row whose QuoteID matches the second quote is
                // found, and its double-click handler is called with that row's index.
                if (f is frmSearchRalvimexQuotes search)
                {
                    int row = Field<DataGridView>(search, "dgvQuotes").Rows.Cast<DataGridViewRow>().Single(r => r.Cells["QuoteID"].Value.ToString() == other.ToString()).Index;
                    CallOn(search, "dgvContacts_CellDoubleClick", null, new DataGridViewCellEventArgs(0, row));
                }
                return null;
            }))
            {
                // Insert starts a new line and a description is typed into it before Search, so a
                // line is pending when the other quote loads.
                Press(grid, Keys.Insert);
                view.SetFocusedRowCellValue(Field<GridColumn>(screen, "itemsDescription"), "Typed");
                Field<Button>(screen, "btnSearch").PerformClick();
                Pump(300);
            }
            Assert.Equal(other.ToString(), Field<TextBox>(screen, "txtQuoteNo").Text);
            // RowCount 0 shows the pending line was dropped rather than carried onto the new
            // quote. The grid is then drawn to a bitmap, so painting after the reload must not
            // throw.
            Assert.Equal(0, view.RowCount);
            grid.DrawToBitmap(new Bitmap(grid.Width, grid.Height), new Rectangle(Point.Empty, grid.Size));
        }

        // Item 4: Work Centre "CNC1 - CNC mill" chosen in Stock › Products' manufacture grid stores CNC1 on the stage; the
        // list opened on the next stage and left as it is keeps that stage's MILL.
        [Fact]
        public void AWorkCentreChosenInTheManufactureGridStoresItsCode()
        {
            // P2 is an internally made assembly with two routing stages, both at MILL; CNC1 and
            // BOM are the other work centres.
            Sql("INSERT INTO tblProducts (Product_Key, Product_Code, Issue_Level, Full_Description, Product_Type, Amount_In_Stock, Internal_Manufacture, Economic_Manufacture_Qty) VALUES "
                + "('P1+A', 'P1', 'A', 'Bar 20mm', 'Raw Material', 10, 0, 0), ('P2+A', 'P2', 'A', 'Shaft', 'Assembly', 0, 1, 5)");
            Sql("INSERT INTO tblWorkCentres (WC_Code, Sort_Code, Description, Hourly_Rate, Currently_Available, Direct, Mark_Up) VALUES "
                + "('MILL', '01', 'Milling', 40, 1, 1, 0), ('CNC1', '02', 'CNC mill', 50, 1, 1, 0), ('BOM', '03', 'Materials', 0, 1, 0, 10)");
            Sql("INSERT INTO tblProductRoutings (Product_ID, Stage, Work_Center_ID, Description, Prog_Minutes, Set_Minutes, Run_Minutes, Hourly_Rate, Alternative) VALUES ('P2+A', 1, 'MILL', 'Mill flats', 0, 30, 6, 40, 0), ('P2+A', 2, 'MILL', 'Drill', 0, 10, 2, 40, 0)");
            Form screen;
            using (new DialogWatch(f => f is frmSearchRalvimexProducts ? "Select" : null))
            {
                screen = Open("stockToolStripMenuItem", "productsToolStripMenuItem");
                Pump(300);
                CallOn(screen, "loadRecord", "P2+A");
            }
            Field<TabControl>(screen, "tabControl1").SelectedTab = Field<TabPage>(screen, "tpManufactureProcess");
            Pump(300);
            DataGridView grid = Display(screen, "gridControl1");
            grid.Focus();
            int column = grid.Columns["combiWorkCentre"].Index;
            using (DialogWatch watch = new DialogWatch())
            {
                grid.CurrentCell = grid.Rows[0].Cells[column];
                grid.BeginEdit(true);
                ComboBox list = (ComboBox)grid.EditingControl;
                // The list's entries are the code, " - " and the description, so FindStringExact
                // gives the index of CNC1's entry, and Enter commits that choice.
                list.SelectedIndex = list.FindStringExact("CNC1 - CNC mill");
                Press(list, Keys.Enter);
                // Row 1's editor is opened and then closed with Enter without any new choice; no
                // dialog may close during either step.
                grid.CurrentCell = grid.Rows[1].Cells[column];
                grid.BeginEdit(true);
                Press(grid.EditingControl, Keys.Enter);
                Assert.Empty(watch.Closed);
            }
            // The view and the database must hold the code CNC1 rather than the shown text, and
            // stage 2 must still hold MILL after its list was left alone.
            Assert.Equal("CNC1", Field<GridView>(screen, "gridView1").GetRowCellValue(0, "Work_Centre"));
            Assert.Equal("CNC1", Sql("SELECT Work_Center_ID FROM tblProductRoutings WHERE Product_ID = 'P2+A' AND Stage = 1"));
            Assert.Equal("MILL", Sql("SELECT Work_Center_ID FROM tblProductRoutings WHERE Product_ID = 'P2+A' AND Stage = 2"));
        }

        // Item 5: Directory › All Companies, a find text in the search, a company picked: Last and First step to the
        // last and first company found.
        [Fact]
        public void LastAndFirstStepThroughTheCompaniesFound()
        {
            // Three of the five names contain the find text used below, and the assertions expect
            // them to be found in the order they were inserted.
            foreach (string name in new[] { "Alpha Metals", "Beta Bolts", "Gamma Tools", "Delta Bolts", "Epsilon Bolts" })
            {
                Sql("INSERT INTO tblCompanies (Company_Name, Is_Customer, Is_Supplier, Account_Active) VALUES (@p0, 1, 0, 1)", name);
            }
            Form screen;
            using (new DialogWatch(f =>
            {
                if (f is frmSearchCompanies search)
                {
                    GridView found = Field<GridView>(search, "gridView1");
                    found.ShowFindPanel();
                    // Single throws unless exactly one TextBox sits in a Panel of the search grid;
                    // the test takes that box to be the find panel's.
                    Field<GridControl>(search, "gridControl1").Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<TextBox>()).Single().Text = "Bolts";
                    // Row handle 1 is the second match, which the double-click handler opens. Last
                    // then steps to the third match and First to the first, never to a company
                    // outside the find.
                    found.FocusedRowHandle = 1;
                    CallOn(search, "gridView1_DoubleClick", null, EventArgs.Empty);
                }
                return null;
            }))
            {
                screen = Open("directoryToolStripMenuItem", "allCompaniesToolStripMenuItem");
            }
            TextBox company = Field<TextBox>(screen, "txtCompanyName");
            Assert.Equal("Delta Bolts", company.Text);
            ToolStrip commands = (ToolStrip)shell.Controls["recordToolStrip"];
            commands.Items["recordLastButton"].PerformClick();
            Assert.Equal("Epsilon Bolts", company.Text);
            commands.Items["recordFirstButton"].PerformClick();
            Assert.Equal("Beta Bolts", company.Text);
        }

        // Item 6: Reports › Orderbook › Print shows the order book's pages, its rows drawn on them.
        [Fact]
        public void TheOrderbookPrintPreviewShowsItsPages()
        {
            int alpha = Id("INSERT INTO tblCompanies (Company_Name, Is_Customer, Account_Active) VALUES ('Alpha Metals', 1, 1)");
            // One sales order with two lines. Each line is due 3 days after the first of the
            // month, one and two months on: for a start of 1 March the dates are 4 April and 4
            // May.
            int so = Id("INSERT INTO tblSalesOrderHeaders (InvoiceTo_Type, InvoiceTo_ID, DeliverTo_Type, DeliverTo_ID, PO_No, Currency, Conversion_Rate) VALUES ('Company', @p0, 'Company', @p0, 'PO-9', 'GBP', 1)", alpha);
            DateTime start = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            for (int line = 1; line <= 2; line++)
            {
                int sod = Id("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No, Qty, Status, Product_Code, Issue_Level, Unit_Price, Cancelled) VALUES (@p0, @p1, 10, 'Pending', @p2, 'A', 10, 0)", so, line, "P" + line);
                Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Qty, Qty_Sent, Date_Required) VALUES (@p0, 10, 0, @p1)", sod, start.AddMonths(line).AddDays(3));
            }
            // Twelve periods from the first of this month, each ending the day before the next one
            // starts; for a start of 1 March, period 1 runs to 31 March.
            for (int p = 0; p < 12; p++)
            {
                Sql("INSERT INTO tblAccountingPeriods (Accounting_Year, Period, Period_Start, Period_End) VALUES (@p0, @p1, @p2, @p3)", start.Year, p + 1, start.AddMonths(p), start.AddMonths(p + 1).AddDays(-1));
            }
            Form book = Open("reportsToolStripMenuItem", "orderbookToolStripMenuItem");
            // The range runs from a month before the start to twelve months after it, which covers
            // both due dates, so the grid loads 2 rows.
            Field<DateTimePicker>(book, "dtpStartDate").Value = start.AddMonths(-1);
            Field<DateTimePicker>(book, "dtpEndDate").Value = start.AddMonths(12);
            Field<Button>(book, "btnLoad").PerformClick();
            Assert.Equal(2, Field<GridView>(book, "gvOrderbook").DataRowCount);

            List<int> inked = new List<int>();
            using (DialogWatch watch = new DialogWatch(f =>
            {
                // The dark pixels of each page between its headings and the third row's place: the two rows' text.
                foreach (PictureBox page in f.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<PictureBox>()))
                {
                    Bitmap image = (Bitmap)page.Image;
                    // Range(25, 30) gives the pixel rows y = 25 to 54; across the page's full
                    // width, every pixel there with a brightness below 0.5 is counted as dark.
                    inked.Add(Enumerable.Range(0, image.Width).Sum(x => Enumerable.Range(25, 30).Count(y => image.GetPixel(x, y).GetBrightness() < 0.5f)));
                }
                return null;
            }))
            {
                Field<Button>(book, "btnPrintAll").PerformClick();
                // The check is on the closed forms' words: none may mention a printer.
                Assert.DoesNotContain(watch.Closed, s => s.Words.Contains("printer"));
            }
            // One page image is expected, with more than 200 dark pixels in that band for the two
            // rows' text.
            Assert.Single(inked);
            Assert.True(inked[0] > 200, "dark pixels of the rows: " + inked[0]);
        }

        // Item 1, left over: F12 in a Product Code cell being edited, a product picked: the open editor shows the picked
        // code, and Enter leaves it on the line, which is saved with it.
        [Fact]
        public void AProductPickedWithF12InAnOpenEditorStaysOnTheLine()
        {
            Sql("INSERT INTO tblProducts (Product_Key, Product_Code, Issue_Level, Full_Description, Product_Type, Internal_Manufacture) VALUES ('P7+A', 'P7', 'A', 'Bracket', 'Assembly', 0)");
            Form screen = Quotes(out int quote);
            DataGridView grid = Display(screen, "gridControl1");
            // The display column is the one whose Tag is the product code GridColumn itself,
            // compared by reference.
            grid.CurrentCell = grid.Rows[0].Cells[grid.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == Field<GridColumn>(screen, "itemsProductCode")).Index];
            grid.BeginEdit(true);
            Control editor = grid.EditingControl;
            // P9 is typed first, so the editor's text after F12 shows that the picked P7 replaced
            // it.
            editor.Text = "P9";
            using (new DialogWatch(f => f is frmSearchRalvimexProducts ? "Select" : null))
            {
                Press(editor, Keys.F12);
                Assert.Equal("P7", editor.Text);
                Press(editor, Keys.Enter);
            }
            Assert.False(grid.IsCurrentCellInEditMode);
            Assert.Equal("P7", Field<GridView>(screen, "gridView1").GetRowCellValue(0, "itemsProductCode"));
            CallOn(screen, "saveRecord");
            Assert.Equal("Bracket", Sql("SELECT Description FROM tblQuoteDetails WHERE Quote_ID = @p0 AND Line_No = 1 AND Product_Code = 'P7'", quote));
        }
    }
}
