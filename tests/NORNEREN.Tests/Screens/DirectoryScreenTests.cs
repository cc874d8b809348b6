// Screens of the Directory and Bespoke menus, opened from the shell's menus on a company database:
// speed dial, copy contacts to another company database, wedding-enquiry conversion and the
// contact imports (text files and Paradox through OleDb/Jet; Mono has no OleDb, so only the checks before it and the
// Paradox rows' import are reached here).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Xpo;
using NORNEREN.Properties;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    /// <summary>
    /// Drives the Directory and Bespoke screens through the real shell against the fixture's SQL
    /// Server. Each test seeds rows, opens a screen by clicking the shell's menu item, reaches the
    /// screen's private controls by reflection and clicks its buttons, then checks both what the
    /// screen shows and what reached the database. DialogWatch answers the dialogs the screens
    /// raise and records their text, so tests can assert on it. The constructor points the shell at
    /// the fixture and makes a scratch folder; Dispose closes the shell, deletes the folder and
    /// writes back the connection string and server setting that the tests change. The Database
    /// collection makes xUnit run these tests one at a time with any other class in that
    /// collection, since they share the server.
    /// </summary>
    [Collection("Database")]
    public class DirectoryScreenTests : IDisposable
    {
        /// <summary>
        /// Supplies the port and a connection string per database name; the copy and wedding tests
        /// use it to reach databases other than the company one.
        /// </summary>
        private readonly SqlServerFixture server;
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the connection string
        /// from before NewCompany runs; Dispose puts it back.
        /// </summary>
        private readonly string saved = XpoDefault.ConnectionString;
        /// <summary>
        /// Captured before WeddingDatabase overwrites the setting, so Dispose can restore it.
        /// </summary>
        private readonly string savedServer = Settings.Default.SQL_Server_Address;
        /// <summary>
        /// A new Guid per instance, and xUnit builds a new instance for every test, so files
        /// written by one test never meet another's; Dispose deletes the folder with its contents.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "norneren-import-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Set by Open; Dispose closes whatever shell the test opened.
        /// </summary>
        private frmShell shell;

        public DirectoryScreenTests(SqlServerFixture server)
        {
            this.server = server;
            // Runs before every test; the row counts asserted below start from only the rows each
            // test inserts itself.
            NewCompany(server, 1);
            // "host,port" is SQL Server's form for naming a TCP port, so the shell and its screens
            // reach the fixture's instance.
            frmShell.SQL_Server_Address = "127.0.0.1," + server.Port;
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // Stays null if the test failed before opening a screen.
            if (shell != null)
            {
                shell.Dispose();
            }
            // Recursive, so the CSV and text files the import tests wrote go with the folder.
            Directory.Delete(folder, true);
            Settings.Default.SQL_Server_Address = savedServer;
            XpoDefault.ConnectionString = saved;
        }

        // Opens the screen the way the shell's menu item does and lets it load.
        private T Open<T>(string menu, string item) where T : Form
        {
            // One shell per call; the field keeps it so Dispose can close it and its MDI child.
            shell = new frmShell();
            shell.Show();
            ((ToolStripMenuItem)((ToolStripMenuItem)shell.MainMenuStrip.Items[menu]).DropDownItems[item]).PerformClick();
            // Gives the menu handler time to create and load the child form, and lets any messages
            // it queued run, before MdiChildren is read.
            Pump(300);
            // Single throws unless the click opened exactly one MDI child, so a menu item that
            // opens nothing fails here.
            return (T)shell.MdiChildren.Single();
        }

        /// <summary>
        /// Runs the message loop for the given time; DoEvents handles queued window messages and
        /// the 20 ms sleep keeps it from spinning, so 300 ms gives about 15 passes.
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

        /// <summary>
        /// GetField with NonPublic finds only private fields declared on the screen's own type; an
        /// unknown name returns null and GetValue then throws, and a wrong T fails the cast.
        /// </summary>
        private static T Field<T>(object screen, string name)
        {
            return (T)screen.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
        }

        /// <summary>
        /// Each call opens its own connection through the adapter, so the same helper reads the
        /// company, target and enquiry databases.
        /// </summary>
        private static DataTable Rows(string connectionString, string sql)
        {
            DataTable table = new DataTable();
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlDataAdapter adapter = new SqlDataAdapter(sql, connection))
            {
                adapter.Fill(table);
            }
            return table;
        }

        /// <summary>
        /// Convert.ToString turns DBNull and null into "", so an expected "" matches both a NULL
        /// and an empty string; bit columns come back as "True" or "False".
        /// </summary>
        private static string[] Column(DataTable table, string column)
        {
            return table.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[column])).ToArray();
        }

        // ------------------------------------------------------------------ speed dial

        // A company with one number, starred by the person at the position given; returns the Method_ID.
        private static int Starred(int person, int position, string company, string type, string number, string department = null, string extension = null)
        {
            // A new company row on every call, even for a repeated name; SCOPE_IDENTITY returns
            // the key just inserted.
            int companyId = Convert.ToInt32(Sql("INSERT INTO tblCompanies (Company_Name) VALUES (@p0); SELECT CAST(SCOPE_IDENTITY() AS int)", company));
            int method = Convert.ToInt32(Sql("INSERT INTO tblCompanyCommunicationMethods (Company_ID, Comm_Type, Comm_Value, Contact_Department, Extension) VALUES (@p0, @p1, @p2, @p3, @p4); "
                + "SELECT CAST(SCOPE_IDENTITY() AS int)", companyId, type, number, department, extension));
            // Person 1 is the user the screen shows (Order filters on Personnel_ID 1); rows for
            // person 2 check that other people's favourites stay out of the grid.
            Sql("INSERT INTO tblSpeedDialFavourites (Personnel_ID, Method_ID, Sort_Order) VALUES (@p0, @p1, @p2)", person, method, position);
            return method;
        }

        /// <summary>
        /// Joins the five visible columns with "/" per row; a null extension becomes "", so Beta's
        /// row ends in "/" as in "Beta Plastics/Jo/Mobile/07700 900123/".
        /// </summary>
        private static string[] Shown(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("/", new[] { "Company", "Contact / Department", "Type", "Number", "Extension" }
                .Select(c => Convert.ToString(r.Cells[c].Value)))).ToArray();
        }

        /// <summary>
        /// Reads the order from the database rather than the grid, so moves and removals are
        /// checked on what was saved.
        /// </summary>
        private static string[] Order()
        {
            return Column(Rows(XpoDefault.ConnectionString, "SELECT c.Company_Name FROM tblSpeedDialFavourites f JOIN tblCompanyCommunicationMethods m ON m.Method_ID = f.Method_ID "
                + "JOIN tblCompanies c ON c.Company_ID = m.Company_ID WHERE f.Personnel_ID = 1 ORDER BY f.Sort_Order"), "Company_Name");
        }

        /// <summary>
        /// Positions 2 then 1 are inserted for person 1, so the grid must sort by Sort_Order and
        /// not by insert order; the first row must be current, leaving Up disabled and Down
        /// enabled.
        /// </summary>
        [Fact]
        public void SpeedDialShowsTheUsersOwnNumbersInTheirOrderWithCloseRightmost()
        {
            Starred(1, 2, "Beta Plastics", "Mobile", "07700 900123", "Jo");
            Starred(1, 1, "Alpha Metals", "Telephone", "0113 496 0000", "Sales", "12");
            Starred(2, 1, "Other Person's", "Telephone", "0113 111 1111");
            var screen = Open<frmDirectory.frmSpeedDial>("directoryToolStripMenuItem", "speedDialToolStripMenuItem");
            DataGridView grid = Field<DataGridView>(screen, "grid");

            Assert.Equal(new[] { "Alpha Metals/Sales/Telephone/0113 496 0000/12", "Beta Plastics/Jo/Mobile/07700 900123/" }, Shown(grid));
            Assert.False(grid.Columns["Method_ID"].Visible);
            Assert.Equal(0, grid.CurrentRow.Index);
            Assert.False(Field<Button>(screen, "up").Enabled);
            Assert.True(Field<Button>(screen, "down").Enabled);
            Assert.False(Field<Label>(screen, "empty").Visible);
            // Cast<Button> throws on any control that is not a Button, so this line also requires
            // the panel to hold only buttons.
            Button close = Field<Button>(screen, "remove").Parent.Controls.Cast<Button>().Single(b => b.Text == "Close");
            // Sorting by Left gives the buttons from left to right, which puts Close rightmost.
            Assert.Equal(new[] { "Call", "▲", "▼", "Remove", "Close" }, close.Parent.Controls.Cast<Button>().OrderBy(b => b.Left).Select(b => b.Text).ToArray());
            // The grid ends where the button panel begins, so the panel hides none of its rows.
            Assert.Equal(close.Parent.Top, grid.Bottom);
        }

        /// <summary>
        /// Traced: moving row 1 (Beta) up gives Beta, Alpha, Gamma, with Beta still chosen at index
        /// 0 and Up disabled; moving row 1 (now Alpha) down twice over gives Beta, Gamma, Alpha,
        /// with Alpha at index 2 and Down disabled.
        /// </summary>
        [Fact]
        public void UpAndDownMoveTheChosenNumberForThisUserAndKeepItChosen()
        {
            Starred(1, 1, "Alpha Metals", "Telephone", "0113 496 0000");
            Starred(1, 2, "Beta Plastics", "Telephone", "0113 496 0001");
            Starred(1, 3, "Gamma Tools", "Telephone", "0113 496 0002");
            var screen = Open<frmDirectory.frmSpeedDial>("directoryToolStripMenuItem", "speedDialToolStripMenuItem");
            DataGridView grid = Field<DataGridView>(screen, "grid");

            // Setting CurrentCell picks the row the buttons act on.
            grid.CurrentCell = grid.Rows[1].Cells["Company"];
            Field<Button>(screen, "up").PerformClick();
            Assert.Equal(new[] { "Beta Plastics", "Alpha Metals", "Gamma Tools" }, Order());
            Assert.Equal("Beta Plastics", grid.CurrentRow.Cells["Company"].Value);
            Assert.Equal(0, grid.CurrentRow.Index);
            Assert.False(Field<Button>(screen, "up").Enabled);

            grid.CurrentCell = grid.Rows[1].Cells["Company"];
            Field<Button>(screen, "down").PerformClick();
            Assert.Equal(new[] { "Beta Plastics", "Gamma Tools", "Alpha Metals" }, Order());
            Assert.Equal(2, grid.CurrentRow.Index);
            Assert.False(Field<Button>(screen, "down").Enabled);
        }

        [Fact]
        public void RemoveAsksFirstAndTakesTheNumberOffOnlyOnYes()
        {
            Starred(1, 1, "Alpha Metals", "Telephone", "0113 496 0000");
            var screen = Open<frmDirectory.frmSpeedDial>("directoryToolStripMenuItem", "speedDialToolStripMenuItem");
            Button remove = Field<Button>(screen, "remove");
            // The lambda captures this variable, so changing it between clicks changes the answer
            // given to the next dialog.
            string answer = "No";
            using (var watch = new DialogWatch(f => answer))
            {
                remove.PerformClick();
                // Exactly one dialog has closed so far, the confirmation, and the No answer left
                // the favourite in place.
                Assert.StartsWith("Take Alpha Metals off your speed dial?", watch.Closed.Single().Words);
                Assert.Equal(new[] { "Alpha Metals" }, Order());

                answer = "Yes";
                remove.PerformClick();
                Assert.Empty(Order());
                // The number itself stays with its company.
                Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblCompanyCommunicationMethods")));
            }
            // Once the last favourite is gone, the empty label replaces the grid and Remove is
            // disabled.
            Assert.True(Field<Label>(screen, "empty").Visible);
            Assert.False(Field<DataGridView>(screen, "grid").Visible);
            Assert.False(remove.Enabled);
        }

        /// <summary>
        /// "12" has too few digits, so Call must say so in a dialog; the blank number on row 1 must
        /// raise no dialog at all.
        /// </summary>
        [Fact]
        public void CallRefusesANumberWithNothingToDialAndIgnoresABlankOne()
        {
            Starred(1, 1, "Alpha Metals", "Telephone", "12");
            Starred(1, 2, "Beta Plastics", "Telephone", " ");
            var screen = Open<frmDirectory.frmSpeedDial>("directoryToolStripMenuItem", "speedDialToolStripMenuItem");
            DataGridView grid = Field<DataGridView>(screen, "grid");
            using (var watch = new DialogWatch())
            {
                Field<Button>(screen, "call").PerformClick();
                Assert.StartsWith("\"12\" does not have a telephone number in it that can be dialled", watch.Closed.Single().Words);

                grid.CurrentCell = grid.Rows[1].Cells["Company"];
                Field<Button>(screen, "call").PerformClick();
                // Gives any dialog from the second click time to appear before the count is
                // checked.
                Pump(400);
                Assert.Single(watch.Closed);
            }
        }

        // ------------------------------------------------------------------ copy contacts to another company

        // The shell's company list: this company first, then the target database.
        private string Target(bool withSchema = true)
        {
            // A random suffix gives each test its own target database on the shared server.
            string name = "Target_" + Guid.NewGuid().ToString("N").Substring(0, 10);
            string target = server.ConnectionString(name);
            // Without the schema the target has no tblContacts, so every insert into it fails; the
            // error-reporting test relies on this.
            if (withSchema)
            {
                SchemaLoader.Run(target, SchemaLoader.CompanyScript);
            }
            DataTable list = new DataTable();
            foreach (string column in new[] { "Company_Name", "Company_DB_Name", "Company_DB_Username", "Company_DB_Password", "SQL_Server_Address", "SQL_Mode" })
            {
                list.Columns.Add(column);
            }
            // Row 0 is the source, its database name taken from the current connection string; row
            // 1's password is the one the logon dialog must mask.
            list.Rows.Add("Source Co", new SqlConnectionStringBuilder(XpoDefault.ConnectionString).InitialCatalog, "sa", "x", "", "MSSQL");
            list.Rows.Add("Target Co", name, "sa", "secret9", "", "MSSQL");
            // Static shell state the copy screen reads; CopyScreen then picks row 1, Target Co.
            frmShell.companyLists = list;
            frmShell.companyName = "Source Co";
            // One full contact whose surname has an apostrophe (doubled inside the SQL literal)
            // and one mostly NULL, to check quoting and the values NULLs become in the copy.
            Sql("INSERT INTO tblContacts (Title, Fornames, Surname, Notes, Tel_Number_Work, Default_Buyer, Discount) VALUES ('Mr', 'Sean', 'O''Neil', 'likes tea', '0113 1', 1, 2.5), (NULL, 'Ann', 'Smith', NULL, NULL, NULL, NULL)");
            return target;
        }

        private frmDirectory.frmCopyContactsToOtherCompanyDB CopyScreen()
        {
            var screen = Open<frmDirectory.frmCopyContactsToOtherCompanyDB>("directoryToolStripMenuItem", "copyContactsToOtherCompanyDBToolStripMenuItem");
            Field<ComboBox>(screen, "cmbCompanies").SelectedIndex = 1;
            return screen;
        }

        /// <summary>
        /// The logon dialog must show the target's user and catalog with the password masked; the
        /// copies get Notes prefixed with "Converted from Source Co. ", NULL title, flag and
        /// discount become "", False and 0, and the source keeps both rows.
        /// </summary>
        [Fact]
        public void CopyPutsEveryContactIntoTheChosenCompanysDatabaseAfterShowingTheLogon()
        {
            string target = Target();
            var screen = CopyScreen();
            using (var watch = new DialogWatch(f => "OK"))
            {
                Field<Button>(screen, "btCopy").PerformClick();
                string shown = watch.Closed.Single().Words;
                Assert.Contains("user id=sa; password=*****; initial catalog='" + new SqlConnectionStringBuilder(target).InitialCatalog + "'", shown);
                Assert.DoesNotContain("secret9", shown);
            }
            DataTable copied = Rows(target, "SELECT * FROM tblContacts ORDER BY Contact_ID");
            Assert.Equal(new[] { "O'Neil", "Smith" }, Column(copied, "Surname"));
            Assert.Equal(new[] { "Mr", "" }, Column(copied, "Title"));
            Assert.Equal(new[] { "Converted from Source Co. likes tea", "Converted from Source Co. " }, Column(copied, "Notes"));
            Assert.Equal(new[] { "True", "False" }, Column(copied, "Default_Buyer"));
            Assert.Equal(new[] { "2.5", "0" }, Column(copied, "Discount"));
            Assert.Equal("2 contacts records found...." + Environment.NewLine + "..Done.", Field<TextBox>(screen, "txtOutput").Text);
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblContacts")));
        }

        /// <summary>
        /// Cancel at the logon must leave the target empty and the output box untouched.
        /// </summary>
        [Fact]
        public void CancellingTheLogonCopiesNothing()
        {
            string target = Target();
            var screen = CopyScreen();
            using (new DialogWatch(f => "Cancel"))
            {
                Field<Button>(screen, "btCopy").PerformClick();
            }
            Assert.Equal(0, Rows(target, "SELECT * FROM tblContacts").Rows.Count);
            Assert.Equal("", Field<TextBox>(screen, "txtOutput").Text);
        }

        /// <summary>
        /// The target has no tblContacts, so both contacts fail to be written.
        /// </summary>
        [Fact]
        public void EachContactThatCannotBeWrittenIsReportedOnItsOwnLineAndTheRestCarryOn()
        {
            string target = Target(withSchema: false);
            // Captures the exact SqlException text the missing table gives, since the screen must
            // write that same text for each failed contact.
            string message = Assert.Throws<SqlException>(() => Rows(target, "SELECT * FROM tblContacts")).Message;
            var screen = CopyScreen();
            using (new DialogWatch(f => "OK"))
            {
                Field<Button>(screen, "btCopy").PerformClick();
            }
            string n = Environment.NewLine;
            // Expected shape: the count line, then for each contact a blank line, the message and
            // a line break, then "Done." without the two leading dots a clean run shows.
            Assert.Equal("2 contacts records found...." + n + n + message + n + n + message + n + "Done.", Field<TextBox>(screen, "txtOutput").Text);
        }

        // ------------------------------------------------------------------ wedding enquiries

        private const string Enquiries = "RegisterInterestDB";

        // The enquiry database on the server Settings names, with three enquiries, one already converted.
        private string WeddingDatabase(bool withTable = true)
        {
            // The enquiry screen reaches its database through Settings, so the fixture's address
            // is copied there; Dispose restores the saved value.
            Settings.Default.SQL_Server_Address = frmShell.SQL_Server_Address;
            // The database name is fixed and shared by every test, so the table is dropped and
            // rebuilt each time instead of relying on a new database.
            string db = server.ConnectionString(Enquiries);
            using (SqlConnection connection = new SqlConnection(db))
            using (SqlCommand command = new SqlCommand("IF OBJECT_ID('tblContacts') IS NOT NULL DROP TABLE tblContacts", connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
                // Without the table the enquiry list cannot be read, for the test that expects
                // nothing converted.
                if (withTable)
                {
                    command.CommandText = "CREATE TABLE tblContacts (ID int IDENTITY(1,1) PRIMARY KEY, Title nvarchar(50), Forename nvarchar(100), Surname nvarchar(100), [Date] datetime, "
                        + "Mobile_No nvarchar(50), Email_Address nvarchar(100), Wedding_Date datetime, Cars_Needed int, Potential_Cars nvarchar(100), ISB bit, Notes nvarchar(max), Converted bit)";
                    command.ExecuteNonQuery();
                    // Jane is complete, Tom has an empty title and NULL details, and Old is
                    // already Converted, so only two rows should be taken.
                    command.CommandText = "INSERT INTO tblContacts (Title, Forename, Surname, [Date], Mobile_No, Email_Address, Wedding_Date, Cars_Needed, Potential_Cars, ISB, Notes, Converted) VALUES "
                        + "('Mrs', 'Jane', 'Bride', '2024-03-01', '07700 1', 'jane@w.com', '2025-06-14', 2, 'Rolls, Bentley', 1, 'call after 6', 0), "
                        + "('', 'Tom', 'Groom', '2024-03-02', NULL, NULL, '2025-07-01', NULL, NULL, 0, NULL, 0), "
                        + "('Mr', 'Old', 'Done', '2024-01-01', NULL, NULL, '2024-02-02', 1, NULL, 0, NULL, 1)";
                    command.ExecuteNonQuery();
                }
            }
            return db;
        }

        /// <summary>
        /// Traced: "Mrs" becomes "Mrs." and the empty title ".", mobile and e-mail fill the private
        /// columns, Notes gets a line each for wedding date, cars and potential cars, then
        /// "Interested In Surf Bay" when ISB is set and the enquiry's own notes; all three rows end
        /// up Converted.
        /// </summary>
        [Fact]
        public void WeddingEnquiriesNotYetConvertedBecomeContactsAndAreMarkedSoASecondRunAddsNone()
        {
            string enquiries = WeddingDatabase();
            var screen = Open<frmDirectory.frmCopyContactsFromWeddingDB>("bespokeToolStripMenuItem", "copyContactsFromWeddingDBToolStripMenuItem");
            Button copy = Field<Button>(screen, "btCopy");
            copy.PerformClick();

            DataTable contacts = Rows(XpoDefault.ConnectionString, "SELECT * FROM tblContacts ORDER BY Contact_ID");
            Assert.Equal(new[] { "Mrs.", "." }, Column(contacts, "Title"));
            Assert.Equal(new[] { "Jane Bride", "Tom Groom" }, contacts.Rows.Cast<DataRow>().Select(r => r["Fornames"] + " " + r["Surname"]).ToArray());
            Assert.Equal(new[] { "07700 1", "" }, Column(contacts, "Tel_Number_Mobile"));
            Assert.Equal(new[] { "jane@w.com", "" }, Column(contacts, "Email_Address_Private"));
            string n = Environment.NewLine;
            Assert.Equal("Wedding Date: " + new DateTime(2025, 6, 14).ToShortDateString() + n + "No of Cars Needed: 2" + n + "Potential Cars: Rolls, Bentley" + n
                + "Interested In Surf Bay" + n + "call after 6", contacts.Rows[0]["Notes"]);
            // Tom's NULL cars and potential cars leave their labels with nothing after them, and
            // with ISB off and no notes the text ends on a line break.
            Assert.Equal("Wedding Date: " + new DateTime(2025, 7, 1).ToShortDateString() + n + "No of Cars Needed: " + n + "Potential Cars: " + n, contacts.Rows[1]["Notes"]);
            Assert.Equal(new[] { "True", "True", "True" }, Column(Rows(enquiries, "SELECT Converted FROM tblContacts ORDER BY ID"), "Converted"));
            Assert.Equal("2 to convert..." + n + "..2 / 2 converted." + n, Field<TextBox>(screen, "txtOutput").Text);

            copy.PerformClick();
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblContacts")));
            // The output box keeps the first run's text and the second run appends to it, hence
            // EndsWith.
            Assert.EndsWith("0 to convert..." + n + "0 / 0 converted." + n, Field<TextBox>(screen, "txtOutput").Text);
        }

        // An enquiry without a wedding date is converted without a date line, and the run goes on past it.
        [Fact]
        public void AnEnquiryWithoutAWeddingDateIsConvertedWithoutADateLine()
        {
            // Clears Jane's wedding date, so her notes must begin at the cars line while Tom is
            // still converted after her.
            string enquiries = WeddingDatabase();
            using (SqlConnection connection = new SqlConnection(enquiries))
            using (SqlCommand command = new SqlCommand("UPDATE tblContacts SET Wedding_Date = NULL WHERE Forename = 'Jane'", connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
            var screen = Open<frmDirectory.frmCopyContactsFromWeddingDB>("bespokeToolStripMenuItem", "copyContactsFromWeddingDBToolStripMenuItem");
            Field<Button>(screen, "btCopy").PerformClick();

            DataTable contacts = Rows(XpoDefault.ConnectionString, "SELECT * FROM tblContacts ORDER BY Contact_ID");
            Assert.Equal(new[] { "Jane", "Tom" }, Column(contacts, "Fornames"));
            Assert.StartsWith("No of Cars Needed: 2" + Environment.NewLine, Convert.ToString(contacts.Rows[0]["Notes"]));
        }

        /// <summary>
        /// With no enquiry table the screen reports zero to convert and writes no contacts.
        /// </summary>
        [Fact]
        public void AnEnquiryListThatCannotBeReadConvertsNothing()
        {
            WeddingDatabase(withTable: false);
            var screen = Open<frmDirectory.frmCopyContactsFromWeddingDB>("bespokeToolStripMenuItem", "copyContactsFromWeddingDBToolStripMenuItem");
            Field<Button>(screen, "btCopy").PerformClick();
            Assert.Equal("0 to convert..." + Environment.NewLine + "0 / 0 converted." + Environment.NewLine, Field<TextBox>(screen, "txtOutput").Text);
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblContacts")));
        }

        // ------------------------------------------------------------------ contact imports

        private frmDirectory.frmImportContactsFromCSV ImportScreen()
        {
            // The CSV import screen on the Directory menu, which the Paradox test also uses.
            return Open<frmDirectory.frmImportContactsFromCSV>("directoryToolStripMenuItem", "importContactsFromCSVToolStripMenuItem");
        }

        /// <summary>
        /// Cancel must leave the box empty; answering Open must put the dialog's FileName, set
        /// beforehand, into the box.
        /// </summary>
        [Fact]
        public void BrowsePutsTheChosenFileInTheBoxAndCancelLeavesItAlone()
        {
            string file = Path.Combine(folder, "shopContacts.csv");
            File.WriteAllText(file, "Type,Reference\n");
            var screen = ImportScreen();
            TextBox box = Field<TextBox>(screen, "txtFilename");
            // Preset so the dialog has this path to return when the watch answers Open.
            Field<OpenFileDialog>(screen, "openFileDialog1").FileName = file;
            using (new DialogWatch(f => "Cancel"))
            {
                Field<Button>(screen, "btnBrowse").PerformClick();
            }
            Assert.Equal("", box.Text);
            using (new DialogWatch(f => "Open"))
            {
                Field<Button>(screen, "btnBrowse").PerformClick();
            }
            Assert.Equal(file, box.Text);
        }

        /// <summary>
        /// Three refusals, each with its own message: an empty box, a path that does not exist and
        /// a file without an accepted ending.
        /// </summary>
        [Theory]
        [InlineData(null, "No file selected.")]
        [InlineData("missingContacts.csv", "File does not exist.")]
        [InlineData("notes.txt", "Please make sure the filenames end with the following depending on file type")]
        public void ImportSaysWhatIsWrongWithTheFileAndImportsNothing(string name, string said)
        {
            // notes.txt exists, so the third case is refused for its ending and not for being
            // missing.
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "Type,Reference\n");
            var screen = ImportScreen();
            Field<TextBox>(screen, "txtFilename").Text = name == null ? "" : Path.Combine(folder, name);
            using (var watch = new DialogWatch())
            {
                Field<Button>(screen, "btnImport").PerformClick();
                Assert.StartsWith(said, watch.Closed.Single().Words);
            }
            // The button caption is still "Import" after the refusal.
            Assert.Equal("Import", Field<Button>(screen, "btnImport").Text);
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblContacts")));
        }

        /// <summary>
        /// Columns.Add(name) makes string columns; each row's values go in column order, and a row
        /// with more values than columns throws.
        /// </summary>
        private static DataTable Table(string[] columns, params object[][] rows)
        {
            DataTable table = new DataTable();
            foreach (string column in columns)
            {
                table.Columns.Add(column);
            }
            foreach (object[] row in rows)
            {
                table.Rows.Add(row);
            }
            return table;
        }

        // The Paradox import reads three tables and hands them on; what it does with their rows, on the screen opened
        // from the menu.
        [Fact]
        public void ParadoxRowsBecomeContactsAndTheirBirthdaysAndCommunicationsFollowByReference()
        {
            // The three named methods are run on the menu-opened screen with these tables in place
            // of tables read from Paradox files.
            var screen = ImportScreen();
            // An individual, a business row ("B") and two individuals sharing the reference TWIN.
            DataTable contacts = Table(new[] { "Type", "Reference", "Address1", "Address2", "Address3", "Town/City", "County", "Post Code", "Title", "Initials", "Forenames", "Surname", "Notes", "Export To Outlook" },
                new object[] { "I", "O'NEIL1", "1 High St", "", "", "Leeds", "W Yorks", "LS1 1AA", "Mr", "S", "Sean", "O'Neil", "n1", "true" },
                new object[] { "B", "ACME", "2 Low St", "", "", "York", "", "YO1 1AA", "", "", "", "Ignored", "", "Yes" },
                new object[] { "I", "TWIN", "", "", "", "", "", "", "", "", "A", "Twin", "", "" },
                new object[] { "I", "TWIN", "", "", "", "", "", "", "", "", "B", "Twin", "", "" });
            // Traced: O'NEIL1 and ACME count, ACME's bad date still giving its group label; TWIN
            // matches two contacts and counts for neither, so 2 of 3.
            DataTable birthdays = Table(new[] { "Reference", "Date of Birth", "Group Label" },
                new object[] { "O'NEIL1", "1980-05-04", "Friends" },
                new object[] { "ACME", "not a date", "Trade" },
                new object[] { "TWIN", "1990-01-01", "Twins" });
            // Traced: Sean's e-mail, mobile and pager and ACME's business phone count; TWIN is
            // ambiguous and NOBODY matches no one, so 4 of 6.
            DataTable comms = Table(new[] { "Reference", "Mapping", "Details" },
                new object[] { "O'NEIL1", "E-mail", "sean@x.com" },
                new object[] { "O'NEIL1", "Mobile", "07700 2" },
                new object[] { "O'NEIL1", "Pager", "1234" },
                new object[] { "ACME", "Business Tel", "01904 1" },
                new object[] { "TWIN", "Home Tel", "000" },
                new object[] { "NOBODY", "E-mail", "x@y.z" });
            using (var watch = new DialogWatch())
            {
                CallOn(screen, "importContactsPDX", contacts);
                CallOn(screen, "importBirthdaysPDX", birthdays);
                CallOn(screen, "importCommsPDX", comms);
                // Only the text before any '|' in each dialog is compared, trimmed; the double
                // space in the birthday message is part of the expected text.
                Assert.Equal(new[] { "4 company/contact records imported out of 4", "2 Birthday records imported  out of 3", "4 Communication records imported out of 6" },
                    watch.Closed.Select(s => s.Words.Split('|')[0].Trim()).ToArray());
            }

            // The apostrophe is doubled inside the SQL literal.
            DataRow sean = Rows(XpoDefault.ConnectionString, "SELECT * FROM tblContacts WHERE Sage_Account_Ref = 'O''NEIL1'").Rows.Cast<DataRow>().Single();
            Assert.Equal("O'Neil", sean["Surname"]);
            Assert.Equal("Individual", sean["Category_2"]);
            Assert.Equal(true, sean["Export_To_Outlook"]);
            Assert.Equal(new DateTime(1980, 5, 4), sean["DOB"]);
            Assert.Equal("Friends", sean["Category_1"]);
            Assert.Equal("sean@x.com", sean["Email_Address_Private"]);
            Assert.Equal("07700 2", sean["Tel_Number_Mobile"]);
            // A pager has no column of its own, so it goes into Notes as a "Pager: " line ahead of
            // the row's own notes.
            Assert.Equal("Pager: 1234" + Environment.NewLine + "n1", sean["Notes"]);

            // A business row is a contact named after its reference; a birth date that is no date leaves DOB alone.
            DataRow acme = Rows(XpoDefault.ConnectionString, "SELECT * FROM tblContacts WHERE Sage_Account_Ref = 'ACME'").Rows.Cast<DataRow>().Single();
            // Surname and Position both take the reference, and "Yes" in Export To Outlook gives
            // false where Sean's "true" gave true.
            Assert.Equal(new object[] { "ACME", "ACME", "Business", false, "Trade", "01904 1" }, new[] { acme["Surname"], acme["Position"], acme["Category_2"], acme["Export_To_Outlook"], acme["Category_1"], acme["Tel_Number_Work"] });
            // Business rows go into tblContacts; no company rows are created.
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblCompanies")));

            // A reference two contacts share picks out neither.
            DataTable twins = Rows(XpoDefault.ConnectionString, "SELECT Category_1, Tel_Number_Home FROM tblContacts WHERE Sage_Account_Ref = 'TWIN'");
            // Neither twin got the birthday group or the home number.
            Assert.Equal(new[] { "", "" }, Column(twins, "Category_1"));
            Assert.Equal(new[] { "", "" }, Column(twins, "Tel_Number_Home"));
        }
    }
}
