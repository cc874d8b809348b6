// Selling screens opened from the shell's menus on a company database with orders entered for the test:
// SELL-1/2 sales orders, SELL-13 authorise, SELL-34 PO no check, SELL-24 cancel lines, SELL-27 qty change, SELL-12
// line routing, SELL-19 delivery dates, SELL-33 concessions, SELL-40/44/45 pro formas, SELL-51 sales order list,
// despatch items, and the chase-list import (two small files of our own).
using System;
using System.Collections.Generic;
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
    public class SellingGroupTests : IDisposable
    {
        private readonly string saved = XpoDefault.ConnectionString;
        private frmShell shell;

        public SellingGroupTests(SqlServerFixture server)
        {
            NewCompany(server, 1);
            frmShell.User_ID = Person("Sally", "Sales", true).ToString();
        }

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
            int company = Id("INSERT INTO tblCompanies (Company_Name, Address_1, Account_Active) VALUES ('Acme Ltd', '1 High St', 1)");
            Sql("IF NOT EXISTS (SELECT 1 FROM tblVATCodes WHERE No = 1) INSERT INTO tblVATCodes (No, Rate, Description) VALUES (1, 20, 'Standard')");
            int so = Id("INSERT INTO tblSalesOrderHeaders (PO_No, Reference, SO_Date, SO_Company, InvoiceTo_Type, InvoiceTo_ID, DeliverTo_Type, DeliverTo_ID, Currency, Conversion_Rate, SO_Authorised) "
                + "VALUES (@p0, 'Ref', '2024-05-01', @p1, 'Company', @p1, 'Company', @p1, 'GBP', 1, @p2)", poNo, company, authorised);
            Sql("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No, Product_Code, Issue_Level, Description, Qty, Base_Price, Unit_Price, Discount, Net_Price, VAT_Code, VAT_Amount, Gross_Value, Status, Cancelled) "
                + "VALUES (@p0, 1, 'BRKT-1', 'A', 'Bracket', 10, 5, 5, 0, 50, 1, 10, 60, 'Not Yet Raised', 0), (@p0, 2, 'PLATE-2', 'B', 'Plate', 4, 20, 20, 0, 80, 1, 16, 96, 'Not Yet Raised', 0)", so);
            return so;
        }

        private T Open<T>(string menu, string item) where T : Form
        {
            shell = new frmShell();
            shell.Show();
            ((ToolStripMenuItem)((ToolStripMenuItem)shell.MainMenuStrip.Items[menu]).DropDownItems[item]).PerformClick();
            Pump(() => false, 500);
            return (T)shell.MdiChildren.Single();
        }

        private static void Pump(Func<bool> done, int milliseconds = 5000)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!done() && clock.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Application.DoEvents();
        }

        private static T Field<T>(object screen, string name)
        {
            return (T)screen.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
        }

        // What the user sees of the screen (copied from the display, as Mono draws MDI children there).
        private static void Shot(Form form, string name)
        {
            Rectangle area = Rectangle.Intersect(form.RectangleToScreen(form.ClientRectangle), Screen.PrimaryScreen.Bounds);
            using (Bitmap bitmap = new Bitmap(Math.Max(area.Width, 1), Math.Max(area.Height, 1)))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.CopyFromScreen(area.Location, Point.Empty, area.Size);
                }
                bitmap.Save(Path.Combine(Path.GetTempPath(), "Selling-" + name + ".png"));
            }
        }

        [Fact]
        public void SalesOrdersOpensTheOrderPickedInTheSearch()
        {
            Order("PO-OLD");
            int so = Order("PO-77");
            using (new DialogWatch())
            {
                Form screen = Open<Form>("sellingToolStripMenuItem", "salesOrdersToolStripMenuItem");
                Shot(screen, "salesorders");
                Assert.Equal("ralvimexSalesOrders", screen.Tag);
                Assert.Equal(so.ToString(), Field<TextBox>(screen, "txtSalesOrderNo").Text);
                Assert.Equal("PO-77", Field<TextBox>(screen, "txtPONo").Text);
                DataTable lines = Field<DataTable>(screen, "dt");
                Assert.Equal(new[] { "BRKT-1", "PLATE-2" }, lines.Rows.Cast<DataRow>().Select(r => r["itemsProductCode"].ToString()).ToArray());
            }
        }

        private Form OpenOrder(int so)
        {
            Form screen = Open<Form>("sellingToolStripMenuItem", "salesOrdersToolStripMenuItem");
            Assert.Equal(so.ToString(), Field<TextBox>(screen, "txtSalesOrderNo").Text);
            return screen;
        }

        private static void Tick(Form screen, int line)
        {
            Field<DataTable>(screen, "dt").Rows[line]["Selected"] = true;
        }

        [Fact]
        public void AuthoriseNeedsPONominalAndDeliveriesThenLogsIt()
        {
            int so = Order("PO-A");
            using (DialogWatch watch = new DialogWatch())
            {
                Form screen = OpenOrder(so);
                Button authorise = Field<Button>(screen, "btnAuthorise");
                Field<TextBox>(screen, "txtPONo").Text = "";
                authorise.PerformClick();
                Field<TextBox>(screen, "txtPONo").Text = "PO-A";
                authorise.PerformClick();
                Assert.StartsWith("You must enter a PO No!", watch.Closed[0].Words);
                Assert.Contains(watch.Closed, c => c.Words.StartsWith("Please make sure all line items have a Nominal Code set"));
                Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblAuthorisationTransactions")));

                Sql("INSERT INTO tblNominalAccounts (Nominal_ID, Description, [Type]) VALUES ('4000', 'Sales', 'PS'); UPDATE tblSalesOrderDetails SET Nominal_ID = '4000', PO_Item_No = CAST(Line_No * 10 AS nvarchar)");
                Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Qty, Date_Required) SELECT Detail_ID, Qty, '2024-07-01' FROM tblSalesOrderDetails");
                CallOn(screen, "loadRecord", so.ToString());
                authorise.PerformClick();
                Assert.True(authorise.Text == "Unauthorise", string.Join(" / ", watch.Closed.Select(c => c.Words)));
            }
            Assert.True(Convert.ToBoolean(Sql("SELECT SO_Authorised FROM tblSalesOrderHeaders WHERE SO_ID = @p0", so)));
            Assert.Equal("Authorised", Sql("SELECT Transaction_Type FROM tblAuthorisationTransactions WHERE Authorised_Object = 'SalesOrder' AND Authorised_Object_ID = @p0", so));
        }

        [Fact]
        public void PONoAlreadyUsedForTheSameRecipientIsWarnedOf()
        {
            int first = Order("ABC-123");
            int so = Order("PO-9");
            Sql("UPDATE tblSalesOrderHeaders SET SO_Company = @p0, InvoiceTo_ID = @p0, DeliverTo_ID = @p0 WHERE SO_ID = @p1", Sql("SELECT SO_Company FROM tblSalesOrderHeaders WHERE SO_ID = @p0", first), so);
            using (DialogWatch watch = new DialogWatch())
            {
                Form screen = OpenOrder(so);
                TextBox po = Field<TextBox>(screen, "txtPONo");
                foreach (string typed in new[] { "XYZ-555", "ABC-123", "REF 123" })
                {
                    po.Text = typed;
                    CallOn(screen, "txtPONo_Leave", po, EventArgs.Empty);
                }
                Assert.Equal(2, watch.Closed.Count(c => c.Words.StartsWith("Warning: This PO No / Company combination has already been entered.")));
            }
        }

        [Fact]
        public void CancelItemsCancelsOnlyTickedLinesWithHistory()
        {
            int so = Order("PO-C", true);
            using (new DialogWatch())
            {
                Form screen = OpenOrder(so);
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
            int line1 = Convert.ToInt32(Sql("SELECT Detail_ID FROM tblSalesOrderDetails WHERE SO_ID = @p0 AND Line_No = 1", so));
            using (DialogWatch watch = new DialogWatch())
            using (var wrong = new frmSelling.frmChangePriceQty(line1, true))
            {
                wrong.Controls.Find("txtNew", true)[0].Text = "x12";
                CallOn(wrong, "btnSave_Click", null, EventArgs.Empty);
                Assert.Contains(watch.Closed, c => c.Words.Contains("Please enter a valid quantity."));
            }
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblSalesOrderChanges")));
            using (new DialogWatch(f =>
            {
                if (!(f is frmSelling.frmChangePriceQty)) return null;
                f.Controls.Find("txtNew", true)[0].Text = "12";
                return "Save";
            }))
            {
                Form screen = OpenOrder(so);
                Field<ToolStripMenuItem>(screen, "adjustQtyToolStripMenuItem").PerformClick();
            }
            Assert.Equal("12|60|12|72", Sql("SELECT CAST(Qty AS nvarchar) + '|' + CAST(Net_Price AS nvarchar) + '|' + CAST(VAT_Amount AS nvarchar) + '|' + CAST(Gross_Value AS nvarchar) FROM tblSalesOrderDetails WHERE Detail_ID = @p0", line1));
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
                CallOn(screen, "gridView1_DoubleClick", view, EventArgs.Empty);
                Assert.Equal(8.0, Convert.ToDouble(Field<DataTable>(screen, "dt").Rows[0]["itemsUnitPrice"]));
            }
            Assert.Equal(8.0, Convert.ToDouble(Sql("SELECT Base_Price FROM tblSalesOrderDetails WHERE Detail_ID = @p0", line1)));
        }

        [Fact]
        public void DueDateSetGivesEveryLineOneDeliveryForItsQty()
        {
            int so = Order("PO-D");
            using (new DialogWatch(f => "Yes"))
            {
                Form screen = OpenOrder(so);
                Field<DateTimePicker>(screen, "dtpDueDate").Value = new DateTime(2024, 6, 14);
                Field<Button>(screen, "btnDueDateSet").PerformClick();
            }
            DataTable rows = new DataTable();
            Call("NORNEREN.CommonCode.Common", "fillDataTable", rows, "SELECT d.Line_No, r.Qty, r.Date_Required, r.Production_Delivery_Date FROM tblSalesOrderRequiredDeliveries r JOIN tblSalesOrderDetails d ON d.Detail_ID = r.SOD_ID ORDER BY d.Line_No");
            Assert.Equal(new[] { 10.0, 4.0 }, rows.Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r["Qty"])).ToArray());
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
                Field<Button>(screen, "btnRaiseCustomerConcession").PerformClick();
                Assert.Contains(watch.Closed, c => c.Words.Contains("No rows selected!"));
                Tick(screen, 1);
                Field<Button>(screen, "btnRaiseCustomerConcession").PerformClick();
                Pump(() => false, 300);
                Form concession = shell.MdiChildren.Single(f => f is frmQuality.frmConcessions);
                Assert.Equal("Plate", Field<DataGridView>(concession, "dgvDetails").Rows[0].Cells["Description"].Value);
            }
            Assert.Equal(4.0, Convert.ToDouble(Sql("SELECT d.Qty FROM tblConcessionDetails d JOIN tblConcessionHeaders h ON h.No = d.Concession_No WHERE h.SO_ID = @p0", so)));
        }

        [Fact]
        public void ProFormaIsAuthorisedThenConvertedToASalesOrder()
        {
            int company = Id("INSERT INTO tblCompanies (Company_Name, Address_1, Account_Active) VALUES ('Beta plc', '2 Low Rd', 1)");
            int pf = Id("INSERT INTO tblProFormaHeaders (PO_No, Reference, PF_Date, PF_Company, PFTo_Type, PFTo_ID, DeliverTo_Type, DeliverTo_ID, Currency, Conversion_Rate, PF_Authorised) "
                + "VALUES ('PF-PO', 'PF ref', '2024-05-02', @p0, 'Company', @p0, 'Company', @p0, 'GBP', 1, 0)", company);
            Sql("INSERT INTO tblProFormaDetails (PF_ID, Line_No, Product_Code, Issue_Level, Description, Qty, Base_Price, Unit_Price, Discount, Net_Price, VAT_Code, VAT_Amount, Gross_Value) "
                + "VALUES (@p0, 1, 'BRKT-1', 'A', 'Bracket', 3, 5, 5, 0, 15, 1, 3, 18)", pf);
            using (DialogWatch watch = new DialogWatch(f => f is frmYesNo ? "Yes" : null))
            {
                Form screen = Open<Form>("sellingToolStripMenuItem", "proFormasToolStripMenuItem");
                Assert.Equal("ralvimexProFormas", screen.Tag);
                Button convert = Field<Button>(screen, "btnConvertToSalesOrder");
                Assert.False(convert.Enabled);
                Field<Button>(screen, "btnAuthorise").PerformClick();
                Assert.True(convert.Enabled);
                // The button stays hidden (designer); the record screen's public verb does the conversion.
                CallOn(screen, "convertProFormaToSalesOrder");
                Pump(() => false, 300);
                Assert.Contains(shell.MdiChildren, f => f is RalvimexCustomForms.frmSalesOrders);
            }
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblAuthorisationTransactions WHERE Authorised_Object_ID = @p0", pf)));
            Assert.Equal("PF-PO|BRKT-1|3", Sql("SELECT h.PO_No + '|' + d.Product_Code + '|' + CAST(d.Qty AS nvarchar) FROM tblSalesOrderHeaders h JOIN tblSalesOrderDetails d ON d.SO_ID = h.SO_ID"));
        }

        // The report file in the folder that the "Reports Path" setting names.
        private static void Reports(string report)
        {
            string folder = Path.Combine(Path.GetTempPath(), "selling-reports-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, report), "report");
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Reports Path', @p0)", folder);
        }

        private ToolStripItem Record(string verb)
        {
            return Field<ToolStrip>(shell, "recordToolStrip").Items["record" + verb + "Button"];
        }

        // SELL-3/4/41: the shell's record commands step through the orders (oldest first) and start a new one.
        [Fact]
        public void RecordCommandsStepThroughOrdersAndStartANewOne()
        {
            int[] so = { Order("PO-1"), Order("PO-2"), Order("PO-3") };
            Sql("INSERT INTO tblCurrencyTypes (ISO_Abrv, Commonly_Used, [Default]) VALUES ('USD', 1, 0), ('EUR', 1, 1)");
            using (new DialogWatch())
            {
                Form screen = OpenOrder(so[2]);
                TextBox no = Field<TextBox>(screen, "txtSalesOrderNo");
                List<string> seen = new List<string>();
                foreach (string verb in new[] { "First", "Next", "Last", "Previous" })
                {
                    Record(verb).PerformClick();
                    seen.Add(no.Text);
                }
                Assert.Equal(new[] { so[0], so[1], so[2], so[1] }.Select(i => i.ToString()), seen);
                Record("New").PerformClick();
                Assert.Equal("EUR", Field<ComboBox>(screen, "cmbCurrency").Text);
                Assert.Equal(Sql("SELECT MAX(SO_ID) FROM tblSalesOrderHeaders").ToString(), no.Text);
                Assert.NotEqual(so[2].ToString(), no.Text);
            }
        }

        // SELL-41/46: pro formas step, print (logged when printed), e-mail the PDF and start a new one.
        [Fact]
        public void ProFormaRecordCommandsStepPrintEmailAndStartANewOne()
        {
            int company = Id("INSERT INTO tblCompanies (Company_Name, Address_1, Account_Active) VALUES ('Beta plc', '2 Low Rd', 1)");
            int[] pf = new int[2];
            for (int i = 0; i < 2; i++)
                pf[i] = Id("INSERT INTO tblProFormaHeaders (PO_No, PF_Date, PF_Company, PFTo_Type, PFTo_ID, DeliverTo_Type, DeliverTo_ID, Currency, Conversion_Rate, PF_Authorised) VALUES ('PF' + CAST(@p1 AS nvarchar), '2024-05-02', @p0, 'Company', @p0, 'Company', @p0, 'GBP', 1, 0)", company, i);
            Sql("INSERT INTO tblCurrencyTypes (ISO_Abrv, [Default]) VALUES ('EUR', 1)");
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
                Record("Email").PerformClick();
                Assert.Contains(watch.Closed, c => c.Window.GetType().Name == "frmSendEmail" && c.Words.Contains("Pro-Forma " + pf[1] + " Attached"));
                Assert.Equal("Pro Forma " + pf[1] + " Printed", Sql("SELECT Communication_Subject FROM tblCommunications WHERE Sending_Object_Type = 'ProForma'"));
                Record("New").PerformClick();
                Assert.Equal("NEW", no.Text);
                Assert.Equal("EUR", Field<ComboBox>(screen, "cmbCurrency").Text);
            }
        }

        // SELL-16/17: print asks whether it printed (only Yes logs it and acknowledges the lines); e-mail needs an
        // authorised order, then offers the confirmation with its PDF.
        [Fact]
        public void PrintLogsOnlyAConfirmedPrintAndEmailNeedsAuthorisation()
        {
            int so = Order("PO-P");
            Sql("UPDATE tblSalesOrderHeaders SET Internal_Contact = @p0", frmShell.User_ID);
            Reports("CrystalReportSalesOrder.rpt");
            int asked = 0;
            using (DialogWatch watch = new DialogWatch(f => f is frmYesNo ? (asked++ == 0 ? "No" : "Yes") : null))
            {
                Form screen = OpenOrder(so);
                Record("Print").PerformClick();
                Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblSalesOrderDetails WHERE Order_Acknowledged = 1")));
                Record("Print").PerformClick();
                Record("Email").PerformClick();
                Assert.Contains(watch.Closed, c => c.Words.Contains("Please make sure Sales Order is Authorised before emailing!"));
                Sql("UPDATE tblSalesOrderHeaders SET SO_Authorised = 1");
                CallOn(screen, "loadRecord", so.ToString());
                Record("Email").PerformClick();
                Assert.Contains(watch.Closed, c => c.Window.GetType().Name == "frmSendEmail" && c.Words.Contains("Order Confirmation PO-P Attached"));
            }
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblSalesOrderDetails WHERE Order_Acknowledged = 1 AND SO_ID = @p0", so)));
            Assert.Equal("Sales Order " + so + " Printed", Sql("SELECT Communication_Subject FROM tblCommunications WHERE Sending_Object_Type = 'SalesOrder'"));
        }

        // SELL-25/22: a line set "Ready For Despatch" from the line menu and ticked is invoiced and despatched, its
        // delivery row marked sent; a ticked line of another status is refused and left alone.
        [Fact]
        public void DespatchInvoicesOnlyTickedLinesReadyForDespatch()
        {
            int so = Order("PO-X", true);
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
            Assert.Equal("BRKT-1|10|1", Sql("SELECT d.Product_Code + '|' + CAST(d.Qty AS nvarchar) + '|' + CAST(d.Line_No AS nvarchar) FROM tblSalesInvoiceDetails d"));
            Assert.Equal("Despatched|Not Yet Raised", Sql("SELECT MAX(CASE WHEN Line_No = 1 THEN Status END) + '|' + MAX(CASE WHEN Line_No = 2 THEN Status END) FROM tblSalesOrderDetails WHERE SO_ID = @p0", so));
            Assert.Equal(10.0, Convert.ToDouble(Sql("SELECT r.Qty_Sent FROM tblSalesOrderRequiredDeliveries r JOIN tblSalesOrderDetails d ON d.Detail_ID = r.SOD_ID WHERE d.Line_No = 1")));
        }

        [Fact]
        public void SalesOrderListListsTheOrderLines()
        {
            Order("PO-L1");
            Order("PO-L2");
            using (new DialogWatch())
            {
                Form screen = Open<Form>("sellingToolStripMenuItem", "salesOrderListToolStripMenuItem");
                Shot(screen, "list");
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
                Assert.Equal(4, view.RowCount);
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
            string table = string.Concat(rows.Select(r => "<table:table-row>" + string.Concat(r.Select(c => "<table:table-cell office:value-type=\"string\"><text:p>" + c + "</text:p></table:table-cell>")) + "</table:table-row>"));
            string content = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><office:document-content xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" xmlns:table=\"urn:oasis:names:tc:opendocument:xmlns:table:1.0\" xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\" xmlns:style=\"urn:oasis:names:tc:opendocument:xmlns:style:1.0\"><office:body><office:spreadsheet><table:table table:name=\"Sheet1\">" + table + "</table:table></office:spreadsheet></office:body></office:document-content>";
            string path = Path.Combine(Path.GetTempPath(), name + Guid.NewGuid().ToString("N").Substring(0, 6) + ".ods");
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
            Assert.Equal("Plate", table.Rows[0]["Description"].ToString());
            Assert.Equal(20, Convert.ToInt32(table.Rows[0]["Line No"]));
            Assert.Equal("", table.Rows[1]["SO_ID"].ToString());
            Assert.Equal("PO-CH", table.Rows[1]["Order No"].ToString());
            File.Delete(generic);
            File.Delete(rallelix);
        }
    }
}
