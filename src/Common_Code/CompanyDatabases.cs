/*
 * Reads the company rows from the shell's shared company table into plain Company objects and runs
 * SQL against each company's database. Snapshot builds the list, Find picks one by name, and
 * Query, Scalar and NonQuery each open a fresh connection through Open, build a command with
 * copied parameters, run it and dispose both. A process-wide, lock-guarded map records when each
 * server and database pair last failed. Callers can check IsKnownUnreachable before connecting and
 * report the outcome with MarkUnreachable or MarkReached, none of which this class calls itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace NORNEREN.Common_Code
{
    // Direct SQL access to the company databases listed in the shell's company list.
    public static class CompanyDatabases
    {
        /// <summary>
        /// Used both as the connection timeout in the connection string and as the command timeout,
        /// so one call can wait about ten seconds in total before failing.
        /// </summary>
        public const int TimeoutSeconds = 5;
        /// <summary>
        /// Length of the window after a recorded failure during which IsKnownUnreachable reports
        /// true.
        /// </summary>
        public const int UnreachableForMinutes = 10;

        /// <summary>
        /// Maps Key(company) to the local time of its last recorded failure; every read and write
        /// goes through UnreachableLock because the map is shared by all callers.
        /// </summary>
        private static readonly Dictionary<string, DateTime> UnreachableSince =
            new Dictionary<string, DateTime>();
        private static readonly object UnreachableLock = new object();

        /// <summary>
        /// One company row; Open refuses any company whose IsSqlServer is false.
        /// </summary>
        public class Company
        {
            public string Name { get; set; }
            public string DatabaseName { get; set; }
            public string Server { get; set; }
            public string Username { get; set; }
            public string Password { get; set; }
            public bool IsSqlServer { get; set; }
        }

        /// <summary>
        /// Builds a new list on each call, skipping rows with a blank name or database name.
        /// </summary>
        public static List<Company> Snapshot()
        {
            List<Company> companies = new List<Company>();
            try
            {
                // If any exception is thrown, the loop stops and the companies gathered so far are
                // returned.
                foreach (DataRow row in frmShell.companyLists.Rows)
                {
                    Company company = new Company();
                    company.Name = Convert.ToString(row["Company_Name"]).Trim();
                    company.DatabaseName = Convert.ToString(row["Company_DB_Name"]).Trim();
                    company.Username = Convert.ToString(row["Company_DB_Username"]).Trim();
                    // Unlike the other fields, the password is kept exactly as stored, without
                    // trimming.
                    company.Password = Convert.ToString(row["Company_DB_Password"]);

                    string server = Convert.ToString(row["SQL_Server_Address"]).Trim();
                    // A blank per-company address falls back to the shell's default server.
                    company.Server = server.Length == 0 ? Convert.ToString(frmShell.SQL_Server_Address) : server;

                    string mode = Convert.ToString(row["SQL_Mode"]).Trim();
                    // A blank mode counts as SQL Server, as does "MSSQL" in any letter case.
                    company.IsSqlServer = mode.Length == 0 || string.Equals(mode, "MSSQL", StringComparison.OrdinalIgnoreCase);

                    if (company.Name.Length > 0 && company.DatabaseName.Length > 0)
                    {
                        companies.Add(company);
                    }
                }
            }
            catch
            {
            }
            return companies;
        }

        /// <summary>
        /// A null company reports true so callers skip it. Example: a failure marked at 10:00
        /// reports true until 10:10 and false after that, even though the entry stays in the map.
        /// </summary>
        public static bool IsKnownUnreachable(Company company)
        {
            if (company == null)
            {
                return true;
            }

            lock (UnreachableLock)
            {
                DateTime failedAt;
                if (!UnreachableSince.TryGetValue(Key(company), out failedAt))
                {
                    return false;
                }

                return DateTime.Now < failedAt.AddMinutes(UnreachableForMinutes);
            }
        }

        public static void MarkUnreachable(Company company)
        {
            if (company == null)
            {
                return;
            }

            lock (UnreachableLock)
            {
                // Overwrites any earlier time, so each new failure restarts the window.
                UnreachableSince[Key(company)] = DateTime.Now;
            }
        }

        public static void MarkReached(Company company)
        {
            if (company == null)
            {
                return;
            }

            lock (UnreachableLock)
            {
                UnreachableSince.Remove(Key(company));
            }
        }

        /// <summary>
        /// Lowercased, so "SRV1"/"Sales" and "srv1"/"sales" both give "srv1|sales"; companies
        /// sharing a server and database share one state.
        /// </summary>
        private static string Key(Company company)
        {
            return (company.Server + "|" + company.DatabaseName).ToLowerInvariant();
        }

        /// <summary>
        /// Returns the first company whose name matches the trimmed name, ignoring case, or null
        /// when none matches.
        /// </summary>
        public static Company Find(List<Company> companies, string name)
        {
            if (companies == null || string.IsNullOrWhiteSpace(name))
            {
                return null;
            }

            foreach (Company company in companies)
            {
                if (string.Equals(company.Name, name.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return company;
                }
            }

            return null;
        }

        /// <summary>
        /// A blank username selects Windows authentication. Otherwise Windows authentication is
        /// used only for LocalDB addresses, and the username is ignored.
        /// </summary>
        public static bool UseWindowsAuth(string serverAddress, string username)
        {
            if (string.IsNullOrWhiteSpace(username))
            {
                return true;
            }

            return serverAddress != null
                && serverAddress.IndexOf("(localdb)", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public static string ConnectionStringFor(Company company)
        {
            if (company == null)
            {
                return null;
            }

            if (UseWindowsAuth(company.Server, company.Username))
            {
                // Each value passes through Quote, so semicolons or quotes inside it cannot split
                // the connection string.
                return "server=" + Quote(company.Server)
                    + "; initial catalog=" + Quote(company.DatabaseName)
                    + "; Integrated Security=SSPI; Connect Timeout=" + TimeoutSeconds + ";";
            }

            return "server=" + Quote(company.Server)
                + "; user id=" + Quote(company.Username)
                + "; password=" + Quote(company.Password)
                + "; initial catalog=" + Quote(company.DatabaseName)
                + "; Trusted_Connection=no; Connect Timeout=" + TimeoutSeconds + ";";
        }

        public static DataTable Query(Company company, string sql, params SqlParameter[] parameters)
        {
            DataTable table = new DataTable();
            // Open throws before any command is built if the company is null, not SQL Server, or
            // cannot be reached.
            using (SqlConnection connection = Open(company))
            using (SqlCommand command = Command(connection, sql, parameters))
            using (SqlDataAdapter adapter = new SqlDataAdapter(command))
            {
                adapter.Fill(table);
            }
            return table;
        }

        public static object Scalar(Company company, string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection connection = Open(company))
            using (SqlCommand command = Command(connection, sql, parameters))
            {
                return command.ExecuteScalar();
            }
        }

        public static int NonQuery(Company company, string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection connection = Open(company))
            using (SqlCommand command = Command(connection, sql, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        private static SqlConnection Open(Company company)
        {
            if (company == null) throw new ArgumentNullException("company");
            if (!company.IsSqlServer)
                throw new NotSupportedException(company.Name + " is not a SQL Server database.");

            SqlConnection connection = new SqlConnection(ConnectionStringFor(company));
            try
            {
                // On failure the connection is disposed before the exception is rethrown, because
                // no caller receives it to dispose.
                connection.Open();
            }
            catch
            {
                connection.Dispose();
                throw;
            }
            return connection;
        }

        private static SqlCommand Command(
            SqlConnection connection,
            string sql,
            SqlParameter[] parameters)
        {
            SqlCommand command = new SqlCommand(sql, connection);
            command.CommandTimeout = TimeoutSeconds;
            if (parameters != null)
            {
                foreach (SqlParameter parameter in parameters)
                {
                    command.Parameters.Add(Copy(parameter));
                }
            }
            return command;
        }

        /// <summary>
        /// Commands receive copies of the caller's parameters rather than the originals, so one
        /// parameter array can be passed to several calls. Only the name, type, positive size and
        /// value are copied.
        /// </summary>
        private static SqlParameter Copy(SqlParameter parameter)
        {
            SqlParameter copy = new SqlParameter(parameter.ParameterName, parameter.SqlDbType);
            if (parameter.Size > 0) copy.Size = parameter.Size;
            copy.Value = parameter.Value;
            return copy;
        }

        private static string Quote(string value)
        {
            // Wraps the value in single quotes and doubles any quote inside it, e.g. O'Brien
            // becomes 'O''Brien'; null gives ''.
            return "'" + (value ?? "").Replace("'", "''") + "'";
        }
    }
}
