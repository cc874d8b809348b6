// Directory › Personnel (with its absence/discipline/custom-field tabs), company addresses and contacts'
// alternative e-mails opened from the shell's menu on a company database, and the "other" area: improvement
// input and the maintenance list, the spell-checking details box, entry details' alarm, companies,
// attendees, recipients and trips, the C of C search, a record's linked events, and
// Bespoke › Multi-Week Payroll Tools' journal combining.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Xpo;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    /// <summary>
    /// As in DirectoryAreaTests, the Database collection keeps these tests from running in parallel
    /// with one another while each repoints the XPO default connection.
    /// </summary>
    [Collection("Database")]
    public class DirectoryOtherGroupTests : IDisposable
    {
        /// <summary>
        /// Captured before the constructor body runs NewCompany, and written back last in Dispose.
        /// </summary>
        private readonly string saved = XpoDefault.ConnectionString;
        /// <summary>
        /// Forms a test creates outside the shell are added here so Dispose can dispose any still
        /// open; those the test already closed are skipped by the IsDisposed filter.
        /// </summary>
        private readonly List<Form> opened = new List<Form>();
        private frmShell shell;

        public DirectoryOtherGroupTests(SqlServerFixture server)
        {
            // Each test starts from NewCompany on the shared SqlServerFixture, numbered 1 as in
            // DirectoryAreaTests.
            NewCompany(server, 1);
        }

        public void Dispose()
        {
            // Registered forms are disposed first, then the shell with its MDI children, and the
            // connection string is restored last.
            foreach (Form form in opened.Where(f => !f.IsDisposed))
            {
                form.Dispose();
            }
            if (shell != null)
            {
                shell.Dispose();
            }
            XpoDefault.ConnectionString = saved;
        }

        // Directory › Personnel as the shell opens it; answer handles the search and any other window it raises.
        private Form OpenPersonnel(DialogWatch watch)
        {
            shell = new frmShell();
            shell.Show();
            ToolStripMenuItem directory = (ToolStripMenuItem)shell.MainMenuStrip.Items["directoryToolStripMenuItem"];
            ((ToolStripMenuItem)directory.DropDownItems["personnelToolStripMenuItem"]).PerformClick();
            // Waits until the first MDI child shows a personnel number, meaning a record was
            // picked and loaded, then pumps another 300 ms for handlers still queued.
            Pump(() => shell.MdiChildren.Length > 0 && Field<TextBox>(shell.MdiChildren[0], "txtPersonnelNo").Text != "");
            Pump(() => false, 300);
            // SingleOrDefault gives null when the screen refused to open, as
            // ShopFloorIsRefusedThePersonnelScreen needs, and throws if more than one child
            // opened.
            return shell.MdiChildren.SingleOrDefault();
        }

        /// <summary>
        /// Opens a menu item by its designer names, waits until any MDI child exists and returns
        /// it. Single throws if the click opened more than one.
        /// </summary>
        private Form OpenFromMenu(string menu, string item)
        {
            shell = new frmShell();
            shell.Show();
            ToolStripMenuItem top = (ToolStripMenuItem)shell.MainMenuStrip.Items[menu];
            ((ToolStripMenuItem)top.DropDownItems[item]).PerformClick();
            Pump(() => shell.MdiChildren.Length > 0);
            return shell.MdiChildren.Single();
        }

        /// <summary>
        /// Answers only the window titled "Search Personnel", with the given button text; every
        /// other window gets null.
        /// </summary>
        private static DialogWatch Choosing(string button)
        {
            return new DialogWatch(f => f.Text == "Search Personnel" ? button : null);
        }

        [Fact]
        public void PersonnelOpensTheChosenPersonSavesEditsOnCloseAndRefusesABlankSurname()
        {
            int ann = Person("Ann", "Executive", true);
            Person("Bob", "Manager");
            // The NI number and tax code are set so that the loaded screen can be checked against
            // them.
            Sql("UPDATE tblPersonnel SET NI_No = 'AB123456C', Tax_Code = '1257L' WHERE Personnel_ID = @p0", ann);
            using (DialogWatch watch = Choosing("Select"))
            {
                Form screen = OpenPersonnel(watch);
                Assert.Equal(ann.ToString(), Field<TextBox>(screen, "txtPersonnelNo").Text);
                // Spaces in the NI box's text are removed before comparing, so a spaced display
                // still matches the stored value.
                Assert.Equal("AB123456C", Field<TextBoxBase>(screen, "txtNINo").Text.Replace(" ", ""));
                Assert.Equal("1257L", Field<TextBox>(screen, "txtTaxCode").Text);

                Field<TextBox>(screen, "txtSurname").Text = "";
                // savePersonnelRecord returns 0 when it refuses a blank surname, and the stored
                // surname stays "Tester".
                Assert.Equal(0, CallOn(screen, "savePersonnelRecord"));
                // The refusal message is waited for, up to 3 s, before it is asserted.
                Pump(() => watch.Closed.Any(w => w.Words.Contains("Forenames and Surname are required")), 3000);
                Assert.Contains(watch.Closed, w => w.Words.Contains("Forenames and Surname are required"));
                Assert.Equal("Tester", Sql("SELECT Surname FROM tblPersonnel WHERE Personnel_ID = @p0", ann));

                Field<TextBox>(screen, "txtSurname").Text = "Tester";
                Field<TextBox>(screen, "txtForenames").Text = "Anne";
                // Closing with a valid name saves it. The wait lets the close finish before the
                // watch is disposed.
                screen.Close();
                Pump(() => screen.IsDisposed, 2000);
            }
            Assert.Equal("Anne", Sql("SELECT Forenames FROM tblPersonnel WHERE Personnel_ID = @p0", ann));
            // After the save on close, Modified_By must be 1.
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT Modified_By FROM tblPersonnel WHERE Personnel_ID = @p0", ann)));
        }

        [Fact]
        public void ShopFloorIsRefusedThePersonnelScreen()
        {
            // The only person has the Shop Floor role, so Directory › Personnel raises a refusal
            // instead of opening a screen.
            Person("Sid", "Shop Floor");
            using (DialogWatch watch = new DialogWatch())
            {
                Form screen = OpenPersonnel(watch);
                Pump(() => watch.Closed.Count > 0, 2000);
                // No MDI child opened, so OpenPersonnel returned null.
                Assert.Null(screen);
                Assert.Contains(watch.Closed, w => w.Words.Contains("You do not have permission to see personnel records"));
            }
        }

        [Fact]
        public void AddNewFromTheSearchCreatesThePersonAndShowsIt()
        {
            Person("Ann", "Executive", true);
            using (new DialogWatch(f =>
            {
                // The search's Add New leads to a New Personnel dialog. Its first two text boxes,
                // in control order, get the forenames and surname before OK.
                if (f.Text == "Search Personnel") return "Add New";
                if (f.Text != "New Personnel") return null;
                TextBox[] boxes = f.Controls.OfType<TextBox>().ToArray();
                boxes[0].Text = "Cara";
                boxes[1].Text = "Newton";
                return "OK";
            }))
            {
                Form screen = OpenPersonnel(null);
                // The new person is found by name. The screen must show its id, and Created_By
                // must be 1.
                int id = Convert.ToInt32(Sql("SELECT Personnel_ID FROM tblPersonnel WHERE Forenames = 'Cara' AND Surname = 'Newton'"));
                Assert.Equal(id.ToString(), Field<TextBox>(screen, "txtPersonnelNo").Text);
                Assert.Equal(1, Convert.ToInt32(Sql("SELECT Created_By FROM tblPersonnel WHERE Personnel_ID = @p0", id)));
            }
        }

        [Fact]
        public void APermissionSetOnThePersonIsStoredShownInForceAndClearedAgain()
        {
            int ann = Person("Ann", "Executive", true);
            using (DialogWatch watch = Choosing("Select"))
            {
                Form screen = OpenPersonnel(watch);
                DataGridView grid = Field<DataGridView>(screen, "dgvPermissions");
                // The permissions grid lists each permission by Object_Name. The tpBank row is
                // taken, and its Permission_ID is kept for the queries.
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["Object_Name"].Value) == "tpBank");
                int permission = Convert.ToInt32(row.Cells["Permission_ID"].Value);

                // Setting the Setting cell and raising CellEndEdit does what a user's edit would.
                // "D" is stored as the person's own value, and the In Force cell then starts with
                // "Disabled".
                row.Cells["Setting"].Value = "D";
                CallOn(screen, "dgvPermissions_CellEndEdit", grid, new DataGridViewCellEventArgs(row.Cells["Setting"].ColumnIndex, row.Index));
                Assert.Equal("D", Sql("SELECT Permission_Value FROM tblPersonnelPermissions WHERE Personnel_ID = @p0 AND Permission_ID = @p1", ann, permission));
                Assert.StartsWith("Disabled", Convert.ToString(row.Cells["InForce"].Value));

                // An empty setting deletes the person's row, leaving no personal permissions at
                // all.
                row.Cells["Setting"].Value = "";
                CallOn(screen, "dgvPermissions_CellEndEdit", grid, new DataGridViewCellEventArgs(row.Cells["Setting"].ColumnIndex, row.Index));
                Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPersonnelPermissions WHERE Personnel_ID = @p0", ann)));
            }
        }

        [Fact]
        public void HolidayYearsChainTheirBalanceForwardAndANewYearKeepsTheChain()
        {
            int ann = Person("Ann", "Executive", true);
            // The first year has 5 brought forward, 28 entitlement and 1 adjustment. The second
            // year starts with 0 brought forward, which the screen must replace.
            Sql("INSERT INTO tblPersonnelHoliday (Personnel_ID, Year, Brought_Forward, Annual_Entitlement, Adjustment, Notes) VALUES (@p0, '2024', 5, 28, 1, '')", ann);
            Sql("INSERT INTO tblPersonnelHoliday (Personnel_ID, Year, Brought_Forward, Annual_Entitlement, Adjustment, Notes) VALUES (@p0, '2025', 0, 28, 0, '')", ann);
            // The holiday runs from 09:00 to 16:20, which is 7 h 20 min or 7.33 hours. The
            // sickness record on another day is not counted as holiday.
            Sql("INSERT INTO tblDateKeeperEvents (Owner_ID, [Date], Event_Type, Start_Time, End_Time, Hol_Abs_Sick_Record) VALUES (@p0, @p1, 'Holiday - Annual', @p2, @p3, 1)",
                ann, new DateTime(2024, 3, 4), new DateTime(2024, 3, 4, 9, 0, 0), new DateTime(2024, 3, 4, 16, 20, 0));
            Sql("INSERT INTO tblDateKeeperEvents (Owner_ID, [Date], Event_Type, Start_Time, End_Time, Hol_Abs_Sick_Record) VALUES (@p0, @p1, 'Sickness - Paid', @p2, @p3, 1)",
                ann, new DateTime(2024, 5, 6), new DateTime(2024, 5, 6, 9, 0, 0), new DateTime(2024, 5, 6, 17, 0, 0));
            using (DialogWatch watch = Choosing("Select"))
            {
                Form screen = OpenPersonnel(watch);
                DataTable years = Field<DataTable>(screen, "dtHoliday");
                // Taken_Booked is 7.33, so Carried_Forward is 5 + 28 + 1 − 7.33 = 26.67, and that
                // becomes the next year's Brought_Forward. The last argument, 2, is the number of
                // decimal places compared.
                Assert.Equal(7.33, Convert.ToDouble(years.Rows[0]["Taken_Booked"]), 2);
                Assert.Equal(26.67, Convert.ToDouble(years.Rows[0]["Carried_Forward"]), 2);
                Assert.Equal(26.67, Convert.ToDouble(years.Rows[1]["Brought_Forward"]), 2);

                // Adding a holiday row appends a third year after the others. The chained
                // Brought_Forward of 26.67 is also found stored on the second year's row in the
                // database.
                CallOn(screen, "btnAddHolidayRow_Click", null, EventArgs.Empty);
                years = Field<DataTable>(screen, "dtHoliday");
                Assert.Equal(3, years.Rows.Count);
                Assert.True(Convert.ToInt32(years.Rows[2]["Year"]) >= 2026);
                Assert.Equal(26.67, Convert.ToDouble(Sql("SELECT Brought_Forward FROM tblPersonnelHoliday WHERE Personnel_ID = @p0 AND Year = '2025'", ann)), 2);
            }
        }

        [Fact]
        public void ANewPayHistoryRowStartsFromTheLastRowOfThePerson()
        {
            int ann = Person("Ann", "Executive", true);
            // One pay row: 12.5 per hour, 37.5 contracted hours, in Machining.
            Sql("INSERT INTO tblPersonnelPayHistory (Personnel_ID, From_Date, Amount, Per, Contracted_Hrs, Department) VALUES (@p0, @p1, 12.5, '/Hour', 37.5, 'Machining')", ann, new DateTime(2024, 1, 1));
            using (DialogWatch watch = Choosing("Select"))
            {
                Form screen = OpenPersonnel(watch);
                Assert.Equal(1, Field<DataGridView>(screen, "dgvPayHistory").Rows.Count);
                // A new pay history row copies the amount and department of the person's last row,
                // so the table ends with two matching rows.
                CallOn(screen, "btnAddPayHistoryRow_Click", null, EventArgs.Empty);
                Assert.Equal(2, Field<DataGridView>(screen, "dgvPayHistory").Rows.Count);
            }
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPersonnelPayHistory WHERE Personnel_ID = @p0 AND Amount = 12.5 AND Department = 'Machining'", ann)));
        }

        [Fact]
        public void AnEventAddedToASalesOrdersLinkedEventsIsADateKeeperEventAndCanBeCompleted()
        {
            Person("Ann", "Executive", true);
            // The linked events screen is built for the frmSalesOrders object with record id "42",
            // and the two zeros are passed as they stand.
            Form linked = (Form)New("NORNEREN.DateKeeper.frmObjectLinkedEvents", "frmSalesOrders", "42", 0, 0);
            opened.Add(linked);
            linked.Show();
            Field<TextBox>(linked, "txtSubject").Text = "Chase delivery";
            // Adding creates a DateKeeper event, loadable through the tblEvents XPO class, and a
            // tblEvents_SalesOrders row joining it to order 42; the grid then lists it.
            CallOn(linked, "btnAddEvent_Click", null, EventArgs.Empty);
            int eventId = Convert.ToInt32(Sql("SELECT Event FROM tblEvents_SalesOrders WHERE SO_ID = 42"));
            Assert.Equal("Chase delivery", Session.DefaultSession.GetObjectByKey<Database_Objects.tblEvents>(eventId).Event_Subject);
            Assert.Equal(1, Field<DataGridView>(linked, "dgvEvents").Rows.Count);
            // Completed acts on the listed event and sets its Completed flag in
            // tblDateKeeperEvents.
            CallOn(linked, "btnCompleted_Click", null, EventArgs.Empty);
            Assert.Equal(true, Sql("SELECT Completed FROM tblDateKeeperEvents WHERE Event_ID = @p0", eventId));
        }

        [Fact]
        public void AClockingPatternChosenFromThePatternsListIsSavedOnThePersonAndShown()
        {
            int ann = Person("Ann", "Executive", true);
            // Both patterns are for Day 2 with 8 hours. The night one runs from 22:00 to 06:00,
            // across midnight.
            string add = "INSERT INTO tblClockingPatterns (CP_Code, Description, Day, Clock_In_Time, Clock_Out_Time, Hrs, OT1_Hours_Limit, OT2_Hours_Limit) VALUES (@p0, @p1, 2, @p2, @p3, 8, 0, 0)";
            Sql(add, "DAYS", "Day shift", new DateTime(2000, 1, 1, 8, 0, 0), new DateTime(2000, 1, 1, 16, 0, 0));
            Sql(add, "NIGHTS", "Night shift", new DateTime(2000, 1, 1, 22, 0, 0), new DateTime(2000, 1, 1, 6, 0, 0));
            // The patterns list needs the user's own (or role) value; a global one is not enough.
            Sql("INSERT INTO tblPermissions (Object_Name, Object_Map, Global_Value) VALUES ('frmDirectoryEditClockingPattern', 'frmDirectoryEditClockingPattern', 'E'); " +
                "INSERT INTO tblPersonnelPermissions (Personnel_ID, Permission_ID, Permission_Value) VALUES (@p0, SCOPE_IDENTITY(), 'E')", ann);
            using (DialogWatch watch = new DialogWatch(f =>
            {
                if (f.Text == "Search Personnel") return "Select";
                if (f.Text != "Clocking Patterns") return null;
                DataGridView patterns = Field<DataGridView>(f, "dgvClockingPatterns");
                // The pattern is chosen by making the NIGHTS row's code cell current before Select
                // is pressed.
                patterns.CurrentCell = patterns.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["CP_Code"].Value) == "NIGHTS").Cells["CP_Code"];
                return "Select";
            }))
            {
                Form screen = OpenPersonnel(null);
                CallOn(screen, "btnSelectCreateNewCP_Click", null, EventArgs.Empty);
                // The chosen pattern is shown as "code - description", and its code is stored as
                // the person's Current_Clocking_Code.
                Assert.Equal("NIGHTS - Night shift", Field<TextBox>(screen, "txtClockingPatternsInfo").Text);
            }
            Assert.Equal("NIGHTS", Sql("SELECT Current_Clocking_Code FROM tblPersonnel WHERE Personnel_ID = @p0", ann));
        }

        [Fact]
        public void ANonProductiveCodeTickedForThePersonIsStoredAndUntickingRemovesIt()
        {
            int ann = Person("Ann", "Executive", true);
            // A production order header with only a non-productive description is the Cleaning
            // option, and its PRO_ID identifies the grid row.
            int cleaning = Convert.ToInt32(Sql("INSERT INTO tblProductionOrderHeaders (Non_Productive_Description) VALUES ('Cleaning'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            List<int> stored = new List<int>();
            using (new DialogWatch(f =>
            {
                if (f.Text == "Search Personnel") return "Select";
                if (!f.Text.EndsWith("Set Non-Productive Options")) return null;
                DataGridView grid = Field<DataGridView>(f, "dgvPermissions");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(r.Cells["PRO_ID"].Value) == cleaning);
                // The cell is ticked and then unticked, each time followed by the content-click
                // handler. The stored row count is read after each step: 1 after ticking, 0 after
                // unticking.
                foreach (bool tick in new[] { true, false })
                {
                    row.Cells["Show"].Value = tick;
                    CallOn(f, "dgvPermissions_CellContentClick", grid, new DataGridViewCellEventArgs(grid.Columns["Show"].Index, row.Index));
                    stored.Add(Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblPersonnelNoneProductiveOptions WHERE Personnel_ID = @p0 AND PRO_ID = @p1", ann, cleaning)));
                }
                return null;
            }))
            {
                Form screen = OpenPersonnel(null);
                CallOn(screen, "btnSetNonProductiveOptions_Click", null, EventArgs.Empty);
            }
            Assert.Equal(new[] { 1, 0 }, stored);
        }

        [Fact]
        public void ALicenceCheckEnteredInTheHistoryIsStoredAsCheckedByTheUser()
        {
            int ann = Person("Ann", "Executive", true);
            // One earlier check means the history grid opens with one row.
            Sql("INSERT INTO tblPersonnelDrivingLicenceHistory (Personnel_ID, Date_Checked, Checked_By, Licence_Clean, Currently_Banned, Notes) VALUES (@p0, @p1, @p0, 1, 0, 'Last year')", ann, new DateTime(2025, 1, 6));
            int listed = -1;
            using (new DialogWatch(f =>
            {
                if (f.Text == "Search Personnel") return "Select";
                if (f.Text != "Driving Licence History") return null;
                DataGridView grid = Field<DataGridView>(f, "dgvHistory");
                DataTable records = (DataTable)grid.DataSource;
                listed = records.Rows.Count;
                // The added row leaves its id, checked-by and one other column empty, then gives
                // the date, two false flags and the note, in the order of the grid's DataTable
                // columns.
                records.Rows.Add(DBNull.Value, new DateTime(2026, 2, 9), DBNull.Value, DBNull.Value, false, false, "Three points");
                // Ending the edit on Notes stores the row. Checked_By comes out as the ann id and
                // Licence_Clean as false, although the row left Checked_By empty.
                CallOn(f, "dgvHistory_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["Notes"].Index, records.Rows.Count - 1));
                return null;
            }))
            {
                Form screen = OpenPersonnel(null);
                CallOn(screen, "btnCheckedThisYear_Click", null, EventArgs.Empty);
            }
            Assert.Equal(1, listed);
            Assert.Equal(new object[] { ann, false, new DateTime(2026, 2, 9) },
                new[] { "Checked_By", "Licence_Clean", "Date_Checked" }.Select(c => Sql("SELECT " + c + " FROM tblPersonnelDrivingLicenceHistory WHERE Notes = 'Three points' AND Personnel_ID = @p0", ann)).ToArray());
        }

        [Fact]
        public void OnlyALeaverIsAnonymisedAndTheAnonymisingIsLogged()
        {
            int ann = Person("Ann", "Executive", true);
            int bob = Person("Bob", "Manager");
            Sql("UPDATE tblPersonnel SET Leaver = 1, NI_No = 'AB123456C', Email_Private = 'bob@home.test' WHERE Personnel_ID = @p0", bob);
            // Every window other than the search is answered "Yes", which covers the anonymising
            // confirmation.
            using (DialogWatch watch = new DialogWatch(f => f.Text == "Search Personnel" ? "Select" : "Yes"))
            {
                Form screen = OpenPersonnel(watch);
                // The person first loaded is not a leaver, so the first attempt is refused with a
                // message and changes nothing.
                CallOn(screen, "btnAnonymizeFormerEmployee_Click", null, EventArgs.Empty);
                Assert.Contains(watch.Closed, w => w.Words.Contains("Only a former employee (Leaver) can be anonymised."));
                // Loading the leaver by id string lets the same button anonymise. The surname
                // becomes "Employee " plus the id, the forenames become "Former", the NI number
                // and private e-mail are emptied, and a log row names the person.
                CallOn(screen, "loadPersonnelRecord", bob.ToString());
                CallOn(screen, "btnAnonymizeFormerEmployee_Click", null, EventArgs.Empty);
                Assert.Equal("Employee " + bob, Field<TextBox>(screen, "txtSurname").Text);
            }
            Assert.Equal(new object[] { "Former", "", "" }, new[] { "Forenames", "NI_No", "Email_Private" }.Select(c => Sql("SELECT " + c + " FROM tblPersonnel WHERE Personnel_ID = @p0", bob)).ToArray());
            Assert.Equal("Ann", Sql("SELECT Forenames FROM tblPersonnel WHERE Personnel_ID = @p0", ann));
            Assert.Equal(bob, Sql("SELECT Personnel_ID FROM tblPersonnelAnonymizationLog"));
        }

        // A double-click on the pay history's Reason For Change header, which Windows raises with row -1, opens nothing.
        [Fact]
        public void ADoubleClickOnThePayHistoryReasonHeaderOpensNothing()
        {
            Person("Ann", "Executive", true);
            using (DialogWatch watch = Choosing("Select"))
            {
                Form screen = OpenPersonnel(watch);
                DataGridView history = Field<DataGridView>(screen, "dgvPayHistory");
                // Row index -1 is the header row. The handler must return without opening the
                // multi-line text popup.
                CallOn(screen, "dgvPayHistory_CellDoubleClick", history, new DataGridViewCellEventArgs(history.Columns["Reason_For_Change"].Index, -1));
                Assert.DoesNotContain(watch.Closed, s => s.Window is frmMultiLineTextPopup);
            }
        }

        [Fact]
        public void OnlyTeamLeadersAreOfferedAsTheTeamLeaderAndTheChoiceIsSavedOnClose()
        {
            int ann = Person("Ann", "Executive", true);
            Person("Cy", "Manager");
            int bob = Person("Bob", "Manager");
            // The CASE sets Team_Leader to 1 for bob and to 0 for every other person, so only he
            // is offered.
            Sql("UPDATE tblPersonnel SET Team_Leader = CASE WHEN Personnel_ID = @p0 THEN 1 ELSE 0 END", bob);
            using (DialogWatch watch = Choosing("Select"))
            {
                Form screen = OpenPersonnel(watch);
                // The watch's Select picks the one listed leader. The choice reaches
                // Team_Leader_ID once the screen closes.
                CallOn(screen, "btnLookupTeamLeader_Click", null, EventArgs.Empty);
                screen.Close();
                Pump(() => screen.IsDisposed, 2000);
            }
            Assert.Equal(bob, Convert.ToInt32(Sql("SELECT Team_Leader_ID FROM tblPersonnel WHERE Personnel_ID = @p0", ann)));
        }

        [Fact]
        public void AnotherAddressOfTheCompanyPickedFromItsAddressesBecomesTheDeliveryAddress()
        {
            Person("Ann", "Executive", true);
            int alpha = Alpha();
            // Addresses belong to a company through CCP 'Company' and CCPID. The third row belongs
            // to the next company id and must not be listed.
            string add = "INSERT INTO tblAddresses (CCP, CCPID, Full_Name, Address_1, Town, Postcode) VALUES ('Company', @p0, @p1, @p2, 'Leeds', 'LS1 1AA')";
            Sql(add, alpha, "Alpha Goods In", "Unit 4");
            Sql(add, alpha, "Alpha Stores", "Unit 9");
            Sql(add, alpha + 1, "Someone else", "Elsewhere");
            int listed = 0;
            Form screen = OpenCompany();
            SelectDeliveryAddress(screen, f =>
            {
                DataGridView grid = Field<DataGridView>(f, "dgvAddresses");
                // The grid holds two rows, the company's own addresses only.
                listed = grid.Rows.Count;
                int row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["Full_Name"].Value) == "Alpha Stores").Index;
                // The cell click selects the address, and the returned button text takes it for
                // use and closes the window.
                CallOn(f, "dgvAddresses_CellClick", grid, new DataGridViewCellEventArgs(0, row));
                return "Select Address For Use + Close Form";
            });
            Assert.Equal(2, listed);
            // The chosen address's name, first line and postcode fill the delivery boxes.
            Assert.Equal(new[] { "Alpha Stores", "Unit 9", "LS1 1AA" }, new[] { "txtDeliveryAddressName", "txtDeliveryAddressLine1", "txtDeliveryAddressPostcode" }.Select(n => Field<TextBox>(screen, n).Text).ToArray());
        }

        // An address cloned and then edited is stored once, the edit going to the clone.
        [Fact]
        public void AClonedAddressEditedBeforeItIsChosenIsStoredOnce()
        {
            Person("Ann", "Executive", true);
            int alpha = Alpha();
            Sql("INSERT INTO tblAddresses (CCP, CCPID, Full_Name, Address_1, Town, Postcode) VALUES ('Company', @p0, 'Alpha Stores', 'Unit 9', 'Leeds', 'LS1 1AA')", alpha);
            Form screen = OpenCompany();
            SelectDeliveryAddress(screen, f =>
            {
                DataGridView grid = Field<DataGridView>(f, "dgvAddresses");
                // The first row is selected and cloned, and the clone is opened for editing with
                // its full name changed before it is chosen.
                CallOn(f, "dgvAddresses_CellClick", grid, new DataGridViewCellEventArgs(0, 0));
                CallOn(f, "btnCloneAddress_Click", null, EventArgs.Empty);
                CallOn(f, "btnEditAddress_Click", null, EventArgs.Empty);
                Field<TextBox>(f, "txtFullName").Text = "Alpha Yard";
                return "Select Address For Use + Close Form";
            });
            Assert.Equal("Alpha Yard", Field<TextBox>(screen, "txtDeliveryAddressName").Text);
            // The lowest Address_ID is the original, still named as before, and the highest is the
            // clone with the edit. The count of 2 shows the edit did not add a third row.
            Assert.Equal(new[] { "Alpha Stores", "Alpha Yard" }, new[] { "MIN", "MAX" }.Select(m => Sql("SELECT Full_Name FROM tblAddresses WHERE Address_ID = (SELECT " + m + "(Address_ID) FROM tblAddresses)")).ToArray());
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblAddresses WHERE CCPID = @p0", alpha)));
        }

        [Fact]
        public void ChoosingAnAlternativeWorkEmailSwapsItWithTheContactsWorkEmail()
        {
            Person("Ann", "Executive", true);
            // A second contact gives the list two rows, so the contact has to be focused.
            Sql("INSERT INTO tblContacts (Fornames, Surname, Archived) VALUES ('Al', 'Adams', 0)");
            int jo = Convert.ToInt32(Sql("INSERT INTO tblContacts (Fornames, Surname, Archived, Email_Address_Work, Email_Address_Work_1, Created_By, Modified_By) " +
                "VALUES ('Jo', 'Smith', 0, 'jo@work.test', 'jo.smith@group.test', 0, 0); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            Form screen = OpenFromMenu("directoryToolStripMenuItem", "contactsToolStripMenuItem");
            CallOn(screen, "btnRefresh_Click", screen, EventArgs.Empty);
            DevExpress.XtraGrid.Views.Grid.GridView grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(screen, "gridView1");
            grid.FocusedRowHandle = Enumerable.Range(0, grid.RowCount).First(r => Convert.ToInt32(grid.GetRowCellValue(r, "Contact_ID")) == jo);
            Pump(() => Field<TextBox>(screen, "txtContactSurname").Text == "Smith", 2000);
            using (new DialogWatch(f =>
            {
                // In the Alternative Emails window btnSelectEmail4 is clicked directly, and
                // returning null presses nothing more.
                if (f.Text == "Alternative Emails") Field<Button>(f, "btnSelectEmail4").PerformClick();
                return null;
            }))
            {
                CallOn(screen, "btnSelectAlternativeWork_Click", null, EventArgs.Empty);
            }
            // The chosen alternative becomes the work e-mail on screen, and the old work address
            // is written at once to Email_Address_Work_1. The new work address reaches
            // Email_Address_Work only when the screen closes.
            Assert.Equal("jo.smith@group.test", Field<TextBox>(screen, "txtContactEmailWork").Text);
            Assert.Equal("jo@work.test", Sql("SELECT Email_Address_Work_1 FROM tblContacts WHERE Contact_ID = @p0", jo));
            screen.Close();
            Assert.Equal("jo.smith@group.test", Sql("SELECT Email_Address_Work FROM tblContacts WHERE Contact_ID = @p0", jo));
        }

        [Fact]
        public void ACommunicationNoteAddedToThePersonIsListedWithItsFirstLineAsSubject()
        {
            int ann = Person("Ann", "Executive", true);
            using (new DialogWatch(f =>
            {
                if (f.Text == "Search Personnel") return "Select";
                if (f.Text != "Add Communication") return null;
                // The dialog's textBox1 gets two lines joined by CRLF before OK.
                Field<TextBox>(f, "textBox1").Text = "Phoned about the rota\r\nAgreed to swap Friday";
                return "OK";
            }))
            {
                Form screen = OpenPersonnel(null);
                Field<TabControl>(screen, "tcPersonnel").SelectedTab = Field<TabPage>(screen, "tpCommunications");
                CallOn(screen, "btnAddCommunication_Click", null, EventArgs.Empty);
                DataTable listed = (DataTable)Field<DataGridView>(screen, "dgvCommunications").DataSource;
                // The communications grid shows a single row whose subject is the first line of
                // the text.
                Assert.Equal("Phoned about the rota", listed.Rows.Cast<DataRow>().Single()["Communication_Subject"]);
            }
            // It is stored against the person, with Sending_Object_Type 'Personnel' and type
            // "Note".
            Assert.Equal("Note", Sql("SELECT Communication_Type FROM tblCommunications WHERE Sending_Object_Type = 'Personnel' AND Sending_Object_ID = @p0", ann));
        }

        [Fact]
        public void TheCofCSearchFiltersOnTheTypedInvoiceAndHandsBackThePickedCertificate()
        {
            Person("Ann", "Executive", true);
            // There are three certificates, for invoices 10, 20 and 21, and the details screen
            // opens on the one for invoice 10.
            Sql("INSERT INTO tblSalesInvoiceCCDetails (SI_ID, Numbering) VALUES (10, 'A'), (20, 'B'), (21, 'C')");
            int picked = Convert.ToInt32(Sql("SELECT CC_ID FROM tblSalesInvoiceCCDetails WHERE SI_ID = 20"));
            List<int> listed = new List<int>();
            Form details = (Form)New("NORNEREN.frmInvoicing.frmSalesInvoiceCCDetails", Convert.ToInt32(Sql("SELECT CC_ID FROM tblSalesInvoiceCCDetails WHERE SI_ID = 10")));
            opened.Add(details);
            details.Show();
            using (new DialogWatch(f =>
            {
                // The search window is recognised by its Name, not its Text. Its grid is called
                // dgvFixedAssets and its filter builder easySQLSearchStringBuilder1.
                if (f.Name != "frmSearchCofCs") return null;
                DataGridView grid = Field<DataGridView>(f, "dgvFixedAssets");
                listed.Add(grid.Rows.Count);
                EasySQLSearchControl.EasySQLSearchStringBuilder search = Field<EasySQLSearchControl.EasySQLSearchStringBuilder>(f, "easySQLSearchStringBuilder1");
                search.cmbColumnList.SelectedItem = "SI ID";
                // Filtering SI ID on "2" takes the list from 3 rows to 2, those of invoices 20 and
                // 21.
                search.txtValue.Text = "2";
                CallOn(f, "btnRefresh_Click", null, EventArgs.Empty);
                listed.Add(grid.Rows.Count);
                int row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["CC_ID"].Value) == picked).Index;
                // The double-click handler dgvPersonnel_CellContentDoubleClick hands back the
                // certificate of invoice 20, which then shows in txtCCNo.
                CallOn(f, "dgvPersonnel_CellContentDoubleClick", grid, new DataGridViewCellEventArgs(0, row));
                return null;
            }))
            {
                CallOn(details, "btnSearch_Click", null, EventArgs.Empty);
            }
            Assert.Equal(new[] { 3, 2 }, listed);
            Assert.Equal(picked.ToString(), Field<TextBox>(details, "txtCCNo").Text);
            // The search also saves its grid settings under a key made of the form name, "GRID"
            // and the grid name.
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblUserGridSettings WHERE Grid = 'frmSearchCofCsGRIDdgvFixedAssets'")));
        }

        [Fact]
        public void CombiningJournalTemplatesSumsMatchingLinesIntoTheOutputAndRefusesMismatchedOnes()
        {
            Person("Ann", "Executive", true);
            // Three Payroll templates numbered 1 to 3; jt holds their ids in that order.
            int[] jt = Enumerable.Range(1, 3).Select(n => Convert.ToInt32(Sql("INSERT INTO tblJournalTemplateHeaders (Type, No, Narrative) VALUES ('Payroll', @p0, 'Week'); SELECT CAST(SCOPE_IDENTITY() AS int)", n))).ToArray();
            string line = "INSERT INTO tblJournalTemplateDetails (JT_ID, Line_No, Debit, Credit, Hours, Line_Qty, Narrative, VAT_Code) VALUES (@p0, @p1, @p2, 0, @p3, 1, @p4, @p5)";
            Sql(line, jt[0], 1, 100.0, 10.0, "Wages", 1);
            Sql(line, jt[1], 1, 50.0, 4.0, "Wages week 2", 2);
            Sql(line, jt[2], 9, 1.0, 1.0, "Old line", 0);
            Form tool = OpenFromMenu("bespokeToolStripMenuItem", "multiWeekPayrollToolsToolStripMenuItem");
            // cmb1 and cmb2 pick the two inputs, and cmbOutput picks the template written into.
            Field<ComboBox>(tool, "cmb1").SelectedValue = jt[0];
            Field<ComboBox>(tool, "cmb2").SelectedValue = jt[1];
            Field<ComboBox>(tool, "cmbOutput").SelectedValue = jt[2];
            // Every prompt the combine raises is answered "No".
            using (DialogWatch watch = new DialogWatch(f => "No"))
            {
                Field<Button>(tool, "btnCombineJournals").PerformClick();
            }
            DataTable output = new DataTable();
            NORNEREN.CommonCode.Common.fillDataTable(output, "SELECT Line_No, Debit, Hours, Line_Qty, Narrative, VAT_Code FROM tblJournalTemplateDetails WHERE JT_ID = " + jt[2]);
            // The output holds one line: number 1, debit 100 + 50 = 150, hours 10 + 4 = 14,
            // quantity 1 + 1 = 2, narrative "Wages" from the first input and VAT code 2 from the
            // second.
            Assert.Equal(new object[] { 1, 150.0, 14.0, 2.0, "Wages", 2 }, output.Rows.Cast<DataRow>().Single().ItemArray);
            // The second template is remembered in tblGlobalSettings for the next use of the tool.
            Assert.Equal(jt[1], Convert.ToInt32(Sql("SELECT IntValue FROM tblGlobalSettings WHERE Setting = 'Last Used JT ID For Combining Tool - Template 2'")));

            // A second line on the first template gives the inputs 2 lines and 1 line. The next
            // combine is refused with "Different line count", and the output keeps its single
            // line.
            Sql(line, jt[0], 2, 5.0, 0.0, "Bonus", 1);
            using (DialogWatch watch = new DialogWatch())
            {
                Field<Button>(tool, "btnCombineJournals").PerformClick();
                Assert.Contains(watch.Closed, w => w.Words.Contains("Different line count"));
            }
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblJournalTemplateDetails WHERE JT_ID = @p0", jt[2])));
        }

        [Fact]
        public void MaintenanceSavedFromImprovementInputIsNumberedListedAndHiddenOnceCompleted()
        {
            Person("Ann", "Executive", true);
            foreach (string subject in new[] { "Oil pump", "Guard rail" })
            {
                // Each event is saved from a fresh improvement input, and the numbering gives the
                // second one No 2.
                Form input = NewMaintenance();
                Field<TextBox>(input, "txtSubject").Text = subject;
                using (new DialogWatch())
                {
                    CallOn(input, "btnSave_Click", null, EventArgs.Empty);
                }
            }
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT No FROM tblDateKeeperEvents WHERE Event_Subject = 'Guard rail' AND Event_Type = 'Maintenance'")));
            // With the first event completed, the list counts 1 open event. Ticking Show Completed
            // makes it 2 without a refresh.
            Sql("UPDATE tblDateKeeperEvents SET Completed = 1 WHERE Event_Subject = 'Oil pump'");

            UserControl list = ShowMaintenanceList();
            Assert.Equal("1", Field<Label>(list, "lblRecordCount").Text);
            Field<CheckBox>(list, "cbShowCompleted").Checked = true;
            Assert.Equal("2", Field<Label>(list, "lblRecordCount").Text);
        }

        [Fact]
        public void ARecipientIsAddedOnceAndAFollowUpCopiesItIntoANewEventOpenedInEntryDetails()
        {
            int ann = Person("Ann", "Executive", true);
            Form input = NewMaintenance();
            Field<TextBox>(input, "txtSubject").Text = "Oil pump";
            // The same person is added twice. Only the second attempt shows "Recipient is already
            // in list!".
            foreach (bool again in new[] { false, true })
            {
                using (DialogWatch watch = Choosing("Select"))
                {
                    CallOn(input, "btnAddRecipient_Click", null, EventArgs.Empty);
                    Assert.Equal(again, watch.Closed.Any(w => w.Words.Contains("Recipient is already in list!")));
                }
            }
            using (new DialogWatch(f => "Yes"))
            {
                // "Yes" to the follow-up saves a copy with "FU: " before the subject, copies the
                // recipient into it and opens the new event in entry details.
                CallOn(input, "btnFollowUp_Click", null, EventArgs.Empty);
            }
            int followUp = Convert.ToInt32(Sql("SELECT Event_ID FROM tblDateKeeperEvents WHERE Event_Subject = 'FU: Oil pump'"));
            Assert.Equal(ann, Sql("SELECT Recipient FROM tblDateKeeperEvents_Recipients WHERE Event = @p0", followUp));
            // Exactly one frmEntryDetails must be open, showing the follow-up's id. It is
            // registered so Dispose closes it.
            Form entry = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "frmEntryDetails");
            opened.Add(entry);
            Assert.Equal(followUp.ToString(), Field<string>(entry, "eventID"));
        }

        [Fact]
        public void AttendeesCopiedToRecipientsCanBeRemovedAsRecipientsAlone()
        {
            int ann = Person("Ann", "Executive", true);
            Form input = NewMaintenance();
            Field<TextBox>(input, "txtSubject").Text = "Guard rail";
            using (Choosing("Select"))
            {
                // The attendee is picked with Select in the personnel search.
                CallOn(input, "btnAddPersonnelAttendee_Click", null, EventArgs.Empty);
            }
            CallOn(input, "copyPersonnelAttendeesToRecipients_Click", null, EventArgs.Empty);
            ListView recipients = Field<ListView>(input, "lvRecipients");
            // Copying leaves one recipient whose Tag is the person's id as a string.
            Assert.Equal(ann.ToString(), recipients.Items.Cast<ListViewItem>().Single().Tag);
            recipients.Items[0].Selected = true;
            // Deleting through the recipients list's menu removes only the recipient row, and the
            // attendee row stays in tblEventsPersonnelAttendees.
            CallOn(input, "deleteToolStripMenuItem2_Click", null, EventArgs.Empty);
            Assert.Empty(recipients.Items);
            // Convert.ToInt32 would throw on "NEW", so a numeric eventID shows that the new event
            // was saved on the way.
            int eventId = Convert.ToInt32(Field<string>(input, "eventID"));
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblDateKeeperEvents_Recipients WHERE Event = @p0", eventId)));
            Assert.Equal(ann, Sql("SELECT Attendee FROM tblEventsPersonnelAttendees WHERE Event = @p0", eventId));
        }

        [Fact]
        public void TheImprovementDetailsBoxFindsTheMisspeltWords()
        {
            Person("Ann", "Executive", true);
            Form input = (Form)New("NORNEREN.frmImprovementInput", "NEW", "Maintenance", DateTime.Now);
            opened.Add(input);
            SpellBox details = Field<SpellBox>(input, "txtDetails");
            // Of all the words, only "pmup" is reported; the contraction and the comma raise no
            // hits.
            details.Text = "Replace the leaking pmup seal, it's worn";
            Assert.Equal(new[] { "pmup" }, details.MisspeltWords);
        }

        [Fact]
        public void ANewTripStartsWhereTheLastOneEndedAndTheTripsAreTotalled()
        {
            Person("Ann", "Executive", true);
            Form entry = (Form)New("NORNEREN.frmEntryDetails", "NEW", "Appointment", DateTime.Now);
            opened.Add(entry);
            entry.Show();
            using (new DialogWatch(f =>
            {
                if (!f.Text.StartsWith("Trip ")) return null;
                // Trip windows are titled "Trip " followed by the trip number. Trip 1 ends at
                // Leeds and trip 2 at York, each 12.5 long.
                Field<TextBox>(f, "txtEndLocation").Text = f.Text.StartsWith("Trip 1 ") ? "Leeds" : "York";
                Field<TextBox>(f, "txtDistance").Text = "12.5";
                return "Save";
            }))
            {
                // Each call to button1_Click adds one trip through its own window.
                CallOn(entry, "button1_Click", null, EventArgs.Empty);
                CallOn(entry, "button1_Click", null, EventArgs.Empty);
            }
            ListView trips = Field<ListView>(entry, "lvTrips");
            // Each list row joins its first three sub-items and drops blanks. Trip 1 has no start
            // location, giving "1 Leeds"; trip 2 starts where trip 1 ended, giving "2 Leeds York".
            Assert.Equal(new[] { "1 Leeds", "2 Leeds York" }, trips.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(3).Select(c => c.Text).Where(t => t != ""))).ToArray());
            // The total distance is 12.5 + 12.5 = 25.
            Assert.Equal(25.0, double.Parse(Field<TextBox>(entry, "txtTotalDistance").Text));
        }

        [Fact]
        public void AnAlarmSetOnANewEventSavesItAndFallsDueBeforeTheStartUntilCleared()
        {
            Person("Ann", "Executive", true);
            Form entry = (Form)New("NORNEREN.frmEntryDetails", "NEW", "Appointment", DateTime.Now);
            opened.Add(entry);
            entry.Show();
            // The event starts at 10:00.
            Field<DateTimePicker>(entry, "dtpStartDate").Value = new DateTime(2026, 3, 2);
            Field<DateTimePicker>(entry, "dtpStartTime").Value = new DateTime(2026, 3, 2, 10, 0, 0);
            foreach (string button in new[] { "Set Alarm", "Clear Alarm" })
            {
                // The first pass presses Set Alarm and the second Clear Alarm.
                using (new DialogWatch(f => f.Text == "Alarm Options" ? button : null))
                {
                    CallOn(entry, "btnAlarmOptions_Click", null, EventArgs.Empty);
                }
                int eventId = Convert.ToInt32(Field<string>(entry, "eventID"));
                // On both passes the stored alarm time is 09:45, 15 minutes before the 10:00
                // start. Clearing leaves that row and only hides the active label.
                Assert.Equal(new DateTime(2026, 3, 2, 9, 45, 0), Sql("SELECT Alarm_Date_Time FROM tblDateKeeperAlarms WHERE Event_ID = @p0", eventId));
                Assert.Equal(button == "Set Alarm", Field<Label>(entry, "lblAlarmActive").Visible);
            }
        }

        [Fact]
        public void ACompanyAndAnAttendeeAddedToAnEventAreListedAndRemovedAgainFromTheirLists()
        {
            int ann = Person("Ann", "Executive", true);
            int alpha = Convert.ToInt32(Sql("INSERT INTO tblCompanies (Company_Name, Is_Customer, Account_Active) VALUES ('Alpha', 1, 1); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            Form entry = (Form)New("NORNEREN.frmEntryDetails", "NEW", "Appointment", DateTime.Now);
            opened.Add(entry);
            entry.Show();
            using (new DialogWatch(f =>
            {
                // The company search is handled by focusing its first row and calling its
                // double-click handler; the personnel search gets Select.
                if (f is frmSearchCompanies)
                {
                    DevExpress.XtraGrid.Views.Grid.GridView grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(f, "gridView1");
                    grid.FocusedRowHandle = 0;
                    CallOn(f, "gridView1_DoubleClick", null, EventArgs.Empty);
                }
                return f.Text == "Search Personnel" ? "Select" : null;
            }))
            {
                CallOn(entry, "btnAddCompany_Click", null, EventArgs.Empty);
                CallOn(entry, "btnAddPersonnelAttendee_Click", null, EventArgs.Empty);
            }
            int eventId = Convert.ToInt32(Field<string>(entry, "eventID"));
            Assert.Equal(alpha, Sql("SELECT Company FROM tblEventsCompanies WHERE Event = @p0", eventId));
            Assert.Equal(ann, Sql("SELECT Attendee FROM tblEventsPersonnelAttendees WHERE Event = @p0", eventId));

            // Each list holds one item, which is selected so its delete menu item has something to
            // act on.
            foreach (string list in new[] { "lvCompanies", "lvAttendees" })
            {
                ListView view = Field<ListView>(entry, list);
                Assert.Single(view.Items);
                view.Items[0].Selected = true;
            }
            // deleteToolStripMenuItem removes the company and deleteToolStripMenuItem1 the
            // attendee, from the lists and from the tables. The final query sums the rows of both
            // tables.
            CallOn(entry, "deleteToolStripMenuItem_Click", null, EventArgs.Empty);
            CallOn(entry, "deleteToolStripMenuItem1_Click", null, EventArgs.Empty);
            Assert.Empty(Field<ListView>(entry, "lvCompanies").Items);
            Assert.Empty(Field<ListView>(entry, "lvAttendees").Items);
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT (SELECT COUNT(*) FROM tblEventsCompanies) + (SELECT COUNT(*) FROM tblEventsPersonnelAttendees)")));
        }

        [Fact]
        public void AGroupChosenOnEntryDetailsBecomesTheEventsRecipients()
        {
            Person("Ann", "Executive", true);
            int bob = Person("Bob", "Manager");
            int cy = Person("Cy", "Manager");
            int group = Convert.ToInt32(Sql("INSERT INTO tblPersonnelGroups (Group_Name, Group_Description) VALUES ('Fitters', 'Shop fitters'); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            // The group has two members, bob and cy.
            Sql("INSERT INTO tblPersonnelGroups_Personnel (Personnel, Group_ID) VALUES (@p0, @p1), (@p2, @p1)", bob, group, cy);

            Form entry = (Form)New("NORNEREN.frmEntryDetails", "NEW", "Appointment", DateTime.Now);
            opened.Add(entry);
            entry.Show();
            using (new DialogWatch(f => f.Text == "Select Personnel Group" ? "Select" : null))
            {
                CallOn(entry, "btnAddGroupToRecipients_Click", null, EventArgs.Empty);
            }
            int eventId = Convert.ToInt32(Field<string>(entry, "eventID"));
            DataTable recipients = new DataTable();
            NORNEREN.CommonCode.Common.fillDataTable(recipients, "SELECT Recipient FROM tblDateKeeperEvents_Recipients WHERE Event = " + eventId + " ORDER BY Recipient");
            // Choosing the group adds each member as a recipient, read back ordered by id.
            Assert.Equal(new[] { bob, cy }, recipients.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["Recipient"])).ToArray());
        }

        [Fact]
        public void ALoneContactIsShownOnceTheListIsRefreshed()
        {
            Person("Ann", "Executive", true);
            // Only one contact exists, so a refresh shows it without a pick.
            Sql("INSERT INTO tblContacts (Fornames, Surname, Archived) VALUES ('Jo', 'Lone', 0)");
            Form screen = OpenFromMenu("directoryToolStripMenuItem", "contactsToolStripMenuItem");
            CallOn(screen, "btnRefresh_Click", screen, EventArgs.Empty);
            // Waits up to 3 s for the details to fill.
            Pump(() => Field<TextBox>(screen, "txtContactSurname").Text != "", 3000);
            Assert.Equal("Lone", Field<TextBox>(screen, "txtContactSurname").Text);
        }

        [Fact]
        public void APersonsDocumentIsListedAndItsEditedDescriptionStored()
        {
            int ann = Person("Ann", "Executive", true);
            Sql("INSERT INTO tblComDocuments (CCP, CCP_ID, Personnel_ID, Description, Created_By) VALUES ('Personnel', @p0, @p0, 'Contract', @p0)", ann);
            // A second document, held by a company, must not be listed on the person.
            Sql("INSERT INTO tblComDocuments (CCP, CCP_ID, Personnel_ID, Description) VALUES ('Company', 1, 1, 'Not hers')");
            using (Choosing("Select"))
            {
                Form screen = OpenPersonnel(null);
                Field<TabControl>(screen, "tcPersonnel").SelectedTab = Field<TabPage>(screen, "tpInternalCommunications");
                DataGridView grid = Field<DataGridView>(screen, "dgvDocuments");
                // The grid's new-row placeholder is skipped, and the description column keeps its
                // designer name dataGridViewTextBoxColumn24.
                Assert.Equal("Contract", grid.Rows.Cast<DataGridViewRow>().Single(r => !r.IsNewRow).Cells["dataGridViewTextBoxColumn24"].Value);
                grid.Rows[0].Cells["dataGridViewTextBoxColumn24"].Value = "Contract 2026";
                // Ending the edit stores the new description in tblComDocuments.
                CallOn(screen, "dgvDocuments_CellEndEdit", grid, new DataGridViewCellEventArgs(grid.Columns["dataGridViewTextBoxColumn24"].Index, 0));
            }
            Assert.Equal("Contract 2026", Sql("SELECT Description FROM tblComDocuments WHERE CCP = 'Personnel' AND Personnel_ID = @p0", ann));
        }

        [Fact]
        public void PrintingAnEventOpensTheEventDetailsReportSelectingThatEvent()
        {
            Person("Ann", "Executive", true);
            // A temporary folder with a file of the report's name is set as the Reports Path, so
            // printing finds the report there.
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "DO4-reports-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "CrystalReportEventDetails.rpt"), "report");
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Reports Path', @p0)", folder);
            Form entry = (Form)New("NORNEREN.frmEntryDetails", "NEW", "Appointment", DateTime.Now);
            opened.Add(entry);
            entry.Show();
            // saveEvent first gives the new event its id, which the selection formula needs.
            CallOn(entry, "saveEvent");
            string eventId = Field<string>(entry, "eventID");
            CrystalDecisions.CrystalReports.Engine.ReportDocument shown = null;
            using (new DialogWatch(f =>
            {
                // The viewer is caught as it appears, and its report source is kept for the
                // assertions.
                if (f is frmReportViewer) shown = (CrystalDecisions.CrystalReports.Engine.ReportDocument)((frmReportViewer)f).crystalReportViewer1.ReportSource;
                return null;
            }))
            {
                CallOn(entry, "btnPrint_Click", null, EventArgs.Empty);
            }
            Assert.EndsWith("CrystalReportEventDetails.rpt", shown.FileName);
            // The record selection formula limits the report to this event's id.
            Assert.Equal("{tblDateKeeperEvents.Event_ID} = " + eventId, shown.DataDefinition.RecordSelectionFormula);
        }

        [Fact]
        public void AWorkCentrePickedForAnEventIsShownWithItsDescriptionAndSaved()
        {
            Person("Ann", "Executive", true);
            Sql("INSERT INTO tblWorkCentres (WC_Code, Description) VALUES ('CUT', 'Cutting'), ('PAINT', 'Paint shop')");
            Form entry = (Form)New("NORNEREN.frmEntryDetails", "NEW", "Appointment", DateTime.Now);
            opened.Add(entry);
            entry.Show();
            using (new DialogWatch(f =>
            {
                if (f.Text != "Search Work Centres") return null;
                DataGridView grid = Field<DataGridView>(f, "dgvNominalAccounts");
                int row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["WC_Code"].Value) == "PAINT").Index;
                // The double-click on the PAINT row picks it and ends the search.
                CallOn(f, "dgvNominalAccounts_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, row));
                return null;
            }))
            {
                CallOn(entry, "btnWorkCentre_Click", null, EventArgs.Empty);
            }
            // The description is shown at once, and saving then stores the code.
            Assert.Equal("Paint shop", Field<TextBox>(entry, "txtWCDescription").Text);
            CallOn(entry, "saveEvent");
            Assert.Equal("PAINT", Sql("SELECT Work_Center FROM tblDateKeeperEvents WHERE Event_ID = @p0", Convert.ToInt32(Field<string>(entry, "eventID"))));
        }
        private Form OpenCompany()
        {
            // Any company search raised has its double-click handler called on its focused row, in
            // these tests the only company.
            using (new DialogWatch(f => { if (f is frmSearchCompanies) CallOn(f, "gridView1_DoubleClick", null, EventArgs.Empty); return null; }))
            {
                Form screen = OpenFromMenu("directoryToolStripMenuItem", "customersToolStripMenuItem");
                // Waits until the picked company is loaded into the screen.
                Pump(() => Field<TextBox>(screen, "txtCompanyName").Text != "");
                return screen;
            }
        }

        // Presses the company screen's delivery address button; inAddresses acts on the Addresses window that opens and
        // names the button to press there.
        private static void SelectDeliveryAddress(Form screen, Func<Form, string> inAddresses)
        {
            // Windows other than Addresses get null.
            using (new DialogWatch(f => f.Text == "Addresses" ? inAddresses(f) : null))
            {
                CallOn(screen, "btnSelectDeliveryAddress_Click", null, EventArgs.Empty);
            }
        }

        private static int Alpha()
        {
            // Full_Name is filled because a company without it is not saved on close.
            return Convert.ToInt32(Sql("INSERT INTO tblCompanies (Company_Name, Full_Name, Is_Customer, Is_Supplier, Account_Active) VALUES ('Alpha', 'Alpha Ltd', 1, 0, 1); SELECT CAST(SCOPE_IDENTITY() AS int)"));
        }

        // A supplier quality requirement ticked on the company is summarised at once and stored when the screen closes.
        [Fact]
        public void ASupplierQualityRequirementTickedIsSummarisedAndStoredOnClose()
        {
            Person("Ann", "Executive", true);
            int alpha = Alpha();
            Form screen = OpenCompany();
            // The all-work quality box holds its own Summary label and check boxes, read here by
            // name.
            object allWork = Field<object>(screen, "supplierQualityAllWork");
            Label summary = Field<Label>(allWork, "Summary");
            string before = summary.Text;
            Field<CheckBox>(allWork, "CertificateOfConformity").Checked = true;
            // Ticking refreshes the summary text at once.
            Assert.NotEqual(before, summary.Text);
            using (new DialogWatch())
            {
                screen.Close();
                Pump(() => screen.IsDisposed, 2000);
            }
            // It is stored on close with C_of_C_Required true and For_Company_ID 0, the all-work
            // case.
            Assert.Equal(new object[] { true, 0 }, new[] { "C_of_C_Required", "For_Company_ID" }.Select(c => Sql("SELECT " + c + " FROM tblSupplierQualityRequirements WHERE Company_ID = @p0", alpha)).ToArray());
        }

        // A quote double-clicked on the company's Quotes tab opens in the quotes screen.
        [Fact]
        public void AQuoteDoubleClickedOnTheCompanysQuotesTabOpensInTheQuotesScreen()
        {
            Person("Ann", "Executive", true);
            int quote = Convert.ToInt32(Sql("INSERT INTO tblQuoteHeaders (Quote_Company, QuoteTo_Type, QuoteTo_ID, DeliverTo_Type, DeliverTo_ID, Reference, Quote_Date, Return_By_Date, Currency, Quote_Authorised) "
                + "VALUES (@p0, 'Company', @p0, 'Company', @p0, 'R-1', @p1, @p1, 'GBP', 0); SELECT CAST(SCOPE_IDENTITY() AS int)", Alpha(), DateTime.Today));
            Sql("INSERT INTO tblQuoteDetails (Quote_ID, Line_No, Product_Code, Issue_Level, Description, Qty, Man_Qty, Unit_Price, Net_Price, Status) VALUES (@p0, 1, 'P1', 'A', 'Widget', 1, 1, 1, 1, '')", quote);
            Form screen = OpenCompany();
            Field<TabControl>(screen, "tcCompanies").SelectedTab = Field<TabPage>(screen, "tpQuotes");
            using (new DialogWatch())
            {
                // Double-clicking row 0 opens the quotes screen as a second MDI child, which is
                // waited for up to 5 s.
                CallOn(screen, "dgvQuotes_CellDoubleClick", null, new DataGridViewCellEventArgs(0, 0));
                Pump(() => shell.MdiChildren.Length > 1, 5000);
            }
            // The quotes screen shows the quote's number.
            Assert.Equal(quote.ToString(), Field<TextBox>(shell.MdiChildren.OfType<RalvimexCustomForms.frmQuotes>().Single(), "txtQuoteNo").Text);
        }

        // Add Reminder on a company opens a diary entry already linked to the company.
        [Fact]
        public void AReminderAddedOnACompanyIsADiaryEntryLinkedToTheCompany()
        {
            Person("Ann", "Executive", true);
            int alpha = Alpha();
            Form screen = OpenCompany();
            using (new DialogWatch())
            {
                // Add Reminder opens entry details as an MDI child with the company listed; the
                // event saved behind it is of type Reminder.
                CallOn(screen, "btnAddReminder_Click", null, EventArgs.Empty);
            }
            Form entry = shell.MdiChildren.Single(f => f.GetType().Name == "frmEntryDetails");
            Assert.Single(Field<ListView>(entry, "lvCompanies").Items);
            Assert.Equal("Reminder", Sql("SELECT e.Event_Type FROM tblEventsCompanies c JOIN tblDateKeeperEvents e ON e.Event_ID = c.Event WHERE c.Company = @p0", alpha));
        }

        // An invoice e-mail that is no address is pointed out when the box is left; a valid one is not.
        [Fact]
        public void AnInvoiceEmailThatIsNoAddressIsPointedOutOnLeavingTheBox()
        {
            Person("Ann", "Executive", true);
            Alpha();
            Form screen = OpenCompany();
            TextBox email = Field<TextBox>(screen, "txtInvoiceEmail");
            using (DialogWatch watch = new DialogWatch())
            {
                // An invalid address and then a valid one are typed, each followed by the Leave
                // handler.
                foreach (string typed in new[] { "accounts@alpha", "accounts@alpha.test" })
                {
                    email.Text = typed;
                    CallOn(screen, "txtInvoiceEmail_Leave", email, EventArgs.Empty);
                }
                // Single shows that only the first address raised a message.
                Assert.Contains("'accounts@alpha' is not a valid e-mail address.", Assert.Single(watch.Closed).Words);
            }
        }

        // The customer's nominal code and estimator picked on the accounting tabs are saved when the screen closes.
        [Fact]
        public void ANominalCodeAndEstimatorPickedForACustomerAreSavedOnClose()
        {
            int ann = Person("Ann", "Executive", true);
            Sql("INSERT INTO tblNominalAccounts (Nominal_ID, Description, Type) VALUES ('4000', 'Sales', 'S')");
            int alpha = Alpha();
            Form screen = OpenCompany();
            // Both lookups are answered with Select on their lists, and nominal 4000's description
            // shows at once.
            using (new DialogWatch(f => f.Text == "Search Personnel" || f.Text == "Nominal Accounts" ? "Select" : null))
            {
                CallOn(screen, "btnLookupCustomerNominalCode_Click", null, EventArgs.Empty);
                CallOn(screen, "btnLookupEstimator_Click", null, EventArgs.Empty);
                Assert.Equal("Sales", Field<TextBox>(screen, "txtCustomerNominalDescription").Text);
                screen.Close();
                Pump(() => screen.IsDisposed, 2000);
            }
            // The nominal code and the estimator's id are both stored when the screen closes.
            Assert.Equal(new object[] { "4000", ann }, new[] { "Default_Nominal_Sales_ID", "Our_Usual_Estimator_ID" }.Select(c => Sql("SELECT " + c + " FROM tblCompanies WHERE Company_ID = @p0", alpha)).ToArray());
        }

        // A new supplier approval number typed in is stored for the company and shown as its latest.
        [Fact]
        public void ANewSupplierApprovalNumberIsStoredAndShownAsTheLatest()
        {
            Person("Ann", "Executive", true);
            int alpha = Alpha();
            Form screen = OpenCompany();
            using (new DialogWatch(f =>
            {
                if (f.Text != "New Supplier Approval") return null;
                // The first text box, searching the window's controls and their direct children
                // with each parent before its children, gets the approval number.
                f.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>().Prepend(c)).OfType<TextBox>().First().Text = "ISO-42";
                return "OK";
            }))
            {
                CallOn(screen, "btnAddNewSupplierApproval_Click", null, EventArgs.Empty);
            }
            // The number is shown as the latest and stored for the company.
            Assert.Equal("ISO-42", Field<TextBox>(screen, "txtSupplierApprovalNo").Text);
            Assert.Equal("ISO-42", Sql("SELECT Approval_No FROM tblCompaniesSupplierISOApprovalDetails WHERE Company_ID = @p0", alpha));
        }

        // The references listed by each attachments window (frmAttachments) the screen opens.
        private static DialogWatch ListingAttachments(List<string> listed)
        {
            return new DialogWatch(f =>
            {
                // Each frmAttachments window adds one entry: its item texts joined by commas.
                if (f is frmAttachments) listed.Add(string.Join(",", ((frmAttachments)f).lvAttachments.Items.Cast<ListViewItem>().Select(i => i.Text)));
                return null;
            });
        }

        // The company's Attach Document and supplier ISO documents each list only their own attachments.
        [Fact]
        public void TheCompanysDocumentsAndItsIsoDocumentsAreListedApart()
        {
            Person("Ann", "Executive", true);
            int alpha = Alpha();
            // Two attachment references: the plain company one and the ISO one.
            Sql("INSERT INTO tblAttachments (Attachment_Reference, Attachment_Type, Attachment_Filename) VALUES (@p0, 'Company', 'terms.pdf'), (@p1, 'Company', 'iso.pdf')", "Company " + alpha, "Company " + alpha + " ISO Docs");
            Form screen = OpenCompany();
            List<string> listed = new List<string>();
            using (ListingAttachments(listed))
            {
                CallOn(screen, "btnCreateLetter_Click", null, EventArgs.Empty);
                CallOn(screen, "btnViewSupplierISODocuments_Click", null, EventArgs.Empty);
            }
            // The first handler listed only the plain reference, and the ISO button only the ISO
            // one.
            Assert.Equal(new[] { "Company " + alpha, "Company " + alpha + " ISO Docs" }, listed);
        }

        // A contact Jo Smith shown on Directory › Contacts.
        private Form OpenContact(out int jo)
        {
            // A contact is inserted and the contacts screen opened from the menu; after a refresh
            // the test waits until its surname shows.
            jo = Convert.ToInt32(Sql("INSERT INTO tblContacts (Fornames, Surname, Archived) VALUES ('Jo', 'Smith', 0); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            Form screen = OpenFromMenu("directoryToolStripMenuItem", "contactsToolStripMenuItem");
            CallOn(screen, "btnRefresh_Click", screen, EventArgs.Empty);
            Pump(() => Field<TextBox>(screen, "txtContactSurname").Text == "Smith", 3000);
            return screen;
        }

        // Each diary button on a contact opens a new diary entry of its type with the contact as attendee.
        [Fact]
        public void TheContactsDiaryButtonsOpenEntriesOfTheirTypeWithTheContactAsAttendee()
        {
            Person("Ann", "Executive", true);
            Form screen = OpenContact(out int jo);
            // The handler names are built from these words. The stored event type is
            // "Appointment", hence the Replace in the query below.
            string[] types = { "Reminder", "Apointment", "Phonecall", "Task" };
            using (new DialogWatch())
            {
                foreach (string type in types) CallOn(screen, "btnAdd" + type + "_Click", null, EventArgs.Empty);
            }
            // Every entry window lists one attendee.
            Assert.All(shell.MdiChildren.Where(f => f.GetType().Name == "frmEntryDetails"), f => Assert.Single(Field<ListView>(f, "lvAttendees").Items));
            // There is one event of each type with the contact as attendee.
            Assert.Equal(new object[] { 1, 1, 1, 1 }, types.Select(t => Sql("SELECT COUNT(*) FROM tblEventsCompaniesAttendees a JOIN tblDateKeeperEvents e ON e.Event_ID = a.Event " +
                "WHERE a.Attendee = @p0 AND e.Event_Type = @p1", jo, t.Replace("Apointment", "Appointment"))).ToArray());
        }

        // A contact's Attach Document lists the contact's attachments, and a sales order double-clicked opens.
        [Fact]
        public void AContactsAttachmentsAreListedAndItsSalesOrderOpensOnADoubleClick()
        {
            Person("Ann", "Executive", true);
            Form screen = OpenContact(out int jo);
            // Two attachments, of which only the contact's one should be listed.
            Sql("INSERT INTO tblAttachments (Attachment_Reference, Attachment_Type, Attachment_Filename) VALUES (@p0, 'Contact', 'card.pdf'), ('Company 1', 'Company', 'x.pdf')", "Contact " + jo);
            // A sales order invoiced and delivered to the contact, given one line below.
            int so = Convert.ToInt32(Sql("INSERT INTO tblSalesOrderHeaders (InvoiceTo_Type, InvoiceTo_ID, DeliverTo_Type, DeliverTo_ID, SO_Date, Reference, Currency, Conversion_Rate) VALUES ('Contact', @p0, 'Contact', @p0, @p1, 'R-1', 'GBP', 1); SELECT CAST(SCOPE_IDENTITY() AS int)", jo, DateTime.Today));
            Sql("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No) VALUES (@p0, 1)", so);
            List<string> listed = new List<string>();
            using (ListingAttachments(listed))
            {
                CallOn(screen, "btnAddContactAttachment_Click", null, EventArgs.Empty);
                // The sales orders tab is selected before its grid is double-clicked.
                Field<TabControl>(screen, "tabControl1").SelectedTab = Field<TabPage>(screen, "tabPage3");
                CallOn(screen, "dgvSalesOrders_CellDoubleClick", null, new DataGridViewCellEventArgs(0, 0));
            }
            Assert.Equal(new[] { "Contact " + jo }, listed);
            // The opened sales order screen's recordToLoad is the order's id.
            Assert.Equal(so, shell.MdiChildren.OfType<RalvimexCustomForms.frmSalesOrders>().Single().recordToLoad);
        }

        // Answers the communication dialogs: a new subject, new text, and Yes to deleting.
        private static DialogWatch AnsweringCommunications()
        {
            return new DialogWatch(f =>
            {
                // The first text box, one level deep. It is null when there is none but is used
                // only for the two named windows.
                TextBox box = f.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>().Prepend(c)).OfType<TextBox>().FirstOrDefault();
                if (f.Text == "Change Subject") box.Text = "Price list sent";
                if (f.Text == "Edit Communication") box.Text = "Sent the new list";
                // Titles ending "Communication" and "Change Subject" get OK; anything else, such
                // as the delete confirmation, gets Yes.
                return f.Text.EndsWith("Communication") || f.Text == "Change Subject" ? "OK" : "Yes";
            });
        }

        private static int Communication(int company, int contact, string type)
        {
            // Subject "Price query", content "Asked for prices", dated now; a 0 company or contact
            // is stored as given.
            return Convert.ToInt32(Sql("INSERT INTO tblCommunications (Related_Company, Related_Contact, Communication_Type, Communication_Subject, Communication_Content, Date_Added) " +
                "VALUES (@p0, @p1, @p2, 'Price query', 'Asked for prices', @p3); SELECT CAST(SCOPE_IDENTITY() AS int)", company, contact, type, DateTime.Now));
        }

        // On the company's communications a Comm-In double-clicked opens, Edit rewrites its text and Delete removes it.
        [Fact]
        public void ACompanyCommunicationOpensIsEditedAndDeletedFromItsTab()
        {
            Person("Ann", "Executive", true);
            int comm = Communication(Alpha(), 0, "Comm-In");
            Form screen = OpenCompany();
            Field<TabControl>(screen, "tcCompanies").SelectedTab = Field<TabPage>(screen, "tpCommunications");
            DataGridView grid = Field<DataGridView>(screen, "dgvCommunications");
            using (AnsweringCommunications())
            {
                // Double-clicking opens the communication in a frmCommIn MDI child showing its
                // subject.
                CallOn(screen, "dgvCommunications_CellDoubleClick", null, new DataGridViewCellEventArgs(0, 0));
                Assert.Equal("Price query", Field<TextBox>(shell.MdiChildren.OfType<frmMail.frmCommIn>().Single(), "txtSubject").Text);
                // The current cell is set before each menu action, so the action has a row to work
                // on.
                grid.CurrentCell = grid.Rows[0].Cells["Date_Added"];
                CallOn(screen, "editToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal("Sent the new list", Sql("SELECT Communication_Content FROM tblCommunications WHERE ID = @p0", comm));
                grid.CurrentCell = grid.Rows[0].Cells["Date_Added"];
                CallOn(screen, "deleteToolStripMenuItem_Click", null, EventArgs.Empty);
            }
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM tblCommunications"));
            // Deleting removes the row from the table and from the grid.
            Assert.Equal(0, grid.Rows.Count);
        }

        // On a contact's communications Change Subject stores the new subject and Delete Communication removes it.
        [Fact]
        public void AContactsCommunicationTakesANewSubjectAndIsDeleted()
        {
            Person("Ann", "Executive", true);
            Form screen = OpenContact(out int jo);
            int comm = Communication(0, jo, "Note");
            Field<TabControl>(screen, "tabControl1").SelectedTab = Field<TabPage>(screen, "tabPage2");
            DataGridView grid = Field<DataGridView>(screen, "dgvContactCommunications");
            // Setting CurrentCell to a hidden cell throws in WinForms, so the first visible cell
            // is used.
            grid.CurrentCell = grid.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            using (AnsweringCommunications())
            {
                CallOn(screen, "changeSubjectToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal("Price list sent", Sql("SELECT Communication_Subject FROM tblCommunications WHERE ID = @p0", comm));
                // The grid shows the new subject too.
                Assert.Equal("Price list sent", grid.Rows[0].Cells["Communication_Subject"].Value);
                grid.CurrentCell = grid.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                CallOn(screen, "deleteCommunicationToolStripMenuItem_Click", null, EventArgs.Empty);
            }
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM tblCommunications"));
        }

        // Send refuses a short title or description; with no issue service set up sending fails with its
        // reason and the dialog keeps what was typed.
        [Fact]
        public void RaisingAnIssueNeedsATitleAndDescriptionAndKeepsThemWhenSendingFails()
        {
            Form raise = new frmUtilities.frmRaiseIssue("frmQuotes");
            opened.Add(raise);
            raise.Show();
            using (DialogWatch watch = new DialogWatch())
            {
                // First the description is too short, then the title "Hang" is too short, and the
                // third pair passes both checks and fails only at sending.
                foreach (string[] typed in new[] { new[] { "Froze", "Froze" }, new[] { "Hang", "The quote screen froze" }, new[] { "Quote froze", "The quote screen froze" } })
                {
                    Field<TextBox>(raise, "txtTitle").Text = typed[0];
                    Field<TextBox>(raise, "txtDescription").Text = typed[1];
                    CallOn(raise, "Send", null, EventArgs.Empty);
                }
                Assert.Collection(watch.Closed, w => Assert.StartsWith("Describe what happened", w.Words),
                    w => Assert.StartsWith("Give it a short title", w.Words), w => Assert.StartsWith("It was not sent.", w.Words));
            }
            // The form stays open and keeps what was typed.
            Assert.False(raise.IsDisposed);
            Assert.Equal("Quote froze", Field<TextBox>(raise, "txtTitle").Text);
        }

        // Ann signed in, with concessions 1, 2 and 3 on orders 10, 20 and 21 listed by a concession search of its own.
        private Form ConcessionSearch(bool suspendDefaultSelection)
        {
            Person("Ann", "Executive", true);
            // Three concession headers, on orders 10, 20 and 21.
            Sql("INSERT INTO tblConcessionHeaders (SO_ID) VALUES (10), (20), (21)");
            // The bool goes to the search's own constructor.
            Form search = (Form)New("NORNEREN.frmSearchConcessions", suspendDefaultSelection);
            opened.Add(search);
            search.Show();
            return search;
        }

        // Concessions are listed newest first, a typed SO ID filters them, and a double-click hands back the No.
        [Fact]
        public void TheConcessionSearchListsNewestFirstFiltersOnTheOrderAndHandsBackThePick()
        {
            Form search = ConcessionSearch(false);
            DataGridView grid = Field<DataGridView>(search, "dgvFixedAssets");
            Func<int[]> listed = () => grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells["No"].Value)).ToArray();
            // Listed newest first: 3, 2, 1.
            Assert.Equal(new[] { 3, 2, 1 }, listed());
            EasySQLSearchControl.EasySQLSearchStringBuilder typed = Field<EasySQLSearchControl.EasySQLSearchStringBuilder>(search, "easySQLSearchStringBuilder1");
            typed.cmbColumnList.SelectedItem = "SO ID";
            // SO ID "2" keeps orders 20 and 21, that is concessions 3 and 2.
            typed.txtValue.Text = "2";
            CallOn(search, "btnRefresh_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { 3, 2 }, listed());
            // Row 1 is concession 2.
            CallOn(search, "dgvPersonnel_CellContentDoubleClick", grid, new DataGridViewCellEventArgs(0, 1));
            Assert.Equal(2, Field<int>(search, "CC_ID"));
        }

        // Enter on a list the filter left empty picks nothing and fails nothing; Enter on the last row, where the
        // grid does not move down, picks that row and not the one above.
        [Fact]
        public void TheConcessionSearchEnterPicksTheRowItIsPressedOn()
        {
            Form search = ConcessionSearch(true);
            DataGridView grid = Field<DataGridView>(search, "dgvFixedAssets");
            // Enter is raised through the grid's protected OnKeyDown and then OnKeyUp.
            Action enter = () => { foreach (string step in new[] { "OnKeyDown", "OnKeyUp" }) CallOn(grid, step, new KeyEventArgs(Keys.Return)); };
            EasySQLSearchControl.EasySQLSearchStringBuilder typed = Field<EasySQLSearchControl.EasySQLSearchStringBuilder>(search, "easySQLSearchStringBuilder1");
            typed.cmbColumnList.SelectedItem = "SO ID";
            // No order matches 9, so the list is empty.
            typed.txtValue.Text = "9";
            CallOn(search, "btnRefresh_Click", null, EventArgs.Empty);
            Assert.Equal(0, grid.Rows.Count);
            enter();
            // Enter on the empty list leaves the search open.
            Assert.False(search.IsDisposed);

            typed.txtValue.Text = "";
            CallOn(search, "btnRefresh_Click", null, EventArgs.Empty);
            // Row 2 is the last row, concession 1.
            grid.CurrentCell = grid.Rows[2].Cells["No"];
            enter();
            // The pick is the row Enter was pressed on.
            Assert.Equal(1, Field<int>(search, "CC_ID"));
        }

        // Only the imports of the asking screen are listed, and a double-click hands back the one picked.
        [Fact]
        public void TheImportSearchListsOnlyTheScreensImportsAndHandsBackThePick()
        {
            Person("Ann", "Executive", true);
            // Imports 1 and 3 belong to frmProducts.
            Sql("INSERT INTO tblImportHeaders (Import_Object_Type) VALUES ('frmProducts'), ('frmCompanies'), ('frmProducts')");
            using (DialogWatch watch = new DialogWatch())
            {
                Form search = (Form)New("NORNEREN.frmSearchImports", "frmProducts", false);
                opened.Add(search);
                search.Show();
                DataGridView grid = Field<DataGridView>(search, "dgvFixedAssets");
                // The ids are sorted so the check does not depend on grid order.
                Assert.Equal(new[] { 1, 3 }, grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells["Import_ID"].Value)).OrderBy(i => i).ToArray());
                int last = Convert.ToInt32(grid.Rows[1].Cells["Import_ID"].Value);
                // The second row's import is picked.
                CallOn(search, "dgvPersonnel_CellContentDoubleClick", grid, new DataGridViewCellEventArgs(0, 1));
                Assert.Equal(last, Field<int>(search, "record_ID"));
                // No message was raised.
                Assert.Empty(watch.Closed);
            }
        }

        // A new maintenance event in improvement input, shown as the maintenance list opens it.
        private Form NewMaintenance()
        {
            Form input = (Form)New("NORNEREN.frmImprovementInput", "NEW", "Maintenance", DateTime.Now);
            opened.Add(input);
            input.Show();
            return input;
        }

        // The maintenance list (ucMaintenaceList, hosted by no screen) on a form of its own, loaded.
        private UserControl ShowMaintenanceList()
        {
            Form host = new Form();
            opened.Add(host);
            // The list is built from its type name, placed on a plain Form and shown; the pump
            // lets it load.
            UserControl list = (UserControl)New("NORNEREN.DateKeeper.ucMaintenaceList");
            host.Controls.Add(list);
            host.Show();
            Pump(() => false, 300);
            return list;
        }

        // A maintenance event double-clicked in the list opens in improvement input; the saved edit is listed.
        [Fact]
        public void AMaintenanceEventEditedFromTheListIsListedWithTheEditOnceSaved()
        {
            Person("Ann", "Executive", true);
            Form input = NewMaintenance();
            Field<TextBox>(input, "txtSubject").Text = "Oil pump";
            using (new DialogWatch())
            {
                CallOn(input, "btnSave_Click", null, EventArgs.Empty);
            }
            UserControl list = ShowMaintenanceList();
            DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(list, "gridView1");
            view.FocusedRowHandle = 0;
            using (new DialogWatch(f =>
            {
                if (f.GetType().Name != "frmImprovementInput") return null;
                Field<TextBox>(f, "txtSubject").Text = "Oil pump seal";
                return "Save";
            }))
            {
                // Double-clicking opens improvement input on the focused row, where the watch
                // edits the subject and saves; the grid then shows the edit.
                CallOn(list, "gridView1_DoubleClick", null, EventArgs.Empty);
            }
            Assert.Equal("Oil pump seal", view.GetRowCellValue(0, "Event_Subject"));
        }

        // A site visit to Alpha with contact Jo as attendee and one trip, opened in entry details: { visit, Alpha, Jo }.
        private int[] SiteVisit(out Form entry)
        {
            Person("Ann", "Executive", true);
            int alpha = Alpha();
            int jo = Convert.ToInt32(Sql("INSERT INTO tblContacts (Fornames, Surname, Archived) VALUES ('Jo', 'Smith', 0); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            // Owner 1, with start and end both today.
            int visit = Convert.ToInt32(Sql("INSERT INTO tblDateKeeperEvents (Owner_ID, [Date], Event_Type, Event_Subject, Start_Time, End_Time) VALUES (1, @p0, 'Visit', 'Site visit', @p0, @p0); SELECT CAST(SCOPE_IDENTITY() AS int)", DateTime.Today));
            // Links the company, the contact attendee and one 12.5 trip to Leeds in one batch.
            Sql("INSERT INTO tblEventsCompanies (Company, Event) VALUES (@p0, @p1); INSERT INTO tblEventsCompaniesAttendees (Attendee, Event) VALUES (@p2, @p1); " +
                "INSERT INTO tblEventsTravelDetails (Event_ID, Trip_No, End_Location, Distance) VALUES (@p1, 1, 'Leeds', 12.5)", alpha, visit, jo);
            // These global settings rename the owner and location labels.
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Replace App Owner Text With', 'Engineer'), ('Replace App Location Text With', 'Site')");
            entry = (Form)New("NORNEREN.frmEntryDetails", visit.ToString(), "", DateTime.Now);
            opened.Add(entry);
            using (DialogWatch watch = new DialogWatch())
            {
                entry.Show();
                // Showing the saved event raised no messages.
                Assert.Empty(watch.Closed);
            }
            return new[] { visit, alpha, jo };
        }

        // A saved event opens with its companies, contact attendees and trips listed, and the owner and
        // location labels named as the global settings say.
        [Fact]
        public void ASavedEventOpensWithItsListsAndTheRenamedOwnerAndLocationLabels()
        {
            SiteVisit(out Form entry);
            Assert.Equal("Site visit", Field<TextBox>(entry, "txtSubject").Text);
            Assert.Equal(new[] { 1, 1, 1 }, new[] { "lvCompanies", "lvAttendees", "lvTrips" }.Select(n => Field<ListView>(entry, n).Items.Count).ToArray());
            // lblOwner and lblWC take the renamed texts.
            Assert.Equal(new[] { "Engineer", "Site" }, new[] { "lblOwner", "lblWC" }.Select(n => Field<Label>(entry, n).Text).ToArray());
        }

        // A follow-up copies the event with its company and contact attendee into a new event shown in a new window.
        [Fact]
        public void AFollowUpCopiesTheEventWithItsCompanyAndAttendeeIntoANewEventInANewWindow()
        {
            int[] visit = SiteVisit(out Form entry);
            using (new DialogWatch(f => "Yes"))
            {
                // "Yes" to the follow-up copies the event with its company and contact attendee.
                CallOn(entry, "btnFollowUp_Click", null, EventArgs.Empty);
            }
            int followUp = Convert.ToInt32(Sql("SELECT Event_ID FROM tblDateKeeperEvents WHERE Event_Subject = 'FU: Site visit'"));
            Assert.Equal(visit[1], Sql("SELECT Company FROM tblEventsCompanies WHERE Event = @p0", followUp));
            Assert.Equal(visit[2], Sql("SELECT Attendee FROM tblEventsCompaniesAttendees WHERE Event = @p0", followUp));
            // Single finds one open frmEntryDetails, and it shows the follow-up's id.
            Form shown = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "frmEntryDetails");
            opened.Add(shown);
            Assert.Equal(followUp.ToString(), Field<string>(shown, "eventID"));
        }

        // Saving an unchanged report is a cancel; a changed one goes to the issue service, which is not set up
        // here, so the dialog says it could not be saved and stays open.
        [Fact]
        public void EditingAReportCancelsWhenNothingChangedAndStaysOpenWhenSavingFails()
        {
            Func<Form> open = () =>
            {
                Form edit = new frmUtilities.frmEditIssue(12, "Quote froze", "The quote screen froze", false);
                opened.Add(edit);
                edit.Show();
                return edit;
            };
            Form unchanged = open();
            CallOn(unchanged, "Save", null, EventArgs.Empty);
            // An unchanged save sets DialogResult to Cancel.
            Assert.Equal(DialogResult.Cancel, unchanged.DialogResult);
            Form changed = open();
            Field<TextBox>(changed, "txtDescription").Text = "The quote screen froze on saving";
            using (DialogWatch watch = new DialogWatch())
            {
                CallOn(changed, "Save", null, EventArgs.Empty);
                // The changed save fails with one message, and the form stays open.
                Assert.StartsWith("That could not be saved.", Assert.Single(watch.Closed).Words);
            }
            Assert.False(changed.IsDisposed);
        }

        // An alarm set on a new improvement saves the event first and is shown as active.
        [Fact]
        public void AnAlarmSetOnANewImprovementSavesItFirstAndShowsItActive()
        {
            Person("Ann", "Executive", true);
            Form input = NewMaintenance();
            using (DialogWatch watch = new DialogWatch(f => f.Text == "Alarm Options" ? "Set Alarm" : null))
            {
                // Set Alarm on a new improvement saves it with a message, stores an alarm row and
                // shows the active label.
                CallOn(input, "btnAlarmOptions_Click", null, EventArgs.Empty);
                Assert.Contains(watch.Closed, w => w.Words.StartsWith("As you have added an alarm, this event has been automatically saved"));
            }
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblDateKeeperAlarms WHERE Event_ID = @p0", Convert.ToInt32(Field<string>(input, "eventID")))));
            Assert.True(Field<Label>(input, "lblAlarmActive").Visible);
        }

        // Without the WebView2 runtime (as under Mono) Help › User Guide and Walkthroughs open with a
        // message in place of their pages.
        [Fact]
        public void TheGuideAndWalkthroughsSayTheyNeedTheWebViewRuntimeWhereItIsMissing()
        {
            Person("Ann", "Executive", true);
            shell = new frmShell();
            shell.Show();
            ToolStripMenuItem help = (ToolStripMenuItem)shell.MainMenuStrip.Items["helpToolStripMenuItem"];
            foreach (string item in new[] { "userGuideToolStripMenuItem", "walkthroughsToolStripMenuItem" })
            {
                ((ToolStripMenuItem)help.DropDownItems[item]).PerformClick();
            }
            // The windows the shell owns are registered for Dispose.
            opened.AddRange(shell.OwnedForms);
            Func<int> saying = () => shell.OwnedForms.Count(f => f.Controls.OfType<Label>().Any(l => l.Text.Contains("the Microsoft Edge WebView2 Runtime, which is not")));
            // Waits until both windows show the runtime message.
            Pump(() => saying() == 2, 3000);
            Assert.Equal(2, saying());
        }

        // For LanviVio (and EvvoRix) saving an event dated off its linked sales order's required date warns.
        [Fact]
        public void ForLanviVioSavingAnEventOffItsSalesOrdersRequiredDateWarns()
        {
            Person("Ann", "Executive", true);
            // A line on order 7 is required 7 days ahead.
            int line = Convert.ToInt32(Sql("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No) VALUES (7, 1); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            Sql("INSERT INTO tblSalesOrderRequiredDeliveries (SOD_ID, Date_Required) VALUES (@p0, @p1)", line, DateTime.Today.AddDays(7));
            Form entry = (Form)New("NORNEREN.frmEntryDetails", "NEW", "Appointment", DateTime.Now);
            opened.Add(entry);
            entry.Show();
            // The event, dated now, is saved and then linked to order 7.
            CallOn(entry, "saveEvent");
            Sql("INSERT INTO tblEvents_SalesOrders (SO_ID, Event) VALUES (7, @p0)", Convert.ToInt32(Field<string>(entry, "eventID")));
            string company = frmShell.companyDBName;
            // companyDBName is set for this check and restored in finally.
            frmShell.companyDBName = "LanviVio";
            try
            {
                using (DialogWatch watch = new DialogWatch())
                {
                    CallOn(entry, "btnSave_Click", null, EventArgs.Empty);
                    // The warning appears because the event date differs from the required date.
                    Assert.Contains(watch.Closed, w => w.Words.StartsWith("WARNING: Date of event does not match"));
                }
            }
            finally
            {
                frmShell.companyDBName = company;
            }
        }
    }
}
