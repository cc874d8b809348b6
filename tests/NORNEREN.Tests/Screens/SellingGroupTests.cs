// Selling screens opened from the shell's menus on a company database with orders entered for the test:
// sales orders, pro formas, sales order list, despatch items, and the chase-list
// import (two small files of our own).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Xpo;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    /// <summary>
    /// The "Database" collection runs these tests one at a time with the other database tests of
    /// that collection.
    /// </summary>
    [Collection("Database")]
    public class SellingGroupTests : IDisposable
    {
        /// <summary>
        /// Read before NewCompany runs so Dispose can restore the connection string.
        /// </summary>
        private readonly string saved = XpoDefault.ConnectionString;
        /// <summary>
        /// The shell opened by Open; it and every MDI child it holds are disposed after each test.
        /// </summary>
        private frmShell shell;

        public SellingGroupTests(SqlServerFixture server)
        {
            // Each test gets its company database and a current user before any screen opens.
            NewCompany(server, 1);
            frmShell.User_ID = Person("Sally", "Sales", true).ToString();
        }

        /// <summary>
        /// The children are disposed before the shell, and nothing is disposed when the test opened
        /// no screen.
        /// </summary>
        public void Dispose()
        {
            if (shell != null)
            {
                foreach (Form child in shell.MdiChildren)
                {
                    child.Dispose();
                }
                shell.Dispose();
            }
            XpoDefault.ConnectionString = saved;
        }

        private static int Id(string sql, params object[] values)
        {
            return Convert.ToInt32(Sql(sql + "; SELECT CAST(SCOPE_IDENTITY() AS int)", values));
        }

        // An order for a company with two lines (qty 10 @ 5, qty 4 @ 20, VAT code 1 at 20%); returns SO_ID.
        private static int Order(string poNo, bool authorised = false)
        {
            // Each call makes a company of its own, so two orders share a customer only where a
            // test updates them to.
            int company = Id("INSERT INTO tblCompanies (Company_Name, Address_1, Account_Active) VALUES ('Acme Ltd', '1 High St', 1)");
            // The VAT code is added only on the first call in a test.
            Sql("IF NOT EXISTS (SELECT 1 FROM tblVATCodes WHERE No = 1) INSERT INTO tblVATCodes (No, Rate, Description) VALUES (1, 20, 'Standard')");
            // The order invoices and delivers to its company in GBP at rate 1; @p2 sets whether it
            // starts authorised.
            int so = Id("INSERT INTO tblSalesOrderHeaders (PO_No, Reference, SO_Date, SO_Company, InvoiceTo_Type, InvoiceTo_ID, DeliverTo_Type, DeliverTo_ID, Currency, Conversion_Rate, SO_Authorised) "
                + "VALUES (@p0, 'Ref', '2024-05-01', @p1, 'Company', @p1, 'Company', @p1, 'GBP', 1, @p2)", poNo, company, authorised);
            Sql("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No, Product_Code, Issue_Level, Description, Qty, Base_Price, Unit_Price, Discount, Net_Price, VAT_Code, VAT_Amount, Gross_Value, Status, Cancelled) "
                + "VALUES (@p0, 1, 'BRKT-1', 'A', 'Bracket', 10, 5, 5, 0, 50, 1, 10, 60, 'Not Yet Raised', 0), (@p0, 2, 'PLATE-2', 'B', 'Plate', 4, 20, 20, 0, 80, 1, 16, 96, 'Not Yet Raised', 0)", so);
            return so;
        }

        /// <summary>
        /// Clicks the menu item as a user would; Single fails if the click opened no child or more
        /// than one.
        /// </summary>
        private T Open<T>(string menu, string item) where T : Form
        {
            shell = new frmShell();
            shell.Show();
            ((ToolStripMenuItem)((ToolStripMenuItem)shell.MainMenuStrip.Items[menu]).DropDownItems[item]).PerformClick();
            Pump(() => false, 500);
            return (T)shell.MdiChildren.Single();
        }

        // What the user sees of the screen (copied from the display, as Mono draws MDI children there).
        private static void Shot(Form form, string name)
        {
            // The area is clipped to the primary screen; Math.Max keeps the bitmap at least 1 by 1
            // when the form is off screen, since a zero-sized Bitmap throws.
            Rectangle area = Rectangle.Intersect(form.RectangleToScreen(form.ClientRectangle), Screen.PrimaryScreen.Bounds);
            using (Bitmap bitmap = new Bitmap(Math.Max(area.Width, 1), Math.Max(area.Height, 1)))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.CopyFromScreen(area.Location, Point.Empty, area.Size);
                }
                // The image goes to the temp folder under a fixed name, so each run overwrites the
                // last; nothing asserts on it.
                bitmap.Save(Path.Combine(Path.GetTempPath(), "Selling-" + name + ".png"));
            }
        }

        [Fact]
        public void SalesOrdersOpensTheOrderPickedInTheSearch()
        {
            // The older order is created first; the screen is expected to open on the second one.
            Order("PO-OLD");
            int so = Order("PO-77");
            using (new DialogWatch())
            {
                Form screen = Open<Form>("sellingToolStripMenuItem", "salesOrdersToolStripMenuItem");
                Shot(screen, "salesorders");
                // The tag shows which custom sales order screen the menu opened.
                Assert.Equal("ralvimexSalesOrders", screen.Tag);
                Assert.Equal(so.ToString(), Field<TextBox>(screen, "txtSalesOrderNo").Text);
                Assert.Equal("PO-77", Field<TextBox>(screen, "txtPONo").Text);
                DataTable lines = Field<DataTable>(screen, "dt");
                // The lines come from the screen's data table in line order.
                Assert.Equal(new[] { "BRKT-1", "PLATE-2" }, lines.Rows.Cast<DataRow>().Select(r => r["itemsProductCode"].ToString()).ToArray());
            }
        }

        // A private order stepped to is not shown without clearance; the search offered instead, cancelled,
        // is not offered again and leaves the screen empty, and the screen then closes without asking for a PO No.
        [Fact]
        public void APrivateOrderWhoseSearchIsCancelledLeavesTheScreenEmpty()
        {
            // Two orders; the one opened on is later made private.
            int other = Order("PO-OPEN");
            int so = Order("PO-PRIV");
            int searches = 0;
            Func<Form, string> pickOther = PickOrder(other);
            // && binds tighter than ?:, and ++searches only runs for a search window, so the first
            // search gets null and only later ones would pick the other order.
            using (DialogWatch watch = new DialogWatch(w => w is frmSearchRalvimexSalesOrders && ++searches > 1 ? pickOther(w) : null))
            {
                Form screen = OpenOrder(so);
                // Privacy is set after the screen opened on the order, so it matters only when the
                // order is stepped to again.
                Sql("UPDATE tblSalesOrderHeaders SET Private = 1 WHERE SO_ID = @p0", so);
                // First reaches the open order, which shows normally.
                Record("First").PerformClick();
                Assert.Equal("PO-OPEN", Field<TextBox>(screen, "txtPONo").Text);
                // Last reaches the private order; the search offered in its place is the first one
                // and so is left unpicked.
                Record("Last").PerformClick();
                // A count of one shows the search was not offered a second time.
                Assert.Equal(1, searches);
                Assert.Equal("", Field<TextBox>(screen, "txtSalesOrderNo").Text);
                screen.Close();
                Assert.True(screen.IsDisposed);
                // Closing an empty screen must not run the PO number check.
                Assert.DoesNotContain(watch.Closed, c => c.Words.StartsWith("You must enter a PO No!"));
            }
        }

        /// <summary>
        /// Callers pass the order they created last, which is the order the screen opens on.
        /// </summary>
        private Form OpenOrder(int so)
        {
            Form screen = Open<Form>("sellingToolStripMenuItem", "salesOrdersToolStripMenuItem");
            Assert.Equal(so.ToString(), Field<TextBox>(screen, "txtSalesOrderNo").Text);
            return screen;
        }

        // Sets value in the column of the line grid's first line, as its editor does on leaving; returns the line grid.
        private static DevExpress.XtraGrid.Views.Grid.GridView TypeOnTheFirstLine(Form screen, string column, object value)
        {
            // The line grid's view and the column's field are read from the screen by name.
            var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            var typed = Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, column);
            view.FocusedRowHandle = 0;
            view.FocusedColumn = typed;
            // The value is set on row handle 0, then the hidden-editor handler is called by hand
            // as the editor would on leaving the cell.
            view.SetRowCellValue(0, typed, value);
            CallOn(screen, "gridView1_HiddenEditor", view, EventArgs.Empty);
            return view;
        }

        /// <summary>
        /// Sets "Selected" on the backing table's row by its index in the table, not by grid row
        /// handle.
        /// </summary>
        private static void Tick(Form screen, int line)
        {
            Field<DataTable>(screen, "dt").Rows[line]["Selected"] = true;
        }

        // Search saves the edit on screen first, then loads the order picked.
        [Fact]
        public void SearchSavesTheEditThenLoadsThePickedOrder()
        {
            // Two orders; the screen opens on the second.
            int first = Order("PO-S1");
            int so = Order("PO-S2");
            Form screen;
            using (new DialogWatch())
            {
                screen = OpenOrder(so);
            }
            // This watch answers the search dialog by picking the first order.
            using (new DialogWatch(PickOrder(first)))
            {
                // The reference is edited but not saved before Search is pressed.
                Field<TextBox>(screen, "txtReference").Text = "Ref changed";
                Field<Button>(screen, "btnSearch").PerformClick();
                Assert.Equal("PO-S1", Field<TextBox>(screen, "txtPONo").Text);
            }
            // The edited order's reference reached the database, so Search saved it before loading
            // the other order.
            Assert.Equal("Ref changed", Sql("SELECT Reference FROM tblSalesOrderHeaders WHERE SO_ID = @p0", so));
        }

        [Fact]
        public void AuthoriseNeedsPONominalAndDeliveriesThenLogsIt()
        {
            // The order starts with no nominal codes and no delivery rows.
            int so = Order("PO-A");
            using (DialogWatch watch = new DialogWatch())
            {
                Form screen = OpenOrder(so);
                Button authorise = Field<Button>(screen, "btnAuthorise");
                // A blank PO number makes the first press fail on the PO check.
                Field<TextBox>(screen, "txtPONo").Text = "";
                authorise.PerformClick();
                Field<TextBox>(screen, "txtPONo").Text = "PO-A";
                // With the PO back, the second press fails on the missing nominal codes.
                authorise.PerformClick();
                Assert.StartsWith("You must enter a PO No!", watch.Closed[0].Words);
                Assert.Contains(watch.Closed, c => c.Words.StartsWith("Please make sure all line items have a Nominal Code set"));
                // Neither refused press logged an authorisation.
                Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblAuthorisationTransactions")));

                // Every line gets nominal 4000, and PO item numbers "10" and "20" from line number
                // times 10.
                Sql("INSERT INTO tblNominalAccounts (Nominal_ID, Description, [Type]) VALUES ('4000', 'Sales', 'PS'); UPDATE tblSalesOrderDetails SET Nominal_ID = '4000', PO_Item_No = CAST(Line_No * 10 AS nvarchar)");
                Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Qty, Date_Required) SELECT Detail_ID, Qty, '2024-07-01' FROM tblSalesOrderDetails");
                // The screen is reloaded so it sees the nominals and deliveries written behind it.
                CallOn(screen, "loadRecord", so.ToString());
                authorise.PerformClick();
                // On failure the assertion prints the words of every dialog closed, to show which
                // check stopped the authorisation.
                Assert.True(authorise.Text == "Unauthorise", string.Join(" / ", watch.Closed.Select(c => c.Words)));
            }
            Assert.True(Convert.ToBoolean(Sql("SELECT SO_Authorised FROM tblSalesOrderHeaders WHERE SO_ID = @p0", so)));
            // The authorisation is logged for the object "SalesOrder" and this order's ID.
            Assert.Equal("Authorised", Sql("SELECT Transaction_Type FROM tblAuthorisationTransactions WHERE Authorised_Object = 'SalesOrder' AND Authorised_Object_ID = @p0", so));
        }

        // VAT code 0 on line 1 is only warned of; line 2, without a delivery date, still stops the authorisation.
        [Fact]
        public void VATCodeZeroWarningStillChecksTheLinesAfterIt()
        {
            int so = Order("PO-V");
            // Both lines get a nominal and PO item number so those checks pass.
            Sql("INSERT INTO tblNominalAccounts (Nominal_ID, Description, [Type]) VALUES ('4000', 'Sales', 'PS'); UPDATE tblSalesOrderDetails SET Nominal_ID = '4000', PO_Item_No = CAST(Line_No * 10 AS nvarchar)");
            Sql("UPDATE tblSalesOrderDetails SET VAT_Code = 0 WHERE Line_No = 1");
            Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Qty, Date_Required) SELECT Detail_ID, Qty, '2024-07-01' FROM tblSalesOrderDetails WHERE Line_No = 1");
            using (DialogWatch watch = new DialogWatch())
            {
                Form screen = OpenOrder(so);
                Field<Button>(screen, "btnAuthorise").PerformClick();
                Assert.Contains(watch.Closed, c => c.Words.StartsWith("WARNING: VAT code 0 has been used"));
                Assert.Contains(watch.Closed, c => c.Words.StartsWith("Please make sure all line items have a Delivery Date set"));
            }
            // The order stayed unauthorised.
            Assert.False(Convert.ToBoolean(Sql("SELECT SO_Authorised FROM tblSalesOrderHeaders WHERE SO_ID = @p0", so)));
        }

        [Fact]
        public void PONoAlreadyUsedForTheSameRecipientIsWarnedOf()
        {
            int first = Order("ABC-123");
            int so = Order("PO-9");
            // The second order is moved onto the first order's company for its customer, invoice
            // and delivery, so both share one recipient.
            Sql("UPDATE tblSalesOrderHeaders SET SO_Company = @p0, InvoiceTo_ID = @p0, DeliverTo_ID = @p0 WHERE SO_ID = @p1", Sql("SELECT SO_Company FROM tblSalesOrderHeaders WHERE SO_ID = @p0", first), so);
            using (DialogWatch watch = new DialogWatch())
            {
                Form screen = OpenOrder(so);
                TextBox po = Field<TextBox>(screen, "txtPONo");
                // Each value is typed and then the leave handler is called, as tabbing out of the
                // box would.
                foreach (string typed in new[] { "XYZ-555", "ABC-123", "REF 123" })
                {
                    po.Text = typed;
                    CallOn(screen, "txtPONo_Leave", po, EventArgs.Empty);
                }
                // Two of the three typed numbers draw the warning.
                Assert.Equal(2, watch.Closed.Count(c => c.Words.StartsWith("Warning: This PO No / Company combination has already been entered.")));
            }
        }

        [Fact]
        public void CancelItemsCancelsOnlyTickedLinesWithHistory()
        {
            // The order is authorised, which cancelling lines is done on here.
            int so = Order("PO-C", true);
            using (new DialogWatch())
            {
                Form screen = OpenOrder(so);
                // With nothing ticked no line is cancelled and no change is logged.
                Field<Button>(screen, "btnCancelItems").PerformClick();
                Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblSalesOrderChanges")));
                Tick(screen, 0);
                Field<Button>(screen, "btnCancelItems").PerformClick();
            }
            Assert.Equal("1|0|10|0", Sql("SELECT CAST(CAST(d.Cancelled AS int) AS nvarchar) + '|' + CAST(d.Net_Price AS nvarchar) + '|' + CAST(c.Old_Qty AS nvarchar) + '|' + CAST(c.New_Qty AS nvarchar) FROM tblSalesOrderDetails d JOIN tblSalesOrderChanges c ON c.SOD_ID = d.Detail_ID WHERE d.SO_ID = @p0 AND d.Line_No = 1", so));
            Assert.Equal(80.0, Convert.ToDouble(Sql("SELECT Net_Price FROM tblSalesOrderDetails WHERE SO_ID = @p0 AND Line_No = 2 AND Cancelled = 0", so)));
        }

        [Fact]
        public void AdjustQtyRecalculatesTheLineAndRefusesAWrongNumber()
        {
            int so = Order("PO-Q");
            // The change dialog is built for this line directly first, to check its refusal.
            int line1 = Convert.ToInt32(Sql("SELECT Detail_ID FROM tblSalesOrderDetails WHERE SO_ID = @p0 AND Line_No = 1", so));
            using (DialogWatch watch = new DialogWatch())
            using (var wrong = new frmSelling.frmChangePriceQty(line1, true))
            {
                // Controls.Find with true searches nested containers as well.
                wrong.Controls.Find("txtNew", true)[0].Text = "x12";
                CallOn(wrong, "btnSave_Click", null, EventArgs.Empty);
                Assert.Contains(watch.Closed, c => c.Words.Contains("Please enter a valid quantity."));
            }
            // The refused entry logged no change.
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblSalesOrderChanges")));
            // This handler fills in 12 and saves only for the quantity dialog; other windows get
            // null.
            using (new DialogWatch(f =>
            {
                if (!(f is frmSelling.frmChangePriceQty)) return null;
                f.Controls.Find("txtNew", true)[0].Text = "12";
                return "Save";
            }))
            {
                Form screen = OpenOrder(so);
                // The menu item opens the dialog that the handler above fills in.
                Field<ToolStripMenuItem>(screen, "adjustQtyToolStripMenuItem").PerformClick();
            }
            // 12 at 5 is 60 net, 20% VAT 12, gross 72.
            Assert.Equal("12|60|12|72", Sql("SELECT CAST(Qty AS nvarchar) + '|' + CAST(Net_Price AS nvarchar) + '|' + CAST(VAT_Amount AS nvarchar) + '|' + CAST(Gross_Value AS nvarchar) FROM tblSalesOrderDetails WHERE Detail_ID = @p0", line1));
            // The change row keeps the old quantity 10 against the new 12.
            Assert.Equal(10.0, Convert.ToDouble(Sql("SELECT Old_Qty FROM tblSalesOrderChanges WHERE New_Qty = 12 AND SOD_ID = @p0", line1)));
        }

        [Fact]
        public void RoutingOfALinePricesItFromTimesAndMaterials()
        {
            int so = Order("PO-R");
            int line1 = Convert.ToInt32(Sql("SELECT Detail_ID FROM tblSalesOrderDetails WHERE SO_ID = @p0 AND Line_No = 1", so));
            // 60 min set + 6 min a piece for 10 at 30/h = 60; 1 piece of material at 2 each = 20; so 8 a unit.
            Sql("INSERT INTO tblSalesOrderRoutingRoutings (SO_Detail_ID, Stage, Work_Center_ID, Set_Minutes, Run_Minutes, Hourly_Rate, Alternative) VALUES (@p0, 10, 'CNC', 60, 6, 30, 0), (@p0, 20, 'ALT', 600, 60, 30, 1)", line1);
            Sql("INSERT INTO tblSalesOrderRoutingBOMs (SO_Detail_ID, Routing_Stage, Req_Product_Code, Req_Product_Qty, Cost_Price, Alternative) VALUES (@p0, 10, 'BAR-6', 1, 2, 0)", line1);
            using (new DialogWatch())
            {
                Form screen = OpenOrder(so);
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
                view.FocusedRowHandle = 0;
                view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, "itemsProductCode");
                // The double-click on the product code column works out the price from the
                // routing.
                CallOn(screen, "gridView1_DoubleClick", view, EventArgs.Empty);
                Assert.Equal(8.0, Convert.ToDouble(Field<DataTable>(screen, "dt").Rows[0]["itemsUnitPrice"]));
            }
            // The routed price is saved as the line's base price.
            Assert.Equal(8.0, Convert.ToDouble(Sql("SELECT Base_Price FROM tblSalesOrderDetails WHERE Detail_ID = @p0", line1)));
        }

        // Double-clicking a line's nominal picks the account and its description opens the text popup;
        // both are saved on the line.
        [Fact]
        public void NominalAndDescriptionDoubleClicksSaveTheLine()
        {
            int so = Order("PO-ND");
            // Two accounts, so the search text decides which one is picked.
            Sql("INSERT INTO tblNominalAccounts (Nominal_ID, Description, [Type]) VALUES ('4000', 'Sales', 'PS'), ('4100', 'Other sales', 'PS')");
            using (new DialogWatch(w =>
            {
                // The account search is narrowed to 4100 and then selected; the text popup gets
                // the new description and OK.
                if (w is frmNominalAccounts accounts)
                {
                    accounts.txtSearch.Text = "4100";
                    return "Select";
                }
                if (w is frmPlanning.frmMultiLineTextPopup popup)
                {
                    popup.textBox1.Text = "Bracket, zinc";
                    return "OK";
                }
                return null;
            }))
            {
                Form screen = OpenOrder(so);
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
                view.FocusedRowHandle = 1;
                foreach (string column in new[] { "itemsNominalID", "itemsDescription" })
                {
                    view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, column);
                    CallOn(screen, "gridView1_DoubleClick", view, EventArgs.Empty);
                }
            }
            Assert.Equal("2 4100 Bracket, zinc", Rows("SELECT Line_No, Nominal_ID, Description FROM tblSalesOrderDetails WHERE SO_ID = " + so + " AND Nominal_ID IS NOT NULL"));
        }

        [Fact]
        public void DueDateSetGivesEveryLineOneDeliveryForItsQty()
        {
            int so = Order("PO-D");
            // Every dialog is answered Yes.
            using (new DialogWatch(f => "Yes"))
            {
                Form screen = OpenOrder(so);
                Field<DateTimePicker>(screen, "dtpDueDate").Value = new DateTime(2024, 6, 14);
                // Setting the due date gives each line a delivery for its full quantity.
                Field<Button>(screen, "btnDueDateSet").PerformClick();
            }
            DataTable rows = new DataTable();
            Call("NORNEREN.CommonCode.Common", "fillDataTable", rows, "SELECT d.Line_No, r.Qty, r.Date_Required, r.Production_Delivery_Date FROM tblSalesOrderRequiredDeliveries r JOIN tblSalesOrderDetails d ON d.Detail_ID = r.SOD_ID ORDER BY d.Line_No");
            // Deliveries of 10 and 4, the two lines' quantities in line order.
            Assert.Equal(new[] { 10.0, 4.0 }, rows.Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r["Qty"])).ToArray());
            // The production date is the 13th, one day before the due date of 14 June.
            Assert.All(rows.Rows.Cast<DataRow>(), r => Assert.Equal(new DateTime(2024, 6, 13), Convert.ToDateTime(r["Production_Delivery_Date"])));
            using (var dates = new frmSelling.frmSalesOrdersRequiredDeliveryDates(Convert.ToInt32(Sql("SELECT Detail_ID FROM tblSalesOrderDetails WHERE SO_ID = @p0 AND Line_No = 2", so))))
            {
                dates.frmPurchaseOrdersRequiredDeliveryDates_Load(null, null);
                Assert.Equal("4", dates.txtQtyTotal.Text);
            }
        }

        [Fact]
        public void CustomerConcessionNeedsATickedLineAndOpensTheConcession()
        {
            int so = Order("PO-K");
            using (DialogWatch watch = new DialogWatch(f => "Yes"))
            {
                Form screen = OpenOrder(so);
                // With no line ticked the concession is refused.
                Field<Button>(screen, "btnRaiseCustomerConcession").PerformClick();
                Assert.Contains(watch.Closed, c => c.Words.Contains("No rows selected!"));
                Tick(screen, 1);
                Field<Button>(screen, "btnRaiseCustomerConcession").PerformClick();
                Pump(() => false, 300);
                // The concession screen opens as an MDI child of the shell with the ticked line.
                Form concession = shell.MdiChildren.Single(f => f is frmQuality.frmConcessions);
                Assert.Equal("Plate", Field<DataGridView>(concession, "dgvDetails").Rows[0].Cells["Description"].Value);
            }
            Assert.Equal(4.0, Convert.ToDouble(Sql("SELECT d.Qty FROM tblConcessionDetails d JOIN tblConcessionHeaders h ON h.No = d.Concession_No WHERE h.SO_ID = @p0", so)));
        }

        [Fact]
        public void ProFormaIsAuthorisedThenConvertedToASalesOrder()
        {
            int company = Id("INSERT INTO tblCompanies (Company_Name, Address_1, Account_Active) VALUES ('Beta plc', '2 Low Rd', 1)");
            // The pro forma starts unauthorised with one line of 3 brackets.
            int pf = Id("INSERT INTO tblProFormaHeaders (PO_No, Reference, PF_Date, PF_Company, PFTo_Type, PFTo_ID, DeliverTo_Type, DeliverTo_ID, Currency, Conversion_Rate, PF_Authorised) "
                + "VALUES ('PF-PO', 'PF ref', '2024-05-02', @p0, 'Company', @p0, 'Company', @p0, 'GBP', 1, 0)", company);
            Sql("INSERT INTO tblProFormaDetails (PF_ID, Line_No, Product_Code, Issue_Level, Description, Qty, Base_Price, Unit_Price, Discount, Net_Price, VAT_Code, VAT_Amount, Gross_Value) "
                + "VALUES (@p0, 1, 'BRKT-1', 'A', 'Bracket', 3, 5, 5, 0, 15, 1, 3, 18)", pf);
            // Only the yes/no dialogs are answered, with Yes.
            using (DialogWatch watch = new DialogWatch(f => f is frmYesNo ? "Yes" : null))
            {
                Form screen = Open<Form>("sellingToolStripMenuItem", "proFormasToolStripMenuItem");
                Assert.Equal("ralvimexProFormas", screen.Tag);
                Button convert = Field<Button>(screen, "btnConvertToSalesOrder");
                // Conversion is off until the pro forma is authorised.
                Assert.False(convert.Enabled);
                Field<Button>(screen, "btnAuthorise").PerformClick();
                Assert.True(convert.Enabled);
                // The button stays hidden (designer); the record screen's public verb does the conversion.
                CallOn(screen, "convertProFormaToSalesOrder");
                // The conversion opens a sales order screen in the shell.
                Pump(() => false, 300);
                Assert.Contains(shell.MdiChildren, f => f is RalvimexCustomForms.frmSalesOrders);
            }
            // Only one authorisation is logged for this ID, whichever object type it is filed
            // under.
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblAuthorisationTransactions WHERE Authorised_Object_ID = @p0", pf)));
            // The new sales order copies the PO number, product and quantity.
            Assert.Equal("PF-PO|BRKT-1|3", Sql("SELECT h.PO_No + '|' + d.Product_Code + '|' + CAST(d.Qty AS nvarchar) FROM tblSalesOrderHeaders h JOIN tblSalesOrderDetails d ON d.SO_ID = h.SO_ID"));
        }

        // The report file in the folder that the "Reports Path" setting names.
        private static void Reports(string report)
        {
            // Each call makes its own folder and points a new "Reports Path" setting row at it;
            // the report file only has to exist there.
            string folder = Path.Combine(Path.GetTempPath(), "selling-reports-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, report), "report");
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Reports Path', @p0)", folder);
        }

        private ToolStripItem Record(string verb)
        {
            // Items of the shell's record toolbar are named "record", the verb, then "Button".
            return Field<ToolStrip>(shell, "recordToolStrip").Items["record" + verb + "Button"];
        }

        // The shell's record commands step through the orders (oldest first) and start a new one.
        [Fact]
        public void RecordCommandsStepThroughOrdersAndStartANewOne()
        {
            int[] so = { Order("PO-1"), Order("PO-2"), Order("PO-3") };
            // Two commonly used currencies with EUR as default, to see which one a new order
            // takes.
            Sql("INSERT INTO tblCurrencyTypes (ISO_Abrv, Commonly_Used, [Default]) VALUES ('USD', 1, 0), ('EUR', 1, 1)");
            using (new DialogWatch())
            {
                Form screen = OpenOrder(so[2]);
                TextBox no = Field<TextBox>(screen, "txtSalesOrderNo");
                List<string> seen = new List<string>();
                // From the third order: First gives the first, Next the second, Last the third,
                // Previous the second.
                foreach (string verb in new[] { "First", "Next", "Last", "Previous" })
                {
                    Record(verb).PerformClick();
                    seen.Add(no.Text);
                }
                Assert.Equal(new[] { so[0], so[1], so[2], so[1] }.Select(i => i.ToString()), seen);
                // New starts an order in the default currency.
                Record("New").PerformClick();
                Assert.Equal("EUR", Field<ComboBox>(screen, "cmbCurrency").Text);
                // The new order already has the largest SO_ID, so it is saved when it is started,
                // and its number is not that of the third order.
                Assert.Equal(Sql("SELECT MAX(SO_ID) FROM tblSalesOrderHeaders").ToString(), no.Text);
                Assert.NotEqual(so[2].ToString(), no.Text);
            }
        }

        // Pro formas step, print (logged when printed), e-mail the PDF and start a new one.
        [Fact]
        public void ProFormaRecordCommandsStepPrintEmailAndStartANewOne()
        {
            int company = Id("INSERT INTO tblCompanies (Company_Name, Address_1, Account_Active) VALUES ('Beta plc', '2 Low Rd', 1)");
            int[] pf = new int[2];
            for (int i = 0; i < 2; i++)
                pf[i] = Id("INSERT INTO tblProFormaHeaders (PO_No, PF_Date, PF_Company, PFTo_Type, PFTo_ID, DeliverTo_Type, DeliverTo_ID, Currency, Conversion_Rate, PF_Authorised) VALUES ('PF' + CAST(@p1 AS nvarchar), '2024-05-02', @p0, 'Company', @p0, 'Company', @p0, 'GBP', 1, 0)", company, i);
            Sql("INSERT INTO tblCurrencyTypes (ISO_Abrv, [Default]) VALUES ('EUR', 1)");
            // The pro forma report file must exist in the reports folder for Print and Email to
            // work.
            Reports("CrystalReportProForma.rpt");
            using (DialogWatch watch = new DialogWatch(f => f is frmYesNo ? "Yes" : null))
            {
                Form screen = Open<Form>("sellingToolStripMenuItem", "proFormasToolStripMenuItem");
                TextBox no = Field<TextBox>(screen, "txtProFormaNo");
                Assert.Equal(pf[1].ToString(), no.Text);
                Record("First").PerformClick();
                Assert.Equal(pf[0].ToString(), no.Text);
                Record("Last").PerformClick();
                Assert.Equal(pf[1].ToString(), no.Text);
                Record("Print").PerformClick();
                // The e-mail dialog's words carry the pro forma number in its attachment line.
                Record("Email").PerformClick();
                Assert.Contains(watch.Closed, c => c.Window.GetType().Name == "frmSendEmail" && c.Words.Contains("Pro-Forma " + pf[1] + " Attached"));
                // The print is logged as a communication for the object type "ProForma".
                Assert.Equal("Pro Forma " + pf[1] + " Printed", Sql("SELECT Communication_Subject FROM tblCommunications WHERE Sending_Object_Type = 'ProForma'"));
                Record("New").PerformClick();
                // Unlike a sales order, a new pro forma shows "NEW" instead of a number.
                Assert.Equal("NEW", no.Text);
                Assert.Equal("EUR", Field<ComboBox>(screen, "cmbCurrency").Text);
            }
        }

        // An authorised pro forma is unauthorised, logged and its lines unlocked.
        [Fact]
        public void ProFormaUnauthoriseLogsItAndUnlocksTheLines()
        {
            int company = Id("INSERT INTO tblCompanies (Company_Name, Address_1, Account_Active) VALUES ('Beta plc', '2 Low Rd', 1)");
            // This pro forma starts authorised.
            int pf = Id("INSERT INTO tblProFormaHeaders (PO_No, PF_Date, PF_Company, PFTo_Type, PFTo_ID, DeliverTo_Type, DeliverTo_ID, Currency, Conversion_Rate, PF_Authorised) VALUES ('PF-U', '2024-05-02', @p0, 'Company', @p0, 'Company', @p0, 'GBP', 1, 1)", company);
            using (new DialogWatch())
            {
                Form screen = Open<Form>("sellingToolStripMenuItem", "proFormasToolStripMenuItem");
                Button authorise = Field<Button>(screen, "btnAuthorise");
                // An authorised pro forma's lines are read-only.
                Assert.True(Field<DataGridView>(screen, "dgvLineItems").ReadOnly);
                // The press unauthorises, turning the button back to "Authorise" and the lines
                // editable.
                authorise.PerformClick();
                Assert.Equal("Authorise", authorise.Text);
                Assert.False(Field<DataGridView>(screen, "dgvLineItems").ReadOnly);
            }
            Assert.False(Convert.ToBoolean(Sql("SELECT PF_Authorised FROM tblProFormaHeaders WHERE PF_ID = @p0", pf)));
            // The change is logged as "Unauthorised" for this pro forma.
            Assert.Equal("Unauthorised", Sql("SELECT Transaction_Type FROM tblAuthorisationTransactions WHERE Authorised_Object = 'ProForma' AND Authorised_Object_ID = @p0", pf));
        }

        // Search lists only the pro formas of the organisation chosen in its filter and loads the
        // one picked.
        [Fact]
        public void ProFormaSearchFiltersOnTheOrganisationAndLoadsThePickedOne()
        {
            int[] pf = new int[2];
            for (int i = 0; i < 2; i++)
            {
                // Two companies, Alpha and Beta, each with a pro forma of the same PO number.
                int company = Id("INSERT INTO tblCompanies (Company_Name, Address_1, Account_Active) VALUES (@p0, '2 Low Rd', 1)", i == 0 ? "Alpha" : "Beta");
                pf[i] = Id("INSERT INTO tblProFormaHeaders (PO_No, PF_Date, PF_Company, PFTo_Type, PFTo_ID, DeliverTo_Type, DeliverTo_ID, Currency, Conversion_Rate, PF_Authorised) VALUES ('PF-S', '2024-05-02', @p0, 'Company', @p0, 'Company', @p0, 'GBP', 1, 0)", company);
            }
            List<string> listed = null;
            using (new DialogWatch(w =>
            {
                // Only the first search window is handled, as listed is set inside.
                if (w is frmSearchRalvimexProFormas search && listed == null)
                {
                    TextBox chosen = Field<TextBox>(search, "txtCompany");
                    chosen.Text = "Alpha";
                    // The filter uses the company ID in the box's Tag, not its text.
                    chosen.Tag = Sql("SELECT PF_Company FROM tblProFormaHeaders WHERE PF_ID = @p0", pf[0]);
                    Field<CheckBox>(search, "cbFilterCompany").Checked = true;
                    DataGridView rows = Field<DataGridView>(search, "dgvQuotes");
                    // The list is read straight after the box is ticked, so ticking it must apply
                    // the filter for the assertion below to hold.
                    listed = rows.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["PF_ID"].Value.ToString()).ToList();
                    // The double-click handler, named as it stands, loads the listed pro forma at
                    // row 0.
                    if (listed.Count > 0)
                        CallOn(search, "dgvContacts_CellDoubleClick", null, new DataGridViewCellEventArgs(0, 0));
                }
                return null;
            }))
            {
                Form screen = Open<Form>("sellingToolStripMenuItem", "proFormasToolStripMenuItem");
                // The screen opens on the newer pro forma, Beta's.
                Assert.Equal(pf[1].ToString(), Field<TextBox>(screen, "txtProFormaNo").Text);
                Field<Button>(screen, "btnSearch").PerformClick();
                Assert.Equal(new[] { pf[0].ToString() }, listed);
                Assert.Equal(pf[0].ToString(), Field<TextBox>(screen, "txtProFormaNo").Text);
            }
        }

        // Each e-mail button of a pro forma writes to the address beside it.
        [Fact]
        public void ProFormaEmailButtonsWriteToTheAddressBesideThem()
        {
            // The company's own e-mail address differs from the contact's.
            int company = Id("INSERT INTO tblCompanies (Company_Name, Address_1, Main_Email_Address, Account_Active) VALUES ('Beta plc', '2 Low Rd', 'goods@beta.test', 1)");
            int buyer = Contact("Jo", "Buyer", "0114", "jo@beta.test", company);
            // The pro forma is addressed to the contact, while delivery goes to the company with
            // no contact.
            Sql("INSERT INTO tblProFormaHeaders (PO_No, PF_Date, PF_Company, PFTo_Type, PFTo_ID, PFToContact_ID, DeliverTo_Type, DeliverTo_ID, Currency, Conversion_Rate, PF_Authorised) VALUES ('PF-E', '2024-05-02', @p0, 'Company', @p0, @p1, 'Company', @p0, 'GBP', 1, 0)", company, buyer);
            using (DialogWatch watch = new DialogWatch())
            {
                Form screen = Open<Form>("sellingToolStripMenuItem", "proFormasToolStripMenuItem");
                Field<Button>(screen, "btnEmailProFormaEmail").PerformClick();
                Field<Button>(screen, "btnEmailDeliveryEmail").PerformClick();
                // The pro forma button writes to the contact's address and the delivery button to
                // the company's.
                Assert.Equal(new[] { "jo@beta.test", "goods@beta.test" }, watch.Closed.Select(c => c.Window).OfType<frmSendEmail>().Select(f => f.messageTo));
            }
        }

        // Print asks whether it printed (only Yes logs it and acknowledges the lines); e-mail needs an
        // authorised order, then offers the confirmation with its PDF.
        [Fact]
        public void PrintLogsOnlyAConfirmedPrintAndEmailNeedsAuthorisation()
        {
            int so = Order("PO-P");
            // The current user is made the order's internal contact.
            Sql("UPDATE tblSalesOrderHeaders SET Internal_Contact = @p0", frmShell.User_ID);
            Reports("CrystalReportSalesOrder.rpt");
            int asked = 0;
            // The first yes/no dialog is answered No and every later one Yes.
            using (DialogWatch watch = new DialogWatch(f => f is frmYesNo ? (asked++ == 0 ? "No" : "Yes") : null))
            {
                Form screen = OpenOrder(so);
                // Answered No, the print acknowledges no lines.
                Record("Print").PerformClick();
                Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblSalesOrderDetails WHERE Order_Acknowledged = 1")));
                // The second print is answered Yes, which logs it and acknowledges the lines.
                Record("Print").PerformClick();
                Record("Email").PerformClick();
                Assert.Contains(watch.Closed, c => c.Words.Contains("Please make sure Sales Order is Authorised before emailing!"));
                // E-mail was refused while unauthorised; the order is authorised behind the screen
                // and reloaded.
                Sql("UPDATE tblSalesOrderHeaders SET SO_Authorised = 1");
                CallOn(screen, "loadRecord", so.ToString());
                Record("Email").PerformClick();
                Assert.Contains(watch.Closed, c => c.Window.GetType().Name == "frmSendEmail" && c.Words.Contains("Order Confirmation PO-P Attached"));
            }
            // Both lines were acknowledged by the one confirmed print.
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblSalesOrderDetails WHERE Order_Acknowledged = 1 AND SO_ID = @p0", so)));
            // The confirmed print is logged as a communication for the object type "SalesOrder".
            Assert.Equal("Sales Order " + so + " Printed", Sql("SELECT Communication_Subject FROM tblCommunications WHERE Sending_Object_Type = 'SalesOrder'"));
        }

        // A line set "Ready For Despatch" from the line menu and ticked is invoiced and despatched, its
        // delivery row marked sent; a ticked line of another status is refused and left alone.
        [Fact]
        public void DespatchInvoicesOnlyTickedLinesReadyForDespatch()
        {
            int so = Order("PO-X", true);
            // Each line gets one delivery of its full quantity, none yet sent or invoiced.
            Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Qty, Qty_Sent, SI_ID, Date_Required) SELECT Detail_ID, Qty, 0, 0, '2024-07-01' FROM tblSalesOrderDetails WHERE SO_ID = @p0", so);
            using (DialogWatch watch = new DialogWatch(f => "Yes"))
            {
                Form screen = OpenOrder(so);
                Tick(screen, 1);
                Field<Button>(screen, "btnDespatchOrder").PerformClick();
                Assert.Contains(watch.Closed, c => c.Words.StartsWith("None of the selected lines are available to despatch"));
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
                view.FocusedRowHandle = 0;
                Field<ToolStripMenuItem>(screen, "setLineAsReadyToDespatchToolStripMenuItem").PerformClick();
                Tick(screen, 0);
                Field<Button>(screen, "btnDespatchOrder").PerformClick();
            }
            // The invoice line holds product BRKT-1, quantity 10 and line number 1.
            Assert.Equal("BRKT-1|10|1", Sql("SELECT d.Product_Code + '|' + CAST(d.Qty AS nvarchar) + '|' + CAST(d.Line_No AS nvarchar) FROM tblSalesInvoiceDetails d"));
            Assert.Equal("Despatched|Not Yet Raised", Sql("SELECT MAX(CASE WHEN Line_No = 1 THEN Status END) + '|' + MAX(CASE WHEN Line_No = 2 THEN Status END) FROM tblSalesOrderDetails WHERE SO_ID = @p0", so));
            Assert.Equal(10.0, Convert.ToDouble(Sql("SELECT r.Qty_Sent FROM tblSalesOrderRequiredDeliveries r JOIN tblSalesOrderDetails d ON d.Detail_ID = r.SOD_ID WHERE d.Line_No = 1")));
        }

        // The invoiced qty fills the line's deliveries oldest first, each only up to its own qty.
        [Fact]
        public void DespatchFillsEachDeliveryOnlyUpToItsQty()
        {
            int so = Order("PO-DD", true);
            Sql("UPDATE tblSalesOrderDetails SET Status = 'Ready For Despatch' WHERE Line_No = 1");
            Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Qty, Qty_Sent, SI_ID, Date_Required) SELECT Detail_ID, 4, 0, 0, '2024-07-01' FROM tblSalesOrderDetails WHERE Line_No = 1");
            Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Qty, Qty_Sent, SI_ID, Date_Required) SELECT Detail_ID, 6, 0, 0, '2024-08-01' FROM tblSalesOrderDetails WHERE Line_No = 1");
            using (new DialogWatch(f => "Yes"))
            {
                Form screen = OpenOrder(so);
                Tick(screen, 0);
                Field<Button>(screen, "btnDespatchOrder").PerformClick();
            }
            // The 10 invoiced fills the July delivery with 4 and then the August one with 6, each
            // to its own quantity.
            Assert.Equal("4 4|6 6", Rows("SELECT Qty, Qty_Sent FROM tblSalesOrderRequiredDeliveries ORDER BY Date_Required"));
        }

        // A line despatched in part before is invoiced only for what is left; one despatched in full is not invoiced.
        [Fact]
        public void DespatchInvoicesOnlyTheQtyNotYetDespatched()
        {
            int so = Order("PO-PD", true);
            // Both lines are ready with 4 already despatched.
            Sql("UPDATE tblSalesOrderDetails SET Status = 'Ready For Despatch', Despatched_Qty = 4");
            using (new DialogWatch(f => "Yes"))
            {
                Form screen = OpenOrder(so);
                Tick(screen, 0);
                Tick(screen, 1);
                Field<Button>(screen, "btnDespatchOrder").PerformClick();
            }
            Assert.Equal("1 6 30 6 36", Rows("SELECT Line_No, Qty, Net_Price, VAT_Amount, Gross_Value FROM tblSalesInvoiceDetails"));
            Assert.Equal("10|4", Rows("SELECT Despatched_Qty FROM tblSalesOrderDetails ORDER BY Line_No"));
        }

        // The line menu sets the focused line despatched, its deliveries marked sent, and the ticked lines
        // routing complete.
        [Fact]
        public void LineMenuSetsDespatchedWithDeliveriesSentAndTickedLinesRoutingComplete()
        {
            int so = Order("PO-LS");
            Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Qty, Qty_Sent, SI_ID, Date_Required) SELECT Detail_ID, Qty, 0, 0, '2024-07-01' FROM tblSalesOrderDetails WHERE SO_ID = @p0", so);
            using (new DialogWatch())
            {
                Form screen = OpenOrder(so);
                Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1").FocusedRowHandle = 1;
                Field<ToolStripMenuItem>(screen, "setLineAsDesptachedToolStripMenuItem").PerformClick();
                Tick(screen, 0);
                Field<ToolStripMenuItem>(screen, "markSelectedSLinesAsRoutingCompleteToolStripMenuItem").PerformClick();
            }
            Assert.Equal("1 Routing Complete 0|2 Despatched 4", Rows("SELECT d.Line_No, d.Status, r.Qty_Sent FROM tblSalesOrderDetails d JOIN tblSalesOrderRequiredDeliveries r ON r.SOD_ID = d.Detail_ID ORDER BY d.Line_No"));
        }

        // The line grid's "Reset Grid" brings back the shipped default layout (GridLayouts\SalesOrders.xml).
        [Fact]
        public void ResetGridBringsBackTheDefaultColumns()
        {
            using (new DialogWatch())
            {
                Form screen = OpenOrder(Order("PO-RG"));
                var product = Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, "itemsProductCode");
                var qty = Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, "itemsQty");
                // The default positions are recorded before the layout is changed.
                int productAt = product.VisibleIndex, qtyAt = qty.VisibleIndex;
                product.Visible = false;
                qty.VisibleIndex = 0;
                // The reset item is on the grid's context menu.
                Field<DevExpress.XtraGrid.GridControl>(screen, "gridControl1").ContextMenuStrip.Items["resetGridToolStripMenuItem"].PerformClick();
                // Both columns are back at their recorded positions.
                Assert.Equal(new[] { productAt, qtyAt }, new[] { product.VisibleIndex, qty.VisibleIndex });
            }
        }

        // The line grid's layout saved with the shared Layout > Save This Layout comes back with "Load Grid Layout";
        // "Apply New Grid Styles" colours the required-deliveries and nominal columns.
        [Fact]
        public void LoadGridLayoutAndApplyNewGridStylesFromTheLineMenu()
        {
            using (new DialogWatch())
            {
                Form screen = OpenOrder(Order("PO-GL"));
                var grid = Field<DevExpress.XtraGrid.GridControl>(screen, "gridControl1");
                var product = Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, "itemsProductCode");
                var qty = Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, "itemsQty");
                // The quantity column is moved first, so the saved layout differs from the
                // default.
                qty.VisibleIndex = 0;
                int productAt = product.VisibleIndex, qtyAt = qty.VisibleIndex;
                ContextMenuStrip menu = grid.ContextMenuStrip;
                // A right-click (WM_CONTEXTMENU) opens the menu over the grid, which the shared Save needs as its source.
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { Message.Create(grid.Handle, 0x7B, grid.Handle, (IntPtr)(-1)) });
                ((ToolStripMenuItem)menu.Items["dhLayout"]).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Save This Layout").PerformClick();
                // The menu was opened by the message above, so it is closed before the layout is
                // changed again.
                menu.Close();
                product.Visible = false;
                qty.VisibleIndex = 3;
                menu.Items["loadGridLayoutToolStripMenuItem"].PerformClick();
                // Loading brings back the saved positions, not the default ones.
                Assert.Equal(new[] { productAt, qtyAt }, new[] { product.VisibleIndex, qty.VisibleIndex });
                menu.Items["applyNewGridStylesToolStripMenuItem"].PerformClick();
                foreach (string column in new[] { "itemsRequiredDeliveries", "itemsNominalID" })
                {
                    // Both columns get the same orange back colour.
                    Assert.Equal(Color.FromArgb(255, 120, 0), Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, column).AppearanceCell.BackColor);
                }
            }
        }

        private static int Contact(string fornames, string surname, string phone, string email, int company)
        {
            // The contact is inserted and then linked to the company; Fornames is the column as it
            // stands.
            int contact = Id("INSERT INTO tblContacts (Title, Fornames, Surname, Tel_Number_Work, Email_Address_Work) VALUES ('Ms', @p0, @p1, @p2, @p3)", fornames, surname, phone, email);
            Sql("INSERT INTO tblContacts_Companies (Company_ID, Contact_ID) VALUES (@p0, @p1)", company, contact);
            return contact;
        }

        /// <summary>
        /// Picks the named company in the company search; any other window goes to otherwise, or
        /// gets null.
        /// </summary>
        private static Func<Form, string> PickCompany(string name, Func<Form, string> otherwise = null)
        {
            return w =>
            {
                if (w is frmSearchCompanies companies)
                {
                    var grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(companies, "gridView1");
                    // Single fails if no row or more than one row has the name.
                    grid.FocusedRowHandle = Enumerable.Range(0, grid.RowCount).Single(h => Convert.ToString(grid.GetRowCellValue(h, "Company_Name")) == name);
                    CallOn(companies, "gridView1_DoubleClick", null, EventArgs.Empty);
                    return null;
                }
                return otherwise == null ? null : otherwise(w);
            };
        }

        // The organisation looked up refills the "Use Company" addresses, the invoice contact comes
        // preselected with its phone and e-mail, the delivery contact is picked with the contact button, the record
        // button opens the company; closing the screen saves the header.
        [Fact]
        public void OrganisationLookupRefillsAddressesAndContactsAndClosingSavesThem()
        {
            int so = Order("PO-H");
            int beta = Id("INSERT INTO tblCompanies (Company_Name, Full_Name, Address_1, Town, Delivery_Full_Name, Delivery_Address_1, Main_Telephone_No, Main_Email_Address, Is_Customer, Account_Active) "
                + "VALUES ('Beta plc', 'Beta plc', '2 Low Rd', 'Leeds', 'Beta Works', '9 Mill Lane', '0113 100', 'office@beta.test', 1, 1)");
            int jo = Contact("Jo", "Buyer", "0113 222", "jo@beta.test", beta);
            int al = Contact("Al", "Accounts", "0113 333", "al@beta.test", beta);
            // Jo is Beta's invoice contact, so Jo must come up preselected.
            Sql("UPDATE tblCompanies SET Invoice_Contact = @p1 WHERE Company_ID = @p0", beta, jo);
            // The company search picks Beta; the simple contact lookup is answered "Select".
            using (new DialogWatch(PickCompany("Beta plc", w => w is frmDirectory.frmSimpleContactLookup ? "Select" : null)))
            {
                Form screen = OpenOrder(so);
                Field<Button>(screen, "btnLookupOrganisation").PerformClick();
                Assert.Equal("Beta plc", Field<TextBox>(screen, "txtOrganisation").Text);
                Assert.Contains("2 Low Rd", Field<TextBox>(screen, "txtSalesOrderToAddress").Text);
                Assert.Contains("9 Mill Lane", Field<TextBox>(screen, "txtDeliverToAddress").Text);
                // The invoice contact is preselected from the company's Invoice_Contact.
                Assert.Equal(jo, Convert.ToInt32(Field<ComboBox>(screen, "cmbInvoiceToContact").SelectedValue));
                // The phone and e-mail shown are the contact's, not the company's.
                Assert.Equal("0113 222|jo@beta.test", Field<TextBox>(screen, "txtSalesOrderToTelephone").Text + "|" + Field<TextBox>(screen, "txtSalesOrderToEmail").Text);
                Field<Button>(screen, "btnDDDeliverToContact").PerformClick();
                Assert.Equal("al@beta.test", Field<TextBox>(screen, "txtDeliveryToEmail").Text);
                Field<Button>(screen, "btnDDSalesOrderTo").PerformClick();
                Pump(() => false, 300);
                // The record button opens the company directory showing Beta.
                Assert.Equal("Beta plc", Field<TextBox>(shell.MdiChildren.OfType<frmDirectoryCompanies>().Single(), "txtCompanyName").Text);
                screen.Close();
                // Waits until the screen has closed, at most 1000 ms.
                Pump(() => screen.IsDisposed, 1000);
            }
            // Closing saved Beta as company, invoice-to and deliver-to, Jo as invoice contact and
            // Al as delivery contact.
            Assert.Equal(string.Join("|", beta, beta, jo, beta, al), Sql("SELECT CONCAT(SO_Company, '|', InvoiceTo_ID, '|', InvoiceToContact_ID, '|', DeliverTo_ID, '|', DeliverToContact_ID) FROM tblSalesOrderHeaders WHERE SO_ID = @p0", so));
        }

        // With "Use Client" the client looked up fills the invoice address, home phone and private e-mail,
        // and the order is saved to that contact.
        [Fact]
        public void ClientLookupFillsAnInvoiceToClientAddress()
        {
            int so = Order("PO-CL");
            // The client has only a home phone and a private e-mail.
            int client = Id("INSERT INTO tblContacts (Title, Fornames, Surname, Address_1, Town, Tel_Number_Home, Email_Address_Private) VALUES ('Mr', 'Al', 'Adams', '3 Mill Ln', 'Leeds', '0113 555', 'al@home.test')");
            using (new DialogWatch(w =>
            {
                if (!(w is frmDirectoryContacts contacts)) return null;
                // The directory is refreshed, the client's row focused and the message loop run
                // once before it is selected.
                CallOn(contacts, "btnRefresh_Click", contacts, EventArgs.Empty);
                var grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(contacts, "gridView1");
                grid.FocusedRowHandle = Enumerable.Range(0, grid.RowCount).First(r => Convert.ToInt32(grid.GetRowCellValue(r, "Contact_ID")) == client);
                Application.DoEvents();
                CallOn(contacts, "btnSelectContactForUse_Click", contacts, EventArgs.Empty);
                return null;
            }))
            {
                Form screen = OpenOrder(so);
                // Index 1 makes the order go to a client rather than an organisation.
                Field<ComboBox>(screen, "cmbSalesOrderTo").SelectedIndex = 1;
                Field<Button>(screen, "btnLookupClient").PerformClick();
                string address = Field<TextBox>(screen, "txtSalesOrderToAddress").Text;
                Assert.True(address.StartsWith("Mr Al Adams") && address.Contains("3 Mill Ln") && address.Contains("Leeds"), address);
                Assert.Equal("0113 555|al@home.test", Field<TextBox>(screen, "txtSalesOrderToTelephone").Text + "|" + Field<TextBox>(screen, "txtSalesOrderToEmail").Text);
                screen.Close();
                Pump(() => screen.IsDisposed, 1000);
            }
            // The order's invoice type is "Contact", and both its invoice-to ID and client ID are
            // the client's.
            Assert.Equal($"Contact {client} {client}", Rows("SELECT InvoiceTo_Type, InvoiceTo_ID, SO_Client FROM tblSalesOrderHeaders WHERE SO_ID = " + so));
        }

        // The e-mail button writes to the address shown (refused without one); the dial button refuses a
        // number too short to dial.
        [Fact]
        public void EmailButtonsWriteToTheAddressShownAndDialRefusesAShortNumber()
        {
            int so = Order("PO-E");
            // The company gets an e-mail address and a two-digit phone number.
            Sql("UPDATE tblCompanies SET Full_Name = Company_Name, Main_Email_Address = 'sales@acme.test', Main_Telephone_No = '12'");
            using (DialogWatch watch = new DialogWatch())
            {
                Form screen = OpenOrder(so);
                Field<Button>(screen, "btnEmailSalesOrderEmail").PerformClick();
                // The e-mail dialog is addressed to the company's address shown on screen.
                Assert.Equal("sales@acme.test", ((frmSendEmail)watch.Closed.Last().Window).messageTo);
                Field<Button>(screen, "btnDialSalesOrderNumber").PerformClick();
                // The expected text comes from the same CannotDial call the screen uses, so it is
                // not written out here.
                Assert.StartsWith(NORNEREN.Common_Code.TelephoneDial.CannotDial("12"), watch.Closed.Last().Words);
                Field<TextBox>(screen, "txtDeliveryToEmail").Text = "";
                Field<Button>(screen, "btnEmailDeliveryEmail").PerformClick();
                // With the delivery e-mail blank the e-mail button refuses.
                Assert.StartsWith("No email address present or No contact selected!", watch.Closed.Last().Words);
            }
        }

        // Posting forward an order never sent asks first (No leaves it); then a "Routing Complete" line
        // with routing goes to "Pending", a plain line to "Ready For Despatch".
        [Fact]
        public void PostingForwardSendsRoutedLinesToPendingAndOthersToDespatch()
        {
            int so = Order("PO-F", true);
            int line1 = Convert.ToInt32(Sql("SELECT Detail_ID FROM tblSalesOrderDetails WHERE SO_ID = @p0 AND Line_No = 1", so));
            Sql("UPDATE tblSalesOrderDetails SET Status = 'Routing Complete' WHERE Detail_ID = @p0; INSERT INTO tblSalesOrderRoutingRoutings (SO_Detail_ID, Stage, Work_Center_ID) VALUES (@p0, 10, 'CNC')", line1);
            string answer = "No";
            // The lambda reads answer at each dialog, so changing the variable later changes the
            // reply.
            using (DialogWatch watch = new DialogWatch(f => answer))
            {
                Form screen = OpenOrder(so);
                Field<Button>(screen, "btnConvertToSalesOrder").PerformClick();
                // The first press warns that the order was not transmitted; No leaves both
                // statuses unchanged.
                Assert.Contains("has not been transmitted", watch.Closed.Last().Words);
                Assert.Equal("Routing Complete|Not Yet Raised", Statuses(so));
                answer = "Yes";
                Field<Button>(screen, "btnConvertToSalesOrder").PerformClick();
            }
            Assert.Equal("Pending|Ready For Despatch", Statuses(so));
        }

        private static string Statuses(int so)
        {
            // Both lines' statuses come back in one row; a missing line makes the joined value
            // NULL, which becomes "".
            return Convert.ToString(Sql("SELECT MAX(CASE WHEN Line_No = 1 THEN Status END) + '|' + MAX(CASE WHEN Line_No = 2 THEN Status END) FROM tblSalesOrderDetails WHERE SO_ID = @p0", so));
        }

        // The rows of a query, columns joined by spaces and rows by '|'.
        private static string Rows(string sql)
        {
            // Values are joined with their ToString, so DBNull gives "", bits give True or False,
            // and no rows give "".
            DataTable rows = new DataTable();
            Call("NORNEREN.CommonCode.Common", "fillDataTable", rows, sql);
            return string.Join("|", rows.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)));
        }

        /// <summary>
        /// Picks the order by SO_ID in the search grid and double-clicks that row; Single fails if
        /// it is not listed.
        /// </summary>
        private static Func<Form, string> PickOrder(int so)
        {
            return w =>
            {
                if (w is frmSearchRalvimexSalesOrders search)
                {
                    int row = Field<DataGridView>(search, "dgvQuotes").Rows.Cast<DataGridViewRow>().Single(r => r.Cells["SO_ID"].Value.ToString() == so.ToString()).Index;
                    CallOn(search, "dgvContacts_CellDoubleClick", null, new DataGridViewCellEventArgs(0, row));
                }
                return null;
            };
        }

        // Go to an order by its number (an unknown one refused); copy a ticked line into another order
        // after its last line (with its routing), then move a ticked line there.
        [Fact]
        public void GoToCopyAndMoveLinesBetweenOrders()
        {
            int target = Order("PO-T");
            int so = Order("PO-S");
            int line2 = Convert.ToInt32(Sql("SELECT Detail_ID FROM tblSalesOrderDetails WHERE SO_ID = @p0 AND Line_No = 2", so));
            Sql("INSERT INTO tblSalesOrderRoutingRoutings (SO_Detail_ID, Stage, Work_Center_ID) VALUES (@p0, 10, 'PRESS')", line2);
            string typed = "";
            // The assignment's value is typed, so OK is returned unless typed is null; other
            // windows get null.
            using (DialogWatch watch = new DialogWatch(w => w is Common_Code.frmSimpleTextInput input ? ((input.txtText.Text = typed) == null ? null : "OK") : null))
            {
                Form screen = OpenOrder(so);
                typed = "999";
                // 999 is not an order number, so the go-to is refused.
                Field<Button>(screen, "btnGotoPO").PerformClick();
                Assert.StartsWith("Sales Order does not exist!", watch.Closed.Last().Words);
                typed = target.ToString();
                Field<Button>(screen, "btnGotoPO").PerformClick();
                Assert.Equal("PO-T", Field<TextBox>(screen, "txtPONo").Text);
                typed = so.ToString();
                Field<Button>(screen, "btnGotoPO").PerformClick();
                Assert.Equal("PO-S", Field<TextBox>(screen, "txtPONo").Text);
            }
            using (new DialogWatch(PickOrder(target)))
            {
                // The same screen is taken again from the shell.
                Form screen = shell.MdiChildren.Single();
                Tick(screen, 1);
                Field<Button>(screen, "btnCopyLineItems").PerformClick();
                Tick(screen, 0);
                Field<Button>(screen, "btnMoveSelected").PerformClick();
                // After the move, the source order keeps only the plate line.
                Assert.Equal(new[] { "PLATE-2" }, Field<DataTable>(screen, "dt").Rows.Cast<DataRow>().Select(r => r["itemsProductCode"].ToString()));
            }
            Assert.Equal("1 BRKT-1|2 PLATE-2|3 PLATE-2|4 BRKT-1", Rows("SELECT Line_No, Product_Code FROM tblSalesOrderDetails WHERE SO_ID = " + target + " ORDER BY Line_No"));
            // The copied line brought its PRESS routing to the target.
            Assert.Equal("PRESS", Sql("SELECT r.Work_Center_ID FROM tblSalesOrderRoutingRoutings r JOIN tblSalesOrderDetails d ON d.Detail_ID = r.SO_Detail_ID WHERE d.SO_ID = @p0", target));
        }

        private static Func<Form, string> Typed(Func<string> typed, string otherwise)
        {
            // Like the go-to handler, but the text is read at each dialog and other windows get
            // otherwise.
            return w => w is Common_Code.frmSimpleTextInput input ? ((input.txtText.Text = typed()) == null ? null : "OK") : otherwise;
        }

        // A production order typed in is linked to the focused line and unlinked again; a cancelled line
        // is logged and, answered Yes, cancels its production order and deletes that order's routing.
        [Fact]
        public void ProductionOrderLinksToALineAndIsCancelledWithIt()
        {
            int so = Order("PO-PR");
            int line2 = Convert.ToInt32(Sql("SELECT Detail_ID FROM tblSalesOrderDetails WHERE SO_ID = @p0 AND Line_No = 2", so));
            // An open production order for the plate, with one routing row.
            int pro = Id("INSERT INTO tblProductionOrderHeaders (Product_Code, Cancelled, Complete) VALUES ('PLATE-2', 0, 0)");
            Sql("INSERT INTO tblProductionOrderRoutingRoutings (PRO_ID, Stage) VALUES (@p0, 10)", pro);
            // The text box gets the production order's number, and any other dialog is answered
            // Yes.
            using (new DialogWatch(Typed(() => pro.ToString(), "Yes")))
            {
                Form screen = OpenOrder(so);
                Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1").FocusedRowHandle = 1;
                Field<ToolStripMenuItem>(screen, "assignProductionOrderToLineToolStripMenuItem").PerformClick();
                Assert.Equal(line2 + " " + so, Rows("SELECT SO_Detail_ID, SO_ID FROM tblProductionOrderHeaders"));
                Field<ToolStripMenuItem>(screen, "removeALLProductionOrderAssignementsToLineToolStripMenuItem").PerformClick();
                // Removing the links sets both back to 0.
                Assert.Equal("0 0", Rows("SELECT SO_Detail_ID, SO_ID FROM tblProductionOrderHeaders"));
                Field<ToolStripMenuItem>(screen, "assignProductionOrderToLineToolStripMenuItem").PerformClick();
                Field<ToolStripMenuItem>(screen, "setLineAsCancelledToolStripMenuItem").PerformClick();
            }
            Assert.Equal("False|True", Rows("SELECT Cancelled FROM tblSalesOrderDetails WHERE SO_ID = " + so + " ORDER BY Line_No"));
            Assert.Equal(line2.ToString(), Rows("SELECT SOD_ID FROM tblSalesOrderChanges WHERE Cancelled = 1"));
            // The linked production order is both cancelled and complete, and its routing rows are
            // deleted.
            Assert.Equal("True True", Rows("SELECT Cancelled, Complete FROM tblProductionOrderHeaders"));
            Assert.Equal("", Rows("SELECT Routing_ID FROM tblProductionOrderRoutingRoutings"));
        }

        // The focused line's code and issue are changed in their dialog; its change history lists its
        // changes; sales history is refused for a product not in the database.
        [Fact]
        public void LineCodeChangeHistoryAndProductHistory()
        {
            int so = Order("PO-CC");
            int line2 = Convert.ToInt32(Sql("SELECT Detail_ID FROM tblSalesOrderDetails WHERE SO_ID = @p0 AND Line_No = 2", so));
            Sql("INSERT INTO tblSalesOrderChanges (SOD_ID, Date_Changed, Old_Qty, New_Qty, Cancelled) VALUES (@p0, '2024-05-03', 4, 6, 0)", line2);
            using (DialogWatch watch = new DialogWatch(w =>
            {
                if (!(w is frmSelling.frmChangeProductCodeIssueLevel)) return null;
                // The change dialog gets the new code and issue and is saved.
                w.Controls.Find("txtProductCode", true)[0].Text = "PLATE-3";
                w.Controls.Find("txtIssueLevel", true)[0].Text = "C";
                return "Save";
            }))
            {
                Form screen = OpenOrder(so);
                Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1").FocusedRowHandle = 1;
                Field<ToolStripMenuItem>(screen, "changeProductCodeIssueLEvelToolStripMenuItem").PerformClick();
                Assert.Equal("PLATE-3", Field<DataTable>(screen, "dt").Rows[1]["itemsProductCode"]);
                Field<ToolStripMenuItem>(screen, "viewChangeHistoryToolStripMenuItem").PerformClick();
                // The history window is read after closing; it has the single change row.
                Assert.Equal(1, Field<DataGridView>(watch.Closed.Last().Window, "dgvChanges").Rows.Count);
                Field<ToolStripMenuItem>(screen, "showProductSalesHistoryToolStripMenuItem").PerformClick();
                // No product rows exist in this test, so PLATE-3 has no history.
                Assert.StartsWith("Product is not in DB! No history is stored!", watch.Closed.Last().Words);
            }
            Assert.Equal("PLATE-3 C", Rows("SELECT Product_Code, Issue_Level FROM tblSalesOrderDetails WHERE Detail_ID = " + line2));
        }

        // The order's checklist shows each requirement; ticking one records who ticked it, unticking
        // removes the record.
        [Fact]
        public void ChecklistTickIsRecordedAndUntickRemovesIt()
        {
            int so = Order("PO-CL");
            // Two requirements, listed by Sort_Order.
            Sql("INSERT INTO tblSalesOrderCustomChecks (Requirement_Description, Sort_Order) VALUES ('Drawing checked', 1), ('Material certs', 2)");
            using (new DialogWatch())
            {
                Form screen = OpenOrder(so);
                DataGridView checks = Field<DataGridView>(screen, "dgvCustomRequirements");
                Assert.Equal(new[] { "Drawing checked", "Material certs" }, checks.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Requirement"].Value.ToString()));
                int column = checks.Columns["Requirement_Checked"].Index;
                // The second requirement is ticked and the end-edit handler called as leaving the
                // cell would.
                checks.Rows[1].Cells[column].Value = true;
                CallOn(screen, "dgvCustomRequirements_CellEndEdit", checks, new DataGridViewCellEventArgs(column, 1));
                // The tick is stored with the current user's name.
                Assert.Equal(frmShell.Username + " True", Rows("SELECT Checked_By, Checked FROM tblSalesOrderCustomChecks_SalesOrderHeaders c JOIN tblSalesOrderCustomChecks r ON r.Requirement_ID = c.Requirement_ID WHERE r.Sort_Order = 2 AND c.SO_ID = " + so));
                checks.Rows[1].Cells[column].Value = false;
                CallOn(screen, "dgvCustomRequirements_CellEndEdit", checks, new DataGridViewCellEventArgs(column, 1));
            }
            // Unticking removes the record, leaving none.
            Assert.Equal("", Rows("SELECT OID FROM tblSalesOrderCustomChecks_SalesOrderHeaders"));
        }

        // On a pro forma the organisation looked up refills the address, a line's qty and discount
        // edits reprice it, and closing the screen saves both.
        [Fact]
        public void ProFormaLookupAndLineEditsAreSavedOnClose()
        {
            int company = Id("INSERT INTO tblCompanies (Company_Name, Address_1, Account_Active) VALUES ('Acme Ltd', '1 High St', 1)");
            int beta = Id("INSERT INTO tblCompanies (Company_Name, Full_Name, Address_1, Is_Customer, Account_Active) VALUES ('Beta plc', 'Beta plc', '2 Low Rd', 1, 1)");
            Sql("IF NOT EXISTS (SELECT 1 FROM tblVATCodes WHERE No = 1) INSERT INTO tblVATCodes (No, Rate, Description) VALUES (1, 20, 'Standard')");
            // The pro forma starts with the first company and one line of 3 at 5.
            int pf = Id("INSERT INTO tblProFormaHeaders (PO_No, PF_Date, PF_Company, PFTo_Type, PFTo_ID, DeliverTo_Type, DeliverTo_ID, Currency, Conversion_Rate, PF_Authorised) VALUES ('PF-L', '2024-05-02', @p0, 'Company', @p0, 'Company', @p0, 'GBP', 1, 0)", company);
            Sql("INSERT INTO tblProFormaDetails (PF_ID, Line_No, Product_Code, Issue_Level, Description, Qty, Base_Price, Unit_Price, Discount, Net_Price, VAT_Code, VAT_Amount, Gross_Value) VALUES (@p0, 1, 'BRKT-1', 'A', 'Bracket', 3, 5, 5, 0, 15, 1, 3, 18)", pf);
            using (new DialogWatch(PickCompany("Beta plc")))
            {
                Form screen = Open<Form>("sellingToolStripMenuItem", "proFormasToolStripMenuItem");
                Field<Button>(screen, "btnLookupOrganisation").PerformClick();
                Assert.Contains("2 Low Rd", Field<TextBox>(screen, "txtProFormaToAddress").Text);
                DataGridView lines = Field<DataGridView>(screen, "dgvLineItems");
                foreach (var edit in new[] { Tuple.Create("itemsQty", "6"), Tuple.Create("itemsDiscount", "-10") })
                {
                    // The quantity becomes 6 and the discount -10.
                    lines.Rows[0].Cells[edit.Item1].Value = edit.Item2;
                    CallOn(screen, "dgvLineItems_CellEndEdit", lines, new DataGridViewCellEventArgs(lines.Columns[edit.Item1].Index, 0));
                }
                // The discount cell's edit ends once more with no new value: its -10 % stays.
                CallOn(screen, "dgvLineItems_CellEndEdit", lines, new DataGridViewCellEventArgs(lines.Columns["itemsDiscount"].Index, 0));
                // The unit price falls 10% to 4.5: 6 at 4.5 is 27 net, 20% VAT 5.4, gross 32.4.
                Assert.Equal("32.4", lines.Rows[0].Cells["itemsGrossValue"].Value.ToString());
                screen.Close();
                Pump(() => screen.IsDisposed, 1000);
            }
            // The looked-up company replaced the first one as both company and recipient.
            Assert.Equal(beta + " " + beta, Rows("SELECT PF_Company, PFTo_ID FROM tblProFormaHeaders"));
            // The -10 is stored as -0.1, with unit price 4.5, net 27 and VAT 5.4.
            Assert.Equal("6 4.5 27 5.4 -0.1", Rows("SELECT Qty, Unit_Price, Net_Price, VAT_Amount, Discount FROM tblProFormaDetails"));
        }

        // Credit and adjust open the returned / adjusted items dialogs on the ticked lines only.
        [Fact]
        public void CreditAndAdjustOpenOnTheTickedLines()
        {
            int so = Order("PO-CR", true);
            int line2 = Convert.ToInt32(Sql("SELECT Detail_ID FROM tblSalesOrderDetails WHERE SO_ID = @p0 AND Line_No = 2", so));
            using (DialogWatch watch = new DialogWatch())
            {
                Form screen = OpenOrder(so);
                Tick(screen, 1);
                Field<Button>(screen, "btnCredit").PerformClick();
                Tick(screen, 1); // the credit reloads the order, so the line is ticked again
                Field<Button>(screen, "btnAdjust").PerformClick();
                Form[] dialogs = watch.Closed.Select(c => c.Window).Where(w => w is RalvimexCustomForms.frmReturnedItems || w is RalvimexCustomForms.frmAdjustedItems).ToArray();
                // Both the credit and the adjust dialogs opened.
                Assert.Equal(2, dialogs.Length);
                Assert.All(dialogs, d => Assert.Equal(new[] { line2 }, Field<int[]>(d, "recordsToPopulate")));
            }
        }

        // The delivery-recipient filter shows only the orders of this order's recipient, and a second press
        // lifts it.
        [Fact]
        public void RecipientFilterStepsOnlyThroughTheRecipientsOrders()
        {
            int b1 = Order("PO-B1");
            int a1 = Order("PO-A1");
            int a2 = Order("PO-A2");
            // The third order shares only the second order's invoice-to and deliver-to IDs; its
            // SO_Company is still its own.
            Sql("UPDATE tblSalesOrderHeaders SET InvoiceTo_ID = (SELECT SO_Company FROM tblSalesOrderHeaders WHERE SO_ID = @p0), DeliverTo_ID = (SELECT SO_Company FROM tblSalesOrderHeaders WHERE SO_ID = @p0) WHERE SO_ID = @p1", a1, a2);
            using (new DialogWatch())
            {
                Form screen = OpenOrder(a2);
                TextBox no = Field<TextBox>(screen, "txtSalesOrderNo");
                // With the filter on, the screen stays on the third order.
                Field<Button>(screen, "btnLookupDeliveryRecipient").PerformClick();
                Assert.Equal(a2.ToString(), no.Text);
                Record("First").PerformClick();
                // First stops at the second order, skipping the older first order of the other
                // recipient.
                Assert.Equal(a1.ToString(), no.Text);
                Field<Button>(screen, "btnLookupDeliveryRecipient").PerformClick();
                Record("First").PerformClick();
                // The second press lifts the filter, so First reaches the oldest order.
                Assert.Equal(b1.ToString(), no.Text);
            }
        }

        // The check of deliveries against invoices lists each mismatch on the clipboard.
        [Fact]
        public void InvoiceCheckListsDeliveryMismatches()
        {
            int so = Order("PO-SI");
            Sql("UPDATE tblSalesOrderDetails SET Status = 'Despatched' WHERE Line_No = 2");
            Sql("INSERT INTO tblSalesInvoiceDetails (SI_ID, Line_No, Product_Code, Qty) VALUES (7, 1, 'OTHER', 8)");
            Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Qty, Qty_Sent, SI_ID, SI_Line_No, Date_Required) SELECT Detail_ID, 10, 8, 7, 1, '2024-07-01' FROM tblSalesOrderDetails WHERE Line_No = 1");
            Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Qty, Qty_Sent, SI_ID, SI_Line_No, Date_Required) SELECT Detail_ID, 3, 0, 0, 0, '2024-07-01' FROM tblSalesOrderDetails WHERE Line_No = 2");
            using (DialogWatch watch = new DialogWatch())
            {
                Form screen = OpenOrder(so);
                Field<ToolStripMenuItem>(screen, "runCheckToMakeSureSIValuesMatchSOANdStatusAreCorrectToolStripMenuItem").PerformClick();
                Assert.Contains(watch.Closed, c => c.Words.StartsWith("Errors were found."));
            }
            // The clipboard holds one line per mismatch found.
            Assert.Equal(new[] { "Line 1 - RD/SI Qty Mismatch", "Line 1 - RD/SI Product Code Mismatch", "Line 2 - Wrong Total Qty (Despatched (SI-0))", "Line 2 - Wrong Status (Despatched (SI-0))" },
                Clipboard.GetText().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }

        // Raising production orders refuses a ticked line without deliveries; a ticked "Routing Complete"
        // line with its deliveries gets a production order with its routing and goes "In Production".
        [Fact]
        public void RaiseProductionOrdersNeedsDeliveriesThenRaisesTheRoutedLine()
        {
            int so = Order("PO-RP", true);
            int line1 = Convert.ToInt32(Sql("SELECT Detail_ID FROM tblSalesOrderDetails WHERE SO_ID = @p0 AND Line_No = 1", so));
            Sql("UPDATE tblSalesOrderDetails SET Status = 'Routing Complete' WHERE Detail_ID = @p0; INSERT INTO tblSalesOrderRoutingRoutings (SO_Detail_ID, Stage, Work_Center_ID, Sub_Level) VALUES (@p0, 10, 'CNC', 0)", line1);
            Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Qty, Qty_Sent, SI_ID, Date_Required) VALUES (@p0, 10, 0, 0, '2024-07-01')", line1);
            using (DialogWatch watch = new DialogWatch(f => f is frmYesNo ? "Yes" : "No"))
            {
                Form screen = OpenOrder(so);
                Tick(screen, 1);
                Field<Button>(screen, "btnRaiseProdOrders").PerformClick();
                Assert.Contains(watch.Closed, c => c.Words.StartsWith("Please make sure all line items have a Delivery Date set"));
                // The refusal raised no production order.
                Assert.Equal("", Rows("SELECT PRO_ID FROM tblProductionOrderHeaders"));
                Field<DataTable>(screen, "dt").Rows[1]["Selected"] = false;
                Tick(screen, 0);
                Field<Button>(screen, "btnRaiseProdOrders").PerformClick();
            }
            Assert.Equal(line1 + " CNC", Rows("SELECT h.SO_Detail_ID, r.Work_Center_ID FROM tblProductionOrderHeaders h JOIN tblProductionOrderRoutingRoutings r ON r.PRO_ID = h.PRO_ID"));
            // The raised line goes "In Production".
            Assert.Equal("In Production", Sql("SELECT Status FROM tblSalesOrderDetails WHERE Detail_ID = @p0", line1));
        }

        // On the sales order list the line menu changes the focused line's price; the C of C item says when
        // the line has no invoice.
        [Fact]
        public void SalesOrderListMenuChangesPriceAndFindsNoInvoice()
        {
            int so = Order("PO-LM");
            using (DialogWatch watch = new DialogWatch(f =>
            {
                if (!(f is frmSelling.frmChangePriceQty)) return null;
                f.Controls.Find("txtNew", true)[0].Text = "7";
                return "Save";
            }))
            {
                Form screen = Open<Form>("sellingToolStripMenuItem", "salesOrderListToolStripMenuItem");
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
                var code = Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, "itemsProductCode");
                // The list holds rows from every line, so the plate's row is found by its code.
                view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => Convert.ToString(view.GetRowCellValue(h, code)) == "PLATE-2");
                Field<ToolStripMenuItem>(screen, "changePriceToolStripMenuItem").PerformClick();
                Field<ToolStripMenuItem>(screen, "invoiceCOfCDetailsToolStripMenuItem").PerformClick();
                // The plate line has no invoice, so the C of C item says so.
                Assert.StartsWith("Item has no invoice.", watch.Closed.Last().Words);
            }
            // The new unit price of 7 on 4 pieces gives a net of 28.
            Assert.Equal("7 28", Rows("SELECT Unit_Price, Net_Price FROM tblSalesOrderDetails WHERE Line_No = 2 AND SO_ID = " + so));
        }

        // The quality labels report is filtered on the order shown.
        [Fact]
        public void QualityLabelsAreFilteredOnTheOrderShown()
        {
            int so = Order("PO-QL");
            // The quality label report file must exist for the button to open it.
            Reports("CrystalReportQALabel.rpt");
            using (DialogWatch watch = new DialogWatch())
            {
                Form screen = OpenOrder(so);
                Field<Button>(screen, "btnPrintQualityLabels").PerformClick();
                Form viewer = watch.Closed.Single(c => c.Window is frmReportViewer).Window;
                // The viewer's report selects only this order's lines.
                Assert.Equal("{tblSalesOrderDetails.SO_ID} = " + so, Field<CrystalDecisions.CrystalReports.Engine.ReportDocument>(viewer, "report1").DataDefinition.RecordSelectionFormula);
            }
        }

        // A qty typed on a line reprices and saves it, and opens the delivery dates when they no longer add
        // up; Shift+Delete removes a line, but not one gone forward to despatch.
        [Fact]
        public void QtyEditRepricesTheLineAndShiftDeleteRemovesOnlyOpenLines()
        {
            int so = Order("PO-G");
            Sql("UPDATE tblSalesOrderDetails SET Status = 'Ready For Despatch' WHERE Line_No = 2");
            Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Qty, Qty_Sent, SI_ID, Date_Required) SELECT Detail_ID, Qty, 0, 0, '2024-07-01' FROM tblSalesOrderDetails");
            using (DialogWatch watch = new DialogWatch())
            {
                Form screen = OpenOrder(so);
                var view = TypeOnTheFirstLine(screen, "itemsQty", 20);
                Assert.Contains(watch.Closed, c => c.Window is frmSelling.frmSalesOrdersRequiredDeliveryDates);
                // 20 at 5 is 100 net, 20% VAT 20, gross 120.
                Assert.Equal("20 100 20 120", Rows("SELECT Qty, Net_Price, VAT_Amount, Gross_Value FROM tblSalesOrderDetails WHERE Line_No = 1"));
                foreach (int line in new[] { 1, 0 })
                {
                    view.FocusedRowHandle = line;
                    CallOn(screen, "gridControl1_ProcessGridKey", Field<Control>(screen, "gridControl1"), new KeyEventArgs(Keys.Shift | Keys.Delete));
                }
                Assert.StartsWith("This line can no longer be deleted", watch.Closed.Last().Words);
            }
            Assert.Equal("2", Rows("SELECT Line_No FROM tblSalesOrderDetails"));
        }

        // A unit price typed on a line with no base price is kept, with a discount of 0 (not an infinite one).
        [Fact]
        public void UnitPriceTypedOnALineWithNoBasePriceGivesNoDiscount()
        {
            int so = Order("PO-U");
            Sql("UPDATE tblSalesOrderDetails SET Base_Price = 0 WHERE Line_No = 1");
            using (new DialogWatch())
            {
                Form screen = OpenOrder(so);
                var view = TypeOnTheFirstLine(screen, "itemsUnitPrice", 7);
                // With no base price the discount is 0.
                Assert.Equal(0.0, Convert.ToDouble(view.GetRowCellValue(0, "itemsDiscount")));
            }
            // 10 at 7 is a net of 70.
            Assert.Equal("7 70", Rows("SELECT Unit_Price, Net_Price FROM tblSalesOrderDetails WHERE Line_No = 1"));
        }

        // F12 on line 1's product code picks the product; its routing is copied onto that line, once and without
        // asking, and onto no other.
        [Fact]
        public void PickingTheProductCopiesItsRoutingOntoTheLineOnly()
        {
            int so = Order("PO-F");
            int line1 = Convert.ToInt32(Sql("SELECT Detail_ID FROM tblSalesOrderDetails WHERE SO_ID = @p0 AND Line_No = 1", so));
            // The only product on file, with its own PRESS routing.
            Sql("INSERT INTO tblProducts (Product_Key, Product_Code, Issue_Level, Full_Description, Sales_Price) VALUES ('PIN-3+A', 'PIN-3', 'A', 'Pin', 2)");
            Sql("INSERT INTO tblProductRoutings (Product_ID, Stage, Work_Center_ID, Alternative) VALUES ('PIN-3+A', 10, 'PRESS', 0)");
            using (DialogWatch watch = new DialogWatch(w => w is frmSearchRalvimexProducts ? "Select" : null))
            {
                Form screen = OpenOrder(so);
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
                view.FocusedRowHandle = 0;
                view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, "itemsProductCode");
                // F12 on the product code opens the product search, which is answered "Select".
                CallOn(screen, "gridControl1_ProcessGridKey", Field<Control>(screen, "gridControl1"), new KeyEventArgs(Keys.F12));
                Assert.Equal("PIN-3", view.GetRowCellValue(0, "itemsProductCode"));
                Assert.DoesNotContain(watch.Closed, c => c.Words.StartsWith("Replace existing routing"));
            }
            Assert.Equal(line1 + " PRESS", Rows("SELECT SO_Detail_ID, Work_Center_ID FROM tblSalesOrderRoutingRoutings"));
        }

        // Insert in the line grid adds the next numbered line and saves it; an authorised order gets none.
        [Fact]
        public void InsertAddsTheNextLineUnlessAuthorised()
        {
            int so = Order("PO-IN");
            int authorised = Order("PO-IA", true);
            using (new DialogWatch())
            {
                // The screen opens on the authorised order; the loop loads each order in turn and
                // presses Insert.
                Form screen = OpenOrder(authorised);
                foreach (int order in new[] { so, authorised })
                {
                    CallOn(screen, "loadRecord", order.ToString());
                    CallOn(screen, "gridView1_KeyDown", Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1"), new KeyEventArgs(Keys.Insert));
                }
            }
            // Only the unauthorised order got a line: number 3, quantity 1, UOM "Each".
            Assert.Equal($"{so} 3 1 Each", Rows("SELECT SO_ID, Line_No, Qty, UOM FROM tblSalesOrderDetails WHERE Line_No > 2"));
        }

        // An authorisation's notes are edited in their popup and its deletion is asked first (Cancel keeps
        // it); an e-mail transmission row opens its linked e-mail, or says it has none.
        [Fact]
        public void AuthorisationNotesAndDeletionAndTransmissionEmail()
        {
            int so = Order("PO-N");
            Sql("INSERT INTO tblAuthorisationTransactions (Authorised_Object, Authorised_Object_ID, Transaction_Type, Transaction_Date, Transaction_By) VALUES ('SalesOrder', @p0, 'Authorised', '2024-05-02', 1)", so);
            // The transmission's e-mail ID is 0, so no e-mail is linked.
            Sql("INSERT INTO tblTransmissionTransactions (Transmission_Object, Transmission_Object_ID, Transaction_Type, Transaction_Date, Transaction_Email_ID) VALUES ('SalesOrder', @p0, 'Email', '2024-05-03', 0)", so);
            string answer = "Cancel";
            // The popup gets its text and OK; every other dialog gets the current answer.
            using (DialogWatch watch = new DialogWatch(w =>
            {
                if (!(w is frmPlanning.frmMultiLineTextPopup popup)) return answer;
                popup.textBox1.Text = "Checked by QA";
                return "OK";
            }))
            {
                Form screen = OpenOrder(so);
                DataGridView auths = Field<DataGridView>(screen, "dgvAuthorisations");
                // Double-clicking the notes cell opens the popup, and its text is saved.
                CallOn(screen, "dgvAuthorisations_CellDoubleClick", auths, new DataGridViewCellEventArgs(auths.Columns["authNotes"].Index, 0));
                Assert.Equal("Checked by QA", Sql("SELECT Transaction_Notes FROM tblAuthorisationTransactions"));
                var kept = new DataGridViewRowCancelEventArgs(auths.Rows[0]);
                CallOn(screen, "dgvAuthorisations_UserDeletingRow", auths, kept);
                // Cancel to the deletion question cancels the row deletion.
                Assert.True(kept.Cancel);
                Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblAuthorisationTransactions")));
                answer = "OK";
                // With OK the same deletion goes ahead.
                CallOn(screen, "dgvAuthorisations_UserDeletingRow", auths, new DataGridViewRowCancelEventArgs(auths.Rows[0]));
                Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblAuthorisationTransactions")));

                DataGridView sent = Field<DataGridView>(screen, "dgvTransmissions");
                sent.CurrentCell = sent.Rows[0].Cells["transType"];
                CallOn(screen, "dgvTransmissions_CellDoubleClick", sent, new DataGridViewCellEventArgs(sent.Columns["transType"].Index, 0));
                // The transmission's e-mail is not linked, so the screen says so.
                Assert.StartsWith("Email not found / not linked", watch.Closed.Last().Words);
            }
        }

        // The attachments, linked events and linked e-mails open on this order; the first two buttons turn
        // yellow when the order has some.
        [Fact]
        public void AttachmentsEventsAndEmailsOpenOnTheOrder()
        {
            int so = Order("PO-AT");
            // The attachment reference carries the order's number in the form the screen looks
            // for.
            Sql("INSERT INTO tblAttachments (Attachment_Reference, Attachment_Filename) VALUES (@p0, 'drawing.pdf')", "(SO-" + so + "-1)");
            Sql("INSERT INTO tblEvents_SalesOrders (SO_ID, [Event]) VALUES (@p0, 1)", so);
            using (DialogWatch watch = new DialogWatch())
            {
                Form screen = OpenOrder(so);
                foreach (string button in new[] { "btnAttachItem", "btnLinkedEvents" })
                {
                    Field<Button>(screen, button).PerformClick();
                    // Each button is yellow after its click, as the order has attachments and
                    // events.
                    Assert.Equal(Color.Yellow, Field<Button>(screen, button).BackColor);
                }
                // The attachments and linked events dialogs opened in that order.
                Assert.Equal(new[] { "frmAttachments", "frmObjectLinkedEvents" }, watch.Closed.Select(c => c.Window.GetType().Name));
                Field<Button>(screen, "btnEmailAttachments").PerformClick();
                // The linked e-mails open as an MDI child of the shell.
                Assert.Single(shell.MdiChildren.OfType<frmMail.frmLinkedEmails>());
            }
        }

        // A line's qty can't be edited once it is in production; on an authorised order only the tick can.
        [Fact]
        public void EditingIsLockedForLinesInProductionAndAuthorisedOrders()
        {
            int so = Order("PO-SE");
            Sql("UPDATE tblSalesOrderDetails SET Status = 'In Production' WHERE Line_No = 2");
            using (new DialogWatch())
            {
                Form screen = OpenOrder(so);
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
                // Calls the showing-editor handler for one cell and returns whether it refused the
                // editor.
                Func<int, string, bool> refused = (line, column) =>
                {
                    view.FocusedRowHandle = line;
                    view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, column);
                    var showing = new System.ComponentModel.CancelEventArgs();
                    CallOn(screen, "gridView1_ShowingEditor_1", view, showing);
                    return showing.Cancel;
                };
                Assert.Equal(new[] { false, true }, new[] { refused(0, "itemsQty"), refused(1, "itemsQty") });
                Sql("UPDATE tblSalesOrderHeaders SET SO_Authorised = 1");
                CallOn(screen, "loadRecord", so.ToString());
                // On an authorised order the description is refused but the tick is not.
                Assert.Equal(new[] { true, false }, new[] { refused(0, "itemsDescription"), refused(0, "Selected") });
            }
        }

        [Fact]
        public void SalesOrderListListsTheOrderLines()
        {
            Order("PO-L1");
            int so = Order("PO-L2");
            // A line with no base price is listed without one; the lines after it are still worked out.
            Sql("UPDATE tblSalesOrderDetails SET Base_Price = NULL WHERE SO_ID = @p0", so);
            using (new DialogWatch())
            {
                Form screen = Open<Form>("sellingToolStripMenuItem", "salesOrderListToolStripMenuItem");
                Shot(screen, "list");
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
                // Two orders of two lines each give four rows.
                Assert.Equal(4, view.RowCount);
                // Only the first order's two lines have a base price; the second order's NULLs are
                // not doubles.
                Assert.Equal(2, Enumerable.Range(0, view.RowCount).Count(h => view.GetRowCellValue(h, "itemsBaseOrigin") is double));
            }
        }

        // The filter panel narrows the list to the customer picked and its authorised orders, despatched
        // lines hidden.
        [Fact]
        public void SalesOrderListFiltersOnCustomerAndAuthorisation()
        {
            int so = Order("PO-F1", true);
            int other = Order("PO-F2");
            Order("PO-F3", true);
            Sql("UPDATE tblCompanies SET Company_Name = 'Beta plc', Is_Customer = 1 WHERE Company_ID = (SELECT SO_Company FROM tblSalesOrderHeaders WHERE SO_ID = @p0); "
                + "UPDATE tblSalesOrderHeaders SET InvoiceTo_ID = (SELECT SO_Company FROM tblSalesOrderHeaders WHERE SO_ID = @p0) WHERE SO_ID = @p1; "
                + "UPDATE tblSalesOrderDetails SET Status = 'Despatched' WHERE SO_ID = @p0 AND Line_No = 2", so, other);
            using (new DialogWatch(PickCompany("Beta plc")))
            {
                Form screen = Open<Form>("sellingToolStripMenuItem", "salesOrderListToolStripMenuItem");
                Field<Button>(screen, "btnSelectCustomer").PerformClick();
                Field<RadioButton>(screen, "rbAuthorised").Checked = true;
                Button refresh = Field<Button>(screen, "button2");
                // Nothing covers the refresh button, so a real click would reach it.
                Assert.Same(refresh, refresh.Parent.GetChildAtPoint(new Point(refresh.Left + 10, refresh.Top + 10)));
                refresh.PerformClick();
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
                Assert.Equal(new[] { so + " BRKT-1" }, Enumerable.Range(0, view.RowCount).Select(h => view.GetRowCellValue(h, "SO_ID") + " " + view.GetRowCellValue(h, "Product_Code")));
            }
        }

        [Fact]
        public void DespatchItemsOpensFromTheInvoicingMenu()
        {
            using (new DialogWatch())
            {
                Form screen = Open<Form>("invoicingToolStripMenuItem", "despatchItemsToolStripMenuItem");
                Assert.IsType<RalvimexCustomForms.frmDespatchItems>(screen);
            }
        }

        // Two small chase lists of our own, as the customer sends them (spreadsheets, first row the headings).
        private static string Ods(string name, params string[][] rows)
        {
            // Each cell is written as a string cell, one table row per row given.
            string table = string.Concat(rows.Select(r => "<table:table-row>" + string.Concat(r.Select(c => "<table:table-cell office:value-type=\"string\"><text:p>" + c + "</text:p></table:table-cell>")) + "</table:table-row>"));
            string content = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><office:document-content xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" xmlns:table=\"urn:oasis:names:tc:opendocument:xmlns:table:1.0\" xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\" xmlns:style=\"urn:oasis:names:tc:opendocument:xmlns:style:1.0\"><office:body><office:spreadsheet><table:table table:name=\"Sheet1\">" + table + "</table:table></office:spreadsheet></office:body></office:document-content>";
            // Six characters of a Guid keep each file's name apart.
            string path = Path.Combine(Path.GetTempPath(), name + Guid.NewGuid().ToString("N").Substring(0, 6) + ".ods");
            // The zip holds a single entry, content.xml.
            using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(path)))
            {
                zip.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("content.xml"));
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(content);
                zip.Write(bytes, 0, bytes.Length);
            }
            return path;
        }

        [Fact]
        public void ChaseListsFindTheOrderDeliveryTheyChase()
        {
            int so = Order("PO-CH");
            int line2 = Convert.ToInt32(Sql("SELECT Detail_ID FROM tblSalesOrderDetails WHERE SO_ID = @p0 AND Line_No = 2", so));
            Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Qty, PO_Item_No, Date_Required, Production_Delivery_Date) VALUES (@p0, 4, '20', '2024-07-01', '2024-06-30'); UPDATE tblSalesOrderDetails SET PO_Item_No = '20' WHERE Detail_ID = @p0", line2);

            string generic = Ods("generic", new[] { "Order No", "Line No", "Quantity", "Delivery date" },
                new[] { "PO-CH", "20", "4", "2024-07-05" }, new[] { "PO-CH", "30", "4", "2024-07-05" });
            DataTable table = null;
            object[] args = { generic, table };
            // Reflection's Invoke writes DoParse's out value back into args.
            Type("NORNEREN.frmSelling.ParseGenericChaseList").GetMethod("DoParse").Invoke(New("NORNEREN.frmSelling.ParseGenericChaseList"), args);
            table = (DataTable)args[1];
            Assert.Equal(so.ToString(), table.Rows[0]["SO_ID"].ToString());
            Assert.Equal("2", table.Rows[0]["Item_No"].ToString());
            Assert.Equal("", table.Rows[1]["SO_ID"].ToString());

            string rallelix = Ods("rallelix", new[] { "Part Number", "Quantity", "Advice Note (our ref)", "Delivery Date", "Date Raised" },
                new[] { "PLATE-2", "4", "PO-CH", "2024-07-05", "2024-05-01" }, new[] { "", "4", "PO-CH", "2024-07-05", "2024-05-01" });
            args = new object[] { rallelix, null };
            Type("NORNEREN.frmSelling.ParseRallelixChaseList").GetMethod("DoParse").Invoke(New("NORNEREN.frmSelling.ParseRallelixChaseList"), args);
            table = (DataTable)args[1];
            // The part number is matched to the plate line and its description.
            Assert.Equal("Plate", table.Rows[0]["Description"].ToString());
            // The line number is taken from the line's PO item number, 20.
            Assert.Equal(20, Convert.ToInt32(table.Rows[0]["Line No"]));
            Assert.Equal("", table.Rows[1]["SO_ID"].ToString());
            // The unmatched row keeps its order number but gets no SO_ID.
            Assert.Equal("PO-CH", table.Rows[1]["Order No"].ToString());
            File.Delete(generic);
            File.Delete(rallelix);
        }

        // The pending list shows the "Pending" lines with their customer, banded by the grouping; the
        // ticked line raises a production order (only it), another ticked line is marked produced.
        [Fact]
        public void PendingSalesOrdersRaiseOrMarkProducedTheTickedLines()
        {
            int so1 = Order("PO-P1", true);
            int so2 = Order("PO-P2", true);
            Sql("UPDATE tblSalesOrderDetails SET Status = 'Pending' WHERE Line_No = 1 OR SO_ID = @p0", so1);
            using (new DialogWatch(f => f is frmYesNo ? "Yes" : "No"))
            {
                Form screen = Open<Form>("sellingToolStripMenuItem", "pendingSalesOrdersToolStripMenuItem");
                DataGridView grid = Field<DataGridView>(screen, "dgvPendingSalesOrders");
                Func<string> shown = () => string.Join("|", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["SO_ID"].Value + " " + r.Cells["CustomerName"].Value + " " + r.Cells["Product_Code"].Value));
                Field<ComboBox>(screen, "cmbGroupBy").Text = "Product Code";
                // The grouping handler is called directly after the combo's text is set.
                CallOn(screen, "cmbGroupBy_SelectedIndexChanged", null, EventArgs.Empty);
                Assert.Equal(new[] { $"{so1} (Company) Acme Ltd BRKT-1", $"{so2} (Company) Acme Ltd BRKT-1", $"{so1} (Company) Acme Ltd PLATE-2" }.OrderBy(r => r), shown().Split('|').OrderBy(r => r));
                // The two BRKT-1 rows share one band colour, and the PLATE-2 row takes the other.
                Assert.Equal(new[] { Color.LightGray, Color.LightGray, Color.WhiteSmoke }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.DefaultCellStyle.BackColor));
                Assert.EndsWith("PLATE-2", shown());
                // The first order's bracket row is ticked to be raised.
                grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["SO_ID"].Value.ToString() == so1.ToString() && r.Cells["Product_Code"].Value.ToString() == "BRKT-1").Cells["Selected"].Value = true;
                Field<Button>(screen, "btnRaiseProductionOrders").PerformClick();
                // The raised row leaves the list.
                Assert.Equal($"{so2} (Company) Acme Ltd BRKT-1|{so1} (Company) Acme Ltd PLATE-2", shown());
                // The second order's row is ticked to be marked produced.
                grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["SO_ID"].Value.ToString() == so2.ToString()).Cells["Selected"].Value = true;
                Field<Button>(screen, "btnMarkSelectedAsProduced").PerformClick();
                Assert.Equal($"{so1} (Company) Acme Ltd PLATE-2", shown());
            }
            // The one production order is for the first order's bracket, with the line's quantity
            // 10.
            Assert.Equal(so1 + " BRKT-1 10", Rows("SELECT SO_ID, Product_Code, Man_Qty FROM tblProductionOrderHeaders"));
            // The first order's bracket is "In Production", its plate still "Pending", the second
            // order's bracket "Ready For Despatch", its plate unchanged.
            Assert.Equal("In Production|Pending|Ready For Despatch|Not Yet Raised", Rows("SELECT Status FROM tblSalesOrderDetails ORDER BY SO_ID, Line_No"));
        }

        // With the "Use Stock" setting on and the line's product on file, the raised production order is
        // still stored, and the line's routing goes onto it.
        [Fact]
        public void PendingLineRaisedWithUseStockOnKeepsItsProductionOrder()
        {
            int so = Order("PO-US", true);
            int line1 = Convert.ToInt32(Sql("SELECT Detail_ID FROM tblSalesOrderDetails WHERE SO_ID = @p0 AND Line_No = 1", so));
            Sql("UPDATE tblSalesOrderDetails SET Status = 'Pending' WHERE Detail_ID = @p0; INSERT INTO tblSalesOrderRoutingRoutings (SO_Detail_ID, Stage, Work_Center_ID, Sub_Level) VALUES (@p0, 10, 'CNC', 0)", line1);
            // The product is on file and "Use Stock" is on.
            Sql("INSERT INTO tblProducts (Product_Key, Product_Code, Issue_Level, Full_Description) VALUES ('BRKT-1+A', 'BRKT-1', 'A', 'Bracket'); INSERT INTO tblGlobalSettings (Setting, BoolValue) VALUES ('Use Stock', 1)");
            using (new DialogWatch(f => f is frmYesNo ? "Yes" : "No"))
            {
                Form screen = Open<Form>("sellingToolStripMenuItem", "pendingSalesOrdersToolStripMenuItem");
                Field<DataGridView>(screen, "dgvPendingSalesOrders").Rows[0].Cells["Selected"].Value = true;
                Field<Button>(screen, "btnRaiseProductionOrders").PerformClick();
            }
            Assert.Equal(line1 + " CNC", Rows("SELECT h.SO_Detail_ID, r.Work_Center_ID FROM tblProductionOrderHeaders h JOIN tblProductionOrderRoutingRoutings r ON r.PRO_ID = h.PRO_ID"));
            Assert.Equal("In Production", Sql("SELECT Status FROM tblSalesOrderDetails WHERE Detail_ID = @p0", line1));
        }
    }
}
