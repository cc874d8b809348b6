/*
 * Builds a subject access pack for one employee: a single HTML document with a section per
 * heading, plus a CSV beside it for each heading with too many rows to print. Write validates the
 * personnel number, reads the person's clock number, writes the header and notes, then walks
 * Categories in array order and adds a group heading whenever Group changes. Each Section queries
 * its table by personnel number or clock number. The Result object is shared: ClockNumberFor and
 * Section add notes to CouldNotRead, Section adds titles to ReadBeforeSending and WriteCsv adds
 * file paths to Companions. Preamble prints CouldNotRead as it stands when it runs, so notes added
 * later by Section reach the caller only through Result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using NORNEREN.CommonCode;

namespace NORNEREN.Common_Code
{
    /// <summary>
    ///
    /// "Send me a copy of everything you hold about me."
    ///
    /// What is produced is one document that answers the question, grouped under headings, and a CSV
    /// alongside it for each heading that holds more records than can be printed in the document -
    /// that part is not being withheld, and is complete in the file.
    ///
    /// Where a heading can only be matched by clock number and that number is not unique, the heading
    /// is left out and a note at the top of the document says so.
    ///
    /// </summary>
    public static class PersonalDataExport
    {
        /// <summary>
        /// A heading whose row count is above this gets a CSV holding every row, and only Preview
        /// rows appear inline. Exactly 200 rows are still printed in full.
        /// </summary>
        private const int InlineLimit = 200;
        /// <summary>
        /// The number of rows printed inline when a heading goes over InlineLimit. They are taken
        /// from the end of the table, so for 1,000 rows, rows 975 to 999 are printed.
        /// </summary>
        private const int Preview = 25;

        /// <summary>
        ///
        /// A record without a proper personnel number is refused, because rows that belong to nobody in
        /// particular are filed under that same number and would otherwise end up in the pack.
        /// </summary>
        public static Result Write(int personnelId, string intoFolder)
        {
            // Zero and negative numbers are refused before any query runs or any folder is
            // created.
            if (personnelId <= 0)
            {
                throw new InvalidOperationException(
                    "This employee's record has no proper personnel number, and rows that belong to nobody " +
                    "in particular are filed under that same number. A pack produced from it would contain " +
                    "other people's work." + Environment.NewLine + Environment.NewLine +
                    "The record needs a personnel number of its own before this can be produced.");
            }

            // Query binds personnelId as the int parameter @Key. Only Clock_No is read from this
            // row afterwards; the row count is what proves the employee exists.
            DataTable person = Query("SELECT Personnel_ID, Clock_No FROM tblPersonnel WHERE Personnel_ID = @Key", personnelId);

            // Nothing has been written to disk yet, so a missing employee leaves no empty folder
            // behind.
            if (person.Rows.Count == 0)
            {
                throw new InvalidOperationException("That employee could not be found.");
            }

            // The same name is used for the folder name, the page title and the main heading.
            string name = Common.getFormattedPersonnelName(personnelId, false);

            Result result = new Result();

            // The folder name is the escaped name plus today's date in yyyy-MM-dd form, with
            // filename-invalid characters turned into spaces. A second run for the same person on
            // the same day writes into the same folder, and File.WriteAllText overwrites any files
            // that share a name.
            result.Folder = Path.Combine(intoFolder,
                "Information held - " + SafeForAFilename(name) + " - " + DateTime.Now.ToString("yyyy-MM-dd"));

            // CreateDirectory does nothing when the folder already exists, so a repeat run does
            // not fail here.
            Directory.CreateDirectory(result.Folder);

            // This has to run before Preamble. A clash note it adds to CouldNotRead is printed at
            // the top of the document only if it is already in the list when Preamble writes the
            // notes.
            int clockNumber = ClockNumberFor(person.Rows[0], result);

            // The whole document is built in memory and written once at the end. An exception that
            // escapes partway leaves any CSVs already written but no HTML file.
            StringBuilder html = new StringBuilder();

            Head(html, name);
            Preamble(html, name, personnelId, clockNumber, result);

            // Starting from null means the first category always gets a group heading. Headings
            // are only emitted on a change, so categories of one group must sit next to each other
            // in Categories, or the group heading appears a second time.
            string group = null;

            foreach (Category category in Categories)
            {
                if (category.Group != group)
                {
                    group = category.Group;
                    html.AppendLine("<h2 class='group'>" + Escape(group) + "</h2>");
                }

                // Read failures inside Section are caught there and recorded, so one bad table
                // does not stop the remaining headings.
                Section(html, category, personnelId, clockNumber, result);
            }

            Tail(html);

            result.Document = Path.Combine(result.Folder, "Information held.html");

            // The document is always called "Information held.html" inside the folder, so a repeat
            // run replaces the earlier one.
            File.WriteAllText(result.Document, html.ToString(), Encoding.UTF8);

            return result;
        }

        /// <summary>
        ///
        /// A clock number is how time, timesheets and the fire register are keyed, but it can belong to
        /// more than one person - in which case matching by it would fold somebody else into this answer.
        /// When that happens the question is not answered, and a sentence says so, rather than the wrong
        /// person's hours being given.
        /// </summary>
        private static int ClockNumberFor(DataRow person, Result result)
        {
            // A missing clock number returns 0, the same value used for a clash. Section then
            // skips every clock-keyed heading, but no note is added here.
            if (person["Clock_No"] == DBNull.Value)
            {
                return 0;
            }

            // A stored zero is treated the same as no clock number.
            int clockNumber = Convert.ToInt32(person["Clock_No"]);

            if (clockNumber == 0)
            {
                return 0;
            }

            // The count includes this employee's own row, so a value above 1 means at least one
            // other person shares the number.
            object clashes = Common.executeScalar(
                "SELECT COUNT(*) FROM tblPersonnel WHERE Clock_No = @Key",
                new SqlParameter("@Key", SqlDbType.Int) { Value = clockNumber });

            // A null count is treated as no clash and the number is used.
            if (clashes != null && Convert.ToInt32(clashes) > 1)
            {
                result.CouldNotRead.Add(
                    "Clock number " + clockNumber + " belongs to more than one person on the system, so " +
                    "timesheets, job bookings and the fire register could not be matched to this employee " +
                    "with certainty and have been left out. They need to be extracted by hand.");

                // Returning 0 makes Section skip every heading with ByClockNumber set, because 0
                // is the value it checks for.
                return 0;
            }

            return clockNumber;
        }

        private static void Section(StringBuilder html, Category category, int personnelId, int clockNumber, Result result)
        {
            // The heading and its explanation are written whatever happens next, so every category
            // appears in the document even when it is skipped, missing, unreadable or empty.
            html.AppendLine("<section>");
            html.AppendLine("<h3>" + Escape(category.Title) + "</h3>");
            html.AppendLine("<p class='what'>" + Escape(category.Explanation) + "</p>");

            // Clock-keyed headings use the number from ClockNumberFor. All others use the
            // personnel number passed to Write.
            int key = category.ByClockNumber ? clockNumber : personnelId;

            // This stops before any database access, so a clock-keyed heading with no usable
            // number never reaches the query or the CouldNotRead list.
            if (category.ByClockNumber && key == 0)
            {
                html.AppendLine(
                    "<p class='none'>This could not be matched to you with certainty and has been left out - " +
                    "see the note at the top of this document.</p>");

                html.AppendLine("</section>");
                return;
            }

            DataTable rows;

            // The try covers both the existence check and the query, so a failure in either is
            // recorded under this heading's title instead of ending the whole pack.
            try
            {
                // A table that is absent produces a "not kept" line rather than an error, and it
                // is not added to CouldNotRead.
                if (!TableExists(category.Table))
                {
                    html.AppendLine("<p class='none'>This system does not keep this kind of information.</p>");
                    html.AppendLine("</section>");
                    return;
                }

                // A heading's own query is used as written. Otherwise every column of dbo.Table is
                // read, filtered by Match, and Visible later drops the key columns.
                rows = category.Sql != null
                    ? Query(category.Sql, key)
                    : Query("SELECT * FROM dbo." + category.Table + " WHERE " + Match(category), key);
            }
            catch (Exception error)
            {
                // The note is the heading's title and the exception message. It goes into Result
                // for the caller, because Preamble has already written the top-of-document notes.
                result.CouldNotRead.Add(category.Title + " could not be read: " + error.Message);

                html.AppendLine("<p class='none'>This could not be read when the document was produced. It has been reported and will be provided separately.</p>");
                html.AppendLine("</section>");
                return;
            }

            if (rows.Rows.Count == 0)
            {
                html.AppendLine("<p class='none'>Nothing is held under this heading.</p>");
                html.AppendLine("</section>");
                return;
            }

            // Only headings that actually returned rows are listed for checking, so an empty
            // heading flagged ReadBeforeSending is not reported.
            if (category.ReadBeforeSending)
            {
                result.ReadBeforeSending.Add(category.Title);
            }

            // This runs before WriteCsv, so the CSV also lacks the key columns that Visible
            // removes.
            Visible(rows, category);

            int shown = rows.Rows.Count;
            bool fromTheEnd = false;

            if (rows.Rows.Count > InlineLimit)
            {
                // The CSV receives every row, not just the Preview rows printed below.
                string csv = WriteCsv(rows, category, result);

                // The count is formatted with N0, which uses the current culture's group
                // separator, for example 1,234 under an English culture.
                html.AppendLine("<p class='lots'><strong>" + rows.Rows.Count.ToString("N0") +
                    " records</strong> are held under this heading &mdash; too many to print here. Every one " +
                    "of them is in the file <strong>" + Escape(Path.GetFileName(csv)) +
                    "</strong> alongside this document, which opens in Excel. The " + Preview +
                    " most recent are shown below.</p>");

                // With fromTheEnd set, Table prints the last Preview rows of the result in the
                // order the query returned them.
                shown = Preview;
                fromTheEnd = true;
            }

            Table(html, rows, shown, fromTheEnd);
            html.AppendLine("</section>");
        }

        /// <summary>
        ///
        /// Plumbing columns mean nothing once a person has read them - keys and link numbers - so on
        /// tables read whole they are removed before the rows are shown. Headings with their own query
        /// already choose their columns.
        /// </summary>
        private static void Visible(DataTable rows, Category category)
        {
            // A heading with its own query has already picked its columns, so nothing is removed
            // from it.
            if (category.Sql != null)
            {
                return;
            }

            foreach (string column in Plumbing)
            {
                if (rows.Columns.Contains(column))
                {
                    rows.Columns.Remove(column);
                }
            }
        }

        /// <summary>
        /// Writes one HTML table. Column headers come through Readable and every cell through Show,
        /// and both are HTML-escaped.
        /// </summary>
        private static void Table(StringBuilder html, DataTable rows, int shown, bool fromTheEnd)
        {
            html.AppendLine("<div class='scroll'><table>");
            html.AppendLine("<thead><tr>");

            foreach (DataColumn column in rows.Columns)
            {
                html.Append("<th>").Append(Escape(Readable(column.ColumnName))).AppendLine("</th>");
            }

            html.AppendLine("</tr></thead><tbody>");

            // From the end, the first row is count minus shown, floored at 0. For 1,000 rows and
            // 25 shown that gives rows 975 to 999. Otherwise shown equals the row count, so every
            // row is printed from row 0.
            int first = fromTheEnd ? Math.Max(0, rows.Rows.Count - shown) : 0;
            int last = Math.Min(rows.Rows.Count, first + shown);

            for (int r = first; r < last; r++)
            {
                html.AppendLine("<tr>");

                foreach (DataColumn column in rows.Columns)
                {
                    html.Append("<td>").Append(Escape(Show(rows.Rows[r][column]))).AppendLine("</td>");
                }

                html.AppendLine("</tr>");
            }

            html.AppendLine("</tbody></table></div>");
        }

        /// <summary>
        /// Writes every row of the heading to a CSV named after its title, with a header row of
        /// readable column names. Each field is quoted and formatted the same way as the HTML
        /// cells.
        /// </summary>
        private static string WriteCsv(DataTable rows, Category category, Result result)
        {
            string path = Path.Combine(result.Folder, SafeForAFilename(category.Title) + ".csv");
            StringBuilder csv = new StringBuilder();

            for (int c = 0; c < rows.Columns.Count; c++)
            {
                // The comma is put before every column except the first, so there is no trailing
                // comma.
                csv.Append(c > 0 ? "," : string.Empty).Append(Quoted(Readable(rows.Columns[c].ColumnName)));
            }

            csv.AppendLine();

            foreach (DataRow row in rows.Rows)
            {
                for (int c = 0; c < rows.Columns.Count; c++)
                {
                    csv.Append(c > 0 ? "," : string.Empty).Append(Quoted(Show(row[c])));
                }

                csv.AppendLine();
            }

            File.WriteAllText(path, csv.ToString(), new UTF8Encoding(true));   // BOM, so Excel reads £ and 's correctly

            // The path is recorded in Result so the caller can send the file with the document.
            result.Companions.Add(path);

            return path;
        }

        /// <summary>
        /// Wraps a value in double quotes and doubles any quote inside it, so He said "hi" becomes
        /// "He said ""hi""". Null becomes an empty quoted field.
        /// </summary>
        private static string Quoted(string value)
        {
            return "\"" + (value ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        private static string Match(Category category)
        {
            if (!category.ClockInName)
            {
                return category.KeyColumn + " = @Key";
            }

            // A name with "(n)" in it carries the clock number, on the fire register and the printed
            // timesheet detail - which is what ties those rows to this person.
            return category.KeyColumn + " LIKE N'%(' + CAST(@Key AS nvarchar(20)) + N')%'";
        }

        private static DataTable Query(string sql, int key)
        {
            DataTable table = new DataTable();

            Common.fillDataTable(table, sql, new SqlParameter("@Key", SqlDbType.Int) { Value = key });

            return table;
        }

        /// <summary>
        /// Checks sys.tables by name alone, with the name passed as an nvarchar(128) parameter. A
        /// null result counts as not found.
        /// </summary>
        private static bool TableExists(string table)
        {
            object exists = Common.executeScalar(
                "SELECT COUNT(*) FROM sys.tables WHERE name = @Table",
                new SqlParameter("@Table", SqlDbType.NVarChar, 128) { Value = table });

            return exists != null && Convert.ToInt32(exists) > 0;
        }

        /// <summary>
        /// Turns one cell into display text shared by the HTML table and the CSV.
        /// </summary>
        private static string Show(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return string.Empty;
            }

            if (value is byte[])
            {
                // File contents are described, not reproduced. Size is whole kilobytes with a
                // floor of 1, so 500 bytes shows as 1 KB and 3,000 bytes as 2 KB.
                return "(held on file, " + Math.Max(1, ((byte[])value).Length / 1024) + " KB - ask for a copy)";
            }

            if (value is DateTime)
            {
                DateTime d = (DateTime)value;

                // Dates in 1900 or earlier are shown blank, so a stored 1 January 1900 prints as
                // an empty cell.
                if (d.Year <= 1900)
                {
                    return string.Empty;
                }

                // A value at exactly midnight is shown as a date only, for example 05 Mar 2021.
                // Any other time adds hours and minutes.
                return d.TimeOfDay == TimeSpan.Zero ? d.ToString("dd MMM yyyy") : d.ToString("dd MMM yyyy HH:mm");
            }

            if (value is bool)
            {
                return (bool)value ? "Yes" : "No";
            }

            // Everything else uses Convert.ToString, which formats numbers with the current
            // culture.
            return Convert.ToString(value);
        }

        private static string Readable(string columnName)
        {
            // Underscores become spaces and the ends are trimmed, so Home_Tel_No shows as "Home
            // Tel No". Aliased names such as [Date of birth] pass through unchanged.
            return (columnName ?? string.Empty).Replace('_', ' ').Trim();
        }

        private static string SafeForAFilename(string name)
        {
            StringBuilder clean = new StringBuilder();

            foreach (char c in name ?? string.Empty)
            {
                // Each character that is invalid in a filename becomes a space, so "A/B" becomes
                // "A B". The result is trimmed, and null input gives an empty string.
                clean.Append(Array.IndexOf(Path.GetInvalidFileNameChars(), c) >= 0 ? ' ' : c);
            }

            return clean.ToString().Trim();
        }

        private static string Escape(string text)
        {
            // & is replaced first, so the &lt; and &gt; added after it are not escaped a second
            // time.
            return (text ?? string.Empty)
                .Replace("&", "&amp;")
                .Replace("<", "&lt;")
                .Replace(">", "&gt;");
        }

        /// <summary>
        /// Writes the page header and the explanatory notes. The CouldNotRead entries are printed
        /// at this point, so only notes recorded before this call appear in the document.
        /// </summary>
        private static void Preamble(StringBuilder html, string name, int personnelId, int clockNumber, Result result)
        {
            html.AppendLine("<header>");
            html.AppendLine("<h1>Information held about " + Escape(name) + "</h1>");
            // Whatever Convert.ToString returns for the display name is passed to Escape, which
            // turns null into an empty string.
            html.AppendLine("<p class='sub'>" + Escape(Convert.ToString(frmShell.companyDisplayName)) +
                " &middot; produced " + DateTime.Now.ToString("dd MMMM yyyy") + "</p>");
            html.AppendLine("</header>");

            html.AppendLine("<section class='note'>");
            html.AppendLine("<p>This is what is held about you in DataHub, the system used to run the business. It is produced from your own records only.</p>");
            html.AppendLine("<p>Each heading says what that information is for. Where a heading says nothing is held, that means it was checked and there was nothing there &mdash; not that it was left out.</p>");
            html.AppendLine("<p>Some headings hold thousands of records. Those are not printed here; they are in files alongside this document, named after the heading they belong to, and they are complete.</p>");
            html.AppendLine("<p>Information kept outside DataHub &mdash; paper files, email, and anything held by the payroll bureau &mdash; is not covered here and has to be asked for separately.</p>");

            foreach (string snag in result.CouldNotRead)
            {
                html.AppendLine("<p class='snag'>" + Escape(snag) + "</p>");
            }

            // The clock number is shown only when it is positive, so it is omitted when it was
            // missing, zero or shared.
            html.AppendLine("<p class='ref'>Reference: employee " + personnelId +
                (clockNumber > 0 ? ", clock number " + clockNumber : string.Empty) + "</p>");

            html.AppendLine("</section>");
        }

        /// <summary>
        /// Closes the body and html elements that Head opened, so Head must come first and Tail
        /// last.
        /// </summary>
        private static void Tail(StringBuilder html)
        {
            html.AppendLine("<footer>");

            html.AppendLine("<p>If anything here is wrong you can ask for it to be corrected. If you think something is held that should not be, say so and it will be looked at.</p>");

            html.AppendLine("</footer>");
            html.AppendLine("</body></html>");
        }

        /// <summary>
        /// Opens the document, including the head and body elements, and sets the print layout to
        /// A4 landscape. It also lets wide tables scroll sideways and asks that sections not be
        /// split across printed pages.
        /// </summary>
        private static void Head(StringBuilder html, string name)
        {
            html.AppendLine("<!DOCTYPE html><html lang='en-GB'><head><meta charset='utf-8'>");
            html.AppendLine("<title>Information held about " + Escape(name) + "</title>");
            html.AppendLine("<style>");
            html.AppendLine("@page { size: A4 landscape; margin: 14mm; }");
            html.AppendLine("body { font-family: 'Segoe UI', Arial, sans-serif; font-size: 10.5pt;");
            html.AppendLine("       color: #1a1a1a; background: #fff; margin: 0 auto 50px;");
            html.AppendLine("       padding: 0 18px; max-width: 1200px; }");
            html.AppendLine("header { border-bottom: 2px solid #1f3a5f; padding: 20px 0 10px; margin-bottom: 18px; }");
            html.AppendLine("h1 { font-size: 17pt; margin: 0; }");
            html.AppendLine(".sub { color: #555; margin: 4px 0 0; }");
            html.AppendLine(".note { background: #f4f6f9; border-left: 3px solid #1f3a5f;");
            html.AppendLine("        padding: 12px 16px; margin-bottom: 26px; }");
            html.AppendLine(".note p { margin: 0 0 8px; }");
            html.AppendLine(".snag { background: #fdf3e7; border-left: 3px solid #b5651d; padding: 8px 12px; }");
            html.AppendLine(".ref { color: #555; margin-bottom: 0 !important; }");
            html.AppendLine("h2.group { font-size: 13.5pt; margin: 34px 0 14px; padding-bottom: 5px;");
            html.AppendLine("           border-bottom: 1px solid #c9d2de; color: #1f3a5f; }");
            html.AppendLine("section { margin-bottom: 24px; page-break-inside: avoid; }");
            html.AppendLine("h3 { font-size: 11.5pt; margin: 0 0 2px; }");
            html.AppendLine(".what { color: #555; margin: 0 0 8px; max-width: 70ch; }");
            html.AppendLine(".none { color: #777; font-style: italic; margin: 0; }");
            html.AppendLine(".lots { background: #eef4ec; border-left: 3px solid #4a7c4e;");
            html.AppendLine("        padding: 8px 12px; margin: 0 0 10px; max-width: 70ch; }");
            html.AppendLine(".scroll { overflow-x: auto; }");
            html.AppendLine("table { border-collapse: collapse; font-size: 9pt; }");
            html.AppendLine("th, td { border: 1px solid #d8d8d8; padding: 4px 8px;");
            html.AppendLine("         text-align: left; vertical-align: top; }");
            html.AppendLine("th { background: #eef1f6; white-space: nowrap; }");
            html.AppendLine("td { font-variant-numeric: tabular-nums; }");
            html.AppendLine("footer { border-top: 1px solid #d8d8d8; margin-top: 34px;");
            html.AppendLine("         padding-top: 12px; color: #555; }");
            html.AppendLine("</style></head><body>");
        }

        /// <summary>
        ///
        /// Columns that mean nothing outside the database - links, keys, import bookkeeping - are left out
        /// of the visible table.
        /// </summary>
        private static readonly string[] Plumbing =
        {
            "ID", "Link_ID", "Detail_ID", "Detail_No", "Print_ID", "Feedback_ID", "Log_ID", "PCE_ID",
            "Document_ID", "Personnel_ID", "Clock_No", "Sort_No", "Group_No", "Logon_Password",
            "Logon_ID", "Login_Name", "Clocking_ID", "MML_ID", "Key_ID", "Permission_ID",
            "Skill_ID", "Template_ID", "Header_No"
        };

        /// <summary>
        ///
        /// The headings, in the order they appear in the document. Where a heading has its own query it
        /// lists the columns to show rather than the whole row; anything held as a file, such as a
        /// photograph, is described in words rather than reproduced.
        /// </summary>
        private static readonly Category[] Categories =
        {
            new Category
            {
                // This query lists its own columns and aliases many of them to readable headers.
                // Any binary column it returns is described by Show as a file size.
                Group = "About you", Title = "Your personnel record", Table = "tblPersonnel",
                KeyColumn = "Personnel_ID", ReadBeforeSending = true,
                Explanation = "Your own details as they are held: name, date of birth, National Insurance number, address, contact numbers, bank details, next of kin, your tax code and the other payroll settings held for you, and the notes recorded against you.",
                Sql = @"SELECT Title, Forenames, Surname, Initials, Salutation, Sex, Marital_Status,
	DOB AS [Date of birth], NI_No AS [National Insurance number],
	Address_1, Address_2, Address_3, Town_City, County, Postcode, Country,
	Home_Tel_No, Mobile_Tel_No, Work_Tel_No, Email_Private, Email_Work,
	NOKName AS [Next of kin], NOKRelationship AS [Next of kin relationship], NOKTelephone AS [Next of kin telephone],
	Bank_Name, Bank_Account_Name, Bank_Account_No, Bank_Account_Sort_Code,
	Driving_Licence_No, Driving_Licence_Type, Driving_Licence_Start_Date, Driving_Licence_Years_Held,
	Starting_Date_P AS [Started], Leaver, Leaving_Date AS [Left], Department,
	Usual_Work_Centre AS [Usual work centre], Personnel_Role AS [Role],
	Payroll_Freq AS [Payroll frequency], Hourly_Pay_Rate AS [Hourly pay rate],
	Joined_Pension_Scheme AS [In the pension scheme], Paid_Sickness AS [Paid sickness],
	Tax_Code AS [Tax code], Tax_Basis AS [Tax calculation basis],
	Starter_Declaration AS [Starter declaration], P45_Previous_Pay AS [P45 previous pay],
	P45_Previous_Tax AS [P45 previous tax], NI_Category AS [National Insurance category],
	Director, Director_Appointed_On AS [Director appointed on], Director_NI_Method AS [Director NI method],
	Pension_Employee_Percent AS [Your pension contribution (%)],
	Pension_Employer_Percent AS [Employer pension contribution (%)],
	Student_Loan_Plan AS [Student loan plan], Postgraduate_Loan AS [Postgraduate loan],
	Pension_Status AS [Pension status], Pension_Status_From AS [Pension status applies from],
	Pension_Contribution_Method AS [How your pension contribution is taken],
	Pension_Employee_Amount AS [Your pension contribution (£ per pay period)],
	Pension_Additional_Amount AS [Your voluntary extra pension contribution (£ per pay period)],
	Holiday_Paid AS [Holiday paid], Holiday_Enhancement AS [Holiday paid at the enhanced rate],
	Flexible_Hours AS [Works flexible hours], Flexible_Hours_From AS [Flexible hours apply from],
	Photograph, SignaturePhoto AS [Signature], Notes
FROM tblPersonnel WHERE Personnel_ID = @Key"},

            new Category { Group = "About you", Title = "Emergency contacts", Table = "tblEmergencyContactDetails",
                KeyColumn = "Clock_No", ByClockNumber = true,
                Explanation = "Who we would contact on your behalf in an emergency." },

            new Category { Group = "About you", Title = "Mailing lists", Table = "tblMML_Personnel",
                KeyColumn = "Personnel_ID",
                Explanation = "The internal mailing lists you are on, used to send bulk letters and email.",
                Sql = @"SELECT l.Name AS [List], l.Description
FROM tblMML_Personnel m
LEFT JOIN tblMailMergeLists l ON l.MML_ID = m.MML_ID
WHERE m.Personnel_ID = @Key ORDER BY l.Name" },

            new Category
            {
                Group = "Your employment", Title = "Pay history", Table = "tblPersonnelPayHistory",
                KeyColumn = "Personnel_ID", ReadBeforeSending = true,
                Explanation = "Your pay rates, the dates they applied from, and the reason recorded for each change.",
                Sql = @"SELECT From_Date AS [From], Until_Date AS [Until], Amount, Per, Job_Description AS [Job],
	Department, Contracted_Hrs AS [Contracted hours],
	Payroll_Frequency AS [Payroll frequency], Reason_For_Change AS [Reason for change]
FROM tblPersonnelPayHistory WHERE Personnel_ID = @Key ORDER BY From_Date"
            },

            new Category
            {
                Group = "Your employment", Title = "Additions and deductions",
                Table = "tblPersonnelAdditionsAndDeductions", KeyColumn = "Personnel_ID", ReadBeforeSending = true,
                Explanation = "Anything added to or taken from your pay, and when it applied.",
                Sql = @"SELECT Reference, Description, Start_Date AS [From], End_Date AS [Until], Frequency,
	Fixed_Value_Adjustment AS [Fixed amount], Percent_Value_Adjustment AS [Percentage],
	Last_Calculated_Value AS [Last calculated], Enabled, Notes
FROM tblPersonnelAdditionsAndDeductions WHERE Personnel_ID = @Key ORDER BY Start_Date"
            },

            new Category
            {
                Group = "Your employment", Title = "Rate enhancements", Table = "tblPersonnelRateEnhancement",
                KeyColumn = "Personnel_ID", ReadBeforeSending = true,
                Explanation = "Increases to your rate for particular work, the dates they applied, and the reason recorded.",
                Sql = @"SELECT From_Date AS [From], Until_Date AS [Until], Rate_Increase AS [Increase], Per,
	Work_Centre AS [Work centre], Reason_For_Enhancement AS [Reason]
FROM tblPersonnelRateEnhancement WHERE Personnel_ID = @Key ORDER BY From_Date"
            },

            new Category { Group = "Your employment", Title = "Loans", Table = "tblPersonnelLoans",
                KeyColumn = "Personnel_ID", ReadBeforeSending = true,
                Explanation = "Loans or advances, what was agreed, and how it is being repaid." },

            new Category { Group = "Your employment", Title = "Holiday", Table = "tblPersonnelHoliday",
                KeyColumn = "Personnel_ID",
                Explanation = "Your holiday entitlement for each year, anything brought forward, and adjustments." },

            new Category { Group = "Your employment", Title = "Skills", Table = "tblPersonnelSkills_Personnel",
                KeyColumn = "Personnel_ID",
                Explanation = "The skills and authorisations recorded against you, and the level recorded for each.",
                Sql = @"SELECT s.Title AS [Skill], s.Work_Centre AS [Work centre], sp.Value AS [Level recorded],
	s.Description
FROM tblPersonnelSkills_Personnel sp
LEFT JOIN tblPersonnelSkills s ON s.Skill_ID = sp.Skill_ID
WHERE sp.Personnel_ID = @Key ORDER BY s.Sort_No" },

            new Category { Group = "Your employment", Title = "Driving licence checks",
                Table = "tblPersonnelDrivingLicenceHistory", KeyColumn = "Personnel_ID", ReadBeforeSending = true,
                Explanation = "When your driving licence was checked, by whom, and what was found." },

            new Category { Group = "Your employment", Title = "Documents filed about you",
                Table = "tblComDocuments", KeyColumn = "Personnel_ID", ReadBeforeSending = true,
                Explanation = "Letters and documents filed against your record. The document itself is not reproduced here - ask for a copy of any of them.",
                Sql = @"SELECT Date_Created AS [Date], Description, Filename, Reference, Creator AS [Created by],
	Recipient AS [Sent to], Private AS [Marked private]
FROM tblComDocuments WHERE Personnel_ID = @Key ORDER BY Date_Created" },

            new Category { Group = "Your employment", Title = "Company handbook",
                Table = "tblCompanyHandbookPersonnelReadStates", KeyColumn = "Personnel_ID",
                Explanation = "Which parts of the company handbook you have marked as read, and when.",
                Sql = @"SELECT r.Date AS [Marked read], d.Title AS [Section], d.Version_No AS [Version]
FROM tblCompanyHandbookPersonnelReadStates r
LEFT JOIN tblCompanyHandbookDetails d ON d.Detail_No = r.Document_ID
WHERE r.Personnel_ID = @Key ORDER BY r.Date" },

            new Category { Group = "Your time", Title = "Clockings", Table = "tblClockings",
                KeyColumn = "Personnel_ID",
                Explanation = "Every time you clocked in and out." },

            new Category { Group = "Your time", Title = "Approved and locked periods",
                Table = "tblAuthorisedLockedClockingSFDCPeriods", KeyColumn = "Personnel_ID",
                Explanation = "The weeks of your clockings that have been approved, authorised or locked, by whom and when.",
                Sql = @"SELECT Start_Date AS [Week from], End_Date AS [Week to],
	Approved, Approved_By AS [Approved by], Date_Approved AS [Approved on],
	Authorised, Authorised_By AS [Authorised by], Date_Authorised AS [Authorised on],
	Locked, Locked_By AS [Locked by], Date_Locked AS [Locked on]
FROM tblAuthorisedLockedClockingSFDCPeriods WHERE Personnel_ID = @Key ORDER BY Start_Date" },

            new Category { Group = "Your time", Title = "Weekly timesheet totals",
                Table = "tblTimesheetPrintData", KeyColumn = "Clock_No", ByClockNumber = true,
                Explanation = "Your week by week totals as they were printed: hours worked, overtime, holiday, and paid and unpaid sickness and absence." },

            new Category { Group = "Your time", Title = "Fortnightly timesheet totals",
                Table = "tblTimesheetFortnightPrintData", KeyColumn = "Clock_No", ByClockNumber = true,
                Explanation = "The same totals again where they were printed by the fortnight rather than the week." },

            new Category { Group = "Your time", Title = "Timesheet detail",
                Table = "tblTimeSheetDetailsPrintData", KeyColumn = "Personnel_Name",
                ByClockNumber = true, ClockInName = true,
                Explanation = "The day by day detail behind those totals, including the jobs worked on and any notes recorded." },

            new Category { Group = "Your time", Title = "Labour booked to jobs",
                Table = "tblCostCardLabourPrintData", KeyColumn = "Clock_No", ByClockNumber = true,
                Explanation = "Time you booked to each job, the work centre, and the rate it was costed at." },

            new Category { Group = "Your time", Title = "Hours costed to the accounts",
                Table = "tblJournalCreationLog", KeyColumn = "Personnel_ID",
                Explanation = "Your hours as they were posted into the accounts, with the rate and value used." },

            new Category { Group = "Your time", Title = "Hours costed to the accounts (earlier years)",
                Table = "tblJournalCreationLogArchive", KeyColumn = "Personnel_ID",
                Explanation = "The same thing for earlier years, kept after the live log was cleared." },

            new Category { Group = "Your time", Title = "Explanations you gave for overruns",
                Table = "tblSFDCOperationsOverrunLogFeedback", KeyColumn = "Personnel_ID",
                ReadBeforeSending = true,
                Explanation = "Where a job ran over its allowed time, what you recorded about why." },

            new Category { Group = "Your time", Title = "Non-productive codes you may book",
                Table = "tblPersonnelNoneProductiveOptions", KeyColumn = "Personnel_ID",
                Explanation = "The non-productive codes you are allowed to book time against.",
                Sql = @"SELECT h.Non_Productive_Description AS [Code],
	o.Non_Productive_Input_Requires_More_Info AS [Needs a reason]
FROM tblPersonnelNoneProductiveOptions o
LEFT JOIN tblProductionOrderHeaders h ON h.PRO_ID = o.PRO_ID
WHERE o.Personnel_ID = @Key ORDER BY h.Non_Productive_Description" },

            new Category { Group = "Your time", Title = "Fire register", Table = "tblTAEmergencyPrint",
                KeyColumn = "Personnel_Name", ByClockNumber = true, ClockInName = true,
                Explanation = "Your appearance on emergency roll call lists, and whether you were recorded as on site." },

            new Category
            {
                Group = "Your time", Title = "Hours emails sent to you", Table = "tblEmployeeHoursEmails",
                KeyColumn = "Personnel_ID",
                Explanation = "Emails sent to you asking you to check your hours before payroll, including which weeks they covered, the total they quoted, where they were sent, who sent them and whether they arrived.",
                Sql = @"SELECT Period_Start AS [Period from], Period_End AS [Period to],
	First_Week AS [First week], Second_Week AS [Second week], Total_Hours AS [Hours quoted],
	Subject, Email_Address AS [Sent to], Date_Sent AS [Sent on], Sent_By_Name AS [Sent by],
	Status, Failure_Reason AS [If it did not arrive], Special_Notes AS [Notes]
FROM tblEmployeeHoursEmails WHERE Personnel_ID = @Key ORDER BY Date_Sent"
            },

            new Category
            {
                Group = "Expenses", Title = "Expenses and petty cash", Table = "tblPettyCashExpenseHeaders",
                KeyColumn = "Personnel_ID", ReadBeforeSending = true,
                Explanation = "What you claimed, when, from which supplier, and how it was paid.",
                Sql = @"SELECT Claim_Date AS [Claimed], Receipt_Date AS [Receipt date], Reference,
	Supplier_Name AS [Supplier], Receipt_Value AS [Receipt value], Gross_Value AS [Gross],
	VAT_Value AS [VAT], Payment_Method AS [Paid by], Posted, Notes
FROM tblPettyCashExpenseHeaders WHERE Personnel_ID = @Key ORDER BY Claim_Date"
            },

            new Category
            {
                Group = "Access and keys", Title = "What you may do in DataHub",
                Table = "tblPersonnelPermissions", KeyColumn = "Personnel_ID",
                Explanation = "The permissions set on your account, screen by screen.",
                Sql = @"SELECT p.Object_Map AS [Screen], p.Object_Name AS [Item], p.Permission_Description AS [Permission],
	pp.Permission_Value AS [Setting]
FROM tblPersonnelPermissions pp
LEFT JOIN tblPermissions p ON p.Permission_ID = pp.Permission_ID
WHERE pp.Personnel_ID = @Key ORDER BY p.Object_Map, p.Object_Name" },

            new Category
            {
                Group = "Access and keys", Title = "Notices you have read",
                Table = "tblNotificationsRead", KeyColumn = "Personnel_ID",
                Explanation = "Which notices posted in DataHub you have opened, and when.",
                Sql = @"SELECT r.Read_On AS [Read on], n.Raised_On AS [Posted], n.Category,
	n.Summary AS [Notice]
FROM tblNotificationsRead r
LEFT JOIN tblNotifications n ON n.Notification_ID = r.Notification_ID
WHERE r.Personnel_ID = @Key ORDER BY r.Read_On" },

            new Category
            {
                Group = "Access and keys", Title = "Keys issued to you", Table = "tblKiiKeys",
                KeyColumn = "Personnel_ID",
                Explanation = "Keys from the key cabinet currently recorded as held by you.",
                Sql = @"SELECT Description AS [Key], Key_Type AS [Type], Slot_No AS [Slot],
	Current_State AS [State], Last_Entry AS [Last entry]
FROM tblKiiKeys WHERE Personnel_ID = @Key ORDER BY Description" },

            new Category
            {
                Group = "Access and keys", Title = "Keys you are allowed to take",
                Table = "tblKiiPermissions", KeyColumn = "Personnel_ID",
                Explanation = "Which keys you have been given permission to take, and from when.",
                Sql = @"SELECT k.Description AS [Key], k.Key_Type AS [Type], p.Date_Allowed AS [Allowed from]
FROM tblKiiPermissions p
LEFT JOIN tblKiiKeys k ON k.ID = p.Key_ID
WHERE p.Personnel_ID = @Key ORDER BY k.Description" },

            new Category
            {
                Group = "Access and keys", Title = "Key cabinet log", Table = "tblKiiTransactionLog",
                KeyColumn = "Personnel_ID",
                Explanation = "Each time you took or returned a key, and any mileage recorded with it.",
                Sql = @"SELECT t.Date, k.Description AS [Key], t.Action, t.Slot_No AS [Slot], t.Mileage
FROM tblKiiTransactionLog t
LEFT JOIN tblKiiKeys k ON k.ID = t.Key_ID
WHERE t.Personnel_ID = @Key ORDER BY t.Date" },

            new Category { Group = "About this record", Title = "Erasure of your details",
                Table = "tblPersonnelAnonymizationLog", KeyColumn = "Personnel_ID",
                Explanation = "Whether your sensitive details have been erased from this system, by whom and when." }
        };

        /// <summary>
        /// What Write hands back: where the pack is, the companion CSVs to send with it, the
        /// headings to check before sending, and the notes on anything left out.
        /// </summary>
        public class Result
        {
            /// <summary>
            /// Created by Write from the destination folder, the employee's name and the date.
            /// </summary>
            public string Folder;
            public string Document;
            /// <summary>
            /// CSV paths in the order the headings were written; the list is empty when no heading
            /// went over InlineLimit.
            /// </summary>
            public List<string> Companions = new List<string>();
            /// <summary>
            /// Titles of flagged headings that returned at least one row.
            /// </summary>
            public List<string> ReadBeforeSending = new List<string>();
            /// <summary>
            /// Holds clock-number clash notes and per-heading read failures. Only entries added
            /// before Preamble runs are printed in the document.
            /// </summary>
            public List<string> CouldNotRead = new List<string>();
        }

        /// <summary>
        /// Describes one heading. The array order in Categories is the order of the document.
        /// </summary>
        private class Category
        {
            /// <summary>
            /// Entries that share a group must be adjacent in Categories to come under a single
            /// heading.
            /// </summary>
            public string Group;
            /// <summary>
            /// Also used, made safe for a filename, as the CSV name, so titles need to differ after
            /// that cleaning.
            /// </summary>
            public string Title;
            public string Explanation;
            /// <summary>
            /// Checked against sys.tables before any read, and read whole from the dbo schema when
            /// Sql is null.
            /// </summary>
            public string Table;
            /// <summary>
            /// Used only by Match, so it has no effect on headings that have their own Sql.
            /// </summary>
            public string KeyColumn;
            /// <summary>
            /// When true, the key is the clock number, and the heading is skipped whenever that
            /// number is 0.
            /// </summary>
            public bool ByClockNumber;
            /// <summary>
            /// Switches Match from equality to a "(n)" pattern search in KeyColumn.
            /// </summary>
            public bool ClockInName;
            public string Sql;
            /// <summary>
            /// Adds the title to Result.ReadBeforeSending whenever the heading returns rows.
            /// </summary>
            public bool ReadBeforeSending;
        }
    }
}
