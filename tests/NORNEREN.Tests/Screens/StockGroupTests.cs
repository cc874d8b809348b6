// Stock › Products (frmProducts) opened from the shell behind the login on a company database: open,
// search, step and save; manufacture tab; combi grid; clone and change code; adjust stock; produce stock; the
// stock-transaction grid; all routings; material by type; enquiries and orders; change history; purchase history;
// standard costs; attachments; stock rebuild.
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Xpo;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    /// <summary>
    /// Tests in the "Database" collection run one at a time under xUnit. These tests need that,
    /// because each one rewrites the process-wide XpoDefault connection string and opens its own
    /// shell; Dispose undoes both after each test.
    /// </summary>
    [Collection("Database")]
    public class StockGroupTests : IDisposable
    {
        /// <summary>
        /// This is read when the instance is built, before the constructor body calls NewCompany,
        /// so it holds the connection string that was in force beforehand and Dispose can put it
        /// back.
        /// </summary>
        private readonly string saved = XpoDefault.ConnectionString;
        /// <summary>
        /// The one shell each test drives; every screen is reached through its menus and found
        /// among its MDI children.
        /// </summary>
        private frmShell shell;

        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts from this seeded
        /// company: two products, two work centres, one routing, one material line and one stock
        /// transaction, with the shell logged in as the new person.
        /// </summary>
        public StockGroupTests(SqlServerFixture server)
        {
            NewCompany(server);
            // The returned key is used twice below: once to give the person a logon name and once
            // to load the personnel object the shell logs in with.
            int admin = Person("Stella", "Stores", true);
            Sql("UPDATE tblPersonnel SET Logon_Name = 'stella' WHERE Personnel_ID = @p0", admin);
            // P1 is bought in and has 10 in stock; P2 is made in house from one P1 on a milling stage.
            Sql("INSERT INTO tblProducts (Product_Key, Product_Code, Issue_Level, Full_Description, Product_Type, Amount_In_Stock, Internal_Manufacture, Economic_Manufacture_Qty) VALUES "
                + "('P1+A', 'P1', 'A', 'Bar 20mm', 'Raw Material', 10, 0, 0), ('P2+A', 'P2', 'A', 'Shaft', 'Assembly', 0, 1, 5)");
            // MILL carries an hourly rate of 40 and BOM none; the combi-grid tests pick their rows
            // by these work-centre codes.
            Sql("INSERT INTO tblWorkCentres (WC_Code, Sort_Code, Description, Hourly_Rate, Currently_Available) VALUES ('MILL', '01', 'Milling', 40, 1), ('BOM', '02', 'Materials', 0, 1)");
            // The routing is stage 1 of P2+A and not an alternative. The alternative-operation
            // test checks that its Set_Minutes of 30 is left alone when an alternative is edited.
            Sql("INSERT INTO tblProductRoutings (Product_ID, Stage, Work_Center_ID, Description, Prog_Minutes, Set_Minutes, Run_Minutes, Hourly_Rate, Alternative) VALUES ('P2+A', 1, 'MILL', 'Mill flats', 0, 30, 6, 40, 0)");
            // The material line is stage 2 on the BOM work centre and needs one P1 at a cost of 3.
            // The purchase-order test expects that 3 as the unit price and 1 per unit x build qty
            // 4 as the order qty.
            Sql("INSERT INTO tblProductsBOMs (Product_ID, Routing_Stage, Work_Center_ID, Req_Product_Code, Issue_Level, Req_Product_Qty, Cost_Price, Alternative) VALUES ('P2+A', 2, 'BOM', 'P1', 'A', 1, 3, 0)");
            // This 10-unit SIT transaction from a purchase order matches P1's Amount_In_Stock of
            // 10. It is the first row of the stock-transaction grid, the transaction the
            // allocation tests draw on, and the one the rebuild tests expect to be replaced.
            Sql("INSERT INTO tblStockTransactions (Date, Product_Key, Qty, Qty_Used, Sending_Object_ID, Sending_Object_Type, Sending_Object_Parent_ID, Transaction_Type, State, Notes) "
                + "VALUES (@p0, 'P1+A', 10, 0, 7, 'PurchaseOrder', 3, 'SIT', 'Actual', 'Delivered')", new DateTime(2024, 3, 1));
            shell = new frmShell();
            shell.Show();
            // The watch is disposed as soon as openAfterLogin returns, so it only covers windows
            // raised while the shell opens.
            using (new DialogWatch())
            {
                // A fresh XPO Session on the company connection loads the personnel record by its
                // key, and the shell opens for that person.
                shell.openAfterLogin(new Session { ConnectionString = XpoDefault.ConnectionString }.GetObjectByKey<Database_Objects.tblPersonnel>(admin));
            }
        }

        public void Dispose()
        {
            // Disposing the shell also takes down any MDI children a test left open.
            shell.Dispose();
            // This runs last, after the shell that used the company database is gone.
            XpoDefault.ConnectionString = saved;
        }

        // Stock › Products; the search that opens first picks the first product of the list (P1).
        private Form OpenProducts()
        {
            // The product search opens by itself before the screen loads. Answering it with Select
            // takes the first product listed, which the wait below proves is P1.
            using (new DialogWatch(f => f is frmSearchRalvimexProducts ? "Select" : null))
            {
                ((ToolStripMenuItem)((ToolStripMenuItem)shell.MainMenuStrip.Items["stockToolStripMenuItem"]).DropDownItems["productsToolStripMenuItem"]).PerformClick();
                // The screen is not filled when the click returns, so this waits until the new MDI
                // child shows P1. Single also requires the products screen to be the only MDI
                // child.
                Pump(() => Field<TextBox>(shell.MdiChildren.Single(), "txtProductCode").Text == "P1");
            }
            return shell.MdiChildren.Single();
        }

        // Shows the loaded product's Manufacture Process tab and double-clicks the Stage cell of its line on workCentre;
        // each window that opens is handed to inWindow and closed. Returns the watch that closed them.
        private static DialogWatch OnStageAlternatives(Form screen, string workCentre, Action<Form> inWindow)
        {
            // The combi table holds the routing and material lines together, one row per line,
            // with the work centre in Work_Centre.
            DataTable combi = Field<DataTable>(screen, "dtCombi");
            var grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            // The tab is selected and messages are pumped first, so the grid on it is laid out
            // before its focus is set.
            Field<TabControl>(screen, "tabControl1").SelectedTab = Field<TabPage>(screen, "tpManufactureProcess");
            // The condition never holds, so this call only returns when it reaches its limit.
            Pump(() => false, 200);
            // The DataTable index of the row on workCentre is turned into the grid's row handle,
            // which the double-click handler reads. Single throws when the work centre has no line
            // or more than one.
            grid.FocusedRowHandle = grid.GetRowHandle(combi.Rows.IndexOf(combi.Rows.Cast<DataRow>().Single(r => r["Work_Centre"].ToString() == workCentre)));
            // The double-click handler acts on the focused column. On Stage it opens the
            // alternatives window, while focusing combiDescription opens the text popup instead,
            // as the change-history test does.
            grid.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, "combiStage");
            // inWindow may read or edit the window. Returning null presses no button, leaving the
            // watch to close the window.
            using (DialogWatch watch = new DialogWatch(f =>
            {
                inWindow(f);
                return null;
            }))
            {
                // The handler is invoked directly, with the grid as sender, as a real double-click
                // would call it.
                CallOn(screen, "gridView1_DoubleClick", grid, EventArgs.Empty);
                // Returning from inside the using disposes the watch first, so the caller reads a
                // finished Closed list.
                return watch;
            }
        }

        /// <summary>
        /// This reads the Text of any control field, so it serves text boxes and combo boxes alike.
        /// </summary>
        private static string Text(Form screen, string control)
        {
            return Field<Control>(screen, control).Text;
        }

        // Presses a button of the screen while answering its dialogs: answer sets the dialog's boxes and names the button.
        private static DialogWatch Click(Form screen, string button, Func<Form, string> answer)
        {
            // The watch starts before the tabs change and before the button is pressed, so it
            // answers dialogs raised by either.
            DialogWatch watch = new DialogWatch(answer);
            Button pressed = Field<Button>(screen, button);
            // The loop walks outwards from the button and selects every tab page it sits on,
            // nested ones included. Button.PerformClick does nothing while the button cannot be
            // selected, and a button on a hidden tab page cannot be.
            for (Control parent = pressed.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is TabPage page)
                {
                    ((TabControl)page.Parent).SelectedTab = page;
                }
            }
            // These are short fixed pumps. The first lets the tab switch settle before the click;
            // the second lets windows opened by the click appear and be answered before the watch
            // stops.
            Pump(() => false, 100);
            pressed.PerformClick();
            Pump(() => false, 300);
            // The watch is disposed before returning, so the caller reads a finished Closed list
            // and does not dispose it again.
            watch.Dispose();
            return watch;
        }

        /// <summary>
        /// This builds a dialog answer for one window type. boxValues alternate box name and text,
        /// so Fill("frmAdjustStock", "Save", "txtNewStock", "7", "txtNotes", "Stock count") sets
        /// two boxes and then presses Save.
        /// </summary>
        private static Func<Form, string> Fill(string type, string button, params string[] boxValues)
        {
            return f =>
            {
                // Windows of any other type get no answer from this function.
                if (f.GetType().Name != type)
                {
                    return null;
                }
                // The loop steps in pairs and stops as soon as a pair is incomplete, so a trailing
                // odd value is ignored.
                for (int i = 0; i + 1 < boxValues.Length; i += 2)
                {
                    Field<TextBox>(f, boxValues[i]).Text = boxValues[i + 1];
                }
                return button;
            };
        }

        // What the user sees of the screen, copied from the display (Mono draws MDI children there).
        private static void Shot(Form screen, string name)
        {
            // The area is clipped to the primary screen, so only the part of the form that lies on
            // it is copied.
            Rectangle area = Rectangle.Intersect(screen.RectangleToScreen(screen.ClientRectangle), Screen.PrimaryScreen.Bounds);
            // Bitmap throws on a zero width or height, so an empty intersection still yields a 1 x
            // 1 image.
            using (Bitmap bitmap = new Bitmap(Math.Max(area.Width, 1), Math.Max(area.Height, 1)))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.CopyFromScreen(area.Location, Point.Empty, area.Size);
                }
                // The file is named after name with a Stock- prefix; no test asserts on the
                // picture.
                bitmap.Save("/tmp/Stock-" + name + ".png", ImageFormat.Png);
            }
        }


        [Fact]
        public void ProductsOpensTheChosenProductWithItsStockAndStepsThroughTheList()
        {
            // The window title joins the module, the screen, and the code and description of the
            // loaded product.
            Form screen = OpenProducts();
            Assert.Equal("Stock - Products - P1 - Bar 20mm", screen.Text);
            Shot(screen, "details");
            Assert.Equal("Raw Material", Text(screen, "cmbProductType"));
            // N2 follows the current culture, the same formatting the screen uses to show the 10
            // in stock.
            Assert.Equal(10.ToString("N2"), Text(screen, "txtStockTotal"));
            DataGridView transactions = Field<DataGridView>(screen, "dgvStockTransactions");
            // The grid's first row is the seeded purchase-order delivery.
            Assert.Equal("PurchaseOrder", transactions.Rows[0].Cells["Sending_Object_Type"].Value);
            // The stock-info tab is only shown for the screenshot; nothing on it is asserted.
            Field<TabControl>(screen, "tabControl1").SelectedTab = Field<TabPage>(screen, "tpStockInfo");
            Pump(() => false, 200);
            Shot(screen, "stock-info");

            // The list holds only P1 and P2, so a second moveNext past the last product stays on
            // P2.
            CallOn(screen, "moveNext");
            Assert.Equal("P2", Text(screen, "txtProductCode"));
            CallOn(screen, "moveNext");
            Assert.Equal("P2", Text(screen, "txtProductCode"));
            CallOn(screen, "moveFirst");
            Assert.Equal("P1", Text(screen, "txtProductCode"));
        }


        [Fact]
        public void ANewProductIsSavedUnderCodeAndIssueButNotWithoutACode()
        {
            Form screen = OpenProducts();
            // A new record shows NEW as its code until one is typed.
            CallOn(screen, "startNewRecord");
            Assert.Equal("NEW", Text(screen, "txtProductCode"));
            Field<TextBox>(screen, "txtProductCode").Text = "P9";
            Field<TextBox>(screen, "txtIssueNo").Text = "B";
            Field<TextBox>(screen, "txtFullDescription").Text = "Bracket";
            Field<TextBox>(screen, "txtEOQ").Text = "25";
            // The saved key joins code and issue with a plus, so P9 and B become P9+B; the
            // description and the EOQ of 25 are saved with it.
            CallOn(screen, "saveRecord");
            Assert.Equal(25.0, Convert.ToDouble(Sql("SELECT Economic_Order_Qty FROM tblProducts WHERE Product_Key = 'P9+B' AND Full_Description = 'Bracket'")));

            CallOn(screen, "startNewRecord");
            Field<TextBox>(screen, "txtProductCode").Text = "";
            Field<TextBox>(screen, "txtFullDescription").Text = "No code";
            // With an empty code, the save raises the required-fields message, which the watch
            // closes; the count below shows that no row was written.
            using (DialogWatch watch = new DialogWatch())
            {
                CallOn(screen, "saveRecord");
                Assert.Contains(watch.Closed, s => s.Words.Contains("Fields in Yellow are required"));
            }
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProducts WHERE Full_Description = 'No code'")));
        }


        [Fact]
        public void InternalManufactureShowsTheManufactureTabWithRoutingAndMaterials()
        {
            Form screen = OpenProducts();
            TabControl tabs = Field<TabControl>(screen, "tabControl1");
            TabPage manufacture = Field<TabPage>(screen, "tpManufactureProcess");
            // P1 is bought in, so the manufacture tab is absent from the tab control rather than
            // just hidden. Loading P2, which is made in house, adds it back.
            Assert.DoesNotContain(manufacture, tabs.TabPages.Cast<TabPage>());
            CallOn(screen, "loadRecord", "P2+A");
            Assert.Contains(manufacture, tabs.TabPages.Cast<TabPage>());
            DataTable combi = Field<DataTable>(screen, "dtCombi");
            // Each routing and material line is one combi row. The MILL routing has no required
            // product, hence "MILL " with a trailing space, and the BOM line names P1. Sorting
            // makes the check independent of row order.
            Assert.Equal(new[] { "BOM P1", "MILL " }, combi.Rows.Cast<DataRow>().Select(r => r["Work_Centre"] + " " + r["Req_Product_Code"]).OrderBy(w => w).ToArray());
            tabs.SelectedTab = manufacture;
            Pump(() => false, 300);
            Shot(screen, "manufacture");
            // Unticking internal manufacture removes the tab straight away, without a save.
            Field<CheckBox>(screen, "cbInternalManufacture").Checked = false;
            Assert.DoesNotContain(manufacture, tabs.TabPages.Cast<TabPage>());
        }


        [Fact]
        public void StagesWithAlternativesAreFlaggedAndTheStageOpensItsAlternativeMaterials()
        {
            // Both extra lines have Alternative set to 1: a second material, P7, on the BOM stage
            // and a second operation on the MILL stage.
            Sql("INSERT INTO tblProductsBOMs (Product_ID, Routing_Stage, Work_Center_ID, Req_Product_Code, Issue_Level, Req_Product_Qty, Cost_Price, Alternative) VALUES ('P2+A', 2, 'BOM', 'P7', 'A', 2, 4, 1)");
            Sql("INSERT INTO tblProductRoutings (Product_ID, Stage, Work_Center_ID, Description, Alternative) VALUES ('P2+A', 1, 'MILL', 'Mill on the other machine', 1)");
            Form screen = OpenProducts();
            CallOn(screen, "loadRecord", "P2+A");
            DataTable combi = Field<DataTable>(screen, "dtCombi");
            // With an alternative on each stage, every combi row has its AE flag set.
            Assert.All(combi.Rows.Cast<DataRow>(), r => Assert.True((bool)r["AE"]));

            // The value -1 shows that the window callback never ran.
            int alternatives = -1;
            DialogWatch watch = OnStageAlternatives(screen, "BOM", f =>
            {
                // The new-row placeholder is not counted, so the count is the one alternative
                // material, P7.
                alternatives = Field<DataGridView>(f, "dgvProductBOM").Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);
            });
            Assert.Contains(watch.Closed, w => w.Window.GetType().Name == "frmProductAlternativeBOMs");
            Assert.Equal(1, alternatives);
        }

        // A note typed on an alternative material is saved as its note when the window closes.

        [Fact]
        public void AnAlternativeMaterialsNoteIsSavedOnClosing()
        {
            // Type Bar is seeded so the check shows the row is updated in place and keeps its
            // other fields.
            Sql("INSERT INTO tblProductsBOMs (Product_ID, Routing_Stage, Work_Center_ID, Req_Product_Code, Issue_Level, Req_Product_Qty, Cost_Price, Alternative, Type) VALUES ('P2+A', 2, 'BOM', 'P7', 'A', 2, 4, 1, 'Bar')");
            Form screen = OpenProducts();
            CallOn(screen, "loadRecord", "P2+A");
            OnStageAlternatives(screen, "BOM", f =>
            {
                Field<DataGridView>(f, "dgvProductBOM").Rows[0].Cells["Notes"].Value = "Saw to length";
            });
            // The SQL joins the note and the type with a slash, so a null note would make the
            // whole result null.
            Assert.Equal("Saw to length/Bar", Sql("SELECT Notes + '/' + Type FROM tblProductsBOMs WHERE Req_Product_Code = 'P7'"));
        }


        [Fact]
        public void AdjustingStockWritesAnAdjustmentAndRefusesANonNumber()
        {
            Form screen = OpenProducts();
            // The adjust window is built directly with P1's key and its current stock of 10, so
            // its refusal can be checked without going through the products screen.
            using (Form adjust = (Form)New("NORNEREN.frmStock.frmAdjustStock", "P1+A", 10.0))
            using (DialogWatch refused = new DialogWatch())
            {
                Field<TextBox>(adjust, "txtNewStock").Text = "lots";
                // A non-number in the new-stock box brings up a message containing "as a number"
                // and writes nothing, as the count of ADJ transactions below shows.
                CallOn(adjust, "btnSave_Click", null, EventArgs.Empty);
                Assert.Contains(refused.Closed, s => s.Words.Contains("as a number"));
            }
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblStockTransactions WHERE Transaction_Type LIKE 'ADJ%'")));

            // This goes through the screen's button: a new stock of 7 against 10 held makes a
            // write-down of 3.
            Click(screen, "btnAdjustStock", Fill("frmAdjustStock", "Save", "txtNewStock", "7", "txtNotes", "Stock count"));
            // The quantity is stored as the difference, 10 - 7 = 3, with the direction carried by
            // the ADJ- type. The note starts with the text typed.
            Assert.Equal(3.0, Convert.ToDouble(Sql("SELECT Qty FROM tblStockTransactions WHERE Transaction_Type = 'ADJ-' AND Notes LIKE 'Stock count%'")));
            Assert.Equal(7.0, Convert.ToDouble(Sql("SELECT Amount_In_Stock FROM tblProducts WHERE Product_Key = 'P1+A'")));
            // The screen's stock total is refreshed to 7, as well as the product row.
            Assert.Equal(7.ToString("N2"), Text(screen, "txtStockTotal"));
        }


        [Fact]
        public void TheAllocatedQtyAndTheTopLevelCheckAreStampedOnTheProduct()
        {
            Form screen = OpenProducts();
            // The dialog's txtText is reached through public-field reflection; typing 6 and
            // pressing OK stores 6 as P1's Amount_Allocated.
            Click(screen, "button1", f => { ((TextBox)f.GetType().GetField("txtText").GetValue(f)).Text = "6"; return "OK"; });
            Assert.Equal(6, Convert.ToInt32(Sql("SELECT Amount_Allocated FROM tblProducts WHERE Product_Key = 'P1+A'")));
            // Cancel leaves the stored 6 unchanged.
            Click(screen, "button1", f => "Cancel");
            Assert.Equal(6, Convert.ToInt32(Sql("SELECT Amount_Allocated FROM tblProducts WHERE Product_Key = 'P1+A'")));

            CheckBox check = Field<CheckBox>(screen, "cbTLAChecked");
            check.Checked = true;
            // Setting Checked does not raise Click, so the click handler is called by hand after
            // each change.
            CallOn(screen, "cbTLAChecked_Click", check, EventArgs.Empty);
            // When ticked, the product records TLA_Checked and the logged-in user's ID. When
            // unticked, TLA_Checked is cleared and TLA_Checked_By goes back to 0.
            Assert.Equal(frmShell.User_ID, Convert.ToString(Sql("SELECT TLA_Checked_By FROM tblProducts WHERE Product_Key = 'P1+A' AND TLA_Checked = 1")));
            check.Checked = false;
            CallOn(screen, "cbTLAChecked_Click", check, EventArgs.Empty);
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT TLA_Checked_By FROM tblProducts WHERE Product_Key = 'P1+A' AND TLA_Checked = 0")));
        }


        [Fact]
        public void ProducingStockRaisesAStockBuildOrderOnlyForInternalManufacture()
        {
            Form screen = OpenProducts();
            // P1 is bought in, so the button only shows a message; answering null presses nothing
            // in it.
            DialogWatch bought = Click(screen, "btnRaiseProductionOrder", f => null);
            Assert.Contains(bought.Closed, s => s.Words.Contains("not of type 'Internal Manufacture'"));

            CallOn(screen, "loadRecord", "P2+A");
            // For P2, a build qty of 8 is typed in the produce-stock window, which then raises the
            // order.
            Click(screen, "btnRaiseProductionOrder", Fill("frmProduceStock", "Raise Production Order", "txtQty", "8"));
            // The order header is marked as a stock build for 8 of P2. The two counts below check
            // that its routing and material were copied from P2's MILL routing and P1 material
            // line.
            int pro = Convert.ToInt32(Sql("SELECT PRO_ID FROM tblProductionOrderHeaders WHERE Product_Code = 'P2' AND Stock_Build = 1 AND Man_Qty = 8"));
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProductionOrderRoutingRoutings WHERE PRO_ID = @p0 AND Work_Center_ID = 'MILL'", pro)));
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProductionOrderRoutingBOMs WHERE PRO_ID = @p0 AND Req_Product_Code = 'P1'", pro)));
            DataGridView transactions = Field<DataGridView>(screen, "dgvStockTransactions");
            // The grid's first row is now the WIP transaction sent by that order.
            Assert.Equal("WIP", transactions.Rows[0].Cells["State"].Value);
            Assert.Equal(pro, Convert.ToInt32(transactions.Rows[0].Cells["Sending_Object_ID"].Value));
        }


        [Fact]
        public void CloningCopiesTheProductWithItsLinesAndRefusesATakenCode()
        {
            Form screen = OpenProducts();
            CallOn(screen, "loadRecord", "P2+A");
            // The clone window is built directly to check its refusal. P1+A already exists, so OK
            // shows "already exists" and the window's public productCode stays empty.
            using (Form clone = (Form)New("NORNEREN.frmStock.frmProductsCloneToProductCode"))
            using (DialogWatch taken = new DialogWatch())
            {
                Field<TextBox>(clone, "txtProductCode").Text = "P1";
                Field<TextBox>(clone, "txtIssueLevel").Text = "A";
                CallOn(clone, "btnOK_Click", null, EventArgs.Empty);
                Assert.Contains(taken.Closed, s => s.Words.Contains("already exists"));
                Assert.Equal("", clone.GetType().GetField("productCode").GetValue(clone));
            }

            // Cloning P2 as P3+A copies the product with its routing and material lines and
            // records P2 as the original code.
            Click(screen, "btnClone", Fill("frmProductsCloneToProductCode", "OK", "txtProductCode", "P3", "txtIssueLevel", "A"));
            Assert.Equal("P2", Sql("SELECT Original_Product_Code FROM tblProducts WHERE Product_Key = 'P3+A'"));
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProductRoutings WHERE Product_ID = 'P3+A' AND Work_Center_ID = 'MILL'")));
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProductsBOMs WHERE Product_ID = 'P3+A' AND Req_Product_Code = 'P1'")));

            CallOn(screen, "loadRecord", "P3+A");
            // On the clone, View Original Product loads the product it was copied from.
            Field<Button>(screen, "btnViewOriginalProduct").PerformClick();
            Assert.Equal("P2", Text(screen, "txtProductCode"));
        }


        [Fact]
        public void ChangingTheProductCodeNeedsEnablingAndRenamesItsRecords()
        {
            Form screen = OpenProducts();
            // Until changing is enabled, the button only shows a message asking for it.
            DialogWatch locked = Click(screen, "btnChangeProductCode", f => null);
            Assert.Contains(locked.Closed, s => s.Words.Contains("enable product code changing"));

            // The item on the button's context menu turns changing on.
            Field<Button>(screen, "btnChangeProductCode").ContextMenuStrip.Items["enabledChangeProductCodesButtonToolStripMenuItem"].PerformClick();
            // Only a new code is typed, so the issue level stays A. The product and its stock
            // transactions are rekeyed from P1+A to P1X+A.
            Click(screen, "btnChangeProductCode", Fill("frmProductsCloneToProductCode", "OK", "txtProductCode", "P1X"));
            Assert.Equal("P1X", Text(screen, "txtProductCode"));
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProducts WHERE Product_Key = 'P1+A'")));
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblStockTransactions WHERE Product_Key = 'P1X+A'")));
        }


        [Fact]
        public void TheStockTransactionGridEditsNotesShowsAllocationsAndDeletesRows()
        {
            // Each insert returns its new identity through SCOPE_IDENTITY in the same batch.
            int sod = Convert.ToInt32(Sql("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No, Qty, Product_Code, Issue_Level) VALUES (41, 1, 4, 'P1', 'A'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            int delivery = Convert.ToInt32(Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Qty) VALUES (@p0, 4); SELECT CAST(SCOPE_IDENTITY() AS int)", sod));
            // This allocates 4 to the sales delivery from every stock transaction, which here is
            // the one seeded transaction.
            Sql("INSERT INTO tblStockTransactions_tblAllocationObjects (Object_ID, Object_Table_Name, Qty, Transaction_ID) SELECT @p0, 'tblSalesOrderRequiredDeliveries', 4, Transaction_ID FROM tblStockTransactions", delivery);
            Form screen = OpenProducts();
            DataGridView transactions = Field<DataGridView>(screen, "dgvStockTransactions");
            // The grid's allocation column shows the 4 allocated from that transaction.
            Assert.Equal(4.0, Convert.ToDouble(transactions.Rows[0].Cells["Transaction_Allocations"].Value));

            // The watch answers the notes editor: it types the new note, then presses Save.
            using (new DialogWatch(Fill("frmEditStockTransactionNotes", "Save", "txtNotes", "Checked by QA")))
            {
                // Double-clicking the Notes2 cell of a row opens the notes editor for that
                // transaction.
                transactions.CurrentCell = transactions.Rows[0].Cells["Notes2"];
                CallOn(screen, "dgvStockTransactions_CellDoubleClick", transactions, new DataGridViewCellEventArgs(transactions.Columns["Notes2"].Index, 0));
            }
            Assert.Equal("Checked by QA", Sql("SELECT Notes FROM tblStockTransactions"));
            // The grid is fetched again through its field before its cell is read.
            Assert.Equal("Checked by QA", Field<DataGridView>(screen, "dgvStockTransactions").Rows[0].Cells["Notes2"].Value);

            using (DialogWatch watch = new DialogWatch())
            {
                // Double-clicking the allocations cell opens the allocation details instead, and
                // its text includes the total allocated.
                CallOn(screen, "dgvStockTransactions_CellDoubleClick", transactions, new DataGridViewCellEventArgs(transactions.Columns["Transaction_Allocations"].Index, 0));
                Assert.Contains(watch.Closed, s => s.Window.GetType().Name == "frmAllocationDetails" && s.Words.Contains("Total Allocated: " + 4.ToString("N2")));
            }

            // The context menu deletes the selected rows, so the row is selected first; OK
            // confirms the delete.
            transactions.Rows[0].Selected = true;
            using (new DialogWatch(f => "OK"))
            {
                transactions.ContextMenuStrip.Items["deleteSelectedRowsToolStripMenuItem"].PerformClick();
            }
            // Both the transaction row and the grid row are gone.
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblStockTransactions")));
            Assert.Empty(Field<DataGridView>(screen, "dgvStockTransactions").Rows.Cast<DataGridViewRow>());
        }


        [Fact]
        public void AllRoutingsForTheProductCodeListProductAndOrderRoutings()
        {
            // A production order for P2 issue A gets its own MILL routing, so the list holds one
            // product routing and one order routing.
            Sql("INSERT INTO tblProductionOrderHeaders (Product_Code, Issue_Level, Man_Qty) VALUES ('P2', 'A', 3)");
            Sql("INSERT INTO tblProductionOrderRoutingRoutings (PRO_ID, Stage, Work_Center_ID, Description) SELECT PRO_ID, 1, 'MILL', 'Mill on order' FROM tblProductionOrderHeaders");
            Form screen = OpenProducts();
            CallOn(screen, "loadRecord", "P2+A");
            string[] sources = null;
            using (DialogWatch watch = new DialogWatch(f =>
            {
                // The window is read before it closes; Source tells a production-order routing
                // from a product routing.
                DataTable rows = (DataTable)Field<DataGridView>(f, "dgvRoutings").DataSource;
                sources = rows.Rows.Cast<DataRow>().Select(r => r["Source"] + " " + r["Description"]).ToArray();
                return null;
            }))
            {
                // The command sits on the stock-transaction grid's context menu, and the title of
                // its window names the product code.
                Field<DataGridView>(screen, "dgvStockTransactions").ContextMenuStrip.Items["viewAllRoutingsForProductCodeToolStripMenuItem"].PerformClick();
                Assert.Contains(watch.Closed, s => s.Window.Text == "Planning - All Routings For P2");
            }
            // The order routing is listed before the product routing.
            Assert.Equal(new[] { "Production Order Mill on order", "Product Mill flats" }, sources);
        }

        // A product type of the material menu lists only products of that type; the one picked becomes the
        // focused material line and is saved.

        [Fact]
        public void AProductPickedByTypeBecomesTheFocusedMaterialLine()
        {
            // These type settings give the material menu its product types.
            Sql("INSERT INTO tblProductTypeSettings (Product_Type, Sort_No) VALUES ('Raw Material', 1), ('Assembly', 2)");
            // P3+B is a second raw material, so the raw-material search lists two products and
            // leaves out P2, an assembly.
            Sql("INSERT INTO tblProducts (Product_Key, Product_Code, Issue_Level, Full_Description, Product_Type) VALUES ('P3+B', 'P3', 'B', 'Bar 25mm', 'Raw Material')");
            Form screen = OpenProducts();
            CallOn(screen, "loadRecord", "P2+A");
            DataTable combi = Field<DataTable>(screen, "dtCombi");
            var grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            Field<TabControl>(screen, "tabControl1").SelectedTab = Field<TabPage>(screen, "tpManufactureProcess");
            Pump(() => false, 200);
            // The material line on the BOM work centre is focused, which makes it the line the
            // pick replaces.
            grid.FocusedRowHandle = grid.GetRowHandle(combi.Rows.IndexOf(combi.Rows.Cast<DataRow>().Single(r => r["Work_Centre"].ToString() == "BOM")));
            string[] listed = null;
            // Each search window is answered once. The set refuses a window it has already seen,
            // so a window met again gets no answer.
            var asked = new System.Collections.Generic.HashSet<Form>();
            using (new DialogWatch(f =>
            {
                if (!(f is frmSearchRalvimexProducts search) || !asked.Add(f))
                {
                    return null;
                }
                // The listed keys are kept for the assertion before row 1, the second product, is
                // picked.
                listed = search.dgvRecords.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["Product_Key"].Value)).ToArray();
                search.dgvRecords.CurrentCell = search.dgvRecords.Rows[1].Cells["Product_Key"];
                return "Select";
            }))
            {
                Field<ToolStripMenuItem>(screen, "rawMaterialProductCodesToolStripMenuItem").DropDownItems["productsToolStripMenuItemRawMaterial"].PerformClick();
            }
            Assert.Equal(new[] { "P1+A", "P3+B" }, listed);
            // The focused material line now names P3, issue B, and its description, and it is
            // saved.
            Assert.Equal("P3 B Bar 25mm", Sql("SELECT Req_Product_Code + ' ' + Issue_Level + ' ' + Req_Product_Description FROM tblProductsBOMs WHERE Product_ID = 'P2+A'"));
        }

        // The attachments button is yellow while the product has attachments and opens them.

        [Fact]
        public void TheAttachmentsButtonShowsAndOpensTheProductsAttachments()
        {
            // The reference joins code and issue with a slash.
            Sql("INSERT INTO tblAttachments (Attachment_Reference, Attachment_Type, Attachment_Description, Attachment_Filename, Attachment_Extension, Date_Added) VALUES ('P1/A', 'Product', 'Drawing', 'p1', '.pdf', '2024-05-01')");
            Form screen = OpenProducts();
            // P1 has one attachment, so its button is yellow.
            Assert.Equal(Color.Yellow, Field<Button>(screen, "btnAttachments").BackColor);
            Click(screen, "btnAttachments", f => null);
            // The attachments window is not an MDI child here, so it is found among the open forms
            // and closed by hand.
            Form attachments = Application.OpenForms.OfType<frmAttachments>().Single();
            Assert.Single(Field<ListView>(attachments, "lvAttachments").Items);
            attachments.Close();
            CallOn(screen, "loadRecord", "P2+A");
            // P2 has no attachments, so loading it takes the yellow off the button.
            Assert.NotEqual(Color.Yellow, Field<Button>(screen, "btnAttachments").BackColor);
        }

        // A material description edited in its text popup is saved with a change record, which View Change
        // History lists.

        [Fact]
        public void AnEditedMaterialLineIsListedInTheChangeHistory()
        {
            Form screen = OpenProducts();
            CallOn(screen, "loadRecord", "P2+A");
            DataTable combi = Field<DataTable>(screen, "dtCombi");
            var grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            Field<TabControl>(screen, "tabControl1").SelectedTab = Field<TabPage>(screen, "tpManufactureProcess");
            Pump(() => false, 200);
            grid.FocusedRowHandle = grid.GetRowHandle(combi.Rows.IndexOf(combi.Rows.Cast<DataRow>().Single(r => r["Work_Centre"].ToString() == "BOM")));
            // Focusing the description column makes the double-click open the multi-line text
            // popup rather than the alternatives.
            grid.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, "combiDescription");
            var asked = new System.Collections.Generic.HashSet<Form>();
            using (new DialogWatch(f =>
            {
                if (!(f is frmPlanning.frmMultiLineTextPopup popup) || !asked.Add(f))
                {
                    return null;
                }
                // The popup's text is replaced, and OK saves it to the material line.
                popup.textBox1.Text = "Bar 20mm bright";
                return "OK";
            }))
            {
                CallOn(screen, "gridView1_DoubleClick", grid, EventArgs.Empty);
            }
            Assert.Equal("Bar 20mm bright", Sql("SELECT Req_Product_Description FROM tblProductsBOMs WHERE Product_ID = 'P2+A'"));
            string[] change = null;
            Click(screen, "btnViewChangeHistory", f =>
            {
                DataTable rows = (DataTable)Field<DataGridView>(f, "dgvRecords").DataSource;
                // Each change row reads as the stage, the old value, "> ", then the new value.
                change = rows.Rows.Cast<DataRow>().Select(r => r["Stage"] + " " + r["Old_Value"] + "> " + r["New_Value"]).ToArray();
                return null;
            });
            // The seeded line had no description, so the old value is empty: stage 2, nothing,
            // then the new text gives "2 > Bar 20mm bright".
            Assert.Equal(new[] { "2 > Bar 20mm bright" }, change);
        }

        // Calc Sub Prices costs an MFR material line at its sub-product's own manufacture total.

        [Fact]
        public void CalcSubPricesCostsAnMfrLineAtItsSubProductsTotal()
        {
            // P3 is made in house from one P2, on an MFR line whose cost is 0 until it is
            // recalculated.
            Sql("INSERT INTO tblProducts (Product_Key, Product_Code, Issue_Level, Full_Description, Product_Type, Internal_Manufacture) VALUES ('P3+A', 'P3', 'A', 'Gearbox', 'Assembly', 1)");
            Sql("INSERT INTO tblProductsBOMs (Product_ID, Routing_Stage, Work_Center_ID, Req_Product_Code, Issue_Level, Req_Product_Qty, Cost_Price, Alternative) VALUES ('P3+A', 1, 'MFR', 'P2', 'A', 1, 0, 0)");
            Form screen = OpenProducts();
            CallOn(screen, "loadRecord", "P2+A");
            // P2's manufacture total, parsed in the current culture, is the figure the MFR line
            // should take. It is checked to be above zero, so a cost left at 0 could not pass.
            double subTotal = double.Parse(Text(screen, "txtCombiTotal"));
            Assert.True(subTotal > 0);
            CallOn(screen, "loadRecord", "P3+A");
            Click(screen, "btnCalcSubPrices", f => null);
            // The recalculated cost matches to 4 decimal places, both in the database and in the
            // combi row.
            Assert.Equal(subTotal, Convert.ToDouble(Sql("SELECT Cost_Price FROM tblProductsBOMs WHERE Product_ID = 'P3+A'")), 4);
            Assert.Equal(subTotal, Convert.ToDouble(Field<DataTable>(screen, "dtCombi").Rows.Cast<DataRow>().Single()["Cost_Price"]), 4);
        }

        // A ticked material line goes on the supplier's enquiry picked from the list as its next item, with the
        // line's product code and qty per unit x build qty; the grid shows the enquiry item.

        [Fact]
        public void RaisingAnEnquiryAddsTheTickedMaterialToThePickedEnquiry()
        {
            // A supplier, an enquiry and its item 1 are set up, and every material line gets that
            // supplier.
            int supplier = Convert.ToInt32(Sql("INSERT INTO tblCompanies (Company_Name) VALUES ('Acme Steel'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            int pe = Convert.ToInt32(Sql("INSERT INTO tblPurchaseEnquiryHeaders (PE_Date) VALUES ('2024-05-01'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            Sql("INSERT INTO tblPurchaseEnquiryDetails (PE_ID, Item_No, Description) VALUES (@p0, 1, 'Plate')", pe);
            Sql("UPDATE tblProductsBOMs SET Supplier_ID = @p0", supplier);
            Form screen = OpenProducts();
            CallOn(screen, "loadRecord", "P2+A");
            Field<TabControl>(screen, "tabControl1").SelectedTab = Field<TabPage>(screen, "tpManufactureProcess");
            Pump(() => false, 200);
            DataRow material = Field<DataTable>(screen, "dtCombi").Rows.Cast<DataRow>().Single(r => r["Work_Centre"].ToString() == "BOM");
            // The line is ticked through its DataRow. A build qty of 4 at 1 per unit makes an
            // enquiry batch qty of 4.
            material["combiSelected"] = true;
            Field<TextBox>(screen, "txtQty").Text = "4";
            var asked = new System.Collections.Generic.HashSet<Form>();
            Click(screen, "btnCombiRaisePE", f =>
            {
                // Any window other than the enquiry picker is answered Yes. The picker is answered
                // only once, with its first enquiry selected.
                if (!(f is frmQuoting.frmSelectPurchaseEnquiry picker))
                {
                    return "Yes";
                }
                if (!asked.Add(f))
                {
                    return null;
                }
                picker.dgvRecords.CurrentCell = picker.dgvRecords.Rows[0].Cells["PE_ID"];
                return "Select";
            });
            // Item 1 already exists, so the material goes on as item 2 with P1's code and issue.
            Assert.Equal("P1 A", Sql("SELECT Product_Code + ' ' + Issue_Level FROM tblPurchaseEnquiryDetails WHERE PE_ID = @p0 AND Item_No = 2", pe));
            Assert.Equal(4.0, Convert.ToDouble(Sql("SELECT Batch_Qty FROM tblPurchaseEnquiryBatchEnquiries")));
            // The combi row's PEIN shows the enquiry id and the item number joined by a slash.
            Assert.Equal(pe + "/2", material["PEIN"]);
        }

        // Answered Yes, a ticked material line is added to its supplier's open, unauthorised order (qty per
        // unit x build qty) with a delivery; No raises nothing.

        [Fact]
        public void RaisingPurchaseOrdersAddsTheTickedMaterialToTheSuppliersOpenOrder()
        {
            int supplier = Convert.ToInt32(Sql("INSERT INTO tblCompanies (Company_Name) VALUES ('Acme Steel'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            // This is an open order for the supplier, not cancelled, not authorised and not
            // private, already holding item 1.
            int po = Convert.ToInt32(Sql("INSERT INTO tblPurchaseOrderHeaders (Company_No, Purchase_Order_Date, Cancelled_Unused, Authorised, Private) VALUES (@p0, '2024-05-01', 0, 0, 0); SELECT CAST(SCOPE_IDENTITY() AS int)", supplier));
            Sql("INSERT INTO tblPurchaseOrderDetails (PO_ID, Item_No, Non_Stock_Part_Description, Order_Qty) VALUES (@p0, 1, 'Carriage', 1)", po);
            Sql("UPDATE tblProductsBOMs SET Supplier_ID = @p0", supplier);
            Form screen = OpenProducts();
            CallOn(screen, "loadRecord", "P2+A");
            Field<TabControl>(screen, "tabControl1").SelectedTab = Field<TabPage>(screen, "tpManufactureProcess");
            Pump(() => false, 200);
            Field<DataTable>(screen, "dtCombi").Rows.Cast<DataRow>().Single(r => r["Work_Centre"].ToString() == "BOM")["combiSelected"] = true;
            Field<TextBox>(screen, "txtQty").Text = "4";
            // Answering No raises nothing, so the order still has just its one line.
            Click(screen, "btnRaiseCombiPO", f => "No");
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPurchaseOrderDetails")));

            DialogWatch watch = Click(screen, "btnRaiseCombiPO", f => "Yes");
            Assert.Contains(watch.Closed, c => c.Words.Contains("Purchase Order Lines Created."));
            // Answered Yes, the new line is item 2 for P1 issue A, qty 4 (1 per unit x 4), at the
            // material's cost of 3. It gets a required delivery of 4 and goes on the existing
            // order, as the header count shows.
            int line = Convert.ToInt32(Sql("SELECT Detail_ID FROM tblPurchaseOrderDetails WHERE PO_ID = @p0 AND Item_No = 2 AND Product_ID = 'P1' AND Issue_Level = 'A' AND Order_Qty = 4 AND Unit_Price = 3", po));
            Assert.Equal(4.0, Convert.ToDouble(Sql("SELECT Qty FROM tblPurchaseOrderRequiredDeliveries WHERE POD_ID = @p0", line)));
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPurchaseOrderHeaders")));
        }

        // An alternative operation edited in the stage's alternative routings is saved when they close.

        [Fact]
        public void AnAlternativeOperationEditedIsSavedOnClosing()
        {
            // This adds an alternative MILL operation with 10 set minutes beside the seeded one
            // with 30.
            Sql("INSERT INTO tblProductRoutings (Product_ID, Stage, Work_Center_ID, Description, Prog_Minutes, Set_Minutes, Run_Minutes, Hourly_Rate, Alternative) VALUES ('P2+A', 1, 'MILL', 'Mill on the other machine', 0, 10, 3, 40, 1)");
            Form screen = OpenProducts();
            CallOn(screen, "loadRecord", "P2+A");
            OnStageAlternatives(screen, "MILL", f =>
            {
                // Only the alternative-routings window is edited; any other window is closed
                // untouched.
                if (f is RalvimexCustomForms.frmProductAlternativeRoutings)
                {
                    Field<DataGridView>(f, "dgvProductRouting").Rows[0].Cells["Set_Mins"].Value = 20;
                }
            });
            // The alternative is saved with 20, and the main routing keeps 30.
            Assert.Equal(20, Convert.ToInt32(Sql("SELECT Set_Minutes FROM tblProductRoutings WHERE Product_ID = 'P2+A' AND Alternative = 1")));
            Assert.Equal(30, Convert.ToInt32(Sql("SELECT Set_Minutes FROM tblProductRoutings WHERE Product_ID = 'P2+A' AND Alternative = 0")));
        }

        // The purchase history shows the product's order lines with supplier and net; double-clicking one
        // opens that purchase order.

        [Fact]
        public void ThePurchaseHistoryShowsTheOrderLineAndOpensItsOrder()
        {
            int supplier = Convert.ToInt32(Sql("INSERT INTO tblCompanies (Company_Name) VALUES ('Acme Steel'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            int po = Convert.ToInt32(Sql("INSERT INTO tblPurchaseOrderHeaders (Company_No, Purchase_Order_Date, Date_Required, Private) VALUES (@p0, '2024-05-01', '2024-05-10', 0); SELECT CAST(SCOPE_IDENTITY() AS int)", supplier));
            Sql("INSERT INTO tblPurchaseOrderDetails (PO_ID, Item_No, Product_ID, Issue_Level, Order_Qty, Unit_Price) VALUES (@p0, 1, 'P1', 'A', 4, 2.5)", po);
            Form screen = OpenProducts();
            TabControl tabs = Field<TabControl>(screen, "tabControl1");
            tabs.SelectedTab = Field<TabPage>(screen, "tpPurchaseHistory");
            Pump(() => false, 300);
            DataGridView history = Field<DataGridView>(screen, "dgvPurchaseHistory");
            Assert.Equal("Acme Steel", history.Rows[0].Cells["PO_Supplier"].Value);
            // The net is qty x unit price: 4 x 2.5 = 10.
            Assert.Equal(10.0, Convert.ToDouble(history.Rows[0].Cells["PO_Net"].Value));
            history.CurrentCell = history.Rows[0].Cells["PO_ID"];
            using (new DialogWatch())
            {
                // Double-clicking a history row opens the purchase order screen as an MDI child.
                // The wait runs until one shows this order's number.
                CallOn(screen, "dgvPurchaseHistory_CellDoubleClick", history, new DataGridViewCellEventArgs(history.CurrentCell.ColumnIndex, 0));
                Pump(() => shell.MdiChildren.Any(f => f is frmPurchasingPlaceReceiveCost && Text(f, "txtNo") == po.ToString()));
            }
            Assert.Equal(po.ToString(), Text(shell.MdiChildren.OfType<frmPurchasingPlaceReceiveCost>().Single(), "txtNo"));
        }

        // Selected standard costs are copied a year on; Shift+Delete removes a cost line.

        [Fact]
        public void StandardCostsAreCopiedAYearOnAndShiftDeleteRemovesOne()
        {
            // One cost line, covering a single year.
            Sql("INSERT INTO tblProductsStandardCosts (Product_Key, Anaylsis_Code, Description, Cost, Start_Date, End_Date) VALUES ('P1+A', 'COS1', 'Cutting', 1.5, '2024-01-01', '2024-12-31')");
            Form screen = OpenProducts();
            TabControl tabs = Field<TabControl>(screen, "tabControl1");
            tabs.SelectedTab = Field<TabPage>(screen, "tpStandardCosts");
            Pump(() => false, 300);
            DevExpress.XtraGrid.Views.Grid.GridView costs = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView2");
            // Only selected rows are copied, so row 0 is selected first.
            costs.SelectRow(0);
            Field<ToolStripMenuItem>(screen, "copySelectedLinesTo1YearToolStripMenuItem").PerformClick();
            // The copy keeps the code, the description and the cost of 1.5, with its start and end
            // moved on a year, and the grid then holds two rows.
            Assert.Equal(1.5, Convert.ToDouble(Sql("SELECT Cost FROM tblProductsStandardCosts WHERE Product_Key = 'P1+A' AND Start_Date = '2025-01-01' AND End_Date = '2025-12-31' AND Anaylsis_Code = 'COS1'")));
            Assert.Equal(2, costs.RowCount);

            // The focused row, handle 1, is the copy. Shift+Delete, sent through the grid's key
            // handler, removes it and leaves the original's start date.
            costs.FocusedRowHandle = 1;
            costs.FocusedColumn = costs.Columns[0];
            CallOn(screen, "gridControl2_ProcessGridKey", Field<object>(screen, "gridControl2"), new KeyEventArgs(Keys.Shift | Keys.Delete));
            Assert.Equal(new DateTime(2024, 1, 1), Convert.ToDateTime(Sql("SELECT Start_Date FROM tblProductsStandardCosts")));
        }

        // Stepping from the shell's record commands; Delete (deleteProduct) asks first (No keeps the
        // product), then moves to the first product.

        [Fact]
        public void TheShellsRecordCommandsStepCreateAndDeleteProducts()
        {
            Form screen = OpenProducts();
            ToolStrip commands = (ToolStrip)shell.Controls["recordToolStrip"];
            // Only the commands available for this screen are checked, and in this order.
            Assert.Equal(new[] { "New", "First", "Previous", "Next", "Last", "Delete" }, commands.Items.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Text));
            // Last goes to P2, Previous goes back to P1, and Next moves on to P2, which the Delete
            // below removes.
            commands.Items["recordLastButton"].PerformClick();
            Assert.Equal("P2", Text(screen, "txtProductCode"));
            commands.Items["recordPreviousButton"].PerformClick();
            Assert.Equal("P1", Text(screen, "txtProductCode"));
            commands.Items["recordNextButton"].PerformClick();

            // Answering No to the confirmation keeps P2.
            using (new DialogWatch(f => "No"))
            {
                commands.Items["recordDeleteButton"].PerformClick();
            }
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProducts WHERE Product_Key = 'P2+A'")));
            using (DialogWatch watch = new DialogWatch(f => "Yes"))
            {
                commands.Items["recordDeleteButton"].PerformClick();
                // Once confirmed, the product is deleted and the screen moves to P1, the first
                // product.
                Assert.Contains(watch.Closed, s => s.Words.Contains("Product Deleted!"));
            }
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProducts WHERE Product_Key = 'P2+A'")));
            Assert.Equal("P1", Text(screen, "txtProductCode"));

            // New opens a blank record with an editable code.
            commands.Items["recordNewButton"].PerformClick();
            Assert.Equal("NEW", Text(screen, "txtProductCode"));
            Assert.False(Field<TextBox>(screen, "txtProductCode").ReadOnly);
        }

        // The sales lookup offers only P/S accounts, the purchase lookup every account; Cancel keeps the code;
        // the chosen codes are saved with the product.

        [Fact]
        public void NominalLookupsFillTheProductsSalesAndPurchaseCodes()
        {
            // Two accounts are added: 1200 of type B and 4000 of type S.
            Sql("INSERT INTO tblNominalAccounts (Nominal_ID, Description, Type) VALUES ('1200', 'Bank', 'B'), ('4000', 'Sales', 'S')");
            Form screen = OpenProducts();
            // Select takes the first account offered. For sales that is 4000, so 1200 is not
            // offered there; for purchase it is 1200, the first of both.
            Click(screen, "btnLookupSalesNominalID", f => "Select");
            Assert.Equal("4000", Text(screen, "txtSalesNominalID"));
            Assert.Equal("Sales", Text(screen, "txtSalesNominalDescription"));
            Click(screen, "btnLookupPurchaseNominalID", f => "Select");
            Assert.Equal("1200", Text(screen, "txtPurchaseNominalID"));
            // Cancel leaves the purchase code as it was.
            Click(screen, "btnLookupPurchaseNominalID", f => "Cancel");
            Assert.Equal("1200", Text(screen, "txtPurchaseNominalID"));
            // Both codes are saved with P1.
            CallOn(screen, "saveRecord");
            Assert.Equal("4000/1200", Sql("SELECT Sales_Nominal_Code + '/' + Purchase_Nominal_Code FROM tblProducts WHERE Product_Key = 'P1+A'"));
        }

        // Create Stock Movements refuses a locked product; unlocked, it replaces P1's transactions by the
        // ones its purchase deliveries give (4 received on a delivery note).

        [Fact]
        public void CreatingStockMovementsRebuildsThemFromTheDeliveriesUnlessLocked()
        {
            int po = Convert.ToInt32(Sql("INSERT INTO tblPurchaseOrderHeaders (Company_No, Purchase_Order_Date, Private) VALUES (0, '2024-05-01', 0); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            // This is a purchase line of 4 for P1. The required delivery and the delivery note
            // below each carry 4, and they are linked through the join table.
            int line = Convert.ToInt32(Sql("INSERT INTO tblPurchaseOrderDetails (PO_ID, Item_No, Product_ID, Issue_Level, Order_Qty, UOM_Length, Individual_Stock_Transactions) VALUES (@p0, 1, 'P1', 'A', 4, 1, 0); SELECT CAST(SCOPE_IDENTITY() AS int)", po));
            int delivery = Convert.ToInt32(Sql("INSERT INTO tblPurchaseOrderRequiredDeliveries (POD_ID, Date_Required, Qty) VALUES (@p0, '2024-05-10', 4); SELECT CAST(SCOPE_IDENTITY() AS int)", line));
            int note = Convert.ToInt32(Sql("INSERT INTO tblPurchaseOrderDeliveryNoteDetails (POD_ID, Qty_Received, Delivery_Note_No, Date_Received) VALUES (@p0, 4, 'DN-1', '2024-05-12'); SELECT CAST(SCOPE_IDENTITY() AS int)", line));
            Sql("INSERT INTO tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails (DeliveryNote, RequieredDelivery) VALUES (@p0, @p1)", note, delivery);
            Form screen = OpenProducts();
            ToolStripMenuItem create = Field<ToolStripMenuItem>(screen, "createStockMovementsToolStripMenuItem");
            // With the stock locked, the command shows a message naming the lock and leaves the
            // seeded transaction in place.
            Field<CheckBox>(screen, "cbLockStock").Checked = true;
            // The watch is disposed by hand after the click, so Closed can be read.
            DialogWatch watch = new DialogWatch(f => "OK");
            create.PerformClick();
            watch.Dispose();
            Assert.Contains(watch.Closed, c => c.Words.Contains("locked"));
            Assert.Equal("PurchaseOrder", Sql("SELECT Sending_Object_Type FROM tblStockTransactions WHERE Product_Key = 'P1+A'"));

            Field<CheckBox>(screen, "cbLockStock").Checked = false;
            // The unlocked run asks a question mentioning Adjustment, which is answered No; every
            // other window is answered OK.
            watch = new DialogWatch(f => DialogWatch.WordsOf(f).Contains("Adjustment") ? "No" : "OK");
            create.PerformClick();
            Pump(() => false, 300);
            watch.Dispose();
            Assert.Contains(watch.Closed, c => c.Words.Contains("Stock updated!"));
            // The rebuilt transactions are grouped by sender; the required delivery sends a total
            // of 4, and the old purchase-order transaction is gone.
            Assert.Equal(delivery + "/4", Sql("SELECT CAST(Sending_Object_ID AS varchar) + '/' + CAST(CAST(SUM(Qty) AS int) AS varchar) FROM tblStockTransactions WHERE Product_Key = 'P1+A' GROUP BY Sending_Object_ID"));
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblStockTransactions WHERE Sending_Object_Type = 'PurchaseOrder'")));
        }

        // Create Theoretical Stock Movement Only books the purchase line and the invoiced qty listed in P1's
        // history tabs (looked at first: a grid fills when shown) as received and gone out, beside its transactions.

        [Fact]
        public void TheoreticalMovementsAreBookedFromThePurchaseAndInvoiceHistory()
        {
            int po = Convert.ToInt32(Sql("INSERT INTO tblPurchaseOrderHeaders (Company_No, Purchase_Order_Date, Private) VALUES (0, '2024-05-01', 0); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            int line = Convert.ToInt32(Sql("INSERT INTO tblPurchaseOrderDetails (PO_ID, Item_No, Product_ID, Issue_Level, Order_Qty, Unit_Price) VALUES (@p0, 1, 'P1', 'A', 4, 2.5); SELECT CAST(SCOPE_IDENTITY() AS int)", po));
            int si = Convert.ToInt32(Sql("INSERT INTO tblSalesInvoiceHeaders (SI_Date, InvoiceTo_ID, InvoiceTo_Type) VALUES ('2024-06-01', 0, 'Company'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            Sql("INSERT INTO tblSalesInvoiceDetails (SI_ID, Product_Code, Issue_Level, Qty, SOD_ID, Unit_Price, Base_Price) VALUES (@p0, 'P1', 'A', 3, 0, 5, 4)", si);
            Form screen = OpenProducts();
            // Each history tab is shown in turn, since its grid fills only when it is shown.
            foreach (string tab in new[] { "tpSalesHistory", "tpPurchaseHistory" })
            {
                Field<TabControl>(screen, "tabControl1").SelectedTab = Field<TabPage>(screen, tab);
                Pump(() => false, 200);
            }
            using (DialogWatch watch = new DialogWatch(f => "OK"))
            {
                Field<ToolStripMenuItem>(screen, "createTheoreticalStockMovementOnlyToolStripMenuItem").PerformClick();
                Assert.Contains(watch.Closed, c => c.Words.Contains("Theoretical Stock updated!"));
            }
            // The received side is booked as 4 against the purchase line's id, as an SIT, Actual
            // transaction.
            Assert.Equal(4.0, Convert.ToDouble(Sql("SELECT Qty FROM tblStockTransactions WHERE Sending_Object_Type = 'PurchaseOrder' AND Sending_Object_ID = @p0 AND Transaction_Type = 'SIT' AND State = 'Actual'", line)));
            // The outgoing side is booked as 3 against the invoice, as an SOT transaction, and
            // stored as -3.
            Assert.Equal(-3.0, Convert.ToDouble(Sql("SELECT Qty FROM tblStockTransactions WHERE Sending_Object_Type = 'SalesInvoice' AND Sending_Object_ID = @p0 AND Transaction_Type = 'SOT'", si)));
            // With the seeded transaction, these make 3 transactions in all.
            Assert.Equal(3, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblStockTransactions")));
        }

        // Add XS Allocations gives an MFR line of an order (2 each x 3 complete) the stock its sub order made.

        [Fact]
        public void XsAllocationsGiveAnMfrLineTheStockOfItsSubOrder()
        {
            // The parent order is for 3 of P9, with all 3 complete.
            int pro = Convert.ToInt32(Sql("INSERT INTO tblProductionOrderHeaders (Product_Code, Issue_Level, Man_Qty, Qty_Complete) VALUES ('P9', 'A', 3, 3); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            // Its MFR line needs 2 of P2 each, so 2 x 3 = 6.
            int bom = Convert.ToInt32(Sql("INSERT INTO tblProductionOrderRoutingBOMs (PRO_ID, Routing_Stage, Work_Center_ID, Req_Product_Code, Issue_Level, Req_Product_Qty) VALUES (@p0, 1, 'MFR', 'P2', 'A', 2); SELECT CAST(SCOPE_IDENTITY() AS int)", pro));
            // The sub order for that line makes 6 of P2.
            int sub = Convert.ToInt32(Sql("INSERT INTO tblProductionOrderHeaders (Product_Code, Issue_Level, Man_Qty, sub_PRO_Detail_ID) VALUES ('P2', 'A', 6, @p0); SELECT CAST(SCOPE_IDENTITY() AS int)", bom));
            // This is the sub order's stock-in transaction of 6.
            int made = Convert.ToInt32(Sql("INSERT INTO tblStockTransactions (Date, Product_Key, Qty, Qty_Used, Sending_Object_ID, Sending_Object_Type, Transaction_Type, State) VALUES ('2024-05-01', 'P2+A', 6, 0, @p0, 'ProductionOrder', 'SIT', 'Actual'); SELECT CAST(SCOPE_IDENTITY() AS int)", sub));
            Form screen = OpenProducts();
            CallOn(screen, "loadRecord", "P2+A");
            using (new DialogWatch())
            {
                Field<ToolStripMenuItem>(screen, "addXSAllocationsRunOncePerProductToolStripMenuItem").PerformClick();
            }
            // The MFR line is allocated all 6 from the sub order's transaction.
            Assert.Equal(6.0, Convert.ToDouble(Sql("SELECT Qty FROM tblStockTransactions_tblAllocationObjects WHERE Object_Table_Name = 'tblProductionOrderRoutingBOMs' AND Object_ID = @p0 AND Transaction_ID = @p1", bom, made)));
        }

        // Best Guess Allocations takes a completed order's XS line (1 x 3) and a sales line without an order (4)
        // from P1's free stock, and flags the sales delivery fully allocated from stock.

        [Fact]
        public void BestGuessAllocationsShareTheFreeStockBetweenXsAndSalesLines()
        {
            // A completed order for 3 of P2.
            int pro = Convert.ToInt32(Sql("INSERT INTO tblProductionOrderHeaders (Product_Code, Issue_Level, Man_Qty, Qty_Complete, Complete) VALUES ('P2', 'A', 3, 3, 1); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            // Its XS line needs 1 per unit, so 1 x 3 = 3 of P1.
            int bom = Convert.ToInt32(Sql("INSERT INTO tblProductionOrderRoutingBOMs (PRO_ID, Routing_Stage, Work_Center_ID, Req_Product_Code, Issue_Level, Req_Product_Qty) VALUES (@p0, 1, 'XS', 'P1', 'A', 1); SELECT CAST(SCOPE_IDENTITY() AS int)", pro));
            int so = Convert.ToInt32(Sql("INSERT INTO tblSalesOrderHeaders (InvoiceTo_ID, InvoiceTo_Type) VALUES (0, 'Company'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            int sod = Convert.ToInt32(Sql("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No, Qty, Product_Code, Issue_Level) VALUES (@p0, 1, 4, 'P1', 'A'); SELECT CAST(SCOPE_IDENTITY() AS int)", so));
            // A sales delivery of 4 for P1, on an order line that has no production order.
            int delivery = Convert.ToInt32(Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Qty, Date_Required) VALUES (@p0, 4, '2024-06-01'); SELECT CAST(SCOPE_IDENTITY() AS int)", sod));
            Form screen = OpenProducts();
            using (DialogWatch watch = new DialogWatch())
            {
                Field<ToolStripMenuItem>(screen, "bestGuessAllocationsToolStripMenuItem").PerformClick();
                Assert.Contains(watch.Closed, c => c.Words.Contains("Done."));
            }
            // The XS line gets 3 and the delivery gets 4, both from P1's seeded 10.
            Assert.Equal(3.0, Convert.ToDouble(Sql("SELECT Qty FROM tblStockTransactions_tblAllocationObjects WHERE Object_Table_Name = 'tblProductionOrderRoutingBOMs' AND Object_ID = @p0", bom)));
            Assert.Equal(4.0, Convert.ToDouble(Sql("SELECT Qty FROM tblStockTransactions_tblAllocationObjects WHERE Object_Table_Name = 'tblSalesOrderRequiredDeliveries' AND Object_ID = @p0", delivery)));
            // The seeded transaction's Qty_Used is 3 + 4 = 7.
            Assert.Equal(7, Convert.ToInt32(Sql("SELECT Qty_Used FROM tblStockTransactions")));
            // The delivery is flagged as taken from stock and fully allocated.
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblSalesOrderRequiredDeliveries WHERE Stock_Fully_Allocated = 1 AND Take_From_Stock = 1")));
        }

        // Best Guess Allocations gives a completed order's material line (1 x 3) the purchase delivery of 2.75
        // bought for it, as a whole 3.

        [Fact]
        public void BestGuessAllocationsGiveAMaterialLineAFractionalPurchaseDelivery()
        {
            int pro = Convert.ToInt32(Sql("INSERT INTO tblProductionOrderHeaders (Product_Code, Issue_Level, Man_Qty, Qty_Complete, Complete) VALUES ('P2', 'A', 3, 3, 1); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            int bom = Convert.ToInt32(Sql("INSERT INTO tblProductionOrderRoutingBOMs (PRO_ID, Routing_Stage, Work_Center_ID, Req_Product_Code, Issue_Level, Req_Product_Qty) VALUES (@p0, 1, 'BOM', 'P1', 'A', 1); SELECT CAST(SCOPE_IDENTITY() AS int)", pro));
            // A purchase line for a fractional 2.75 of P1.
            int line = Convert.ToInt32(Sql("INSERT INTO tblPurchaseOrderDetails (PO_ID, Item_No, Product_ID, Issue_Level, Order_Qty) VALUES (5, 1, 'P1', 'A', 2.75); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            // Its required delivery of 2.75 names the order and stage 1, which ties it to the
            // material line.
            int delivery = Convert.ToInt32(Sql("INSERT INTO tblPurchaseOrderRequiredDeliveries (POD_ID, Qty, Works_Order_No, Routing_Stage) VALUES (@p0, 2.75, @p1, 1); SELECT CAST(SCOPE_IDENTITY() AS int)", line, pro));
            // This is the stock-in transaction of 2.75 sent by that delivery.
            int stock = Convert.ToInt32(Sql("INSERT INTO tblStockTransactions (Date, Product_Key, Qty, Qty_Used, Sending_Object_ID, Sending_Object_Type, Transaction_Type, State) VALUES ('2024-05-02', 'P1+A', 2.75, 0, @p0, 'PurchaseOrderRequiredDelivery', 'SIT', 'Actual'); SELECT CAST(SCOPE_IDENTITY() AS int)", delivery));
            Form screen = OpenProducts();
            using (DialogWatch watch = new DialogWatch())
            {
                Field<ToolStripMenuItem>(screen, "bestGuessAllocationsToolStripMenuItem").PerformClick();
                Assert.Contains(watch.Closed, c => c.Words.Contains("Done."));
            }
            // The line's full 3 (1 x 3) is allocated from that 2.75 transaction.
            Assert.Equal(3.0, Convert.ToDouble(Sql("SELECT Qty FROM tblStockTransactions_tblAllocationObjects WHERE Object_Table_Name = 'tblProductionOrderRoutingBOMs' AND Object_ID = @p0 AND Transaction_ID = @p1", bom, stock)));
        }

        // Run Full Stock Updates logs the old figures in each product's notes and rebuilds it, product after
        // product; Ctrl stops it after the product in hand.

        [Fact]
        public void FullStockUpdatesRunOverTheListedProductsUntilCtrlStopsThem()
        {
            Form screen = OpenProducts();
            ToolStripMenuItem run = Field<ToolStripMenuItem>(screen, "runFullStockUpdatesForAllFilteredProductsToolStripMenuItem");
            // Every 10 ms the timer sends the screen a Ctrl key-down, which is the stop signal. It
            // ticks only while messages are pumped during the run.
            System.Windows.Forms.Timer ctrl = new System.Windows.Forms.Timer { Interval = 10 };
            ctrl.Tick += (s, e) => CallOn(screen, "frmProducts_PreviewKeyDown", screen, new PreviewKeyDownEventArgs(Keys.ControlKey | Keys.Control));
            // Every confirmation is answered Yes.
            DialogWatch watch = new DialogWatch(f => "Yes");
            ctrl.Start();
            run.PerformClick();
            ctrl.Dispose();
            watch.Dispose();
            Assert.Contains(watch.Closed, c => c.Words.Contains("Update Stopped!"));
            // The run stops after P1: P1's notes start with Old Values, while P2's are still empty
            // or null.
            Assert.Equal("Old Values/", Sql("SELECT LEFT(Notes, 10) + '/' + ISNULL((SELECT LEFT(Notes, 10) FROM tblProducts WHERE Product_Key = 'P2+A'), '') FROM tblProducts WHERE Product_Key = 'P1+A'"));
            // Rebuilding P1, which has no deliveries, leaves no transactions, so the seeded one is
            // gone.
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblStockTransactions")));

            // Run again without the timer, the update reaches P2, logs its notes and ends with P2
            // loaded.
            using (new DialogWatch(f => "Yes"))
            {
                run.PerformClick();
            }
            Assert.StartsWith("Old Values", Convert.ToString(Sql("SELECT Notes FROM tblProducts WHERE Product_Key = 'P2+A'")));
            Assert.Equal("P2", Text(screen, "txtProductCode"));
        }

        // The stored picture is shown, double-clicked it opens large in the shell; cleared, it is removed
        // when the product is saved on closing with another edit.

        [Fact]
        public void TheProductPictureOpensLargeAndIsRemovedWhenCleared()
        {
            // A 6 x 4 PNG is stored as P1's image.
            using (Bitmap picture = new Bitmap(6, 4))
            using (System.IO.MemoryStream png = new System.IO.MemoryStream())
            {
                picture.Save(png, ImageFormat.Png);
                Sql("UPDATE tblProducts SET Product_Image = @p0 WHERE Product_Key = 'P1+A'", png.ToArray());
            }
            Form screen = OpenProducts();
            PictureBox shown = Field<PictureBox>(screen, "pbProductImage");
            // A width of 6 shows that the stored picture was loaded.
            Assert.Equal(6, shown.Image.Width);
            CallOn(screen, "pbProductImage_DoubleClick", shown, EventArgs.Empty);
            Form large = shell.MdiChildren.Single(f => f is frmShowLargePicture);
            Assert.Equal("P1", large.Text);
            // The large window, titled with the code, shows the very same Image object as the
            // screen.
            Assert.Same(shown.Image, Field<PictureBox>(large, "pbLargePicture").Image);
            large.Close();

            // Clear empties the picture box at once.
            Click(screen, "btnClearImage", f => null);
            Assert.Null(shown.Image);
            // A second edit is made, so closing the screen saves the product, and the cleared
            // image is written as NULL along with the new description.
            Field<TextBox>(screen, "txtFullDescription").Text = "Bar 20mm bright";
            screen.Close();
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProducts WHERE Product_Key = 'P1+A' AND Product_Image IS NULL AND Full_Description = 'Bar 20mm bright'")));
        }
    }
}
