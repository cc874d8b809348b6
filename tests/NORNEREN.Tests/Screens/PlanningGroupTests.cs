// Planning › Production Orders (frmProductionOrdersList) opened from the shell behind the login on a company database:
// PLANNING-1..3 list, loading tabs, search and filters; PLANNING-5/15 go to an order's routing; PLANNING-7 complete;
// PLANNING-8 manufacture qty; PLANNING-11 on hold / cancel; PLANNING-12 delete; PLANNING-13 split; PLANNING-14 menu
// and reset; PLANNING-16/17 routing closing and quantity; PLANNING-18 tools of an operation; PLANNING-21 product
// routing; PLANNING-22/23 route card and documents; PLANNING-24 summary and source; PLANNING-25 stages complete;
// PLANNING-26 delete from the routing; PLANNING-29 alternative routing; PLANNING-30..33 loading tabs; the shell's
// notification centre opening the order a notification is about.
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraGrid.Views.Grid;
using NORNEREN.Common_Code;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    [Collection("Database")]
    public class PlanningGroupTests : IDisposable
    {
        private readonly string saved = XpoDefault.ConnectionString;
        private readonly int planner;
        private frmShell shell;

        public PlanningGroupTests(SqlServerFixture server)
        {
            NewCompany(server);
            planner = Person("Pat", "Planner", true);
            Sql("UPDATE tblPersonnel SET Logon_Name = 'pat' WHERE Personnel_ID = @p0", planner);
            Sql("INSERT INTO tblWorkCentres (WC_Code, Sort_Code, Description, Hourly_Rate, Currently_Available) VALUES ('MILL', '01', 'Milling', 40, 1), ('BOM', '02', 'Materials', 0, 1)");
            Sql("INSERT INTO tblProducts (Product_Key, Product_Code, Issue_Level, Full_Description, Product_Type, Internal_Manufacture) VALUES ('P2+A', 'P2', 'A', 'Shaft', 'Assembly', 1)");
            // 301 open (10 off, one milling stage), 302 complete, 303 open and issued.
            Sql("SET IDENTITY_INSERT tblProductionOrderHeaders ON; INSERT INTO tblProductionOrderHeaders (PRO_ID, Product_Code, Issue_Level, Man_Qty, Qty_Complete, Start_Date, PROTo_Type, PROTo_ID, SO_ID, SO_Detail_ID, sub_PRO_ID, sub_PRO_Detail_ID, Complete, Cancelled, On_Hold, Issued, Stock_Build, TLA, Non_Productive_Description) VALUES "
                + "(301, 'P2', 'A', 10, 0, @p0, 'Company', 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0, ''), "
                + "(302, 'P3', 'B', 4, 4, @p0, 'Company', 0, 0, 0, 0, 0, 1, 0, 0, 0, 1, 0, 'Bracket'), "
                + "(303, 'P2', 'A', 6, 0, @p0, 'Company', 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 0, ''); SET IDENTITY_INSERT tblProductionOrderHeaders OFF", new DateTime(2024, 5, 1));
            Sql("INSERT INTO tblProductionOrderRoutingRoutings (PRO_ID, Stage, Work_Center_ID, Description, Prog_Minutes, Set_Minutes, Run_Minutes, Hourly_Rate, Use_Routing, Alternative, Stage_Complete) VALUES (301, 1, 'MILL', 'Mill flats', 0, 30, 6, 40, 1, 0, 0)");
            shell = new frmShell();
            shell.Show();
            using (new DialogWatch())
            {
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
                Pump(() => Shown(shell.MdiChildren.Single()).Length > 0);
            }
            return shell.MdiChildren.Single();
        }

        private static int[] Shown(Form list)
        {
            GridView view = Field<GridView>(list, "gridView1");
            return Enumerable.Range(0, view.RowCount).Select(i => Convert.ToInt32(view.GetRowCellValue(i, "PRO_ID"))).ToArray();
        }

        // Types into the search bar and presses Enter.
        private static void Search(Form list, string typed)
        {
            Control bar = Field<object>(list, "searchBar").GetType().GetProperty("Control").GetValue(Field<object>(list, "searchBar")) as Control;
            TextBox box = bar.Controls.OfType<TextBox>().Single();
            box.Text = typed;
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
            Pump(() => false, 300);
        }

        private static void Focus(Form list, int proId)
        {
            GridView view = Field<GridView>(list, "gridView1");
            view.FocusedRowHandle = Array.IndexOf(Shown(list), proId);
        }

        // Clicks a menu item of the list's context menu while answering its dialogs; answer is asked once per window.
        private static DialogWatch Menu(Form list, string item, Func<Form, string> answer = null)
        {
            ContextMenuStrip menu = Field<ContextMenuStrip>(list, "contextMenuStrip1");
            DialogWatch watch = new DialogWatch(Once(answer ?? (f => null)));
            ((ToolStripMenuItem)menu.Items[item]).PerformClick();
            Pump(() => false, 300);
            watch.Dispose();
            return watch;
        }

        private static Func<Form, string> Once(Func<Form, string> answer)
        {
            var asked = new System.Collections.Generic.HashSet<Form>();
            return f => asked.Add(f) ? answer(f) : null;
        }

        private static Func<Form, string> Fill(string type, string box, string value, string button)
        {
            return f =>
            {
                if (f.GetType().Name != type)
                {
                    return f.GetType().Name == "MessageBoxForm" ? "Yes" : null;
                }
                Field<TextBox>(f, box).Text = value;
                return button;
            };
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

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        // The window's client area, each visible control drawn in place (Mono draws a form without its children).
        private static void Shot(Form screen, string name)
        {
            using (Bitmap bitmap = new Bitmap(screen.ClientSize.Width, screen.ClientSize.Height))
            {
                foreach (Control child in screen.Controls.Cast<Control>().Reverse())
                {
                    Draw(screen, child, bitmap);
                }
                bitmap.Save("/tmp/Planning-" + name + ".png", ImageFormat.Png);
            }
        }

        private static void Draw(Form screen, Control control, Bitmap bitmap)
        {
            if (!control.Visible || control.Width <= 0 || control.Height <= 0)
            {
                return;
            }
            using (Bitmap part = new Bitmap(control.Width, control.Height))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                control.DrawToBitmap(part, new Rectangle(0, 0, control.Width, control.Height));
                g.DrawImage(part, screen.PointToClient(control.PointToScreen(Point.Empty)));
            }
            foreach (Control child in control.Controls.Cast<Control>().Reverse())
            {
                Draw(screen, child, bitmap);
            }
        }

        // Shows a dialog of the screen on its own, fills one box and presses a button, closing what it raises.
        private static string Mistake(Form dialog, string box, string value, string button)
        {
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
            return string.Join(" / ", watch.Closed.Select(c => c.Words));
        }

        // PLANNING-1, PLANNING-2, PLANNING-3

        [Fact]
        public void ListShowsOpenOrdersNewestFirstAndSearchesAndFilters()
        {
            Form list = OpenList();
            Assert.Equal("Planning - Production Orders", list.Text);
            Assert.Equal(new[] { 303, 301 }, Shown(list));
            Assert.Equal("Shaft", Field<GridView>(list, "gridView1").GetRowCellValue(1, "Full_Description"));
            Shot(list, "list");

            Field<CheckBox>(list, "cbHideIssued").Checked = true;
            Pump(() => false, 200);
            Assert.Equal(new[] { 301 }, Shown(list));
            Field<CheckBox>(list, "cbHideIssued").Checked = false;
            Field<CheckBox>(list, "cbHideCompleted").Checked = false;
            Pump(() => false, 200);
            Assert.Equal(new[] { 303, 302, 301 }, Shown(list));

            Search(list, "part:P3");
            Assert.Equal(new[] { 302 }, Shown(list));
            Search(list, "bracket");
            Assert.Equal(new[] { 302 }, Shown(list));
            Search(list, "301");
            Assert.Equal(new[] { 301 }, Shown(list));
            Assert.Equal("1 production order", Field<LinkLabel>(list, "lnkSearchInfo").Text);

            // A misspelt word finds nothing and offers the word the scope holds.
            Search(list, "shaff");
            Assert.Empty(Shown(list));
            LinkLabel didYouMean = Field<LinkLabel>(list, "lnkDidYouMean");
            Pump(() => didYouMean.Visible);
            Assert.Equal("Did you mean: Shaft?", didYouMean.Text);
            CallOn(list, "lnkDidYouMean_LinkClicked", didYouMean, null);
            Pump(() => false, 200);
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
            Assert.Equal(301, Convert.ToInt32(byWorkCentre.dtOperations.Rows.Cast<DataRow>().Single()["PRO_ID"]));
            Assert.Equal("1 operations, 1.50 hours", byWorkCentre.lblTotal.Text);

            tabs.SelectedTab = Field<TabPage>(list, "tpShopFloorLoading");
            Pump(() => false, 300);
            DataRow mill = Field<TabPage>(list, "tpShopFloorLoading").Controls.OfType<ucShopFloorLoading>().Single().dtLoading.Rows.Cast<DataRow>().Single();
            Assert.Equal("MILL", mill["Work_Centre"]);
            Assert.Equal(1.5, Convert.ToDouble(mill["Hours"]), 3);
        }

        // PLANNING-32: loading by category lists the issued orders' open stages of the ticked categories.

        [Fact]
        public void LoadingByCategoryListsIssuedOrdersOfTheTickedCategories()
        {
            Sql("UPDATE tblWorkCentres SET Category = 'Machining' WHERE WC_Code = 'MILL'");
            Sql("INSERT INTO tblProductionOrderRoutingRoutings (PRO_ID, Stage, Work_Center_ID, Description, Prog_Minutes, Set_Minutes, Run_Minutes, Hourly_Rate, Use_Routing, Alternative, Stage_Complete, Qty_Complete) VALUES (303, 1, 'MILL', 'Turn', 0, 10, 5, 40, 1, 0, 0, 0)");
            Form list = OpenList();
            TabPage page = Field<TabPage>(list, "tpLBC");
            Field<TabControl>(list, "tabControl1").SelectedTab = page;
            Pump(() => false, 300);
            UserControl byCategory = page.Controls.OfType<UserControl>().Single();
            Field<Button>(byCategory, "btnSelectAllWorkCentres").PerformClick();
            using (new DialogWatch())
            {
                Field<Button>(byCategory, "btnRefreshLBWC").PerformClick();
                Pump(() => false, 300);
            }
            DataTable rows = Field<DataTable>(byCategory, "dtLBWCRouting");
            Assert.Equal(new[] { 303 }, rows.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["PRO_ID"])).Distinct().ToArray());

            // PLANNING-33: double-clicking the order number opens its routing.
            DataGridView grid = Field<DataGridView>(byCategory, "dgvProductRouting");
            grid.CurrentCell = grid.Rows[0].Cells["PRO_ID2"];
            using (new DialogWatch())
            {
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, 0) });
                Pump(() => shell.MdiChildren.Length == 2);
            }
            Assert.Equal(303, Field<int>(shell.MdiChildren.Single(f => f != list), "headerID"));
        }

        // PLANNING-5, PLANNING-15, PLANNING-24

        [Fact]
        public void GoToOrderOpensItsRoutingWhoseSummaryTotalsTheStages()
        {
            Form list = OpenList();
            using (DialogWatch watch = new DialogWatch(Once(Fill("frmSimpleTextInput", "txtText", "999", "OK"))))
            {
                Field<Button>(list, "btnGotoPO").PerformClick();
                Pump(() => false, 300);
                Assert.Contains("Production Order does not exist!", Words(watch));
            }
            Assert.Single(shell.MdiChildren);

            using (new DialogWatch(Once(Fill("frmSimpleTextInput", "txtText", "301", "OK"))))
            {
                Field<Button>(list, "btnGotoPO").PerformClick();
                Pump(() => shell.MdiChildren.Length == 2);
            }
            Form routing = shell.MdiChildren.Single(f => f != list);
            Pump(() => false, 500);
            Assert.Equal("P2", Field<TextBox>(routing, "txtPartNo").Text);
            Shot(routing, "routing");

            using (DialogWatch watch = new DialogWatch())
            {
                Field<Button>(routing, "button4").PerformClick();
                Pump(() => false, 300);
                Assert.Contains("Total Hours: 1.50    Total Cost: 60.00    Unit Cost: 6.00", Words(watch));
            }
        }

        // PLANNING-18: the tools of an operation are kept and shown on its line.

        [Fact]
        public void ToolsChosenForAnOperationAreSavedAndShownOnTheLine()
        {
            Form list = OpenList();
            using (new DialogWatch(Once(Fill("frmSimpleTextInput", "txtText", "301", "OK"))))
            {
                Field<Button>(list, "btnGotoPO").PerformClick();
                Pump(() => shell.MdiChildren.Length == 2);
            }
            Form routing = shell.MdiChildren.Single(f => f != list);
            Pump(() => false, 500);
            GridView view = Field<GridView>(routing, "gridView1");
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(i => Convert.ToString(view.GetRowCellValue(i, "Work_Centre")) == "MILL");
            view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(routing, "combiToolNo");
            using (new DialogWatch(Once(f =>
            {
                if (f is frmSelectRoutingTools)
                {
                    DataTable tools = Field<DataTable>(f, "dtTools");
                    tools.Rows.Add(DBNull.Value, "T12", "");
                    tools.Rows.Add(DBNull.Value, "T40", "");
                }
                return null;
            })))
            {
                CallOn(routing, "gridView1_DoubleClick", view, EventArgs.Empty);
                Pump(() => false, 300);
            }
            int routingId = Convert.ToInt32(Sql("SELECT Routing_ID FROM tblProductionOrderRoutingRoutings WHERE PRO_ID = 301"));
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblTools_PRORoutings WHERE Routing_ID = @p0", routingId)));
            Assert.Equal("T12/T40", view.GetFocusedRowCellValue("Tool_No"));
            Assert.Equal("T12/T40", Sql("SELECT Tool_No FROM tblProductionOrderRoutingRoutings WHERE Routing_ID = @p0", routingId));
        }

        // PLANNING-4, PLANNING-10

        [Fact]
        public void HeaderEditsChangeTheOrderAndDoubleClickOpensItsRouting()
        {
            Form list = OpenList();
            Focus(list, 301);
            Menu(list, "changeIssueLevelToolStripMenuItem", Fill("frmSimpleTextInput", "txtText", "B", "OK"));
            Assert.Equal("B", Sql("SELECT Issue_Level FROM tblProductionOrderHeaders WHERE PRO_ID = 301"));
            Assert.Equal("B", Field<GridView>(list, "gridView1").GetFocusedRowCellValue("Issue_Level"));
            // An empty answer changes nothing.
            Menu(list, "changeIssueLevelToolStripMenuItem", Fill("frmSimpleTextInput", "txtText", "", "OK"));
            Assert.Equal("B", Sql("SELECT Issue_Level FROM tblProductionOrderHeaders WHERE PRO_ID = 301"));

            Menu(list, "setAsTopLevelAssemblyTLAToolStripMenuItem");
            Assert.Equal(true, Sql("SELECT TLA FROM tblProductionOrderHeaders WHERE PRO_ID = 301"));
            Focus(list, 301);
            Menu(list, "setAsSOBuildToolStripMenuItem");
            Assert.Equal(false, Sql("SELECT Stock_Build FROM tblProductionOrderHeaders WHERE PRO_ID = 301"));

            Focus(list, 303);
            GridView view = Field<GridView>(list, "gridView1");
            view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(list, "PRO_ID");
            using (new DialogWatch())
            {
                CallOn(list, "gridView1_DoubleClick", view, EventArgs.Empty);
                Pump(() => shell.MdiChildren.Length == 2);
            }
            Assert.Equal(303, Field<int>(shell.MdiChildren.Single(f => f != list), "headerID"));
        }

        // PLANNING-9

        [Fact]
        public void ANewStartDateIsSavedAndTheStagesReplannedFromIt()
        {
            Form list = OpenList();
            Focus(list, 301);
            Menu(list, "updateStartDateForStockBuildsToolStripMenuItem", f =>
            {
                if (f is frmStock.frmEnterNewStartDate)
                {
                    Field<DateTimePicker>(f, "autoDateTimePicker1").Value = new DateTime(2024, 6, 3);
                    return "Set Start Date";
                }
                return null;
            });
            Assert.Equal(new DateTime(2024, 6, 3), Convert.ToDateTime(Sql("SELECT Start_Date FROM tblProductionOrderHeaders WHERE PRO_ID = 301")).Date);
            Assert.Equal(DBNull.Value, Sql("SELECT SB_Due_Date FROM tblProductionOrderHeaders WHERE PRO_ID = 301"));
            Assert.Equal(Convert.ToDateTime(Sql("SELECT Start_Date FROM tblProductionOrderHeaders WHERE PRO_ID = 301")).Date,
                Convert.ToDateTime(Field<GridView>(list, "gridView1").GetFocusedRowCellValue("Start_Date")).Date);
            Assert.NotEqual(DBNull.Value, Sql("SELECT Last_Calc_Start_Date FROM tblProductionOrderRoutingRoutings WHERE PRO_ID = 301"));
        }

        // PLANNING-7

        [Fact]
        public void CompletingAnOrderAsksTheQuantityMarksItAndBooksTheStock()
        {
            Form list = OpenList();
            Focus(list, 301);
            Assert.Contains("Please enter the quantity made.", Mistake(new frmCompleteProductionOrder(new Session().GetObjectByKey<Database_Objects.tblProductionOrderHeaders>(301)), "txtQtyComplete", "", "btnComplete"));
            Assert.Equal(false, Sql("SELECT Complete FROM tblProductionOrderHeaders WHERE PRO_ID = 301"));

            Menu(list, "markSelectedProductionOrdersAsCompleteToolStripMenuItem", Fill("frmCompleteProductionOrder", "txtQtyComplete", "9", "Complete"));
            Assert.Equal(true, Sql("SELECT Complete FROM tblProductionOrderHeaders WHERE PRO_ID = 301"));
            Assert.Equal(9.0, Convert.ToDouble(Sql("SELECT Qty_Complete FROM tblProductionOrderHeaders WHERE PRO_ID = 301")));
            Assert.Equal(9.0, Convert.ToDouble(Sql("SELECT SUM(Qty) FROM tblStockTransactions WHERE Sending_Object_Type = 'ProductionOrder' AND Sending_Object_ID = 301 AND State = 'Actual'")));

            Assert.Contains("already marked as complete", Words(Menu(list, "markSelectedProductionOrdersAsCompleteToolStripMenuItem")));
        }

        // PLANNING-8

        [Fact]
        public void ChangingTheManufactureQtyRefusesZeroAndSavesTheNewQty()
        {
            Form list = OpenList();
            Focus(list, 301);
            frmChangeManufactureQty ask = new frmChangeManufactureQty();
            Assert.Contains("greater than 0", Mistake(ask, "txtNewQty", "0", "btnSubmit"));
            Assert.False(ask.submitted);
            Assert.Equal(10.0, Convert.ToDouble(Sql("SELECT Man_Qty FROM tblProductionOrderHeaders WHERE PRO_ID = 301")));

            Menu(list, "changeManufactureQtyToolStripMenuItem", Fill("frmChangeManufactureQty", "txtNewQty", "12", "Submit"));
            Assert.Equal(12.0, Convert.ToDouble(Sql("SELECT Man_Qty FROM tblProductionOrderHeaders WHERE PRO_ID = 301")));
            Assert.Equal(12.0, Convert.ToDouble(Field<GridView>(list, "gridView1").GetFocusedRowCellValue("Man_Qty")));
        }

        // PLANNING-11

        [Fact]
        public void OnHoldAndCancelledToggleButACompleteOrderCannotBeCancelled()
        {
            Form list = OpenList();
            Focus(list, 301);
            Menu(list, "markProductionOrderAsOnHoldToolStripMenuItem", f => "Yes");
            Assert.Equal(true, Sql("SELECT On_Hold FROM tblProductionOrderHeaders WHERE PRO_ID = 301"));
            Menu(list, "markProductionOrderAsOnHoldToolStripMenuItem");
            Assert.Equal(false, Sql("SELECT On_Hold FROM tblProductionOrderHeaders WHERE PRO_ID = 301"));

            Field<CheckBox>(list, "cbHideCompleted").Checked = false;
            Pump(() => false, 200);
            Focus(list, 302);
            Assert.Contains("can no longer be cancelled", Words(Menu(list, "toggleProductionOrderCancelledToolStripMenuItem", f => "Yes")));
            Assert.Equal(false, Sql("SELECT Cancelled FROM tblProductionOrderHeaders WHERE PRO_ID = 302"));
        }

        // PLANNING-12

        [Fact]
        public void DeletingOrdersNeedsThePermission()
        {
            Form list = OpenList();
            Focus(list, 303);
            Field<GridView>(list, "gridView1").SelectRow(Field<GridView>(list, "gridView1").FocusedRowHandle);
            Assert.Contains("do not have the Permission", Words(Menu(list, "deleteSelectedProductionOrdersToolStripMenuItem")));
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProductionOrderHeaders WHERE PRO_ID = 303")));

            Sql("INSERT INTO tblPersonnelPermissions (Personnel_ID, Permission_ID, Permission_Value) SELECT @p0, Permission_ID, 'E' FROM tblPermissions WHERE Object_Map = 'deleteSelectedProductionOrdersToolStripMenuItem_Click'", planner);
            Menu(list, "deleteSelectedProductionOrdersToolStripMenuItem");
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProductionOrderHeaders WHERE PRO_ID = 303")));
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProductionOrderHeaders WHERE PRO_ID = 301")));
        }

        // PLANNING-13

        [Fact]
        public void SplittingMovesPartOfTheQuantityToACopyOfTheOrder()
        {
            Form list = OpenList();
            Focus(list, 301);
            Assert.Contains("less than 10", Mistake(new frmSplitProductionOrder(301), "txtSplitQty", "10", "btnSplit"));
            Assert.Equal(3, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProductionOrderHeaders")));

            Menu(list, "splitProductionOrderToolStripMenuItem", Fill("frmSplitProductionOrder", "txtSplitQty", "4", "Split"));
            int split = Convert.ToInt32(Sql("SELECT MAX(PRO_ID) FROM tblProductionOrderHeaders"));
            Assert.Equal(6.0, Convert.ToDouble(Sql("SELECT Man_Qty FROM tblProductionOrderHeaders WHERE PRO_ID = 301")));
            Assert.Equal(4.0, Convert.ToDouble(Sql("SELECT Man_Qty FROM tblProductionOrderHeaders WHERE PRO_ID = @p0", split)));
            Assert.Equal("PRO-301", Sql("SELECT Copied_From FROM tblProductionOrderHeaders WHERE PRO_ID = @p0", split));
            Assert.Equal("MILL", Sql("SELECT Work_Center_ID FROM tblProductionOrderRoutingRoutings WHERE PRO_ID = @p0", split));
            Assert.Contains(split, Shown(list));
        }

        // The notification centre opens the routing of the order a notification names; a small number opens nothing.

        [Fact]
        public void TheNotificationCentreOpensTheOrderANotificationIsAbout()
        {
            Notifications.Raise(Notifications.CategoryRework, Notifications.AudienceEverybody, "Rework on 12", "", "12");
            Notifications.Raise(Notifications.CategoryScrap, Notifications.AudienceEverybody, "Scrap on PRO 301", "", "PRO 301 op 10");
            ToolStripMenuItem centre = (ToolStripMenuItem)shell.MainMenuStrip.Items["notificationsToolStripMenuItem"];
            Func<string, ToolStripMenuItem> row = words => centre.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text.EndsWith(words));
            Pump(() => centre.Text == "Notifications (2)");
            using (new DialogWatch())
            {
                row("Rework on 12").PerformClick();
                Pump(() => false, 300);
            }
            Assert.Empty(shell.MdiChildren);
            Assert.Equal("Notifications (1)", centre.Text);

            using (new DialogWatch())
            {
                row("Scrap on PRO 301").PerformClick();
                Pump(() => shell.MdiChildren.Length == 1);
            }
            Assert.Equal(301, Field<int>(shell.MdiChildren.Single(), "headerID"));
            Assert.Equal("Notifications (0)", centre.Text);
        }

        // PLANNING-30, PLANNING-31: the 20-week loading puts the open stage's hours under its work centre; a cell opens its detail.

        [Fact]
        public void TwentyWeekLoadingTotalsTheStageHoursAndOpensACellsDetail()
        {
            Sql("UPDATE tblWorkCentres SET Max_Capacity_Hours_Per_Machine_Per_Week = 37.5, Capacity = 1");
            Form list = OpenList();
            Field<TabControl>(list, "tabControl1").SelectedTab = Field<TabPage>(list, "tp20WeekLoading");
            Pump(() => false, 300);
            frmPlanning.uc20WeekLoading weeks = Field<TabPage>(list, "tp20WeekLoading").Controls.OfType<frmPlanning.uc20WeekLoading>().Single();
            DataGridView grid = Field<DataGridView>(weeks, "dgvRecords");
            DataGridViewRow mill = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["Work_Centre"].Value) == "MILL");
            Assert.Equal(1.5, Convert.ToDouble(mill.Cells["Total"].Value), 3);
            DataGridViewCell cell = mill.Cells.Cast<DataGridViewCell>().First(c => c.OwningColumn.Name != "Total" && c.OwningColumn.Name != "Weekly_Capacity" && c.Value is double && (double)c.Value > 0);
            grid.CurrentCell = cell;
            using (new DialogWatch())
            {
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(cell.ColumnIndex, cell.RowIndex) });
                Pump(() => shell.MdiChildren.Length == 2);
            }
            Assert.Contains(shell.MdiChildren, f => f is frm20WeekLoadingDetailPopup);
        }

        // PLANNING-16, PLANNING-25: marking the stages complete asks first; closing saves the header unless a material line lacks its nominal code.

        [Fact]
        public void StagesAreMarkedCompleteAndClosingSavesTheHeaderOnlyWithNominalCodes()
        {
            Form routing = OpenRouting(OpenList(), 301);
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
            Assert.False(routing.IsDisposed);
            material.Delete();
            using (new DialogWatch())
            {
                routing.Close();
                Pump(() => routing.IsDisposed);
            }
            Assert.Equal("Deburr all edges", Sql("SELECT External_Notes FROM tblProductionOrderHeaders WHERE PRO_ID = 301"));
        }

        // PLANNING-17: a new manufacture quantity recosts the stages and is saved on closing.

        [Fact]
        public void ANewQuantityOnTheRoutingRecostsTheStagesAndIsSaved()
        {
            Form routing = OpenRouting(OpenList(), 301);
            Field<TextBox>(routing, "txtManQty").Text = "20";
            Assert.Equal("2.50", Field<TextBox>(routing, "txtCombiTotalHoursTotal").Text);
            Assert.Equal("100.00", Field<TextBox>(routing, "txtCombiTotal").Text);
            using (new DialogWatch())
            {
                routing.Close();
                Pump(() => routing.IsDisposed);
            }
            Assert.Equal(20.0, Convert.ToDouble(Sql("SELECT Man_Qty FROM tblProductionOrderHeaders WHERE PRO_ID = 301")));
        }

        // PLANNING-26: deleting the order from its routing asks only when the shop floor has booked time on it.

        [Fact]
        public void DeletingTheOrderFromItsRoutingAsksWhenTheShopFloorBookedIt()
        {
            Sql("INSERT INTO tblSFDCEntries (PRO_ID, Stage) VALUES (301, 1)");
            Form routing = OpenRouting(OpenList(), 301);
            using (DialogWatch watch = new DialogWatch(Once(f => "No")))
            {
                Field<ToolStripMenuItem>(routing, "deleteProductionOrderToolStripMenuItem").PerformClick();
                Assert.Contains("There are SFDC entries against this PRO ID", Words(watch));
            }
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProductionOrderHeaders WHERE PRO_ID = 301")));
            using (new DialogWatch(Once(f => "Yes")))
            {
                Field<ToolStripMenuItem>(routing, "deleteProductionOrderToolStripMenuItem").PerformClick();
                Pump(() => routing.IsDisposed);
            }
            Assert.True(routing.IsDisposed);
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProductionOrderHeaders WHERE PRO_ID = 301")));
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProductionOrderRoutingRoutings WHERE PRO_ID = 301")));
        }

        // PLANNING-21: the routing replaces the product's own stages and, when asked, becomes its master.

        [Fact]
        public void UpdatingTheProductRoutingReplacesItsStagesWithTheOrders()
        {
            Sql("INSERT INTO tblProductRoutings (Product_ID, Stage, Work_Center_ID, Description) VALUES ('P2+A', 1, 'BOM', 'Old stage')");
            Form routing = OpenRouting(OpenList(), 301);
            using (new DialogWatch(Once(f => "No")))
            {
                Field<Button>(routing, "btnUpdateProductRouting").PerformClick();
            }
            Assert.Equal("Old stage", Sql("SELECT Description FROM tblProductRoutings WHERE Product_ID = 'P2+A'"));
            using (DialogWatch watch = new DialogWatch(Once(f => "Yes")))
            {
                Field<Button>(routing, "btnUpdateProductRouting").PerformClick();
                Assert.Contains("Product Routing Updated!", Words(watch));
            }
            Assert.Equal("MILL Mill flats", Sql("SELECT Work_Center_ID + ' ' + Description FROM tblProductRoutings WHERE Product_ID = 'P2+A'"));
            Assert.True(Convert.ToBoolean(Sql("SELECT Master_Routing FROM tblProducts WHERE Product_Key = 'P2+A'")));
            Assert.Equal("PRO - 301", Sql("SELECT Copied_From FROM tblProducts WHERE Product_Key = 'P2+A'"));
        }

        // PLANNING-14: the list's menu is refused in read-only mode; Reset Grid Styles opens a fresh list in place of this one.

        [Fact]
        public void TheListMenuIsRefusedReadOnlyAndResetReopensTheList()
        {
            Form list = OpenList();
            ContextMenuStrip menu = Field<ContextMenuStrip>(list, "contextMenuStrip1");
            ((frmPlanning.frmProductionOrdersList)list).readOnlyMode = true;
            menu.Show(list, Point.Empty);
            Assert.False(menu.Visible);
            ((frmPlanning.frmProductionOrdersList)list).readOnlyMode = false;
            menu.Show(list, Point.Empty);
            Assert.True(menu.Visible);
            menu.Close();

            DialogWatch watch = Menu(list, "resetGridStylesToolStripMenuItem");
            Assert.Contains(watch.Closed, c => c.Window is frmPlanning.frmProductionOrdersList && c.Window != list);
            Assert.True(list.IsDisposed);
        }

        // PLANNING-22: the route card prints only once the routing is checked; its lines go to the print table and the card can be marked issued.

        [Fact]
        public void TheRouteCardPrintsOnceCheckedAndMarksTheOrderIssued()
        {
            Form routing = OpenRouting(OpenList(), 301);
            using (DialogWatch watch = new DialogWatch())
            {
                Field<Button>(routing, "btnPrintRouteCard").PerformClick();
                Assert.Contains("Please mark routing as 'checked' before printing a Route Card.", Words(watch));
            }
            Field<CheckBox>(routing, "cbChecked").Checked = true;
            using (DialogWatch watch = new DialogWatch(Once(f => "Yes")))
            {
                Field<Button>(routing, "btnPrintRouteCard").PerformClick();
                Assert.Contains(watch.Closed, c => c.Window.GetType().Name == "frmReportViewer");
            }
            Assert.Equal("Mill flats", Sql("SELECT Description FROM tblRouteCardPrintData WHERE PRO_ID = 301"));
            Assert.True(Convert.ToBoolean(Sql("SELECT Issued FROM tblProductionOrderHeaders WHERE PRO_ID = 301")));
        }

        // PLANNING-24: an order copied from another opens that order's routing.

        [Fact]
        public void TheCopiedFromButtonOpensTheSourceOrder()
        {
            Sql("UPDATE tblProductionOrderHeaders SET Copied_From = 'PRO-301' WHERE PRO_ID = 303");
            Form routing = OpenRouting(OpenList(), 303);
            using (DialogWatch watch = new DialogWatch())
            {
                Field<Button>(routing, "button3").PerformClick();
                Assert.Equal(301, Field<int>(watch.Closed.Select(c => c.Window).OfType<frmPlanning.frmProductionOrderRouting2>().Single(), "headerID"));
            }
        }

        // PLANNING-29: using an alternative operation of a stage makes it the stage's operation.

        [Fact]
        public void UsingAnAlternativeRoutingReplacesTheStagesOperation()
        {
            Sql("UPDATE tblWorkCentres SET Direct = 1");
            Sql("INSERT INTO tblProductionOrderRoutingRoutings (PRO_ID, Stage, Work_Center_ID, Description, Prog_Minutes, Set_Minutes, Run_Minutes, Hourly_Rate, Use_Routing, Alternative, Stage_Complete) VALUES (301, 1, 'MILL', 'Mill on the second machine', 0, 10, 3, 40, 1, 1, 0)");
            Form routing = OpenRouting(OpenList(), 301);
            GridView view = Field<GridView>(routing, "gridView1");
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(i => Convert.ToString(view.GetRowCellValue(i, "Work_Centre")) == "MILL");
            view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(routing, "combiStage");
            using (new DialogWatch(Once(f =>
            {
                if (f is RalvimexCustomForms.frmAlternativeRoutings)
                {
                    DataGridView grid = Field<DataGridView>(f, "dgvProductRouting");
                    typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["Use"].Index, 0) });
                }
                return null;
            })))
            {
                CallOn(routing, "gridView1_DoubleClick", view, EventArgs.Empty);
                Pump(() => false, 300);
            }
            Assert.Equal("Mill on the second machine", Sql("SELECT Description FROM tblProductionOrderRoutingRoutings WHERE PRO_ID = 301 AND Stage = 1 AND Alternative = 0"));
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProductionOrderRoutingRoutings WHERE PRO_ID = 301")));
            Assert.Equal("Mill on the second machine", view.GetRowCellValue(Enumerable.Range(0, view.RowCount).Single(i => Convert.ToString(view.GetRowCellValue(i, "Work_Centre")) == "MILL"), "Description"));
        }

        // PLANNING-23: the BOM list, assembly list and travel document each open their report for this order.

        [Fact]
        public void TheOrdersDocumentsOpenTheirReports()
        {
            Form routing = OpenRouting(OpenList(), 301);
            foreach (var button in new[] { new[] { "btnBOM", "BOM List.pdf" }, new[] { "btnAssmeblyList", "Assembly List.pdf" }, new[] { "btnTravelDocument", "Travel Document.pdf" } })
            {
                using (DialogWatch watch = new DialogWatch())
                {
                    Field<Button>(routing, button[0]).PerformClick();
                    Form viewer = watch.Closed.Select(c => c.Window).Distinct().Single(w => w is frmReportViewer);
                    Assert.Equal(button[1], Field<string>(viewer, "saveAsName"));
                    Assert.True(button[0] == "btnBOM" || Field<string>(viewer, "selectionFormula").EndsWith("{tblProductionOrderHeaders.PRO_ID} = 301"));
                }
            }
        }

        private Form OpenRouting(Form list, int proId)
        {
            using (new DialogWatch(Once(Fill("frmSimpleTextInput", "txtText", proId.ToString(), "OK"))))
            {
                Field<Button>(list, "btnGotoPO").PerformClick();
                Pump(() => shell.MdiChildren.Length == 2);
            }
            Pump(() => false, 300);
            return shell.MdiChildren.Single(f => f != list);
        }
    }
}
