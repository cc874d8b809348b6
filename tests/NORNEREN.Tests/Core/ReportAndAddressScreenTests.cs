// Report viewer Load, report export, address find, use address.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORNEREN.DALSATOR;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    /// <summary>
    /// The "Database" collection lets xUnit pass in the shared SqlServerFixture and keeps these
    /// tests from running alongside others in that collection.
    /// </summary>
    [Collection("Database")]
    public class ReportAndAddressScreenTests : IDisposable
    {
        private readonly SqlServerFixture server;
        /// <summary>
        /// Set only by Company; it stays null in tests that never call it, so Dispose then deletes
        /// nothing.
        /// </summary>
        private string folder;

        /// <summary>
        /// xUnit disposes each test's instance afterwards, so the report folder and its
        /// Companies.rpt go with it.
        /// </summary>
        public void Dispose()
        {
            if (folder != null)
            {
                Directory.Delete(folder, true);
            }
        }

        public ReportAndAddressScreenTests(SqlServerFixture server)
        {
            this.server = server;
        }

        // A company database with two companies, the report file in a folder named by "Reports Path" (unless
        // withPath is false), and the shell's server, database and company list pointing at it.
        private string Company(bool withPath = true, string username = "sa")
        {
            string db = NewCompany(server);
            // Alpha Metals is a customer and Beta Plastics a supplier, so each selection formula
            // below picks out exactly one of them.
            Sql("INSERT INTO tblCompanies (Company_Name, Is_Customer, Is_Supplier, Account_Active) VALUES ('Alpha Metals', 1, 0, 1), ('Beta Plastics', 0, 1, 1)");
            // The GUID keeps each test's folder apart; the trailing separator lets the report name
            // be appended by plain concatenation.
            folder = Path.Combine(Path.GetTempPath(), "norneren-reports-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            File.WriteAllText(folder + "Companies.rpt", "report");
            if (withPath)
            {
                // Leaving this out is what makes the viewer say the Reports Path is not in the
                // system settings.
                Sql("INSERT INTO tblGlobalSettings (Setting, StringValue) VALUES ('Reports Path', @p0)", folder);
            }
            // The shell's server and database fields are taken from the new database's connection
            // string; the logon assertions compare against the same two values.
            var builder = new SqlConnectionStringBuilder(db);
            frmShell.SQL_Server_Address = builder.DataSource;
            frmShell.companyDBName = builder.InitialCatalog;
            // The first row should not match; the second names this database upper-cased and
            // padded with spaces, and the logon assertions show it is still found.
            frmShell.companyLists = CompanyList(new object[] { "Other", "OtherDb", "nobody", "none" }, new object[] { "Ours", " " + builder.InitialCatalog.ToUpper() + " ", username, builder.Password });
            return db;
        }

        /// <summary>
        /// Values fill the four columns in order; columns added by name alone hold strings.
        /// </summary>
        private static DataTable CompanyList(params object[][] rows)
        {
            DataTable list = new DataTable();
            foreach (string column in new[] { "Company_Name", "Company_DB_Name", "Company_DB_Username", "Company_DB_Password" })
            {
                list.Columns.Add(column);
            }
            foreach (object[] row in rows)
            {
                list.Rows.Add(row);
            }
            return list;
        }

        private static Dictionary<string, object> Parameters(ReportDocument report)
        {
            return report.ParameterValues.ToDictionary(p => p.Key, p => p.Value);
        }

        /// <summary>
        /// Single also asserts that the report has exactly one table.
        /// </summary>
        private static Table OnlyTable(ReportDocument report)
        {
            return report.Database.Tables.Cast<Table>().Single();
        }

        [Fact]
        public void ViewerLoadsTheReportWithItsParametersSelectionAndCompanyLogonAndShowsTheSelectedRows()
        {
            string db = Company();
            // Arguments: report file, selection formula, report id and two strings; the empty
            // second string reaches the report as a single space.
            using (var viewer = new frmReportViewer("Companies.rpt", "{tblCompanies.Is_Customer} = 1", "INV/1", "abc", ""))
            {
                viewer.useDate1 = true;
                viewer.date1 = new DateTime(2024, 1, 2);
                // Show raises Load, where the report is set up; DoEvents processes the messages
                // that showing the form queued.
                viewer.Show();
                Application.DoEvents();

                ReportDocument report = (ReportDocument)viewer.crystalReportViewer1.ReportSource;
                Assert.EndsWith("Companies.rpt", report.FileName);
                Dictionary<string, object> parameters = Parameters(report);
                Assert.Equal(new[] { "Date1", "String1", "String2" }, parameters.Keys.ToArray());
                Assert.Equal(new DateTime(2024, 1, 2), parameters["Date1"]);
                Assert.Equal("abc", parameters["String1"]);
                Assert.Equal(" ", parameters["String2"]);
                Assert.Equal("{tblCompanies.Is_Customer} = 1", report.DataDefinition.RecordSelectionFormula);

                ConnectionInfo logon = OnlyTable(report).LogOnInfo.ConnectionInfo;
                var builder = new SqlConnectionStringBuilder(db);
                Assert.Equal(builder.DataSource, logon.ServerName);
                Assert.Equal(builder.InitialCatalog, logon.DatabaseName);
                // The row's "sa" user means SQL Server authentication, not Windows.
                Assert.False(logon.IntegratedSecurity);
                Assert.Equal("sa", logon.UserID);

                // The grid lies somewhere in the viewer's control tree; it holds only Alpha Metals
                // because the formula keeps customers.
                DataGridView grid = All<DataGridView>(viewer.crystalReportViewer1).Single();
                DataTable rows = (DataTable)grid.DataSource;
                Assert.Equal(new object[] { "Alpha Metals" }, rows.Rows.Cast<DataRow>().Select(r => r["Company_Name"]).ToArray());
            }
        }

        /// <summary>
        /// Lazy depth-first walk: each match is yielded before its own children are searched, so
        /// nested matches are found too.
        /// </summary>
        private static IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                if (child is T found)
                {
                    yield return found;
                }
                foreach (T inner in All<T>(child))
                {
                    yield return inner;
                }
            }
        }

        [Fact]
        public void DateRangeSetsBothDatesAndNotUsedStringsAreLeftOut()
        {
            Company();
            using (var viewer = new frmReportViewer("Companies.rpt", "", "R1", "Not Used", "two"))
            {
                // A range passes both dates; String1 holding "Not Used" is dropped while String2
                // is kept.
                viewer.useDateRange = true;
                viewer.date1 = new DateTime(2024, 1, 1);
                viewer.date2 = new DateTime(2024, 1, 31);
                // Calling the Load handler directly, with null sender and arguments, sets up the
                // report without showing the form.
                viewer.ReportViewer_Load(null, null);
                ReportDocument report = (ReportDocument)viewer.crystalReportViewer1.ReportSource;
                Assert.Equal(new[] { "Date1", "Date2", "String2" }, Parameters(report).Keys.ToArray());
                Assert.Equal(new DateTime(2024, 1, 31), Parameters(report)["Date2"]);
                Assert.Null(report.DataDefinition.RecordSelectionFormula);
            }
        }

        /// <summary>
        /// Listed with a user: that row's user and password. Listed with a blank user: Windows
        /// authentication with empty user and password. Unlisted: the global "sa" account. The
        /// row's "ourdb " still matches "OurDb".
        /// </summary>
        [Theory]
        [InlineData(true, "sa", false, "sa")]
        [InlineData(true, "", true, "")]
        [InlineData(false, null, false, "sa")]
        public void LogonComesFromTheCompanyRowElseTheGlobalAccountAndIsWindowsWhenBlank(bool listed, string username, bool integrated, string user)
        {
            frmShell.companyDBName = "OurDb";
            frmShell.companyLists = listed ? CompanyList(new object[] { "Ours", "ourdb ", username, "pw" }) : CompanyList(new object[] { "Else", "ElseDb", "x", "y" });
            // The stale values show that each case overwrites them.
            ConnectionInfo logon = new ConnectionInfo { UserID = "stale", Password = "stale" };
            // The method is private and static, so reflection calls it with a null target.
            typeof(frmReportViewer).GetMethod("ApplyCompanyCredentials", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { logon });
            Assert.Equal(integrated, logon.IntegratedSecurity);
            Assert.Equal(user, logon.UserID);
            // Unlisted companies take the global account of App.config (GlobalDb.Password).
            Assert.Equal(integrated ? "" : listed ? "pw" : "norneren", logon.Password);
        }

        [Fact]
        public void WithoutReportsPathTheViewerSaysSoAndShowsNothing()
        {
            Company(withPath: false);
            using (var viewer = new frmReportViewer("Companies.rpt", "", "R1"))
            using (var watch = new DialogWatch())
            {
                // With no Reports Path setting the report source stays null and exactly one dialog
                // carries the message.
                viewer.ReportViewer_Load(null, null);
                Assert.Null(viewer.crystalReportViewer1.ReportSource);
                Assert.Contains("Reports Path is not in systems settings", watch.Closed.Single().Words);
            }
        }

        [Fact]
        public void AMissingReportFileIsReportedAndNothingIsShown()
        {
            Company();
            using (var viewer = new frmReportViewer("Missing.rpt", "", "R1"))
            using (var watch = new DialogWatch())
            {
                // Missing.rpt was never written, so Load names it in its message and sets no
                // source.
                viewer.ReportViewer_Load(null, null);
                Assert.Null(viewer.crystalReportViewer1.ReportSource);
                Assert.Contains("Missing.rpt' was not found", watch.Closed.Single().Words);
            }
        }

        [Fact]
        public void ExportWritesThePdfToTheTempDataHubFolderUnderTheReportId()
        {
            Company();
            using (var viewer = new frmReportViewer("Companies.rpt", "{tblCompanies.Is_Supplier} = 1", "INV/7", "Acme"))
            {
                // The callers that e-mail a report load it without showing the viewer.
                viewer.ReportViewer_Load(null, null);
                // Backslashes in the returned path become the platform separator, so the
                // comparison also holds where that separator is '/'.
                string path = viewer.exportReport();
                string file = path.Replace('\\', Path.DirectorySeparatorChar);
                try
                {
                    // The slash in "INV/7" becomes an underscore in the file name.
                    Assert.Equal(Path.Combine(Path.GetTempPath(), "datahub_temp", "INV_7.pdf"), file);
                    string pdf = File.ReadAllText(file);
                    Assert.StartsWith("%PDF", pdf);
                    Assert.Contains("String1: Acme", pdf);
                    // Only Beta Plastics appears because the formula keeps suppliers.
                    Assert.Contains("Beta Plastics", pdf);
                    Assert.DoesNotContain("Alpha Metals", pdf);
                }
                finally
                {
                    // The PDF lies outside the folder Dispose removes, so it is deleted here even
                    // when an assertion fails.
                    File.Delete(file);
                }
            }
        }

        [Fact]
        public void ExportOfAReportThatWasNeverLoadedSaysSoAndGivesNoFile()
        {
            using (var viewer = new frmReportViewer("Companies.rpt", "", "R/2"))
            using (var watch = new DialogWatch())
            {
                // Without Company the report was never loaded: export gives an empty path and one
                // message names R_2.pdf.
                Assert.Equal("", viewer.exportReport());
                Assert.Contains("R_2.pdf", watch.Closed.Single().Words);
            }
        }

        /// <summary>
        /// An unknown field name makes GetField return null, so the call throws.
        /// </summary>
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Click(object form, string handler)
        {
            try
            {
                form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
            }
            catch (TargetInvocationException ex)
            {
                // Reflection wraps the handler's exception; rethrowing the inner one lets tests
                // see it as thrown, such as the geocoder's WebException.
                throw ex.InnerException;
            }
        }

        [Fact]
        public void FindAddressNeedsBothTheFirstLineAndThePostcode()
        {
            // No postcode, so no search: one message, the address box stays empty and Postcode
            // stays null.
            using (var lookup = new frmLookupAddress("12 High St", ""))
            using (var watch = new DialogWatch())
            {
                lookup.Show();
                Click(lookup, "btnFindAddress_Click");
                Assert.Contains("Please enter both an 'Address Line 1' and 'Postcode'", watch.Closed.Single().Words);
                Assert.Equal("", Field<TextBox>(lookup, "txtAddress").Text);
                Assert.Null(lookup.Postcode);
            }
        }

        [Fact]
        public void FindAddressWithTheGeocoderOutOfReachClearsTheAddressAndKeepsTheTypedPostcode()
        {
            using (var lookup = new frmLookupAddress("12 High St", "ab1 2cd"))
            using (var watch = new DialogWatch())
            {
                lookup.Show();
                // The typed postcode is shown upper-cased.
                Assert.Equal("AB1 2CD", Field<TextBox>(lookup, "txtPostcode").Text);
                // Set first so the assertions can show that a search clears it.
                lookup.Town = "Old town";
                Exception failure = Record.Exception(() => Click(lookup, "btnFindAddress_Click"));
                // Here the geocoder cannot be reached: the error goes on to the program's thread exception
                // handler, and the box is left saying it was finding. Where it answers without a key, its
                // status is shown and only the postcode is listed.
                if (failure != null)
                {
                    Assert.IsType<System.Net.WebException>(failure);
                    Assert.Equal("Finding Address..", Field<TextBox>(lookup, "txtAddress").Text);
                }
                else
                {
                    Assert.Single(watch.Closed);
                    Assert.Equal("AB1 2CD" + Environment.NewLine, Field<TextBox>(lookup, "txtAddress").Text);
                }
                // Every address part is empty in either branch, town included.
                Assert.Equal(new[] { "", "", "", "", "", "" }, new[] { lookup.addressLine1, lookup.addressLine2, lookup.addressLine3, lookup.Town, lookup.County, lookup.Country });
                Assert.Equal("AB1 2CD", lookup.Postcode);
                Assert.False(lookup.useAddress);
            }
        }

        [Fact]
        public void UseAddressClosesTheLookupAndSaysToUseIt()
        {
            // No using here: closing a form shown with Show disposes it, as the IsDisposed check
            // confirms.
            var lookup = new frmLookupAddress("12 High St", "ab1 2cd");
            lookup.Show();
            lookup.Postcode = "AB1 2CD";
            Click(lookup, "btnUseAddress_Click");
            Assert.True(lookup.useAddress);
            Assert.True(lookup.IsDisposed);

            var closedOtherwise = new frmLookupAddress("12 High St", "ab1 2cd");
            closedOtherwise.Show();
            // Closing without the Use Address handler leaves useAddress false.
            closedOtherwise.Close();
            Assert.False(closedOtherwise.useAddress);
        }
    }
}
