/*
 * Runs the program's Common SQL helpers against a new database on the fixture's server. It points
 * XpoDefault.ConnectionString at a fresh database name and sets frmShell.SQL_Mode to "MSSQL"
 * before calling them. The test then creates a table, inserts rows with typed parameters, and
 * checks the affected-row counts, a scalar sum and a filled DataTable's rows and column types.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DevExpress.Xpo;
using NORNEREN.CommonCode;
using Xunit;

namespace NORNEREN.Tests
{
    /// <summary>
    /// The program's own SQL helpers, given XpoDefault.ConnectionString for the stand-in.
    /// </summary>
    [Collection("Database")]
    public class ProgramSqlTests
    {
        private readonly SqlServerFixture server;

        public ProgramSqlTests(SqlServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void CommonHelpersReturnTheRowsAndCountsOfTheStandIn()
        {
            // The first ten hex characters of a new GUID give each run a database name of its own.
            XpoDefault.ConnectionString = server.ConnectionString("Common_" + Guid.NewGuid().ToString("N").Substring(0, 10));
            frmShell.SQL_Mode = "MSSQL";
            Common.executeNonQuery("CREATE TABLE tblWidgets (Widget_ID int IDENTITY(1,1) PRIMARY KEY, Name nvarchar(50), Price float, Made datetime)");
            // This inserts three rows with prices of 1.5, 3.0 and 4.5, and each insert must report
            // one affected row.
            for (int i = 1; i <= 3; i++)
                Assert.Equal(1, Common.executeNonQuery("INSERT INTO tblWidgets (Name, Price, Made) VALUES (@Name, @Price, @Made)",
                    new SqlParameter("@Name", SqlDbType.NVarChar) { Value = "Widget " + i },
                    new SqlParameter("@Price", SqlDbType.Float) { Value = i * 1.5 },
                    new SqlParameter("@Made", SqlDbType.DateTime) { Value = new DateTime(2026, 1, i) }));

            // Only widgets 2 and 3 have IDs above 1, so two rows change: 3.0 becomes 6.0 and 4.5
            // becomes 9.0.
            Assert.Equal(2, Common.executeNonQuery("UPDATE tblWidgets SET Price = Price * 2 WHERE Widget_ID > @Id", new SqlParameter("@Id", SqlDbType.Int) { Value = 1 }));
            // The new total is 1.5 + 6.0 + 9.0 = 16.5.
            Assert.Equal(16.5, Convert.ToDouble(Common.executeScalar("SELECT SUM(Price) FROM tblWidgets")));

            DataTable widgets = new DataTable();
            // Filtering from the second day keeps widgets 2 and 3, and sorting by Name descending
            // puts Widget 3 first.
            Common.fillDataTable(widgets, "SELECT Widget_ID, Name, Price, Made FROM tblWidgets WHERE Made >= @From ORDER BY Name DESC", new SqlParameter("@From", SqlDbType.DateTime) { Value = new DateTime(2026, 1, 2) });
            Assert.Equal(2, widgets.Rows.Count);
            Assert.Equal("Widget 3", widgets.Rows[0]["Name"]);
            // The casts check that the int, float and datetime columns come back as int, double
            // and DateTime.
            Assert.Equal(3, (int)widgets.Rows[0]["Widget_ID"]);
            Assert.Equal(9.0, (double)widgets.Rows[0]["Price"]);
            Assert.Equal(new DateTime(2026, 1, 3), (DateTime)widgets.Rows[0]["Made"]);
        }
    }
}
