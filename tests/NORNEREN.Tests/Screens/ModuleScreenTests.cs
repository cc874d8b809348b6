// Screens of the Costing, Invoicing, Selling and Quoting menus, opened from the shell's menus on a company database:
// payroll week settings, average pay, price adjustment, returned items, pending sales orders, purchase enquiries list.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Xpo;
using NORNEREN.Common_Code;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    /// <summary>
    /// Drives the shell's Costing, Invoicing, Selling and Quoting screens against company 1 and
    /// checks both what each screen shows and the rows it writes to the database. Each test seeds
    /// tables with raw SQL through Id and Sql, then opens a screen through Open, which clicks the
    /// shell's menu item and takes the single MDI child. It then works the form's private controls
    /// through Field and answers message boxes through DialogWatch. Order and Timesheets build
    /// fixtures that several tests share, and xUnit builds a new instance per test, so the
    /// constructor runs before each one. Dispose closes the shell, deletes the files a test listed
    /// and restores the XPO connection string.
    /// </summary>
    [Collection("Database")]
    public class ModuleScreenTests : IDisposable
    {
        /// <summary>
        /// The "Database" collection makes xUnit run these tests one at a time, so no two of them
        /// work on the database at once.
        /// </summary>
        private readonly SqlServerFixture server;
        /// <summary>
        /// A field initialiser runs before the constructor body, so this keeps the connection
        /// string as it was before NewCompany, and Dispose can put it back for the next test.
        /// </summary>
        private readonly string saved = XpoDefault.ConnectionString;
        /// <summary>
        /// Paths of files a test expects to be written. Dispose deletes only those that exist, so a
        /// test may list a path the screen might not use, such as both spellings of log.csv.
        /// </summary>
        private readonly List<string> files = new List<string>();
        /// <summary>
        /// Set by Open. It stays null in a test that never opens a screen, which is why Dispose
        /// checks it.
        /// </summary>
        private frmShell shell;

        public ModuleScreenTests(SqlServerFixture server)
        {
            this.server = server;
            NewCompany(server, 1);
        }

        public void Dispose()
        {
            if (shell != null)
            {
                shell.Dispose();
            }
            // Where(File.Exists) passes over listed paths that were never written, so a
            // File.Delete on a missing file is never attempted.
            foreach (string file in files.Where(File.Exists))
            {
                File.Delete(file);
            }
            // Restored last, once the shell that used the connection has been disposed.
            XpoDefault.ConnectionString = saved;
        }

        // Opens the screen the way the shell's menu item does and lets it load.
        private T Open<T>(string menu, string item) where T : Form
        {
            // Each call builds a fresh shell and overwrites the field, so a test is expected to
            // call Open only once.
            shell = new frmShell();
            shell.Show();
            ((ToolStripMenuItem)((ToolStripMenuItem)shell.MainMenuStrip.Items[menu]).DropDownItems[item]).PerformClick();
            // The condition is never true, so the wait runs for the full 300 rather than ending
            // early, which gives the screen's load code time to finish.
            Pump(() => false, 300);
            // Single fails the test if the click opened no child window or more than one.
            return (T)shell.MdiChildren.Single();
        }

        private static int Id(string sql, params object[] values)
        {
            // The identity SELECT runs in the same batch, so SCOPE_IDENTITY returns the key of
            // this insert and not one made by a trigger. The CAST is needed because SCOPE_IDENTITY
            // returns a numeric value, not an int.
            return Convert.ToInt32(Sql(sql + "; SELECT CAST(SCOPE_IDENTITY() AS int)", values));
        }

        private static DataTable Rows(string sql)
        {
            DataTable table = new DataTable();
            // Rows are read through the application's own fillDataTable, so the test sees the same
            // data access as the screens.
            CommonCode.Common.fillDataTable(table, sql);
            return table;
        }

        // Types text into a grid cell as a user would, so that CellEndEdit runs.
        private static void Type(DataGridView grid, int row, string column, string text)
        {
            // Making the cell current comes first, because BeginEdit works on the current cell.
            grid.CurrentCell = grid.Rows[row].Cells[column];
            // BeginEdit(true) creates the EditingControl and selects its text, so the assignment
            // below replaces the cell's contents rather than adding to them.
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            // Committing the edit raises CellEndEdit, which is where the screens validate and
            // recalculate. Setting Cell.Value directly would skip that.
            grid.EndEdit();
        }

        private static string Words(DialogWatch watch)
        {
            // Dialog texts are joined with " // ", which is why later assertions look for messages
            // starting "// " after an earlier one.
            return string.Join(" // ", watch.Closed.Select(d => d.Words));
        }

        // Alpha Metals with order SO-1 (PO-9): line 1 10 x P1 at 12.50 Ready For Despatch with one required delivery of
        // 10, line 2 5 x P2 (2 despatched) P/Processed, line 3 7 x P3 Pending. VAT code 1 is 20%.
        private int[] Order()
        {
            // The customer every order line bills to. Its key is returned last, in the fifth slot
            // of the array.
            int alpha = Id("INSERT INTO tblCompanies (Company_Name, Is_Customer, Account_Active) VALUES ('Alpha Metals', 1, 1)");
            // Every seeded line uses VAT code 1. On a net of 50, 20% gives the VAT of 10 that the
            // price adjustment test expects.
            Sql("INSERT INTO tblVATCodes (No, Rate, Description) VALUES (1, 20, 'Standard')");
            // This header note is added after the order's own notes on a credit invoice, giving
            // "Order notes", a new line, then "Thank you".
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Default_Invoice_Header_Notes', 'Thank you')");
            int so = Id("INSERT INTO tblSalesOrderHeaders (InvoiceTo_Type, InvoiceTo_ID, PO_No, External_Notes) VALUES ('Company', @p0, 'PO-9', 'Order notes')", alpha);
            int first = Id("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No, Qty, Despatched_Qty, Status, Product_Code, Issue_Level, Description, Unit_Price, VAT_Code, PO_Item_No) "
                + "VALUES (@p0, 1, 10, 0, 'Ready For Despatch', 'P1', 'A', 'Widget', 12.5, 1, '10')", so);
            int second = Id("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No, Qty, Despatched_Qty, Status, Product_Code, Issue_Level, Description, Unit_Price, VAT_Code) "
                + "VALUES (@p0, 2, 5, 2, 'P/Processed', 'P2', 'B', 'Gadget', 3, 1)", so);
            int pending = Id("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No, Qty, Despatched_Qty, Status, Product_Code, Issue_Level, Description, Unit_Price, VAT_Code) "
                + "VALUES (@p0, 3, 7, 0, 'Pending', 'P3', 'C', 'Gizmo', 1, 1)", so);
            Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Qty, Qty_Sent, SI_ID, Date_Required) VALUES (@p0, 10, 0, 0, @p1)", first, new DateTime(2024, 5, 1));
            return new[] { so, first, second, pending, alpha };
        }

        private static DataGridView LoadedList(Form screen)
        {
            // The price adjustment and returned items screens both use these control names, so one
            // helper serves both.
            DataGridView grid = Field<DataGridView>(screen, "dgvDespatchItems");
            // Waits until the please-wait panel has gone and more than one row is present, so the
            // list has been filled before the test reads it.
            Pump(() => !Field<Panel>(screen, "pnlPleaseWait").Visible && grid.Rows.Count > 1);
            return grid;
        }

        private static object[] Column(DataGridView grid, string column)
        {
            // New-row placeholders are skipped, so expected arrays list data rows only.
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[column].Value).ToArray();
        }


        [Fact]
        public void PayrollWeekSettingsSnapToSundayDescribeTheWeekAndSave()
        {
            var screen = Open<frmCosting.frmPayrollWeekSettings>("costingToolStripMenuItem", "payrollWeekSettingsToolStripMenuItem");
            Assert.StartsWith("Not set.", Field<Label>(screen, "lblWeekOneMeans").Text);
            // Seven days back from this week's Sunday gives the start of last week, which is a
            // whole week in the past.
            DateTime week = PayrollWeeks.SundayOf(DateTime.Today).AddDays(-7);
            // Week one starts two weeks before that, so the chosen week is payroll week 3: week
            // one, plus 7 days for week 2, plus 14 for week 3.
            DateTime weekOne = week.AddDays(-14);

            Field<CheckBox>(screen, "cbWeekOneSet").Checked = true;
            // A Wednesday is picked. The next assertion shows the picker moving back to week one's
            // Sunday.
            Field<DateTimePicker>(screen, "dtpWeekOne").Value = weekOne.AddDays(3);
            Assert.Equal(weekOne, Field<DateTimePicker>(screen, "dtpWeekOne").Value);
            // The label names the Saturday of week 3 (its start plus 6 days) as payroll week 3.
            Assert.Equal("Makes the week ending " + week.AddDays(6).ToString("dd/MM/yyyy") + " payroll week 3.", Field<Label>(screen, "lblWeekOneMeans").Text);
            Field<CheckBox>(screen, "cbFortnightSet").Checked = true;
            Field<DateTimePicker>(screen, "dtpFortnight").Value = week.AddDays(5);
            Assert.Contains("the FIRST week of its fortnight, so the pay fortnight is Weeks 3 to 4", Field<Label>(screen, "lblFortnightMeans").Text);

            // Every dialog is answered Yes, so both confirmations accept the save.
            using (var watch = new DialogWatch(w => "Yes"))
            {
                Field<Button>(screen, "btnSave").PerformClick();
                Assert.Contains("Payroll week 1 has not been set before", Words(watch));
                Assert.Contains("Payroll week 1 starts: " + weekOne.ToString("dd/MM/yyyy"), Words(watch));
            }
            Assert.True(screen.SettingsSaved);
            Assert.Equal(weekOne, PayrollWeeks.WeekOneStart());
            Assert.Equal(week, PayrollWeeks.FortnightStart());
        }

        [Fact]
        public void PayrollWeekSaveIsAbandonedOnNoAndRefusedWithNothingTicked()
        {
            // Stored before the screen opens, so the screen loads with week one already ticked and
            // 7 April 2024, a Sunday.
            PayrollWeeks.SaveWeekOneStart(new DateTime(2024, 4, 7));
            var screen = Open<frmCosting.frmPayrollWeekSettings>("costingToolStripMenuItem", "payrollWeekSettingsToolStripMenuItem");
            Assert.True(Field<CheckBox>(screen, "cbWeekOneSet").Checked);
            // 14 April 2024 is also a Sunday, so the value stays as entered and the confirmation
            // shows both dates.
            Field<DateTimePicker>(screen, "dtpWeekOne").Value = new DateTime(2024, 4, 14);
            Field<CheckBox>(screen, "cbFortnightSet").Checked = true;
            // Answering No abandons the whole save. Week one keeps its old date and the fortnight
            // stays unset, even though it was ticked.
            using (var watch = new DialogWatch(w => "No"))
            {
                Field<Button>(screen, "btnSave").PerformClick();
                Assert.Contains("currently " + new DateTime(2024, 4, 7).ToString("dd/MM/yyyy") + " and would become " + new DateTime(2024, 4, 14).ToString("dd/MM/yyyy"), Words(watch));
            }
            Assert.False(screen.SettingsSaved);
            Assert.Equal(new DateTime(2024, 4, 7), PayrollWeeks.WeekOneStart());
            Assert.Null(PayrollWeeks.FortnightStart());

            // With both boxes clear, the save is refused before any confirmation is asked.
            Field<CheckBox>(screen, "cbWeekOneSet").Checked = false;
            Field<CheckBox>(screen, "cbFortnightSet").Checked = false;
            using (var watch = new DialogWatch())
            {
                Field<Button>(screen, "btnSave").PerformClick();
                Assert.StartsWith("Neither date is ticked, so there is nothing to save.", Words(watch));
            }
            Assert.False(screen.SettingsSaved);
        }


        // Week 1 ten weeks back; Smith works 50 hours and Brown 20 in week 2, so does a leaver.
        private void Timesheets()
        {
            // Seventy days back puts week one ten whole weeks before the current Sunday.
            DateTime weekOne = PayrollWeeks.SundayOf(DateTime.Today).AddDays(-70);
            PayrollWeeks.SaveWeekOneStart(weekOne);
            int smith = Id("INSERT INTO tblPersonnel (Surname, Forenames, Clock_No) VALUES ('Smith', 'John', 7)");
            int brown = Id("INSERT INTO tblPersonnel (Surname, Forenames, Clock_No) VALUES ('Brown', 'Ann', 3)");
            // Leaver = 1 marks this person as gone, but they still get the same bookings as Smith.
            int gone = Id("INSERT INTO tblPersonnel (Surname, Forenames, Clock_No, Leaver) VALUES ('Gone', 'Al', 9, 1)");
            foreach (var person in new[] { Tuple.Create(smith, 10), Tuple.Create(brown, 4), Tuple.Create(gone, 10) })
            {
                // Each person is paid 10 an hour on 37.5 contracted weekly hours from a year
                // before week one, so the pay record covers every booking.
                Sql("INSERT INTO tblPersonnelPayHistory (Personnel_ID, From_Date, Per, Amount, Contracted_Hrs, Payroll_Frequency) VALUES (@p0, @p1, '/Hour', 10, 37.5, 'Weekly')", person.Item1, weekOne.AddYears(-1));
                // Days 1 to 5 after week one plus 7 days fall in payroll week 2.
                for (int day = 1; day <= 5; day++)
                {
                    DateTime date = weekOne.AddDays(7 + day);
                    // Each booking starts at 07:00 and lasts the person's hours. Smith books 10 ×
                    // 5 = 50 hours, Brown 4 × 5 = 20, and the leaver 50.
                    Sql("INSERT INTO tblSFDCEntries (Entered_By, Booking_Date, Start_Time, End_Time, Machine_No) VALUES (@p0, @p1, @p2, @p3, '1')", person.Item1, date, date.AddHours(7), date.AddHours(7 + person.Item2));
                }
            }
        }

        [Fact]
        public void AveragePayListsCurrentEmployeesAndFiltersToThoseOverContract()
        {
            Timesheets();
            var screen = Open<frmReporting.frmAveragePayReport>("costingToolStripMenuItem", "averagePayCalculationToolStripMenuItem");
            DataGridView grid = Field<DataGridView>(screen, "grid");
            // Only Smith appears by default. Brown's 20 hours are under the 37.5 contract, and the
            // leaver is not a current employee.
            Assert.Equal(new object[] { "John Smith" }, Column(grid, "Name"));
            // Smith's 50 hours in week 2 show as his weekly average.
            Assert.Equal(new object[] { 50.0 }, Column(grid, "Avg Weekly Hrs"));
            Assert.Contains("(week 10 of the payroll year)", Field<Label>(screen, "window").Text);

            // Clearing the filter lists every current employee. The leaver still does not appear.
            Field<CheckBox>(screen, "overtimeOnly").Checked = false;
            Assert.Equal(new object[] { "John Smith", "Ann Brown" }, Column(grid, "Name"));
            // Smith's week of 50 exceeds 37.5 once. Brown's 20 never does.
            Assert.Equal(new object[] { 1, 0 }, Column(grid, "Weeks Over Contract"));
            Assert.StartsWith("2 employees.", Field<Label>(screen, "summary").Text);
        }

        [Fact]
        public void AveragePaySaysWhyWithoutWeekOneAndRefusesTheHolidayGrid()
        {
            // No week one is saved in this test, so the screen cannot place any week.
            var screen = Open<frmReporting.frmAveragePayReport>("costingToolStripMenuItem", "averagePayCalculationToolStripMenuItem");
            Assert.Equal("Payroll week 1 has not been set on this database.", Field<Label>(screen, "window").Text);
            using (var watch = new DialogWatch())
            {
                Field<Button>(screen, "exportGrid").PerformClick();
                Assert.StartsWith("The payroll week one date is not set, so the weeks cannot be worked out.", Words(watch));
            }
        }

        [Fact]
        public void AveragePayExportsTheListAndTheHolidayPayGrid()
        {
            Timesheets();
            var screen = Open<frmReporting.frmAveragePayReport>("costingToolStripMenuItem", "averagePayCalculationToolStripMenuItem");
            // The desktop folder is created in case the account running the tests has none, so the
            // export has somewhere to go.
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            Directory.CreateDirectory(desktop);
            // A snapshot of the folder, so the exported file can be found as the one new name.
            string[] before = Directory.GetFiles(desktop);
            using (var watch = new DialogWatch())
            {
                Field<Button>(screen, "export").PerformClick();
                // Exactly one new file must appear. It is listed so that Dispose removes it.
                string list = Directory.GetFiles(desktop).Except(before).Single();
                files.Add(list);
                Assert.StartsWith("Average Pay Calculation ", Path.GetFileName(list));

                Field<Button>(screen, "exportGrid").PerformClick();
                string words = watch.Closed.Last().Words;
                // Three: one week-2 row for each of the three people booked, the leaver included.
                Assert.StartsWith("3 employee weeks written to:", words);
                // The extract's path is read from the dialog: the line naming the file, the text
                // before '|', trimmed, with backslashes turned into forward slashes to compare
                // with the temp path.
                string grid = words.Split('\n').Single(l => l.Contains("HolidayPayGrid_Extract_")).Split('|')[0].Trim().Replace('\\', '/');
                files.Add(grid);
                Assert.True(File.Exists(grid), grid);
                // Under the temporary folder, not at the root of the disk, where the per-user TEMP is unset.
                Assert.StartsWith(Path.GetTempPath().TrimEnd('/') + "/datahub_temp/", grid);
            }
        }

        // On a 1280-pixel screen Print and Export can be reached, and the arrow buttons show what they do.
        [Fact]
        public void DeliveryNoticeButtonsCanBeReachedAndShowTheirArrows()
        {
            var screen = Open<frmInvoicing.frmCreateDeliveryNote>("invoicingToolStripMenuItem", "createDeliveryNoteToolStripMenuItem");
            // Set back to Normal so that the Size below takes effect. It would not while the
            // window is maximised.
            screen.WindowState = FormWindowState.Normal;
            // 1200 × 800 fits inside a 1280-pixel-wide screen.
            screen.Size = new System.Drawing.Size(1200, 800);
            Button print = Field<Button>(screen, "btnPrint");
            // The print button is scrolled into view first; it must then lie fully inside the
            // client area.
            screen.ScrollControlIntoView(print);
            Assert.True(screen.ClientRectangle.Contains(print.Bounds), print.Bounds.ToString());
            var arrow = (System.Drawing.Bitmap)Field<Button>(screen, "btnDeliver").Image;
            // Passes if at least one pixel of the deliver button's image has non-zero alpha, so
            // the image is not fully transparent.
            Assert.Contains(Enumerable.Range(0, arrow.Width * arrow.Height), i => arrow.GetPixel(i % arrow.Width, i / arrow.Width).A > 0);
        }


        [Fact]
        public void PriceAdjustmentListsOpenLinesAndCreditsTheAdjustment()
        {
            int[] order = Order();
            var screen = Open<RalvimexCustomForms.frmAdjustedItems>("invoicingToolStripMenuItem", "priceAdjustmentToolStripMenuItem");
            DataGridView grid = LoadedList(screen);
            Assert.Equal(new object[] { 1, 2 }, Column(grid, "ItemNo"));
            Assert.Equal(new object[] { "Alpha Metals", "Alpha Metals" }, Column(grid, "Customer"));

            // The unit value is set directly, without an edit. The typed quantity that follows
            // triggers the recalculation.
            grid.Rows[0].Cells["Unit_Value"].Value = 2.5;
            Type(grid, 0, "DespatchQty", "4");
            // 10 ordered minus 4 typed leaves 6. The net total is 4 × 2.50 = 10.00.
            Assert.Equal(6.0, grid.Rows[0].Cells["QtyLeft"].Value);
            Assert.Equal("10.00", Field<TextBox>(screen, "txtNetTotal").Text);
            using (new DialogWatch())
            {
                // A row of an order that does not exist is left in the grid: it is passed over.
                Type(grid, grid.Rows.Add(), "OrderNo", "99");
            }
            // Raises the credit from the listed rows. The row with order 99 gets no invoice line.
            Field<Button>(screen, "btnDespatchItems").PerformClick();

            DataRow invoice = Rows("SELECT * FROM tblSalesInvoiceHeaders").Rows.Cast<DataRow>().Single();
            Assert.True((bool)invoice["Credit_Note"]);
            Assert.Equal("PO-9", invoice["PO_No"]);
            Assert.Equal("Order notes" + Environment.NewLine + "Thank you", invoice["External_Notes"]);
            DataRow line = Rows("SELECT * FROM tblSalesInvoiceDetails").Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { 4.0, 50.0, 10.0, 60.0, order[1] }, new[] { line["Qty"], line["Net_Price"], line["VAT_Amount"], line["Gross_Value"], line["SOD_ID"] });
            // With 4 of 10 despatched, the line becomes P/Processed.
            Assert.Equal("P/Processed", Sql("SELECT Status FROM tblSalesOrderDetails WHERE Detail_ID = @p0", order[1]));
            Assert.Equal(4.0, Sql("SELECT Despatched_Qty FROM tblSalesOrderDetails WHERE Detail_ID = @p0", order[1]));
            // The delivery of 10 is split: 4 sent on this invoice, 6 still to go.
            Assert.Equal("4/4/" + invoice["SI_ID"] + " 6/0/0", string.Join(" ", Rows("SELECT Qty, Qty_Sent, SI_ID FROM tblSalesOrderRequiredDeliveries ORDER BY ID").Rows
                .Cast<DataRow>().Select(r => r[0] + "/" + r[1] + "/" + r[2])));
            // The grid stores the flag as the text "True", not as a boolean.
            Assert.Equal("True", grid.Rows[0].Cells["Despatched"].Value);
        }

        [Fact]
        public void TypedLinesAreLookedUpAndWarnedAbout()
        {
            int[] order = Order();
            var screen = Open<RalvimexCustomForms.frmAdjustedItems>("invoicingToolStripMenuItem", "priceAdjustmentToolStripMenuItem");
            DataGridView grid = LoadedList(screen);
            // A blank row, filled in below one cell at a time.
            int row = grid.Rows.Add();
            using (var watch = new DialogWatch())
            {
                Type(grid, row, "OrderNo", "99");
                Assert.StartsWith("This SO number does not exist!", Words(watch));
                // A real order number fills in the customer from the order.
                Type(grid, row, "OrderNo", order[0].ToString());
                Assert.Equal("Alpha Metals", grid.Rows[row].Cells["Customer"].Value);
                // Item 3 is the Pending line, and typing it brings up this refusal.
                Type(grid, row, "ItemNo", "3");
                Assert.Contains("// Line item has already been dispatched in full! Please enter another or delete line!", Words(watch));
                Type(grid, 1, "DespatchQty", "5");
                Assert.Contains("// Warning! The current line is being over despatched! Please check this is not a mistake!", Words(watch));
                Assert.Equal(-2.0, grid.Rows[1].Cells["QtyLeft"].Value);
            }
        }


        [Fact]
        public void ReturnedItemsAreCreditedBackIntoStockAndReopenTheLine()
        {
            int[] order = Order();
            Sql("UPDATE tblSalesOrderDetails SET Despatched_Qty = 6, Status = 'P/Processed' WHERE Detail_ID = @p0", order[1]);
            var screen = Open<RalvimexCustomForms.frmReturnedItems>("invoicingToolStripMenuItem", "returnedItemsToolStripMenuItem");
            DataGridView grid = LoadedList(screen);
            Assert.Equal(new object[] { 4.0, 3.0 }, Column(grid, "QtyLeft"));
            // A return adds to the quantity left: 4 + 2 = 6.
            Type(grid, 0, "DespatchQty", "2");
            Assert.Equal(6.0, grid.Rows[0].Cells["QtyLeft"].Value);
            // The quantity left never shows more than was ordered.
            Type(grid, 0, "DespatchQty", "9");
            // 4 + 9 would be 13, which is held at the 10 ordered.
            Assert.Equal(10.0, grid.Rows[0].Cells["QtyLeft"].Value);
            Type(grid, 0, "DespatchQty", "2");
            // Returning 2 is the quantity that is credited.
            Field<Button>(screen, "btnDespatchItems").PerformClick();

            DataRow invoice = Rows("SELECT * FROM tblSalesInvoiceHeaders").Rows.Cast<DataRow>().Single();
            Assert.True((bool)invoice["Credit_Note"]);
            DataRow line = Rows("SELECT * FROM tblSalesInvoiceDetails").Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { 2.0, 25.0, "PO-9", "10" }, new[] { line["Qty"], line["Net_Price"], line["PO_No"], line["PO_IN"] });
            // Despatched drops from 6 to 4, and the line goes back to Ready For Despatch.
            Assert.Equal(4.0, Sql("SELECT Despatched_Qty FROM tblSalesOrderDetails WHERE Detail_ID = @p0", order[1]));
            Assert.Equal("Ready For Despatch", Sql("SELECT Status FROM tblSalesOrderDetails WHERE Detail_ID = @p0", order[1]));
            // The return books 2 back into stock under the key made of product code and issue
            // level, 'P1+A'.
            Assert.Equal(2.0, Sql("SELECT Qty FROM tblStockTransactions WHERE Product_Key = 'P1+A' AND Sending_Object_Type = 'SalesInvoice' AND Sending_Object_ID = @p0", invoice["SI_ID"]));
            // Rows after the first show the return: a delivery of −2 marked sent, and a new
            // delivery of 2 still to go.
            Assert.Equal("-2/-2 2/0", string.Join(" ", Rows("SELECT Qty, Qty_Sent FROM tblSalesOrderRequiredDeliveries WHERE ID > 1 ORDER BY ID").Rows
                .Cast<DataRow>().Select(r => r[0] + "/" + r[1])));
        }

        // An order number that is not a number is refused like an unknown one, and a Ret'd Qty that is not a
        // number stops the crediting before any credit invoice is raised; the refused row is passed over afterwards.
        [Fact]
        public void ReturnedItemsRefuseWordsForNumbersBeforeCrediting()
        {
            int[] order = Order();
            Sql("UPDATE tblSalesOrderDetails SET Despatched_Qty = 6, Status = 'P/Processed' WHERE Detail_ID = @p0", order[1]);
            var screen = Open<RalvimexCustomForms.frmReturnedItems>("invoicingToolStripMenuItem", "returnedItemsToolStripMenuItem");
            DataGridView grid = LoadedList(screen);
            using (var watch = new DialogWatch())
            {
                // The "SO-" prefix makes the entry non-numeric, and it is refused with the same
                // message as an unknown order.
                Type(grid, grid.Rows.Add(), "OrderNo", "SO-" + order[0]);
                Assert.StartsWith("This SO number does not exist!", Words(watch));
                Type(grid, 0, "DespatchQty", "two");
                Field<Button>(screen, "btnDespatchItems").PerformClick();
                Assert.Contains("// Please enter a number only in the Ret'd Qty field!", Words(watch));
            }
            // The refused quantity stopped the credit before any header was written.
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM tblSalesInvoiceHeaders"));
            // Once a number is typed, the credit goes ahead and the refused row is passed over.
            Type(grid, 0, "DespatchQty", "2");
            Field<Button>(screen, "btnDespatchItems").PerformClick();
            Assert.Equal(2.0, Sql("SELECT Qty FROM tblSalesInvoiceDetails"));
        }


        private RalvimexCustomForms.frmPendingSalesOrders PendingScreen(out DataGridView grid)
        {
            // The grid is handed back through the out parameter so that tests can tick rows in it.
            var screen = Open<RalvimexCustomForms.frmPendingSalesOrders>("sellingToolStripMenuItem", "pendingSalesOrdersToolStripMenuItem");
            grid = Field<DataGridView>(screen, "dgvPendingSalesOrders");
            return screen;
        }

        private static void Select(DataGridView grid, params int[] detailIds)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                // Rows whose DetailID is in the list are ticked, and every other row is cleared.
                // Lines that are not listed are therefore never left selected.
                row.Cells["Selected"].Value = detailIds.Contains(Convert.ToInt32(row.Cells["DetailID"].Value));
            }
        }

        [Fact]
        public void PendingLinesAreListedWithTheirCustomerAndGroupedByTheChosenColumn()
        {
            int[] order = Order();
            // The column name Fornames is used as the table has it.
            int contact = Id("INSERT INTO tblContacts (Title, Fornames, Surname) VALUES ('Ms', 'Ann', 'Brown')");
            int so = Id("INSERT INTO tblSalesOrderHeaders (InvoiceTo_Type, InvoiceTo_ID) VALUES ('Contact', @p0)", contact);
            Sql("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No, Qty, Status, Product_Code, Issue_Level) VALUES (@p0, 1, 2, 'Pending', 'A0', 'A')", so);
            Sql("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No, Qty, Status, Product_Code, Issue_Level) VALUES (@p0, 4, 3, 'Pending', 'Z9', 'A')", order[0]);
            var screen = PendingScreen(out DataGridView grid);
            Assert.Equal(new object[] { order[0].ToString(), order[0].ToString(), so.ToString() }, Column(grid, "SO_ID"));
            // A company customer shows with a "(Company)" prefix. A contact shows as title,
            // surname and forenames in brackets.
            Assert.Equal(new object[] { "(Company) Alpha Metals", "(Company) Alpha Metals", "Ms Brown (Ann)" }, Column(grid, "CustomerName"));
            Assert.Equal("A0", grid.Rows[2].Cells["Product_Code"].Value);
            // Rows of the same order share a colour, and the colour changes when the order
            // changes.
            Assert.Equal(grid.Rows[0].DefaultCellStyle.BackColor, grid.Rows[1].DefaultCellStyle.BackColor);
            Assert.NotEqual(grid.Rows[1].DefaultCellStyle.BackColor, grid.Rows[2].DefaultCellStyle.BackColor);

            // Grouping by product code re-sorts the rows to A0, P3, Z9. Each differs from the
            // last, so the colour changes on every row.
            Field<ComboBox>(screen, "cmbGroupBy").SelectedItem = "Product Code";
            Assert.Equal(new object[] { "A0", "P3", "Z9" }, Column(grid, "Product_Code"));
            Assert.NotEqual(grid.Rows[0].DefaultCellStyle.BackColor, grid.Rows[1].DefaultCellStyle.BackColor);
            Assert.NotEqual(grid.Rows[1].DefaultCellStyle.BackColor, grid.Rows[2].DefaultCellStyle.BackColor);
        }

        [Fact]
        public void RaisingProductionOrdersCopiesTheRoutingAndTakesTheLinesOffTheList()
        {
            int[] order = Order();
            Sql("INSERT INTO tblSalesOrderRoutingBOMs (SO_Detail_ID, Sub_Level, Alternative, Work_Center_ID, Routing_Stage, Component, Req_Product_Qty) VALUES (@p0, 0, 0, 'LAB', 10, 1, 2), (@p0, 1, 0, 'LAB', 20, 0, 1)", order[3]);
            var screen = PendingScreen(out DataGridView grid);
            Select(grid, order[3]);
            // frmYesNo gets no answer and other dialogs get No, and no production order is raised.
            using (var watch = new DialogWatch(w => w is frmYesNo ? null : "No"))
            {
                Field<Button>(screen, "btnRaiseProductionOrders").PerformClick();
            }
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM tblProductionOrderHeaders"));
            // Answering Yes to frmYesNo raises the order. Other dialogs still get No.
            using (var watch = new DialogWatch(w => w is frmYesNo ? "Yes" : "No"))
            {
                Field<Button>(screen, "btnRaiseProductionOrders").PerformClick();
                Assert.Contains("Raise Purchase Orders at the same time for SO-" + order[0] + " Line 3 - Gizmo'?", Words(watch));
            }
            DataRow production = Rows("SELECT * FROM tblProductionOrderHeaders").Rows.Cast<DataRow>().Single();
            // The production order takes the line's product, issue level and quantity of 7, and is
            // made for the order's invoice-to company.
            Assert.Equal(new object[] { order[0], order[3], "P3", "C", 7.0, "Company", order[4] },
                new[] { production["SO_ID"], production["SO_Detail_ID"], production["Product_Code"], production["Issue_Level"], production["Man_Qty"], production["PROTo_Type"], production["PROTo_ID"] });
            Assert.Equal(10, Sql("SELECT Routing_Stage FROM tblProductionOrderRoutingBOMs WHERE PRO_ID = @p0", production["PRO_ID"]));
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM tblProductionOrderRoutingBOMs"));
            // The line moves to In Production.
            Assert.Equal("In Production", Sql("SELECT Status FROM tblSalesOrderDetails WHERE Detail_ID = @p0", order[3]));
            Assert.Empty(Column(grid, "DetailID"));
        }

        [Fact]
        public void RaisingWithPurchaseOrdersOrdersTheBoughtInLinesOnHold()
        {
            int[] order = Order();
            // A bought-in BOM row: 2 of RM1 per unit at a cost of 1.50, supplied by the same
            // company as the customer.
            Sql("INSERT INTO tblSalesOrderRoutingBOMs (SO_Detail_ID, Sub_Level, Alternative, Work_Center_ID, Routing_Stage, Component, Req_Product_Qty, Supplier_ID, Req_Product_Code, Issue_Level, Req_Product_Description, Cost_Price) "
                + "VALUES (@p0, 0, 0, 'BOM', 10, 0, 2, @p1, 'RM1', 'A', 'Bar stock', 1.5)", order[3], order[4]);
            var screen = PendingScreen(out DataGridView grid);
            Select(grid, order[3]);
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // Both spellings of the log path are listed, so Dispose removes whichever one was
            // written.
            files.Add(Path.Combine(desktop, "log.csv"));
            files.Add(desktop + "\\log.csv");
            using (var watch = new DialogWatch(w => "Yes"))
            {
                try
                {
                    Field<Button>(screen, "btnRaiseProductionOrders").PerformClick();
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    // Nothing here opens a .csv; the log has been written by then.
                }
            }
            DataRow purchase = Rows("SELECT * FROM tblPurchaseOrderHeaders").Rows.Cast<DataRow>().Single();
            Assert.Equal(order[4], purchase["Company_No"]);
            // The raised purchase order starts on hold.
            Assert.True((bool)purchase["Purchase_Order_On_Hold"]);
            DataRow line = Rows("SELECT * FROM tblPurchaseOrderDetails").Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { 1, 14.0, "RM1", 1.5 }, new[] { line["Item_No"], line["Order_Qty"], line["Product_ID"], line["Unit_Price"] });
            Assert.Equal(14.0, Sql("SELECT Qty FROM tblPurchaseOrderRequiredDeliveries WHERE POD_ID = @p0", line["Detail_ID"]));
        }

        [Fact]
        public void MarkingSelectedLinesProducedMakesThemReadyForDespatch()
        {
            int[] order = Order();
            // A second Pending line, left unticked, to show that only ticked lines change.
            int other = Id("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No, Qty, Status, Product_Code) VALUES (@p0, 4, 3, 'Pending', 'Z9')", order[0]);
            var screen = PendingScreen(out DataGridView grid);
            Select(grid, order[3]);
            using (var watch = new DialogWatch(w => "Yes"))
            {
                Field<Button>(screen, "btnMarkSelectedAsProduced").PerformClick();
                Assert.Contains("Mark Production 'Complete' for selected line items?", Words(watch));
            }
            Assert.Equal("Ready For Despatch", Sql("SELECT Status FROM tblSalesOrderDetails WHERE Detail_ID = @p0", order[3]));
            Assert.Equal("Pending", Sql("SELECT Status FROM tblSalesOrderDetails WHERE Detail_ID = @p0", other));
            // Only the unticked line remains on the list.
            Assert.Equal(new object[] { other }, Column(grid, "DetailID"));
        }


        [Fact]
        public void PurchaseEnquiriesListShowsWhatEachLineIsForWithItsSupplierPricesAndSearches()
        {
            int beta = Id("INSERT INTO tblCompanies (Company_Name, Is_Supplier, Account_Active) VALUES ('Beta Steel', 1, 1)");
            int quoteLine = Id("INSERT INTO tblQuoteDetails (Quote_ID, Line_No, Product_Code, Issue_Level, Description) VALUES (12, 3, 'FP1', 'B', 'Frame')");
            int bom = Id("INSERT INTO tblQuoteEstimationBOMs (Quote_Detail_ID, Routing_Stage, Req_Product_Code, Issue_Level, Req_Product_Description) VALUES (@p0, 20, 'SUB1', 'C', 'Sub frame')", quoteLine);
            int pe = Id("INSERT INTO tblPurchaseEnquiryHeaders (PE_Date) VALUES (@p0)", new DateTime(2024, 3, 5));
            // Sub-level 0 points Estimation_Detail_ID at the quote line itself.
            int bar = Id("INSERT INTO tblPurchaseEnquiryDetails (PE_ID, Item_No, Product_Code, Description, Estimation_Detail_ID, Sub_Level) VALUES (@p0, 1, 'RM1', 'Bar', @p1, 0)", pe, quoteLine);
            // Sub-level 1 points it at the estimation BOM row instead.
            Sql("INSERT INTO tblPurchaseEnquiryDetails (PE_ID, Item_No, Product_Code, Description, Estimation_Detail_ID, Sub_Level) VALUES (@p0, 2, 'TUBE', 'Tube', @p1, 1)", pe, bom);
            // Only the Bar line has a supplier price.
            Sql("INSERT INTO tblPurchaseEnquiryBatchEnquirieSupplierPrices (PE_ID, PE_Detail_ID, Supplier_ID, Batch_Qty, Quoted_Price) VALUES (@p0, @p1, @p2, 50, 2.25)", pe, bar, beta);
            var screen = Open<frmPurchasing.frmPurchasingPurchaseEnquiriesList>("quotingToolStripMenuItem", "purchaseEnquiriesListToolStripMenuItem");
            var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");

            Assert.Equal(2, view.DataRowCount);
            // A sub-level 0 line shows quote and line number and the quote line's product, issue
            // level and description.
            Assert.Equal(new object[] { "12/3", "FP1 / B / Frame" }, new[] { view.GetRowCellValue(0, "Quote_ID_String"), view.GetRowCellValue(0, "For_Product_Code") });
            // A sub-level 1 line shows "SL:" with the quote line's key and the BOM's routing
            // stage, plus the BOM's required product.
            Assert.Equal(new object[] { "SL:" + quoteLine + "/20", "SUB1 / C / Sub frame" }, new[] { view.GetRowCellValue(1, "Quote_ID_String"), view.GetRowCellValue(1, "For_Product_Code") });
            Assert.Equal(new DateTime(2024, 3, 5), view.GetRowCellValue(0, Field<DevExpress.XtraGrid.Columns.GridColumn>(screen, "Date")));
            DataTable lines = (DataTable)Field<DevExpress.XtraGrid.GridControl>(screen, "gridControl1").DataSource;
            // The "PE Supplier Prices" relation gives each line its prices, with the supplier's
            // company name.
            Assert.Equal(new object[] { "Beta Steel" }, lines.Rows[0].GetChildRows("PE Supplier Prices").Select(r => r["Company_Name"]).ToArray());
            Assert.Empty(lines.Rows[1].GetChildRows("PE Supplier Prices"));

            // The search text is typed into the search control, then Refresh reloads the list with
            // that filter.
            Field<EasySQLSearchControl.EasySQLSearchStringBuilder>(screen, "easySQLSearchStringBuilder1").txtValue.Text = "TUB";
            Field<Button>(screen, "btnRefresh").PerformClick();
            Assert.Equal(1, view.DataRowCount);
            Assert.Equal("TUBE", view.GetRowCellValue(0, "Product_Code"));
            // Each refresh shows the one supplier prices level, not one more.
            Assert.Equal(1, Field<DevExpress.XtraGrid.GridControl>(screen, "gridControl1").LevelTree.Nodes.Count);
        }
    }
}
