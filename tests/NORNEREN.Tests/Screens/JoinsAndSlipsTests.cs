// Jobs tried from the shell behind the licence check: the record commands on the company
// screen, a purchase receipt's source opened from the product's stock, the stock notes dialog's buttons, the routing's
// Checked box, a contact's common document, the routing tool's Save, the estimate's deleted routings and the company
// screens on a database with a currency and a VAT code.
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Xpo;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    /// <summary>
    /// Tests in the Database collection run one at a time. Each test builds its own company
    /// database, logs a user into a fresh shell and, when it is disposed, hands the shared
    /// connection string back.
    /// </summary>
    [Collection("Database")]
    public class JoinsAndSlipsTests : IDisposable
    {
        /// <summary>
        /// A field initializer runs before the constructor body, so this captures the connection
        /// string before NewCompany runs. Dispose writes it back so the next test starts from the
        /// same setting.
        /// </summary>
        private readonly string saved = XpoDefault.ConnectionString;
        /// <summary>
        /// Personnel id of the logged-in user. Grant gives permissions to this id, and the routing
        /// test expects it as the one who checked the routing.
        /// </summary>
        private readonly int admin;
        private readonly frmShell shell;

        /// <summary>
        /// The order matters: the company database must exist before Person inserts the user, and
        /// that user must exist before the shell can be logged in as them.
        /// </summary>
        public JoinsAndSlipsTests(SqlServerFixture server)
        {
            NewCompany(server);
            admin = Person("Ann", "Office", true);
            shell = ShellBehindLogin(admin);
        }

        public void Dispose()
        {
            // A watch with no answerer is live while the shell and its open screens are disposed,
            // so any window they raise on closing is closed rather than left waiting.
            using (new DialogWatch())
            {
                shell.Dispose();
            }
            // Restored only after the shell is gone, so nothing still open talks to this test's
            // database under the old setting.
            XpoDefault.ConnectionString = saved;
        }

        // Gives the user the permission (made when the program has not made it yet).
        private void Grant(string name, string map)
        {
            // The first statement adds the permission row only when no row with this name and map
            // exists. The second links each matching row to the admin by selecting its
            // Permission_ID, so it works whether the program or this call made the row. @p0, @p1
            // and @p2 are name, map and admin in that order.
            Sql("IF NOT EXISTS (SELECT 1 FROM tblPermissions WHERE Object_Name = @p0 AND Object_Map = @p1) INSERT INTO tblPermissions (Object_Name, Object_Map, Global_Value) VALUES (@p0, @p1, 'D'); "
                + "INSERT INTO tblPersonnelPermissions (Permission_ID, Personnel_ID, Permission_Value) SELECT Permission_ID, @p2, 'E' FROM tblPermissions WHERE Object_Name = @p0 AND Object_Map = @p1", name, map, admin);
        }

        // Clicks an item of a shell menu while press answers the windows it raises (null closes them), until ready says
        // the new screen is; returns the screen.
        private Form Open(string menu, string item, Func<Form, string> press = null, Func<Form, bool> ready = null)
        {
            // Same as the overload below, with the list of closed windows thrown away.
            return Open(menu, item, out _, press, ready);
        }

        private Form Open(string menu, string item, out System.Collections.Generic.List<DialogWatch.Seen> closed, Func<Form, string> press = null, Func<Form, bool> ready = null)
        {
            // The children open before the click, so the new screen can be told apart from any
            // already open.
            Form[] before = shell.MdiChildren;
            // Yields null until the new child appears. SingleOrDefault throws if the click added
            // more than one child.
            Func<Form> screen = () => shell.MdiChildren.Except(before).SingleOrDefault();
            // The watch stays live across the click and both pumps, so search windows the new
            // screen raises while it opens are answered by press.
            using (DialogWatch watch = new DialogWatch(press))
            {
                ((ToolStripMenuItem)((ToolStripMenuItem)shell.MainMenuStrip.Items[menu]).DropDownItems[item]).PerformClick();
                // The condition is never true, so this runs the message loop for the whole spell
                // of 400. That lets the click's queued work and first dialogs run before the
                // screen is looked for.
                Pump(() => false, 400);
                // Then waits until a new child exists and, when ready is given, until ready
                // accepts it. The && means ready is only called once screen() is non-null.
                Pump(() => screen() != null && (ready == null || ready(screen())));
                // Taken before the watch is disposed, so the list holds every window closed while
                // the screen was opening.
                closed = watch.Closed;
            }
            return screen();
        }

        // Stock › Products, its search picking the first product.
        private Form OpenProduct()
        {
            // The product search is answered with Select, so the first product listed is loaded.
            // Any other window is closed. The screen counts as ready once the product code box is
            // no longer empty.
            return Open("stockToolStripMenuItem", "productsToolStripMenuItem", f => f is frmSearchRalvimexProducts ? "Select" : null, f => Field<TextBox>(f, "txtProductCode").Text != "");
        }

        // Item 4: with the search of Directory › All Companies cancelled, the shell offers First / Previous / Next / Last
        // for the screen, and they step through the companies.
        [Fact]
        public void TheCompanyScreenTakesTheShellsRecordCommandsOnceItsSearchIsCancelled()
        {
            // Two companies, so First and then Next must show different names.
            Sql("INSERT INTO tblCompanies (Company_Name, Is_Customer, Account_Active) VALUES ('Alpha Metals', 1, 1), ('Beta Castings', 1, 1)");
            // No press is given, so the company search raised on opening is closed, which stands
            // for cancelling it.
            Form screen = Open("directoryToolStripMenuItem", "allCompaniesToolStripMenuItem", out var closed);
            Assert.Contains(closed, s => s.Window is frmSearchCompanies);
            ToolStrip commands = (ToolStrip)shell.Controls["recordToolStrip"];
            Assert.True(commands.Visible);
            // Only Available items are compared, in toolbar order, so commands the screen does not
            // offer drop out of the list.
            Assert.Equal(new[] { "First", "Previous", "Next", "Last" }, commands.Items.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Text));

            // First lands on the first company inserted and Next on the second.
            commands.Items["recordFirstButton"].PerformClick();
            Assert.Equal("Alpha Metals", Field<TextBox>(screen, "txtCompanyName").Text);
            commands.Items["recordNextButton"].PerformClick();
            Assert.Equal("Beta Castings", Field<TextBox>(screen, "txtCompanyName").Text);
        }

        // Common Documents, opened from the company screen and closed by its Close button or Ctrl+F4,
        // leaves the company screen in front with First / Previous / Next / Last that step on (Next at the last company
        // stays there); with the last window closed they go.
        [Fact]
        public void TheCompanyScreenTakesTheRecordCommandsAgainWhenCommonDocumentsCloses()
        {
            // Three companies, so the loop below can step Next twice and a third Next can be tried
            // at the end.
            Sql("INSERT INTO tblCompanies (Company_Name, Is_Customer, Account_Active) VALUES ('Alder', 1, 1), ('Birch', 1, 1), ('Cedar', 1, 1)");
            // The permission tied to the Common Documents menu item is granted before the company
            // screen is opened.
            Grant("comDocumentsToolStripMenuItem", "subMenuItemMap");
            Form screen = Open("directoryToolStripMenuItem", "allCompaniesToolStripMenuItem");
            ToolStrip commands = (ToolStrip)shell.Controls["recordToolStrip"];
            // Starting on the first company makes each Next in the loop land on a known name:
            // Birch on the first pass, Cedar on the second.
            commands.Items["recordFirstButton"].PerformClick();
            // Ctrl+F4 as the message loop hands it to the window; Mono's Form.ProcessCmdKey closes an MDI child on it.
            Action<Form> ctrlF4 = f =>
            {
                // A keyboard message for Ctrl+F4 addressed to the form's own handle, with the key
                // combination in the wParam slot.
                Message key = Message.Create(f.Handle, 0x100, (IntPtr)(Keys.Control | Keys.F4), IntPtr.Zero);
                // Run through the form's pre-processing and command-key handling directly, in
                // place of posting it to the queue.
                f.PreProcessControlMessage(ref key);
            };
            // Each pass opens Common Documents and closes it a different way: with Close on the
            // first pass and with Ctrl+F4 on the second. It then checks that Next moves to the
            // named company.
            foreach (string next in new[] { "Birch", "Cedar" })
            {
                Field<Button>(screen, "btnCreateCompanyComDocument").PerformClick();
                // Single also proves the window from the previous pass has gone.
                Form documents = shell.MdiChildren.OfType<frmComDocuments>().Single();
                Pump(200);
                // While Common Documents is in front, the record toolbar is hidden.
                Assert.False(commands.Visible);
                if (next == "Birch")
                    documents.Close(); // what its Close button does
                else
                    ctrlF4(documents);
                Pump(200);
                Assert.Same(screen, shell.ActiveMdiChild);
                Assert.Equal(new[] { "First", "Previous", "Next", "Last" }, commands.Items.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Text));
                commands.Items["recordNextButton"].PerformClick();
                Assert.Equal(next, Field<TextBox>(screen, "txtCompanyName").Text);
            }
            // The screen is on Cedar, the last of three, so a further Next leaves it there.
            commands.Items["recordNextButton"].PerformClick();
            Assert.Equal("Cedar", Field<TextBox>(screen, "txtCompanyName").Text);
            // Closing the only remaining child leaves the shell with no screen, and the record
            // toolbar must hide.
            ctrlF4(screen);
            Pump(200);
            Assert.Empty(shell.MdiChildren);
            Assert.False(commands.Visible);
        }

        // A window brought to the front by a real click, on its title bar or inside it, takes the record
        // commands (Mono raises no MdiChildActivate for it).
        [Fact]
        public void TheRecordCommandsFollowTheWindowClickedToTheFront()
        {
            // The shell fills the working area, so both windows and both click points lie on the
            // screen.
            shell.Bounds = Screen.PrimaryScreen.WorkingArea;
            Form proFormas = Open("sellingToolStripMenuItem", "proFormasToolStripMenuItem");
            Form companies = Open("directoryToolStripMenuItem", "allCompaniesToolStripMenuItem");
            // The company screen sits 200 right of and 100 below the pro formas screen, so each
            // keeps an area the other does not cover.
            companies.Location = new System.Drawing.Point(proFormas.Left + 200, proFormas.Top + 100);
            // MDI child Left and Top are measured in the MdiClient's coordinates, so click points
            // are converted through it to screen coordinates.
            MdiClient area = shell.Controls.OfType<MdiClient>().Single();
            ToolStrip commands = (ToolStrip)shell.Controls["recordToolStrip"];
            Action<Form, int, int, string> click = (window, x, y, offered) =>
            {
                System.Drawing.Point at = area.PointToScreen(new System.Drawing.Point(x, y));
                // A drag that starts and ends at the same point serves as one press and release at
                // that spot.
                Pointer.Drag(at, at);
                Assert.Same(window, shell.ActiveMdiChild);
                Assert.Equal(offered, string.Join(" ", commands.Items.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Text)));
            };
            // X is 100 in from the pro formas screen's left edge, which lies left of the company
            // screen (200 in), and y is 10 below its top. Pro formas offers more commands than the
            // company screen: New, Print and E-mail as well.
            click(proFormas, proFormas.Left + 100, proFormas.Top + 10, "New First Previous Next Last Print E-mail"); // its title bar
            // 30 below the pro formas screen's bottom edge, inside the company screen only.
            click(companies, companies.Left + 50, proFormas.Bottom + 30, "First Previous Next Last");
        }

        // Item 5: goods booked in on a purchase order's Receive tab; on the product's stock transactions a double-click
        // on the receipt's source opens that purchase order.
        [Fact]
        public void AReceiptsSourceOpensItsPurchaseOrderFromTheProductsStock()
        {
            // Both tabs of the purchasing screen used here are granted before it opens.
            Grant("tpPlace", "frmPurchasingPlaceReceiveCost");
            Grant("tpReceive", "frmPurchasingPlaceReceiveCost");
            int supplier = Id("INSERT INTO tblCompanies (Company_Name, Full_Name, Is_Supplier, Currency) VALUES ('Acme Steel', 'Acme Steel Ltd', 1, 'GBP')");
            // The stock key joins code and issue as 'BAR+A', matching the stock transaction. The
            // purchase order line names the product by code 'BAR' and issue 'A'.
            Sql("INSERT INTO tblProducts (Product_Key, Product_Code, Issue_Level, Full_Description, Amount_In_Stock) VALUES ('BAR+A', 'BAR', 'A', 'Bar 20mm', 0)");
            int po = Id("INSERT INTO tblPurchaseOrderHeaders (Company_No, Purchase_Order_Date, Date_Required, Currency, Conversion_Rate, Purchase_Order_On_Hold, PO_Authorised, Private) VALUES (@p0, '2024-05-01', '2024-05-10', 'GBP', 1, 0, 0, 0)", supplier);
            int line = Id("INSERT INTO tblPurchaseOrderDetails (PO_ID, Item_No, Product_ID, Issue_Level, Non_Stock_Part_Description, Order_Qty, Base_Price, Unit_Price, Discount_Rate, VAT_Code, Nominal_ID, Non_Goods_Received, UOM_Length, Invoice_Qty, Recieved_Qty) "
                + "VALUES (@p0, 1, 'BAR', 'A', 'Bar 20mm', 10, 2.5, 2.5, 0, 1, '5000', 0, 1, 0, 0)", po);
            // One required delivery of 10 for the line. Its id becomes the on-order stock
            // transaction's Sending_Object_ID, with the purchase order as its parent.
            int delivery = Id("INSERT INTO tblPurchaseOrderRequiredDeliveries (POD_ID, Date_Required, Qty, NL_ID, Can_Supply) VALUES (@p0, '2024-05-10', 10, '5000', 1)", line);
            Sql("INSERT INTO tblStockTransactions (Date, Product_Key, Qty, Qty_Used, Sending_Object_ID, Sending_Object_Type, Sending_Object_Parent_ID, Transaction_Type, State) "
                + "VALUES ('2024-05-10', 'BAR+A', 10, 0, @p0, 'PurchaseOrderRequiredDelivery', @p1, 'SIT', 'On Order')", delivery, po);

            Form order = Open("purchasingToolStripMenuItem", "purchasingPlaceReceiveCostToolStripMenuItem");
            // The delivery note popup gets a note number and Book In. The purchase order search
            // gets Select, which picks the only order. Any other window is closed.
            using (new DialogWatch(f =>
            {
                if (f is frmPurchasing.frmPurchasingDeliveryNoteDetailsPopup)
                {
                    Field<TextBox>(f, "txtDeliveryNoteNo").Text = "DN-501";
                    return "Book In";
                }
                return f is frmSearchPurchaseOrders ? "Select" : null;
            }))
            {
                Field<Button>(order, "btnSearchForm").PerformClick();
                // Waits until the screen shows the order made above.
                Pump(() => Field<TextBox>(order, "txtNo").Text == po.ToString());
                // Index 1 is the second tab, the one the test comment names Receive.
                Field<TabControl>(order, "tcPlaceReceiveCost").SelectedIndex = 1;
                // A fixed pump lets the tab load its line table before the row is read.
                Pump(() => false, 200);
                // Single: the order has exactly one line.
                DataRow row = Field<DataTable>(order, "dtLineItems").Rows.Cast<DataRow>().Single();
                row["Selected"] = true;
                // Receives 4 of the 10 ordered. The receipt check below expects exactly that 4 on
                // the Actual transaction.
                row["Sel_Qty"] = 4.0;
                Field<Button>(order, "btnReceiveSelected").PerformClick();
                order.Close();
            }
            // Converted because the scalar's numeric type comes from the column.
            Assert.Equal(4.0, Convert.ToDouble(Sql("SELECT Qty FROM tblStockTransactions WHERE Product_Key = 'BAR+A' AND State = 'Actual'")));

            Form product = OpenProduct();
            DataGridView transactions = Field<DataGridView>(product, "dgvStockTransactions");
            // The receipt is the only Actual row. The on-order row is skipped by the State filter.
            DataGridViewRow receipt = transactions.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["State"].Value) == "Actual");
            using (new DialogWatch())
            {
                // The private handler is invoked with the grid as sender and the receipt row's
                // Sending_Object_ID cell, standing in for a double-click there.
                CallOn(product, "dgvStockTransactions_CellDoubleClick", transactions, new DataGridViewCellEventArgs(transactions.Columns["Sending_Object_ID"].Index, receipt.Index));
                // Windows raised on the way are closed while this waits for a purchasing screen
                // showing the order.
                Pump(() => shell.MdiChildren.OfType<frmPurchasingPlaceReceiveCost>().Any(f => Field<TextBox>(f, "txtNo").Text == po.ToString()));
            }
            Assert.Contains(shell.MdiChildren.OfType<frmPurchasingPlaceReceiveCost>(), f => Field<TextBox>(f, "txtNo").Text == po.ToString());
        }

        // Item 6: a stock transaction's notes, opened from the product's stock, show Save and Cancel inside the dialog.
        [Fact]
        public void TheStockNotesDialogShowsItsButtonsInsideIt()
        {
            Sql("INSERT INTO tblProducts (Product_Key, Product_Code, Issue_Level, Full_Description, Amount_In_Stock) VALUES ('P1+A', 'P1', 'A', 'Bar 20mm', 10)");
            Sql("INSERT INTO tblStockTransactions (Date, Product_Key, Qty, Qty_Used, Sending_Object_ID, Sending_Object_Type, Sending_Object_Parent_ID, Transaction_Type, State, Notes) "
                + "VALUES ('2024-03-01', 'P1+A', 10, 0, 7, 'PurchaseOrder', 3, 'SIT', 'Actual', 'Delivered')");
            Form product = OpenProduct();
            DataGridView transactions = Field<DataGridView>(product, "dgvStockTransactions");
            // The current cell is set to the Notes2 cell as well as being passed in the event args
            // below.
            transactions.CurrentCell = transactions.Rows[0].Cells["Notes2"];
            string[] outside = null;
            using (new DialogWatch(f =>
            {
                if (!(f is frmStock.frmEditStockTransactionNotes))
                {
                    return null;
                }
                // Each button's client rectangle is mapped to screen coordinates and then into the
                // dialog's client coordinates. A button is listed when its rectangle is not wholly
                // inside the dialog's client area.
                outside = new[] { "btnSave", "btnCancel" }.Where(b => !f.ClientRectangle.Contains(f.RectangleToClient(Field<Button>(f, b).RectangleToScreen(Field<Button>(f, b).ClientRectangle)))).ToArray();
                Field<TextBox>(f, "txtNotes").Text = "Delivered, checked";
                return "Save";
            }))
            {
                // The notes dialog is raised inside the handler and is answered by the watch
                // before this call returns.
                CallOn(product, "dgvStockTransactions_CellDoubleClick", transactions, new DataGridViewCellEventArgs(transactions.Columns["Notes2"].Index, 0));
            }
            // outside stays null if the notes dialog never appeared, and Assert.Empty then fails
            // on the null.
            Assert.Empty(outside);
            Assert.Equal("Delivered, checked", Sql("SELECT Notes FROM tblStockTransactions"));
        }

        // Planning › Production Orders, Go To PO.
        private Form OpenRouting(int proId)
        {
            // The production order list opens first; Go To PO is on it.
            Form list = Open("planningToolStripMenuItem", "productionOrdersToolStripMenuItem");
            using (new DialogWatch(f =>
            {
                // Go To PO asks for the order number in a simple text input, answered with proId
                // and OK.
                if (f is Common_Code.frmSimpleTextInput)
                {
                    Field<TextBox>(f, "txtText").Text = proId.ToString();
                    return "OK";
                }
                return null;
            }))
            {
                Field<Button>(list, "btnGotoPO").PerformClick();
                Pump(() => shell.MdiChildren.OfType<frmPlanning.frmProductionOrderRouting2>().Any());
            }
            // A fixed pump lets the routing screen load before the list is closed.
            Pump(() => false, 300);
            list.Close();
            // Single requires exactly one routing screen, so a routing opened earlier must be
            // closed before this is called again.
            return shell.MdiChildren.OfType<frmPlanning.frmProductionOrderRouting2>().Single();
        }

        // Item 7: Checked, ticked on a production order's routing, is still ticked when the routing is opened again and
        // says who checked it.
        [Fact]
        public void TheRoutingsCheckedTickIsKeptWithWhoTickedIt()
        {
            Sql("INSERT INTO tblWorkCentres (WC_Code, Sort_Code, Description, Hourly_Rate, Currently_Available) VALUES ('MILL', '01', 'Milling', 40, 1)");
            // IDENTITY_INSERT lets the header take the fixed id 301 that is typed into Go To PO.
            // It is switched off in the same batch because SQL Server allows it on for only one
            // table per session.
            Sql("SET IDENTITY_INSERT tblProductionOrderHeaders ON; INSERT INTO tblProductionOrderHeaders (PRO_ID, Product_Code, Issue_Level, Man_Qty, Qty_Complete, Start_Date, PROTo_Type, PROTo_ID, SO_ID, SO_Detail_ID, sub_PRO_ID, sub_PRO_Detail_ID, Complete, Cancelled, On_Hold, Issued, Stock_Build, TLA, Non_Productive_Description) "
                + "VALUES (301, 'P2', 'A', 10, 0, '2024-05-01', 'Company', 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0, ''); SET IDENTITY_INSERT tblProductionOrderHeaders OFF");
            // One routing stage on MILL for order 301, so the routing screen has a row to load.
            Sql("INSERT INTO tblProductionOrderRoutingRoutings (PRO_ID, Stage, Work_Center_ID, Description, Prog_Minutes, Set_Minutes, Run_Minutes, Hourly_Rate, Use_Routing, Alternative, Stage_Complete) VALUES (301, 1, 'MILL', 'Mill flats', 0, 30, 6, 40, 1, 0, 0)");
            Form routing = OpenRouting(301);
            Assert.False(Field<CheckBox>(routing, "cbChecked").Checked);
            Field<CheckBox>(routing, "cbChecked").Checked = true;
            // Closing may prompt. The watch closes any prompt, and the wait until disposal makes
            // sure the close has finished before the database is read.
            using (new DialogWatch())
            {
                routing.Close();
                Pump(() => routing.IsDisposed);
            }
            // The tick is stored on the header together with the admin's personnel id.
            Assert.Equal(true, Sql("SELECT Routing_Checked FROM tblProductionOrderHeaders WHERE PRO_ID = 301"));
            Assert.Equal(admin, Sql("SELECT Routing_Checked_By FROM tblProductionOrderHeaders WHERE PRO_ID = 301"));

            routing = OpenRouting(301);
            Assert.True(Field<CheckBox>(routing, "cbChecked").Checked);
            // The expected name is built by calling Common.getFormattedPersonnelName through
            // reflection with the admin id and false, so no name format is hard-coded here.
            Assert.EndsWith(" - By " + Convert.ToString(Call("NORNEREN.CommonCode.Common", "getFormattedPersonnelName", admin, false)), Field<TextBox>(routing, "txtDateChecked").Text);
        }

        // Item 8: a letter made from a contact's common documents is recorded and listed for the contact, not for the
        // company with the same number.
        [Fact]
        public void AContactsLetterIsRecordedForTheContact()
        {
            // A folder unique to this run, with Rendered and temp subfolders, serves as the Com
            // Documents Path.
            string folder = Path.Combine(Path.GetTempPath(), "joins-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "Rendered"));
            Directory.CreateDirectory(Path.Combine(folder, "temp"));
            try
            {
                int company = Id("INSERT INTO tblCompanies (Company_Name) VALUES ('Oak Joinery')");
                int tom = Id("INSERT INTO tblContacts (Title, Fornames, Surname, Archived, Created_By, Modified_By) VALUES ('Mr', 'Tom', 'Beech', 0, 0, 0)");
                // The company and the contact get the same id. Only the recorded CCP type can then
                // tell the two apart.
                Assert.Equal(company, tom);
                Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Com Documents Path', @p0)", folder);
                int category = Id("INSERT INTO tblComDocumentCategories (Category) VALUES ('Letters')");
                Sql("INSERT INTO tblComDocumentTemplates (Category_ID, Template_Type, Identifier, Filename) VALUES (@p0, 'Welcome', 'A', 'letter.docx')", category);
                // A minimal Word document: "Dear " followed by a MERGEFIELD for Surname, so the
                // merge has a field to fill.
                using (WordprocessingDocument letter = WordprocessingDocument.Create(Path.Combine(folder, "letter.docx"), DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
                {
                    letter.AddMainDocumentPart().Document = new W.Document(new W.Body(new W.Paragraph(new W.Run(new W.Text("Dear ")),
                        new W.SimpleField(new W.Run(new W.Text("<Surname>"))) { Instruction = " MERGEFIELD Surname \\* MERGEFORMAT " })));
                }

                Grant("comDocumentsToolStripMenuItem", "subMenuItemMap");
                Form contacts = Open("directoryToolStripMenuItem", "contactsToolStripMenuItem");
                // Refresh loads the contact, the only one in the database.
                Field<Button>(contacts, "btnRefresh").PerformClick();
                Assert.Equal("Beech", Field<TextBox>(contacts, "txtContactSurname").Text);
                Field<Button>(contacts, "btnCreateContactDocument").PerformClick();
                Form documents = shell.MdiChildren.OfType<frmComDocuments>().Single();
                Pump(() => false, 200);
                DataGridView categories = Field<DataGridView>(documents, "dgvCategories");
                categories.CurrentCell = categories.Rows[0].Cells["Category"];
                // The handlers are invoked with cell 0,0 after the current cells are set, picking
                // the Letters category and then the Welcome template.
                CallOn(documents, "dgvCategories_CellClick", categories, new DataGridViewCellEventArgs(0, 0));
                DataGridView types = Field<DataGridView>(documents, "dgvTypes");
                types.CurrentCell = types.Rows[0].Cells["Identifier"];
                CallOn(documents, "dgvTypes_CellClick", types, new DataGridViewCellEventArgs(0, 0));
                // The letter is then opened with the host's program for it, which a test machine need not have.
                Record.Exception(() => Field<Button>(documents, "btnNewDocumentTemplate").PerformClick());

                // The document row keyed by the shared id must be marked as a contact's.
                Assert.Equal("Contact", Sql("SELECT CCP FROM tblComDocuments WHERE CCP_ID = @p0", tom));
                // Clicking the type again reloads the documents list, which then holds the new
                // letter.
                CallOn(documents, "dgvTypes_CellClick", types, new DataGridViewCellEventArgs(0, 0));
                // The grid is bound to the XPO class, so its first row's bound item carries the
                // letter's Recipient.
                Database_Objects.tblComDocuments listed = (Database_Objects.tblComDocuments)Field<DataGridView>(documents, "dgvDocuments").Rows[0].DataBoundItem;
                Assert.Contains("Beech", listed.Recipient);
            }
            finally
            {
                // Runs even when an assertion fails, removing the folder and the rendered letter
                // in it.
                Directory.Delete(folder, true);
            }
        }

        // A quote for Alpha Metals whose line 1 (P1) is cut on WC1 at stage 10 and drilled on WC1 at stage 20.
        private int[] Estimated()
        {
            int alpha = Id("INSERT INTO tblCompanies (Company_Name, Is_Customer, Account_Active) VALUES ('Alpha Metals', 1, 1)");
            // VAT code 1 matches the VAT_Code on the quote line below.
            Sql("INSERT INTO tblVATCodes (No, Rate, Description) VALUES (1, 20, 'Standard')");
            Sql("INSERT INTO tblWorkCentres (WC_Code, Description, Std_Op_Description, Hourly_Rate, Currently_Available) VALUES ('WC1', 'Saw', 'Cut', 30, 1)");
            // @p0 is used for the quoted-to, delivered-to and company fields, and today's date for
            // both quote date and return-by date.
            int quote = Id("INSERT INTO tblQuoteHeaders (Quote_Company, QuoteTo_Type, QuoteTo_ID, DeliverTo_Type, DeliverTo_ID, Reference, Quote_Date, Return_By_Date, Currency, Quote_Authorised) "
                + "VALUES (@p0, 'Company', @p0, 'Company', @p0, 'R-1', @p1, @p1, 'GBP', 0)", alpha, DateTime.Today);
            int line = Id("INSERT INTO tblQuoteDetails (Quote_ID, Line_No, Product_Code, Issue_Level, Description, Qty, Man_Qty, Unit_Price, Net_Price, VAT_Code, Status, Base_Price, Internal_Notes, External_Notes) "
                + "VALUES (@p0, 1, 'P1', 'A', 'Widget', 10, 10, 12.5, 125, 1, '', 10, '', '')", quote);
            // Stage 10 Cut takes 60 set and 6 run minutes; stage 20 Drill takes 10 set and 1 run,
            // both at 30 an hour.
            Sql("INSERT INTO tblQuoteEstimationRoutings (Quote_Detail_ID, Sub_Level, Alternative, Stage, Work_Center_ID, Description, Prog_Minutes, Set_Minutes, Run_Minutes, Hourly_Rate) "
                + "VALUES (@p0, 0, 0, 10, 'WC1', 'Cut', 0, 60, 6, 30), (@p0, 0, 0, 20, 'WC1', 'Drill', 0, 10, 1, 30)", line);
            // Quote id first, then line id; the tests index the result in that order.
            return new[] { quote, line };
        }

        // Quoting › Quotes with the quote loaded.
        private Form OpenQuote(int quote)
        {
            Form screen = Open("quotingToolStripMenuItem", "quotesToolStripMenuItem");
            using (new DialogWatch())
            {
                // The private loadRecord is invoked with the id as text. Windows raised while it
                // loads are closed.
                CallOn(screen, "loadRecord", quote.ToString());
            }
            return screen;
        }

        // Item 9: the first routing row, edited in the estimate's Correct / Update Routing Tool and saved there with the
        // cell still in edit, is saved.
        [Fact]
        public void TheRoutingToolSavesTheEditedRow()
        {
            int[] q = Estimated();
            string said = null;
            // The answerer handles two windows: the routing tool and any other, whose words are
            // kept.
            QuotingGroupTests.OnEstimate(OpenQuote(q[0]), 1, estimate => Field<ToolStripMenuItem>(estimate, "correctUpdateRoutingToolToolStripMenuItem").PerformClick(), w =>
            {
                if (w is frmQuoting.frmCorrectUpdateRoutings tool)
                {
                    // Queued with BeginInvoke, so the edit runs from the tool's own message loop
                    // after it is shown and not inside this answer.
                    w.BeginInvoke(new Action(() =>
                    {
                        DataGridView grid = Field<DataGridView>(tool, "dgvRoutings");
                        grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["Description"].Value) == "Cut").Cells["Description"];
                        // BeginEdit and typing into the editing control leave the cell in edit
                        // when Save is pressed, the case under test.
                        grid.BeginEdit(true);
                        grid.EditingControl.Text = "Cut to length";
                        Field<Button>(tool, "btnSave").PerformClick();
                        tool.Close();
                    }));
                    return "";
                }
                // Other windows, such as the save message, have their words kept and are then
                // closed.
                said = DialogWatch.WordsOf(w);
                return null;
            });
            Assert.Contains("Routings saved.", said);
            // Exactly one row for the line must carry the new text at stage 10.
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblQuoteEstimationRoutings WHERE Description = 'Cut to length' AND Stage = 10 AND Quote_Detail_ID = @p0", q[1])));
        }

        // Item 10: a routing row taken off the estimate with Shift+Delete is listed by Restore Deleted Lines.
        [Fact]
        public void ARoutingRowDeletedFromTheEstimateIsListedForRestoring()
        {
            int[] q = Estimated();
            string[] listed = null;
            QuotingGroupTests.OnEstimate(OpenQuote(q[0]), 1, estimate =>
            {
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(estimate, "gridView1");
                // Focuses the Drill row. Single fails if the estimate does not show exactly one.
                view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(i => Convert.ToString(view.GetRowCellValue(i, "Description")) == "Drill");
                view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(estimate, "combiDescription");
                // The grid's private key handler is invoked directly with Shift+Delete on the
                // focused row and the description column.
                CallOn(estimate, "gridControl1_ProcessGridKey", Field<Control>(estimate, "gridControl1"), new KeyEventArgs(Keys.Shift | Keys.Delete));
                // The window Restore Deleted Lines opens is read by the answerer below and then
                // closed.
                Field<ToolStripMenuItem>(estimate, "restoreDeletedLinesToolStripMenuItem").PerformClick();
            }, w =>
            {
                if (w is RalvimexCustomForms.frmEstimatingDeletedRoutings deleted)
                {
                    // Each deleted row is read as "stage description", so Drill at stage 20 reads
                    // "20 Drill".
                    listed = Field<DataTable>(deleted, "dtProductRouting").Rows.Cast<DataRow>().Select(r => r["Stage"] + " " + r["Description"]).ToArray();
                }
                return null;
            });
            // Cut must still be on the line after Drill is taken off.
            Assert.Equal("Cut", Sql("SELECT Description FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = @p0", q[1]));
            Assert.Equal(new[] { "20 Drill" }, listed);
        }

        // Item 11: with a currency and a VAT code on the database, Directory › Customers, Suppliers and All Companies open
        // on their search without a save of the blank screen.
        [Fact]
        public void TheCompanyScreensOpenOnTheirSearchWithoutSavingTheBlankScreen()
        {
            // Two currencies with GBP as the default, and two VAT codes below, so the screens have
            // lists to fill.
            Sql("INSERT INTO tblCurrencyTypes (Commonly_Used, ISO_Abrv, [Default]) VALUES (1, 'GBP', 1), (1, 'EUR', 0)");
            Sql("INSERT INTO tblVATCodes (No, Rate, Description) VALUES (1, 20, 'Standard'), (2, 0, 'Zero')");
            foreach (string item in new[] { "customersToolStripMenuItem", "suppliersToolStripMenuItem", "allCompaniesToolStripMenuItem" })
            {
                // Each screen is opened in turn with every raised window closed.
                Open("directoryToolStripMenuItem", item, out var closed);
                // The company search must be the only window raised; a save prompt or an error box
                // would show up in this list.
                Assert.Equal(new[] { "frmSearchCompanies" }, closed.Select(s => s.Window.GetType().Name));
            }
            // No company row may have been written by any of the three screens.
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblCompanies")));
        }
    }
}
