/*
 * Stores and reads delegated tasks in a dbo.tblDelegatedTasks table, going through the Common
 * helpers for the home database and through CompanyDatabases calls for other companies the context
 * can reach. Writes and cross-company reads first decide whether a company is home, because
 * personnel ids are filled and matched only there; elsewhere the asker is identified by logon plus
 * company name. Remote calls mark a company unreachable when they throw, and the fan-out reads
 * skip unusable companies and name them in an Unread list instead of failing. The table's presence
 * is checked before use and cached once found, and helpers turn stored priority, progress and due
 * dates into sort orders and display text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using NORNEREN.CommonCode;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Tasks that one person writes down for another to do, kept in each company's own database.
    /// </summary>
    public static class DelegatedTasks
    {
        /// <summary>
        /// Either the role allowing it under PersonnelRoles or the administrator flag is enough on
        /// its own.
        /// </summary>
        public static bool MayDelegate(string role, bool administratorFlag)
        {
            return PersonnelRoles.CanDelegateTasks(role) || administratorFlag;
        }

        /// <summary>
        /// Inserts one task into the target company's table and returns its new Task_ID, or 0 when
        /// an argument is missing, the table is absent or the insert throws. Logon, company name
        /// and display name of the delegator are stored on every row, so the task can later be
        /// matched to its asker in any database. Example: summary "  Call back  " is stored as
        /// "Call back", and a 300-character summary is cut to MostSummary, 255.
        /// </summary>
        public static int Delegate(DelegationContext by, CompanyDatabases.Company target, int assignedTo,
            string summary, string detail, DateTime? dueOn, string priority)
        {
            if (by == null || target == null || assignedTo <= 0 || string.IsNullOrWhiteSpace(summary))
                return 0;

            bool home = by.IsHome(target);

            // SCOPE_IDENTITY in the same batch returns the id generated by this INSERT, which
            // becomes the method's return value.
            const string insertSql
                = @"INSERT INTO dbo.tblDelegatedTasks
        (Delegated_On, Delegated_By, Delegated_By_Company, Delegated_By_Logon, 
         Delegated_By_Name, Assigned_To, Summary, Detail, Due_On, Priority)
 VALUES (GETDATE(), @By, @ByCompany, @ByLogon, @ByName, @To, @Summary, @Detail, @Due, @Priority);
 SELECT CAST(SCOPE_IDENTITY() AS int);";

            SqlParameter[] p =
            {
                new SqlParameter("@By", SqlDbType.Int)
                {
                    // NULL when writing into another company's database, where this personnel id
                    // means nothing, or when the delegator has no personnel record.
                    Value = home && by.PersonnelId > 0 ? by.PersonnelId : DBNull.Value
                },
                Text("@ByCompany", by.CompanyName, 100),
                Text("@ByLogon", by.Logon, 50),
                Text("@ByName", by.Name, 100),
                new SqlParameter("@To", SqlDbType.Int) {Value = assignedTo},
                Text("@Summary", summary, MostSummary),
                Long("@Detail", detail),
                new SqlParameter("@Due", SqlDbType.Date)
                {
                    Value = dueOn.HasValue ? dueOn.Value.Date : DBNull.Value
                },
                Text("@Priority", KnownPriority(priority), 20)
            };

            try
            {
                // Checked inside the try because for a remote company the presence query itself
                // can throw, which then marks the company unreachable below.
                if (!TableExistsIn(target, home))
                    return 0;

                object newId = home
                    ? Common.executeScalar(insertSql, p)
                    : CompanyDatabases.Scalar(target, insertSql, p);

                // MarkReached runs only after a remote insert returned without throwing.
                if (!home)
                    CompanyDatabases.MarkReached(target);

                // A null or DBNull id is reported as 0, the same value callers treat as failure.
                return newId == null || newId == DBNull.Value ? 0 : Convert.ToInt32(newId);
            }
            catch
            {
                if (!home)
                    CompanyDatabases.MarkUnreachable(target);

                return 0;
            }
        }

        /// <summary>
        /// Adds a task assigned to and delegated by the caller, in their home company or, when none
        /// is set, the first company Reachable returns. When that company is home, Delegated_By is
        /// stored equal to Assigned_To, which is what OwnList selects and what the
        /// NotFromThemselves filter in AssignedTo leaves out.
        /// </summary>
        public static int AddForSelf(DelegationContext me, string summary, string detail, DateTime? dueOn,
            string priority)
        {
            if (me == null || me.PersonnelId <= 0)
                return 0;

            CompanyDatabases.Company home = me.HomeCompany ?? me.Reachable()[0];

            return Delegate(me, home, me.PersonnelId, summary, detail, dueOn, priority);
        }
        /// <summary>
        /// Moves an open task to another person. Within one company, with names compared
        /// case-insensitively, a single UPDATE changes Assigned_To and clears Progress, limited to
        /// rows the caller asked for or, at home, currently holds. Across companies the task is
        /// recreated in the target company through Delegate and the original is then cancelled, so
        /// the result is that of Cancel. Returns false on missing arguments, an unknown or closed
        /// task, or a failed step.
        /// </summary>
        public static bool Reassign(DelegationContext by, CompanyDatabases.Company where, int taskId, CompanyDatabases.Company target, int toPersonnelId)
        {
            if (by == null || where == null || target == null || taskId <= 0 || toPersonnelId <= 0)
                return false;

            // Read first so closed tasks are refused and, on the cross-company path, so summary,
            // detail, due date and priority can be copied.
            DelegatedTask task = One(by, where, taskId);
            if (task == null || !task.IsOpen)
                return false;

            bool sameCompany = string.Equals(where.Name, target.Name, StringComparison.OrdinalIgnoreCase);

            if (sameCompany)
            {
                // Progress is set to NULL so the new assignee sees Not Started, since
                // KnownProgress maps NULL to the default. The Assigned_To alternative is added
                // only at home, where @Personnel identifies the caller.
                string sql
                    = @"UPDATE t SET    t.Assigned_To = @To, t.Progress = NULL FROM   dbo.tblDelegatedTasks t WHERE  t.Task_ID = @Task   AND  t.Completed_On IS NULL AND t.Cancelled_On IS NULL   AND  (" +
                      MineToAskFor(by.IsHome(where)) + (by.IsHome(where) ? " OR t.Assigned_To = @Personnel" : string.Empty) + ")";

                // Identity supplies @Personnel, @ByLogon and @ByCompany for the ownership clause;
                // @Task and @To are added after it.
                var p = new List<SqlParameter>(Identity(by, by.IsHome(where)));
                p.Add(new SqlParameter("@Task", SqlDbType.Int) {Value = taskId});
                p.Add(new SqlParameter("@To", SqlDbType.Int) {Value = toPersonnelId});

                try
                {
                    bool home = by.IsHome(where);

                    // True means at least one row changed; zero rows covers a task closed in the
                    // meantime or a caller who is neither its asker nor, at home, its assignee.
                    return (home
                        ? Common.executeNonQuery(sql, p.ToArray())
                        : CompanyDatabases.NonQuery(where, sql, p.ToArray())) > 0;
                }
                catch
                {
                    if (!by.IsHome(where))
                        CompanyDatabases.MarkUnreachable(where);

                    return false;
                }
            }


            // The assignee works at another company - create it there first, so a failure leaves the original intact
            if (!AskedForBy(task, by, by.IsHome(where)))
                return false;

            // The copy names the caller as delegator and gets a new Delegated_On from GETDATE();
            // Progress is not copied.
            if (Delegate(by, target, toPersonnelId, task.Summary, task.Detail, task.DueOn, task.Priority) == 0)
                return false;

            // Cancel applies the asker check again through MineToAskFor, and its result becomes
            // this method's result.
            return Cancel(by, where, taskId);
        }
        /// <summary>
        /// Records the assignee's progress word on an open task, in the home database only.
        /// KnownProgress turns anything unrecognised, including null, into "Not Started". The WHERE
        /// clause needs personnelId to be the current assignee, so false covers a missing table, a
        /// task not found, not theirs or already closed, and any error.
        /// </summary>
        public static bool SetProgress(int taskId, int personnelId, string progress)
        {
            if (!TableExists() || taskId <= 0 || personnelId <= 0)
                return false;

            try
            {
                return Common.executeNonQuery(
                          @"UPDATE dbo.tblDelegatedTasks SET    Progress = @Progress WHERE  Task_ID = @Task AND Assigned_To = @Personnel   AND  Completed_On IS NULL AND Cancelled_On IS NULL",
                          new SqlParameter("@Task", SqlDbType.Int) {Value = taskId},
                          new SqlParameter("@Personnel", SqlDbType.Int) {Value = personnelId},
                          Text("@Progress", KnownProgress(progress), 20)) > 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Marks an open task done by its assignee in the home database, stamping the time, the
        /// completer and a note trimmed and cut to MostNote (500) characters; a blank note is
        /// stored as NULL. True only when at least one row changed.
        /// </summary>
        public static bool Complete(int taskId, int personnelId, string note)
        {
            if (!TableExists() || taskId <= 0 || personnelId <= 0)
                return false;

            try
            {
                return Common.executeNonQuery(
                          @"UPDATE dbo.tblDelegatedTasks SET    Completed_On = GETDATE(), Completed_By = @Personnel, Completion_Note = @Note WHERE  Task_ID = @Task AND Assigned_To = @Personnel   AND  Completed_On IS NULL AND Cancelled_On IS NULL",
                          new SqlParameter("@Task", SqlDbType.Int) {Value = taskId},
                          new SqlParameter("@Personnel", SqlDbType.Int) {Value = personnelId},
                          Text("@Note", note, MostNote)) > 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Withdraws an open task, allowed only to its asker as matched by MineToAskFor.
        /// Cancelled_By is filled only at home, for the same reason Delegate leaves Delegated_By
        /// empty elsewhere. Returns false when nothing changed, the table is missing or the call
        /// throws.
        /// </summary>
        public static bool Cancel(DelegationContext by, CompanyDatabases.Company where, int taskId)
        {
            if (by == null || where == null || taskId <= 0)
                return false;

            bool home = by.IsHome(where);

            string sql
                = @"UPDATE t SET    t.Cancelled_On = GETDATE(), t.Cancelled_By = @CancelledBy FROM   dbo.tblDelegatedTasks t WHERE  t.Task_ID = @Task   AND  t.Completed_On IS NULL AND t.Cancelled_On IS NULL   AND  " +
                  MineToAskFor(home);

            var p = new List<SqlParameter>(Identity(by, home));

            p.Add(new SqlParameter("@Task", SqlDbType.Int) {Value = taskId});
            p.Add(new SqlParameter("@CancelledBy", SqlDbType.Int)
            {
                Value = home && by.PersonnelId > 0 ? by.PersonnelId : DBNull.Value
            });

            try
            {
                if (!TableExistsIn(where, home))
                    return false;

                int affected = home
                    ? Common.executeNonQuery(sql, p.ToArray())
                    : CompanyDatabases.NonQuery(where, sql, p.ToArray());

                if (!home)
                    CompanyDatabases.MarkReached(where);

                return affected > 0;
            }
            catch
            {
                if (!home)
                    CompanyDatabases.MarkUnreachable(where);

                return false;
            }
        }

        /// <summary>
        /// Open tasks assigned to the person in the home database that someone else asked for,
        /// ordered by PressingFirst; each is stamped with companyName because the rows carry no
        /// company column.
        /// </summary>
        public static List<DelegatedTask> AssignedTo(int personnelId, string companyName)
        {
            return Stamp(
                Local("WHERE t.Assigned_To = @Personnel AND t.Completed_On IS NULL AND t.Cancelled_On IS NULL" +
                      "   AND " + NotFromThemselves + PressingFirst,
                    new SqlParameter("@Personnel", SqlDbType.Int) {Value = personnelId}),
                companyName);
        }

        /// <summary>
        /// The person's own to-do list: open tasks both assigned to and delegated by them, the rows
        /// AddForSelf writes at home.
        /// </summary>
        public static List<DelegatedTask> OwnList(int personnelId, string companyName)
        {
            return Stamp(
                Local("WHERE t.Assigned_To = @Personnel AND t.Completed_On IS NULL AND t.Cancelled_On IS NULL" +
                      "   AND t.Delegated_By = @Personnel " + PressingFirst,
                    new SqlParameter("@Personnel", SqlDbType.Int) {Value = personnelId}),
                companyName);
        }

        // Someone delegated work to themselves, which is not what this list is about
        private const string NotFromThemselves
            = "(t.Delegated_By IS NULL OR t.Delegated_By <> @Personnel) ";

        /// <summary>
        /// Orders URGENT, HIGH, MEDIUM, LOW, then every other value, LONG TERM included; within a
        /// priority dated tasks precede undated ones, earliest due first, then oldest request
        /// first. These fragments are joined by plain concatenation, so each must start where its
        /// clause can start.
        /// </summary>
        private static readonly string PressingFirst
            = "ORDER BY CASE t.Priority WHEN 'URGENT' THEN 0                          WHEN 'HIGH' THEN 1                          WHEN 'MEDIUM' THEN 2                          WHEN 'LOW' THEN 3 ELSE 4 END,          CASE WHEN t.Due_On IS NULL THEN 1 ELSE 0 END, t.Due_On,          t.Delegated_On";

        /// <summary>
        /// Counts open tasks assigned to the person that somebody else asked for, and how many of
        /// those are overdue.
        /// </summary>
        public static Outstanding OutstandingFor(int personnelId)
        {
            return CountFor(personnelId, NotFromThemselves);
        }

        /// <summary>
        /// The same counts limited to tasks the person gave themselves.
        /// </summary>
        public static Outstanding OutstandingOwn(int personnelId)
        {
            return CountFor(personnelId, "t.Delegated_By = @Personnel ");
        }

        /// <summary>
        /// Packs two numbers into one scalar so a single query returns both: open count times
        /// 1,000,000 plus overdue count. Example: 3 open with 1 overdue gives 3,000,001, which
        /// Count splits back into 3 and 1. With no matching rows SUM is NULL, so the whole
        /// expression is NULL and Count leaves the totals at zero.
        /// </summary>
        private const string OpenAndOverdue
            = @"SELECT COUNT(*) * 1000000 +        SUM(CASE WHEN Due_On IS NOT NULL AND Due_On < @Today THEN 1 ELSE 0 END) FROM   dbo.tblDelegatedTasks t WHERE  Assigned_To = @Personnel AND Completed_On IS NULL AND Cancelled_On IS NULL";

        private static Outstanding CountFor(int personnelId, string whose)
        {
            var result = new Outstanding();

            if (!TableExists() || personnelId <= 0)
                return result;

            const string sql = OpenAndOverdue + " AND ";

            try
            {
                Count(Common.executeScalar(sql + whose,
                    new SqlParameter("@Personnel", SqlDbType.Int) {Value = personnelId},
                    new SqlParameter("@Today", SqlDbType.Date) {Value = DateTime.Today}), result);
            }
            catch
            {
            }

            return result;
        }
        /// <summary>
        /// Fetches one task by id from the given company whatever its state, or null when absent or
        /// on error. No ownership filter is applied, so callers such as Reassign check who may act
        /// on it.
        /// </summary>
        public static DelegatedTask One(DelegationContext context, CompanyDatabases.Company where, int taskId)
        {
            if (context == null || where == null || taskId <= 0)
                return null;

            bool home = context.IsHome(where);

            try
            {
                List<DelegatedTask> rows = Read(where, home,
                    "WHERE t.Task_ID = @Task",
                    new SqlParameter("@Task", SqlDbType.Int) {Value = taskId});

                if (!home)
                    CompanyDatabases.MarkReached(where);

                return rows.Count == 0 ? null : rows[0];
            }
            catch
            {
                if (!home)
                    CompanyDatabases.MarkUnreachable(where);

                return null;
            }
        }

        /// <summary>
        /// Open tasks the caller asked for, gathered from every reachable company.
        /// </summary>
        public static Fanout DelegatedByAcross(DelegationContext context)
        {
            return Across(context, false);
        }

        /// <summary>
        /// Tasks closed within the last DoneWindowDays days across every reachable company; at home
        /// this also covers tasks assigned to the caller, newest closure first.
        /// </summary>
        public static Fanout SettledAcross(DelegationContext context)
        {
            return Across(context, true);
        }

        /// <summary>
        /// Counts open and overdue tasks the caller asked for in each reachable company and adds
        /// them into one result. Skipped or failing remote companies are listed in Unread; a home
        /// failure is not listed.
        /// </summary>
        public static Outstanding OutstandingByAcross(DelegationContext context)
        {
            var result = new Outstanding();

            if (context == null)
                return result;

            foreach (CompanyDatabases.Company company in context.Reachable())
            {
                bool home = context.IsHome(company);

                // The same packed count as OpenAndOverdue, filtered by asker instead of assignee.
                string sql
                    = @"SELECT COUNT(*) * 1000000 +        SUM(CASE WHEN Due_On IS NOT NULL AND Due_On < @Today THEN 1 ELSE 0 END) FROM   dbo.tblDelegatedTasks t WHERE  Completed_On IS NULL AND Cancelled_On IS NULL   AND  " +
                      MineToAskFor(home);

                try
                {
                    // Usable adds to Unread itself when it refuses a company.
                    if (!Usable(company, home, result.Unread))
                        continue;

                    Count(home
                            ? Common.executeScalar(sql, Identity(context, home))
                            : CompanyDatabases.Scalar(company, sql, Identity(context, home)),
                        result);

                    if (!home)
                        CompanyDatabases.MarkReached(company);
                }
                catch
                {
                    Missed(company, home, result.Unread);
                }
            }

            return result;
        }
        // Completed or withdrawn tasks stay listed for this many days.
        public const int DoneWindowDays = 30;

        /// <summary>
        /// Shared loop behind DelegatedByAcross and SettledAcross: for each company it picks the
        /// open or settled filter, reads through the home or remote path, stamps the rows with the
        /// company name and appends them. Lists from different companies are concatenated, so the
        /// order holds within each company only; a single overall order needs a sort such as
        /// SoonestFirst.
        /// </summary>
        private static Fanout Across(DelegationContext context, bool settled)
        {
            var result = new Fanout();

            if (context == null)
                return result;

            foreach (CompanyDatabases.Company company in context.Reachable())
            {
                bool home = context.IsHome(company);

                string sql = settled ? SettledWhere(home) : "WHERE t.Completed_On IS NULL AND t.Cancelled_On IS NULL" +
                                                            "   AND " + MineToAskFor(home) + " " + PressingFirst;
                try
                {
                    if (!Usable(company, home, result.Unread))
                        continue;

                    // The settled flag adds @Since, which only SettledWhere uses.
                    List<DelegatedTask> fetched = Read(company, home, sql, Identity(context, home, settled));
                    result.Tasks.AddRange(Stamp(fetched, company.Name));

                    if (!home)
                        CompanyDatabases.MarkReached(company);
                }
                catch
                {
                    Missed(company, home, result.Unread);
                }
            }

            return result;
        }

        private static string SettledWhere(bool home)
        {
            string mine = home
                ? "(t.Assigned_To = @Personnel OR " + MineToAskFor(true) + ")"
                : MineToAskFor(false);

            return "WHERE " + mine + "  AND (t.Completed_On IS NOT NULL OR t.Cancelled_On IS NOT NULL)" +
                   "   AND COALESCE(t.Completed_On, t.Cancelled_On) >= @Since" +
                   " ORDER BY COALESCE(t.Completed_On, t.Cancelled_On) DESC";
        }

        // The personnel id only means something in the home database; elsewhere the logon and company identify the asker.
        private static string MineToAskFor(bool home)
        {
            // Delegate stores logon and company name on every row, so this match works in any
            // database.
            string bare = "(t.Delegated_By_Logon = @ByLogon AND t.Delegated_By_Company = @ByCompany)";

            // At home a match on the stored personnel id also counts.
            return home ? "(t.Delegated_By = @Personnel OR " + bare + ")" : bare;
        }

        private static SqlParameter[] Identity(DelegationContext context, bool home)
        {
            return Identity(context, home, false);
        }

        private static SqlParameter[] Identity(DelegationContext context, bool home, bool settled)
        {
            var p = new List<SqlParameter>();

            p.Add(new SqlParameter("@Personnel", SqlDbType.Int) {Value = context.PersonnelId});
            p.Add(Text("@ByLogon", context.Logon, 50));
            p.Add(Text("@ByCompany", context.CompanyName, 100));
            p.Add(new SqlParameter("@Today", SqlDbType.Date) {Value = DateTime.Today});

            if (settled)
                p.Add(new SqlParameter("@Since", SqlDbType.DateTime) {Value = DateTime.Today.AddDays(-DoneWindowDays)});

            return p.ToArray();
        }
        // A database the updates have not yet reached has no such table; that company is skipped and named
        // rather than failing the whole list.
        private static bool Usable(CompanyDatabases.Company company, bool home, List<string> unread)
        {
            if (home)
                return TableExists();

            if (!company.IsSqlServer)
            {
                unread.Add(company.Name + " (not a SQL Server database)");

                return false;
            }

            if (CompanyDatabases.IsKnownUnreachable(company))
            {
                unread.Add(company.Name + " (could not be reached)");

                return false;
            }

            if (!TableExistsIn(company, false))
            {
                unread.Add(company.Name + " (database updates not run there)");

                return false;
            }

            return true;
        }

        /// <summary>
        /// A remote company whose read threw is marked unreachable and named in unread; a home
        /// failure is dropped, and the list simply lacks its rows.
        /// </summary>
        private static void Missed(CompanyDatabases.Company company, bool home, List<string> unread)
        {
            if (home)
                return;

            CompanyDatabases.MarkUnreachable(company);
            unread.Add(company.Name + " (could not be reached)");
        }
        /// <summary>
        /// Lists people in one company who can be given tasks, sorted by surname and forenames and
        /// labelled by LabelFor. Remote companies that are not SQL Server or already known
        /// unreachable give an empty list without a query. On an error the rows added so far are
        /// returned and a remote company is marked unreachable. Rows without a positive id or with
        /// an empty label are skipped.
        /// </summary>
        public static List<Person> AssignableIn(DelegationContext context, CompanyDatabases.Company company)
        {
            var result = new List<Person>();

            if (context == null || company == null)
                return result;

            bool home = context.IsHome(company);

            // Leavers, potential employees and non-personnel accounts are not handed tasks.
            const string sql
                = @"SELECT Personnel_ID, Surname, Forenames, Logon_ID FROM   dbo.tblPersonnel WHERE  ISNULL(Leaver,0) = 0 AND ISNULL(Potential_Employee,0) = 0 AND ISNULL(Non_Personnel_Account,0) = 0 ORDER BY Surname, Forenames";

            try
            {
                if (!home && (!company.IsSqlServer || CompanyDatabases.IsKnownUnreachable(company)))
                    return result;

                DataTable dt;

                if (home)
                {
                    dt = new DataTable();
                    Common.fillDataTable(dt, sql);
                }
                else
                {
                    dt = CompanyDatabases.Query(company, sql);
                    CompanyDatabases.MarkReached(company);
                }

                foreach (DataRow row in dt.Rows)
                {
                    var person = new Person();

                    person.Id = Number(row["Personnel_ID"]);
                    person.Label = LabelFor(Convert.ToString(row["Surname"]), Convert.ToString(row["Forenames"]),
                        Convert.ToString(row["Logon_ID"]));

                    if (person.Id > 0 && person.Label.Length > 0)
                        result.Add(person);
                }
            }
            catch
            {
                if (!home)
                    CompanyDatabases.MarkUnreachable(company);
            }

            return result;
        }

        /// <summary>
        /// Every assignable person across all reachable companies, in company order. The company's
        /// display name is appended to labels only when more than one company is reachable, so
        /// identical names in two companies can be told apart.
        /// </summary>
        public static List<Candidate> Everybody(DelegationContext context)
        {
            var result = new List<Candidate>();

            if (context == null)
                return result;

            List<CompanyDatabases.Company> companies = context.Reachable();
            bool qualify = companies.Count > 1;

            foreach (CompanyDatabases.Company company in companies)
            {
                foreach (Person person in AssignableIn(context, company))
                {
                    var candidate = new Candidate();

                    candidate.Id = person.Id;
                    candidate.Company = company;
                    // Example: with two companies reachable, a label becomes "Surname, Forenames
                    // (logon) - " followed by the company's display name; with one company it
                    // stays bare.
                    candidate.Label = qualify ? person.Label + " - " + CompanyDisplayName.For(company.Name) : person.Label;

                    result.Add(candidate);
                }
            }

            return result;
        }

        /// <summary>
        /// Turns text typed into a picker back into a company and personnel id by comparing it,
        /// trimmed and case-insensitively, with every label from Everybody, so it must be given the
        /// label exactly as shown, company suffix included. Exactly one match succeeds; none or
        /// several clear the outputs and set a message for the user.
        /// </summary>
        public static bool TryResolvePerson(DelegationContext context, string typed, out CompanyDatabases.Company company,
            out int personnelId, out string problem)
        {
            company = null;
            personnelId = 0;
            problem = null;

            if (string.IsNullOrWhiteSpace(typed))
            {
                problem = "Type a name and pick it from the list underneath.";

                return false;
            }

            string wanted = typed.Trim();
            int hits = 0;

            foreach (Candidate candidate in Everybody(context))
            {
                if (!string.Equals(candidate.Label, wanted, StringComparison.OrdinalIgnoreCase))
                    continue;

                company = candidate.Company;
                personnelId = candidate.Id;
                hits++;
            }

            if (hits == 1)
                return true;

            company = null;
            personnelId = 0;

            problem = hits == 0
                ? "That is not a name on the list. Type part of a surname and pick one of the matches."
                : "More than one person there is listed as that. Give them different logons first.";

            return false;
        }

        /// <summary>
        /// Builds "Surname, Forenames (logon)". Examples: surname S, forenames F, logon L gives "S,
        /// F (L)"; no names gives "L"; a name equal to the logon gets no bracket; with no logon the
        /// bare name is returned, which may be empty, and AssignableIn then skips that person.
        /// </summary>
        public static string LabelFor(string surname, string forenames, string logon)
        {
            string name = Join(", ", (surname ?? string.Empty).Trim(), (forenames ?? string.Empty).Trim());
            string who = (logon ?? string.Empty).Trim();

            if (name.Length == 0)
                name = who;

            return who.Length != 0 && name != who ? name + " (" + who + ")" : name;
        }
        // How far away a task is allowed to fall due is a sanity check on the year typed, nothing more.
        private const int MostYearsAhead = 5;
        /// <summary>
        /// The earliest accepted due date reuses the done window, which is why the message below
        /// speaks of about a month.
        /// </summary>
        private const int MostDaysBehind = DoneWindowDays;

        /// <summary>
        /// Parses an optional due date typed by a user; blank is valid and gives null. Listed
        /// day-first formats are tried exactly under en-GB first, then a general en-GB parse, and
        /// the date must fall between DoneWindowDays before today and MostYearsAhead years after.
        /// Only the date part is kept. Example: "3/4/25" matches "d/M/yy" and reads as the 3rd of
        /// April, not the 4th of March.
        /// </summary>
        public static bool TryParseDue(string typed, out DateTime? dueOn, out string problem)
        {
            dueOn = null;
            problem = null;

            if (string.IsNullOrWhiteSpace(typed))
                return true;

            string text = typed.Trim();

            string[] exact =
            {
                "dd/MM/yyyy", "d/M/yyyy", "dd/MM/yy", "d/M/yy", "dd-MM-yyyy", "d-M-yyyy", "yyyy-MM-dd",
                "dd MMM yyyy", "d MMM yyyy", "dd MMMM yyyy", "d MMMM yyyy"
            };

            CultureInfo uk = CultureInfo.GetCultureInfo("en-GB");

            DateTime parsed;

            // TryParseExact goes first so ambiguous day/month text is read by the listed day-first
            // patterns before the looser parse gets it.
            bool recognised = DateTime.TryParseExact(text, exact, uk, DateTimeStyles.None, out parsed)
                              || DateTime.TryParse(text, uk, DateTimeStyles.None, out parsed);

            if (!recognised)
            {
                problem = "That is not a date. Write it as 31/12/2026, or leave it blank.";

                return false;
            }

            if (parsed.Date > DateTime.Today.AddYears(MostYearsAhead))
            {
                problem = "That is more than " + MostYearsAhead + " years away - check the year.";

                return false;
            }

            if (parsed.Date < DateTime.Today.AddDays(-MostDaysBehind))
            {
                problem = "That was over a month ago - check the year.";

                return false;
            }

            dueOn = parsed.Date;

            return true;
        }
        // Lower sorts first.  Blank or an unrecognised word is treated as Medium rather than refused.
        public static readonly string[] Priorities = {"URGENT", "HIGH", "MEDIUM", "LOW", "LONG TERM"};
        public const string PriorityUrgent = "URGENT";
        public const string PriorityHigh = "HIGH";
        public const string PriorityMedium = "MEDIUM";
        public const string PriorityLow = "LOW";
        public const string PriorityLongTerm = "LONG TERM";
        public const string PriorityDefault = "MEDIUM";

        /// <summary>
        /// Position in Priorities, case-insensitive: "urgent" gives 0, "LONG TERM" 4, and null or
        /// any unlisted word gives 5, after every listed value.
        /// </summary>
        public static int RankOf(string priority)
        {
            for (int i = 0; i < Priorities.Length; i++)
            {
                if (string.Equals(Priorities[i], priority, StringComparison.OrdinalIgnoreCase))
                    return i;
            }

            return Priorities.Length;
        }

        // Due soonest first, then by priority - so a page reads "what is overdue or due today at the top, the longer
        // term work at the bottom" without anyone having to pick it out.
        public static int SoonestFirst(DelegatedTask a, DelegatedTask b)
        {
            // A null on either side compares equal to anything.
            if (a == null || b == null)
                return 0;

            // An undated task has nothing to sort it by, so it sinks below every dated one and is ordered among
            // itself by how pressing it is and when it was asked for.
            if (a.DueOn.HasValue != b.DueOn.HasValue)
                return a.DueOn.HasValue ? -1 : 1;

            // Example: tasks due on different days compare by date alone; two due the same day
            // fall through to priority, where HIGH (1) precedes LOW (3), and equal priorities fall
            // back to the earlier DelegatedOn.
            if (a.DueOn.HasValue && b.DueOn.HasValue && a.DueOn.Value.Date != b.DueOn.Value.Date)
                return a.DueOn.Value.Date.CompareTo(b.DueOn.Value.Date);

            int byPriority = RankOf(a.Priority).CompareTo(RankOf(b.Priority));

            return byPriority != 0 ? byPriority : a.DelegatedOn.CompareTo(b.DelegatedOn);
        }

        /// <summary>
        /// Returns the spelling held in Priorities, so "high" from a form or the database becomes
        /// "HIGH" before it is stored or compared.
        /// </summary>
        public static string KnownPriority(string priority)
        {
            foreach (string p in Priorities)
            {
                if (string.Equals(p, priority, StringComparison.OrdinalIgnoreCase))
                    return p;
            }

            return PriorityDefault;
        }

        // "asked 4 days ago" while it is recent, rather than a hard date.
        public static string AskedAgo(DateTime delegatedOn)
        {
            // Counts whole calendar days between the request date and today; a future date gives
            // zero or less and reads "asked today". From 28 days on the date itself is shown,
            // formatted in the current culture.
            int days = (DateTime.Today - delegatedOn.Date).Days;

            if (days <= 0)
                return "asked today";

            if (days == 1)
                return "asked yesterday";

            if (days < 28)
                return "asked " + days + " days ago";

            return "asked " + delegatedOn.ToString("dd MMM yyyy");
        }

        /// <summary>
        /// Cancellation is checked before completion, so a row carrying both dates reads as
        /// Withdrawn. Open tasks are Overdue before today, Today on the day, ThisWeek from 1 to 7
        /// days ahead and Later beyond; an open task with no due date, or a null task, is Undated.
        /// </summary>
        public static Urgency UrgencyOf(DelegatedTask task)
        {
            if (task == null)
                return Urgency.Undated;

            if (task.IsCancelled)
                return Urgency.Withdrawn;

            if (task.IsDone)
                return Urgency.Finished;

            if (!task.DueOn.HasValue)
                return Urgency.Undated;

            int days = (task.DueOn.Value.Date - DateTime.Today).Days;

            if (days < 0)
                return Urgency.Overdue;
            if (days == 0)
                return Urgency.Today;

            return days <= 7 ? Urgency.ThisWeek : Urgency.Later;
        }

        /// <summary>
        /// KnownProgress maps any other value, including NULL from the database, to "Not Started".
        /// </summary>
        public static readonly string[] Progresses = {"Not Started", "In Progress", "Waiting"};
        public const string ProgressNotStarted = "Not Started";
        public const string ProgressInProgress = "In Progress";
        public const string ProgressWaiting = "Waiting";
        public const string ProgressDefault = "Not Started";

        public static string KnownProgress(string progress)
        {
            foreach (string p in Progresses)
            {
                if (string.Equals(p, progress, StringComparison.OrdinalIgnoreCase))
                    return p;
            }

            return ProgressDefault;
        }

        /// <summary>
        /// Closed tasks get "was due" with the date; open ones read "due today", "due tomorrow", "1
        /// day overdue", "N days overdue" (two days late gives "2 days overdue"), or "due" with the
        /// date when two or more days ahead. Empty when there is no due date.
        /// </summary>
        public static string DueInWords(DelegatedTask task)
        {
            if (task == null || !task.DueOn.HasValue)
                return string.Empty;

            DateTime due = task.DueOn.Value.Date;

            if (!task.IsOpen)
                return "was due " + due.ToString("dd MMM yyyy");

            int days = (due - DateTime.Today).Days;

            if (days == 0)
                return "due today";
            if (days == 1)
                return "due tomorrow";

            if (days < 0)
                return Math.Abs(days) == 1 ? "1 day overdue" : Math.Abs(days) + " days overdue";

            return "due " + due.ToString("dd MMM yyyy");
        }

        /// <summary>
        /// Applies in code the rule MineToAskFor applies in SQL: logon and company both non-blank
        /// and both matching case-insensitively, or, at home, a stored Delegated_By equal to the
        /// caller's positive personnel id.
        /// </summary>
        public static bool AskedForBy(DelegatedTask task, DelegationContext by, bool home)
        {
            if (task == null || by == null)
                return false;

            if (!string.IsNullOrWhiteSpace(by.Logon) && !string.IsNullOrWhiteSpace(by.CompanyName)
                && string.Equals(task.DelegatedByLogon, by.Logon, StringComparison.OrdinalIgnoreCase)
                && string.Equals(task.DelegatedByCompany, by.CompanyName, StringComparison.OrdinalIgnoreCase))
                return true;

            return home && by.PersonnelId > 0 && task.DelegatedBy == by.PersonnelId;
        }

        // The company is named only when it is not the reader's own.
        public static string AskedBy(DelegatedTask task, string readersCompany)
        {
            if (task == null)
                return string.Empty;

            // A blank name, left when neither the task nor a matching personnel row supplied one,
            // is shown as "somebody no longer on file".
            string who = string.IsNullOrWhiteSpace(task.DelegatedByName) ? "somebody no longer on file" : task.DelegatedByName.Trim();

            if (string.IsNullOrWhiteSpace(task.DelegatedByCompany))
                return who;

            if (string.Equals(task.DelegatedByCompany, readersCompany, StringComparison.OrdinalIgnoreCase))
                return who;

            // CompanyDisplayName.For turns the stored company name into the text shown.
            return who + ", " + CompanyDisplayName.For(task.DelegatedByCompany);
        }

        /// <summary>
        /// Home-database presence flag, kept once true; a false or failed check is repeated on the
        /// next call, so a table created later is picked up.
        /// </summary>
        private static bool tableConfirmed;

        private const string TablePresent
            = "SELECT CASE WHEN OBJECT_ID('dbo.tblDelegatedTasks', 'U') IS NOT NULL THEN 1 ELSE 0 END";

        public static bool TableExists()
        {
            if (tableConfirmed)
                return true;

            try
            {
                object got = Common.executeScalar(TablePresent);

                // Only an exact 1 from the OBJECT_ID check counts as present.
                tableConfirmed = got != null && got != DBNull.Value && Convert.ToInt32(got) == 1;
            }
            catch
            {
                tableConfirmed = false;
            }

            return tableConfirmed;
        }

        // A database that has not yet had the updates run against it has no such table, and everything up one level
        // must cope with that rather than taking the whole page down with it.
        private static bool TableExistsIn(CompanyDatabases.Company company, bool home)
        {
            // The home database uses the single cached flag rather than the per-database
            // dictionary.
            if (home)
                return TableExists();

            if (company == null)
                return false;

            // Remembered per database once found, so it is not asked for again.
            lock (confirmedLock)
            {
                bool confirmed;

                if (tableConfirmedIn.TryGetValue(company.DatabaseName, out confirmed) && confirmed)
                    return true;
            }

            // Unlike TableExists, a failure here is not caught, so the caller's catch decides what
            // happens to that company. The query runs outside the lock, so cache lookups by other
            // threads are not held up by a slow database.
            object got = CompanyDatabases.Scalar(company, TablePresent);
            bool present = got != null && got != DBNull.Value && Convert.ToInt32(got) == 1;

            if (present)
            {
                lock (confirmedLock)
                    tableConfirmedIn[company.DatabaseName] = true;
            }

            return present;
        }

        // Per-database, keyed by the database name not the company name: a name could be written twice.
        private static readonly Dictionary<string, bool> tableConfirmedIn
            = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Every read and write of tableConfirmedIn takes this lock.
        /// </summary>
        private static readonly object confirmedLock = new object();

        /// <summary>
        /// Splits the packed value from OpenAndOverdue and adds, rather than sets, both parts so
        /// counts from several companies sum. Example: 2,000,000 then 5,000,003 leave Open 7 and
        /// Overdue 3.
        /// </summary>
        private static void Count(object packed, Outstanding into)
        {
            if (packed == null || packed == DBNull.Value)
                return;

            long packedValue = Convert.ToInt64(packed);

            into.Open += (int) (packedValue / 1000000);
            into.Overdue += (int) (packedValue % 1000000);
        }

        /// <summary>
        /// Home reads go through Local, which swallows errors; remote reads let exceptions reach
        /// the caller so it can mark the company unreachable. Columns ends with a space, so where
        /// must begin with its own clause keyword.
        /// </summary>
        private static List<DelegatedTask> Read(CompanyDatabases.Company company, bool home, string where, params SqlParameter[] parameters)
        {
            if (home)
                return Local(where, parameters);

            var result = new List<DelegatedTask>();
            DataTable dt = CompanyDatabases.Query(company, Columns + where, parameters);

            foreach (DataRow row in dt.Rows)
                result.Add(ReadRow(row));

            return result;
        }

        /// <summary>
        /// Sets Company on each task in place and returns the same list.
        /// </summary>
        private static List<DelegatedTask> Stamp(List<DelegatedTask> tasks, string companyName)
        {
            foreach (DelegatedTask task in tasks)
                task.Company = companyName;

            return tasks;
        }

        /// <summary>
        /// Maps one row shaped by Columns; Priority and Progress are normalised, NULL ids become 0
        /// and NULL optional dates null. Delegated_On is converted without a null check, so it must
        /// be present.
        /// </summary>
        private static DelegatedTask ReadRow(DataRow row)
        {
            var task = new DelegatedTask();

            task.Id = Number(row["Task_ID"]);
            task.DelegatedOn = Convert.ToDateTime(row["Delegated_On"]);
            task.DelegatedBy = Number(row["Delegated_By"]);
            task.AssignedTo = Number(row["Assigned_To"]);
            task.Summary = Convert.ToString(row["Summary"]);
            task.Detail = Convert.ToString(row["Detail"]);
            task.DueOn = When(row["Due_On"]);
            task.Priority = KnownPriority(Convert.ToString(row["Priority"]));
            task.Progress = KnownProgress(Convert.ToString(row["Progress"]));
            task.CompletedOn = When(row["Completed_On"]);
            task.CancelledOn = When(row["Cancelled_On"]);
            task.CompletionNote = Convert.ToString(row["Completion_Note"]);
            task.DelegatedByCompany = Convert.ToString(row["Delegated_By_Company"]);
            task.DelegatedByLogon = Convert.ToString(row["Delegated_By_Logon"]);
            task.DelegatedByName = Convert.ToString(row["Delegated_By_Name"]);
            task.AssignedToName = Convert.ToString(row["Assigned_To_Name"]);
            task.CompletedByName = Convert.ToString(row["Completed_By_Name"]);

            return task;
        }
        // The join brings the names from this company's own tblPersonnel, because that is where the ids mean
        // something.
        private static List<DelegatedTask> Local(string where, params SqlParameter[] parameters)
        {
            var result = new List<DelegatedTask>();

            if (!TableExists())
                return result;

            try
            {
                var dt = new DataTable();

                Common.fillDataTable(dt, Columns + where, parameters);

                foreach (DataRow row in dt.Rows)
                    result.Add(ReadRow(row));
            }
            catch
            {
                // One bad read should not lose the rest
            }

            return result;
        }

        /// <summary>
        /// Delegated_By_Name prefers the name stored on the task and falls back to the personnel
        /// row, so tasks written from another company, where Delegated_By is NULL, still show a
        /// name. The LEFT JOINs keep tasks whose people are missing, and those names come back as
        /// empty strings.
        /// </summary>
        private const string Columns
            = @"SELECT t.Task_ID, t.Delegated_On, t.Delegated_By, t.Assigned_To, t.Summary, t.Detail,        t.Due_On, t.Priority, t.Progress, t.Completed_On, t.Cancelled_On, t.Completion_Note,        t.Delegated_By_Company, t.Delegated_By_Logon,        COALESCE(NULLIF(t.Delegated_By_Name, ''),                 LTRIM(RTRIM(ISNULL(b.Forenames, '') + ' ' + ISNULL(b.Surname, '')))) AS Delegated_By_Name,        LTRIM(RTRIM(ISNULL(a.Forenames, '') + ' ' + ISNULL(a.Surname, ''))) AS Assigned_To_Name,        LTRIM(RTRIM(ISNULL(c.Forenames, '') + ' ' + ISNULL(c.Surname, ''))) AS Completed_By_Name FROM   dbo.tblDelegatedTasks t LEFT JOIN dbo.tblPersonnel b ON b.Personnel_ID = t.Delegated_By LEFT JOIN dbo.tblPersonnel a ON a.Personnel_ID = t.Assigned_To LEFT JOIN dbo.tblPersonnel c ON c.Personnel_ID = t.Completed_By ";

        private static DateTime? When(object value)
        {
            return value == null || value == DBNull.Value ? null : Convert.ToDateTime(value);
        }

        private static int Number(object value)
        {
            return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        /// <summary>
        /// The separator is used only when both parts are non-empty; if either is empty the other
        /// is returned as it is.
        /// </summary>
        private static string Join(string separator, string left, string right)
        {
            if (left.Length == 0)
                return right;

            return right.Length == 0 ? left : left + separator + right;
        }

        /// <summary>
        /// Trims, cuts to size characters and sends a blank value as NULL, so optional text columns
        /// hold NULL instead of empty strings. Example: with size 20, a 25-character value keeps
        /// its first 20.
        /// </summary>
        private static SqlParameter Text(string name, string value, int size)
        {
            string text = value == null ? string.Empty : value.Trim();

            if (text.Length > size)
                text = text.Substring(0, size);

            return new SqlParameter(name, SqlDbType.NVarChar, size) {Value = text.Length == 0 ? DBNull.Value : text};
        }

        /// <summary>
        /// Size -1 declares nvarchar(max), so detail is trimmed but not cut; blank or
        /// whitespace-only text becomes NULL.
        /// </summary>
        private static SqlParameter Long(string name, string value)
        {
            return new SqlParameter(name, SqlDbType.NVarChar, -1)
            {
                Value = string.IsNullOrWhiteSpace(value) ? DBNull.Value : value.Trim()
            };
        }

        /// <summary>
        /// Applied by Text in Delegate; a longer summary is cut without any message.
        /// </summary>
        public const int MostSummary = 255;

        /// <summary>
        /// Applied by Text in Complete to the completion note.
        /// </summary>
        public const int MostNote = 500;

        /// <summary>
        /// One task row as read, plus Company, which is not a column and is set by Stamp
        /// afterwards. The state properties derive from the dates: a task is open only while
        /// neither CompletedOn nor CancelledOn is set.
        /// </summary>
        public class DelegatedTask
        {
            public int Id { get; set; }
            public DateTime DelegatedOn { get; set; }
            public int DelegatedBy { get; set; }
            public int AssignedTo { get; set; }
            public string Summary { get; set; }
            public string Detail { get; set; }
            public DateTime? DueOn { get; set; }
            public string Priority { get; set; }
            public string Progress { get; set; }
            public DateTime? CompletedOn { get; set; }
            public DateTime? CancelledOn { get; set; }
            public string CompletionNote { get; set; }
            public string DelegatedByName { get; set; }
            public string AssignedToName { get; set; }
            public string CompletedByName { get; set; }
            public string DelegatedByCompany { get; set; }
            public string DelegatedByLogon { get; set; }
            public string Company { get; set; }

            public bool IsDone
            {
                get { return CompletedOn.HasValue; }
            }

            public bool IsCancelled
            {
                get { return CancelledOn.HasValue; }
            }

            public bool IsOpen
            {
                get { return !IsDone && !IsCancelled; }
            }

            public bool IsUnderway
            {
                get
                {
                    // Any recognised progress other than Not Started counts; NULL or unknown
                    // progress maps to Not Started and so does not.
                    return IsOpen && !string.Equals(KnownProgress(Progress), ProgressNotStarted,
                        StringComparison.OrdinalIgnoreCase);
                }
            }

            public bool IsOverdue
            {
                // Dates only are compared with today, so a task due today is not overdue until the
                // following day.
                get { return IsOpen && DueOn.HasValue && DueOn.Value.Date < DateTime.Today; }
            }

            public bool IsDueToday
            {
                get { return IsOpen && DueOn.HasValue && DueOn.Value.Date == DateTime.Today; }
            }
        }

        public class Person
        {
            public int Id { get; set; }
            public string Label { get; set; }
        }

        /// <summary>
        /// Totals built up by Count; Unread names the companies whose numbers are missing.
        /// </summary>
        public class Outstanding
        {
            public Outstanding()
            {
                Unread = new List<string>();
            }

            public int Open { get; set; }
            public int Overdue { get; set; }
            public List<string> Unread { get; set; }
        }

        /// <summary>
        /// Tasks from every company in the order read, plus names of companies that were skipped or
        /// failed.
        /// </summary>
        public class Fanout
        {
            public Fanout()
            {
                Tasks = new List<DelegatedTask>();
                Unread = new List<string>();
            }

            public List<DelegatedTask> Tasks { get; set; }
            public List<string> Unread { get; set; }
        }

        /// <summary>
        /// A person tied to the company they were found in, so a resolved pick carries the database
        /// to write to.
        /// </summary>
        public class Candidate
        {
            public int Id { get; set; }
            public string Label { get; set; }
            public CompanyDatabases.Company Company { get; set; }
        }

        /// <summary>
        /// Numbered from overdue through undated open tasks, with the two closed states last.
        /// </summary>
        public enum Urgency
        {
            Overdue = 0,
            Today = 1,
            ThisWeek = 2,
            Later = 3,
            Undated = 4,
            Finished = 5,
            Withdrawn = 6
        }
    }
}
