// What start.sh's demo company needs for its jobs. The company database is made as start.sh makes it
// (CompanyDatabase.sql, CompanyDemoData.sql, and "Reports Path" naming the blank report files beside the
// program); the demo administrator is logged in behind the licence check and works from the shell's menus.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    [Collection("Database")]
    public class ReportFilesAndSettingsTests : IDisposable
    {
        private readonly string saved = XpoDefault.ConnectionString;
        /// <summary>
        /// Saved so that Dispose can put back the shell's static server address, which the
        /// constructor overwrites for this company's database.
        /// </summary>
        private readonly string savedServer = frmShell.SQL_Server_Address;
        private readonly frmShell shell;

        /// <summary>
        /// The order matters here. The demo data and the "Reports Path" row must be in the
        /// database, and the shell's static login fields must be set, before the shell is opened
        /// behind the login on the last step.
        /// </summary>
        public ReportFilesAndSettingsTests(SqlServerFixture server)
        {
            string db = NewCompany(server);
            SchemaLoader.Run(db, "CompanyDemoData.sql");
            // The path is the Reports folder in the directory of frmShell's assembly. For example,
            // if the assembly is in bin/Debug, the path becomes bin/Debug/Reports.
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Reports Path', @p0)",
                Path.Combine(Path.GetDirectoryName(typeof(frmShell).Assembly.Location), "Reports"));
            // The shell's server, database and company list as the login leaves them for this company.
            var builder = new SqlConnectionStringBuilder(db);
            frmShell.SQL_Server_Address = builder.DataSource;
            frmShell.companyDBName = builder.InitialCatalog;
            // The table gets four columns and exactly one row. The row holds the demo company's
            // name and the database, user and password taken from the connection string above.
            frmShell.companyLists = new DataTable();
            foreach (string column in new[] { "Company_Name", "Company_DB_Name", "Company_DB_Username", "Company_DB_Password" })
            {
                frmShell.companyLists.Columns.Add(column);
            }
            frmShell.companyLists.Rows.Add("NORNEREN Demo", builder.InitialCatalog, builder.UserID, builder.Password);
            // The administrator is found by Logon_ID 'admin' in the demo data. The Personnel_ID of
            // that row is what gets passed on.
            shell = ShellBehindLogin(Sql("SELECT Personnel_ID FROM tblPersonnel WHERE Logon_ID = 'admin'"));
        }

        /// <summary>
        /// Every MDI child is disposed before the shell itself. The shell's server address and
        /// XPO's connection string are then restored for the tests that run after this one.
        /// </summary>
        public void Dispose()
        {
            foreach (Form child in shell.MdiChildren)
            {
                child.Dispose();
            }
            shell.Dispose();
            frmShell.SQL_Server_Address = savedServer;
            XpoDefault.ConnectionString = saved;
        }

        /// <summary>
        /// Finds the top-level menu by name, then the drop-down item by name, and clicks it.
        /// SingleOrDefault returns null when no screen opened and throws when more than one MDI
        /// child is open, so each test works with one screen at a time.
        /// </summary>
        private Form Open(string menu, string item)
        {
            ((ToolStripMenuItem)((ToolStripMenuItem)shell.MainMenuStrip.Items[menu]).DropDownItems[item]).PerformClick();
            Pump(300);
            return shell.MdiChildren.SingleOrDefault();
        }

        /// <summary>
        /// Walks the tree depth-first, parent before children, and skips the root itself. A control
        /// that matches is still searched for matching descendants.
        /// </summary>
        private static IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                if (child is T found)
                {
                    yield return found;
                }
                foreach (T inner in All<T>(child))
                {
                    yield return inner;
                }
            }
        }

        // Item 1: a quote prints to the report viewer from the blank CrystalReportQuote.rpt beside the program, which
        // shows the quote's row; e-mailed, the quote goes out with its exported PDF attached.
        [Fact]
        public void AQuotePrintsFromTheShippedReportFileAndIsEmailedAsItsPdf()
        {
            int alpha = Id("INSERT INTO tblCompanies (Company_Name, Is_Customer, Account_Active) VALUES ('Alpha Metals', 1, 1)");
            int eve = Id("INSERT INTO tblContacts (Title, Fornames, Surname, Email_Address_Work) VALUES ('Ms', 'Eve', 'Buyer', 'eve@alpha.test')");
            Sql("INSERT INTO tblContacts_Companies (Company_ID, Contact_ID) VALUES (@p0, @p1)", alpha, eve);
            // The quote is authorised, dated today, and carries the reference R-29. It is
            // addressed to Alpha Metals with Eve as the contact, so the e-mail step can find her
            // work address.
            int quote = Id("INSERT INTO tblQuoteHeaders (Quote_Company, QuoteTo_Type, QuoteTo_ID, QuoteToContact_ID, DeliverTo_Type, DeliverTo_ID, Internal_Contact, Reference, Quote_Date, Return_By_Date, Currency, Quote_Authorised) "
                + "VALUES (@p0, 'Company', @p0, @p1, 'Company', @p0, 1, 'R-29', @p2, @p2, 'GBP', 1)", alpha, eve, DateTime.Today);
            Form screen = Open("quotingToolStripMenuItem", "quotesToolStripMenuItem");
            using (new DialogWatch())
            {
                // loadRecord is called by name with the quote's id as a string.
                CallOn(screen, "loadRecord", quote.ToString());
            }
            ToolStrip commands = (ToolStrip)shell.Controls["recordToolStrip"];

            DataTable shown = null;
            // For each window it sees, the watch keeps the DataTable of the first grid inside a
            // report viewer. It answers "Yes" to any frmYesNo prompt and returns null for every
            // other window.
            using (var watch = new DialogWatch(w =>
            {
                if (w is frmReportViewer viewer)
                {
                    // The result stays null if the viewer has no grid, or if its first grid's
                    // source is not a DataTable.
                    shown = All<DataGridView>(viewer.crystalReportViewer1).Select(g => g.DataSource as DataTable).FirstOrDefault();
                }
                return w is frmYesNo ? "Yes" : null;
            }))
            {
                commands.Items["recordPrintButton"].PerformClick();
                // The words of every dialog that closed are joined, and none of them may contain
                // "failed".
                Assert.DoesNotContain("failed", string.Join(" ", watch.Closed.Select(d => d.Words)));
            }
            Assert.Equal("tblQuoteHeaders", shown.TableName);
            // The report must show exactly one row, the quote made above.
            Assert.Equal(new object[] { "R-29" }, shown.Rows.Cast<DataRow>().Select(r => r["Reference"]).ToArray());

            frmSendEmail mail = null;
            using (new DialogWatch(w =>
            {
                // The ?? keeps the first send-mail form seen, even when other windows come after
                // it.
                mail = w as frmSendEmail ?? mail;
                return null;
            }))
            {
                commands.Items["recordEmailButton"].PerformClick();
            }
            Assert.Equal("eve@alpha.test", mail.messageTo);
            string pdf = mail.messageAttachments.Single();
            // For a quote with id 7, the attachment path must end in "Quote-7.pdf". Backslashes
            // are turned into slashes before the file is checked for.
            Assert.EndsWith("Quote-" + quote + ".pdf", pdf);
            Assert.True(File.Exists(pdf.Replace('\\', '/')), pdf);
        }

        // Item 2: Purchasing › Received - Not Invoiced › Chase Up writes the supplier's e-mail with the demo company's
        // header and footer texts.
        [Fact]
        public void ChaseUpWritesTheEmailWithTheDemoHeaderAndFooter()
        {
            int supplier = Id("INSERT INTO tblCompanies (Company_Name, Is_Supplier, Account_Active) VALUES ('Acme Steel', 1, 1)");
            int po = Id("INSERT INTO tblPurchaseOrderHeaders (Company_No, Purchase_Order_Date, Date_Required, Currency, Conversion_Rate, Purchase_Order_On_Hold, PO_Authorised, Private) "
                + "VALUES (@p0, @p1, @p1, 'GBP', 1, 0, 1, 0)", supplier, DateTime.Today);
            int line = Id("INSERT INTO tblPurchaseOrderDetails (PO_ID, Item_No, Non_Stock_Part_Description, Order_Qty, Unit_Price, VAT_Code, Nominal_ID) VALUES (@p0, 1, 'Bar 20mm', 4, 2.5, 1, '5000')", po);
            int delivery = Id("INSERT INTO tblPurchaseOrderRequiredDeliveries (POD_ID, Date_Required, Qty, NL_ID) VALUES (@p0, @p1, 4, '5000')", line, DateTime.Today);
            // Four bars were received on note DN-1 and are still not invoiced. The link row below
            // ties the note to the required delivery.
            int note = Id("INSERT INTO tblPurchaseOrderDeliveryNoteDetails (POD_ID, Qty_Received, Delivery_Note_No, Date_Received, Invoiced) VALUES (@p0, 4, 'DN-1', @p1, 0)", line, DateTime.Today);
            Sql("INSERT INTO tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails (DeliveryNote, RequieredDelivery) VALUES (@p0, @p1)", note, delivery);
            Form list = Open("purchasingToolStripMenuItem", "receivedNotInvoicedToolStripMenuItem");
            string body = null;
            using (new DialogWatch(w =>
            {
                body = (w as frmSendEmail)?.messageBody ?? body;
                return null;
            }))
            {
                // The buttons are clicked in the order Load, Select All, Chase Up, so the chase-up
                // covers every received delivery.
                Field<Button>(list, "btnLoad").PerformClick();
                Field<Button>(list, "btnSelectAll").PerformClick();
                Field<Button>(list, "btnChaseUp").PerformClick();
            }
            Assert.Contains("Please send us your invoice for these deliveries.", body);
            // The purchase order number and item number appear between tags. For PO 12 this is
            // ">12/1<".
            Assert.Contains(">" + po + "/1<", body);
            // The body must end with the footer text.
            Assert.EndsWith("Thank you.", body);
        }

        // Item 3: Reports › Payroll opens the payroll details for the demo administrator.
        [Fact]
        public void PayrollOpensForTheDemoAdministrator()
        {
            using (var watch = new DialogWatch())
            {
                // IsType needs exactly frmPayrollDetails, not a subclass of it, and no dialog may
                // have closed while the screen opened.
                Assert.IsType<frmReporting.frmPayrollDetails>(Open("reportsToolStripMenuItem", "payrollToolStripMenuItem"));
                Assert.Empty(watch.Closed);
            }
        }
    }
}
