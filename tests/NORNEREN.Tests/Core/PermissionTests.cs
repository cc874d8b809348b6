// Permissions, permission areas and visibility, roles, personnel visibility.
using System;
using System.Reflection;
using NORNEREN.Common_Code;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    /// <summary>
    /// Checks the permission, role and personnel-visibility rules against a live SQL Server
    /// database, and the Database collection makes xUnit run it one test at a time with the other
    /// classes in that collection. Each test builds a company with NewCompany, adds staff with
    /// Person and chooses the logged-in user by setting the static frmShell.User_ID, which the code
    /// under test reads instead of taking a user argument. Some members are reached by type and
    /// method name through Call. The static grant state in PersonnelRoles is cleared by reflection
    /// so that it does not leak into later tests.
    /// </summary>
    [Collection("Database")]
    public class PermissionTests
    {
        /// <summary>
        /// The type name given to Call for each lookup; because it is a string, a renamed type
        /// fails only at run time.
        /// </summary>
        private const string Common = "NORNEREN.CommonCode.Common";
        private readonly SqlServerFixture server;

        public PermissionTests(SqlServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Passes form frmTest and the permission name. The last argument is returned when no
        /// permission row exists, but only for a usable login.
        /// </summary>
        private static bool Granted(string name, bool whenUnregistered = false)
        {
            return (bool)Call(Common, "permissionIsGranted", "frmTest", name, whenUnregistered);
        }

        /// <summary>
        /// The arguments go in name-then-form order, unlike permissionIsGranted. The theory below
        /// shows that this lookup reads user and role values and never the global one.
        /// </summary>
        private static bool UserValue(string name)
        {
            return (bool)Call(Common, "getUserPermissionValue", name, "frmTest");
        }

        [Fact]
        public void ScreenRegistersItsPermissionOnceAndTheGlobalValueGrants()
        {
            NewCompany(server, Person("Ann", PersonnelRoles.Manager));
            Assert.False((bool)Call(Common, "checkPermissionsExists", "btnPost", "frmTest", "E", "Accounts - Allow posting"));
            // The first call found no row, so it added one with global value E and returned false.
            // This call finds that row and returns true, and its value D is not written.
            Assert.True((bool)Call(Common, "checkPermissionsExists", "btnPost", "frmTest", "D", "changed"));
            Assert.Equal("E", Sql("SELECT Global_Value FROM tblPermissions WHERE Object_Name = 'btnPost' AND Object_Map = 'frmTest'"));
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM tblPermissions"));
            Assert.True(Granted("btnPost"));
        }

        // The user's own value wins over the role's, the role's over the global one; getUserPermissionValue has no global step.
        [Theory]
        [InlineData("D", "E", "E", false, false)]
        [InlineData(null, "E", "D", true, true)]
        [InlineData(null, "H", "E", false, false)]
        [InlineData(null, null, "E", true, false)]
        [InlineData("e", null, "D", true, true)]
        public void UserThenRoleThenGlobalDecide(string user, string role, string global, bool granted, bool userValue)
        {
            NewCompany(server);
            int me = Person("Ann", PersonnelRoles.Manager);
            frmShell.User_ID = me.ToString();
            int other = Person("Bob", PersonnelRoles.Quality);
            // The cast is needed because SCOPE_IDENTITY returns a numeric value. The id links the
            // user and role rows below.
            int id = Convert.ToInt32(Sql("INSERT INTO tblPermissions (Object_Map, Object_Name, Global_Value) VALUES ('frmTest', 'btnX', @p0); SELECT CAST(SCOPE_IDENTITY() AS int)", global));
            // Values for somebody else and for another role must not count.
            Sql("INSERT INTO tblPersonnelPermissions (Permission_ID, Personnel_ID, Permission_Value) VALUES (@p0, @p1, 'E')", id, other);
            // This Quality-role E, like the other person's E above, must be ignored for a Manager.
            // If either counted, the all-null row would give UserValue true.
            Sql("INSERT INTO tblRolePermissions (Permission_ID, Personnel_Role, Permission_Value) VALUES (@p0, @p1, 'E')", id, PersonnelRoles.Quality);
            if (user != null) Sql("INSERT INTO tblPersonnelPermissions (Permission_ID, Personnel_ID, Permission_Value) VALUES (@p0, @p1, @p2)", id, me, user);
            if (role != null) Sql("INSERT INTO tblRolePermissions (Permission_ID, Personnel_Role, Permission_Value) VALUES (@p0, @p1, @p2)", id, PersonnelRoles.Manager, role);
            // In the rows, user D overrides role E, and role H refuses even with global E.
            // Lower-case e counts as enabled. With no user or role value, global E grants but
            // UserValue stays false.
            Assert.Equal(granted, Granted("btnX"));
            Assert.Equal(userValue, UserValue("btnX"));
        }

        [Fact]
        public void UnregisteredPermissionAndUnusableLoginFallBack()
        {
            NewCompany(server, 1);
            Person("Ann", PersonnelRoles.Manager);
            // With no permission row the caller's fallback decides. UserValue has no fallback and
            // gives false.
            Assert.True(Granted("nothing", true));
            Assert.False(Granted("nothing", false));
            Assert.False(UserValue("nothing"));
            // An empty User_ID is not a usable login, so the lookup refuses even with a true
            // fallback.
            frmShell.User_ID = "";
            Assert.False(Granted("nothing", true));
        }

        [Fact]
        public void WithoutTheRoleTableOnlyUserAndGlobalValuesCount()
        {
            NewCompany(server, 1);
            Person("Ann", PersonnelRoles.Manager);
            Sql("INSERT INTO tblPermissions (Object_Map, Object_Name, Global_Value) VALUES ('frmTest', 'btnX', 'D')");
            // Id 1 relies on the row above being the first identity in the fresh table. The
            // Manager role enables a permission that is globally D.
            Sql("INSERT INTO tblRolePermissions (Permission_ID, Personnel_Role, Permission_Value) VALUES (1, @p0, 'E')", PersonnelRoles.Manager);
            Assert.True((bool)Call(Common, "RolePermissionsTableExists"));
            Assert.True(Granted("btnX"));
            Sql("DROP TABLE tblRolePermissions");
            // The answer is kept for this database until it is forgotten.
            Assert.True((bool)Call(Common, "RolePermissionsTableExists"));
            // Clearing the held answer forces a new check, which finds no table. The role E is
            // then skipped, and global D refuses both lookups.
            Call(Common, "ForgetRolePermissionsTableState");
            Assert.False((bool)Call(Common, "RolePermissionsTableExists"));
            Assert.False(Granted("btnX"));
            Assert.False(UserValue("btnX"));
        }

        [Theory]
        [InlineData("Costing - Allow user to edit rates", "Costing")]
        [InlineData("  mail - send", "Mail")]
        [InlineData("Allow Directory changes", "Other")]
        [InlineData(null, "Other")]
        public void PermissionAreaIsTheOpeningWord(string description, string area)
        {
            // As the rows show, the word before " - " is taken with leading spaces dropped and its
            // first letter capitalised, so "  mail - send" gives Mail. Text without that shape, or
            // null, gives Other.
            Assert.Equal(area, PermissionAreas.Of(description));
        }

        [Theory]
        [InlineData("H", "E", "Sales", "D", "Hidden (set here)")]
        [InlineData("", "e", " Sales ", "D", "Enabled (role: Sales)")]
        [InlineData(null, "X", " ", "E", "Disabled (role)")]
        [InlineData(null, "", "Sales", "E", "Enabled (default)")]
        [InlineData(null, null, null, "", PermissionInForce.NothingSet)]
        public void PermissionInForceNamesTheLevelThatDecides(string individual, string role, string roleName, string global, string expected)
        {
            // In the rows, an individual H wins outright. An empty individual value falls through
            // to the role, where e reads as Enabled and the role name is trimmed. An unknown X
            // reads as Disabled, and a blank role name leaves "(role)". An empty role falls to the
            // global level, which is labelled default.
            Assert.Equal(expected, PermissionInForce.Describe(individual, role, roleName, global));
        }

        [Fact]
        public void MissingEmployeeDataNeedsBothRoleAndPermission()
        {
            NewCompany(server);
            int manager = Person("Ann", PersonnelRoles.Manager);
            int senior = Person("Sue", PersonnelRoles.SeniorManager);
            MissingEmployeeDataVisibility.Register();
            PayFigureVisibility.Register();
            Assert.Equal("D", Sql("SELECT Global_Value FROM tblPermissions WHERE Object_Name = @p0", PayFigureVisibility.Permission));
            frmShell.User_ID = senior.ToString();
            // The permission is disabled globally, so the senior role alone is not enough.
            Assert.False(MissingEmployeeDataVisibility.CurrentUserMaySee());
            Sql("UPDATE tblPermissions SET Global_Value = 'E'");
            Assert.True(MissingEmployeeDataVisibility.CurrentUserMaySee());
            Assert.True(PayFigureVisibility.CurrentUserMaySee());
            frmShell.User_ID = manager.ToString();
            // The permission is enabled, but a Manager is still refused, so the permission alone
            // is not enough either.
            Assert.False(MissingEmployeeDataVisibility.CurrentUserMaySee());
        }

        [Fact]
        public void RolesAreReadFromTheLoggedInPersonnelRecord()
        {
            NewCompany(server);
            int executive = Person("Eve", PersonnelRoles.Executive);
            int floor = Person("Fred", PersonnelRoles.ShopFloor, administrator: true);
            frmShell.User_ID = executive.ToString();
            // Set because the capability checks also read the static company name.
            frmShell.companyName = "Acme";
            Assert.Equal(PersonnelRoles.Executive, PersonnelRoles.CurrentUserRole());
            Assert.True(PersonnelRoles.CurrentUserCanSeePayrollDetails());
            Assert.True(PersonnelRoles.CurrentUserCanDelegateTasks());
            Assert.Null(PersonnelVisibility.ForBrowsing(true));
            frmShell.User_ID = floor.ToString();
            Assert.False(PersonnelRoles.CurrentUserCanSeePersonnel());
            Assert.True(PersonnelRoles.CurrentUserCanRunSQL());
            Assert.Equal(PersonnelVisibility.NotLeftOrProspective, PersonnelVisibility.ForBrowsing(true));
            // A blocked company refuses elevated capabilities even to the administrator flag.
            frmShell.companyName = "NORTHGATE-mills (test)";
            Assert.False(PersonnelRoles.CurrentUserCanRunSQL());
            // Reset because companyName is static and would otherwise affect later tests.
            frmShell.companyName = "";
        }

        [Theory]
        [InlineData("executive", "Administrator,Admin,Senior Manager,Manager,Services,Quality,Shop Floor")]
        [InlineData("Admin", "Senior Manager,Manager,Services,Quality,Shop Floor")]
        [InlineData("Senior Manager", "Quality,Shop Floor")]
        [InlineData("Manager", "")]
        [InlineData("Owner", "")]
        public void RolesSettableAreBelowTheSetter(string role, string settable)
        {
            // Roles come back in rank order and are matched ignoring case. A Senior Manager may
            // set only Quality and Shop Floor, and a Manager or an unknown role such as Owner may
            // set none.
            Assert.Equal(settable, string.Join(",", PersonnelRoles.RolesSettableBy(role)));
        }

        [Theory]
        [InlineData("Senior Manager", true)]
        [InlineData("ADMIN", true)]
        [InlineData("Manager", false)]
        [InlineData("", false)]
        public void SeniorManagementOrAboveByRank(string role, bool expected)
        {
            Assert.Equal(expected, PersonnelRoles.IsSeniorManagementOrAbove(role));
        }

        [Fact]
        public void ElevatedRolesAreNotAssignableInABlockedCompany()
        {
            // A blocked company name drops Executive and Administrator from the list; any other
            // name gets All unchanged.
            Assert.Equal(new[] { "Admin", "Senior Manager", "Manager", "Services", "Quality", "Shop Floor" }, PersonnelRoles.AssignableRoles("Northgate Mills Ltd"));
            Assert.Equal(PersonnelRoles.All, PersonnelRoles.AssignableRoles("Acme"));
        }

        [Fact]
        public void TemporaryAdministratorOnlyWhereNobodyIsAdministratorAndKeptForADay()
        {
            try
            {
                NewCompany(server);
                int me = Person("Ann", PersonnelRoles.Manager);
                frmShell.User_ID = me.ToString();
                Assert.True(PersonnelRoles.DatabaseHasNoAdministrator());
                Assert.False(PersonnelRoles.KeepAdministratorForADay());
                Assert.True(PersonnelRoles.GrantTemporaryAdministrator());
                Assert.True(PersonnelRoles.CurrentUserCanAssignRoles());
                // Granting writes exactly one error-log row.
                Assert.Equal(1, Sql("SELECT COUNT(*) FROM tblErrorLogs"));
                Assert.True(PersonnelRoles.KeepAdministratorForADay());
                Assert.Equal(me, Sql("SELECT IntValue FROM tblGlobalSettings WHERE Setting = 'Temporary Administrator'"));
                DateTime until = Convert.ToDateTime(Sql("SELECT DateTimeValue FROM tblGlobalSettings WHERE Setting = 'Temporary Administrator'"));
                // The setting stores the user's id and an expiry 24 hours ahead, and the range
                // allows for the time between the grant and this check.
                Assert.InRange((until - DateTime.Now).TotalHours, 23.9, 24);

                // Either the Administrator role or the Administrator flag counts, and after that
                // no temporary grant is given.
                Sql("UPDATE tblPersonnel SET Personnel_Role = 'Administrator'");
                Assert.False(PersonnelRoles.DatabaseHasNoAdministrator());
                Sql("UPDATE tblPersonnel SET Personnel_Role = 'Manager', Administrator = 1");
                Assert.False(PersonnelRoles.DatabaseHasNoAdministrator());
                Assert.False(PersonnelRoles.GrantTemporaryAdministrator());
            }
            finally
            {
                // The grant is held for the run; other tests start without it.
                foreach (string field in new[] { "temporaryAdministratorFor", "dayGrantFor" })
                {
                    // The fields are non-public statics, so reflection is needed. SetValue with a
                    // boxed int needs them to be int-typed.
                    typeof(PersonnelRoles).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
                }
            }
        }
    }
}
