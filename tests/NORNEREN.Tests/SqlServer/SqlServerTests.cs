// Tests of the SQL Server stand-in (stubs/SqlServer) through System.Data.SqlClient, as the program uses it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Xunit;

namespace NORNEREN.Tests
{
    /// <summary>
    /// Being in the Database collection means xUnit runs this class one test at a time with the
    /// other classes in that collection, and supplies the SqlServerFixture the constructor takes.
    /// </summary>
    [Collection("Database")]
    public class SqlServerTests
    {
        private readonly SqlServerFixture server;

        public SqlServerTests(SqlServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Each call builds a catalog name from a fresh GUID, so every test works in its own
        /// database. Its tables and rows cannot meet another test's, and the tests run CREATE TABLE
        /// in it at once.
        /// </summary>
        private string NewDatabase()
        {
            // The "N" format writes a GUID as 32 hex digits with no hyphens, and only the first 10
            // are kept, so a name is "Sql_" plus 10 characters.
            return server.ConnectionString("Sql_" + Guid.NewGuid().ToString("N").Substring(0, 10));
        }

        /// <summary>
        /// A new connection is opened for every call, so each statement runs in a session of its
        /// own. The result is the first column of the first row: null when no row comes back,
        /// DBNull.Value when that row holds NULL.
        /// </summary>
        private static object Scalar(string cs, string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection connection = new SqlConnection(cs))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                // Parameters are attached before the connection opens; with no parameters passed,
                // the empty array adds nothing.
                command.Parameters.AddRange(parameters);
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Returns the count of rows the statement affected, which the tests compare with 1, 2 and
        /// 0.
        /// </summary>
        private static int NonQuery(string cs, string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection connection = new SqlConnection(cs))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                command.Parameters.AddRange(parameters);
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        private static DataTable Fill(string cs, string sql)
        {
            DataTable table = new DataTable();
            // The timeout keyword is appended straight onto the connection string with no
            // separator, so this relies on that string already ending in one.
            using (SqlConnection connection = new SqlConnection(cs + "Connection Timeout=300"))
            {
                // SqlDataAdapter.Fill opens a closed connection itself and closes it again
                // afterwards, which is why there is no Open call here.
                new SqlDataAdapter(sql, connection).Fill(table);
            }
            return table;
        }

        /// <summary>
        /// There is one column for each SQL Server type that the round trip checks. Active has a
        /// default of 0, which a row that gives only a Name falls back on.
        /// </summary>
        private const string Items = "CREATE TABLE tblItems (Item_ID int IDENTITY(1,1) PRIMARY KEY, Name nvarchar(50) NOT NULL, Code varchar(20), Qty float, Small smallint, Tiny tinyint, Big bigint, " +
            "Active bit DEFAULT 0, Price decimal(18,2), Cost money, Rate real, Made datetime, Due date, Stamp datetime2, Data varbinary(max), Ref uniqueidentifier, Notes nvarchar(max))";

        [Fact]
        public void ParametersOfEveryTypeRoundTripWithTheirTypes()
        {
            string cs = NewDatabase();
            NonQuery(cs, Items);
            Guid reference = Guid.NewGuid();
            // 9000 characters is more than an nvarchar parameter of fixed size can hold, so @Notes
            // is declared with size -1, meaning max.
            string longText = new string('x', 9000);
            // SCOPE_IDENTITY is cast to int because the check below compares it with a boxed int.
            // An uncast value arrives as a decimal and would not be equal.
            object id = Scalar(cs, "INSERT INTO tblItems (Name, Code, Qty, Small, Tiny, Big, Active, Price, Cost, Rate, Made, Due, Stamp, Data, Ref, Notes) " +
                "VALUES (@Name, @Code, @Qty, @Small, @Tiny, @Big, @Active, @Price, @Cost, @Rate, @Made, @Due, @Stamp, @Data, @Ref, @Notes); SELECT CAST(SCOPE_IDENTITY() AS int);",
                new SqlParameter("@Name", SqlDbType.NVarChar) { Value = "Bolt ñ" },
                new SqlParameter("@Code", SqlDbType.VarChar) { Value = "B-1" },
                new SqlParameter("@Qty", SqlDbType.Float) { Value = 2.5 },
                new SqlParameter("@Small", SqlDbType.SmallInt) { Value = (short)-3 },
                new SqlParameter("@Tiny", SqlDbType.TinyInt) { Value = (byte)200 },
                new SqlParameter("@Big", SqlDbType.BigInt) { Value = 9000000000L },
                new SqlParameter("@Active", SqlDbType.Bit) { Value = true },
                new SqlParameter("@Price", SqlDbType.Decimal) { Value = 12.34m, Precision = 18, Scale = 2 },
                new SqlParameter("@Cost", SqlDbType.Money) { Value = 5.5m },
                new SqlParameter("@Rate", SqlDbType.Real) { Value = 1.25f },
                new SqlParameter("@Made", SqlDbType.DateTime) { Value = new DateTime(2024, 3, 4, 10, 11, 12) },
                new SqlParameter("@Due", SqlDbType.Date) { Value = new DateTime(2024, 5, 6) },
                new SqlParameter("@Stamp", SqlDbType.DateTime2) { Value = new DateTime(2024, 7, 8, 9, 10, 11) },
                new SqlParameter("@Data", SqlDbType.VarBinary, -1) { Value = new byte[] { 1, 2, 3 } },
                new SqlParameter("@Ref", SqlDbType.UniqueIdentifier) { Value = reference },
                new SqlParameter("@Notes", SqlDbType.NVarChar, -1) { Value = longText });
            Assert.Equal(1, id);

            // Each column is read with a direct cast, so a column the client maps to the wrong
            // .NET type throws InvalidCastException rather than failing a comparison.
            DataRow row = Fill(cs, "SELECT * FROM tblItems").Rows[0];
            Assert.Equal(1, (int)row["Item_ID"]);
            Assert.Equal("Bolt ñ", (string)row["Name"]);
            Assert.Equal("B-1", (string)row["Code"]);
            Assert.Equal(2.5, (double)row["Qty"]);
            Assert.Equal((short)-3, (short)row["Small"]);
            Assert.Equal((byte)200, (byte)row["Tiny"]);
            Assert.Equal(9000000000L, (long)row["Big"]);
            Assert.True((bool)row["Active"]);
            Assert.Equal(12.34m, (decimal)row["Price"]);
            Assert.Equal(5.5m, (decimal)row["Cost"]);
            Assert.Equal(1.25f, (float)row["Rate"]);
            Assert.Equal(new DateTime(2024, 3, 4, 10, 11, 12), (DateTime)row["Made"]);
            Assert.Equal(new DateTime(2024, 5, 6), (DateTime)row["Due"]);
            Assert.Equal(new DateTime(2024, 7, 8, 9, 10, 11), (DateTime)row["Stamp"]);
            Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])row["Data"]);
            Assert.Equal(reference, (Guid)row["Ref"]);
            Assert.Equal(longText, (string)row["Notes"]);

            // This row supplies only Name, so every other column is NULL, except Active, which
            // takes its default of 0.
            NonQuery(cs, "INSERT INTO tblItems (Name) VALUES (@Name)", new SqlParameter("@Name", SqlDbType.NVarChar) { Value = "Nut" });
            // 'nut' finds the row stored as 'Nut' only because string comparison here ignores
            // case.
            DataRow nulls = Fill(cs, "SELECT Qty, Made, Active, Ref FROM tblItems WHERE Name = 'nut'").Rows[0];
            Assert.Equal(DBNull.Value, nulls["Qty"]);
            Assert.Equal(DBNull.Value, nulls["Made"]);
            Assert.False((bool)nulls["Active"]);
            Assert.Equal(DBNull.Value, nulls["Ref"]);
        }

        [Fact]
        public void IdentityCountsAndRowCountsComeBackAsSqlServerTypes()
        {
            string cs = NewDatabase();
            NonQuery(cs, "CREATE TABLE tblNotes (Note_ID int IDENTITY(1,1) PRIMARY KEY, Txt nvarchar(20))");
            Assert.Equal(1, NonQuery(cs, "INSERT INTO tblNotes (Txt) VALUES ('a')"));
            // With the cast the identity comes back as int 2. Without it, on the next line,
            // SCOPE_IDENTITY yields a numeric that the client reads as decimal 3m.
            Assert.Equal(2, (int)Scalar(cs, "INSERT INTO tblNotes (Txt) VALUES ('b'); SELECT CAST(SCOPE_IDENTITY() AS int);"));
            Assert.Equal(3m, Scalar(cs, "INSERT INTO tblNotes (Txt) VALUES ('c'); SELECT SCOPE_IDENTITY();"));
            Assert.Equal(3, (int)Scalar(cs, "SELECT Count(*) FROM tblNotes"));
            Assert.Equal(2, NonQuery(cs, "UPDATE tblNotes SET Txt = Txt + '!' WHERE Note_ID > 1"));
            Assert.Equal(0, NonQuery(cs, "DELETE FROM tblNotes WHERE Note_ID = 99"));
            // A query that matches no row gives null, not DBNull.Value.
            Assert.Null(Scalar(cs, "SELECT Txt FROM tblNotes WHERE Note_ID = 99"));
        }

        [Fact]
        public void ErrorsReachTheClientAsSqlException()
        {
            string cs = NewDatabase();
            // A query on a table that does not exist gives error number 208, and the message names
            // the table.
            SqlException missing = Assert.Throws<SqlException>(() => Scalar(cs, "SELECT * FROM tblNowhere"));
            Assert.Equal(208, missing.Number);
            Assert.Contains("tblNowhere", missing.Message);
            // Misspelled keywords give a syntax error numbered 102, and dividing by zero gives
            // 8134.
            Assert.Equal(102, Assert.Throws<SqlException>(() => Scalar(cs, "SELEC 1 FORM x")).Number);
            Assert.Equal(8134, Assert.Throws<SqlException>(() => Scalar(cs, "SELECT 1 / 0")).Number);
            NonQuery(cs, "CREATE TABLE tblKeys (K int PRIMARY KEY)");
            NonQuery(cs, "INSERT INTO tblKeys VALUES (1)");
            // A second row with the same primary key value is rejected with number 2627.
            Assert.Equal(2627, Assert.Throws<SqlException>(() => NonQuery(cs, "INSERT INTO tblKeys VALUES (1)")).Number);
        }

        [Fact]
        public void ALoginToADatabaseThatDoesNotExistIsRefused()
        {
            // Replace only works if the fixture's string holds "initial catalog=master" in exactly
            // that form. If it does not, the login goes to master and no exception comes.
            string cs = server.ConnectionString("master").Replace("initial catalog=master", "initial catalog=NoSuch_" + Guid.NewGuid().ToString("N").Substring(0, 10));
            Assert.Equal(4060, Assert.Throws<SqlException>(() => Scalar(cs, "SELECT 1")).Number);
        }

        [Fact]
        public void IntegratedSecurityIsRefusedWithAClearError()
        {
            // The SQL login part and the Trusted_Connection setting are swapped for Windows
            // authentication by exact text match. Only the fact that something is thrown is
            // checked, not its type.
            string cs = server.ConnectionString("master").Replace("user id=sa; password=x;", "Integrated Security=SSPI;").Replace("Trusted_Connection=no;", "");
            Exception e = Record.Exception(() => Scalar(cs, "SELECT 1"));
            Assert.NotNull(e);
        }

        [Fact]
        public void TransactionRollbackUndoesAndCommitKeeps()
        {
            string cs = NewDatabase();
            NonQuery(cs, "CREATE TABLE tblT (ID int IDENTITY(1,1) PRIMARY KEY, V int)");
            NonQuery(cs, "INSERT INTO tblT (V) VALUES (1)");
            using (SqlConnection connection = new SqlConnection(cs))
            {
                connection.Open();
                SqlTransaction tx = connection.BeginTransaction();
                new SqlCommand("UPDATE tblT SET V = 2", connection, tx).ExecuteNonQuery();
                // A read inside the transaction already sees the uncommitted 2. After the
                // rollback, a command with no transaction sees 1 again.
                Assert.Equal(2, (int)new SqlCommand("SELECT V FROM tblT", connection, tx).ExecuteScalar());
                tx.Rollback();
                Assert.Equal(1, (int)new SqlCommand("SELECT V FROM tblT", connection).ExecuteScalar());
                tx = connection.BeginTransaction();
                // A command on a connection with an open transaction is given that transaction
                // explicitly. A fresh connection then reads the committed 3.
                new SqlCommand("UPDATE tblT SET V = 3", connection, tx).ExecuteNonQuery();
                tx.Commit();
            }
            Assert.Equal(3, (int)Scalar(cs, "SELECT V FROM tblT"));
        }

        [Fact]
        public void PrintArrivesAsInfoMessage()
        {
            List<string> messages = new List<string>();
            using (SqlConnection connection = new SqlConnection(NewDatabase()))
            {
                // The handler is attached before Open. PRINT output arrives as an info message
                // rather than as an error.
                connection.InfoMessage += (s, e) => messages.AddRange(e.Errors.Cast<SqlError>().Select(x => x.Message));
                connection.Open();
                // The CONVERT turns 2 into '2', so the one message expected is "step 2".
                new SqlCommand("PRINT 'step ' + CONVERT(varchar(10), 2)", connection).ExecuteNonQuery();
            }
            Assert.Equal(new[] { "step 2" }, messages);
        }

        [Fact]
        public void TSqlConstructsTheCodeUsesAreTranslated()
        {
            string cs = NewDatabase();
            NonQuery(cs, "CREATE TABLE tblOrders (SO_ID int IDENTITY(1,1) PRIMARY KEY, Customer nvarchar(50), Line_No int, Qty float, Done bit, Booked datetime, Status nvarchar(30))");
            NonQuery(cs, "CREATE TABLE tblLines (ID int IDENTITY(1,1) PRIMARY KEY, SO_ID int, Note nvarchar(50))");
            // Three date spellings are mixed here: day first, yyyymmdd, and ISO with a time. The
            // checks below read them as 25 Dec 2023, 2 Jan 2024 and 3 Jan 2024.
            NonQuery(cs, "INSERT INTO tblOrders (Customer, Line_No, Qty, Done, Booked, Status) VALUES ('Acme', 1, 2, 'False', '25/12/2023', 'Open'), ('Bolt', 2, NULL, 0, '20240102', 'Ready For Despatch'), ('Cog', 3, 4.5, 1, '2024-01-03T08:30:00', 'Open')");
            NonQuery(cs, "INSERT INTO tblLines (SO_ID, Note) VALUES (1, 'a'), (1, 'b'), (3, 'c')");

            Assert.Equal("Cog", Scalar(cs, "SELECT TOP 1 Customer FROM tblOrders ORDER BY Booked DESC"));
            // ISNULL turns Bolt's NULL into 0, so the sum is 2 + 0 + 4.5 = 6.5.
            Assert.Equal(6.5, (double)Scalar(cs, "SELECT SUM(ISNULL(Qty, 0)) FROM tblOrders"));
            Assert.Equal("25/12/2023", Scalar(cs, "SELECT CONVERT(varchar(10), Booked, 103) FROM tblOrders WHERE SO_ID = 1"));
            Assert.Equal("1/1", Scalar(cs, "SELECT Convert(varchar(100), SO_ID) + '/' + Convert(varchar(100), Line_No) FROM tblOrders WHERE SO_ID = 1"));
            // Bolt has SO_ID 2 and Line_No 2, so the sum is 4.
            Assert.Equal(4, (int)Scalar(cs, "SELECT SO_ID + Line_No FROM tblOrders WHERE Customer = 'bolt'"));
            // Only Bolt passes. Its status matches even with different case and a trailing space,
            // and its 2 Jan date lies between the day-first bounds of 1 Jan and 3 Jan.
            Assert.Equal(1, (int)Scalar(cs, "SELECT COUNT(*) FROM tblOrders WHERE status = 'ready for despatch ' AND Done = 'False' AND Booked > '01/01/2024' AND Booked < '03/01/2024'"));
            // DATEDIFF counts midnights crossed, so two minutes either side of midnight gives 1.
            // On the next line, 16 days divided by 7 in integer arithmetic gives 2.
            Assert.Equal(1, (int)Scalar(cs, "SELECT DATEDIFF(day, '2024-01-01 23:59', '2024-01-02 00:01')"));
            Assert.Equal(2, (int)Scalar(cs, "SELECT DATEDIFF(day, '2024-01-01', '2024-01-17') / 7"));
            // Only Cog is Done, and only line 'c' points at SO_ID 3, so one row is updated and its
            // note becomes "Cog".
            Assert.Equal(1, NonQuery(cs, "UPDATE tblLines SET Note = o.Customer FROM tblLines INNER JOIN tblOrders o ON o.SO_ID = tblLines.SO_ID WHERE o.Done = 1"));
            Assert.Equal("Cog", Scalar(cs, "SELECT Note FROM tblLines WHERE SO_ID = 3"));
            NonQuery(cs, "IF NOT EXISTS (SELECT 1 FROM tblLines WHERE SO_ID = 2) INSERT INTO tblLines (SO_ID, Note) VALUES (2, 'new')");
            // The first statement already added a line for SO_ID 2, so this IF skips its insert
            // and the count stays at 1.
            NonQuery(cs, "IF NOT EXISTS (SELECT 1 FROM tblLines WHERE SO_ID = 2) INSERT INTO tblLines (SO_ID, Note) VALUES (2, 'again')");
            Assert.Equal(1, (int)Scalar(cs, "SELECT COUNT(*) FROM tblLines WHERE SO_ID = 2"));
            // For each order, OUTER APPLY takes its newest line by ID. Order 1 has 'a' and 'b', so
            // it gets 'b'; order 2 gets 'new'.
            DataTable apply = Fill(cs, "SELECT o.Customer, L.Note FROM tblOrders o OUTER APPLY (SELECT TOP 1 Note FROM tblLines WHERE tblLines.SO_ID = o.SO_ID ORDER BY ID DESC) AS L ORDER BY o.SO_ID");
            Assert.Equal("b", apply.Rows[0]["Note"]);
            Assert.Equal("new", apply.Rows[1]["Note"]);
            Assert.Equal(typeof(bool), Fill(cs, "SELECT CAST(0 AS bit) AS PDB").Columns["PDB"].DataType);
            Assert.NotNull(Scalar(cs, "SELECT OBJECT_ID('dbo.tblLines','U')"));
            // OBJECT_ID of a missing table returns a row holding NULL, so Scalar gives
            // DBNull.Value rather than null.
            Assert.Equal(DBNull.Value, Scalar(cs, "SELECT OBJECT_ID('dbo.tblMissing','U')"));
            Assert.Equal(1, (int)Scalar(cs, "SELECT COUNT(*) FROM sys.columns WHERE object_id = OBJECT_ID('tblOrders') AND name = 'status'"));
            // Only SO_ID 1 has more than one line, so the CTE counts 1.
            Assert.Equal(1, (int)Scalar(cs, "WITH c AS (SELECT SO_ID FROM tblLines GROUP BY SO_ID HAVING COUNT(*) > 1) SELECT COUNT(*) FROM c"));
        }

        [Fact]
        public void SchemaChangesAreKeptPerDatabase()
        {
            string first = NewDatabase();
            string second = NewDatabase();
            NonQuery(first, "CREATE TABLE tblA (ID int IDENTITY(1,1) PRIMARY KEY)");
            // The two columns added with defaults let the DEFAULT VALUES insert that follows fill
            // Flag with 0 and Created with the current time.
            NonQuery(first, "ALTER TABLE tblA ADD Flag bit NOT NULL DEFAULT 0, Created datetime DEFAULT GETDATE()");
            NonQuery(first, "INSERT INTO tblA DEFAULT VALUES");
            DataRow row = Fill(first, "SELECT Flag, Created FROM tblA").Rows[0];
            Assert.False((bool)row["Flag"]);
            Assert.True(DateTime.Now - (DateTime)row["Created"] < TimeSpan.FromMinutes(5));
            // The table made in the first database is absent from the second, so OBJECT_ID finds
            // nothing.
            Assert.Equal(DBNull.Value, Scalar(second, "SELECT OBJECT_ID('tblA')"));
        }
    }
}
