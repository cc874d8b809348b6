/*
 * Builds one week's timesheet analysis grid, one row per person, from shop-floor bookings and Date
 * Keeper holiday, absence and sickness events dated in a half-open range. Build loads both
 * sources, loads names and pay terms for everyone found in batch queries, and then passes a single
 * shared DataTable through a fixed sequence of steps. Those steps add up minutes by weekday and by
 * event type, convert them to hours, remove people the Options exclude, split hours into pay
 * bands, price them, and attach authorisation flags and start dates. The order matters: minutes
 * must be summed before conversion, and bands must exist before gross pay is worked out.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NORNEREN.CommonCode;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Builds one week's Timesheet Analysis grid.
    /// </summary>
    public static class TimesheetAnalysisWeek
    {
        /// <summary>
        /// The cells that are summed in minutes by AddBookings and AddDateKeeperEvents and then
        /// converted to hours in one pass by MinutesToHours; any column not listed here is never
        /// converted.
        /// </summary>
        static readonly string[] MinuteColumns = { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Absence - Paid",
            "Absence - Unpaid", "Holiday - Annual", "Holiday - Bank", "Holiday - Shutdown", "Sickness - Paid",
            "Sickness - Unpaid", "Basic", "OT_Basic", "OT1", "OT2", "OT3", "Total" };

        /// <summary>Which people one run of the grid is for.</summary>
        public class Options
        {
            public string PayFrequency { get; set; }          // null = every frequency
            /// <summary>
            /// When set, RemoveUnwantedPeople keeps only people whose team leader, as recorded in
            /// personnel, equals TeamLeaderId.
            /// </summary>
            public bool   TeamLeaderMode { get; set; }
            /// <summary>
            /// Only has an effect together with TeamLeaderMode; it lets a person through if any
            /// leader up their chain, not only their direct leader, is TeamLeaderId.
            /// </summary>
            public bool   ShowSubPersonnel { get; set; }
            public int    TeamLeaderId { get; set; }          // the team leader whose team the grid is built for
        }

        public class Result
        {
            /// <summary>
            /// The raw booking rows for the range, with the grid columns added but left unfilled.
            /// </summary>
            public DataTable Bookings { get; set; }
            /// <summary>
            /// The finished grid, a new table copied from a view sorted by Clock_No.
            /// </summary>
            public DataTable Rows { get; set; }
            /// <summary>
            /// One readable line for each Date Keeper event whose Event_Type names no grid column,
            /// so its minutes were counted nowhere.
            /// </summary>
            public List<string> SkippedDateKeeperRecords { get; set; } = new List<string>();
        }

        /// <summary>
        /// Build adds these columns to the bookings table before it is filled, so the clone used
        /// for the grid has both these columns and the booking columns the code reads, such as
        /// Entered_By. Day and Duration are added without a type and so hold strings.
        /// </summary>
        public static void AddColumns(DataTable table)
        {
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Personnel_ID", typeof(int));
            table.Columns.Add("Clock_No", typeof(int));
            table.Columns.Add("Start_Date", typeof(DateTime));
            table.Columns.Add("Day");
            table.Columns.Add("Duration");
            table.Columns.Add("Contracted_Hours", typeof(double));
            table.Columns.Add("Sun", typeof(double));
            table.Columns.Add("Mon", typeof(double));
            table.Columns.Add("Tue", typeof(double));
            table.Columns.Add("Wed", typeof(double));
            table.Columns.Add("Thu", typeof(double));
            table.Columns.Add("Fri", typeof(double));
            table.Columns.Add("Sat", typeof(double));
            table.Columns.Add("Total", typeof(double));
            table.Columns.Add("Total_Working_Hours", typeof(double));
            table.Columns.Add("Basic", typeof(double));
            table.Columns.Add("OT_Basic", typeof(double));
            table.Columns.Add("OT1", typeof(double));
            table.Columns.Add("OT2", typeof(double));
            table.Columns.Add("OT3", typeof(double));
            table.Columns.Add("Holiday - Bank", typeof(double));
            table.Columns.Add("Holiday - Annual", typeof(double));
            table.Columns.Add("Holiday - Shutdown", typeof(double));
            table.Columns.Add("Sickness - Paid", typeof(double));
            table.Columns.Add("Sickness - Unpaid", typeof(double));
            table.Columns.Add("Absence - Paid", typeof(double));
            table.Columns.Add("Absence - Unpaid", typeof(double));
            table.Columns.Add("Errors", typeof(bool));
            table.Columns.Add("Authorised", typeof(bool));
            table.Columns.Add("Approved", typeof(bool));
            table.Columns.Add("Locked", typeof(bool));
            table.Columns.Add("Declined", typeof(bool));
            table.Columns.Add("OT1_Multiplier", typeof(double));
            table.Columns.Add("OT2_Multiplier", typeof(double));
            table.Columns.Add("Under_Over_Hours", typeof(double));
            table.Columns.Add("GP", typeof(double));
            table.Columns.Add("F_Hol_Value", typeof(double));
            table.Columns.Add("B_Hol_Value", typeof(double));
            table.Columns.Add("Basic_Rate", typeof(double));
            table.Columns.Add("Average_Hours", typeof(double));
            table.Columns.Add("HPER", typeof(double));
        }

        /// <summary>
        /// Builds the grid from the bookings and Date Keeper records dated from weekStartDate
        /// up to, but not including, weekEndDate.
        /// </summary>
        public static Result Build(DateTime weekStartDate, DateTime weekEndDate, Options options)
        {
            // A null options acts as no filtering, because RemoveUnwantedPeople returns at once
            // when PayFrequency is null and TeamLeaderMode is false.
            if (options == null) { options = new Options(); }
            Result result = new Result();

            DataTable bookings = new DataTable();
            AddColumns(bookings);
            // Bookings flagged Second_MC or Lights_Out are left out, and the end date is
            // exclusive. Results are ordered by person and then by date.
            Common.fillDataTable(bookings,
                "SELECT tblSFDCEntries.*, tblPersonnel.Clock_No, tblPersonnel.Current_Clocking_Code " +
                "FROM tblSFDCEntries INNER JOIN tblPersonnel ON tblPersonnel.Personnel_ID = tblSFDCEntries.Entered_By " +
                "WHERE ISNULL(Second_MC,0) = 0 AND ISNULL(Lights_Out,0) = 0 " +
                "AND (Booking_Date >= '" + SqlDate(weekStartDate) + "' AND Booking_Date < '" + SqlDate(weekEndDate) + "') " +
                "AND Machine_No < '10000' " +
                "ORDER BY Entered_By, Booking_Date ASC");

            DataTable dateKeeper = new DataTable();
            // Only events marked as holiday, absence or sickness records are read; they are summed
            // per type in AddDateKeeperEvents.
            Common.fillDataTable(dateKeeper,
                "SELECT tblDateKeeperEvents.* FROM tblDateKeeperEvents " +
                "WHERE (Date >= '" + SqlDate(weekStartDate) + "' AND Date < '" + SqlDate(weekEndDate) + "') " +
                "AND Hol_Abs_Sick_Record = 1 ORDER BY Date ASC");

            // Clone copies the schema but no rows, so the grid starts empty and gains one row per
            // person through PersonRow.
            DataTable rows = bookings.Clone();
            rows.Rows.Clear();

            // Every person met, a name for each, and the pay terms in force at the start of the week.
            List<int> peopleMet = new List<int>();
            foreach (DataRow row in bookings.Rows)
            {
                peopleMet.Add(Convert.ToInt32(row["Entered_By"]));
            }
            foreach (DataRow row in dateKeeper.Rows)
            {
                // Events with no owner are skipped here and again in AddDateKeeperEvents, so they
                // never produce a row.
                if (row["Owner_ID"] != DBNull.Value) { peopleMet.Add(Convert.ToInt32(row["Owner_ID"])); }
            }
            // The list may hold the same id many times; PeopleFor and PayTermsFor drop duplicates
            // and ids of zero or less.
            Dictionary<int, Person> people = PeopleFor(peopleMet);
            Dictionary<int, string> names = new Dictionary<int, string>();
            foreach (KeyValuePair<int, Person> pair in people) { names[pair.Key] = pair.Value.Name; }
            // Pay terms are taken as at the week start and supply multipliers and the basic rate.
            // The pay-frequency filter queries terms again as at the week end.
            Dictionary<int, PayTerms> payTerms = PayTermsFor(peopleMet, weekStartDate);

            // Every step below works on the same rows table. MinutesToHours must come after both
            // adders, and CalculateGrossPay needs the bands that CalculateBands writes.
            AddBookings(rows, bookings, weekStartDate, names, payTerms);
            AddDateKeeperEvents(rows, dateKeeper, weekStartDate, result.SkippedDateKeeperRecords, names, payTerms);
            MinutesToHours(rows);
            RemoveUnwantedPeople(rows, weekEndDate, options, people);
            CalculateBands(rows, weekStartDate, people);
            CalculateGrossPay(rows);
            FillAuthorisation(rows, weekStartDate);
            FillStartDates(rows, people);

            DataView dataView = rows.DefaultView;
            dataView.Sort = "Clock_No ASC";

            result.Bookings = bookings;
            // ToTable copies the view's rows in sorted order into a new table, which becomes the
            // returned grid.
            result.Rows = dataView.ToTable();
            return result;
        }

        /// <summary>
        /// The name the grid shows for each person, in one query.
        /// </summary>
        static Dictionary<int, string> NamesFor(IEnumerable<int> personnelIds)
        {
            // Names are formatted from a single PeopleFor query. An id that query does not return
            // has no entry.
            Dictionary<int, string> names = new Dictionary<int, string>();
            Dictionary<int, Person> people = PeopleFor(personnelIds);
            foreach (KeyValuePair<int, Person> pair in people)
            {
                names[pair.Key] = pair.Value.Name;
            }
            return names;
        }

        /// <summary>
        /// The pay terms in force for each person on the given date, in one query.
        /// </summary>
        static Dictionary<int, PayTerms> PayTermsFor(IEnumerable<int> personnelIds, DateTime asAt)
        {
            Dictionary<int, PayTerms> terms = new Dictionary<int, PayTerms>();
            // Each id is used once, in order, and ids of zero or less are dropped. With none left
            // no query is run and the result is empty.
            List<int> ids = Distinct(personnelIds);
            if (ids.Count == 0) { return terms; }
            try
            {
                DataTable table = new DataTable();
                // The inner query finds, for each person, the latest From_Date on or before asAt,
                // and the join returns the history rows from that date. A person whose history
                // starts after asAt gets no row and so no entry.
                Common.fillDataTable(table,
                    "SELECT h.Personnel_ID, h.Contracted_Hrs, h.OT_1_Multipier, h.OT_2_Multipier, " +
                    "       h.Per, h.Amount, h.Payroll_Frequency " +
                    "FROM tblPersonnelPayHistory h " +
                    "INNER JOIN (SELECT Personnel_ID, MAX(From_Date) AS In_Force " +
                    "            FROM tblPersonnelPayHistory " +
                    "            WHERE From_Date <= '" + SqlDate(asAt) + "' " +
                    "              AND Personnel_ID IN (" + string.Join(",", ids) + ") " +
                    "            GROUP BY Personnel_ID) latest " +
                    "  ON latest.Personnel_ID = h.Personnel_ID AND latest.In_Force = h.From_Date");
                foreach (DataRow row in table.Rows)
                {
                    int personnelId = System.Convert.ToInt32(row["Personnel_ID"]);
                    // If several history rows share the winning From_Date, the first one returned
                    // is kept.
                    if (terms.ContainsKey(personnelId)) { continue; }
                    terms[personnelId] = new PayTerms
                    {
                        ContractedHours   = Number(row, "Contracted_Hrs"),
                        Ot1Multiplier     = Number(row, "OT_1_Multipier"),
                        Ot2Multiplier     = Number(row, "OT_2_Multipier"),
                        Per               = Text(row, "Per"),
                        Amount            = Number(row, "Amount"),
                        PayrollFrequency  = Text(row, "Payroll_Frequency")
                    };
                }
            }
            catch
            {
            }
            // When the query fails the catch returns whatever was gathered, which may be nothing.
            // Callers then treat those people as having no recorded terms.
            return terms;
        }

        /// <summary>
        /// Keeps the first appearance of each positive id in its original order; for example 5, 0,
        /// 5, 3 gives 5, 3.
        /// </summary>
        static List<int> Distinct(IEnumerable<int> ids)
        {
            HashSet<int> seen = new HashSet<int>();
            List<int> result = new List<int>();
            foreach (int id in ids)
            {
                if (id <= 0) { continue; }
                if (seen.Add(id)) { result.Add(id); }
            }
            return result;
        }

        static string Text(DataRow row, string column)
        {
            // A database null becomes an empty string.
            return row[column] == DBNull.Value ? "" : System.Convert.ToString(row[column]);
        }

        static double Number(DataRow row, string column)
        {
            // A database null becomes 0, which is also what contracted hours, multipliers and
            // amount read as when they are not recorded.
            return row[column] == DBNull.Value ? 0.0 : System.Convert.ToDouble(row[column]);
        }

        /// <summary>
        /// The pay terms in force for one person at the start of the week, or null when none are recorded.
        /// </summary>
        static PayTerms InForceFor(int personnelId, DateTime weekStartDate)
        {
            // Runs a full pay-history query for one person. PersonRow calls it only when the batch
            // lookup has no entry, which means one extra query per person in that position.
            Dictionary<int, PayTerms> terms = PayTermsFor(new[] { personnelId }, weekStartDate);
            return terms.ContainsKey(personnelId) ? terms[personnelId] : null;
        }

        /// <summary>
        /// A date read from the database; anything that is not a date with a sane year is treated as absent.
        /// </summary>
        public static DateTime? RecordedDate(object value)
        {
            if (!(value is DateTime)) { return null; }
            DateTime date = (DateTime)value;
            // Anything that is not a DateTime, or a date with a year before 1900 such as 1899,
            // gives null, so it is never shown as a start date.
            return date.Year >= 1900 ? date : null;
        }


        /// <summary>
        /// Records where each shown person's employment began.
        /// </summary>
        static void FillStartDates(DataTable rows, Dictionary<int, Person> people)
        {
            // Rows whose person has no recorded start date keep whatever Start_Date already holds,
            // which for grid rows is null.
            if (people == null || people.Count == 0) { return; }
            foreach (DataRow row in rows.Rows)
            {
                Person person;
                if (row["Entered_By"] != DBNull.Value &&
                    people.TryGetValue(Convert.ToInt32(row["Entered_By"]), out person) &&
                    person.StartDate.HasValue)
                {
                    row["Start_Date"] = person.StartDate.Value;
                }
            }
        }

        /// <summary>
        /// The pay terms a person's pay history holds for the week.
        /// </summary>
        class PayTerms
        {
            public double ContractedHours;
            public double Ot1Multiplier;
            public double Ot2Multiplier;
            public string Per;
            public double Amount;
            public string PayrollFrequency;
        }

        /// <summary>
        /// The personnel details read once per grid.
        /// </summary>
        class Person
        {
            public string Name;
            public object ClockNo;
            public int    TeamLeaderId;
            public DateTime? StartDate;
        }

        /// <summary>
        /// Loads name, clock number, direct team leader and start date for distinct positive ids in
        /// one query. If the query fails, the people read so far are returned.
        /// </summary>
        static Dictionary<int, Person> PeopleFor(IEnumerable<int> personnelIds)
        {
            Dictionary<int, Person> people = new Dictionary<int, Person>();
            List<int> ids = new List<int>();
            foreach (int id in personnelIds)
            {
                if (id > 0 && !ids.Contains(id)) { ids.Add(id); }
            }
            if (ids.Count == 0) { return people; }
            try
            {
                DataTable table = new DataTable();
                Common.fillDataTable(table,
                    "SELECT Personnel_ID, Title, Initials, Surname, Forenames, Clock_No, "
                    + "Team_Leader_ID, Starting_Date_P "
                    + "FROM tblPersonnel WHERE Personnel_ID IN (" + string.Join(",", ids) + ")");
                foreach (DataRow row in table.Rows)
                {
                    people[Convert.ToInt32(row["Personnel_ID"])] = new Person
                    {
                        Name         = Common.formatPersonnelName(Text(row, "Title"), Text(row, "Initials"), Text(row, "Surname"), Text(row, "Forenames")),
                        ClockNo      = row["Clock_No"] == DBNull.Value ? null : row["Clock_No"],
                        TeamLeaderId = row["Team_Leader_ID"] == DBNull.Value ? 0 : Convert.ToInt32(row["Team_Leader_ID"]),
                        StartDate    = RecordedDate(row["Starting_Date_P"])
                    };
                }
            }
            catch
            {
            }
            return people;
        }

        /// <summary>
        /// Returns the person's existing grid row, found by a linear scan comparing ids as strings,
        /// or creates and adds a new one. The new row is added straight away so the next booking or
        /// event for that person finds it.
        /// </summary>
        static DataRow PersonRow(DataTable rows, int personnelId, DateTime weekStartDate, Dictionary<int, string> names, Dictionary<int, PayTerms> payTerms)
        {
            foreach (DataRow row in rows.Rows)
            {
                if (row["Entered_By"].ToString() == personnelId.ToString())
                {
                    return row;
                }
            }
            DataRow personRow = rows.NewRow();
            personRow["Entered_By"] = personnelId;
            personRow["Name"] = names != null && names.ContainsKey(personnelId)
                ? names[personnelId]
                : Common.getFormattedPersonnelName(personnelId, false);
            PayTerms terms = payTerms != null && payTerms.ContainsKey(personnelId)
                ? payTerms[personnelId]
                : InForceFor(personnelId, weekStartDate);
            // Without pay terms the multipliers and Basic_Rate stay null, and CalculateGrossPay
            // later skips the row. Contracted hours are not set here; CalculateBands sets them.
            if (terms != null)
            {
                personRow["OT1_Multiplier"] = terms.Ot1Multiplier;
                personRow["OT2_Multiplier"] = terms.Ot2Multiplier;
                double? rateInfo = GrossPay.HourlyRate(terms.Per, terms.Amount);
                // Basic_Rate is only set when GrossPay can derive an hourly rate from Per and
                // Amount.
                if (rateInfo != null)
                {
                    personRow["Basic_Rate"] = rateInfo.Value;
                }
            }
            rows.Rows.Add(personRow);
            return personRow;
        }

        static void AddBookings(DataTable rows, DataTable bookings, DateTime weekStartDate, Dictionary<int, string> names, Dictionary<int, PayTerms> payTerms)
        {
            foreach (DataRow bookingRow in bookings.Rows)
            {
                int personnelId = Convert.ToInt32(bookingRow["Entered_By"]);
                DataRow personRow = PersonRow(rows, personnelId, weekStartDate, names, payTerms);
                // The first booking that carries a clock number supplies it. People who only have
                // Date Keeper events get theirs from personnel in CalculateBands.
                if (personRow["Clock_No"] == DBNull.Value || personRow["Clock_No"].ToString() == "")
                {
                    personRow["Clock_No"] = bookingRow["Clock_No"];
                }
                double minutes = 0;
                DateTime start;
                DateTime end;
                // If either time fails to parse, the booking counts as 0 minutes but still creates
                // or finds the person's row.
                if (DateTime.TryParse(bookingRow["Start_Time"].ToString(), out start)
                    && DateTime.TryParse(bookingRow["End_Time"].ToString(), out end))
                {
                    minutes = end.Subtract(start).TotalMinutes;
                }
                DateTime day;
                if (DateTime.TryParse(bookingRow["Booking_Date"].ToString(), out day))
                {
                    // The first three letters of the English day name match the weekday columns;
                    // for example a booking from 08:00 to 16:30 on a Tuesday adds 510 to Tue and
                    // to Total.
                    string column = day.Date.DayOfWeek.ToString().Substring(0, 3);
                    personRow[column] = Existing(personRow, column) + minutes;
                }
                // Total takes the booking even when Booking_Date does not parse and no weekday
                // cell gets it.
                personRow["Total"] = Existing(personRow, "Total") + minutes;
            }
        }

        static void AddDateKeeperEvents(DataTable rows, DataTable dateKeeper, DateTime weekStartDate, List<string> skipped, Dictionary<int, string> names, Dictionary<int, PayTerms> payTerms)
        {
            foreach (DataRow eventRow in dateKeeper.Rows)
            {
                if (eventRow["Owner_ID"] == DBNull.Value)
                {
                    continue;
                }
                int personnelId = Convert.ToInt32(eventRow["Owner_ID"]);
                // The row is created before the event type is checked, so a person whose only
                // events are skipped still appears, with empty hours.
                DataRow personRow = PersonRow(rows, personnelId, weekStartDate, names, payTerms);
                double minutes = 0;
                DateTime date;
                DateTime start;
                DateTime end;
                if (DateTime.TryParse(eventRow["Date"].ToString(), out date)
                    && DateTime.TryParse(eventRow["Start_Time"].ToString(), out start)
                    && DateTime.TryParse(eventRow["End_Time"].ToString(), out end))
                {
                    // Only the time of day is taken from the start and end and set on the event's
                    // date; an end earlier than the start falls on the next day. For example,
                    // 22:00 to 06:00 gives 480.
                    start = new DateTime(date.Year, date.Month, date.Day, start.Hour, start.Minute, 0);
                    end = new DateTime(date.Year, date.Month, date.Day, end.Hour, end.Minute, 0);
                    if (end < start) { end = end.AddDays(1); }
                    minutes = end.Subtract(start).TotalMinutes;
                }
                string eventType = eventRow["Event_Type"] == DBNull.Value ? "" : eventRow["Event_Type"].ToString();
                // Event_Type must name a grid column; anything else is reported in the skipped
                // list and its minutes are dropped.
                if (string.IsNullOrEmpty(eventType) || !rows.Columns.Contains(eventType))
                {
                    string person = Common.getFormattedPersonnelName(Convert.ToInt32(eventRow["Owner_ID"]), false);
                    string when = eventRow["Date"] != DBNull.Value
                        ? Convert.ToDateTime(eventRow["Date"]).ToShortDateString()
                        : "Unknown date";
                    skipped.Add("  • " + person + " — " + when + " — Event Type: '" + eventType + "'");
                    continue;
                }
                personRow[eventType] = Existing(personRow, eventType) + minutes;
                // Only paid holiday, paid sickness and paid absence count toward Total; unpaid
                // sickness and unpaid absence are kept in their own columns but left out of it.
                if (eventType == "Holiday - Annual" || eventType == "Holiday - Bank" || eventType == "Holiday - Shutdown" || eventType == "Sickness - Paid" || eventType == "Absence - Paid")
                {
                    personRow["Total"] = Existing(personRow, "Total") + minutes;
                }
            }
        }

        /// <summary>
        /// Converts each MinuteColumns cell from minutes to hours, rounded to two places with
        /// halves away from zero; for example 510 gives 8.5 and 50 gives 0.83. Empty cells become
        /// 0.
        /// </summary>
        static void MinutesToHours(DataTable rows)
        {
            foreach (DataRow row in rows.Rows)
            {
                foreach (string column in MinuteColumns)
                {
                    double minutes = Existing(row, column);
                    row[column] = minutes != 0 ? Math.Round(minutes / 60, 2, MidpointRounding.AwayFromZero) : 0.0;
                }
            }
        }

        /// <summary>
        /// The distinct positive ids of the people currently in the grid.
        /// </summary>
        static List<int> PersonnelOn(DataTable rows)
        {
            List<int> ids = new List<int>();
            foreach (DataRow row in rows.Rows)
            {
                ids.Add(Convert.ToInt32(row["Entered_By"]));
            }
            return Distinct(ids);
        }

        /// <summary>
        /// Uses the preloaded people when it can, and otherwise reads the leader directly through
        /// the default XPO session. A null result or a failure gives 0, which ends a chain walk.
        /// </summary>
        static int TeamLeaderOf(int personnelId, Dictionary<int, Person> people)
        {
            if (people != null && people.ContainsKey(personnelId)) { return people[personnelId].TeamLeaderId; }
            try
            {
                object value = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar(
                    "SELECT Team_Leader_ID FROM tblPersonnel WHERE Personnel_ID = " + personnelId);
                return value == null || value == DBNull.Value ? 0 : System.Convert.ToInt32(value);
            }
            catch
            {
                return 0;
            }
        }

        static void RemoveUnwantedPeople(DataTable rows, DateTime weekEndDate, Options options, Dictionary<int, Person> people)
        {
            // With neither filter set, every row stays.
            if (options.PayFrequency == null && !options.TeamLeaderMode) { return; }
            List<DataRow> unwanted = new List<DataRow>();
            // Frequencies are only looked up when a frequency filter is set, and are read as at
            // the week end.
            Dictionary<int, PayTerms> payTerms = options.PayFrequency == null ? new Dictionary<int, PayTerms>() : PayTermsFor(PersonnelOn(rows), weekEndDate);
            foreach (DataRow row in rows.Rows)
            {
                int personnelId = System.Convert.ToInt32(row["Entered_By"]);
                string frequency = payTerms.ContainsKey(personnelId) ? payTerms[personnelId].PayrollFrequency : null;
                int teamLeaderId = people != null && people.ContainsKey(personnelId) ? people[personnelId].TeamLeaderId : 0;
                // With sub-personnel shown, the walk climbs leaders until it reaches the wanted
                // leader, 0, or a leader already visited, which stops loops. For example, if A's
                // leader is B and B's leader is the wanted leader, A is kept.
                if (teamLeaderId != 0 && options.ShowSubPersonnel && options.TeamLeaderMode && teamLeaderId != options.TeamLeaderId)
                {
                    HashSet<int> visited = new HashSet<int>();
                    while (teamLeaderId != 0 && teamLeaderId != options.TeamLeaderId && visited.Add(teamLeaderId))
                    {
                        teamLeaderId = TeamLeaderOf(teamLeaderId, people);
                    }
                }
                // Frequencies match after trimming and ignoring case. A person with no pay terms
                // as at the week end is removed whenever a frequency is asked for.
                if (options.PayFrequency != null && (frequency == null || !string.Equals(frequency.Trim(), options.PayFrequency, StringComparison.OrdinalIgnoreCase)))
                {
                    unwanted.Add(row);
                }
                else if (options.TeamLeaderMode && teamLeaderId != options.TeamLeaderId)
                {
                    unwanted.Add(row);
                }
            }
            // Rows are collected first and removed after the loop, because removing rows while
            // iterating over them would break the enumeration.
            foreach (DataRow row in unwanted)
            {
                rows.Rows.Remove(row);
            }
        }

        /// <summary>
        /// Works out clock numbers still missing, hours worked, and the pay-band split for each
        /// row, using the arrangement TimesheetWeekCalculator gives for the person as at the week
        /// start.
        /// </summary>
        static void CalculateBands(DataTable rows, DateTime weekStartDate, Dictionary<int, Person> people)
        {
            List<int> personnelIds = new List<int>();
            foreach (DataRow row in rows.Rows)
            {
                personnelIds.Add(Convert.ToInt32(row["Entered_By"]));
            }
            Dictionary<int, TimesheetWeekCalculator.Arrangement> arrangements = TimesheetWeekCalculator.ArrangementsFor(personnelIds, weekStartDate);
            foreach (DataRow row in rows.Rows)
            {
                int personnelId = Convert.ToInt32(row["Entered_By"]);
                if (row["Clock_No"] == DBNull.Value || row["Clock_No"].ToString() == "")
                {
                    if (people != null && people.ContainsKey(personnelId) && people[personnelId].ClockNo != null)
                    {
                        row["Clock_No"] = people[personnelId].ClockNo;
                    }
                }
                double total = Existing(row, "Total");
                double holidayAnnual = Existing(row, "Holiday - Annual");
                double holidayBank = Existing(row, "Holiday - Bank");
                double holidayShutdown = Existing(row, "Holiday - Shutdown");
                double sicknessPaid = Existing(row, "Sickness - Paid");
                double absencePaid = Existing(row, "Absence - Paid");
                // Removes the same five paid categories that AddDateKeeperEvents added to Total,
                // so what remains is booked hours; for example a Total of 40 with 8 hours of
                // annual holiday gives 32.
                double worked = total - (holidayAnnual + holidayBank + holidayShutdown + sicknessPaid + absencePaid);
                row["Total_Working_Hours"] = worked;
                TimesheetWeekCalculator.Arrangement arrangement;
                if (!arrangements.ContainsKey(personnelId))
                {
                    // A person with no arrangement is banded with both overtime limits set to
                    // 100000 and every other setting at its default.
                    arrangement = new TimesheetWeekCalculator.Arrangement
                    {
                        OT1Limit = 100000,
                        OT2Limit = 100000
                    };
                }
                else
                {
                    arrangement = arrangements[personnelId];
                }
                TimesheetWeekCalculator.WeekBreakdown breakdown = TimesheetWeekCalculator.Band(arrangement, total, worked);
                // Under_Over_Hours is always written, but contracted hours and the bands are
                // written only when the arrangement has contracted hours; otherwise they stay
                // null.
                row["Under_Over_Hours"] = breakdown.UnderOverHours;
                if (breakdown.HasContractedHours)
                {
                    row["Contracted_Hours"] = breakdown.ContractedHours;
                    row["Basic"] = breakdown.Basic;
                    row["OT_Basic"] = breakdown.OT_Basic;
                    row["OT1"] = breakdown.OT1;
                    row["OT2"] = breakdown.OT2;
                    row["OT3"] = breakdown.OT3;
                }
            }
        }

        static void CalculateGrossPay(DataTable rows)
        {
            foreach (DataRow row in rows.Rows)
            {
                // Rows without a Basic_Rate, because there were no pay terms or no rate could be
                // derived, get no pay values.
                double? rate = row["Basic_Rate"] == DBNull.Value ? null : Convert.ToDouble(row["Basic_Rate"]);
                if (rate == null) { continue; }
                // Cells that are null or empty read as 0 through Existing, including multipliers
                // that were never set.
                GrossPay.Hours hours = new GrossPay.Hours
                {
                    Basic         = Existing(row, "Basic"),
                    OtBasic       = Existing(row, "OT_Basic"),
                    Ot1           = Existing(row, "OT1"),
                    Ot2           = Existing(row, "OT2"),
                    Holiday       = Existing(row, "Holiday - Annual"),
                    BankHoliday   = Existing(row, "Holiday - Bank"),
                    SickPaid      = Existing(row, "Sickness - Paid"),
                    AbsencePaid   = Existing(row, "Absence - Paid"),
                    Ot1Multiplier = Existing(row, "OT1_Multiplier"),
                    Ot2Multiplier = Existing(row, "OT2_Multiplier"),
                };
                double? total = GrossPay.Total(rate, hours);
                double? holidayValue = GrossPay.Holiday(rate, hours.Holiday);
                double? bankValue = GrossPay.BankHoliday(rate, hours.BankHoliday);
                // Each of the three values is written only when GrossPay returns one; otherwise
                // the cell stays null.
                if (total != null)
                {
                    row["GP"] = total.Value;
                }
                if (holidayValue != null)
                {
                    row["F_Hol_Value"] = holidayValue.Value;
                }
                if (bankValue != null)
                {
                    row["B_Hol_Value"] = bankValue.Value;
                }
            }
        }

        /// <summary>
        /// Reads approval, authorisation and lock records for the period from the week start to
        /// seven days later. If the query fails, the method returns before changing any flag and
        /// before calling FillDeclined, so all four flags stay null.
        /// </summary>
        static void FillAuthorisation(DataTable rows, DateTime weekStartDate)
        {
            DataTable authorisedLocked = new DataTable();
            if (!Common.tryFillDataTable(authorisedLocked,
                "SELECT Personnel_ID, Approved, Authorised, Locked " +
                "FROM tblAuthorisedLockedClockingSFDCPeriods " +
                "WHERE Start_Date = '" + NORNEREN.Common_Code.SqlDate.For(weekStartDate.Date) + "' " +
                "  AND End_Date = '" + NORNEREN.Common_Code.SqlDate.For(weekStartDate.Date.AddDays(7)) + "'"))
            {
                return;
            }
            foreach (DataRow row in rows.Rows)
            {
                // Flags are reset and then set if any matching record has them set, so with
                // several records for one person each flag is true if any record sets it.
                row["Approved"] = false;
                row["Authorised"] = false;
                row["Locked"] = false;
                foreach (DataRow autLock in authorisedLocked.Rows)
                {
                    if (autLock["Personnel_ID"].ToString() != row["Entered_By"].ToString())
                    {
                        continue;
                    }
                    if (IsSet(autLock["Approved"]))
                    {
                        row["Approved"] = true;
                    }
                    if (IsSet(autLock["Authorised"]))
                    {
                        row["Authorised"] = true;
                    }
                    if (IsSet(autLock["Locked"]))
                    {
                        row["Locked"] = true;
                    }
                }
            }
            FillDeclined(rows, weekStartDate);
        }

        /// <summary>
        /// Declined is cleared before the query runs, so if the query fails every row reads as not
        /// declined. Otherwise one matching declined record is enough to set it.
        /// </summary>
        static void FillDeclined(DataTable rows, DateTime weekStartDate)
        {
            foreach (DataRow row in rows.Rows)
            {
                row["Declined"] = false;
            }
            DataTable declinedTable = new DataTable();
            if (!Common.tryFillDataTable(declinedTable,
                "SELECT Personnel_ID FROM tblAuthorisedLockedClockingSFDCPeriods " +
                "WHERE ISNULL(Declined, 0) = 1 " +
                "  AND Start_Date = '" + NORNEREN.Common_Code.SqlDate.For(weekStartDate.Date) + "' " +
                "  AND End_Date = '" + NORNEREN.Common_Code.SqlDate.For(weekStartDate.Date.AddDays(7)) + "'"))
            {
                return;
            }
            foreach (DataRow row in rows.Rows)
            {
                foreach (DataRow declined in declinedTable.Rows)
                {
                    if (declined["Personnel_ID"].ToString() == row["Entered_By"].ToString())
                    {
                        row["Declined"] = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Null and database null mean not set; any other value goes through Convert.ToBoolean,
        /// where a number is true when it is not zero.
        /// </summary>
        static bool IsSet(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return false;
            }
            return Convert.ToBoolean(value);
        }

        /// <summary>
        /// Reads a cell as a number by parsing its text with the current culture. Null, empty or
        /// non-numeric cells give 0, which lets the adders start from an empty cell.
        /// </summary>
        static double Existing(DataRow row, string column)
        {
            double value;
            double.TryParse(row[column].ToString(), out value);
            return value;
        }

        /// <summary>
        /// Inside this class the name SqlDate refers to this method, which is why the class is
        /// reached by its full namespace name here and in the authorisation queries.
        /// </summary>
        static string SqlDate(DateTime date)
        {
            return NORNEREN.Common_Code.SqlDate.For(date);
        }
    }
}
