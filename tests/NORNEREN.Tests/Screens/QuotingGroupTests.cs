// Quoting screens opened from the shell's Quoting menu on a company database: QUOT-1 load a quote, QUOT-2 new
// record, QUOT-21 reject/DTQ, QUOT-41..43 sales enquiries list, and the quoting dialogs.
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Xpo;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    [Collection("Database")]
    public class QuotingGroupTests : IDisposable
    {
        private readonly string saved = XpoDefault.ConnectionString;
        private frmShell shell;

        public QuotingGroupTests(SqlServerFixture server)
        {
            NewCompany(server, 1);
            Sql("SET IDENTITY_INSERT tblPersonnel ON; INSERT INTO tblPersonnel (Personnel_ID, Forenames, Surname, Administrator) VALUES (1, 'Ann', 'Estimator', 1); SET IDENTITY_INSERT tblPersonnel OFF");
        }

        public void Dispose()
        {
            if (shell != null)
            {
                shell.Dispose();
            }
            XpoDefault.ConnectionString = saved;
        }

        private T Open<T>(string item) where T : Form
        {
            shell = new frmShell();
            shell.Show();
            ((ToolStripMenuItem)((ToolStripMenuItem)shell.MainMenuStrip.Items["quotingToolStripMenuItem"]).DropDownItems[item]).PerformClick();
            Pump(300);
            return (T)shell.MdiChildren.Single();
        }

        private static void Pump(int milliseconds)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static T Field<T>(object screen, string name)
        {
            return (T)screen.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(screen);
        }

        private static int Id(string sql, params object[] values)
        {
            return Convert.ToInt32(Sql(sql + "; SELECT CAST(SCOPE_IDENTITY() AS int)", values));
        }

        private static void Shot(Form form, string name)
        {
            Rectangle area = Rectangle.Intersect(form.RectangleToScreen(form.ClientRectangle), Screen.PrimaryScreen.Bounds);
            using (Bitmap bitmap = new Bitmap(area.Width, area.Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.CopyFromScreen(area.Location, Point.Empty, area.Size);
                }
                bitmap.Save("/tmp/Quoting-" + name + ".png");
            }
        }

        // Alpha Metals with quote Q: line 1 10 x P1 at 12.50, line 2 5 x P2 at 3, both not started.
        private int[] Quote()
        {
            int alpha = Id("INSERT INTO tblCompanies (Company_Name, Is_Customer, Account_Active) VALUES ('Alpha Metals', 1, 1)");
            Sql("INSERT INTO tblVATCodes (No, Rate, Description) VALUES (1, 20, 'Standard')");
            int quote = Id("INSERT INTO tblQuoteHeaders (Quote_Company, QuoteTo_Type, QuoteTo_ID, DeliverTo_Type, DeliverTo_ID, Reference, Quote_Date, Return_By_Date, Currency, Quote_Authorised) "
                + "VALUES (@p0, 'Company', @p0, 'Company', @p0, 'R-1', @p1, @p1, 'GBP', 0)", alpha, DateTime.Today);
            int first = Id("INSERT INTO tblQuoteDetails (Quote_ID, Line_No, Product_Code, Issue_Level, Description, Qty, Man_Qty, Unit_Price, Net_Price, VAT_Code, Status) "
                + "VALUES (@p0, 1, 'P1', 'A', 'Widget', 10, 10, 12.5, 125, 1, '')", quote);
            Sql("UPDATE tblQuoteDetails SET Base_Price = 10, Internal_Notes = 'old', External_Notes = 'ext' WHERE Quote_ID = @p0", quote);
            int second = Id("INSERT INTO tblQuoteDetails (Quote_ID, Line_No, Product_Code, Issue_Level, Description, Qty, Man_Qty, Unit_Price, Net_Price, VAT_Code, Status) "
                + "VALUES (@p0, 2, 'P2', 'B', 'Gadget', 5, 5, 3, 15, 1, '')", quote);
            Sql("UPDATE tblQuoteDetails SET Base_Price = 2, Internal_Notes = '', External_Notes = '' WHERE Base_Price IS NULL");
            return new[] { quote, first, second, alpha };
        }

        // QUOT-1

        [Fact]
        public void QuotesOpensFromTheMenuAndLoadsAQuoteWithItsLines()
        {
            int[] q = Quote();
            var screen = Open<RalvimexCustomForms.frmQuotes>("quotesToolStripMenuItem");
            Assert.Equal("ralvimexQuotes", screen.Tag);
            using (new DialogWatch())
            {
                CallOn(screen, "loadRecord", q[0].ToString());
                Pump(300);
            }
            screen.WindowState = FormWindowState.Maximized;
            Pump(300);
            Shot(shell, "quotes");
            DataTable dt = Field<DataTable>(screen, "dt");
            Assert.Equal(new[] { "P1", "P2" }, dt.Rows.Cast<DataRow>().OrderBy(r => r["itemsItemNo"]).Select(r => (string)r["itemsProductCode"]));
            Assert.Equal(q[0].ToString(), Field<TextBox>(screen, "txtQuoteNo").Text);
            Assert.Equal("R-1", Field<TextBox>(screen, "txtReference").Text);
            Assert.Equal("Alpha Metals", Field<TextBox>(screen, "txtOrganisation").Text);
        }

        private RalvimexCustomForms.frmQuotes Loaded(int quote)
        {
            var screen = Open<RalvimexCustomForms.frmQuotes>("quotesToolStripMenuItem");
            using (new DialogWatch())
            {
                CallOn(screen, "loadRecord", quote.ToString());
            }
            return screen;
        }

        private static void Tick(Form screen, int line)
        {
            Field<DataTable>(screen, "dt").Rows.Cast<DataRow>().Single(r => (int)r["itemsItemNo"] == line)["Selected"] = true;
        }

        // Answers the reason box with the given words.
        private static string Reason(Form window, string words)
        {
            if (window is Common_Code.frmSimpleTextInput input)
            {
                input.txtText.Text = words;
                return "OK";
            }
            return null;
        }

        // QUOT-21

        [Fact]
        public void TickedLinesAreMarkedUnsuccessfulOrDeclinedWithTheReasonInFront()
        {
            int[] q = Quote();
            var screen = Loaded(q[0]);
            Tick(screen, 1);
            using (new DialogWatch(w => Reason(w, "Too dear")))
            {
                Field<ToolStripMenuItem>(screen, "markSelectedLinesAsRejectedToolStripMenuItem").PerformClick();
            }
            Assert.Equal("U", Sql("SELECT Status FROM tblQuoteDetails WHERE Detail_ID = @p0", q[1]));
            Assert.Equal("Too dear old", Sql("SELECT Internal_Notes FROM tblQuoteDetails WHERE Detail_ID = @p0", q[1]));
            Assert.Equal("", Sql("SELECT Status FROM tblQuoteDetails WHERE Detail_ID = @p0", q[2]));

            Tick(screen, 2);
            using (new DialogWatch(w => Reason(w, "No capacity")))
            {
                Field<ToolStripMenuItem>(screen, "markSelectionDTQToolStripMenuItem").PerformClick();
            }
            Assert.Equal("DTQ", Sql("SELECT Status FROM tblQuoteDetails WHERE Detail_ID = @p0", q[2]));
            Assert.Equal("No capacity ", Sql("SELECT External_Notes FROM tblQuoteDetails WHERE Detail_ID = @p0", q[2]));
        }

        [Fact]
        public void MarkingWithNoLineTickedChangesNothingAndSaysSo()
        {
            int[] q = Quote();
            var screen = Loaded(q[0]);
            using (var watch = new DialogWatch(w => Reason(w, "Too dear")))
            {
                Field<ToolStripMenuItem>(screen, "markSelectedLinesAsRejectedToolStripMenuItem").PerformClick();
                Assert.Contains("No lines selected", string.Join(" ", watch.Closed.Select(d => d.Words)));
            }
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM tblQuoteDetails WHERE Status <> ''"));
        }

        // QUOT-16

        [Fact]
        public void BatchQtysEnteredOnceAreCostedAndStoredForEachTickedLine()
        {
            int[] q = Quote();
            var screen = Loaded(q[0]);
            Tick(screen, 1);
            Tick(screen, 2);
            using (new DialogWatch(w =>
            {
                if (w is frmDefineBatchQtysPopup popup)
                {
                    popup.dgvQtys.Rows.Add("10");
                    popup.dgvQtys.Rows.Add("50");
                    return "OK";
                }
                return null;
            }))
            {
                Field<Button>(screen, "btnBatchQtys").PerformClick();
            }
            foreach (int line in new[] { q[1], q[2] })
            {
                Assert.Equal(new[] { 10.0, 50.0 }, Rows("SELECT Batch_Qty FROM tblQuoteBatchEnquiries WHERE Quote_Detail_ID = " + line + " ORDER BY Batch_Qty").Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r[0])));
            }
        }

        private static DataTable Rows(string sql)
        {
            DataTable table = new DataTable();
            CommonCode.Common.fillDataTable(table, sql);
            return table;
        }

        // QUOT-41, QUOT-42

        [Fact]
        public void SalesEnquiriesListShowsQuoteLinesAndSetsTheStatusOfTheSelectedOne()
        {
            int[] q = Quote();
            var screen = Open<frmQuoting.frmQuotingSalesEnquiriesList>("salesEnquiriesListToolStripMenuItem");
            var grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            Assert.Equal(2, grid.RowCount);
            int handle = Enumerable.Range(0, grid.RowCount).Single(h => Convert.ToInt32(grid.GetDataRow(h)["Detail_ID"]) == q[2]);
            grid.ClearSelection();
            grid.FocusedRowHandle = handle;
            grid.SelectRow(handle);
            Field<ToolStripMenuItem>(screen, "setAsOnHoldHToolStripMenuItem").PerformClick();
            Assert.Equal("OH", Sql("SELECT Status FROM tblQuoteDetails WHERE Detail_ID = @p0", q[2]));
            Assert.Equal("", Sql("SELECT Status FROM tblQuoteDetails WHERE Detail_ID = @p0", q[1]));
            Assert.Equal("OH", grid.GetRowCellValue(handle, "Status"));
        }

        // QUOT-22

        [Fact]
        public void NotQuotedEstimatedListsOnlyTheTickedLinesStillToEstimate()
        {
            int[] q = Quote();
            Sql("UPDATE tblQuoteDetails SET Status = 'C' WHERE Detail_ID = @p0", q[1]);
            var screen = Loaded(q[0]);
            using (var watch = new DialogWatch())
            {
                Field<Button>(screen, "btnShowNotQuotedEstimated").PerformClick();
                Assert.Contains("Please use the 'S' column", string.Join(" ", watch.Closed.Select(d => d.Words)));
            }
            Tick(screen, 1);
            Tick(screen, 2);
            string[] listed = null;
            using (new DialogWatch(w =>
            {
                if (w is frmItemsNotQuotedEstimated list)
                {
                    listed = list.dgvRecords.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["Product_Code"].Value)).ToArray();
                }
                return null;
            }))
            {
                Field<Button>(screen, "btnShowNotQuotedEstimated").PerformClick();
            }
            Assert.Equal(new[] { "P2" }, listed);
        }

        // QUOT-9, QUOT-26, QUOT-40: line 1 is made on WC1 (30/hour, 60 set minutes, 6 run minutes a part) from one RM1
        // at 2.00 a part, so 10 parts cost 60 + 20 and the base price is 8; the material line has no nominal code.
        [Fact]
        public void TheLinesEstimateCostsRoutingAndMaterialAndGivesTheBasePriceBack()
        {
            int[] q = Quote();
            Sql("INSERT INTO tblWorkCentres (WC_Code, Description, Hourly_Rate, Currently_Available) VALUES ('WC1', 'Saw', 30, 1)");
            Sql("INSERT INTO tblQuoteEstimationRoutings (Quote_Detail_ID, Sub_Level, Alternative, Stage, Work_Center_ID, Description, Prog_Minutes, Set_Minutes, Run_Minutes, Hourly_Rate) "
                + "VALUES (@p0, 0, 0, 10, 'WC1', 'Cut', 0, 60, 6, 30)", q[1]);
            Sql("INSERT INTO tblQuoteEstimationBOMs (Quote_Detail_ID, Sub_Level, Alternative, Routing_Stage, Req_Product_Code, Req_Product_Description, Req_Product_Qty, Cost_Price) "
                + "VALUES (@p0, 0, 0, 10, 'RM1', 'Bar', 1, 2)", q[1]);
            var screen = Loaded(q[0]);
            DataRow line = Field<DataTable>(screen, "dt").Rows.Cast<DataRow>().Single(r => (int)r["itemsItemNo"] == 1);
            // The estimate is closed once, as the user would; the notices its closing checks raise are closed as they
            // come. Closing is posted, so that the timer is free to close those notices.
            bool closed = false;
            var notices = new System.Collections.Generic.List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !f.IsDisposed).ToList())
                {
                    if (!(window is RalvimexCustomForms.frmEstimate))
                    {
                        notices.Add(DialogWatch.WordsOf(window));
                        window.BeginInvoke(new Action(window.Close));
                    }
                    else if (!closed)
                    {
                        closed = true;
                        window.BeginInvoke(new Action(window.Close));
                    }
                }
            };
            timer.Start();
            CallOn(screen, "loadEstimate", line);
            timer.Stop();
            Assert.Equal(8.0, Convert.ToDouble(line["itemsBasePrice"]), 4);
            Assert.Contains(notices, n => n.Contains("make sure all non-routing lines have a Nominal Code"));
        }
    }
}
