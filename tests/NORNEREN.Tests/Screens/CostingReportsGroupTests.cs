// The cost card and the reports of the Costing and Reports areas, on a company database:
// frmCostCard, column chooser, work-centre search, recovery,
// orderbook, payroll, formula breakdown, and the Accounting menu's
// WIP audit and remittances screens.
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    /// <summary>
    /// Tests in the xUnit "Database" collection never run in parallel with one another, and the
    /// SqlServerFixture the constructor takes is the one that collection shares. xUnit makes a new
    /// instance for each test, so the constructor and Dispose bracket every single test.
    /// </summary>
    [Collection("Database")]
    public class CostingReportsGroupTests : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so this holds the connection string
        /// as it was before NewCompany runs, and Dispose puts it back for whatever runs next.
        /// </summary>
        private readonly string saved = XpoDefault.ConnectionString;
        /// <summary>
        /// The MDI shell the screens open in. Item makes it on demand, Card and the payroll test
        /// replace it outright, and Dispose disposes whichever one it holds last.
        /// </summary>
        private frmShell shell;

        public CostingReportsGroupTests(SqlServerFixture server)
        {
            NewCompany(server, 1);
            // As the login leaves it for a SQL Server company.
            Properties.Settings.Default.SQL_Mode = "MSSQL";
        }

        public void Dispose()
        {
            // A test that never opens a screen leaves the shell null, so it is checked before
            // disposing.
            if (shell != null)
            {
                shell.Dispose();
            }
            XpoDefault.ConnectionString = saved;
        }

        // The shell's menu item (of its sub-menus), the shell shown first.
        private ToolStripMenuItem Item(params string[] path)
        {
            // A shell is made and shown only when there is none or the last one was disposed, so
            // screens opened by consecutive calls share one shell. Each name in path is looked up
            // by Name among the items of the current level, and the walk then goes down into that
            // item's drop-down. A name not found there gives null, and reading its drop-down
            // throws at once. The last item found is returned; an empty path returns null.
            if (shell == null || shell.IsDisposed)
            {
                shell = new frmShell();
                shell.Show();
            }
            ToolStripItemCollection items = shell.MainMenuStrip.Items;
            ToolStripMenuItem item = null;
            foreach (string name in path)
            {
                item = (ToolStripMenuItem)items[name];
                items = item.DropDownItems;
            }
            return item;
        }

        // Opens the screen the way the shell's menu (and sub-menus) do.
        private T Open<T>(params string[] path) where T : Form
        {
            // PerformClick runs the menu item's own handler, so permission checks and messages
            // happen as they would for a user. The pump then lets the new child's Load run. Single
            // fails when the click opened no screen of type T, or more than one.
            Item(path).PerformClick();
            Pump(300);
            return shell.MdiChildren.OfType<T>().Single();
        }

        /// <summary>
        /// Keeps the UI thread's message loop turning for about the given time, so shows, loads and
        /// posted events complete between a test's steps. With zero or less it returns at once
        /// without pumping.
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

        private static T Field<T>(object target, string name)
        {
            // Reads an instance field, private ones included, found on the object's runtime type,
            // so a control can be reached by its designer name. A wrong name makes GetField return
            // null and the call throw; a field of another type fails the cast.
            return (T)target.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        private static int Id(string sql, params object[] values)
        {
            // The identity query runs in the same batch as the insert, so SCOPE_IDENTITY gives the
            // ID of that insert's row and not one made in another scope. The SQL names the values
            // @p0, @p1 and so on, in the order they are passed.
            return Convert.ToInt32(Sql(sql + "; SELECT CAST(SCOPE_IDENTITY() AS int)", values));
        }

        private static void Grant(int person, string name, string map)
        {
            // Makes a permission for control name on form map with Global_Value 'D' and keeps its
            // new Permission_ID. The second insert gives that permission to the person with
            // Permission_Value 'E', so it applies only to that personnel ID.
            int id = Id("INSERT INTO tblPermissions (Object_Map, Object_Name, Global_Value) VALUES (@p0, @p1, 'D')", map, name);
            Sql("INSERT INTO tblPersonnelPermissions (Permission_ID, Personnel_ID, Permission_Value) VALUES (@p0, @p1, 'E')", id, person);
        }

        private static string N2(double value)
        {
            // Two decimals with group separators in the current culture, the form the screens show
            // their figures in: 1616.666 becomes "1,616.67" under an English culture.
            return value.ToString("N2");
        }

        // Alpha Metals orders 10 x P1 at 50.00 (SO line invoiced at 500.00 on 10/05/2024); PRO of 10, complete.
        // Stage 1 CNC: 60 prog + 30 set minutes, 6 run minutes a unit at 40/hr (2.5 hrs = 100.00 estimated);
        // one 2-hour run booking by John Smith (pay 12/hr, cost 20/hr, centre rate 45/hr). Stage 2 BOM: 10 + 2 x 3.00 x 10 at
        // 10% mark-up = 77.00 estimated; bought 20 at 4.00 = 80.00, 88.00 marked up.
        private int Job(string product = "P1")
        {
            // Each ID below is taken from its insert and passed on, so the rows hang together: the
            // sales line to its header, the production order to both, the routing and booking to
            // the order, the purchase delivery to the order's stage 2, and the invoice line and
            // delivery to the sales line. A second call adds a second full set of rows with the
            // same names and figures.
            int alpha = Id("INSERT INTO tblCompanies (Company_Name, Is_Customer, Account_Active) VALUES ('Alpha Metals', 1, 1)");
            int smith = Id("INSERT INTO tblPersonnel (Forenames, Surname, Clock_No) VALUES ('John', 'Smith', 7)");
            int so = Id("INSERT INTO tblSalesOrderHeaders (InvoiceTo_Type, InvoiceTo_ID, DeliverTo_Type, DeliverTo_ID, PO_No, SO_Date, Currency, Conversion_Rate) VALUES ('Company', @p0, 'Company', @p0, 'PO-9', @p1, 'GBP', 1)", alpha, new DateTime(2024, 4, 1));
            int sod = Id("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No, Qty, Product_Code, Issue_Level, Description, Unit_Price, Base_Price, VAT_Code) "
                + "VALUES (@p0, 1, 10, @p1, 'A', 'Widget', 50, 50, 1)", so, product);
            // The order is made for 10 and is already complete, with its completion date set, so
            // the card and reports treat it as finished work.
            int pro = Id("INSERT INTO tblProductionOrderHeaders (SO_ID, SO_Detail_ID, Man_Qty, Recovery_Price, sub_PRO_ID, Stock_Build, Complete, Product_Code, Issue_Level, PRO_Date, PROTo_Type, PROTo_ID, Completed_On, sub_PRO_Detail_ID, Company_Name) "
                + "VALUES (@p0, @p1, 10, 50, 0, 0, 1, @p2, 'A', @p3, 'Company', @p4, @p3, 0, 'Alpha Metals')", so, sod, product, new DateTime(2024, 4, 2), alpha);
            // Estimated stage 1 time is 60 + 30 + 6 × 10 units = 150 minutes = 2.5 hours; at 40 an
            // hour that is 100.00, the card's E1.
            int routing = Id("INSERT INTO tblProductionOrderRoutingRoutings (PRO_ID, Stage, Work_Center_ID, Prog_Minutes, Set_Minutes, Run_Minutes, Hourly_Rate, Alternative) "
                + "VALUES (@p0, 1, 'CNC', 60, 30, 6, 40, 0)", pro);
            // The booking runs 9:00 to 11:00, so 2 hours with only the Run flag set. Its three
            // rates give 2 × 45 = 90 (the card's A1) and 2 × 12 = 24 (the labour value), and 'Tool
            // worn' is the note the card lists.
            Sql("INSERT INTO tblSFDCEntries (PRO_ID, PRO_Routing_ID, Stage, Work_Centre, Booking_Date, Start_Time, End_Time, Entered_By, Prog, [Set], Run, "
                + "Hourly_Pay_Rate, Hourly_Cost_Rate, Work_Centre_Hourly_Rate, Machine_No, Notes) VALUES (@p0, @p1, 1, 'CNC', @p2, @p3, @p4, @p5, 0, 0, 1, 12, 20, 45, '1', 'Tool worn')",
                pro, routing, new DateTime(2024, 4, 3), new DateTime(2024, 4, 3, 9, 0, 0), new DateTime(2024, 4, 3, 11, 0, 0), smith);
            // The stage 2 estimate is (10 set batch + 2 per unit × 3.00 × 10 units) × 1.10 = 70 ×
            // 1.10 = 77.00, the card's E3.
            Sql("INSERT INTO tblProductionOrderRoutingBOMs (PRO_ID, Routing_Stage, Work_Center_ID, Set_Batch_Cost, Req_Product_Qty, Cost_Price, Carriage_Price, Percent_Mark_Up, Alternative) "
                + "VALUES (@p0, 2, 'BOM', 10, 2, 3, 0, 10, 0)", pro);
            int po = Id("INSERT INTO tblPurchaseOrderHeaders (Company_No) VALUES (@p0)", alpha);
            int pod = Id("INSERT INTO tblPurchaseOrderDetails (PO_ID, Item_No, Unit_Price, Invoice_Qty, Nominal_ID, Non_Stock_Part_Description) VALUES (@p0, 1, 4, 20, 'E100', 'Bar stock')", po);
            // The purchase line of 20 at 4.00 = 80.00 is received in full against the order's
            // stage 2, since PRO_ID and Works_Order_No both carry the order and Routing_Stage is
            // 2. With stage 2's 10% mark-up it becomes 88.00, the card's A3.
            Sql("INSERT INTO tblPurchaseOrderRequiredDeliveries (POD_ID, PRO_ID, Works_Order_No, Routing_Stage, Qty, Qty_Received) VALUES (@p0, @p1, @p1, 2, 20, 20)", pod, pro);
            // The invoice is dated 10 May 2024. Its single line carries the 10 × 50 = 500 net, and
            // the delivery row below ties the sales line to that invoice line.
            int si = Id("INSERT INTO tblSalesInvoiceHeaders (SI_Date, SO_ID, Credit_Note, InvoiceTo_Type, InvoiceTo_ID, InvoiceToContact_ID, DeliverTo_Type, DeliverTo_ID, DeliverToContact_ID, Currency, Transport_Method, Transmission_Method) "
                + "VALUES (@p0, @p1, 0, 'Company', @p2, 0, 'Company', @p2, 0, 'GBP', '', 'Email')", new DateTime(2024, 5, 10), so, alpha);
            Sql("INSERT INTO tblSalesInvoiceDetails (SI_ID, SOD_ID, Line_No, Qty, Unit_Price, Net_Price, Nominal_Code, VAT_Code, Notes) VALUES (@p0, @p1, 1, 10, 50, 500, 'S100', 1, 'Sent')", si, sod);
            Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Qty, Qty_Sent, SI_ID, SI_Line_No, Date_Required) VALUES (@p0, 10, 10, @p1, 1, @p2)", sod, si, new DateTime(2024, 5, 1));
            // Only the production order's ID is returned; the tests find the other rows again by
            // query when they need them.
            return pro;
        }

        private frmCosting.frmCostCard Card(int pro)
        {
            // A fresh shell is made for each card. The card is built from the order's ID and shown
            // as an MDI child, and the pump lets its Load fill the figures before anything reads
            // them.
            shell = new frmShell();
            shell.Show();
            var card = new frmCosting.frmCostCard(pro) { MdiParent = shell };
            card.Show();
            Pump(300);
            return card;
        }

        private static string Text(Form screen, string control)
        {
            // The Text of a named control, which is how every figure check here reads a label or
            // text box.
            return Field<Control>(screen, control).Text;
        }


        /// <summary>
        /// Traces Job's figures through the card. V3 is estimate minus actual, 77 − 88 = −11. E6
        /// and A6 add up the stages, 100 + 77 = 177 and 90 + 88 = 178. Recovery is sales less
        /// marked-up BOM, over the labour value, less one, as a percentage: (500 − 88) / 24 =
        /// 17.17, giving 1616.67. No permission is granted here, yet the 24 still feeds the
        /// recovery.
        /// </summary>
        [Fact]
        public void CostCardComparesEstimatedWithActualAndWorksOutRecovery()
        {
            int pro = Job();
            var card = Card(pro);
            Assert.Equal("Cost Card for Production Order " + pro, card.Text);
            Assert.Equal("Alpha Metals", Text(card, "lblCustomer"));
            Assert.Equal(N2(100), Text(card, "E1"));
            Assert.Equal(N2(90), Text(card, "A1"));
            Assert.Equal(N2(77), Text(card, "E3"));
            Assert.Equal(N2(88), Text(card, "A3"));
            Assert.Equal(N2(-11), Text(card, "V3"));
            Assert.Equal(N2(177), Text(card, "E6"));
            Assert.Equal(N2(178), Text(card, "A6"));
            Assert.Equal(N2(2.5), Text(card, "txtEstTotalHours"));
            Assert.Equal(N2(2), Text(card, "txtActTotalHours"));
            Assert.Equal(N2(500), Text(card, "txtSI_Value_Total"));
            // The 24.0 makes the division floating point; with a plain 24, 412 / 24 would give 17
            // and the expected value would be wrong.
            Assert.Equal(N2(((500 - 88) / 24.0 - 1) * 100), Text(card, "lblRecovery"));
            Assert.Equal(1, Field<DataGridView>(card, "dgvWorkCenterCosts").Rows.Count);
            Assert.Equal("Tool worn", Field<DataGridView>(card, "dgvSFDCNotes").Rows[0].Cells["SFDC_Note"].Value);
        }

        // The line's discount raises each return on its own value: estimated (100 + 10) / 2.5 hours,
        // actual (90 + 9) / 2 hours.
        [Fact]
        public void CostCardRaisesEachWorkCentreReturnByTheLinesDiscount()
        {
            // With Discount at 10, a tenth of each side is added on: 10 onto the estimated 100 and
            // 9 onto the actual 90. Each sum is then divided by its own hours.
            int pro = Job();
            Sql("UPDATE tblSalesOrderDetails SET Discount = 10");
            var card = Card(pro);
            Assert.Equal(N2(44), Text(card, "lblEstimatedWCReturn"));
            Assert.Equal(N2(49.5), Text(card, "lblActualWCReturn"));
        }

        // The labour tab needs H.1; an unknown order is refused and the card closes.
        [Fact]
        public void CostCardHidesLabourWithoutPermissionAndRefusesAMissingOrder()
        {
            // The first card opens without any grant. The field still holds the labour page, so
            // the check compares that page object against the tab control's pages. After Grant,
            // the second card shows the page and its total of 2 hours × 12 = 24.
            int pro = Job();
            var card = Card(pro);
            Assert.DoesNotContain(Field<TabPage>(card, "tpLabourCosts"), Field<TabControl>(card, "tcMain").TabPages.Cast<TabPage>());
            card.Close();

            Grant(1, "dgvLabourCosts", "frmCostCard");
            card = Card(pro);
            Assert.Contains(Field<TabPage>(card, "tpLabourCosts"), Field<TabControl>(card, "tcMain").TabPages.Cast<TabPage>());
            Assert.Equal(N2(24), Text(card, "txtTotalValue"));

            using (var watch = new DialogWatch())
            {
                // Shown on its own: Mono's MDI window manager fails on a child closed in its own Load.
                var missing = new frmCosting.frmCostCard(pro + 100);
                // No production order has this ID, since Job made just one. The watch answers the
                // refusal, and the card must end up disposed after its Load without the test
                // closing it.
                missing.Show();
                Pump(300);
                Assert.Contains("Production Order was not found!", string.Join(" ", watch.Closed.Select(d => d.Words)));
                Assert.True(missing.IsDisposed);
            }
        }

        // tblSFDCEntries' flags are bits: a programming booking is actual programming time on its stage and in the
        // labour tab, and a second-machine booking adds hours but no labour value.
        [Fact]
        public void CostCardReadsTheBookingFlags()
        {
            int pro = Job();
            // The INSERT…SELECT copies the first booking's order, routing, date and person, but
            // books 12:00 to 13:00 with Prog 1, Run 0 and Second_MC 1. Actual hours become 2 + 1 =
            // 3. The labour value stays 2 × 12 = 24, because the second-machine hour carries no
            // value and is listed only as 1 programming hour.
            Sql("INSERT INTO tblSFDCEntries (PRO_ID, PRO_Routing_ID, Stage, Work_Centre, Booking_Date, Start_Time, End_Time, Entered_By, Prog, [Set], Run, Second_MC, Hourly_Pay_Rate, Machine_No) "
                + "SELECT PRO_ID, PRO_Routing_ID, 1, 'CNC', Booking_Date, @p1, @p2, Entered_By, 1, 0, 0, 1, 12, '1' FROM tblSFDCEntries WHERE PRO_ID = @p0",
                pro, new DateTime(2024, 4, 3, 12, 0, 0), new DateTime(2024, 4, 3, 13, 0, 0));
            Grant(1, "dgvLabourCosts", "frmCostCard");
            var card = Card(pro);
            Assert.Equal(N2(3), Text(card, "txtActTotalHours"));
            Assert.Equal(N2(3), Text(card, "txtTotalHours"));
            Assert.Equal(N2(24), Text(card, "txtTotalValue"));
            // DataTable.Select reads the bit column as a boolean. Single fails if both bookings
            // match, or neither does.
            DataRow second = ((DataTable)Field<DataGridView>(card, "dgvLabourCosts").DataSource).Select("Second_MC = true").Single();
            Assert.Equal(1.0, second["Prog_Hours"]);
            Assert.Equal(0.0, second["Value"]);
        }

        // An estimated row opens that stage's bookings; a history row opens that order's card.
        [Fact]
        public void CostCardOpensTheStageBookingsAndAnEarlierOrdersCard()
        {
            // Both orders come from Job and share every figure. Only the second gets a card; the
            // first shows up in the second's recovery history.
            int first = Job();
            int second = Job();
            var card = Card(second);
            // Double-clicking row 0 opens a bookings screen in the shell. Although each order has
            // a 'Tool worn' booking, only the second order's one booking may be listed there.
            CellDoubleClick(Field<DataGridView>(card, "dgvEstimatedvActual"), 0);
            var bookings = shell.MdiChildren.OfType<frmPlanning.frmViewProductionOrderBookings>().Single();
            Assert.Equal("Tool worn", ((DataTable)Field<DataGridView>(bookings, "dgvBookings").DataSource).Rows.Cast<DataRow>().Single()["Notes"]);

            // The history grid fills only on btnLoadRecovery. The first order's row is found by
            // its History_PRO_ID, not by position.
            Field<Button>(card, "btnLoadRecovery").PerformClick();
            DataGridView history = Field<DataGridView>(card, "dgvRecoveryHistory");
            int row = history.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["History_PRO_ID"].Value) == first).Index;
            CellDoubleClick(history, row);
            Assert.Contains(shell.MdiChildren.OfType<frmCosting.frmCostCard>(), c => c.Text == "Cost Card for Production Order " + first);
        }

        // The figures of an order costed unseen, as the recovery report and the history take them.
        [Fact]
        public void HiddenCostCardGivesTheRecoveryAndHistoryListsEarlierOrders()
        {
            int first = Job();
            int second = Job();
            // skipRecoveryHistory is set before reducedLoad2 runs. The form is never shown, so its
            // figures are read straight from its public E6 and lblRecovery fields.
            var hidden = new frmCosting.frmCostCard(first) { skipRecoveryHistory = true };
            hidden.reducedLoad2(false, 0);
            Assert.Equal(N2(177), hidden.E6.Text);
            Assert.Equal(N2(((500 - 88) / 24.0 - 1) * 100), hidden.lblRecovery.Text);

            var card = Card(second);
            Field<Button>(card, "btnLoadRecovery").PerformClick();
            DataGridView history = Field<DataGridView>(card, "dgvRecoveryHistory");
            // There are two rows for the two orders Job made. Both have the same figures, so
            // whichever comes first carries 1616.67; History_Recovery holds a number, so it is put
            // through N2 for the text comparison.
            Assert.Equal(2, history.Rows.Count);
            Assert.Equal(N2(((500 - 88) / 24.0 - 1) * 100), N2(Convert.ToDouble(history.Rows[0].Cells["History_Recovery"].Value)));
        }

        // Printing stores one snapshot under one Print_ID; HTML writes a page with the figures.
        [Fact]
        public void CostCardPrintsItsSnapshotAndWritesHtml()
        {
            int pro = Job();
            var card = Card(pro);
            using (new DialogWatch())
            {
                // The watch answers whatever dialogs printing shows.
                Field<Button>(card, "btnPrint").PerformClick();
            }
            // The header row must have BOM_Act 88, the A3 figure. A labour row of 90 must be
            // joined to that header by Print_ID, so both were stored under the same print.
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblCostCardHeaderPrintData WHERE PRO_ID = @p0 AND BOM_Act = 88", pro)));
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblCostCardLabourPrintData l INNER JOIN tblCostCardHeaderPrintData h ON h.Print_ID = l.Print_ID WHERE h.PRO_ID = @p0 AND l.Value = 90", pro)));

            string page = Path.Combine(Application.LocalUserAppDataPath, "CCOutput1.html");
            // The page is deleted first so the read below can only succeed if the click wrote it
            // afresh. File.Delete does nothing when the file is absent.
            File.Delete(page);
            try
            {
                Field<Button>(card, "btnHTML").PerformClick();
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // No browser on the test machine to open the page with.
            }
            // ReadAllText throws if no page was written, which fails the test. The total is looked
            // for between tag brackets, so 178.00 must be the whole text of an element.
            string html = File.ReadAllText(page);
            Assert.Contains("PRO ID : " + pro, html);
            Assert.Contains(">" + N2(178) + "<", html);
        }

        private static void CellDoubleClick(DataGridView grid, int row)
        {
            // OnCellDoubleClick is protected, so reflection calls it to raise CellDoubleClick for
            // column 0 of the given row, as a user's double-click would. The longer pump gives the
            // screen it opens time to load.
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, row) });
            Pump(500);
        }

        // A bought-in cost line opens its purchase order, an invoice line its invoice.
        [Fact]
        public void CostCardOpensThePurchaseOrderAndTheInvoiceOfALine()
        {
            int pro = Job();
            // After Job, the highest purchase order and invoice IDs are the ones Job just made.
            int po = Convert.ToInt32(Sql("SELECT MAX(PO_ID) FROM tblPurchaseOrderHeaders"));
            int si = Convert.ToInt32(Sql("SELECT MAX(SI_ID) FROM tblSalesInvoiceHeaders"));
            var card = Card(pro);
            using (new DialogWatch())
            {
                // Row 0 of the external costs is the bar stock line and must open the purchasing
                // screen on its order number. The invoice line must open the reprint screen
                // showing the 500 net total.
                CellDoubleClick(Field<DataGridView>(card, "dgvExternalCosts"), 0);
                Assert.Equal(po.ToString(), Text(shell.MdiChildren.OfType<frmPurchasingPlaceReceiveCost>().Single(), "txtNo"));
                CellDoubleClick(Field<DataGridView>(card, "dgvSalesInvoiceDetails"), 0);
                var invoice = shell.MdiChildren.OfType<RalvimexCustomForms.frmPreviewReprintInvoices>().Single();
                Assert.Equal(si.ToString(), Text(invoice, "txtSalesInvoiceNo"));
                Assert.Equal(500.0, Convert.ToDouble(Text(invoice, "txtNetTotal")));
            }
        }

        // An event's work-centre search lists the centres; a double-clicked row gives its code and description.
        [Fact]
        public void WorkCentreSearchGivesTheChosenCentreToTheEvent()
        {
            // The current user is set to a person made by Person before the event screen is built.
            // Two work centres are inserted so the search has more than one row to choose from.
            frmShell.User_ID = Person("Ann", "Executive", true).ToString();
            Sql("INSERT INTO tblWorkCentres (WC_Code, Description) VALUES ('CNC', 'Machining'), ('MILL', 'Milling')");
            using (var entry = new frmEntryDetails("NEW", "Appointment", DateTime.Now))
            {
                entry.Show();
                int listed = 0;
                using (new DialogWatch(f =>
                {
                    // The callback runs for each window the watch sees; checking that listed is
                    // still 0 limits the work to the first search screen. The MILL row is found by
                    // code, not position, before its double-click is raised.
                    if (f is frmSearchWorkCentres && listed == 0)
                    {
                        DataGridView grid = Field<DataGridView>(f, "dgvNominalAccounts");
                        listed = grid.Rows.Count;
                        int mill = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["WC_Code"].Value.ToString() == "MILL").Index;
                        typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, mill) });
                    }
                    return null;
                }))
                {
                    Field<Button>(entry, "btnWorkCentre").PerformClick();
                }
                // A count of 2 also proves the callback ran on the search screen.
                Assert.Equal(2, listed);
                Assert.Equal("MILL", Text(entry, "txtWorkCentre"));
                Assert.Equal("Milling", Text(entry, "txtWCDescription"));
            }
        }

        // The recovery report of the lines invoiced in a period, from the menu.
        [Fact]
        public void RecoveryReportTotalsTheOrdersInvoicedInTheRange()
        {
            // Job's invoice of 10 May falls inside the 5 to 10 May range set below, so one row is
            // expected. Its labour hours, 2, come from the single booking.
            Job();
            Grant(1, "frmRecoveryReport", "frmRecoveryReport");
            var report = Open<frmReporting.frmRecoveryReport>("reportsToolStripMenuItem", "reportsPerformanceToolStripMenuItem", "recoveryToolStripMenuItem");
            Field<RadioButton>(report, "rbDateRange").Checked = true;
            // Dates the SQL text reads the same way whether day or month comes first.
            Field<DateTimePicker>(report, "dtpFrom").Value = new DateTime(2024, 5, 5);
            Field<DateTimePicker>(report, "dtpTo").Value = new DateTime(2024, 5, 10);
            using (new DialogWatch())
            {
                // button1 loads the report; the watch answers any message it shows.
                Field<Button>(report, "button1").PerformClick();
            }
            GridView view = Field<GridView>(report, "gridView1");
            Assert.Equal(1, view.DataRowCount);
            Assert.Equal(N2(500), Text(report, "txtRecSales"));
            Assert.Equal(N2(2), Text(report, "txtActLabourTotal"));
            Assert.Equal(N2(40), Text(report, "txtTotalLabour"));
            Assert.True(Field<Button>(report, "btnRecoveryPerCustomer").Enabled);

            // The mark-up button swaps the marked-up costs for the base ones.
            Field<Button>(report, "button2").PerformClick();
            // One click of button2 hides the marked-up BOM column and shows BOM_Base in its place.
            Assert.False(Field<DevExpress.XtraGrid.Columns.GridColumn>(report, "BOM").Visible);
            Assert.True(Field<DevExpress.XtraGrid.Columns.GridColumn>(report, "BOM_Base").Visible);
        }

        // A specific period fills the range from that period, the arrows step across years (back to the older
        // year's last period), and year to date takes the year's first start to its last end.
        [Fact]
        public void RecoveryReportPeriodsStepAcrossYears()
        {
            // Two accounting years, 2023 and 2024, each get twelve monthly periods. Each period
            // ends the day before the next month starts, so February 2024 ends on the 29th.
            foreach (int year in new[] { 2023, 2024 })
            {
                Sql("INSERT INTO tblAccountingYears (Accounting_Year) VALUES (@p0)", year.ToString());
                for (int p = 1; p <= 12; p++)
                {
                    Sql("INSERT INTO tblAccountingPeriods (Accounting_Year, Period, Period_Start, Period_End) VALUES (@p0, @p1, @p2, @p3)",
                        year.ToString(), p, new DateTime(year, p, 1), new DateTime(year, p, 1).AddMonths(1).AddDays(-1));
                }
            }
            Grant(1, "frmRecoveryReport", "frmRecoveryReport");
            var report = Open<frmReporting.frmRecoveryReport>("reportsToolStripMenuItem", "reportsPerformanceToolStripMenuItem", "recoveryToolStripMenuItem");
            // Both pickers go into one string with their times, so one check covers both the start
            // and the end of the range, time of day included.
            Func<string> range = () => Field<DateTimePicker>(report, "dtpFrom").Value.ToString("yyyy-MM-dd HH:mm:ss") + " " + Field<DateTimePicker>(report, "dtpTo").Value.ToString("yyyy-MM-dd HH:mm:ss");
            Assert.Equal("2024", Field<ComboBox>(report, "cmbAccountingYear").Text);
            Field<RadioButton>(report, "rbSpecificPeriod").Checked = true;
            // Choosing a specific period fills the range from period 1 of the year in the box.
            Assert.Equal("2024-01-01 00:00:00 2024-01-31 00:00:00", range());
            Field<Button>(report, "btnNextPeriod").PerformClick();
            Assert.Equal("2024-02-01 00:00:00 2024-02-29 00:00:00", range());
            Field<Button>(report, "btnPrevPeriod").PerformClick();
            // The first press goes back to January 2024. The second crosses into 2023, fills
            // December, its last period, and switches the year box.
            Field<Button>(report, "btnPrevPeriod").PerformClick();
            Assert.Equal("2023", Field<ComboBox>(report, "cmbAccountingYear").Text);
            Assert.Equal("2023-12-01 00:00:00 2023-12-31 00:00:00", range());
            Field<RadioButton>(report, "rbYearToDateTransactions").Checked = true;
            // Year to date runs from the year's first period start to its last period end, with
            // the end at 23:59:50. The next arrow then moves the whole range on a year.
            Assert.Equal("2023-01-01 00:00:00 2023-12-31 23:59:50", range());
            Field<Button>(report, "btnNextPeriod").PerformClick();
            Assert.Equal("2024-01-01 00:00:00 2024-12-31 23:59:50", range());
        }

        // Nothing in the program opens the formula breakdown yet, so it is opened as a caller would. An @criteria@
        // part becomes its accounts' balances as at the date, a #...# part 0; an account's link lists its postings to that date.
        // The P&L view sums each account over fromDate..toDate instead, and its link lists that period's postings.
        [Fact]
        public void FormulaBreakdownShowsBalancesOrPeriodTotalsAndListsAnAccountsPostings()
        {
            // As at 31 March 2024: 4000 has 100 from 10 March (the 50 of 1 May is later), 4100 has
            // −30 and 5000 has 20. The criteria part picks 4000 and 4100, 5000 is subtracted and
            // Rent adds 0, giving (100) +(-30) - (20) + 0.
            Sql("INSERT INTO tblNominalAccounts (Nominal_ID, Description) VALUES ('4000', 'Sales'), ('4100', 'Other sales'), ('5000', 'Purchases')");
            string nt = "INSERT INTO tblNominalTransactions (Account_ID, Date, Value, Company_Contact_Personnel_ID, CCP_Name) VALUES (@p0, @p1, @p2, 0, 'Cash')";
            Sql(nt, "4000", new DateTime(2024, 3, 10), 100.0);
            Sql(nt, "4000", new DateTime(2024, 5, 1), 50.0);
            Sql(nt, "4100", new DateTime(2024, 2, 1), -30.0);
            Sql(nt, "5000", new DateTime(2024, 1, 5), 20.0);
            // asAtDate is set in the initialiser, before Show runs the viewer's Load.
            using (new DialogWatch())
            using (var viewer = new frmReporting.frmReportFormulaBreakdownViewer("@Nominal_ID = '4000' Or Nominal_ID = '4100'@ - '5000' + #Rent#", true) { asAtDate = new DateTime(2024, 3, 31) })
            {
                viewer.Show();
                Assert.Equal("(100) +(-30) - (20) + 0", Text(viewer, "lblActualCalc"));
                // The links are sorted by text, so the check does not depend on the order they
                // were added in. There is one link per account in the formula, and its tool tip
                // gives the account's description.
                LinkLabel[] links = Field<GroupBox>(viewer, "groupBox1").Controls.OfType<LinkLabel>().OrderBy(l => l.Text).ToArray();
                Assert.Equal(new[] { "4000", "4100", "5000" }, links.Select(l => l.Text));
                Assert.Equal("Sales", Field<ToolTip>(viewer, "toolTip1").GetToolTip(links[0]));

                // Only the posting before the date is listed. Its credit cell is empty, so the
                // text ends in a space, and the row is coloured LightGreen.
                Assert.Equal("Cash 100 ", Postings(viewer, links[0]));
                Assert.Equal(System.Drawing.Color.LightGreen, Field<DataGridView>(viewer, "dataGridView1").Rows[0].DefaultCellStyle.BackColor);
            }
            using (new DialogWatch())
            using (var viewer = new frmReporting.frmReportFormulaBreakdownViewer("'4000' + '4100' - '5000'", false) { fromDate = new DateTime(2024, 3, 10, 14, 0, 0), toDate = new DateTime(2024, 4, 30) })
            {
                viewer.Show();
                // From 10 March 14:00 to 30 April, 4000's 100 posted at 00:00 on 10 March still
                // counts. 4100 and 5000 have nothing in the period, so they show 0.
                Assert.Equal("(100) + 0 - 0", Text(viewer, "lblActualCalc"));
                LinkLabel[] links = Field<GroupBox>(viewer, "groupBox1").Controls.OfType<LinkLabel>().OrderBy(l => l.Text).ToArray();
                // Sorted as 4000, 4100, 5000: only 4000's link is not black, and 4100's link lists
                // no postings.
                Assert.Equal(new[] { false, true, true }, links.Select(l => l.LinkColor == System.Drawing.Color.Black));
                Assert.Equal("", Postings(viewer, links[1]));
                Assert.Equal("Cash 100 ", Postings(viewer, links[0]));
            }
            // A posting made during the last day of the period is listed as well.
            Sql(nt, "4000", new DateTime(2024, 4, 30, 12, 0, 0), 5.0);
            using (new DialogWatch())
            using (var viewer = new frmReporting.frmReportFormulaBreakdownViewer("'4000'", false) { fromDate = new DateTime(2024, 4, 1), toDate = new DateTime(2024, 4, 30) })
            {
                viewer.Show();
                // The 5 posted at noon on 30 April counts even though toDate is midnight at the
                // start of that day.
                Assert.Equal("(5)", Text(viewer, "lblActualCalc"));
                Assert.Equal("Cash 5 ", Postings(viewer, Field<GroupBox>(viewer, "groupBox1").Controls.OfType<LinkLabel>().Single()));
            }
        }

        // Clicks the viewer's account link; the postings it lists as "name debit credit".
        private static string Postings(Form viewer, LinkLabel link)
        {
            // OnLinkClicked is protected, so calling it with the link's first Link raises
            // LinkClicked as a click would. The new-row placeholder is left out and rows are
            // joined with "|". Each row is name, debit and credit separated by spaces, so an empty
            // credit still leaves its space.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            return string.Join("|", Field<DataGridView>(viewer, "dataGridView1").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => r.Cells["nlName"].Value + " " + r.Cells["nlDebit"].Value + " " + r.Cells["nlCredit"].Value));
        }

        // Double-clicks a grid view's focused cell the way its grid control does.
        private static void DoubleClick(GridView view, int row, DevExpress.XtraGrid.Columns.GridColumn column)
        {
            // RaiseDoubleClick takes no cell, so the row handle and column are focused first for
            // the view's handlers to act on. It is non-public, so reflection calls it.
            view.FocusedRowHandle = row;
            view.FocusedColumn = column;
            typeof(GridView).GetMethod("RaiseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, null);
            Pump(300);
        }

        /// <summary>
        /// This is the same period and load as the first recovery test, so every Job invoice dated
        /// 10 May falls in range. The grant has to exist before the menu click, because the report
        /// checks it when it opens.
        /// </summary>
        private frmReporting.frmRecoveryReport LoadRecovery()
        {
            Grant(1, "frmRecoveryReport", "frmRecoveryReport");
            var report = Open<frmReporting.frmRecoveryReport>("reportsToolStripMenuItem", "reportsPerformanceToolStripMenuItem", "recoveryToolStripMenuItem");
            Field<RadioButton>(report, "rbDateRange").Checked = true;
            Field<DateTimePicker>(report, "dtpFrom").Value = new DateTime(2024, 5, 5);
            Field<DateTimePicker>(report, "dtpTo").Value = new DateTime(2024, 5, 10);
            using (new DialogWatch())
            {
                Field<Button>(report, "button1").PerformClick();
            }
            return report;
        }

        // A column filter re-totals the shown rows; per customer groups all rows by company; the
        // recovery cell opens that order's cost card, the notes cell edits its internal notes.
        [Fact]
        public void RecoveryReportRetotalsAFilterGroupsPerCustomerAndOpensTheCostCard()
        {
            // Two Jobs at 500 each are both in range, for 1000. The filter leaves only the second
            // order, and the totals follow the shown row: 500, and 40 for its labour.
            int first = Job();
            int second = Job();
            var report = LoadRecovery();
            GridView view = Field<GridView>(report, "gridView1");
            Assert.Equal(N2(1000), Text(report, "txtRecSales"));
            view.ActiveFilterString = "[PRO_ID] = " + second;
            Assert.Equal(1, view.DataRowCount);
            Assert.Equal(N2(500), Text(report, "txtRecSales"));
            Assert.Equal(N2(40), Text(report, "txtTotalLabour"));

            // The per-customer screen has one row, since both orders have the same company name.
            // Its IDs are joined with " / ", a trailing separator included, and its total of 1000
            // covers both orders though the report is filtered.
            Field<Button>(report, "btnRecoveryPerCustomer").PerformClick();
            Pump(300);
            var customers = shell.MdiChildren.OfType<frmReporting.frmRecoveryPerCustomer>().Single();
            GridView grouped = Field<GridView>(customers, "gridView1");
            Assert.Equal(1, grouped.DataRowCount);
            Assert.Equal(first + " / " + second + " / ", grouped.GetDataRow(0)["PRO_IDS"]);
            Assert.Equal(N2(1000), Text(customers, "txtRecSales"));

            // With the filter still on, row handle 0 is the second order, so that order's card is
            // the one that opens.
            DoubleClick(view, 0, Field<DevExpress.XtraGrid.Columns.GridColumn>(report, "Rec_Percent"));
            Assert.Equal("Cost Card for Production Order " + second, shell.MdiChildren.OfType<frmCosting.frmCostCard>().Single().Text);

            // The notes cell edits the order's internal notes in a popup and stores them.
            using (new DialogWatch(f =>
            {
                // The callback fills the popup's box before the watch closes it. The apostrophe
                // checks that the quote reaches the database unchanged.
                Field<TextBox>(f, "textBox1").Text = "Chased O'Neil";
                return null;
            }))
            {
                DoubleClick(view, 0, Field<DevExpress.XtraGrid.Columns.GridColumn>(report, "Notes"));
            }
            Assert.Equal("Chased O'Neil", Sql("SELECT Internal_Notes FROM tblProductionOrderHeaders WHERE PRO_ID = @p0", second));
        }

        // The other cells of a row open the order's routing, its sales order, the product's files, each
        // invoice listed, and the BOM stage costs behind the figure.
        [Fact]
        public void RecoveryReportCellsOpenTheRoutingSalesOrderFilesInvoicesAndBomDrillDown()
        {
            int pro = Job();
            int so = Convert.ToInt32(Sql("SELECT SO_ID FROM tblProductionOrderHeaders WHERE PRO_ID = @p0", pro));
            int si = Convert.ToInt32(Sql("SELECT MAX(SI_ID) FROM tblSalesInvoiceHeaders"));
            // The reference combines Job's product P1 and issue level A, which is what the files
            // cell looks up.
            Sql("INSERT INTO tblAttachments (Attachment_Reference, Attachment_Type, Attachment_Filename, Attachment_Description, Date_Added) VALUES ('P1/A', 'Product', 'drawing.pdf', 'Drawing', @p0)", new DateTime(2024, 1, 1));
            // The BOM stage's bar stock delivered against its delivery note.
            int nominal = Id("INSERT INTO tblNominalTransactions (Type, Value) VALUES ('PI', 80)");
            int note = Id("INSERT INTO tblPurchaseOrderDeliveryNoteDetails (NT_ID, PRO_ID, Qty_Received) VALUES (@p0, @p1, 20)", nominal, pro);
            // The link row pairs the delivery note with every required delivery of the order, here
            // Job's one stage 2 delivery. That gives the BOM drill-down its base value of 80.
            Sql("INSERT INTO tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails (DeliveryNote, RequieredDelivery) SELECT @p0, ID FROM tblPurchaseOrderRequiredDeliveries WHERE PRO_ID = @p1", note, pro);
            var report = LoadRecovery();
            GridView view = Field<GridView>(report, "gridView1");
            Func<string, DevExpress.XtraGrid.Columns.GridColumn> column = name => Field<DevExpress.XtraGrid.Columns.GridColumn>(report, name);
            using (var watch = new DialogWatch())
            {
                DoubleClick(view, 0, column("PRO_ID"));
                // Each cell opens its own screen: the routing whose headerID is the order, the
                // sales order, and the invoice.
                Assert.Equal(pro, Field<int>(shell.MdiChildren.OfType<frmPlanning.frmProductionOrderRouting2>().Single(), "headerID"));
                DoubleClick(view, 0, column("SO_ID"));
                Assert.Equal(so.ToString(), Text(shell.MdiChildren.OfType<RalvimexCustomForms.frmSalesOrders>().Single(), "txtSalesOrderNo"));
                DoubleClick(view, 0, column("SI_ID"));
                Assert.Equal(si.ToString(), Text(shell.MdiChildren.OfType<RalvimexCustomForms.frmPreviewReprintInvoices>().Single(), "txtSalesInvoiceNo"));
                DoubleClick(view, 0, column("Files"));
                // The files screen is not an MDI child, so it is found among the application's
                // open forms, and it is closed before the next drill.
                frmAttachments files = Application.OpenForms.OfType<frmAttachments>().Single();
                Assert.Equal("P1/A", Field<ListView>(files, "lvAttachments").Items.Cast<ListViewItem>().Single().Text);
                files.Close();

                DoubleClick(view, 0, column("BOM"));
                // The BOM drill-down opens modally, so it is found among the windows the watch
                // closed. It shows 88 marked up and 80 base.
                var drill = watch.Closed.Select(d => d.Window).OfType<frmReporting.frmRecoveryDrillDown>().Single();
                Assert.Equal(N2(88), Text(drill, "txtValueTotal"));
                Assert.Equal(N2(80), Text(drill, "txtBaseValueTotal"));
            }
        }

        // "reset grid styles" reopens the report modally with the reduced layout and closes this one.
        [Fact]
        public void RecoveryReportReopensWithResetGridStyles()
        {
            // The grant is needed to open the report. The reset item opens a new report modally,
            // which the watch closes, and this one must then be disposed.
            Grant(1, "frmRecoveryReport", "frmRecoveryReport");
            var report = Open<frmReporting.frmRecoveryReport>("reportsToolStripMenuItem", "reportsPerformanceToolStripMenuItem", "recoveryToolStripMenuItem");
            using (var watch = new DialogWatch())
            {
                Field<ToolStripMenuItem>(report, "resetGridStylesToolStripMenuItem").PerformClick();
                var reopened = watch.Closed.Select(d => d.Window).OfType<frmReporting.frmRecoveryReport>().First();
                Assert.True(reopened.reducedGridLoading);
            }
            Assert.True(report.IsDisposed);
        }

        // Without L.4.2 the report opened from the menu says so and closes; the shell goes on.
        [Fact]
        public void RecoveryReportIsRefusedWithoutPermission()
        {
            // With no grant the report is refused and no child stays open. The order book then
            // opens in the same shell, which proves the refusal did not dispose it; otherwise Item
            // would have made a new one.
            using (var watch = new DialogWatch())
            {
                Item("reportsToolStripMenuItem", "reportsPerformanceToolStripMenuItem", "recoveryToolStripMenuItem").PerformClick();
                Pump(300);
                Assert.Contains("you do not have the correct permissions", string.Join(" ", watch.Closed.Select(d => d.Words)));
            }
            frmShell first = shell;
            Assert.Empty(shell.MdiChildren);
            Open<frmReporting.frmOrderbook2>("reportsToolStripMenuItem", "orderbookToolStripMenuItem");
            Assert.Same(first, shell);
        }

        // The order book needs six future periods, then buckets outstanding value by period.
        [Fact]
        public void OrderbookNeedsSixPeriodsThenBucketsTheOutstandingValue()
        {
            // One line of 10 at 12.50 with 4 sent leaves 6 × 12.50 = 75 outstanding, due three
            // days into next month.
            int alpha = Id("INSERT INTO tblCompanies (Company_Name, Is_Customer, Account_Active) VALUES ('Alpha Metals', 1, 1)");
            int so = Id("INSERT INTO tblSalesOrderHeaders (InvoiceTo_Type, InvoiceTo_ID, PO_No) VALUES ('Company', @p0, 'PO-9')", alpha);
            int sod = Id("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No, Qty, Status, Product_Code, Issue_Level, Unit_Price, Cancelled) VALUES (@p0, 1, 10, 'Pending', 'P1', 'A', 12.5, 0)", so);
            DateTime start = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Qty, Qty_Sent, Date_Required) VALUES (@p0, 10, 4, @p1)", sod, start.AddMonths(1).AddDays(3));

            var book = Open<frmReporting.frmOrderbook2>("reportsToolStripMenuItem", "orderbookToolStripMenuItem");
            Field<DateTimePicker>(book, "dtpStartDate").Value = start.AddMonths(-1);
            Field<DateTimePicker>(book, "dtpEndDate").Value = start.AddMonths(12);
            using (var watch = new DialogWatch())
            {
                // No accounting periods exist yet, so the load is refused.
                Field<Button>(book, "btnLoad").PerformClick();
                Assert.Contains("at least 6 future periods", string.Join(" ", watch.Closed.Select(d => d.Words)));
            }

            // Twelve monthly periods start this month. The due date falls in the second one, so P2
            // holds the 75 and P1 nothing.
            for (int p = 0; p < 12; p++)
            {
                Sql("INSERT INTO tblAccountingPeriods (Accounting_Year, Period, Period_Start, Period_End) VALUES (@p0, @p1, @p2, @p3)",
                    start.Year, p + 1, start.AddMonths(p), start.AddMonths(p + 1).AddDays(-1));
            }
            Field<Button>(book, "btnLoad").PerformClick();
            Assert.Equal(N2(75), Text(book, "txtoNetTotal"));
            Assert.Equal(N2(75), Text(book, "txtP2"));
            Assert.Equal(N2(0), Text(book, "txtP1"));
        }

        // A filter re-totals the order book; printing previews the grid; the order cell opens
        // its sales order.
        [Fact]
        public void OrderbookRetotalsAFilterPrintsAndOpensTheSalesOrder()
        {
            int alpha = Id("INSERT INTO tblCompanies (Company_Name, Is_Customer, Account_Active) VALUES ('Alpha Metals', 1, 1)");
            int so = Id("INSERT INTO tblSalesOrderHeaders (InvoiceTo_Type, InvoiceTo_ID, DeliverTo_Type, DeliverTo_ID, PO_No, Currency, Conversion_Rate) VALUES ('Company', @p0, 'Company', @p0, 'PO-9', 'GBP', 1)", alpha);
            DateTime start = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            for (int line = 1; line <= 2; line++)
            {
                int sod = Id("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No, Qty, Status, Product_Code, Issue_Level, Unit_Price, Cancelled) VALUES (@p0, @p1, 10, 'Pending', @p2, 'A', 10, 0)", so, line, "P" + line);
                Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Qty, Qty_Sent, Date_Required) VALUES (@p0, 10, @p1, @p2)", sod, line * 2, start.AddMonths(line).AddDays(3));
            }
            for (int p = 0; p < 12; p++)
            {
                Sql("INSERT INTO tblAccountingPeriods (Accounting_Year, Period, Period_Start, Period_End) VALUES (@p0, @p1, @p2, @p3)",
                    start.Year, p + 1, start.AddMonths(p), start.AddMonths(p + 1).AddDays(-1));
            }
            var book = Open<frmReporting.frmOrderbook2>("reportsToolStripMenuItem", "orderbookToolStripMenuItem");
            Field<DateTimePicker>(book, "dtpStartDate").Value = start.AddMonths(-1);
            Field<DateTimePicker>(book, "dtpEndDate").Value = start.AddMonths(12);
            Field<Button>(book, "btnLoad").PerformClick();
            Assert.Equal(N2(80 + 60), Text(book, "txtoNetTotal"));
            GridView view = Field<GridView>(book, "gvOrderbook");
            view.ActiveFilterString = "[Product_Code] = 'P2'";
            Assert.Equal(N2(60), Text(book, "txtoNetTotal"));
            Assert.Equal(N2(0), Text(book, "txtP2"));
            Assert.Equal(N2(60), Text(book, "txtP3"));

            using (var watch = new DialogWatch())
            {
                // The print preview is shown modally and closed by the watch; its Document being
                // set shows the grid was handed to it.
                Field<Button>(book, "btnPrintAll").PerformClick();
                // (Mono cannot read the page settings back without an installed printer.)
                Assert.NotNull(watch.Closed.Select(d => d.Window).OfType<PrintPreviewDialog>().First().Document);
            }

            using (new DialogWatch())
            {
                DoubleClick(view, 0, Field<DevExpress.XtraGrid.Columns.GridColumn>(book, "SOIDIN"));
                Assert.Equal(so.ToString(), Text(shell.MdiChildren.OfType<RalvimexCustomForms.frmSalesOrders>().Single(), "txtSalesOrderNo"));
            }
        }

        // Outstanding stages adds a column per work centre with the hours still to do on unfinished stages.
        [Fact]
        public void OrderbookAddsTheOutstandingHoursPerWorkCentreAndOpensTheRoutingAndFiles()
        {
            // Stage 1 is unfinished: 60 + 30 + 6 × 10 = 150 minutes = 2.5 hours at CNC. Stage 2 is
            // complete, so MILL gets no column. The order is inserted with the fixed ID 301 so the
            // assertions can name it.
            int alpha = Id("INSERT INTO tblCompanies (Company_Name, Is_Customer, Account_Active) VALUES ('Alpha Metals', 1, 1)");
            int so = Id("INSERT INTO tblSalesOrderHeaders (InvoiceTo_Type, InvoiceTo_ID, PO_No) VALUES ('Company', @p0, 'PO-9')", alpha);
            int sod = Id("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No, Qty, Status, Product_Code, Issue_Level, Unit_Price, Cancelled) VALUES (@p0, 1, 10, 'Pending', 'P1', 'A', 10, 0)", so);
            DateTime start = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Qty, Qty_Sent, Date_Required) VALUES (@p0, 10, 0, @p1)", sod, start.AddMonths(1));
            for (int p = 0; p < 12; p++)
            {
                Sql("INSERT INTO tblAccountingPeriods (Accounting_Year, Period, Period_Start, Period_End) VALUES (@p0, @p1, @p2, @p3)",
                    start.Year, p + 1, start.AddMonths(p), start.AddMonths(p + 1).AddDays(-1));
            }
            // IDENTITY_INSERT is switched on and off within the same batch as the insert that
            // needs it.
            Sql("SET IDENTITY_INSERT tblProductionOrderHeaders ON; INSERT INTO tblProductionOrderHeaders (PRO_ID, SO_ID, SO_Detail_ID, Man_Qty, Product_Code, Issue_Level, sub_PRO_ID) VALUES (301, @p0, @p1, 10, 'P1', 'A', 0); SET IDENTITY_INSERT tblProductionOrderHeaders OFF", so, sod);
            Sql("INSERT INTO tblProductionOrderRoutingRoutings (PRO_ID, Stage, Work_Center_ID, Prog_Minutes, Set_Minutes, Run_Minutes, Alternative, Stage_Complete) VALUES (301, 1, 'CNC', 60, 30, 6, 0, 0), (301, 2, 'MILL', 0, 30, 3, 0, 1)");

            var book = Open<frmReporting.frmOrderbook2>("reportsToolStripMenuItem", "orderbookToolStripMenuItem");
            Field<DateTimePicker>(book, "dtpStartDate").Value = start.AddMonths(-1);
            Field<DateTimePicker>(book, "dtpEndDate").Value = start.AddMonths(12);
            Field<Button>(book, "btnLoad").PerformClick();
            Field<Button>(book, "btnLoadOutstandingStages").PerformClick();
            GridView view = Field<GridView>(book, "gvOrderbook");
            Assert.NotNull(view.Columns.ColumnByFieldName("CNC"));
            Assert.Null(view.Columns.ColumnByFieldName("MILL"));
            Assert.Equal(2.5, Convert.ToDouble(view.GetDataRow(0)["CNC"]));
            Assert.Equal(2.5, Convert.ToDouble(view.GetDataRow(0)["Total_Hrs"]));

            // The order's PRO cell opens its routing, the files cell the product's attachments.
            Sql("INSERT INTO tblWorkCentres (WC_Code, Currently_Available) VALUES ('CNC', 1), ('MILL', 1)");
            Sql("INSERT INTO tblAttachments (Attachment_Reference, Attachment_Type, Attachment_Filename, Date_Added) VALUES ('P1/A', 'Product', 'drawing.pdf', @p0)", new DateTime(2024, 1, 1));
            using (var watch = new DialogWatch())
            {
                DoubleClick(view, 0, Field<DevExpress.XtraGrid.Columns.GridColumn>(book, "PRO_ID"));
                Assert.Equal(301, Field<int>(watch.Closed.Select(c => c.Window).OfType<frmPlanning.frmProductionOrderRouting2>().Single(), "headerID"));
                DoubleClick(view, 0, Field<DevExpress.XtraGrid.Columns.GridColumn>(book, "Files"));
                frmAttachments files = Application.OpenForms.OfType<frmAttachments>().Single();
                Assert.Equal("P1/A", Field<ListView>(files, "lvAttachments").Items.Cast<ListViewItem>().Single().Text);
                files.Close();
            }

            // An unfinished stage with no work centre counts in the total only.
            Sql("INSERT INTO tblProductionOrderRoutingRoutings (PRO_ID, Stage, Run_Minutes, Alternative, Stage_Complete) VALUES (301, 3, 6, 0, 0)");
            // Reloading the stages recomputes the columns. The new stage adds 6 minutes × 10 = 1
            // hour, so the total becomes 2.5 + 1 = 3.5.
            Field<Button>(book, "btnLoadOutstandingStages").PerformClick();
            Assert.Equal(3.5, Convert.ToDouble(view.GetDataRow(0)["Total_Hrs"]));
        }

        // "Reopen with Simplified Layout" opens a fresh order book that skips the saved layout, then closes.
        [Fact]
        public void OrderbookReopensWithTheSimplifiedLayout()
        {
            // The order book opens with no grant. The item's new window comes up modally, and its
            // resetGridStyles flag is read after the watch closes it.
            var book = Open<frmReporting.frmOrderbook2>("reportsToolStripMenuItem", "orderbookToolStripMenuItem");
            using (var watch = new DialogWatch())
            {
                Field<ToolStripMenuItem>(book, "resetGridStylesToolStripMenuItem").PerformClick();
                Assert.True(watch.Closed.Select(d => d.Window).OfType<frmReporting.frmOrderbook2>().First().resetGridStyles);
            }
            Assert.True(book.IsDisposed);
        }

        // Payroll details are for executives and administrators only, and list current staff by clock number.
        [Fact]
        public void PayrollDetailsAreGatedAndListCurrentStaff()
        {
            // The shell is made inside the watch so the refusal message is caught; Item would make
            // it outside. Before User_ID is set to an executive, the payroll item only shows a
            // message and opens nothing. This shell is disposed, and Open makes the next one.
            using (var watch = new DialogWatch())
            {
                shell = new frmShell();
                shell.Show();
                ((ToolStripMenuItem)shell.MainMenuStrip.Items["reportsToolStripMenuItem"]).DropDownItems["payrollToolStripMenuItem"].PerformClick();
                Pump(200);
                Assert.Contains("payroll details", string.Join(" ", watch.Closed.Select(d => d.Words)));
                Assert.Empty(shell.MdiChildren);
                shell.Dispose();
            }

            frmShell.User_ID = Person("Boss", "Executive").ToString();
            // Three staff: clock 9 with 1257L, clock 3 with BR, and a leaver. Only the first two
            // are expected. The tax codes are sorted before comparing, so the grid's order does
            // not matter.
            Sql("INSERT INTO tblPersonnel (Forenames, Surname, Clock_No, Tax_Code, Starting_Date_P, Leaver) VALUES ('A', 'Late', 9, '1257L', @p0, 0)", new DateTime(2020, 1, 1));
            Sql("INSERT INTO tblPersonnel (Forenames, Surname, Clock_No, Tax_Code, Starting_Date_P, Leaver) VALUES ('B', 'Early', 3, 'BR', @p0, 0)", new DateTime(2021, 1, 1));
            Sql("INSERT INTO tblPersonnel (Forenames, Surname, Clock_No, Tax_Code, Starting_Date_P, Leaver) VALUES ('C', 'Gone', 5, 'BR', @p0, 1)", new DateTime(2019, 1, 1));
            var payroll = Open<frmReporting.frmPayrollDetails>("reportsToolStripMenuItem", "payrollToolStripMenuItem");
            GridView view = Field<GridView>(payroll, "gridView1");
            Assert.Equal(new[] { "1257L", "BR" }, Enumerable.Range(0, view.DataRowCount).Select(i => view.GetDataRow(i)["Tax_Code"].ToString()).OrderBy(t => t));

            // A row opens that person's record; the list is read again once it is closed.
            int row = Enumerable.Range(0, view.DataRowCount).Single(i => view.GetDataRow(i)["Tax_Code"].ToString() == "BR");
            string shown = null;
            using (new DialogWatch(f =>
            {
                shown = Text(f, "txtSurname");
                Sql("UPDATE tblPersonnel SET Tax_Code = 'K100' WHERE Surname = 'Early'");
                return null;
            }))
            {
                DoubleClick(view, row, view.Columns[0]);
            }
            Assert.Equal("Early", shown);
            Assert.Equal(new[] { "1257L", "K100" }, Enumerable.Range(0, view.DataRowCount).Select(i => view.GetDataRow(i)["Tax_Code"].ToString()).OrderBy(t => t));
        }

        // Remittances list the supplier payments by reference (email for a company whose recipient has an address,
        // print otherwise); marking one sent stores its payment date, and "hide sent" then leaves it out.
        [Fact]
        public void RemittancesListPaymentsAndMarkThemSent()
        {
            // ELO1 is two payments to the supplier, −100 and −25.50, listed as one row with credit
            // 125.50 under the company's full name. CHO2 has company ID 0 and takes its name from
            // CCP_Name. The supplier's recipient has a work address, so ELO1 goes by Email and
            // CHO2 by Print. JNL3 is expected not to be listed.
            int contact = Id("INSERT INTO tblContacts (Fornames, Surname, Email_Address_Work) VALUES ('Pat', 'Payne', 'pay@beta.test')");
            int beta = Id("INSERT INTO tblCompanies (Company_Name, Full_Name, Remittance_Recipient) VALUES ('Beta', 'Beta Supplies Ltd', @p0)", contact);
            string nt = "INSERT INTO tblNominalTransactions (Type, Reference, Company_Contact_Personnel, Company_Contact_Personnel_ID, CCP_Name, Account_ID, Date, Value) VALUES ('PP', @p0, @p1, @p2, @p3, 'F400', @p4, @p5)";
            Sql(nt, "ELO1", "Company", beta, "", new DateTime(2024, 6, 3), -100.0);
            Sql(nt, "ELO1", "Company", beta, "", new DateTime(2024, 6, 3), -25.5);
            Sql(nt, "CHO2", "Company", 0, "Cash Supplier", new DateTime(2024, 6, 1), -40.0);
            Sql(nt, "JNL3", "Company", beta, "", new DateTime(2024, 6, 2), -9.0);

            var screen = Open<frmReporting.frmRemittances>("accountingToolStripMenuItem", "remittancesToolStripMenuItem");
            DataGridView grid = Field<DataGridView>(screen, "dataGridView1");
            Assert.Equal(new[] { "ELO1", "CHO2" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["nlReference"].Value.ToString()));
            Assert.Equal("Beta Supplies Ltd", grid.Rows[0].Cells["nlName"].Value);
            Assert.Equal(125.5, grid.Rows[0].Cells["nlCredit"].Value);
            Assert.Equal("Email", grid.Rows[0].Cells["Trans_Method"].Value);
            Assert.Equal("pay@beta.test", grid.Rows[0].Cells["Destination"].Value);
            Assert.Equal("Cash Supplier", grid.Rows[1].Cells["nlName"].Value);
            Assert.Equal("Print", grid.Rows[1].Cells["Trans_Method"].Value);
            // The company record opened from the name, where the recipient was changed, gives the row its e-mail.
            int other = Id("INSERT INTO tblContacts (Fornames, Surname, Email_Address_Work) VALUES ('Ann', 'Acct', 'ann@beta.test')");
            Sql("UPDATE tblCompanies SET Remittance_Recipient = @p0 WHERE Company_ID = @p1", other, beta);
            using (new DialogWatch())
            {
                // CallOn runs the grid's handler for a double-click on row 0's name cell. The
                // recipient was changed in the database beforehand, and once the opened record
                // closes, the destination must show the new contact's address.
                CallOn(screen, "dataGridView1_CellDoubleClick", grid, new DataGridViewCellEventArgs(grid.Columns["nlName"].Index, 0));
            }
            Assert.Equal("ann@beta.test", grid.Rows[0].Cells["Destination"].Value);

            grid.ClearSelection();
            grid.Rows[1].Selected = true;
            // Only CHO2 is selected. Marking it stores its payment date, 1 June 2024; with hide
            // sent ticked, a refresh then leaves only ELO1.
            Field<ToolStripMenuItem>(screen, "markHighlightedAsSentToolStripMenuItem").PerformClick();
            Assert.Equal(new DateTime(2024, 6, 1), Convert.ToDateTime(Sql("SELECT Date_Remittance_Sent FROM tblRemittanceDetails WHERE Reference = 'CHO2'")));
            Field<CheckBox>(screen, "cbHideSent").Checked = true;
            Field<Button>(screen, "btnRefresh").PerformClick();
            Assert.Equal(new[] { "ELO1" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["nlReference"].Value.ToString()));
        }

        // Sending remittances: a Print row shows the advice in the report viewer and is marked sent once confirmed; an
        // Email row's advice is exported and queued to the recipient with the file attached, and marked sent.
        [Fact]
        public void RemittancesPrintOrEmailTheAdviceAndMarkItSent()
        {
            // Each run gets its own temporary folder holding a placeholder file with the report's
            // name, and the Reports Path setting points at it. The default advice text becomes the
            // e-mail body.
            string folder = Path.Combine(Path.GetTempPath(), "norneren-remittances-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "CrystalReportRemittanceAdvice.rpt"), "report");
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Reports Path', @p0)", folder);
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Default Remittance Advice Text', 'Please find attached.')");
            int contact = Id("INSERT INTO tblContacts (Fornames, Surname, Email_Address_Work) VALUES ('Pat', 'Payne', 'pay@beta.test')");
            int beta = Id("INSERT INTO tblCompanies (Company_Name, Full_Name, Remittance_Recipient) VALUES ('Beta', 'Beta Supplies Ltd', @p0)", contact);
            string nt = "INSERT INTO tblNominalTransactions (Type, Reference, Company_Contact_Personnel, Company_Contact_Personnel_ID, CCP_Name, Account_ID, Date, Value) VALUES ('PP', @p0, 'Company', @p1, @p2, 'F400', @p3, @p4)";
            Sql(nt, "ELO1", beta, "", new DateTime(2024, 6, 3), -100.0);
            Sql(nt, "CHO2", 0, "Cash Supplier", new DateTime(2024, 6, 1), -40.0);

            // The report's tables are read from the company's server, as the login sets it.
            var company = new System.Data.SqlClient.SqlConnectionStringBuilder(XpoDefault.ConnectionString);
            // The server and database come from the XPO connection string, which after the
            // constructor is the company's.
            frmShell.SQL_Server_Address = company.DataSource;
            frmShell.companyDBName = company.InitialCatalog;

            var screen = Open<frmReporting.frmRemittances>("accountingToolStripMenuItem", "remittancesToolStripMenuItem");
            foreach (DataGridViewRow row in Field<DataGridView>(screen, "dataGridView1").Rows)
            {
                // Both rows are ticked so btnTransmitSelected handles both.
                row.Cells["Selected"].Value = true;
            }
            // All walks the control tree depth first, so the viewer's grid is found however deep
            // it sits.
            IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
            string lines = null;
            // Every window seen is answered "Yes". The viewer's data, captured once, must hold
            // only CHO2's −40, because ELO1 is e-mailed instead.
            using (var watch = new DialogWatch(f =>
            {
                if (f is frmReportViewer && lines == null)
                {
                    lines = string.Join(",", ((DataTable)All(f).OfType<DataGridView>().Single().DataSource).Rows.Cast<DataRow>().Select(r => r["Reference"] + " " + r["Value"]));
                }
                return "Yes";
            }))
            {
                Field<Button>(screen, "btnTransmitSelected").PerformClick();
                string viewer = watch.Closed.First(d => d.Window is frmReportViewer).Words;
                // The viewer's words must name the report file and give a String2 value of Cheque
                // for the printed row.
                Assert.Contains("Report: CrystalReportRemittanceAdvice.rpt", viewer);
                Assert.Contains("String2: Cheque", viewer);
                Assert.Contains(watch.Closed, d => d.Words.Contains("Mark the printed Remittance CHO2 as Sent?") && d.Pressed == "Yes");
            }
            Assert.Equal("CHO2 -40", lines);
            // Both remittances end up marked sent: CHO2 after the Yes, ELO1 once its e-mail is
            // queued. The e-mail goes to the recipient's address with the default subject and
            // text, and its attachment is named after the supplier's full name.
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblRemittanceDetails WHERE Date_Remittance_Sent IS NOT NULL")));
            Assert.Equal("pay@beta.test/Remittance Attached/Please find attached.", Sql("SELECT [To] + '/' + Subject + '/' + Body FROM tblEmails"));
            Assert.EndsWith("Remittance-Beta Supplies Ltd.pdf", Convert.ToString(Sql("SELECT Attachment_Description FROM tblAttachments WHERE Attachment_Type = 'Email'")));
            // The folder is only deleted when every assertion before it has passed.
            Directory.Delete(folder, true);
        }

        // Accounting › Accounting Utilities › WIP Audit, refreshed for 5 to 10 May 2024.
        private frmReporting.frmWIPAudit LoadWipAudit()
        {
            // The grant comes before the menu click. The period picker is the user control ps,
            // whose own pickers are set before the refresh loads the grid.
            Grant(1, "frmWIPAudit", "frmWIPAudit");
            var audit = Open<frmReporting.frmWIPAudit>("accountingToolStripMenuItem", "accountingUtilitiesToolStripMenuItem", "wipAuditToolStripMenuItem");
            var period = Field<UserControl>(audit, "ps");
            Field<DateTimePicker>(period, "dtpFrom").Value = new DateTime(2024, 5, 5);
            Field<DateTimePicker>(period, "dtpTo").Value = new DateTime(2024, 5, 10);
            Field<Button>(audit, "btnRefresh").PerformClick();
            return audit;
        }

        // WIP audit: per fully invoiced order, the journal's positive postings (sold) against the delivered purchase
        // costs of its BOM stages; a line not yet fully invoiced is left out.
        [Fact]
        public void WipAuditSetsJournalValuesAgainstPurchaseCosts()
        {
            int pro = Job();
            int partial = Job();
            // The second order's line is raised to 20 while only 10 are invoiced, so it is not
            // fully invoiced and drops out; the first order is the single row.
            Sql("UPDATE tblSalesOrderDetails SET Qty = 20 WHERE Detail_ID = (SELECT SO_Detail_ID FROM tblProductionOrderHeaders WHERE PRO_ID = @p0)", partial);
            string log = "INSERT INTO tblJournalCreationLogArchive (PRO_ID, Work_Centre, Value) VALUES (@p0, @p1, @p2)";
            Sql(log, pro, "LAB1", 90.0);
            Sql(log, pro, "BOM", 88.0);
            // Only positive journal lines count as sold, so the BOM sold figure stays 88 and does
            // not become 88 − 5. The −10 LAB2 line shows up only in the produced list.
            Sql(log, pro, "BOM", -5.0);
            Sql(log, pro, "LAB2", -10.0);
            Sql(log, partial, "LAB1", 60.0);
            // The delivery note brings Job's stage 2 bar stock in at 80, the BOM purchase total.
            int nominal = Id("INSERT INTO tblNominalTransactions (Type, Value) VALUES ('PI', 80)");
            int note = Id("INSERT INTO tblPurchaseOrderDeliveryNoteDetails (NT_ID, PRO_ID, Qty_Received) VALUES (@p0, @p1, 20)", nominal, pro);
            Sql("INSERT INTO tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails (DeliveryNote, RequieredDelivery) SELECT @p0, ID FROM tblPurchaseOrderRequiredDeliveries WHERE PRO_ID = @p1", note, pro);

            var audit = LoadWipAudit();
            GridView view = Field<GridView>(audit, "gridView1");
            Assert.Equal(1, view.DataRowCount);
            Assert.Equal(pro, view.GetDataRow(0)["PRO_ID"]);
            // The row's BOM_Diff is 88 − 80 = 8, while the total box is expected to show −8.
            Assert.Equal(8.0, view.GetDataRow(0)["BOM_Diff"]);
            Assert.Equal(N2(90), Text(audit, "txtWIPProd"));
            Assert.Equal(N2(80), Text(audit, "txtBOMPurchase"));
            Assert.Equal(N2(88), Text(audit, "txtBOMSold"));
            Assert.Equal(N2(-8), Text(audit, "txtBOMDiff"));

            // The sold cell lists the order's positive journal lines, the purchased cell its delivered purchase costs.
            var values = new System.Collections.Generic.List<string>();
            using (new DialogWatch(f =>
            {
                DataTable lines = (DataTable)f.Controls.OfType<DataGridView>().Single().DataSource;
                values.Add(string.Join(",", lines.Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r["Value"]))));
                return null;
            }))
            {
                DoubleClick(view, 0, Field<DevExpress.XtraGrid.Columns.GridColumn>(audit, "BOM_Sold"));
                DoubleClick(view, 0, Field<DevExpress.XtraGrid.Columns.GridColumn>(audit, "BOM_Purchase"));
                // LAB: sold lists the positive labour journal lines, produced every labour line of the order.
                DoubleClick(view, 0, Field<DevExpress.XtraGrid.Columns.GridColumn>(audit, "WIP_Sold"));
                DoubleClick(view, 0, Field<DevExpress.XtraGrid.Columns.GridColumn>(audit, "WIP_Prod"));
            }
            Assert.Equal(new[] { "88", "80", "90", "90,-10" }, values);

            using (new DialogWatch())
            {
                // The Prod_ID cell opens the routing of the first order.
                DoubleClick(view, 0, Field<DevExpress.XtraGrid.Columns.GridColumn>(audit, "Prod_ID"));
                Assert.Equal(pro, Field<int>(shell.MdiChildren.OfType<frmPlanning.frmProductionOrderRouting2>().Single(), "headerID"));
            }
        }

        // An MFR line's sub-orders count for the quantity the order needs (10 x 0.5 = 5): 4 of the first
        // (all its 40), 1 of the second's 20 (20 of its 400).
        [Fact]
        public void WipAuditCostsMfrSubOrdersForTheQuantityTheOrderNeeds()
        {
            // Job's own bar stock has no delivery-note link here, so only the sub-orders make the
            // 60: 40 × 4/4 + 400 × 1/20 = 40 + 20. Each sub-order is a header of its made quantity
            // pointing at the MFR row through sub_PRO_Detail_ID, with a BOM stage, a required
            // delivery and a PI posting of its cost received by delivery note.
            int pro = Job();
            Sql("INSERT INTO tblJournalCreationLogArchive (PRO_ID, Work_Centre, Value) VALUES (@p0, 'LAB1', 90)", pro);
            int mfr = Id("INSERT INTO tblProductionOrderRoutingBOMs (PRO_ID, Routing_Stage, Work_Center_ID, Req_Product_Qty, Alternative) VALUES (@p0, 3, 'MFR', 0.5, 0)", pro);
            foreach (var made in new[] { Tuple.Create(4, 40.0), Tuple.Create(20, 400.0) })
            {
                int sub = Id("INSERT INTO tblProductionOrderHeaders (SO_ID, Man_Qty, sub_PRO_Detail_ID) VALUES (0, @p0, @p1)", made.Item1, mfr);
                Sql("INSERT INTO tblProductionOrderRoutingBOMs (PRO_ID, Routing_Stage, Work_Center_ID, Alternative) VALUES (@p0, 1, 'BOM', 0)", sub);
                int delivery = Id("INSERT INTO tblPurchaseOrderRequiredDeliveries (PRO_ID, Works_Order_No, Routing_Stage, Qty) VALUES (@p0, @p0, 1, 1)", sub);
                int note = Id("INSERT INTO tblPurchaseOrderDeliveryNoteDetails (NT_ID, PRO_ID, Qty_Received) VALUES (@p0, @p1, 1)", Id("INSERT INTO tblNominalTransactions (Type, Value) VALUES ('PI', @p0)", made.Item2), sub);
                Sql("INSERT INTO tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails (DeliveryNote, RequieredDelivery) VALUES (@p0, @p1)", note, delivery);
            }

            var audit = LoadWipAudit();
            Assert.Equal(N2(60), Text(audit, "txtBOMPurchase"));
        }

        // The column chooser hides an unticked column at once, and the layout saved on close keeps it hidden.
        [Fact]
        public void WorkCentreColumnChooserHidesAColumnForNextTime()
        {
            // The chooser's item is found by the column's header text. The callback returns
            // "Close", which presses that button once the box is unticked.
            var screen = Open<RalvimexCustomForms.frmWorkCentres>("costingToolStripMenuItem", "workCentresToolStripMenuItem");
            DataGridView grid = Field<DataGridView>(screen, "dgvWorkCenters");
            string header = grid.Columns["Description"].HeaderText;
            using (var watch = new DialogWatch(f =>
            {
                CheckedListBox list = Field<CheckedListBox>(f, "clbColumns");
                list.SetItemChecked(list.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == header), false);
                return "Close";
            }))
            {
                Field<ToolStripMenuItem>(screen, "setVisableColumnsToolStripMenuItem").PerformClick();
                Assert.Equal("Close", watch.Closed.Single().Pressed);
            }
            Assert.False(grid.Columns["Description"].Visible);
            Assert.True(grid.Columns["Code"].Visible);
            // Closing saves the layout, and the pump lets the close finish before the screen is
            // opened again.
            screen.Close();
            Pump(200);
            screen = Open<RalvimexCustomForms.frmWorkCentres>("costingToolStripMenuItem", "workCentresToolStripMenuItem");
            Assert.False(Field<DataGridView>(screen, "dgvWorkCenters").Columns["Description"].Visible);
        }

        // Types a row into the grid's new-row line from the column given, as the user does: each value (null passes a cell
        // by), then Tab, which leaves no cell in edit, and Enter to leave the row.
        private static void TypeANewRow(DataGridView grid, string column, params string[] cells)
        {
            // ProcessDataGridViewKey is non-public, so reflection calls it to handle Tab and
            // Return as keyboard input would. Typing starts in the new-row line at the named
            // column; each value begins an edit and replaces the editing control's text, and a
            // null only tabs past the cell.
            MethodInfo key = typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance);
            grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[column];
            foreach (string typed in cells)
            {
                if (typed != null)
                {
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = typed;
                }
                key.Invoke(grid, new object[] { new KeyEventArgs(Keys.Tab) });
                Assert.False(grid.IsCurrentCellInEditMode, "still editing " + typed);
            }
            key.Invoke(grid, new object[] { new KeyEventArgs(Keys.Return) });
        }

        // Costing › Work Centres: a row typed into the new-row line (Tab between cells, Enter to leave it) is saved
        // once, as typed, on close; the new-row line itself adds no blank row.
        [Fact]
        public void WorkCentreTypedIntoTheNewRowLineIsSavedOnce()
        {
            // LAB1 exists first, so the result shows the typed row added beside it and not
            // replacing it. MILL goes into Code, three cells are passed, and Milling goes into the
            // fifth. The query after close expects exactly these two rows, with no blank row from
            // the new-row line.
            Sql("INSERT INTO tblWorkCentres (WC_Code, Sort_Code, Description, Currently_Available) VALUES ('LAB1', 'A', 'Labour', 1)");
            var screen = Open<RalvimexCustomForms.frmWorkCentres>("costingToolStripMenuItem", "workCentresToolStripMenuItem");
            TypeANewRow(Field<DataGridView>(screen, "dgvWorkCenters"), "Code", "MILL", null, null, null, "Milling");

            screen.Close();

            Assert.Equal("LAB1/Labour MILL/Milling", string.Join(" ", Session.DefaultSession.ExecuteQuery("SELECT WC_Code, Description FROM tblWorkCentres ORDER BY WC_Code")
                .ResultSet[0].Rows.Select(r => r.Values[0] + "/" + r.Values[1])));
        }

        // A row begun in the first column, Sort Code, before its key, Code, is typed: the work centre is saved once,
        // with all its values, as the row is left (not as its first value is set, without its key). A row left without its
        // Code is not saved, and the screen's own save on close reports it.
        [Fact]
        public void WorkCentreTypedFromItsSortCodeIsSavedAsItsRowIsLeft()
        {
            // Every dialog is answered "OK" while typing. The first row gives Sort_Code 10, SAW2,
            // Saw and Hourly_Rate 35, and adds a rate-history row for SAW2. The second row, which
            // has no Code, never reaches the table.
            var screen = Open<RalvimexCustomForms.frmWorkCentres>("costingToolStripMenuItem", "workCentresToolStripMenuItem");
            DataGridView grid = Field<DataGridView>(screen, "dgvWorkCenters");
            using (new DialogWatch(f => "OK"))
            {
                TypeANewRow(grid, "SortCode", "10", "SAW2", null, null, null, "Saw", "35");
                TypeANewRow(grid, "SortCode", "20", null, null, null, null, "No code");
            }

            Assert.Equal("10/SAW2/Saw/35", string.Join(" ", Session.DefaultSession.ExecuteQuery("SELECT Sort_Code, WC_Code, Description, Hourly_Rate FROM tblWorkCentres")
                .ResultSet[0].Rows.Select(r => string.Join("/", r.Values))));
            Assert.Equal("SAW2", Session.DefaultSession.ExecuteScalar("SELECT WC_Code FROM tblWorkCentreRateHistory"));
            using (DialogWatch watch = new DialogWatch())
            {
                screen.Close();
                // The save on close reports the unsaved row exactly once.
                Assert.StartsWith("Unable to save changes!", watch.Closed.Single().Words);
            }
        }

        // Costing › Payroll Week Settings: the date picker's drop-down draws its day numbers, so a day can be seen and
        // picked (in Mono's default face the calendar's cells are too short and no day is drawn).
        [Fact]
        public void PayrollWeekPickerDropDownDrawsTheDays()
        {
            // DropDownMonthCalendar and month_calendar are non-public members of the picker class
            // the tests run on, reached by reflection to open the drop-down and get its calendar.
            // Pixels darker than 0.4 brightness are counted in the band from 45% to 80% of the
            // height; more than 100 means the day numbers were drawn.
            var screen = Open<frmCosting.frmPayrollWeekSettings>("costingToolStripMenuItem", "payrollWeekSettingsToolStripMenuItem");
            DateTimePicker picker = Field<DateTimePicker>(screen, "dtpWeekOne");
            typeof(DateTimePicker).GetMethod("DropDownMonthCalendar", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(picker, null);
            Pump(200);
            MonthCalendar calendar = Field<MonthCalendar>(picker, "month_calendar");
            using (var image = new System.Drawing.Bitmap(calendar.Width, calendar.Height))
            {
                calendar.DrawToBitmap(image, new System.Drawing.Rectangle(0, 0, image.Width, image.Height));
                int dark = 0;
                // The rows of days, below the header and the day names, above the "Today" line.
                for (int y = image.Height * 45 / 100; y < image.Height * 80 / 100; y++)
                    for (int x = 0; x < image.Width; x++)
                        if (image.GetPixel(x, y).GetBrightness() < 0.4f) dark++;
                Assert.True(dark > 100, dark + " dark pixels in the days");
            }
        }
    }
}
