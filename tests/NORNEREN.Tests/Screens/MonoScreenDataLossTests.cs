// Jobs whose data Mono lost, tried from the shell behind the login on a company database.
// - Purchasing › Place: the contact chosen on an order comes back with it and is saved again.
// - Purchasing › Place › Add Extra Lines: a standard line typed into the dialog is kept; a ticked one joins the order
//   and the order repaints.
// - Invoicing › Despatch Items: an order and line typed into the new row are filled in and despatched.
// - Selling › Sales Orders › Transmissions: the history is still listed after a note is edited.
using System;
using System.Collections.Generic;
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
    public class MonoScreenDataLossTests : IDisposable
    {
        private readonly string saved = XpoDefault.ConnectionString;
        private readonly frmShell shell;
        private readonly int admin;

        public MonoScreenDataLossTests(SqlServerFixture server)
        {
            NewCompany(server);
            admin = Person("Petra", "Buyer", true);
            shell = ShellBehindLogin(admin);
        }

        public void Dispose()
        {
            using (new DialogWatch())
            {
                shell.Dispose();
            }
            XpoDefault.ConnectionString = saved;
        }

        // One of the shell's module menus, then the screen's item; the screen is maximized in the shell.
        private Form Open(string menu, string item)
        {
            using (new DialogWatch())
            {
                ((ToolStripMenuItem)((ToolStripMenuItem)shell.MainMenuStrip.Items[menu]).DropDownItems[item]).PerformClick();
                Pump(300);
            }
            Form screen = shell.MdiChildren.Single();
            screen.WindowState = FormWindowState.Maximized;
            Pump(200);
            return screen;
        }

        // A supplier with its order (on hold), the Place / Receive / Cost tabs granted; returns the order's PO_ID.
        private int PurchaseOrder()
        {
            Sql("INSERT INTO tblNominalAccounts (Nominal_ID, Description) VALUES ('5000', 'Materials'), ('5100', 'Carriage')");
            Sql("INSERT INTO tblVATCodes (No, Rate, Description) VALUES (1, 20, 'Standard')");
            foreach (string tab in new[] { "tpPlace", "tpReceive", "tpCost" })
            {
                int permission = Id("INSERT INTO tblPermissions (Object_Name, Object_Map, Global_Value) VALUES (@p0, 'frmPurchasingPlaceReceiveCost', 'D')", tab);
                Sql("INSERT INTO tblPersonnelPermissions (Permission_ID, Personnel_ID, Permission_Value) VALUES (@p0, @p1, 'E')", permission, admin);
            }
            int supplier = Id("INSERT INTO tblCompanies (Company_Name, Full_Name, Default_Nominal_Purchase_ID, Default_Vat_Code, Currency) VALUES ('Acme Steel', 'Acme Steel Ltd', '5000', 1, 'GBP')");
            return Id("INSERT INTO tblPurchaseOrderHeaders (Company_No, Purchase_Order_Date, Date_Required, Currency, Conversion_Rate, Supplier_Reference, Purchase_Order_On_Hold, PO_Authorised, Private) "
                + "VALUES (@p0, '2024-05-01', '2024-05-10', 'GBP', 1, 'Q-77', 1, 0, 0)", supplier);
        }

        // Go To PO (Goto PO on sales orders) with the order's number typed into its box.
        private static void GoToPo(Form screen, int po)
        {
            using (new DialogWatch(f =>
            {
                if (f.GetType().Name != "frmSimpleTextInput") return null;
                Field<TextBox>(f, "txtText").Text = po.ToString();
                return "OK";
            }))
            {
                Field<Button>(screen, "btnGotoPO").PerformClick();
                Pump(300);
            }
        }

        // The contact picked on an order is shown when Go To PO loads it again, and the next save
        // keeps it.
        [Fact]
        public void TheContactChosenOnAnOrderComesBackWithItAndIsSavedAgain()
        {
            int po = PurchaseOrder();
            int supplier = Convert.ToInt32(Sql("SELECT Company_No FROM tblPurchaseOrderHeaders WHERE PO_ID = @p0", po));
            foreach (string surname in new[] { "Able", "Baker" })
            {
                int id = Id("INSERT INTO tblContacts (Fornames, Surname) VALUES ('Sam', @p0)", surname);
                Sql("INSERT INTO tblContacts_Companies (Company_ID, Contact_ID) VALUES (@p0, @p1)", supplier, id);
            }
            int baker = Convert.ToInt32(Sql("SELECT Contact_ID FROM tblContacts WHERE Surname = 'Baker'"));
            Form screen = Open("purchasingToolStripMenuItem", "purchasingPlaceReceiveCostToolStripMenuItem");
            GoToPo(screen, po);
            ComboBox contact = Field<ComboBox>(screen, "cmbToContact");
            string name = contact.Items.Cast<DataRowView>().Select(r => r["contactName"].ToString()).Single(n => n.Contains("Baker"));
            contact.SelectedIndex = contact.FindStringExact(name);

            // Go To PO saves the pick first, then loads the order again.
            GoToPo(screen, po);
            Assert.Equal(name, contact.Text);
            Assert.Equal(baker, Convert.ToInt32(Sql("SELECT Contact_No FROM tblPurchaseOrderHeaders WHERE PO_ID = @p0", po)));

            Field<TextBox>(screen, "txtSupplierRef").Text = "Q-78";
            using (new DialogWatch())
            {
                screen.Close();
                Pump(200);
            }
            Assert.Equal("Q-78", Sql("SELECT Supplier_Reference FROM tblPurchaseOrderHeaders WHERE PO_ID = @p0", po));
            Assert.Equal(baker, Convert.ToInt32(Sql("SELECT Contact_No FROM tblPurchaseOrderHeaders WHERE PO_ID = @p0", po)));
        }

        // A standard line typed into Add Extra Lines is kept for next time when Add Lines is pressed;
        // the ticked stored line joins the order, which repaints without a fault.
        [Fact]
        public void AStandardLineTypedIntoAddExtraLinesIsKeptAndTheTickedOneJoinsTheOrder()
        {
            int po = PurchaseOrder();
            Sql("INSERT INTO tblPurchaseOrderExtraLines (Description, Nominal_ID, UOM, NGR) VALUES ('Test certificate', '5100', 'Lot', 0)");
            Form screen = Open("purchasingToolStripMenuItem", "purchasingPlaceReceiveCostToolStripMenuItem");
            GoToPo(screen, po);
            List<Exception> faults = new List<Exception>();
            ThreadExceptionEventHandler fault = (s, e) => faults.Add(e.Exception);
            Application.ThreadException += fault;
            try
            {
                using (new DialogWatch(f =>
                {
                    if (!(f is frmPurchasing.frmAddExtraLines)) return null;
                    DataGridView lines = Field<DataGridView>(f, "dgvLines");
                    lines.Rows[0].Cells["Selected"].Value = true;
                    lines.CurrentCell = lines.Rows[lines.NewRowIndex].Cells["Description"];
                    lines.BeginEdit(true);
                    lines.EditingControl.Text = "Pallet";
                    // The press of Add Lines takes the focus from the grid first.
                    Field<Button>(f, "btnAdd").Focus();
                    return "Add Lines";
                }))
                {
                    Field<Button>(screen, "btnAddExtraLines").PerformClick();
                    Pump(300);
                }
                screen.Refresh();
                Pump(300);
            }
            finally
            {
                Application.ThreadException -= fault;
            }
            Assert.Empty(faults);
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPurchaseOrderExtraLines WHERE Description = 'Pallet'")));
            Assert.Equal("Test certificate", Sql("SELECT Non_Stock_Part_Description FROM tblPurchaseOrderDetails WHERE PO_ID = @p0", po));
            Assert.Equal("Test certificate", Field<DataTable>(screen, "dtLineItems").Rows.Cast<DataRow>().Single()["Description"]);
        }

        // An order number, line and quantity typed into the empty new row fill the row and are
        // despatched on a new invoice.
        [Fact]
        public void AnOrderTypedIntoTheNewRowIsFilledInAndDespatched()
        {
            int alpha = Id("INSERT INTO tblCompanies (Company_Name, Is_Customer, Account_Active) VALUES ('Alpha Metals', 1, 1)");
            Sql("INSERT INTO tblVATCodes (No, Rate, Description) VALUES (1, 20, 'Standard')");
            int so = Id("INSERT INTO tblSalesOrderHeaders (SO_Company, InvoiceTo_Type, InvoiceTo_ID, DeliverTo_Type, DeliverTo_ID, PO_No) VALUES (@p0, 'Company', @p0, 'Company', @p0, 'PO-9')", alpha);
            int line = Id("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No, Qty, Despatched_Qty, Status, Product_Code, Issue_Level, Description, Unit_Price, VAT_Code, Nominal_ID) "
                + "VALUES (@p0, 1, 5, 2, 'P/Processed', 'P1', 'A', 'Widget', 4, 1, '4000')", so);
            Form screen = Open("invoicingToolStripMenuItem", "despatchItemsToolStripMenuItem");
            Stopwatch clock = Stopwatch.StartNew();
            while (Field<Panel>(screen, "pnlPleaseWait").Visible && clock.ElapsedMilliseconds < 10000)
            {
                Pump(100);
            }
            DataGridView grid = Field<DataGridView>(screen, "dgvDespatchItems");
            Action<string, string> type = (column, text) =>
            {
                grid.CurrentCell = grid.Rows[grid.CurrentCell.RowIndex].Cells[column];
                grid.BeginEdit(true);
                grid.EditingControl.Text = text;
                grid.EndEdit();
            };
            using (new DialogWatch())
            {
                grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["OrderNo"];
                type("OrderNo", so.ToString());
                type("ItemNo", "1");
                type("DespatchQty", "3");
                DataGridViewRow typed = grid.Rows[0];
                Assert.False(typed.IsNewRow);
                Assert.Equal("Alpha Metals/PO-9/0", typed.Cells["Customer"].Value + "/" + typed.Cells["PO_No"].Value + "/" + typed.Cells["QtyLeft"].Value);
                Field<Button>(screen, "btnDespatchItems").PerformClick();
                Pump(200);
            }
            int si = Convert.ToInt32(Sql("SELECT MAX(SI_ID) FROM tblSalesInvoiceHeaders"));
            Assert.Equal("PO-9", Sql("SELECT PO_No FROM tblSalesInvoiceHeaders WHERE SI_ID = @p0", si));
            Assert.Equal(3.0, Convert.ToDouble(Sql("SELECT Qty FROM tblSalesInvoiceDetails WHERE SI_ID = @p0 AND SOD_ID = @p1", si, line)));
            Assert.Equal(5.0, Convert.ToDouble(Sql("SELECT Despatched_Qty FROM tblSalesOrderDetails WHERE Detail_ID = @p0", line)));
        }

        // A transmission's note edited from the history (a double-click on its notes cell, Save) is shown
        // with the other transmissions, and the history is listed again when the order is loaded again.
        [Fact]
        public void TheTransmissionsStayListedAfterANoteIsEdited()
        {
            int company = Id("INSERT INTO tblCompanies (Company_Name, Address_1, Account_Active) VALUES ('Acme Ltd', '1 High St', 1)");
            int so = Id("INSERT INTO tblSalesOrderHeaders (PO_No, Reference, SO_Date, SO_Company, InvoiceTo_Type, InvoiceTo_ID, DeliverTo_Type, DeliverTo_ID, Currency, Conversion_Rate, SO_Authorised) "
                + "VALUES ('PO-1', 'Ref', '2024-05-01', @p0, 'Company', @p0, 'Company', @p0, 'GBP', 1, 0)", company);
            Sql("INSERT INTO tblTransmissionTransactions (Transmission_Object, Transmission_Object_ID, Transaction_By, Transaction_Date, Transaction_Type, Transaction_Notes) "
                + "VALUES ('SalesOrder', @p0, 'Petra', '2024-05-02', 'Print', 'Posted'), ('SalesOrder', @p0, 'Petra', '2024-05-03', 'Fax', 'Faxed')", so);
            Form screen = Open("sellingToolStripMenuItem", "salesOrdersToolStripMenuItem");
            Assert.Equal(so.ToString(), Field<TextBox>(screen, "txtSalesOrderNo").Text);
            DataGridView history = Field<DataGridView>(screen, "dgvTransmissions");
            // The narrow history shows the notes once the other columns are made narrower, as the user drags them.
            foreach (string column in new[] { "transUser", "transType", "transDate" })
            {
                history.Columns[column].Width = 45;
            }
            Pump(200);
            int notes = history.Columns["transNotes"].Index;
            Rectangle cell = history.GetCellDisplayRectangle(notes, 0, false);
            Point at = history.PointToScreen(new Point(cell.X + 10, cell.Y + cell.Height / 2));
            using (new DialogWatch(f =>
            {
                if (!(f is Common_Code.frmEditTransmissionHistoryNotes)) return null;
                Field<TextBox>(f, "txtNotes").Text = "Sent by post";
                return "Save";
            }))
            {
                // The double-click's clicks pick the cell and start its edit, as the grid does; then its double-click.
                Pointer.Drag(at, at);
                Pointer.Drag(at, at);
                CallOn(history, "OnCellDoubleClick", new DataGridViewCellEventArgs(notes, 0));
                Pump(300);
            }
            Assert.Equal("Sent by post", Sql("SELECT Transaction_Notes FROM tblTransmissionTransactions WHERE Transaction_Type = 'Fax'"));
            Func<string> listed = () => string.Join(",", history.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["transType"].Value + " " + r.Cells["transNotes"].Value));
            Assert.Equal("Fax Sent by post,Print Posted", listed());
            Assert.False(history.IsCurrentCellInEditMode);

            GoToPo(screen, so);
            Assert.Equal("Fax Sent by post,Print Posted", listed());
        }
    }
}
