// Subject-access pack (PersonalDataExport), my details and data completeness
// (MyPersonnelDetails, PersonnelDataCompleteness).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NORNEREN.Common_Code;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;
using Rule = NORNEREN.Common_Code.MyPersonnelDetails.Rule;

namespace NORNEREN.Tests
{
    /// <summary>
    /// Builds subject-access packs with PersonalDataExport, asks for and saves missing personal
    /// details through MyPersonnelDetails, and runs the SQL conditions from
    /// PersonnelDataCompleteness against the shared SQL Server database. Tests insert rows directly
    /// through Sql and Id. They then inspect either the HTML document and CSV companions that the
    /// export writes, or the database itself. xUnit creates a new instance for each test, so each
    /// test gets its own GUID-named folder under the temporary path, and Dispose removes it
    /// afterwards.
    /// </summary>
    [Collection("Database")]
    public class PersonalDataTests : IDisposable
    {
        private readonly SqlServerFixture server;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "pack-" + Guid.NewGuid().ToString("N"));

        public PersonalDataTests(SqlServerFixture server)
        {
            this.server = server;
        }

        public void Dispose()
        {
            // The folder exists only if an export ran; a refused pack never creates it.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        private static int Id(string sql, params object[] values)
        {
            // The identity is selected in the same batch as the insert and cast because
            // SCOPE_IDENTITY is numeric. The values bind to @p0, @p1 and onward, in order.
            return Convert.ToInt32(Sql(sql + "; SELECT CAST(SCOPE_IDENTITY() AS int)", values));
        }

        // ------------------------------------------------------------------ subject-access pack

        [Fact]
        public void PackHoldsThePersonsOwnRecordsWithLongHeadingsInAFile()
        {
            NewCompany(server);
            // The slash in the surname becomes a space in the folder name. The 3000-byte
            // photograph is reported as 2 KB, that is 3000 / 1024 rounded down.
            int me = Id("INSERT INTO tblPersonnel (Title, Initials, Surname, Forenames, Clock_No, DOB, Leaver, Photograph) VALUES ('Ms', 'A.', 'Smith/Jones', 'Ann', 77, @p0, 0, @p1)",
                new DateTime(1980, 5, 17), new byte[3000]);
            int other = Id("INSERT INTO tblPersonnel (Surname, Forenames, Clock_No) VALUES ('Other', 'Olly', 78)");
            DateTime first = new DateTime(2023, 1, 2, 8, 0, 0);
            // There are more daily clockings than the document prints, which forces a CSV. The
            // location holds quotes and a comma to test CSV quoting.
            for (int i = 0; i < 230; i++)
            {
                Sql("INSERT INTO tblClockings (Personnel_ID, Clocked_In_Time, Clocking_ID, Location) VALUES (@p0, @p1, @p2, @p3)", me, first.AddDays(i), 9000 + i, "Gate \"A\", north");
            }
            // Another person's clocking and pay rows must stay out of both the document and the
            // CSV.
            Sql("INSERT INTO tblClockings (Personnel_ID, Clocked_In_Time, Location) VALUES (@p0, @p1, 'elsewhere')", other, first);
            Sql("INSERT INTO tblPersonnelPayHistory (Personnel_ID, From_Date, Amount, Per, Reason_For_Change) VALUES (@p0, @p1, 11.5, 'Hour', 'Review <2023>')", me, first.Date);
            Sql("INSERT INTO tblPersonnelPayHistory (Personnel_ID, From_Date, Amount) VALUES (@p0, @p1, 99)", other, first.Date);

            PersonalDataExport.Result result = PersonalDataExport.Write(me, folder);

            Assert.Empty(result.CouldNotRead);
            // The folder name is the title, the initials joined to the surname, the forename in
            // brackets, and today's date.
            Assert.Equal(Path.Combine(folder, "Information held - Ms A.Smith Jones (Ann) - " + DateTime.Now.ToString("yyyy-MM-dd")), result.Folder);
            Assert.Equal(new[] { "Your personnel record", "Pay history" }, result.ReadBeforeSending);
            string html = File.ReadAllText(result.Document);
            Assert.Contains("<p class='ref'>Reference: employee " + me + ", clock number 77</p>", html);
            Assert.Contains("<td>17 May 1980</td>", html);
            Assert.Contains("<td>(held on file, 2 KB - ask for a copy)</td>", html);
            // The angle brackets show that stored text is HTML-encoded.
            Assert.Contains("<td>Review &lt;2023&gt;</td>", html);
            Assert.DoesNotContain("<td>99</td>", html);
            Assert.Contains("<strong>230 records</strong>", html);
            Assert.Contains("<strong>Clockings.csv</strong>", html);
            // The 25 most recent are printed, the rest only in the file.
            Assert.Contains("<td>" + first.AddDays(229).ToString("dd MMM yyyy HH:mm") + "</td>", html);
            // Days 229 down to 205 are 25 clockings. Day 204 would be the 26th, so it appears only
            // in the CSV.
            Assert.Contains("<td>" + first.AddDays(205).ToString("dd MMM yyyy HH:mm") + "</td>", html);
            Assert.DoesNotContain("<td>" + first.AddDays(204).ToString("dd MMM yyyy HH:mm") + "</td>", html);
            // Splitting on the heading and subtracting one counts its occurrences, so the time
            // group is headed only once.
            Assert.Equal(1, html.Split(new[] { "<h2 class='group'>Your time</h2>" }, StringSplitOptions.None).Length - 1);

            string csv = result.Companions.Single();
            Assert.Equal(Path.Combine(result.Folder, "Clockings.csv"), csv);
            string[] lines = File.ReadAllLines(csv);
            // One header line plus the person's own 230 clockings; the other person's row is
            // excluded.
            Assert.Equal(231, lines.Length);
            // ID columns are left out. The remaining headings are column names with underscores
            // turned into spaces, in quotes.
            Assert.DoesNotContain("Personnel ID", lines[0]);
            Assert.DoesNotContain("Clocking ID", lines[0]);
            Assert.Contains("\"Clocked In Time\"", lines[0]);
            // Embedded quotes are doubled and the whole field is quoted, so the comma stays inside
            // it.
            Assert.Contains("\"Gate \"\"A\"\", north\"", lines[1]);
            Assert.DoesNotContain(lines, l => l.Contains("elsewhere"));
        }

        [Fact]
        public void SharedClockNumberLeavesTheClockHeadingsOut()
        {
            NewCompany(server);
            int me = Id("INSERT INTO tblPersonnel (Surname, Forenames, Clock_No) VALUES ('Smith', 'Ann', 12)");
            Id("INSERT INTO tblPersonnel (Surname, Forenames, Clock_No) VALUES ('Brown', 'Bob', 12)");
            Sql("INSERT INTO tblTAEmergencyPrint (Personnel_Name) VALUES ('Bob Brown (12)')");

            PersonalDataExport.Result result = PersonalDataExport.Write(me, folder);

            // A clock number held by two people is reported instead of being used.
            Assert.StartsWith("Clock number 12 belongs to more than one person", result.CouldNotRead.Single());
            string html = File.ReadAllText(result.Document);
            // The reference omits the clock number, and the other holder's fire-register entry is
            // not matched, though the heading still appears.
            Assert.Contains("<p class='ref'>Reference: employee " + me + "</p>", html);
            Assert.DoesNotContain("Bob Brown", html);
            Assert.Contains("<h3>Fire register</h3>", html);
            Assert.Empty(result.Companions);
        }

        [Fact]
        public void FireRegisterIsMatchedByTheClockNumberInTheName()
        {
            NewCompany(server);
            int me = Id("INSERT INTO tblPersonnel (Surname, Forenames, Clock_No) VALUES ('Smith', 'Ann', 12)");
            Sql("INSERT INTO tblTAEmergencyPrint (Personnel_Name) VALUES ('Ann Smith (12)')");
            // "(120)" must not match clock number 12, so the bracketed number is compared whole,
            // not as a prefix.
            Sql("INSERT INTO tblTAEmergencyPrint (Personnel_Name) VALUES ('Bob Brown (120)')");

            string html = File.ReadAllText(PersonalDataExport.Write(me, folder).Document);

            Assert.Contains("Ann Smith (12)", html);
            Assert.DoesNotContain("Bob Brown", html);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(-4)]
        [InlineData(4242)]
        public void PackIsRefusedWithoutAProperPerson(int personnelId)
        {
            NewCompany(server);
            // Zero, a negative id and an id with no record are all refused before any folder is
            // made.
            Assert.Throws<InvalidOperationException>(() => PersonalDataExport.Write(personnelId, folder));
            Assert.False(Directory.Exists(folder));
        }

        // ------------------------------------------------------------------ my details

        [Fact]
        public void MyDetailsAsksOnlyWhatIsMissingAndSavesTheAnswers()
        {
            NewCompany(server);
            int me = Id("INSERT INTO tblPersonnel (Surname, NI_No, DOB, NOKName, Address_1, Town_City, Email_Work) VALUES ('Smith', 'AB 12 34 56 C', @p0, 'Sam', '1 High St', 'Leeds', 'me@work.test')",
                new DateTime(1980, 1, 1));
            int leaver = Id("INSERT INTO tblPersonnel (Surname, Leaver) VALUES ('Gone', 1)");

            Assert.Equal(new[] { "Home Address", "Next of Kin Details" }, MyPersonnelDetails.MissingFor(me).Select(s => s.MissingType));
            // Leavers and id 0 are asked nothing.
            Assert.Empty(MyPersonnelDetails.MissingFor(leaver));
            Assert.Empty(MyPersonnelDetails.MissingFor(0));

            Assert.True(MyPersonnelDetails.Save(me, new Dictionary<string, object> { { "Postcode", "LS1 1AA" }, { "NOKTelephone", "0113 496 0000" } }));
            Assert.Empty(MyPersonnelDetails.MissingFor(me));
            // Saving stamps Modified_By with the person's own id.
            Assert.Equal(me, Sql("SELECT Modified_By FROM tblPersonnel WHERE Personnel_ID = @p0", me));
            // An unknown person, or an empty set of answers, saves nothing and returns false.
            Assert.False(MyPersonnelDetails.Save(4242, new Dictionary<string, object> { { "Postcode", "LS1 1AA" } }));
            Assert.False(MyPersonnelDetails.Save(me, new Dictionary<string, object>()));
        }

        [Fact]
        public void SavedDetailsCloseOnlyTheOwnOpenTasksThatAskedForThem()
        {
            NewCompany(server);
            // Each task differs in one way from the one that should close: the detail tag, the
            // completion date or the person it is assigned to.
            const string task = "INSERT INTO tblDelegatedTasks (Assigned_To, Summary, Detail, Completed_On, Delegated_On) VALUES (@p0, 'Details', @p1, @p2, GETDATE())";
            int asked = Id(task, 5, "Please check [personnel-details] today", null);
            int other = Id(task, 5, "Something else [personnel]", null);
            Id(task, 5, "[personnel-details]", new DateTime(2024, 1, 1));
            int theirs = Id(task, 6, "[personnel-details]", null);

            // Only person 5's open task whose detail holds the exact [personnel-details] tag
            // closes. The [personnel] task, the completed task and person 6's task stay open, so
            // the count is 1.
            Assert.Equal(1, MyPersonnelDetails.CloseTasks(5, "Done from My details"));
            Assert.Equal("Done from My details", Sql("SELECT Completion_Note FROM tblDelegatedTasks WHERE Task_ID = @p0", asked));
            Assert.Equal(5, Sql("SELECT Completed_By FROM tblDelegatedTasks WHERE Task_ID = @p0", asked));
            Assert.Equal(DBNull.Value, Sql("SELECT Completed_On FROM tblDelegatedTasks WHERE Task_ID = @p0", other));
            Assert.Equal(DBNull.Value, Sql("SELECT Completed_On FROM tblDelegatedTasks WHERE Task_ID = @p0", theirs));
        }

        [Theory]
        [InlineData(Rule.NationalInsurance, " ab-123456c ", true, "AB 12 34 56 C")]
        [InlineData(Rule.NationalInsurance, "DA 12 34 56 C", false, null)]
        [InlineData(Rule.NationalInsurance, "AO 12 34 56 C", false, null)]
        [InlineData(Rule.NationalInsurance, "AB 12 34 56 E", false, null)]
        [InlineData(Rule.Postcode, "sw1a1aa", true, "SW1A 1AA")]
        [InlineData(Rule.Postcode, "M1 1AE", true, "M1 1AE")]
        [InlineData(Rule.Postcode, "12345", false, null)]
        [InlineData(Rule.Email, "a.b@c.co.uk", true, "a.b@c.co.uk")]
        [InlineData(Rule.Email, "a@b", false, null)]
        [InlineData(Rule.Telephone, "(0113) 496-0000", true, "(0113) 496-0000")]
        [InlineData(Rule.Telephone, "496 0000", false, null)]
        [InlineData(Rule.None, "  anything ", true, "anything")]
        [InlineData(Rule.Postcode, "   ", true, null)]
        public void AnswersAreCheckedAndStoredInOneShape(Rule rule, string typed, bool ok, string stored)
        {
            object value;
            string problem;
            // In the rows, an NI number is trimmed, upper-cased, stripped of its hyphen and spaced
            // into pairs. DA and AO prefixes and an E suffix are refused. A postcode gains a space
            // before its last three characters, a telephone is kept as typed, and Rule.None only
            // trims. A blank answer passes as null.
            Assert.Equal(ok, MyPersonnelDetails.TryClean(new MyPersonnelDetails.Question { Check = rule }, typed, out value, out problem));
            Assert.Equal(stored, value);
            Assert.Equal(ok, problem == null);
        }

        [Theory]
        [InlineData("03/04/1990", true)]
        [InlineData("3 April 1990", true)]
        [InlineData("1990-04-03", true)]
        [InlineData("31/02/1990", false)]
        [InlineData("04/03/2099", false)]
        public void DateOfBirthIsReadTheBritishWayWithinALifetime(string typed, bool ok)
        {
            object value;
            string problem;
            // Day comes before month, so 03/04/1990 is 3 April. 31/02 is not a date, and 2099
            // falls outside the age window tested below.
            Assert.Equal(ok, MyPersonnelDetails.TryClean(new MyPersonnelDetails.Question { Check = Rule.DateOfBirth }, typed, out value, out problem));
            Assert.Equal(ok ? (object)new DateTime(1990, 4, 3) : null, value);
        }

        [Fact]
        public void DateOfBirthMustBeFourteenToAHundredYearsAgo()
        {
            object value;
            string problem;
            // The date is formatted with the invariant culture so that the text passed in does not
            // depend on the machine's culture.
            Func<DateTime, bool> accepted = d => MyPersonnelDetails.TryClean(new MyPersonnelDetails.Question { Check = Rule.DateOfBirth },
                d.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), out value, out problem);
            // Both limits are inclusive: exactly 14 and exactly 100 years ago pass, and one day
            // younger or older fails.
            Assert.True(accepted(DateTime.Today.AddYears(-14)));
            Assert.False(accepted(DateTime.Today.AddYears(-14).AddDays(1)));
            Assert.True(accepted(DateTime.Today.AddYears(-100)));
            Assert.False(accepted(DateTime.Today.AddYears(-100).AddDays(-1)));
        }

        // ------------------------------------------------------------------ data completeness

        [Theory]
        [InlineData(null, null, false)]
        [InlineData("NI_No", "", true)]
        [InlineData("NOKTelephone", null, true)]
        [InlineData("Email_Private", "", true)]
        [InlineData("Tax_Code", null, true)]
        [InlineData("Starting_Date_P", "2019-01-01", true)] // pay history starting after they joined
        [InlineData("Leaver", "1", false)] // a leaver with no NI number is not withholding anything
        [InlineData("Contracted", "0", true)]
        [InlineData("NoPay", "", true)]
        public void AnyMissingFindsCurrentEmployeesWithAGap(string column, string value, bool listed)
        {
            NewCompany(server);
            // This is a complete current employee, so the null row must not be listed. Each of the
            // other rows blanks or changes one thing.
            var row = new Dictionary<string, object>
            {
                { "Surname", "Smith" }, { "NI_No", "AB123456C" }, { "DOB", new DateTime(1980, 1, 1) }, { "NOKName", "Sam" }, { "NOKTelephone", "0113" },
                { "Address_1", "1 High St" }, { "Town_City", "Leeds" }, { "Postcode", "LS1 1AA" }, { "Email_Private", "a@b.c" }, { "Clock_No", 5 },
                { "Bank_Account_No", "1" }, { "Bank_Account_Sort_Code", "2" }, { "Bank_Account_Name", "3" }, { "Starting_Date_P", new DateTime(2020, 1, 1) },
                { "Tax_Code", "1257L" }, { "NI_Category", "A" }, { "Leaver", false }
            };
            // The ?? guard stops Dictionary.ContainsKey throwing on null. Contracted and NoPay are
            // not columns, so they leave the row alone and act through the pay history below.
            if (row.ContainsKey(column ?? "")) row[column] = column == "Starting_Date_P" ? (object)DateTime.Parse(value, CultureInfo.InvariantCulture) : column == "Leaver" ? (object)true : value;
            // The leaver also lacks an NI number, so only the leaver exclusion keeps them off the
            // list.
            if (column == "Leaver") row["NI_No"] = "";
            // The Keys and Values of one Dictionary enumerate in the same order, so @p0, @p1 and
            // onward line up with the values.
            int me = Id("INSERT INTO tblPersonnel (" + string.Join(", ", row.Keys) + ") VALUES (" + string.Join(", ", row.Keys.Select((k, i) => "@p" + i)) + ")", row.Values.ToArray());
            if (column != "NoPay")
            {
                Sql("INSERT INTO tblPersonnelPayHistory (Personnel_ID, From_Date, Contracted_Hrs) VALUES (@p0, @p1, 40)", me, new DateTime(2020, 1, 1));
                // The 2022 row is the one in force today. Setting its contracted hours to 0 is the
                // gap that the Contracted row expects.
                Sql("INSERT INTO tblPersonnelPayHistory (Personnel_ID, From_Date, Contracted_Hrs) VALUES (@p0, @p1, @p2)", me, new DateTime(2022, 1, 1), column == "Contracted" ? 0 : 37.5);
                // A future row with 0 hours is present in every case. Because the complete row
                // stays unlisted, it is clearly not treated as current.
                Sql("INSERT INTO tblPersonnelPayHistory (Personnel_ID, From_Date, Contracted_Hrs) VALUES (@p0, @p1, 0)", me, DateTime.Today.AddYears(1));
            }

            // AnyMissingCondition is bracketed so that any OR inside it stays within the AND with
            // the current-employee filter.
            object found = Sql("SELECT COUNT(*) FROM tblPersonnel WHERE " + PersonnelDataCompleteness.CurrentEmployeeCondition
                + " AND (" + PersonnelDataCompleteness.AnyMissingCondition() + ")");
            Assert.Equal(listed ? 1 : 0, found);
        }
    }
}
