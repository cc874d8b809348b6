/*
 * Drives a self-service form where an employee fills in their own missing personal details in
 * tblPersonnel. Sections() defines the questions, grouped by the same missing-type names that
 * PersonnelDataCompleteness uses. MissingFor borrows those checks' SQL conditions to pick which
 * sections to show. TryClean checks and reformats each typed answer, Save writes the answers back
 * in a single UPDATE, and CloseTasks then completes the person's open delegated tasks tagged as
 * asking for these details.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;
using NORNEREN.CommonCode;

namespace NORNEREN.Common_Code
{
    /// Where you can look at these details yourself and get them right first
    /// time, instead of needing HR to open your record.
    ///
    /// One question per field, in plain English, and every answer is checked the
    /// moment it is typed - so a bad postcode or date is stopped here rather than
    /// arriving in payroll.
    ///
    /// Split into sections rather than one long form, because most people only
    /// need one of them.
    public static class MyPersonnelDetails
    {
        /// <summary>
        /// One field on the form; Key names a tblPersonnel column. Needed is not looked at by
        /// TryClean, which lets an empty answer through.
        /// </summary>
        public sealed class Question
        {
            public string Key;          // tblPersonnel column
            public string Label;        // what the employee is asked
            public string Hint;         // one line of example, optional
            public Rule Check;
            public bool Needed;
        }

        /// <summary>
        /// Picks the branch TryClean takes; None (the default for a Question with no Check set)
        /// stores the trimmed text unchanged.
        /// </summary>
        public enum Rule
        {
            None,
            NationalInsurance,
            DateOfBirth,
            Postcode,
            Email,
            Telephone
        }

        /// <summary>
        /// MissingType must equal a PersonnelDataCompleteness.Check.MissingType, ignoring case, or
        /// ConditionFor throws as soon as MissingFor runs.
        /// </summary>
        public sealed class Section
        {
            public string MissingType;  // matches PersonnelDataCompleteness
            public string Title;
            public string Intro;
            public List<Question> Questions;

            // More than one phone number or email is allowed.
            public bool AnyWillDo;
        }

        /// <summary>
        /// Builds a fresh list on every call, so a caller can change what it gets back without
        /// affecting anyone else.
        /// </summary>
        public static List<Section> Sections()
        {
            // Order matters, because MissingFor maps result columns c0 to c4 back to these
            // sections by position. Contact Details is AnyWillDo because its check counts as
            // missing only when Email_Private, Email_Work, Home_Tel_No and Mobile_Tel_No are all
            // blank, so any one of them clears it.
            return new List<Section>
            {
                new Section
                {
                    MissingType = "Home Address",
                    Title = "Where you live",
                    Intro = "Used for anything that has to be posted to you.",
                    Questions = new List<Question>
                    {
                        new Question { Key = "Address_1", Label = "Address line 1",
                                       Hint = "House number and street.", Needed = true },
                        new Question { Key = "Address_2", Label = "Address line 2",
                                       Hint = "Optional." },
                        new Question { Key = "Town_City", Label = "Town or city", Needed = true },
                        new Question { Key = "County",    Label = "County", Hint = "Optional." },
                        new Question { Key = "Postcode",  Label = "Postcode",
                                       Check = Rule.Postcode, Needed = true }
                    }
                },

                new Section
                {
                    MissingType = "Contact Details",
                    Title = "How we reach you",
                    Intro = "One is enough, but a mobile number is the one that gets used.",
                    AnyWillDo = true,
                    Questions = new List<Question>
                    {
                        new Question { Key = "Mobile_Tel_No", Label = "Mobile number",
                                       Check = Rule.Telephone, Needed = true },
                        new Question { Key = "Home_Tel_No",   Label = "Home number",
                                       Check = Rule.Telephone, Needed = true },
                        new Question { Key = "Email_Private", Label = "Personal email",
                                       Check = Rule.Email,     Needed = true }
                    }
                },

                new Section
                {
                    MissingType = "Next of Kin Details",
                    Title = "Who to call in an emergency",
                    Intro = "Only used if something happens to you at work.",
                    Questions = new List<Question>
                    {
                        new Question { Key = "NOKName", Label = "Their name", Needed = true },
                        new Question { Key = "NOKRelationship", Label = "Relationship to you",
                                       Hint = "Optional - partner, parent, friend." },
                        new Question { Key = "NOKTelephone", Label = "Their phone number",
                                       Check = Rule.Telephone, Needed = true }
                    }
                },

                new Section
                {
                    MissingType = "Date of Birth",
                    Title = "Your date of birth",
                    Intro = "Needed for payroll and for anything age-related in the regulations.",
                    Questions = new List<Question>
                    {
                        new Question { Key = "DOB", Label = "Date of birth",
                                       Hint = "Written as 31/12/1990.",
                                       Check = Rule.DateOfBirth, Needed = true }
                    }
                },

                new Section
                {
                    MissingType = "National Insurance Number",
                    Title = "Your National Insurance number",
                    Intro = "On your payslip, or in the HMRC app.",
                    Questions = new List<Question>
                    {
                        new Question { Key = "NI_No", Label = "National Insurance number",
                                       Hint = "Like AB 12 34 56 C.",
                                       Check = Rule.NationalInsurance, Needed = true }
                    }
                }
            };
        }

        /// The sections this person still has something missing in, in the same
        /// order as Sections(). Asks PersonnelDataCompleteness, so the checks
        /// and this window can never disagree.
        public static List<Section> MissingFor(Int32 personnelId)
        {
            List<Section> all = Sections();
            List<Section> missing = new List<Section>();

            // A non-positive id returns an empty list without touching the database.
            if (personnelId <= 0) return missing;

            // Builds one query that returns a 0/1 column per section, for example "SELECT CASE
            // WHEN (DOB IS NULL) THEN 1 ELSE 0 END AS c3, ..." with c0 to c4 in Sections() order.
            StringBuilder sql = new StringBuilder("SELECT ");
            for (Int32 i = 0; i < all.Count; i++)
            {
                if (i > 0) sql.Append(", ");
                // ConditionFor throws InvalidOperationException here, before any query runs, if a
                // section has no matching check.
                sql.Append("CASE WHEN (").Append(ConditionFor(all[i].MissingType))
                   .Append(") THEN 1 ELSE 0 END AS c").Append(i);
            }
            // Adding CurrentEmployeeCondition means a leaver, potential employee or non-personnel
            // account returns no row at all.
            sql.Append(" FROM tblPersonnel WHERE Personnel_ID = @Id AND ")
               .Append(PersonnelDataCompleteness.CurrentEmployeeCondition);

            DataTable result = new DataTable();
            Common.fillDataTable(result, sql.ToString(),
                new SqlParameter[] { new SqlParameter("@Id", SqlDbType.Int) { Value = personnelId } });

            if (result.Rows.Count == 0) return missing;   // a leaver has nothing being withheld

            // Column ci is read back against all[i], so the missing list keeps the Sections()
            // order.
            for (Int32 i = 0; i < all.Count; i++)
                if (Convert.ToInt32(result.Rows[0]["c" + i]) == 1) missing.Add(all[i]);

            return missing;
        }

        /// The SQL for one missing-type, so the window ticks off exactly the
        /// conditions the checks use - there is no second definition of
        /// "complete" to drift out of step.
        private static string ConditionFor(string missingType)
        {
            // Linear search through Checks, comparing ignoring case; the first match wins.
            foreach (PersonnelDataCompleteness.Check check in PersonnelDataCompleteness.Checks)
                if (string.Equals(check.MissingType, missingType, StringComparison.OrdinalIgnoreCase))
                    return check.Condition;

            throw new InvalidOperationException(
                "MyPersonnelDetails asks about '" + missingType +
                "', which PersonnelDataCompleteness no longer checks for.");
        }

        /// Checks a typed answer against its rule.
        /// Returns false with the problem when it fails, otherwise the value to store.
        public static bool TryClean(Question question, String typed, out Object value, out String problem)
        {
            // Both outputs are cleared first, so every return leaves them in a known state.
            value = null;
            problem = null;

            // A null answer is treated as empty, and surrounding spaces never reach a rule.
            String text = (typed ?? String.Empty).Trim();
            // An empty answer succeeds with value left null; if that is passed to Save it is
            // written as DBNull.Value.
            if (text.Length == 0) return true;   // an empty field is checked elsewhere, as 'needed'

            switch (question.Check)
            {
                case Rule.NationalInsurance: return TryNationalInsurance(text, out value, out problem);
                case Rule.DateOfBirth:       return TryDateOfBirth(text, out value, out problem);
                case Rule.Postcode:          return TryPostcode(text, out value, out problem);
                case Rule.Email:
                    if (Regex.IsMatch(text, @"^[^@\s]+@[^@\s.]+(\.[^@\s.]+)+$")) { value = text; return true; }
                    problem = "That does not look like an email address.";
                    return false;
                // The stored value is the text as typed, not just its digits: "(01234) 567 890"
                // has 11 digits, so it passes and is kept with its brackets and spaces.
                case Rule.Telephone:
                    // Only the digits are counted, so spaces and brackets are allowed.
                    if (Digits(text).Length >= 10) { value = text; return true; }
                    problem = "That is too short for a phone number - include the area code.";
                    return false;
                // Rule.None lands here and stores the trimmed text.
                default: value = text; return true;
            }
        }

        // AB 12 34 56 C - two letters, six numbers, one letter.
        private static bool TryNationalInsurance(String text, out Object value, out String problem)
        {
            value = null;
            problem = null;

            // Spaces and hyphens are removed and letters upper-cased before matching, so "ab-12 34
            // 56c" becomes "AB123456C".
            String cleaned = Regex.Replace(text, @"[\s-]", String.Empty).ToUpperInvariant();

            // Two prefix letters from restricted sets (the second set also leaves out O), six
            // digits, and a suffix of A to D.
            if (Regex.IsMatch(cleaned, @"^[A-CEGHJ-PR-TW-Z][A-CEGHJ-NPR-TW-Z][0-9]{6}[A-D]$"))
            {
                // The regex guarantees nine characters, which are regrouped in pairs: "AB123456C"
                // becomes "AB 12 34 56 C".
                value = cleaned.Substring(0, 2) + " " + cleaned.Substring(2, 2) + " "
                      + cleaned.Substring(4, 2) + " " + cleaned.Substring(6, 2) + " "
                      + cleaned.Substring(8, 1);
                return true;
            }

            problem = "That is not a National Insurance number. It looks like AB 12 34 56 C.";
            return false;
        }

        private static bool TryDateOfBirth(String text, out Object value, out String problem)
        {
            value = null;
            problem = null;

            // Day comes before month, and en-GB supplies the month names for MMM and MMMM, so "31
            // Dec 1990" and "1990-12-31" are both accepted.
            String[] formats = { "dd/MM/yyyy", "d/M/yyyy", "dd-MM-yyyy", "d-M-yyyy",
                                 "yyyy-MM-dd", "dd MMM yyyy", "d MMM yyyy", "dd MMMM yyyy", "d MMMM yyyy" };

            DateTime parsed;
            if (!DateTime.TryParseExact(text, formats,
                                        System.Globalization.CultureInfo.GetCultureInfo("en-GB"),
                                        System.Globalization.DateTimeStyles.None, out parsed))
            {
                problem = "That is not a date. Write it as 31/12/1990.";
                return false;
            }

            // Accepted dates lie between 100 and 14 years before today; a date 13 years back fails
            // here, and one 101 years back fails the next test.
            if (parsed.Date > DateTime.Today.AddYears(-YoungestYears))
            {
                problem = "Check the year - that is in the last " + YoungestYears + " years.";
                return false;
            }

            if (parsed.Date < DateTime.Today.AddYears(-OldestYears))
            {
                problem = "Check the year - that is over " + OldestYears + " years ago.";
                return false;
            }

            // Stored as a DateTime with the time part dropped.
            value = parsed.Date;
            return true;
        }

        // Outward code, then a digit and two letters for the inward code.
        private static bool TryPostcode(String text, out Object value, out String problem)
        {
            value = null;
            problem = null;

            // All whitespace is removed and letters upper-cased, so "sw1a 1aa" becomes "SW1A1AA".
            String cleaned = Regex.Replace(text, @"\s", String.Empty).ToUpperInvariant();

            // An outward code of one or two letters, a digit and an optional letter or digit,
            // followed by a digit and two letters.
            if (Regex.IsMatch(cleaned, @"^[A-Z]{1,2}[0-9][A-Z0-9]?[0-9][A-Z]{2}$"))
            {
                // The inward code is always the last three characters, so one space goes in before
                // them: "SW1A1AA" becomes "SW1A 1AA".
                value = cleaned.Substring(0, cleaned.Length - 3) + " "
                      + cleaned.Substring(cleaned.Length - 3);
                return true;
            }

            problem = "That is not a UK postcode.";
            return false;
        }

        private static String Digits(String text)
        {
            // Null is treated as empty, giving an empty string of digits.
            return Regex.Replace(text ?? String.Empty, @"[^0-9]", String.Empty);
        }

        /// <summary>
        /// Age limits in whole years, counted back from today by TryDateOfBirth.
        /// </summary>
        const Int32 YoungestYears = 14;
        const Int32 OldestYears   = 100;

        /// Saves the answers.
        ///
        /// Returns false on a failure, so the window can say so.
        public static Boolean Save(Int32 personnelId, IDictionary<String, Object> answers)
        {
            // Returns false without a query for a non-positive id, or for null or empty answers.
            if (personnelId <= 0 || answers == null || answers.Count == 0) return false;

            List<String> sets = new List<String>();
            List<SqlParameter> parameters = new List<SqlParameter>();

            Int32 i = 0;
            foreach (KeyValuePair<String, Object> answer in answers)
            {
                String name = "@v" + (i++).ToString();
                // Each key becomes a column name inside brackets, with any ] doubled; the values
                // go in only as parameters @v0, @v1 and so on.
                sets.Add("[" + answer.Key.Replace("]", "]]") + "] = " + name);
                parameters.Add(new SqlParameter(name, answer.Value ?? DBNull.Value));
            }
            // Records the person themselves as the one who made the change, using local time from
            // DateTime.Now.
            sets.Add("Modified_By = @Id");
            sets.Add("Modified_On = @Now");

            parameters.Add(new SqlParameter("@Id", SqlDbType.Int) { Value = personnelId });
            parameters.Add(new SqlParameter("@Now", SqlDbType.DateTime) { Value = DateTime.Now });

            // True only when exactly one row changed. Unlike MissingFor, there is no
            // current-employee filter here.
            return Common.executeNonQuery(
                    "UPDATE tblPersonnel SET " + String.Join(", ", sets) +
                    " WHERE Personnel_ID = @Id",
                    parameters.ToArray()) == 1;
        }

        /// <summary>Clears every open task of this person's that asks for their personal
        /// details - because whatever it was asking for is now in tblPersonnel.</summary>
        public static Int32 CloseTasks(Int32 personnelId, String note)
        {
            // A non-positive id closes nothing.
            if (personnelId <= 0) return 0;
            Int32 closed = 0;

            DataTable tasks = new DataTable();
            try
            {
                // "[[]" in a LIKE pattern matches a literal '[', so this finds tasks whose Detail
                // contains "[personnel-details]". If the query fails, the method returns 0.
                Common.fillDataTable(tasks,
                    "SELECT Task_ID FROM dbo.tblDelegatedTasks " +
                    "WHERE Assigned_To = @Id AND Completed_On IS NULL AND Cancelled_On IS NULL " +
                    "  AND Detail LIKE N'%[[]personnel-details]%'",
                    new System.Data.SqlClient.SqlParameter[]
                    {
                        new System.Data.SqlClient.SqlParameter("@Id", System.Data.SqlDbType.Int)
                            { Value = personnelId }
                    });
            }
            catch { return 0; }

            // Each task is completed on its own, with the person as the one completing it, and
            // only those that DelegatedTasks.Complete reports true for are counted.
            foreach (System.Data.DataRow row in tasks.Rows)
                if (DelegatedTasks.Complete(System.Convert.ToInt32(row["Task_ID"]), personnelId, note))
                    closed++;
            return closed;
        }
    }
}
