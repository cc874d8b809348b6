// Delegated tasks (DelegatedTasks) and who may delegate where (DelegationContext), at home and
// across two company databases on the SQL Server stand-in.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using NORNEREN.Common_Code;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;
using Task = NORNEREN.Common_Code.DelegatedTasks.DelegatedTask;

namespace NORNEREN.Tests
{
    /// <summary>
    /// xUnit does not run this class in parallel with others in the "Database" collection. That
    /// matters because it rewrites frmShell's static fields.
    /// </summary>
    [Collection("Database")]
    public class DelegationTests : IDisposable
    {
        private readonly SqlServerFixture server;
        /// <summary>
        /// The shell's static company list and name are captured when each test's instance is built
        /// and restored in Dispose, since LogIn and several tests overwrite them.
        /// </summary>
        private readonly DataTable savedList = frmShell.companyLists;
        private readonly string savedName = frmShell.companyName;

        public DelegationTests(SqlServerFixture server)
        {
            this.server = server;
        }

        public void Dispose()
        {
            frmShell.companyLists = savedList;
            frmShell.companyName = savedName;
            // Login_ID is not saved, only cleared.
            frmShell.Login_ID = "";
        }

        private static int Id(string sql, params object[] values)
        {
            return Convert.ToInt32(Sql(sql + "; SELECT CAST(SCOPE_IDENTITY() AS int)", values));
        }

        /// <summary>
        /// The catalog name is what the shell's company list and the "Home &lt;n&gt;" name use to
        /// find a database.
        /// </summary>
        private static string Database(string connectionString)
        {
            return new SqlConnectionStringBuilder(connectionString).InitialCatalog;
        }

        // Logged in as Ann (Executive) at "Home <n>"; the shell's company list names the given databases.
        private int LogIn(bool crossCompanyFlag, params string[] namesAndDatabases)
        {
            string home = NewCompany(server);
            // Ann is an Executive, and her Cross_Company_Delegation column comes from the flag,
            // which DelegationContext reads.
            int ann = Id("INSERT INTO tblPersonnel (Forenames, Surname, Personnel_Role, Logon_ID, Cross_Company_Delegation) VALUES ('Ann', 'Tester', @p0, 'ann', @p1)",
                PersonnelRoles.Executive, crossCompanyFlag);
            frmShell.User_ID = ann.ToString();
            // The padding checks that the logon is trimmed before it is stored, since tasks later
            // read back "ann".
            frmShell.Login_ID = " ann ";
            frmShell.companyName = "Home " + Database(home);
            var list = new DataTable();
            foreach (string column in new[] { "Company_Name", "Company_DB_Name", "Company_DB_Username", "Company_DB_Password", "SQL_Server_Address", "SQL_Mode" })
            {
                list.Columns.Add(column);
            }
            // The home company is always the first row, on the same server as the fixture.
            list.Rows.Add(frmShell.companyName, Database(home), "sa", "x", "127.0.0.1," + server.Port, "MSSQL");
            // Extra companies come in triples of name, database and SQL_Mode. The i + 2 bound
            // drops an incomplete trailing group; six strings give rows at i = 0 and i = 3.
            for (int i = 0; i + 2 < namesAndDatabases.Length; i += 3)
            {
                list.Rows.Add(namesAndDatabases[i], namesAndDatabases[i + 1], "sa", "x", "127.0.0.1," + server.Port, namesAndDatabases[i + 2]);
            }
            frmShell.companyLists = list;
            return ann;
        }

        [Fact]
        public void TaskIsHandedOverWorkedOnAndFinishedAtHome()
        {
            int ann = LogIn(false);
            int bob = Person("Bob", PersonnelRoles.Manager);
            DelegationContext me = DelegationContext.ForCurrentUser(PersonnelRoles.Executive, ann, false);
            Assert.True(me.MayDelegate);
            Assert.False(me.CrossCompany);
            Assert.Equal("Ann Tester", me.Name);

            // The summary is trimmed, the blank detail becomes "", "high" is stored as HIGH, and
            // the due date of yesterday makes this task overdue.
            int task = DelegatedTasks.Delegate(me, me.HomeCompany, bob, " Order steel ", "  ", DateTime.Today.AddDays(-1), "high");
            // An unrecognised priority falls back to MEDIUM.
            int later = DelegatedTasks.Delegate(me, me.HomeCompany, bob, "Book a van", null, null, "nonsense");
            int own = DelegatedTasks.AddForSelf(me, "Plan the week", null, null, null);
            Assert.True(task > 0 && later > 0 && own > 0);
            // A blank summary is refused with 0 and nothing is written.
            Assert.Equal(0, DelegatedTasks.Delegate(me, me.HomeCompany, bob, "  ", null, null, null));

            // The second argument is the company label stamped on each returned task, as Company
            // shows.
            Task handed = DelegatedTasks.AssignedTo(bob, "Here").First();
            Assert.Equal(new[] { task, later }, DelegatedTasks.AssignedTo(bob, "Here").Select(t => t.Id));
            Assert.Equal("Order steel", handed.Summary);
            Assert.Equal("", handed.Detail);
            Assert.Equal("HIGH", handed.Priority);
            Assert.Equal("Here", handed.Company);
            Assert.Equal(ann, handed.DelegatedBy);
            Assert.Equal("ann", handed.DelegatedByLogon);
            Assert.Equal("Ann Tester", handed.DelegatedByName);
            Assert.Equal("Bob Tester", handed.AssignedToName);
            Assert.Equal("MEDIUM", DelegatedTasks.AssignedTo(bob, "Here")[1].Priority);
            // Tasks added for oneself appear only in OwnList, never in AssignedTo, so Ann's own
            // task is missing from AssignedTo(ann).
            Assert.Empty(DelegatedTasks.OwnList(bob, "Here"));
            Assert.Equal(new[] { own }, DelegatedTasks.OwnList(ann, "Here").Select(t => t.Id));
            Assert.Empty(DelegatedTasks.AssignedTo(ann, "Here"));

            // Bob has two open tasks, and only the one due yesterday is overdue.
            DelegatedTasks.Outstanding bobs = DelegatedTasks.OutstandingFor(bob);
            Assert.Equal(2, bobs.Open);
            Assert.Equal(1, bobs.Overdue);
            Assert.Equal(1, DelegatedTasks.OutstandingOwn(ann).Open);
            // Ann's asked-for totals count her two delegated tasks plus her own, giving 3 open and
            // 1 overdue.
            DelegatedTasks.Outstanding asked = DelegatedTasks.OutstandingByAcross(me);
            Assert.Equal(3, asked.Open);
            Assert.Equal(1, asked.Overdue);

            // Only the assignee may change progress. Bob's lower-case "in progress" is stored as
            // "In Progress".
            Assert.False(DelegatedTasks.SetProgress(task, ann, "Waiting"));
            Assert.True(DelegatedTasks.SetProgress(task, bob, "in progress"));
            Assert.Equal("In Progress", DelegatedTasks.One(me, me.HomeCompany, task).Progress);
            // Completion follows the same rule: it is refused for anyone but the assignee. Once
            // done, a task can neither be completed again nor have its progress changed.
            Assert.False(DelegatedTasks.Complete(task, ann, "not mine"));
            Assert.True(DelegatedTasks.Complete(task, bob, "Ordered"));
            Assert.False(DelegatedTasks.Complete(task, bob, "again"));
            Assert.False(DelegatedTasks.SetProgress(task, bob, "Waiting"));
            Assert.Equal("Ordered", DelegatedTasks.One(me, me.HomeCompany, task).CompletionNote);

            // Open tasks Ann asked for, her own included, stay in DelegatedByAcross, while the
            // completed one moves to SettledAcross.
            Assert.Equal(new[] { later, own }, DelegatedTasks.DelegatedByAcross(me).Tasks.Select(t => t.Id).OrderBy(i => i));
            Assert.Equal(new[] { task }, DelegatedTasks.SettledAcross(me).Tasks.Select(t => t.Id));
            Assert.Equal(1, DelegatedTasks.OutstandingFor(bob).Open);
        }

        [Fact]
        public void TaskIsMovedToAnotherPersonAndClosedTasksStayPut()
        {
            int ann = LogIn(false);
            int bob = Person("Bob", PersonnelRoles.Manager);
            int dee = Person("Dee", PersonnelRoles.Manager);
            DelegationContext me = DelegationContext.ForCurrentUser(PersonnelRoles.Executive, ann, false);
            int task = DelegatedTasks.Delegate(me, me.HomeCompany, bob, "Count stock", null, null, "LOW");
            DelegatedTasks.SetProgress(task, bob, "Waiting");

            // Reassigning moves the task to Dee and resets Bob's "Waiting" to "Not Started".
            Assert.True(DelegatedTasks.Reassign(me, me.HomeCompany, task, me.HomeCompany, dee));
            Task moved = DelegatedTasks.One(me, me.HomeCompany, task);
            Assert.Equal(dee, moved.AssignedTo);
            Assert.Equal("Not Started", moved.Progress);

            Assert.True(DelegatedTasks.Cancel(me, me.HomeCompany, task));
            // A cancelled task can be neither reassigned nor cancelled again, and it stays with
            // Dee.
            Assert.False(DelegatedTasks.Reassign(me, me.HomeCompany, task, me.HomeCompany, bob));
            Assert.False(DelegatedTasks.Cancel(me, me.HomeCompany, task));
            Assert.Equal(dee, DelegatedTasks.One(me, me.HomeCompany, task).AssignedTo);
            // The cancelling person is recorded by personnel id.
            Assert.Equal(ann, Sql("SELECT Cancelled_By FROM tblDelegatedTasks WHERE Task_ID = @p0", task));
        }

        [Fact]
        public void TaskForAnotherCompanyIsWrittenThereAndFollowedFromHome()
        {
            // A second company database is made on the same server under a unique catalog name,
            // then loaded with the company schema.
            string away = server.ConnectionString("Away_" + Guid.NewGuid().ToString("N").Substring(0, 10));
            SchemaLoader.Run(away, SchemaLoader.CompanyScript);
            // Old Co is marked ACCESS, so it can be listed but not read.
            int ann = LogIn(true, "Away Co", Database(away), "MSSQL", "Old Co", "OldDb", "ACCESS");
            DelegationContext me = DelegationContext.ForCurrentUser(PersonnelRoles.Executive, ann, false);
            Assert.True(me.CrossCompany);
            CompanyDatabases.Company awayCo = me.Companies.Single(c => c.Name == "Away Co");
            // Reachable gives the home company first, then the listed companies in list order.
            Assert.Equal(new[] { frmShell.companyName, "Away Co", "Old Co" }, me.Reachable().Select(c => c.Name));

            int carl;
            // Carl exists only in the away database, so he can be found only by reading there.
            using (var connection = new SqlConnection(away))
            using (var command = new SqlCommand("INSERT INTO tblPersonnel (Forenames, Surname, Logon_ID) VALUES ('Carl', 'Far', 'carl'); SELECT CAST(SCOPE_IDENTITY() AS int)", connection))
            {
                connection.Open();
                carl = (int)command.ExecuteScalar();
            }
            CompanyDatabases.Company where;
            int resolved;
            string problem;
            // The label is parsed back into a company and a person. Its surname, forename and
            // logon are written in another case than stored, and still resolve to Carl.
            Assert.True(DelegatedTasks.TryResolvePerson(me, "far, carl (CARL) - " + CompanyDisplayName.For("Away Co"), out where, out resolved, out problem));
            Assert.Equal(carl, resolved);
            Assert.Equal("Away Co", where.Name);

            int task = DelegatedTasks.Delegate(me, where, resolved, "Send drawings", null, DateTime.Today.AddDays(-2), "URGENT");
            Assert.True(task > 0);
            // The task is written only in the away database; the home tblDelegatedTasks stays
            // empty.
            Assert.Equal(0, Sql("SELECT COUNT(*) FROM tblDelegatedTasks"));
            using (var connection = new SqlConnection(away))
            using (var command = new SqlCommand("SELECT Delegated_By, Delegated_By_Logon, Delegated_By_Company FROM tblDelegatedTasks WHERE Task_ID = " + task, connection))
            {
                connection.Open();
                using (SqlDataReader row = command.ExecuteReader())
                {
                    Assert.True(row.Read());
                    // Ann's personnel id is left null there, since it only means something at
                    // home. Her logon and home company name identify her instead.
                    Assert.True(row.IsDBNull(0));
                    Assert.Equal("ann", row.GetString(1));
                    Assert.Equal(frmShell.companyName, row.GetString(2));
                }
            }

            DelegatedTasks.Fanout mine = DelegatedTasks.DelegatedByAcross(me);
            Assert.Equal("Away Co", mine.Tasks.Single().Company);
            // A company that cannot be read is reported in Unread with its reason, not skipped
            // silently.
            Assert.Equal(new[] { "Old Co (not a SQL Server database)" }, mine.Unread);
            DelegatedTasks.Outstanding asked = DelegatedTasks.OutstandingByAcross(me);
            Assert.Equal(1, asked.Open);
            // The away task was due two days ago, so it counts as overdue from home.
            Assert.Equal(1, asked.Overdue);

            // Cancelling needs the company where the task lives; afterwards it shows as settled
            // with that company's name.
            Assert.True(DelegatedTasks.Cancel(me, awayCo, task));
            Assert.Equal("Away Co", DelegatedTasks.SettledAcross(me).Tasks.Single().Company);
            Assert.Empty(DelegatedTasks.DelegatedByAcross(me).Tasks);

            // Ann is only the assignee of Bob's task, so she cannot move it to Away Co: no copy is left there.
            int bob = Person("Bob", PersonnelRoles.Manager);
            // This context is built by hand, with no role, to let Bob delegate to Ann.
            int handed = DelegatedTasks.Delegate(new DelegationContext { PersonnelId = bob, Logon = "bob", CompanyName = frmShell.companyName }, me.HomeCompany, ann, "Check gauges", null, null, null);
            // Refused because Ann is only the assignee; the task stays hers and nothing is written
            // at Away Co.
            Assert.False(DelegatedTasks.Reassign(me, me.HomeCompany, handed, awayCo, carl));
            Assert.Equal(ann, DelegatedTasks.One(me, me.HomeCompany, handed).AssignedTo);
            Assert.Empty(DelegatedTasks.DelegatedByAcross(me).Tasks);
        }

        /// <summary>
        /// Traced rows: an Executive may delegate, but only across companies with the flag set. A
        /// Manager needs the administrator argument plus the flag. The NORTHGATE-MILLS Ltd name
        /// refuses both even for an administrator Executive with the flag.
        /// </summary>
        [Theory]
        [InlineData("Executive", false, "Acme", true, true, true)]
        [InlineData("Manager", true, "Acme", true, true, true)]
        [InlineData("Manager", false, "Acme", true, false, false)]
        [InlineData("Executive", false, "Acme", false, true, false)]
        [InlineData("Executive", true, "NORTHGATE-MILLS Ltd", true, false, false)]
        public void RoleFlagAndCompanyDecideWhoMayDelegateWhere(string role, bool administrator, string company, bool crossFlag, bool may, bool across)
        {
            int ann = LogIn(crossFlag, "Other", "OtherDb", "MSSQL");
            // The home row and the shell name are changed together, so the home company is still
            // found in the list.
            frmShell.companyLists.Rows[0]["Company_Name"] = company;
            frmShell.companyName = company;
            DelegationContext me = DelegationContext.ForCurrentUser(role, ann, administrator);
            Assert.Equal(may, me.MayDelegate);
            Assert.Equal(across, me.MayDelegateAcrossCompanies);
            Assert.Equal(across, me.CrossCompany);
            // Across gives home plus "Other", 2 companies; otherwise only home, 1.
            Assert.Equal(across ? 2 : 1, me.Reachable().Count);
        }

        [Fact]
        public void CompanyMissingFromTheListStillHasAHome()
        {
            // An empty list holds no row for the company name, so HomeCompany is null.
            frmShell.companyLists = new DataTable();
            frmShell.companyName = " Nowhere ";
            frmShell.Username = "winuser";
            frmShell.Login_ID = "log";
            DelegationContext me = DelegationContext.ForCurrentUser(PersonnelRoles.Manager, 0, false);
            Assert.Null(me.HomeCompany);
            // Reachable still offers one home, built from the trimmed shell name, and IsHome
            // accepts it.
            CompanyDatabases.Company home = me.Reachable().Single();
            Assert.Equal("Nowhere", home.Name);
            Assert.True(me.IsHome(home));
            // With personnel id 0, the name falls back to the Windows username.
            Assert.Equal("winuser", me.Name);
            // Dispose does not restore Username, so it is cleared here.
            frmShell.Username = "";
        }

        // ------------------------------------------------------------------ rules without a database

        [Theory]
        [InlineData(" ", null)]
        [InlineData("tomorrow?", "That is not a date. Write it as 31/12/2026, or leave it blank.")]
        public void BlankDueDateIsNoneAndGarbageIsRefused(string typed, string problem)
        {
            DateTime? due;
            string said;
            // Whitespace counts as no due date and is accepted with no message. Text that is not a
            // date is refused with the message shown, and due stays null in both cases.
            Assert.Equal(problem == null, DelegatedTasks.TryParseDue(typed, out due, out said));
            Assert.Equal(problem, said);
            Assert.Null(due);
        }

        [Fact]
        public void DueDateIsReadDayFirst()
        {
            DateTime day = DateTime.Today.AddDays(3), month = DateTime.Today.AddMonths(2);
            DateTime? due;
            string problem;
            // Day, month and a two-digit year, for example 4/7/26, are read day first.
            Assert.True(DelegatedTasks.TryParseDue(day.Day + "/" + day.Month + "/" + day.Year % 100, out due, out problem));
            Assert.Equal(day, due);
            // A date with the month written in full in English is accepted too.
            Assert.True(DelegatedTasks.TryParseDue(month.ToString("d MMMM yyyy", System.Globalization.CultureInfo.GetCultureInfo("en-GB")), out due, out problem));
            Assert.Equal(month, due);
        }

        [Theory]
        [InlineData(0, true)]
        [InlineData(-30, true)]
        [InlineData(-31, false)]
        [InlineData(365 * 5, true)]
        [InlineData(365 * 5 + 3, false)]
        public void DueDateMustBeWithinAMonthBehindAndFiveYearsAhead(int days, bool ok)
        {
            // The limits: 30 days back is accepted and 31 refused. 1825 days ahead is accepted and
            // 1828 refused, so five years is judged somewhere between them.
            DateTime day = DateTime.Today.AddDays(days);
            DateTime? due;
            string problem;
            Assert.Equal(ok, DelegatedTasks.TryParseDue(day.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), out due, out problem));
            // A refused date leaves due null, not a partly parsed value.
            Assert.Equal(ok ? day : (DateTime?)null, due);
        }

        /// <summary>
        /// Builds an in-memory task, with no database. Due and asked dates are counted in days from
        /// today; null days means undated.
        /// </summary>
        private static Task Due(int? days, string priority = "MEDIUM", int askedDaysAgo = 0, bool done = false, bool cancelled = false)
        {
            return new Task
            {
                DueOn = days.HasValue ? DateTime.Today.AddDays(days.Value) : (DateTime?)null, Priority = priority,
                DelegatedOn = DateTime.Today.AddDays(-askedDaysAgo), CompletedOn = done ? DateTime.Today : (DateTime?)null, CancelledOn = cancelled ? DateTime.Today : (DateTime?)null
            };
        }

        [Fact]
        public void TasksSortDueSoonestThenMostPressingThenOldest()
        {
            var tasks = new List<Task> { Due(null, "URGENT"), Due(3, "LOW"), Due(3, "URGENT"), Due(-1, "LONG TERM"), Due(null, "HIGH", 5), Due(null, "HIGH", 9), Due(3, "odd") };
            // Expected order: dated before undated, earliest date first. On the same date, URGENT
            // comes before LOW and an unknown priority sorts after LOW. Undated tasks go by
            // priority, and on equal priority the longer-asked one comes first (9 days before 5).
            tasks.Sort(DelegatedTasks.SoonestFirst);
            // Each task is rendered as days-until-due, priority, and days since asked when that is
            // over 0, so the expected strings read directly.
            Assert.Equal(new[] { "-1 LONG TERM", "3 URGENT", "3 LOW", "3 odd", " URGENT", " HIGH 9", " HIGH 5" },
                tasks.Select(t => (t.DueOn.HasValue ? (t.DueOn.Value - DateTime.Today).Days.ToString() : "") + " " + t.Priority + ((DateTime.Today - t.DelegatedOn).Days > 0 ? " " + (DateTime.Today - t.DelegatedOn).Days : "")));
        }

        [Theory]
        [InlineData(-2, false, false, "Overdue", "2 days overdue")]
        [InlineData(-1, false, false, "Overdue", "1 day overdue")]
        [InlineData(0, false, false, "Today", "due today")]
        [InlineData(1, false, false, "ThisWeek", "due tomorrow")]
        [InlineData(7, false, false, "ThisWeek", null)]
        [InlineData(8, false, false, "Later", null)]
        [InlineData(-3, true, false, "Finished", "was due")]
        [InlineData(-3, false, true, "Withdrawn", "was due")]
        [InlineData(null, false, false, "Undated", "")]
        public void DueDateIsPutInWordsAndUrgency(int? days, bool done, bool cancelled, string urgency, string words)
        {
            // Traced rows: 1 to 7 days is ThisWeek and 8 is Later. Finished or withdrawn tasks
            // keep their date and say "was due", whatever the date.
            Task task = Due(days, "MEDIUM", 0, done, cancelled);
            Assert.Equal(urgency, DelegatedTasks.UrgencyOf(task).ToString());
            // A null in the words column stands for "due" plus the date in dd MMM yyyy form.
            string expected = words == null ? "due " + task.DueOn.Value.ToString("dd MMM yyyy")
                : words == "was due" ? "was due " + task.DueOn.Value.ToString("dd MMM yyyy") : words;
            Assert.Equal(expected, DelegatedTasks.DueInWords(task));
        }

        [Theory]
        [InlineData(-1, "asked today")]
        [InlineData(0, "asked today")]
        [InlineData(1, "asked yesterday")]
        [InlineData(27, "asked 27 days ago")]
        [InlineData(28, null)]
        public void RequestAgeIsSaidInDaysForFourWeeks(int daysAgo, string said)
        {
            // The hour makes sure only the calendar day counts. An asking date in the future still
            // reads "asked today", and from 28 days back the date itself is shown.
            DateTime on = DateTime.Today.AddDays(-daysAgo).AddHours(15);
            Assert.Equal(said ?? "asked " + on.ToString("dd MMM yyyy"), DelegatedTasks.AskedAgo(on));
        }

        [Theory]
        [InlineData(" Smith ", " Ann ", " asmith ", "Smith, Ann (asmith)")]
        [InlineData("", "", "asmith", "asmith")]
        [InlineData("Smith", null, "", "Smith")]
        [InlineData(null, "Ann", "Ann", "Ann")]
        public void PersonIsLabelledByNameAndLogon(string surname, string forenames, string logon, string label)
        {
            // Parts are trimmed. With surname and forenames the result is "Surname, Forenames
            // (logon)". Empty names fall back to the logon, a missing logon leaves just the
            // surname, and forename "Ann" with logon "Ann" gives plain "Ann".
            Assert.Equal(label, DelegatedTasks.LabelFor(surname, forenames, logon));
        }

        [Fact]
        public void AskerIsKnownByLogonAnywhereAndByIdOnlyAtHome()
        {
            var me = new DelegationContext { PersonnelId = 4, Logon = "ann", CompanyName = "Home" };
            // Logon and company match without regard to case, whatever the last argument.
            Assert.True(DelegatedTasks.AskedForBy(new Task { DelegatedByLogon = "ANN", DelegatedByCompany = "home" }, me, false));
            // The logon matches but the company differs, and DelegatedBy is 0, so the task is not
            // Ann's.
            Assert.False(DelegatedTasks.AskedForBy(new Task { DelegatedByLogon = "ann", DelegatedByCompany = "Away" }, me, true));
            // A true last argument lets DelegatedBy match PersonnelId; with false, the id alone is
            // not enough.
            Assert.True(DelegatedTasks.AskedForBy(new Task { DelegatedBy = 4 }, me, true));
            Assert.False(DelegatedTasks.AskedForBy(new Task { DelegatedBy = 4 }, me, false));
            // The name is trimmed. A company matching the current one, case aside, adds no company
            // suffix.
            Assert.Equal("Ann Tester", DelegatedTasks.AskedBy(new Task { DelegatedByName = " Ann Tester ", DelegatedByCompany = "HOME" }, "Home"));
            // With no name on the task, the asker is described as no longer on file, followed by
            // the display name of the company.
            Assert.Equal("somebody no longer on file, " + CompanyDisplayName.For("Away"), DelegatedTasks.AskedBy(new Task { DelegatedByCompany = "Away" }, "Home"));
        }
    }
}
