// The directory record screens on a company database: frmDirectoryCompanies and
// frmDirectoryContacts, driven through the screens' own handlers; then the DateKeeper events' pickers,
// linked sales orders and SFDC bookings.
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
    /// Tests in the Database collection never run in parallel with one another under xUnit, and the
    /// SqlServerFixture reaching the constructor is shared across that collection. This matters
    /// because every test here repoints the process-wide XPO default connection string.
    /// </summary>
    [Collection("Database")]
    public class DirectoryAreaTests : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor body, so this keeps the connection string
        /// as it was before NewCompany ran. Dispose writes it back so later tests start from the
        /// same setting.
        /// </summary>
        private readonly string saved = XpoDefault.ConnectionString;
        /// <summary>
        /// The form under test. Each open helper or test sets it so Dispose can close it when a
        /// test fails before closing it itself.
        /// </summary>
        private Form screen;
        /// <summary>
        /// Only Login creates the shell, so it stays null in most tests, hence the null-conditional
        /// dispose.
        /// </summary>
        private frmShell shell;
        private readonly DialogWatch dialogs;
        /// <summary>
        /// While press is null, answer is the button text given to every window the watch sees.
        /// Once press is set it takes over and may act on the window itself before returning its
        /// button text or null.
        /// </summary>
        private string answer;
        private Func<Form, string> press;

        public DirectoryAreaTests(SqlServerFixture server)
        {
            NewCompany(server, 1);
            // The lambda reads press and answer when each window appears, not at construction, so
            // a test can set them later. RemovingAContactUnlinksItFromTheCompanyOnly sets answer
            // to "Yes" just before its click.
            dialogs = new DialogWatch(f => press != null ? press(f) : answer);
        }

        public void Dispose()
        {
            dialogs.Dispose();
            // A modeless form that has been closed is already disposed by WinForms, as in the
            // tests that call form.Close(), so the check skips those.
            if (screen != null && !screen.IsDisposed)
            {
                screen.Dispose();
            }
            shell?.Dispose();
            XpoDefault.ConnectionString = saved;
        }

        /// <summary>
        /// Keeps the message loop turning for at least the given time, calling DoEvents and then
        /// sleeping 20 ms on each pass, so that Load, Shown, focus changes and posted messages get
        /// handled. Pump(200) makes about ten passes, or fewer if a DoEvents call itself runs long.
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
        /// Reads an instance field by name, public or private, from the object's runtime type.
        /// GetField returns null for a wrong name, so a misspelt control name ends in a
        /// NullReferenceException, and a private field declared on a base class is not found. The
        /// cast to T throws InvalidCastException when T is wrong.
        /// </summary>
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Adds an active company that is not a supplier and is a customer unless told otherwise.
        /// It returns the new Company_ID, read through SCOPE_IDENTITY in the same batch. Full_Name
        /// is left unset, which ACompanyWithoutAnInvoiceNameIsNotSaved relies on.
        /// </summary>
        private static int Company(string name, bool customer = true)
        {
            return Convert.ToInt32(Sql("INSERT INTO tblCompanies (Company_Name, Is_Customer, Is_Supplier, Account_Active) VALUES (@p0, @p1, 0, 1); SELECT CAST(SCOPE_IDENTITY() AS int)", name, customer));
        }

        private static int Contact(string forenames, string surname, int companyId = 0, bool archived = false)
        {
            // Created_By and Modified_By are given as 0, and the new Contact_ID comes back from
            // SCOPE_IDENTITY in the same batch.
            int id = Convert.ToInt32(Sql("INSERT INTO tblContacts (Fornames, Surname, Archived, Created_By, Modified_By) VALUES (@p0, @p1, @p2, 0, 0); SELECT CAST(SCOPE_IDENTITY() AS int)", forenames, surname, archived));
            // A companyId of 0, the default, leaves the contact unlinked. Otherwise a link row is
            // added whose Contact_Company text joins both ids, so company 3 and contact 8 give
            // "3,8".
            if (companyId > 0)
            {
                Sql("INSERT INTO tblContacts_Companies (Company_ID, Contact_ID, Contact_Company) VALUES (@p0, @p1, @p2)", companyId, id, companyId + "," + id);
            }
            return id;
        }

        private frmDirectoryCompanies OpenCompany(int id)
        {
            // The "nosearch" argument opens the screen without the company search that "Customers"
            // raises in the first test, so the record is loaded straight through loadCompanyRecord
            // below.
            frmDirectoryCompanies form = new frmDirectoryCompanies("nosearch");
            screen = form;
            form.Show();
            // The screen's Load and Shown handlers need the message loop to run before a record is
            // loaded into it.
            Pump(200);
            form.loadCompanyRecord(id.ToString());
            Pump(100);
            // Any closed window at this point means the load raised a message. The failure text
            // joins the captured words with " / " so the assertion says what appeared.
            Assert.True(dialogs.Closed.Count == 0, string.Join(" / ", dialogs.Closed.Select(d => d.Words)));
            return form;
        }

        // ------------------------------------------------------------------ frmDirectoryCompanies

        [Fact]
        public void MenuCompaniesScreenOpensTheSearchAndShowsThePickedCompany()
        {
            Company("Alpha Metals");
            // In "Customers" mode the screen is titled after that mode and raises the company
            // search as it shows. Neither answer nor press is set, and the test only checks that a
            // frmSearchCompanies window was among those closed.
            frmDirectoryCompanies form = new frmDirectoryCompanies("Customers");
            screen = form;
            form.Show();
            // 800 ms leaves time for the search window to open and close before the assertions
            // run.
            Pump(800);
            Assert.Equal("Directory - Customers", form.Text);
            Assert.Contains(dialogs.Closed, s => s.Window is frmSearchCompanies);
        }

        [Fact]
        public void LoadingACompanyFillsTheFormAndClosingSavesAnEdit()
        {
            int id = Company("Alpha Metals");
            // Full_Name is filled because a company without it is refused on save, as
            // ACompanyWithoutAnInvoiceNameIsNotSaved shows.
            Sql("UPDATE tblCompanies SET Full_Name = 'Alpha Metals Accounts' WHERE Company_ID = @p0", id);
            frmDirectoryCompanies form = OpenCompany(id);
            TextBox name = Field<TextBox>(form, "txtCompanyName");
            Assert.Equal("Alpha Metals", name.Text);

            // Changing the name box sets the screen's change tracking, checked through its private
            // changesMade flag before closing.
            name.Text = "Alpha Metals Ltd";
            Assert.True(Field<bool>(form, "changesMade"));
            // Closing runs the save. The empty Closed list shows no message was raised, and the
            // query confirms the new name reached tblCompanies.
            form.Close();
            Assert.True(dialogs.Closed.Count == 0, string.Join(" / ", dialogs.Closed.Select(d => d.Words)));

            Assert.Equal("Alpha Metals Ltd", Sql("SELECT Company_Name FROM tblCompanies WHERE Company_ID = @p0", id));
        }

        // A date box holding a date that cannot be read does not stop the save; the stored date stays as it was.
        [Fact]
        public void ClosingWithAnUnreadableApprovedDateSavesTheRestAndKeepsTheStoredDate()
        {
            int id = Company("Alpha Metals");
            Sql("UPDATE tblCompanies SET Full_Name = 'Alpha Metals Accounts', Date_Approved = '2024-01-15' WHERE Company_ID = @p0", id);
            frmDirectoryCompanies form = OpenCompany(id);
            Field<TextBox>(form, "txtCompanyName").Text = "Alpha Metals Ltd";
            // The text is a day that does not exist in its month, so it cannot be read as a date.
            // The save still writes the new name, and Date_Approved keeps the value stored before.
            Field<MaskedTextBox>(form, "txtDateApproved").Text = "31/02/2024";

            form.Close();

            Assert.Equal("Alpha Metals Ltd", Sql("SELECT Company_Name FROM tblCompanies WHERE Company_ID = @p0", id));
            Assert.Equal(new DateTime(2024, 1, 15), Convert.ToDateTime(Sql("SELECT Date_Approved FROM tblCompanies WHERE Company_ID = @p0", id)));
        }

        [Fact]
        public void ACompanyWithoutAnInvoiceNameIsNotSaved()
        {
            int id = Company("Alpha Metals");
            frmDirectoryCompanies form = OpenCompany(id);
            // No Full_Name was set, so closing refuses the save. The name stays as stored, and a
            // message starting "Record Not Updated!!!" is shown.
            Field<TextBox>(form, "txtCompanyName").Text = "Renamed";
            form.Close();
            Assert.Equal("Alpha Metals", Sql("SELECT Company_Name FROM tblCompanies WHERE Company_ID = @p0", id));
            Assert.Contains(dialogs.Closed, d => d.Words.StartsWith("Record Not Updated!!!"));
        }

        [Fact]
        public void AddingAContactMethodKeepsTheCompanysSingleValuesAndShowsTheSaveDate()
        {
            int id = Company("Alpha Metals");
            Sql("UPDATE tblCompanies SET Full_Name = 'Alpha Accounts', Main_Email_Address = 'a@alpha.com', Main_Telephone_No = '0100', Alt_Telephone_No = '0222' WHERE Company_ID = @p0", id);
            frmDirectoryCompanies form = OpenCompany(id);
            // btnAddMethod_Click is private, so it is called through reflection with a null
            // sender. It appends a row to dtContactMethods, and the test fills Comm_Value on that
            // last row.
            form.GetType().GetMethod("btnAddMethod_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            DataTable methods = Field<DataTable>(form, "dtContactMethods");
            methods.Rows[methods.Rows.Count - 1]["Comm_Value"] = "0111";
            // saveCompanyRecord takes no parameters, hence the null argument array. Calling it
            // directly saves without closing the form, so the screen's text boxes can still be
            // read afterwards.
            form.GetType().GetMethod("saveCompanyRecord", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);

            Assert.Equal(DateTime.Today.ToShortDateString(), Field<TextBox>(form, "txtLastModifiedOn").Text);
            Assert.Equal("a@alpha.com/0222", Sql("SELECT Main_Email_Address + '/' + Alt_Telephone_No FROM tblCompanies WHERE Company_ID = @p0", id));
        }

        [Fact]
        public void TickingContactRolesWritesTheCompanyAndTheLinkTables()
        {
            int id = Company("Alpha Metals");
            int jo = Contact("Jo", "Smith", id);
            frmDirectoryCompanies form = OpenCompany(id);
            // The contact is the company's only link, so loading the company selects it, and
            // selectedContactID holds its id as a string.
            Assert.Equal(jo.ToString(), Field<string>(form, "selectedContactID"));

            // Setting Checked from code does not raise the CheckBox Click event, so each handler
            // is called directly after the check changes, as a user's click would run it.
            Field<CheckBox>(form, "cbMainContact").Checked = true;
            CallOn(form, "cbMainContact_Clicked", form, EventArgs.Empty);
            Field<CheckBox>(form, "cbBuyer").Checked = true;
            CallOn(form, "cbBuyer_Click", form, EventArgs.Empty);

            // Main_Contact now holds the contact id, and a tblCompanies_Buyers row joins the two.
            Assert.Equal(jo, Convert.ToInt32(Sql("SELECT Main_Contact FROM tblCompanies WHERE Company_ID = @p0", id)));
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblCompanies_Buyers WHERE Company_ID = @p0 AND Contact_ID = @p1", id, jo)));

            // Unticking removes the link row again and clears the company's role.
            Field<CheckBox>(form, "cbBuyer").Checked = false;
            CallOn(form, "cbBuyer_Click", form, EventArgs.Empty);
            Field<CheckBox>(form, "cbMainContact").Checked = false;
            CallOn(form, "cbMainContact_Clicked", form, EventArgs.Empty);
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblCompanies_Buyers WHERE Company_ID = @p0", id)));
            // Main_Contact is read with Convert.ToInt32, which throws on DBNull, so this assertion
            // needs unticking to store 0 rather than NULL.
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT Main_Contact FROM tblCompanies WHERE Company_ID = @p0", id)));
        }

        // The contacts grid's U.S column ticks the company's usual seller.
        [Fact]
        public void TheContactsGridTicksTheUsualSeller()
        {
            int id = Company("Alpha Metals");
            int jo = Contact("Jo", "Smith", id);
            Sql("UPDATE tblCompanies SET Usual_Seller = @p0 WHERE Company_ID = @p1", jo, id);
            frmDirectoryCompanies form = OpenCompany(id);

            // gridView1 is the DevExpress view over the company's contacts, and row 0 is its
            // single linked contact.
            DevExpress.XtraGrid.Views.Grid.GridView grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridView1");
            // The US cell comes back boxed, and comparing it with true passes only when
            // Usual_Seller equals that contact's id.
            Assert.Equal(true, grid.GetRowCellValue(0, Field<DevExpress.XtraGrid.Columns.GridColumn>(form, "US")));
        }

        [Fact]
        public void RemovingAContactUnlinksItFromTheCompanyOnly()
        {
            int id = Company("Alpha Metals");
            int jo = Contact("Jo", "Smith", id);
            frmDirectoryCompanies form = OpenCompany(id);
            // The remove button asks for confirmation, and the watch answers "Yes".
            answer = "Yes";
            CallOn(form, "btnRemoveContact_Click", form, EventArgs.Empty);
            // After the removal the link row is gone, the tblContacts row itself remains, and the
            // screen's dtContacts table is empty.
            Pump(300);
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblContacts_Companies WHERE Company_ID = @p0", id)));
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblContacts WHERE Contact_ID = @p0", jo)));
            Assert.Equal(0, Field<DataTable>(form, "dtContacts").Rows.Count);
        }

        [Fact]
        public void HistoryTabsLoadOncePerCompanyWhenOpened()
        {
            int id = Company("Alpha Metals");
            Sql("INSERT INTO tblQuoteHeaders (Quote_Date, QuoteTo_Type, QuoteTo_ID, Reference) VALUES (@p0, 'Company', @p1, 'Q-ref')", DateTime.Today, id);
            // MAX(Quote_ID) picks up the quote just inserted, the only one this test adds.
            int quote = Convert.ToInt32(Sql("SELECT MAX(Quote_ID) FROM tblQuoteHeaders"));
            Sql("INSERT INTO tblQuoteDetails (Quote_ID, Product_Code) VALUES (@p0, 'P-1')", quote);
            frmDirectoryCompanies form = OpenCompany(id);
            DataGridView quotes = Field<DataGridView>(form, "dgvQuotes");
            // The Quotes tab is not filled when the company loads; its grid has no DataSource
            // until the tab is selected.
            Assert.Null(quotes.DataSource);

            TabControl tabs = Field<TabControl>(form, "tcCompanies");
            tabs.SelectedTab = Field<TabPage>(form, "tpQuotes");
            Pump(100);

            // Selecting the tab filled the grid with the one quote. The grid's Tag now holds the
            // company id as a string, recording which company the grid was filled for.
            Assert.Equal(1, ((DataTable)quotes.DataSource).Rows.Count);
            Assert.Equal(id.ToString(), quotes.Tag);
        }

        [Fact]
        public void CopyingTheInvoiceAddressFillsTheDeliveryAddress()
        {
            int id = Company("Alpha Metals");
            Sql("UPDATE tblCompanies SET Address_1 = '1 High St', Town = 'Leeds', Postcode = 'LS1 1AA' WHERE Company_ID = @p0", id);
            frmDirectoryCompanies form = OpenCompany(id);
            CallOn(form, "btnUseInvoiceAddressForDeliveryAddress_Click", form, EventArgs.Empty);
            Assert.Equal("1 High St", Field<TextBox>(form, "txtDeliveryAddressLine1").Text);
            Assert.Equal("Leeds", Field<TextBox>(form, "txtDeliveryAddressTownCity").Text);
            Assert.Equal("LS1 1AA", Field<TextBox>(form, "txtDeliveryAddressPostcode").Text);
        }

        [Fact]
        public void GoingOnStopOpensAHistoryPeriodAndComingOffClosesIt()
        {
            int id = Company("Alpha Metals");
            frmDirectoryCompanies form = OpenCompany(id);
            CheckBox onStop = Field<CheckBox>(form, "cbOnStop");
            // Ticking from code and then calling the Click handler does what a user's click would.
            onStop.Checked = true;
            CallOn(form, "cbOnStop_Click", form, EventArgs.Empty);
            // Going on stop opens a tblCompanyOnStopHistory row with no Date_Off_Stop. Coming off
            // stop below fills that date, so no open row remains.
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblCompanyOnStopHistory WHERE Company_ID = @p0 AND Date_Off_Stop IS NULL", id)));

            onStop.Checked = false;
            CallOn(form, "cbOnStop_Click", form, EventArgs.Empty);
            Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblCompanyOnStopHistory WHERE Company_ID = @p0 AND Date_Off_Stop IS NULL", id)));
        }

        [Fact]
        public void AFlowDownQualitySectionAppliesOnlyOnceItsCustomerIsKnown()
        {
            // QualityBox is a private nested type reached through reflection, and Activator needs
            // it to have a parameterless constructor.
            Type box = typeof(frmDirectoryCompanies).GetNestedType("QualityBox", BindingFlags.NonPublic);
            object allWork = Activator.CreateInstance(box);
            object flowDown = Activator.CreateInstance(box);
            box.GetField("IsFlowDown").SetValue(flowDown, true);
            PropertyInfo applies = box.GetProperty("Applies");
            // A fresh box that is not flow-down applies at once. A flow-down box applies only once
            // ForCompanyId is set, here to 7.
            Assert.True((bool)applies.GetValue(allWork));
            Assert.False((bool)applies.GetValue(flowDown));
            box.GetField("ForCompanyId").SetValue(flowDown, 7);
            Assert.True((bool)applies.GetValue(flowDown));
        }

        [Fact]
        public void GridCsvQuotesFieldsWithCommasAndQuotes()
        {
            using (DataGridView grid = new DataGridView())
            {
                grid.Columns.Add("A", "Name");
                grid.Columns.Add("B", "Note");
                // Each field forces quoting. The one with a comma is wrapped in quotes, and in the
                // other each embedded quote is doubled inside the wrapping quotes.
                grid.Rows.Add("Alpha, Ltd", "say \"hi\"");
                // The expected text is a header line of column header texts followed by one data
                // line; the grid's new-row placeholder is not written. Every line, the last
                // included, ends in Environment.NewLine, and the Replace makes the expectation
                // follow that on any platform.
                Assert.Equal("Name,Note\r\n\"Alpha, Ltd\",\"say \"\"hi\"\"\"\r\n".Replace("\r\n", Environment.NewLine),
                    frmDirectoryCompanies.GridToCSV(grid));
            }
        }

        // ------------------------------------------------------------------ frmDirectoryContacts

        private frmDirectoryContacts OpenContacts(bool lookup = false, int companyFilter = 0)
        {
            // lookup puts the screen in its picker mode, and loadedFromShell is set to its
            // opposite. A companyFilter of 0 means no filter; any other value is the company that
            // a new contact is linked to.
            frmDirectoryContacts form = new frmDirectoryContacts(null, lookup, companyFilter) { loadedFromShell = !lookup };
            screen = form;
            form.Show();
            Pump(200);
            return form;
        }

        [Fact]
        public void ContactsRefreshListsUnarchivedContactsUnlessArchivedAreAsked()
        {
            Contact("Jo", "Smith");
            Contact("Old", "Jones", archived: true);
            frmDirectoryContacts form = OpenContacts();
            Assert.Equal("Directory - Contacts", form.Text);
            DevExpress.XtraGrid.Views.Grid.GridView grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridView1");

            // Contacts are listed only after Refresh, and with archived contacts hidden just the
            // one live contact shows.
            CallOn(form, "btnRefresh_Click", form, EventArgs.Empty);
            Assert.Equal(1, grid.RowCount);
            // Ticking Show Archived refilters at once, without another Refresh, and brings the
            // archived contact in for two rows.
            Field<CheckBox>(form, "cbShowArchived").Checked = true;
            Assert.Equal(2, grid.RowCount);
            // The search sits above the results, not over them.
            Control search = Field<GroupBox>(form, "gbSearchFilter"), results = Field<GroupBox>(form, "gbContacts");
            // Both boxes' bounds go into the failure text, so an overlap shows its numbers.
            Assert.True(search.Bottom <= results.Top, search.Bounds + " " + results.Bounds);

            // A new contact left empty is not saved when the screen closes.
            CallOn(form, "btnNewContact_Click", form, EventArgs.Empty);
            form.Close();
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblContacts")));
        }

        // Directory › Contacts from the shell; binding the refreshed list focuses its first row, which is shown.
        [Fact]
        public void RefreshShowsALoneContactAtOnce()
        {
            int id = Contact("Jo", "Smith", Company("Alpha Metals"));
            // Login opens the shell signed in. The menu click that follows is what opens the
            // contacts screen as an MDI child.
            Login();
            ToolStripMenuItem directory = (ToolStripMenuItem)shell.MainMenuStrip.Items["directoryToolStripMenuItem"];
            ((ToolStripMenuItem)directory.DropDownItems["contactsToolStripMenuItem"]).PerformClick();
            Pump(300);
            Form form = shell.MdiChildren.OfType<frmDirectoryContacts>().Single();
            // PerformClick raises the button's Click event, the path a user takes, rather than
            // calling the handler by name.
            Field<Button>(form, "btnRefresh").PerformClick();
            // With one contact, the refreshed list focuses its only row, so the details show
            // without any pick.
            Assert.Equal(id.ToString(), Field<TextBox>(form, "txtContactIDNo").Text);
            Assert.Equal("Smith", Field<TextBox>(form, "txtContactSurname").Text);
        }

        [Fact]
        public void PickingAContactShowsItAndAnEditIsSavedWhenTheScreenCloses()
        {
            Contact("Al", "Adams");
            int id = Contact("Jo", "Smith");
            frmDirectoryContacts form = OpenContacts();
            CallOn(form, "btnRefresh_Click", form, EventArgs.Empty);
            DevExpress.XtraGrid.Views.Grid.GridView grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridView1");
            // With two contacts a row must be focused. The range search finds the row handle whose
            // Contact_ID matches, and First throws if none does.
            grid.FocusedRowHandle = Enumerable.Range(0, grid.RowCount).First(r => Convert.ToInt32(grid.GetRowCellValue(r, "Contact_ID")) == id);
            // Focus changes are handled through the message loop, so the details boxes fill during
            // this pump.
            Pump(100);
            Assert.Equal("Smith", Field<TextBox>(form, "txtContactSurname").Text);

            Field<TextBox>(form, "txtContactPosition").Text = "Buyer";
            form.Close();
            Assert.Equal("Buyer", Sql("SELECT Position FROM tblContacts WHERE Contact_ID = @p0", id));
        }

        // A custom date that cannot be read does not stop the save; the stored date stays as it was.
        [Fact]
        public void ClosingWithAnUnreadableCustomDateSavesTheRestAndKeepsTheStoredDate()
        {
            int id = Contact("Jo", "Smith");
            Sql("UPDATE tblContacts SET Custom_Date = '2024-01-15' WHERE Contact_ID = @p0", id);
            frmDirectoryContacts form = OpenContacts();
            // loadContactRecord takes the id as a string and fills the details without going
            // through the list.
            form.loadContactRecord(id.ToString());
            Field<TextBox>(form, "txtContactPosition").Text = "Buyer";
            Field<MaskedTextBox>(form, "txtCustomDate").Text = "31/02/2024";

            form.Close();

            Assert.Equal("Buyer", Sql("SELECT Position FROM tblContacts WHERE Contact_ID = @p0", id));
            Assert.Equal(new DateTime(2024, 1, 15), Convert.ToDateTime(Sql("SELECT Custom_Date FROM tblContacts WHERE Contact_ID = @p0", id)));
        }

        [Fact]
        public void LookupSelectHandsBackTheChosenContact()
        {
            Contact("Al", "Adams");
            int id = Contact("Jo", "Smith");
            frmDirectoryContacts form = OpenContacts(lookup: true);
            // Lookup mode shows the select button that hands a contact back to the caller.
            Assert.True(Field<Button>(form, "btnSelectContactForUse").Visible);
            CallOn(form, "btnRefresh_Click", form, EventArgs.Empty);
            DevExpress.XtraGrid.Views.Grid.GridView grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridView1");
            grid.FocusedRowHandle = Enumerable.Range(0, grid.RowCount).First(r => Convert.ToInt32(grid.GetRowCellValue(r, "Contact_ID")) == id);
            Pump(100);
            CallOn(form, "btnSelectContactForUse_Click", form, EventArgs.Empty);
            // useSelected tells the caller that a contact was chosen, and contact carries it; its
            // Contact_ID must be the focused row's.
            Assert.True(form.useSelected);
            Assert.Equal(id, form.contact.Contact_ID);
        }

        [Fact]
        public void ANewContactUnderACompanyFilterIsLinkedToThatCompany()
        {
            int company = Company("Alpha Metals");
            frmDirectoryContacts form = OpenContacts(companyFilter: company);
            CallOn(form, "btnNewContact_Click", form, EventArgs.Empty);
            // "NEW" in the id box marks a contact not yet saved.
            Assert.Equal("NEW", Field<TextBox>(form, "txtContactIDNo").Text);
            Field<TextBox>(form, "txtContactFornames").Text = "Sam";
            Field<TextBox>(form, "txtContactSurname").Text = "Brown";
            // Initials are stored with a full stop added, so "S" becomes "S.".
            Field<TextBox>(form, "txtContactInitials").Text = "S";
            form.Close();

            Assert.Equal("S.", Sql("SELECT Initials FROM tblContacts WHERE Surname = 'Brown'"));
            // The join finds the new contact by surname and checks that its link row carries the
            // filtered company.
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblContacts_Companies l JOIN tblContacts c ON c.Contact_ID = l.Contact_ID WHERE c.Surname = 'Brown' AND l.Company_ID = @p0", company)));
        }

        [Fact]
        public void RemovingARelatedCompanyDropsOnlyThatLink()
        {
            int alpha = Company("Alpha Metals");
            int beta = Company("Beta Plastics");
            int id = Contact("Jo", "Smith", alpha);
            // This second link row omits Contact_Company, so the screen has to list a link without
            // that column.
            Sql("INSERT INTO tblContacts_Companies (Company_ID, Contact_ID) VALUES (@p0, @p1)", beta, id);
            frmDirectoryContacts form = OpenContacts();
            form.loadContactRecord(id.ToString());
            ListView related = Field<ListView>(form, "lbContactCompanyRelations");
            // Each relation is listed as "id - company name", one item for each link row.
            Assert.Equal(2, related.Items.Count);

            // Selecting the item that ends with the second company's name marks it for removal.
            related.Items.Cast<ListViewItem>().First(i => i.Text.EndsWith("Beta Plastics")).Selected = true;
            CallOn(form, "btnRemoveContactCompanyRelation_Click", form, EventArgs.Empty);

            // Only the first company's item stays, and one link row remains in the table; the
            // contact row is untouched.
            Assert.Equal(new[] { alpha + " - Alpha Metals" }, related.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblContacts_Companies WHERE Contact_ID = @p0", id)));
        }

        // ------------------------------------------------------------------ DateKeeper events

        private int Login()
        {
            // The person is created first so the shell can be opened for them. Person returns the
            // new Personnel_ID, which Login also returns.
            int ann = Person("Ann", "Executive", true);
            shell = new frmShell();
            shell.Show();
            // The personnel object is fetched by key through a new XPO Session on the current
            // connection string and handed to openAfterLogin.
            shell.openAfterLogin(new Session { ConnectionString = XpoDefault.ConnectionString }.GetObjectByKey<Database_Objects.tblPersonnel>(ann));
            return ann;
        }

        /// <summary>
        /// Finds the first row whose cell in the named column reads as value.ToString(), so an int
        /// 7 matches a cell showing "7". It then raises the grid's protected OnCellDoubleClick on
        /// column 0 of that row, running the CellDoubleClick handlers as a user's double-click
        /// would. First throws if no row matches.
        /// </summary>
        private static void DoubleClick(Form picker, string grid, string column, object value)
        {
            DataGridView rows = Field<DataGridView>(picker, grid);
            int row = rows.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[column].Value) == value.ToString()).Index;
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(rows, new object[] { new DataGridViewCellEventArgs(0, row) });
        }

        private static int SalesOrder(string product)
        {
            // One order header with a single uncancelled line of quantity 1; the method returns
            // the header's SO_ID.
            int so = Convert.ToInt32(Sql("INSERT INTO tblSalesOrderHeaders (SO_Date, PO_No) VALUES (@p0, 'PO-1'); SELECT CAST(SCOPE_IDENTITY() AS int)", DateTime.Today));
            Sql("INSERT INTO tblSalesOrderDetails (SO_ID, Line_No, Product_Code, Qty, Cancelled) VALUES (@p0, 1, @p1, 1, 0)", so, product);
            return so;
        }

        [Fact]
        public void ImprovementKeepsThePickedWorkCentreAndAssetAndOpensItsLinkedRecords()
        {
            Login();
            Sql("INSERT INTO tblWorkCentres (WC_Code, Description) VALUES ('CNC', 'Machining'), ('MILL', 'Milling')");
            int lathe = Convert.ToInt32(Sql("INSERT INTO tblFixedAssets (No, Description, Fixed_Asset) VALUES (7, 'Lathe', 0); SELECT CAST(SCOPE_IDENTITY() AS int)"));
            // New builds the form from its type name with these constructor arguments: "NEW" for
            // an unsaved event, the event type and the current time.
            Form input = (Form)New("NORNEREN.frmImprovementInput", "NEW", "Maintenance", DateTime.Now);
            screen = input;
            input.Show();
            Field<TextBox>(input, "txtSubject").Text = "Lathe guard";
            // press acts inside each search while it is open. The work centre search keeps its
            // rows in a grid named dgvNominalAccounts and the asset search in dgvFixedAssets.
            // Returning null presses no button, so the double-click alone ends each search.
            press = f =>
            {
                if (f is frmSearchWorkCentres) DoubleClick(f, "dgvNominalAccounts", "WC_Code", "MILL");
                if (f is frmSearchFixedAssets) DoubleClick(f, "dgvFixedAssets", "Asset_ID", lathe);
                return null;
            };
            // Each PerformClick returns only after the modal search it opened has closed, so the
            // asset's description is on the screen by the assertion.
            Field<Button>(input, "btnWorkCentre").PerformClick();
            Field<Button>(input, "btnLinkedAsset").PerformClick();
            Assert.Equal("Lathe", Field<TextBox>(input, "txtAsset").Text);
            // The query afterwards finds the event by its subject, the picked work centre and the
            // picked asset id. The closed linked-records window's title must carry that Event_ID.
            Field<Button>(input, "btnLinkedRecords").PerformClick();

            int id = Convert.ToInt32(Sql("SELECT Event_ID FROM tblDateKeeperEvents WHERE Event_Subject = 'Lathe guard' AND Work_Center = 'MILL' AND Related_Asset_ID = @p0", lathe));
            Assert.Contains(dialogs.Closed, d => d.Window.Text == "Linked Records - Event " + id);
        }

        [Fact]
        public void LinkedRecordsLinkTheSalesOrderPickedInTheSearch()
        {
            Login();
            int so = SalesOrder("P-1");
            Form entry = (Form)New("NORNEREN.frmEntryDetails", "NEW", "Appointment", DateTime.Now);
            screen = entry;
            entry.Show();
            Field<TextBox>(entry, "txtSubject").Text = "Delivery run";
            // linking lets the callback schedule the picker only for the first linked-records
            // window; later calls return null.
            bool linking = false;
            System.Windows.Forms.Timer picker = new System.Windows.Forms.Timer { Interval = 100 };
            press = f =>
            {
                if (!(f is DateKeeper.frmDatekeeperLinkedRecords) || linking) return null;
                linking = true;
                // The search opens modally from the button this watch presses, so another timer picks in it.
                picker.Tick += (o, e) =>
                {
                    // The search opens modally from within the linked-records window, so the timer
                    // looks for it among the open forms. Each tick waits until the window is
                    // visible and its grid has rows.
                    Form search = Application.OpenForms.OfType<frmSearchRalvimexSalesOrders>().FirstOrDefault(w => w.Visible);
                    if (search == null || Field<DataGridView>(search, "dgvQuotes").Rows.Count == 0) return;
                    // Stopping before the double-click makes the pick happen once, although the
                    // timer would otherwise keep ticking every 100 ms.
                    picker.Stop();
                    DoubleClick(search, "dgvQuotes", "SO_ID", so);
                };
                picker.Start();
                // This button text is pressed in the linked-records window, which opens the sales
                // order search that the timer then works in.
                return "Link Sales Order...";
            };
            // PerformClick returns only once the modal windows it led to have closed, and the
            // timer is disposed after that.
            using (picker)
            {
                Field<Button>(entry, "btnLinkedRecords").PerformClick();
            }

            int id = Convert.ToInt32(Sql("SELECT Event_ID FROM tblDateKeeperEvents WHERE Event_Subject = 'Delivery run'"));
            // The event and the picked order are now joined in tblEvents_SalesOrders.
            Assert.Equal(so, Sql("SELECT SO_ID FROM tblEvents_SalesOrders WHERE Event = @p0", id));
        }

        [Fact]
        public void SfdcRecordsBookTheEventAgainstADrivingOrderForThePickedLine()
        {
            int ann = Login();
            // The rates are stored as text. '45' and '20' read as numbers, while 'n/a' for pay
            // does not and is booked below as 0.
            Sql("UPDATE tblPersonnel SET Hourly_Charge_Out_Rate = '45', Hourly_Cost_Rate = '20', Hourly_Pay_Rate = 'n/a' WHERE Personnel_ID = @p0", ann);
            int so = SalesOrder("P-1");
            int line = Convert.ToInt32(Sql("SELECT Detail_ID FROM tblSalesOrderDetails WHERE SO_ID = @p0", so));
            // The event runs from 09:00 today for 90 minutes, and the SFDC entry must carry
            // exactly that start and end.
            DateTime start = DateTime.Today.AddHours(9);
            int id = Convert.ToInt32(Sql("INSERT INTO tblDateKeeperEvents (Date, No, Owner_ID, Event_Type, Event_Subject, Start_Time, End_Time, Target_Date, Completed, Cancelled) "
                + "VALUES (@p0, 1, @p1, 'Appointment', 'Drive', @p2, @p3, @p2, 0, 0); SELECT CAST(SCOPE_IDENTITY() AS int)", DateTime.Today, ann, start, start.AddMinutes(90)));
            Sql("INSERT INTO tblEvents_SalesOrders (Event, SO_ID) VALUES (@p0, @p1)", id, so);
            // companyName is a static on the shell. It is changed for this test's company-specific
            // path and restored in finally, so a failure cannot carry it into later tests.
            string company = frmShell.companyName;
            frmShell.companyName = "LanviVio Ltd";
            try
            {
                Form entry = (Form)New("NORNEREN.frmEntryDetails", id.ToString(), "", DateTime.Now);
                screen = entry;
                entry.Show();
                // The sales order line picker is answered with "Select", which takes the order's
                // one line.
                press = f => f is frmSelling.frmSelectSalesOrderLineItem ? "Select" : null;
                Field<Button>(entry, "btnCreateSFDCRecords").PerformClick();
            }
            finally
            {
                frmShell.companyName = company;
            }

            // A production order is made against the picked line, with its
            // Non_Productive_Description set to "Driving for SO_ID: " plus the order id. Its stage
            // 20 routing uses work centre DRI.
            int pro = Convert.ToInt32(Sql("SELECT PRO_ID FROM tblProductionOrderHeaders WHERE Non_Productive_Description = @p0 AND SO_Detail_ID = @p1", "Driving for SO_ID: " + so, line));
            Assert.Equal("DRI", Sql("SELECT Work_Center_ID FROM tblProductionOrderRoutingRoutings WHERE PRO_ID = @p0 AND Stage = 20", pro));
            // One SFDC entry books the event's 90 minutes, 09:00 to 10:30, to that production
            // order at stage 20. It is entered by the signed-in person, with charge rate 45, cost
            // rate 20 and pay rate 0 taken from the text rates above.
            Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM tblSFDCEntries WHERE PRO_ID = @p0 AND Entered_By = @p1 AND Start_Time = @p2 AND End_Time = @p3 "
                + "AND Hourly_Charge_Rate = 45 AND Hourly_Cost_Rate = 20 AND Hourly_Pay_Rate = 0 AND Work_Centre = 'DRI' AND Stage = 20", pro, ann, start, start.AddMinutes(90))));
            // The closing message names the new production order id after "Done. PRO ID:".
            Assert.Contains(dialogs.Closed, d => d.Words.Contains("Done. PRO ID:" + pro));
        }
    }
}
