// Purchasing › Place / Receive / Cost and Received - Not Invoiced, opened from the shell behind the login on a
// company database: open and pick an order (tabs by E.1.1-E.1.3), new order, go to PO, a new line, set dates,
// authorise, acknowledge, copy lines, assets, close, receive (delivery note, link, stock), non-goods receipt, supplier
// non-conformance, cost and post the invoice, the received-not-invoiced list; directory; line double-click and PRO
// link; attachments and events; insert line; products; prepayments; nominal records; history/allocation; transmission
// notes; accruals journal; chase-up; e-mail; dial; import; grid layouts.
using System;
using System.Collections.Generic;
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
    /// xUnit creates a new instance of this class for each test, so the constructor builds a fresh
    /// company, supplier and order every time and Dispose runs after each test. The Database
    /// collection keeps these tests from running in parallel with the other tests in that
    /// collection. This matters because they all use the one SQL Server that the injected fixture
    /// provides.
    /// </summary>
    [Collection("Database")]
    public class PurchasingGroupTests : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor body. This one therefore holds the XPO
        /// connection string as it was before NewCompany and the login session below. Dispose
        /// writes it back so that later tests do not keep this company's connection.
        /// </summary>
        private readonly string saved = XpoDefault.ConnectionString;
        /// <summary>
        /// The main window. Every screen opens in it as an MDI child, and the helpers reach the
        /// screens through its MdiChildren, its main menu and its record tool strip.
        /// </summary>
        private readonly frmShell shell;
        /// <summary>
        /// Personnel ID of the user who logs in. Grant gives this user the personal permission
        /// values, and the grid-layout test checks that saved layouts belong to this user.
        /// </summary>
        private readonly int admin;
        /// <summary>
        /// Header ID of the only order the constructor writes. OpenOrder waits until the screen's
        /// number box shows it, and most queries filter by it.
        /// </summary>
        private readonly int po;
        /// <summary>
        /// Detail ID of item 1, the goods line for product BAR at 10 × 2.5. The constructor does
        /// not keep the ID of item 2, the carriage line; tests that need it look it up by Item_No.
        /// </summary>
        private readonly int barLine;
        /// <summary>
        /// ID of the single required delivery that Line wrote for barLine. The on-order stock
        /// transaction and the delivery-note links in several tests point at it.
        /// </summary>
        private readonly int barDelivery;

        public PurchasingGroupTests(SqlServerFixture server)
        {
            // The personal permissions must exist before openAfterLogin. The screen then shows
            // only the tabs the user may see.
            NewCompany(server);
            admin = Person("Petra", "Buyer", true);
            // One permission per tab of the screen. ATabTheUserMayNotSeeIsRemoved changes the
            // admin's personal value for tpCost to 'D' and the tab disappears, so these rows
            // decide the tab list.
            foreach (string tab in new[] { "tpPlace", "tpReceive", "tpCost" })
            {
                Grant(tab, "frmPurchasingPlaceReceiveCost");
            }
            // Goods and carriage nominals for the two lines, plus the two control accounts named
            // by the settings two lines down. The invoice posting test expects VAT on 2200 and the
            // ledger total on 2100.
            Sql("INSERT INTO tblNominalAccounts (Nominal_ID, Description) VALUES ('5000', 'Materials'), ('5100', 'Carriage'), ('2200', 'VAT Input'), ('2100', 'Purchase Ledger')");
            // VAT code 1 at rate 20 is the code Line gives every line. A net of 40 therefore
            // grosses up to 40 × 1.2 = 48.
            Sql("INSERT INTO tblVATCodes (No, Rate, Description) VALUES (1, 20, 'Standard')");
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('VAT Input Control Account', '2200'), ('Purchase Ledger Control Account', '2100')");
            // The supplier's default nominal 5000 and VAT code 1 are what a new line on the screen
            // picks up (see ANewLineTakesTheSuppliersDefaultsAndIsStoredWhenEdited). The SELECT of
            // SCOPE_IDENTITY hands the new company ID back as Sql's result.
            int supplier = Convert.ToInt32(Sql("INSERT INTO tblCompanies (Company_Name, Full_Name, Default_Nominal_Purchase_ID, Default_Vat_Code, Currency) VALUES ('Acme Steel', 'Acme Steel Ltd', '5000', 1, 'GBP'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            // Product key is code + '+' + issue level. Stock starts at 0, so the stock sums the
            // tests read come only from the stock transactions rows.
            Sql("INSERT INTO tblProducts (Product_Key, Product_Code, Issue_Level, Full_Description, Amount_In_Stock) VALUES ('BAR+A', 'BAR', 'A', 'Bar 20mm', 0)");
            // The order starts neither on hold nor authorised, at conversion rate 1, so
            // origin-currency and base prices agree. Its supplier reference Q-77 shows up later in
            // NGR delivery-note numbers.
            po = Convert.ToInt32(Sql("INSERT INTO tblPurchaseOrderHeaders (Company_No, Purchase_Order_Date, Date_Required, Currency, Conversion_Rate, Supplier_Reference, Purchase_Order_On_Hold, PO_Authorised, Private) "
                + "VALUES (@p0, '2024-05-01', '2024-05-10', 'GBP', 1, 'Q-77', 0, 0, 0); SELECT CAST(SCOPE_IDENTITY() AS int)", supplier));
            // Item 1: 10 × 2.5 = 25 on 5000, a goods line. Item 2: 1 × 15 = 15 on 5100, flagged
            // non-goods-received. That gives the net of 25 + 15 = 40 checked by the search test.
            barLine = Line(1, "BAR", "Bar 20mm", 10, 2.5, "5000", false);
            Line(2, "", "Carriage", 1, 15, "5100", true);
            // Reads back the required-delivery row that Line wrote for barLine. Line returns only
            // the detail ID.
            barDelivery = Convert.ToInt32(Sql("SELECT ID FROM tblPurchaseOrderRequiredDeliveries WHERE POD_ID = @p0", barLine));
            // Puts 10 BAR on order, tied to barDelivery and the order. This must follow the Line
            // calls because it needs barDelivery. Receiving 4 later leaves 6 in this state and 4
            // as Actual, and Set Date moves this row's date.
            Sql("INSERT INTO tblStockTransactions (Date, Product_Key, Qty, Qty_Used, Sending_Object_ID, Sending_Object_Type, Sending_Object_Parent_ID, Transaction_Type, State) "
                + "VALUES ('2024-05-10', 'BAR+A', 10, 0, @p0, 'PurchaseOrderRequiredDelivery', @p1, 'SIT', 'On Order')", barDelivery, po);
            // The shell is shown before the login. The login runs inside a DialogWatch so that any
            // dialog it opens is closed rather than left waiting on the test thread.
            shell = new frmShell();
            shell.Show();
            using (new DialogWatch())
            {
                // A separate XPO session on the now-current connection loads the admin's personnel
                // record, which openAfterLogin receives as the logged-in user.
                shell.openAfterLogin(new Session { ConnectionString = XpoDefault.ConnectionString }.GetObjectByKey<Database_Objects.tblPersonnel>(admin));
            }
        }

        public void Dispose()
        {
            // Closing the shell closes its screens, and those can raise prompts, such as the
            // save-on-close shown in ClosingTheScreenSavesAPendingEdit. The watch closes any such
            // prompt.
            using (new DialogWatch())
            {
                shell.Dispose();
            }
            XpoDefault.ConnectionString = saved;
        }

        private int Line(int itemNo, string product, string description, double qty, double price, string nominal, bool ngr)
        {
            int id = Convert.ToInt32(Sql("INSERT INTO tblPurchaseOrderDetails (PO_ID, Item_No, Product_ID, Issue_Level, Non_Stock_Part_Description, Order_Qty, Base_Price, Unit_Price, Discount_Rate, VAT_Code, Nominal_ID, Non_Goods_Received, UOM_Length, Invoice_Qty, Recieved_Qty) "
                + "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p6, 0, 1, @p7, @p8, 1, 0, 0); SELECT CAST(SCOPE_IDENTITY() AS int)", po, itemNo, product, product == "" ? "" : "A", description, qty, price, nominal, ngr));
            // Can_Supply starts at 1. AcknowledgingStampsTheOrderAndMarksTheDeliveriesSuppliable
            // sets it to 0 first so that its check means something.
            Sql("INSERT INTO tblPurchaseOrderRequiredDeliveries (POD_ID, Date_Required, Qty, NL_ID, Can_Supply) VALUES (@p0, '2024-05-10', @p1, @p2, 1)", id, qty, nominal);
            return id;
        }

        /// <summary>
        /// Adds a permission for a named object on a form map, with global value 'D', and gives the
        /// admin a personal value 'E' for it.
        /// DeletingAnAuthorisationRowRemovesTheRecordOnlyWhenConfirmed calls this partway through a
        /// test, and the screen sees the new right without being reopened.
        /// </summary>
        private void Grant(string name, string map)
        {
            int permission = Convert.ToInt32(Sql("INSERT INTO tblPermissions (Object_Name, Object_Map, Global_Value) VALUES (@p0, @p1, 'D'); SELECT CAST(SCOPE_IDENTITY() AS int)", name, map));
            Sql("INSERT INTO tblPersonnelPermissions (Permission_ID, Personnel_ID, Permission_Value) VALUES (@p0, @p1, 'E')", permission, admin);
        }

        // Purchasing › Place / Receive / Cost, then Search... picking the order.
        private Form OpenOrder()
        {
            // Opening the screen can raise dialogs, which the watch closes. The pump gives the new
            // MDI child time to load before it is looked up.
            using (new DialogWatch())
            {
                MenuItem("purchasingPlaceReceiveCostToolStripMenuItem").PerformClick();
                Pump(() => false, 300);
            }
            // Single throws if no screen or more than one MDI child is open, so each test opens
            // the screen only once this way. TheAuthorisationBoxHasItsWidthWhenTheScreenOpens
            // repeats these steps without maximising, to see the layout before any resize.
            Form screen = shell.MdiChildren.Single();
            screen.WindowState = FormWindowState.Maximized;
            // Only the order search is answered, with Select; other dialogs get null. Because the
            // constructor writes one order, the search's Select picks po. The pump then waits
            // until txtNo shows that number.
            Click(screen, "btnSearchForm", f => f is frmSearchPurchaseOrders ? "Select" : null);
            Pump(() => Text(screen, "txtNo") == po.ToString());
            return screen;
        }

        private ToolStripMenuItem MenuItem(string name)
        {
            // Looks the item up by name under the Purchasing top-level menu. The cast throws if
            // that name is not a menu item.
            return (ToolStripMenuItem)((ToolStripMenuItem)shell.MainMenuStrip.Items["purchasingToolStripMenuItem"]).DropDownItems[name];
        }

        private static string Text(Form screen, string control)
        {
            // Reads a control of the screen by its field name through Field and returns its text.
            // The tests use it for number boxes and totals, then parse the text where they need
            // numbers.
            return Field<Control>(screen, control).Text;
        }

        private static DataRow Row(Form screen, int itemNo)
        {
            // Reads the screen's dtLineItems table and finds the row by Item_No. Single throws
            // when no row, or more than one row, has the number. Tests write Selected and Sel_Qty
            // straight into these rows, which the grid is bound to.
            return Field<DataTable>(screen, "dtLineItems").Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["Item_No"]) == itemNo);
        }

        // Presses a button of the screen while answering its dialogs: answer names the button to press in each.
        private static DialogWatch Click(Form screen, string button, Func<Form, string> answer)
        {
            // The watch must exist before the click so that dialogs opened by the click are
            // answered. It is disposed before being returned, so the caller reads its completed
            // Closed list.
            DialogWatch watch = new DialogWatch(answer);
            Field<Button>(screen, button).PerformClick();
            // Lets queued window messages run after the click, so that posted work and late
            // dialogs are handled before the watch stops.
            Pump(() => false, 300);
            watch.Dispose();
            return watch;
        }

        // Presses a button of the screen while a dialog of the given type is answered: its text boxes are filled and
        // the button pressed; if it is still open after that (its own check refused), Cancel. Message boxes are
        // closed, their words kept. The presses are posted, so that a message box the dialog raises can be closed.
        private static List<string> Answer(Form screen, string screenButton, string type, string button, params string[] boxValues)
        {
            // boxValues is read in pairs, name then value: {"txtDeliveryNoteNo", ""} empties the
            // delivery-note box. A lone trailing name is skipped because the loop needs i + 1
            // within the array.
            return Answer(screen, screenButton, type, button, f =>
            {
                for (int i = 0; i + 1 < boxValues.Length; i += 2)
                {
                    Field<TextBox>(f, boxValues[i]).Text = boxValues[i + 1];
                }
            });
        }

        private static List<string> Answer(Form screen, string screenButton, string type, string button, Action<Form> fill)
        {
            // words collects the text of every other modal form the timer closes, in the order
            // met, and is returned to the caller. answered remembers each dialog already filled
            // and pressed once.
            List<string> words = new List<string>();
            List<Form> answered = new List<Form>();
            // A WinForms timer ticks on the UI thread while PerformClick is still blocked in the
            // dialog's modal loop. It can therefore reach a dialog that code placed after the
            // click could only see once the dialog had closed. It ticks every 200 ms.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    // The list is copied with ToList because closing forms changes
                    // Application.OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(w => w.Modal && !w.IsDisposed).ToList())
                    {
                        // Any modal form that is not the expected dialog, such as a message raised
                        // by the dialog's own check, is closed and its words are kept.
                        if (f.GetType().Name != type)
                        {
                            words.Add(DialogWatch.WordsOf(f));
                            f.Close();
                            continue;
                        }
                        // While the dialog owns a visible form, for example its refusal message,
                        // nothing is pressed on it. That form is closed by the branch above on
                        // this tick or a later one, and then the dialog is handled again.
                        if (f.OwnedForms.Any(o => o.Visible))
                        {
                            continue;
                        }
                        // First visit: fill, then press button. A dialog met again is still open
                        // after that press, meaning its own check refused it, so Cancel is
                        // pressed. For example, Book In with an empty note number: the refusal is
                        // closed and recorded, and the next tick cancels the popup.
                        string press = answered.Contains(f) ? "Cancel" : button;
                        if (!answered.Contains(f))
                        {
                            answered.Add(f);
                            fill(f);
                        }
                        // The button is found by name, searching nested controls: 'btn' + the
                        // caption with spaces removed. 'Book In' gives btnBookIn, 'Post' gives
                        // btnPost, 'Cancel' gives btnCancel.
                        Button target = f.Controls.Find("btn" + press.Replace(" ", ""), true).OfType<Button>().FirstOrDefault();
                        // BeginInvoke posts the press to the message queue instead of running it
                        // inside the tick. If the press shows a modal message box and blocks, the
                        // timer keeps ticking and can close that box.
                        f.BeginInvoke((Action)(() => target.PerformClick()));
                    }
                };
                timer.Start();
                // Pressed after the timer has started. PerformClick returns once the dialog has
                // closed, and the pump runs the remaining posted presses before the using block
                // disposes the timer.
                Field<Button>(screen, screenButton).PerformClick();
                Pump(() => false, 300);
            }
            return words;
        }

        private static void Shot(Form form, string name)
        {
            // Captures only the part of the form's client area that lies on the primary screen, so
            // the copy never reads outside the screen's bounds.
            Rectangle area = Rectangle.Intersect(form.RectangleToScreen(form.ClientRectangle), Screen.PrimaryScreen.Bounds);
            using (Bitmap bitmap = new Bitmap(area.Width, area.Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.CopyFromScreen(area.Location, Point.Empty, area.Size);
                }
                // Saves a PNG named after the step. No test asserts on the file.
                bitmap.Save("/tmp/Purchasing-" + name + ".png", ImageFormat.Png);
            }
        }

        [Fact]
        public void SearchLoadsTheOrderWithItsLinesTotalsAndTheTabsTheUserMaySee()
        {
            Form screen = OpenOrder();
            // Screenshot of the shell with the Place tab showing, kept as a picture of the loaded
            // screen.
            Shot(shell, "place");

            Assert.Equal("Q-77", Text(screen, "txtSupplierRef"));
            Assert.StartsWith("Acme Steel Ltd", Text(screen, "txtSupplierAddress"));
            Assert.Equal(25.0, Convert.ToDouble(Row(screen, 1)["Line_Total"]));
            Assert.Equal(40.0, double.Parse(Text(screen, "txtNetTotal")));
            Assert.Equal(48.0, double.Parse(Text(screen, "txtGrossTotal")));
            // The tabs stay in their order when the user may see all three. Index 1 is tpReceive
            // and index 2 is tpCost, as the later tests select them.
            Assert.Equal(new[] { "tpPlace", "tpReceive", "tpCost" }, Field<TabControl>(screen, "tcPlaceReceiveCost").TabPages.Cast<TabPage>().Select(t => t.Name));
        }

        [Fact]
        public void ATabTheUserMayNotSeeIsRemoved()
        {
            // The admin's personal value for tpCost becomes 'D' before the screen opens, which is
            // when the tab list is built.
            Sql("UPDATE tblPersonnelPermissions SET Permission_Value = 'D' WHERE Permission_ID = (SELECT Permission_ID FROM tblPermissions WHERE Object_Name = 'tpCost')");
            Form screen = OpenOrder();
            Assert.Equal(new[] { "tpPlace", "tpReceive" }, Field<TabControl>(screen, "tcPlaceReceiveCost").TabPages.Cast<TabPage>().Select(t => t.Name));
        }

        // On hold is refused; taken off hold, the order is authorised and the record written.
        [Fact]
        public void AuthoriseRefusesAnOrderOnHoldAndAuthorisesItOnceTakenOff()
        {
            Form screen = OpenOrder();
            // The box is ticked on the screen only, not in the database, and that alone makes
            // Authorise refuse. The header keeps PO_Authorised false.
            Field<CheckBox>(screen, "cbOnHold").Checked = true;
            // The answer is null because the refusal is a plain message; its words are read back
            // from the watch's Closed list.
            DialogWatch refused = Click(screen, "btnAuthorise", f => null);
            Assert.Contains(refused.Closed, s => s.Words.Contains("taken off Hold"));
            Assert.False(Convert.ToBoolean(Sql("SELECT PO_Authorised FROM tblPurchaseOrderHeaders WHERE PO_ID = @p0", po)));

            // Once the box is cleared, the same press writes PO_Authorised and an 'Authorised' row
            // to the authorisation transactions. It also changes the button's caption to
            // Unauthorise.
            Field<CheckBox>(screen, "cbOnHold").Checked = false;
            Click(screen, "btnAuthorise", f => null);
            Assert.True(Convert.ToBoolean(Sql("SELECT PO_Authorised FROM tblPurchaseOrderHeaders WHERE PO_ID = @p0", po)));
            Assert.Equal("Authorised", Sql("SELECT Transaction_Type FROM tblAuthorisationTransactions WHERE Authorised_Object = 'PurchaseOrder' AND Authorised_Object_ID = @p0", po));
            Assert.Equal("Unauthorise", Text(screen, "btnAuthorise"));
        }

        // As the screen opens (not resized), the Authorisation box is half the panel wide and the
        // Authorise button shows within it and the screen's window.
        [Fact]
        public void TheAuthorisationBoxHasItsWidthWhenTheScreenOpens()
        {
            // Same steps as OpenOrder except the maximise, so the layout is checked as first
            // built.
            using (new DialogWatch())
            {
                MenuItem("purchasingPlaceReceiveCostToolStripMenuItem").PerformClick();
                Pump(() => false, 300);
            }
            Form screen = shell.MdiChildren.Single();
            Click(screen, "btnSearchForm", f => f is frmSearchPurchaseOrders ? "Select" : null);
            Pump(() => Text(screen, "txtNo") == po.ToString());
            Control box = Field<Control>(screen, "gbAuthorisation"), button = Field<Control>(screen, "btnAuthorise");
            Assert.True(box.Width > 1);
            // Integer division: a panel of 801 gives a box of 400. The width must also be above 1,
            // so a collapsed box fails even if the panel is tiny.
            Assert.Equal(Field<Control>(screen, "panel12").Width / 2, box.Width);
            Rectangle shown = button.RectangleToScreen(button.ClientRectangle);
            // The button's screen rectangle is cut down by each ancestor's client area, up to the
            // MDI client (screen.Parent). A button clipped away by any container leaves an empty
            // rectangle, which is printed in the assertion message.
            for (Control c = button.Parent; c != screen.Parent; c = c.Parent)
            {
                shown.Intersect(c.RectangleToScreen(c.ClientRectangle));
            }
            Assert.True(button.Visible && shown.Width > 0 && shown.Height > 0, shown.ToString());
        }

        // Without a delivery note number nothing is booked; with one, the note is linked to the
        // required delivery and the on-order stock becomes actual stock.
        [Fact]
        public void ReceivingBooksTheDeliveryNoteAndTurnsOnOrderStockIntoStock()
        {
            Form screen = OpenOrder();
            // Index 1 is tpReceive. The pump lets the tab change finish loading before rows are
            // ticked.
            Field<TabControl>(screen, "tcPlaceReceiveCost").SelectedIndex = 1;
            Pump(() => false, 200);
            // Written straight into the bound data rows: tick item 1 and receive 4 of its 10.
            Row(screen, 1)["Selected"] = true;
            Row(screen, 1)["Sel_Qty"] = 4.0;

            // First attempt with an empty note number. The popup refuses with a message naming
            // Delivery Note No, and Answer then cancels it. The note count of 0 shows that nothing
            // was booked.
            List<string> noNote = Answer(screen, "btnReceiveSelected", "frmPurchasingDeliveryNoteDetailsPopup", "Book In", "txtDeliveryNoteNo", "");
            Assert.Contains(noNote, w => w.Contains("Delivery Note No"));
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPurchaseOrderDeliveryNoteDetails")));

            // The tick and quantity are set again so the second attempt does not rely on what the
            // refused attempt left in the row.
            Row(screen, 1)["Selected"] = true;
            Row(screen, 1)["Sel_Qty"] = 4.0;
            Answer(screen, "btnReceiveSelected", "frmPurchasingDeliveryNoteDetailsPopup", "Book In", "txtDeliveryNoteNo", "DN-501");
            // The note DN-501 holds the 4 received and is linked to barDelivery.
            Assert.Equal(4.0, Convert.ToDouble(Sql("SELECT Qty_Received FROM tblPurchaseOrderDeliveryNoteDetails WHERE POD_ID = @p0 AND Delivery_Note_No = 'DN-501'", barLine)));
            Assert.Equal(barDelivery, Convert.ToInt32(Sql("SELECT RequieredDelivery FROM tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails")));
            // Of the 10 on order, 4 now count as Actual and 10 − 4 = 6 stay On Order. These are
            // sums over all BAR transactions, so a split into several rows still passes.
            Assert.Equal(4.0, Convert.ToDouble(Sql("SELECT SUM(Qty) FROM tblStockTransactions WHERE Product_Key = 'BAR+A' AND State = 'Actual'")));
            Assert.Equal(6.0, Convert.ToDouble(Sql("SELECT SUM(Qty) FROM tblStockTransactions WHERE Product_Key = 'BAR+A' AND State = 'On Order'")));
            Assert.Equal(4.0, Convert.ToDouble(Row(screen, 1)["Received_Qty"]));
            Shot(shell, "receive");
        }

        [Fact]
        public void PostingTheInvoiceWritesBalancedPostingsAndTakesTheLineOffTheNotInvoicedList()
        {
            // A received, uninvoiced note of 4 for barLine. The link row names delivery note 1,
            // the first identity value in the fresh table.
            Sql("INSERT INTO tblPurchaseOrderDeliveryNoteDetails (POD_ID, Qty_Received, Delivery_Note_No, Date_Received, Invoiced) VALUES (@p0, 4, 'DN-9', @p1, 0)", barLine, DateTime.Today);
            Sql("INSERT INTO tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails (DeliveryNote, RequieredDelivery) VALUES (1, @p0)", barDelivery);
            // The invoice price of 2.4 differs from the order price of 2.5, so the checks can tell
            // which one each figure uses.
            Sql("UPDATE tblPurchaseOrderDetails SET Invoice_Unit_Price = 2.4 WHERE Detail_ID = @p0", barLine);

            using (new DialogWatch())
            {
                // The received-not-invoiced list values the 4 at the order price: 4 × 2.5 = 10.00.
                // It is closed afterwards so that OpenOrder's Single finds only the order screen.
                MenuItem("receivedNotInvoicedToolStripMenuItem").PerformClick();
                Pump(() => false, 300);
            }
            Form list = shell.MdiChildren.Single();
            Field<Button>(list, "btnLoad").PerformClick();
            Assert.Equal("10.00", Text(list, "txtNetTotal"));
            list.Close();

            Form screen = OpenOrder();
            // Index 2 is tpCost. Select All fills each row with its received, uninvoiced quantity.
            Field<TabControl>(screen, "tcPlaceReceiveCost").SelectedIndex = 2;
            Pump(() => false, 200);
            Field<Button>(screen, "btncSelectAll").PerformClick();
            // The selected quantity is the 4 received and not invoiced. The net uses the invoice
            // price, 4 × 2.4 = 9.6, compared to four decimal places.
            Assert.Equal(4.0, Convert.ToDouble(Row(screen, 1)["Sel_Qty"]));
            Assert.Equal(9.6, Convert.ToDouble(Row(screen, 1)["Sel_Net"]), 4);
            Shot(shell, "cost");

            // Posting with an empty reference is refused. The popup's message mentions the
            // reference, and no nominal transactions are written.
            List<string> noRef = Answer(screen, "btnPost", "frmPurchasingCostingPopup", "Post", "txtReference", "");
            Assert.Contains(noRef, w => w.Contains("reference"));
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblNominalTransactions")));

            // Select All again, because the refused post may have changed the selection.
            Field<Button>(screen, "btncSelectAll").PerformClick();
            Answer(screen, "btnPost", "frmPurchasingCostingPopup", "Post", "txtReference", "INV-88");
            // The goods nominal 5000 gets 9.6 as type PI. VAT input 2200 gets 9.6 × 0.20 = 1.92.
            // The purchase-ledger control 2100 gets −(9.6 + 1.92) = −11.52. The three sum to zero.
            Assert.Equal(9.6, Convert.ToDouble(Sql("SELECT Value FROM tblNominalTransactions WHERE Account_ID = '5000' AND Type = 'PI' AND Reference = 'INV-88'")), 4);
            Assert.Equal(1.92, Convert.ToDouble(Sql("SELECT Value FROM tblNominalTransactions WHERE Account_ID = '2200'")), 4);
            Assert.Equal(-11.52, Convert.ToDouble(Sql("SELECT Value FROM tblNominalTransactions WHERE Account_ID = '2100'")), 4);
            // Invoice_Qty on the line rises to 4, and note 1 is marked invoiced, which takes it
            // off the received-not-invoiced list.
            Assert.Equal(4.0, Convert.ToDouble(Sql("SELECT Invoice_Qty FROM tblPurchaseOrderDetails WHERE Detail_ID = @p0", barLine)));
            Assert.True(Convert.ToBoolean(Sql("SELECT Invoiced FROM tblPurchaseOrderDeliveryNoteDetails WHERE ID = 1")));
        }

        // A new order is stored at once, on hold, due the set number of days ahead.
        [Fact]
        public void ANewOrderIsSavedOnHoldWithTheDefaultRequiredDate()
        {
            // The setting must exist before the screen opens. The test expects the new order's
            // required date to be today plus its 7 days.
            Sql("INSERT INTO tblGlobalSettings (Setting, IntValue) VALUES ('Default Purchase Order Required Delivery Date Advance', 7)");
            Form screen = OpenOrder();
            using (new DialogWatch())
            {
                // startNewRecord is called by name through CallOn. The watch closes any dialog it
                // raises, such as a supplier search.
                CallOn(screen, "startNewRecord");
            }
            // The number box now shows the new header, which is already in the database: it is on
            // hold, its required date is today + 7, and it has no lines.
            int newPO = int.Parse(Text(screen, "txtNo"));
            Assert.NotEqual(po, newPO);
            Assert.True(Convert.ToBoolean(Sql("SELECT Purchase_Order_On_Hold FROM tblPurchaseOrderHeaders WHERE PO_ID = @p0", newPO)));
            Assert.Equal(DateTime.Today.AddDays(7), Convert.ToDateTime(Sql("SELECT Date_Required FROM tblPurchaseOrderHeaders WHERE PO_ID = @p0", newPO)));
            Assert.Equal(0, Field<DataTable>(screen, "dtLineItems").Rows.Count);
        }

        // New on a screen that has shown no order yet, the supplier search closed, saves the order with no contact.
        [Fact]
        public void ANewOrderOnAFreshScreenIsSavedWithNoContact()
        {
            using (new DialogWatch())
            {
                // The screen has loaded no order when startNewRecord runs. The watch closes the
                // supplier search without a pick.
                MenuItem("purchasingPlaceReceiveCostToolStripMenuItem").PerformClick();
                Pump(() => false, 300);
                CallOn(shell.MdiChildren.Single(), "startNewRecord");
            }
            int newPO = int.Parse(Text(shell.MdiChildren.Single(), "txtNo"));
            // The saved header has Contact_No 0, since no contact could be taken from a supplier
            // that was never chosen.
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT Contact_No FROM tblPurchaseOrderHeaders WHERE PO_ID = @p0", newPO)));
        }

        // A new line takes the supplier's nominal and VAT code, quantity 1, "Each" and the next item
        // number; closing its editor stores it.
        [Fact]
        public void ANewLineTakesTheSuppliersDefaultsAndIsStoredWhenEdited()
        {
            Form screen = OpenOrder();
            DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            using (new DialogWatch())
            {
                // AddNewRow starts the new line. The description is then set, and the HiddenEditor
                // handler is called directly, as closing the cell editor would do.
                view.AddNewRow();
                Pump(() => false, 200);
                view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, "Description");
                view.SetFocusedRowCellValue(view.FocusedColumn, "Saw blade");
                CallOn(screen, "gridView1_HiddenEditor", view, EventArgs.Empty);
            }
            // The stored line gets item 3, the next after items 1 and 2. Its nominal 5000 and VAT
            // code 1 come from the supplier's defaults, and its unit is 'Each'.
            Assert.Equal(3, Convert.ToInt32(Sql("SELECT Item_No FROM tblPurchaseOrderDetails WHERE PO_ID = @p0 AND Non_Stock_Part_Description = 'Saw blade'", po)));
            Assert.Equal("5000", Sql("SELECT Nominal_ID FROM tblPurchaseOrderDetails WHERE Non_Stock_Part_Description = 'Saw blade'"));
            Assert.Equal("Each", Sql("SELECT Order_UOM FROM tblPurchaseOrderDetails WHERE Non_Stock_Part_Description = 'Saw blade'"));
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT VAT_Code FROM tblPurchaseOrderDetails WHERE Non_Stock_Part_Description = 'Saw blade'")));
        }

        // An origin-currency price on a line with a percentage stores the base price the percentage
        // was added to: 55 at 10 percent gives 50.
        [Fact]
        public void AnOriginPriceOnALineWithAPercentageStoresItsBasePrice()
        {
            Form screen = OpenOrder();
            DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            using (new DialogWatch())
            {
                // The handle is chosen by Item_No, not by position, so the test edits item 1
                // whatever order the grid shows.
                view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => Convert.ToInt32(view.GetRowCellValue(h, "Item_No")) == 1);
                // The percentage is set first, so the price edit that follows is read as already
                // including it.
                view.SetFocusedRowCellValue(Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, "Discount_Percent"), 10.0);
                view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, "Unit_Origin");
                view.SetFocusedRowCellValue(view.FocusedColumn, 55.0);
                CallOn(screen, "gridView1_HiddenEditor", view, EventArgs.Empty);
            }
            // Origin price 55 with 10 percent added: base = 55 / 1.10 = 50, while the unit price
            // keeps 55. The header's conversion rate of 1 makes origin and base prices equal.
            Assert.Equal(50.0, Convert.ToDouble(Sql("SELECT Base_Price FROM tblPurchaseOrderDetails WHERE Detail_ID = @p0", barLine)), 4);
            Assert.Equal(55.0, Convert.ToDouble(Sql("SELECT Unit_Price FROM tblPurchaseOrderDetails WHERE Detail_ID = @p0", barLine)), 4);
        }

        // A new unit divisor on a line with a percentage divides the base price and adds the
        // percentage: 2.5 per "/5" at 10 percent gives 0.55, in the origin price too. F11 on the first line's
        // required date, with no line above, copies nothing.
        [Fact]
        public void AUnitDivisorOnALineWithAPercentageKeepsThePercentage()
        {
            Form screen = OpenOrder();
            DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            using (new DialogWatch())
            {
                // Handle 0 is the first row the grid shows. Its Detail_ID is read back afterwards
                // instead of being assumed to be barLine.
                view.FocusedRowHandle = 0;
                view.SetFocusedRowCellValue(Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, "Discount_Percent"), 10.0);
                view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, "UOM");
                // UOM '/5' divides the base: 2.5 / 5 = 0.5. The 10 percent is then added again,
                // 0.5 × 1.10 = 0.55, both in the stored unit price and in Unit_Origin.
                view.SetFocusedRowCellValue(view.FocusedColumn, "/5");
                CallOn(screen, "gridView1_HiddenEditor", view, EventArgs.Empty);
                view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, "Date_Required");
                // F11 goes through the grid-key handler with Date_Required focused. Handle 0 has
                // no row above it to copy from.
                CallOn(screen, "gridControl1_ProcessGridKey", Field<object>(screen, "gridControl1"), new KeyEventArgs(Keys.F11));
            }
            int line = Convert.ToInt32(view.GetFocusedRowCellValue("Detail_ID"));
            Assert.Equal(0.55, Convert.ToDouble(Sql("SELECT Unit_Price FROM tblPurchaseOrderDetails WHERE Detail_ID = @p0", line)), 4);
            Assert.Equal(0.55, Convert.ToDouble(view.GetFocusedRowCellValue("Unit_Origin")), 4);
            // F11 copied nothing, so the line still has just the one required delivery that Line
            // wrote.
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPurchaseOrderRequiredDeliveries WHERE POD_ID = @p0", line)));
        }

        // Shift+Delete refused on a line with quantities received leaves the next edit recalculated and saved.
        [Fact]
        public void AnEditAfterARefusedShiftDeleteIsSaved()
        {
            Form screen = OpenOrder();
            DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            using (new DialogWatch())
            {
                view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => Convert.ToInt32(view.GetRowCellValue(h, "Item_No")) == 1);
                view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, "Description");
                // A received quantity of 4 on the row makes the line count as received, so the
                // Shift+Delete below is refused. The watch closes its message.
                view.SetFocusedRowCellValue(Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, "Received_Qty"), 4.0);
                CallOn(screen, "gridControl1_ProcessGridKey", Field<object>(screen, "gridControl1"), new KeyEventArgs(Keys.Shift | Keys.Delete));
                // The edit after the refused delete must still be recalculated and reach the
                // database through the HiddenEditor handler.
                view.SetFocusedRowCellValue(view.FocusedColumn, "Bar 25mm");
                CallOn(screen, "gridView1_HiddenEditor", view, EventArgs.Empty);
            }
            Assert.Equal("Bar 25mm", Sql("SELECT Non_Stock_Part_Description FROM tblPurchaseOrderDetails WHERE Detail_ID = @p0", barLine));
        }

        // A ticked standard extra line becomes one new line with its nominal and unit; a non-goods line
        // is also received at once by its NGR note against its own delivery.
        [Fact]
        public void AnExtraLineIsAddedOnceAndANonGoodsOneIsReceivedByItsNote()
        {
            // A standard extra line on 5100, unit 'Lot', flagged NGR, so adding it also receives
            // it.
            Sql("INSERT INTO tblPurchaseOrderExtraLines (Description, Nominal_ID, UOM, NGR) VALUES ('Test certificate', '5100', 'Lot', 1)");
            Form screen = OpenOrder();
            DialogWatch watch = Click(screen, "btnAddExtraLines", f =>
            {
                // Only the add-extra-lines dialog is answered. Its first row is ticked through its
                // lines table before Add Lines is pressed.
                if (!(f is frmPurchasing.frmAddExtraLines)) return null;
                ((frmPurchasing.frmAddExtraLines)f).lines.Rows[0]["Selected"] = true;
                return "Add Lines";
            });
            // Shared FROM clause that picks the added line by its description. Exactly one such
            // line must exist, as item 3 with unit Lot.
            string added = "FROM tblPurchaseOrderDetails WHERE PO_ID = @p0 AND Non_Stock_Part_Description = 'Test certificate'";
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) " + added, po)));
            Assert.Equal(3, Convert.ToInt32(Sql("SELECT Item_No " + added, po)));
            Assert.Equal("Lot", Sql("SELECT Order_UOM " + added, po));
            int line = Convert.ToInt32(Sql("SELECT Detail_ID " + added, po));
            Assert.Equal("NGR/" + po + "-" + line + "/Q-77", Sql("SELECT Delivery_Note_No FROM tblPurchaseOrderDeliveryNoteDetails"));
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails")));
            // No message about the line not yet being saved appears, so the receipt came after the
            // line was stored.
            Assert.DoesNotContain(watch.Closed, d => d.Words.Contains("not yet saved"));
        }

        // A non-goods line is received by its NGR note against its required delivery; a goods line
        // ticked with it is left alone.
        [Fact]
        public void NonGoodsReceiptBooksAnNgrNoteForTheNonGoodsLineOnly()
        {
            Form screen = OpenOrder();
            Field<TabControl>(screen, "tcPlaceReceiveCost").SelectedIndex = 1;
            Pump(() => false, 200);
            // Both lines are ticked to receive 1, the goods line and the non-goods line.
            foreach (int item in new[] { 1, 2 })
            {
                Row(screen, item)["Selected"] = true;
                Row(screen, item)["Sel_Qty"] = 1.0;
            }
            // btnReceiveNGR books only item 2, the non-goods line. Its note number is 'NGR/' +
            // order ID + '/' + supplier reference, with no line ID, unlike the extra-line case.
            Click(screen, "btnReceiveNGR", f => null);
            Assert.Equal("NGR/" + po + "/Q-77", Sql("SELECT Delivery_Note_No FROM tblPurchaseOrderDeliveryNoteDetails"));
            // One note and one link row, so item 1, the goods line, was left alone. Item 2's row
            // shows 1 received.
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPurchaseOrderDeliveryNoteDetails")));
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails")));
            Assert.Equal(1.0, Convert.ToDouble(Row(screen, 2)["Received_Qty"]));
        }

        // A non-goods line with no required delivery is still received, by an unlinked NGR note on the
        // order's required date, and the user is told.
        [Fact]
        public void NonGoodsReceiptWithoutADeliveryBooksAnUnlinkedNote()
        {
            // Removes every required delivery except barLine's, leaving the carriage line without
            // one.
            Sql("DELETE FROM tblPurchaseOrderRequiredDeliveries WHERE POD_ID <> @p0", barLine);
            Form screen = OpenOrder();
            Field<TabControl>(screen, "tcPlaceReceiveCost").SelectedIndex = 1;
            Pump(() => false, 200);
            Row(screen, 2)["Selected"] = true;
            Row(screen, 2)["Sel_Qty"] = 1.0;
            // The receipt still goes through. A message says the line had no available delivery
            // line.
            DialogWatch watch = Click(screen, "btnReceiveNGR", f => null);
            Assert.Contains(watch.Closed, d => d.Words.Contains("didn't have an available delivery line"));
            // With no delivery to take a date from, the note carries the header's required date,
            // and no link row is written.
            Assert.Equal(new DateTime(2024, 5, 10), Convert.ToDateTime(Sql("SELECT Date_Received FROM tblPurchaseOrderDeliveryNoteDetails WHERE Qty_Received = 1")));
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails")));
        }

        // Selected lines are copied to the end of the same order; answering No copies nothing.
        [Fact]
        public void CopyLinesHereAddsTheSelectedLinesAfterTheLastItem()
        {
            Form screen = OpenOrder();
            Row(screen, 1)["Selected"] = true;
            // A No to the copy prompt leaves the order at 2 lines.
            Click(screen, "btnCopyLineToSameOrder", f => "No");
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPurchaseOrderDetails WHERE PO_ID = @p0", po)));

            Row(screen, 1)["Selected"] = true;
            // Yes copies item 1 as item 3, the next after the last item (2), with product BAR and
            // quantity 10. The screen's line table now has 3 rows.
            Click(screen, "btnCopyLineToSameOrder", f => "Yes");
            Assert.Equal("BAR", Sql("SELECT Product_ID FROM tblPurchaseOrderDetails WHERE PO_ID = @p0 AND Item_No = 3", po));
            Assert.Equal(10.0, Convert.ToDouble(Sql("SELECT Order_Qty FROM tblPurchaseOrderDetails WHERE PO_ID = @p0 AND Item_No = 3", po)));
            Assert.Equal(3, Field<DataTable>(screen, "dtLineItems").Rows.Count);
        }

        // Moving the selected lines skips a selected line that is not saved yet.
        [Fact]
        public void MovingLinesSkipsAnUnsavedLine()
        {
            Form screen = OpenOrder();
            DataTable lines = Field<DataTable>(screen, "dtLineItems");
            // A row added only to the screen's table, with no Detail_ID. Ticked, it would be moved
            // along with item 1 if it were not skipped.
            DataRow unsaved = lines.NewRow();
            unsaved["Item_No"] = 3;
            unsaved["Selected"] = true;
            lines.Rows.Add(unsaved);
            Row(screen, 1)["Selected"] = true;
            // With one order in the database, the search's Select picks this same order, and every
            // other prompt gets Yes.
            Click(screen, "btnMove", f => f is frmSearchPurchaseOrders ? "Select" : "Yes");
            // Moved to the end of the same order, barLine is renumbered after the last item, 2, to
            // 3. The total of 2 details shows that the unsaved row was not written.
            Assert.Equal(3, Convert.ToInt32(Sql("SELECT Item_No FROM tblPurchaseOrderDetails WHERE Detail_ID = @p0", barLine)));
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPurchaseOrderDetails")));
        }

        // Copying lines with the order search closed without a choice copies nothing.
        [Fact]
        public void CopyingLinesToNoChosenOrderCopiesNothing()
        {
            Form screen = OpenOrder();
            Row(screen, 1)["Selected"] = true;
            // The target search gets null, so it closes without a choice, while any other prompt
            // gets Yes. The total stays at 2 details.
            Click(screen, "btnClone", f => f is frmSearchPurchaseOrders ? null : "Yes");
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPurchaseOrderDetails")));
        }

        // Ticking Acknowledged stamps who and when and marks every delivery as able to supply.
        [Fact]
        public void AcknowledgingStampsTheOrderAndMarksTheDeliveriesSuppliable()
        {
            // Every delivery is first set to not able to supply, so the check after the click can
            // see the change.
            Sql("UPDATE tblPurchaseOrderRequiredDeliveries SET Can_Supply = 0");
            Form screen = OpenOrder();
            CheckBox acknowledged = Field<CheckBox>(screen, "cbAcknowledged");
            acknowledged.Checked = true;
            // The box is ticked, then its MouseClick handler is called directly with a single left
            // click at (2, 2).
            CallOn(screen, "cbAcknowledged_MouseClick", acknowledged, new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
            Assert.True(Convert.ToBoolean(Sql("SELECT Acknowledged FROM tblPurchaseOrderHeaders WHERE PO_ID = @p0", po)));
            // Acknowledged_By holds the first name given to Person in the constructor. No delivery
            // is left with Can_Supply 0.
            Assert.Contains("Petra", Convert.ToString(Sql("SELECT Acknowledged_By FROM tblPurchaseOrderHeaders WHERE PO_ID = @p0", po)));
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPurchaseOrderRequiredDeliveries WHERE Can_Supply = 0")));
        }

        // With no line ticked nothing is raised; a ticked line with a rejected quantity raises an SNC,
        // books the rejection back out and opens the SNC.
        [Fact]
        public void RaisingAnSncRecordsTheRejectedQuantityAndOpensIt()
        {
            // 4 received on note DN-1, the quantity an SNC can reject from.
            Sql("INSERT INTO tblPurchaseOrderDeliveryNoteDetails (POD_ID, Qty_Received, Delivery_Note_No, Date_Received) VALUES (@p0, 4, 'DN-1', '2024-05-10')", barLine);
            Form screen = OpenOrder();
            Field<TabControl>(screen, "tcPlaceReceiveCost").SelectedIndex = 1;
            Pump(() => false, 200);
            // button2 is the SNC button on the Receive tab. With nothing ticked, only the 'No
            // Lines Selected' message appears.
            DialogWatch none = Click(screen, "button2", f => null);
            Assert.Contains(none.Closed, c => c.Words.Contains("No Lines Selected"));

            Row(screen, 1)["Selected"] = true;
            // Rejects 1 of the 4 received.
            Row(screen, 1)["Sel_Qty"] = 1.0;
            Click(screen, "button2", f => null);
            int snc = Convert.ToInt32(Sql("SELECT SNC_ID FROM tblSupplierNonConformanceHeaders WHERE PO_ID = @p0", po));
            Assert.Equal(1.0, Convert.ToDouble(Sql("SELECT Qty_Rejected FROM tblSupplierNonConformanceDetails WHERE SNC_ID = @p0 AND POD_ID = @p1", snc, barLine)));
            // The rejection is booked back out as a note named 'SNC-' + the SNC ID, with quantity
            // −1.
            Assert.Equal(-1.0, Convert.ToDouble(Sql("SELECT Qty_Received FROM tblPurchaseOrderDeliveryNoteDetails WHERE Delivery_Note_No = @p0", "SNC-" + snc)));
            // The SNC screen opens as an MDI child whose title ends with the SNC's ID.
            Assert.Contains(shell.MdiChildren, f => f.GetType().Name == "frmSupplierNonConformances" && f.Text.EndsWith(snc.ToString()));
            // The row's received quantity is now 4 − 1 = 3.
            Assert.Equal(3.0, Convert.ToDouble(Row(screen, 1)["Received_Qty"]));
        }

        // Double-clicking an order number on the received-not-invoiced list opens that order.
        [Fact]
        public void DoubleClickingTheOrderNumberOpensTheOrder()
        {
            // Same received, uninvoiced note and link as the posting test, so the list has a row
            // for this order.
            Sql("INSERT INTO tblPurchaseOrderDeliveryNoteDetails (POD_ID, Qty_Received, Delivery_Note_No, Date_Received, Invoiced) VALUES (@p0, 4, 'DN-9', @p1, 0)", barLine, DateTime.Today);
            Sql("INSERT INTO tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails (DeliveryNote, RequieredDelivery) VALUES (1, @p0)", barDelivery);
            using (new DialogWatch())
            {
                MenuItem("receivedNotInvoicedToolStripMenuItem").PerformClick();
                Pump(() => false, 300);
                Form list = shell.MdiChildren.Single();
                Field<Button>(list, "btnLoad").PerformClick();
                DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(list, "gridView1");
                // The list's double-click handler is called with row 0 and the PO_ID column
                // focused.
                view.FocusedRowHandle = 0;
                view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(list, "PO_ID");
                CallOn(list, "gridView1_DoubleClick", view, EventArgs.Empty);
                // Waits until a second MDI child exists and shows the order's number. Everything
                // runs inside the watch so dialogs raised while loading are closed.
                Pump(() => shell.MdiChildren.Length == 2 && Text(shell.MdiChildren.First(f => f != list), "txtNo") == po.ToString());
            }
            Assert.Equal(po.ToString(), Text(shell.MdiChildren.Single(f => f is frmPurchasingPlaceReceiveCost), "txtNo"));
        }

        // Go To PO loads the order typed in; an unknown number is reported and nothing changes.
        [Fact]
        public void GoToPoLoadsTheTypedOrderAndReportsAnUnknownOne()
        {
            Form screen = OpenOrder();
            // A second order with company 0, written after the screen has opened.
            int other = Convert.ToInt32(Sql("INSERT INTO tblPurchaseOrderHeaders (Company_No, Purchase_Order_Date, Date_Required, Supplier_Reference, Private) VALUES (0, '2024-06-01', '2024-06-08', 'Q-78', 0); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            // type builds an answer: in the text-input dialog it enters the number and presses OK;
            // any other dialog gets null.
            Func<Form, string> type(string number) => f =>
            {
                if (f.GetType().Name != "frmSimpleTextInput")
                {
                    return null;
                }
                Field<TextBox>(f, "txtText").Text = number;
                return "OK";
            };
            // 999 matches no order. The message is read from Closed, and the screen keeps showing
            // po.
            DialogWatch unknown = Click(screen, "btnGotoPO", type("999"));
            Assert.Contains(unknown.Closed, c => c.Words.Contains("PO does not exist"));
            Assert.Equal(po.ToString(), Text(screen, "txtNo"));
            // A non-numeric entry gets the same 'PO does not exist' message.
            Assert.Contains(Click(screen, "btnGotoPO", type("PO-12")).Closed, c => c.Words.Contains("PO does not exist"));

            // The real ID loads the other order and its supplier reference Q-78.
            Click(screen, "btnGotoPO", type(other.ToString()));
            Assert.Equal(other.ToString(), Text(screen, "txtNo"));
            Assert.Equal("Q-78", Text(screen, "txtSupplierRef"));
        }

        // "Yes" moves every required delivery (and the line's on-order stock) to the header's date;
        // Cancel changes nothing.
        [Fact]
        public void SetDateOnAllLinesMovesTheDeliveriesAndTheirOnOrderStock()
        {
            Form screen = OpenOrder();
            // Only the picker changes; the header is not saved here.
            Field<DateTimePicker>(screen, "dtpDateReqd").Value = new DateTime(2024, 6, 3);
            // Cancel leaves no delivery at the new date.
            Click(screen, "btnSetDateReqd", f => "Cancel");
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPurchaseOrderRequiredDeliveries WHERE Date_Required = '2024-06-03'")));

            // Yes moves both lines' deliveries (count 2) and BAR's on-order stock transaction to
            // the picker's date.
            Click(screen, "btnSetDateReqd", f => "Yes");
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPurchaseOrderRequiredDeliveries WHERE Date_Required = '2024-06-03'")));
            Assert.Equal(new DateTime(2024, 6, 3), Convert.ToDateTime(Sql("SELECT Date FROM tblStockTransactions WHERE Product_Key = 'BAR+A' AND State = 'On Order'")));
        }

        // A selected line becomes the next fixed asset and the line is linked to it; removing the link
        // takes the line's cost off that asset.
        [Fact]
        public void CreateAssetsMakesTheNextFixedAssetFromASelectedLine()
        {
            // An existing asset numbered 41, so the next number is 42.
            Sql("INSERT INTO tblFixedAssets (No, Description, Fixed_Asset) VALUES (41, 'Lathe', 1)");
            Form screen = OpenOrder();
            Row(screen, 2)["Selected"] = true;
            // Item 2 (Carriage) is ticked and every dialog gets OK. The new asset is number 42,
            // takes the line's description, and its ID goes into the line's Related_To_Asset_ID.
            // There are 2 assets in all.
            Click(screen, "btnCreateAssets", f => "OK");
            int asset = Convert.ToInt32(Sql("SELECT Asset_ID FROM tblFixedAssets WHERE No = 42 AND Description = 'Carriage'"));
            Assert.Equal(asset, Convert.ToInt32(Sql("SELECT Related_To_Asset_ID FROM tblPurchaseOrderDetails WHERE Item_No = 2 AND PO_ID = @p0", po)));
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblFixedAssets")));

            // 15 matches item 2's cost of 1 × 15, so removing the line's link must bring the
            // asset's value back to 0.
            Sql("UPDATE tblFixedAssets SET Purchase_Invoice_Value = 15 WHERE Asset_ID = @p0", asset);
            DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(i => Convert.ToInt32(view.GetDataRow(i)["Item_No"]) == 2);
            // The context-menu command for the focused row, item 2, is answered Yes. It clears the
            // link and the asset's invoice value.
            using (new DialogWatch(f => "Yes"))
            {
                Field<ToolStripMenuItem>(screen, "removeRelatedAssetLinkToolStripMenuItem").PerformClick();
                Pump(() => false, 200);
            }
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT Related_To_Asset_ID FROM tblPurchaseOrderDetails WHERE Item_No = 2 AND PO_ID = @p0", po)));
            Assert.Equal(0.0, Convert.ToDouble(Sql("SELECT Purchase_Invoice_Value FROM tblFixedAssets WHERE Asset_ID = @p0", asset)));
        }

        // Closing the screen saves a pending header edit.
        [Fact]
        public void ClosingTheScreenSavesAPendingEdit()
        {
            Form screen = OpenOrder();
            // Only the text box changes; nothing is saved before the close.
            Field<TextBox>(screen, "txtSupplierRef").Text = "Q-99";
            using (new DialogWatch())
            {
                // The close runs inside a watch so any prompt is closed. The header then holds
                // Q-99 and no MDI child is left.
                screen.Close();
                Pump(() => false, 200);
            }
            Assert.Equal("Q-99", Sql("SELECT Supplier_Reference FROM tblPurchaseOrderHeaders WHERE PO_ID = @p0", po));
            Assert.Empty(shell.MdiChildren);
        }

        // A blank line goes in above the focused line and the lines from there on move down one.
        [Fact]
        public void InsertLineAboveAddsABlankLineAndRenumbersTheLinesBelow()
        {
            Form screen = OpenOrder();
            DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            // Item 2 is focused, so the blank line goes in at 2.
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(i => Convert.ToInt32(view.GetDataRow(i)["Item_No"]) == 2);
            using (new DialogWatch())
            {
                Field<ToolStripMenuItem>(screen, "insertLineAboveToolStripMenuItem").PerformClick();
                Pump(() => false, 200);
            }
            // Carriage moves from 2 to 3, the blank line takes 2 with an empty description, and
            // item 1 is still barLine. The screen's table has 3 rows.
            Assert.Equal("Carriage", Sql("SELECT Non_Stock_Part_Description FROM tblPurchaseOrderDetails WHERE PO_ID = @p0 AND Item_No = 3", po));
            Assert.Equal("", Sql("SELECT Non_Stock_Part_Description FROM tblPurchaseOrderDetails WHERE PO_ID = @p0 AND Item_No = 2", po));
            Assert.Equal(barLine, Convert.ToInt32(Sql("SELECT Detail_ID FROM tblPurchaseOrderDetails WHERE PO_ID = @p0 AND Item_No = 1", po)));
            Assert.Equal(3, Field<DataTable>(screen, "dtLineItems").Rows.Count);
        }

        // Double-clicking a transmission's notes edits them and the history shows the new notes; a
        // double-click on the notes header opens nothing.
        [Fact]
        public void ATransmissionsNotesAreEditedFromTheHistory()
        {
            // One transmission for the order, whose notes the screen lists in dgvTransmissions.
            Sql("INSERT INTO tblTransmissionTransactions (Transmission_Object, Transmission_Object_ID, Transaction_By, Transaction_Date, Transaction_Type, Transaction_Notes) VALUES ('PurchaseOrder', @p0, 'Petra', '2024-05-02', 'Print', 'Posted')", po);
            Form screen = OpenOrder();
            DataGridView history = Field<DataGridView>(screen, "dgvTransmissions");
            // The notes dialog is answered by filling txtNotes and pressing Save. Other dialogs
            // get null.
            using (new DialogWatch(f =>
            {
                if (!(f is Common_Code.frmEditTransmissionHistoryNotes))
                {
                    return null;
                }
                Field<TextBox>(f, "txtNotes").Text = "Sent by post";
                return "Save";
            }))
            {
                // Row −1 is the column header. This call must open no dialog.
                CallOn(screen, "dgvTransmissions_CellDoubleClick", history, new DataGridViewCellEventArgs(history.Columns["transNotes"].Index, -1));
                // Row 0 is the transmission. Its notes are edited and saved.
                CallOn(screen, "dgvTransmissions_CellDoubleClick", history, new DataGridViewCellEventArgs(history.Columns["transNotes"].Index, 0));
            }
            // Both the database row and the grid's cell hold the new notes.
            Assert.Equal("Sent by post", Sql("SELECT Transaction_Notes FROM tblTransmissionTransactions"));
            Assert.Equal("Sent by post", history.Rows[0].Cells["transNotes"].Value);
        }

        // The accruals journal replaces the default template's lines with a credit to the accruals
        // account (Z999 when none is set) and a debit to the line's nominal for each received, uninvoiced line.
        [Fact]
        public void TheAccrualsJournalFillsTheDefaultTemplateWithBalancedLines()
        {
            Sql("INSERT INTO tblPurchaseOrderDeliveryNoteDetails (POD_ID, Qty_Received, Delivery_Note_No, Date_Received, Invoiced) VALUES (@p0, 4, 'DN-9', @p1, 0)", barLine, DateTime.Today);
            Sql("INSERT INTO tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails (DeliveryNote, RequieredDelivery) VALUES (1, @p0)", barDelivery);
            // Template 1 gives the picker a second template. Template 2 is named by the setting
            // below as the default for accruals journals.
            Sql("INSERT INTO tblJournalTemplateHeaders (No, Narrative) VALUES (1, 'Month end'), (2, 'Accruals')");
            int accruals = Convert.ToInt32(Sql("SELECT ID FROM tblJournalTemplateHeaders WHERE Narrative = 'Accruals'"));
            // The old line on 9999 that the journal must replace.
            Sql("INSERT INTO tblJournalTemplateDetails (JT_ID, Line_No, Nominal_Account_ID, Debit, Credit) VALUES (@p0, 1, '9999', 5, 0)", accruals);
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Default Selection for Accruals Journals', 'Accruals')");
            HashSet<Form> asked = new HashSet<Form>();
            // The template picker is answered Select once. asked.Add returns false when the same
            // dialog is seen again, and then nothing is pressed.
            using (DialogWatch watch = new DialogWatch(f => f is frmSelectJournalTemplate && asked.Add(f) ? "Select" : null))
            {
                MenuItem("receivedNotInvoicedToolStripMenuItem").PerformClick();
                Pump(() => false, 300);
                Form list = shell.MdiChildren.Single();
                Field<Button>(list, "btnLoad").PerformClick();
                Field<Button>(list, "btnRaiseJournal").PerformClick();
                Pump(() => false, 300);
                // The journal-template screen opens modally and is closed by the watch. This
                // checks that it appeared.
                Assert.Contains(watch.Closed, c => c.Window is frmAccounting.frmJournalTemplatesFormMode);
            }
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblJournalTemplateDetails WHERE JT_ID = @p0", accruals)));
            Assert.Equal(10.0, Convert.ToDouble(Sql("SELECT Credit FROM tblJournalTemplateDetails WHERE JT_ID = @p0 AND Line_No = 1 AND Nominal_Account_ID = 'Z999'", accruals)));
            Assert.Equal(10.0, Convert.ToDouble(Sql("SELECT Debit FROM tblJournalTemplateDetails WHERE JT_ID = @p0 AND Line_No = 2 AND Nominal_Account_ID = '5000'", accruals)));
        }

        // Choosing one of the supplier's contacts shows its phone and e-mail; "None" puts back the supplier's.
        [Fact]
        public void TheChosenContactsPhoneAndEmailReplaceTheSuppliersUntilNone()
        {
            int supplier = Convert.ToInt32(Sql("SELECT Company_No FROM tblPurchaseOrderHeaders WHERE PO_ID = @p0", po));
            // The supplier's main phone and e-mail, which the screen shows until a contact is
            // chosen.
            Sql("UPDATE tblCompanies SET Main_Telephone_No = '0113 1', Main_Email_Address = 'sales@acme.test' WHERE Company_ID = @p0", supplier);
            // A contact with its own work phone and e-mail, linked to the supplier on the next
            // line.
            int contact = Convert.ToInt32(Sql("INSERT INTO tblContacts (Surname, Tel_Number_Work, Email_Address_Work) VALUES ('Sales', '0113 2', 'sam@acme.test'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            Sql("INSERT INTO tblContacts_Companies (Company_ID, Contact_ID) VALUES (@p0, @p1)", supplier, contact);
            Form screen = OpenOrder();
            ComboBox to = Field<ComboBox>(screen, "cmbToContact");
            // The combo box's value is the contact ID. The boxes then show the contact's phone and
            // e-mail.
            to.SelectedValue = contact;
            Assert.Equal("0113 2 sam@acme.test", Text(screen, "txtCompanysTel") + " " + Text(screen, "txtCompanysEmail"));
            // 0 is the None entry, which brings back the supplier's own phone and e-mail.
            to.SelectedValue = 0;
            Assert.Equal("0113 1 sales@acme.test", Text(screen, "txtCompanysTel") + " " + Text(screen, "txtCompanysEmail"));
        }

        // The supplier and purchase-address buttons open the order's supplier in the company directory.
        [Fact]
        public void TheAddressButtonsOpenTheSupplierInTheDirectory()
        {
            Form screen = OpenOrder();
            // btnDDQuoteTo and button6 are the supplier and purchase-address buttons.
            foreach (string button in new[] { "btnDDQuoteTo", "button6" })
            {
                string shown = null;
                Click(screen, button, f =>
                {
                    // The directory's company-name box is read as the form comes up, and the form
                    // is closed unanswered. Other dialogs leave shown as it was.
                    shown = f is frmDirectoryCompanies ? Text(f, "txtCompanyName") : shown;
                    return null;
                });
                Assert.Equal("Acme Steel", shown);
            }
        }

        // A stocked line opens its product on the purchase history and its stock allocation; a line
        // without a product is refused for both.
        [Fact]
        public void AStockedLineOpensItsProductsPurchaseHistoryAndAllocation()
        {
            Form screen = OpenOrder();
            DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            // Item 2 has no product, so both commands are refused.
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(i => Convert.ToInt32(view.GetDataRow(i)["Item_No"]) == 2);
            using (DialogWatch watch = new DialogWatch())
            {
                // Purchase history reports that the product is not in the database. Allocation
                // says it could not get the code or issue level.
                Field<ToolStripMenuItem>(screen, "showPurchaseHistoryToolStripMenuItem").PerformClick();
                Field<ToolStripMenuItem>(screen, "viewProIDAllocationToolStripMenuItem").PerformClick();
                Assert.Contains(watch.Closed, c => c.Words.Contains("Product is not in DB!"));
                Assert.Contains(watch.Closed, c => c.Words.Contains("Could not get product code or issue level"));
            }
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(i => Convert.ToInt32(view.GetDataRow(i)["Item_No"]) == 1);
            using (DialogWatch watch = new DialogWatch())
            {
                // For item 1, allocation opens the stock-selection dialog, which the watch closes.
                Field<ToolStripMenuItem>(screen, "viewProIDAllocationToolStripMenuItem").PerformClick();
                Assert.Contains(watch.Closed, c => c.Window is frmStock.frmSelectCommonStock);
                // Purchase history opens the product screen as a second MDI child; the pump waits
                // for it.
                Field<ToolStripMenuItem>(screen, "showPurchaseHistoryToolStripMenuItem").PerformClick();
                Pump(() => shell.MdiChildren.Length == 2);
            }
            Form product = shell.MdiChildren.Single(f => f is RalvimexCustomForms.frmProducts);
            Assert.Equal("BAR", Text(product, "txtProductCode"));
            // The product screen shows BAR on its purchase-history tab, and the first history row
            // is this order.
            Assert.Equal("tpPurchaseHistory", Field<TabControl>(product, "tabControl1").SelectedTab.Name);
            Assert.Equal(po, Convert.ToInt32(Field<DataGridView>(product, "dgvPurchaseHistory").Rows[0].Cells["PO_ID"].Value));
        }

        // Prepayment details are refused for a line off the prepayment nominal; on it they are saved,
        // and deleting removes them.
        [Fact]
        public void PrepaymentDetailsAreKeptOnlyForAPrepaymentLineAndCanBeDeleted()
        {
            Form screen = OpenOrder();
            DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            // Item 2 is on 5100, not the prepayment nominal.
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(i => Convert.ToInt32(view.GetDataRow(i)["Item_No"]) == 2);
            using (DialogWatch watch = new DialogWatch())
            {
                Field<ToolStripMenuItem>(screen, "editPrePaymentDetailsToolStripMenuItem").PerformClick();
                // The refusal names Z999 as the prepayment nominal.
                Assert.Contains(watch.Closed, c => c.Words.Contains("The Nominal code for Pre-Payments is Z999"));
            }
            // Changing the row alone, without saving, is enough for the command to accept the
            // line.
            Row(screen, 2)["Nominal_ID"] = "Z999";
            using (new DialogWatch(f =>
            {
                if (f.GetType().Name != "frmPrePaymentDetails")
                {
                    return null;
                }
                // Months 6 and analysis code PP1, read back below as '6 PP1'.
                Field<NumericUpDown>(f, "nudMonths").Value = 6;
                Field<TextBox>(f, "txtAnalysisCode").Text = "PP1";
                return "Save";
            }))
            {
                Field<ToolStripMenuItem>(screen, "editPrePaymentDetailsToolStripMenuItem").PerformClick();
            }
            Assert.Equal("6 PP1", Sql("SELECT CAST(No_Of_Months AS nvarchar) + ' ' + Analysis_Code FROM tblPurchaseOrderPrePayments WHERE POD_ID = (SELECT Detail_ID FROM tblPurchaseOrderDetails WHERE PO_ID = @p0 AND Item_No = 2)", po));
            using (DialogWatch watch = new DialogWatch())
            {
                Field<ToolStripMenuItem>(screen, "deletePrePaymentDetailsToolStripMenuItem").PerformClick();
                // Single: deleting gives exactly one message, starting '1 records deleted.'. The
                // table is then empty.
                Assert.StartsWith("1 records deleted.", watch.Closed.Single().Words);
            }
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPurchaseOrderPrePayments")));

            // A double-click on the nominal picking the prepayment nominal asks for its details once, and stores it with
            // their analysis code.
            Sql("INSERT INTO tblNominalAccounts (Nominal_ID, Description) VALUES ('Z999', 'Prepayments')");
            // Z999 has been added to the nominal accounts so the picker's search can find it. The
            // double-click is on the Nominal_ID column.
            view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, "Nominal_ID");
            using (DialogWatch watch = new DialogWatch(f =>
            {
                // The picker is filled with Z999 and Selected. The prepayment dialog that follows
                // gets analysis code PP2.
                if (f is frmNominalAccounts accounts)
                {
                    accounts.txtSearch.Text = "Z999";
                    return "Select";
                }
                if (f.GetType().Name != "frmPrePaymentDetails")
                {
                    return null;
                }
                Field<TextBox>(f, "txtAnalysisCode").Text = "PP2";
                return "Save";
            }))
            {
                CallOn(screen, "gridView1_DoubleClick", view, EventArgs.Empty);
                // The prepayment details dialog must come up exactly once for this pick.
                Assert.Single(watch.Closed, c => c.Window.GetType().Name == "frmPrePaymentDetails");
            }
            // The line stores both the prepayment nominal and the analysis code from the dialog.
            Assert.Equal("Z999 PP2", Sql("SELECT Nominal_ID + ' ' + Analysis_Code FROM tblPurchaseOrderDetails WHERE PO_ID = @p0 AND Item_No = 2", po));
        }

        // A line bought for a production order shows the order and a click on it opens its routing.
        [Fact]
        public void ALineForAProductionOrderOpensItsRouting()
        {
            // A production order, linked to item 1 through barDelivery's Works_Order_No.
            int pro = Convert.ToInt32(Sql("INSERT INTO tblProductionOrderHeaders (Product_Code, Issue_Level, Man_Qty) VALUES ('P2', 'A', 3); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            Sql("UPDATE tblPurchaseOrderRequiredDeliveries SET Works_Order_No = @p0 WHERE ID = @p1", pro, barDelivery);
            Form screen = OpenOrder();
            // The link appears on item 1's row as Production_Order_ID.
            Assert.Equal(pro, Convert.ToInt32(Row(screen, 1)["Production_Order_ID"]));
            DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(i => Convert.ToInt32(view.GetDataRow(i)["Item_No"]) == 1);
            view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, "Production_Order_Link");
            using (DialogWatch watch = new DialogWatch())
            {
                // A click with the link column focused opens the routing dialog. Its headerID
                // field, read through Field, equals the production order's ID.
                CallOn(screen, "gridView1_Click", view, EventArgs.Empty);
                Assert.Equal(pro, Field<int>(watch.Closed.Select(c => c.Window).OfType<frmPlanning.frmProductionOrderRouting2>().First(), "headerID"));
            }
        }

        // The selected lines' new product codes are added to the products with the line's description,
        // nominal and price; a code already there is reported and left. A line without a supplier part number adds no
        // product from it.
        [Fact]
        public void SavingProductsAddsOnlyTheSelectedLinesNewCodes()
        {
            // ROD is added as item 3 before the screen opens, so it loads with the other lines.
            Line(3, "ROD", "Rod 10mm", 5, 1.2, "5000", false);
            Form screen = OpenOrder();
            Row(screen, 1)["Selected"] = true;
            Row(screen, 3)["Selected"] = true;
            // Items 1 and 3 are ticked and every message is answered OK.
            DialogWatch watch = Click(screen, "btnSaveProductsToDatabase", f => "OK");
            // BAR is already in the database and is reported and left. ROD is added, with a count
            // message of 1.
            Assert.Contains(watch.Closed, c => c.Words.Contains("BAR Iss.A is already in the database!"));
            Assert.Contains(watch.Closed, c => c.Words.Contains("1 Products Added!"));
            // ROD takes the line's description, nominal 5000 and price 1.2 as its last cost. That
            // makes 2 products with BAR.
            Assert.Equal("Rod 10mm 5000", Sql("SELECT Full_Description + ' ' + Purchase_Nominal_Code FROM tblProducts WHERE Product_Key = 'ROD+A'"));
            Assert.Equal(1.2m, Convert.ToDecimal(Sql("SELECT Last_Cost_Price FROM tblProducts WHERE Product_Key = 'ROD+A'")));
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProducts")));

            // Handle 0 is focused for the single-line command. The count stays at 2 afterwards, so
            // no product was added from that row.
            Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1").FocusedRowHandle = 0;
            using (new DialogWatch())
            {
                Field<ToolStripMenuItem>(screen, "addSupplierProductCodeAsProductToolStripMenuItem1").PerformClick();
                Pump(() => false, 200);
            }
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblProducts")));
        }

        // The attachments button is yellow while the order has attachments and lists them;
        // an event added from Linked Events is linked to the order and its supplier and turns that button yellow.
        [Fact]
        public void AttachmentsAndLinkedEventsOfTheOrderAreListedAndFlagged()
        {
            // The reference '(PO-' + order ID + '-1)' ties the attachment to this order.
            Sql("INSERT INTO tblAttachments (Attachment_Reference, Attachment_Type, Attachment_Description, Attachment_Filename, Attachment_Extension, Date_Added) VALUES (@p0, 'PurchaseOrder', 'Quote', 'q', '.pdf', '2024-05-01')", "(PO-" + po + "-1)");
            Form screen = OpenOrder();
            Assert.Equal(Color.Yellow, Field<Button>(screen, "btnAttachments").BackColor);
            int listed = -1;
            // listed takes the attachment list's count when that dialog comes up, and the dialog
            // is closed unanswered.
            Click(screen, "btnAttachments", f =>
            {
                listed = f is frmAttachments a ? a.lvAttachments.Items.Count : listed;
                return null;
            });
            Assert.Equal(1, listed);

            HashSet<Form> asked = new HashSet<Form>();
            // The linked-events dialog is answered once with a subject and 'Add Linked Event'.
            // asked stops a second press on the same form.
            Click(screen, "btnLinkedEvents", f =>
            {
                if (f.GetType().Name != "frmObjectLinkedEvents" || !asked.Add(f))
                {
                    return null;
                }
                Field<TextBox>(f, "txtSubject").Text = "Chase delivery";
                return "Add Linked Event";
            });
            // The new event is linked to the order, has the subject typed, and has one company
            // link. The events button turns yellow.
            int linked = Convert.ToInt32(Sql("SELECT Event FROM tblEvents_PurchaseOrders WHERE PO_ID = @p0", po));
            Assert.Equal("Chase delivery", Sql("SELECT Event_Subject FROM tblDateKeeperEvents WHERE Event_ID = @p0", linked));
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblEventsCompanies WHERE Event = @p0", linked)));
            Assert.Equal(Color.Yellow, Field<Button>(screen, "btnLinkedEvents").BackColor);
        }

        // The packing note shows the report of this order; the print is logged only when confirmed.
        [Fact]
        public void ThePackingNotePrintIsLoggedOnlyWhenConfirmed()
        {
            // A temp folder holding a file with the report's name becomes the Reports Path, so the
            // viewer can be opened.
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "norneren-pn-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "CrystalReportPurchaseOrderPackingNote.rpt"), "report");
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Reports Path', @p0)", folder);
            Form screen = OpenOrder();
            // No to the log prompt. The viewer, closed by the watch, is checked for a selection
            // formula on this order's ID.
            using (DialogWatch watch = new DialogWatch(f => f is frmYesNo ? "No" : null))
            {
                Field<Button>(screen, "btnPrintPackingNote").PerformClick();
                Form viewer = watch.Closed.Select(c => c.Window).OfType<frmReportViewer>().First();
                Assert.Equal("{tblPurchaseOrderHeaders.PO_ID} = " + po, Field<string>(viewer, "selectionFormula"));
            }
            // Nothing is logged after No.
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblTransmissionTransactions")));
            // Yes logs one transmission for the order, and the screen's dtTrans table gains its
            // row.
            using (new DialogWatch(f => f is frmYesNo ? "Yes" : null))
            {
                Field<Button>(screen, "btnPrintPackingNote").PerformClick();
            }
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblTransmissionTransactions WHERE Transmission_Object = 'PurchaseOrder' AND Transmission_Object_ID = @p0", po)));
            Assert.Equal(1, Field<DataTable>(screen, "dtTrans").Rows.Count);
        }

        // Double-clicking a line's description edits it in the text popup (Cancel keeps it) and the
        // line is saved.
        [Fact]
        public void DoubleClickingTheDescriptionEditsItInThePopup()
        {
            Form screen = OpenOrder();
            DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(i => Convert.ToInt32(view.GetDataRow(i)["Item_No"]) == 1);
            view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, "Description");
            // Two passes on item 1's description. In both the popup's text is changed, and only
            // the button differs.
            foreach (string button in new[] { "Cancel", "OK" })
            {
                using (new DialogWatch(f =>
                {
                    if (!(f is frmPlanning.frmMultiLineTextPopup popup))
                    {
                        return null;
                    }
                    popup.textBox1.Text = "Bar 20mm bright";
                    return button;
                }))
                {
                    CallOn(screen, "gridView1_DoubleClick", view, EventArgs.Empty);
                }
                // Cancel leaves the old description in the database. OK stores the popup's text.
                Assert.Equal(button == "OK" ? "Bar 20mm bright" : "Bar 20mm", Sql("SELECT Non_Stock_Part_Description FROM tblPurchaseOrderDetails WHERE Detail_ID = @p0", barLine));
            }
        }

        // The line's posted descriptions follow the line; a new nominal moves its deliveries and its own
        // postings, not the VAT or purchase-ledger control postings.
        [Fact]
        public void UpdatingTheNominalRecordsRepointsTheLinesOwnPostingsOnly()
        {
            // Three postings for barLine, on the goods, VAT and ledger accounts, all with
            // description 'old'.
            foreach (string account in new[] { "5000", "2200", "2100" })
            {
                Sql("INSERT INTO tblNominalTransactions (Account_ID, Purchase_Order_Detail_ID, Description) VALUES (@p0, @p1, 'old')", account, barLine);
            }
            Form screen = OpenOrder();
            DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(i => Convert.ToInt32(view.GetDataRow(i)["Item_No"]) == 1);
            // Item 1's nominal changes in the row only. The two commands read it from there.
            Row(screen, 1)["Nominal_ID"] = "5100";
            using (DialogWatch watch = new DialogWatch())
            {
                Field<ToolStripMenuItem>(screen, "updateNominalRecordsForCurrentLineToolStripMenuItem").PerformClick();
                Field<ToolStripMenuItem>(screen, "updateNominalIDInDateRequiredNominalTransactionsToolStripMenuItem").PerformClick();
                // The first command rewrites all three postings' descriptions to the line's
                // description. The second moves the one required delivery and the one posting on
                // 5000 to 5100. Closed[0] and Closed[1] are their two messages, in order.
                Assert.StartsWith("3 records updated.", watch.Closed[0].Words);
                Assert.StartsWith("1 Required Delivery records updated and 1 Nominal Records records updated.", watch.Closed[1].Words);
            }
            Assert.Equal(3, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblNominalTransactions WHERE Description = 'Bar 20mm'")));
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblNominalTransactions WHERE Account_ID = '5100'")));
            // The postings on the VAT and ledger control accounts keep their accounts.
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblNominalTransactions WHERE Account_ID IN ('2100', '2200')")));
            Assert.Equal("5100", Sql("SELECT NL_ID FROM tblPurchaseOrderRequiredDeliveries WHERE ID = @p0", barDelivery));
        }

        // Chasing up the ticked received lines writes one e-mail per supplier listing each of its lines once.
        [Fact]
        public void ChaseUpWritesOneEmailPerSupplierListingItsTickedLines()
        {
            int carriageLine = Convert.ToInt32(Sql("SELECT Detail_ID FROM tblPurchaseOrderDetails WHERE PO_ID = @p0 AND Item_No = 2", po));
            // Each line gets a received note of 1, linked to its own required delivery, so both
            // lines appear on the list.
            foreach (int line in new[] { barLine, carriageLine })
            {
                int note = Convert.ToInt32(Sql("INSERT INTO tblPurchaseOrderDeliveryNoteDetails (POD_ID, Qty_Received, Delivery_Note_No, Date_Received, Invoiced) VALUES (@p0, 1, 'DN-9', @p1, 0); SELECT CAST(SCOPE_IDENTITY() AS int)", line, DateTime.Today));
                Sql("INSERT INTO tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails (DeliveryNote, RequieredDelivery) SELECT @p0, ID FROM tblPurchaseOrderRequiredDeliveries WHERE POD_ID = @p1", note, line);
            }
            // Header and footer text that frame the chase-up body.
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Purchase Order Received Not Invoiced Header Text', 'Please invoice:'), ('Purchase Order Received Not Invoiced Footer Text', 'Thank you')");
            List<string> bodies = new List<string>();
            using (new DialogWatch(f =>
            {
                // The send form's body is captured as it comes up. The form is then closed
                // unanswered, so nothing is sent.
                if (f is frmSendEmail mail)
                {
                    bodies.Add(mail.messageBody);
                }
                return null;
            }))
            {
                MenuItem("receivedNotInvoicedToolStripMenuItem").PerformClick();
                Pump(() => false, 300);
                Form list = shell.MdiChildren.Single();
                Field<Button>(list, "btnLoad").PerformClick();
                Field<Button>(list, "btnSelectAll").PerformClick();
                Field<Button>(list, "btnChaseUp").PerformClick();
                Pump(() => false, 300);
            }
            // Single: one e-mail for the one supplier.
            string body = bodies.Single();
            Assert.Contains("Please invoice:", body);
            Assert.EndsWith("Thank you", body);
            // Splitting on '>' + order ID + '/1<' gives one more piece than there are matches, so
            // subtracting 1 counts the places item 1 appears as element text. It must be exactly
            // 1, and the same for item 2.
            Assert.Equal(1, body.Split(new[] { ">" + po + "/1<" }, StringSplitOptions.None).Length - 1);
            Assert.Equal(1, body.Split(new[] { ">" + po + "/2<" }, StringSplitOptions.None).Length - 1);
        }

        // Open, new order, and the print and e-mail jobs from the shell's record commands: the list runs newest first;
        // a print is logged only when confirmed; an order not authorised is not e-mailed.
        [Fact]
        public void TheShellsRecordCommandsStepPrintAndRefuseToEmailAnUnauthorisedOrder()
        {
            // The newer order carries a later order date and company 0.
            int newer = Convert.ToInt32(Sql("INSERT INTO tblPurchaseOrderHeaders (Company_No, Purchase_Order_Date, Date_Required, Supplier_Reference, Private) VALUES (0, '2024-06-01', '2024-06-08', 'Q-78', 0); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            // A temp folder holding a file with the purchase-order report's name becomes the
            // Reports Path, so Print can open the viewer.
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "norneren-po-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "CrystalReportPurchaseOrder.rpt"), "report");
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Reports Path', @p0)", folder);
            Form screen = OpenOrder();
            ToolStrip commands = (ToolStrip)shell.Controls["recordToolStrip"];
            // Only these commands are available for this screen, in this order.
            Assert.Equal(new[] { "New", "First", "Previous", "Next", "Last", "Print", "E-mail" }, commands.Items.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Text));
            // Last gives po and Previous gives the newer order, so the newer order sorts ahead of
            // po.
            commands.Items["recordLastButton"].PerformClick();
            Assert.Equal(po.ToString(), Text(screen, "txtNo"));
            commands.Items["recordPreviousButton"].PerformClick();
            Assert.Equal(newer.ToString(), Text(screen, "txtNo"));
            commands.Items["recordNextButton"].PerformClick();
            Assert.Equal(po.ToString(), Text(screen, "txtNo"));

            // No to the log prompt leaves no transmission.
            using (new DialogWatch(f => f is frmYesNo ? "No" : null))
            {
                commands.Items["recordPrintButton"].PerformClick();
            }
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblTransmissionTransactions")));
            // Yes shows the viewer and logs one transmission for the order. The screen's dtTrans
            // table gains the row.
            using (DialogWatch watch = new DialogWatch(f => f is frmYesNo ? "Yes" : null))
            {
                commands.Items["recordPrintButton"].PerformClick();
                Assert.Contains(watch.Closed, c => c.Window is frmReportViewer);
            }
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblTransmissionTransactions WHERE Transmission_Object = 'PurchaseOrder' AND Transmission_Object_ID = @p0", po)));
            Assert.Equal(1, Field<DataTable>(screen, "dtTrans").Rows.Count);

            using (DialogWatch watch = new DialogWatch())
            {
                // PO_Authorised is 0, so E-mail is refused and the send form never opens.
                commands.Items["recordEmailButton"].PerformClick();
                Assert.Contains(watch.Closed, c => c.Words.Contains("cannot be emailed until it has been Authorised"));
                Assert.DoesNotContain(watch.Closed, c => c.Window.GetType().Name == "frmSendEmail");
            }

            using (new DialogWatch())
            {
                // New saves an order whose number is higher than the newer order's.
                commands.Items["recordNewButton"].PerformClick();
            }
            Assert.True(int.Parse(Text(screen, "txtNo")) > newer);
        }

        // A supplier picked from the search takes its address and is saved on the order
        // at once (a search closed without a pick changes nothing); Revert puts back the company's own address.
        [Fact]
        public void ASupplierPickedFromTheSearchIsSavedWithItsAddressAndTheDeliveryAddressReverts()
        {
            // A second company, flagged as an active supplier, with full name and town for the
            // address check.
            int beta = Convert.ToInt32(Sql("INSERT INTO tblCompanies (Company_Name, Full_Name, Town, Is_Supplier, Account_Active) VALUES ('Beta Alloys', 'Beta Alloys Ltd', 'Leeds', 1, 1); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            // The company's own address, which Revert puts into the delivery box.
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Company Address', 'Our Works, Hull')");
            Form screen = OpenOrder();
            int before = Convert.ToInt32(Sql("SELECT Company_No FROM tblPurchaseOrderHeaders WHERE PO_ID = @p0", po));
            // The search closed without a pick leaves the header's Company_No as it was.
            Click(screen, "btnSelectSupplier", f => null);
            Assert.Equal(before, Convert.ToInt32(Sql("SELECT Company_No FROM tblPurchaseOrderHeaders WHERE PO_ID = @p0", po)));

            Click(screen, "btnSelectSupplier", f =>
            {
                if (f is frmSearchCompanies)
                {
                    DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gridView1");
                    // Pumps until the search grid has rows, then calls its double-click handler on
                    // the first row, which picks it.
                    Pump(() => view.RowCount > 0, 1000);
                    view.FocusedRowHandle = 0;
                    CallOn(f, "gridView1_DoubleClick", view, EventArgs.Empty);
                }
                return null;
            });
            // The header now holds the new company. The address box lists its full name and town,
            // with blank lines dropped by the split.
            Assert.Equal(beta, Convert.ToInt32(Sql("SELECT Company_No FROM tblPurchaseOrderHeaders WHERE PO_ID = @p0", po)));
            Assert.Equal(new[] { "Beta Alloys Ltd", "Leeds" }, Text(screen, "txtSupplierAddress").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));

            Field<TextBox>(screen, "txtDeliveryAddress").Text = "Site 4";
            // A typed delivery address is replaced by the setting's address.
            Field<Button>(screen, "btnRevertDeliveryAddress").PerformClick();
            Assert.Equal("Our Works, Hull", Text(screen, "txtDeliveryAddress"));
        }

        // The funnel keeps the record commands on this supplier's orders; pressed again, all orders.
        [Fact]
        public void FilterBySupplierStepsOnlyThroughTheSuppliersOrders()
        {
            Form screen = OpenOrder();
            int acme = Convert.ToInt32(Sql("SELECT Company_No FROM tblPurchaseOrderHeaders WHERE PO_ID = @p0", po));
            // Both extra orders share one order date. One belongs to this supplier and the other
            // has company 0.
            string insert = "INSERT INTO tblPurchaseOrderHeaders (Company_No, Purchase_Order_Date, Date_Required, Private) VALUES (@p0, '2024-06-01', '2024-06-08', 0); SELECT CAST(SCOPE_IDENTITY() AS int)";
            int acmeLater = Convert.ToInt32(Sql(insert, acme));
            int other = Convert.ToInt32(Sql(insert, 0));
            ToolStrip commands = (ToolStrip)shell.Controls["recordToolStrip"];

            // With the funnel on, the screen stays on po. First gives the supplier's other order
            // and Last gives po, so the company-0 order is skipped.
            Field<Button>(screen, "btnFilterInvoiceAddress").PerformClick();
            Assert.Equal(po.ToString(), Text(screen, "txtNo"));
            commands.Items["recordFirstButton"].PerformClick();
            Assert.Equal(acmeLater.ToString(), Text(screen, "txtNo"));
            commands.Items["recordLastButton"].PerformClick();
            Assert.Equal(po.ToString(), Text(screen, "txtNo"));

            // Pressed again, the filter is off, and First gives the company-0 order.
            Field<Button>(screen, "btnFilterInvoiceAddress").PerformClick();
            commands.Items["recordFirstButton"].PerformClick();
            Assert.Equal(other.ToString(), Text(screen, "txtNo"));
        }

        // Deleting an authorisation row needs E.X; with it the user is asked first: Cancel keeps the
        // record, OK deletes it.
        [Fact]
        public void DeletingAnAuthorisationRowRemovesTheRecordOnlyWhenConfirmed()
        {
            Sql("INSERT INTO tblAuthorisationTransactions (Authorised_Object, Authorised_Object_ID, Transaction_By, Transaction_Date, Transaction_Type, Transaction_Notes) VALUES ('PurchaseOrder', @p0, 'Petra', '2024-05-02', 'Authorised', '')", po);
            Form screen = OpenOrder();
            DataGridView auths = Field<DataGridView>(screen, "dgvAuthorisations");
            // The handler is called directly with a cancellable argument for the one row. Cancel =
            // true means the grid keeps the row.
            DataGridViewRowCancelEventArgs refused = new DataGridViewRowCancelEventArgs(auths.Rows[0]);
            using (DialogWatch watch = new DialogWatch(f => "OK"))
            {
                // Without a permission for dgvAuthorisations, the message mentions permission and
                // the deletion is cancelled.
                CallOn(screen, "dgvAuthorisations_UserDeletingRow", auths, refused);
                Assert.Contains(watch.Closed, c => c.Words.Contains("not have permission"));
            }
            Assert.True(refused.Cancel);

            // The right is granted while the screen is open.
            Grant("dgvAuthorisations", "frmPurchasingPlaceReceiveCost");
            DataGridViewRowCancelEventArgs cancelled = new DataGridViewRowCancelEventArgs(auths.Rows[0]);
            using (new DialogWatch(f => "Cancel"))
            {
                // Cancel at the question keeps both the grid row and the database record.
                CallOn(screen, "dgvAuthorisations_UserDeletingRow", auths, cancelled);
            }
            Assert.True(cancelled.Cancel);
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblAuthorisationTransactions")));
            DataGridViewRowCancelEventArgs confirmed = new DataGridViewRowCancelEventArgs(auths.Rows[0]);
            using (new DialogWatch(f => "OK"))
            {
                // OK lets the deletion go ahead, with Cancel false, and removes the record.
                CallOn(screen, "dgvAuthorisations_UserDeletingRow", auths, confirmed);
            }
            Assert.False(confirmed.Cancel);
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblAuthorisationTransactions")));
        }

        // No address, no e-mail; an e-mail sent to the supplier is linked to the order and listed.
        [Fact]
        public void AnEmailSentToTheSupplierIsLinkedToTheOrderAndListed()
        {
            // Every company gets the address, including the order's supplier.
            Sql("UPDATE tblCompanies SET Main_Email_Address = 'buy@acme.test'");
            Form screen = OpenOrder();
            // The send form is answered Send. The e-mail is linked to the order, and its To holds
            // the supplier's address.
            Click(screen, "btnEmailQuoteEmail", f => f is frmSendEmail ? "Send" : null);
            int email = Convert.ToInt32(Sql("SELECT Email_ID FROM tblEmails_Objects WHERE Object_Type = 'PurchaseOrder' AND Object_ID = @p0", po));
            Assert.Equal("buy@acme.test", Sql("SELECT [To] FROM tblEmails WHERE OID = @p0", email));
            // Opens the linked-e-mails screen, whose records table must list exactly that one
            // e-mail.
            Field<Button>(screen, "btnEmailAttachments").PerformClick();
            Pump(() => false, 300);
            DataTable listed = Field<DataTable>(shell.MdiChildren.OfType<frmMail.frmLinkedEmails>().Single(), "records");
            Assert.Equal(email, Convert.ToInt32(listed.Rows.Cast<DataRow>().Single()["Email_ID"]));
            // With the e-mail box emptied, pressing the button gives 'No email address present'.
            Field<TextBox>(screen, "txtCompanysEmail").Text = "";
            Assert.Contains(Click(screen, "btnEmailQuoteEmail", f => null).Closed, c => c.Words.Contains("No email address present"));
        }

        // A telephone box without a number to dial says so; an empty one does nothing.
        [Fact]
        public void DialingTheSupplierRefusesATelephoneBoxWithoutANumber()
        {
            Form screen = OpenOrder();
            Field<TextBox>(screen, "txtCompanysTel").Text = "ask reception";
            // Text with no number in it gives a message quoting the text.
            Assert.Contains(Click(screen, "btnDialQuoteNumber", f => null).Closed, c => c.Words.Contains("\"ask reception\" does not have a telephone number"));
            Field<TextBox>(screen, "txtCompanysTel").Text = "";
            // An empty box raises no dialog at all, so Closed is empty.
            Assert.Empty(Click(screen, "btnDialQuoteNumber", f => null).Closed);
        }

        // The import tool opens on this order; the lines are reloaded when it closes.
        [Fact]
        public void ImportOpensOnTheOrderAndReloadsItsLines()
        {
            Form screen = OpenOrder();
            string target = null;
            Click(screen, "btnImport", f =>
            {
                if (f is frmImport.frmImportTool tool)
                {
                    target = Field<Label>(tool, "lblTarget").Text;
                    Line(3, "", "Imported", 2, 1, "5000", false);
                }
                return null;
            });
            Assert.Contains("Import into:", target);
            // The line shows on the screen only because the lines are reloaded after the tool
            // closes.
            Assert.Equal("Imported", Row(screen, 3)["Description"]);
        }

        // The three grid layouts are saved for the user; Reset Grid Style opens the screen anew.
        [Fact]
        public void GridLayoutsAreSavedForTheUserAndTheStyleResetReopensTheScreen()
        {
            Form screen = OpenOrder();
            using (DialogWatch watch = new DialogWatch())
            {
                // The save writes one setting per grid. The query below counts three distinct
                // grids for the admin under the screen's prefix.
                Field<ToolStripMenuItem>(screen, "saveGridLayoutsToolStripMenuItem").PerformClick();
                Pump(() => false, 300);
                Assert.Contains(watch.Closed, c => c.Words.Contains("All Grid Layouts Saved."));
            }
            Assert.Equal(3, Convert.ToInt32(Sql("SELECT COUNT(DISTINCT Grid) FROM tblUserGridSettings WHERE User_ID = @p0 AND Grid LIKE 'frmPurchasingPlaceReceiveCostGRIDgridView%'", admin)));
            using (new DialogWatch())
            {
                // Reset Grid Style opens a new instance of the screen.
                Field<ToolStripMenuItem>(screen, "resetGridStyleToolStripMenuItem").PerformClick();
                Pump(() => false, 300);
            }
            // The new instance is the one that is not screen. It has overrideGridLayout set, and
            // it is closed here.
            frmPurchasingPlaceReceiveCost reopened = Application.OpenForms.OfType<frmPurchasingPlaceReceiveCost>().Single(f => f != screen);
            Assert.True(reopened.overrideGridLayout);
            reopened.Close();
        }

        // Reset Grid Layouts puts each grid back as the default layouts beside the program have it.
        [Fact]
        public void ResetGridLayoutsBringsBackTheDefaultColumns()
        {
            Form screen = OpenOrder();
            // The column at visible position 1 in each of the three grids.
            DevExpress.XtraGrid.Columns.GridColumn[] changed = new[] { "gridView1", "gridView2", "gridView3" }
                .Select(v => Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, v).VisibleColumns[1]).ToArray();
            // Hidden, moved to position 6, and hidden. After the reset, each must be back at
            // position 1.
            changed[0].Visible = false;
            changed[1].VisibleIndex = 6;
            changed[2].Visible = false;
            using (DialogWatch watch = new DialogWatch())
            {
                Field<ToolStripMenuItem>(screen, "resetGridToolStripMenuItem").PerformClick();
                Pump(() => false, 300);
                Assert.Contains(watch.Closed, c => c.Words.Contains("Grid layouts restored to default."));
            }
            Assert.All(changed, c => Assert.Equal(1, c.VisibleIndex));
        }
    }
}
