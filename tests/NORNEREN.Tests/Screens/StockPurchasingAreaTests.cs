// Screens of the stock, purchasing and costing area on a company database: work centres and their
// rate history, non-productive analysis, and the pickers the purchasing screens step through
// (purchase-order list, journal template) and the required-delivery / delivery-note links.
// The shell has no menu items for these screens yet, so each test opens the screen as its menu item would.
using System;
using System.Data;
using System.Diagnostics;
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
    /// The Database collection keeps these tests from running alongside others in that collection,
    /// and xUnit hands each instance the shared SqlServerFixture. A new instance, and so a new
    /// company, is built for every test.
    /// </summary>
    [Collection("Database")]
    public class StockPurchasingAreaTests : IDisposable
    {
        /// <summary>
        /// This is the connection string as it stood when the instance was built; Dispose puts it
        /// back so the next test starts from it.
        /// </summary>
        private readonly string saved = XpoDefault.ConnectionString;
        /// <summary>
        /// Holds the screen most recently opened through Open, so Dispose can release it if a test
        /// leaves it open.
        /// </summary>
        private Form screen;
        private readonly int user;

        /// <summary>
        /// Builds a company for the test and adds a person whose ID becomes the shell's user. It
        /// then seeds three work centres: two current ones in the Machining category with rates 40
        /// and 35, and one not currently available in Press. Only the first centre has a colour;
        /// the others store an empty string.
        /// </summary>
        public StockPurchasingAreaTests(SqlServerFixture server)
        {
            NewCompany(server);
            user = Person("Ann", "Costing");
            // frmShell keeps the user ID as a string, and the screens that record who made a
            // change read this value.
            frmShell.User_ID = user.ToString();
            Sql("INSERT INTO tblWorkCentres (WC_Code, Sort_Code, Description, Hourly_Rate, Category, Currently_Available, Color_RGB) VALUES "
                + "('MILL', '02', 'Milling', 40, 'Machining', 1, '200,200,255'), ('TURN', '01', 'Turning', 35, 'Machining', 1, ''), "
                + "('OLD', '03', 'Old press', 20, 'Press', 0, '')");
        }

        public void Dispose()
        {
            if (screen != null)
            {
                screen.Dispose();
            }
            XpoDefault.ConnectionString = saved;
        }

        /// <summary>
        /// Records the form for Dispose, shows it and pumps messages, so its Load handler and first
        /// binding have run before the test reads its controls.
        /// </summary>
        private T Open<T>(T form) where T : Form
        {
            screen = form;
            form.Show();
            Pump();
            return form;
        }

        /// <summary>
        /// Runs the message loop for about 200 ms, roughly ten rounds of DoEvents with 20 ms
        /// sleeps, because nothing else pumps messages on the test thread.
        /// </summary>
        private static void Pump()
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < 200)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Reads an instance field by name, public or not. If no such field exists, GetField
        /// returns null and the GetValue call throws a NullReferenceException.
        /// </summary>
        private static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// Calls an event handler by name, as its control would. An exception thrown inside the
        /// handler arrives wrapped in a TargetInvocationException.
        /// </summary>
        private static void Handler(object target, string name, params object[] args)
        {
            target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>
        /// Returns one column's values in row order, skipping the grid's new-row placeholder.
        /// Convert.ToString turns null and DBNull into an empty string, which is what the colour
        /// assertions compare against.
        /// </summary>
        private static string[] Column(DataGridView grid, string column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells[column].Value)).ToArray();
        }

        // ------------------------------------------------------------------ work centres

        [Fact]
        public void WorkCentresListTheCurrentCentresByCodeAndEveryCentreWhenUnticked()
        {
            // With Only Show Current ticked at the start, the unavailable centre is left out. The
            // rest sort by code (MILL before TURN), not by Sort_Code, which would put TURN first.
            var form = Open(new RalvimexCustomForms.frmWorkCentres());
            DataGridView grid = (DataGridView)Field(form, "dgvWorkCenters");
            Assert.Equal(new[] { "MILL", "TURN" }, Column(grid, "Code"));

            ((CheckBox)Field(form, "cbOnlyShowCurrent")).Checked = false;
            // Setting Checked does not raise Click, so the handler is called directly afterwards.
            Handler(form, "cbOnlyShowCurrent_Click", form, EventArgs.Empty);

            Assert.Equal(new[] { "MILL", "OLD", "TURN" }, Column(grid, "Code"));
        }

        [Fact]
        public void WorkCentresResortByTheChosenGrouping()
        {
            var form = Open(new RalvimexCustomForms.frmWorkCentres());
            DataGridView grid = (DataGridView)Field(form, "dgvWorkCenters");

            ((ComboBox)Field(form, "cmbGroupBy")).Text = "Hourly Rate";
            // Grouping by hourly rate orders TURN (35) before MILL (40), the reverse of the code
            // order. The SelectedIndexChanged handler is called directly rather than relying on
            // the Text change to raise it.
            Handler(form, "comboBox1_SelectedIndexChanged", form, EventArgs.Empty);

            Assert.Equal(new[] { "TURN", "MILL" }, Column(grid, "Code"));
        }

        // The IO (inspection only) column is not the piece-work flag: it neither shows a centre's piece work nor sets it.
        [Fact]
        public void InspectionOnlyColumnLeavesPieceWorkAlone()
        {
            // Piece work is set on MILL in the table before the screen loads, so the grid starts
            // from that value.
            Sql("UPDATE tblWorkCentres SET Piece_Work = 1 WHERE WC_Code = 'MILL'");
            var form = Open(new RalvimexCustomForms.frmWorkCentres());
            DataGridView grid = (DataGridView)Field(form, "dgvWorkCenters");
            Func<string, DataGridViewRow> row = code => grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["Code"].Value) == code);

            // NotEqual(true) passes for false as well as for null, so an unset cell also counts as
            // not ticked.
            Assert.NotEqual(true, row("MILL").Cells["Inspection_Only"].Value);
            row("TURN").Cells["Inspection_Only"].Value = true;
            // Closing the form writes the grid back. Afterwards MILL must still be the one and
            // only piece-work centre, which shows that ticking TURN's column changed no Piece_Work
            // value.
            form.Close();

            Assert.Equal("MILL", Convert.ToString(Sql("SELECT WC_Code FROM tblWorkCentres WHERE Piece_Work = 1")));
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblWorkCentres WHERE Piece_Work = 1")));
        }

        // ------------------------------------------------------------------ colours

        [Fact]
        public void SetAllInSameCategoryCopiesTheRowsColourToItsCategoryOnly()
        {
            var form = Open(new RalvimexCustomForms.frmWorkCentres());
            DataGridView grid = (DataGridView)Field(form, "dgvWorkCenters");
            ((CheckBox)Field(form, "cbOnlyShowCurrent")).Checked = false;
            Handler(form, "cbOnlyShowCurrent_Click", form, EventArgs.Empty);
            // Once all three centres show, row 0 is MILL (code order MILL, OLD, TURN). Making it
            // the current row gives the menu handler the colour it copies.
            grid.CurrentCell = grid.Rows[0].Cells["Code"];

            Handler(form, "setAllWCsInSameToolStripMenuItem_Click", form, EventArgs.Empty);

            // MILL's colour goes to TURN, the other Machining centre, while OLD in the Press
            // category keeps its empty colour. Row 2's back colour is the parsed RGB triple.
            Assert.Equal(new[] { "200,200,255", "", "200,200,255" }, Column(grid, "WC_Color"));
            Assert.Equal(System.Drawing.Color.FromArgb(200, 200, 255), grid.Rows[2].DefaultCellStyle.BackColor);
            form.Close();
            // The copied colour reaches the table only after the form closes.
            Assert.Equal("200,200,255", Convert.ToString(Sql("SELECT Color_RGB FROM tblWorkCentres WHERE WC_Code = 'TURN'")));
        }

        // ------------------------------------------------------------------ rates

        [Fact]
        public void ChangingARateAsksTheReasonAndWritesARateHistoryRowAndClosingSavesTheRate()
        {
            var form = Open(new RalvimexCustomForms.frmWorkCentres());
            DataGridView grid = (DataGridView)Field(form, "dgvWorkCenters");
            // The current cell is set to MILL's rate cell so the end-edit handler works on row 0.
            grid.CurrentCell = grid.Rows[0].Cells["HourlyRate"];
            grid.Rows[0].Cells["HourlyRate"].Value = 45.5;

            // Each dialog raised in this scope goes to the callback: the new-rate popup gets a
            // reason typed in, and every dialog is answered OK.
            using (DialogWatch watch = new DialogWatch(f =>
            {
                if (f is frmCosting.frmWorkCentreNewRatePopup popup)
                {
                    popup.txtReasonForChange.Text = "New tooling";
                }
                return "OK";
            }))
            {
                // The handler is called directly with the rate column and row 0, as the grid would
                // call it on leaving the edited cell.
                Handler(form, "dgvWorkCenters_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["HourlyRate"].Index, 0));
            }

            // Exactly one history row is expected; the query joins its code, new rate, reason and
            // the constructor's user with slashes.
            Assert.Equal("MILL/45.5/New tooling/" + user, Convert.ToString(Sql("SELECT WC_Code + '/' + CAST(Hourly_Rate AS nvarchar(20)) + '/' + Reason_For_Change + '/' + CAST(Changed_By AS nvarchar(10)) FROM tblWorkCentreRateHistory")));
            // The rate set in the grid is stored as its edit ends, as XPO's objects save themselves.
            Assert.Equal(45.5, Convert.ToDouble(Sql("SELECT Hourly_Rate FROM tblWorkCentres WHERE WC_Code = 'MILL'")));

            form.Close();

            Assert.Equal(45.5, Convert.ToDouble(Sql("SELECT Hourly_Rate FROM tblWorkCentres WHERE WC_Code = 'MILL'")));
        }

        [Fact]
        public void EditingAnotherColumnWritesNoRateHistory()
        {
            var form = Open(new RalvimexCustomForms.frmWorkCentres());
            DataGridView grid = (DataGridView)Field(form, "dgvWorkCenters");

            // Ending an edit in the Description column of row 1 must not reach the rate-history
            // path.
            Handler(form, "dgvWorkCenters_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["Description"].Index, 1));

            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblWorkCentreRateHistory")));
        }

        [Fact]
        public void RateHistoryListsOneCentresChangesNewestFirstWithWhoMadeThem()
        {
            // Inserts two MILL changes a year apart and one TURN change; @p0 in every row is the
            // test user.
            Sql("INSERT INTO tblWorkCentreRateHistory (WC_Code, Hourly_Rate, Changed_By, Reason_For_Change, Date) VALUES "
                + "('MILL', 38, @p0, 'Start', '2024-01-05'), ('MILL', 40, @p0, 'Annual review', '2025-01-05'), ('TURN', 99, @p0, 'Other', '2025-02-01')", user);

            var form = Open(new frmCosting.frmWorkCentreRateHistory("MILL"));

            // Only MILL's rows appear, the later-dated one first. The Changed_By column shows the
            // person's name rather than the stored ID.
            Assert.Equal(new[] { "Annual review", "Start" }, Column(form.dgvHistory, "Reason_For_Change"));
            Assert.Equal("Ann Tester", Convert.ToString(form.dgvHistory.Rows[0].Cells["Changed_By"].Value));
            Assert.Contains("MILL", form.Text);
        }

        [Fact]
        public void UpdateProductRoutingsSetsTheCentresRateOnItsRoutingsOnly()
        {
            // Adds two routings on MILL and one on TURN, all with rates other than MILL's 40.
            Sql("INSERT INTO tblProductRoutings (Work_Center_ID, Hourly_Rate) VALUES ('MILL', 10), ('MILL', 12), ('TURN', 10)");
            var form = Open(new RalvimexCustomForms.frmWorkCentres());
            DataGridView grid = (DataGridView)Field(form, "dgvWorkCenters");

            // The confirmation containing "Are you sure" is answered Yes and every other dialog
            // OK, so the last closed dialog is the result message.
            using (DialogWatch watch = new DialogWatch(f => DialogWatch.WordsOf(f).Contains("Are you sure") ? "Yes" : "OK"))
            {
                // Clicking the button column on row 0 (MILL) copies its rate of 40 to both MILL
                // routings. Their sum becomes 80, while TURN's routing stays at 10.
                Handler(form, "dgvWorkCenters_CellContentClick", grid, new DataGridViewCellEventArgs(grid.Columns["UpdateProductRoutings"].Index, 0));
                Assert.Contains("2 Records updated.", watch.Closed.Last().Words);
            }

            Assert.Equal(80.0, Convert.ToDouble(Sql("SELECT SUM(Hourly_Rate) FROM tblProductRoutings WHERE Work_Center_ID = 'MILL'")));
            Assert.Equal(10.0, Convert.ToDouble(Sql("SELECT SUM(Hourly_Rate) FROM tblProductRoutings WHERE Work_Center_ID = 'TURN'")));
        }

        // ------------------------------------------------------------------ non-productive analysis

        [Fact]
        public void NonProductiveAnalysisTotalsTheBookingsOnNonProductiveCodesInTheDateRange()
        {
            // IDENTITY_INSERT lets the orders take the fixed IDs 5, 7 and 300 that the bookings
            // below refer to.
            Sql("SET IDENTITY_INSERT tblProductionOrderHeaders ON; INSERT INTO tblProductionOrderHeaders (PRO_ID, Non_Productive_Description) VALUES (5, 'Cleaning'), (7, 'Training'), (300, 'Real job'); SET IDENTITY_INSERT tblProductionOrderHeaders OFF");
            int bob = Person("Bob", "Operator");
            // Every booking has a pay rate of 10 per hour, so its cost is its hours times 10.
            string add = "INSERT INTO tblSFDCEntries (PRO_ID, Personnel_ID, Booking_Date, Start_Time, End_Time, Hourly_Pay_Rate) VALUES (@p0, @p1, @p2, @p3, @p4, 10)";
            // In March, order 5 gets 1.5 h and 1 h, order 7 gets 0.5 h and order 300 gets 8 h. The
            // April booking on order 5 falls outside the date range chosen below.
            Sql(add, 5, user, new DateTime(2025, 3, 3), new DateTime(2025, 3, 3, 8, 0, 0), new DateTime(2025, 3, 3, 9, 30, 0));
            Sql(add, 5, bob, new DateTime(2025, 3, 4), new DateTime(2025, 3, 4, 8, 0, 0), new DateTime(2025, 3, 4, 9, 0, 0));
            Sql(add, 7, bob, new DateTime(2025, 3, 5), new DateTime(2025, 3, 5, 8, 0, 0), new DateTime(2025, 3, 5, 8, 30, 0));
            Sql(add, 300, bob, new DateTime(2025, 3, 5), new DateTime(2025, 3, 5, 9, 0, 0), new DateTime(2025, 3, 5, 17, 0, 0));
            Sql(add, 5, bob, new DateTime(2025, 4, 1), new DateTime(2025, 4, 1, 8, 0, 0), new DateTime(2025, 4, 1, 12, 0, 0));

            var form = Open(new frmCosting.frmNonProductiveAnalysis());
            var analysis = form.Controls.OfType<frmCosting.ucNonProductiveAnalysis>().Single();
            analysis.dtpFrom.Value = new DateTime(2025, 3, 1);
            analysis.dtpTo.Value = new DateTime(2025, 3, 31);
            analysis.btnLoad.PerformClick();

            // Per code, order 5 gives 2.5 h costing 25 and order 7 gives 0.5 h costing 5; order
            // 300's eight hours are not among the rows. The label sums these to 3 h and a cost of
            // 30.
            Assert.Equal(new[] { "Cleaning/2.5/25", "Training/0.5/5" }, analysis.dgvByCode.Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells["Description"].Value + "/" + Convert.ToDouble(r.Cells["Hours"].Value) + "/" + Convert.ToDouble(r.Cells["Cost"].Value)).ToArray());
            Assert.Equal(3, analysis.dgvByPerson.Rows.Count);
            Assert.Equal("Total: 3.00 hours, cost 30.00", analysis.lblTotal.Text);
        }

        // ------------------------------------------------------------------ purchase-order list

        [Fact]
        public void PurchaseOrderListStepsNewestFirstAndNarrowsToOneCompany()
        {
            // Inserts four orders, alternating between company 10 and company 20.
            Sql("SET IDENTITY_INSERT tblPurchaseOrderHeaders ON; INSERT INTO tblPurchaseOrderHeaders (PO_ID, Company_No) VALUES (1, 10), (2, 20), (3, 10), (4, 20); SET IDENTITY_INSERT tblPurchaseOrderHeaders OFF");
            // The list is built but never shown; the stepping methods are called on it directly.
            using (var list = new frmSearchPurchaseOrders(false, 0, false))
            {
                // Stepping starts at the highest ID, and getNextID moves to lower ones, so two
                // steps from 4 rest on 2.
                list.getFirstID();
                Assert.Equal("4", list.PO_ID);
                list.getNextID();
                list.getNextID();
                Assert.Equal("2", list.PO_ID);
                // getLastID lands on the lowest ID, 1, and a further getNextID stays there.
                list.getLastID();
                list.getNextID();
                Assert.Equal("1", list.PO_ID);

                // Filtering on company 20 ticks the company box and moves to that company's newest
                // order, 4. Stepping then goes to 2 and stays there, since 2 is the last order for
                // that company.
                list.applyCCPFilter("Company", 20);
                Assert.True(list.cbFilterCompany.Checked);
                Assert.Equal("4", list.PO_ID);
                list.getNextID();
                Assert.Equal("2", list.PO_ID);
                list.getNextID();
                Assert.Equal("2", list.PO_ID);

                // Once the filter is removed, the next step from 2 reaches 1 again.
                list.removeCCPFilter();
                Assert.False(list.cbFilterCompany.Checked);
                list.getNextID();
                Assert.Equal("1", list.PO_ID);
            }
        }

        // ------------------------------------------------------------------ journal template picker

        [Fact]
        public void JournalTemplatePickerStartsOnTheDefaultTemplateAndCancelChoosesNone()
        {
            // The insert gives no ID, so the Accruals row's ID is read back to compare with the
            // picker's result.
            Sql("INSERT INTO tblJournalTemplateHeaders (No, Narrative) VALUES (1, 'Payroll'), (2, 'Accruals')");
            int accruals = Convert.ToInt32(Sql("SELECT ID FROM tblJournalTemplateHeaders WHERE Narrative = 'Accruals'"));

            // Select_Template_Description makes the picker start on that template, and answering
            // Select keeps it.
            var picker = new frmSelectJournalTemplate { Select_Template_Description = "Accruals" };
            using (DialogWatch watch = new DialogWatch(f => "Select"))
            {
                picker.ShowDialog();
            }
            Assert.Equal(accruals, picker.templateID);

            var cancelled = new frmSelectJournalTemplate();
            using (DialogWatch watch = new DialogWatch(f => "Cancel"))
            {
                cancelled.ShowDialog();
            }
            // Cancel leaves templateID at 0.
            Assert.Equal(0, cancelled.templateID);
        }

        // ------------------------------------------------------------------ delivery-note links

        [Fact]
        public void ADeliveryNoteLinkIsCountedForItsRequiredDeliveryOnly()
        {
            // This is XPO's default session; the objects below are built without a session, so
            // they save through it.
            var session = Session.DefaultSession;
            var first = new Database_Objects.tblPurchaseOrderRequiredDeliveries { POD_ID = 1, Qty = 5 };
            first.Save();
            // Both required deliveries sit on the same POD_ID, so the count has to tell them apart
            // by their own IDs rather than by the order line.
            var second = new Database_Objects.tblPurchaseOrderRequiredDeliveries { POD_ID = 1, Qty = 3 };
            second.Save();
            var note = new Database_Objects.tblPurchaseOrderDeliveryNoteDetails { POD_ID = 1, Qty_Received = 5, Delivery_Note_No = "DN1" };
            note.Save();

            // Only the first required delivery is linked to the note.
            frmPurchasing.PurchasingHelpers.RequiredDeliveryDeliveryNoteHelpers.CreatePurchaseOrderRequiredDeliveryDeliveryNoteLink(first, note, session);

            Assert.Equal(1, frmPurchasing.PurchasingHelpers.RequiredDeliveryDeliveryNoteHelpers.GetLinkedDeliveryNoteCount(first, session));
            Assert.Equal(0, frmPurchasing.PurchasingHelpers.RequiredDeliveryDeliveryNoteHelpers.GetLinkedDeliveryNoteCount(second, session));
            // The query uses the link table's column names exactly as the schema spells them.
            Assert.Equal(note.ID, Convert.ToInt32(Sql("SELECT DeliveryNote FROM tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails WHERE RequieredDelivery = @p0", first.ID)));
        }
    }
}
