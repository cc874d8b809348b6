// Selling and invoicing: the pieces of the area now in the build. Linked production orders of an
// invoice line, reordering a delivery run before printing, the driver picker of the delivery
// screens, the label-type picker's selection of one print's rows, and the invoice header made from a sales order
// when it is despatched.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.frmInvoicing;
using NORNEREN.frmSelling;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    /// <summary>
    /// The "Database" collection keeps these tests from running alongside the other database tests
    /// of that collection.
    /// </summary>
    [Collection("Database")]
    public class SellingAreaTests : IDisposable
    {
        /// <summary>
        /// Read before the constructor's NewCompany runs, so Dispose can restore the connection
        /// string.
        /// </summary>
        private readonly string saved = XpoDefault.ConnectionString;

        public SellingAreaTests(SqlServerFixture server)
        {
            NewCompany(server, 1);
        }

        public void Dispose()
        {
            XpoDefault.ConnectionString = saved;
        }

        [Fact]
        public void LinkedProductionOrdersOfOneInvoiceLineAreListed()
        {
            // These are the first production orders in the new database, so they get PRO_IDs 1 and
            // 2 as the assertions below expect.
            Sql("INSERT INTO tblProductionOrderHeaders (Product_Code, Issue_Level, PRO_Date, Man_Qty, Qty_Complete) VALUES ('BRKT-1', 'A', '2024-03-01', 10, 4)");
            Sql("INSERT INTO tblProductionOrderHeaders (Product_Code, Issue_Level, PRO_Date, Man_Qty, Qty_Complete) VALUES ('PLATE-2', 'B', '2024-03-02', 5, 5)");
            Sql("INSERT INTO tblSalesInvoiceLinkProductionOrder (Detail_ID, PRO_ID, SI_ID) VALUES (7, 1, 30), (8, 2, 30), (7, 2, 31)");

            using (var form = new frmViewLinkedProOrders(7, 30))
            {
                var rows = form.LinkedOrders.Rows.Cast<System.Data.DataRow>().ToList();
                Assert.Single(rows);
                Assert.Equal(1, rows[0]["PRO_ID"]);
                Assert.Equal("BRKT-1", rows[0]["Product_Code"]);
                // Man_Qty comes back under the column "Man QTY" as a double.
                Assert.Equal(10.0, rows[0]["Man QTY"]);
            }
        }

        [Fact]
        public void DeliveryRunReorderRenumbersStopsAndKeepsNotes()
        {
            var stops = new List<DeliveryStop>
            {
                new DeliveryStop { SortOrder = 1, AddressKey = "a", CustomerName = "Alpha", HasDelivery = true },
                new DeliveryStop { SortOrder = 2, AddressKey = "b", CustomerName = "Beta", HasCollection = true },
                new DeliveryStop { SortOrder = 3, AddressKey = "c", CustomerName = "Gamma", HasDelivery = true },
            };
            using (var form = new frmDeliveryNoteOrder(stops))
            {
                form.Show();
                var grid = (DataGridView)form.Controls.Find("dgvStops", true).Single();
                // The current row is Gamma, the third stop.
                grid.CurrentCell = grid.Rows[2].Cells[0];
                // Two moves up take Gamma to the top; the third finds it already first and changes
                // nothing.
                form.moveSelected(-1);
                form.moveSelected(-1);
                form.moveSelected(-1); // already first: stays
                // A note typed in the grid before OK must be carried into the confirmed stops.
                grid.Rows[0].Cells["Notes"].Value = "Ring first";
                ((Button)form.Controls.Find("btnOK", true).Single()).PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(new[] { "Gamma", "Alpha", "Beta" }, form.ConfirmedStops.Select(s => s.CustomerName));
                // SortOrder is renumbered 1 to 3 in the new order rather than keeping the old
                // values 3, 1 and 2.
                Assert.Equal(new[] { 1, 2, 3 }, form.ConfirmedStops.Select(s => s.SortOrder));
                Assert.Equal("Ring first", form.ConfirmedStops[0].Notes);
                // A stop with no typed note gets "" rather than null.
                Assert.Equal("", form.ConfirmedStops[1].Notes);
            }
        }

        [Fact]
        public void DriverPickerOffersCurrentDriversOnly()
        {
            // One current driver, one driver who is a leaver and one non-driver; only the first
            // may be listed.
            Sql("INSERT INTO tblPersonnel (Title, Forenames, Surname, Driver, Leaver) VALUES ('Mr', 'Dan', 'Driver', 1, 0)");
            Sql("INSERT INTO tblPersonnel (Title, Forenames, Surname, Driver, Leaver) VALUES ('Ms', 'Lea', 'Gone', 1, 1)");
            Sql("INSERT INTO tblPersonnel (Title, Forenames, Surname, Driver, Leaver) VALUES ('Mr', 'Ned', 'Office', 0, 0)");
            using (var picker = new DriverSelectorControl())
            {
                DriverSelectedEventArgs chosen = null;
                picker.DriverSelected += (s, e) => chosen = e;
                CallOn(picker, "loadDrivers");
                var combo = picker.Controls.OfType<ComboBox>().Single();
                var names = combo.Items.Cast<object>().Select(i => combo.GetItemText(i)).ToList();
                // The display text is title, surname, then forenames in brackets.
                Assert.Equal(new[] { "Mr Driver (Dan)" }, names);

                combo.SelectedIndex = 0;
                // WinForms does not raise SelectionChangeCommitted when SelectedIndex is set in
                // code, so the handler is called by hand.
                CallOn(picker, "cmbDriver_SelectionChangeCommitted", combo, EventArgs.Empty);
                // The driver was the first personnel row inserted, so its ID is 1.
                Assert.Equal(1, picker.DriverId);
                Assert.Equal("Mr Driver (Dan)", chosen.DriverName);

                // Clear resets both the ID and the name.
                picker.Clear();
                Assert.Equal(0, picker.DriverId);
                Assert.Equal("", picker.DriverName);
            }
        }

        [Fact]
        public void LabelPickerSelectsOnlyThisPrintsRows()
        {
            // The print ID holds a single quote, which the formula must double so the text stays
            // one quoted value.
            using (var form = new frmSelectLabelType("ab'c"))
            {
                // The formula compares the label data's Print_ID with the quoted print ID.
                Assert.Equal("{tblSalesInvoiceLabelPrintData.Print_ID} = 'ab''c'", form.selectionFormula());
            }
            Assert.Empty(frmSelectLabelType.labelReports()); // no "Reports Path" setting: nothing to offer
        }

        [Fact]
        public void InvoiceHeaderFromSalesOrderCopiesItAndHoldsVerbalOrders()
        {
            // Default notes that every invoice header made here should end with.
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Default_Invoice_Header_Notes', 'Thank you')");
            // Order 1 carries a PO number and its own external notes.
            Sql("INSERT INTO tblSalesOrderHeaders (PO_No, Reference, External_Notes, InvoiceTo_Type, InvoiceTo_ID) VALUES ('PO-77', 'REF', 'Fragile', 'Contact', 3)");
            // Order 2's PO number is "Verbal", which must hold its invoice back from printing.
            Sql("INSERT INTO tblSalesOrderHeaders (PO_No, InvoiceTo_Type, InvoiceTo_ID) VALUES ('Verbal', 'Contact', 3)");
            var processor = new CreateInvoiceProcessor(new CreateInvoiceFromSalesOrder());

            // The processor is given the XPO object of order 1 from the default session.
            tblSalesInvoiceHeaders first = processor.processCreateInvoice(Session.DefaultSession.GetObjectByKey<tblSalesOrderHeaders>(1));
            Assert.Equal("PO-77", Convert.ToString(Sql("SELECT PO_No FROM tblSalesInvoiceHeaders WHERE SI_ID = @p0", first.SI_ID)));
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT SO_ID FROM tblSalesInvoiceHeaders WHERE SI_ID = @p0", first.SI_ID)));
            // The order's notes come first, then a new line, then the default notes.
            Assert.Equal("Fragile" + Environment.NewLine + "Thank you", first.External_Notes);
            Assert.True(first.Able_To_Print);
            // The invoice is to a contact, not a company, so its due date is the invoice date.
            Assert.Equal(first.SI_Date, first.Due_Date); // not a company: due on the invoice date

            tblSalesInvoiceHeaders verbal = processor.processCreateInvoice(Session.DefaultSession.GetObjectByKey<tblSalesOrderHeaders>(2));
            // A "Verbal" PO leaves Able_To_Print false, and with no order notes only the default
            // notes remain.
            Assert.False(verbal.Able_To_Print);
            Assert.Equal("Thank you", verbal.External_Notes);
        }
    }
}
