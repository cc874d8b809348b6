/*
 * Exercises the login path, and the shell it opens, against SQL Server. Each test gets a fresh
 * company database, four company entries in the global database that all point at it, and one
 * administrator user with permissions. Tests call frmLogin.loadCompanyList, then chooseCompany,
 * then checkUser or logInAs. They reach the shell's menus through openAfterLogin, which skips the
 * licence check that refuses here. Much of the state is static and shared between tests
 * (frmShell's company and user fields, XpoDefault.ConnectionString, Settings.Default, theme and
 * role fields), so several tests restore values themselves.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.Common_Code;
using NORNEREN.Properties;
using Xunit;

namespace NORNEREN.Tests
{
    /// <summary>
    /// The login (company list, company choice, user check, licence check) and what the shell does
    /// once somebody is behind the licence check.
    /// </summary>
    [Collection("Database")]
    public class LoginTests
    {
        /// <summary>
        /// Static, so the global schema script runs once per test run; later instances only empty
        /// the company list.
        /// </summary>
        private static bool globalCreated;
        /// <summary>
        /// Kept for tests that need the company database's connection string after setup.
        /// </summary>
        private readonly SqlServerFixture server;
        /// <summary>
        /// Holds "Login_" plus the first ten hex digits of a new GUID, so every test instance gets
        /// its own database.
        /// </summary>
        private readonly string companyDatabase;

        public LoginTests(SqlServerFixture server)
        {
            this.server = server;
            // SQL Server accepts "host,port" as a server address, which points the shell at the
            // fixture's port.
            frmShell.SQL_Server_Address = "127.0.0.1," + server.Port;
            // The global database's name comes from the test project's app settings.
            string global = server.ConnectionString(ConfigurationManager.AppSettings["GlobalDb.Database"]);
            if (!globalCreated)
            {
                SchemaLoader.Run(global, SchemaLoader.GlobalScript);
                globalCreated = true;
            }
            // Removes entries left by earlier tests, so companyLists holds exactly this test's
            // four rows.
            Execute(global, "DELETE FROM tblCompanyDatabases");
            companyDatabase = "Login_" + Guid.NewGuid().ToString("N").Substring(0, 10);
            SchemaLoader.Run(server.ConnectionString(companyDatabase), SchemaLoader.CompanyScript);
            // All four entries use the same database and an empty server address and SQL mode, so
            // choosing any of them connects to this test's database.
            foreach (string name in new[] { "Alpha Metals", "HFP Archive", "Eldenix", "Testsystem Beta" })
                Execute(global, "INSERT INTO tblCompanyDatabases (Company_Name, Company_DB_Name, Company_DB_Username, Company_DB_Password, SQL_Server_Address, SQL_Mode) VALUES (@Name, @Db, 'sa', 'x', '', '')",
                    new SqlParameter("@Name", name), new SqlParameter("@Db", companyDatabase));
            // Creates the only user, an administrator; the login theory relies on the exact case
            // of this password.
            Execute(server.ConnectionString(companyDatabase), "INSERT INTO tblPersonnel (Logon_ID, Logon_Password, Logon_Name, Administrator) VALUES ('jsmith', 'Secret1', 'John Smith', 1)");
            // Common Documents asks for the user's own value, not the global one.
            Execute(server.ConnectionString(companyDatabase), "INSERT INTO tblPermissions (Object_Name, Object_Map, Global_Value) VALUES ('comDocumentsToolStripMenuItem', 'subMenuItemMap', 'E')");
            // Grants 'E' to Personnel_ID 1, taken to be the user inserted above, for each
            // permission row present at this point.
            Execute(server.ConnectionString(companyDatabase), "INSERT INTO tblPersonnelPermissions (Personnel_ID, Permission_ID, Permission_Value) SELECT 1, Permission_ID, 'E' FROM tblPermissions");
        }

        /// <summary>
        /// Opens a connection for each call and disposes it, so no connection stays open between
        /// setup statements.
        /// </summary>
        private static void Execute(string connectionString, string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                command.Parameters.AddRange(parameters);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Single throws unless exactly one loaded row has that name, so loadCompanyList must have
        /// run first.
        /// </summary>
        private static DataRow Company(string name)
        {
            return frmShell.companyLists.Rows.Cast<DataRow>().Single(r => (string)r["Company_Name"] == name);
        }

        [Fact]
        public void PickerListsTheVisibleCompaniesInOrderWithDisplayNamesAndTheLastOneChosen()
        {
            // The last company name saved in settings decides which entry the picker preselects.
            Settings.Default.Last_Company_Name = "Eldenix";
            using (frmLogin login = new frmLogin())
            {
                login.Show();
                ComboBox companies = (ComboBox)login.Controls["cmbCompanies"];
                // Three of the four entries are listed, the third under its display name rather
                // than its stored name. One stored entry is left out of the list, although
                // companyLists still holds all four.
                Assert.Equal(new[] { "Alpha Metals", "Brightfield Coachworks", "Testsystem Beta" }, companies.Items.Cast<string>().ToArray());
                Assert.Equal("Brightfield Coachworks", companies.SelectedItem);
                Assert.Equal(4, frmShell.companyLists.Rows.Count);
            }
        }

        [Fact]
        public void ChoosingACompanySetsTheShellAndTheConnection()
        {
            // Loading fills frmShell.companyLists, which both chooseCompany and Company read.
            frmLogin.loadCompanyList();
            frmLogin.chooseCompany(Company("Eldenix"));
            Assert.Equal("Eldenix", frmShell.companyName);
            Assert.Equal("Brightfield Coachworks", frmShell.companyDisplayName);
            Assert.Equal(companyDatabase, frmShell.companyDBName);
            // The entry's empty SQL mode is expected to come out as MSSQL.
            Assert.Equal("MSSQL", frmShell.SQL_Mode);
            Assert.EndsWith(";", XpoDefault.ConnectionString);
            // Running DB_NAME() through XPO's default session shows that the new connection string
            // reaches the company database.
            Assert.Equal(companyDatabase, Session.DefaultSession.ExecuteScalar("SELECT DB_NAME()"));
        }

        // Wrong or missing user details are refused, and so is a licence that cannot be confirmed (the licence server is
        // out of reach here, so it refuses).
        [Theory]
        [InlineData("jsmith", "secret1", "The user name or password is not right.")]
        [InlineData("nobody", "Secret1", "The user name or password is not right.")]
        [InlineData("jsmith", "", "Choose a company and enter your user name and password.")]
        [InlineData("jsmith", "Secret1", "This computer's licence could not be confirmed, so NORNEREN cannot open.")]
        public void LoginRefusesWrongUsersAndAnUnconfirmedLicence(string logonId, string password, string refusal)
        {
            // The shell starts on the third company, so the test can check that a refused login
            // for a different company leaves it there. The first data row differs from the seeded
            // user only in the password's case.
            frmLogin.loadCompanyList();
            frmLogin.chooseCompany(Company("Eldenix"));
            // Captured so it can be compared after the refused attempt.
            string connection = XpoDefault.ConnectionString;
            using (frmLogin login = new frmLogin())
            {
                // Run away from the form's thread, whose message loop nobody pumps here.
                Assert.Equal(refusal, System.Threading.Tasks.Task.Run(() => login.logInAs(Company("Alpha Metals"), logonId, password)).Result);
                // A refused login leaves loggedInUser unset.
                Assert.Null(login.loggedInUser);
            }
            // A refused try leaves the program on the company it was on.
            Assert.Equal("Eldenix", frmShell.companyName);
            Assert.Equal(connection, XpoDefault.ConnectionString);
        }

        // Caption and banner, menus, notification count, catalogue.
        [Fact]
        public void BehindTheLicenceCheckTheShellOpensItsMenusForTheUser()
        {
            // checkUser returns the tblPersonnel row directly, without the licence check that
            // logInAs runs.
            frmLogin.loadCompanyList();
            frmLogin.chooseCompany(Company("Testsystem Beta"));
            tblPersonnel user = frmLogin.checkUser("jsmith", "Secret1");
            // A notice raised before the shell opens must show in the menu count once the user is
            // set.
            Notifications.Raise(Notifications.CategorySchemaDrift, "Administrators", "Older notice", "", "");
            using (frmShell shell = new frmShell())
            {
                shell.Show();
                MenuStrip menu = shell.MainMenuStrip;
                ToolStripMenuItem directory = (ToolStripMenuItem)menu.Items["directoryToolStripMenuItem"];
                // Before openAfterLogin, the Directory menu is disabled.
                Assert.False(directory.Enabled);

                shell.openAfterLogin(user);

                // openAfterLogin copies the user's ID, logon ID and name into frmShell's static
                // fields.
                Assert.Equal(user.Personnel_ID.ToString(), frmShell.User_ID);
                Assert.Equal("jsmith", frmShell.Login_ID);
                Assert.Equal("John Smith", frmShell.Username);
                Assert.True(directory.Enabled);
                Assert.True(shell.Controls["lblTestBanner"].Visible);
                Assert.Equal("Notifications (1)", menu.Items["notificationsToolStripMenuItem"].Text);
                // On a 1280-pixel screen every top-level item, the notification centre included, can be reached.
                shell.Width = 1280;
                Application.DoEvents();
                // Every available item's bounds must lie inside the strip's client width and
                // height, so none is pushed out of reach. The item name serves as the failure
                // message.
                Assert.All(menu.Items.Cast<ToolStripItem>().Where(i => i.Available), i => Assert.True(i.Bounds.Right <= menu.ClientSize.Width && i.Bounds.Bottom <= menu.Height, i.Name));
                // The screen catalogue must carry a Help root with a User Guide child.
                Assert.Contains(ScreenCatalogue.Roots, n => n.Name == "Help" && n.Children.Any(c => c.Name == "User Guide"));
            }
        }

        /// <summary>
        /// Chooses the first listed company, checks the seeded user and opens the shell for that
        /// user. The caller owns the returned shell and must dispose it.
        /// </summary>
        private frmShell openShellBehindTheCheck()
        {
            frmLogin.loadCompanyList();
            frmLogin.chooseCompany(Company("Alpha Metals"));
            frmShell shell = new frmShell();
            shell.Show();
            shell.openAfterLogin(frmLogin.checkUser("jsmith", "Secret1"));
            return shell;
        }

        /// <summary>
        /// Looks up a drop-down item of a top-level menu by name. A missing top-level name yields a
        /// null cast, which then fails on DropDownItems.
        /// </summary>
        private static ToolStripMenuItem Item(frmShell shell, string menu, string item)
        {
            return (ToolStripMenuItem)((ToolStripMenuItem)shell.MainMenuStrip.Items[menu]).DropDownItems[item];
        }

        // Each menu item opens its screen; menu trails.
        [Theory]
        [InlineData("directoryToolStripMenuItem", "customersToolStripMenuItem", "frmDirectoryCompanies")]
        [InlineData("directoryToolStripMenuItem", "suppliersToolStripMenuItem", "frmDirectoryCompanies")]
        [InlineData("directoryToolStripMenuItem", "allCompaniesToolStripMenuItem", "frmDirectoryCompanies")]
        [InlineData("directoryToolStripMenuItem", "contactsToolStripMenuItem", "frmDirectoryContacts")]
        [InlineData("directoryToolStripMenuItem", "speedDialToolStripMenuItem", "frmSpeedDial")]
        [InlineData("directoryToolStripMenuItem", "importContactsFromCSVToolStripMenuItem", "frmImportContactsFromCSV")]
        [InlineData("directoryToolStripMenuItem", "copyContactsToOtherCompanyDBToolStripMenuItem", "frmCopyContactsToOtherCompanyDB")]
        [InlineData("quotingToolStripMenuItem", "purchaseEnquiriesListToolStripMenuItem", "frmPurchasingPurchaseEnquiriesList")]
        [InlineData("sellingToolStripMenuItem", "pendingSalesOrdersToolStripMenuItem", "frmPendingSalesOrders")]
        [InlineData("costingToolStripMenuItem", "averagePayCalculationToolStripMenuItem", "frmAveragePayReport")]
        [InlineData("costingToolStripMenuItem", "payrollWeekSettingsToolStripMenuItem", "frmPayrollWeekSettings")]
        [InlineData("invoicingToolStripMenuItem", "priceAdjustmentToolStripMenuItem", "frmAdjustedItems")]
        [InlineData("invoicingToolStripMenuItem", "returnedItemsToolStripMenuItem", "frmReturnedItems")]
        [InlineData("accountingToolStripMenuItem", "costCentresToolStripMenuItem", "frmCostCentres")]
        [InlineData("accountingToolStripMenuItem", "vatCodesToolStripMenuItem", "frmVATCodes")]
        [InlineData("accountingToolStripMenuItem", "analysisCodesToolStripMenuItem", "frmAnalysisCodes")]
        [InlineData("bespokeToolStripMenuItem", "copyContactsFromWeddingDBToolStripMenuItem", "frmCopyContactsFromWeddingDB")]
        [InlineData("bespokeToolStripMenuItem", "multiWeekPayrollToolsToolStripMenuItem", "frmCombineCSVFiles")]
        [InlineData("mailToolStripMenuItem", "comDocumentsToolStripMenuItem", "frmComDocuments")]
        [InlineData("costingToolStripMenuItem", "workCentresToolStripMenuItem", "frmWorkCentres")]
        [InlineData("costingToolStripMenuItem", "nonProductiveAnalysisToolStripMenuItem", "frmNonProductiveAnalysis")]
        [InlineData("invoicingToolStripMenuItem", "createDeliveryNoteToolStripMenuItem", "frmCreateDeliveryNote")]
        public void EachMenuItemOpensItsScreenInTheShell(string menu, string item, string screen)
        {
            using (frmShell shell = openShellBehindTheCheck())
            {
                ToolStripMenuItem menuItem = Item(shell, menu, item);
                // Dialogs raised while the item opens its screen are handled by the DialogWatch,
                // so the click returns.
                using (new DialogWatch())
                {
                    // The company screens open their search first.
                    menuItem.PerformClick();
                    Application.DoEvents();
                }
                // The active MDI child must be of the expected class; several items share
                // frmDirectoryCompanies.
                Assert.Equal(screen, shell.ActiveMdiChild.GetType().Name);
                // The child's catalogue path must be the top menu's text, without its mnemonic
                // ampersand, followed by the item's text.
                Assert.Equal(new[] { ((ToolStripMenuItem)shell.MainMenuStrip.Items[menu]).Text.Replace("&", ""), menuItem.Text }, ScreenCatalogue.PathOfWindow(shell.ActiveMdiChild));
            }
        }

        [Fact]
        public void MenuItemsAreRegisteredAsPermissionsAndFollowTheUsersValue()
        {
            using (frmShell shell = openShellBehindTheCheck())
                Assert.True(Item(shell, "accountingToolStripMenuItem", "vatCodesToolStripMenuItem").Enabled);
            // Adds a 'D' value for the current user on the VAT codes item. The SELECT finds that
            // permission row only if it exists by now, after the first shell has opened.
            Session.DefaultSession.ExecuteNonQuery("INSERT INTO tblPersonnelPermissions (Personnel_ID, Permission_ID, Permission_Value) SELECT " + frmShell.User_ID
                + ", Permission_ID, 'D' FROM tblPermissions WHERE Object_Map = 'subMenuItemMap' AND Object_Name = 'vatCodesToolStripMenuItem'");
            using (frmShell shell = openShellBehindTheCheck())
            {
                // The new shell reads the user's value: the VAT item is disabled, while cost
                // centres, which has no 'D' row, stays enabled.
                Assert.False(Item(shell, "accountingToolStripMenuItem", "vatCodesToolStripMenuItem").Enabled);
                Assert.True(Item(shell, "accountingToolStripMenuItem", "costCentresToolStripMenuItem").Enabled);
            }
            // The test fixes the count of registered sub-menu item permissions at 41.
            Assert.Equal(41, Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblPermissions WHERE Object_Map = 'subMenuItemMap'"));
        }

        [Theory]
        [InlineData("raiseAnIssueToolStripMenuItem", "Raise an issue")]
        [InlineData("requestSomethingNewToolStripMenuItem", "Request something new")]
        public void HelpRaisesAnIssueAboutTheScreenInFront(string item, string title)
        {
            using (frmShell shell = openShellBehindTheCheck())
            {
                // Opening Work Centres makes it the screen in front, whose menu trail the issue
                // dialog is expected to carry.
                Item(shell, "costingToolStripMenuItem", "workCentresToolStripMenuItem").PerformClick();
                Application.DoEvents();
                bool titleShown = false;
                // The callback runs while the dialog is open and reads whether its private
                // txtTitle box is visible.
                DialogWatch watch = new DialogWatch(f =>
                {
                    // The rounded inputs stay where they can be typed in.
                    titleShown = ((TextBox)f.GetType().GetField("txtTitle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f)).Visible;
                    return null;
                });
                using (watch)
                    Item(shell, "helpToolStripMenuItem", item).PerformClick();
                // Exactly one dialog is expected, titled as the item and carrying the Costing -
                // Work Centres trail in its text.
                DialogWatch.Seen dialog = watch.Closed.Single();
                Assert.Equal(title, dialog.Window.Text);
                Assert.True(titleShown);
                Assert.Contains("Costing - Work Centres", dialog.Words);
            }
        }

        [Fact]
        public void OptionsDarkModeSwitchesTheShellThemeAndKeepsIt()
        {
            // The starting setting is read so the test can check both directions and end where it
            // began.
            bool before = Settings.Default.ShellDarkMode;
            using (frmShell shell = openShellBehindTheCheck())
            {
                ToolStripMenuItem darkMode = Item(shell, "optionsToolStripMenuItem", "darkModeToolStripMenuItem");
                int themeChanges = 0;
                EventHandler counted = (sender, e) => themeChanges++;
                // The counter is attached only around the first click, so that one toggle must
                // raise exactly one ShellThemeChanged.
                NORNEREN.Components.ModernTheme.ShellThemeChanged += counted;
                darkMode.PerformClick();
                NORNEREN.Components.ModernTheme.ShellThemeChanged -= counted;
                Assert.Equal(!before, Settings.Default.ShellDarkMode);
                Assert.Equal(1, themeChanges);
                // The second click puts the setting back, leaving Settings.Default as the test
                // found it.
                darkMode.PerformClick();
                Assert.Equal(before, Settings.Default.ShellDarkMode);
            }
        }

        // Log in again (cancelled: nothing changes), check for updates, About, Exit.
        [Fact]
        public void FileAndHelpItemsShowTheLoginTheUpdateAnswerAndTheVersionAndExitCloses()
        {
            // Not in a using block, because the Exit item at the end closes and disposes the
            // shell.
            frmShell shell = openShellBehindTheCheck();
            string user = frmShell.User_ID;
            // One watch collects the three dialogs in click order: login, update answer, then
            // About.
            DialogWatch watch = new DialogWatch();
            using (watch)
            {
                Item(shell, "fileToolStripMenuItem", "logInToolStripMenuItem").PerformClick();
                Item(shell, "helpToolStripMenuItem", "checkForUpdatesToolStripMenuItem").PerformClick();
                Item(shell, "helpToolStripMenuItem", "aboutToolStripMenuItem").PerformClick();
            }
            Assert.Equal("frmLogin", watch.Closed[0].Window.GetType().Name);
            Assert.Equal(user, frmShell.User_ID);
            Assert.Contains("This copy cannot update itself", watch.Closed[1].Words);
            // About shows the version from BuildVersion.Current.
            Assert.Contains("Version " + BuildVersion.Current, watch.Closed[2].Words);
            Item(shell, "fileToolStripMenuItem", "exitToolStripMenuItem").PerformClick();
            Assert.True(shell.IsDisposed);
        }

        // Administrator bootstrap, keep administrator for a day, overrun trigger.
        [Fact]
        public void WithoutAnAdministratorTheUserMayTakeTheRightsAndKeepThemForADay()
        {
            // With no administrator left, the shell is expected to offer the rights. The overrun
            // trigger setting is added too, so the same login also checks that value.
            Execute(server.ConnectionString(companyDatabase), "UPDATE tblPersonnel SET Administrator = 0; INSERT INTO tblGlobalSettings (Setting, IntValue) VALUES ('SFDC Overrun Trigger Percent', 15)");
            try
            {
                // Every dialog is answered Yes: the first is the offer to take rights, and the
                // second confirms they are kept.
                DialogWatch watch = new DialogWatch(f => "Yes");
                using (watch)
                using (frmShell shell = openShellBehindTheCheck())
                {
                    // At login, frmShell reads the overrun trigger percent from tblGlobalSettings.
                    Assert.Equal(15, Convert.ToInt32(frmShell.SFDCOverunTriggerPercent));
                    ToolStripMenuItem keep = Item(shell, "optionsToolStripMenuItem", "keepAdministratorForADayToolStripMenuItem");
                    Assert.True(keep.Available);
                    keep.PerformClick();
                }
                Assert.Contains("Take administrator rights", watch.Closed[0].Words);
                Assert.Contains("Administrator rights are kept until", watch.Closed[1].Words);
                // The temporary grant is stored as the user's ID in the IntValue of the Temporary
                // Administrator setting.
                Assert.Equal(frmShell.User_ID, Convert.ToString(Session.DefaultSession.ExecuteScalar("SELECT IntValue FROM tblGlobalSettings WHERE Setting = 'Temporary Administrator'")));
            }
            finally
            {
                // These static fields outlive the test, so they are reset to 0 to stop the grant
                // carrying over into later tests.
                foreach (string field in new[] { "temporaryAdministratorFor", "dayGrantFor" })
                    typeof(PersonnelRoles).GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0);
            }
        }

        // Options › Early access › theme: the chosen theme is used and kept.
        [Fact]
        public void EarlyAccessThemeItemChoosesTheThemeAndKeepsIt()
        {
            // The current theme name is kept so a different theme can be chosen and the original
            // restored at the end.
            string before = NORNEREN.Components.CogPalette.ThemeName;
            using (frmShell shell = openShellBehindTheCheck())
            {
                ToolStripMenuItem themes = (ToolStripMenuItem)Item(shell, "optionsToolStripMenuItem", "earlyAccessToolStripMenuItem").DropDownItems["earlyAccessThemeToolStripMenuItem"];
                // Last picks the final listed theme whose text differs from the current one, so
                // the click is a real change.
                ToolStripMenuItem theme = themes.DropDownItems.OfType<ToolStripMenuItem>().Last(i => i.Text != before);
                theme.PerformClick();
                Assert.Equal(theme.Text, NORNEREN.Components.CogPalette.ThemeName);
                Assert.Equal(theme.Text, Settings.Default.EarlyAccessTheme);
            }
            // Restores the theme that was in use before the test.
            NORNEREN.Components.CogPalette.UseTheme(before);
        }
            // Stuck mail and schema drift are told to the administrator who logs in.
        [Fact]
        public void StuckMailAndSchemaDriftAreNotifiedToTheAdministratorAtLogin()
        {
            // Dropping a column makes the company schema differ from what the program expects. The
            // email, dated 45 minutes back, sits in Waiting to send.
            Execute(server.ConnectionString(companyDatabase), "ALTER TABLE tblImportHeaders DROP COLUMN Import_Object_Type; "
                + "INSERT INTO tblEmails (Status, Date_Sent, Subject) VALUES ('Waiting to send', DATEADD(minute, -45, GETDATE()), 'a')");
            // lastLooked is static and may hold a recent time from another test; setting it to
            // MinValue makes the stuck-mail check run at this login.
            typeof(StuckEmails).GetField("lastLooked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, DateTime.MinValue);
            using (frmShell shell = openShellBehindTheCheck())
            {
                ToolStripMenuItem centre = (ToolStripMenuItem)shell.MainMenuStrip.Items["notificationsToolStripMenuItem"];
                // Two notices are expected: the stuck email and the schema drift.
                Assert.Equal("Notifications (2)", centre.Text);
                string notices = string.Join("|", centre.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.Contains("1 email has been waiting to send", notices);
                Assert.Contains("The database structure differs", notices);
            }
        }

        // Each list opened in the shell gains the standard right-click block.
        [Fact]
        public void ListsOpenedInTheShellGainTheStandardRightClickMenu()
        {
            using (frmShell shell = openShellBehindTheCheck())
            {
                using (new DialogWatch())
                {
                    Item(shell, "accountingToolStripMenuItem", "costCentresToolStripMenuItem").PerformClick();
                    Application.DoEvents();
                }
                // Find searches all nested controls for the cost-centres grid, and Single requires
                // exactly one match.
                DataGridView grid = (DataGridView)shell.ActiveMdiChild.Controls.Find("dgvNominalAccounts", true).Single();
                // The standard menu the shell adds includes Export to Excel.
                Assert.Contains(grid.ContextMenuStrip.Items.Cast<ToolStripItem>(), i => i.Text == "Export to Excel...");
            }
        }
    }
}
