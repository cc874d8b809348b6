// Company list, company naming, per-user settings, global settings writer,
// grid layouts, settings upgrade.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.Xpo;
using NORNEREN.Common_Code;
using NORNEREN.Components;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    [Collection("Database")]
    public class SystemSettingsTests
    {
        private readonly SqlServerFixture server;

        public SystemSettingsTests(SqlServerFixture server)
        {
            this.server = server;
        }

        private static DataTable CompanyList(params object[][] rows)
        {
            DataTable list = new DataTable();
            foreach (string column in new[] { "Company_Name", "Company_DB_Name", "Company_DB_Username", "Company_DB_Password", "SQL_Server_Address", "SQL_Mode" })
            {
                list.Columns.Add(column);
            }
            foreach (object[] row in rows)
            {
                list.Rows.Add(row);
            }
            return list;
        }

        [Fact]
        public void CompanyListReachesEachCompanyDatabase()
        {
            string db = NewCompany(server);
            var builder = new SqlConnectionStringBuilder(db);
            Person("Ann", PersonnelRoles.Manager);
            frmShell.SQL_Server_Address = builder.DataSource;
            frmShell.companyLists = CompanyList(
                new object[] { " Acme ", builder.InitialCatalog, "sa", " p;w='1 ", "", "" },
                new object[] { "Nameless db", "", "sa", "x", "", "MSSQL" },
                new object[] { "Old", "OldDb", "sa", "x", "elsewhere", "MySQL" });
            var companies = CompanyDatabases.Snapshot();
            Assert.Equal(new[] { "Acme", "Old" }, companies.ConvertAll(c => c.Name));
            CompanyDatabases.Company acme = CompanyDatabases.Find(companies, "ACME ");
            Assert.Equal(builder.DataSource, acme.Server);
            Assert.Equal(1, CompanyDatabases.Scalar(acme, "SELECT COUNT(*) FROM tblPersonnel WHERE Forenames = @Name", new SqlParameter("@Name", "Ann")));
            Assert.Equal("Ann", CompanyDatabases.Query(acme, "SELECT Forenames FROM tblPersonnel").Rows[0][0]);
            Assert.Throws<NotSupportedException>(() => CompanyDatabases.Scalar(CompanyDatabases.Find(companies, "old"), "SELECT 1"));
            Assert.Null(CompanyDatabases.Find(companies, " "));
        }

        [Theory]
        [InlineData("srv", "", true)]
        [InlineData("(LocalDB)\\MSSQLLocalDB", "sa", true)]
        [InlineData("srv", "sa", false)]
        public void WindowsAuthenticationWithoutUsernameOrOnLocalDb(string server, string user, bool windows)
        {
            Assert.Equal(windows, CompanyDatabases.UseWindowsAuth(server, user));
            string connection = CompanyDatabases.ConnectionStringFor(new CompanyDatabases.Company { Server = server, DatabaseName = "D", Username = user, Password = "a;b" });
            var parsed = new SqlConnectionStringBuilder(connection);
            Assert.Equal(windows, parsed.IntegratedSecurity);
            Assert.Equal(windows ? "" : "a;b", parsed.Password);
            Assert.Equal(CompanyDatabases.TimeoutSeconds, parsed.ConnectTimeout);
        }

        [Fact]
        public void UnreachableCompanyIsRememberedUntilReached()
        {
            var company = new CompanyDatabases.Company { Server = "S1", DatabaseName = "Db" };
            Assert.False(CompanyDatabases.IsKnownUnreachable(company));
            CompanyDatabases.MarkUnreachable(company);
            Assert.True(CompanyDatabases.IsKnownUnreachable(new CompanyDatabases.Company { Server = "s1", DatabaseName = "DB" }));
            CompanyDatabases.MarkReached(company);
            Assert.False(CompanyDatabases.IsKnownUnreachable(company));
            Assert.True(CompanyDatabases.IsKnownUnreachable(null));
        }

        [Theory]
        [InlineData("Eldenix", "Brightfield Coachworks")]
        [InlineData("Sandbox - ELDEN-IX (SERVER2)", "Sandbox - Brightfield Coachworks (SERVER2)")]
        [InlineData("Old Eldenix Ltd", "Brightfield Coachworks")]
        [InlineData("(A) eldenix", "Brightfield Coachworks")]
        [InlineData("Acme (SERVER)", "Acme (SERVER)")]
        [InlineData("", "")]
        public void CompanyDisplayNameRenamesOnlyTheMarker(string stored, string shown)
        {
            Assert.Equal(shown, CompanyDisplayName.For(stored));
        }

        [Theory]
        [InlineData("H.F.P. Engineering", true, false)]
        [InlineData("Acme Test-System", false, true)]
        [InlineData("Sandbox 2", false, true)]
        [InlineData("Test Systems Ltd", false, true)]
        [InlineData("Acme", false, false)]
        [InlineData(null, false, false)]
        public void HiddenAndTestCompaniesAreKnownByTheirNames(string name, bool hidden, bool test)
        {
            Assert.Equal(hidden, HiddenCompanies.IsHidden(name));
            Assert.Equal(test, TestCompany.IsTest(name));
        }

        [Fact]
        public void TestBannerFollowsTheLoggedInCompanyAndBuildChannelIsLiveUnderTheTestRunner()
        {
            frmShell.companyName = "Acme SANDBOX";
            Assert.True(TestCompany.CurrentIsTest);
            frmShell.companyName = "Acme";
            Assert.False(TestCompany.CurrentIsTest);
            Assert.True(BuildChannel.IsLive);
            Assert.Equal("FULL EDITION", BuildChannel.DisplayName);
            Assert.Equal("", BuildChannel.FileSuffix);
        }

        [Fact]
        public void UserSettingsAreCreatedOnFirstReadAndKeptOnePerUser()
        {
            NewCompany(server);
            object engine = New("NORNEREN.Common_Code.SettingsEngine");
            Assert.Equal("", CallOn(engine, "getSettingString", 3, "Theme"));
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM tblUserSettings WHERE User_ID = 3 AND Setting = 'Theme'"));
            CallOn(engine, "saveSettingString", 3, "Theme", "Dark");
            CallOn(engine, "saveSettingString", 4, "Theme", "Light");
            CallOn(engine, "saveSettingString", 3, "Theme", "O'Dark");
            Assert.Equal("O'Dark", CallOn(engine, "getSettingString", 3, "Theme"));
            Assert.Equal("Light", CallOn(engine, "getSettingString", 4, "Theme"));
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM tblUserSettings WHERE User_ID = 3 AND Setting = 'Theme'"));
            CallOn(engine, "saveSettingInt", 3, "Rows", -42);
            CallOn(engine, "saveSettingDouble", 3, "Zoom", 1.25);
            CallOn(engine, "saveSettingBool", 3, "Wrap", true);
            Assert.Equal(-42, CallOn(engine, "getSettingInt", 3, "Rows"));
            Assert.Equal(1.25, CallOn(engine, "getSettingDouble", 3, "Zoom"));
            Assert.Equal(true, CallOn(engine, "getSettingBool", 3, "Wrap"));
            Assert.Equal(false, CallOn(engine, "getSettingBool", 4, "Wrap"));
            Assert.Equal(0, CallOn(engine, "getSettingInt", 4, "Rows"));
        }

        [Fact]
        public void GlobalSettingsWriterUpdatesOnlyExistingRowsAndItsOwnColumn()
        {
            NewCompany(server);
            Sql("INSERT INTO tblGlobalSettings (Setting, StringValue, IntValue) VALUES ('Working Days Per Week', 'five', 5)");
            Assert.True(GlobalSettingsUpdaters.SaveDefaultSettings("Working Days Per Week", 4));
            Assert.True(GlobalSettingsUpdaters.SaveDefaultSettings("Working Days Per Week", 2.5));
            Assert.False(GlobalSettingsUpdaters.SaveDefaultSettings("Nothing Here", true));
            Assert.Equal(4, Sql("SELECT IntValue FROM tblGlobalSettings WHERE Setting = 'Working Days Per Week'"));
            Assert.Equal(2.5, Sql("SELECT DoubleValue FROM tblGlobalSettings WHERE Setting = 'Working Days Per Week'"));
            Assert.Equal("five", Sql("SELECT StringValue FROM tblGlobalSettings WHERE Setting = 'Working Days Per Week'"));
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM tblGlobalSettings WHERE Setting = 'Nothing Here'"));
        }

        private static DataGridView Grid()
        {
            DataGridView grid = new DataGridView { Name = "dgvLines" };
            grid.Columns.Add("colCode", "Code");
            grid.Columns.Add("colQty", "Qty");
            grid.Columns.Add("colPrice", "Price");
            return grid;
        }

        // Column order is left out: Mono's DataGridView does not keep a DisplayIndex it is given.
        [Fact]
        public void GridLayoutIsSavedPerUserAndLoadedBack()
        {
            NewCompany(server, 5);
            using (DataGridView grid = Grid())
            {
                grid.Columns["colQty"].Width = 77;
                grid.Columns["colCode"].Visible = false;
                DataGridViewFunctions.saveDataGridViewLayoutToDB("frmLines", grid);
                DataGridViewFunctions.saveDataGridViewLayoutToDB("frmLines", grid);
            }
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM tblUserGridSettings WHERE Grid_UserID = 'frmLinesGRIDdgvLines_5' AND Grid = 'frmLinesGRIDdgvLines' AND User_ID = 5"));
            using (DataGridView grid = Grid())
            {
                frmShell.User_ID = "6";
                DataGridViewFunctions.loadDataGridViewLayoutFromDB("frmLines", grid);
                Assert.NotEqual(77, grid.Columns["colQty"].Width);
                frmShell.User_ID = "5";
                DataGridViewFunctions.loadDataGridViewLayoutFromDB("frmLines", grid);
                Assert.Equal(77, grid.Columns["colQty"].Width);
                Assert.False(grid.Columns["colCode"].Visible);
                DataGridViewFunctions.resetDataGridViewLayout("frmLines", grid);
            }
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM tblUserGridSettings"));
        }

        [Fact]
        public void GridLayoutThatNoLongerFitsIsDropped()
        {
            NewCompany(server, 5);
            using (DataGridView grid = Grid())
            {
                DataGridViewFunctions.saveDataGridViewLayoutToDB("frmLines", grid);
                grid.Columns.Add("colNew", "New");
                grid.Columns["colQty"].Width = 33;
                DataGridViewFunctions.loadDataGridViewLayoutFromDB("frmLines", grid);
                Assert.Equal(33, grid.Columns["colQty"].Width);
            }
            Assert.True(0.Equals(Sql("SELECT COUNT(*) FROM tblUserGridSettings")), "mismatched layout kept");
            Sql("INSERT INTO tblUserGridSettings (Grid_UserID, Grid, User_ID, Value) VALUES ('k', 'frmLinesGRIDdgvLines', 5, @p0)",
                DataGridViewFunctions.objectToByteArray(new[] { "x,1,True,a", "0,1,True,b", "1,1,True,c" }));
            using (DataGridView grid = Grid())
            {
                DataGridViewFunctions.loadDataGridViewLayoutFromDB("frmLines", grid);
            }
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM tblUserGridSettings"));
        }

        private sealed class Settings : UserSettingsUpgrade.ISettings
        {
            public bool Needs = true;
            public Exception FailUpgrade, FailSave;
            public int Upgrades, Saves;
            public bool NeedsUpgrade { get { return Needs; } set { Needs = value; } }
            public void Upgrade() { Upgrades++; if (FailUpgrade != null) throw FailUpgrade; }
            public void Save() { if (FailSave != null) throw FailSave; Saves++; }
        }

        [Fact]
        public void SettingsAreCarriedForwardOnceAndAFailureKeepsTheFlag()
        {
            var settings = new Settings();
            Assert.Null(UserSettingsUpgrade.Run(settings));
            Assert.False(settings.Needs);
            Assert.Null(UserSettingsUpgrade.Run(settings));
            Assert.Equal(1, settings.Upgrades);
            Assert.Equal(1, settings.Saves);
            var failing = new Settings { FailUpgrade = new InvalidOperationException("locked") };
            Assert.EndsWith("It will try again next time. locked", UserSettingsUpgrade.Run(failing));
            Assert.True(failing.Needs);
            Assert.StartsWith("DataHub carried your settings forward but could not record", UserSettingsUpgrade.Run(new Settings { FailSave = new Exception("disk") }));
            Assert.Null(UserSettingsUpgrade.Run(null));
        }
    }
}
