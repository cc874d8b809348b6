// Quoting screens opened from the shell's Quoting menu on a company database: QUOT-1 load a quote, QUOT-2 new
// record, search and go-to, QUOT-13 print/e-mail, QUOT-21 reject/DTQ, QUOT-41..43 sales enquiries list, and the
// quoting dialogs.
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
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

        private static void Reload(Form screen, int quote)
        {
            using (new DialogWatch())
            {
                CallOn(screen, "loadRecord", quote.ToString());
            }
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

        private ToolStripItem Command(string name)
        {
            return ((ToolStrip)shell.Controls["recordToolStrip"]).Items[name];
        }

        // QUOT-2: Last steps to the newest quote; Search picks an older one; Go To loads a typed number or says it
        // does not exist; New asks the organisation and saves a quote in the organisation's currency (over the default
// one), due in 3 days.
        [Fact]
        public void QuotesAreFoundSteppedAndStartedThroughTheShell()
        {
            int[] q = Quote();
            int later = Id("INSERT INTO tblQuoteHeaders (Quote_Company, QuoteTo_Type, QuoteTo_ID, DeliverTo_Type, DeliverTo_ID, Reference, Quote_Date, Return_By_Date, Currency, Quote_Authorised) VALUES (@p0, 'Company', @p0, 'Company', @p0, 'R-2', @p1, @p1, 'GBP', 0)", q[3], DateTime.Today);
            Sql("INSERT INTO tblCurrencyTypes (ISO_Abrv, [Default], Commonly_Used) VALUES ('EUR', 1, 1), ('USD', 0, 1)");
            Sql("UPDATE tblCompanies SET Currency = 'USD'");
            var screen = Open<RalvimexCustomForms.frmQuotes>("quotesToolStripMenuItem");
            TextBox number = Field<TextBox>(screen, "txtQuoteNo");
            using (new DialogWatch())
            {
                Command("recordLastButton").PerformClick();
                Assert.Equal(later.ToString(), number.Text);
            }
            using (new DialogWatch(w =>
            {
                if (w is frmSearchRalvimexQuotes search)
                {
                    int row = Field<DataGridView>(search, "dgvQuotes").Rows.Cast<DataGridViewRow>().Single(r => r.Cells["QuoteID"].Value.ToString() == q[0].ToString()).Index;
                    CallOn(search, "dgvContacts_CellDoubleClick", null, new DataGridViewCellEventArgs(0, row));
                }
                return null;
            }))
            {
                Field<Button>(screen, "btnSearch").PerformClick();
            }
            Assert.Equal(q[0].ToString(), number.Text);
            Assert.Equal("R-1", Field<TextBox>(screen, "txtReference").Text);

            string typed = later.ToString();
            using (var watch = new DialogWatch(w => w is Common_Code.frmSimpleTextInput input ? (input.txtText.Text = typed) == null ? null : "OK" : null))
            {
                Field<Button>(screen, "btnGotoPO").PerformClick();
                Assert.Equal(later.ToString(), number.Text);
                typed = "999";
                Field<Button>(screen, "btnGotoPO").PerformClick();
                Assert.Contains("Quote does not exist!", string.Join(" ", watch.Closed.Select(d => d.Words)));
                Assert.Equal(later.ToString(), number.Text);
            }

            using (new DialogWatch(w =>
            {
                if (w is frmSearchCompanies companies)
                {
                    var grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(companies, "gridView1");
                    grid.FocusedRowHandle = Enumerable.Range(0, grid.RowCount).Single(h => Convert.ToString(grid.GetRowCellValue(h, "Company_Name")) == "Alpha Metals");
                    CallOn(companies, "gridView1_DoubleClick", null, EventArgs.Empty);
                }
                return null;
            }))
            {
                Command("recordNewButton").PerformClick();
            }
            int made = Convert.ToInt32(Sql("SELECT MAX(Quote_ID) FROM tblQuoteHeaders"));
            Assert.True(made > later);
            Assert.Equal(made.ToString(), number.Text);
            Assert.Equal(q[3], Sql("SELECT Quote_Company FROM tblQuoteHeaders WHERE Quote_ID = @p0", made));
            Assert.Equal("USD", Sql("SELECT Currency FROM tblQuoteHeaders WHERE Quote_ID = @p0", made));
            Assert.Equal(DateTime.Today.AddDays(3), Sql("SELECT Return_By_Date FROM tblQuoteHeaders WHERE Quote_ID = @p0", made));
        }

        // QUOT-13: a company quote needs its contact before printing; printed and confirmed, it is logged; e-mail
        // needs authorisation, then offers the exported quote to the quote-to address.
        [Fact]
        public void PrintingAndEmailingTheQuoteCheckContactAndAuthorisation()
        {
            int[] q = Quote();
            string folder = Path.Combine(Path.GetTempPath(), "norneren-quotes-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "CrystalReportQuote.rpt"), "report");
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Reports Path', @p0)", folder);
            var screen = Loaded(q[0]);
            using (var watch = new DialogWatch())
            {
                Command("recordPrintButton").PerformClick();
                Assert.Contains("before printing this quote", string.Join(" ", watch.Closed.Select(d => d.Words)));
            }
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM tblTransmissionTransactions"));

            int contact = Id("INSERT INTO tblContacts (Title, Fornames, Surname, Email_Address_Work) VALUES ('Ms', 'Eve', 'Buyer', 'eve@alpha.test')");
            Sql("INSERT INTO tblContacts_Companies (Company_ID, Contact_ID) VALUES (@p0, @p1)", q[3], contact);
            Sql("UPDATE tblQuoteHeaders SET QuoteToContact_ID = @p1, Internal_Contact = 1 WHERE Quote_ID = @p0", q[0], contact);
            Reload(screen, q[0]);
            using (var watch = new DialogWatch(w => w is frmYesNo ? "Yes" : null))
            {
                Command("recordPrintButton").PerformClick();
                Assert.Contains("CrystalReportQuote.rpt", string.Join(" ", watch.Closed.Select(d => d.Words)));
            }
            Assert.Equal("Quote", Sql("SELECT Sending_Object_Type FROM tblCommunications WHERE Sending_Object_ID = @p0", q[0]));
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM tblTransmissionTransactions WHERE Transmission_Object_ID = @p0", q[0]));

            using (var watch = new DialogWatch())
            {
                Command("recordEmailButton").PerformClick();
                Assert.Contains("Quote must be Authorised before emailing.", string.Join(" ", watch.Closed.Select(d => d.Words)));
            }
            Sql("UPDATE tblQuoteHeaders SET Quote_Authorised = 1 WHERE Quote_ID = @p0", q[0]);
            Reload(screen, q[0]);
            frmSendEmail mail = null;
            using (new DialogWatch(w =>
            {
                mail = w as frmSendEmail ?? mail;
                return null;
            }))
            {
                Command("recordEmailButton").PerformClick();
            }
            Directory.Delete(folder, true);
            Assert.NotNull(mail);
            Assert.Equal("eve@alpha.test", mail.messageTo);
            Assert.Equal("Quote " + q[0] + " Attached", mail.messageSubject);
            Assert.EndsWith("Quote-" + q[0] + ".pdf", mail.messageAttachments.Single());
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM tblEmails_Objects"));
        }

        // QUOT-14: only an authorised quote converts (the button is off before); its ticked line becomes line 1 of a new pro forma for the
        // same company, linked back from the quote; a line set U or DTQ stops the conversion.
        [Fact]
        public void ConvertingTickedLinesMakesAProFormaOfTheAuthorisedQuote()
        {
            int[] q = Quote();
            var screen = Loaded(q[0]);
            Assert.False(Field<Button>(screen, "btnConvertToProForma").Enabled);
            Sql("UPDATE tblQuoteHeaders SET Quote_Authorised = 1 WHERE Quote_ID = @p0", q[0]);
            Reload(screen, q[0]);
            Tick(screen, 2);
            using (new DialogWatch(w => w is frmYesNo && DialogWatch.WordsOf(w).Contains("Convert Quote") ? "Yes" : "No"))
            {
                Field<Button>(screen, "btnConvertToProForma").PerformClick();
            }
            object pf = Sql("SELECT Converted_PF_ID FROM tblQuoteHeaders WHERE Quote_ID = @p0", q[0]);
            Assert.Equal(q[3], Sql("SELECT PF_Company FROM tblProFormaHeaders WHERE PF_ID = @p0", pf));
            Assert.Equal("P2", Sql("SELECT Product_Code FROM tblProFormaDetails WHERE PF_ID = @p0 AND Line_No = 1", pf));
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM tblProFormaDetails"));

            Sql("UPDATE tblQuoteDetails SET Status = 'U' WHERE Detail_ID = @p0", q[1]);
            Reload(screen, q[0]);
            Tick(screen, 2);
            using (var watch = new DialogWatch(w => "Yes"))
            {
                Field<Button>(screen, "btnConvertToProForma").PerformClick();
                Assert.Contains("Selection is not valid!", string.Join(" ", watch.Closed.Select(d => d.Words)));
            }
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM tblProFormaHeaders"));
        }

        // QUOT-7, QUOT-8: a margin typed into line 1 reprices it (base 10 + 20% = 12.00, 10 of them 120 net, 24 VAT)
        // and saves it; Shift+Delete on line 2 deletes it, but not while the quote is authorised.
        [Fact]
        public void EditingALineRepricesAndSavesItAndShiftDeleteRemovesIt()
        {
            int[] q = Quote();
            var screen = Loaded(q[0]);
            var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            DataGridView display = Field<DevExpress.XtraGrid.GridControl>(screen, "gridControl1").Controls.OfType<DataGridView>().Single();
            Func<int, int> handle = line => Enumerable.Range(0, view.RowCount).Single(h => Convert.ToInt32(view.GetDataRow(h)["itemsItemNo"]) == line);
            view.FocusedRowHandle = handle(1);
            view.FocusedColumn = view.Columns["itemsDiscount"];
            Pump(100);
            view.ShowEditor();
            display.EditingControl.Text = "20";
            view.CloseEditor();
            Assert.Equal(12.0, Convert.ToDouble(Sql("SELECT Unit_Price FROM tblQuoteDetails WHERE Detail_ID = @p0", q[1])), 4);
            Assert.Equal(120.0, Convert.ToDouble(Sql("SELECT Net_Price FROM tblQuoteDetails WHERE Detail_ID = @p0", q[1])), 4);
            Assert.Equal(24.0, Convert.ToDouble(view.GetRowCellValue(handle(1), "itemsVATAmount")), 4);

            MethodInfo keyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
            Sql("UPDATE tblQuoteHeaders SET Quote_Authorised = 1 WHERE Quote_ID = @p0", q[0]);
            Reload(screen, q[0]);
            view.FocusedRowHandle = handle(2);
            Pump(100);
            using (var watch = new DialogWatch())
            {
                keyDown.Invoke(display, new object[] { new KeyEventArgs(Keys.Shift | Keys.Delete) });
                Assert.Contains("Please unauthorise to make changes!", string.Join(" ", watch.Closed.Select(d => d.Words)));
            }
            Sql("UPDATE tblQuoteHeaders SET Quote_Authorised = 0 WHERE Quote_ID = @p0", q[0]);
            Reload(screen, q[0]);
            view.FocusedRowHandle = handle(2);
            Pump(100);
            keyDown.Invoke(display, new object[] { new KeyEventArgs(Keys.Shift | Keys.Delete) });
            Assert.Equal(new object[] { q[1] }, Rows("SELECT Detail_ID FROM tblQuoteDetails").Rows.Cast<DataRow>().Select(r => r[0]).ToArray());
            Assert.Equal(1, view.RowCount);
        }

        // QUOT-3, QUOT-4, QUOT-6: the quote-to company gives address, phone and e-mail; its contact's e-mail replaces
        // the company's, is copied to the delivery side and addresses the e-mail form; choosing an organisation on
        // stop shows the on-stop marker, and with no e-mail address there is nothing to write to.
        [Fact]
        public void TheQuoteToCompanyAndContactFillTheAddressBoxesAndOnStopIsShown()
        {
            int[] q = Quote();
            Sql("UPDATE tblCompanies SET Full_Name = 'Alpha Metals Ltd', Address_1 = '1 Mill Lane', Town = 'Leeds', Main_Telephone_No = '0113', Main_Email_Address = 'sales@alpha.test' WHERE Company_ID = @p0", q[3]);
            int contact = Id("INSERT INTO tblContacts (Title, Fornames, Surname, Email_Address_Work) VALUES ('Ms', 'Eve', 'Buyer', 'eve@alpha.test')");
            Sql("INSERT INTO tblContacts_Companies (Company_ID, Contact_ID) VALUES (@p0, @p1)", q[3], contact);
            int beta = Id("INSERT INTO tblCompanies (Company_Name, Full_Name, Is_Customer, Account_Active, QA_Requirements_Checked) VALUES ('Beta Plastics', 'Beta Plastics plc', 1, 1, 1)");
            Sql("INSERT INTO tblCompanyOnStopHistory (Date_On_Stop, Company_ID) VALUES (@p0, @p1)", DateTime.Today, beta);
            var screen = Loaded(q[0]);
            Assert.Contains("1 Mill Lane", Field<TextBox>(screen, "txtQuoteToAddress").Text);
            Assert.Equal("0113", Field<TextBox>(screen, "txtQuoteToTelephone").Text);
            Assert.Equal("sales@alpha.test", Field<TextBox>(screen, "txtQuoteToEmail").Text);
            Assert.False(Field<PictureBox>(screen, "pbOnStop").Visible);

            Field<ComboBox>(screen, "cmbQuoteToContact").SelectedValue = contact.ToString();
            Assert.Equal("eve@alpha.test", Field<TextBox>(screen, "txtQuoteToEmail").Text);
            Field<Button>(screen, "btnCopyContactToDelivery").PerformClick();
            Assert.Equal("eve@alpha.test", Field<TextBox>(screen, "txtDeliveryToEmail").Text);
            frmSendEmail mail = null;
            using (new DialogWatch(w =>
            {
                mail = w as frmSendEmail ?? mail;
                return null;
            }))
            {
                Field<Button>(screen, "btnEmailQuoteEmail").PerformClick();
            }
            Assert.Equal("eve@alpha.test", mail.messageTo);
            Assert.Equal(new[] { q[3], contact }, new[] { mail.relatedCompany, mail.relatedContact });

            using (new DialogWatch(w =>
            {
                if (w is frmSearchCompanies companies)
                {
                    var grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(companies, "gridView1");
                    grid.FocusedRowHandle = Enumerable.Range(0, grid.RowCount).Single(h => Convert.ToString(grid.GetRowCellValue(h, "Company_Name")) == "Beta Plastics");
                    CallOn(companies, "gridView1_DoubleClick", null, EventArgs.Empty);
                }
                return null;
            }))
            {
                Field<Button>(screen, "btnLookupOrganisation").PerformClick();
            }
            Assert.Equal("Beta Plastics", Field<TextBox>(screen, "txtOrganisation").Text);
            Assert.StartsWith("Beta Plastics plc", Field<TextBox>(screen, "txtQuoteToAddress").Text);
            Assert.True(Field<PictureBox>(screen, "pbOnStop").Visible);
            using (var watch = new DialogWatch())
            {
                Field<Button>(screen, "btnEmailQuoteEmail").PerformClick();
                Assert.Contains("No email address present", string.Join(" ", watch.Closed.Select(d => d.Words)));
            }
        }

        // QUOT-43: a double-click on a line's quote number opens that quote beside the list; on its description it
        // shows the text in the pop-up.
        [Fact]
        public void DoubleClickingAnEnquiryLineOpensItsQuoteOrItsText()
        {
            int[] q = Quote();
            var screen = Open<frmQuoting.frmQuotingSalesEnquiriesList>("salesEnquiriesListToolStripMenuItem");
            var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            DataGridView display = Field<DevExpress.XtraGrid.GridControl>(screen, "gridControl1").Controls.OfType<DataGridView>().Single();
            MethodInfo doubleClick = typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => Convert.ToInt32(view.GetDataRow(h)["Detail_ID"]) == q[2]);
            view.FocusedColumn = view.Columns["Description"];
            Pump(100);
            string shown = null;
            using (new DialogWatch(w =>
            {
                shown = w is frmPlanning.frmMultiLineTextPopup popup ? popup.textBox1.Text : shown;
                return null;
            }))
            {
                doubleClick.Invoke(display, new object[] { EventArgs.Empty });
            }
            Assert.Equal("Gadget", shown);

            view.FocusedColumn = view.Columns["Quote_ID"];
            Pump(100);
            using (new DialogWatch())
            {
                doubleClick.Invoke(display, new object[] { EventArgs.Empty });
                Pump(300);
            }
            var quote = shell.MdiChildren.OfType<RalvimexCustomForms.frmQuotes>().Single();
            Assert.Equal(q[0].ToString(), Field<TextBox>(quote, "txtQuoteNo").Text);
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

        // QUOT-15: line 1 of the authorised quote goes onto Alpha's open order; line 2 is not ticked.
        [Fact]
        public void ConvertingTickedLinesAppendsThemToTheChosenSalesOrder()
        {
            int[] q = Quote();
            Sql("UPDATE tblQuoteHeaders SET Quote_Authorised = 1 WHERE Quote_ID = @p0", q[0]);
            int open = Id("INSERT INTO tblSalesOrderHeaders (SO_Company, InvoiceTo_Type, InvoiceTo_ID, SO_Authorised, PO_No) VALUES (@p0, 'Company', @p0, 0, 'PO-7')", q[3]);
            Id("INSERT INTO tblSalesOrderHeaders (SO_Company, InvoiceTo_Type, InvoiceTo_ID, SO_Authorised, PO_No) VALUES (@p0, 'Company', @p0, 1, 'PO-8')", q[3]);
            var screen = Loaded(q[0]);
            using (var watch = new DialogWatch())
            {
                Field<Button>(screen, "btnConvertToSalesOrder").PerformClick();
                Assert.Contains("Please select lines to convert first", string.Join(" ", watch.Closed.Select(d => d.Words)));
            }
            Tick(screen, 1);
            int[] offered = null;
            using (new DialogWatch(w =>
            {
                if (w is frmQuoting.frmSelectSalesOrder picker)
                {
                    offered = picker.dgvRecords.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells["SO_ID"].Value)).ToArray();
                    return "Select";
                }
                return "No";
            }))
            {
                Field<Button>(screen, "btnConvertToSalesOrder").PerformClick();
            }
            Assert.Equal(new[] { open }, offered);
            Assert.Equal(open, Sql("SELECT SO_ID FROM tblSalesOrderDetails WHERE Quote_Detail_ID = @p0", q[1]));
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM tblSalesOrderDetails WHERE Quote_Detail_ID = @p0", q[2]));
            Assert.Equal("SC", Sql("SELECT Status FROM tblQuoteDetails WHERE Detail_ID = @p0", q[1]));
        }
    }
}
