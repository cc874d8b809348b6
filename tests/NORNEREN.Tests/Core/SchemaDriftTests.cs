// Schema drift (SchemaBaseline.Compare, SchemaModel/SchemaComparison) and the schema update runner's
// safety checks and a dry run.
using System.Collections.Generic;
using System.Linq;
using NORNEREN.Common_Code.SchemaUpdates;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    [Collection("Database")]
    public class SchemaDriftTests
    {
        private readonly SqlServerFixture server;

        public SchemaDriftTests(SqlServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void NewCompanyDatabaseMatchesThePublishedModelUntilAColumnGoes()
        {
            NewCompany(server);
            SchemaComparison comparison = SchemaBaseline.Compare();
            Assert.Null(comparison.Error);
            Assert.True(comparison.BaselinePublished);
            Assert.True(comparison.SchemaMatches, string.Join("; ", comparison.Differences.Select(d => d.Kind + " " + d.Object)));
            // Compare takes no arguments yet sees this dropped column, so it reads the database
            // the Sql helper works on.
            Sql("ALTER TABLE tblNotifications DROP COLUMN Reference");
            comparison = SchemaBaseline.Compare();
            Assert.False(comparison.SchemaMatches);
            // A dropped column shows up as Missing, named "COLUMN table.column".
            Assert.Equal("COLUMN tblNotifications.Reference", comparison.Differences.Single(d => d.Kind == SchemaDifferenceKind.Missing).Object);
        }

        /// <summary>
        /// Tab-separated lines: a "#" line naming where the model was captured, then TABLE, COLUMN
        /// (table, column, type) and SETTING entries.
        /// </summary>
        private const string Model = "# captured from test\nTABLE\ttblPersonnel\nCOLUMN\ttblPersonnel\tSurname\tnvarchar\nTABLE\ttblOrders\nCOLUMN\ttblOrders\tQty\tint\nSETTING\tReports Path\n";

        // A table the build does not require and the database lacks is a module not in use; a required one is missing.
        [Theory]
        [InlineData("TABLE\ttblPersonnel\nCOLUMN\ttblPersonnel\tSurname\tNVARCHAR\nSETTING\tReports Path\n", true, true, "tblOrders")]
        [InlineData("TABLE\ttblOrders\nCOLUMN\ttblOrders\tQty\tint\nSETTING\tReports Path\nTABLE\ttblExtra\n", false, true, "")]
        [InlineData("TABLE\ttblPersonnel\nCOLUMN\ttblPersonnel\tSurname\tint\r\nTABLE\ttblOrders\nCOLUMN\ttblOrders\tQty\tint\n", false, false, "")]
        [InlineData("\uFEFFTABLE\ttblPersonnel\nCOLUMN\ttblPersonnel\tSurname\tnvarchar\nTABLE\ttblOrders\nCOLUMN\ttblOrders\tQty\tint\nSETTING\tReports Path\n", true, true, "")]
        public void ComparisonSortsDifferencesByKind(string here, bool schemaMatches, bool dataMatches, string notInUse)
        {
            // Published model first, database second. Traced: NVARCHAR still matches nvarchar and
            // the absent tblOrders is not in use; with tblPersonnel absent the schema fails and
            // the extra tblExtra is not listed; an int Surname fails the schema and the missing
            // setting fails required data; a leading byte-order mark is ignored.
            SchemaComparison comparison = SchemaModel.Compare(Model, here);
            Assert.Equal("captured from test", comparison.BaselineCapturedFrom);
            Assert.Equal(schemaMatches, comparison.SchemaMatches);
            Assert.Equal(dataMatches, comparison.RequiredDataMatches);
            Assert.Equal(notInUse, string.Join(",", comparison.ModulesNotInUse));
        }

        [Fact]
        public void UnreadableDatabaseIsReportedNotThrown()
        {
            string saved = DevExpress.Xpo.XpoDefault.ConnectionString;
            // The connection is pointed where no database is expected to answer, with a one-second
            // connect timeout, and restored right after Compare so later tests get theirs back.
            DevExpress.Xpo.XpoDefault.ConnectionString = "server=127.0.0.1,1; user id=sa; password=x; Connect Timeout=1;";
            SchemaComparison comparison = SchemaBaseline.Compare();
            DevExpress.Xpo.XpoDefault.ConnectionString = saved;
            // The read failure comes back in Error, prefixed, instead of as an exception.
            Assert.StartsWith("This database's schema could not be read: ", comparison.Error);
        }

        [Fact]
        public void EmptyModelIsNotPublished()
        {
            // A model with only a comment line, or a TABLE entry with no name, does not count as
            // published.
            Assert.False(SchemaModel.Compare("# nothing\n", Model).BaselinePublished);
            Assert.False(SchemaModel.IsPublished("TABLE\n"));
        }

        [Fact]
        public void DryRunAppliesEveryUpdateAndLeavesNothingBehind()
        {
            NewCompany(server);
            Sql("DROP TABLE tblSpeedDialFavourites");
            // true is the dry run: one result per update, in the order of SchemaUpdateRunner.All,
            // each succeeding.
            List<SchemaUpdateResult> results = SchemaUpdateRunner.Run(true);
            Assert.Equal(SchemaUpdateRunner.All.Select(u => u.Id), results.Select(r => r.Id));
            Assert.All(results, r => Assert.True(r.Succeeded, r.Id + ": " + r.Error));
            // The table is still absent afterwards, so the dry run kept none of its work; a NULL
            // OBJECT_ID arrives as DBNull.Value.
            Assert.Equal(System.DBNull.Value, Sql("SELECT OBJECT_ID('dbo.tblSpeedDialFavourites', 'U')"));
            Assert.Equal(SchemaDifferenceKind.NotInUse, SchemaBaseline.Compare().Differences.First(d => d.Object == "TABLE tblSpeedDialFavourites").Kind);
            SchemaUpdateRunner.Run(false);
            Assert.NotNull(Sql("SELECT OBJECT_ID('dbo.tblSpeedDialFavourites', 'U')"));
        }

        /// <summary>
        /// A temporary #table may be dropped and keywords inside comments are ignored; a DROP after
        /// IF, DROP COLUMN and EXEC are each named.
        /// </summary>
        [Theory]
        [InlineData("DROP TABLE #work", null)]
        [InlineData("IF 1=1 DROP TABLE dbo.tblOrders", "DROP TABLE")]
        [InlineData("-- DELETE nothing\nSELECT 1 /* TRUNCATE */", null)]
        [InlineData("ALTER TABLE t DROP COLUMN x", "DROP COLUMN")]
        [InlineData("EXEC (@sql)", "EXEC / dynamic SQL")]
        public void DestructiveStatementsAreRefused(string sql, string found)
        {
            Assert.Equal(found, SchemaUpdateRunner.FindDestructiveStatement(sql));
        }

        /// <summary>
        /// Returns a column an UPDATE sets that no ALTER TABLE ADD in the script created. Brackets
        /// and table prefixes are stripped, and neither a subquery nor a "--" inside a string hides
        /// a later column; newlines separate statements as semicolons do.
        /// </summary>
        [Theory]
        [InlineData("ALTER TABLE t ADD [A] int NULL, B bit; UPDATE t SET A = 0, t.B = 1 WHERE A IS NULL;", null)]
        [InlineData("ALTER TABLE t ADD A int; UPDATE t SET A = 1, [C] = 2;", "C")]
        [InlineData("UPDATE dbo.t SET t.Qty = 0", "Qty")]
        [InlineData("ALTER TABLE t ADD A int\nUPDATE t SET A = 1, Qty = 2", "Qty")]
        [InlineData("ALTER TABLE t ADD A int; UPDATE t SET A = (SELECT MAX(X) FROM s), Qty = 0;", "Qty")]
        [InlineData("ALTER TABLE t ADD A int; UPDATE t SET Name = 'x--y' WHERE A IS NULL;", "Name")]
        public void UpdatesMayOnlyFillColumnsTheScriptAdded(string sql, string found)
        {
            Assert.Equal(found, SchemaUpdateRunner.FindUnsafeUpdate(sql));
        }

        /// <summary>
        /// Altering Price after the script added it is allowed; altering Cost, which it did not
        /// add, is reported.
        /// </summary>
        [Theory]
        [InlineData("ALTER TABLE t ADD Price decimal(9,2); ALTER TABLE t ALTER COLUMN Price decimal(12,4);", null)]
        [InlineData("ALTER TABLE t ALTER COLUMN [Cost] decimal(9,2)", "Cost")]
        public void AlterColumnOnlyOnColumnsTheScriptAdded(string sql, string found)
        {
            Assert.Equal(found, SchemaUpdateRunner.FindUnsafeAlterColumn(sql));
        }

        /// <summary>
        /// Traced: GO and "go 2 -- twice" give three batches, the count after GO not repeating one;
        /// GOTO and "GO;" split nothing; GO inside a block comment or a string does not split; an
        /// apostrophe in a line comment opens no string.
        /// </summary>
        [Theory]
        [InlineData("SELECT 1\nGO\nSELECT 2\n  go 2 -- twice\nSELECT 3", 3)]
        [InlineData("SELECT 1\nGOTO x\nGO;\nSELECT 2", 1)]
        [InlineData("/* note\nGO\n*/ SELECT 1\nGO\nSELECT 'a\nGO\n'", 2)]
        [InlineData("SELECT 1 -- it's\nGO\nSELECT 2", 2)]
        public void BatchesSplitOnlyOnGoOutsideCommentsAndStrings(string sql, int batches)
        {
            Assert.Equal(batches, SchemaUpdateRunner.SplitIntoBatches(sql).Count());
        }
    }
}
