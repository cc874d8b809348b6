using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace NORNEREN.Common_Code {

    // Turns adjusted time and what each cost centre means into bookings on
    // the nominal accounts.
    //
    // Pure on purpose: no SQL, no database, no file - just the time that
    // is already produced and the mappings passed in.
    //
    // What it books:
    //
    //   Wages         basic and overtime elements, productive and
    //                 non-productive, each on its own nominal.
    //   Premium       the extra over plain time, on its own nominal.
    //   Holiday       paid time off, costed at the basic rate.
    //   Sick
    //   Absence
    public static class PayrollJournalCosts {

        // Productive wages, holding hours and value.
        public const string ProductiveWagesNominal = "P220";

        // Non-productive wages.
        public const string NonProductiveWagesNominal = "T100";

        // Premium on its own, productive or not.
        public const string PremiumNominal = "T103";

        // Paid time off.
        public const string HolidayNominal = "T105";
        public const string SickNominal = "T104";
        public const string AbsenceNominal = "T106";

        // Loan repayments collected back from people, all on one code:
        // what a loan is for lives on the worksheet line itself.
        public const string LoanNominal = "E430";

        // Log line numbers carried by the audit entries.
        public const int ProductiveWagesLogLine = 1;
        public const int ProductiveOvertimeLogLine = 2;
        public const int NonProductiveWagesLogLine = 3;
        public const int NonProductiveOvertimeLogLine = 4;
        public const int ProductivePremiumLogLine = 6;
        public const int NonProductivePremiumLogLine = 7;
        public const int HolidayLogLine = 8;
        public const int SickLogLine = 9;
        public const int AbsenceLogLine = 10;

        // How many people, and days for each person, a source note names
        // before it counts the rest.
        private const int PeopleNamed = 8;
        private const int DaysNamed = 14;

        // Lines that only one half writes.
        //
        //   Productive       productive wages, overtime and premium
        //   NonProductive    non-productive wages, overtime and premium,
        //                    holiday, sickness and absence
        //   Both             all of them
        public static int[] LogLines(Half half) {
            var productive    = new[] { ProductiveWagesLogLine, ProductiveOvertimeLogLine,
                                        ProductivePremiumLogLine };
            var nonProductive = new[] { NonProductiveWagesLogLine, NonProductiveOvertimeLogLine,
                                        NonProductivePremiumLogLine, HolidayLogLine,
                                        SickLogLine, AbsenceLogLine };

            if (half == Half.Productive)    return productive;
            if (half == Half.NonProductive) return nonProductive;

            // Both returns productive lines followed by non-productive lines.
            return productive.Concat(nonProductive).ToArray();
        }

        // Nominals a run of this half writes. Writing after a single-half
        // run must not clear what the other half put there.
        public static bool Owns(string nominal, Half half) {
            // Null becomes empty and case and padding are ignored, so " t105" matches the holiday
            // nominal.
            var n = (nominal ?? "").Trim().ToUpperInvariant();

            // Premium belongs to both halves, so only a Both run owns it and may clear it.
            if (n == PremiumNominal) return half == Half.Both;

            // Productive and Both own the productive wages nominal; only a NonProductive run
            // leaves it alone.
            if (half != Half.NonProductive) {
                if (n == ProductiveWagesNominal) return true;
            }

            // NonProductive and Both own non-productive wages, holiday, sickness and absence; a
            // Productive run leaves them for the other half.
            if (half != Half.Productive) {
                if (n == NonProductiveWagesNominal
                    || n == HolidayNominal
                    || n == SickNominal
                    || n == AbsenceNominal)
                    return true;
            }

            return false;
        }

        // Control accounts brought in at zero where the template has a
        // line for them.
        public static readonly string[] ControlNominals = new[] { "F228", "F229", "F230", "F430", "F440", "T101" };

        public enum Half {
            Productive,
            NonProductive,
            Both
        }

        // A loan repaid by instalments.
        public class Loan {
            public int    PersonnelId { get; set; }
            public string Reference   { get; set; }
            public string Name        { get; set; }
            public double LoanValue   { get; set; }
            public int    Instalments { get; set; }

            // The pay frequency of the pay runs the loan was set up
            // against - Weekly, TwoWeekly, FourWeekly or Monthly.
            public string Frequency   { get; set; }

            // The instalment owed a pay run, before it is split across
            // the pay runs in a period that needs more than one.
            public double Instalment {
                // Zero instalments gives an instalment of 0, which AddLoan then skips.
                get { return Instalments > 0 ? LoanValue / Instalments : 0; }
            }
        }

        // One addition or deduction line, which may be several for the
        // same person.
        //
        // Frequency says what the line is dealt out by:
        //   Hour   a fixed amount for each hour the person is paid, plus
        //          the line's percentage.
        //   Week   a fixed amount each week of the period, plus the
        //          line's percentage.
        //
        // A reference is what makes a line traceable once two have the
        // same words.
        public class AdditionDeduction {
            public int    PersonnelId { get; set; }
            public string Reference   { get; set; }
            public string Description { get; set; }
            public string Nominal     { get; set; }
            public string WorkCentre  { get; set; }
            public string Frequency   { get; set; }
            public double FixedValue   { get; set; }
            public double PercentValue { get; set; }

            public bool IsPerHour {
                get { return string.Equals((Frequency ?? "").Trim(), "Hour", System.StringComparison.OrdinalIgnoreCase); }
            }

            public bool IsPerWeek {
                get { return string.Equals((Frequency ?? "").Trim(), "Week", System.StringComparison.OrdinalIgnoreCase); }
            }

            // Pays only the person's own hours in the work centre the
            // deduction names. Blank means the person's hours are the
            // whole test.
            public bool IsWorkCentreLocked {
                // A WorkCentre made only of spaces counts as not locked.
                get { return !string.IsNullOrEmpty(WorkCentre) && WorkCentre.Trim().Length > 0; }
            }
        }

        // Everything beyond gross pay that has to come and go with the
        // costing. Passed in as one item so adding more later does not
        // change Build's signature.
        public class Extras {
            // Weeks in the pay period being costed. A loan or a line whose
            // frequency is Week runs for each of them.
            public int WeeksInPeriod { get; set; }

            public List<Loan> Loans { get; set; }
            public List<AdditionDeduction> AdditionsDeductions { get; set; }

            public Extras() {
                WeeksInPeriod = 1;
                Loans              = new List<Loan>();
                AdditionsDeductions = new List<AdditionDeduction>();
            }
        }

        // One person's hours in one pay week, and their basic rate.
        public class PersonWeek {
            public int PersonnelId { get; set; }
            public string Name { get; set; }
            public int? ClockNumber { get; set; }
            public int WeekNumber { get; set; }
            public double? BasicRate { get; set; }
            public PayrollJournal.Bands Bands { get; set; }
            public List<PayrollJournal.Booking> Bookings { get; set; }
        }

        // One line of the breakdown behind the totals - where a figure
        // came from, so a posting sheet can be checked against the
        // hours rather than taken on trust.
        public class AuditEntry {
            public int PersonnelId { get; set; }
            public int LogLine { get; set; }
            public string Nominal { get; set; }
            public PayrollJournal.Booking Booking { get; set; }
            public double Rate { get; set; }
            public double Hours { get; set; }
            public double Value { get; set; }
        }

        public class Result {
            public Half Half { get; set; }

            public PayrollJournal.Accumulator Accumulator { get; set; }

            // Hours that were not costed, and anything else worth saying
            // about the people this is given, so a short column is
            // explained rather than silent.
            public List<string> Notes { get; set; }

            // How each figure was put together, line by line.
            public List<AuditEntry> Audit { get; set; }

            // Every nominal that found something to post. What the screen
            // has to clear out if it is asked to forget the last run.
            public HashSet<string> NominalsWritten { get; set; }

            public Result() {
                Notes            = new List<string>();
                Audit            = new List<AuditEntry>();
                NominalsWritten = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            }

            public IEnumerable<PayrollJournal.Posting> Placed {
                get { return Accumulator.Postings.Where(p => p.Line != null); }
            }

            public IEnumerable<PayrollJournal.Posting> Unplaced {
                get { return Accumulator.Unplaced; }
            }

            // A run was asked for and it found nothing to post.
            public bool HasNothingToBringIn {
                get { return Accumulator.Postings.Count == 0; }
            }

            // Everything postable was found a line, and nothing was
            // asked for that has none. The screen must not be allowed
            // to write otherwise.
            public bool CanBeWritten {
                // A run with no postings at all also cannot be written, as well as one with
                // anything unplaced.
                get { return Accumulator.Postings.Count > 0 && !Unplaced.Any(); }
            }

            public double Total {
                // Each posting is rounded before the sum, so the total matches the rounded figures
                // on the sheet.
                get { return Placed.Sum(p => PayrollJournal.Round(p.Value)); }
            }
        }

        // Running totals for one nominal, split into basic and overtime
        // elements. Used when the mapping says a nominal keeps its
        // elements apart.
        private class Tally {
            public string Nominal = "";
            public string[] Codes = new string[0];
            public string Label = "";
            public SortedSet<string> WorkCentres
                = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);

            // Who the figure came from, for information notes only.
            // Keyed by clock number, or personnel id where there is none.
            public Dictionary<string, SourceDays> Sources
                = new Dictionary<string, SourceDays>(StringComparer.OrdinalIgnoreCase);

            public double BasicHours, BasicValue;
            public double OvertimeHours, OvertimeValue;

            // Premium and paid time off are kept apart because they sit
            // on their own nominals, which then need no element split.
            public double PlainHours, PlainValue;

            public bool HasElements {
                get { return BasicHours != 0.0 || BasicValue != 0.0
                          || OvertimeHours != 0.0 || OvertimeValue != 0.0; }
            }

            public bool HasPlain {
                get { return PlainHours != 0.0 || PlainValue != 0.0; }
            }
        }

        private class SourceDays {
            public int Number;
            public readonly SortedSet<DateTime> Days = new SortedSet<DateTime>();
            public readonly SortedSet<int> Weeks = new SortedSet<int>();
        }

        // ----------------------------------------------------------------
        // Main entry
        // ----------------------------------------------------------------

        // Costs the given person weeks onto the destinations' lines. Half
        // limits what is written, so Productive and Non-Productive can be
        // run apart; loans and additions or deductions come from extras.
        public static Result Build(
            IEnumerable<PersonWeek> personWeeks,
            PayrollJournal.Destinations destinations,
            Func<string, string> categoryOf,
            Func<int, int> groupOf,
            Half half,
            Extras extras = null) {

            if (destinations == null) throw new ArgumentNullException("destinations");

            var result = new Result { Half = half };
            var tallies = new Dictionary<string, Tally>();

            // What this run knows about people, kept for the loans and
            // additions or deductions below.
            var personHours = new Dictionary<int, double>();
            var personValue = new Dictionary<int, double>();
            var workCentreHours = new Dictionary<string, double>();
            var workCentreValue = new Dictionary<string, double>();

            foreach (var personWeek in personWeeks ?? Enumerable.Empty<PersonWeek>()) {
                if (personWeek == null) continue;

                // With no rate, the whole week is skipped, so it contributes to no hours, values
                // or deductions, not just the wages.
                if (!personWeek.BasicRate.HasValue) {
                    result.Notes.Add(Who(personWeek)
                        + " has no hourly rate for week " + personWeek.WeekNumber
                        + ", so none of their time is costed."
                        + " Only people paid /Hour get a rate.");
                    continue;
                }

                var rate = personWeek.BasicRate.Value;
                // Missing bands fall back to a default Bands so the split can still be attributed.
                var bands = personWeek.Bands ?? new PayrollJournal.Bands();

                foreach (var split in PayrollJournal.AttributeBands(personWeek.Bookings, bands)) {
                    // The note is written before the half checks, so uncosted hours are reported
                    // whatever half is run.
                    NoteHoursNothingCanCost(result, personWeek, split);
                    // Hours and values are counted for every half, so deductions see the person's
                    // full pay even in a single-half run.
                    Count(personWeek, split, rate, bands, personHours, personValue, workCentreHours, workCentreValue);

                    if (half != Half.NonProductive) {
                        AddProductive(result, tallies, personWeek, split, rate, bands, categoryOf);
                    }
                    if (half != Half.Productive) {
                        AddNonProductive(result, tallies, personWeek, split, rate, bands, groupOf);
                    }
                }
            }

            // The accumulator is made after all tallies exist, because Emit writes them in one
            // sorted pass.
            result.Accumulator = new PayrollJournal.Accumulator(destinations);

            // Wages are emitted before the control accounts, loans and deductions, so those
            // postings come after the wages in the accumulator.
            Emit(result, destinations, tallies);

            AddLoansAndDeductions(result, destinations, extras,
                personHours, personValue, workCentreHours, workCentreValue);

            return result;
        }

        // Every hour a person was paid for, and the value of those hours
        // - basic rate plus the premium the bands earn. Holiday, sickness
        // and absence are paid too, so they count as well; only worked
        // time counts towards a work centre.
        private static void Count(
            PersonWeek personWeek,
            PayrollJournal.BookedBands split,
            double rate,
            PayrollJournal.Bands bands,
            Dictionary<int, double> personHours,
            Dictionary<int, double> personValue,
            Dictionary<string, double> workCentreHours,
            Dictionary<string, double> workCentreValue) {

            var entryType = (split.Booking.EntryType ?? "").Trim().ToUpperInvariant();
            double paidHours, paidValue;

            if (PayrollJournal.IsWorked(entryType)) {
                paidHours = split.PaidHours;
                // Worked value includes the premium, so a percentage deduction on value is charged
                // on overtime uplift too.
                paidValue = PayrollJournal.BasicRateValue(split, rate)
                    + PayrollJournal.PremiumValue(split, rate, bands.Ot1Multiplier, bands.Ot2Multiplier);
            } else if (entryType == "HOL" || entryType == "SICP" || entryType == "ABSP") {
                // Paid time off uses the booked hours rather than the banded split, costed at the
                // plain basic rate.
                paidHours = split.Booking.Hours;
                paidValue = paidHours * rate;
            } else {
                return;
            }

            // A split with no paid hours and no value adds nothing to a person, so it does not on
            // its own make their deductions run.
            if (paidHours <= 0 && paidValue == 0) return;

            Add(personHours, personWeek.PersonnelId, paidHours);
            Add(personValue, personWeek.PersonnelId, paidValue);

            var workCentre = (split.Booking.WorkCentre ?? "").Trim();
            // Work-centre hours and value are keyed "personnelId|CENTRE" in upper case, which must
            // match the key built in AddDeduction.
            if (workCentre.Length > 0 && PayrollJournal.IsWorked(entryType)) {
                Add(workCentreHours, personWeek.PersonnelId + "|" + workCentre.ToUpperInvariant(), paidHours);
                Add(workCentreValue, personWeek.PersonnelId + "|" + workCentre.ToUpperInvariant(), paidValue);
            }
        }

        private static void Add<T>(Dictionary<T, double> totals, T key, double amount) {
            double current;
            totals[key] = (totals.TryGetValue(key, out current) ? current : 0.0) + amount;
        }

        // Loans and additions or deductions, written to the same sheet as
        // the wages. Each becomes a straight credit.
        private static void AddLoansAndDeductions(
            Result result,
            PayrollJournal.Destinations destinations,
            Extras extras,
            Dictionary<int, double> personHours,
            Dictionary<int, double> personValue,
            Dictionary<string, double> workCentreHours,
            Dictionary<string, double> workCentreValue) {

            // The control accounts are brought in at 0.00 where the
            // template has a line for them. With no line they are skipped
            // rather than reported as unplaceable.
            foreach (var controlNominal in ControlNominals) {
                // A control account is posted only when the template has a blank-code line for it,
                // so a missing line is never reported as unplaceable.
                if (destinations.Find(controlNominal, "") == null) continue;
                result.Accumulator.Add(controlNominal, null, "Control account - not calculated here", 0, 0);
                result.NominalsWritten.Add(controlNominal);
            }

            // Control accounts are added even when there are no extras.
            if (extras == null) return;

            // A period of zero or fewer weeks is treated as one, so Week lines and loans always
            // run at least once.
            var periodWeeks = extras.WeeksInPeriod < 1 ? 1 : extras.WeeksInPeriod;

            foreach (var loan in extras.Loans ?? new List<Loan>()) {
                AddLoan(result, loan, periodWeeks);
            }

            foreach (var addDed in extras.AdditionsDeductions ?? new List<AdditionDeduction>()) {
                AddDeduction(result, addDed, periodWeeks, personHours, personValue, workCentreHours, workCentreValue);
            }
        }

        private static void AddLoan(Result result, Loan loan, int weeksInPeriod) {
            // A loan with no instalments or a zero value has an Instalment of 0 and posts nothing,
            // not even a note.
            if (loan == null || loan.Instalment == 0) return;

            // A frequency that does not divide the period takes one
            // instalment and says so.
            var loanWeeks = PayrollFrequency.WeeksInPeriod(loan.Frequency);

            double instalments;
            // The instalment is multiplied only when the loan's weeks divide the period evenly.
            // For example, a TwoWeekly loan (2 weeks) in a 4 week period takes 2 instalments,
            // while a TwoWeekly loan in a 5 week period takes 1 and adds a note.
            if (loanWeeks <= weeksInPeriod && weeksInPeriod % loanWeeks == 0) {
                // Both sides are int, so the division is exact here because the modulus check
                // above has already passed.
                instalments = weeksInPeriod / loanWeeks;
            } else {
                instalments = 1;
                result.Notes.Add("Loan " + loan.Reference + " for " + Named(loan.Name, loan.PersonnelId)
                    + " is repaid every " + loanWeeks + " weeks, which does not divide a "
                    + weeksInPeriod + " week pay period. One instalment has been taken - check it.");
            }

            var value = loan.Instalment * instalments;

            result.Accumulator.Add(
                LoanNominal, new[] { loan.Reference }, "Loan repayment - " + Named(loan.Name, loan.PersonnelId),
                0, value);
            result.NominalsWritten.Add(LoanNominal);
        }

        private static void AddDeduction(
            Result result,
            AdditionDeduction item,
            int weeksInPeriod,
            Dictionary<int, double> personHours,
            Dictionary<int, double> personValue,
            Dictionary<string, double> workCentreHours,
            Dictionary<string, double> workCentreValue) {

            if (item == null) return;

            double hours;
            double value;

            if (item.IsWorkCentreLocked) {
                // Locked to a work centre: runs over the person's own
                // time in that centre.
                var key = item.PersonnelId + "|" + item.WorkCentre.Trim().ToUpperInvariant();
                // A locked line with no worked hours for that person in that centre posts nothing.
                // Holiday, sickness and absence never count towards a centre, so they cannot make
                // it run.
                if (!workCentreHours.TryGetValue(key, out hours) || hours <= 0) return;
                double centreValue;
                workCentreValue.TryGetValue(key, out centreValue);

                // In a locked line the percentage is applied to the value of the time in that
                // centre. For example, 10 hours worth 100.00 at Fixed 0.50 and 5 percent gives
                // 10*0.50 + 100*5/100 = 10.00.
                value = item.IsPerHour
                    ? hours * item.FixedValue + centreValue * item.PercentValue / 100.0
                    : item.FixedValue * weeksInPeriod + centreValue * item.PercentValue / 100.0;
            } else {
                double h;
                personHours.TryGetValue(item.PersonnelId, out h);
                double v;
                personValue.TryGetValue(item.PersonnelId, out v);

                // Only runs if the person has time in the period - there
                // is nothing to deal it out over otherwise.
                if (h <= 0 && v == 0) return;

                // In an unlocked line the percentage is applied to paid value. For example, 10
                // hours worth 120.00 at Fixed 0.50 and 5 percent gives 5.00 + 6.00 = 11.00. A line
                // whose frequency is neither Hour nor Week is costed as Week.
                value = item.IsPerHour
                    ? h * item.FixedValue + v * item.PercentValue / 100.0
                    : item.FixedValue * weeksInPeriod + v * item.PercentValue / 100.0;
                hours = h;
            }

            // A line that works out to exactly zero is dropped, so it adds no nominal to
            // NominalsWritten.
            if (value == 0) return;

            result.Accumulator.Add(
                item.Nominal, new[] { item.Reference },
                (string.IsNullOrEmpty(item.Description) ? "Addition or deduction" : item.Description)
                    + " - " + Named(null, item.PersonnelId),
                0, value);
            // The nominal is stored normalised, while Accumulator.Add gets it as given.
            // NominalsWritten ignores case, but padding still matters.
            result.NominalsWritten.Add((item.Nominal ?? "").Trim().ToUpperInvariant());
        }

        private static string Named(string name, int personnelId) {
            return !string.IsNullOrEmpty(name) ? name : "personnel " + personnelId;
        }

        private static void AddProductive(
            Result result,
            Dictionary<string, Tally> tallies,
            PersonWeek personWeek,
            PayrollJournal.BookedBands split,
            double rate,
            PayrollJournal.Bands bands,
            Func<string, string> categoryOf) {

            if (!PayrollJournal.IsProductive(split.Booking.EntryType)) return;
            // Productive splits with no paid hours are skipped before any tally is made, so empty
            // tallies are never emitted.
            if (split.PaidHours <= 0) return;

            var workCentre = (split.Booking.WorkCentre ?? "").Trim();
            // A null category from the lookup, or no lookup at all, becomes empty and takes the
            // "no work centre category" label.
            var category = categoryOf != null ? categoryOf(workCentre) ?? "" : "";
            var codes = PayrollJournal.ProductiveCodes(category);

            var label = category.Length == 0
                ? "Productive time with no work centre category"
                : "Productive time in category " + category;

            var tally = TallyFor(tallies, ProductiveWagesNominal, codes, label);
            if (workCentre.Length > 0) tally.WorkCentres.Add(workCentre);
            Note(tally, personWeek, split.Booking);
            Band(tally, split, rate);

            Audit(result, personWeek, split, rate, ProductiveWagesLogLine, ProductiveOvertimeLogLine, ProductiveWagesNominal);
            Premium(result, tallies, personWeek, split, rate, bands,
                "Overtime premium on productive time", ProductivePremiumLogLine);
        }

        private static void AddNonProductive(
            Result result,
            Dictionary<string, Tally> tallies,
            PersonWeek personWeek,
            PayrollJournal.BookedBands split,
            double rate,
            PayrollJournal.Bands bands,
            Func<int, int> groupOf) {

            var entryType = (split.Booking.EntryType ?? "").Trim().ToUpperInvariant();

            // Paid time off is booked only by the non-productive half and is not banded into basic
            // and overtime.
            if (entryType == "HOL" || entryType == "SICP" || entryType == "ABSP") {
                AddAbsence(result, tallies, personWeek, split, rate, entryType);
                return;
            }

            // Only NP entries are non-productive wages; any other entry type is ignored by this
            // half.
            if (entryType != "NP") return;
            // Splits with no paid hours are skipped before any tally is made, so empty tallies are
            // never emitted.
            if (split.PaidHours <= 0) return;

            // With no group lookup, all non-productive time falls into group 0.
            var group = groupOf == null ? 0 : groupOf(split.Booking.ProductionOrderId);
            var codes = PayrollJournal.NonProductiveCodes(group);

            var tally = TallyFor(tallies, NonProductiveWagesNominal, codes,
                "Non-productive time - " + PayrollJournal.NonProductiveDescription(group));

            var workCentre = (split.Booking.WorkCentre ?? "").Trim();
            if (workCentre.Length > 0) tally.WorkCentres.Add(workCentre);

            Note(tally, personWeek, split.Booking);
            Band(tally, split, rate);

            Audit(result, personWeek, split, rate, NonProductiveWagesLogLine, NonProductiveOvertimeLogLine, NonProductiveWagesNominal);
            Premium(result, tallies, personWeek, split, rate, bands,
                "Overtime premium on non-productive time", NonProductivePremiumLogLine);
        }

        private static void AddAbsence(
            Result result,
            Dictionary<string, Tally> tallies,
            PersonWeek personWeek,
            PayrollJournal.BookedBands split,
            double rate,
            string entryType) {

            var hours = split.Booking.Hours;
            if (hours <= 0) return;

            string nominal;
            string label;
            int logLine;
            if (entryType == "HOL") {
                nominal = HolidayNominal; label = "Holiday pay"; logLine = HolidayLogLine;
            } else if (entryType == "SICP") {
                nominal = SickNominal; label = "Paid sickness"; logLine = SickLogLine;
            } else {
                nominal = AbsenceNominal; label = "Paid absence"; logLine = AbsenceLogLine;
            }

            var value = hours * rate;
            var tally = TallyFor(tallies, nominal, new string[0], label);
            tally.PlainHours += hours;
            tally.PlainValue += value;

            result.Audit.Add(new AuditEntry
            {
                PersonnelId = personWeek.PersonnelId,
                LogLine = logLine,
                Nominal = nominal,
                Booking = split.Booking,
                Rate = rate,
                Hours = hours,
                Value = value
            });
        }

        private static void Band(Tally tally, PayrollJournal.BookedBands split, double rate) {
            tally.BasicHours += split.BasicElementHours;
            // Elements are valued at the plain rate, and any overtime uplift is carried only by
            // Premium.
            tally.BasicValue += split.BasicElementHours * rate;
            tally.OvertimeHours += split.OvertimeElementHours;
            tally.OvertimeValue += split.OvertimeElementHours * rate;
        }

        private static void Premium(
            Result result,
            Dictionary<string, Tally> tallies,
            PersonWeek personWeek,
            PayrollJournal.BookedBands split,
            double rate,
            PayrollJournal.Bands bands,
            string label,
            int logLine) {

            // Premium has its own nominal and its own audit line, kept apart from the element
            // hours that are valued at the plain rate.
            if (split.PremiumHours <= 0) return;

            var value = PayrollJournal.PremiumValue(split, rate,
                bands.Ot1Multiplier, bands.Ot2Multiplier);

            var tally = TallyFor(tallies, PremiumNominal, new string[0], label);
            tally.PlainHours += split.PremiumHours;
            tally.PlainValue += value;

            result.Audit.Add(new AuditEntry
            {
                PersonnelId = personWeek.PersonnelId,
                LogLine = logLine,
                Nominal = PremiumNominal,
                Booking = split.Booking,
                Rate = rate,
                Hours = split.PremiumHours,
                Value = value
            });
        }

        private static void Audit(
            Result result,
            PersonWeek personWeek,
            PayrollJournal.BookedBands split,
            double rate,
            int basicLogLine,
            int overtimeLogLine,
            string nominal) {

            // Audit entries are only added for positive hours, so zero splits leave no trace.
            if (split.BasicElementHours > 0) {
                result.Audit.Add(new AuditEntry
                {
                    PersonnelId = personWeek.PersonnelId,
                    LogLine = basicLogLine,
                    Nominal = nominal,
                    Booking = split.Booking,
                    Rate = rate,
                    Hours = split.BasicElementHours,
                    Value = split.BasicElementHours * rate
                });
            }
            if (split.OvertimeElementHours > 0) {
                result.Audit.Add(new AuditEntry
                {
                    PersonnelId = personWeek.PersonnelId,
                    LogLine = overtimeLogLine,
                    Nominal = nominal,
                    Booking = split.Booking,
                    Rate = rate,
                    Hours = split.OvertimeElementHours,
                    Value = split.OvertimeElementHours * rate
                });
            }
        }

        // ----------------------------------------------------------------
        // Writing
        // ----------------------------------------------------------------

        private static void Emit(
            Result result,
            PayrollJournal.Destinations destinations,
            Dictionary<string, Tally> tallies) {

            // Tallies are ordered by nominal and then label, so postings come out in the same
            // order on every run whatever order the hours arrive in.
            foreach (var tally in tallies.Values
                .OrderBy(t => t.Nominal, StringComparer.OrdinalIgnoreCase)
                .ThenBy(t => t.Label, StringComparer.OrdinalIgnoreCase)) {

                var source = Sources(tally);
                if (tally.HasPlain || tally.HasElements) result.NominalsWritten.Add(tally.Nominal);

                // Premium and paid time off only ever fill the plain totals, and wages only the
                // elements, so a tally normally takes just one of these branches.
                if (tally.HasPlain) {
                    result.Accumulator.Add(
                        tally.Nominal, tally.Codes, null,
                        Describe(tally), tally.PlainHours, tally.PlainValue, source);
                }
                if (tally.HasElements) {
                    // When the template keeps elements apart, basic and overtime go on separate
                    // lines. Otherwise they are summed into one posting.
                    if (destinations.KeepsElementsApart(tally.Nominal, tally.Codes)) {
                        if (tally.BasicHours != 0.0 || tally.BasicValue != 0.0) {
                            result.Accumulator.Add(
                                tally.Nominal, tally.Codes, PayrollJournal.Element.Basic,
                                Describe(tally) + ", basic", tally.BasicHours, tally.BasicValue, source);
                        }
                        if (tally.OvertimeHours != 0.0 || tally.OvertimeValue != 0.0) {
                            result.Accumulator.Add(
                                tally.Nominal, tally.Codes, PayrollJournal.Element.Overtime,
                                Describe(tally) + ", overtime", tally.OvertimeHours, tally.OvertimeValue, source);
                        }
                    } else {
                        result.Accumulator.Add(
                            tally.Nominal, tally.Codes, null,
                            Describe(tally),
                            tally.BasicHours + tally.OvertimeHours,
                            tally.BasicValue + tally.OvertimeValue, source);
                    }
                }
            }
        }

        // ----------------------------------------------------------------
        // Notes and explanations
        // ----------------------------------------------------------------

        // Hours that cannot be split into Basic and Overtime have no line
        // to go on, and OT-3 hours have no multiplier to price them with.
        // Both are noted per person so nothing is left out silently.
        private static void NoteHoursNothingCanCost(
            Result result,
            PersonWeek personWeek,
            PayrollJournal.BookedBands split) {

            if (Worth(split.UnbandedHours)) {
                result.Notes.Add(Who(personWeek) + " has "
                    + PayrollJournal.Round(split.UnbandedHours).ToString("n2")
                    + " hours in week " + personWeek.WeekNumber + OnDay(split.Booking)
                    + " that the screen's Basic and overtime figures do not account for, so they are not costed."
                    + " Check their pay history covers this week.");
            }

            if (Worth(split.Ot3Hours)) {
                result.Notes.Add(Who(personWeek) + " has "
                    + PayrollJournal.Round(split.Ot3Hours).ToString("n2")
                    + " OT-3 hours in week " + personWeek.WeekNumber + OnDay(split.Booking)
                    + ", which are not costed because no OT-3 multiplier is stored anywhere. The screen leaves them out of gross pay for the same reason.");
            }
        }

        // Anything under a hundredth of an hour is rounding noise.
        private static bool Worth(double hours) {
            // Rounding is done before comparing, so 0.004 hours is treated as noise while 0.005
            // may round up to a hundredth.
            return PayrollJournal.Round(hours) >= 0.01;
        }

        private static string Who(PersonWeek personWeek) {
            var name = string.IsNullOrEmpty(personWeek.Name)
                ? "Personnel " + personWeek.PersonnelId : personWeek.Name;
            return personWeek.ClockNumber.HasValue
                ? name + ", clock " + personWeek.ClockNumber.Value : name;
        }

        // The day the timesheet line is dated to, for a note about it.
        private static string OnDay(PayrollJournal.Booking booking) {
            if (booking == null || !booking.Worked.HasValue) return "";
            return " on " + booking.Worked.Value
                .ToString("ddd dd/MM/yyyy", CultureInfo.InvariantCulture);
        }

        private static Tally TallyFor(
            Dictionary<string, Tally> tallies,
            string nominal,
            string[] codes,
            string label) {

            // Tallies are kept apart by nominal and by their first code,
            // or by label where there is no code.
            var key = nominal + "|" + (codes.Length == 0 ? label : codes[0]).ToUpperInvariant();

            Tally tally;
            if (!tallies.TryGetValue(key, out tally)) {
                tally = new Tally { Nominal = nominal, Codes = codes, Label = label };
                tallies.Add(key, tally);
            }
            return tally;
        }

        // "Productive time in category C (MANU, MET)", so the comment
        // column on a posting sheet says what a figure is for.
        private static string Describe(Tally tally) {
            if (tally.WorkCentres.Count == 0) return tally.Label;
            return tally.Label + " (" + string.Join(", ", tally.WorkCentres.ToArray()) + ")";
        }

        // Who a bit of time came from, for the information comment column.
        private static void Note(Tally tally, PersonWeek personWeek, PayrollJournal.Booking booking) {
            // The key prefers the clock number, so a person's entries group together under one key
            // across weeks.
            var key = personWeek.ClockNumber.HasValue
                ? "clock " + personWeek.ClockNumber.Value
                : "personnel " + personWeek.PersonnelId;

            SourceDays days;
            if (!tally.Sources.TryGetValue(key, out days)) {
                days = new SourceDays { Number = personWeek.ClockNumber.HasValue
                    ? personWeek.ClockNumber.Value : personWeek.PersonnelId };
                tally.Sources.Add(key, days);
            }
            // Undated bookings fall back to the week number, and Days names the week only when no
            // dated days exist.
            if (booking != null && booking.Worked.HasValue) {
                days.Days.Add(booking.Worked.Value.Date);
            } else {
                days.Weeks.Add(personWeek.WeekNumber);
            }
        }

        // "clock 42 on Fri 04/07/2025, Mon 07/07/2025 and 1 more day" -
        // enough for someone to find the timesheet rows a figure was made
        // from.
        private static string Sources(Tally tally) {
            if (tally.Sources.Count == 0) return null;

            var people = new List<KeyValuePair<string, SourceDays>>(tally.Sources);
            // People are sorted by number, then by key, so "clock 5" and "personnel 5" still sort
            // in a fixed order.
            people.Sort((a, b) => {
                var c = a.Value.Number.CompareTo(b.Value.Number);
                return c != 0 ? c : string.Compare(a.Key, b.Key, StringComparison.OrdinalIgnoreCase);
            });

            var parts = new List<string>();
            foreach (var person in people) {
                // Only the first PeopleNamed (8) are listed. For example, with 11 people the text
                // ends "; and 3 other people".
                if (parts.Count == PeopleNamed) break;
                parts.Add(person.Key + Days(person.Value));
            }
            var more = people.Count - parts.Count;

            return string.Join("; ", parts.ToArray())
                + (more > 0 ? "; and " + more + (more == 1 ? " other person" : " other people") : "");
        }

        private static string Days(SourceDays days) {
            if (days.Days.Count == 0) {
                // No dated timesheet line, so the comment names the week
                // instead.
                if (days.Weeks.Count == 0) return "";
                var weeks = new List<string>();
                foreach (var week in days.Weeks) {
                    weeks.Add(week.ToString(CultureInfo.InvariantCulture));
                }
                return " week " + string.Join(", ", weeks.ToArray());
            }

            var names = new List<string>();
            foreach (var day in days.Days) {
                // At most DaysNamed (14) days are listed. For example, with 16 days the text ends
                // " and 2 more days".
                if (names.Count == DaysNamed) break;
                names.Add(day.ToString("ddd dd/MM/yyyy", CultureInfo.InvariantCulture));
            }
            var more = days.Days.Count - names.Count;

            return " on " + string.Join(", ", names.ToArray())
                + (more > 0 ? " and " + more + (more == 1 ? " more day" : " more days") : "");
        }

        // ----------------------------------------------------------------
        // Report
        // ----------------------------------------------------------------

        // A plain text report of what was written, where, and what could
        // not be placed - anyone with the bookings can check it against
        // their own totals.
        public static string Report(
            PayrollWeeks.Period period,
            Result result,
            PayrollJournal.Destinations destinations) {

            var text = new StringBuilder();

            text.AppendLine("Payroll journal - " + Describe(result.Half) + " costs");
            text.AppendLine(PayrollWeeks.Describe(period));
            text.AppendLine("Written " + DateTime.Now.ToString("dd/MM/yyyy HH:mm"));
            text.AppendLine();

            // Unplaceable postings are listed first because they block CanBeWritten.
            if (result.Accumulator.Unplaceable.Count > 0) {
                text.AppendLine("COULD NOT BE PLACED - nothing was written to the template");
                text.AppendLine("These need a line adding to the template before this will run.");
                text.AppendLine();
                foreach (var posting in result.Accumulator.Unplaceable) {
                    text.AppendLine("  " + posting);
                }
                text.AppendLine();
            }

            if (result.Accumulator.Dropped.Count > 0) {
                text.AppendLine("WENT TO GEN - no line on the template for their own code");
                text.AppendLine();
                foreach (var posting in result.Accumulator.Dropped) {
                    text.AppendLine("  " + posting);
                }
                text.AppendLine();
            }

            if (destinations != null && destinations.Duplicates.Count > 0) {
                text.AppendLine("REPEATED TEMPLATE LINES");
                text.AppendLine();
                foreach (var line in destinations.Duplicates) {
                    text.AppendLine("  " + line);
                }
                text.AppendLine();
            }

            if (result.Notes.Count > 0) {
                text.AppendLine("HOURS NOT COSTED");
                text.AppendLine();
                foreach (var note in result.Notes) text.AppendLine("  " + note);
                text.AppendLine();
            }

            return text.ToString();
        }

        public static string Describe(Half half) {
            if (half == Half.Productive) return "productive";
            if (half == Half.NonProductive) return "non-productive";
            return "productive and non-productive";
        }
    }
}
