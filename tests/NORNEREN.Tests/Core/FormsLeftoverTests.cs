/*
 * Checks the arithmetic and lookup rules of several screens through their static helpers: journal
 * totals, common-stock allocation, linked-event tables, import targets, column matching and value
 * conversion. It also checks that .ods files are read into a DataTable, and that a sales order's
 * representative survives a trip through the database. The first class needs no database. Each
 * .ods test zips a single content.xml into a uniquely named temp file, reads it back and then
 * deletes it. RepCodeTests saves its data in one XPO Session and reads it back in a second,
 * against a freshly built database.
 */
using System;
using System.Data;
using System.Linq;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.DateKeeper;
using NORNEREN.frmAccounting;
using NORNEREN.frmImport;
using NORNEREN.frmStock;
using Xunit;

namespace NORNEREN.Tests
{
    public class FormsLeftoverTests
    {
        [Fact]
        public void JournalTotalsSkipDeletedLinesAndBalanceToThePenny()
        {
            // The Debit and Credit rows each leave the other column as DBNull, so Totals is
            // expected to count a null cell as nothing; the 50 debit row is deleted before
            // totalling.
            DataTable lines = new DataTable();
            lines.Columns.Add("Debit", typeof(double));
            lines.Columns.Add("Credit", typeof(double));
            lines.Rows.Add(100.10, DBNull.Value);
            lines.Rows.Add(DBNull.Value, 100.1);
            lines.Rows.Add(50.0, 0.0);
            // AcceptChanges comes first so that Delete marks row 2 as Deleted instead of removing
            // an Added row; the row stays in the table, and Totals must skip it to give a debit of
            // 100.1 rather than 150.1.
            lines.AcceptChanges();
            lines.Rows[2].Delete();
            double debit, credit;
            frmJournalTemplatesFormMode.Totals(lines, out debit, out credit);
            Assert.Equal(100.1, debit, 6);
            Assert.Equal(100.1, credit, 6);
            Assert.True(frmJournalTemplatesFormMode.Balances(debit, credit));
            // A one-penny gap must not count as balanced.
            Assert.False(frmJournalTemplatesFormMode.Balances(100.1, 100.09));
        }

        /// <summary>
        /// Each row is required, already allocated, free, expected. With 12.5 required the need
        /// rounds up to 13; with only 7.9 free the result rounds down to 7; with 10 of 15 allocated
        /// only 5 are still needed; with 0.5 free there is no whole unit to give.
        /// </summary>
        [Theory]
        [InlineData(15, 0, 40, 15)]
        [InlineData(12.5, 0, 40, 13)]
        [InlineData(15, 10, 40, 5)]
        [InlineData(15, 0, 7.9, 7)]
        [InlineData(15, 15, 40, 0)]
        [InlineData(15, 0, 0.5, 0)]
        public void CommonStockAllocationTakesWholeUnitsUpToTheNeed(double required, double allocated, double free, int expected)
        {
            Assert.Equal(expected, frmSelectCommonStock.AllocatableQty(required, allocated, free));
        }

        [Fact]
        public void LinkedEventsUseTheOpeningScreensLinkTable()
        {
            // LinkFor maps the name of the screen that opened the events window to a link table
            // and key column; the invoice reprint screen shares the sales-invoice table, and
            // frmProducts has no link, so it gives null.
            Assert.Equal("tblEvents_SalesOrders", frmObjectLinkedEvents.LinkFor("frmSalesOrders").Table);
            Assert.Equal("Quote_ID", frmObjectLinkedEvents.LinkFor("frmQuotes").IdColumn);
            Assert.Equal("tblEvents_SalesInvoices", frmObjectLinkedEvents.LinkFor("frmPreviewReprintInvoices").Table);
            Assert.Equal("PO_ID", frmObjectLinkedEvents.LinkFor("frmPurchasingPlaceReceiveCost").IdColumn);
            Assert.Null(frmObjectLinkedEvents.LinkFor("frmProducts"));
        }

        [Fact]
        public void ImportTakesTheTablesColumnsButNeverTheRecordsKeys()
        {
            // With frmQuotes and the key text "42", the target is tblQuoteDetails, and its Owner
            // map holds Quote_ID as the integer 42, not the string.
            frmImportTool.ImportTarget target = frmImportTool.TargetFor("frmQuotes", "42", false);
            Assert.Equal("tblQuoteDetails", target.Table);
            Assert.Equal(42, target.Owner["Quote_ID"]);
            // An empty record key gives no target at all.
            Assert.Null(frmImportTool.TargetFor("frmQuotes", "", false));
            // For frmEstimate the final flag shows up in Owner as Sub_Level.
            Assert.Equal(true, frmImportTool.TargetFor("frmEstimate", "7", true).Owner["Sub_Level"]);

            // These columns give the target table's shape: the detail key, the owning quote's key
            // and two data columns.
            DataTable shape = new DataTable();
            shape.Columns.Add("Detail_ID", typeof(int));
            shape.Columns.Add("Quote_ID", typeof(int));
            shape.Columns.Add("Product_Code", typeof(string));
            shape.Columns.Add("Qty", typeof(double));
            // The heading Detail_ID is dropped as a key, and quote_id is dropped as the owner key
            // even in another case. " product_code " is matched after trimming and ignoring case
            // but is returned under the table's own name. Colour has no column, and the second QTY
            // is dropped as a repeat of Qty.
            Assert.Equal(new[] { "Product_Code", "Qty" },
                frmImportTool.MatchedColumns(new[] { "Detail_ID", "quote_id", " product_code ", "Qty", "Colour", "QTY" }, shape, target).ToArray());
        }

        [Fact]
        public void ImportedValuesTakeTheColumnsType()
        {
            // Blank text becomes DBNull and other text is trimmed; "Yes" counts as true, and text
            // that can't be parsed must throw FormatException instead of turning into null or
            // zero.
            Assert.Equal(DBNull.Value, frmImportTool.ConvertValue("  ", typeof(double)));
            Assert.Equal(2.5, frmImportTool.ConvertValue("2.5", typeof(double)));
            Assert.Equal(3, frmImportTool.ConvertValue("3", typeof(int)));
            Assert.Equal(true, frmImportTool.ConvertValue("Yes", typeof(bool)));
            Assert.Equal("ABC", frmImportTool.ConvertValue(" ABC ", typeof(string)));
            Assert.Throws<FormatException>(() => frmImportTool.ConvertValue("many", typeof(double)));
            Assert.Throws<FormatException>(() => frmImportTool.ConvertValue("maybe", typeof(bool)));
        }

        // File import: an .ods sheet is read with its first row as the headings and empty rows left out.
        [Fact]
        public void OdsSheetIsReadUnderItsFirstRowSkippingEmptyRows()
        {
            // A GUID file name in the temp folder keeps concurrent runs from writing the same
            // file.
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ods");
            // row writes one table-row of two cells in the OpenDocument table namespace; an empty
            // argument gives an empty cell.
            Func<string, string, string> row = (a, b) => "<t:table-row><t:table-cell>" + a + "</t:table-cell><t:table-cell>" + b + "</t:table-cell></t:table-row>";
            // The sheet is a heading row with a blank second heading, then A1/4, then a fully
            // empty row, then B2 with an empty second cell.
            byte[] content = System.Text.Encoding.UTF8.GetBytes("<d xmlns:t='urn:oasis:names:tc:opendocument:xmlns:table:1.0'>"
                + row("Part", "") + row("A1", "4") + row("", "") + row("B2", "") + "</d>");
            // Disposing the ZipOutputStream finishes the archive and closes the file before
            // ImportToDataTable opens it.
            using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(System.IO.File.Create(path)))
            {
                zip.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("content.xml"));
                zip.Write(content, 0, content.Length);
            }
            DataTable sheet = new ImportFileToDataTable().ImportToDataTable(path);
            System.IO.File.Delete(path);
            // The blank second heading becomes Cell2, named by its position counting from one, and
            // a Styles column is added after the sheet's own columns.
            Assert.Equal(new[] { "Part", "Cell2", "Styles" }, sheet.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // Cells come back as text, so 4 stays the string "4", and Styles is left null.
            Assert.Equal(new object[] { "A1", "4", DBNull.Value }, sheet.Rows[0].ItemArray);
            Assert.Equal("B2", sheet.Rows[1]["Part"]);
            // The empty row is skipped, which makes B2 the second row and the count 2.
            Assert.Equal(2, sheet.Rows.Count);
        }

        // A cell stored once with a repeat count stands for that many columns, in the headings and in a row.
        [Fact]
        public void OdsRepeatedCellsFillAsManyColumns()
        {
            // In both rows the second cell repeats twice, so the headings gain Cell2 and Cell3,
            // and the data row gets "4" in each.
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ods");
            byte[] content = System.Text.Encoding.UTF8.GetBytes("<d xmlns:t='urn:oasis:names:tc:opendocument:xmlns:table:1.0'>"
                + "<t:table-row><t:table-cell>Part</t:table-cell><t:table-cell t:number-columns-repeated='2'></t:table-cell></t:table-row>"
                + "<t:table-row><t:table-cell>A1</t:table-cell><t:table-cell t:number-columns-repeated='2'>4</t:table-cell></t:table-row></d>");
            using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(System.IO.File.Create(path)))
            {
                zip.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("content.xml"));
                zip.Write(content, 0, content.Length);
            }
            DataTable sheet = new ImportFileToDataTable().ImportToDataTable(path);
            System.IO.File.Delete(path);
            Assert.Equal(new[] { "Part", "Cell2", "Cell3", "Styles" }, sheet.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new object[] { "A1", "4", "4", DBNull.Value }, sheet.Rows[0].ItemArray);
        }
    }

    /// <summary>
    /// As part of the Database collection, this class receives the shared SqlServerFixture through
    /// its constructor, and xUnit does not run it in parallel with other tests in that collection.
    /// </summary>
    [Collection("Database")]
    public class RepCodeTests
    {
        private readonly SqlServerFixture server;

        public RepCodeTests(SqlServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void SalesOrderKeepsItsRepresentativeAsAPerson()
        {
            // Each run uses its own database, named with ten characters of a fresh GUID, and loads
            // the company schema into it.
            string db = server.ConnectionString("Reps_" + Guid.NewGuid().ToString("N").Substring(0, 10));
            SchemaLoader.Run(db, SchemaLoader.CompanyScript);
            int rep;
            int order;
            using (Session session = new Session { ConnectionString = db })
            {
                tblPersonnel person = new tblPersonnel(session) { Forenames = "Ann", Surname = "Smith" };
                person.Save();
                rep = person.Personnel_ID;
                // The order's rep is fetched as a tblRepCodes object by the new person's
                // Personnel_ID, so rep codes are expected to share their keys with personnel
                // records.
                tblSalesOrderHeaders header = new tblSalesOrderHeaders(session) { SO_Rep_Code = session.GetObjectByKey<tblRepCodes>(rep) };
                header.Save();
                // Both keys are read while the first session is still open; the check below needs
                // only these ids.
                order = header.SO_ID;
            }
            using (Session session = new Session { ConnectionString = db })
            {
                // A separate session loads the order afresh. The rep code must equal the person's
                // id, and the rep name must join forenames and surname with a space.
                tblSalesOrderHeaders loaded = session.GetObjectByKey<tblSalesOrderHeaders>(order);
                Assert.Equal(rep, loaded.SO_Rep_Code.Rep_Code);
                Assert.Equal("Ann Smith", loaded.SO_Rep_Code.Rep_Name);
            }
        }
    }
}
