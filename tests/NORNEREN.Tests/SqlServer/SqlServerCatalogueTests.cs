// Tests of the SQL Server stand-in's catalogue views, server functions, character and checksum functions and blank
// string conversions, as the schema capture, the schema update scripts and the list screens use them.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Xunit;

namespace NORNEREN.Tests
{
    [Collection("Database")]
    public class SqlServerCatalogueTests
    {
        private readonly SqlServerFixture server;

        public SqlServerCatalogueTests(SqlServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// The first ten hex characters of a new GUID give each test its own empty database.
        /// </summary>
        private string NewDatabase()
        {
            return server.ConnectionString("Cat_" + Guid.NewGuid().ToString("N").Substring(0, 10));
        }

        /// <summary>
        /// This helper is also used for DDL and inserts. ExecuteScalar runs those statements and
        /// returns null when no rows come back.
        /// </summary>
        private static object Scalar(string cs, string sql)
        {
            using (SqlConnection connection = new SqlConnection(cs))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// SqlDataAdapter.Fill opens and closes the connection itself, so it is not opened here.
        /// </summary>
        private static DataTable Fill(string cs, string sql)
        {
            DataTable table = new DataTable();
            using (SqlConnection connection = new SqlConnection(cs))
            {
                new SqlDataAdapter(sql, connection).Fill(table);
            }
            return table;
        }

        [Fact]
        public void IndexesAreListedFromTheTablesRealIndexes()
        {
            string cs = NewDatabase();
            Scalar(cs, "CREATE TABLE tblParts (Part_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Code nvarchar(20), Qty int)");
            Scalar(cs, "CREATE TABLE tblLinks (A int NOT NULL, B int NOT NULL, PRIMARY KEY (A, B))");
            Scalar(cs, "CREATE TABLE tblLoose (Note nvarchar(50))");
            Scalar(cs, "CREATE INDEX IX_Parts_Code ON tblParts (Code DESC, Qty)");
            // The left joins keep indexes that have no key columns, and the ordering lists each
            // table's indexes by ID and each index's columns by key position.
            DataTable rows = Fill(cs, "SELECT t.name AS t, i.name AS i, i.index_id, i.type_desc, c.name AS c, ic.key_ordinal, ic.is_descending_key FROM sys.indexes i " +
                "JOIN sys.tables t ON t.object_id = i.object_id LEFT JOIN sys.index_columns ic ON ic.object_id = i.object_id AND ic.index_id = i.index_id " +
                "LEFT JOIN sys.columns c ON c.object_id = ic.object_id AND c.column_id = ic.column_id ORDER BY t.name, i.index_id, ic.key_ordinal");
            // A composite key gives one row per column, in key order. The heap table has index 0
            // with no name and null column fields, which string.Join writes as empty strings; that
            // is where the extra spaces come from. Code was declared DESC, so it shows True.
            Assert.Equal(new[] { "tblLinks PK_tblLinks 1 CLUSTERED A 1 False", "tblLinks PK_tblLinks 1 CLUSTERED B 2 False", "tblLoose  0 HEAP   ",
                "tblParts PK_tblParts 1 CLUSTERED Part_ID 1 False", "tblParts IX_Parts_Code 2 NONCLUSTERED Code 1 True", "tblParts IX_Parts_Code 2 NONCLUSTERED Qty 2 False" },
                rows.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)));
            Assert.Equal(1, (int)Scalar(cs, "SELECT COUNT(*) FROM sys.indexes WHERE object_id = OBJECT_ID('dbo.tblParts') AND name = 'IX_Parts_Code'"));
            // Dropping the index removes its catalogue row, so the same count goes from 1 to 0.
            Scalar(cs, "DROP INDEX IX_Parts_Code ON tblParts");
            Assert.Equal(0, (int)Scalar(cs, "SELECT COUNT(*) FROM sys.indexes WHERE object_id = OBJECT_ID('dbo.tblParts') AND name = 'IX_Parts_Code'"));
        }

        [Fact]
        public void ServerAndFileQuestionsAreAnsweredFromTheStandIn()
        {
            string cs = NewDatabase();
            Scalar(cs, "CREATE TABLE tblA (ID int)");
            // The space used by the data files must be positive once a table exists, and
            // FILEPROPERTY on an unknown file gives NULL.
            Assert.True((long)Scalar(cs, "SELECT SUM(CAST(FILEPROPERTY(name, 'SpaceUsed') AS bigint)) FROM sys.database_files WHERE type_desc = 'ROWS'") > 0);
            Assert.Equal(DBNull.Value, Scalar(cs, "SELECT FILEPROPERTY('no_such_file', 'SpaceUsed')"));
            // Backups are refused, so the permission to make one is not given; an unknown database is not resolved.
            Assert.Equal(0, (int)Scalar(cs, "SELECT HAS_PERMS_BY_NAME(DB_NAME(), 'DATABASE', 'BACKUP DATABASE')"));
            // SELECT on an existing table is granted.
            Assert.Equal(1, (int)Scalar(cs, "SELECT HAS_PERMS_BY_NAME('dbo.tblA', 'OBJECT', 'SELECT')"));
            Assert.Equal(DBNull.Value, Scalar(cs, "SELECT HAS_PERMS_BY_NAME('No_Such_Db', 'DATABASE', 'BACKUP DATABASE')"));
            Assert.Equal(DBNull.Value, Scalar(cs, "SELECT CAST(SERVERPROPERTY('InstanceDefaultBackupPath') AS nvarchar(400))"));
            // The server reports the test machine's name, so it runs on the same host.
            Assert.Equal(Environment.MachineName, Scalar(cs, "SELECT CAST(SERVERPROPERTY('MachineName') AS nvarchar(128))"));
        }

        [Fact]
        public void CharacterCodesConvertBothWays()
        {
            string cs = NewDatabase();
            Assert.Equal("TABLE\tx", Scalar(cs, "SELECT 'TABLE' + CHAR(9) + 'x'"));
            // CHAR maps codes above 127 through the code page, so 128 gives the euro sign, while
            // NCHAR takes the code point directly. ASCII and UNICODE map back using only the first
            // character of their argument.
            Assert.Equal("€Ā", Scalar(cs, "SELECT CHAR(128) + NCHAR(256)"));
            // CHAR is defined only up to 255, so 300 gives NULL.
            Assert.Equal(DBNull.Value, Scalar(cs, "SELECT CHAR(300)"));
            Assert.Equal("65 128 256", Scalar(cs, "SELECT CONCAT(ASCII('Abc'), ' ', ASCII('€'), ' ', UNICODE(N'Āb'))"));
        }

        [Fact]
        public void ChecksumsFollowTheValuesNotTheRowOrder()
        {
            string cs = NewDatabase();
            Scalar(cs, "CREATE TABLE tblRows (ID int, Name nvarchar(20))");
            // CHECKSUM_AGG over no rows is NULL, which is why the fingerprint wraps it in ISNULL.
            Assert.Equal(DBNull.Value, Scalar(cs, "SELECT CHECKSUM_AGG(BINARY_CHECKSUM(ID, Name)) FROM tblRows"));
            Scalar(cs, "INSERT INTO tblRows VALUES (1, 'a'), (2, 'b')");
            string fingerprint = "SELECT COUNT(*), ISNULL(CHECKSUM_AGG(BINARY_CHECKSUM(ID, Name)), 0) FROM ( SELECT TOP 10 ID, Name FROM tblRows ORDER BY {0} ) displayed";
            DataTable one = Fill(cs, string.Format(fingerprint, "ID"));
            DataTable other = Fill(cs, string.Format(fingerprint, "ID DESC"));
            Assert.Equal(typeof(int), one.Columns[1].DataType);
            // With two rows, TOP 10 keeps both in either order, and the aggregate depends only on
            // the values, so both orders give the same number.
            Assert.Equal(one.Rows[0][1], other.Rows[0][1]);
            Scalar(cs, "UPDATE tblRows SET Name = 'B' WHERE ID = 2");
            // BINARY_CHECKSUM sees case, so changing 'b' to 'B' changes the fingerprint.
            Assert.NotEqual(one.Rows[0][1], Fill(cs, string.Format(fingerprint, "ID")).Rows[0][1]);
            // CHECKSUM follows the case-insensitive collation and ignores trailing spaces, so 'ab
            // ' matches 'AB', while BINARY_CHECKSUM compares bytes and tells 'ab' from 'AB'.
            Assert.Equal(1, (int)Scalar(cs, "SELECT CASE WHEN CHECKSUM('ab ') = CHECKSUM('AB') AND BINARY_CHECKSUM('ab') <> BINARY_CHECKSUM('AB') THEN 1 ELSE 0 END"));
            // The rows (1, 'a') and (2, 'B') differ, so there are two distinct row checksums.
            Assert.Equal(2, (int)Scalar(cs, "SELECT COUNT(DISTINCT BINARY_CHECKSUM(*)) FROM tblRows"));
        }

        [Fact]
        public void BlankStringsConvertAsSqlServerDoes()
        {
            string cs = NewDatabase();
            Scalar(cs, "CREATE TABLE tblClock (Clock_No int, Rate float)");
            Scalar(cs, "INSERT INTO tblClock VALUES (0, 1), (5, 2), (NULL, 3)");
            // The empty string converts to 0 when compared with an int column. Of the rows 0, 5
            // and NULL, only 5 is both non-null and unequal to 0, giving a count of 1.
            Assert.Equal(1, (int)Scalar(cs, "SELECT COUNT(*) FROM tblClock WHERE Clock_No IS NOT NULL AND Clock_No <> ''"));
            // An empty string casts to 0 for int and float and to the base date for datetime;
            // style 23 prints that date as yyyy-mm-dd.
            Assert.Equal("0 0 1900-01-01", Scalar(cs, "SELECT CONCAT(CAST(' ' AS int), ' ', CAST('' AS float), ' ', CONVERT(varchar(10), CAST('' AS datetime), 23))"));
            // A non-blank string that is not a number still fails to convert and raises a
            // SqlException.
            Assert.Throws<SqlException>(() => Scalar(cs, "SELECT CAST('x' AS int)"));
        }
    }
}
