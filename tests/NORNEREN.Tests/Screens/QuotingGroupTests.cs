// Quoting screens opened from the shell's Quoting menu on a company database: load a quote, new
// record, search and go-to, print/e-mail, reject/DTQ, sales enquiries list, and the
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
    /// <summary>
    /// Tests in the xUnit "Database" collection share its SqlServerFixture and do not run in
    /// parallel with each other. Each test gets a new instance of this class, so the constructor
    /// builds company database 1 afresh and Dispose tears down whatever shell that test left open.
    /// </summary>
    [Collection("Database")]
    public class QuotingGroupTests : IDisposable
    {
        /// <summary>
        /// Captured when the instance is built, before NewCompany runs, and written back in
        /// Dispose, so whatever the test's setup puts in XPO's default connection string does not
        /// carry into the next test of the collection.
        /// </summary>
        private readonly string saved = XpoDefault.ConnectionString;
        /// <summary>
        /// Set on every call of Open, and so of Loaded, without disposing the shell it replaces;
        /// Dispose only reaches the last one, which is why the authorisation test disposes its
        /// first shell itself before loading again.
        /// </summary>
        private frmShell shell;

        public QuotingGroupTests(SqlServerFixture server)
        {
            // Personnel row 1 is inserted with IDENTITY_INSERT so its id is fixed at 1 rather than
            // left to the identity seed; the permission row granted in the authorisation test
            // names Personnel_ID 1 and depends on that. The Administrator flag is set on it.
            NewCompany(server, 1);
            Sql("SET IDENTITY_INSERT tblPersonnel ON; INSERT INTO tblPersonnel (Personnel_ID, Forenames, Surname, Administrator) VALUES (1, 'Ann', 'Estimator', 1); SET IDENTITY_INSERT tblPersonnel OFF");
        }

        /// <summary>
        /// Runs after every test, pass or fail, so a failed assertion still disposes the open shell
        /// and restores the connection string.
        /// </summary>
        public void Dispose()
        {
            if (shell != null)
            {
                shell.Dispose();
            }
            XpoDefault.ConnectionString = saved;
        }

        /// <summary>
        /// Opens a fresh shell behind the login and clicks the named item of the Quoting menu; both
        /// casts throw if the menu or item is not a ToolStripMenuItem. After the pause, Single
        /// requires exactly one MDI child, and the cast to T fails if the item opened a different
        /// form.
        /// </summary>
        private T Open<T>(string item) where T : Form
        {
            shell = ShellBehindLogin(1);
            ((ToolStripMenuItem)((ToolStripMenuItem)shell.MainMenuStrip.Items["quotingToolStripMenuItem"]).DropDownItems[item]).PerformClick();
            // The menu click may create its child through queued messages, so the queue is pumped
            // for 300 ms before MdiChildren is read.
            Pump(300);
            return (T)shell.MdiChildren.Single();
        }

        /// <summary>
        /// Keeps the UI thread handling messages for at least the given time in 20 ms sleeps, so
        /// 300 gives about fifteen DoEvents rounds. It waits on the clock only, never on a
        /// condition, so slow work that outlasts the time is not waited for.
        /// </summary>
        private static void Pump(int milliseconds)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Reads an instance field by name through reflection, public or not. GetField returns null
        /// for an unknown name, so a misspelt name fails with a NullReferenceException here, and a
        /// wrong T with an InvalidCastException. Private fields are found only when declared on the
        /// runtime type itself, not on a base class.
        /// </summary>
        private static T Field<T>(object screen, string name)
        {
            return (T)screen.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(screen);
        }

        /// <summary>
        /// Appends SELECT SCOPE_IDENTITY() to the same batch, so it returns the identity made by
        /// the last insert in sql within that batch's scope. For a batch of several inserts, that
        /// is the id of the last one.
        /// </summary>
        private static int Id(string sql, params object[] values)
        {
            return Convert.ToInt32(Sql(sql + "; SELECT CAST(SCOPE_IDENTITY() AS int)", values));
        }

        /// <summary>
        /// Saves a picture of the form's client area as it is on screen, cut to the primary screen,
        /// for a person to look at; no test asserts on the file. The form must be at least partly
        /// on the primary screen, as an empty intersection gives a zero-sized Bitmap, which the
        /// constructor rejects.
        /// </summary>
        private static void Shot(Form form, string name)
        {
            Rectangle area = Rectangle.Intersect(form.RectangleToScreen(form.ClientRectangle), Screen.PrimaryScreen.Bounds);
            using (Bitmap bitmap = new Bitmap(area.Width, area.Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // CopyFromScreen captures whatever is drawn at those screen coordinates, so a
                    // window lying over the form would appear in the picture.
                    g.CopyFromScreen(area.Location, Point.Empty, area.Size);
                }
                bitmap.Save("/tmp/Quoting-" + name + ".png");
            }
        }

        // Alpha Metals with quote Q (ref R-1): line 1 10 x P1 at 12.50, line 2 5 x P2 at 3, both not started.
        private int[] Quote()
        {
            // The company is created as an active customer; its id is returned last in the array,
            // as q[3], and later tests point contacts, sales orders and pro formas at it.
            int alpha = Id("INSERT INTO tblCompanies (Company_Name, Is_Customer, Account_Active) VALUES ('Alpha Metals', 1, 1)");
            // Both lines refer to VAT code 1 at rate 20; the repricing test's 24 VAT on a net of
            // 120 comes from this rate.
            Sql("INSERT INTO tblVATCodes (No, Rate, Description) VALUES (1, 20, 'Standard')");
            // QuoteTo and DeliverTo both point at the company itself; the quote date and return-by
            // date are both today, and Quote_Authorised starts at 0, so tests that need an
            // authorised quote update it in SQL and reload.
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


        /// <summary>
        /// Opens the quotes screen from the menu, loads the seeded quote by number and checks that
        /// its header boxes and both lines appear, with a screenshot of the maximised shell taken
        /// on the way.
        /// </summary>
        [Fact]
        public void QuotesOpensFromTheMenuAndLoadsAQuoteWithItsLines()
        {
            int[] q = Quote();
            var screen = Open<RalvimexCustomForms.frmQuotes>("quotesToolStripMenuItem");
            // The screen's Tag is the string expected for the quotes screen.
            Assert.Equal("ralvimexQuotes", screen.Tag);
            using (new DialogWatch())
            {
                // loadRecord is not public, so it is called through CallOn with the quote number
                // as text; the load runs while the DialogWatch is in scope.
                CallOn(screen, "loadRecord", q[0].ToString());
                Pump(300);
            }
            // Maximised and pumped before the screenshot, so the saved picture shows the whole
            // quote screen, not its first layout.
            screen.WindowState = FormWindowState.Maximized;
            Pump(300);
            Shot(shell, "quotes");
            DataTable dt = Field<DataTable>(screen, "dt");
            // Rows are sorted by item number before their product codes are compared, so the
            // assertion does not rest on the table's row order; the item numbers are the Line_No
            // values 1 and 2 that Quote seeded.
            Assert.Equal(new[] { "P1", "P2" }, dt.Rows.Cast<DataRow>().OrderBy(r => r["itemsItemNo"]).Select(r => (string)r["itemsProductCode"]));
            Assert.Equal(q[0].ToString(), Field<TextBox>(screen, "txtQuoteNo").Text);
            Assert.Equal("R-1", Field<TextBox>(screen, "txtReference").Text);
            Assert.Equal("Alpha Metals", Field<TextBox>(screen, "txtOrganisation").Text);
        }

        /// <summary>
        /// Gives a new shell with the quotes screen open and the given quote loaded; unlike the
        /// first test it does not pump after the load, and callers read the screen's state right
        /// away.
        /// </summary>
        private RalvimexCustomForms.frmQuotes Loaded(int quote)
        {
            var screen = Open<RalvimexCustomForms.frmQuotes>("quotesToolStripMenuItem");
            using (new DialogWatch())
            {
                CallOn(screen, "loadRecord", quote.ToString());
            }
            return screen;
        }

        /// <summary>
        /// Loads the same quote again on a screen that is already open. Tests change the tables in
        /// SQL, for example to authorise a quote, and call this so the screen shows those changes.
        /// </summary>
        private static void Reload(Form screen, int quote)
        {
            using (new DialogWatch())
            {
                CallOn(screen, "loadRecord", quote.ToString());
            }
        }

        private static void Tick(Form screen, int line)
        {
            // Writes Selected straight into the DataRow whose item number is line, not through the
            // grid. Single throws unless exactly one row has that number, and the cast to int
            // requires the column to hold ints.
            Field<DataTable>(screen, "dt").Rows.Cast<DataRow>().Single(r => (int)r["itemsItemNo"] == line)["Selected"] = true;
        }

        // Answers the reason box with the given words.
        private static string Reason(Form window, string words)
        {
            // Only the simple text input window is answered: its text becomes the given words and
            // OK is returned; any other window gets null from here.
            if (window is Common_Code.frmSimpleTextInput input)
            {
                input.txtText.Text = words;
                return "OK";
            }
            return null;
        }

        private ToolStripItem Command(string name)
        {
            // The record toolbar belongs to the shell, not to the quote screen; its buttons (last,
            // new, print, e-mail) are looked up by name and the tests expect them to act on the
            // quote screen in front.
            return ((ToolStrip)shell.Controls["recordToolStrip"]).Items[name];
        }

        // Last steps to the newest quote; Search picks an older one; Go To loads a typed number or says it
        // does not exist; New asks the organisation and saves a quote in the organisation's currency (over the default
// one), due in 3 days.
        [Fact]
        public void QuotesAreFoundSteppedAndStartedThroughTheShell()
        {
            int[] q = Quote();
            // A second quote for the same company, inserted after Quote's, so its identity is
            // higher; Last is expected to step to it rather than to the first quote.
            int later = Id("INSERT INTO tblQuoteHeaders (Quote_Company, QuoteTo_Type, QuoteTo_ID, DeliverTo_Type, DeliverTo_ID, Reference, Quote_Date, Return_By_Date, Currency, Quote_Authorised) VALUES (@p0, 'Company', @p0, 'Company', @p0, 'R-2', @p1, @p1, 'GBP', 0)", q[3], DateTime.Today);
            // EUR is the default currency and USD is then given to every company; the new quote is
            // expected in USD, so the company's currency must win over the default.
            Sql("INSERT INTO tblCurrencyTypes (ISO_Abrv, [Default], Commonly_Used) VALUES ('EUR', 1, 1), ('USD', 0, 1)");
            Sql("UPDATE tblCompanies SET Currency = 'USD'");
            var screen = Open<RalvimexCustomForms.frmQuotes>("quotesToolStripMenuItem");
            // The same TextBox is read after each step, since the steps load other quotes into the
            // same screen.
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
                    // In the search window, the row whose QuoteID cell holds the first quote's id
                    // is found and its index handed to the double-click handler with column 0,
                    // which is expected to load that quote into the screen.
                    int row = Field<DataGridView>(search, "dgvQuotes").Rows.Cast<DataGridViewRow>().Single(r => r.Cells["QuoteID"].Value.ToString() == q[0].ToString()).Index;
                    CallOn(search, "dgvContacts_CellDoubleClick", null, new DataGridViewCellEventArgs(0, row));
                }
                // null is returned for every window, including the search window after its
                // double-click has been called.
                return null;
            }))
            {
                Field<Button>(screen, "btnSearch").PerformClick();
            }
            Assert.Equal(q[0].ToString(), number.Text);
            Assert.Equal("R-1", Field<TextBox>(screen, "txtReference").Text);

            // typed is captured by the handler below, so changing it between the two Go To clicks
            // changes what the next box receives.
            string typed = later.ToString();
            // Writes typed into the text input and answers OK; the comparison with null only turns
            // the assignment into an expression, and is never true here since typed is never null.
            using (var watch = new DialogWatch(w => w is Common_Code.frmSimpleTextInput input ? (input.txtText.Text = typed) == null ? null : "OK" : null))
            {
                Field<Button>(screen, "btnGotoPO").PerformClick();
                Assert.Equal(later.ToString(), number.Text);
                // 999 is expected not to be a quote number in this database; the later quote must
                // stay loaded, and the closed windows' words must include the not-found message.
                typed = "999";
                Field<Button>(screen, "btnGotoPO").PerformClick();
                Assert.Contains("Quote does not exist!", string.Join(" ", watch.Closed.Select(d => d.Words)));
                Assert.Equal(later.ToString(), number.Text);
            }

            // New asks for the organisation through the company search: Alpha Metals' row is found
            // by name, focused, and the grid's double-click handler called to choose it.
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
            // The new quote is taken as the highest Quote_ID, which must be above the later
            // quote's id, so the new quote was really inserted and not an existing one reused.
            int made = Convert.ToInt32(Sql("SELECT MAX(Quote_ID) FROM tblQuoteHeaders"));
            Assert.True(made > later);
            Assert.Equal(made.ToString(), number.Text);
            Assert.Equal(q[3], Sql("SELECT Quote_Company FROM tblQuoteHeaders WHERE Quote_ID = @p0", made));
            Assert.Equal("USD", Sql("SELECT Currency FROM tblQuoteHeaders WHERE Quote_ID = @p0", made));
            // The stored return-by date must equal today plus three days.
            Assert.Equal(DateTime.Today.AddDays(3), Sql("SELECT Return_By_Date FROM tblQuoteHeaders WHERE Quote_ID = @p0", made));
        }

        // A company quote needs its contact before printing; printed and confirmed, it is logged; e-mail
        // needs authorisation, then offers the exported quote to the quote-to address.
        [Fact]
        public void PrintingAndEmailingTheQuoteCheckContactAndAuthorisation()
        {
            int[] q = Quote();
            // A folder unique to this run, named with a GUID under the temp path, holds a file
            // named as the report; the Reports Path setting points at it, so the print step is
            // expected to name that file.
            string folder = Path.Combine(Path.GetTempPath(), "norneren-quotes-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "CrystalReportQuote.rpt"), "report");
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Reports Path', @p0)", folder);
            var screen = Loaded(q[0]);
            using (var watch = new DialogWatch())
            {
                // The quote still has no quote-to contact, so printing is expected to be refused
                // with a message and to log no transmission at all.
                Command("recordPrintButton").PerformClick();
                Assert.Contains("before printing this quote", string.Join(" ", watch.Closed.Select(d => d.Words)));
            }
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM tblTransmissionTransactions"));

            // The contact is linked to the company and set as the quote's contact; the reload then
            // lets the screen see it before printing again.
            int contact = Id("INSERT INTO tblContacts (Title, Fornames, Surname, Email_Address_Work) VALUES ('Ms', 'Eve', 'Buyer', 'eve@alpha.test')");
            Sql("INSERT INTO tblContacts_Companies (Company_ID, Contact_ID) VALUES (@p0, @p1)", q[3], contact);
            Sql("UPDATE tblQuoteHeaders SET QuoteToContact_ID = @p1, Internal_Contact = 1 WHERE Quote_ID = @p0", q[0], contact);
            Reload(screen, q[0]);
            // Every yes/no window is answered Yes; the closed windows' words must include the
            // report file name.
            using (var watch = new DialogWatch(w => w is frmYesNo ? "Yes" : null))
            {
                Command("recordPrintButton").PerformClick();
                Assert.Contains("CrystalReportQuote.rpt", string.Join(" ", watch.Closed.Select(d => d.Words)));
            }
            // A successful print is expected to leave a communications row of type Quote for this
            // quote and exactly one transmission row.
            Assert.Equal("Quote", Sql("SELECT Sending_Object_Type FROM tblCommunications WHERE Sending_Object_ID = @p0", q[0]));
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM tblTransmissionTransactions WHERE Transmission_Object_ID = @p0", q[0]));

            // Printing does not need authorisation but e-mailing does, so the same unauthorised
            // quote is refused here.
            using (var watch = new DialogWatch())
            {
                Command("recordEmailButton").PerformClick();
                Assert.Contains("Quote must be Authorised before emailing.", string.Join(" ", watch.Closed.Select(d => d.Words)));
            }
            // Authorised directly in SQL and reloaded, so the e-mail button sees the new state.
            Sql("UPDATE tblQuoteHeaders SET Quote_Authorised = 1 WHERE Quote_ID = @p0", q[0]);
            Reload(screen, q[0]);
            frmSendEmail mail = null;
            using (new DialogWatch(w =>
            {
                // Keeps the send-email window when one is seen, without answering it; ?? keeps the
                // one already found when a later window is something else.
                mail = w as frmSendEmail ?? mail;
                return null;
            }))
            {
                Command("recordEmailButton").PerformClick();
            }
            // The folder is deleted before the mail assertions, so it is removed even when one of
            // them fails.
            Directory.Delete(folder, true);
            Assert.NotNull(mail);
            Assert.Equal("eve@alpha.test", mail.messageTo);
            Assert.Equal("Quote " + q[0] + " Attached", mail.messageSubject);
            Assert.EndsWith("Quote-" + q[0] + ".pdf", mail.messageAttachments.Single());
            // The send-email form was only looked at, never sent, so nothing may be logged in
            // tblEmails_Objects.
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM tblEmails_Objects"));
        }

        // Only an authorised quote converts (the button is off before); its ticked line becomes line 1 of a new pro forma for the
        // same company, linked back from the quote; a line set U or DTQ stops the conversion.
        [Fact]
        public void ConvertingTickedLinesMakesAProFormaOfTheAuthorisedQuote()
        {
            int[] q = Quote();
            var screen = Loaded(q[0]);
            // Checked before authorising: the convert button starts disabled on an unauthorised
            // quote.
            Assert.False(Field<Button>(screen, "btnConvertToProForma").Enabled);
            Sql("UPDATE tblQuoteHeaders SET Quote_Authorised = 1 WHERE Quote_ID = @p0", q[0]);
            Reload(screen, q[0]);
            Tick(screen, 2);
            // Yes goes only to a yes/no window whose words contain Convert Quote; every other
            // window is answered No.
            using (new DialogWatch(w => w is frmYesNo && DialogWatch.WordsOf(w).Contains("Convert Quote") ? "Yes" : "No"))
            {
                Field<Button>(screen, "btnConvertToProForma").PerformClick();
            }
            // The quote header keeps the new pro forma's id, which is what links it back; that id
            // is then used to check the pro forma's company and line.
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

        // VAT code 0 on line 1 is only warned of; line 2, without a nominal code, still stops the authorisation.
        [Fact]
        public void VATCodeZeroWarningStillChecksTheLinesAfterIt()
        {
            int[] q = Quote();
            // The company's QA check is set so authorising gets past that check to the line
            // checks.
            Sql("UPDATE tblCompanies SET QA_Requirements_Checked = 1");
            // Every line is set complete, so the line-status check passes too and only the VAT and
            // nominal checks are left.
            Sql("UPDATE tblQuoteDetails SET Status = 'C'");
            Sql("UPDATE tblQuoteDetails SET VAT_Code = 0, Nominal_ID = '4000' WHERE Detail_ID = @p0", q[1]);
            var screen = Loaded(q[0]);
            using (var watch = new DialogWatch())
            {
                Field<Button>(screen, "btnAuthorise").PerformClick();
                Assert.Contains("have a Nominal Code set", string.Join(" ", watch.Closed.Select(d => d.Words)));
            }
            Assert.False(Convert.ToBoolean(Sql("SELECT Quote_Authorised FROM tblQuoteHeaders WHERE Quote_ID = @p0", q[0])));
        }

        // A quote to a contact gives a new line VAT code 1 while the business is VAT registered.
        [Fact]
        public void ANewLineOfAQuoteToAContactGetsVATWhileRegistered()
        {
            int[] q = Quote();
            int contact = Id("INSERT INTO tblContacts (Title, Fornames, Surname) VALUES ('Ms', 'Eve', 'Buyer')");
            // The quote is pointed at a contact instead of the company, with the VAT Registered
            // setting switched on below.
            Sql("UPDATE tblQuoteHeaders SET QuoteTo_Type = 'Contact', QuoteTo_ID = @p1 WHERE Quote_ID = @p0", q[0], contact);
            Sql("INSERT INTO tblGlobalSettings (Setting, BoolValue) VALUES ('VAT Registered', 1)");
            var screen = Loaded(q[0]);
            using (new DialogWatch())
            {
                // The grid's KeyDown handler is called directly with Insert, with the view as
                // sender, to add a line as the key would.
                CallOn(screen, "gridView1_KeyDown", Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1"), new KeyEventArgs(Keys.Insert));
            }
            Assert.Equal(1, Sql("SELECT VAT_Code FROM tblQuoteDetails WHERE Detail_ID > @p0", q[2]));
        }

        // A margin typed into line 1 reprices it (base 10 + 20% = 12.00, 10 of them 120 net, 24 VAT)
        // and saves it; Shift+Delete on line 2 deletes it, but not while the quote is authorised.
        [Fact]
        public void EditingALineRepricesAndSavesItAndShiftDeleteRemovesIt()
        {
            int[] q = Quote();
            var screen = Loaded(q[0]);
            // view is the DevExpress view used for row handles and columns, while display is the
            // single DataGridView inside the grid control that receives editing and keys.
            var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            DataGridView display = Field<DevExpress.XtraGrid.GridControl>(screen, "gridControl1").Controls.OfType<DataGridView>().Single();
            // Maps a line number to its current row handle by reading each row's item number, so
            // the right row is found again after a reload has rebuilt the rows.
            Func<int, int> handle = line => Enumerable.Range(0, view.RowCount).Single(h => Convert.ToInt32(view.GetDataRow(h)["itemsItemNo"]) == line);
            view.FocusedRowHandle = handle(1);
            view.FocusedColumn = view.Columns["itemsDiscount"];
            Pump(100);
            // The editor is opened, its text replaced and closed again, which commits 20 as a
            // typed value would; the stored unit price and net price are then read from the
            // database.
            view.ShowEditor();
            display.EditingControl.Text = "20";
            view.CloseEditor();
            Assert.Equal(12.0, Convert.ToDouble(Sql("SELECT Unit_Price FROM tblQuoteDetails WHERE Detail_ID = @p0", q[1])), 4);
            Assert.Equal(120.0, Convert.ToDouble(Sql("SELECT Net_Price FROM tblQuoteDetails WHERE Detail_ID = @p0", q[1])), 4);
            // VAT is read from the grid, not the table: 20 % of the net of 120 is 24.
            Assert.Equal(24.0, Convert.ToDouble(view.GetRowCellValue(handle(1), "itemsVATAmount")), 4);

            // OnKeyDown is protected on Control, so it is called through reflection on display to
            // deliver Shift+Delete as if it had been typed.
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

        // The quote-to company gives address, phone and e-mail; its contact's e-mail replaces
        // the company's, is copied to the delivery side and addresses the e-mail form; choosing an organisation on
        // stop shows the on-stop marker, and with no e-mail address there is nothing to write to.
        [Fact]
        public void TheQuoteToCompanyAndContactFillTheAddressBoxesAndOnStopIsShown()
        {
            int[] q = Quote();
            // Alpha is given a full name, address, town, telephone and main e-mail, which the
            // quote-to boxes are expected to show on load.
            Sql("UPDATE tblCompanies SET Full_Name = 'Alpha Metals Ltd', Address_1 = '1 Mill Lane', Town = 'Leeds', Main_Telephone_No = '0113', Main_Email_Address = 'sales@alpha.test' WHERE Company_ID = @p0", q[3]);
            int contact = Id("INSERT INTO tblContacts (Title, Fornames, Surname, Email_Address_Work) VALUES ('Ms', 'Eve', 'Buyer', 'eve@alpha.test')");
            Sql("INSERT INTO tblContacts_Companies (Company_ID, Contact_ID) VALUES (@p0, @p1)", q[3], contact);
            // Beta is an active, QA-checked customer with an on-stop history row dated today;
            // Alpha has none, so its marker starts hidden.
            int beta = Id("INSERT INTO tblCompanies (Company_Name, Full_Name, Is_Customer, Account_Active, QA_Requirements_Checked) VALUES ('Beta Plastics', 'Beta Plastics plc', 1, 1, 1)");
            Sql("INSERT INTO tblCompanyOnStopHistory (Date_On_Stop, Company_ID) VALUES (@p0, @p1)", DateTime.Today, beta);
            var screen = Loaded(q[0]);
            Assert.Contains("1 Mill Lane", Field<TextBox>(screen, "txtQuoteToAddress").Text);
            Assert.Equal("0113", Field<TextBox>(screen, "txtQuoteToTelephone").Text);
            Assert.Equal("sales@alpha.test", Field<TextBox>(screen, "txtQuoteToEmail").Text);
            Assert.False(Field<PictureBox>(screen, "pbOnStop").Visible);

            // Choosing the contact by value must put the contact's e-mail in place of the
            // company's in the quote-to box.
            Field<ComboBox>(screen, "cmbQuoteToContact").SelectedValue = contact;
            Assert.Equal("eve@alpha.test", Field<TextBox>(screen, "txtQuoteToEmail").Text);
            // The copy button must carry the contact's e-mail to the delivery-to box.
            Field<Button>(screen, "btnCopyContactToDelivery").PerformClick();
            Assert.Equal("eve@alpha.test", Field<TextBox>(screen, "txtDeliveryToEmail").Text);
            frmSendEmail mail = null;
            // The send-email form is only observed; it must be addressed to the contact and know
            // both the related company and contact.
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

            // The organisation lookup chooses Beta Plastics through the company search's
            // double-click handler, as New does in the shell test.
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
            // The address box must now start with Beta's full name, and the on-stop marker must
            // show.
            Assert.StartsWith("Beta Plastics plc", Field<TextBox>(screen, "txtQuoteToAddress").Text);
            Assert.True(Field<PictureBox>(screen, "pbOnStop").Visible);
            // Beta has no e-mail and no contact here, so e-mailing from the quote-to box must be
            // refused with a message.
            using (var watch = new DialogWatch())
            {
                Field<Button>(screen, "btnEmailQuoteEmail").PerformClick();
                Assert.Contains("No email address present", string.Join(" ", watch.Closed.Select(d => d.Words)));
            }
        }

        // A double-click on a line's quote number opens that quote beside the list; on its description it
        // shows the text in the pop-up.
        [Fact]
        public void DoubleClickingAnEnquiryLineOpensItsQuoteOrItsText()
        {
            int[] q = Quote();
            var screen = Open<frmQuoting.frmQuotingSalesEnquiriesList>("salesEnquiriesListToolStripMenuItem");
            var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            DataGridView display = Field<DevExpress.XtraGrid.GridControl>(screen, "gridControl1").Controls.OfType<DataGridView>().Single();
            // OnDoubleClick is protected on Control, so it is invoked through reflection on the
            // DataGridView inside the grid control.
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

            // Same row, Quote_ID column now: the double-click must open the quote as a second MDI
            // child beside the list.
            view.FocusedColumn = view.Columns["Quote_ID"];
            Pump(100);
            using (new DialogWatch())
            {
                doubleClick.Invoke(display, new object[] { EventArgs.Empty });
                Pump(300);
            }
            // The list is a different form type, so OfType leaves exactly the one quotes screen
            // that the double-click opened.
            var quote = shell.MdiChildren.OfType<RalvimexCustomForms.frmQuotes>().Single();
            Assert.Equal(q[0].ToString(), Field<TextBox>(quote, "txtQuoteNo").Text);
        }


        /// <summary>
        /// Ticked lines are marked with the reason typed into the reason box: rejected lines get
        /// status U and the reason before their internal notes, declined lines get DTQ and the
        /// reason before their external notes.
        /// </summary>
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
            // The reason, a space, and the old notes: 'Too dear' + ' ' + 'old' gives 'Too dear
            // old'.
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

        // A cancelled reason box marks nothing, and a reason goes in front of notes that were never set.
        [Fact]
        public void ACancelledReasonMarksNothingAndAReasonIsKeptOverUnsetNotes()
        {
            int[] q = Quote();
            Sql("UPDATE tblQuoteDetails SET Internal_Notes = NULL WHERE Detail_ID = @p0", q[1]);
            var screen = Loaded(q[0]);
            Tick(screen, 1);
            // No handler is given, so this test does not answer the reason box for either marking;
            // no line may get any status.
            using (new DialogWatch())
            {
                Field<ToolStripMenuItem>(screen, "markSelectedLinesAsRejectedToolStripMenuItem").PerformClick();
                Field<ToolStripMenuItem>(screen, "markSelectionDTQToolStripMenuItem").PerformClick();
            }
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM tblQuoteDetails WHERE Status <> ''"));
            using (new DialogWatch(w => Reason(w, "Too dear")))
            {
                Field<ToolStripMenuItem>(screen, "markSelectedLinesAsRejectedToolStripMenuItem").PerformClick();
            }
            // 'Too dear ' is the reason and a space with nothing after it for the null notes.
            Assert.Equal("Too dear ", Sql("SELECT Internal_Notes FROM tblQuoteDetails WHERE Detail_ID = @p0", q[1]));
        }

        [Fact]
        public void MarkingWithNoLineTickedChangesNothingAndSaysSo()
        {
            int[] q = Quote();
            var screen = Loaded(q[0]);
            // A reason is ready to be given, but with nothing ticked the marking must only say
            // that no lines are selected.
            using (var watch = new DialogWatch(w => Reason(w, "Too dear")))
            {
                Field<ToolStripMenuItem>(screen, "markSelectedLinesAsRejectedToolStripMenuItem").PerformClick();
                Assert.Contains("No lines selected", string.Join(" ", watch.Closed.Select(d => d.Words)));
            }
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM tblQuoteDetails WHERE Status <> ''"));
        }


        [Fact]
        public void BatchQtysEnteredOnceAreCostedAndStoredForEachTickedLine()
        {
            int[] q = Quote();
            var screen = Loaded(q[0]);
            Tick(screen, 1);
            Tick(screen, 2);
            using (new DialogWatch(w =>
            {
                // Two quantities are added as new rows of the pop-up's grid and OK is answered;
                // the same two must be stored once for each ticked line.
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
                // Rows takes no parameters, so the detail id is put into the SQL text; the
                // quantities are ordered and compared as doubles.
                Assert.Equal(new[] { 10.0, 50.0 }, Rows("SELECT Batch_Qty FROM tblQuoteBatchEnquiries WHERE Quote_Detail_ID = " + line + " ORDER BY Batch_Qty").Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r[0])));
            }
        }

        /// <summary>
        /// Fills a DataTable with the raw SQL through the application's fillDataTable; callers that
        /// need ids build them into the SQL string.
        /// </summary>
        private static DataTable Rows(string sql)
        {
            DataTable table = new DataTable();
            CommonCode.Common.fillDataTable(table, sql);
            return table;
        }


        [Fact]
        public void SalesEnquiriesListShowsQuoteLinesAndSetsTheStatusOfTheSelectedOne()
        {
            int[] q = Quote();
            var screen = Open<frmQuoting.frmQuotingSalesEnquiriesList>("salesEnquiriesListToolStripMenuItem");
            var grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            // One row for each quote line, and no other quote lines exist in this database.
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


        [Fact]
        public void NotQuotedEstimatedListsOnlyTheTickedLinesStillToEstimate()
        {
            int[] q = Quote();
            Sql("UPDATE tblQuoteDetails SET Status = 'C' WHERE Detail_ID = @p0", q[1]);
            var screen = Loaded(q[0]);
            using (var watch = new DialogWatch())
            {
                // With no line ticked the button must only point at the 'S' column.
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
                    // The listed product codes are read from the window's grid as soon as it
                    // appears; the handler then returns null.
                    listed = list.dgvRecords.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["Product_Code"].Value)).ToArray();
                }
                return null;
            }))
            {
                Field<Button>(screen, "btnShowNotQuotedEstimated").PerformClick();
            }
            Assert.Equal(new[] { "P2" }, listed);
        }

        // Line 1 is made on WC1 (30/hour, 60 set minutes, 6 run minutes a part) from one RM1
        // at 2.00 a part, so 10 parts cost 60 + 20 and the base price is 8; the material line has no nominal code.
        [Fact]
        public void TheLinesEstimateCostsRoutingAndMaterialAndGivesTheBasePriceBack()
        {
            int[] q = Quote();
            // WC1 is inserted as an available work centre at 30 an hour, matching the rate stored
            // on the routing row below.
            Sql("INSERT INTO tblWorkCentres (WC_Code, Description, Hourly_Rate, Currently_Available) VALUES ('WC1', 'Saw', 30, 1)");
            Sql("INSERT INTO tblQuoteEstimationRoutings (Quote_Detail_ID, Sub_Level, Alternative, Stage, Work_Center_ID, Description, Prog_Minutes, Set_Minutes, Run_Minutes, Hourly_Rate) "
                + "VALUES (@p0, 0, 0, 10, 'WC1', 'Cut', 0, 60, 6, 30)", q[1]);
            // The material row sits on stage 10 with 1 a part at a cost of 2 and no supplier.
            Sql("INSERT INTO tblQuoteEstimationBOMs (Quote_Detail_ID, Sub_Level, Alternative, Routing_Stage, Req_Product_Code, Req_Product_Description, Req_Product_Qty, Cost_Price) "
                + "VALUES (@p0, 0, 0, 10, 'RM1', 'Bar', 1, 2)", q[1]);
            var screen = Loaded(q[0]);
            // The same DataRow is passed to loadEstimate and read afterwards, so its base price
            // shows what the estimate wrote back on closing.
            DataRow line = Field<DataTable>(screen, "dt").Rows.Cast<DataRow>().Single(r => (int)r["itemsItemNo"] == 1);
            // The estimate is closed once, as the user would; the notices its closing checks raise are closed as they
            // come. Closing is posted, so that the timer is free to close those notices.
            bool closed = false;
            var notices = new System.Collections.Generic.List<string>();
            // A WinForms timer ticks on the UI thread, including inside the modal loop that
            // loadEstimate starts, which is how this code runs while that call has not yet
            // returned.
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (sender, e) =>
            {
                // ToList copies the open forms first, because closing windows changes
                // Application.OpenForms while it is being walked.
                foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !f.IsDisposed).ToList())
                {
                    if (!(window is RalvimexCustomForms.frmEstimate))
                    {
                        // Every modal window other than the estimate is a notice: its words are
                        // kept for the assertion and it is closed through a posted call.
                        notices.Add(DialogWatch.WordsOf(window));
                        window.BeginInvoke(new Action(window.Close));
                    }
                    else if (!closed)
                    {
                        // The flag makes the estimate's own close happen once, however many ticks
                        // follow before it is gone.
                        closed = true;
                        window.BeginInvoke(new Action(window.Close));
                    }
                }
            };
            timer.Start();
            // Expected to show the estimate modally, so this returns only after the timer has
            // closed it; the timer is stopped straight after.
            CallOn(screen, "loadEstimate", line);
            timer.Stop();
            Assert.Equal(8.0, Convert.ToDouble(line["itemsBasePrice"]), 4);
            // The notices raised while the estimate closed must include the nominal-code one, as
            // the material row has no nominal code.
            Assert.Contains(notices, n => n.Contains("make sure all non-routing lines have a Nominal Code"));
        }

        // Line 1 of the authorised quote goes onto Alpha's open order; line 2 is not ticked.
        [Fact]
        public void ConvertingTickedLinesAppendsThemToTheChosenSalesOrder()
        {
            int[] q = Quote();
            Sql("UPDATE tblQuoteHeaders SET Quote_Authorised = 1 WHERE Quote_ID = @p0", q[0]);
            Sql("UPDATE tblQuoteDetails SET FAIR = 1 WHERE Detail_ID = @p0", q[1]);
            // Two orders for Alpha: PO-7 unauthorised and PO-8 authorised; only the unauthorised
            // one may be offered in the picker.
            int open = Id("INSERT INTO tblSalesOrderHeaders (SO_Company, InvoiceTo_Type, InvoiceTo_ID, SO_Authorised, PO_No) VALUES (@p0, 'Company', @p0, 0, 'PO-7')", q[3]);
            Id("INSERT INTO tblSalesOrderHeaders (SO_Company, InvoiceTo_Type, InvoiceTo_ID, SO_Authorised, PO_No) VALUES (@p0, 'Company', @p0, 1, 'PO-8')", q[3]);
            var screen = Loaded(q[0]);
            using (var watch = new DialogWatch())
            {
                // Nothing is ticked yet, so converting must only ask for lines to be selected.
                Field<Button>(screen, "btnConvertToSalesOrder").PerformClick();
                Assert.Contains("Please select lines to convert first", string.Join(" ", watch.Closed.Select(d => d.Words)));
            }
            Tick(screen, 1);
            int[] offered = null;
            using (new DialogWatch(w =>
            {
                // The picker's offered order ids are recorded and Select answered; every other
                // window is answered No.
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
            Assert.True(Convert.ToBoolean(Sql("SELECT FAIR FROM tblSalesOrderDetails WHERE Quote_Detail_ID = @p0", q[1])));
        }

        private static string Said(DialogWatch watch)
        {
            // Joins the words of every window the watch closed, for Contains checks on the
            // messages shown.
            return string.Join(" ", watch.Closed.Select(d => d.Words));
        }

        // Authorising needs the company's QA check and every line estimated (or on hold); it is
        // then recorded and the button turns to Unauthorise. The record's notes are edited in place; deleting it
        // needs the permission.
        [Fact]
        public void AuthorisingChecksQaAndLineStatusesAndItsRecordNeedsPermissionToDelete()
        {
            int[] q = Quote();
            Sql("UPDATE tblQuoteDetails SET Status = 'C', Nominal_ID = '4000' WHERE Detail_ID = @p0", q[1]);
            Sql("UPDATE tblQuoteDetails SET Nominal_ID = '4000' WHERE Detail_ID = @p0", q[2]);
            var screen = Loaded(q[0]);
            using (var watch = new DialogWatch())
            {
                // The first attempt must fail with both the QA message and the line-status
                // message, and leave the quote unauthorised.
                Field<Button>(screen, "btnAuthorise").PerformClick();
                Assert.Contains("QA Requirements have been checked", Said(watch));
                Assert.Contains("marked as complete, marked as on hold", Said(watch));
                // The screen is closed while the watch is still in scope, so that the next load
                // works on a shell of its own.
                screen.Close();
            }
            Assert.Equal(false, Sql("SELECT Quote_Authorised FROM tblQuoteHeaders WHERE Quote_ID = @p0", q[0]));
            Sql("UPDATE tblCompanies SET QA_Requirements_Checked = 1");
            Sql("UPDATE tblQuoteDetails SET Status = 'OH' WHERE Detail_ID = @p0", q[2]);
            // Loaded below replaces the shell field without disposing the old shell, so it is
            // disposed here.
            shell.Dispose();
            screen = Loaded(q[0]);
            Button authorise = Field<Button>(screen, "btnAuthorise");
            using (new DialogWatch())
            {
                authorise.PerformClick();
            }
            Assert.Equal(true, Sql("SELECT Quote_Authorised FROM tblQuoteHeaders WHERE Quote_ID = @p0", q[0]));
            Assert.Equal("Authorised", Sql("SELECT Transaction_Type FROM tblAuthorisationTransactions WHERE Authorised_Object = 'Quote' AND Authorised_Object_ID = @p0", q[0]));
            // After authorising, the same button must read Unauthorise, and an Authorised row for
            // this quote must exist.
            Assert.Equal("Unauthorise", authorise.Text);

            DataGridView records = Field<DataGridView>(screen, "dgvAuthorisations");
            // Sets the pop-up's text and returns an empty string; the comparison with null never
            // holds, it only puts the assignment inside the conditional.
            using (new DialogWatch(w => w is frmPlanning.frmMultiLineTextPopup popup ? (popup.textBox1.Text = "by phone") == null ? "" : null : null))
            {
                // Column 4 of row 0 of the authorisations grid is double-clicked through its
                // handler, and the notes must be saved to the record.
                CallOn(screen, "dgvAuthorisations_CellDoubleClick", records, new DataGridViewCellEventArgs(4, 0));
            }
            Assert.Equal("by phone", Sql("SELECT Transaction_Notes FROM tblAuthorisationTransactions"));
            // Without a permission row the deletion must be refused with a message and the event's
            // Cancel set, so the grid would keep the row.
            var deleting = new DataGridViewRowCancelEventArgs(records.Rows[0]);
            using (var watch = new DialogWatch(w => "OK"))
            {
                CallOn(screen, "dgvAuthorisations_UserDeletingRow", records, deleting);
                Assert.Contains("not have permission", Said(watch));
            }
            Assert.True(deleting.Cancel);
            // Gives personnel 1 the value E on each permission whose Object_Name is
            // dgvAuthorisations; with it the next deletion must remove the record.
            Sql("INSERT INTO tblPersonnelPermissions (Permission_ID, Personnel_ID, Permission_Value) SELECT Permission_ID, 1, 'E' FROM tblPermissions WHERE Object_Name = 'dgvAuthorisations'");
            using (new DialogWatch(w => "OK"))
            {
                // A new event args object is used, as the first one already has Cancel set.
                CallOn(screen, "dgvAuthorisations_UserDeletingRow", records, new DataGridViewRowCancelEventArgs(records.Rows[0]));
            }
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM tblAuthorisationTransactions"));
        }

        // A double-click on a transmission's notes edits them and the list shows the new notes.
        [Fact]
        public void TransmissionNotesAreEditedFromTheHistory()
        {
            int[] q = Quote();
            // One Print transmission with notes 'first' is seeded for the quote, so the history
            // grid has a row 0.
            Sql("INSERT INTO tblTransmissionTransactions (Transmission_Object, Transmission_Object_ID, Transaction_Type, Transaction_Date, Transaction_Notes) VALUES ('Quote', @p0, 'Print', @p1, 'first')", q[0], DateTime.Now);
            var screen = Loaded(q[0]);
            DataGridView history = Field<DataGridView>(screen, "dgvTransmissions");
            using (new DialogWatch(w =>
            {
                if (w is Common_Code.frmEditTransmissionHistoryNotes notes)
                {
                    Field<TextBox>(notes, "txtNotes").Text = "sent twice";
                    return "Save";
                }
                return null;
            }))
            {
                // The notes cell of row 0 is double-clicked through the grid's handler; the
                // editor's text is changed and Save answered.
                CallOn(screen, "dgvTransmissions_CellDoubleClick", history, new DataGridViewCellEventArgs(history.Columns["transNotes"].Index, 0));
            }
            Assert.Equal("sent twice", Sql("SELECT Transaction_Notes FROM tblTransmissionTransactions"));
            // The grid cell must show the new notes without a reload, as well as the table.
            Assert.Equal("sent twice", history.Rows[0].Cells["transNotes"].Value);
        }

        // The quote-to button opens the company's record; the contact button picks one of its
        // contacts; the funnel limits the quote search to the quotes of this quote's company and loads the first.
        [Fact]
        public void TheQuoteToButtonsOpenTheCompanyPickAContactAndFilterTheSearch()
        {
            int[] q = Quote();
            int contact = Id("INSERT INTO tblContacts (Title, Fornames, Surname) VALUES ('Ms', 'Eve', 'Buyer')");
            Sql("INSERT INTO tblContacts_Companies (Company_ID, Contact_ID) VALUES (@p0, @p1)", q[3], contact);
            int beta = Id("INSERT INTO tblCompanies (Company_Name, Is_Customer, Account_Active) VALUES ('Beta Plastics', 1, 1)");
            // theirs is Beta's quote and ours a second Alpha quote made after q[0]; only the
            // filtered and unfiltered counts tell them apart.
            int theirs = Id("INSERT INTO tblQuoteHeaders (Quote_Company, QuoteTo_Type, QuoteTo_ID, DeliverTo_Type, DeliverTo_ID, Reference, Quote_Date, Currency, Quote_Authorised) VALUES (@p0, 'Company', @p0, 'Company', @p0, 'B-1', @p1, 'GBP', 0)", beta, DateTime.Today);
            int ours = Id("INSERT INTO tblQuoteHeaders (Quote_Company, QuoteTo_Type, QuoteTo_ID, DeliverTo_Type, DeliverTo_ID, Reference, Quote_Date, Currency, Quote_Authorised) VALUES (@p0, 'Company', @p0, 'Company', @p0, 'R-9', @p1, 'GBP', 0)", q[3], DateTime.Today);
            var screen = Loaded(q[0]);
            using (new DialogWatch())
            {
                // The quote-to button is expected to open Alpha's company screen as an MDI child;
                // it is closed again before the next step.
                Field<Button>(screen, "btnDDQuoteTo").PerformClick();
                Pump(300);
            }
            var company = shell.MdiChildren.OfType<frmDirectoryCompanies>().Single();
            Assert.Equal("Alpha Metals", Field<TextBox>(company, "txtCompanyName").Text);
            company.Close();

            // Select is answered in the contact lookup; the only contact linked to Alpha is the
            // one made above.
            using (new DialogWatch(w => w is frmDirectory.frmSimpleContactLookup ? "Select" : null))
            {
                Field<Button>(screen, "btnDDQuoteToContact").PerformClick();
            }
            Assert.Equal(contact.ToString(), Convert.ToString(Field<ComboBox>(screen, "cmbQuoteToContact").SelectedValue));

            using (new DialogWatch())
            {
                // The funnel must load ours, the newest of Alpha's quotes, and leave the search
                // listing Alpha's two quotes, ours before q[0].
                Field<Button>(screen, "btnFilterInvoiceAddress").PerformClick();
            }
            Assert.Equal(ours.ToString(), Field<TextBox>(screen, "txtQuoteNo").Text);
            var search = Field<frmSearchRalvimexQuotes>(screen, "searchQuotes");
            Assert.Equal(new[] { ours.ToString(), q[0].ToString() }, Field<DataGridView>(search, "dgvQuotes").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["QuoteID"].Value.ToString()));
            // A second click lifts the filter, and the search lists all three quotes again.
            Field<Button>(screen, "btnFilterInvoiceAddress").PerformClick();
            Assert.Equal(3, Field<DataGridView>(search, "dgvQuotes").Rows.Count);
        }

        // A quote's files are not those of a quote whose number starts with its own.
        [Fact]
        public void FilesOfALongerQuoteNumberAreNotTheQuotesOwn()
        {
            int[] q = Quote();
            // The reference is the quote id followed by a 0 inside '(Q-' and '-)': for quote 7 it
            // would read '(Q-70-)', which is the reference of quote 70, not of quote 7.
            Sql("INSERT INTO tblAttachments (Attachment_Reference, Attachment_Type, Attachment_Filename) VALUES (@p0, 'Quote', 'a.pdf')", "(Q-" + q[0] + "0-)");
            var screen = Loaded(q[0]);
            // Yellow is the colour the next test expects once the quote has files; it must not
            // show for this other quote's file.
            Assert.NotEqual(Color.Yellow, Field<Button>(screen, "btnAttachments").BackColor);
            int listed = -1;
            // The attachments window must list no files for this quote, and the button must stay
            // unhighlighted after it closes.
            using (new DialogWatch(w => { if (w is frmAttachments files) listed = files.lvAttachments.Items.Count; return null; }))
            {
                Field<Button>(screen, "btnAttachments").PerformClick();
            }
            Assert.Equal(0, listed);
            Assert.NotEqual(Color.Yellow, Field<Button>(screen, "btnAttachments").BackColor);
        }

        // Files and events added in their dialogs turn the buttons yellow; the projected
        // loading needs a ticked line; the import tool works on this quote and the quote is reloaded after it.
        [Fact]
        public void FilesEventsLoadingAndImportWorkOnTheQuoteInFront()
        {
            int[] q = Quote();
            var screen = Loaded(q[0]);
            using (new DialogWatch(w =>
            {
                if (w is frmAttachments)
                {
                    // The row uses the quote's own reference, '(Q-' + id + '-)', and is inserted
                    // while the attachments window is up, so the button must turn yellow once it
                    // closes.
                    Sql("INSERT INTO tblAttachments (Attachment_Reference, Attachment_Type) VALUES (@p0, 'Quote')", "(Q-" + q[0] + "-)");
                }
                return null;
            }))
            {
                Field<Button>(screen, "btnAttachments").PerformClick();
            }
            Assert.Equal(Color.Yellow, Field<Button>(screen, "btnAttachments").BackColor);
            using (new DialogWatch(w =>
            {
                if (w is DateKeeper.frmObjectLinkedEvents)
                {
                    // An event link is inserted while the events window is up, so its button must
                    // turn yellow too.
                    Sql("INSERT INTO tblEvents_Quotes (Quote_ID, Event) VALUES (@p0, 1)", q[0]);
                }
                return null;
            }))
            {
                Field<Button>(screen, "btnLinkedEvents").PerformClick();
            }
            Assert.Equal(Color.Yellow, Field<Button>(screen, "btnLinkedEvents").BackColor);

            using (var watch = new DialogWatch())
            {
                // Nothing is ticked, so the projected loading must only say that no lines are
                // selected.
                Field<Button>(screen, "btnEstimateProjectSFL").PerformClick();
                Assert.Contains("No lines selected", Said(watch));
            }

            string target = null;
            using (new DialogWatch(w =>
            {
                if (w is frmImport.frmImportTool tool)
                {
                    // The import tool's target label is read, and a third line P3 is inserted
                    // while the tool is open; it must appear in the screen's table after the tool
                    // closes.
                    target = Field<Label>(tool, "lblTarget").Text;
                    Sql("INSERT INTO tblQuoteDetails (Quote_ID, Line_No, Product_Code, Qty, Status) VALUES (@p0, 3, 'P3', 1, '')", q[0]);
                }
                return null;
            }))
            {
                Field<Button>(screen, "btnImport").PerformClick();
            }
            Assert.Equal("Import into: Quote " + q[0], target);
            Assert.Contains(Field<DataTable>(screen, "dt").Rows.Cast<DataRow>(), r => (string)r["itemsProductCode"] == "P3");
        }

        // Opens the line's estimate as the quote does (loadEstimate), runs the steps once it is the only window left
        // up and closes it. The windows raised meanwhile are answered with the caption press gives (none: closed;
        // "": left alone). All is posted, so the timer stays free while a step waits on a window.
        // On line 1's estimate, double-clicks the Stage of the row whose column holds value; look runs on the alternatives
        // window of type T that opens, which is then closed; other windows are answered by press, as OnEstimate does.
        private static void OnStageAlternatives<T>(Form screen, string column, string value, Action<T> look, Func<Form, string> press = null) where T : Form
        {
            OnEstimate(screen, 1, estimate =>
            {
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(estimate, "gridView1");
                // The row is chosen by a value in the given column, so a routing row is found by
                // work centre and a material row by product code.
                view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => Convert.ToString(view.GetRowCellValue(h, column)) == value);
                view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(estimate, "combiStage");
                CallOn(estimate, "gridView1_DoubleClick", null, EventArgs.Empty);
            }, w =>
            {
                // A window that is not of type T is answered by press; with no press, the caption
                // is null and OnEstimate closes it.
                if (!(w is T alternatives))
                {
                    return press == null ? null : press(w);
                }
                // look runs from a posted call, not inside the timer tick, and the window is
                // closed in finally even when look throws, so the double-click that opened it can
                // return.
                w.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        look(alternatives);
                    }
                    finally
                    {
                        alternatives.Close();
                    }
                }));
                // An empty caption makes OnEstimate leave this window alone, since the posted call
                // closes it.
                return "";
            });
        }

        internal static void OnEstimate(Form screen, int line, Action<RalvimexCustomForms.frmEstimate> steps, Func<Form, string> press = null)
        {
            // Holds each window already answered, and the estimate once its steps are posted, so
            // no window is answered twice and the steps run once.
            var seen = new System.Collections.Generic.HashSet<Form>();
            // A step's exception cannot surface through loadEstimate, so it is kept here and
            // rethrown after the estimate has gone.
            Exception failure = null;
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (sender, e) =>
            {
                // Read once per tick: the modal, visible and undisposed forms open now.
                var up = Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !f.IsDisposed).ToList();
                // seen.Add is true only the first time a window shows up, so each one is pressed
                // once; the estimate itself is never pressed.
                foreach (Form window in up.Where(f => !(f is RalvimexCustomForms.frmEstimate) && seen.Add(f)))
                {
                    // press decides: null closes the window, "" leaves it alone, and any other
                    // text clicks the first button with that text in the window, closing the
                    // window when none matches.
                    string caption = press == null ? null : press(window);
                    Button button = caption == null ? null : Buttons(window).FirstOrDefault(b => b.Text == caption);
                    if (caption != "")
                    {
                        // Posted to the window instead of done in the tick, so the tick returns at
                        // once and a click that opens a further window does not hold up the timer.
                        window.BeginInvoke(new Action(() => { if (button != null) button.PerformClick(); else window.Close(); }));
                    }
                }
                // Not from a tick inside the estimate's Load (its batch panel pumps messages there): the steps and the
                // closing would run before the estimate and its panel had loaded.
                var estimate = up.OfType<RalvimexCustomForms.frmEstimate>().FirstOrDefault();
                // The steps are posted only when the estimate is up, every other modal window has
                // been seen, and seen.Add(estimate) succeeds; being last in the chain, it is only
                // tried when the rest hold, so it succeeds once.
                if (estimate != null && up.All(f => f == estimate || seen.Contains(f)) && !new StackTrace().GetFrames().Any(f => f.GetMethod()?.Name == "frmEstimate_Load") && seen.Add(estimate))
                {
                    estimate.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            // After the steps the estimate is closed as a user would close it, and
                            // the tests read what its closing wrote back.
                            steps(estimate);
                            estimate.Close();
                        }
                        catch (Exception ex)
                        {
                            // On a failing step the exception is kept and the estimate disposed
                            // rather than closed, so that loadEstimate returns.
                            failure = ex;
                            estimate.Dispose();
                        }
                    }));
                }
            };
            timer.Start();
            // The line is found by item number; Single throws unless exactly one row has it.
            CallOn(screen, "loadEstimate", Field<DataTable>(screen, "dt").Rows.Cast<DataRow>().Single(r => (int)r["itemsItemNo"] == line));
            timer.Stop();
            if (failure != null)
            {
                throw new Exception("A step on the estimate failed", failure);
            }
        }

        private static System.Collections.Generic.IEnumerable<Button> Buttons(Control control)
        {
            // Walks the control tree depth first: each child that is a Button comes before the
            // buttons inside it, in Controls order, so FirstOrDefault in OnEstimate takes the
            // first match in that order.
            return control.Controls.Cast<Control>().SelectMany(c => (c is Button b ? new[] { b } : new Button[0]).Concat(Buttons(c)));
        }

        private static DataRow Combi(Form estimate, string product)
        {
            // Single throws if no row or more than one row of the estimate's dtCombi table has
            // that product code.
            return Field<DataTable>(estimate, "dtCombi").Rows.Cast<DataRow>().Single(r => Convert.ToString(r["Req_Product_Code"]) == product);
        }

        // Line 1 is cut on WC1 (30/hour, 60 set minutes, 6 a part, stage 10) from one RM1 bar a part at 2.00 from
        // Gamma Steel (stage 5).
        private int[] Estimated()
        {
            int[] q = Quote();
            // Gamma is an active supplier; its id is returned as q[4] and becomes the material's
            // supplier.
            int gamma = Id("INSERT INTO tblCompanies (Company_Name, Is_Supplier, Account_Active) VALUES ('Gamma Steel', 1, 1)");
            // WC1 carries 'Cut' as its standard operation description, and 30 an hour as on the
            // routing row.
            Sql("INSERT INTO tblWorkCentres (WC_Code, Description, Std_Op_Description, Hourly_Rate, Currently_Available) VALUES ('WC1', 'Saw', 'Cut', 30, 1)");
            Sql("INSERT INTO tblQuoteEstimationRoutings (Quote_Detail_ID, Sub_Level, Alternative, Stage, Work_Center_ID, Description, Prog_Minutes, Set_Minutes, Run_Minutes, Hourly_Rate) "
                + "VALUES (@p0, 0, 0, 10, 'WC1', 'Cut', 0, 60, 6, 30)", q[1]);
            // Material RM1 sits on stage 5, before the routing's stage 10, with nominal code 5000
            // and Gamma as supplier; its BOM_ID is returned as q[5].
            int bom = Id("INSERT INTO tblQuoteEstimationBOMs (Quote_Detail_ID, Sub_Level, Alternative, Routing_Stage, Req_Product_Code, Req_Product_Description, Req_Product_Qty, Cost_Price, Supplier_ID, Nominal_ID) "
                + "VALUES (@p0, 0, 0, 5, 'RM1', 'Bar', 1, 2, @p1, '5000')", q[1], gamma);
            // Quote's four ids with the supplier and BOM row appended, so q[0] to q[3] mean the
            // same in every test.
            return q.Concat(new[] { gamma, bom }).ToArray();
        }

        // Add Final puts the FINAL operation after the last stage and Add Free Issue a FIM line
        // supplied by the quote's customer; the ticked material line raises a new enquiry to its supplier for 1 a
        // part x 10, and the line keeps the enquiry.
        [Fact]
        public void TheEstimateAddsFinalAndFreeIssueLinesAndRaisesAPurchaseEnquiry()
        {
            int[] q = Estimated();
            // FINAL at 40 an hour and FIM at 0 are the work centres the two Add buttons are
            // expected to use.
            Sql("INSERT INTO tblWorkCentres (WC_Code, Description, Std_Op_Description, Hourly_Rate, Currently_Available) VALUES ('FINAL', 'Final', 'Inspect', 40, 1), ('FIM', 'Free issue', '', 0, 1)");
            var screen = Loaded(q[0]);
            OnEstimate(screen, 1, estimate =>
            {
                Field<Button>(estimate, "btnAddFinal").PerformClick();
                Field<Button>(estimate, "btnAddFreeIssue").PerformClick();
                Combi(estimate, "RM1")["Selected"] = true;
                Field<Button>(estimate, "btnCombiRaisePE").PerformClick();
            }, w => w is frmQuoting.frmSelectPurchaseEnquiry ? "New Enquiry" : "Yes");
            // The last stage is 10, so the FINAL operation must land on stage 20.
            Assert.Equal(20, Sql("SELECT Stage FROM tblQuoteEstimationRoutings WHERE Work_Center_ID = 'FINAL' AND Quote_Detail_ID = @p0", q[1]));
            Assert.Equal(q[3], Sql("SELECT Supplier_ID FROM tblQuoteEstimationBOMs WHERE Work_Center_ID = 'FIM' AND Quote_Detail_ID = @p0", q[1]));
            // The enquiry line is found by the material's BOM id; its supplier must be Gamma and
            // its one batch quantity 10, that is 1 a part x 10 parts.
            object pe = Sql("SELECT PE_ID FROM tblPurchaseEnquiryDetails WHERE Estimation_BOM_ID = @p0 AND Product_Code = 'RM1'", q[5]);
            Assert.Equal(q[4], Sql("SELECT Company FROM tblPurchaseEnquirySuppliers WHERE PE_ID = @p0", pe));
            Assert.Equal(10.0, Convert.ToDouble(Sql("SELECT Batch_Qty FROM tblPurchaseEnquiryBatchEnquiries")));
            // The material's BOM row must keep the new enquiry's id.
            Assert.Equal(pe, Sql("SELECT PE_ID FROM tblQuoteEstimationBOMs WHERE BOM_ID = @p0", q[5]));
        }

        // The empty estimate of line 2 offers its product's routing, which is copied in; line 1's
        // estimate, written back, replaces its product's routing and BOM and is made the master routing.
        [Fact]
        public void AnEmptyEstimateCopiesTheProductRoutingAndAnEstimateReplacesIt()
        {
            int[] q = Estimated();
            // Product keys are the code and issue joined with '+', matching the two quote lines'
            // codes and issues.
            Sql("INSERT INTO tblProducts (Product_Key, Product_Code, Issue_Level) VALUES ('P2+B', 'P2', 'B'), ('P1+A', 'P1', 'A')");
            Sql("INSERT INTO tblProductRoutings (Product_ID, Stage, Work_Center_ID, Description, Set_Minutes, Run_Minutes, Hourly_Rate, Alternative) VALUES ('P2+B', 10, 'WC2', 'Mill', 30, 2, 50, 0), ('P1+A', 10, 'WC9', 'Old', 1, 1, 50, 0)");
            Sql("INSERT INTO tblProductsBOMs (Product_ID, Routing_Stage, Req_Product_Code, Req_Product_Qty, Cost_Price) VALUES ('P2+B', 10, 'RM2', 3, 1.5)");
            var screen = Loaded(q[0]);
            string[] offered = null;
            OnEstimate(screen, 2, estimate => { }, w =>
            {
                if (w is frmSearch.frmSearchPreviousEstimatesAndRoutings pick)
                {
                    offered = Field<DataGridView>(pick, "dgvRecords").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["Source_ID"].Value)).ToArray();
                    return "Select";
                }
                return null;
            });
            Assert.Equal(new[] { "P2+B" }, offered);
            Assert.Equal("WC2", Sql("SELECT Work_Center_ID FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = @p0", q[2]));
            Assert.Equal(3.0, Convert.ToDouble(Sql("SELECT Req_Product_Qty FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = @p0 AND Req_Product_Code = 'RM2'", q[2])));

            OnEstimate(screen, 1, estimate => Field<Button>(estimate, "btnUpdateProductRouting").PerformClick(), w => "Yes");
            Assert.Equal(new object[] { "WC1" }, Rows("SELECT Work_Center_ID FROM tblProductRoutings WHERE Product_ID = 'P1+A'").Rows.Cast<DataRow>().Select(r => r[0]).ToArray());
            Assert.Equal("RM1", Sql("SELECT Req_Product_Code FROM tblProductsBOMs WHERE Product_ID = 'P1+A'"));
            Assert.Equal(true, Sql("SELECT Master_Routing FROM tblProducts WHERE Product_Key = 'P1+A'"));
        }

        // Writing the estimate back to a product that is not there yet, and cancelling its creation, writes
        // no routing or BOM rows for it.
        [Fact]
        public void CancellingTheNewProductWritesNoRoutingBack()
        {
            int[] q = Estimated();
            // P1+A does not exist here, so writing back asks to create it; the window whose type
            // name matches is cancelled, and every other window answered Yes.
            OnEstimate(Loaded(q[0]), 1, estimate => Field<Button>(estimate, "btnUpdateProductRouting").PerformClick(), w => w.GetType().Name == "frmNewProductFromLineItem" ? "Cancel" : "Yes");
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM tblProducts WHERE Product_Key = 'P1+A'"));
            Assert.Equal(0, Sql("SELECT (SELECT COUNT(*) FROM tblProductRoutings) + (SELECT COUNT(*) FROM tblProductsBOMs)"));
        }

        // The quote line asks for a C of A and a material C of C: its routing line moved to the BOM work centre becomes
        // a material line that asks for both (CA, CC-M), not for a machining C of C (CC-MP).
        [Fact]
        public void ARoutingLineMovedToBOMTakesTheLinesMaterialCertificates()
        {
            int[] q = Estimated();
            Sql("UPDATE tblQuoteDetails SET C_of_A = 1, C_of_C_M = 1 WHERE Detail_ID = @p0", q[1]);
            OnEstimate(Loaded(q[0]), 1, estimate =>
            {
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(estimate, "gridView1");
                // The WC1 routing row is focused on its work-centre column and its value set to
                // BOM in the view; the HiddenEditor handler is then called as closing the editor
                // would.
                view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => Convert.ToString(view.GetRowCellValue(h, "Work_Centre")) == "WC1");
                view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(estimate, "combiWorkCentre");
                view.SetFocusedRowCellValue(view.FocusedColumn, "BOM");
                CallOn(estimate, "gridView1_HiddenEditor", view, EventArgs.Empty);
            });
            // The three flags read as one string: C_of_C, C_of_A and C_of_C_MP must be 1, 1 and 0
            // on the new BOM row.
            Assert.Equal("1 1 0", Sql("SELECT CAST(C_of_C AS nvarchar) + ' ' + CAST(C_of_A AS nvarchar) + ' ' + CAST(C_of_C_MP AS nvarchar) FROM tblQuoteEstimationBOMs WHERE Work_Center_ID = 'BOM' AND Quote_Detail_ID = @p0", q[1]));
        }

        // The new WC1 rate (60) is taken into the routing; 20 made cost 60 + 120 minutes
        // at 60/hour and 40 of material, so the base is 11 and a 50 % markup sells at 16.50; ticked complete, the
        // quote line gets status C, the quantity and the price back.
        [Fact]
        public void TheEstimateTakesNewRatesQuantityAndMarkupAndCompletesTheLine()
        {
            int[] q = Estimated();
            Sql("UPDATE tblWorkCentres SET Hourly_Rate = 60");
            var screen = Loaded(q[0]);
            string price = null;
            OnEstimate(screen, 1, estimate =>
            {
                // The rate update must copy WC1's new rate of 60 into the routing before quantity
                // and markup are typed.
                Field<Button>(estimate, "btnUpdateWCRates").PerformClick();
                Field<TextBox>(estimate, "txtManQty").Text = "20";
                Field<TextBox>(estimate, "txtMarkup").Text = "50";
                // The unit price is read before Complete is ticked, while the estimate is still
                // open; every window is answered OK.
                price = Field<TextBox>(estimate, "txtUnitPrice").Text;
                Field<CheckBox>(estimate, "cbComplete").Checked = true;
            }, w => "OK");
            Assert.Equal(60.0, Convert.ToDouble(Sql("SELECT Hourly_Rate FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = @p0", q[1])));
            Assert.Equal("16.50", price);
            Assert.Equal("C", Sql("SELECT Status FROM tblQuoteDetails WHERE Detail_ID = @p0", q[1]));
            Assert.Equal(20.0, Convert.ToDouble(Sql("SELECT Man_Qty FROM tblQuoteDetails WHERE Detail_ID = @p0", q[1])));
            DataRow row = Field<DataTable>(screen, "dt").Rows.Cast<DataRow>().Single(r => (int)r["itemsItemNo"] == 1);
            // The quote line must get the base price of 11 and the markup of 50 back, read from
            // the screen's table after the estimate closed.
            Assert.Equal(new[] { 11.0, 50.0 }, new[] { Convert.ToDouble(row["itemsBasePrice"]), Convert.ToDouble(row["itemsDiscount"]) });
        }

        // The material line's supplier removed from the grid's menu stays removed through the rate update's reload and
        // the close.
        [Fact]
        public void ASupplierRemovedFromAMaterialLineStaysRemoved()
        {
            int[] q = Estimated();
            object shown = null;
            OnEstimate(Loaded(q[0]), 1, estimate =>
            {
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(estimate, "gridView1");
                view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => Convert.ToString(view.GetRowCellValue(h, "Req_Product_Code")) == "RM1");
                // The handler is called directly with RM1's row focused; the rate update that
                // follows reloads the grid.
                CallOn(estimate, "removeSupplierNonRoutingLinesOnlyToolStripMenuItem_Click", null, EventArgs.Empty);
                Field<Button>(estimate, "btnUpdateWCRates").PerformClick();
                shown = Combi(estimate, "RM1")["Supplier_ID"];
            }, w => "OK");
            // After the reload the grid must show no supplier, and the table must store 0 as the
            // Supplier_ID.
            Assert.Equal("", Convert.ToString(shown));
            Assert.Equal(0, Sql("SELECT Supplier_ID FROM tblQuoteEstimationBOMs WHERE BOM_ID = @p0", q[5]));
        }

        // For batches of 10 and 50 the ticked material gets the alternatives 50-50 and 10-49.
        [Fact]
        public void BatchAlternativesAreGeneratedForTheTickedLine()
        {
            int[] q = Estimated();
            Sql("INSERT INTO tblQuoteBatchEnquiries (Quote_Detail_ID, Batch_Qty) VALUES (@p0, 10), (@p0, 50)", q[1]);
            var screen = Loaded(q[0]);
            OnEstimate(screen, 1, estimate =>
            {
                Combi(estimate, "RM1")["Selected"] = true;
                CallOn(estimate, "btnGenerateAlternativeLives_Click", null, EventArgs.Empty);
            });
            DataTable bands = Rows("SELECT Eco_Qty_Low, Eco_Qty_High FROM tblQuoteEstimationBOMs WHERE Alternative = 1 AND Req_Product_Code = 'RM1' ORDER BY Eco_Qty_Low");
            // Ordered by low bound: 10-49 ends one below the next batch of 50, and 50-50 covers
            // the last batch alone.
            Assert.Equal(new[] { "10-49", "50-50" }, bands.Rows.Cast<DataRow>().Select(r => r[0] + "-" + r[1]));
        }

        // The ticked line goes with its routing and material into the quote picked; an edit left
        // unsaved is saved when the quote is closed.
        [Fact]
        public void CopiedLinesTakeTheirEstimateAndClosingSavesTheEdits()
        {
            int[] q = Estimated();
            // The target quote belongs to the same company and has no lines of its own.
            int other = Id("INSERT INTO tblQuoteHeaders (Quote_Company, QuoteTo_Type, QuoteTo_ID, DeliverTo_Type, DeliverTo_ID, Reference, Quote_Date, Currency, Quote_Authorised) VALUES (@p0, 'Company', @p0, 'Company', @p0, 'R-2', @p1, 'GBP', 0)", q[3], DateTime.Today);
            var screen = Loaded(q[0]);
            Tick(screen, 1);
            using (var watch = new DialogWatch(w =>
            {
                if (w is frmSearchRalvimexQuotes search)
                {
                    // The search row holding the other quote's id is double-clicked through its
                    // handler, which picks it as the target.
                    int row = Field<DataGridView>(search, "dgvQuotes").Rows.Cast<DataGridViewRow>().Single(r => r.Cells["QuoteID"].Value.ToString() == other.ToString()).Index;
                    CallOn(search, "dgvContacts_CellDoubleClick", null, new DataGridViewCellEventArgs(0, row));
                }
                return null;
            }))
            {
                Field<Button>(screen, "btnCopyLineItems").PerformClick();
                Assert.Contains("Copy Complete", Said(watch));
            }
            object copy = Sql("SELECT Detail_ID FROM tblQuoteDetails WHERE Quote_ID = @p0 AND Product_Code = 'P1' AND Line_No = 1", other);
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM tblQuoteDetails WHERE Quote_ID = @p0", other));
            Assert.Equal("WC1", Sql("SELECT Work_Center_ID FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = @p0", copy));
            Assert.Equal("RM1", Sql("SELECT Req_Product_Code FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = @p0", copy));

            // The reference is changed in the box and not saved; closing must save it and dispose
            // the form.
            Field<TextBox>(screen, "txtReference").Text = "R-1 rev B";
            using (new DialogWatch())
            {
                screen.Close();
            }
            Assert.True(screen.IsDisposed);
            Assert.Equal("R-1 rev B", Sql("SELECT Reference FROM tblQuoteHeaders WHERE Quote_ID = @p0", q[0]));
        }

        // The quantity of line 1 opens its batch prices; "Use" on the 50 batch puts that quantity and its
        // price on the line and switches in the cheaper material that covers 50.
        [Fact]
        public void UsingABatchPriceSetsTheLineAndSwitchesInTheAlternative()
        {
            int[] q = Estimated();
            // Batch rows start with zero prices, so the timer can tell when the window has worked
            // them out.
            Sql("INSERT INTO tblQuoteBatchEnquiries (Quote_Detail_ID, Batch_Qty, Calc_Price, Markup, Price_Fixed) VALUES (@p0, 10, 0, 0, 0), (@p0, 50, 0, 0, 0)", q[1]);
            // Alternative 1 is RM1 at 1.50 for 50 to 99, cheaper than the 2.00 material in use.
            Sql("INSERT INTO tblQuoteEstimationBOMs (Quote_Detail_ID, Sub_Level, Alternative, Routing_Stage, Req_Product_Code, Req_Product_Qty, Cost_Price, Eco_Qty_Low, Eco_Qty_High) VALUES (@p0, 0, 1, 5, 'RM1', 1, 1.5, 50, 99)", q[1]);
            var screen = Loaded(q[0]);
            var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => Convert.ToInt32(view.GetDataRow(h)["itemsItemNo"]) == 1);
            view.FocusedColumn = view.Columns["itemsQty"];
            // "Use" is clicked once the batch prices are worked out (posted, so that the timer stays free).
            object price = null;
            int ticks = 0;
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !f.IsDisposed).ToList())
                {
                    var batches = window as frmQuoting.frmQuoteBatchQtyDetails;
                    // The 50 row is used only when its Calc_Price holds a positive double, which
                    // is how the timer knows the prices are worked out.
                    DataGridViewRow row = batches == null ? null : batches.dgvBatchQtys.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => !r.IsNewRow && Convert.ToString(r.Cells["Batch_Qty"].Value) == "50" && r.Cells["Calc_Price"].Value is double calc && calc > 0);
                    if (row != null && price == null)
                    {
                        // price is set before the click is posted, so later ticks never click Use
                        // again.
                        price = row.Cells["Calc_Price"].Value;
                        window.BeginInvoke(new Action(() => CallOn(batches, "dgvBatchQtys_CellContentClick", batches.dgvBatchQtys, new DataGridViewCellEventArgs(batches.dgvBatchQtys.Columns["Use"].Index, row.Index))));
                    }
                    else if (batches == null || ++ticks > 60)
                    {
                        // Other windows are closed at once; the batch window is counted on each
                        // tick and closed after 60 of them, about 18 seconds at 300 ms, if it is
                        // still up.
                        window.BeginInvoke(new Action(window.Close));
                    }
                }
            };
            timer.Start();
            CallOn(screen, "gridView1_DoubleClick", null, EventArgs.Empty);
            timer.Stop();
            Assert.NotNull(price);
            // The line must get quantity 50 and the 50 batch's price as its base price, and the
            // alternative's 1.50 must become the material in use.
            Assert.Equal(50.0, Convert.ToDouble(Sql("SELECT Qty FROM tblQuoteDetails WHERE Detail_ID = @p0", q[1])));
            Assert.Equal(Convert.ToDouble(price), Convert.ToDouble(Sql("SELECT Base_Price FROM tblQuoteDetails WHERE Detail_ID = @p0", q[1])), 4);
            Assert.Equal(1.5, Convert.ToDouble(Sql("SELECT Cost_Price FROM tblQuoteEstimationBOMs WHERE Alternative = 0 AND Quote_Detail_ID = @p0", q[1])));
        }

        // Comparing the ticked lines costs each one by stage: line 1 at 8.00 a part as in its estimate,
        // line 2 (no estimate) at nothing.
        [Fact]
        public void ComparingTickedLinesCostsEachByStage()
        {
            int[] q = Estimated();
            var screen = Loaded(q[0]);
            Tick(screen, 1);
            Tick(screen, 2);
            string[] costs = null;
            int ticks = 0;
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (sender, e) =>
            {
                // Waits for the compare window to show two rows, one with a positive price, or for
                // 60 ticks, then records 'line:price' for each row, sorted, and closes it.
                var compare = Application.OpenForms.OfType<frmQuoting.frmQuoteCompareLineItems>().FirstOrDefault(f => f.Modal && f.Visible);
                var rows = compare == null ? new DataGridViewRow[0] : compare.dgvBatchQtys.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToArray();
                if (compare != null && costs == null && (++ticks > 60 || rows.Length == 2 && rows.Any(r => r.Cells["Calc_Price"].Value is double calc && calc > 0)))
                {
                    costs = rows.Select(r => r.Cells["Line_No"].Value + ":" + Convert.ToDouble(r.Cells["Calc_Price"].Value).ToString("0.00")).OrderBy(c => c).ToArray();
                    compare.BeginInvoke(new Action(compare.Close));
                }
            };
            timer.Start();
            // The button named button1 on the quote screen starts the comparison of the ticked
            // lines.
            Field<Button>(screen, "button1").PerformClick();
            timer.Stop();
            Assert.Equal(new[] { "1:8.00", "2:0.00" }, costs);
        }

        // The estimate's menu lists the deleted routings of its own line; the ticked one is put
        // back onto the estimate.
        [Fact]
        public void DeletedRoutingsOfTheLineAreRestoredFromTheEstimate()
        {
            int[] q = Estimated();
            Sql("INSERT INTO tblQuoteEstimationRoutings_Backup (Routing_ID, Quote_Detail_ID, Sub_Level, Alternative, Stage, Work_Center_ID, Description, Set_Minutes, Run_Minutes, Hourly_Rate, Date_Deleted) "
                + "VALUES (900, @p0, 0, 0, 20, 'WC1', 'Drill', 10, 1, 30, @p2), (901, @p1, 0, 0, 20, 'WC1', 'Other line', 1, 1, 30, @p2)", q[1], q[2], DateTime.Now);
            var screen = Loaded(q[0]);
            string[] listed = null;
            OnEstimate(screen, 1, estimate => Field<ToolStripMenuItem>(estimate, "restoreDeletedLinesToolStripMenuItem").PerformClick(), w =>
            {
                if (w is RalvimexCustomForms.frmEstimatingDeletedRoutings deleted)
                {
                    // Posted so that the restore runs outside the timer tick: every listed row is
                    // ticked, button1 restores them, and the window is closed.
                    w.BeginInvoke(new Action(() =>
                    {
                        DataTable table = Field<DataTable>(deleted, "dtProductRouting");
                        listed = table.Rows.Cast<DataRow>().Select(r => Convert.ToString(r["Description"])).ToArray();
                        foreach (DataRow row in table.Rows)
                        {
                            row["Selected"] = true;
                        }
                        Field<Button>(deleted, "button1").PerformClick();
                        deleted.Close();
                    }));
                    return "";
                }
                return null;
            });
            Assert.Equal(new[] { "Drill" }, listed);
            Assert.Equal("WC1", Sql("SELECT Work_Center_ID FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = @p0 AND Stage = 20", q[1]));
        }

        // The BOM report lists line 1's bought-in material (1 a part x 10) and that of its MFR sub-level
        // (3 a part); the sub-level's rows are keyed by the MFR line, whose id is that of line 2 here, and are not
        // taken for line 2.
        [Fact]
        public void TheBomReportListsTheMaterialOfEachLineAndItsSubLevels()
        {
            int[] q = Estimated();
            // Every existing BOM row, RM1 alone, is moved to the BOM work centre, as a bought-in
            // material line.
            Sql("UPDATE tblQuoteEstimationBOMs SET Work_Center_ID = 'BOM'");
            Sql("SET IDENTITY_INSERT tblQuoteEstimationBOMs ON; INSERT INTO tblQuoteEstimationBOMs (BOM_ID, Quote_Detail_ID, Sub_Level, Alternative, Routing_Stage, Work_Center_ID, Req_Product_Code, Req_Product_Qty) VALUES (@p1, @p0, 0, 0, 20, 'MFR', 'SUB1', 1); SET IDENTITY_INSERT tblQuoteEstimationBOMs OFF", q[1], q[2]);
            // The sub-level 1 row needs RM-S at 3 a part under the MFR line.
            Sql("INSERT INTO tblQuoteEstimationBOMs (Quote_Detail_ID, Sub_Level, Alternative, Routing_Stage, Work_Center_ID, Req_Product_Code, Req_Product_Qty) VALUES (@p0, 1, 0, 10, 'BOP', 'RM-S', 3)", q[2]);
            var screen = Loaded(q[0]);
            using (new DialogWatch())
            {
                Field<Button>(screen, "btnBOMReport").PerformClick();
            }
            DataTable rows = Rows("SELECT PRO_ID, Req_Product_Code, Req_Product_Qty FROM tblRouteCardPrintData ORDER BY Req_Product_Code");
            Assert.Equal(new[] { "1 RM-S 30", "1 RM1 10" }, rows.Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1] + " " + r[2]));
        }

        // The line's order button lists the sales-order lines made from it; the header notes are edited
        // in the pop-up and saved with the quote.
        [Fact]
        public void TheLinesOrdersAreListedAndTheNotesEditedInThePopup()
        {
            int[] q = Quote();
            Sql("UPDATE tblQuoteHeaders SET Internal_Notes = 'call Ann' WHERE Quote_ID = @p0", q[0]);
            int so = Id("INSERT INTO tblSalesOrderHeaders (SO_Company, InvoiceTo_Type, InvoiceTo_ID, SO_Authorised) VALUES (@p0, 'Company', @p0, 0)", q[3]);
            Sql("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No, Qty, Quote_Detail_ID) VALUES (@p0, 3, 7, @p1)", so, q[1]);
            var screen = Loaded(q[0]);
            var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => Convert.ToInt32(view.GetDataRow(h)["itemsItemNo"]) == 1);
            view.FocusedColumn = view.Columns["SO_IDs"];
            using (var watch = new DialogWatch())
            {
                CallOn(screen, "repositoryItemButtonEdit1_Click", null, EventArgs.Empty);
                Assert.Contains(so + " - Item 3 - Qty: 7", Said(watch));
            }
            string shown = null;
            using (new DialogWatch(w =>
            {
                if (w is frmPlanning.frmMultiLineTextPopup popup)
                {
                    // The pop-up must show the header's notes before they are changed; the new
                    // notes must be saved when the screen closes.
                    shown = popup.textBox1.Text;
                    popup.textBox1.Text = "call Ann after 3";
                }
                return null;
            }))
            {
                CallOn(screen, "txtInternalNotes_DoubleClick", null, EventArgs.Empty);
                screen.Close();
            }
            Assert.Equal("call Ann", shown);
            Assert.Equal("call Ann after 3", Sql("SELECT Internal_Notes FROM tblQuoteHeaders WHERE Quote_ID = @p0", q[0]));
        }

        // A double-click on the material's supplier picks another supplier, saved with the line.
        [Fact]
        public void TheMaterialsSupplierIsPickedFromTheEstimateGrid()
        {
            int[] q = Estimated();
            int delta = Id("INSERT INTO tblCompanies (Company_Name, Is_Supplier, Account_Active) VALUES ('Delta Bars', 1, 1)");
            var screen = Loaded(q[0]);
            OnEstimate(screen, 1, estimate =>
            {
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(estimate, "gridView1");
                view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => Convert.ToString(view.GetRowCellValue(h, "Req_Product_Code")) == "RM1");
                view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(estimate, "combiSupplierName");
                CallOn(estimate, "gridView1_DoubleClick", null, EventArgs.Empty);
            }, w =>
            {
                // Delta Bars is chosen through the search's double-click handler, and the empty
                // caption stops OnEstimate from pressing or closing that window.
                if (w is frmSearchCompanies companies)
                {
                    var grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(companies, "gridView1");
                    grid.FocusedRowHandle = Enumerable.Range(0, grid.RowCount).Single(h => Convert.ToString(grid.GetRowCellValue(h, "Company_Name")) == "Delta Bars");
                    CallOn(companies, "gridView1_DoubleClick", null, EventArgs.Empty);
                    return "";
                }
                return null;
            });
            Assert.Equal(delta, Sql("SELECT Supplier_ID FROM tblQuoteEstimationBOMs WHERE BOM_ID = @p0", q[5]));
        }

        // Shift+Delete on the material deletes it with the alternatives of its stage; the routing stays.
        [Fact]
        public void ShiftDeleteRemovesAnEstimateLineWithItsAlternatives()
        {
            int[] q = Estimated();
            // An alternative RM1 on the same stage 5 is added, and must be deleted with the
            // material while the routing stays.
            Sql("INSERT INTO tblQuoteEstimationBOMs (Quote_Detail_ID, Sub_Level, Alternative, Routing_Stage, Req_Product_Code, Req_Product_Qty, Cost_Price, Eco_Qty_Low, Eco_Qty_High) VALUES (@p0, 0, 1, 5, 'RM1', 1, 1.5, 50, 99)", q[1]);
            var screen = Loaded(q[0]);
            MethodInfo keyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
            OnEstimate(screen, 1, estimate =>
            {
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(estimate, "gridView1");
                DataGridView display = Field<DevExpress.XtraGrid.GridControl>(estimate, "gridControl1").Controls.OfType<DataGridView>().Single();
                // The set-minutes column is focused and the pending messages handled before the
                // key, so the delete acts on RM1's row.
                view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(estimate, "combiSetMins");
                view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => Convert.ToString(view.GetRowCellValue(h, "Req_Product_Code")) == "RM1");
                Application.DoEvents();
                keyDown.Invoke(display, new object[] { new KeyEventArgs(Keys.Shift | Keys.Delete) });
            });
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM tblQuoteEstimationBOMs"));
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = @p0", q[1]));
        }

        // The material's stage opens its alternatives (bands 10-49, 50-99); "Use" on 10-49 makes it the line.
        [Fact]
        public void UsingAnAlternativeMakesItTheMaterialLine()
        {
            int[] q = Estimated();
            // Two alternatives of stage 5: 50-99 at 1.50 and 10-49 at 1.80.
            Sql("INSERT INTO tblQuoteEstimationBOMs (Quote_Detail_ID, Sub_Level, Alternative, Routing_Stage, Req_Product_Code, Req_Product_Qty, Cost_Price, Eco_Qty_Low, Eco_Qty_High) VALUES (@p0, 0, 1, 5, 'RM1', 1, 1.5, 50, 99), (@p0, 0, 1, 5, 'RM1', 1, 1.8, 10, 49)", q[1]);
            var screen = Loaded(q[0]);
            string[] bands = null;
            OnStageAlternatives<RalvimexCustomForms.frmEstimatingAlternativeBOMs>(screen, "Req_Product_Code", "RM1", alternatives =>
            {
                DataGridView grid = Field<DataGridView>(alternatives, "dgvProductBOM");
                bands = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["Eco_Qty_Low"].Value + "-" + r.Cells["Eco_Qty_High"].Value).ToArray();
                // Use is clicked on row 0, which the assertion below requires to be the 10-49
                // band, so 1.80 becomes the material and only one alternative-0 row is left.
                CallOn(alternatives, "dgvProductBOM_CellContentClick", grid, new DataGridViewCellEventArgs(grid.Columns["Use"].Index, 0));
            });
            Assert.Equal(new[] { "10-49", "50-99" }, bands);
            Assert.Equal(1.8, Convert.ToDouble(Sql("SELECT Cost_Price FROM tblQuoteEstimationBOMs WHERE Alternative = 0 AND Quote_Detail_ID = @p0", q[1])));
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM tblQuoteEstimationBOMs WHERE Alternative = 0"));
        }

        // With the stage's material gone meanwhile, "Use" still makes the alternative the material line.
        [Fact]
        public void UsingAnAlternativeOfAStageWithoutMaterialMakesItTheMaterialLine()
        {
            int[] q = Estimated();
            Sql("INSERT INTO tblQuoteEstimationBOMs (Quote_Detail_ID, Sub_Level, Alternative, Routing_Stage, Req_Product_Code, Req_Product_Qty, Cost_Price, Eco_Qty_Low, Eco_Qty_High) VALUES (@p0, 0, 1, 5, 'RM1', 1, 1.8, 10, 49)", q[1]);
            var screen = Loaded(q[0]);
            Exception thrown = null;
            OnStageAlternatives<RalvimexCustomForms.frmEstimatingAlternativeBOMs>(screen, "Req_Product_Code", "RM1", alternatives =>
            {
                // The material in use is deleted while the alternatives window is open, so Use has
                // no current line to replace; the click must neither throw nor lose the
                // alternative.
                Sql("DELETE FROM tblQuoteEstimationBOMs WHERE Alternative = 0");
                DataGridView grid = Field<DataGridView>(alternatives, "dgvProductBOM");
                thrown = Record.Exception(() => CallOn(alternatives, "dgvProductBOM_CellContentClick", grid, new DataGridViewCellEventArgs(grid.Columns["Use"].Index, 0)));
            });
            Assert.Null(thrown);
            Assert.Equal(1.8, Convert.ToDouble(Sql("SELECT Cost_Price FROM tblQuoteEstimationBOMs WHERE Alternative = 0 AND Quote_Detail_ID = @p0", q[1])));
        }

        // An edit of an alternative that cannot be saved (here to a BOM table without its Notes column) is
        // reported, not dropped.
        [Fact]
        public void AnAlternativesEditThatCannotBeSavedIsReported()
        {
            int[] q = Estimated();
            Sql("INSERT INTO tblQuoteEstimationBOMs (Quote_Detail_ID, Sub_Level, Alternative, Routing_Stage, Req_Product_Code, Req_Product_Qty, Cost_Price, Eco_Qty_Low, Eco_Qty_High) VALUES (@p0, 0, 1, 5, 'RM1', 1, 1.8, 10, 49)", q[1]);
            var screen = Loaded(q[0]);
            string said = "";
            OnStageAlternatives<RalvimexCustomForms.frmEstimatingAlternativeBOMs>(screen, "Req_Product_Code", "RM1", alternatives =>
            {
                // The Notes column is dropped so that saving the edit fails, and added back
                // straight after, so the estimate's later steps and closing can still write.
                Sql("ALTER TABLE tblQuoteEstimationBOMs DROP COLUMN Notes");
                DataGridView grid = Field<DataGridView>(alternatives, "dgvProductBOM");
                grid.Rows[0].Cells["Notes"].Value = "deburr";
                CallOn(alternatives, "dgvProductBOM_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["Notes"].Index, 0));
                Sql("ALTER TABLE tblQuoteEstimationBOMs ADD Notes nvarchar(max) NULL");
            }, w =>
            {
                // Collects the words of every window raised, which must include the cannot-save
                // message.
                said += DialogWatch.WordsOf(w);
                return null;
            });
            Assert.Contains("Can't save BOM line!", said);
        }

        // F12 on line 2's product code picks the product; its price and description come onto the line and
        // its routing and BOM are copied into the line's estimate.
        [Fact]
        public void PickingTheProductCopiesItsRoutingIntoTheLine()
        {
            int[] q = Quote();
            Sql("INSERT INTO tblProducts (Product_Key, Product_Code, Issue_Level, Full_Description, Sales_Price, Internal_Manufacture, Master_Routing) VALUES ('P2+B', 'P2', 'B', 'Gadget mk2', 9, 1, 1)");
            Sql("INSERT INTO tblProductRoutings (Product_ID, Stage, Work_Center_ID, Description, Set_Minutes, Run_Minutes, Hourly_Rate, Alternative) VALUES ('P2+B', 10, 'WC2', 'Mill', 30, 2, 50, 0)");
            Sql("INSERT INTO tblProductsBOMs (Product_ID, Routing_Stage, Req_Product_Code, Req_Product_Qty, Cost_Price) VALUES ('P2+B', 5, 'RM2', 3, 1.5)");
            var screen = Loaded(q[0]);
            var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            int handle = Enumerable.Range(0, view.RowCount).Single(h => Convert.ToInt32(view.GetDataRow(h)["itemsItemNo"]) == 2);
            F12OnProductCode(screen, 2, w => w is frmSearchRalvimexProducts ? "Select" : null);
            Assert.Equal("Gadget mk2", view.GetRowCellValue(handle, "itemsDescription"));
            Assert.Equal(9.0, Convert.ToDouble(view.GetRowCellValue(handle, "itemsUnitPrice")));
            Assert.Equal("WC2", Sql("SELECT Work_Center_ID FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = @p0", q[2]));
            Assert.Equal("RM2", Sql("SELECT Req_Product_Code FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = @p0", q[2]));
        }

        // A code with two issue levels asks which one; the routing of the issue picked is copied into the line's
        // estimate.
        [Fact]
        public void PickingAnIssueLevelCopiesThatIssuesRoutingIntoTheLine()
        {
            int[] q = Quote();
            Sql("INSERT INTO tblProducts (Product_Key, Product_Code, Issue_Level, Full_Description, Sales_Price, Internal_Manufacture, Master_Routing) VALUES ('P2+B', 'P2', 'B', 'Gadget', 9, 1, 1), ('P2+C', 'P2', 'C', 'Gadget mk3', 11, 1, 1)");
            Sql("INSERT INTO tblProductRoutings (Product_ID, Stage, Work_Center_ID, Description, Alternative) VALUES ('P2+B', 10, 'WC2', 'Mill', 0), ('P2+C', 10, 'WC3', 'Turn', 0)");
            Sql("UPDATE tblQuoteDetails SET Issue_Level = '' WHERE Detail_ID = @p0", q[2]);
            var screen = Loaded(q[0]);
            int pickers = 0;
            F12OnProductCode(screen, 2, w =>
            {
                // The F12 picker is closed without a choice; the issue-level picker then gets issue C.
                if (w is frmSearchRalvimexProducts search && pickers++ == 1)
                {
                    DataGridViewRow c = search.dgvRecords.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(((DataRowView)r.DataBoundItem)["Issue_Level"]) == "C");
                    search.dgvRecords.CurrentCell = c.Cells.Cast<DataGridViewCell>().First(cell => cell.Visible);
                    return "Select";
                }
                return null;
            });
            // Two product searches must have opened: the F12 picker and the issue-level picker.
            Assert.Equal(2, pickers);
            Assert.Equal("WC3", Sql("SELECT Work_Center_ID FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = @p0", q[2]));
        }

        // The picked product's made part S1 needs the made part S2 on two lines; S2's master routing comes in
        // under both, and nothing is called circular.
        [Fact]
        public void PickingTheProductCopiesASubPartsRoutingUnderEachLineThatNeedsIt()
        {
            int[] q = Quote();
            Sql("INSERT INTO tblProducts (Product_Key, Product_Code, Issue_Level, Full_Description, Sales_Price, Internal_Manufacture, Master_Routing) VALUES ('P2+B', 'P2', 'B', 'Gadget mk2', 9, 1, 1), ('S1+A', 'S1', 'A', 'Frame', 0, 1, 1), ('S2+A', 'S2', 'A', 'Bracket', 0, 1, 1)");
            // P2 needs the made part S1, and S1 needs S2 on two BOM lines, stages 5 and 15.
            Sql("INSERT INTO tblProductsBOMs (Product_ID, Routing_Stage, Work_Center_ID, Req_Product_Code, Issue_Level, Req_Product_Qty) VALUES ('P2+B', 5, 'MFR', 'S1', 'A', 1), ('S1+A', 5, 'MFR', 'S2', 'A', 1), ('S1+A', 15, 'MFR', 'S2', 'A', 2)");
            Sql("INSERT INTO tblProductRoutings (Product_ID, Stage, Work_Center_ID, Description, Set_Minutes, Run_Minutes, Hourly_Rate, Alternative) VALUES ('S2+A', 10, 'WC2', 'Bend', 10, 1, 50, 0)");
            var screen = Loaded(q[0]);
            DialogWatch watch = F12OnProductCode(screen, 2, w => w is frmSearchRalvimexProducts ? "Select" : null);
            Assert.DoesNotContain(watch.Closed, c => c.Window.Text == "Circular BOM Reference");
            // S2's Bend routing must appear twice at sub-level 1, once under each line that needs
            // it, without any window titled Circular BOM Reference.
            Assert.Equal(2, Sql("SELECT COUNT(*) FROM tblQuoteEstimationRoutings WHERE Sub_Level = 1 AND Description = 'Bend'"));
        }

        // Presses F12 on the product code of the quote's line (its item number), the windows raised answered by press;
        // returns the watch that closed them.
        private static DialogWatch F12OnProductCode(Form screen, int line, Func<Form, string> press)
        {
            var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            DataGridView display = Field<DevExpress.XtraGrid.GridControl>(screen, "gridControl1").Controls.OfType<DataGridView>().Single();
            // The line is focused by item number on its product-code column, and the pump lets the
            // focus settle before the key.
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => Convert.ToInt32(view.GetDataRow(h)["itemsItemNo"]) == line);
            view.FocusedColumn = view.Columns["itemsProductCode"];
            Pump(100);
            // The watch is returned after its using block has disposed it; callers only read the
            // windows it closed.
            using (var watch = new DialogWatch(press))
            {
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(display, new object[] { new KeyEventArgs(Keys.F12) });
                return watch;
            }
        }

        // Only the ticked line 1 is loaded: 60 set + 6 x 10 run minutes are 2 hours on WC1, its material
        // 2.00 x 10 = 20, so the sales of 125 leave 105 (52.50 an hour).
        [Fact]
        public void TheTickedLinesShowTheirEstimatedShopFloorLoading()
        {
            int[] q = Estimated();
            Sql("INSERT INTO tblQuoteEstimationRoutings (Quote_Detail_ID, Sub_Level, Alternative, Stage, Work_Center_ID, Set_Minutes) VALUES (@p0, 0, 0, 10, 'WC1', 30)", q[2]);
            var screen = Loaded(q[0]);
            Tick(screen, 1);
            double[][] shown = null;
            using (new DialogWatch(w =>
            {
                if (w is frmEstimatedProjectedShopFloorLoading loading)
                {
                    DataGridView grid = Field<DataGridView>(Field<Control>(loading, "ucLoading"), "dgvProductRouting");
                    // Five columns of each row are read as numbers by name, including the one
                    // named ' (£)', with its leading space as it stands.
                    shown = grid.Rows.Cast<DataGridViewRow>().Select(r => new[] { "Estimation ID", "WC1", " (£)", "MV (£)", "MC Rate (£)" }.Select(c => Convert.ToDouble(r.Cells[c].Value)).ToArray()).ToArray();
                }
                return null;
            }))
            {
                Field<Button>(screen, "btnEstimateProjectSFL").PerformClick();
            }
            Assert.Equal(new[] { new[] { q[1], 2.0, 20, 105, 52.5 } }, shown);
        }

        // The estimate's batch panel costs batches 10 and 50 a part ((60 + 6 x 10) minutes at 30/h / 10 + 2.00,
        // (60 + 6 x 50) at 30/h / 50 + 2.00); refreshing it stores those costs and builds it again.
        [Fact]
        public void TheEstimatesBatchPanelCostsEachBatchAndRefreshingStoresThem()
        {
            int[] q = Estimated();
            Sql("INSERT INTO tblQuoteBatchEnquiries (Quote_Detail_ID, Batch_Qty, Calc_Price, Markup, Price_Fixed) VALUES (@p0, 10, 0, 0, 0), (@p0, 50, 0, 0, 0)", q[1]);
            var screen = Loaded(q[0]);
            string[] shown = null;
            OnEstimate(screen, 1, estimate =>
            {
                var panel = Field<frmQuoting.frmQuoteBatchQtyDetails>(estimate, "f2");
                shown = panel.dgvBatchQtys.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Batch_Qty"].Value + " " + Math.Round(Convert.ToDouble(r.Cells["Calc_Price"].Value), 2)).ToArray();
                // Refreshing must store the batch costs and replace the panel with a new object,
                // read again from the same field.
                Field<Button>(estimate, "btnRefreshBatchQty").PerformClick();
                Assert.NotSame(panel, Field<frmQuoting.frmQuoteBatchQtyDetails>(estimate, "f2"));
            });
            // Batch 10: 120 minutes at 30 an hour is 60, over 10 is 6, plus 2 gives 8; batch 50:
            // 360 minutes is 180, over 50 is 3.6, plus 2 gives 5.6.
            Assert.Equal(new[] { "10 8", "50 5.6" }, shown);
            Assert.Equal(new[] { 8.0, 5.6 }, Rows("SELECT Calc_Price FROM tblQuoteBatchEnquiries ORDER BY Batch_Qty").Rows.Cast<DataRow>().Select(r => Math.Round(Convert.ToDouble(r[0]), 2)));
        }

        // The batch panel heads each stage column "Stage" over its number, in a header row tall enough for both
        // lines as the grid draws them (2 px short of the row's height).
        [Fact]
        public void TheBatchPanelsStageHeadersShowTheirNumbers()
        {
            int[] q = Estimated();
            Sql("INSERT INTO tblQuoteBatchEnquiries (Quote_Detail_ID, Batch_Qty, Calc_Price, Markup, Price_Fixed) VALUES (@p0, 10, 0, 0, 0)", q[1]);
            string[] shown = null;
            OnEstimate(Loaded(q[0]), 1, estimate =>
            {
                DataGridView grid = Field<frmQuoting.frmQuoteBatchQtyDetails>(estimate, "f2").dgvBatchQtys;
                // Pumped so the panel has drawn before the screenshot is taken.
                Pump(300);
                Shot(estimate, "batch-headers");
                // A stage column counts only when its header text, measured in the header font,
                // fits in the header row's height less 2 px; the number is the part after the last
                // newline.
                shown = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.HeaderText.StartsWith("Stage") && TextRenderer.MeasureText(c.HeaderText, grid.ColumnHeadersDefaultCellStyle.Font).Height <= grid.ColumnHeadersHeight - 2)
                    .Select(c => c.HeaderText.Split('\n').Last()).ToArray();
            });
            Assert.Equal(new[] { "5", "10" }, shown);
        }

        // A material on the routing's stage 10 under another work centre is costed in that stage's one column:
        // batch 10 a part ((60 + 6 x 10) minutes at 30/h + 1 x 3 x 10) / 10 = 9.
        [Fact]
        public void TheBatchPanelCostsAMaterialOnARoutingsStageInItsColumn()
        {
            int[] q = Estimated();
            Sql("INSERT INTO tblQuoteBatchEnquiries (Quote_Detail_ID, Batch_Qty, Calc_Price, Markup, Price_Fixed) VALUES (@p0, 10, 0, 0, 0)", q[1]);
            // RM2, 1 a part at 3, sits on stage 10 under the BOM work centre, the routing's own
            // stage.
            Sql("INSERT INTO tblQuoteEstimationBOMs (Quote_Detail_ID, Sub_Level, Alternative, Routing_Stage, Work_Center_ID, Req_Product_Code, Req_Product_Qty, Cost_Price) VALUES (@p0, 0, 0, 10, 'BOM', 'RM2', 1, 3)", q[1]);
            string[] shown = null;
            OnEstimate(Loaded(q[0]), 1, estimate =>
            {
                DataGridView grid = Field<frmQuoting.frmQuoteBatchQtyDetails>(estimate, "f2").dgvBatchQtys;
                // Each stage column's name is paired with row 0's value in it, the batch of 10.
                shown = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Name.StartsWith("Stage")).Select(c => c.Name.Split('\n').Last() + " " + grid.Rows[0].Cells[c.Index].Value).ToArray();
            });
            // Stage 5 shows RM1's 2.00 a part; stage 10 shows 60 of machining plus 30 of RM2 over
            // 10 parts, which is 9.
            Assert.Equal(new[] { "5 2", "10 9" }, shown);
        }

        // Print shows the estimate's grid in the print preview.
        [Fact]
        public void TheEstimateGridIsPrintedToThePreview()
        {
            int[] q = Estimated();
            var screen = Loaded(q[0]);
            PrintPreviewDialog preview = null;
            OnEstimate(screen, 1, estimate =>
            {
                // The preview is closed from a timer of its own, tick after tick until it is gone.
                using (var closer = new System.Windows.Forms.Timer { Interval = 300 })
                {
                    closer.Tick += (sender, e) =>
                    {
                        // Keeps the last preview seen and closes it on every tick while it is
                        // open, so the print call in the steps can return.
                        preview = Application.OpenForms.OfType<PrintPreviewDialog>().FirstOrDefault() ?? preview;
                        if (preview != null && !preview.IsDisposed) preview.Close();
                    };
                    closer.Start();
                    Field<Button>(estimate, "btnPrint").PerformClick();
                }
            }, f => f is PrintPreviewDialog ? "" : null);
            Assert.NotNull(preview.Document);
        }

        // Export writes the estimate's grid, routing and material rows, to a spreadsheet on the desktop named
        // after the line (nothing here opens it).
        [Fact]
        public void TheEstimateGridIsExportedToASpreadsheet()
        {
            int[] q = Estimated();
            var screen = Loaded(q[0]);
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // Only a file written from two seconds before the export counts, so an older export
            // with the same name pattern is not taken.
            DateTime since = DateTime.Now.AddSeconds(-2);
            OnEstimate(screen, 1, estimate => Field<ToolStripMenuItem>(estimate, "exportGridToCSVToolStripMenuItem").PerformClick());
            string file = Directory.GetFiles(desktop, "Estimate-" + q[1] + " *.xlsx").Single(f => File.GetLastWriteTime(f) >= since);
            try
            {
                using (var document = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Open(file, false))
                {
                    // All cell texts of the workbook's only worksheet; the material code and a WC1
                    // cell must both be among them.
                    string[] cells = document.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<DocumentFormat.OpenXml.Spreadsheet.Cell>().Select(c => c.InnerText).ToArray();
                    Assert.Contains("RM1", cells);
                    Assert.Contains(cells, c => c.StartsWith("WC1"));
                }
            }
            finally
            {
                // The file is deleted in finally, so a failed assertion does not leave it on the
                // desktop.
                File.Delete(file);
            }
        }

        // Alternative routings: stage 10's alternatives (1-2 on WC1, 3-4 on WC2 with its notes) are listed with their
        // EQL totals (30 + 3 x 1, 30 + 1 x 3); "Use" on the WC2 band makes it stage 10's routing.
        [Fact]
        public void UsingAnAlternativeRoutingMakesItTheStage()
        {
            int[] q = Estimated();
            // Every work centre is marked Direct and WC2 added at 60 an hour.
            Sql("UPDATE tblWorkCentres SET Direct = 1; INSERT INTO tblWorkCentres (WC_Code, Description, Hourly_Rate, Currently_Available, Direct) VALUES ('WC2', 'Laser', 60, 1, 1)");
            Sql("INSERT INTO tblQuoteEstimationRoutings (Quote_Detail_ID, Sub_Level, Alternative, Stage, Work_Center_ID, Notes, Set_Minutes, Run_Minutes, Hourly_Rate, Eco_Qty_Low, Eco_Qty_High) "
                + "VALUES (@p0, 0, 1, 10, 'WC1', '', 60, 6, 30, 1, 2), (@p0, 0, 1, 10, 'WC2', 'fast', 30, 1, 60, 3, 4)", q[1]);
            var screen = Loaded(q[0]);
            string[] shown = null;
            OnStageAlternatives<RalvimexCustomForms.frmEstimatingAlternativeRoutings>(screen, "Work_Centre", "WC1", alternatives =>
            {
                DataGridView grid = Field<DataGridView>(alternatives, "dgvProductRouting");
                shown = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["Work_Centre"].Value + " " + r.Cells["rNotes"].Value + " " + r.Cells["Total_Cost"].Value).ToArray();
                // Use is clicked on row 1, the WC2 band, which must then be the only alternative-0
                // routing of stage 10, notes included.
                CallOn(alternatives, "DgvProductRoutingCellContentClick", grid, new DataGridViewCellEventArgs(grid.Columns["Use"].Index, 1));
            });
            // Both totals are 33: WC1 is 30 set plus 3 a part x 1, WC2 is 30 set plus 1 a part x
            // 3; WC1's empty notes leave two spaces.
            Assert.Equal(new[] { "WC1  33", "WC2 fast 33" }, shown);
            Assert.Equal("WC2 fast", Sql("SELECT Work_Center_ID + ' ' + Notes FROM tblQuoteEstimationRoutings WHERE Alternative = 0 AND Stage = 10 AND Quote_Detail_ID = @p0", q[1]));
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM tblQuoteEstimationRoutings WHERE Alternative = 0 AND Stage = 10 AND Quote_Detail_ID = @p0", q[1]));
        }

        // Alternative routings: the cost grid under them has a column a band, each quantity up to the highest band's
        // (4) costing (prog + set) x rate / 60 + run x rate / 60 x qty there (30 + 3 x qty on WC1, 35 + qty on WC2),
        // the cheaper of each row green.
        [Fact]
        public void TheAlternativeRoutingsCostEachBandAtEachQuantity()
        {
            int[] q = Estimated();
            Sql("INSERT INTO tblWorkCentres (WC_Code, Description, Hourly_Rate, Currently_Available, Direct) VALUES ('WC2', 'Laser', 60, 1, 1)");
            Sql("INSERT INTO tblQuoteEstimationRoutings (Quote_Detail_ID, Sub_Level, Alternative, Stage, Work_Center_ID, Notes, Set_Minutes, Run_Minutes, Hourly_Rate, Eco_Qty_Low, Eco_Qty_High) "
                + "VALUES (@p0, 0, 1, 10, 'WC1', '', 60, 6, 30, 1, 2), (@p0, 0, 1, 10, 'WC2', '', 35, 1, 60, 3, 4)", q[1]);
            var screen = Loaded(q[0]);
            string[] shown = null;
            OnStageAlternatives<RalvimexCustomForms.frmEstimatingAlternativeRoutings>(screen, "Work_Centre", "WC1", alternatives =>
            {
                DataGridView grid = Field<DataGridView>(alternatives, "dgvBestWorkCentreCalcs");
                shown = new[] { string.Join(" | ", grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText)) }
                    .Concat(grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue + (c.Style.BackColor == Color.LightGreen ? "*" : ""))))).ToArray();
            });
            // Quantity 3, for example: WC1 costs 30 + 3 x 3 = 39 and WC2 35 + 3 = 38, so WC2 is
            // starred; at quantity 1 WC1's 33 beats WC2's 36.
            Assert.Equal(new[] { "Qty | 1 - 2 (WC1) | 3 - 4 (WC2)", "1 33.00* 36.00", "2 36.00* 37.00", "3 39.00 38.00*", "4 42.00 39.00*" }, shown);
        }

        // Alternative routings: two alternatives on the same band and work centre get a cost column each (30 + 3 x qty
        // and 15 + 3 x qty), the second marked "*".
        [Fact]
        public void AlternativeRoutingsOnTheSameBandAndCentreGetACostColumnEach()
        {
            int[] q = Estimated();
            Sql("INSERT INTO tblQuoteEstimationRoutings (Quote_Detail_ID, Sub_Level, Alternative, Stage, Work_Center_ID, Notes, Set_Minutes, Run_Minutes, Hourly_Rate, Eco_Qty_Low, Eco_Qty_High) "
                + "VALUES (@p0, 0, 1, 10, 'WC1', '', 60, 6, 30, 1, 2), (@p0, 0, 1, 10, 'WC1', '', 30, 6, 30, 1, 2)", q[1]);
            string[] shown = null;
            OnStageAlternatives<RalvimexCustomForms.frmEstimatingAlternativeRoutings>(Loaded(q[0]), "Work_Centre", "WC1", alternatives =>
            {
                DataGridView grid = Field<DataGridView>(alternatives, "dgvBestWorkCentreCalcs");
                shown = new[] { string.Join(" | ", grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText)) }
                    .Concat(grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue)))).ToArray();
            });
            // The second alternative: 30 minutes at 30 an hour is 15, plus 3 a part, so 18 at
            // quantity 1 and 21 at 2.
            Assert.Equal(new[] { "Qty | 1 - 2 (WC1) | 1 - 2 (WC1)*", "1 33.00 18.00", "2 36.00 21.00" }, shown);
        }

        // The material row takes a product of the type picked from the raw-material menu;
        // the files button opens the line product's attachments; "remove supplier" clears the material's supplier.
        [Fact]
        public void TheMaterialTakesAProductOfTheTypeAndLosesItsSupplier()
        {
            int[] q = Estimated();
            // Product type Bar is set up for the menu; RB is the only Bar product, and SH is of
            // type Plate.
            Sql("INSERT INTO tblProductTypeSettings (Product_Type, Sort_No) VALUES ('Bar', 1); INSERT INTO tblProducts (Product_Key, Product_Code, Issue_Level, Full_Description, Product_Type) VALUES ('RB+1', 'RB', '1', 'Round bar', 'Bar'), ('SH+1', 'SH', '1', 'Sheet', 'Plate')");
            var screen = Loaded(q[0]);
            string files = null, supplier = null;
            OnEstimate(screen, 1, estimate =>
            {
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(estimate, "gridView1");
                view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => Convert.ToString(view.GetRowCellValue(h, "Req_Product_Code")) == "RM1");
                // The menu item for type Bar must offer Bar products, and Select picks RB as the
                // material.
                Field<ToolStripMenuItem>(estimate, "rawMaterialProductCodesToolStripMenuItem").DropDownItems["productsToolStripMenuItemBar"].PerformClick();
                Field<ToolStripMenuItem>(estimate, "removeSupplierNonRoutingLinesOnlyToolStripMenuItem").PerformClick();
                // Supplier id and name are read as 'id/name' after the remove; '0/' means id 0 and
                // no name.
                supplier = view.GetFocusedRowCellValue("Supplier_ID") + "/" + view.GetFocusedRowCellValue("Supplier");
                Field<Button>(estimate, "btnAttachments").PerformClick();
                Form attachments = Application.OpenForms.OfType<frmAttachments>().Single();
                // The attachments form's reference field must name the line's product as 'P1/A',
                // its code and issue.
                files = Field<string>(attachments, "reference");
                attachments.Close();
            }, w => w is frmSearchRalvimexProducts ? "Select" : null);
            Assert.Equal("P1/A", files);
            Assert.Equal("0/", supplier);
            Assert.Equal("RB Round bar", Sql("SELECT Req_Product_Code + ' ' + Req_Product_Description FROM tblQuoteEstimationBOMs WHERE BOM_ID = @p0", q[5]));
        }

        // Purchase-enquiry batch details: the material's enquiry (from its PE cell) lists its line; the line's batches
        // show Gamma's price a part with carriage spread ((2 x 10 + 10) / 10 = 3, (1.5 x 50 + 25) / 50 = 2); an
        // edited batch qty is saved on close.
        [Fact]
        public void TheEnquiryLinesBatchesShowEachSuppliersPriceAndSaveEdits()
        {
            int[] q = Estimated();
            int[] enquiry = Enquiry(q);
            // Gamma's prices: batch 10 at 2 with carriage 10, and batch 50 at 1.5 with carriage 20
            // and other costs 5, so 25 spread over 50 parts.
            Sql("INSERT INTO tblPurchaseEnquiryBatchEnquiries (PE_Detail_ID, Batch_Qty) VALUES (@p0, 10), (@p0, 50); INSERT INTO tblPurchaseEnquiryBatchEnquirieSupplierPrices (PE_ID, PE_Detail_ID, Supplier_ID, Batch_Qty, Quoted_Price, Carriage, Other_Costs) "
                + "VALUES (@p1, @p0, @p2, 10, 2, 10, 0), (@p1, @p0, @p2, 50, 1.5, 20, 5)", enquiry[1], enquiry[0], q[4]);
            string[] shown = null;
            OnEnquiryBatches(q, new[] { 0 }, w =>
            {
                DataGridView grid = Field<DataGridView>(w, "dgvBatchQtys");
                // Gamma's price a part is read from the column named with Gamma's company id.
                shown = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["Batch_Qty"].Value + " " + r.Cells[q[4].ToString()].Value).ToArray();
                // The batch of 10 is changed to 20 and its end-edit handler called; the sum of 70
                // is 20 + 50, so the edit was saved and no row added.
                grid.Rows[0].Cells["Batch_Qty"].Value = 20.0;
                CallOn(w, "dgvBatchQtys_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["Batch_Qty"].Index, 0));
            });
            Assert.Equal(new[] { "10 3", "50 2" }, shown);
            Assert.Equal(70.0, Convert.ToDouble(Sql("SELECT SUM(Batch_Qty) FROM tblPurchaseEnquiryBatchEnquiries WHERE PE_Detail_ID = @p0", enquiry[1])));
        }

        // A batch qty typed into the new-row line of each enquiry line's batches raises no message
        // (the new-row handler writes the line's PE_Detail_ID into the new-row line) and is saved under that line.
        [Fact]
        public void ABatchQtyTypedIntoTheNewRowOfEachEnquiryLineIsSavedUnderIt()
        {
            int[] q = Estimated();
            int[] enquiry = Enquiry(q);
            // A second enquiry line, Tube, lets the test check that each new batch goes under its
            // own line.
            int tube = Id("INSERT INTO tblPurchaseEnquiryDetails (PE_ID, Item_No, Description, Product_Code) VALUES (@p0, 2, 'Tube', 'RM2')", enquiry[0]);
            OnEnquiryBatches(q, new[] { 0, 1 }, w =>
            {
                DataGridView grid = Field<DataGridView>(w, "dgvBatchQtys");
                // The same quantity 2 is typed into the new row of each line's batches window in
                // turn; each must be stored once, under that line's id.
                TypeIntoTheNewRow(grid, "2");
                grid.EndEdit();
            });
            Assert.Equal(new[] { enquiry[1], tube }, Rows("SELECT PE_Detail_ID FROM tblPurchaseEnquiryBatchEnquiries WHERE Batch_Qty = 2 ORDER BY PE_Detail_ID").Rows.Cast<DataRow>().Select(r => (int)r[0]));
        }

        // Letters entered into the new-row line's batch qty keep the cell in edit (no exception, no row), Escape
        // then drops the new row, and 5 entered after it is saved as the line's only batch.
        [Fact]
        public void LettersEnteredAsANewBatchQtyStayInEditAndEscapeDropsTheRow()
        {
            int[] q = Estimated();
            int[] enquiry = Enquiry(q);
            OnEnquiryBatches(q, new[] { 0 }, w =>
            {
                DataGridView grid = Field<DataGridView>(w, "dgvBatchQtys");
                DataTable table = (DataTable)grid.DataSource;
                TypeIntoTheNewRow(grid, "abc");
                // ProcessDialogKey is protected, so Enter is sent through CallOn; letters must
                // leave the cell in edit with its text and add no row.
                CallOn(grid, "ProcessDialogKey", Keys.Enter);
                Assert.True(grid.IsCurrentCellInEditMode);
                Assert.Equal("abc", grid.EditingControl.Text);
                Assert.Empty(table.Rows);
                // Escape must drop the new row: no rows in the table's view, and only the grid's
                // new row left.
                CallOn(grid, "ProcessDialogKey", Keys.Escape);
                Assert.Equal(new[] { 0, 1 }, new[] { table.DefaultView.Count, grid.Rows.Count });
                TypeIntoTheNewRow(grid, "5");
                // 5 typed and entered must become the table's only row, and the only batch stored
                // for the line.
                CallOn(grid, "ProcessDialogKey", Keys.Enter);
                Assert.Equal(new object[] { 5.0 }, table.Rows.Cast<DataRow>().Select(r => r["Batch_Qty"]));
            });
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPurchaseEnquiryBatchEnquiries WHERE PE_Detail_ID = @p0", enquiry[1])));
            Assert.Equal(5.0, Convert.ToDouble(Sql("SELECT SUM(Batch_Qty) FROM tblPurchaseEnquiryBatchEnquiries WHERE PE_Detail_ID = @p0", enquiry[1])));
        }

        // A batch qty edited in the enquiry's all-lines view is saved, and every batch stays under its own line.
        [Fact]
        public void TheAllLinesBatchesKeepTheirLinesWhenOneIsEdited()
        {
            int[] q = Estimated();
            int[] enquiry = Enquiry(q);
            int tube = Id("INSERT INTO tblPurchaseEnquiryDetails (PE_ID, Item_No, Description, Product_Code) VALUES (@p0, 2, 'Tube', 'RM2')", enquiry[0]);
            Sql("INSERT INTO tblPurchaseEnquiryBatchEnquiries (PE_Detail_ID, Batch_Qty) VALUES (@p0, 10), (@p1, 20)", enquiry[1], tube);
            // An empty rows array makes OnEnquiryBatches open the all-lines batches instead of one
            // line's.
            OnEnquiryBatches(q, new int[0], w =>
            {
                DataGridView grid = Field<DataGridView>(w, "dgvBatchQtys");
                grid.Rows[1].Cells["Batch_Qty"].Value = 25.0;
                CallOn(w, "dgvBatchQtys_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["Batch_Qty"].Index, 1));
            });
            Assert.Equal(new[] { enquiry[1] + " 10", tube + " 25" }, Rows("SELECT PE_Detail_ID, Batch_Qty FROM tblPurchaseEnquiryBatchEnquiries ORDER BY PE_Detail_ID").Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1]));
        }

        // Starts the edit of the new-row line's Batch_Qty with text typed into its editor.
        private static void TypeIntoTheNewRow(DataGridView grid, string text)
        {
            grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["Batch_Qty"];
            // BeginEdit(true) selects the cell's text, which is then replaced; nothing is
            // committed until the caller ends the edit or sends a key.
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
        }

        // An enquiry sent to Gamma (q[4]) with line 1 'Bar' on the estimate's material RM1 (q[5]), which names it;
        // returns the enquiry and its line.
        private int[] Enquiry(int[] q)
        {
            // The enquiry header is dated today and marked not sent; its id is returned first.
            int pe = Id("INSERT INTO tblPurchaseEnquiryHeaders (PE_Date, Sent) VALUES (@p0, 0)", DateTime.Today);
            int line = Id("INSERT INTO tblPurchaseEnquiryDetails (PE_ID, Item_No, Description, Product_Code, Estimation_BOM_ID) VALUES (@p0, 1, 'Bar', 'RM1', @p1)", pe, q[5]);
            // Gamma is made the enquiry's supplier; the UPDATE has no WHERE, so every estimate BOM
            // row gets this PE_ID, which in Estimated's data is RM1 alone.
            Sql("INSERT INTO tblPurchaseEnquirySuppliers (PE_ID, Company) VALUES (@p0, @p1); UPDATE tblQuoteEstimationBOMs SET PE_ID = @p0", pe, q[4]);
            return new[] { pe, line };
        }

        // Opens RM1's enquiry from its PE/IN cell and the Batch Qty Details of its lines at rows (of all its lines when rows
        // is empty), each handed to inBatches and closed; what inBatches throws fails the test.
        private void OnEnquiryBatches(int[] q, int[] rows, Action<Form> inBatches)
        {
            // The first exception thrown in a batches or enquiry step is kept and asserted null at
            // the end, since the posted calls cannot fail the test by themselves.
            Exception failed = null;
            OnEstimate(Loaded(q[0]), 1, estimate =>
            {
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(estimate, "gridView1");
                view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => Convert.ToString(view.GetRowCellValue(h, "Req_Product_Code")) == "RM1");
                // RM1's row is focused on the PE/IN column, and the grid's double-click handler
                // opens the material's enquiry.
                view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(estimate, "combiPEIN");
                CallOn(estimate, "gridView1_DoubleClick", null, EventArgs.Empty);
            }, w =>
            {
                // Windows other than the enquiry and its batches get null, so OnEstimate closes
                // them.
                if (!(w is frmQuotingPurchaseEnquiries) && !(w is frmQuoting.frmPurchaseEnquiryBatchQtyDetails))
                {
                    return null;
                }
                // Posted so the timer stays free: a line's double-click opens the batches window
                // modally, and OnEstimate must see that window on a later tick.
                w.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (w is frmQuotingPurchaseEnquiries)
                        {
                            if (rows.Length == 0)
                            {
                                // With no rows given, the all-lines batches button is clicked
                                // once.
                                CallOn(w, "btnAllBatchQtys_Click", null, EventArgs.Empty);
                            }
                            foreach (int row in rows)
                            {
                                // Each listed line's row is double-clicked in turn; each opens its
                                // batches window, handed to inBatches by this same handler, and
                                // the next row waits until it closes.
                                CallOn(w, "dgvLines_CellDoubleClick", null, new DataGridViewCellEventArgs(0, row));
                            }
                        }
                        else
                        {
                            inBatches(w);
                        }
                    }
                    catch (Exception e)
                    {
                        failed = failed ?? e;
                    }
                    finally
                    {
                        // Closed in finally, so a throwing step still closes its window and the
                        // enquiry's double-click can return.
                        w.Close();
                    }
                }));
                // The empty caption tells OnEstimate to leave these windows alone, since the
                // posted call closes them.
                return "";
            });
            Assert.Null(failed);
        }
    }
}
