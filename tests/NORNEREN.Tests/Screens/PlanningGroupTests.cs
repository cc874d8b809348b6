// Planning › Production Orders (frmProductionOrdersList) opened from the shell behind the login on a company database:
// list, loading tabs, search and filters; go to an order's routing; complete; manufacture qty; on hold / cancel;
// delete; split; menu and reset; routing closing and quantity; tools of an operation; product routing; route card and
// documents; summary and source; stages complete; delete from the routing; alternative routing; loading tabs; the
// shell's notification centre opening the order a notification is about; cost card; enquiries and orders; Calc Sub
// Prices; MFR link, add product, products by type; rework; alternative materials; print.
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraGrid.Views.Grid;
using NORNEREN.Common_Code;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    /// <summary>
    /// Tests the Planning production orders list and the routing window it opens, driving them from
    /// a shell that is logged in as a planner on a seeded database. The constructor seeds two work
    /// centres, product P2, orders 301, 302 and 303, and a single milling stage on order 301. The
    /// tests then reach the screens through shared helpers. OpenList and OpenRouting open the
    /// windows, Shown and Focus read and move the DevExpress grid's rows, Menu and Fill answer the
    /// dialogs a context menu raises, and Mistake shows one dialog on its own. Most tests compare
    /// the screen's state with rows read back through Sql.
    /// </summary>
    [Collection("Database")]
    public class PlanningGroupTests : IDisposable
    {
        /// <summary>
        /// The field initializer captures the connection string before NewCompany runs, and Dispose
        /// restores it.
        /// </summary>
        private readonly string saved = XpoDefault.ConnectionString;
        /// <summary>
        /// This is the id of the logged-in person. Tests reuse it to grant permissions and as the
        /// expected person responsible for a rework record.
        /// </summary>
        private readonly int planner;
        private frmShell shell;

        public PlanningGroupTests(SqlServerFixture server)
        {
            NewCompany(server);
            planner = Person("Pat", "Planner", true);
            // The planner gets a logon name here, as well as the personnel row.
            Sql("UPDATE tblPersonnel SET Logon_Name = 'pat' WHERE Personnel_ID = @p0", planner);
            // MILL's hourly rate of 40 drives all the routing costs below. BOM is the materials
            // centre and has a rate of 0.
            Sql("INSERT INTO tblWorkCentres (WC_Code, Sort_Code, Description, Hourly_Rate, Currently_Available) VALUES ('MILL', '01', 'Milling', 40, 1), ('BOM', '02', 'Materials', 0, 1)");
            // The product key joins code and issue as 'P2+A'. The product-routing tests look it up
            // by that key.
            Sql("INSERT INTO tblProducts (Product_Key, Product_Code, Issue_Level, Full_Description, Product_Type, Internal_Manufacture) VALUES ('P2+A', 'P2', 'A', 'Shaft', 'Assembly', 1)");
            // 301 open (10 off, one milling stage), 302 complete, 303 open and issued.
            Sql("SET IDENTITY_INSERT tblProductionOrderHeaders ON; INSERT INTO tblProductionOrderHeaders (PRO_ID, Product_Code, Issue_Level, Man_Qty, Qty_Complete, Start_Date, PROTo_Type, PROTo_ID, SO_ID, SO_Detail_ID, sub_PRO_ID, sub_PRO_Detail_ID, Complete, Cancelled, On_Hold, Issued, Stock_Build, TLA, Non_Productive_Description) VALUES "
                + "(301, 'P2', 'A', 10, 0, @p0, 'Company', 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0, ''), "
                + "(302, 'P3', 'B', 4, 4, @p0, 'Company', 0, 0, 0, 0, 0, 1, 0, 0, 0, 1, 0, 'Bracket'), "
                + "(303, 'P2', 'A', 6, 0, @p0, 'Company', 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 0, ''); SET IDENTITY_INSERT tblProductionOrderHeaders OFF", new DateTime(2024, 5, 1));
            // This is order 301's only stage. It takes 30/60 + 6 × 10/60 = 1.5 hours, which costs
            // 1.5 × 40 = 60, or 6.00 a unit for 10 off. These numbers recur through the tests.
            Sql("INSERT INTO tblProductionOrderRoutingRoutings (PRO_ID, Stage, Work_Center_ID, Description, Prog_Minutes, Set_Minutes, Run_Minutes, Hourly_Rate, Use_Routing, Alternative, Stage_Complete) VALUES (301, 1, 'MILL', 'Mill flats', 0, 30, 6, 40, 1, 0, 0)");
            shell = new frmShell();
            shell.Show();
            using (new DialogWatch())
            {
                // A new Session on the current connection loads the planner's personnel object by
                // key. Handing it to openAfterLogin takes the place of typing in the login.
                shell.openAfterLogin(new Session { ConnectionString = XpoDefault.ConnectionString }.GetObjectByKey<Database_Objects.tblPersonnel>(planner));
            }
        }

        public void Dispose()
        {
            shell.Dispose();
            XpoDefault.ConnectionString = saved;
        }

        // Planning › Production Orders, loaded.
        private Form OpenList()
        {
            using (new DialogWatch())
            {
                ((ToolStripMenuItem)((ToolStripMenuItem)shell.MainMenuStrip.Items["planningToolStripMenuItem"]).DropDownItems["productionOrdersToolStripMenuItem"]).PerformClick();
                // This waits until the list shows at least one order. Single fails the test if the
                // click opened more than one window.
                Pump(() => Shown(shell.MdiChildren.Single()).Length > 0);
            }
            return shell.MdiChildren.Single();
        }

        /// <summary>
        /// This returns the shown orders' PRO_IDs in display order, after the filters and the
        /// search have been applied.
        /// </summary>
        private static int[] Shown(Form list)
        {
            GridView view = Field<GridView>(list, "gridView1");
            // Row handles 0 to RowCount-1 are read in turn, so the array's order is the grid's
            // order. The asserts therefore also check the sort.
            return Enumerable.Range(0, view.RowCount).Select(i => Convert.ToInt32(view.GetRowCellValue(i, "PRO_ID"))).ToArray();
        }

        // Types into the search bar and presses Enter.
        private static void Search(Form list, string typed)
        {
            // The search bar is reached by reflection: its Control property is read, and that
            // control holds exactly one TextBox.
            Control bar = Field<object>(list, "searchBar").GetType().GetProperty("Control").GetValue(Field<object>(list, "searchBar")) as Control;
            TextBox box = bar.Controls.OfType<TextBox>().Single();
            box.Text = typed;
            // Enter goes to the box's protected OnKeyDown through reflection, and virtual dispatch
            // runs the box's own handler.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
            // The condition is never true, so this only lets the search run for 300 ms.
            Pump(() => false, 300);
        }

        private static void Focus(Form list, int proId)
        {
            GridView view = Field<GridView>(list, "gridView1");
            // Because Shown reads handles in order, an order's index in that array is also its row
            // handle.
            view.FocusedRowHandle = Array.IndexOf(Shown(list), proId);
        }

        // Clicks a menu item of the list's context menu while answering its dialogs; answer is asked once per window.
        private static DialogWatch Menu(Form list, string item, Func<Form, string> answer = null)
        {
            ContextMenuStrip menu = Field<ContextMenuStrip>(list, "contextMenuStrip1");
            // Without an answer every window gets null, meaning no answer. Once limits the answer
            // to the first time each window is asked.
            DialogWatch watch = new DialogWatch(Once(answer ?? (f => null)));
            ((ToolStripMenuItem)menu.Items[item]).PerformClick();
            Pump(() => false, 300);
            // The watch is disposed before it is returned, so its Closed list is complete by the
            // time a caller reads it.
            watch.Dispose();
            return watch;
        }

        private static Func<Form, string> Once(Func<Form, string> answer)
        {
            var asked = new System.Collections.Generic.HashSet<Form>();
            // HashSet.Add returns false for a window that was already asked, so that window then
            // gets null.
            return f => asked.Add(f) ? answer(f) : null;
        }

        /// <summary>
        /// This builds an answer that fills one box and presses one button on windows of the given
        /// type.
        /// </summary>
        private static Func<Form, string> Fill(string type, string box, string value, string button)
        {
            return f =>
            {
                if (f.GetType().Name != type)
                {
                    // Every message box of any other kind is answered Yes, which accepts the
                    // confirmations these actions raise. All other windows get null.
                    return f.GetType().Name == "MessageBoxForm" ? "Yes" : null;
                }
                Field<TextBox>(f, box).Text = value;
                return button;
            };
        }

        // The window's client area, each visible control drawn in place (Mono draws a form without its children).
        private static void Shot(Form screen, string name)
        {
            using (Bitmap bitmap = new Bitmap(screen.ClientSize.Width, screen.ClientSize.Height))
            {
                // Index 0 of a Controls collection is the front of the z-order. Drawing in reverse
                // paints from the back, so front controls end up on top.
                foreach (Control child in screen.Controls.Cast<Control>().Reverse())
                {
                    Draw(screen, child, bitmap);
                }
                bitmap.Save("/tmp/Planning-" + name + ".png", ImageFormat.Png);
            }
        }

        private static void Draw(Form screen, Control control, Bitmap bitmap)
        {
            // Hidden controls are skipped, and so are zero-sized ones, since a Bitmap cannot be
            // made with a width or height of 0.
            if (!control.Visible || control.Width <= 0 || control.Height <= 0)
            {
                return;
            }
            using (Bitmap part = new Bitmap(control.Width, control.Height))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                control.DrawToBitmap(part, new Rectangle(0, 0, control.Width, control.Height));
                // The control's origin is mapped through screen coordinates into the form's client
                // area, so a nested child lands where it really sits.
                g.DrawImage(part, screen.PointToClient(control.PointToScreen(Point.Empty)));
            }
            // Children are drawn after their parent so that they cover it.
            foreach (Control child in control.Controls.Cast<Control>().Reverse())
            {
                Draw(screen, child, bitmap);
            }
        }

        // Shows a dialog of the screen on its own, fills one box and presses a button, closing what it raises.
        private static string Mistake(Form dialog, string box, string value, string button)
        {
            // The dialog is disposed when the call ends, and the watch answers anything it raises.
            using (dialog)
            using (DialogWatch watch = new DialogWatch())
            {
                dialog.Show();
                Field<TextBox>(dialog, box).Text = value;
                Field<Button>(dialog, button).PerformClick();
                Pump(() => false, 300);
                return Words(watch);
            }
        }

        private static string Words(DialogWatch watch)
        {
            // The words of every closed window are joined with " / ", and the tests look for one
            // message inside the result.
            return string.Join(" / ", watch.Closed.Select(c => c.Words));
        }


        [Fact]
        public void ListShowsOpenOrdersNewestFirstAndSearchesAndFilters()
        {
            Form list = OpenList();
            Assert.Equal("Planning - Production Orders", list.Text);
            // Completed order 302 is hidden by default, and the rest are shown newest first.
            Assert.Equal(new[] { 303, 301 }, Shown(list));
            // Row 1 is order 301, and its description comes from product P2.
            Assert.Equal("Shaft", Field<GridView>(list, "gridView1").GetRowCellValue(1, "Full_Description"));
            Shot(list, "list");

            // Hiding issued orders removes 303, the only order that is issued.
            Field<CheckBox>(list, "cbHideIssued").Checked = true;
            Pump(() => false, 200);
            Assert.Equal(new[] { 301 }, Shown(list));
            Field<CheckBox>(list, "cbHideIssued").Checked = false;
            Field<CheckBox>(list, "cbHideCompleted").Checked = false;
            Pump(() => false, 200);
            // With both filters off, all three orders are listed.
            Assert.Equal(new[] { 303, 302, 301 }, Shown(list));

            // The part: prefix limits the search to the part code, and only 302 is for P3.
            Search(list, "part:P3");
            Assert.Equal(new[] { 302 }, Shown(list));
            // Order 302 carries 'Bracket' only as its non-productive description, which the plain
            // search covers.
            Search(list, "bracket");
            Assert.Equal(new[] { 302 }, Shown(list));
            Search(list, "301");
            Assert.Equal(new[] { 301 }, Shown(list));
            // The count line uses the singular for one order.
            Assert.Equal("1 production order", Field<LinkLabel>(list, "lnkSearchInfo").Text);

            // A misspelt word finds nothing and offers the word the scope holds.
            Search(list, "shaff");
            Assert.Empty(Shown(list));
            LinkLabel didYouMean = Field<LinkLabel>(list, "lnkDidYouMean");
            // This waits until the suggestion label turns visible.
            Pump(() => didYouMean.Visible);
            Assert.Equal("Did you mean: Shaft?", didYouMean.Text);
            // The link handler is called directly with the label as sender and null event
            // arguments.
            CallOn(list, "lnkDidYouMean_LinkClicked", didYouMean, null);
            Pump(() => false, 200);
            // Following the suggestion searches for the right word. Orders 303 and 301 are both
            // for P2, Shaft, and 302 is for P3.
            Assert.Equal(new[] { 303, 301 }, Shown(list));
        }

        [Fact]
        public void LoadingTabsShowTheOpenOperationHours()
        {
            Form list = OpenList();
            TabControl tabs = Field<TabControl>(list, "tabControl1");
            tabs.SelectedTab = Field<TabPage>(list, "tpLoadingByWC");
            Pump(() => false, 300);
            ucLoadingByWorkCentre byWorkCentre = Field<TabPage>(list, "tpLoadingByWC").Controls.OfType<ucLoadingByWorkCentre>().Single();
            byWorkCentre.cbWorkCentre.SelectedItem = "MILL";
            // Order 301 holds the only routing stage in the seed data, so it has the only
            // operation on MILL.
            Assert.Equal(301, Convert.ToInt32(byWorkCentre.dtOperations.Rows.Cast<DataRow>().Single()["PRO_ID"]));
            // This is the seeded stage's 1.5 hours.
            Assert.Equal("1 operations, 1.50 hours", byWorkCentre.lblTotal.Text);

            tabs.SelectedTab = Field<TabPage>(list, "tpShopFloorLoading");
            Pump(() => false, 300);
            DataRow mill = Field<TabPage>(list, "tpShopFloorLoading").Controls.OfType<ucShopFloorLoading>().Single().dtLoading.Rows.Cast<DataRow>().Single();
            Assert.Equal("MILL", mill["Work_Centre"]);
            // The hours are compared to 3 decimal places.
            Assert.Equal(1.5, Convert.ToDouble(mill["Hours"]), 3);
        }

        // Loading by category lists the issued orders' open stages of the ticked categories.

        [Fact]
        public void LoadingByCategoryListsIssuedOrdersOfTheTickedCategories()
        {
            // Only MILL gets a category, so it is the work centre the tab can list.
            Sql("UPDATE tblWorkCentres SET Category = 'Machining' WHERE WC_Code = 'MILL'");
            // Order 303, for 6 off, gets an open turning stage of its own. Order 303 is the issued
            // one.
            Sql("INSERT INTO tblProductionOrderRoutingRoutings (PRO_ID, Stage, Work_Center_ID, Description, Prog_Minutes, Set_Minutes, Run_Minutes, Hourly_Rate, Use_Routing, Alternative, Stage_Complete, Qty_Complete) VALUES (303, 1, 'MILL', 'Turn', 0, 10, 5, 40, 1, 0, 0, 0)");
            Form list = OpenList();
            UserControl byCategory = LoadingByCategory(list);
            DataTable rows = Field<DataTable>(byCategory, "dtLBWCRouting");
            // Distinct collapses the stages to order numbers, and 301 stays out because it is not
            // issued.
            Assert.Equal(new[] { 303 }, rows.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["PRO_ID"])).Distinct().ToArray());

            // Double-clicking the order number opens its routing.
            DataGridView grid = Field<DataGridView>(byCategory, "dgvProductRouting");
            grid.CurrentCell = grid.Rows[0].Cells["PRO_ID2"];
            using (new DialogWatch())
            {
                // OnCellDoubleClick is protected, so it is invoked by reflection with the current
                // cell's column on row 0.
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, 0) });
                Pump(() => shell.MdiChildren.Length == 2);
            }
            // The routing window that opened records the order it shows in headerID.
            Assert.Equal(303, Field<int>(shell.MdiChildren.Single(f => f != list), "headerID"));

            // Print writes the listed stages under one print id and shows the report of that print.
            using (DialogWatch watch = new DialogWatch())
            {
                Field<Button>(byCategory, "btnPrint").PerformClick();
                // Distinct is used because a window can appear more than once in Closed.
                Form viewer = watch.Closed.Select(c => c.Window).OfType<frmReportViewer>().Distinct().Single();
                // The report's selection formula must name the print id written to the print
                // table. The assert reads that id back from the table.
                Assert.Equal("{tblLoadingByWorkCentrePrintData.Print_ID} = '" + Sql("SELECT Print_ID FROM tblLoadingByWorkCentrePrintData") + "'", Field<string>(viewer, "selectionFormula"));
            }
            // The print row holds the stage's description and the order's quantity of 6.
            Assert.Equal("Turn 6", Sql("SELECT Description + ' ' + CAST(Man_Qty AS nvarchar) FROM tblLoadingByWorkCentrePrintData WHERE PRO_ID = 303 AND Work_Centre = 'MILL'"));
        }

        // A stage after a complete one that has no calculated start date is listed with the current stages.

        [Fact]
        public void LoadingByCategoryListsAStageWithoutAStartDate()
        {
            Sql("UPDATE tblWorkCentres SET Category = 'Machining' WHERE WC_Code = 'MILL'");
            // Stage 1 is complete, with all 6 done, and stage 2 is still open.
            Sql("INSERT INTO tblProductionOrderRoutingRoutings (PRO_ID, Stage, Work_Center_ID, Description, Prog_Minutes, Set_Minutes, Run_Minutes, Hourly_Rate, Use_Routing, Alternative, Stage_Complete, Qty_Complete) VALUES (303, 1, 'MILL', 'Turn', 0, 10, 5, 40, 1, 0, 1, 6), (303, 2, 'MILL', 'Drill', 0, 10, 5, 40, 1, 0, 0, 0)");
            UserControl byCategory = LoadingByCategory(OpenList());
            // The complete stage is left out. The open drilling stage is listed with status 1.
            Assert.Equal(new[] { "Drill 1" }, Field<DataTable>(byCategory, "dtLBWCRouting").Rows.Cast<DataRow>().Select(r => r["Description"] + " " + r["Status_Code"]));
        }

        // A stage after an incomplete first stage, with no BOM stage before it, waits on the stage just before (status 2).

        [Fact]
        public void LoadingByCategoryListsAStageAfterAnIncompleteFirstStageAsAwaitingIt()
        {
            Sql("UPDATE tblWorkCentres SET Category = 'Machining' WHERE WC_Code = 'MILL'");
            // Both stages are open and neither is complete.
            Sql("INSERT INTO tblProductionOrderRoutingRoutings (PRO_ID, Stage, Work_Center_ID, Description, Prog_Minutes, Set_Minutes, Run_Minutes, Hourly_Rate, Use_Routing, Alternative, Stage_Complete, Qty_Complete) VALUES (303, 1, 'MILL', 'Turn', 0, 10, 5, 40, 1, 0, 0, 0), (303, 2, 'MILL', 'Drill', 0, 10, 5, 40, 1, 0, 0, 0)");
            UserControl byCategory = LoadingByCategory(OpenList());
            Assert.Contains("Drill 2", Field<DataTable>(byCategory, "dtLBWCRouting").Rows.Cast<DataRow>().Select(r => r["Description"] + " " + r["Status_Code"]));
        }

        // A BOM stage with the same number as the routing stage before (or two before) counts as that routing stage.

        [Fact]
        public void LoadingByCategoryCountsABomOnTheSameStageAsTheRoutingStage()
        {
            Sql("UPDATE tblWorkCentres SET Category = 'Machining' WHERE WC_Code = 'MILL'");
            // Three turning stages follow one another here, and the BOM row on stage 1 below is
            // already complete.
            Sql("INSERT INTO tblProductionOrderRoutingRoutings (PRO_ID, Stage, Work_Center_ID, Description, Prog_Minutes, Set_Minutes, Run_Minutes, Hourly_Rate, Use_Routing, Alternative, Stage_Complete, Qty_Complete) VALUES (303, 1, 'MILL', 'Turn', 0, 10, 5, 40, 1, 0, 0, 0), (303, 2, 'MILL', 'Drill', 0, 10, 5, 40, 1, 0, 0, 0), (303, 3, 'MILL', 'Tap', 0, 10, 5, 40, 1, 0, 0, 0)");
            Sql("INSERT INTO tblProductionOrderRoutingBOMs (PRO_ID, Routing_Stage, Work_Center_ID, Req_Product_Code, Req_Product_Description, Req_Product_Qty, Alternative, Complete) VALUES (303, 1, 'BOM', 'BAR', 'Bar', 1, 0, 1)");
            UserControl byCategory = LoadingByCategory(OpenList());
            var shown = Field<DataTable>(byCategory, "dtLBWCRouting").Rows.Cast<DataRow>().Select(r => r["Description"] + " " + r["Status_Code"]).ToList();
            // With the BOM counted as stage 1, the drilling stage gets status 2, and the tapping
            // stage gets 3 below.
            Assert.Contains("Drill 2", shown);
            Assert.Contains("Tap 3", shown);
        }


        [Fact]
        public void GoToOrderOpensItsRoutingWhoseSummaryTotalsTheStages()
        {
            Form list = OpenList();
            // Order 999 does not exist.
            using (DialogWatch watch = new DialogWatch(Once(Fill("frmSimpleTextInput", "txtText", "999", "OK"))))
            {
                Field<Button>(list, "btnGotoPO").PerformClick();
                Pump(() => false, 300);
                Assert.Contains("Production Order does not exist!", Words(watch));
            }
            // A number typed with letters is reported as not existing.
            using (DialogWatch watch = new DialogWatch(Once(Fill("frmSimpleTextInput", "txtText", "PRO-301", "OK"))))
            {
                Field<Button>(list, "btnGotoPO").PerformClick();
                Pump(() => false, 300);
                Assert.Contains("Production Order does not exist!", Words(watch));
            }
            // Neither wrong number opened a routing window next to the list.
            Assert.Single(shell.MdiChildren);

            using (new DialogWatch(Once(Fill("frmSimpleTextInput", "txtText", "301", "OK"))))
            {
                Field<Button>(list, "btnGotoPO").PerformClick();
                // This waits until the routing window opens as a second MDI child.
                Pump(() => shell.MdiChildren.Length == 2);
            }
            Form routing = shell.MdiChildren.Single(f => f != list);
            // The routing window gets 500 ms to finish loading.
            Pump(() => false, 500);
            Assert.Equal("P2", Field<TextBox>(routing, "txtPartNo").Text);
            Shot(routing, "routing");

            using (DialogWatch watch = new DialogWatch())
            {
                // The button opens the route card summary, as the next test shows.
                Field<Button>(routing, "button4").PerformClick();
                Pump(() => false, 300);
                // One stage gives 1.5 hours and 60.00, which for 10 off is 6.00 a unit.
                Assert.Contains("Total Hours: 1.50    Total Cost: 60.00    Unit Cost: 6.00", Words(watch));
            }
        }

        // The route card summary shows each line's hours and cost as the routing screen has them.

        [Fact]
        public void RouteCardSummaryShowsTheRoutingScreensFiguresOfEachLine()
        {
            // Order 301 gets an assembly stage: 15/60 + 3 × 10/60 = 0.75 hours, at 30 an hour that
            // is 22.50. Order 303 gets turning: 15 × 6/60 = 1.5 hours, which is 60.00.
            Sql("INSERT INTO tblProductionOrderRoutingRoutings (PRO_ID, Stage, Work_Center_ID, Description, Prog_Minutes, Set_Minutes, Run_Minutes, Hourly_Rate, Use_Routing, Alternative, Stage_Complete) VALUES (301, 2, 'ASM', 'Assemble', 0, 15, 3, 30, 1, 0, 0), (303, 1, 'MILL', 'Turn', 0, 0, 15, 40, 1, 0, 0)");
            // On order 301 the bolts cost 2 × 3.5 × 1.2 × 10 = 84, which gives 60 + 22.5 + 84 =
            // 166.50. On order 303 the bar adds 40 to its 60, which gives 100/6 = 16.67.
            Sql("INSERT INTO tblProductionOrderRoutingBOMs (PRO_ID, Routing_Stage, Work_Center_ID, Req_Product_Code, Req_Product_Description, Req_Product_Qty, Cost_Price, Percent_Mark_Up, Carriage_Price, Nominal_ID, Alternative) VALUES (301, 3, 'BOM', 'BOLT-M8', 'Bolt', 2, 3.5, 20, 0, '5000', 0), (303, 2, 'BOM', 'BAR', 'Bar', 1, 5, 0, 10, '5000', 0)");
            Form list = OpenList();
            foreach (var order in new[] { Tuple.Create(301, "Total Hours: 2.25    Total Cost: 166.50    Unit Cost: 16.65"), Tuple.Create(303, "Total Hours: 1.50    Total Cost: 100.00    Unit Cost: 16.67") })
            {
                Form routing = OpenRouting(list, order.Item1);
                GridView view = Field<GridView>(routing, "gridView1");
                // Each line's stage, hours and cost are read from the routing grid. A line with no
                // hours counts as 0.
                var shown = Enumerable.Range(0, view.RowCount).Select(i => Tuple.Create(Convert.ToInt32(view.GetRowCellValue(i, "Stage")),
                    Math.Round(Convert.ToDouble(view.GetRowCellValue(i, "Total_Hours") as double? ?? 0), 2), Math.Round(Convert.ToDouble(view.GetRowCellValue(i, "Total_Cost")), 2))).OrderBy(t => t.Item1);
                using (DialogWatch watch = new DialogWatch())
                {
                    Field<Button>(routing, "button4").PerformClick();
                    Pump(() => false, 300);
                    frmRouteCardSummary2 summary = watch.Closed.Select(c => c.Window).OfType<frmRouteCardSummary2>().Single();
                    // Both sides are sorted by stage, so only the figures themselves are compared.
                    Assert.Equal(shown, summary.dtSummary.Rows.Cast<DataRow>().Select(r => Tuple.Create((int)r["Stage"], (double)r["Hours"], (double)r["Cost"])).OrderBy(t => t.Item1));
                    Assert.Equal(order.Item2, summary.lblTotals.Text);
                }
                using (new DialogWatch())
                {
                    routing.Close();
                    // This waits until the routing window has closed, so the next order's window
                    // is opened alone.
                    Pump(() => routing.IsDisposed);
                }
            }
        }

        // The tools of an operation are kept and shown on its line.

        [Fact]
        public void ToolsChosenForAnOperationAreSavedAndShownOnTheLine()
        {
            // A tool of another order's routing, which is not shown on this line.
            Sql("INSERT INTO tblTools_PRORoutings (Routing_ID, Tool_No) VALUES (-1, 'X9')");
            Form list = OpenList();
            using (new DialogWatch(Once(Fill("frmSimpleTextInput", "txtText", "301", "OK"))))
            {
                Field<Button>(list, "btnGotoPO").PerformClick();
                Pump(() => shell.MdiChildren.Length == 2);
            }
            Form routing = shell.MdiChildren.Single(f => f != list);
            Pump(() => false, 500);
            GridView view = Field<GridView>(routing, "gridView1");
            // The milling line is focused by its work centre rather than by its position.
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(i => Convert.ToString(view.GetRowCellValue(i, "Work_Centre")) == "MILL");
            // With the tool column focused, the double-click opens the tool picker.
            view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(routing, "combiToolNo");
            using (new DialogWatch(Once(f =>
            {
                if (f is frmSelectRoutingTools)
                {
                    DataTable tools = Field<DataTable>(f, "dtTools");
                    // Two tools are added straight to the picker's table.
                    tools.Rows.Add(DBNull.Value, "T12", "");
                    tools.Rows.Add(DBNull.Value, "T40", "");
                }
                return null;
            })))
            {
                // The grid's double-click handler is called directly with the view as sender.
                CallOn(routing, "gridView1_DoubleClick", view, EventArgs.Empty);
                Pump(() => false, 300);
            }
            int routingId = Convert.ToInt32(Sql("SELECT Routing_ID FROM tblProductionOrderRoutingRoutings WHERE PRO_ID = 301"));
            // Only the two new tools are stored under this routing id, so tool X9 under -1 is not
            // counted.
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblTools_PRORoutings WHERE Routing_ID = @p0", routingId)));
            // The line shows its tools joined with '/', and the same text is stored on the stage.
            Assert.Equal("T12/T40", view.GetFocusedRowCellValue("Tool_No"));
            Assert.Equal("T12/T40", Sql("SELECT Tool_No FROM tblProductionOrderRoutingRoutings WHERE Routing_ID = @p0", routingId));
        }


        [Fact]
        public void HeaderEditsChangeTheOrderAndDoubleClickOpensItsRouting()
        {
            Form list = OpenList();
            Focus(list, 301);
            // The issue level of order 301 is changed to B.
            Menu(list, "changeIssueLevelToolStripMenuItem", Fill("frmSimpleTextInput", "txtText", "B", "OK"));
            Assert.Equal("B", Sql("SELECT Issue_Level FROM tblProductionOrderHeaders WHERE PRO_ID = 301"));
            Assert.Equal("B", Field<GridView>(list, "gridView1").GetFocusedRowCellValue("Issue_Level"));
            // An empty answer changes nothing.
            Menu(list, "changeIssueLevelToolStripMenuItem", Fill("frmSimpleTextInput", "txtText", "", "OK"));
            // The empty answer left B in place.
            Assert.Equal("B", Sql("SELECT Issue_Level FROM tblProductionOrderHeaders WHERE PRO_ID = 301"));

            Menu(list, "setAsTopLevelAssemblyTLAToolStripMenuItem");
            Assert.Equal(true, Sql("SELECT TLA FROM tblProductionOrderHeaders WHERE PRO_ID = 301"));
            Focus(list, 301);
            Menu(list, "setAsSOBuildToolStripMenuItem");
            // The menu clears the stock-build flag, which was seeded as 1.
            Assert.Equal(false, Sql("SELECT Stock_Build FROM tblProductionOrderHeaders WHERE PRO_ID = 301"));

            Focus(list, 303);
            GridView view = Field<GridView>(list, "gridView1");
            // Focusing the PRO_ID column makes the double-click open the order's routing.
            view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(list, "PRO_ID");
            using (new DialogWatch())
            {
                CallOn(list, "gridView1_DoubleClick", view, EventArgs.Empty);
                Pump(() => shell.MdiChildren.Length == 2);
            }
            Assert.Equal(303, Field<int>(shell.MdiChildren.Single(f => f != list), "headerID"));
        }


        [Fact]
        public void ANewStartDateIsSavedAndTheStagesReplannedFromIt()
        {
            Form list = OpenList();
            Focus(list, 301);
            Menu(list, "updateStartDateForStockBuildsToolStripMenuItem", f =>
            {
                if (f is frmStock.frmEnterNewStartDate)
                {
                    // The date is set in the picker before Set Start Date is pressed.
                    Field<DateTimePicker>(f, "autoDateTimePicker1").Value = new DateTime(2024, 6, 3);
                    return "Set Start Date";
                }
                return null;
            });
            Assert.Equal(new DateTime(2024, 6, 3), Convert.ToDateTime(Sql("SELECT Start_Date FROM tblProductionOrderHeaders WHERE PRO_ID = 301")).Date);
            // A start date was chosen, so the stock-build due date stays null.
            Assert.Equal(DBNull.Value, Sql("SELECT SB_Due_Date FROM tblProductionOrderHeaders WHERE PRO_ID = 301"));
            Assert.Equal(Convert.ToDateTime(Sql("SELECT Start_Date FROM tblProductionOrderHeaders WHERE PRO_ID = 301")).Date,
                Convert.ToDateTime(Field<GridView>(list, "gridView1").GetFocusedRowCellValue("Start_Date")).Date);
            // A calculated start date on the stage shows that the stages were replanned.
            Assert.NotEqual(DBNull.Value, Sql("SELECT Last_Calc_Start_Date FROM tblProductionOrderRoutingRoutings WHERE PRO_ID = 301"));
        }


        [Fact]
        public void CompletingAnOrderAsksTheQuantityMarksItAndBooksTheStock()
        {
            Form list = OpenList();
            Focus(list, 301);
            // The dialog is built on its own for order 301, loaded in a new Session. Pressing
            // Complete with an empty quantity is refused.
            Assert.Contains("Please enter the quantity made.", Mistake(new frmCompleteProductionOrder(new Session().GetObjectByKey<Database_Objects.tblProductionOrderHeaders>(301)), "txtQtyComplete", "", "btnComplete"));
            Assert.Equal(false, Sql("SELECT Complete FROM tblProductionOrderHeaders WHERE PRO_ID = 301"));

            // Order 301 is completed with 9 of its 10 made.
            Menu(list, "markSelectedProductionOrdersAsCompleteToolStripMenuItem", Fill("frmCompleteProductionOrder", "txtQtyComplete", "9", "Complete"));
            Assert.Equal(true, Sql("SELECT Complete FROM tblProductionOrderHeaders WHERE PRO_ID = 301"));
            Assert.Equal(9.0, Convert.ToDouble(Sql("SELECT Qty_Complete FROM tblProductionOrderHeaders WHERE PRO_ID = 301")));
            // The actual stock transactions booked by the order add up to the 9 that were made.
            Assert.Equal(9.0, Convert.ToDouble(Sql("SELECT SUM(Qty) FROM tblStockTransactions WHERE Sending_Object_Type = 'ProductionOrder' AND Sending_Object_ID = 301 AND State = 'Actual'")));

            // Completing the same order again is refused.
            Assert.Contains("already marked as complete", Words(Menu(list, "markSelectedProductionOrdersAsCompleteToolStripMenuItem")));
        }


        [Fact]
        public void ChangingTheManufactureQtyRefusesZeroAndSavesTheNewQty()
        {
            Form list = OpenList();
            Focus(list, 301);
            // The dialog is kept in a variable so that submitted can still be read after Mistake
            // has disposed it.
            frmChangeManufactureQty ask = new frmChangeManufactureQty();
            // A quantity of 0 is refused, and the stored 10 stays.
            Assert.Contains("greater than 0", Mistake(ask, "txtNewQty", "0", "btnSubmit"));
            Assert.False(ask.submitted);
            Assert.Equal(10.0, Convert.ToDouble(Sql("SELECT Man_Qty FROM tblProductionOrderHeaders WHERE PRO_ID = 301")));

            Menu(list, "changeManufactureQtyToolStripMenuItem", Fill("frmChangeManufactureQty", "txtNewQty", "12", "Submit"));
            Assert.Equal(12.0, Convert.ToDouble(Sql("SELECT Man_Qty FROM tblProductionOrderHeaders WHERE PRO_ID = 301")));
            // The list's row shows the new quantity of 12.
            Assert.Equal(12.0, Convert.ToDouble(Field<GridView>(list, "gridView1").GetFocusedRowCellValue("Man_Qty")));
        }


        [Fact]
        public void OnHoldAndCancelledToggleButACompleteOrderCannotBeCancelled()
        {
            Form list = OpenList();
            Focus(list, 301);
            // Putting the order on hold is confirmed with Yes.
            Menu(list, "markProductionOrderAsOnHoldToolStripMenuItem", f => "Yes");
            Assert.Equal(true, Sql("SELECT On_Hold FROM tblProductionOrderHeaders WHERE PRO_ID = 301"));
            // The second toggle is given no answer and takes the hold off.
            Menu(list, "markProductionOrderAsOnHoldToolStripMenuItem");
            Assert.Equal(false, Sql("SELECT On_Hold FROM tblProductionOrderHeaders WHERE PRO_ID = 301"));

            // Completed orders are shown so that 302 can be focused.
            Field<CheckBox>(list, "cbHideCompleted").Checked = false;
            Pump(() => false, 200);
            Focus(list, 302);
            Assert.Contains("can no longer be cancelled", Words(Menu(list, "toggleProductionOrderCancelledToolStripMenuItem", f => "Yes")));
            Assert.Equal(false, Sql("SELECT Cancelled FROM tblProductionOrderHeaders WHERE PRO_ID = 302"));
        }


        [Fact]
        public void DeletingOrdersNeedsThePermission()
        {
            Form list = OpenList();
            Focus(list, 303);
            // The focused row is also selected, so the delete has a selected order to work on.
            Field<GridView>(list, "gridView1").SelectRow(Field<GridView>(list, "gridView1").FocusedRowHandle);
            // Without the permission, order 303 is kept.
            Assert.Contains("do not have the Permission", Words(Menu(list, "deleteSelectedProductionOrdersToolStripMenuItem")));
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProductionOrderHeaders WHERE PRO_ID = 303")));

            // This grants E on every permission whose Object_Map names the delete handler.
            Sql("INSERT INTO tblPersonnelPermissions (Personnel_ID, Permission_ID, Permission_Value) SELECT @p0, Permission_ID, 'E' FROM tblPermissions WHERE Object_Map = 'deleteSelectedProductionOrdersToolStripMenuItem_Click'", planner);
            Menu(list, "deleteSelectedProductionOrdersToolStripMenuItem");
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProductionOrderHeaders WHERE PRO_ID = 303")));
            // Only the selected order 303 went, and 301 is still there.
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProductionOrderHeaders WHERE PRO_ID = 301")));
        }


        [Fact]
        public void SplittingMovesPartOfTheQuantityToACopyOfTheOrder()
        {
            Form list = OpenList();
            Focus(list, 301);
            // Splitting off all 10 of 10 is refused, because the split quantity must be less than
            // the order's quantity.
            Assert.Contains("less than 10", Mistake(new frmSplitProductionOrder(301), "txtSplitQty", "10", "btnSplit"));
            // The refused split created no order, so there are still three.
            Assert.Equal(3, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProductionOrderHeaders")));

            Menu(list, "splitProductionOrderToolStripMenuItem", Fill("frmSplitProductionOrder", "txtSplitQty", "4", "Split"));
            // The split order has the highest id.
            int split = Convert.ToInt32(Sql("SELECT MAX(PRO_ID) FROM tblProductionOrderHeaders"));
            // The original keeps 10 - 4 = 6.
            Assert.Equal(6.0, Convert.ToDouble(Sql("SELECT Man_Qty FROM tblProductionOrderHeaders WHERE PRO_ID = 301")));
            Assert.Equal(4.0, Convert.ToDouble(Sql("SELECT Man_Qty FROM tblProductionOrderHeaders WHERE PRO_ID = @p0", split)));
            // The copy records its source as PRO-301.
            Assert.Equal("PRO-301", Sql("SELECT Copied_From FROM tblProductionOrderHeaders WHERE PRO_ID = @p0", split));
            // The copy also got order 301's milling stage.
            Assert.Equal("MILL", Sql("SELECT Work_Center_ID FROM tblProductionOrderRoutingRoutings WHERE PRO_ID = @p0", split));
            Assert.Contains(split, Shown(list));
        }

        // The notification centre opens the routing of the order a notification names; a small number opens nothing.

        [Fact]
        public void TheNotificationCentreOpensTheOrderANotificationIsAbout()
        {
            // The reference "12" is a bare small number, so this notification opens no window.
            Notifications.Raise(Notifications.CategoryRework, Notifications.AudienceEverybody, "Rework on 12", "", "12");
            Notifications.Raise(Notifications.CategoryScrap, Notifications.AudienceEverybody, "Scrap on PRO 301", "", "PRO 301 op 10");
            ToolStripMenuItem centre = (ToolStripMenuItem)shell.MainMenuStrip.Items["notificationsToolStripMenuItem"];
            // A notification's menu item is found by the end of its text.
            Func<string, ToolStripMenuItem> row = words => centre.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text.EndsWith(words));
            // This waits until the centre counts both notifications.
            Pump(() => centre.Text == "Notifications (2)");
            using (new DialogWatch())
            {
                row("Rework on 12").PerformClick();
                Pump(() => false, 300);
            }
            Assert.Empty(shell.MdiChildren);
            // Clicking a notification takes it off the count, even when no window opens.
            Assert.Equal("Notifications (1)", centre.Text);

            using (new DialogWatch())
            {
                row("Scrap on PRO 301").PerformClick();
                Pump(() => shell.MdiChildren.Length == 1);
            }
            Assert.Equal(301, Field<int>(shell.MdiChildren.Single(), "headerID"));
            Assert.Equal("Notifications (0)", centre.Text);
        }

        // The 20-week loading puts the open stage's hours under its work centre (BOM, with no
        // capacity set, counts as none); a cell opens its detail.

        [Fact]
        public void TwentyWeekLoadingTotalsTheStageHoursAndOpensACellsDetail()
        {
            // MILL gets 37.5 hours a week on one machine.
            Sql("UPDATE tblWorkCentres SET Max_Capacity_Hours_Per_Machine_Per_Week = 37.5, Capacity = 1 WHERE WC_Code = 'MILL'");
            Form list = OpenList();
            Field<TabControl>(list, "tabControl1").SelectedTab = Field<TabPage>(list, "tp20WeekLoading");
            Pump(() => false, 300);
            // The 20-week loading control on the tab is the only one of its type.
            frmPlanning.uc20WeekLoading weeks = Field<TabPage>(list, "tp20WeekLoading").Controls.OfType<frmPlanning.uc20WeekLoading>().Single();
            DataGridView grid = Field<DataGridView>(weeks, "dgvRecords");
            DataGridViewRow mill = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["Work_Centre"].Value) == "MILL");
            Assert.Equal(1.5, Convert.ToDouble(mill.Cells["Total"].Value), 3);
            // The first week cell with hours is picked. The totals and capacity columns are
            // skipped.
            DataGridViewCell cell = mill.Cells.Cast<DataGridViewCell>().First(c => c.OwningColumn.Name != "Total" && c.OwningColumn.Name != "Weekly_Capacity" && c.Value is double && (double)c.Value > 0);
            grid.CurrentCell = cell;
            using (new DialogWatch())
            {
                // The double-click goes through reflection to the grid's protected
                // OnCellDoubleClick, on the chosen cell.
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(cell.ColumnIndex, cell.RowIndex) });
                Pump(() => shell.MdiChildren.Length == 2);
            }
            // A detail popup opened as a second window.
            Assert.Contains(shell.MdiChildren, f => f is frm20WeekLoadingDetailPopup);
        }

        // An empty week cell opens its detail, and the Week 21+ cell lists the stages from week 21 on.

        [Fact]
        public void TwentyWeekLoadingOpensAnEmptyCellAndTheWeek21PlusStages()
        {
            // A start 300 days ahead lies beyond 20 weeks, or 140 days, so the stage falls in the
            // Week 21+ column.
            Sql("INSERT INTO tblProductionOrderRoutingRoutings (PRO_ID, Stage, Work_Center_ID, Description, Prog_Minutes, Set_Minutes, Run_Minutes, Hourly_Rate, Use_Routing, Alternative, Stage_Complete, Last_Calc_Start_Date) VALUES (303, 2, 'MILL', 'Turn late', 0, 60, 0, 40, 1, 0, 0, @p0)", DateTime.Today.AddDays(300));
            Form list = OpenList();
            Field<TabControl>(list, "tabControl1").SelectedTab = Field<TabPage>(list, "tp20WeekLoading");
            Pump(() => false, 300);
            DataGridView grid = Field<DataGridView>(Field<TabPage>(list, "tp20WeekLoading").Controls.OfType<frmPlanning.uc20WeekLoading>().Single(), "dgvRecords");
            DataGridViewRow mill = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["Work_Centre"].Value) == "MILL");
            foreach (string week in new[] { "5", "21" })
            {
                // The column for week 5 is named Week_5, but the last one is named Week21.
                grid.CurrentCell = mill.Cells[week == "21" ? "Week21" : "Week_" + week];
                using (new DialogWatch())
                {
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, mill.Index) });
                    // This waits for the popup whose title ends with the week that was opened.
                    Pump(() => shell.MdiChildren.OfType<frm20WeekLoadingDetailPopup>().Any(f => f.Text.EndsWith("Week " + week)));
                }
            }
            Form week21 = shell.MdiChildren.OfType<frm20WeekLoadingDetailPopup>().Single(f => f.Text.EndsWith("Week 21"));
            // The Week 21+ popup lists only the late stage.
            Assert.Equal(new[] { "Turn late" }, ((DataTable)Field<DataGridView>(week21, "dgvOperations").DataSource).Rows.Cast<DataRow>().Select(r => r["Description"].ToString()));
        }

        // Marking the stages complete asks first; closing saves the header unless a material line lacks its nominal code.

        [Fact]
        public void StagesAreMarkedCompleteAndClosingSavesTheHeaderOnlyWithNominalCodes()
        {
            Form routing = OpenRouting(OpenList(), 301);
            // The confirmation is cancelled, so the stage stays open.
            using (new DialogWatch(Once(f => "Cancel")))
            {
                Field<Button>(routing, "btnMarkStagesComplete").PerformClick();
            }
            Assert.False(Convert.ToBoolean(Sql("SELECT Stage_Complete FROM tblProductionOrderRoutingRoutings WHERE PRO_ID = 301")));
            using (new DialogWatch(Once(f => "OK")))
            {
                Field<Button>(routing, "btnMarkStagesComplete").PerformClick();
            }
            Assert.True(Convert.ToBoolean(Sql("SELECT Stage_Complete FROM tblProductionOrderRoutingRoutings WHERE PRO_ID = 301")));

            // A new non-routing line is added with no nominal code.
            DataRow material = Field<DataTable>(routing, "dtCombi").Rows.Add();
            material["Routing"] = false;
            material["Work_Centre"] = "BOM";
            Field<TextBox>(routing, "txtExternalNotes").Text = "Deburr all edges";
            using (DialogWatch watch = new DialogWatch())
            {
                routing.Close();
                Pump(() => false, 300);
                Assert.Contains("Please make sure all non-routing lines have a Nominal Code set.", Words(watch));
            }
            // The refused close left the routing window open.
            Assert.False(routing.IsDisposed);
            // Deleting the line lets the next close save the header and go through.
            material.Delete();
            using (new DialogWatch())
            {
                routing.Close();
                Pump(() => routing.IsDisposed);
            }
            Assert.Equal("Deburr all edges", Sql("SELECT External_Notes FROM tblProductionOrderHeaders WHERE PRO_ID = 301"));
        }

        // Calc Sub Prices: an MFR material line takes its sub-order's cost per unit.

        [Fact]
        public void CalcSubPricesGivesTheMfrLineItsSubOrdersUnitCost()
        {
            // The MFR line starts with a cost of 0. SCOPE_IDENTITY returns its new BOM_ID.
            int mfr = Convert.ToInt32(Sql("INSERT INTO tblProductionOrderRoutingBOMs (PRO_ID, Routing_Stage, Work_Center_ID, Req_Product_Code, Req_Product_Description, Req_Product_Qty, Cost_Price, Alternative) VALUES (301, 2, 'MFR', 'P2', 'Sub shaft', 1, 0, 0); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            // Order 303 is made the sub-order of this MFR line.
            Sql("UPDATE tblProductionOrderHeaders SET sub_PRO_ID = 301, sub_PRO_Detail_ID = @p0 WHERE PRO_ID = 303", mfr);
            // Order 303's turning takes 15 × 6/60 = 1.5 hours, costing 60, which is 10 a unit for
            // 6 off.
            Sql("INSERT INTO tblProductionOrderRoutingRoutings (PRO_ID, Stage, Work_Center_ID, Description, Prog_Minutes, Set_Minutes, Run_Minutes, Hourly_Rate, Use_Routing, Alternative, Stage_Complete) VALUES (303, 1, 'MILL', 'Turn', 0, 0, 15, 40, 1, 0, 0)");
            Form routing = OpenRouting(OpenList(), 301);
            using (new DialogWatch())
            {
                Field<Button>(routing, "btnCalcSubPrices").PerformClick();
            }
            // The MFR line takes the sub-order's 10 a unit, both in the database and in the
            // window.
            Assert.Equal(10.0, Convert.ToDouble(Sql("SELECT Cost_Price FROM tblProductionOrderRoutingBOMs WHERE BOM_ID = @p0", mfr)), 4);
            Assert.Equal(10.0, Convert.ToDouble(Field<DataTable>(routing, "dtCombi").Rows.Cast<DataRow>().Single(r => r["Work_Centre"].ToString() == "MFR")["Cost_Price"]), 4);
        }

        // Link an MFR line: only an unlinked MFR line can be made the parent of the order typed in.

        [Fact]
        public void AnMfrLineBecomesTheParentOfTheOrderTypedInOnce()
        {
            int mfr = Convert.ToInt32(Sql("INSERT INTO tblProductionOrderRoutingBOMs (PRO_ID, Routing_Stage, Work_Center_ID, Req_Product_Code, Req_Product_Description, Req_Product_Qty, Alternative) VALUES (301, 2, 'MFR', 'P2', 'Sub shaft', 1, 0); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            Form routing = OpenRouting(OpenList(), 301);
            GridView view = Field<GridView>(routing, "gridView1");
            ToolStripMenuItem link = Field<ToolStripMenuItem>(routing, "linkToProductionOrderMakeParentToolStripMenuItem");
            Func<string, int> row = centre => Enumerable.Range(0, view.RowCount).Single(i => Convert.ToString(view.GetRowCellValue(i, "Work_Centre")) == centre);
            // A milling line is refused as a parent, because it is not MFR.
            view.FocusedRowHandle = row("MILL");
            using (DialogWatch watch = new DialogWatch())
            {
                link.PerformClick();
                Assert.Contains("it needs to be MFR", Words(watch));
            }
            view.FocusedRowHandle = row("MFR");
            using (new DialogWatch(Once(Fill("frmSimpleTextInput", "txtText", "303", "OK"))))
            {
                link.PerformClick();
            }
            // Order 303 now points at order 301 and at this MFR line.
            Assert.Equal("301 " + mfr, Sql("SELECT CAST(sub_PRO_ID AS nvarchar) + ' ' + CAST(sub_PRO_Detail_ID AS nvarchar) FROM tblProductionOrderHeaders WHERE PRO_ID = 303"));
            using (DialogWatch watch = new DialogWatch())
            {
                // Linking the same MFR line a second time is refused.
                link.PerformClick();
                Assert.Contains("MFR already linked", Words(watch));
            }
        }

        // Product code: a product chosen on an MFR line whose quantity is still empty fills the line.

        [Fact]
        public void AProductChosenOnAnMfrLineWithoutAQuantityFillsTheLine()
        {
            // This MFR line has no product and no quantity yet.
            Sql("INSERT INTO tblProductionOrderRoutingBOMs (PRO_ID, Routing_Stage, Work_Center_ID, Alternative) VALUES (301, 2, 'MFR', 0)");
            Form routing = OpenRouting(OpenList(), 301);
            GridView view = Field<GridView>(routing, "gridView1");
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(i => Convert.ToString(view.GetRowCellValue(i, "Work_Centre")) == "MFR");
            // The quantity cell emptied.
            view.SetFocusedRowCellValue("Req_Product_Qty", DBNull.Value);
            // The product code column is focused so that the double-click opens the product
            // search.
            view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(routing, "combiRequiredProductCode");
            using (new DialogWatch(Once(f =>
            {
                // The first window to open is the product search, and it is cast straight to that
                // type.
                frmSearchRalvimexProducts search = (frmSearchRalvimexProducts)f;
                search.dgvRecords.CurrentCell = search.dgvRecords.Rows[0].Cells["Product_Key"];
                return "Select";
            })))
            {
                CallOn(routing, "gridView1_DoubleClick", view, EventArgs.Empty);
            }
            // The line took the description Shaft from product P2.
            Assert.Equal("Shaft", view.GetFocusedRowCellValue("Description"));
        }

        // Add product to DB: a material line's product not yet in the products is added once.

        [Fact]
        public void AMaterialLinesProductIsAddedToTheProductsOnce()
        {
            // Product BAR at issue A is not yet in tblProducts.
            Sql("INSERT INTO tblProductionOrderRoutingBOMs (PRO_ID, Routing_Stage, Work_Center_ID, Req_Product_Code, Issue_Level, Req_Product_Description, Req_Product_Qty, Alternative) VALUES (301, 2, 'BOM', 'BAR', 'A', 'Bar 20mm', 1, 0)");
            Form routing = OpenRouting(OpenList(), 301);
            GridView view = Field<GridView>(routing, "gridView1");
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(i => Convert.ToString(view.GetRowCellValue(i, "Work_Centre")) == "BOM");
            ToolStripMenuItem add = Field<ToolStripMenuItem>(routing, "addProductToDatabaseToolStripMenuItem");
            // The new-product dialog is saved, and every other window is answered Yes.
            using (new DialogWatch(Once(f => f.GetType().Name == "frmNewProductFromLineItem" ? "Save" : "Yes")))
            {
                add.PerformClick();
            }
            // The new product's key joins its code and issue as 'BAR+A'.
            Assert.Equal("Bar 20mm", Sql("SELECT Full_Description FROM tblProducts WHERE Product_Key = 'BAR+A'"));
            using (DialogWatch watch = new DialogWatch())
            {
                add.PerformClick();
                // Adding the same product again is refused.
                Assert.Contains("Product already in DB!", Words(watch));
            }
        }

        // Products by type: a product picked from the type's list becomes the focused material line and is
        // saved; answering No keeps the line's own description.

        [Fact]
        public void AProductPickedByTypeReplacesTheMaterialLinesProduct()
        {
            Sql("INSERT INTO tblProductTypeSettings (Product_Type, Sort_No) VALUES ('Raw Material', 1)");
            // ROD at issue B is the only product of this type, so it is the first row of the
            // search.
            Sql("INSERT INTO tblProducts (Product_Key, Product_Code, Issue_Level, Full_Description, Product_Type) VALUES ('ROD+B', 'ROD', 'B', 'Rod 10mm', 'Raw Material')");
            Sql("INSERT INTO tblProductionOrderRoutingBOMs (PRO_ID, Routing_Stage, Work_Center_ID, Req_Product_Code, Issue_Level, Req_Product_Description, Req_Product_Qty, Alternative) VALUES (301, 2, 'BOM', 'BAR', 'A', 'Bar 20mm', 1, 0)");
            Form routing = OpenRouting(OpenList(), 301);
            GridView view = Field<GridView>(routing, "gridView1");
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(i => Convert.ToString(view.GetRowCellValue(i, "Work_Centre")) == "BOM");
            using (new DialogWatch(Once(f =>
            {
                // Any window other than the search is answered No, which keeps the line's own
                // description.
                if (!(f is frmSearchRalvimexProducts search))
                {
                    return "No";
                }
                search.dgvRecords.CurrentCell = search.dgvRecords.Rows[0].Cells["Product_Key"];
                return "Select";
            })))
            {
                Field<ToolStripMenuItem>(routing, "rawMaterialProductCodesToolStripMenuItem").DropDownItems["productsToolStripMenuItemRawMaterial"].PerformClick();
            }
            // The line takes ROD's code and issue B but keeps its description, Bar 20mm.
            Assert.Equal("ROD B Bar 20mm", Sql("SELECT Req_Product_Code + ' ' + Issue_Level + ' ' + Req_Product_Description FROM tblProductionOrderRoutingBOMs WHERE PRO_ID = 301"));
        }

        // A new manufacture quantity recosts the stages and is saved on closing.

        [Fact]
        public void ANewQuantityOnTheRoutingRecostsTheStagesAndIsSaved()
        {
            Form routing = OpenRouting(OpenList(), 301);
            Field<TextBox>(routing, "txtManQty").Text = "20";
            // For 20 off the stage takes 30/60 + 6 × 20/60 = 2.5 hours, which at 40 an hour is
            // 100.00.
            Assert.Equal("2.50", Field<TextBox>(routing, "txtCombiTotalHoursTotal").Text);
            Assert.Equal("100.00", Field<TextBox>(routing, "txtCombiTotal").Text);
            using (new DialogWatch())
            {
                routing.Close();
                Pump(() => routing.IsDisposed);
            }
            // Closing the window stored the new quantity.
            Assert.Equal(20.0, Convert.ToDouble(Sql("SELECT Man_Qty FROM tblProductionOrderHeaders WHERE PRO_ID = 301")));
        }

        // Deleting the order from its routing asks only when the shop floor has booked time on it.

        [Fact]
        public void DeletingTheOrderFromItsRoutingAsksWhenTheShopFloorBookedIt()
        {
            // A shop floor booking on stage 1 is what makes the delete ask for confirmation.
            Sql("INSERT INTO tblSFDCEntries (PRO_ID, Stage) VALUES (301, 1)");
            Form routing = OpenRouting(OpenList(), 301);
            using (DialogWatch watch = new DialogWatch(Once(f => "No")))
            {
                Field<ToolStripMenuItem>(routing, "deleteProductionOrderToolStripMenuItem").PerformClick();
                Assert.Contains("There are SFDC entries against this PRO ID", Words(watch));
            }
            // Answering No kept the order.
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProductionOrderHeaders WHERE PRO_ID = 301")));
            using (new DialogWatch(Once(f => "Yes")))
            {
                Field<ToolStripMenuItem>(routing, "deleteProductionOrderToolStripMenuItem").PerformClick();
                Pump(() => routing.IsDisposed);
            }
            Assert.True(routing.IsDisposed);
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProductionOrderHeaders WHERE PRO_ID = 301")));
            // The delete also removed the order's routing stages.
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProductionOrderRoutingRoutings WHERE PRO_ID = 301")));
        }

        // The routing replaces the product's own stages and, when asked, becomes its master.

        [Fact]
        public void UpdatingTheProductRoutingReplacesItsStagesWithTheOrders()
        {
            Sql("INSERT INTO tblProductRoutings (Product_ID, Stage, Work_Center_ID, Description) VALUES ('P2+A', 1, 'BOM', 'Old stage')");
            Form routing = OpenRouting(OpenList(), 301);
            using (new DialogWatch(Once(f => "No")))
            {
                Field<Button>(routing, "btnUpdateProductRouting").PerformClick();
            }
            // Answering No left the product's old stage in place.
            Assert.Equal("Old stage", Sql("SELECT Description FROM tblProductRoutings WHERE Product_ID = 'P2+A'"));
            using (DialogWatch watch = new DialogWatch(Once(f => "Yes")))
            {
                Field<Button>(routing, "btnUpdateProductRouting").PerformClick();
                Assert.Contains("Product Routing Updated!", Words(watch));
            }
            Assert.Equal("MILL Mill flats", Sql("SELECT Work_Center_ID + ' ' + Description FROM tblProductRoutings WHERE Product_ID = 'P2+A'"));
            // The product's routing is marked as the master.
            Assert.True(Convert.ToBoolean(Sql("SELECT Master_Routing FROM tblProducts WHERE Product_Key = 'P2+A'")));
            // The product records its source with spaces as "PRO - 301".
            Assert.Equal("PRO - 301", Sql("SELECT Copied_From FROM tblProducts WHERE Product_Key = 'P2+A'"));
        }

        // For a product not in the list, cancelling its creation copies no routing to the missing product.

        [Fact]
        public void UpdatingTheRoutingOfAProductNotCreatedCopiesNothing()
        {
            // Product P9 is not in tblProducts.
            Sql("UPDATE tblProductionOrderHeaders SET Product_Code = 'P9' WHERE PRO_ID = 301");
            Form routing = OpenRouting(OpenList(), 301);
            // The new-product dialog is given no answer, and every other window is answered Yes.
            using (new DialogWatch(f => f is frmStock.frmNewProductFromLineItem ? null : "Yes"))
            {
                Field<Button>(routing, "btnUpdateProductRouting").PerformClick();
            }
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM tblProductRoutings WHERE Product_ID = 'P9+A'"));
        }

        // The list's menu is refused in read-only mode; Reset Grid Styles opens a fresh list in place of this one.

        [Fact]
        public void TheListMenuIsRefusedReadOnlyAndResetReopensTheList()
        {
            Form list = OpenList();
            ContextMenuStrip menu = Field<ContextMenuStrip>(list, "contextMenuStrip1");
            ((frmPlanning.frmProductionOrdersList)list).readOnlyMode = true;
            menu.Show(list, Point.Empty);
            // In read-only mode the menu does not open.
            Assert.False(menu.Visible);
            ((frmPlanning.frmProductionOrdersList)list).readOnlyMode = false;
            menu.Show(list, Point.Empty);
            Assert.True(menu.Visible);
            menu.Close();

            DialogWatch watch = Menu(list, "resetGridStylesToolStripMenuItem");
            // A different production orders list window opened, and the original list window was
            // disposed.
            Assert.Contains(watch.Closed, c => c.Window is frmPlanning.frmProductionOrdersList && c.Window != list);
            Assert.True(list.IsDisposed);
        }

        // The route card prints only once the routing is checked; its lines go to the print table and the card can be marked issued.

        [Fact]
        public void TheRouteCardPrintsOnceCheckedAndMarksTheOrderIssued()
        {
            Form routing = OpenRouting(OpenList(), 301);
            using (DialogWatch watch = new DialogWatch())
            {
                // Printing an unchecked routing is refused.
                Field<Button>(routing, "btnPrintRouteCard").PerformClick();
                Assert.Contains("Please mark routing as 'checked' before printing a Route Card.", Words(watch));
            }
            Field<CheckBox>(routing, "cbChecked").Checked = true;
            // The question that follows the print is answered Yes, which marks order 301 as
            // issued.
            using (DialogWatch watch = new DialogWatch(Once(f => "Yes")))
            {
                Field<Button>(routing, "btnPrintRouteCard").PerformClick();
                Assert.Contains(watch.Closed, c => c.Window.GetType().Name == "frmReportViewer");
            }
            // The stage went to the route card's print table.
            Assert.Equal("Mill flats", Sql("SELECT Description FROM tblRouteCardPrintData WHERE PRO_ID = 301"));
            Assert.True(Convert.ToBoolean(Sql("SELECT Issued FROM tblProductionOrderHeaders WHERE PRO_ID = 301")));
        }

        // An order copied from another opens that order's routing.

        [Fact]
        public void TheCopiedFromButtonOpensTheSourceOrder()
        {
            // Order 303 is recorded as copied from order 301.
            Sql("UPDATE tblProductionOrderHeaders SET Copied_From = 'PRO-301' WHERE PRO_ID = 303");
            Form routing = OpenRouting(OpenList(), 303);
            using (DialogWatch watch = new DialogWatch())
            {
                Field<Button>(routing, "button3").PerformClick();
                // The source order's routing window opens with 301 in its headerID.
                Assert.Equal(301, Field<int>(watch.Closed.Select(c => c.Window).OfType<frmPlanning.frmProductionOrderRouting2>().Single(), "headerID"));
            }
        }

        // Using an alternative operation of a stage makes it the stage's operation.

        [Fact]
        public void UsingAnAlternativeRoutingReplacesTheStagesOperation()
        {
            // Every work centre is marked as direct.
            Sql("UPDATE tblWorkCentres SET Direct = 1");
            // This adds an alternative operation for stage 1.
            Sql("INSERT INTO tblProductionOrderRoutingRoutings (PRO_ID, Stage, Work_Center_ID, Description, Prog_Minutes, Set_Minutes, Run_Minutes, Hourly_Rate, Use_Routing, Alternative, Stage_Complete) VALUES (301, 1, 'MILL', 'Mill on the second machine', 0, 10, 3, 40, 1, 1, 0)");
            GridView view = OnStageAlternatives("MILL", f =>
            {
                if (f is RalvimexCustomForms.frmAlternativeRoutings)
                {
                    DataGridView grid = Field<DataGridView>(f, "dgvProductRouting");
                    // The Use cell on row 0 is clicked through the grid's protected
                    // OnCellContentClick.
                    typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["Use"].Index, 0) });
                }
            });
            Assert.Equal("Mill on the second machine", Sql("SELECT Description FROM tblProductionOrderRoutingRoutings WHERE PRO_ID = 301 AND Stage = 1 AND Alternative = 0"));
            // The main and alternative operations swap places, so there are still only two rows.
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProductionOrderRoutingRoutings WHERE PRO_ID = 301")));
            Assert.Equal("Mill on the second machine", view.GetRowCellValue(Enumerable.Range(0, view.RowCount).Single(i => Convert.ToString(view.GetRowCellValue(i, "Work_Centre")) == "MILL"), "Description"));
        }

        // The cost grid under a stage's alternatives has a column a band, each quantity up to the highest
        // band's (4) costing (prog + set) x rate / 60 + run x rate / 60 x qty there (10 + 4 x qty on MILL, 20 + qty on
        // LASR), the cheaper of each row green.

        [Fact]
        public void TheAlternativeRoutingsCostEachBandAtEachQuantity()
        {
            // A laser centre at 60 an hour is added.
            Sql("INSERT INTO tblWorkCentres (WC_Code, Sort_Code, Description, Hourly_Rate, Currently_Available) VALUES ('LASR', '03', 'Laser', 60, 1); UPDATE tblWorkCentres SET Direct = 1");
            // Milling covers quantities 1 to 2 and the laser covers 3 to 4. Milling costs 15 ×
            // 40/60 = 10 plus 6 × 40/60 = 4 a piece. The laser costs 20 × 60/60 = 20 plus 1 ×
            // 60/60 = 1 a piece.
            Sql("INSERT INTO tblProductionOrderRoutingRoutings (PRO_ID, Stage, Work_Center_ID, Description, Prog_Minutes, Set_Minutes, Run_Minutes, Hourly_Rate, Eco_Qty_Low, Eco_Qty_High, Use_Routing, Alternative, Stage_Complete) "
                + "VALUES (301, 1, 'MILL', 'Mill', 0, 15, 6, 40, 1, 2, 1, 1, 0), (301, 1, 'LASR', 'Cut', 0, 20, 1, 60, 3, 4, 1, 1, 0)");
            string[] shown = null;
            OnStageAlternatives("MILL", f =>
            {
                DataGridView grid = f is RalvimexCustomForms.frmAlternativeRoutings ? Field<DataGridView>(f, "dgvBestWorkCentreCalcs") : null;
                // The first line holds the headers. Each later line holds a row's shown values,
                // with * marking a cell painted light green.
                shown = grid == null ? shown : new[] { string.Join(" | ", grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText)) }
                    .Concat(grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue + (c.Style.BackColor == Color.LightGreen ? "*" : ""))))).ToArray();
            });
            // At 3 off milling costs 10 + 12 = 22 against the laser's 20 + 3 = 23. At 4 off the
            // laser is cheaper, 24 against 26.
            Assert.Equal(new[] { "Qty | 1 - 2 (MILL) | 3 - 4 (LASR)", "1 14.00* 21.00", "2 18.00* 22.00", "3 22.00* 23.00", "4 26.00 24.00*" }, shown);
        }

        // The focused order's cost card opens (warning that the order is still open), and so does its
        // recovery per assembly.

        [Fact]
        public void TheCostCardAndRecoveryOpenForTheFocusedOrder()
        {
            Form list = OpenList();
            Focus(list, 301);
            // Order 301 is still open, so the cost card warns first.
            DialogWatch watch = Menu(list, "viewCostCardToolStripMenuItem");
            Assert.Contains("WARNING: Production Order not complete", Words(watch));
            Form card = shell.MdiChildren.Single(f => f is frmCosting.frmCostCard);
            Assert.Equal("Cost Card for Production Order 301", card.Text);
            // The card shows the order's quantity of 10.
            Assert.Equal("10.00", Field<Label>(card, "lblManQty").Text);
            Menu(list, "viewRecoveryOnAssemblyToolStripMenuItem");
            Assert.Contains(shell.MdiChildren, f => f.Text == "Recovery Per Assembly - PRO 301");
        }

        // An order's rework record takes the person responsible picked from the personnel search;
        // Shift+Delete removes the record.

        [Fact]
        public void AReworkRecordTakesThePersonResponsibleAndShiftDeleteRemovesIt()
        {
            Sql("INSERT INTO tblProductionReworkRemake (PRO_ID, Date, Rework, Rework_Qty, Notes) VALUES (301, '2024-05-03', 1, 2, 'Burr on flats')");
            Form routing = OpenRouting(OpenList(), 301);
            // The rework tab is among the window's tabs.
            Assert.Contains(Field<TabPage>(routing, "tabPage2"), Field<TabControl>(routing, "tabControl1").TabPages.Cast<TabPage>());
            GridView rework = Field<GridView>(routing, "gridView2");
            rework.FocusedRowHandle = 0;
            // The person-responsible column is focused so that the double-click opens the
            // personnel search.
            rework.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(routing, "Person_Responsible");
            using (new DialogWatch(Once(f =>
            {
                if (!(f is frmSearchPersonnel search))
                {
                    return null;
                }
                search.txtSearch.Text = "Pat";
                search.dgvRecords.CurrentCell = search.dgvRecords.Rows[0].Cells["Surname"];
                return "Select";
            })))
            {
                // The rework grid's double-click handler is called directly.
                CallOn(routing, "gridView2_DoubleClick", rework, EventArgs.Empty);
            }
            // The planner's id is stored as the person responsible.
            Assert.Equal(planner, Convert.ToInt32(rework.GetRowCellValue(0, "Personnel_Responsible")));
            Assert.Contains("Pat", Convert.ToString(rework.GetRowCellValue(0, "Person_Responsible")));

            // Shift+Delete goes straight into the grid control's key handler.
            CallOn(routing, "gridControl2_ProcessGridKey", Field<object>(routing, "gridControl2"), new KeyEventArgs(Keys.Shift | Keys.Delete));
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProductionReworkRemake")));
        }

        // Ticked material lines with a supplier go on a new purchase enquiry to that supplier (qty per part x
        // order qty); a line without a supplier is reported and left.

        [Fact]
        public void TickedMaterialLinesWithASupplierAreRaisedOnANewEnquiry()
        {
            int supplier = Convert.ToInt32(Sql("INSERT INTO tblCompanies (Company_Name) VALUES ('Acme Steel'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            // BAR needs 2 a part and has a supplier. ROD's Supplier_ID is 0.
            Sql("INSERT INTO tblProductionOrderRoutingBOMs (PRO_ID, Routing_Stage, Work_Center_ID, Req_Product_Code, Issue_Level, Req_Product_Description, Req_Product_Qty, Supplier_ID, Alternative) VALUES (301, 2, 'BOM', 'BAR', 'A', 'Bar 20mm', 2, @p0, 0), (301, 3, 'BOM', 'ROD', 'A', 'Rod 10mm', 1, 0, 0)", supplier);
            Form routing = OpenRouting(OpenList(), 301);
            foreach (DataRow material in Field<DataTable>(routing, "dtCombi").Rows.Cast<DataRow>().Where(r => Convert.ToString(r["Work_Centre"]) == "BOM"))
            {
                material["Selected"] = true;
            }
            // A new enquiry is chosen, and every other window is answered Yes.
            using (DialogWatch watch = new DialogWatch(f => f.GetType().Name == "frmSelectPurchaseEnquiry" ? "New Enquiry" : "Yes"))
            {
                Field<Button>(routing, "btnCombiRaisePE").PerformClick();
                Assert.Contains("No supplier is selected for stage 3.", Words(watch));
            }
            int pe = Convert.ToInt32(Sql("SELECT PE_ID FROM tblPurchaseEnquirySuppliers WHERE Company = @p0", supplier));
            Assert.Equal("BAR Bar 20mm", Sql("SELECT Product_Code + ' ' + Description FROM tblPurchaseEnquiryDetails WHERE PE_ID = @p0", pe));
            // The batch quantity is 2 a part × 10 off = 20.
            Assert.Equal(20.0, Convert.ToDouble(Sql("SELECT Batch_Qty FROM tblPurchaseEnquiryBatchEnquiries")));
            // Only the BAR line went onto the enquiry.
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPurchaseEnquiryDetails")));
        }

        // A ticked material line is raised on a new purchase order for its supplier (qty per part x order
        // qty, delivery for the order); raising it again is asked first.

        [Fact]
        public void ATickedMaterialLineIsRaisedOnANewPurchaseOrderOfItsSupplier()
        {
            int supplier = Convert.ToInt32(Sql("INSERT INTO tblCompanies (Company_Name, Default_Vat_Code) VALUES ('Acme Steel', 1); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            Sql("INSERT INTO tblProductionOrderRoutingBOMs (PRO_ID, Routing_Stage, Work_Center_ID, Req_Product_Code, Issue_Level, Req_Product_Description, Req_Product_Qty, Cost_Price, Nominal_ID, Supplier_ID, Alternative) VALUES (301, 2, 'BOM', 'BAR', 'A', 'Bar 20mm', 2, 3, '5000', @p0, 0)", supplier);
            Form routing = OpenRouting(OpenList(), 301);
            DataRow material = Field<DataTable>(routing, "dtCombi").Rows.Cast<DataRow>().Single(r => Convert.ToString(r["Work_Centre"]) == "BOM");
            material["Selected"] = true;
            using (DialogWatch watch = new DialogWatch(f => f.GetType().Name == "frmSelectNewPurchaseOrder" ? "New Purchase Order" : null))
            {
                Field<Button>(routing, "btnRaiseCombiPO").PerformClick();
                // The new purchase order is the supplier's order on hold.
                int po = Convert.ToInt32(Sql("SELECT PO_ID FROM tblPurchaseOrderHeaders WHERE Company_No = @p0 AND Purchase_Order_On_Hold = 1", supplier));
                Assert.Contains("Bar 20mm raised to Purchase Order " + po, Words(watch));
                // The order line reads quantity 2 × 10 = 20, unit price 3 from the cost price,
                // nominal code 5000 and item 1.
                Assert.Equal("20 3 5000 1", Sql("SELECT CAST(Order_Qty AS nvarchar) + ' ' + CAST(Unit_Price AS nvarchar) + ' ' + Nominal_ID + ' ' + CAST(Item_No AS nvarchar) FROM tblPurchaseOrderDetails WHERE PO_ID = @p0", po));
                // The required delivery of 20 is tied to order 301, stage 2.
                Assert.Equal(20.0, Convert.ToDouble(Sql("SELECT SUM(Qty) FROM tblPurchaseOrderRequiredDeliveries WHERE Works_Order_No = 301 AND Routing_Stage = 2")));
            }
            material["Selected"] = true;
            // The question about a second raise is answered No.
            using (DialogWatch watch = new DialogWatch(f => "No"))
            {
                Field<Button>(routing, "btnRaiseCombiPO").PerformClick();
                Assert.Contains("A purchase order has already been raised for Stage/Op 2", Words(watch));
            }
            // Answering No added no second purchase order line.
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPurchaseOrderDetails")));
        }

        // A material stage lists its alternative materials; "Use" makes the alternative the stage's material.

        [Fact]
        public void UsingAnAlternativeMaterialReplacesTheStagesMaterial()
        {
            // BAR20 is the stage's material and BAR25 is its alternative.
            Sql("INSERT INTO tblProductionOrderRoutingBOMs (PRO_ID, Routing_Stage, Work_Center_ID, Req_Product_Code, Req_Product_Description, Req_Product_Qty, Alternative) VALUES (301, 2, 'BOM', 'BAR20', 'Bar 20mm', 1, 0), (301, 2, 'BOM', 'BAR25', 'Bar 25mm', 1, 1)");
            string[] listed = null;
            GridView view = OnStageAlternatives("BOM", f =>
            {
                if (f is RalvimexCustomForms.frmAlternativeBOMs)
                {
                    DataGridView grid = Field<DataGridView>(f, "dgvProductBOM");
                    listed = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells["Req_Product_Code"].Value)).ToArray();
                    typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["Use"].Index, 0) });
                }
            });
            // Only the alternative is listed, not the current material.
            Assert.Equal(new[] { "BAR25" }, listed);
            Assert.Equal("BAR25", Sql("SELECT Req_Product_Code FROM tblProductionOrderRoutingBOMs WHERE PRO_ID = 301 AND Routing_Stage = 2 AND Alternative = 0"));
            // The two materials swap places, so there are still only two rows.
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProductionOrderRoutingBOMs WHERE PRO_ID = 301")));
            Assert.Equal("BAR25", view.GetRowCellValue(Enumerable.Range(0, view.RowCount).Single(i => Convert.ToString(view.GetRowCellValue(i, "Work_Centre")) == "BOM"), "Req_Product_Code"));
        }

        // With the stage's material gone meanwhile, "Use" still makes the alternative the stage's material.

        [Fact]
        public void UsingAnAlternativeMaterialOfAStageWithoutMaterialMakesItTheStagesMaterial()
        {
            Sql("INSERT INTO tblProductionOrderRoutingBOMs (PRO_ID, Routing_Stage, Work_Center_ID, Req_Product_Code, Req_Product_Description, Req_Product_Qty, Alternative) VALUES (301, 2, 'BOM', 'BAR20', 'Bar 20mm', 1, 0), (301, 2, 'BOM', 'BAR25', 'Bar 25mm', 1, 1)");
            GridView view = OnStageAlternatives("BOM", f =>
            {
                if (f is RalvimexCustomForms.frmAlternativeBOMs)
                {
                    // The stage's material is deleted while the alternatives window is open.
                    Sql("DELETE FROM tblProductionOrderRoutingBOMs WHERE Alternative = 0");
                    DataGridView grid = Field<DataGridView>(f, "dgvProductBOM");
                    typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["Use"].Index, 0) });
                }
            });
            Assert.Equal("BAR25", Sql("SELECT Req_Product_Code FROM tblProductionOrderRoutingBOMs WHERE PRO_ID = 301 AND Routing_Stage = 2 AND Alternative = 0"));
            Assert.Equal("BAR25", view.GetRowCellValue(Enumerable.Range(0, view.RowCount).Single(i => Convert.ToString(view.GetRowCellValue(i, "Work_Centre")) == "BOM"), "Req_Product_Code"));
        }

        // Down on the last alternative material adds one alternative line, and one only.

        [Fact]
        public void DownOnTheLastAlternativeMaterialAddsOneLine()
        {
            Sql("INSERT INTO tblProductionOrderRoutingBOMs (PRO_ID, Routing_Stage, Work_Center_ID, Req_Product_Code, Req_Product_Description, Req_Product_Qty, Alternative) VALUES (301, 2, 'BOM', 'BAR20', 'Bar 20mm', 1, 0), (301, 2, 'BOM', 'BAR25', 'Bar 25mm', 1, 1)");
            OnStageAlternatives("BOM", f =>
            {
                if (f is RalvimexCustomForms.frmAlternativeBOMs)
                {
                    DataGridView grid = Field<DataGridView>(f, "dgvProductBOM");
                    // Row 0 holds the only alternative, so it is also the last one.
                    grid.CurrentCell = grid.Rows[0].Cells["Req_Product_Code"];
                    foreach (string key in new[] { "OnKeyDown", "OnKeyUp" })
                    {
                        typeof(Control).GetMethod(key, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new KeyEventArgs(Keys.Down) });
                    }
                }
            });
            // There were 1 + 1 = 2 alternatives after a single Down.
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProductionOrderRoutingBOMs WHERE PRO_ID = 301 AND Alternative = 1")));
        }

        // The BOM list, assembly list and travel document each open their report for this order.

        [Fact]
        public void TheOrdersDocumentsOpenTheirReports()
        {
            Form routing = OpenRouting(OpenList(), 301);
            foreach (var button in new[] { new[] { "btnBOM", "BOM List.pdf" }, new[] { "btnAssmeblyList", "Assembly List.pdf" }, new[] { "btnTravelDocument", "Travel Document.pdf" } })
            {
                using (DialogWatch watch = new DialogWatch())
                {
                    Field<Button>(routing, button[0]).PerformClick();
                    // Distinct is used because a window can appear more than once in Closed.
                    Form viewer = watch.Closed.Select(c => c.Window).Distinct().Single(w => w is frmReportViewer);
                    Assert.Equal(button[1], Field<string>(viewer, "saveAsName"));
                    // The formula check is skipped for the BOM list.
                    Assert.True(button[0] == "btnBOM" || Field<string>(viewer, "selectionFormula").EndsWith("{tblProductionOrderHeaders.PRO_ID} = 301"));
                }
            }
        }

        // Line 1's 30 set + 3 x 20 run minutes are 1.5 hours on MILL, sold at 300 (200 an hour); the unused
        // BOM centre keeps a hidden column; Refresh rebuilds the same columns and values.
        [Fact]
        public void EstimatedShopFloorLoadingShowsTheLinesHoursPerWorkCentre()
        {
            // The new quote's id comes back as an object and is passed straight on as a parameter.
            object quote = Sql("INSERT INTO tblQuoteHeaders (Quote_Company, QuoteTo_Type, QuoteTo_ID, Reference, Quote_Date) VALUES (0, 'Company', 0, 'Q-1', @p0); SELECT CAST(SCOPE_IDENTITY() AS int)", DateTime.Today);
            int line = Convert.ToInt32(Sql("INSERT INTO tblQuoteDetails (Quote_ID, Line_No, Product_Code, Issue_Level, Description, Qty, Net_Price) VALUES (@p0, 1, 'P2', 'A', 'Shaft', 20, 300); SELECT CAST(SCOPE_IDENTITY() AS int)", quote));
            Sql("INSERT INTO tblQuoteEstimationRoutings (Quote_Detail_ID, Sub_Level, Alternative, Stage, Work_Center_ID, Set_Minutes, Run_Minutes) VALUES (@p0, 0, 0, 10, 'MILL', 30, 3)", line);
            // The window is built for this one quote line.
            using (Form window = new frmEstimatedProjectedShopFloorLoading(new[] { line }))
            {
                window.Show();
                Control loading = window.Controls["ucLoading"];
                DataGridView grid = Field<DataGridView>(loading, "dgvProductRouting");
                // The second pass checks the grid again after Refresh.
                for (int pass = 0; pass < 2; pass++)
                {
                    Pump(() => false, 300);
                    Assert.False(window.IsDisposed);
                    Assert.Equal(new[] { true, false, true }, new[] { "MILL", "BOM", "Total" }.Select(c => grid.Columns[c].Visible));
                    // The MC rate is 300/1.5 = 200.
                    Assert.Equal(new[] { new[] { line, 1.5, 300, 200 } }, grid.Rows.Cast<DataGridViewRow>().Select(r => new[] { "Estimation ID", "MILL", "MV (£)", "MC Rate (£)" }.Select(c => Convert.ToDouble(r.Cells[c].Value)).ToArray()));
                    // Column names stay unique, so Refresh does not add duplicate columns.
                    Assert.Equal(grid.Columns.Count, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name).Distinct().Count());
                    Field<ToolStripMenuItem>(loading, "refreshToolStripMenuItem").PerformClick();
                }
            }
        }

        // A made-in part whose estimate line ID equals the quote line's ID gets its own row: the line's 1.5 hours
        // of milling, and the part's 60 minutes.

        [Fact]
        public void EstimatedShopFloorLoadingShowsAMadePartOnItsOwnRow()
        {
            object quote = Sql("INSERT INTO tblQuoteHeaders (Quote_Company, QuoteTo_Type, QuoteTo_ID, Reference, Quote_Date) VALUES (0, 'Company', 0, 'Q-1', @p0); SELECT CAST(SCOPE_IDENTITY() AS int)", DateTime.Today);
            int line = Convert.ToInt32(Sql("INSERT INTO tblQuoteDetails (Quote_ID, Line_No, Product_Code, Issue_Level, Description, Qty, Net_Price) VALUES (@p0, 1, 'P2', 'A', 'Shaft', 20, 300); SELECT CAST(SCOPE_IDENTITY() AS int)", quote));
            // The sub-level 1 stage takes 60 minutes and no run time, which is 1 hour.
            Sql("INSERT INTO tblQuoteEstimationRoutings (Quote_Detail_ID, Sub_Level, Alternative, Stage, Work_Center_ID, Set_Minutes, Run_Minutes) VALUES (@p0, 0, 0, 10, 'MILL', 30, 3), (@p0, 1, 0, 10, 'MILL', 60, 0)", line);
            // IDENTITY_INSERT lets the BOM row take the quote line's id as its own BOM_ID.
            Sql("SET IDENTITY_INSERT tblQuoteEstimationBOMs ON; INSERT INTO tblQuoteEstimationBOMs (BOM_ID, Quote_Detail_ID, Sub_Level, Alternative, Routing_Stage, Work_Center_ID, Req_Product_Code, Issue_Level, Req_Product_Description, Req_Product_Qty) VALUES (@p0, @p0, 0, 0, 20, 'MFR', 'P3', 'B', 'Bracket', 1); SET IDENTITY_INSERT tblQuoteEstimationBOMs OFF", line);
            using (Form window = new frmEstimatedProjectedShopFloorLoading(new[] { line }))
            {
                window.Show();
                Pump(() => false, 300);
                DataGridView grid = Field<DataGridView>(window.Controls["ucLoading"], "dgvProductRouting");
                // The quote line's 1.5 hours and the made part's 1 hour each land on their own
                // row.
                Assert.Equal(new[] { "Shaft 1.5", "Bracket 1" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Description"].Value + " " + r.Cells["MILL"].Value));
            }
        }

        // The list's Loading By Category tab with all work centres ticked and refreshed.
        private static UserControl LoadingByCategory(Form list)
        {
            TabPage page = Field<TabPage>(list, "tpLBC");
            Field<TabControl>(list, "tabControl1").SelectedTab = page;
            Pump(() => false, 300);
            UserControl byCategory = page.Controls.OfType<UserControl>().Single();
            // Every work centre is ticked before the refresh, so only the category rules limit
            // what is listed.
            Field<Button>(byCategory, "btnSelectAllWorkCentres").PerformClick();
            using (new DialogWatch())
            {
                Field<Button>(byCategory, "btnRefreshLBWC").PerformClick();
                Pump(() => false, 300);
            }
            return byCategory;
        }

        // Opens order 301's routing and double-clicks the Stage cell of its line on workCentre; each window that opens is
        // handed once to inWindow. Returns the routing's grid.
        private GridView OnStageAlternatives(string workCentre, Action<Form> inWindow)
        {
            Form routing = OpenRouting(OpenList(), 301);
            GridView view = Field<GridView>(routing, "gridView1");
            // The line for the given work centre must be the only one on order 301.
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(i => Convert.ToString(view.GetRowCellValue(i, "Work_Centre")) == workCentre);
            // With the Stage column focused, the double-click opens the stage's alternatives.
            view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(routing, "combiStage");
            using (new DialogWatch(Once(f =>
            {
                // The callback only acts on the window and always returns null, so it answers
                // nothing.
                inWindow(f);
                return null;
            })))
            {
                CallOn(routing, "gridView1_DoubleClick", view, EventArgs.Empty);
                Pump(() => false, 300);
            }
            return view;
        }

        private Form OpenRouting(Form list, int proId)
        {
            // The order number is typed into the Go To PO box, and any message box is answered
            // Yes.
            using (new DialogWatch(Once(Fill("frmSimpleTextInput", "txtText", proId.ToString(), "OK"))))
            {
                Field<Button>(list, "btnGotoPO").PerformClick();
                // This waits until the routing window opens beside the list.
                Pump(() => shell.MdiChildren.Length == 2);
            }
            Pump(() => false, 300);
            // The routing is whichever child window is not the list.
            return shell.MdiChildren.Single(f => f != list);
        }
    }
}
