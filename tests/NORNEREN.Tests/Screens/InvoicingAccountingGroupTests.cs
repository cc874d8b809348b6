// Invoicing and accounting screens, opened from the shell's menus (or, for the orphans, as their implied host would)
// on a company database: the invoice record (open, navigate through the shell's record buttons, search,
// contacts and due date, organisation lookup, line edits, un-invoice and blank lines, carriage, save, delete, authorise,
// post, print, e-mail, advice note, labels, C of C, attachments and linked events, transmission notes, production-order
// links, line export), the view/amend list, the invoice search, despatch items, the delivery note; asset search, WIP
// audit, remittances, petty cash search, editing postings; the control-account popups, journal details, the trial
// balance, and the financial-planning loaders (product purchase costs, formula lines).
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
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
    /// Every test gets a fresh instance, so the constructor seeds the same company data before each
    /// test, and Dispose undoes the process-wide changes afterwards. Being in the xUnit collection
    /// named "Database" keeps these tests from running in parallel with other classes of that
    /// collection, which matters because the culture and the XPO connection string are shared by
    /// the whole process.
    /// </summary>
    [Collection("Database")]
    public class InvoicingAccountingGroupTests : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so this holds the connection string
        /// as it was before NewCompany runs, and Dispose writes that value back for whatever runs
        /// next.
        /// </summary>
        private readonly string saved = XpoDefault.ConnectionString;
        /// <summary>
        /// Captured before the constructor switches to en-GB and restored in Dispose. Typed dates
        /// such as "01/05/2024", the advice note's date cells and every N2 total in the assertions
        /// are read under en-GB.
        /// </summary>
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;
        /// <summary>
        /// Set only by Report, which makes a new folder on each call. While it is null, Dispose has
        /// no reports folder to delete.
        /// </summary>
        private string folder;
        /// <summary>
        /// Holds only the forms shown through Show, so Dispose can dispose any a test left open.
        /// Screens opened through the shell's menus are not added here.
        /// </summary>
        private readonly List<Form> forms = new List<Form>();
        /// <summary>
        /// Set by Open, and directly by the WIP audit test. Each Open call replaces it with a new
        /// shell, and Record works on whichever shell is stored here.
        /// </summary>
        private frmShell shell;
        /// <summary>
        /// Company_ID of the seeded customer. It is used as SI_Company, InvoiceTo_ID and the
        /// posting owner throughout, so the tests never assume an identity value.
        /// </summary>
        private readonly int alpha;

        // Alpha Metals; VAT 1 = 20%; VAT output control account E500; invoice A (2 x 10.00 on 4000, authorised) and
        // credit note B (1 x 5.00 on 4000) to Alpha.
        private readonly int invoiceA;
        /// <summary>
        /// creditB is inserted after invoiceA, so it has the higher SI_ID. The preview screen opens
        /// on it, which is why tests that act without navigating act on the credit note.
        /// </summary>
        private readonly int creditB;

        /// <summary>
        /// xUnit supplies the server fixture. NewCompany builds the company database first, and
        /// only then is the culture set and the data seeded. Every test therefore starts with one
        /// customer, VAT code 1, the VAT output control account setting and exactly two documents.
        /// </summary>
        public InvoicingAccountingGroupTests(SqlServerFixture server)
        {
            NewCompany(server, 1);
            // The program runs in en-GB, as start.sh runs it.
            CultureInfo.CurrentCulture = new CultureInfo("en-GB");
            // Id returns the identity the insert generated, so later SQL and assertions use the
            // real Company_ID.
            alpha = Id("INSERT INTO tblCompanies (Company_Name, Is_Customer, Account_Active) VALUES ('Alpha Metals', 1, 1)");
            Sql("INSERT INTO tblVATCodes (No, Rate, Description) VALUES (1, 20, 'Standard')");
            // Because of this setting, the posting tests look for the VAT entries on account E500.
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('VAT Output Control Account', 'E500')");
            // Invoice A: 2 × 10 gives net 20, VAT 4 and gross 24. These are the figures the
            // view/amend totals and the posting of A are checked against.
            invoiceA = Invoice(false, 2, 10, "4000");
            // Credit note B: 1 × 5 gives net 5, VAT 1 and gross 6. Most posting assertions below
            // expect these amounts.
            creditB = Invoice(true, 1, 5, "4000");
        }

        /// <summary>
        /// Runs after every test, including failed ones. Open forms and the shell are disposed
        /// first, then the reports folder is deleted, then the culture and the connection string
        /// are put back.
        /// </summary>
        public void Dispose()
        {
            // The filter skips forms that a test already closed. The journal and edit-postings
            // screens are closed, and so disposed, once they balance.
            foreach (Form form in forms.Where(f => !f.IsDisposed))
            {
                form.Dispose();
            }
            if (shell != null)
            {
                shell.Dispose();
            }
            if (folder != null)
            {
                // The recursive delete also removes the placeholder report file and anything else
                // written into the folder.
                Directory.Delete(folder, true);
            }
            CultureInfo.CurrentCulture = culture;
            XpoDefault.ConnectionString = saved;
        }

        // The reports folder of the setting "Reports Path", holding the named report.
        private void Report(string name)
        {
            // A GUID in "N" format gives each test its own folder under the temp path. Two tests
            // therefore never share a Reports Path.
            folder = Path.Combine(Path.GetTempPath(), "norneren-reports-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The file holds only the word "report" and is not a real report. The tests check only
            // that its file name appears in the words of a closed window.
            File.WriteAllText(Path.Combine(folder, name), "report");
            // The "Reports Path" setting is inserted rather than updated. The screens then find
            // the placeholder file under this folder by its name.
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Reports Path', @p0)", folder);
        }

        /// <summary>
        /// Inserts one authorised, printable, unposted header for the seeded customer, in GBP with
        /// Email transmission, and one line at VAT code 1. The line's figures are computed here:
        /// net = qty × price, VAT = net × 0.2 and gross = net × 1.2. For 2 × 10 that is 20, 4 and
        /// 24. The 0.2 is written out here to match the 20 percent seeded for VAT code 1. Returns
        /// the new SI_ID.
        /// </summary>
        private int Invoice(bool credit, double qty, double price, string nominal)
        {
            // @p0 is used for both SI_Date and Due_Date, so every seeded document is due on its
            // own date. InvoiceTo and DeliverTo are the customer, with contact ID 0.
            int si = Id("INSERT INTO tblSalesInvoiceHeaders (SI_Date, Due_Date, InvoiceTo_Type, InvoiceTo_ID, InvoiceToContact_ID, DeliverTo_Type, DeliverTo_ID, DeliverToContact_ID, "
                + "SI_Company, Credit_Note, SI_Authorised, Able_To_Print, Cancelled, Carriage_Charged, Carriage_Cost, Posted_To_Sales_Ledger, Private, PO_No, Reference, Currency, Transport_Method, Transmission_Method) "
                + "VALUES (@p0, @p0, 'Company', @p1, 0, 'Company', @p1, 0, @p1, @p2, 1, 1, 0, 0, 0, 0, 0, 'PO-7', 'REF', 'GBP', '', 'Email')", new DateTime(2024, 5, 10), alpha, credit);
            // SOD_ID 0 links the line to no sales-order line. Tests that need such a link update
            // the line afterwards.
            Sql("INSERT INTO tblSalesInvoiceDetails (SI_ID, Line_No, Qty, Unit_Price, Net_Price, VAT_Code, VAT_Amount, Gross_Value, Nominal_Code, Product_Code, Description, SOD_ID) "
                + "VALUES (@p0, 1, @p1, @p2, @p3, 1, @p4, @p5, @p6, 'P1', 'Widget', 0)", si, qty, price, qty * price, qty * price * 0.2, qty * price * 1.2, nominal);
            return si;
        }

        /// <summary>
        /// Appends a SELECT of SCOPE_IDENTITY() to the same batch. The value returned is therefore
        /// the identity generated by this INSERT in this scope, and not one generated by a trigger.
        /// </summary>
        private static int Id(string sql, params object[] values)
        {
            return Convert.ToInt32(Sql(sql + "; SELECT CAST(SCOPE_IDENTITY() AS int)", values));
        }

        /// <summary>
        /// Opens a screen the way a user does: a new shell is shown, the named drop-down item of
        /// the named top-level menu is clicked, and 300 ms of pumping lets the screen load.
        /// </summary>
        private T Open<T>(string menu, string item) where T : Form
        {
            shell = new frmShell();
            shell.Show();
            ((ToolStripMenuItem)((ToolStripMenuItem)shell.MainMenuStrip.Items[menu]).DropDownItems[item]).PerformClick();
            Pump(300);
            // Single() fails unless the shell has exactly one MDI child. A screen that did not
            // open, or that opened two windows, fails here.
            return (T)shell.MdiChildren.Single();
        }

        /// <summary>
        /// Used for screens with no menu entry. The form is recorded for Dispose, shown modelessly,
        /// and given 200 ms of pumping so that its Load work has run before controls are read.
        /// </summary>
        private T Show<T>(T form) where T : Form
        {
            forms.Add(form);
            form.Show();
            Pump(200);
            return form;
        }

        // One of the shell's record buttons (recordToolStrip), acting on the screen in front.
        private void Record(string verb)
        {
            ((ToolStrip)shell.Controls["recordToolStrip"]).Items["record" + verb + "Button"].PerformClick();
        }

        /// <summary>
        /// The tests run on the UI thread, so nothing else drains the message queue. DoEvents runs
        /// pending BeginInvoke calls, timers and paints, and the 20 ms sleep keeps the loop from
        /// spinning. The wait can overrun the given time by one sleep and one DoEvents.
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

        private static T Field<T>(object screen, string name)
        {
            // Reads a public or non-public instance field, so designer-generated private controls
            // can be reached. GetField returns null for a wrong name, which ends in a
            // NullReferenceException here. Private fields declared on a base class are not found,
            // and a field of another type ends in an InvalidCastException.
            return (T)screen.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(screen);
        }

        private static string Words(DialogWatch watch)
        {
            // The texts of all closed windows are joined in the order they closed, with " // "
            // between them. Contains can then find a message in any of them, and StartsWith checks
            // the first one.
            return string.Join(" // ", watch.Closed.Select(d => d.Words));
        }

        private static double Number(string sql, params object[] values)
        {
            object o = Sql(sql, values);
            // SQL SUM over no rows returns NULL, which arrives as DBNull and becomes 0 here.
            // "Nothing posted" and "posted to zero" both read 0.0. COUNT results are doubles too,
            // hence expectations such as 1.0.
            return o == null || o == DBNull.Value ? 0 : Convert.ToDouble(o);
        }

        // ------------------------------------------------------------------ opening and posting

        [Fact]
        public void PreviewReprintOpensTheNewestInvoiceAndPostsItToTheLedger()
        {
            // B was made out to another company picked with the button.
            Sql("UPDATE tblSalesInvoiceHeaders SET InvoiceTo_Type = 'Select Other Company (Use button >)' WHERE SI_ID = @p0", creditB);
            // The menu opens the preview screen on the highest SI_ID, which is credit note B.
            var screen = Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            Assert.Equal("ralvimexViewAmendInvoices", screen.Tag);
            Assert.Equal(creditB.ToString(), Field<TextBox>(screen, "txtSalesInvoiceNo").Text);
            // With the "Select Other Company" type, the organisation box still shows the name of
            // B's company.
            Assert.Equal("Alpha Metals", Field<TextBox>(screen, "txtOrganisation").Text);
            Assert.Equal(5.0, Convert.ToDouble(Field<TextBox>(screen, "txtNetTotal").Text));

            using (new DialogWatch())
            {
                // The watch closes any message boxes that posting raises, so the click returns and
                // the database can be read.
                Field<Button>(screen, "btnPostToSL").PerformClick();
                Pump(300);
            }
            // A credit note posts with the invoice's own sign: net to the line's nominal, VAT to the control account.
            Assert.Equal(5.0, Number("SELECT SUM(Value) FROM tblNominalTransactions WHERE Reference = @p0 AND Account_ID = '4000' AND Type = 'SC'", creditB.ToString()));
            Assert.Equal(1.0, Number("SELECT SUM(Value) FROM tblNominalTransactions WHERE Reference = @p0 AND Account_ID = 'E500'", creditB.ToString()));
            // The VAT entry names the invoice line and its analysis code, as the net entry does.
            Assert.Equal(1.0, Number("SELECT COUNT(*) FROM tblNominalTransactions n JOIN tblSalesInvoiceDetails d ON d.Detail_ID = n.Sales_Invoice_Detail_ID "
                + "WHERE n.Reference = @p0 AND n.Account_ID = 'E500' AND d.SI_ID = @p1 AND n.Analysis_Code IS NOT NULL", creditB.ToString(), creditB));
            // Every entry is filed under that company.
            Assert.Equal(Number("SELECT COUNT(*) FROM tblNominalTransactions WHERE Reference = @p0", creditB.ToString()),
                Number("SELECT COUNT(*) FROM tblNominalTransactions WHERE Reference = @p0 AND Company_Contact_Personnel = 'Company' AND Company_Contact_Personnel_ID = @p1", creditB.ToString(), alpha));
            // Un-posting takes them back.
            using (new DialogWatch())
            {
                Field<Button>(screen, "btnUnpostToSL").PerformClick();
                Pump(300);
            }
            // A count of 0 over the whole reference shows that no entry is left behind after
            // unposting.
            Assert.Equal(0.0, Number("SELECT COUNT(*) FROM tblNominalTransactions WHERE Reference = @p0", creditB.ToString()));
        }

        // A credit note to a typed address posts against its own company, and un-posting takes those entries back.
        [Fact]
        public void UnpostingACreditNoteToATypedAddressTakesBackItsPostings()
        {
            // With a typed address InvoiceTo_ID is 0, but SI_Company still holds the customer.
            Sql("UPDATE tblSalesInvoiceHeaders SET InvoiceTo_Type = 'Use Typed Address', InvoiceTo_ID = 0, Typed_Address_Invoice = 'Unit 4' WHERE SI_ID = @p0", creditB);
            var screen = Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            using (new DialogWatch())
            {
                Field<Button>(screen, "btnPostToSL").PerformClick();
                Pump(300);
            }
            // Two entries, the net and the VAT entries seen in the first test, must carry the
            // customer's ID even though InvoiceTo_ID is 0.
            Assert.Equal(2.0, Number("SELECT COUNT(*) FROM tblNominalTransactions WHERE Reference = @p0 AND Company_Contact_Personnel = 'Company' AND Company_Contact_Personnel_ID = @p1", creditB.ToString(), alpha));
            using (new DialogWatch())
            {
                Field<Button>(screen, "btnUnpostToSL").PerformClick();
                Pump(300);
            }
            Assert.Equal(0.0, Number("SELECT COUNT(*) FROM tblNominalTransactions WHERE Reference = @p0", creditB.ToString()));
        }

        // A carriage cost kept on an invoice whose carriage is not charged is not posted, nor added to the ledger entry.
        [Fact]
        public void PostingLeavesCarriageThatIsNotChargedOutOfTheSalesLedger()
        {
            // The cost is 10, but Carriage_Charged stays 0 as seeded.
            Sql("UPDATE tblSalesInvoiceHeaders SET Carriage_Cost = 10 WHERE SI_ID = @p0", creditB);
            // With this setting present, posting also writes an entry to the sales ledger control
            // account C100.
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Sales Ledger Control Account', 'C100')");
            var screen = Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            using (new DialogWatch())
            {
                Field<Button>(screen, "btnPostToSL").PerformClick();
                Pump(300);
            }
            // -6 is the negative of B's gross (net 5 + VAT 1), with nothing added for the carriage
            // cost of 10.
            Assert.Equal(-6.0, Number("SELECT SUM(Value) FROM tblNominalTransactions WHERE Reference = @p0 AND Account_ID = 'C100'", creditB.ToString()));
            // The entries balance: +5 on 4000, +1 on E500 and -6 on C100 sum to 0.
            Assert.Equal(0.0, Number("SELECT SUM(Value) FROM tblNominalTransactions WHERE Reference = @p0", creditB.ToString()));
        }

        [Fact]
        public void PostingRefusesALineWithoutANominalCode()
        {
            // An empty string, not NULL, is the missing nominal code here.
            Sql("UPDATE tblSalesInvoiceDetails SET Nominal_Code = '' WHERE SI_ID = @p0", creditB);
            var screen = Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            using (var watch = new DialogWatch())
            {
                Field<Button>(screen, "btnPostToSL").PerformClick();
                Pump(300);
                Assert.Contains("Please enter a Nominal Code for every line item first!", Words(watch));
            }
            // The count covers the whole table and must be 0: the refusal comes before any entry
            // is written.
            Assert.Equal(0.0, Number("SELECT COUNT(*) FROM tblNominalTransactions"));
        }

        // ------------------------------------------------------------------ record buttons

        [Fact]
        public void ShellRecordButtonsStepThroughTheInvoicesAndSaveAnEditedHeaderOnTheWay()
        {
            var screen = Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            TextBox number = Field<TextBox>(screen, "txtSalesInvoiceNo");
            // The PO is changed on B without any explicit save. Moving to another record is what
            // writes it.
            Field<TextBox>(screen, "txtPONo").Text = "PO-NEW";
            using (new DialogWatch())
            {
                Record("First");
            }
            // First moves to the lowest SI_ID, A, and the edited PO of B is in the database by
            // then.
            Assert.Equal(invoiceA.ToString(), number.Text);
            Assert.Equal("PO-NEW", Sql("SELECT PO_No FROM tblSalesInvoiceHeaders WHERE SI_ID = @p0", creditB));
            Record("Next");
            Assert.Equal(creditB.ToString(), number.Text);
            // Next on the last record stays on B.
            Record("Next");
            Assert.Equal(creditB.ToString(), number.Text);
            Record("Previous");
            Assert.Equal(invoiceA.ToString(), number.Text);
            // After Previous, A shows its own PO, so the edited text was not carried over to the
            // next record.
            Assert.Equal("PO-7", Field<TextBox>(screen, "txtPONo").Text);
        }

        // ------------------------------------------------------------------ delete

        [Theory]
        [InlineData("Cancel", 1)]
        [InlineData("OK", 0)]
        public void DeleteRemovesTheInvoiceAndItsLinesOnlyWhenConfirmed(string answer, int left)
        {
            var screen = Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            // The answer goes only to untitled windows whose words contain "DELETE", the
            // confirmation box, and uses the theory's button. Cancel leaves 1 row and OK leaves 0.
            using (var watch = new DialogWatch(w => w.Text == "" && DialogWatch.WordsOf(w).Contains("DELETE") ? answer : null))
            {
                // deleteCurrentRecord is called directly and acts on the current record, B.
                screen.deleteCurrentRecord();
                Assert.Contains("DELETE this Record?", Words(watch));
            }
            Assert.Equal(left, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblSalesInvoiceHeaders WHERE SI_ID = @p0", creditB)));
            // The lines are counted separately: OK removes them together with the header, and
            // Cancel keeps both.
            Assert.Equal(left, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblSalesInvoiceDetails WHERE SI_ID = @p0", creditB)));
            // A is untouched in both cases.
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblSalesInvoiceHeaders WHERE SI_ID = @p0", invoiceA)));
        }

        // ------------------------------------------------------------------ authorise

        [Fact]
        public void AuthoriseTogglesWithAHistoryRowAndATbaLinePutsTheInvoiceOnHold()
        {
            var screen = Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            Button authorise = Field<Button>(screen, "btnAuthorise");
            // B is seeded as authorised, so the button offers "Unauthorise".
            Assert.Equal("Unauthorise", authorise.Text);
            authorise.PerformClick();
            Assert.False(Convert.ToBoolean(Sql("SELECT SI_Authorised FROM tblSalesInvoiceHeaders WHERE SI_ID = @p0", creditB)));
            // The toggle also writes a history row of type "Unauthorised" for B to
            // tblAuthorisationTransactions.
            Assert.Equal("Unauthorised", Sql("SELECT Transaction_Type FROM tblAuthorisationTransactions WHERE Authorised_Object_ID = @p0", creditB));
            Assert.Equal("Authorise", authorise.Text);

            // TBA is set in the database only. moveFirst then moveLast reload B, so the screen
            // sees the flag.
            Sql("UPDATE tblSalesInvoiceDetails SET TBA = 1 WHERE SI_ID = @p0", creditB);
            screen.moveFirst();
            screen.moveLast();
            using (var watch = new DialogWatch())
            {
                authorise.PerformClick();
                Assert.Contains("Invoice has TBA set on a line!", Words(watch));
            }
            Assert.False(Convert.ToBoolean(Sql("SELECT SI_Authorised FROM tblSalesInvoiceHeaders WHERE SI_ID = @p0", creditB)));
            // The refusal does more than leave B unauthorised: it also puts the invoice on hold.
            Assert.True(Convert.ToBoolean(Sql("SELECT Invoice_On_Hold FROM tblSalesInvoiceHeaders WHERE SI_ID = @p0", creditB)));
        }

        // ------------------------------------------------------------------ print

        [Fact]
        public void PrintingShowsTheCreditNoteReportAndRecordsItAsPrintedWhenConfirmed()
        {
            Report("CrystalReportCreditNote.rpt");
            var screen = Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            // Every frmYesNo is answered Yes. The confirmation answered here is what lets the
            // print be recorded.
            using (var watch = new DialogWatch(w => w is frmYesNo ? "Yes" : null))
            {
                screen.printInvoice();
                Assert.Contains("CrystalReportCreditNote.rpt", Words(watch));
                // The selection formula names B's SI_ID, so the report is restricted to this
                // document.
                Assert.Contains("{tblSalesInvoiceHeaders.SI_ID} = " + creditB, Words(watch));
            }
            Assert.True(Convert.ToBoolean(Sql("SELECT Invoice_Printed FROM tblSalesInvoiceHeaders WHERE SI_ID = @p0", creditB)));
            // One printing makes exactly one transmission row for B.
            Assert.Equal(1.0, Number("SELECT COUNT(*) FROM tblTransmissionTransactions WHERE Transmission_Object_ID = @p0", creditB));
        }

        // ------------------------------------------------------------------ e-mail

        [Fact]
        public void ShellEmailAttachesTheCreditNoteAndRefusesAnInvoiceNotAbleToPrint()
        {
            Report("CrystalReportCreditNote.rpt");
            // A is made carriage-charged while its seeded Carriage_Cost stays 0. The test expects
            // this to fail the Able To Print requirement when A is e-mailed.
            Sql("UPDATE tblSalesInvoiceHeaders SET Carriage_Charged = 1 WHERE SI_ID = @p0", invoiceA);
            Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            using (var watch = new DialogWatch())
            {
                // On B, the shell's Email button opens frmSendEmail, matched by type name, whose
                // words name the credit note being attached.
                Record("Email");
                Assert.Contains(watch.Closed, c => c.Window.GetType().Name == "frmSendEmail" && c.Words.Contains("Sales Credit Note " + creditB + " Attached"));
                Record("First");
                Record("Email");
                // The refusal for A is the last window closed. The count below shows that no
                // second e-mail window was opened for A.
                Assert.Contains("Please make sure invoice meets the requirements for 'Able To Print' first.", watch.Closed.Last().Words);
                Assert.Equal(1, watch.Closed.Count(c => c.Window.GetType().Name == "frmSendEmail"));
            }
        }

        // ------------------------------------------------------------------ search and typed number

        [Fact]
        public void TypedNumberAndSearchLoadTheChosenInvoiceAndAnEmptyNumberIsRefused()
        {
            var screen = Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            TextBox number = Field<TextBox>(screen, "txtSalesInvoiceNo");
            // The answer types A's number into the text-input box and presses OK.
            using (new DialogWatch(w =>
            {
                if (w is Common_Code.frmSimpleTextInput input)
                {
                    input.txtText.Text = invoiceA.ToString();
                    return "OK";
                }
                return null;
            }))
            {
                Field<Button>(screen, "btnGotoPO").PerformClick();
            }
            // The typed number loads A.
            Assert.Equal(invoiceA.ToString(), number.Text);
            using (var watch = new DialogWatch())
            {
                // With a plain watch the input box is closed with nothing typed. The empty number
                // is refused and the screen stays on A.
                Field<Button>(screen, "btnGotoPO").PerformClick();
                Assert.Contains("Sales Invoice does not exist!", Words(watch));
            }
            Assert.Equal(invoiceA.ToString(), number.Text);
            using (new DialogWatch(w =>
            {
                // In the search window, the row holding B's SI_ID is found and the grid's
                // double-click handler is called directly, as a user's pick would do.
                if (w is frmSearchRalvimexSalesInvoices search)
                {
                    DataGridView grid = Field<DataGridView>(search, "dgvQuotes");
                    int row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["SI_ID"].Value) == creditB.ToString()).Index;
                    CallOn(search, "dgvContacts_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, row));
                }
                return null;
            }))
            {
                Field<Button>(screen, "btnSearch").PerformClick();
            }
            Assert.Equal(creditB.ToString(), number.Text);

            // The funnel narrows the list to this invoice's recipient, and a second press lifts it.
            int beta = Id("INSERT INTO tblCompanies (Company_Name, Account_Active) VALUES ('Beta plc', 1)");
            // This invoice, for another company with a later date, must not pass the recipient
            // filter.
            Id("INSERT INTO tblSalesInvoiceHeaders (SI_Date, InvoiceTo_Type, InvoiceTo_ID, SI_Company, Private) VALUES (@p0, 'Company', @p1, @p1, 0)", new DateTime(2024, 5, 11), beta);
            // The list is read from the search form that the screen keeps in its
            // searchSalesInvoices field, which is the one the funnel filters.
            DataGridView list = Field<DataGridView>(Field<frmSearchRalvimexSalesInvoices>(screen, "searchSalesInvoices"), "dgvQuotes");
            using (new DialogWatch())
            {
                Field<Button>(screen, "btnLookupSalesInvoiceRecipient").PerformClick();
                // Only the customer's two documents remain, with the higher SI_ID (B) first.
                Assert.Equal(new[] { creditB, invoiceA }, list.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells["SI_ID"].Value)));
                Field<Button>(screen, "btnLookupSalesInvoiceRecipient").PerformClick();
                // A second press lifts the filter, and all three headers are listed again.
                Assert.Equal(3, list.Rows.Count);
            }
        }

        // ------------------------------------------------------------------ packing notes

        [Fact]
        public void PackingNotePrintsForTheDeliveryContactAndIsRefusedWithoutOne()
        {
            Report("CrystalReportDeliveryNote.rpt");
            // The contact is linked to the customer through tblContacts_Companies, so it appears
            // in the delivery-contact list after "None".
            int contact = Id("INSERT INTO tblContacts (Fornames, Surname) VALUES ('Dan', 'Hay')");
            Sql("INSERT INTO tblContacts_Companies (Company_ID, Contact_ID) VALUES (@p0, @p1)", alpha, contact);
            var screen = Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            ComboBox deliveryContact = Field<ComboBox>(screen, "cmbDeliveryContact");
            using (var watch = new DialogWatch(w => w is frmYesNo ? "Yes" : null))
            {
                // "None", then the company's contact, chosen as a user would.
                deliveryContact.SelectedIndex = 0;
                Field<Button>(screen, "btnPrintPackingNote").PerformClick();
                // The refusal is the first window closed, so StartsWith can check it.
                Assert.StartsWith("Please select a Deliver To Contact.", Words(watch));
                deliveryContact.SelectedIndex = 1;
                Field<Button>(screen, "btnPrintPackingNote").PerformClick();
                Assert.Contains("CrystalReportDeliveryNote.rpt", Words(watch));
                Assert.Contains("{tblSalesInvoiceHeaders.SI_ID} = " + creditB, Words(watch));
                // Moving to First inside the watch saves B while any save messages are still
                // answered. Packing_Note_Printed is then read from the database.
                Record("First");
            }
            Assert.True(Convert.ToBoolean(Sql("SELECT Packing_Note_Printed FROM tblSalesInvoiceHeaders WHERE SI_ID = @p0", creditB)));
            // One transmission row is recorded for the packing note.
            Assert.Equal(1.0, Number("SELECT COUNT(*) FROM tblTransmissionTransactions WHERE Transmission_Object_ID = @p0", creditB));
        }

        // ------------------------------------------------------------------ labels

        [Fact]
        public void LabelsAreSavedForEachLineNotInvoiceOnlyUnderOnePrintId()
        {
            Report("CrystalReportLabelSI.rpt");
            // A second line, number 2, flagged Invoice_Only, is added to B.
            Sql("INSERT INTO tblSalesInvoiceDetails (SI_ID, Line_No, Qty, Unit_Price, Net_Price, VAT_Code, VAT_Amount, Gross_Value, Nominal_Code, Product_Code, Description, SOD_ID, Invoice_Only) "
                + "VALUES (@p0, 2, 1, 1, 1, 1, 0.2, 1.2, '4000', 'C1', 'Carriage', 0, 1)", creditB);
            var screen = Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            using (var watch = new DialogWatch())
            {
                Field<Button>(screen, "btnPrintLabel").PerformClick();
                // The label-type window shows the label report's file name.
                Assert.Contains(watch.Closed, c => c.Window is frmInvoicing.frmSelectLabelType && c.Words.Contains("CrystalReportLabelSI.rpt"));
            }
            Assert.Equal(creditB + "/1", Sql("SELECT Packing_Note_String FROM tblSalesInvoiceLabelPrintData WHERE SI_ID = @p0", creditB));
            Assert.Equal(1.0, Number("SELECT COUNT(*) FROM tblSalesInvoiceLabelPrintData"));
            // The label row carries the customer's company name.
            Assert.Equal("Alpha Metals", Sql("SELECT Customer_Name FROM tblSalesInvoiceLabelPrintData"));
        }

        // ------------------------------------------------------------------ C of C

        [Fact]
        public void CertificateOfConformityIsRaisedOnceAndOpenedForThatRecord()
        {
            var screen = Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            // The first press raises the C of C record and the second finds the existing one.
            // Pumping lets both detail forms open.
            Field<Button>(screen, "btnViewRaiseCC").PerformClick();
            Field<Button>(screen, "btnViewRaiseCC").PerformClick();
            Pump(200);
            int cc = Convert.ToInt32(Sql("SELECT CC_ID FROM tblSalesInvoiceCCDetails WHERE SI_ID = @p0", creditB));
            Assert.Equal(cc.ToString(), Field<TextBox>(screen, "txtCCNo").Text);
            // Two presses leave exactly one C of C row.
            Assert.Equal(1.0, Number("SELECT COUNT(*) FROM tblSalesInvoiceCCDetails"));
            // Two detail forms are open, and both are for the same ccID.
            Assert.Equal(new[] { cc, cc }, shell.MdiChildren.OfType<frmInvoicing.frmSalesInvoiceCCDetails>().Select(f => Field<int>(f, "ccID")).ToArray());
        }

        // ------------------------------------------------------------------ linked production orders

        [Fact]
        public void ProductionOrdersOfTheLastSixMonthsLinkToTheInvoiceLineAndAreListedAsLinked()
        {
            // This order is dated 10 days ago, inside the six-month window. The next one is a year
            // old and outside it.
            int recent = Id("INSERT INTO tblProductionOrderHeaders (PRO_Date, Product_Code, Man_Qty, Qty_Complete) VALUES (@p0, 'P1', 5, 5)", DateTime.Today.AddDays(-10));
            Id("INSERT INTO tblProductionOrderHeaders (PRO_Date, Product_Code, Man_Qty, Qty_Complete) VALUES (@p0, 'P1', 5, 5)", DateTime.Today.AddYears(-1));
            // This is B's only line. The link row must pair it with B's SI_ID.
            int detail = Convert.ToInt32(Sql("SELECT Detail_ID FROM tblSalesInvoiceDetails WHERE SI_ID = @p0", creditB));
            var screen = Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            int[] listed = null;
            // In the link window, the listed PRO_IDs are recorded, the first row is ticked and
            // Link is pressed. Since only the recent order is listed, row 0 is that order.
            using (new DialogWatch(w =>
            {
                if (w is frmInvoicing.frmLinkProductionOrderToInvoice link)
                {
                    DataGridView grid = Field<DataGridView>(link, "dgvPRO");
                    listed = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToInt32(r.Cells["PRO_ID"].Value)).ToArray();
                    grid.Rows[0].Cells["selectColumn"].Value = true;
                    Field<Button>(link, "btnLink").PerformClick();
                }
                return null;
            }))
            {
                Field<ToolStripMenuItem>(screen, "linkDetailToProductionOrdersToolStripMenuItem").PerformClick();
            }
            Assert.Equal(new[] { recent }, listed);
            Assert.Equal(recent, Convert.ToInt32(Sql("SELECT PRO_ID FROM tblSalesInvoiceLinkProductionOrder WHERE SI_ID = @p0 AND Detail_ID = @p1", creditB, detail)));
            int[] shown = null;
            using (new DialogWatch(w =>
            {
                if (w is frmInvoicing.frmViewLinkedProOrders view)
                {
                    // The view window lists the linked orders. New-row placeholders are skipped,
                    // as in the link window.
                    shown = Field<DataGridView>(view, "dgvLinked").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToInt32(r.Cells["PRO_ID"].Value)).ToArray();
                }
                return null;
            }))
            {
                Field<ToolStripMenuItem>(screen, "viewLinkedProductionOrdersToolStripMenuItem").PerformClick();
            }
            Assert.Equal(new[] { recent }, shown);
        }

        // ------------------------------------------------------------------ view/amend list

        // Filters: the date range (its last day included), and the customer picked through the lookup.
        [Fact]
        public void ViewAmendListsInvoicesAndTakesCreditNotesOffTheTotals()
        {
            int beta = Id("INSERT INTO tblCompanies (Company_Name, Is_Customer, Account_Active) VALUES ('Beta Tools', 1, 1)");
            // A third invoice, moved to the second company and a later date beyond the range end.
            int betaInvoice = Invoice(false, 1, 7, "4000");
            Sql("UPDATE tblSalesInvoiceHeaders SET SI_Date = @p0, InvoiceTo_ID = @p1, SI_Company = @p1 WHERE SI_ID = @p2", new DateTime(2024, 6, 1), beta, betaInvoice);
            var screen = Open<frmInvoicingViewAmendSalesInvoices>("invoicingToolStripMenuItem", "viewAmendSalesInvoicesToolStripMenuItem");
            Field<CheckBox>(screen, "cbDateRange").Checked = true;
            Field<DateTimePicker>(screen, "dtpFrom").Value = new DateTime(2024, 5, 1);
            Field<DateTimePicker>(screen, "dtpTo").Value = new DateTime(2024, 5, 10);
            Field<Button>(screen, "btnRefreshFilter").PerformClick();
            DataGridView grid = Field<DataGridView>(screen, "dgvSalesInvoice");
            Func<int[]> listed = () => grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells["SI_ID"].Value)).ToArray();
            // The date range lists A and then B, in ascending SI_ID, and leaves out the third
            // invoice.
            Assert.Equal(new[] { invoiceA, creditB }, listed());
            Assert.Equal("Alpha Metals", grid.Rows[0].Cells["Customer_Name"].Value);
            // The credit note is taken off the totals: net 20 - 5 = 15 and gross 24 - 6 = 18,
            // shown as "15.00" and "18.00".
            Assert.Equal((20.0 - 5.0).ToString("N2"), Field<TextBox>(screen, "txtNetTotal").Text);
            Assert.Equal((24.0 - 6.0).ToString("N2"), Field<TextBox>(screen, "txtGrossTotal").Text);

            // The date filter is turned off, and the customer filter is set through the company
            // lookup, which PickingCompany answers.
            Field<CheckBox>(screen, "cbDateRange").Checked = false;
            using (PickingCompany(beta))
            {
                Field<Button>(screen, "btnSelectCustomer").PerformClick();
            }
            // Carriage ticked with no cost given counts as none.
            Sql("UPDATE tblSalesInvoiceHeaders SET Carriage_Charged = 1, Carriage_Cost = NULL WHERE SI_ID = @p0", betaInvoice);
            Field<Button>(screen, "btnRefreshFilter").PerformClick();
            Assert.Equal(new[] { betaInvoice }, listed());
            // The net total is 7.00, the line's 1 × 7, with nothing added for the null carriage
            // cost.
            Assert.Equal(7.0.ToString("N2"), Field<TextBox>(screen, "txtNetTotal").Text);
        }

        // ------------------------------------------------------------------ view/amend authorise and post

        [Fact]
        public void ViewAmendAuthorisesAndPostsOnlyTheTickedInvoices()
        {
            // Both documents become unauthorised, so both pass the unauthorised filter.
            Sql("UPDATE tblSalesInvoiceHeaders SET SI_Authorised = 0");
            var screen = Open<frmInvoicingViewAmendSalesInvoices>("invoicingToolStripMenuItem", "viewAmendSalesInvoicesToolStripMenuItem");
            DataGridView grid = Field<DataGridView>(screen, "dgvSalesInvoice");
            Field<CheckBox>(screen, "cbDateRange").Checked = false;
            Field<RadioButton>(screen, "rbUnauthorised").Checked = true;
            Field<Button>(screen, "btnRefreshFilter").PerformClick();
            Assert.Equal(2, grid.Rows.Count);
            // Row 0 is A, since this list is in ascending SI_ID.
            grid.Rows[0].Cells["S"].Value = true;
            using (new DialogWatch(w => w is frmYesNo ? "Yes" : null))
            {
                Field<Button>(screen, "btnAuthorise").PerformClick();
            }
            // After authorising, the refreshed list holds only B, and A is authorised in the
            // database.
            Assert.Equal(new[] { creditB }, grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells["SI_ID"].Value)).ToArray());
            Assert.True(Convert.ToBoolean(Sql("SELECT SI_Authorised FROM tblSalesInvoiceHeaders WHERE SI_ID = @p0", invoiceA)));

            // Only authorised invoices already printed or e-mailed wait for posting.
            Sql("INSERT INTO tblTransmissionTransactions (Transmission_Object, Transmission_Object_ID, Transaction_Type) VALUES ('SalesInvoice', @p0, 'Printed')", invoiceA);
            // Only A is listed: B is still unauthorised, and A has the Printed transmission row
            // inserted above.
            Field<RadioButton>(screen, "rbNotPSL").Checked = true;
            Field<Button>(screen, "btnRefreshFilter").PerformClick();
            Assert.Equal(invoiceA, Convert.ToInt32(grid.Rows.Cast<DataGridViewRow>().Single().Cells["SI_ID"].Value));
            grid.Rows[0].Cells["S"].Value = true;
            using (new DialogWatch(w => w is frmYesNo ? "Yes" : null))
            {
                Field<Button>(screen, "btnPostSL").PerformClick();
            }
            // -20 is A's net posted to 4000 with type SI. B is not posted at all.
            Assert.Equal(-20.0, Number("SELECT SUM(Value) FROM tblNominalTransactions WHERE Reference = @p0 AND Account_ID = '4000' AND Type = 'SI'", invoiceA.ToString()));
            Assert.Equal(0.0, Number("SELECT COUNT(*) FROM tblNominalTransactions WHERE Reference = @p0", creditB.ToString()));
        }

        // ------------------------------------------------------------------ transmit

        [Fact]
        public void TransmitSendsTheTickedInvoicesOfOneCustomerInOneEmail()
        {
            Report("CrystalReportCreditNote.rpt");
            // A second placeholder in the same folder, so both the invoice and the credit-note
            // reports exist.
            File.WriteAllText(Path.Combine(folder, "CrystalReportInvoice.rpt"), "report");
            // A third invoice for the same customer, which is left unticked.
            int other = Invoice(false, 1, 7, "4000");
            var screen = Open<frmInvoicingViewAmendSalesInvoices>("invoicingToolStripMenuItem", "viewAmendSalesInvoicesToolStripMenuItem");
            Field<CheckBox>(screen, "cbDateRange").Checked = false;
            Field<Button>(screen, "btnRefreshFilter").PerformClick();
            DataGridView grid = Field<DataGridView>(screen, "dgvSalesInvoice");
            foreach (DataGridViewRow row in grid.Rows)
            {
                // Every row except the third invoice is ticked.
                row.Cells["S"].Value = Convert.ToInt32(row.Cells["SI_ID"].Value) != other;
            }
            using (var watch = new DialogWatch(w => w is frmYesNo ? "Yes" : null))
            {
                Field<Button>(screen, "btnTransmit").PerformClick();
                // Single means exactly one e-mail window for the two ticked documents of one
                // customer. It carries one attachment for each document.
                DialogWatch.Seen mail = watch.Closed.Single(c => c.Window.GetType().Name == "frmSendEmail");
                Assert.Equal(2, ((frmSendEmail)mail.Window).messageAttachments.Count);
            }
            // Only the two documents that were sent are marked printed.
            Assert.Equal(2.0, Number("SELECT COUNT(*) FROM tblSalesInvoiceHeaders WHERE Invoice_Printed = 1 AND SI_ID IN (@p0, @p1)", invoiceA, creditB));
            Assert.Equal(0.0, Number("SELECT COUNT(*) FROM tblSalesInvoiceHeaders WHERE Invoice_Printed = 1 AND SI_ID = @p0", other));
        }

        // ------------------------------------------------------------------ contacts and due date

        [Fact]
        public void StoredContactsAreShownAPickedOneIsSavedAndTheDateSetsTheDueDateFromTheTerms()
        {
            // Two contacts of the customer. B is set to invoice the first and deliver to the
            // second.
            int dan = Id("INSERT INTO tblContacts (Fornames, Surname, Tel_Number_Work, Email_Address_Work) VALUES ('Dan', 'Hay', '0111', 'dan@alpha')");
            int eve = Id("INSERT INTO tblContacts (Fornames, Surname, Tel_Number_Work, Email_Address_Work) VALUES ('Eve', 'Ray', '0222', 'eve@alpha')");
            Sql("INSERT INTO tblContacts_Companies (Company_ID, Contact_ID) VALUES (@p0, @p1), (@p0, @p2)", alpha, dan, eve);
            Sql("UPDATE tblSalesInvoiceHeaders SET InvoiceToContact_ID = @p0, DeliverToContact_ID = @p1 WHERE SI_ID = @p2", dan, eve, creditB);
            // With these terms, the test expects the due date to fall 30 days after the invoice
            // date.
            Sql("UPDATE tblCompanies SET Customer_Terms_Start = 'I', Customer_Terms_Type = 'D', Customer_Terms_Length = 30 WHERE Company_ID = @p0", alpha);
            var screen = Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            Assert.Equal(dan, Convert.ToInt32(Field<ComboBox>(screen, "cmbInvoiceToContact").SelectedValue));
            Assert.Equal(eve, Convert.ToInt32(Field<ComboBox>(screen, "cmbDeliveryContact").SelectedValue));
            // The delivery e-mail box shows the work e-mail address of the deliver-to contact.
            Assert.Equal("eve@alpha", Field<TextBox>(screen, "txtDeliveryToEmail").Text);

            Field<DateTimePicker>(screen, "dtpDate").Value = new DateTime(2024, 6, 1);
            // Changing the invoice date recomputes the due date 30 days on.
            Assert.Equal(new DateTime(2024, 7, 1), Field<DateTimePicker>(screen, "dtpDueDate").Value.Date);
            // The invoice-to contact changed through the company's contact lookup.
            using (new DialogWatch(w =>
            {
                // The contact lookup is answered by typing the second contact's surname and
                // pressing Select.
                if (w is frmDirectory.frmSimpleContactLookup lookup)
                {
                    lookup.txtSearch.Text = "Ray";
                    return "Select";
                }
                return null;
            }))
            {
                Field<Button>(screen, "btnDDSalesInvoiceToContact").PerformClick();
                Assert.Equal(eve, Convert.ToInt32(Field<ComboBox>(screen, "cmbInvoiceToContact").SelectedValue));
                // The telephone box follows the picked contact's work number.
                Assert.Equal("0222", Field<TextBox>(screen, "txtSalesInvoiceToTelephone").Text);
                // Moving to First saves B inside the watch. The contacts and the due date are then
                // read from the database.
                Record("First");
            }
            Assert.Equal(eve, Convert.ToInt32(Sql("SELECT InvoiceToContact_ID FROM tblSalesInvoiceHeaders WHERE SI_ID = @p0", creditB)));
            Assert.Equal(eve, Convert.ToInt32(Sql("SELECT DeliverToContact_ID FROM tblSalesInvoiceHeaders WHERE SI_ID = @p0", creditB)));
            Assert.Equal(new DateTime(2024, 7, 1), Convert.ToDateTime(Sql("SELECT Due_Date FROM tblSalesInvoiceHeaders WHERE SI_ID = @p0", creditB)));
        }

        // ------------------------------------------------------------------ organisation lookup

        // A watch that picks the given company in the company search (frmSearchCompanies) as a double-click does.
        private static DialogWatch PickingCompany(int company)
        {
            // Sets the focused grid row to the only row whose Company_ID matches, then calls the
            // double-click handler directly with the view as sender. Single throws unless exactly
            // one row holds the ID. The watch returns null for every window, leaving the window to
            // that handler.
            return new DialogWatch(w =>
            {
                if (w is frmSearchCompanies search)
                {
                    var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(search, "gridView1");
                    view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(r => Convert.ToString(view.GetRowCellValue(r, "Company_ID")) == company.ToString());
                    CallOn(search, "gridView1_DoubleClick", view, EventArgs.Empty);
                }
                return null;
            });
        }

        [Fact]
        public void ALookedUpOrganisationReplacesTheCompanyAndItsAddress()
        {
            // The second company has an address line, which the invoice-to address box must then
            // show.
            int beta = Id("INSERT INTO tblCompanies (Company_Name, Is_Customer, Account_Active, Address_1) VALUES ('Beta Tools', 1, 1, '1 Beta Road')");
            var screen = Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            using (PickingCompany(beta))
            {
                Field<Button>(screen, "btnLookupOrganisation").PerformClick();
                Assert.Equal("Beta Tools", Field<TextBox>(screen, "txtOrganisation").Text);
                Assert.Contains("1 Beta Road", Field<TextBox>(screen, "txtSalesInvoiceToAddress").Text);
                // Moving to First saves the lookup. Both SI_Company and InvoiceTo_ID must then
                // hold the second company.
                Record("First");
            }
            Assert.Equal(beta, Convert.ToInt32(Sql("SELECT SI_Company FROM tblSalesInvoiceHeaders WHERE SI_ID = @p0", creditB)));
            Assert.Equal(beta, Convert.ToInt32(Sql("SELECT InvoiceTo_ID FROM tblSalesInvoiceHeaders WHERE SI_ID = @p0", creditB)));
        }

        // ------------------------------------------------------------------ line edits

        [Fact]
        public void AnEditedQuantityRecomputesTheLineAndTotalsOnceTheGridIsUnlocked()
        {
            // With Base_Price 5, a quantity of 3 is expected to give net 15, VAT 3 and gross 18.
            Sql("UPDATE tblSalesInvoiceDetails SET Base_Price = 5 WHERE SI_ID = @p0", creditB);
            var screen = Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            // The credit note is authorised, so its lines are read-only until the protection is lifted and it is reloaded.
            Field<ToolStripMenuItem>(screen, "disableReadOnlyProtectionOnGridToolStripMenuItem").PerformClick();
            // First then Next reloads B after the protection is lifted, so its lines become
            // editable.
            Record("First");
            Record("Next");
            // The grid control hosts a DataGridView, and the first one found is the line grid.
            DataGridView display = Field<Control>(screen, "gridControl1").Controls.OfType<DataGridView>().First();
            object qty = Field<object>(screen, "itemsQty");
            // The quantity column is the one whose Tag is the same object as the screen's itemsQty
            // field. The == on object compares references.
            display.CurrentCell = display.Rows[0].Cells[display.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == qty).Index];
            // BeginEdit, setting the editing control's text and EndEdit imitate typing, so the
            // screen's edit handlers run.
            display.BeginEdit(true);
            display.EditingControl.Text = "3";
            display.EndEdit();
            // Pumping gives the screen time to recompute the totals before they are read.
            Pump(200);
            Assert.Equal(15.0, Convert.ToDouble(Field<TextBox>(screen, "txtNetTotal").Text));
            Assert.Equal(18.0, Convert.ToDouble(Field<TextBox>(screen, "txtGrossTotal").Text));
            // A double-click on the nominal cell picks the account.
            Sql("INSERT INTO tblNominalAccounts (Nominal_ID, Description, Type, Account_Type) VALUES ('4100', 'Other sales', 'SA', 'P')");
            object nominal = Field<object>(screen, "itemsNominalCode");
            // The current cell is moved to the nominal column before the double-click handler is
            // called.
            display.CurrentCell = display.Rows[0].Cells[display.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == nominal).Index];
            using (new DialogWatch(w =>
            {
                if (w is frmNominalAccounts accounts)
                {
                    accounts.txtSearch.Text = "4100";
                    return "Select";
                }
                return null;
            }))
            {
                CallOn(screen, "gridView1_DoubleClick", display, EventArgs.Empty);
                // Moving to First saves the edited line. Its quantity, VAT and account are then
                // read from the database.
                Record("First");
            }
            Assert.Equal(15.0, Number("SELECT Net_Price FROM tblSalesInvoiceDetails WHERE SI_ID = @p0", creditB));
            Assert.Equal(3.0, Number("SELECT VAT_Amount FROM tblSalesInvoiceDetails WHERE SI_ID = @p0", creditB));
            Assert.Equal("4100", Sql("SELECT Nominal_Code FROM tblSalesInvoiceDetails WHERE SI_ID = @p0", creditB));
        }

        // ------------------------------------------------------------------ un-invoice and blank line

        [Fact]
        public void UnInvoicingALineGivesItBackToItsOrderAndABlankLineCanBeAdded()
        {
            int sod = Id("INSERT INTO tblSalesOrderDetails (Despatched_Qty, Status) VALUES (5, 'Despatched')");
            Sql("UPDATE tblSalesInvoiceDetails SET SOD_ID = @p0 WHERE SI_ID = @p1", sod, invoiceA);
            Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, SI_ID, SI_Line_No, Qty, Qty_Sent) VALUES (@p0, @p1, 1, 2, 2)", sod, invoiceA);
            // A is made unauthorised. It is the record that First shows and the one the un-invoice
            // acts on.
            Sql("UPDATE tblSalesInvoiceHeaders SET SI_Authorised = 0 WHERE SI_ID = @p0", invoiceA);
            var screen = Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            Record("First");
            // The line is ticked through the "Selected" column of the screen's dt table.
            Field<DataTable>(screen, "dt").Rows[0]["Selected"] = true;
            using (var watch = new DialogWatch())
            {
                Field<Button>(screen, "btnUnInvoice").PerformClick();
                Assert.Contains("1 lines uninvoiced!", Words(watch));
            }
            Assert.Equal(0.0, Number("SELECT COUNT(*) FROM tblSalesInvoiceDetails WHERE SI_ID = @p0", invoiceA));
            // The line's quantity goes back to the order line: 5 despatched - 2 = 3.
            Assert.Equal(3.0, Number("SELECT Despatched_Qty FROM tblSalesOrderDetails WHERE Detail_ID = @p0", sod));
            Assert.Equal("Ready For Despatch", Sql("SELECT Status FROM tblSalesOrderDetails WHERE Detail_ID = @p0", sod));
            // The required delivery loses its SI_ID and so no longer points at the invoice.
            Assert.Equal(DBNull.Value, Sql("SELECT SI_ID FROM tblSalesOrderRequiredDeliveries WHERE SOD_ID = @p0", sod));

            // With A now empty, two blank lines are numbered 1 and 2, and both are written to the
            // database straight away.
            Field<Button>(screen, "btnAddBlankLine").PerformClick();
            Field<Button>(screen, "btnAddBlankLine").PerformClick();
            Assert.Equal(new[] { 1, 2 }, Field<DataTable>(screen, "dt").Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["itemsItemNo"])).ToArray());
            Assert.Equal(2.0, Number("SELECT COUNT(*) FROM tblSalesInvoiceDetails WHERE SI_ID = @p0", invoiceA));
        }

        [Fact]
        public void TickedLinesMoveToTheChosenInvoiceAndASwapExchangesHeadersAndLines()
        {
            Sql("UPDATE tblSalesInvoiceHeaders SET SI_Authorised = 0, PO_No = 'PO-B' WHERE SI_ID = @p0", creditB);
            Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SI_ID, SI_Line_No, Qty) VALUES (@p0, 1, 1)", creditB);
            var screen = Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            // The answer picks invoice A in the invoice search by calling its double-click handler
            // on A's row. It is used for both the move and the swap.
            Func<Form, string> pickA = w =>
            {
                if (w is frmSearchRalvimexSalesInvoices search)
                {
                    DataGridView grid = Field<DataGridView>(search, "dgvQuotes");
                    int row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["SI_ID"].Value) == invoiceA.ToString()).Index;
                    CallOn(search, "dgvContacts_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, row));
                }
                return null;
            };
            Field<DataTable>(screen, "dt").Rows[0]["Selected"] = true;
            using (var watch = new DialogWatch(pickA))
            {
                Field<Button>(screen, "btnMoveToOtherInvoice").PerformClick();
                Assert.Contains("1 lines moved to SI-" + invoiceA, Words(watch));
            }
            // A now holds its own line and the moved one, and the required delivery follows the
            // line to A.
            Assert.Equal(2.0, Number("SELECT COUNT(*) FROM tblSalesInvoiceDetails WHERE SI_ID = @p0", invoiceA));
            // This is the only required-delivery row, so the SELECT needs no filter.
            Assert.Equal(invoiceA, Convert.ToInt32(Sql("SELECT SI_ID FROM tblSalesOrderRequiredDeliveries")));

            using (var watch = new DialogWatch(pickA))
            {
                Field<ToolStripMenuItem>(screen, "swapWithAnotherInvoiceToolStripMenuItem").PerformClick();
                Assert.Contains("Swap complete!", Words(watch));
            }
            // The swap exchanges headers: B now carries A's PO, and A carries B's PO and
            // credit-note flag.
            Assert.Equal("PO-7", Sql("SELECT PO_No FROM tblSalesInvoiceHeaders WHERE SI_ID = @p0", creditB));
            Assert.Equal("PO-B", Sql("SELECT PO_No FROM tblSalesInvoiceHeaders WHERE SI_ID = @p0 AND Credit_Note = 1", invoiceA));
            // The lines are exchanged too. B gets the two lines that A held, and A is left with
            // none.
            Assert.Equal(2.0, Number("SELECT COUNT(*) FROM tblSalesInvoiceDetails WHERE SI_ID = @p0", creditB));
            Assert.Equal(0.0, Number("SELECT COUNT(*) FROM tblSalesInvoiceDetails WHERE SI_ID = @p0", invoiceA));
            // After the swap the screen shows A.
            Assert.Equal(invoiceA.ToString(), Field<TextBox>(screen, "txtSalesInvoiceNo").Text);
        }

        // ------------------------------------------------------------------ carriage

        [Fact]
        public void CarriageNeedsAnAmountToPrintAndAddsItsVatToTheGoodsTotals()
        {
            var screen = Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            CheckBox charged = Field<CheckBox>(screen, "cbCarriageCharged");
            TextBox amount = Field<TextBox>(screen, "txtCarriageAmount");
            // Ticking carriage opens the amount for editing and clears Able To Print until an
            // amount is given.
            charged.Checked = true;
            Assert.False(amount.ReadOnly);
            Assert.False(Field<CheckBox>(screen, "cbAbleToPrint").Checked);
            amount.Text = "10";
            // The Leave handler is called directly because setting Text does not raise Leave.
            CallOn(screen, "txtCarriageAmount_Leave", amount, EventArgs.Empty);
            Assert.True(Field<CheckBox>(screen, "cbAbleToPrint").Checked);
            // Goods net is 5 + 10 = 15, and goods VAT is 1 + 10 × 0.2 = 3.
            Assert.Equal(15.0, Convert.ToDouble(Field<TextBox>(screen, "txtGoodsNet").Text));
            Assert.Equal(3.0, Convert.ToDouble(Field<TextBox>(screen, "txtGoodVATTotal").Text));
            // Ticking auto-posted disables adding items.
            Field<CheckBox>(screen, "cbAutoPosted").Checked = true;
            Assert.False(Field<Button>(screen, "btnAddItem").Enabled);
            using (new DialogWatch())
            {
                Record("First");
            }
            // The cost and all three flags must be saved on B by the move to First.
            Assert.Equal(10.0, Number("SELECT Carriage_Cost FROM tblSalesInvoiceHeaders WHERE SI_ID = @p0 AND Carriage_Charged = 1 AND Able_To_Print = 1 AND Auto_Posted = 1", creditB));
        }

        [Fact]
        public void ANewDueDateOnAPostedInvoiceMovesToItsOwnLedgerPostings()
        {
            Sql("UPDATE tblSalesInvoiceHeaders SET Posted_To_Sales_Ledger = 1 WHERE SI_ID = @p0", creditB);
            // Ledger entries on E410 for B (6, type SC) and for A (24, type SI), neither with a
            // due date.
            Sql("INSERT INTO tblNominalTransactions (Account_ID, Date, Value, Reference, Type, Company_Contact_Personnel, Company_Contact_Personnel_ID) VALUES "
                + "('E410', @p0, 6, @p1, 'SC', 'Company', @p2), ('E410', @p0, 24, @p3, 'SI', 'Company', @p2)", new DateTime(2024, 5, 10), creditB.ToString(), alpha, invoiceA.ToString());
            var screen = Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            DateTimePicker due = Field<DateTimePicker>(screen, "dtpDueDate");
            due.Value = new DateTime(2024, 6, 30);
            // The Leave handler is called directly so the new due date is applied. Only postings
            // under B's reference take it, and A's stay NULL.
            CallOn(screen, "dtpDueDate_Leave", due, EventArgs.Empty);
            Assert.Equal(new DateTime(2024, 6, 30), Convert.ToDateTime(Sql("SELECT Due_Date FROM tblNominalTransactions WHERE Reference = @p0", creditB.ToString())));
            Assert.Equal(DBNull.Value, Sql("SELECT Due_Date FROM tblNominalTransactions WHERE Reference = @p0", invoiceA.ToString()));
            // A credit note to another company picked with the button, or to a typed address, is posted against that
            // company as well.
            foreach (var (type, id) in new[] { ("Select Other Company (Use button >)", alpha), ("Use Typed Address", 0) })
            {
                // The loop changes the invoice-to type and ID in the database, then reloads B
                // through loadRecord.
                Sql("UPDATE tblSalesInvoiceHeaders SET InvoiceTo_Type = @p0, InvoiceTo_ID = @p1 WHERE SI_ID = @p2", type, id, creditB);
                CallOn(screen, "loadRecord", creditB.ToString());
                // The due date moves on one day each time, so each assertion proves a fresh write.
                due.Value = due.Value.AddDays(1);
                CallOn(screen, "dtpDueDate_Leave", due, EventArgs.Empty);
                Assert.Equal(due.Value.Date, Convert.ToDateTime(Sql("SELECT Due_Date FROM tblNominalTransactions WHERE Reference = @p0", creditB.ToString())));
            }
        }

        // ------------------------------------------------------------------ advice note

        [Fact]
        public void AdviceNoteMailsTheCreditNoteWithItsSummaryAndMarksNothingWhenNotSent()
        {
            Report("CrystalReportCreditNote.rpt");
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Default Sales Invoice Footer Text', '<p>Regards</p>')");
            Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SI_ID, SI_Line_No, Date_Required) VALUES (@p0, 1, @p1)", creditB, new DateTime(2024, 4, 20));
            int so = Id("INSERT INTO tblSalesOrderHeaders (PO_No) VALUES ('PO-77')");
            int sod = Id("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No) VALUES (@p0, 1)", so);
            Sql("UPDATE tblSalesInvoiceDetails SET SOD_ID = @p0 WHERE SI_ID = @p1", sod, creditB);
            var screen = Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            using (var watch = new DialogWatch())
            {
                Field<Button>(screen, "btnAdviceNote").PerformClick();
                // The plain watch closes the e-mail window without sending it.
                var mail = (frmSendEmail)watch.Closed.Single(c => c.Window is frmSendEmail).Window;
                Assert.Equal("Credit Note Attached", mail.messageSubject);
                // The mail body is a table holding B's number, the order's PO and the required
                // date written in en-GB. The footer setting follows the table.
                Assert.Contains(">" + creditB + "</td>", mail.messageBody);
                Assert.Contains(">PO-77<br> </td>", mail.messageBody);
                Assert.Contains(">20/04/2024<br> </td>", mail.messageBody);
                Assert.Contains("</table><p>Regards</p>", mail.messageBody);
                Assert.Single(mail.messageAttachments);
            }
            // Nothing is marked printed and no transmission row is written for the unsent mail.
            Assert.Equal(0.0, Number("SELECT COUNT(*) FROM tblSalesInvoiceHeaders WHERE SI_ID = @p0 AND Invoice_Printed = 1", creditB));
            Assert.Equal(0.0, Number("SELECT COUNT(*) FROM tblTransmissionTransactions"));
        }

        // ------------------------------------------------------------------ attachments and linked events

        [Fact]
        public void AttachmentsAndLinkedEventsOpenForTheInvoiceAndMarkTheirButtons()
        {
            // The attachment is stored under the reference "(SI-" + SI_ID + "-1)", of type
            // SalesInvoice.
            Sql("INSERT INTO tblAttachments (Attachment_Reference, Attachment_Type, Attachment_Filename, Attachment_Description) VALUES (@p0, 'SalesInvoice', 'pod.pdf', 'POD')", "(SI-" + creditB + "-1)");
            int ev = Id("INSERT INTO tblDateKeeperEvents (Date, Event_Type, Event_Subject) VALUES (@p0, 'Call', 'Chase payment')", new DateTime(2024, 5, 20));
            // The event is linked to B through tblEvents_SalesInvoices.
            Sql("INSERT INTO tblEvents_SalesInvoices (SI_ID, Event) VALUES (@p0, @p1)", creditB, ev);
            var screen = Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            string[] files = null;
            int events = -1;
            using (var watch = new DialogWatch(w =>
            {
                if (w is frmAttachments attachments)
                {
                    files = attachments.lvAttachments.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                }
                if (w is DateKeeper.frmObjectLinkedEvents linked)
                {
                    events = Field<DataGridView>(linked, "dgvEvents").Rows.Count;
                }
                return null;
            }))
            {
                // Both buttons are pressed under one watch. Its answer records the attachment list
                // and the number of event rows.
                Field<Button>(screen, "btnAttachItem").PerformClick();
                Field<Button>(screen, "btnLinkedEvents").PerformClick();
                Assert.Contains(watch.Closed, c => c.Window.Text == "Linked Events - Sales Invoice " + creditB);
            }
            Assert.Single(files);
            Assert.Equal(1, events);
            // Both buttons turn yellow because B has an attachment and a linked event.
            Assert.Equal(System.Drawing.Color.Yellow, Field<Button>(screen, "btnAttachItem").BackColor);
            Assert.Equal(System.Drawing.Color.Yellow, Field<Button>(screen, "btnLinkedEvents").BackColor);
        }

        // ------------------------------------------------------------------ transmission history

        [Fact]
        public void TransmissionNotesAreEditedAndDeletingNeedsThePermission()
        {
            // A transmission row for B with the note "old".
            int trans = Id("INSERT INTO tblTransmissionTransactions (Transmission_Object, Transmission_Object_ID, Transaction_Type, Transaction_Notes, Transaction_Date) VALUES ('SalesCreditNote', @p0, 'Print', 'old', @p1)", creditB, new DateTime(2024, 5, 11));
            var screen = Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            DataGridView grid = Field<DataGridView>(screen, "dgvTransmissions");
            // The current cell is set on the row before its notes cell is double-clicked.
            grid.CurrentCell = grid.Rows[0].Cells["transDate"];
            using (new DialogWatch(w =>
            {
                if (w is Common_Code.frmEditTransmissionHistoryNotes notes)
                {
                    Field<TextBox>(notes, "txtNotes").Text = "phoned";
                    // The notes window is given the new text and saved.
                    return "Save";
                }
                return null;
            }))
            {
                CallOn(screen, "dgvTransmissions_CellDoubleClick", grid, new DataGridViewCellEventArgs(grid.Columns["transNotes"].Index, 0));
            }
            Assert.Equal("phoned", Sql("SELECT Transaction_Notes FROM tblTransmissionTransactions WHERE Transmission_ID = @p0", trans));
            // The grid's cell shows the new note as well as the database.
            Assert.Equal("phoned", grid.Rows[0].Cells["transNotes"].Value);

            // OnUserDeletingRow is protected, so it is invoked by reflection to raise
            // UserDeletingRow as a user's delete would.
            MethodInfo deleting = typeof(DataGridView).GetMethod("OnUserDeletingRow", BindingFlags.NonPublic | BindingFlags.Instance);
            using (var watch = new DialogWatch(w => "OK"))
            {
                var refused = new DataGridViewRowCancelEventArgs(grid.Rows[0]);
                deleting.Invoke(grid, new object[] { refused });
                // Without the permission, the deletion is cancelled and a message mentions the
                // missing permission.
                Assert.True(refused.Cancel);
                Assert.Contains("not have permission", Words(watch));
                // Grants value 'E' on the grid's permission row of this screen to personnel ID 1.
                Sql("INSERT INTO tblPersonnelPermissions (Personnel_ID, Permission_ID, Permission_Value) "
                    + "SELECT 1, Permission_ID, 'E' FROM tblPermissions WHERE Object_Name = 'dgvTransmission' AND Object_Map = 'frmPreviewReprintInvoices'");
                var allowed = new DataGridViewRowCancelEventArgs(grid.Rows[0]);
                deleting.Invoke(grid, new object[] { allowed });
                // With the permission granted, the deletion is not cancelled, and the handler
                // removes the database row.
                Assert.False(allowed.Cancel);
            }
            Assert.Equal(0.0, Number("SELECT COUNT(*) FROM tblTransmissionTransactions"));
        }

        // ------------------------------------------------------------------ invoice line and view/amend list exports

        // Runs an export that writes a spreadsheet on the desktop and then tries to open it (no program here to open
        // it with); returns the texts of the cells of the file it wrote, and removes the file.
        private static string[] Exported(string prefix, Action export)
        {
            // Exports are looked for on the desktop.
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // Two seconds of slack allows for clock and file-time granularity. Older files with
            // the same prefix do not match.
            DateTime since = DateTime.Now.AddSeconds(-2);
            using (new DialogWatch())
            {
                // The watch closes any message raised while the file is written or opened.
                export();
            }
            // Single requires exactly one matching .xlsx written since the export began.
            string file = Directory.GetFiles(desktop, prefix + "*.xlsx").Single(f => File.GetLastWriteTime(f) >= since);
            try
            {
                using (var document = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Open(file, false))
                {
                    // The workbook must hold exactly one worksheet part. Each cell's CellValue
                    // text is taken, or "" where a cell has none.
                    return document.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<DocumentFormat.OpenXml.Spreadsheet.Cell>()
                        .Select(c => c.CellValue == null ? "" : c.CellValue.Text).ToArray();
                }
            }
            finally
            {
                // The file is deleted even when reading it fails.
                File.Delete(file);
            }
        }

        [Fact]
        public void InvoiceLinesExportToASpreadsheet()
        {
            var screen = Open<RalvimexCustomForms.frmPreviewReprintInvoices>("invoicingToolStripMenuItem", "previewReprintInvoicesToolStripMenuItem");
            // The prefix uses B's number, the record on screen.
            string[] cells = Exported("Invoice " + creditB + " ", () => Field<Button>(screen, "btnExportLines").PerformClick());
            Assert.Contains("Widget", cells);
            Assert.Contains("4000", cells);
        }

        [Fact]
        public void ViewAmendSavesAnEditedRowOpensItsInvoiceAndExportsTheListWithoutExternalNotes()
        {
            var screen = Open<frmInvoicingViewAmendSalesInvoices>("invoicingToolStripMenuItem", "viewAmendSalesInvoicesToolStripMenuItem");
            Field<CheckBox>(screen, "cbDateRange").Checked = false;
            Field<Button>(screen, "btnRefreshFilter").PerformClick();
            DataGridView grid = Field<DataGridView>(screen, "dgvSalesInvoice");
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["SI_ID"].Value) == invoiceA);
            // Two cells are edited, but CellEndEdit is raised only for Trans_Method. The asserts
            // show that one call writes both the method and the packing-note tick.
            row.Cells["Trans_Method"].Value = "Post";
            row.Cells["Include_PNS"].Value = true;
            CallOn(screen, "dgvSalesInvoice_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["Trans_Method"].Index, row.Index));
            Assert.Equal("Post", Sql("SELECT Transmission_Method FROM tblSalesInvoiceHeaders WHERE SI_ID = @p0", invoiceA));
            Assert.True(Convert.ToBoolean(Sql("SELECT Send_PN_With_Transmission FROM tblSalesInvoiceHeaders WHERE SI_ID = @p0", invoiceA)));
            // A double-click on A's row opens the preview screen on A as a second MDI child.
            CallOn(screen, "dgvSalesInvoice_CellDoubleClick", grid, new DataGridViewCellEventArgs(grid.Columns["SI_ID"].Index, row.Index));
            Pump(300);
            Assert.Equal(invoiceA.ToString(), Field<TextBox>(shell.MdiChildren.OfType<RalvimexCustomForms.frmPreviewReprintInvoices>().Single(), "txtSalesInvoiceNo").Text);

            // Every header gets an external note, and the list is refreshed before exporting.
            Sql("UPDATE tblSalesInvoiceHeaders SET External_Notes = 'secret note'");
            Field<Button>(screen, "btnRefreshFilter").PerformClick();
            // The list's export button is the one named button2.
            string[] cells = Exported("Sales Invoices ", () => Field<Button>(screen, "button2").PerformClick());
            Assert.Contains(invoiceA.ToString(), cells);
            Assert.Contains("Alpha Metals", cells);
            // The note text must not reach the exported cells.
            Assert.DoesNotContain("secret note", cells);
        }

        // ------------------------------------------------------------------ invoice search

        // The company filter: ticked, the looked-up company's invoices only (newest first).
        [Fact]
        public void InvoiceSearchListsNewestFirstFiltersByTheLookedUpCompanyAndReturnsTheDoubleClickedInvoice()
        {
            int beta = Id("INSERT INTO tblCompanies (Company_Name, Is_Customer, Account_Active) VALUES ('Beta Tools', 1, 1)");
            // Inserted last, so it has the highest SI_ID.
            int betaInvoice = Id("INSERT INTO tblSalesInvoiceHeaders (SI_Date, InvoiceTo_Type, InvoiceTo_ID, SI_Company) VALUES (@p0, 'Company', @p1, @p1)", new DateTime(2024, 5, 1), beta);
            var search = Show(new frmSearchRalvimexSalesInvoices());
            // On opening, the search selects this last-inserted header.
            Assert.Equal(betaInvoice.ToString(), search.salesInvoice_ID);
            DataGridView grid = Field<DataGridView>(search, "dgvQuotes");
            // The company filter is ticked before the lookup, which then applies it.
            search.cbFilterCompany.Checked = true;
            using (PickingCompany(alpha))
            {
                Field<Button>(search, "btnLookupOrganisation").PerformClick();
            }
            // Only the customer's two documents remain, B first, and the selection moves to B.
            Assert.Equal(new[] { creditB, invoiceA }, grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells["SI_ID"].Value)).ToArray());
            Assert.Equal(creditB.ToString(), search.salesInvoice_ID);
            // A double-click on row 1 returns A.
            CallOn(search, "dgvContacts_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, 1));
            Assert.Equal(invoiceA.ToString(), search.salesInvoice_ID);
        }

        // ------------------------------------------------------------------ trial balance

        // Accounts 1100 (balance sheet, opening 30) and 4000 (P&L); postings: 1100 +50 before the period, in the period
        // 1100 +120 and 4000 -100 and -20, and an ignored 1100 +999.
        private frmAccounting.ucTrialBalance TrialBalance()
        {
            // With opening 30 and +50 before the period, 1100 opens at 80. Adding the 120 movement
            // gives a closing of 200, and the ignored 999 adds nothing. 4000's -100 and -20 make a
            // credit of 120.
            Sql("INSERT INTO tblNominalAccounts (Nominal_ID, Description, Type, Account_Type, Opening_Balance) VALUES ('1100', 'Debtors', 'CA', 'B', 30), ('4000', 'Sales', 'SA', 'P', 0)");
            Sql("INSERT INTO tblNominalTransactions (Account_ID, Date, Value, Reference, Type) VALUES ('1100', @p0, 50, 'X1', 'JV'), ('1100', @p1, 120, 'X2', 'JV'), "
                + "('4000', @p1, -100, 'X2', 'JV'), ('4000', @p1, -20, 'X3', 'JV')", new DateTime(2024, 3, 1), new DateTime(2024, 5, 2));
            Sql("INSERT INTO tblNominalTransactions (Account_ID, Date, Value, Reference, Type, Ignore) VALUES ('1100', @p0, 999, 'X4', 'JV', 1)", new DateTime(2024, 5, 2));
            // The menu item opens a plain host form that contains the trial-balance user control.
            Form host = Open<Form>("accountingToolStripMenuItem", "trialBalanceToolStripMenuItem");
            var tb = host.Controls.OfType<frmAccounting.ucTrialBalance>().Single();
            var ps = Field<Common_Code.ucPeriodSelector>(tb, "ps");
            // The period selector is set to a date range, and Update loads the balances.
            ps.rbDateRange.Checked = true;
            ps.dtpFrom.Value = new DateTime(2024, 4, 1);
            ps.dtpTo.Value = new DateTime(2024, 5, 31);
            ps.btnUpdate.PerformClick();
            return tb;
        }

        private static DataGridViewRow Account(DataGridView grid, string id)
        {
            // Single fails if an account is listed more than once.
            return grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["nNominal_ID"].Value.ToString() == id);
        }

        [Fact]
        public void TrialBalanceSplitsOpeningMovementsAndClosingPerAccount()
        {
            var tb = TrialBalance();
            DataGridView grid = Field<DataGridView>(tb, "dgvNominalAccounts");
            DataGridViewRow debtors = Account(grid, "1100");
            Assert.Equal(80.0, Convert.ToDouble(debtors.Cells["Debit_Opening_Balance"].Value));
            Assert.Equal(120.0, Convert.ToDouble(debtors.Cells["Debit_Movements"].Value));
            Assert.Equal(200.0, Convert.ToDouble(debtors.Cells["Debit_Closing_Balance"].Value));
            DataGridViewRow sales = Account(grid, "4000");
            Assert.Equal(120.0, Convert.ToDouble(sales.Cells["Credit_Movements"].Value));
            Assert.Equal(120.0, Convert.ToDouble(sales.Cells["Credit_Closing_Balance"].Value));
            // Debit movements total 120, equal to the 120 of credit movements, so the difference
            // is 0.00.
            Assert.Equal(120.0.ToString("N2"), Field<TextBox>(tb, "txtDebitMovementsTotal").Text);
            Assert.Equal(0.0.ToString("N2"), Field<TextBox>(tb, "txtMovementsDifference").Text);
        }

        // A balance query that fails (here on a transactions table without its Ignore column) is reported, not shown as a zero balance.
        [Fact]
        public void TrialBalanceReportsABalanceQueryThatFails()
        {
            var tb = TrialBalance();
            // Dropping the column makes the balance query fail on the next Update.
            Sql("ALTER TABLE tblNominalTransactions DROP COLUMN Ignore");
            using (var watch = new DialogWatch())
            {
                Field<Common_Code.ucPeriodSelector>(tb, "ps").btnUpdate.PerformClick();
                Assert.Contains("Some balances could not be read", Words(watch));
            }
        }

        // Update pressed again while the accounts are loading starts no second load inside the first.
        [Fact]
        public void TrialBalanceUpdatePressedDuringALoadListsEachAccountOnce()
        {
            var tb = TrialBalance();
            var ps = Field<Common_Code.ucPeriodSelector>(tb, "ps");
            Label loading = Field<Label>(tb, "lblLoading");
            bool pressed = false;
            // When the loading label first shows "Loading Record 1/", a second Update click is
            // queued through BeginInvoke. It runs while the first load is still pumping messages.
            // The pressed flag allows only one such click.
            loading.TextChanged += (s, e) =>
            {
                if (!pressed && loading.Text.StartsWith("Loading Record 1/"))
                {
                    pressed = true;
                    tb.BeginInvoke(new Action(() => ps.btnUpdate.PerformClick()));
                }
            };
            ps.btnUpdate.PerformClick();
            // pressed proves that the second click was queued during a load.
            Assert.True(pressed);
            DataGridView grid = Field<DataGridView>(tb, "dgvNominalAccounts");
            Assert.Single(grid.Rows.Cast<DataGridViewRow>(), r => r.Cells["nNominal_ID"].Value.ToString() == "1100");
            // 1100 is listed once and the total stays 120, not doubled.
            Assert.Equal(120.0.ToString("N2"), Field<TextBox>(tb, "txtDebitMovementsTotal").Text);
        }

        [Fact]
        public void TrialBalanceDrillsIntoMovementsAndTheLedger()
        {
            var tb = TrialBalance();
            DataGridView grid = Field<DataGridView>(tb, "dgvNominalAccounts");
            using (var watch = new DialogWatch())
            {
                // Credit_Movements on 4000 opens the postings total of 120.00. The account cell of
                // 1100 opens its ledger with an opening of 80.00. Closed[0] and Closed[1] follow
                // that order.
                CallOn(tb, "dgvNominalAccounts_CellDoubleClick", grid, new DataGridViewCellEventArgs(grid.Columns["Credit_Movements"].Index, Account(grid, "4000").Index));
                CallOn(tb, "dgvNominalAccounts_CellDoubleClick", grid, new DataGridViewCellEventArgs(grid.Columns["nNominal_ID"].Index, Account(grid, "1100").Index));
                Assert.Contains("Total: 120.00", watch.Closed[0].Words);
                Assert.Contains("Opening balance: " + 80.0.ToString("N2"), watch.Closed[1].Words);
            }
        }

        [Fact]
        public void TrialBalanceCreatesAYearEndFileOfTheAccountsWithBalances()
        {
            // An account with no balance, which the year-end file must leave out.
            Sql("INSERT INTO tblNominalAccounts (Nominal_ID, Description, Type, Account_Type, Opening_Balance) VALUES ('9999', 'Unused', 'CA', 'B', 0)");
            var tb = TrialBalance();
            // The Year End Files window is answered "Create New File", and every other window
            // "No", including the "open it now?" question.
            using (var watch = new DialogWatch(w => w.Text == "Accounting - Year End Files" ? "Create New File" : "No"))
            {
                Field<Button>(tb, "btnCreateYearEndFile").PerformClick();
                Assert.Contains("Year End File created, open it now?", Words(watch));
            }
            // The file starts on the From date of the period.
            Assert.Equal(new DateTime(2024, 4, 1), Convert.ToDateTime(Sql("SELECT Start_Date FROM tblYearEndFileHeaders")));
            Assert.Equal(200.0, Number("SELECT Closing_Balance FROM tblYearEndFileDetails WHERE Nominal_Code = '1100'"));
            Assert.Equal(0.0, Number("SELECT COUNT(*) FROM tblYearEndFileDetails WHERE Nominal_Code = '9999'"));
        }

        [Fact]
        public void TrialBalancePrintSavesTheRowsUnderOnePrintIdForTheReport()
        {
            Report("CrystalReportTrialBalance.rpt");
            var tb = TrialBalance();
            using (var watch = new DialogWatch())
            {
                Field<Button>(tb, "btnPrintDetails").PerformClick();
                Assert.Contains("CrystalReportTrialBalance.rpt", Words(watch));
            }
            // All printed rows share one Print_ID.
            Assert.Equal(1.0, Number("SELECT COUNT(DISTINCT Print_ID) FROM tblPrintDataTrialBalanceReport"));
            Assert.Equal(200.0, Number("SELECT Debit_Closing_Balance FROM tblPrintDataTrialBalanceReport WHERE Account_ID = '1100'"));
        }

        // ------------------------------------------------------------------ control-account popups

        [Fact]
        public void CreditNotesPopupSplitsVatAndOpensTheRelatedPostings()
        {
            // CN1 has gross 120 on E410, VAT -20 on E500, and a 77 SI posting under the same
            // reference.
            Sql("INSERT INTO tblNominalTransactions (Account_ID, Date, Value, Reference, Type, Company_Contact_Personnel, Company_Contact_Personnel_ID, Checked) VALUES "
                + "('E410', @p0, 120, 'CN1', 'SC', 'Company', @p1, 0), ('E500', @p0, -20, 'CN1', 'SC', 'Company', @p1, 0), ('4000', @p0, 77, 'CN1', 'SI', 'Company', @p1, 0)",
                new DateTime(2024, 5, 3), alpha);
            // The date bounds are strings. The end time 23:59:59 includes the whole last day.
            var popup = Show(new frmAccounting.frmControlAccountsCreditNotesPopup(false) { fromDate = "01/05/2024", toDate = "31/05/2024 23:59:59" });
            DataGridView grid = Field<DataGridView>(popup, "dataGridView1");
            Assert.Equal("Alpha Metals", grid.Rows[0].Cells["Customer"].Value);
            Assert.Equal(20.0, Convert.ToDouble(grid.Rows[0].Cells["VAT"].Value));
            // Net is the gross less the VAT: 120 - 20 = 100.
            Assert.Equal(100.0, Convert.ToDouble(grid.Rows[0].Cells["Net"].Value));
            using (var watch = new DialogWatch())
            {
                // A double-click on Net opens the postings of the reference. The total of 77.00
                // comes from the SI posting.
                CallOn(popup, "dataGridView1_CellDoubleClick", grid, new DataGridViewCellEventArgs(grid.Columns["Net"].Index, 0));
                Assert.Contains("Total: 77.00", Words(watch));
            }

            // Purchase credit notes open the related purchase invoice postings too.
            Sql("INSERT INTO tblNominalTransactions (Account_ID, Date, Value, Reference, Type, Company_Contact_Personnel, Company_Contact_Personnel_ID, Checked) VALUES "
                + "('F410', @p0, -60, 'PC1', 'PC', 'Company', @p1, 0), ('5000', @p0, 50, 'PC1', 'PI', 'Company', @p1, 0)", new DateTime(2024, 5, 3), alpha);
            // With true, the popup covers purchases. PC1's total of 50.00 comes from the PI
            // posting on 5000.
            var purchases = Show(new frmAccounting.frmControlAccountsCreditNotesPopup(true) { fromDate = "01/05/2024", toDate = "31/05/2024 23:59:59" });
            grid = Field<DataGridView>(purchases, "dataGridView1");
            using (var watch = new DialogWatch())
            {
                CallOn(purchases, "dataGridView1_CellDoubleClick", grid, new DataGridViewCellEventArgs(grid.Columns["Net"].Index, 0));
                Assert.Contains("Total: 50.00", Words(watch));
            }
        }

        [Fact]
        public void CreditNoteTickIsSavedAndTheTotalTickFollowsEveryRow()
        {
            Sql("INSERT INTO tblNominalTransactions (Account_ID, Date, Value, Reference, Type, Company_Contact_Personnel, Company_Contact_Personnel_ID, Checked) VALUES "
                + "('F410', @p0, -60, 'PC1', 'PC', 'Company', @p1, 0), ('F410', @p0, -30, 'PC2', 'PC', 'Company', @p1, 1)", new DateTime(2024, 5, 3), alpha);
            var popup = Show(new frmAccounting.frmControlAccountsCreditNotesPopup(true) { fromDate = "01/05/2024", toDate = "31/05/2024 23:59:59" });
            DataGridView grid = Field<DataGridView>(popup, "dataGridView1");
            DataGridView totals = Field<DataGridView>(popup, "dataGridView2");
            // The gross total 90 is 60 + 30, shown positive.
            Assert.Equal(90.0, Convert.ToDouble(totals.Rows[0].Cells["Gross_Total"].Value));
            // PC2 is ticked but PC1 is not, so the total tick is false.
            Assert.False((bool)totals.Rows[0].Cells["Checked_Total"].Value);
            int row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Invoice"].Value.ToString() == "PC1").Index;
            // "True" is written as the string a grid edit would leave, and CellEndEdit saves it.
            grid.Rows[row].Cells["Checked"].Value = "True";
            CallOn(popup, "dataGridView1_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["Checked"].Index, row));
            Assert.True(Convert.ToBoolean(Sql("SELECT Checked FROM tblNominalTransactions WHERE Reference = 'PC1'")));
            // Once PC1 is ticked too, every row is ticked and so is the total.
            Assert.True((bool)totals.Rows[0].Cells["Checked_Total"].Value);
        }

        [Fact]
        public void AdjustmentsPopupListsTheLedgerAdjustmentsOfThePeriodWithTheirNames()
        {
            // ADJ1 is a sales adjustment in the period. ADJ2 falls in the next month, and ADJ3 is
            // a purchase adjustment on F410.
            Sql("INSERT INTO tblNominalTransactions (Account_ID, Date, Value, Reference, Type, Company_Contact_Personnel, Company_Contact_Personnel_ID) VALUES "
                + "('E410', @p0, 15, 'ADJ1', 'SA', 'Company', @p1), ('E410', @p2, 25, 'ADJ2', 'SA', 'Company', @p1), ('F410', @p0, 35, 'ADJ3', 'PA', 'Company', @p1)",
                new DateTime(2024, 5, 3), alpha, new DateTime(2024, 6, 3));
            var popup = Show(new frmAccounting.frmControlAccountsAdjustmentsPopup(false) { fromDate = "01/05/2024", toDate = "31/05/2024 23:59:59" });
            DataGridView grid = Field<DataGridView>(popup, "dataGridView1");
            // Only ADJ1 remains. New-row placeholders are skipped.
            DataGridViewRow only = grid.Rows.Cast<DataGridViewRow>().Single(r => !r.IsNewRow);
            Assert.Contains("ADJ1", only.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)));
            Assert.Contains("Alpha Metals", only.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)));
        }

        // ------------------------------------------------------------------ journal details

        [Fact]
        public void JournalDetailsSplitDebitsAndCreditsAndRefuseToCloseUnbalanced()
        {
            // A debit of 40 on 1100 against a credit of 30 on 4000, so the journal is out by 10.
            Sql("INSERT INTO tblNominalTransactions (Account_ID, Date, Value, Reference, Type, Original_Line_No) VALUES ('1100', @p0, 40, 'JV9', 'JV', 1), ('4000', @p0, -30, 'JV9', 'JV', 2)",
                new DateTime(2024, 5, 3));
            var screen = Show(new frmAccounting.frmJournalPostingDetails("JV9", "03/05/2024"));
            Assert.Equal(40.0.ToString("N2"), Field<TextBox>(screen, "txtTotalDebit").Text);
            Assert.Equal(30.0.ToString("N2"), Field<TextBox>(screen, "txtTotalCredit").Text);
            using (var watch = new DialogWatch())
            {
                // Closing is refused while unbalanced, so the form stays undisposed.
                screen.Close();
                Assert.Contains("Please balance the records", Words(watch));
            }
            Assert.False(screen.IsDisposed);

            // A credit typed on the second line is saved as a negative value and balances the journal.
            DataGridView grid = Field<DataGridView>(screen, "dataGridView1");
            // A credit of 40 typed on row 1, the 4000 line.
            grid.CurrentCell = grid.Rows[1].Cells["Credits"];
            grid.BeginEdit(true);
            grid.EditingControl.Text = "40";
            grid.EndEdit();
            Assert.Equal(-40.0, Number("SELECT Value FROM tblNominalTransactions WHERE Reference = 'JV9' AND Account_ID = '4000'"));
            Assert.Equal(40.0.ToString("N2"), Field<TextBox>(screen, "txtTotalCredit").Text);
            // With 40 against 40 the journal balances, and Close disposes the form.
            screen.Close();
            Assert.True(screen.IsDisposed);
        }

        // ------------------------------------------------------------------ financial-planning loaders

        [Fact]
        public void FormulaLinesReadOtherLinesAndAccountsAndAMissingLineCountsAsNothing()
        {
            // Only the entry of 10 falls in the formula's period. The 500 falls outside it.
            Sql("INSERT INTO tblNominalTransactions (Account_ID, Date, Value, Reference, Type) VALUES ('1100', @p0, 10, 'F1', 'JV'), ('1100', @p1, 500, 'F2', 'JV')",
                new DateTime(2024, 5, 3), new DateTime(2024, 7, 3));
            var period = new frmAccounting.fmFinacialPlanning.Models.PeriodValues { Period = 3, tabValues = new Dictionary<string, double>() };
            var lines = new List<frmAccounting.fmFinacialPlanning.Models.TemplateDetails>
            {
                new frmAccounting.fmFinacialPlanning.Models.TemplateDetails { Line_No = 1, Formula = "x", periodColumnValues = new[] { new frmAccounting.fmFinacialPlanning.Models.PeriodColumnValues { PeriodName = "3", Value = 7.5 } } }
            };
            // #1# × 2 gives 15, the missing #9# counts 0, and '1100' gives 10 from the period's
            // entry, so the result is 25.
            double value = frmAccounting.fmFinacialPlanning.FormulaValueComputer.GetValueFromFormulaForPeriod("#1# * 2 + #9# + '1100'",
                new DateTime(2024, 5, 1), new DateTime(2024, 5, 31), period, lines, Session.DefaultSession);
            Assert.Equal(25.0, value);
        }

        [Fact]
        public void PurchaseCostsOfAProductAreEstimatedFromItsMainBomStages()
        {
            // PK1's main stage costs 2.5 for each of 4 required with a set batch cost of 30. Its
            // alternative row and the PK2 row must be left out.
            Sql("INSERT INTO tblProductsBOMs (Product_ID, Routing_Stage, Work_Center_ID, Cost_Price, Req_Product_Qty, Set_Batch_Cost, Alternative) VALUES "
                + "('PK1', 10, 'BOM', 2.5, 4, 30, 0), ('PK1', 10, 'BOM', 99, 1, 0, 1), ('PK2', 20, 'SCM', 1, 1, 0, 0)");
            object loader = New("NORNEREN.frmAccounting.fmFinacialPlanning.PurchaseCostsDataLoading");
            var periods = Array.CreateInstance(Type("NORNEREN.frmAccounting.fmFinacialPlanning.Models.PeriodValues"), 1);
            object period = New("NORNEREN.frmAccounting.fmFinacialPlanning.Models.PeriodValues");
            // Only the period number is set.
            period.GetType().GetProperty("Period").SetValue(period, 7);
            periods.SetValue(period, 0);
            loader.GetType().GetProperty("periodValues").SetValue(loader, periods);
            DataTable purchases = (DataTable)loader.GetType().GetProperty("dtPurchases").GetValue(loader);
            // The test adds column "7". Load writes the period's cost into the column named after
            // the period number.
            purchases.Columns.Add("7", typeof(double));
            CallOn(loader, "Load", "PK1", 10.0);
            DataRow row = purchases.Rows.Cast<DataRow>().Single();
            // 2.5 × 4 × 10 = 100, plus the batch cost of 30, gives 130.
            Assert.Equal(130.0, (double)row["Value"]);
            Assert.Equal(130.0, (double)row["7"]);
            // No purchase order exists yet, so the supplier is shown as not yet raised.
            Assert.Equal("- Not Yet Raised -", row["Supplier_Name"]);
        }

        [Fact]
        public void PurchaseCostsOfAnOrderStageAddUpTheDeliveriesOfAPeriod()
        {
            int order = Id("INSERT INTO tblProductionOrderHeaders (Man_Qty) VALUES (1)");
            Sql("INSERT INTO tblProductionOrderRoutingBOMs (PRO_ID, Routing_Stage, Work_Center_ID, Alternative) VALUES (@p0, 10, 'SCM', 0)", order);
            int line = Id("INSERT INTO tblPurchaseOrderDetails (Unit_Price) VALUES (5)");
            // Two deliveries of 2 and 4 at a unit price of 5, both inside period 7, for the
            // order's stage 10.
            Sql("INSERT INTO tblPurchaseOrderRequiredDeliveries (POD_ID, Qty, Date_Required, Works_Order_No, Routing_Stage) VALUES (@p0, 2, @p1, @p2, 10), (@p0, 4, @p3, @p2, 10)",
                line, new DateTime(2024, 5, 3), order, new DateTime(2024, 5, 20));
            object loader = New("NORNEREN.frmAccounting.fmFinacialPlanning.PurchaseCostsDataLoading");
            loader.GetType().GetProperty("periodValues").SetValue(loader, new[] { new frmAccounting.fmFinacialPlanning.Models.PeriodValues
                { Period = 7, Period_Start = new DateTime(2024, 5, 1), Period_End = new DateTime(2024, 5, 31) } });
            DataTable purchases = (DataTable)loader.GetType().GetProperty("dtPurchases").GetValue(loader);
            purchases.Columns.Add("7", typeof(double));
            CallOn(loader, "Load", order, 1.0);
            DataRow row = purchases.Rows.Cast<DataRow>().Single();
            // 2 × 5 + 4 × 5 = 30.
            Assert.Equal(30.0, (double)row["Value"]);
            Assert.Equal(30.0, (double)row["7"]);
        }

        [Fact]
        public void OrderBookCountsTheTimeOfSubassembliesAllocatedFromAnotherOrder()
        {
            // Both header inserts rely on default values for the columns not given.
            int order = Id("INSERT INTO tblProductionOrderHeaders (Man_Qty) VALUES (1)");
            int sub = Id("INSERT INTO tblProductionOrderHeaders (Man_Qty) VALUES (10)");
            Sql("INSERT INTO tblProductionOrderRoutingRoutings (PRO_ID, Stage, Run_Minutes, Alternative) VALUES (@p0, 10, 30, 0)", sub);
            int bom = Id("INSERT INTO tblProductionOrderRoutingBOMs (PRO_ID, Work_Center_ID, Alternative) VALUES (@p0, 'XS', 0)", order);
            int made = Id("INSERT INTO tblStockTransactions (Sending_Object_Type, Sending_Object_ID) VALUES ('ProductionOrder', @p0)", sub);
            // Four made by the subassembly order are allocated to the order's XS line.
            Sql("INSERT INTO tblStockTransactions_tblAllocationObjects (Object_ID, Object_Table_Name, Qty, Transaction_ID) VALUES (@p0, 'tblProductionOrderRoutingBOMs', 4, @p1)", bom, made);
            // 300 minutes make 10, and 4 of them go to the order's XS line.
            foreach (string loader in new[] { "LoadOrderBookValues", "LoadOrderbookValuesWithPurchaseDataTables" })
                Assert.Equal(120.0, (double)Call("NORNEREN.frmAccounting.fmFinacialPlanning." + loader, "getSAandSubMFRProductionOrderHoursForPROID", order, Session.DefaultSession));
        }

        [Fact]
        public void OrderBookWithPurchasesFindsEachSalesLinesOwnProductionOrder()
        {
            // Each of the two sales lines gets its own delivery in the period and its own
            // production order through SO_Detail_ID.
            int so = Id("INSERT INTO tblSalesOrderHeaders (InvoiceTo_Type, InvoiceTo_ID) VALUES ('Company', @p0)", alpha);
            var orders = new List<int>();
            foreach (int lineNo in new[] { 1, 2 })
            {
                int detail = Id("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No, Unit_Price, Nominal_ID) VALUES (@p0, @p1, 10, '')", so, lineNo);
                Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Date_Required, Qty) VALUES (@p0, @p1, 1)", detail, new DateTime(2024, 5, 3));
                orders.Add(Id("INSERT INTO tblProductionOrderHeaders (SO_Detail_ID, Man_Qty) VALUES (@p0, 1)", detail));
            }
            object loader = New("NORNEREN.frmAccounting.fmFinacialPlanning.LoadOrderbookValuesWithPurchaseDataTables");
            using (var watch = new DialogWatch())
            {
                CallOn(loader, "GetOrderbookAsDataTable", new[] { new frmAccounting.fmFinacialPlanning.Models.PeriodValues
                    { Period = 7, Period_Start = new DateTime(2024, 5, 1), Period_End = new DateTime(2024, 5, 31) } }, false);
                // An empty watch shows that the load raised no message.
                Assert.Empty(watch.Closed);
            }
            DataTable purchases = (DataTable)loader.GetType().GetProperty("dtPurchases").GetValue(loader);
            // Each sales line's own order appears in dtPurchases, compared in sorted order.
            Assert.Equal(orders, purchases.Rows.Cast<DataRow>().Select(r => (int)r["PRO_ID"]).OrderBy(id => id));
            // A period with no deliveries gives an empty order book.
            CallOn(loader, "GetOrderbookAsDataTable", new[] { new frmAccounting.fmFinacialPlanning.Models.PeriodValues
                { Period = 8, Period_Start = new DateTime(2024, 6, 1), Period_End = new DateTime(2024, 6, 30) } }, false);
            // After loading June, which has no deliveries, dtOrderbook is empty.
            Assert.Equal(0, ((DataTable)loader.GetType().GetProperty("dtOrderbook").GetValue(loader)).Rows.Count);
        }

        [Fact]
        public void OrderBookWithPurchasesEstimatesHoursForEachDeliverysQty()
        {
            int so = Id("INSERT INTO tblSalesOrderHeaders (InvoiceTo_Type, InvoiceTo_ID) VALUES ('Company', @p0)", alpha);
            // A line of 10 with a delivery of 5. The routing below is keyed by product code and
            // issue level joined with "+".
            int detail = Id("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No, Unit_Price, Qty, Product_Code, Issue_Level, Nominal_ID) VALUES (@p0, 1, 10, 10, 'W1', 'A', '')", so);
            Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Date_Required, Qty) VALUES (@p0, @p1, 5)", detail, new DateTime(2024, 5, 3));
            Sql("INSERT INTO tblProductRoutings (Product_ID, Stage, Run_Minutes, Alternative) VALUES ('W1+A', 10, 6, 0)");
            object loader = New("NORNEREN.frmAccounting.fmFinacialPlanning.LoadOrderbookValuesWithPurchaseDataTables");
            CallOn(loader, "GetOrderbookAsDataTable", new[] { new frmAccounting.fmFinacialPlanning.Models.PeriodValues
                { Period = 7, Period_Start = new DateTime(2024, 5, 1), Period_End = new DateTime(2024, 5, 31) } }, true);
            // The delivery of 5 takes 5 x 6 minutes, not the whole line of 10.
            DataRow row = ((DataTable)loader.GetType().GetProperty("dtOrderbook").GetValue(loader)).Rows.Cast<DataRow>().Single();
            // 30 minutes is the 0.5 hours asserted for period 7.
            Assert.Equal(0.5, (double)row["7"]);
        }

        [Fact]
        public void OrderBookReportsALineItCannotValue()
        {
            // One May period, used for both calls below.
            var periods = new[] { new frmAccounting.fmFinacialPlanning.Models.PeriodValues
                { Period = 7, Period_Start = new DateTime(2024, 5, 1), Period_End = new DateTime(2024, 5, 31) } };
            // With no deliveries in the period the order book is empty.
            Assert.Equal(0, ((DataTable)Call("NORNEREN.frmAccounting.fmFinacialPlanning.LoadOrderBookValues", "GetOrderbookAsDataTable", periods, false, null)).Rows.Count);
            int so = Id("INSERT INTO tblSalesOrderHeaders (InvoiceTo_Type, InvoiceTo_ID) VALUES ('Company', @p0)", alpha);
            // The line has no Unit_Price.
            int detail = Id("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No, Nominal_ID) VALUES (@p0, 1, '')", so);
            Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Date_Required, Qty) VALUES (@p0, @p1, 1)", detail, new DateTime(2024, 5, 3));
            // A line with no unit price cannot be valued: the error reaches the caller, not a detail table in place of
            // the per-customer totals.
            Assert.Throws<InvalidCastException>(() => Call("NORNEREN.frmAccounting.fmFinacialPlanning.LoadOrderBookValues", "GetOrderbookAsDataTable", periods, false, null));
        }

        // ------------------------------------------------------------------ control-account popup and trial balance exports

        // Runs an export that writes a page in the user's application data folder and then opens it (no browser here:
        // the start may fail); returns the page.
        private static string Page(string name, Action export)
        {
            // The page is written under the user's local application data folder.
            string page = Path.Combine(Application.LocalUserAppDataPath, name);
            // Deleting the old page first means that a stale file cannot pass the assertions.
            File.Delete(page);
            try
            {
                export();
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
            // ReadAllText throws if the export wrote no page.
            return File.ReadAllText(page);
        }

        [Fact]
        public void ControlAccountPopupsWriteTheirGridsAsHtmlPages()
        {
            // The company name shown in the page heading comes from this setting.
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Company Name', 'Norneren Ltd')");
            // CN1's gross entry is ticked (Checked = 1), which should put a tick mark on the page.
            // ADJ1 is an adjustment for the second popup.
            Sql("INSERT INTO tblNominalTransactions (Account_ID, Date, Value, Reference, Type, Company_Contact_Personnel, Company_Contact_Personnel_ID, Checked) VALUES "
                + "('E410', @p0, 120, 'CN1', 'SC', 'Company', @p1, 1), ('E500', @p0, -20, 'CN1', 'SC', 'Company', @p1, 0), ('E410', @p0, 15, 'ADJ1', 'SA', 'Company', @p1, 0)",
                new DateTime(2024, 5, 3), alpha);
            var credits = Show(new frmAccounting.frmControlAccountsCreditNotesPopup(false) { fromDate = "01/05/2024", toDate = "31/05/2024 23:59:59" });
            string page = Page("Output1.html", () => Field<Button>(credits, "btnHTML").PerformClick());
            Assert.Contains("<b>Norneren Ltd</br>", page);
            Assert.Contains("Sales Invoice's for 01/05/2024 to 31/05/2024", page);
            Assert.Contains(">Alpha Metals</td>", page);
            // The net 100 is written as "100.00", and the ticked row as "✔".
            Assert.Contains(">" + 100.0.ToString("N2") + "</td>", page);
            Assert.Contains("✔", page);
            // The page ends with its closing body tag.
            Assert.EndsWith("</BODY>", page.TrimEnd());

            var adjustments = Show(new frmAccounting.frmControlAccountsAdjustmentsPopup(false) { fromDate = "01/05/2024", toDate = "31/05/2024 23:59:59" });
            page = Page("Output1.html", () => Field<Button>(adjustments, "btnHTML").PerformClick());
            // The adjustments heading carries the full end string, including the time.
            Assert.Contains("Invoice for 01/05/2024 to 31/05/2024 23:59:59", page);
            Assert.Contains(">ADJ1</td>", page);
            // The adjustments page lists ADJ1 but not the credit note CN1.
            Assert.DoesNotContain("CN1", page);
        }

        [Fact]
        public void TrialBalanceExportsToASpreadsheetAndAPageWithATotalsRow()
        {
            var tb = TrialBalance();
            DataGridView grid = Field<DataGridView>(tb, "dgvNominalAccounts");
            // The row count is kept, to show later that neither export leaves a totals row in the
            // grid.
            int rows = grid.Rows.Count;
            string[] cells = Exported("Trial Balance ", () => Field<Button>(tb, "btnExportToCSV").PerformClick());
            Assert.Contains("Debtors", cells);
            Assert.Contains("Totals:", cells);
            Assert.Equal(rows, grid.Rows.Count);

            string page = Page("TBOutput1.html", () => Field<Button>(tb, "btnHTML").PerformClick());
            // The From date appears in en-GB short date form.
            Assert.Contains("Date From: " + new DateTime(2024, 4, 1).ToShortDateString(), page);
            Assert.Contains("Debtors", page);
            Assert.Contains("Totals:", page);
            Assert.Equal(rows, grid.Rows.Count);
        }

        // ------------------------------------------------------------------ journal details' account picker and creation log

        [Fact]
        public void JournalDetailsPickAnAccountAndShowTheCreationLog()
        {
            Sql("INSERT INTO tblNominalAccounts (Nominal_ID, Description, Type, Account_Type) VALUES ('4100', 'Other sales', 'SA', 'P')");
            // A balanced journal: 40 debit and 40 credit.
            Sql("INSERT INTO tblNominalTransactions (Account_ID, Date, Value, Reference, Type, Original_Line_No) VALUES ('1100', @p0, 40, 'JV9', 'JV', 1), ('4000', @p0, -40, 'JV9', 'JV', 2)",
                new DateTime(2024, 5, 3));
            // The creation log holds 25 + 15 = 40 for JV9. JV8's 99 must not be counted.
            Sql("INSERT INTO tblJournalCreationLog (Reference, Work_Centre, Value) VALUES ('JV9', 'WC1', 25), ('JV9', 'WC2', 15), ('JV8', 'WC1', 99)");
            var screen = Show(new frmAccounting.frmJournalPostingDetails("JV9", "03/05/2024"));
            DataGridView grid = Field<DataGridView>(screen, "dataGridView1");
            using (var watch = new DialogWatch(w =>
            {
                if (w is frmNominalAccounts accounts)
                {
                    accounts.txtSearch.Text = "4100";
                    return "Select";
                }
                return null;
            }))
            {
                // The account column's heading is no line: no account is asked for.
                CallOn(screen, "dataGridView1_CellDoubleClick", grid, new DataGridViewCellEventArgs(grid.Columns["nlAC_ID"].Index, -1));
                // The header double-click opens no window.
                Assert.Empty(watch.Closed);
                CallOn(screen, "dataGridView1_CellDoubleClick", grid, new DataGridViewCellEventArgs(grid.Columns["nlAC_ID"].Index, 1));
                // A double-click on row 1's account cell writes the picked account and its
                // description to the row.
                Assert.Equal("4100", grid.Rows[1].Cells["nlAC_ID"].Value);
                Assert.Equal("Other sales", grid.Rows[1].Cells["NL_Description"].Value);
                CallOn(screen, "dataGridView1_CellDoubleClick", grid, new DataGridViewCellEventArgs(grid.Columns["Debits"].Index, 0));
                // The Debits cell opens the creation log for JV9 with a total of 40.00.
                Assert.Contains("Total: " + 40.0.ToString("N2"), watch.Closed.Last().Words);
                Assert.Equal("Accounting - Journal Creation Log - JV9", watch.Closed.Last().Window.Text);
            }
        }

        // ------------------------------------------------------------------ despatch items

        [Fact]
        public void DespatchItemsInvoicesTheQuantityLeftOfTheLinesReadyForDespatch()
        {
            // The sales-order header for the customer, with PO-9.
            int so = Id("INSERT INTO tblSalesOrderHeaders (SO_Company, InvoiceTo_Type, InvoiceTo_ID, DeliverTo_Type, DeliverTo_ID, PO_No) VALUES (@p0, 'Company', @p0, 'Company', @p0, 'PO-9')", alpha);
            string sod = "INSERT INTO tblSalesOrderDetails (SO_ID, Line_No, Qty, Despatched_Qty, Status, Product_Code, Description, Unit_Price, VAT_Code, Nominal_ID) "
                + "VALUES (@p0, @p1, @p2, @p3, @p4, 'P1', 'Widget', 12.5, 1, '4000')";
            int ready = Id(sod, so, 1, 10, 4, "Ready For Despatch");
            Id(sod, so, 2, 5, 0, "Pending");
            // A required delivery of 6, not yet sent, with SI_ID 0.
            Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Qty, Qty_Sent, SI_ID, Date_Required) VALUES (@p0, 6, 0, 0, @p1)", ready, new DateTime(2024, 5, 1));
            var screen = Open<RalvimexCustomForms.frmDespatchItems>("invoicingToolStripMenuItem", "despatchItemsToolStripMenuItem");
            Stopwatch clock = Stopwatch.StartNew();
            // The loop waits while the please-wait panel is shown, for at most 10 seconds.
            while (Field<Panel>(screen, "pnlPleaseWait").Visible && clock.ElapsedMilliseconds < 10000)
            {
                Pump(100);
            }
            DataGridView grid = Field<DataGridView>(screen, "dgvDespatchItems");
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => !r.IsNewRow);
            // One row: the order, item 1, 6 left (10 - 4) and the customer.
            Assert.Equal(so + "/1/6/Alpha Metals", row.Cells["OrderNo"].Value + "/" + row.Cells["ItemNo"].Value + "/" + row.Cells["QtyLeft"].Value + "/" + row.Cells["Customer"].Value);
            // Auto-fill copies the quantity left into DespatchQty.
            Field<Button>(screen, "btnAutoFillDespatchQtys").PerformClick();
            Assert.Equal(6.0, row.Cells["DespatchQty"].Value);
            using (var watch = new DialogWatch())
            {
                // A double-click on OrderNo opens the sales-order form for this order. Despatch is
                // then pressed under the same watch.
                CallOn(screen, "dgvDespatchItems_CellDoubleClick", grid, new DataGridViewCellEventArgs(grid.Columns["OrderNo"].Index, row.Index));
                Assert.Equal(so, ((RalvimexCustomForms.frmSalesOrders)watch.Closed.Single().Window).recordToLoad);
                Field<Button>(screen, "btnDespatchItems").PerformClick();
            }
            // The despatch created the newest header.
            int si = Convert.ToInt32(Sql("SELECT MAX(SI_ID) FROM tblSalesInvoiceHeaders"));
            Assert.Equal("PO-9", Sql("SELECT PO_No FROM tblSalesInvoiceHeaders WHERE SI_ID = @p0", si));
            // 6 × 12.5 = 75. Casting the float columns to nvarchar gives "6" and "75", which match
            // the C# text of 6.0 and 75.0.
            Assert.Equal(6.0 + "/" + 75.0, Sql("SELECT CAST(Qty AS nvarchar) + '/' + CAST(Net_Price AS nvarchar) FROM tblSalesInvoiceDetails WHERE SI_ID = @p0 AND SOD_ID = @p1", si, ready));
            // 4 + 6 = 10 despatched, and the required delivery records 6 sent on the new invoice.
            Assert.Equal(10.0, Number("SELECT Despatched_Qty FROM tblSalesOrderDetails WHERE Detail_ID = @p0", ready));
            Assert.Equal(6.0, Number("SELECT Qty_Sent FROM tblSalesOrderRequiredDeliveries WHERE SOD_ID = @p0 AND SI_ID = @p1", ready, si));
        }

        // A typed order and line fill the row (a line still in production is warned about); an over-despatch
        // is warned about and blocks despatching until corrected; the net total follows the quantity.
        [Fact]
        public void TypedDespatchLinesAreFilledAndAnOverDespatchBlocksDespatching()
        {
            int so = Id("INSERT INTO tblSalesOrderHeaders (SO_Company, InvoiceTo_Type, InvoiceTo_ID, PO_No) VALUES (@p0, 'Company', @p0, 'PO-9')", alpha);
            // A line of 5 with 2 despatched and still In Production, so 3 are left.
            Sql("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No, Qty, Despatched_Qty, Status, Product_Code, Issue_Level, Description, Unit_Price) VALUES (@p0, 1, 5, 2, 'In Production', 'P1', 'A', 'Widget', 4)", so);
            var screen = Open<RalvimexCustomForms.frmDespatchItems>("invoicingToolStripMenuItem", "despatchItemsToolStripMenuItem");
            Stopwatch clock = Stopwatch.StartNew();
            while (Field<Panel>(screen, "pnlPleaseWait").Visible && clock.ElapsedMilliseconds < 10000)
            {
                Pump(100);
            }
            DataGridView grid = Field<DataGridView>(screen, "dgvDespatchItems");
            Button despatch = Field<Button>(screen, "btnDespatchItems");
            // The test adds a row and fills it through the type action, which sets a cell and then
            // calls CellEndEdit as a user's edit would.
            int row = grid.Rows.Add();
            Action<string, string> type = (column, text) =>
            {
                grid.Rows[row].Cells[column].Value = text;
                CallOn(screen, "dgvDespatchItems_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns[column].Index, row));
            };
            using (var watch = new DialogWatch())
            {
                type("OrderNo", so.ToString());
                type("ItemNo", "1");
                Assert.Contains("Warning: Production of this line item is not yet complete (in full).", Words(watch));
                Assert.Equal("Alpha Metals/PO-9/3", grid.Rows[row].Cells["Customer"].Value + "/" + grid.Rows[row].Cells["PO_No"].Value + "/" + grid.Rows[row].Cells["QtyLeft"].Value);
                // 4 is more than the 3 left, so a warning is shown and Despatch is disabled.
                type("DespatchQty", "4");
                Assert.Contains("Warning! The current line is being over despatched!", Words(watch));
                Assert.False(despatch.Enabled);
                // 3 clears the over-despatch.
                type("DespatchQty", "3");
            }
            Assert.True(despatch.Enabled);
            Assert.Equal(0.0, grid.Rows[row].Cells["QtyLeft"].Value);
            // 3 × 4 = 12.00.
            Assert.Equal(12.0.ToString("N2"), Field<TextBox>(screen, "txtNetTotal").Text);
        }

        // A typed line of an order invoiced to a typed address goes onto an invoice to that address.
        [Fact]
        public void ATypedLineOfATypedAddressOrderIsDespatchedOntoItsInvoice()
        {
            // The order is invoiced and delivered to a typed address with ID 0.
            int so = Id("INSERT INTO tblSalesOrderHeaders (SO_Company, InvoiceTo_Type, InvoiceTo_ID, DeliverTo_Type, DeliverTo_ID, Typed_Address, PO_No) VALUES (@p0, 'Use Typed Address', 0, 'Use Typed Address', 0, '1 High Street', 'PO-9')", alpha);
            int line = Id("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No, Qty, Despatched_Qty, Status, Product_Code, Issue_Level, Description, Unit_Price, VAT_Code, Nominal_ID) VALUES (@p0, 1, 5, 0, 'In Production', 'P1', 'A', 'Widget', 4, 1, '4000')", so);
            var screen = Open<RalvimexCustomForms.frmDespatchItems>("invoicingToolStripMenuItem", "despatchItemsToolStripMenuItem");
            Stopwatch clock = Stopwatch.StartNew();
            while (Field<Panel>(screen, "pnlPleaseWait").Visible && clock.ElapsedMilliseconds < 10000)
            {
                Pump(100);
            }
            DataGridView grid = Field<DataGridView>(screen, "dgvDespatchItems");
            int row = grid.Rows.Add();
            using (new DialogWatch())
            {
                foreach (var typed in new[] { new[] { "OrderNo", so.ToString() }, new[] { "ItemNo", "1" }, new[] { "DespatchQty", "5" } })
                {
                    grid.Rows[row].Cells[typed[0]].Value = typed[1];
                    CallOn(screen, "dgvDespatchItems_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns[typed[0]].Index, row));
                }
                // The three typed cells are followed by Despatch.
                Field<Button>(screen, "btnDespatchItems").PerformClick();
            }
            // The invoice keeps the typed-address type and the quantity of 5.
            Assert.Equal("Use Typed Address/5", Sql("SELECT h.InvoiceTo_Type + '/' + CAST(d.Qty AS nvarchar) FROM tblSalesInvoiceDetails d JOIN tblSalesInvoiceHeaders h ON h.SI_ID = d.SI_ID WHERE d.SOD_ID = @p0", line));
            // No header without lines exists anywhere after despatching.
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblSalesInvoiceHeaders h WHERE NOT EXISTS (SELECT 1 FROM tblSalesInvoiceDetails d WHERE d.SI_ID = h.SI_ID)")));
        }

        // ------------------------------------------------------------------ delivery note

        [Fact]
        public void DeliveryNoteListsRecentInvoiceLinesAndBuildsTheDeliveryAndCollectionLists()
        {
            // Two more invoices. One is dated today, and the other six months and ten days back.
            int recent = Invoice(false, 3, 10, "4000");
            int older = Invoice(false, 4, 10, "4000");
            Sql("UPDATE tblSalesInvoiceHeaders SET SI_Date = @p0 WHERE SI_ID = @p1", DateTime.Today, recent);
            Sql("UPDATE tblSalesInvoiceHeaders SET SI_Date = @p0 WHERE SI_ID = @p1", DateTime.Today.AddMonths(-6).AddDays(-10), older);
            var screen = Open<frmInvoicing.frmCreateDeliveryNote>("invoicingToolStripMenuItem", "createDeliveryNoteToolStripMenuItem");
            DataGridView options = Field<DataGridView>(screen, "dgvOptions");
            // Joins the PN and company of the non-new rows of the named grid.
            Func<string, string> pns = grid => string.Join(",", Field<DataGridView>(screen, grid).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => r.Cells["PN"].Value + " " + r.Cells["Company_Name"].Value));
            // At first only the invoice dated today is offered.
            Assert.Equal(recent + " Alpha Metals", pns("dgvOptions"));
            Field<Button>(screen, "btnBackMonth").PerformClick();
            // One month back, the older invoice is offered as well.
            Assert.Equal(recent + " Alpha Metals," + older + " Alpha Metals", pns("dgvOptions"));
            Field<TextBox>(screen, "txtSearch").Text = older.ToString();
            // Typing its number narrows the list to the older invoice.
            Assert.Equal(older + " Alpha Metals", pns("dgvOptions"));

            options.Rows[0].Cells["selectColumn"].Value = true;
            // The ticked row is added to both the deliveries and the collections lists.
            Field<Button>(screen, "btnDeliverPN").PerformClick();
            Field<Button>(screen, "btnCollect").PerformClick();
            Assert.Equal(older + " Alpha Metals", pns("dgvDeliveriesPN"));
            Assert.Equal(older + " Alpha Metals", pns("dgvCollections"));
            // The export writes the driver's note to the documents folder (printing it needs LibreOffice).
            Field<Button>(screen, "btnExport").PerformClick();
            // The newest driver note in the Documents folder is taken.
            string note = Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DRIVER_NOTE_*.docx").OrderBy(File.GetLastWriteTimeUtc).Last();
            string text;
            using (var doc = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Open(note, false))
            {
                text = doc.MainDocumentPart.Document.Body.InnerText;
            }
            File.Delete(note);
            Assert.Contains("DELIVERYAlpha Metals", text);
            // The note lists the older invoice's line: quantity 4 and product P1.
            Assert.Contains(older + "  | 4  |  P1", text);
            Assert.Contains("COLLECTIONAlpha Metals", text);
            Field<DataGridView>(screen, "dgvDeliveriesPN").Rows[0].Cells["selectColumn"].Value = true;
            Field<Button>(screen, "btnDeliveriesRemove").PerformClick();
            // Removing the ticked delivery empties the deliveries list and leaves the collection
            // in place.
            Assert.Equal("", pns("dgvDeliveriesPN"));
            Assert.Equal(older + " Alpha Metals", pns("dgvCollections"));

            // Forward: a month on at a time drops the older invoice again; the cutoff stops at today.
            Field<TextBox>(screen, "txtSearch").Text = "";
            using (var watch = new DialogWatch())
            {
                // Eight presses forward from about seven months back reach today. Only one message
                // is shown, since Single checks the count.
                for (int i = 0; i < 8; i++)
                {
                    Field<Button>(screen, "btnForwardMonth").PerformClick();
                }
                Assert.StartsWith("Date cannot go past today's date.", Words(watch));
                Assert.Single(watch.Closed);
            }
            // The cutoff is read as yyyy-MM-dd and must lie within the month up to today.
            DateTime cutoff = DateTime.ParseExact(Field<TextBox>(screen, "txtCutoffDate").Text, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            Assert.True(cutoff <= DateTime.Today && cutoff.AddMonths(1) > DateTime.Today, cutoff.ToString("o"));
            Assert.Equal(recent + " Alpha Metals", pns("dgvOptions"));

            // Searched by PO, the purchase order lines of the period (re-read a month back) are the candidates.
            int[] pos = new[] { DateTime.Today, DateTime.Today.AddYears(-1) }.Select(d => Id("INSERT INTO tblPurchaseOrderHeaders (Purchase_Order_Date, Company_No) VALUES (@p0, @p1)", d, alpha)).ToArray();
            // Today's PO has a line of 5 Bolts, and the year-old one a line of 6 Nuts.
            Sql("INSERT INTO tblPurchaseOrderDetails (PO_ID, Item_No, Order_Qty, Non_Stock_Part_Description) VALUES (@p0, 1, 5, 'Bolts'), (@p1, 1, 6, 'Nuts')", pos[0], pos[1]);
            // One month back is taken, then search by PO (index 1) re-reads the candidates as
            // purchase order lines.
            Field<Button>(screen, "btnBackMonth").PerformClick();
            Field<ComboBox>(screen, "cmbSearchBy").SelectedIndex = 1;
            // Only today's PO line is offered.
            Assert.Equal(pos[0] + " Alpha Metals Bolts 5", string.Join(",", options.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => r.Cells["PO"].Value + " " + r.Cells["Company_Name"].Value + " " + r.Cells["Description"].Value + " " + r.Cells["QTY"].Value)));
            // A PO line collected (twice: it is added once) beside the PN line keeps its own columns, and the note lists both.
            options.Rows[0].Cells["selectColumn"].Value = true;
            Field<Button>(screen, "btnCollect").PerformClick();
            Field<Button>(screen, "btnCollect").PerformClick();
            // The collections list holds the PN line and then the PO line, each with only its own
            // reference column filled.
            Assert.Equal(older + "/ Widget 4,/" + pos[0] + " Bolts 5", string.Join(",", Field<DataGridView>(screen, "dgvCollections").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => r.Cells["PN"].Value + "/" + r.Cells["PO"].Value + " " + r.Cells["Description"].Value + " " + r.Cells["QTY"].Value)));
            Field<Button>(screen, "btnExport").PerformClick();
            note = Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DRIVER_NOTE_*.docx").OrderBy(File.GetLastWriteTimeUtc).Last();
            using (var doc = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Open(note, false))
            {
                text = doc.MainDocumentPart.Document.Body.InnerText;
            }
            File.Delete(note);
            Assert.Contains(older + "  | 4  |  P1", text);
            // The note lists both lines.
            Assert.Contains(pos[0] + "  |  5  |  Bolts", text);
        }

        // ------------------------------------------------------------------ asset search

        [Fact]
        public void AssetSearchListsTheAskedKindNewestFirstAndReturnsTheDoubleClickedAsset()
        {
            // Three assets. Only the van is flagged Fixed_Asset.
            string asset = "INSERT INTO tblFixedAssets (No, Description, Fixed_Asset) VALUES (@p0, @p1, @p2)";
            int lathe = Id(asset, 1, "Lathe", false);
            Id(asset, 2, "Press", false);
            Id(asset, 3, "Van", true);
            // An improvement's linked asset, picked as the user does.
            Form input = Show((Form)New("NORNEREN.frmImprovementInput", "NEW", "Maintenance", DateTime.Now));
            string listed = null;
            using (new DialogWatch(f =>
            {
                // Only the first search window is inspected. In its list, row 1 is the lathe.
                if (f is frmSearchFixedAssets search && listed == null)
                {
                    DataGridView grid = Field<DataGridView>(search, "dgvFixedAssets");
                    listed = string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Description"].Value));
                    CallOn(search, "dgvPersonnel_CellContentDoubleClick", grid, new DataGridViewCellEventArgs(0, 1));
                }
                return null;
            }))
            {
                Field<Button>(input, "btnLinkedAsset").PerformClick();
            }
            // The non-fixed assets are listed, newest first.
            Assert.Equal("Press,Lathe", listed);
            // The asset box keeps the asset's ID in its Tag and its description in its Text.
            Assert.Equal(lathe, Field<TextBox>(input, "txtAsset").Tag);
            Assert.Equal("Lathe", Field<TextBox>(input, "txtAsset").Text);
        }

        // ------------------------------------------------------------------ WIP audit

        [Fact]
        public void WipAuditClosesWithoutThePermissionAndOtherwiseShowsItsLoadingLog()
        {
            shell = new frmShell();
            shell.Show();
            // The audit item sits under the Accounting Utilities sub-menu.
            var utilities = (ToolStripMenuItem)((ToolStripMenuItem)shell.MainMenuStrip.Items["accountingToolStripMenuItem"]).DropDownItems["accountingUtilitiesToolStripMenuItem"];
            using (var watch = new DialogWatch())
            {
                utilities.DropDownItems["wipAuditToolStripMenuItem"].PerformClick();
                Pump(500);
                Assert.Contains("Sorry, you do not have the correct permissions to use this form.", Words(watch));
            }
            // The refused screen leaves no MDI child behind.
            Assert.Empty(shell.MdiChildren);
            // Grants value 'E' to personnel ID 1 on the WIP Audit permission row.
            Sql("INSERT INTO tblPersonnelPermissions (Permission_ID, Personnel_ID, Permission_Value) SELECT Permission_ID, 1, 'E' FROM tblPermissions "
                + "WHERE Object_Name = 'frmWIPAudit' AND Permission_Description = 'K.X.X - Accounting - Utilities - WIP Audit'");
            utilities.DropDownItems["wipAuditToolStripMenuItem"].PerformClick();
            Pump(300);
            Form audit = shell.MdiChildren.Single();
            Field<Button>(audit, "btnRefresh").PerformClick();
            string log = null;
            using (new DialogWatch(f =>
            {
                // The answer reads textBox1 from whatever window the log button opens.
                log = f.Controls.Find("textBox1", true).Single().Text;
                return null;
            }))
            {
                Field<Button>(audit, "btnShowLoadingLog").PerformClick();
            }
            Assert.Contains("Loading Fully Invoiced Items in Date Range, Please Wait...", log);
        }

        // ------------------------------------------------------------------ remittances

        [Fact]
        public void RemittanceMethodChosenInTheGridIsKeptAndTransmitAllCountsOnlyTheUnsent()
        {
            int contact = Id("INSERT INTO tblContacts (Fornames, Surname, Email_Address_Work) VALUES ('Pat', 'Payne', 'pay@alpha.test')");
            // The contact with an e-mail address becomes the customer's remittance recipient.
            Sql("UPDATE tblCompanies SET Remittance_Recipient = @p0 WHERE Company_ID = @p1", contact, alpha);
            string nt = "INSERT INTO tblNominalTransactions (Type, Reference, Company_Contact_Personnel, Company_Contact_Personnel_ID, CCP_Name, Account_ID, Date, Value) VALUES ('PP', @p0, 'Company', @p1, 'Cash', 'F400', @p2, -10)";
            // ELO1 belongs to the customer, and CHO2 and CHO3 to owner ID 0.
            Sql(nt, "ELO1", alpha, new DateTime(2024, 6, 3));
            Sql(nt, "CHO2", 0, new DateTime(2024, 6, 1));
            Sql(nt, "CHO3", 0, new DateTime(2024, 5, 1));
            // CHO3 already has a sent date, so it does not count as unsent.
            Sql("INSERT INTO tblRemittanceDetails (Reference, Remittance_Trans_Method, Date_Remittance_Sent) VALUES ('CHO3', 'Print', @p0)", new DateTime(2024, 5, 2));
            var screen = Open<frmReporting.frmRemittances>("accountingToolStripMenuItem", "remittancesToolStripMenuItem");
            DataGridView grid = Field<DataGridView>(screen, "dataGridView1");
            // Row 0 is ELO1, whose recipient has an e-mail address, so its method starts as Email.
            Assert.Equal("Email", grid.Rows[0].Cells["Trans_Method"].Value);
            grid.Rows[0].Cells["Trans_Method"].Value = "Print";
            CallOn(screen, "dataGridView1_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["Trans_Method"].Index, 0));
            // Every window is answered No, so the question is shown but nothing is transmitted.
            using (var watch = new DialogWatch(f => "No"))
            {
                Field<Button>(screen, "btnTransmitAll").PerformClick();
                // The 2 are ELO1 and CHO2.
                Assert.Contains("Print / Send 2 Remittances?", Words(watch));
            }
            // The method chosen in the grid is saved to tblRemittanceDetails and stays in the
            // grid.
            Assert.Equal("Print", Sql("SELECT Remittance_Trans_Method FROM tblRemittanceDetails WHERE Reference = 'ELO1'"));
            Assert.Equal("ELO1 Print", grid.Rows[0].Cells["nlReference"].Value + " " + grid.Rows[0].Cells["Trans_Method"].Value);
        }

        // Each ticked e-mail remittance is shown before it goes; only the one sent is marked sent.
        [Fact]
        public void RemittancesWithPreviewMarkOnlyTheEmailsSentFromThePreview()
        {
            Report("CrystalReportRemittanceAdvice.rpt");
            // The server and database of the test connection string are copied into the shell's
            // static fields before the screen opens.
            var company = new System.Data.SqlClient.SqlConnectionStringBuilder(XpoDefault.ConnectionString);
            frmShell.SQL_Server_Address = company.DataSource;
            frmShell.companyDBName = company.InitialCatalog;
            int contact = Id("INSERT INTO tblContacts (Fornames, Surname, Email_Address_Work) VALUES ('Pat', 'Payne', 'pay@alpha.test')");
            Sql("UPDATE tblCompanies SET Remittance_Recipient = @p0 WHERE Company_ID = @p1", contact, alpha);
            string nt = "INSERT INTO tblNominalTransactions (Type, Reference, Company_Contact_Personnel, Company_Contact_Personnel_ID, Account_ID, Date, Value) VALUES ('PP', @p0, 'Company', @p1, 'F400', @p2, -10)";
            Sql(nt, "ELO1", alpha, new DateTime(2024, 6, 3));
            Sql(nt, "ELO4", alpha, new DateTime(2024, 6, 1));
            var screen = Open<frmReporting.frmRemittances>("accountingToolStripMenuItem", "remittancesToolStripMenuItem");
            foreach (DataGridViewRow row in Field<DataGridView>(screen, "dataGridView1").Rows)
            {
                row.Cells["Selected"].Value = true;
            }
            var previews = new List<string>();
            using (new DialogWatch(f =>
            {
                if (f is frmSendEmail mail)
                {
                    previews.Add(mail.txtTo.Text);
                    // The first preview is sent. The second is left unanswered and is not sent.
                    return previews.Count == 1 ? "Send" : null;
                }
                return null;
            }))
            {
                Field<Button>(screen, "btnPrintSendWithPreview").PerformClick();
            }
            Assert.Equal(new[] { "pay@alpha.test", "pay@alpha.test" }, previews);
            // Only ELO1 has a sent date.
            Assert.Equal("ELO1", Sql("SELECT Reference FROM tblRemittanceDetails WHERE Date_Remittance_Sent IS NOT NULL"));
            // One e-mail row is recorded, for the preview that was sent.
            Assert.Equal(1.0, Number("SELECT COUNT(*) FROM tblEmails WHERE Subject = 'Remittance Attached'"));
        }

        // ------------------------------------------------------------------ petty cash search (no host)

        [Fact]
        public void PettyCashSearchGroupsThePersonsClaimsAndReturnsTheDoubleClickedOne()
        {
            string claim = "INSERT INTO tblPettyCashExpenseHeaders (Group_No, Personnel_ID, Claim_Date, Reference, Bank_Account, VAT_Value, Gross_Value) VALUES (@p0, @p1, @p2, @p3, 'B1', @p4, @p5)";
            // Group 1 has two claims: VAT 2 + 1 = 3 and gross 12 + 6 = 18, so net 15.
            Sql(claim, 1, 1, new DateTime(2024, 5, 1), "Fuel", 2.0, 12.0);
            Sql(claim, 1, 1, new DateTime(2024, 5, 1), "Fuel", 1.0, 6.0);
            Sql(claim, 2, 1, new DateTime(2024, 6, 1), "Post", 0.0, 3.0);
            // Group 3 belongs to personnel 2 and must not be listed.
            Sql(claim, 3, 2, new DateTime(2024, 7, 1), "Other", 0.0, 9.0);
            var search = Show(new frmSearchPettyCashRecords(1));
            DataGridView grid = Field<DataGridView>(search, "dgvResults");
            // The later group comes first. Each group's claims are summed into one row.
            Assert.Equal("Post 0/3/3,Fuel 3/15/18", string.Join(",", grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => r.Cells["Ref"].Value + " " + r.Cells["VAT_Value"].Value + "/" + r.Cells["Net_Value"].Value + "/" + r.Cells["Gross_Value"].Value)));
            // Row 1 is group 1, whose number and claim date are returned.
            CallOn(search, "dgvContacts_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, 1));
            Assert.Equal(1, search.groupNo);
            Assert.Equal(new DateTime(2024, 5, 1), search.claimDate);
        }

        // ------------------------------------------------------------------ edit postings (no host)

        [Fact]
        public void EditPostingsAppliesTickedFieldsSavesGridEditsSyncsTheInvoiceLineAndRefusesToCloseUnbalanced()
        {
            // Only 4000 has an account row. C100 and E500 show empty descriptions, hence the
            // double spaces in the expected string.
            Sql("INSERT INTO tblNominalAccounts (Nominal_ID, Description) VALUES ('4000', 'Sales')");
            int line = Convert.ToInt32(Sql("SELECT Detail_ID FROM tblSalesInvoiceDetails WHERE SI_ID = @p0", invoiceA));
            string nt = "INSERT INTO tblNominalTransactions (Type, Reference, Company_Contact_Personnel, Company_Contact_Personnel_ID, Account_ID, Date, Value, Description, Sales_Invoice_Detail_ID) "
                + "VALUES ('SI', 'SI5', 'Company', @p0, @p1, @p2, @p3, 'Widget', @p4)";
            DateTime day = new DateTime(2024, 5, 10);
            // The three postings for the customer balance: -100 - 20 + 120 = 0. Only the 4000
            // posting is tied to A's line.
            Sql(nt, alpha, "4000", day, -100.0, line);
            Sql(nt, alpha, "E500", day, -20.0, 0);
            Sql(nt, alpha, "C100", day, 120.0, 0);
            // A posting for another owner under the same reference, which the screen must not
            // touch.
            Sql(nt, alpha + 1, "4000", day, -7.0, 0);
            // The constructor takes the date, the reference, the amount 120 and the owner type and
            // ID.
            var screen = Show(new frmAccounting.frmEditNominalTransactions("10/05/2024", "SI5", 120, "01/01/0001", "Company", alpha.ToString()));
            DataGridView grid = Field<DataGridView>(screen, "dataGridView1");
            Func<string> accounts = () => string.Join(",", grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => r.Cells["nlAC_ID"].Value + " " + r.Cells["Nominal_Description"].Value + " " + r.Cells["nlName"].Value).OrderBy(a => a));
            Assert.Equal("4000 Sales Alpha Metals,C100  Alpha Metals,E500  Alpha Metals", accounts());

            Field<CheckBox>(screen, "cbDate").Checked = true;
            Field<DateTimePicker>(screen, "dtpDate").Value = new DateTime(2024, 6, 1);
            Field<CheckBox>(screen, "cbReference").Checked = true;
            Field<TextBox>(screen, "txtReference").Text = "SI6";
            Field<Button>(screen, "btnApply").PerformClick();
            // The ticked date and reference are applied to all three of the customer's postings.
            Assert.Equal(3.0, Number("SELECT COUNT(*) FROM tblNominalTransactions WHERE Reference = 'SI6' AND Date = @p0", new DateTime(2024, 6, 1)));
            // The other owner's posting keeps SI5.
            Assert.Equal("SI5", Sql("SELECT Reference FROM tblNominalTransactions WHERE Value = -7"));
            Assert.Equal("4000 Sales Alpha Metals,C100  Alpha Metals,E500  Alpha Metals", accounts());

            // Grid editing: the sales line's account and value are written at once; the value unbalances the postings.
            Field<CheckBox>(screen, "cbEnabledGridEditing").Checked = true;
            int row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["nlAC_ID"].Value) == "4000").Index;
            grid.Rows[row].Cells["nlAC_ID"].Value = "4100";
            // The new account is written on CellEndEdit.
            CallOn(screen, "dataGridView1_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["nlAC_ID"].Index, row));
            grid.Rows[row].Cells["nlValue"].Value = -90.0;
            CallOn(screen, "dataGridView1_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["nlValue"].Index, row));
            // -90 is written at once. The postings now sum to -90 - 20 + 120 = 10.
            Assert.Equal(-90.0, Number("SELECT Value FROM tblNominalTransactions WHERE Account_ID = '4100' AND Reference = 'SI6'"));
            // The row is ticked so that Sync copies its account to the linked invoice line.
            grid.Rows[row].Cells["S"].Value = true;
            using (var watch = new DialogWatch())
            {
                Field<Button>(screen, "btnSync").PerformClick();
                screen.Close();
                // Closing with the postings out by 10 is refused.
                Assert.Contains("Values do not balance, please fix this first before closing form!", Words(watch));
            }
            // The invoice line takes the account 4100 and keeps its description.
            Assert.Equal("4100 Widget", Sql("SELECT Nominal_Code + ' ' + Description FROM tblSalesInvoiceDetails WHERE Detail_ID = @p0", line));
            Assert.False(screen.IsDisposed);
            // Putting back -100 brings the sum to 0, so Close disposes the form.
            grid.Rows[row].Cells["nlValue"].Value = -100.0;
            CallOn(screen, "dataGridView1_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["nlValue"].Index, row));
            screen.Close();
            Assert.True(screen.IsDisposed);
        }

        // Pickers: with grid editing on, a double-click on the account cell picks from frmNominalAccounts and
        // on the analysis cell from frmAnalysisCodes; the picked code is shown and written to the posting at once.
        [Fact]
        public void EditPostingsPickersWriteThePickedAccountAndAnalysisCode()
        {
            Sql("INSERT INTO tblNominalAccounts (Nominal_ID, Description) VALUES ('4000', 'Sales'), ('4100', 'Other sales')");
            Sql("INSERT INTO tblAnalysisCodes (Analysis_Code, Description) VALUES ('A1', 'North'), ('B2', 'South')");
            string nt = "INSERT INTO tblNominalTransactions (Type, Reference, Company_Contact_Personnel, Company_Contact_Personnel_ID, Account_ID, Date, Value) VALUES ('SI', 'SI5', 'Company', @p0, @p1, @p2, @p3)";
            // Two balanced postings for the customer.
            Sql(nt, alpha, "4000", new DateTime(2024, 5, 10), -100.0);
            Sql(nt, alpha, "C100", new DateTime(2024, 5, 10), 100.0);
            var screen = Show(new frmAccounting.frmEditNominalTransactions("10/05/2024", "SI5", 100, "01/01/0001", "Company", alpha.ToString()));
            DataGridView grid = Field<DataGridView>(screen, "dataGridView1");
            Field<CheckBox>(screen, "cbEnabledGridEditing").Checked = true;
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["nlAC_ID"].Value) == "4000");
            using (new DialogWatch(w =>
            {
                if (w is frmNominalAccounts accounts)
                {
                    accounts.txtSearch.Text = "4100";
                    return "Select";
                }
                // The analysis-code window with an empty nominalID is the one opened from the
                // analysis cell. Row B2 is double-clicked there.
                if (w is frmAnalysisCodes codes && codes.nominalID == "")
                {
                    DataGridView list = Field<DataGridView>(codes, "dgvNominalAccounts");
                    int b2 = list.Rows.Cast<DataGridViewRow>().Single(r => "B2".Equals(r.Cells["Analysis_Code"].Value)).Index;
                    CallOn(codes, "dgvNominalAccounts_CellDoubleClick", list, new DataGridViewCellEventArgs(0, b2));
                }
                return null;
            }))
            {
                foreach (string column in new[] { "nlAC_ID", "nlAnalysisCode" })
                {
                    // The current cell is moved to each column before its double-click handler
                    // runs.
                    grid.CurrentCell = row.Cells[column];
                    CallOn(screen, "dataGridView1_CellDoubleClick", grid, new DataGridViewCellEventArgs(grid.Columns[column].Index, row.Index));
                }
            }
            Assert.Equal("4100 Other sales B2", row.Cells["nlAC_ID"].Value + " " + row.Cells["Nominal_Description"].Value + " " + row.Cells["nlAnalysisCode"].Value);
            // Both picks are in the database on the -100 posting.
            Assert.Equal("4100 B2", Sql("SELECT Account_ID + ' ' + Analysis_Code FROM tblNominalTransactions WHERE Value = -100"));
        }
    }
}
