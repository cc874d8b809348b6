using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using NORNEREN.CommonCode;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Where the hub-level notification list comes from.
    ///
    /// It is SQL Server's tblNotifications and tblNotificationsRead: one row per
    /// thing that happened, and only the read markers are per person. Because the
    /// rows live on the SQL Server all machines share, opening DataHub on any
    /// machine shows what was raised on every machine.
    /// </summary>
    public static class Notifications
    {
        public const string CategoryScrap = "Scrap";
        public const string CategoryRework = "Rework";
        public const string CategoryProductionOrderError = "ProductionOrderError";
        public const string CategoryJobComplete = "JobComplete";
        public const string CategorySchemaDrift = "SchemaDrift";
        public const string CategoryStuckEmail = "StuckEmail";
        public const string CategoryUpdateAvailable = "UpdateAvailable";

        /// <summary>
        /// A computer whose DataHub installation was found to be damaged. The
        /// notification's Reference carries that computer's name.
        /// </summary>
        public const string CategoryInstallDamaged = "InstallDamaged";

        public const string CategoryTimesheetDeclined = "TimesheetDeclined";

        /// <summary>
        /// The list shows things that happened in the last thirty days, not
        /// everything ever raised. The filter is applied in the SQL itself.
        /// </summary>
        public const int WindowDays = 30;

        /// <summary>
        /// tblNotifications and tblNotificationsRead may not exist on every
        /// database. Every method here asks first and answers "nothing" rather
        /// than failing. Once the tables have been found that answer is kept for
        /// the rest of the process.
        /// </summary>
        private static bool tablesConfirmed;

        public const string AudienceEverybody = "Everybody";
        public const string AudienceSeniorManagement = "SeniorManagement";
        public const string AudienceAdministrators = "Administrators";

        /// <summary>
        /// Everybody may see the Notification Centre. What is decided elsewhere is
        /// WHAT gets RAISED, not who can look at what is already on it.
        /// </summary>
        public static bool MaySeeCentre(string role, bool administratorFlag)
        {
            // Role and flag are deliberately ignored; every caller gets true.
            return true;
        }

        /// <summary>The audiences a given role (and Administrator flag) reads under.</summary>
        public static string[] AudiencesFor(string role, bool administratorFlag)
        {
            List<string> audiences = new List<string>();
            audiences.Add(AudienceEverybody);

            // The Administrator flag alone also puts a person in the SeniorManagement audience.
            if (PersonnelRoles.IsSeniorManagementOrAbove(role) || administratorFlag)
            {
                audiences.Add(AudienceSeniorManagement);
            }

            // Either the flag or a role literally named Administrator, in any case, grants the
            // Administrators audience.
            if (administratorFlag || String.Equals(role, "Administrator", StringComparison.OrdinalIgnoreCase))
            {
                audiences.Add(AudienceAdministrators);
            }

            // Everybody is always first and always present, so the array is never empty.
            return audiences.ToArray();
        }

        /// <summary>
        /// Raise one notification. Returns the new Notification_ID, or 0 if the
        /// table is not there yet or the insert failed — raising a notification is
        /// never allowed to break the thing that just happened, so every failure
        /// here is counted as "did not raise one" rather than as an exception.
        /// </summary>
        public static int Raise(string category, string audience, string summary, string detail, string reference, int raisedBy = 0)
        {
            try
            {
                // Checked before anything else so a missing table answers 0 without attempting the
                // insert.
                if (!TablesExist()) return 0;
                // A notification with a blank summary is not raised at all; the other fields may
                // be blank and are stored as NULL.
                if (String.IsNullOrWhiteSpace(summary)) return 0;

                object scalar = Common.executeScalar(
                    "INSERT INTO dbo.tblNotifications "
                    + "       (Raised_On, Category, Audience, Summary, Detail, Reference, Raised_By) "
                    + "VALUES (GETDATE(), @Category, @Audience, @Summary, @Detail, @Reference, @RaisedBy); "
                    + "SELECT CAST(SCOPE_IDENTITY() AS int);",
                    Text("@Category", category, 50),
                    Text("@Audience", audience, 50),
                    Text("@Summary", summary, 255),
                    Long("@Detail", detail),
                    Text("@Reference", reference, 100),
                    new SqlParameter("@RaisedBy", System.Data.SqlDbType.Int)
                    {
                        Value = raisedBy > 0 ? raisedBy : DBNull.Value
                    });

                int id = scalar == null || scalar == DBNull.Value ? 0 : Convert.ToInt32(scalar);
                // Listeners are told only when a row was really written.
                if (id > 0) FireRaised();
                return id;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Announces that Raise() in this process just wrote a row, so a screen can
        /// refresh what it is showing without waiting for the next timer tick.
        /// </summary>
        public static event Action Raised;

        internal static void FireRaised()
        {
            // Copied to a local first so an unsubscribe between the null check and the calls
            // cannot leave a null delegate.
            Action handler = Raised;
            if (handler == null) return;

            // A registered handler belongs to whichever form subscribed — it may
            // already be closed, and its exception must not reach the caller of Raise().
            foreach (Action listener in handler.GetInvocationList())
            {
                try { listener(); }
                catch { /* a closed form still listening */ }
            }
        }

        /// <summary>
        /// True when a notification of that category was raised at or after
        /// <paramref name="since"/>.
        /// </summary>
        public static bool RaisedSince(string category, DateTime since)
        {
            try
            {
                if (!TablesExist()) return false;

                object scalar = Common.executeScalar(
                    "SELECT COUNT(*) FROM dbo.tblNotifications " +
                    " WHERE Category = @Category AND Raised_On >= @Since;",
                    Text("@Category", category, 50),
                    new SqlParameter("@Since", System.Data.SqlDbType.DateTime) { Value = since });

                // Any count above zero answers true; a NULL or missing result answers false.
                return scalar != null && scalar != DBNull.Value && Convert.ToInt32(scalar) > 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// True when any notification of that category has ever been raised for that
        /// business reference, so a repeating check does not raise the same thing
        /// twice. A question that cannot be answered (no reference, no table, or a
        /// failed query) answers true, so nothing is raised.
        /// </summary>
        public static bool RaisedFor(string category, string reference)
        {
            // Answering true here makes a caller that checks before raising skip the raise, so a
            // row with no reference is never raised this way.
            if (String.IsNullOrWhiteSpace(reference)) return true;

            try
            {
                if (!TablesExist()) return true;

                object scalar = Common.executeScalar(
                    "SELECT COUNT(*) FROM dbo.tblNotifications " +
                    " WHERE Category = @Category AND Reference = @Reference;",
                    Text("@Category", category, 50),
                    Text("@Reference", reference, 100));

                // Unlike RaisedSince, a NULL result counts as already raised.
                return scalar == null || scalar == DBNull.Value || Convert.ToInt32(scalar) > 0;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// The notifications the Notification Centre shows: those aimed at any of the
        /// audiences the person is in, raised in the window, newest first, with a
        /// flag for whether THIS person has already read it.
        /// </summary>
        public static List<Notification> Recent(string[] audiences, int personnelId, bool includeRead)
        {
            List<Notification> list = new List<Notification>();
            // No tables or no audiences gives an empty list, not an exception.
            if (!TablesExist() || audiences == null || audiences.Length == 0) return list;

            List<SqlParameter> parameters = new List<SqlParameter>();
            string audienceClause = AudienceClause(audiences, parameters);

            parameters.Add(new SqlParameter("@Personnel", System.Data.SqlDbType.Int) { Value = personnelId });
            // The window starts at local midnight: run at 14:00 on the 31st, it includes
            // everything from 00:00 on the 1st.
            parameters.Add(new SqlParameter("@Since", System.Data.SqlDbType.DateTime) { Value = DateTime.Today.AddDays(-WindowDays) });

            string sql =
                "SELECT n.Notification_ID, n.Raised_On, n.Category, n.Summary, n.Detail, n.Reference, " +
                "       LTRIM(RTRIM(ISNULL(p.Forenames, '') + ' ' + ISNULL(p.Surname, ''))) AS Raised_By_Name, " +
                "       CASE WHEN r.Personnel_ID IS NULL THEN 0 ELSE 1 END AS Is_Read " +
                "FROM   dbo.tblNotifications n " +
                "LEFT JOIN dbo.tblNotificationsRead r " +
                "       ON  r.Notification_ID = n.Notification_ID " +
                "       AND r.Personnel_ID    = @Personnel " +
                "LEFT JOIN dbo.tblPersonnel p ON p.Personnel_ID = n.Raised_By " +
                "WHERE  n.Audience IN " + audienceClause + " " +
                " AND  n.Raised_On >= @Since " +
                (includeRead ? "" : "  AND  r.Personnel_ID IS NULL ") +
                "ORDER BY n.Raised_On DESC";

            try
            {
                System.Data.DataTable table = new System.Data.DataTable();
                Common.fillDataTable(table, sql, parameters.ToArray());

                foreach (System.Data.DataRow row in table.Rows)
                {
                    Notification n = new Notification();
                    n.Id = Convert.ToInt32(row["Notification_ID"]);
                    n.RaisedOn = Convert.ToDateTime(row["Raised_On"]);
                    n.Category = Convert.ToString(row["Category"]);
                    n.Summary = Convert.ToString(row["Summary"]);
                    n.Detail = Convert.ToString(row["Detail"]);
                    n.Reference = Convert.ToString(row["Reference"]);
                    n.RaisedBy = Convert.ToString(row["Raised_By_Name"]);
                    // Is_Read is 1 only when a read marker exists for this person; other people's
                    // markers are excluded by the join condition.
                    n.IsRead = Convert.ToInt32(row["Is_Read"]) == 1;
                    list.Add(n);
                }
            }
            catch
            {
                // A notification that cannot be read is not an error the user did
                // anything wrong to produce — the list simply comes back empty.
            }

            return list;
        }

        /// <summary>The number shown on the shell's notification indicator.</summary>
        public static int UnreadCount(string[] audiences, int personnelId)
        {
            // Uses the same audience, window and unread filter as Recent without includeRead, so
            // the indicator matches the list length.
            if (!TablesExist() || audiences == null || audiences.Length == 0) return 0;

            List<SqlParameter> parameters = new List<SqlParameter>();
            string audienceClause = AudienceClause(audiences, parameters);

            parameters.Add(new SqlParameter("@Personnel", System.Data.SqlDbType.Int) { Value = personnelId });
            parameters.Add(new SqlParameter("@Since", System.Data.SqlDbType.DateTime) { Value = DateTime.Today.AddDays(-WindowDays) });

            string sql =
                "SELECT COUNT(*) " +
                "FROM   dbo.tblNotifications n " +
                "LEFT JOIN dbo.tblNotificationsRead r " +
                "       ON  r.Notification_ID = n.Notification_ID " +
                "       AND r.Personnel_ID    = @Personnel " +
                "WHERE  n.Audience IN " + audienceClause + " " +
                " AND  n.Raised_On >= @Since " +
                "  AND  r.Personnel_ID IS NULL";

            try
            {
                object scalar = Common.executeScalar(sql, parameters.ToArray());
                return scalar == null || scalar == DBNull.Value ? 0 : Convert.ToInt32(scalar);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>Marks one notification read by one person. Marking twice is not an error.</summary>
        public static bool MarkRead(int notificationId, int personnelId)
        {
            // Ids of zero or below are refused before touching the database.
            if (!TablesExist() || notificationId <= 0 || personnelId <= 0) return false;

            try
            {
                // The existence check makes a second mark a no-op rather than a duplicate read
                // row.
                Common.executeNonQuery(
                    "IF NOT EXISTS (SELECT 1 FROM dbo.tblNotificationsRead "
                    + "               WHERE Notification_ID = @Notification AND Personnel_ID = @Personnel) "
                    + "INSERT INTO dbo.tblNotificationsRead (Notification_ID, Personnel_ID, Read_On) "
                    + "VALUES (@Notification, @Personnel, GETDATE());",
                    new SqlParameter("@Notification", System.Data.SqlDbType.Int) { Value = notificationId },
                    new SqlParameter("@Personnel", System.Data.SqlDbType.Int) { Value = personnelId });
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Marks every unread notification currently in this person's list as read,
        /// using the same audience and window filter as Recent(). Returns the number
        /// of rows marked.
        /// </summary>
        public static int MarkAllRead(string[] audiences, int personnelId)
        {
            // A personnelId of zero or below would write read markers for no one, so it returns 0
            // instead.
            if (!TablesExist() || audiences == null || audiences.Length == 0 || personnelId <= 0) return 0;

            List<SqlParameter> parameters = new List<SqlParameter>();
            string audienceClause = AudienceClause(audiences, parameters);

            parameters.Add(new SqlParameter("@Personnel", System.Data.SqlDbType.Int) { Value = personnelId });
            parameters.Add(new SqlParameter("@Since", System.Data.SqlDbType.DateTime) { Value = DateTime.Today.AddDays(-WindowDays) });

            // The left join with IS NULL inserts only rows not yet marked, so repeating this call
            // marks nothing twice.
            string sql =
                "INSERT INTO dbo.tblNotificationsRead (Notification_ID, Personnel_ID, Read_On) " +
                "SELECT n.Notification_ID, @Personnel, GETDATE() " +
                "FROM   dbo.tblNotifications n " +
                "LEFT JOIN dbo.tblNotificationsRead r " +
                "       ON  r.Notification_ID = n.Notification_ID " +
                "       AND r.Personnel_ID    = @Personnel " +
                "WHERE  n.Audience IN " + audienceClause + " " +
                " AND  n.Raised_On >= @Since " +
                "  AND  r.Personnel_ID IS NULL";

            try
            {
                // The affected-row count from the insert is the number of notifications newly
                // marked.
                return Common.executeNonQuery(sql, parameters.ToArray());
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>True when the two notification tables exist on this database.</summary>
        public static bool TablesExist()
        {
            // Only a positive answer is cached; a negative one is asked again on every call, so
            // tables created later are found without a restart.
            if (tablesConfirmed) return true;

            try
            {
                object scalar = Common.executeScalar(
                    "SELECT CASE WHEN OBJECT_ID('dbo.tblNotifications', 'U') IS NOT NULL "
                    + "             AND OBJECT_ID('dbo.tblNotificationsRead', 'U') IS NOT NULL "
                    + "            THEN 1 ELSE 0 END");
                // False is stored too, but since only true short-circuits, it is re-checked next
                // call.
                tablesConfirmed = scalar != null && scalar != DBNull.Value && Convert.ToInt32(scalar) == 1;
            }
            catch
            {
                // Not confirmed — and NOT remembered as confirmed, so the check
                // is simply made again next time.
                tablesConfirmed = false;
            }

            return tablesConfirmed;
        }

        /// <summary>
        /// A parenthesised, parameterised list of the audiences being read under —
        /// parameterised rather than concatenated so a role name with an apostrophe
        /// in it is a value and not part of the SQL.
        /// </summary>
        private static string AudienceClause(string[] audiences, List<SqlParameter> into)
        {
            List<string> names = new List<string>();
            for (int i = 0; i < audiences.Length; i++)
            {
                // One parameter per audience, named by position: three audiences give "(@aud0,
                // @aud1, @aud2) ".
                string name = "@aud" + i.ToString();
                names.Add(name);
                into.Add(new SqlParameter(name, System.Data.SqlDbType.NVarChar, 50) { Value = audiences[i] });
            }

            return "(" + String.Join(", ", names.ToArray()) + ") ";
        }

        private static SqlParameter Text(string name, string value, int size)
        {
            string clean = value == null ? String.Empty : value.Trim();
            // Trimmed, then cut to the column size: a 300-character summary is stored as its first
            // 255 characters.
            if (clean.Length > size) clean = clean.Substring(0, size);

            return new SqlParameter(name, System.Data.SqlDbType.NVarChar, size)
            {
                Value = clean.Length == 0 ? DBNull.Value : clean
            };
        }

        /// <summary>NVARCHAR(MAX) rather than NVARCHAR(4000), so a long detail is never cut off by the parameter itself.</summary>
        private static SqlParameter Long(string name, string value)
        {
            // A size of -1 maps the parameter to NVARCHAR(MAX); blank detail is NULL, and other
            // detail is trimmed but never shortened.
            return new SqlParameter(name, System.Data.SqlDbType.NVarChar, -1)
            {
                Value = String.IsNullOrWhiteSpace(value) ? DBNull.Value : value.Trim()
            };
        }

        public class Notification
        {
            public int Id { get; set; }
            public DateTime RaisedOn { get; set; }
            public string Category { get; set; }
            public string Summary { get; set; }
            public string Detail { get; set; }
            public string Reference { get; set; }
            public string RaisedBy { get; set; }
            public bool IsRead { get; set; }
        }
    }
}
