using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Builds payroll's journal for customer work: analysis codes for productive and
    /// non-productive hours, hours banded into basic and overtime, and postings made
    /// against the payroll template's lines.
    /// </summary>
    public static class PayrollJournal
    {
        /// <summary>
        /// The analysis code of the general line that hours fall back to.
        /// </summary>
        public const string FallbackAnalysisCode = "GEN";

        /// <summary>
        /// The fortnightly or 4-weekly pay period the week on screen falls in, or null
        /// with the reason why it cannot be worked out.
        /// </summary>
        public static PayrollWeeks.Period PeriodFor(DateTime weekOnScreen, string payrollFrequency, DateTime? weekOneStart, DateTime? fortnightStart, out string reason)
        {
            reason = null;
            bool fortnightly = PayrollFrequency.IsFortnightly(payrollFrequency);
            bool fourWeekly = PayrollFrequency.IsFourWeekly(payrollFrequency);
            if (!fortnightly && !fourWeekly)
            {
                // This guard stops a journal being built for weekly staff, or for nobody in
                // particular.
                reason = "A payroll journal covers a fortnightly or 4-weekly pay period, so one of those has to be chosen in the pay frequency box first. With no frequency chosen the screen is showing everybody, and a journal built from that would put weekly paid people into a pay run they are not on.";
                return null;
            }

            if (!weekOneStart.HasValue)
            {
                reason = "Payroll week numbering has not been set up, so the pay period cannot be worked out. Set \"Payroll Week 1 Starts\" in the payroll settings first.";
                return null;
            }

            // Only a fortnightly period needs an anchor. A 4-weekly period counts its cycles from
            // week 1.
            if (fortnightly && !fortnightStart.HasValue)
            {
                reason = "The start of the fortnightly pay cycle has not been set, so which two weeks make a fortnight is not known. Set it in the payroll settings first - pairing from week 1 would be a guess, and at Northwind the fortnightly cycle is a week out of step with it.";
                return null;
            }

            int weeksPerPeriod = fortnightly ? 2 : 4;
            DateTime? periodAnchor = fortnightly ? fortnightStart : null;
            PayrollWeeks.Period period = PayrollWeeks.PeriodContaining(weekOnScreen, weekOneStart.Value, weeksPerPeriod, periodAnchor);
            // A Period shorter than weeksPerPeriod would post a part period. PeriodContaining
            // always fills every week, so this is only a guard.
            if (period == null || period.Weeks == null || period.Weeks.Count < weeksPerPeriod)
            {
                reason = "The pay period containing this week could not be worked out.";
                return null;
            }

            // This catches a week 1 setting that belongs to another payroll year, which puts the
            // weeks below 1 or past 53.
            if (!period.WeekNumbersLookRight)
            {
                reason = "This period comes out as weeks " + period.FirstWeek + " to " + period.LastWeek
                    + ", which is not a payroll year. \"Payroll Week 1 Starts\" looks like it is still set to a previous payroll year - check it before posting anything.";
                return null;
            }

            return period;
        }

        /// <summary>
        /// The date the pay period is posted against: its end date, the Saturday its
        /// last week finishes on.
        /// </summary>
        public static DateTime PostingDate(PayrollWeeks.Period period)
        {
            return period.EndDate;
        }

        /// <summary>
        /// The analysis codes tried, in order, when the template has no line for the
        /// codes asked for.
        /// </summary>
        private static readonly string[] FallbackCodes = { "GEN", "GENP" };

        private static PayrollJournal.NonProductiveGroup Group(string description, params string[] codes)
        {
            return new PayrollJournal.NonProductiveGroup
            {
                Description = description,
                Codes = codes
            };
        }

        /// <summary>
        /// The non-productive groups: each one's description and the codes its hours
        /// are posted against, in order of preference.
        /// </summary>
        private static readonly Dictionary<int, PayrollJournal.NonProductiveGroup> NonProductiveGroups
            = new Dictionary<int, PayrollJournal.NonProductiveGroup>
            {
                { 1, Group("Cleaning / Maintenance", "CM") },
                { 2, Group("Stores", "ST") },
                { 3, Group("Packing", "PK") },
                { 4, Group("Plant Repairs", "XP") },
                { 5, Group("Tool Repairs", "XT") },
                { 6, Group("Building Repairs", "XB") },
                { 7, Group("Supervision", "SUP") },
                { 8, Group("Inspection", "INS") },
                { 9, Group("Training", "TR", "TRCO") },
                { 10, Group("Driving", "DR") },
                { 11, Group("Waiting Time", "WT") },
                { 12, Group("General Duties", "GEN", "GENP") },
                { 13, Group("Planning & Estimating", "PE") },
                { 14, Group("Maintenance", "MTC") },
                { 15, Group("Computer Work", "CW") }
            };

        /// <summary>
        /// The analysis codes a productive booking's hours are posted against: the
        /// work centre's own category.
        /// </summary>
        public static string[] ProductiveCodes(string workCentreCategory)
        {
            if (string.IsNullOrEmpty(workCentreCategory) || workCentreCategory.Trim().Length == 0)
            {
                return new string[0];
            }

            return new[] { workCentreCategory.Trim() };
        }

        public static string[] NonProductiveCodes(int groupId)
        {
            PayrollJournal.NonProductiveGroup group;
            // An unknown group id is posted against "OTHER". If the template has no such line,
            // Accumulator.Add falls back to GEN or GENP.
            return NonProductiveGroups.TryGetValue(groupId, out group) ? group.Codes : new[] { "OTHER" };
        }

        public static string NonProductiveDescription(int groupId)
        {
            PayrollJournal.NonProductiveGroup group;
            string description = NonProductiveGroups.TryGetValue(groupId, out group) ? group.Description : "Other";
            return description + " (group " + groupId + ")";
        }

        /// <summary>
        /// Which element a template line is for: overtime if its narrative mentions
        /// overtime, the basic rate otherwise.
        /// </summary>
        public static PayrollJournal.Element ElementOf(PayrollJournal.TemplateLine line)
        {
            string narrative = line == null || line.Narrative == null
                ? ""
                : line.Narrative.ToLowerInvariant();

            // The match is on lowercase text, so "Overtime", "O/T" and "OVER TIME" all count. Any
            // narrative that mentions none of these, including a null one, counts as basic.
            return narrative.Contains("overtime") || narrative.Contains("over time") || narrative.Contains("o/t")
                ? PayrollJournal.Element.Overtime
                : PayrollJournal.Element.Basic;
        }

        /// <summary>
        /// 'p' (productive) and 'np' (non-productive) are worked time; anything else,
        /// such as a 'b' break, is not paid.
        /// </summary>
        public static bool IsWorked(string entryType)
        {
            if (string.IsNullOrEmpty(entryType))
            {
                return false;
            }

            string type = entryType.Trim().ToUpperInvariant();
            return type == "P" || type == "NP";
        }

        public static bool IsProductive(string entryType)
        {
            return !string.IsNullOrEmpty(entryType) && entryType.Trim().ToUpperInvariant() == "P";
        }

        /// <summary>
        /// The basic and overtime bands for one booking, carved off in order across
        /// the bookings given.
        /// </summary>
        public static List<PayrollJournal.BookedBands> AttributeBands(
            IEnumerable<PayrollJournal.Booking> bookingsInOrder,
            PayrollJournal.Bands bands)
        {
            List<PayrollJournal.BookedBands> bookings = new List<PayrollJournal.BookedBands>();
            if (bookingsInOrder == null)
            {
                return bookings;
            }

            if (bands == null)
            {
                bands = new PayrollJournal.Bands();
            }

            // The bands are copied into locals and drawn down across all the bookings. So the
            // order of the bookings decides which of them get basic hours and which get overtime.
            double basic = bands.Basic;
            double otBasic = bands.OtBasic;
            double ot1 = bands.Ot1;
            double ot2 = bands.Ot2;
            double ot3 = bands.Ot3;

            foreach (PayrollJournal.Booking booking in bookingsInOrder)
            {
                if (booking == null)
                {
                    continue;
                }

                PayrollJournal.BookedBands split = new PayrollJournal.BookedBands
                {
                    Booking = booking
                };

                // A break, or a booking of zero or negative hours, is still added, with every band
                // at zero. That way the output keeps one entry per non-null booking.
                if (IsWorked(booking.EntryType) && booking.Hours > 0)
                {
                    double remaining = booking.Hours;

                    // Basic hours are used up first, then OtBasic, then Ot1, Ot2 and Ot3. For
                    // example, with 37.5 basic hours left and a 40-hour booking, it gets 37.5
                    // basic and 2.5 from the next band that has hours.
                    split.BasicHours = Take(ref basic, ref remaining);
                    split.OtBasicHours = Take(ref otBasic, ref remaining);
                    split.Ot1Hours = Take(ref ot1, ref remaining);
                    split.Ot2Hours = Take(ref ot2, ref remaining);
                    split.Ot3Hours = Take(ref ot3, ref remaining);
                    // Hours past the last band are kept in UnbandedHours, so the total still adds
                    // up to the booking's Hours.
                    split.UnbandedHours = remaining;
                }

                bookings.Add(split);
            }

            return bookings;
        }

        private static double Take(ref double available, ref double wanted)
        {
            if (available <= 0 || wanted <= 0)
            {
                return 0;
            }

            double taken = Math.Min(available, wanted);
            available -= taken;
            wanted -= taken;
            return taken;
        }

        /// <summary>
        /// What the paid hours of a booking are worth at the basic rate.
        /// </summary>
        public static double BasicRateValue(PayrollJournal.BookedBands split, double basicRate)
        {
            if (split == null)
            {
                return 0;
            }

            // PaidHours leaves out both Ot3Hours and UnbandedHours, so those hours carry no value
            // here.
            return split.PaidHours * basicRate;
        }

        /// <summary>
        /// The premium the overtime hours were worked at, over and above those
        /// hours' own basic-rate cost.
        /// </summary>
        /// <remarks>
        /// A multiplier of 1.5 reads as 150% of the basic rate: the premium is half of
        /// the basic rate again.
        /// </remarks>
        public static double PremiumValue(PayrollJournal.BookedBands split, double basicRate, double ot1Multiplier, double ot2Multiplier)
        {
            if (split == null)
            {
                return 0;
            }

            // Only the uplift is charged here, because the base cost is already in BasicRateValue.
            // For example, 2 Ot1 hours at 10.00 with a 1.5 multiplier give 2 × 10 × 0.5 = 10.00.
            return split.Ot1Hours * basicRate * (ot1Multiplier - 1)
                + split.Ot2Hours * basicRate * (ot2Multiplier - 1);
        }

        public static double Round(double value)
        {
            // AwayFromZero makes 2.345 round to 2.35. The default .NET banker's rounding would
            // give 2.34.
            return Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }

        private static string Normalised(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            StringBuilder built = new StringBuilder(text.Length);
            foreach (char character in text)
            {
                // Only letters and digits are kept, upper-cased. So "gen-p" and "GEN P" match
                // "GENP", and a null or empty code becomes "".
                if (char.IsLetterOrDigit(character))
                {
                    built.Append(char.ToUpperInvariant(character));
                }
            }

            return built.ToString();
        }

        /// <summary>
        /// One line of the payroll template.
        /// </summary>
        public class TemplateLine
        {
            public int ID { get; set; }
            public int LineNo { get; set; }
            public string Nominal { get; set; }
            public string AnalysisCode { get; set; }
            public string Narrative { get; set; }
        }

        /// <summary>
        /// What a template line's amount is for: the basic rate or overtime.
        /// </summary>
        public enum Element
        {
            Basic,
            Overtime
        }

        /// <summary>
        /// The template's lines by nominal and analysis code, at most one per element.
        /// A later line repeating a nominal, code and element is noted in Duplicates.
        /// </summary>
        public class Destinations
        {
            public List<string> Duplicates { get; private set; }

            private readonly Dictionary<string, List<TemplateLine>> byNominalAndCode = new Dictionary<string, List<TemplateLine>>();

            public Destinations(IEnumerable<TemplateLine> templateLines)
            {
                Duplicates = new List<string>();
                if (templateLines == null)
                {
                    return;
                }

                // Lines are taken in LineNo order, so the earliest line for a nominal, code and
                // element wins, and later repeats are only reported.
                foreach (TemplateLine line in templateLines.OrderBy(l => l.LineNo))
                {
                    if (line == null)
                    {
                        continue;
                    }

                    string key = Key(line.Nominal, line.AnalysisCode);
                    if (!byNominalAndCode.ContainsKey(key))
                    {
                        byNominalAndCode.Add(key, new List<TemplateLine>());
                    }

                    List<TemplateLine> forThisCode = byNominalAndCode[key];
                    Element element = ElementOf(line);
                    TemplateLine sameElement = forThisCode.FirstOrDefault(other => ElementOf(other) == element);
                    if (sameElement != null)
                    {
                        Duplicates.Add("Line " + line.LineNo + " repeats " + Describe(line)
                            + " from line " + sameElement.LineNo
                            + ", so the whole figure goes on the earlier line and this one stays at zero.");
                    }
                    else
                    {
                        forThisCode.Add(line);
                    }
                }
            }

            public int LineCount
            {
                // This counts distinct nominal and code pairs, not template lines. A pair with
                // separate basic and overtime lines counts once.
                get { return byNominalAndCode.Count; }
            }

            /// <summary>
            /// The first journal line for a nominal and analysis code.
            /// </summary>
            public TemplateLine Find(string nominal, string analysisCode)
            {
                List<TemplateLine> lines;
                return byNominalAndCode.TryGetValue(Key(nominal, analysisCode), out lines) ? lines[0] : null;
            }

            /// <summary>
            /// The line that element's hours of that code are made against; where there
            /// is only the one line for the code, or none for the element, the first line.
            /// </summary>
            public TemplateLine Find(string nominal, string analysisCode, Element element)
            {
                List<TemplateLine> lines;
                if (!byNominalAndCode.TryGetValue(Key(nominal, analysisCode), out lines))
                {
                    return null;
                }

                // When a code has only one line, that line takes both elements. When there are two
                // lines and none of them is for the asked-for element, the first line is used.
                return lines.Count == 1
                    ? lines[0]
                    : lines.FirstOrDefault(line => ElementOf(line) == element) ?? lines[0];
            }

            /// <summary>
            /// The line for the first of the codes, in the order given, that the template has.
            /// </summary>
            public TemplateLine FindAny(string nominal, IEnumerable<string> analysisCodes)
            {
                if (analysisCodes == null)
                {
                    return null;
                }

                foreach (string code in analysisCodes)
                {
                    TemplateLine found = Find(nominal, code);
                    if (found != null)
                    {
                        return found;
                    }
                }

                return null;
            }

            /// <summary>
            /// Whether the template has separate basic and overtime lines for the first
            /// of the codes it has a line for.
            /// </summary>
            public bool KeepsElementsApart(string nominal, IEnumerable<string> analysisCodes)
            {
                if (analysisCodes == null)
                {
                    return false;
                }

                foreach (string code in analysisCodes)
                {
                    List<TemplateLine> lines;
                    if (byNominalAndCode.TryGetValue(Key(nominal, code), out lines))
                    {
                        // Only the first code the template has is looked at. Codes later in the
                        // list are never checked, even if they have separate lines.
                        return lines.Count > 1;
                    }
                }

                return false;
            }

            public TemplateLine FindAny(string nominal, IEnumerable<string> analysisCodes, Element element)
            {
                if (analysisCodes == null)
                {
                    return null;
                }

                foreach (string code in analysisCodes)
                {
                    TemplateLine found = Find(nominal, code, element);
                    if (found != null)
                    {
                        return found;
                    }
                }

                return null;
            }

            private static string Describe(TemplateLine line)
            {
                string code = string.IsNullOrEmpty(line.AnalysisCode) ? "no analysis code" : line.AnalysisCode;
                return line.Nominal + " / " + code;
            }

            private static string Key(string nominal, string analysisCode)
            {
                return Normalised(nominal) + "|" + Normalised(analysisCode);
            }
        }

        /// <summary>
        /// One journal line's running total: the hours and value, and the template
        /// line they go on.
        /// </summary>
        public class Posting
        {
            public string Nominal { get; set; }
            public string AnalysisCode { get; set; }
            public TemplateLine Line { get; set; }
            public double Hours { get; set; }
            public double Value { get; set; }
            public bool UsedFallback { get; set; }
        }

        /// <summary>
        /// A non-productive group's description and the codes its hours are posted against.
        /// </summary>
        private class NonProductiveGroup
        {
            public string Description { get; set; }
            public string[] Codes { get; set; }
        }

        /// <summary>
        /// Collects hours and values onto postings, one per template line, falling back
        /// to the general line where the template has no line for the codes asked for.
        /// </summary>
        public class Accumulator
        {
            private readonly Destinations destinations;
            private readonly Dictionary<string, Posting> byKey = new Dictionary<string, Posting>();
            private readonly List<Posting> order = new List<Posting>();

            public Accumulator(Destinations destinations)
            {
                if (destinations == null)
                {
                    throw new ArgumentNullException("destinations");
                }

                this.destinations = destinations;
                Dropped = new List<string>();
                Unplaceable = new List<string>();
            }

            /// <summary>
            /// What went to the GEN fallback instead of the code asked for, each with its
            /// own hours and value and, where given, where it came from.
            /// </summary>
            public List<string> Dropped { get; private set; }

            /// <summary>
            /// The hours that went nowhere at all, because there was no line for their
            /// codes and no GEN line on their nominal either.
            /// </summary>
            public List<string> Unplaceable { get; private set; }

            public IList<Posting> Postings
            {
                get { return order; }
            }

            public IEnumerable<Posting> Unplaced
            {
                get { return order.Where(posting => posting.Line == null); }
            }

            public double TotalValue
            {
                get { return order.Sum(posting => posting.Value); }
            }

            public double TotalHours
            {
                get { return order.Sum(posting => posting.Hours); }
            }

            public void Add(string nominal, IEnumerable<string> analysisCodes, string describedAs, double hours, double value)
            {
                Add(nominal, analysisCodes, null, describedAs, hours, value, null);
            }

            public void Add(string nominal, IEnumerable<string> analysisCodes, Element? element, string describedAs, double hours, double value, string sources = null)
            {
                string[] codes = analysisCodes == null
                    ? new string[0]
                    : analysisCodes.Where(code => !string.IsNullOrEmpty(code) && code.Trim().Length > 0).ToArray();

                // This is true when there are no usable codes left. The lookup then goes to the
                // nominal's line that has no analysis code.
                bool anyCode = codes.Length == 0;
                TemplateLine resolved = anyCode
                    ? (element == null ? destinations.Find(nominal, "") : destinations.Find(nominal, "", element.Value))
                    : (element == null ? destinations.FindAny(nominal, codes) : destinations.FindAny(nominal, codes, element.Value));
                string preferred = resolved == null ? (anyCode ? "" : codes[0]) : resolved.AnalysisCode ?? "";

                bool usedFallback = false;
                if (resolved == null)
                {
                    // The fallback tries GEN first and then GENP on the same nominal. It never
                    // looks at another nominal.
                    resolved = element == null
                        ? destinations.FindAny(nominal, FallbackCodes)
                        : destinations.FindAny(nominal, FallbackCodes, element.Value);
                    usedFallback = true;

                    string asked = anyCode ? "no analysis code" : string.Join(" or ", codes);
                    string report = describedAs + " - " + Round(hours).ToString("n2") + " hours, " + Round(value).ToString("n2")
                        + " - the template has no " + nominal + " line for " + asked
                        + (resolved == null
                            ? " and no GEN line on " + nominal + " either, so it could not be placed."
                            : ", so it has gone to GEN.")
                        + (string.IsNullOrEmpty(sources) ? "" : " From: " + sources + ".");

                    // Everything that falls back is reported exactly once, either as moved to GEN
                    // in Dropped or as lost in Unplaceable.
                    if (resolved == null)
                    {
                        Unplaceable.Add(report);
                    }
                    else
                    {
                        Dropped.Add(report);
                    }

                    if (resolved != null)
                    {
                        preferred = resolved.AnalysisCode ?? "";
                    }
                }

                // Postings are merged per resolved template line, so different codes that land on
                // the same line add up on one posting. Unplaced hours are merged by nominal and
                // code instead.
                string key = resolved == null
                    ? "unplaced|" + Normalised(nominal) + "|" + Normalised(preferred)
                    : "line|" + resolved.ID + "|" + resolved.LineNo;
                Posting posting;
                if (!byKey.TryGetValue(key, out posting))
                {
                    posting = new Posting
                    {
                        Nominal = nominal,
                        AnalysisCode = preferred,
                        Line = resolved,
                        UsedFallback = usedFallback
                    };
                    byKey.Add(key, posting);
                    order.Add(posting);
                }

                posting.Hours += hours;
                posting.Value += value;
            }
        }

        /// <summary>
        /// One booking as the journal sees it: what was done, on what, for how long,
        /// and when - but not how it is paid. Payment is decided after the bookings
        /// have been banded one by one, in order.
        /// </summary>
        public class Booking
        {
            /// <summary>Only 'p' and 'np' are worked time; see IsWorked.</summary>
            public string EntryType { get; set; }
            public string WorkCentre { get; set; }
            public double Hours { get; set; }
            public DateTime? Worked { get; set; }
            public int ProductionOrderId { get; set; }
            public int Stage { get; set; }
        }

        /// <summary>
        /// The hours available in each band, taken in order by AttributeBands, and the
        /// overtime multipliers.
        /// </summary>
        public class Bands
        {
            public double Basic { get; set; }
            public double OtBasic { get; set; }
            public double Ot1 { get; set; }
            public double Ot2 { get; set; }
            public double Ot3 { get; set; }

            public double Ot1Multiplier { get; set; }
            public double Ot2Multiplier { get; set; }
            public double WorkedHours { get { return Basic + OtBasic + Ot1 + Ot2 + Ot3; } }
        }

        /// <summary>
        /// One booking, banded: which hours of it fell in each band, and how many fell
        /// past the end of the bands.
        /// </summary>
        public class BookedBands
        {
            public Booking Booking { get; set; }
            public double BasicHours { get; set; }
            public double OtBasicHours { get; set; }
            public double Ot1Hours { get; set; }
            public double Ot2Hours { get; set; }
            public double Ot3Hours { get; set; }
            public double UnbandedHours { get; set; }

            /// <summary>
            /// Ot3 is counted as worked in WorkedHours but left out of PaidHours and PremiumHours.
            /// </summary>
            public double PaidHours { get { return BasicHours + OtBasicHours + Ot1Hours + Ot2Hours; } }
            public double PremiumHours { get { return Ot1Hours + Ot2Hours; } }
            public double BasicElementHours { get { return BasicHours; } }
            /// <summary>
            /// Overtime-element hours include OtBasic as well as Ot1 and Ot2, while the premium
            /// counts only Ot1 and Ot2.
            /// </summary>
            public double OvertimeElementHours { get { return OtBasicHours + Ot1Hours + Ot2Hours; } }
            public double HoursFor(Element element)
            {
                return element == Element.Basic ? BasicElementHours : OvertimeElementHours;
            }
        }
    }
}
