// Payroll and time jobs: the rules that need no database.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using DocumentFormat.OpenXml.Packaging;
using NORNEREN.Common_Code;
using Xunit;

namespace NORNEREN.Tests
{
    /// <summary>
    /// These tests need no database and share no state, so no collection is needed. The tests that
    /// write workbooks each use their own temporary path.
    /// </summary>
    public class PayrollAndTimeTests
    {
        private static DateTime D(string date)
        {
            // Dates in the cases are written as yyyy-MM-dd and parsed with the invariant culture,
            // so they read the same on any machine.
            return DateTime.ParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        // ---------------------------------------------------------------- payroll weeks

        [Theory]
        [InlineData("2024-04-07", "2024-04-07", 1)]
        [InlineData("2024-04-13", "2024-04-07", 1)]
        [InlineData("2024-05-01", "2024-04-07", 4)]
        [InlineData("2024-04-30", "2024-04-10", 4)]
        [InlineData("2024-04-06", "2024-04-07", 0)]
        [InlineData("2024-03-24", "2024-04-07", -1)]
        public void WeekNumberCountsSundayToSaturdayWeeksFromWeekOne(string week, string weekOne, int number)
        {
            // Week one here is Sunday 7 April 2024. Wednesday 1 May is 24 days on, inside days 21
            // to 27, so it is week 4. A week one given as Wednesday 10 April counts from its
            // Sunday, 7 April, so 30 April is week 4 too. Days before week one number down from 0
            // with no gap: 6 April is week 0 and 24 March is week -1.
            Assert.Equal(number, PayrollWeeks.WeekNumber(D(week), D(weekOne)));
        }

        [Theory]
        [InlineData("2024-04-17", "2024-04-07", 1, 2)]
        [InlineData("2024-04-24", "2024-04-21", 3, 4)]
        [InlineData("2024-04-30", "2024-04-21", 3, 4)]
        [InlineData("2024-04-02", "2024-03-24", -1, 0)]
        public void FortnightStartsOnAnOddWeek(string day, string start, int first, int second)
        {
            // Fortnights pair an odd week with the next even one, counted from week one on 7
            // April. 17 April is in week 2, giving weeks 1 and 2 from 7 April. 30 April is in week
            // 4, giving weeks 3 and 4 from 21 April. 2 April is in week 0, giving weeks -1 and 0
            // from 24 March.
            PayrollWeeks.Fortnight fortnight = PayrollWeeks.FortnightContaining(D(day), D("2024-04-07"));
            Assert.Equal(D(start), fortnight.StartDate);
            Assert.Equal(D(start).AddDays(13), fortnight.EndDate);
            Assert.Equal(new[] { first, second }, new[] { fortnight.FirstWeek, fortnight.SecondWeek });
        }

        [Theory]
        [InlineData(9, 4, 2, 6)]
        [InlineData(9, 4, null, 9)]
        [InlineData(1, 2, 2, 0)]
        [InlineData(5, 0, null, 5)]
        public void PeriodRunsBackToItsBoundaryFromTheAnchor(int week, int weeks, int? anchorWeek, int firstWeek)
        {
            DateTime weekOne = D("2024-04-07");
            // The anchor is the Sunday that starts anchorWeek, or null when no anchor is given.
            DateTime? anchor = anchorWeek.HasValue ? weekOne.AddDays(7 * (anchorWeek.Value - 1)) : (DateTime?)null;
            // The date passed is the Wednesday of the given week. With week 9, 4-week periods and
            // an anchor at week 2, periods run 2-5 and 6-9, so this one starts at week 6. With no
            // anchor they run 1-4, 5-8 and 9-12, so it starts at week 9. With an anchor at week 2
            // and 2-week periods, week 1 falls in weeks 0-1.
            PayrollWeeks.Period period = PayrollWeeks.PeriodContaining(weekOne.AddDays(7 * (week - 1) + 3), weekOne, weeks, anchor);
            // A period length of 0 is expected to behave as one week, as the last case shows.
            int expectedWeeks = Math.Max(1, weeks);
            Assert.Equal(Enumerable.Range(firstWeek, expectedWeeks), period.Weeks.Select(w => w.Number));
            Assert.Equal(weekOne.AddDays(7 * (firstWeek - 1)), period.StartDate);
            // EndDate is the period's last Saturday, inclusive.
            Assert.Equal(period.StartDate.AddDays(7 * expectedWeeks - 1), period.EndDate);
        }

        [Fact]
        public void PeriodIsTrimmedToTheWeekBeingRunAndDescribed()
        {
            DateTime weekOne = D("2024-04-07");
            // Sunday 12 May starts week 6. With 4-week periods from week 1 it lies in weeks 5 to
            // 8, which run from 5 May to 1 June.
            PayrollWeeks.Period period = PayrollWeeks.PeriodContaining(weekOne.AddDays(7 * 5), weekOne, 4);
            Assert.Equal("Weeks 5 to 8 (05/05/2024 to 01/06/2024)", PayrollWeeks.Describe(period));
            // UpTo trims the period so that it ends at the week holding the given date, here week
            // 6.
            PayrollWeeks.Period trimmed = PayrollWeeks.UpTo(period, weekOne.AddDays(7 * 5), weekOne);
            Assert.Equal(new[] { 5, 6 }, trimmed.Weeks.Select(w => w.Number));
            // A date before the period still leaves its first week, so the trimmed period is not
            // empty. Describe uses the singular form for one week.
            PayrollWeeks.Period early = PayrollWeeks.UpTo(period, weekOne, weekOne);
            Assert.Equal("Week 5 (05/05/2024 to 11/05/2024)", PayrollWeeks.Describe(early));
            // A period around week 0 runs weeks -1 and 0, and the flag reports those numbers as
            // not looking right.
            Assert.False(PayrollWeeks.PeriodContaining(weekOne.AddDays(-7), weekOne, 2).WeekNumbersLookRight);
        }

        // ---------------------------------------------------------------- payroll journal

        private static PayrollJournal.TemplateLine Line(int number, string nominal, string code, string narrative = "")
        {
            // IDs are offset by 100, so a mix-up between ID and line number would show.
            return new PayrollJournal.TemplateLine { ID = 100 + number, LineNo = number, Nominal = nominal, AnalysisCode = code, Narrative = narrative };
        }

        private static PayrollJournal.Booking Booked(string type, double hours, string workCentre = null, int order = 0)
        {
            return new PayrollJournal.Booking { EntryType = type, Hours = hours, WorkCentre = workCentre, ProductionOrderId = order };
        }

        private static PayrollJournal.Posting Posted(PayrollJournalCosts.Result result, int lineNo)
        {
            // Single fails the test if the line received no posting or more than one.
            return result.Placed.Single(p => p.Line.LineNo == lineNo);
        }

        [Fact]
        public void PayrollJournalCostsAFourWeeklyPeriodOntoTheTemplate()
        {
            DateTime weekOne = D("2024-04-07");
            string reason;
            // Tuesday of week 6 (37 days on) with 4-weekly pay gives weeks 5 to 8. The posting
            // date is that period's last Saturday, 1 June.
            PayrollWeeks.Period period = PayrollJournal.PeriodFor(weekOne.AddDays(7 * 5 + 2), "4 Weekly", weekOne, null, out reason);
            Assert.Null(reason);
            Assert.Equal(D("2024-06-01"), PayrollJournal.PostingDate(period));

            var destinations = new PayrollJournal.Destinations(new[]
            {
                Line(1, "P220", "MANU", "Basic wages"), Line(2, "P220", "MANU", "Overtime wages"), Line(3, "T100", "GEN"),
                Line(4, "T103", ""), Line(5, "T105", ""), Line(6, "E430", "L1"), Line(7, "F228", ""),
            });
            // Bands hold 37.5 basic and 5 OT1 hours. Set against them are 40 productive hours at
            // CNC, 2 non-productive hours on order 99 and 7.5 holiday hours.
            var week = new PayrollJournalCosts.PersonWeek
            {
                PersonnelId = 4, Name = "Smith", WeekNumber = 5, BasicRate = 10,
                Bands = new PayrollJournal.Bands { Basic = 37.5, Ot1 = 5, Ot1Multiplier = 1.5, Ot2Multiplier = 2 },
                Bookings = new List<PayrollJournal.Booking> { Booked("p", 40, "CNC"), Booked("NP", 2, "", 99), Booked("HOL", 7.5) },
            };
            var extras = new PayrollJournalCosts.Extras { WeeksInPeriod = 4 };
            extras.Loans.Add(new PayrollJournalCosts.Loan { PersonnelId = 4, Reference = "L1", LoanValue = 100, Instalments = 10, Frequency = "TwoWeekly" });

            // The two lambdas map a work centre to an analysis code (CNC to MANU) and a production
            // order to a group (99 to group 4). Anything else maps to null or 0.
            PayrollJournalCosts.Result result = PayrollJournalCosts.Build(new[] { week }, destinations,
                workCentre => workCentre == "CNC" ? "MANU" : null, order => order == 99 ? 4 : 0, PayrollJournalCosts.Half.Both, extras);

            // 40 productive hours take the 37.5 basic and 2.5 of OT1; the 2 non-productive hours the other 2 of OT1.
            Assert.Equal(375, Posted(result, 1).Value);
            // The productive OT1 overflow, 2.5 hours at 10.00, goes to the overtime line.
            Assert.Equal(2.5, Posted(result, 2).Hours);
            Assert.Equal(25, Posted(result, 2).Value);
            // Plant repairs (group 4, code XP) has no T100 line, so it goes to GEN and is reported.
            Assert.Equal(20, Posted(result, 3).Value);
            Assert.True(Posted(result, 3).UsedFallback);
            Assert.Contains("Plant Repairs", Assert.Single(result.Accumulator.Dropped));
            // The premium is half the basic rate again on 4.5 OT1 hours.
            Assert.Equal(4.5 * 10 * 0.5, Posted(result, 4).Value);
            // 75 is the 7.5 holiday hours at 10.00.
            Assert.Equal(75, Posted(result, 5).Value);
            // A two-weekly loan takes two instalments of 10.00 in a 4-week period.
            Assert.Equal(20, Posted(result, 6).Value);
            Assert.Equal(0, Posted(result, 7).Value);
            Assert.True(result.CanBeWritten);
            // 375 + 25 + 20 + 22.5 + 75 + 20 = 537.5; the zero line adds nothing.
            Assert.Equal(375 + 25 + 20 + 22.5 + 75 + 20, result.Total);
            Assert.Equal(new[] { "E430", "F228", "P220", "T100", "T103", "T105" }, result.NominalsWritten.OrderBy(n => n));
            // The report names the period as Describe writes it and marks postings that went to
            // GEN.
            string report = PayrollJournalCosts.Report(period, result, destinations);
            Assert.Contains("Weeks 5 to 8", report);
            Assert.Contains("WENT TO GEN", report);
        }

        [Theory]
        [InlineData("Weekly", true, true, "fortnightly or 4-weekly")]
        [InlineData("Fortnightly", false, true, "Payroll Week 1 Starts")]
        [InlineData("Fortnightly", true, false, "fortnightly pay cycle")]
        [InlineData("4 Weekly Paid Weekly", true, false, null)]
        [InlineData("Fortnightly", true, true, null)]
        public void JournalPeriodNeedsAPeriodFrequencyAndItsSettings(string frequency, bool weekOneSet, bool fortnightSet, string refusal)
        {
            DateTime weekOne = D("2024-04-07");
            string reason;
            // The date is the Sunday that starts week 3, and the fortnight setting, when given, is
            // week 2's Sunday. Weekly pay has no period, fortnightly pay needs both settings, and
            // "4 Weekly Paid Weekly" gets by without the fortnight start.
            PayrollWeeks.Period period = PayrollJournal.PeriodFor(weekOne.AddDays(14), frequency,
                weekOneSet ? weekOne : (DateTime?)null, fortnightSet ? weekOne.AddDays(7) : (DateTime?)null, out reason);
            if (refusal == null)
            {
                Assert.Null(reason);
                // The period has as many weeks as the frequency's WeeksInPeriod, and it includes
                // week 3.
                Assert.Equal(PayrollFrequency.WeeksInPeriod(frequency), period.Weeks.Count);
                Assert.Contains(period.Weeks, w => w.Number == 3);
            }
            else
            {
                Assert.Null(period);
                Assert.Contains(refusal, reason);
            }
        }

        [Fact]
        public void JournalPeriodRefusesAWeekOneFromAnotherYear()
        {
            string reason;
            // A week one of 1 January 2023 is refused for a date in April 2024.
            Assert.Null(PayrollJournal.PeriodFor(D("2024-04-10"), "4 Weekly", D("2023-01-01"), null, out reason));
            Assert.Contains("previous payroll year", reason);
        }

        [Fact]
        public void BandsAreCarvedOffAcrossBookingsInOrder()
        {
            // There are 13 banded hours, in order: 8 basic, 1 OT basic, 2 OT1, 1 OT2 and 1 OT3.
            var bands = new PayrollJournal.Bands { Basic = 8, OtBasic = 1, Ot1 = 2, Ot2 = 1, Ot3 = 1 };
            // Bands fill in band order across the bookings in list order. The first P booking
            // takes 6 basic, and the "b" booking takes nothing, not even unbanded hours. The np
            // booking takes the other 2 basic, the OT basic hour and both OT1 hours. The last P
            // booking takes OT2 and OT3 and leaves 2 hours unbanded.
            List<PayrollJournal.BookedBands> split = PayrollJournal.AttributeBands(
                new[] { Booked("P", 6), Booked("b", 3), Booked("np", 5), Booked("P", 4) }, bands);
            Assert.Equal(new[] { 6.0, 0, 2, 0 }, split.Select(s => s.BasicHours));
            Assert.Equal(new[] { 0.0, 0, 1, 0 }, split.Select(s => s.OtBasicHours));
            Assert.Equal(new[] { 0.0, 0, 2, 0 }, split.Select(s => s.Ot1Hours));
            Assert.Equal(new[] { 0.0, 0, 0, 1 }, split.Select(s => s.Ot2Hours));
            Assert.Equal(new[] { 0.0, 0, 0, 1 }, split.Select(s => s.Ot3Hours));
            Assert.Equal(new[] { 0.0, 0, 0, 2 }, split.Select(s => s.UnbandedHours));
            // 2 OT1 hours at 1.5 and 1 OT2 hour at 2 over a basic of 10.
            Assert.Equal(2 * 5 + 1 * 10, PayrollJournal.PremiumValue(split[2], 10, 1.5, 2) + PayrollJournal.PremiumValue(split[3], 10, 1.5, 2));
        }

        [Fact]
        public void TemplateLinesAreFoundByCodeAndElement()
        {
            var destinations = new PayrollJournal.Destinations(new[]
            {
                Line(2, "P220", "MANU", "O/T"), Line(1, "p220", "manu", "Basic"), Line(3, "P220", "MANU", "Over time again"),
                Line(4, "P220", "WELD"),
            });
            // Nominal and code match without regard to case, and the narratives "Basic" and "O/T"
            // decide the element.
            Assert.Equal(1, destinations.Find("P220", "MANU", PayrollJournal.Element.Basic).LineNo);
            Assert.Equal(2, destinations.Find("P220", "MANU", PayrollJournal.Element.Overtime).LineNo);
            // WELD has a single line with no narrative, and that line is expected to serve
            // overtime too.
            Assert.Equal(4, destinations.Find("P220", "WELD", PayrollJournal.Element.Overtime).LineNo);
            Assert.Contains("Line 3 repeats", Assert.Single(destinations.Duplicates));
            // The result is true for MANU, whose basic and overtime sit on separate lines; XX has
            // no lines. It is false once WELD, with one line for both, is among the codes.
            Assert.True(destinations.KeepsElementsApart("P220", new[] { "XX", "MANU" }));
            Assert.False(destinations.KeepsElementsApart("P220", new[] { "WELD", "MANU" }));

            var accumulator = new PayrollJournal.Accumulator(destinations);
            // No T100 line exists, so the 3 hours and 30.00 cannot be placed. They are both
            // reported and kept.
            accumulator.Add("T100", new[] { "ST" }, "Stores", 3, 30);
            Assert.Contains("could not be placed", Assert.Single(accumulator.Unplaceable));
            Assert.Single(accumulator.Unplaced);
        }

        [Theory]
        [InlineData("cnc ", "Hour", 0.5, 5, 10 * 0.5 + 100 * 5 / 100.0)]
        [InlineData("CNC", "Week", 3, 10, 3 * 2 + 100 * 10 / 100.0)]
        [InlineData("", "Hour", 0.5, 5, 12 * 0.5 + 120 * 5 / 100.0)]
        [InlineData("", "Week", 3, 10, 3 * 2 + 120 * 10 / 100.0)]
        [InlineData("MILL", "Hour", 0.5, 5, 2 * 0.5 + 20 * 5 / 100.0)]
        [InlineData("WELD", "Week", 3, 10, 0)]
        public void AdditionsAndDeductionsRunOverTheirPersonsTime(string workCentre, string frequency, double fixedValue, double percent, double value)
        {
            // The week has 10 productive hours at CNC and 2 non-productive hours at MILL, 12 in
            // all, worth 100 and 20 at 10.00.
            var week = new PayrollJournalCosts.PersonWeek
            {
                PersonnelId = 4, WeekNumber = 1, BasicRate = 10, Bands = new PayrollJournal.Bands { Basic = 40 },
                Bookings = new List<PayrollJournal.Booking> { Booked("P", 10, "CNC"), Booked("NP", 2, "MILL") },
            };
            // The period has two weeks, so a weekly amount is paid twice.
            var extras = new PayrollJournalCosts.Extras { WeeksInPeriod = 2 };
            // The cases work out as follows. 'cnc ' is trimmed and matched to CNC: 10 x 0.5 + 5%
            // of 100 = 10. A weekly amount ignores hours: 3 x 2 + 5% of 100 = 16. A blank centre
            // takes all 12 hours and 120. MILL takes its 2 hours and 20. WELD has no time, so
            // nothing is posted, even weekly.
            extras.AdditionsDeductions.Add(new PayrollJournalCosts.AdditionDeduction
            {
                PersonnelId = 4, Reference = "R1", Nominal = "E500", WorkCentre = workCentre, Frequency = frequency,
                FixedValue = fixedValue, PercentValue = percent,
            });
            // A locked line counts the worked hours and their value in its own centre only; the non-productive half is not run,
            // yet its hours still count towards the person's time.
            PayrollJournalCosts.Result result = PayrollJournalCosts.Build(new[] { week },
                new PayrollJournal.Destinations(new[] { Line(1, "E500", "R1"), Line(2, "P220", ""), Line(3, "T100", "") }),
                null, null, PayrollJournalCosts.Half.Productive, extras);
            // SingleOrDefault is used so that the WELD case, which has no E500 posting, reads as
            // 0.
            PayrollJournal.Posting posting = result.Placed.SingleOrDefault(p => p.Nominal == "E500");
            Assert.Equal(value, posting == null ? 0 : posting.Value, 6);
        }

        [Fact]
        public void LoanThatDoesNotDivideThePeriodTakesOneInstalmentWithANote()
        {
            var extras = new PayrollJournalCosts.Extras { WeeksInPeriod = 2 };
            // A monthly loan of 120 over 12 instalments is 10.00 per instalment.
            extras.Loans.Add(new PayrollJournalCosts.Loan { PersonnelId = 4, Reference = "L9", LoanValue = 120, Instalments = 12, Frequency = "Monthly" });
            // There are no person weeks at all, so the loan posts without any timesheet.
            PayrollJournalCosts.Result result = PayrollJournalCosts.Build(null,
                new PayrollJournal.Destinations(new[] { Line(1, "E430", "L9") }), null, null, PayrollJournalCosts.Half.Both, extras);
            // One instalment of 10.00 is taken, and a note says that monthly does not divide 2
            // weeks.
            Assert.Equal(10, Posted(result, 1).Value);
            Assert.Contains("does not divide a 2 week pay period", Assert.Single(result.Notes));
        }

        [Theory]
        [InlineData(" t103", PayrollJournalCosts.Half.Both, true)]
        [InlineData("T103", PayrollJournalCosts.Half.Productive, false)]
        [InlineData("T103", PayrollJournalCosts.Half.NonProductive, false)]
        [InlineData("P220", PayrollJournalCosts.Half.Productive, true)]
        [InlineData("P220", PayrollJournalCosts.Half.NonProductive, false)]
        [InlineData("T105", PayrollJournalCosts.Half.Productive, false)]
        [InlineData("T105", PayrollJournalCosts.Half.NonProductive, true)]
        [InlineData("E430", PayrollJournalCosts.Half.Both, false)]
        public void EachHalfOwnsOnlyItsOwnNominals(string nominal, PayrollJournalCosts.Half half, bool owns)
        {
            // Nominals are trimmed and matched without regard to case. T103 belongs only to a Both
            // run, P220 to the productive half and T105 to the non-productive half. E430 belongs
            // to none of them, even Both.
            Assert.Equal(owns, PayrollJournalCosts.Owns(nominal, half));
        }

        // ---------------------------------------------------------------- payroll additions (internal class)

        private static readonly Type Additions = typeof(HolidayRate).Assembly.GetType("NORNEREN.Common_Code.PayrollAdditions", true);

        private static object Addition(DateTime? start, DateTime? end, string frequency, string column, double fixedValue, double percent)
        {
            // With nonPublic set to true, Activator builds the non-public nested Addition through
            // its parameterless constructor.
            object addition = Activator.CreateInstance(Additions.GetNestedType("Addition", BindingFlags.NonPublic), true);
            var values = new Dictionary<string, object>
            {
                { "StartDate", start }, { "EndDate", end }, { "Frequency", frequency }, { "SageColumn", column },
                { "FixedValue", fixedValue }, { "PercentValue", percent },
            };
            foreach (KeyValuePair<string, object> value in values)
            {
                // Each property is set by name. GetProperty here looks only at public properties,
                // so each key must match a public property on that type.
                addition.GetType().GetProperty(value.Key).SetValue(addition, value.Value);
            }
            return addition;
        }

        private static object CallAdditions(string method, params object[] arguments)
        {
            // Only public static methods are looked up. Arguments pass as objects and results come
            // back boxed.
            return Additions.GetMethod(method, BindingFlags.Public | BindingFlags.Static).Invoke(null, arguments);
        }

        [Theory]
        [InlineData("2024-03-01", "2024-03-03", "Hour", "17:Bonus", 1, 0, "")]
        [InlineData("2024-03-03", null, " hour ", "17:Bonus", 0, 5, "")]
        [InlineData("2024-03-01", "2024-03-02", "Hour", "17:Bonus", 1, 0, "Ended 2 Mar 2024")]
        [InlineData("2024-03-04", null, "Hour", "17:Bonus", 1, 0, "Does not start until 4 Mar 2024")]
        [InlineData(null, null, "Hour", "17:Bonus", 0, 0, "No value set")]
        [InlineData(null, null, "Hour", "  ", 1, 0, "No Sage column")]
        [InlineData(null, null, "Hourly", "17:Bonus", 1, 0, "Only hourly additions")]
        public void AdditionPaysOnlyInItsDatesWithAValueAColumnAndHourly(string start, string end, string frequency, string column,
            double fixedValue, double percent, string why)
        {
            object addition = Addition(start == null ? (DateTime?)null : D(start), end == null ? (DateTime?)null : D(end),
                frequency, column, fixedValue, percent);
            // The day is checked at 17:00 on 3 March 2024. An end of 3 March still pays at that
            // hour, so the end date covers its whole day, and a start at midnight on 3 March has
            // begun. Frequency is trimmed and read in any case: " hour " pays but "Hourly" does
            // not. A percentage alone is a value, while both figures at 0 gives "No value set". A
            // column that is blank after trimming counts as none.
            DateTime on = D("2024-03-03").AddHours(17);
            // An empty expected reason makes StartsWith pass on anything, so for paying cases it
            // is the WillPay check that does the work.
            Assert.StartsWith(why, (string)CallAdditions("WhyItWillNotPay", addition, on));
            Assert.Equal(why.Length == 0, (bool)CallAdditions("WillPay", addition, on));
        }

        [Fact]
        public void AdditionsSummaryCountsLapsedAndUnmapped()
        {
            // The list is built by reflection so that its element type is the internal Addition.
            Type list = typeof(List<>).MakeGenericType(Additions.GetNestedType("Addition", BindingFlags.NonPublic));
            var additions = (System.Collections.IList)Activator.CreateInstance(list);
            DateTime on = D("2024-03-03");
            additions.Add(Addition(null, D("2024-01-01"), "Hour", "", 1, 0));
            additions.Add(Addition(null, D("2024-02-01"), "Hour", "17:Bonus", 1, 0));
            additions.Add(Addition(null, null, "Hour", "", 1, 0));
            additions.Add(Addition(null, null, "Week", "17:Bonus", 1, 0));
            additions.Add(Addition(null, null, "Hour", "17:Bonus", 1, 0));
            // Of the five additions, four will not pay. The first has both lapsed and no column,
            // but it is counted once, as lapsed. The second has lapsed and the third has no
            // column. The weekly one is among the four but has no category of its own.
            Assert.Equal("4 of these will not pay anybody as it stands (2 have lapsed, 1 has no Sage column). The reason is against each line.",
                CallAdditions("Summarise", additions, on));
            // Removing the first four leaves only the paying addition, so the summary becomes
            // empty.
            additions.RemoveAt(0);
            additions.RemoveAt(0);
            additions.RemoveAt(0);
            additions.RemoveAt(0);
            Assert.Equal("", CallAdditions("Summarise", additions, on));
        }

        // ---------------------------------------------------------------- payroll basis / tax code

        [Fact]
        public void PayrollTabIsCheckedAndTheTaxCodeStoredAsTheScreenDoes()
        {
            // Spaces are removed, letters upper-cased and the trailing W1 dropped. A code that
            // does not read as a tax code, such as 12x57, is stored only trimmed and keeps its
            // lower-case x.
            Assert.Equal("S1257L", TaxCode.ToStored(" s 1257l w1 "));
            Assert.Equal("12x57", TaxCode.ToStored(" 12x57 "));
            var employee = new PayrollBasis.Employee
            {
                TaxCode = "1257L", TaxBasis = "cumulative", NiCategory = "a", StarterDeclaration = "A",
                InPensionScheme = true, PensionEmployeePercent = 5, PensionEmployerPercent = 3,
                PensionContributionMethod = "Relief at source", PensionStatus = "Active", HolidayPaid = true,
            };
            PayrollBasis.Review review = PayrollBasis.Check(employee);
            // Summary is passed as the failure message, so a failing check shows why it failed.
            Assert.True(review.Ready, review.Summary());
            employee.PensionEmployerPercent = null;
            // With nothing wrong, the summary lists what is still missing.
            Assert.Equal("Not enough yet to work out wages - still needed: the employer's pension contribution rate.", PayrollBasis.Check(employee).Summary());
            employee.NiCategory = "Q";
            // Once there is a problem, the summary names it instead of the still-missing employer
            // rate.
            Assert.Equal("Needs putting right: 'Q' is not an NI category letter", PayrollBasis.Check(employee).Summary());
        }

        [Theory]
        [InlineData("1257L", true, "1257L", "UK", 12579.0, null, false)]
        [InlineData("c1257m x", true, "C1257M", "Wales", 12579.0, null, true)]
        [InlineData("K475", true, "K475", "UK", null, 4759.0, false)]
        [InlineData("SK10W1M1", true, "SK10", "Scotland", null, 109.0, true)]
        [InlineData("0T", true, "0T", "UK", 0.0, null, false)]
        [InlineData("0L", true, "0L", "UK", 0.0, null, false)]
        [InlineData("SBR", true, "SBR", "Scotland", 0.0, null, false)]
        [InlineData("D1", true, "D1", "UK", 0.0, null, false)]
        [InlineData("NT", true, "NT", "UK", null, null, false)]
        [InlineData("12345L", false, "", "UK", null, null, false)]
        [InlineData("1257Q", false, "", "UK", null, null, false)]
        [InlineData("K", false, "", "UK", null, null, false)]
        [InlineData("W1", false, "", "UK", null, null, true)]
        [InlineData("S", false, "", "UK", null, null, false)]
        public void TaxCodeIsReadIntoItsAllowanceAndRegion(string typed, bool valid, string stored, string region, double? freePay, double? addedToPay, bool marker)
        {
            // Free pay is the number times ten plus nine, so 1257 gives 12579, and K475 adds 4759
            // to pay the same way. A leading S means Scotland and C means Wales. W1, M1 or X after
            // the code set the non-cumulative marker and are left out of the stored form. 0T, 0L,
            // SBR and D1 give no free pay, and NT gives neither figure. W1 alone is invalid but
            // still sets the marker.
            TaxCode.Parsed parsed = TaxCode.Parse(typed);
            Assert.Equal(valid, parsed.IsValid);
            Assert.Equal(stored, parsed.Normalised);
            Assert.Equal(region, parsed.Region);
            Assert.Equal(freePay, parsed.FreePayAnnual);
            Assert.Equal(addedToPay, parsed.AddedToPayAnnual);
            Assert.Equal(marker, parsed.NonCumulativeMarker);
            // Problem is set exactly when the code is invalid.
            Assert.Equal(valid, parsed.Problem == null);
        }

        [Theory]
        [InlineData(1000.0, null, false, null, null, "P45 previous pay is recorded without the tax")]
        [InlineData(null, 10.0, false, null, null, "P45 previous tax is recorded without the pay")]
        [InlineData(-5.0, 0.0, false, null, null, "cannot be a negative figure")]
        [InlineData(null, null, false, null, "Annual", "not marked as a director")]
        [InlineData(null, null, true, null, "Yearly", "'Yearly' is not a director NI method")]
        public void PayrollTabProblemsAreNamed(double? p45Pay, double? p45Tax, bool director, string appointed, string niMethod, string problem)
        {
            // Every other field is valid, so the case's one fault is the only problem found.
            var employee = new PayrollBasis.Employee
            {
                TaxCode = "1257L", TaxBasis = "Week 1 / Month 1", NiCategory = "A", StarterDeclaration = "B",
                P45PreviousPay = p45Pay, P45PreviousTax = p45Tax, IsDirector = director,
                DirectorAppointedOn = appointed == null ? (DateTime?)null : D(appointed), DirectorNiMethod = niMethod,
            };
            // Each case expects exactly one problem, containing the given text.
            Assert.Contains(problem, Assert.Single(PayrollBasis.Check(employee).Problems));
        }

        [Theory]
        [InlineData(false, "Active", null, "says active, but they are not ticked")]
        [InlineData(true, "Opted out", null, "says opted out, but they are ticked")]
        [InlineData(false, null, 5.0, "recorded for somebody not in the scheme")]
        [InlineData(true, "Active", 120.0, "employee pension rate of 120% is not a percentage")]
        public void PensionDetailsMustAgreeWithTheSchemeTick(bool inScheme, string status, double? employeePercent, string problem)
        {
            // An in-scheme employee gets 5%, 3% and a contribution method by default, so only the
            // status or rate under test can raise a problem.
            var employee = new PayrollBasis.Employee
            {
                TaxCode = "1257L", TaxBasis = "Cumulative", NiCategory = "A", StarterDeclaration = "C", InPensionScheme = inScheme,
                PensionStatus = status, PensionEmployeePercent = employeePercent ?? (inScheme ? 5 : (double?)null),
                PensionEmployerPercent = inScheme ? 3 : (double?)null, PensionContributionMethod = inScheme ? "Salary sacrifice" : null,
            };
            Assert.Contains(problem, Assert.Single(PayrollBasis.Check(employee).Problems));
        }

        [Fact]
        public void EmptyPayrollTabListsEverythingMissing()
        {
            // A null employee is read as an empty one: four details are missing and nothing is
            // wrong.
            PayrollBasis.Review review = PayrollBasis.Check(null);
            Assert.Equal(new[] { "a tax code", "the tax calculation basis", "an NI category letter", "a starter declaration, or the figures from their P45" },
                review.Missing);
            Assert.Empty(review.Problems);
            // YesNo.Read trims and ignores case. An enhanced rate for someone whose holiday is
            // unpaid counts as a problem.
            var enhancedUnpaid = new PayrollBasis.Employee { HolidayEnhancement = PayrollBasis.YesNo.Read(" yes "), HolidayPaid = PayrollBasis.YesNo.Read("NO") };
            Assert.Contains("enhanced rate", Assert.Single(PayrollBasis.Check(enhancedUnpaid).Problems));
        }

        // ---------------------------------------------------------------- timesheet week

        [Theory]
        [InlineData(37.5, 45, 43, false, 100000, 100000, 35.5, 0, 7.5, 0, 0)]
        [InlineData(37.5, 49.5, 49.5, false, 5, 4, 37.5, 0, 5, 4, 3)]
        [InlineData(37.5, 40, 40, true, 5, 4, 37.5, 2.5, 0, 0, 0)]
        [InlineData(37.5, 50, 50, true, 5, 4, 37.5, 5, 0, 4, 3.5)]
        [InlineData(37.5, 37.5, 30, false, 5, 4, 30, 0, 0, 0, 0)]
        public void WeekIsBandedAgainstTheContract(double contracted, double existing, double corrected, bool ot1AtBasic, double ot1Limit, double ot2Limit,
            double basic, double otBasic, double ot1, double ot2, double ot3)
        {
            // In the second case, 49.5 hours is 12 over the 37.5 contract. That fills OT1 to its
            // limit of 5 and OT2 to 4, leaving 3 for OT3. When OT1 is paid at basic, those hours
            // go to OT_Basic instead, as in the third and fourth cases.
            var arrangement = new TimesheetWeekCalculator.Arrangement
            {
                HasContractedHours = true, ContractedHours = contracted, OT1PaidAtBasicRate = ot1AtBasic, OT1Limit = ot1Limit, OT2Limit = ot2Limit,
            };
            // The cases fit overtime = existing - contracted and basic = corrected - overtime. In
            // the first case, 45 - 37.5 = 7.5 overtime and 43 - 7.5 = 35.5 basic. In the last case
            // there is no overtime, so basic is the 30 corrected hours.
            TimesheetWeekCalculator.WeekBreakdown band = TimesheetWeekCalculator.Band(arrangement, existing, corrected);
            Assert.Equal(new[] { basic, otBasic, ot1, ot2, ot3 }, new[] { band.Basic, band.OT_Basic, band.OT1, band.OT2, band.OT3 });
            // Under/over hours are 45 - 37.5 = 7.5 in the first case and 0 in the last.
            Assert.Equal(existing - contracted, band.UnderOverHours);
        }

        [Fact]
        public void WeekWithoutContractIsNotBanded()
        {
            // A default Arrangement has no contracted hours, so nothing is banded and all 20 hours
            // count as over.
            TimesheetWeekCalculator.WeekBreakdown band = TimesheetWeekCalculator.Band(new TimesheetWeekCalculator.Arrangement(), 20, 20);
            Assert.False(band.HasContractedHours);
            Assert.Equal(0, band.Basic + band.OT1);
            Assert.Equal(20, band.UnderOverHours);
        }

        [Theory]
        [InlineData(" /hour ", 12.5, 12.5)]
        [InlineData("/Week", 400, null)]
        [InlineData("", 10, null)]
        public void OnlyPerHourTermsGiveAnHourlyRate(string per, double amount, double? rate)
        {
            // Only '/hour', trimmed and in any case, gives a rate; '/Week' and an empty per give
            // null.
            Assert.Equal(rate, GrossPay.HourlyRate(per, amount));
        }

        [Fact]
        public void GrossPayWeightsOvertimeBandsByTheirMultiplier()
        {
            var hours = new GrossPay.Hours { Basic = 30, OtBasic = 1, Ot1 = 2, Ot1Multiplier = 1.5, Ot2 = 1, Ot2Multiplier = 2, Holiday = 3, BankHoliday = 1, SickPaid = 0.5, AbsencePaid = 0.25 };
            // The paid-at-basic bands total 35.75 hours at 10.00, which is 357.50. OT1 adds 2 x 15
            // and OT2 adds 1 x 20, giving 407.50 in all.
            Assert.Equal(10 * (30 + 1 + 3 + 1 + 0.5 + 0.25) + 2 * 15 + 1 * 20, GrossPay.Total(10, hours));
            // No rate means no gross pay, not 0.
            Assert.Null(GrossPay.Total(null, hours));
            // 0.125 and 1 give 0.13, so halves round up rather than to even.
            Assert.Equal(0.13, GrossPay.Holiday(0.125, 1));
            Assert.Null(GrossPay.BankHoliday(null, 8));
        }

        [Fact]
        public void SqlDatesAreCultureFree()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                // ar-SA's default calendar is not the Gregorian one, so any formatting tied to the
                // culture would change the year or the digits here.
                CultureInfo.CurrentCulture = new CultureInfo("ar-SA");
                DateTime moment = new DateTime(2026, 9, 30, 14, 5, 9, 750);
                Assert.Equal("20260930", SqlDate.For(moment));
                // ForMoment keeps the seconds but drops the 750 milliseconds.
                Assert.Equal("2026-09-30T14:05:09", SqlDate.ForMoment(moment));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void RecordedDateTakesOnlySaneDates()
        {
            Assert.Equal(D("2020-01-06"), TimesheetAnalysisWeek.RecordedDate(D("2020-01-06")));
            // 30 December 1899 counts as no date, and a string is refused even when it holds a
            // valid date.
            Assert.Null(TimesheetAnalysisWeek.RecordedDate(D("1899-12-30")));
            Assert.Null(TimesheetAnalysisWeek.RecordedDate("2020-01-06"));
        }

        // ---------------------------------------------------------------- timesheet decline

        [Theory]
        [InlineData(false, false, false, false, true, "")]
        [InlineData(true, true, true, true, false, "already been declined")]
        [InlineData(false, true, true, true, false, "approved")]
        [InlineData(false, false, true, true, false, "checked")]
        [InlineData(false, false, false, true, false, "authorised")]
        public void WeekMayBeDeclinedOnlyWhenNothingHasBeenSaid(bool declined, bool approved, bool isChecked, bool authorised, bool may, string why)
        {
            string reason;
            // A decline is allowed only when none of the four flags is set. Otherwise the reason
            // names the first set flag in the order declined, approved, checked, authorised:
            // approved wins over checked and authorised, and checked wins over authorised.
            var state = new TimesheetDecline.State { Declined = declined, Approved = approved, Checked = isChecked, Authorised = authorised };
            Assert.Equal(may, TimesheetDecline.MayDecline(state, out reason));
            // Contains with an empty expected text passes on any reason.
            Assert.Contains(why, reason);
            // Withdrawing is allowed exactly when the week is already declined.
            Assert.Equal(declined, TimesheetDecline.MayWithdraw(state, out reason));
        }

        /// <summary>
        /// Runs of spaces, tabs and line breaks become one space, and the ends are trimmed. In
        /// these cases two tidied characters are not a reason while three are, even when one of the
        /// three is the space in "a b".
        /// </summary>
        [Theory]
        [InlineData("  Hours   on\r\n\tMonday  ", "Hours on Monday", true)]
        [InlineData(" a  b ", "a b", true)]
        [InlineData("  o \n k ", "o k", true)]
        [InlineData(" ok ", "ok", false)]
        [InlineData(" \t ", "", false)]
        public void ReasonIsTidiedBeforeItIsJudged(string typed, string tidied, bool isAReason)
        {
            string why;
            Assert.Equal(tidied, TimesheetDecline.Tidy(typed));
            Assert.Equal(isAReason, TimesheetDecline.IsAReason(typed, out why));
            // why is empty exactly when the text counts as a reason.
            Assert.Equal(isAReason, why.Length == 0);
        }

        [Fact]
        public void DeclineIsWrittenUpWithTheTidiedReasonWithinItsLimit()
        {
            string longReason = new string('x', 600) + "    " + new string('y', 600);
            // Tidying leaves 1201 characters, which are cut to ReasonMaxLength. The expected text
            // shows that limit is 1000: 600 + 1 + 399.
            Assert.Equal(TimesheetDecline.ReasonMaxLength, TimesheetDecline.Tidy(longReason).Length);
            Assert.Equal(new string('x', 600) + " " + new string('y', 399), TimesheetDecline.Tidy(longReason));
            // Detail tidies the reason too, so "Tuesday   missing" comes back with one space.
            string detail = TimesheetDecline.Detail("J Smith", D("2026-01-05"), "A Boss", D("2026-01-07").AddHours(9.5), "Tuesday   missing");
            Assert.Contains("Week beginning 05/01/2026 for J Smith.", detail);
            Assert.Contains("Declined by A Boss on 07/01/2026 09:30.", detail);
            Assert.Contains("Reason given:" + Environment.NewLine + "Tuesday missing", detail);
            // A blank name is left out of the summary.
            Assert.Equal("A timesheet for the week beginning 05/01/2026 has been declined", TimesheetDecline.Summary(" ", D("2026-01-05")));
            // The caption shows the name even with no date, and shows nothing when the name is
            // empty, date or not.
            Assert.Equal("A Boss", TimesheetDecline.DeclinedByCaption("A Boss", null));
            Assert.Equal("", TimesheetDecline.DeclinedByCaption("", D("2026-01-07")));
        }

        // ---------------------------------------------------------------- average hours

        [Theory]
        [InlineData(new[] { 40.0, 0, 35 }, 3, true, 37.5)]
        [InlineData(new[] { 40.0, 0, 35 }, 3, false, 25)]
        [InlineData(new[] { 0.0, 0 }, 2, true, 0)]
        [InlineData(new[] { 37.125, 0 }, 0, false, 0)]
        [InlineData(new[] { 37.125, 0 }, 2, true, 37.13)]
        public void AverageDividesByWeeksWithHoursOrTheWholeRange(double[] weeks, int weeksInRange, bool skip, double average)
        {
            // Skipping empty weeks, 40 + 35 over 2 weeks gives 37.5; counting every week in range,
            // the divisor is 3 and the average is 25. A range of 0 weeks gives 0 instead of
            // dividing by zero. 37.125 comes out as 37.13, so results are kept to two places with
            // halves rounded up.
            Assert.Equal(average, TimesheetAverage.Average(weeks, weeksInRange, skip));
        }

        [Fact]
        public void RollingWindowIsTheFiftyTwoFinishedWeeks()
        {
            // From Wednesday 9 April 2025 the window ends at Sunday 6 April, the start of the
            // running week. It begins 52 weeks earlier on 7 April 2024, which is week 1, so it
            // covers weeks 1 to 52.
            TimesheetAverage.Window window = TimesheetAverage.RollingWindow(D("2025-04-09"), D("2024-04-07"));
            Assert.Equal(D("2025-04-06"), window.EndExclusive);
            Assert.Equal(D("2025-04-06").AddDays(-7 * 52), window.Start);
            Assert.Equal(new[] { 1, 52 }, new[] { window.FirstWeek, window.LastWeek });
        }

        // ---------------------------------------------------------------- holiday-pay extract

        private static HolidayRate.Week Week(string ending, double basicRate, double hours, double overtime = 0, double contracted = 0, double holidayPay = 0, double holidayHours = 0)
        {
            // The expected figures below price a week as hours at the basic rate plus overtime at
            // 1.5 times it.
            return new HolidayRate.Week { WeekEnding = D(ending), BasicRate = basicRate, HoursWorked = hours, OvertimeHours = overtime, ContractedHours = contracted, HolidayPay = holidayPay, HolidayHours = holidayHours };
        }

        [Fact]
        public void HolidayRateWorksBackFromTheWeekBeforeTheHoliday()
        {
            // The weeks are given out of order, and the week ending 20 January is the holiday week
            // itself.
            var history = new[]
            {
                Week("2024-01-13", 10, 40, 0, 40),
                Week("2024-01-06", 10, 20, 4, 40),
                Week("2024-01-20", 10, 60, 0, 40),
                Week("2023-12-30", 10, 0, 0, 40),
            };
            // Zero hours: total pay over total hours paid, from the weeks before the holiday week only.
            HolidayRate.Result zeroHours = HolidayRate.For(history, D("2024-01-20"), HolidayRate.Contract.ZeroHours, 9);
            // Pay before the holiday week: the week ending 13 January gives 400. The week ending 6
            // January gives 20 hours at 10 plus 4 overtime hours at 15, which is 260. The week
            // ending 30 December gives nothing.
            double pay = 400 + (200 + 4 * 10 * 1.5);
            // 660 over 64 hours = 10.3125. The 0-hour week counts as looked back but not as paid.
            Assert.Equal(pay / 64, zeroHours.Rate, 10);
            Assert.Equal(2, zeroHours.PaidWeeks);
            Assert.Equal(3, zeroHours.WeeksLookedBack);
            Assert.Equal(pay / 2, zeroHours.AverageWeeklyEarnings);
            Assert.False(zeroHours.FlooredToBasic);
            // Fixed hours: the mean of each week's pay over its contracted hours.
            HolidayRate.Result fixedHours = HolidayRate.For(history, D("2024-01-20"), HolidayRate.Contract.FixedHours, 9);
            // (10.00 + 6.50) / 2 = 8.25, which is under the basic of 9, so the rate is floored.
            Assert.Equal((400 / 40.0 + 260 / 40.0) / 2, fixedHours.BeforeFloor.Value, 10);
            Assert.Equal(9, fixedHours.Rate);
            Assert.True(fixedHours.FlooredToBasic);
            // Never below the basic rate for the holiday week; nothing to average falls back to basic.
            HolidayRate.Result floored = HolidayRate.For(history, D("2024-01-20"), HolidayRate.Contract.ZeroHours, 11);
            // 10.3125 is under the basic of 11.
            Assert.Equal(11, floored.Rate);
            Assert.True(floored.FlooredToBasic);
            // With no history the rate is the basic rate, and there is nothing before the floor.
            HolidayRate.Result none = HolidayRate.For(null, D("2024-01-20"), HolidayRate.Contract.ZeroHours, 9);
            Assert.Equal(new object[] { 9.0, null, true }, new object[] { none.Rate, none.BeforeFloor, none.FlooredToBasic });
        }

        [Fact]
        public void HolidayRateStopsAtFiftyTwoPaidWeeksOrAHundredAndFourLookedAt()
        {
            DateTime holiday = D("2024-01-20");
            // Weeks 1 to 52 back have 10 hours each, and weeks 53 to 60 have 100.
            IEnumerable<HolidayRate.Week> weeks = Enumerable.Range(1, 60)
                .Select(n => new HolidayRate.Week { WeekEnding = holiday.AddDays(-7 * n), BasicRate = 10, HoursWorked = n <= 52 ? 10 : 100 });
            HolidayRate.Result result = HolidayRate.For(weeks, holiday, HolidayRate.Contract.ZeroHours, 1);
            // Counting stops at 52 weeks with pay, so weeks 53 to 60 are not used.
            Assert.Equal(52, result.PaidWeeks);
            Assert.Equal(10, result.Rate);
            Assert.False(result.Short);
            IEnumerable<HolidayRate.Week> sparse = Enumerable.Range(1, 120)
                .Select(n => new HolidayRate.Week { WeekEnding = holiday.AddDays(-7 * n), BasicRate = 10, HoursWorked = n % 2 == 0 ? 10 : 0 });
            HolidayRate.Result looked = HolidayRate.For(sparse, holiday, HolidayRate.Contract.ZeroHours, 1);
            Assert.Equal(104, looked.WeeksLookedBack);
            Assert.Equal(52, looked.PaidWeeks);
            // 40 weeks give only 20 paid weeks, which is flagged Short.
            Assert.True(HolidayRate.For(sparse.Take(40), holiday, HolidayRate.Contract.ZeroHours, 1).Short);
        }

        [Theory]
        [InlineData(11.0, 10.0, 8.0, 8.0)]
        [InlineData(9.5, 10.0, 8.0, -4.0)]
        [InlineData(12.0, 10.0, 0.0, 0.0)]
        public void EnhancementIsTheHolidayHoursAtTheRateAboveBasic(double rate, double basic, double hours, double enhancement)
        {
            // The enhancement is holiday hours times the rate less basic: 8 x (11 - 10) = 8 and 8
            // x (9.5 - 10) = -4, so it can go below 0.
            Assert.Equal(enhancement, HolidayRate.Enhancement(rate, basic, hours));
        }

        [Theory]
        [InlineData(450.0, 37.5, 12.0)]
        [InlineData(450.0, 0.0, null)]
        [InlineData(null, 37.5, null)]
        public void SupersededRateIsWeeklyPayOverContractedHours(double? weekly, double contracted, double? rate)
        {
            // 450 / 37.5 = 12. No contracted hours, or no weekly pay, gives null.
            Assert.Equal(rate, SupersededHolidayRate.Rate(weekly, contracted));
        }

        [Fact]
        public void SupersededRateIsComparedWithTheCurrentOne()
        {
            // 12 - 10 = 2, which is 20% of the current 10. There is no percentage against a
            // current rate of 0. Uplift is the first rate less the second: 9.5 - 10 = -0.5.
            Assert.Equal(2.0, SupersededHolidayRate.Difference(12, 10));
            Assert.Equal(20.0, SupersededHolidayRate.DifferencePercent(12, 10));
            Assert.Null(SupersededHolidayRate.DifferencePercent(12, 0));
            Assert.Equal(-0.5, SupersededHolidayRate.Uplift(9.5, 10));
            Assert.Null(SupersededHolidayRate.Uplift(null, 10));
        }

        [Fact]
        public void ExtractWorkbookHoldsTheExtractTheOldMethodAndTheComparison()
        {
            var rows = new List<HolidayPayExtractExporter.Row>();
            foreach (string id in new[] { "10", "9" })
            {
                // Rows go in newest week first and employee 10 before 9, the reverse of the order
                // the cells come out in.
                for (int week = 2; week >= 0; week--)
                {
                    rows.Add(new HolidayPayExtractExporter.Row
                    {
                        EmployeeId = id, Name = "P" + id, WeekEnding = D("2024-01-06").AddDays(7 * week), BasicRate = 10,
                        ContractedHours = 40, HoursWorked = week == 0 ? 40 : 44, HolidayHours = week == 2 ? 8 : 0,
                    });
                }
            }
            List<string[]> cells = HolidayPayExtractExporter.Cells(rows);
            // Employee 9 before 10, each oldest week first; each week's rate comes only from the weeks before it.
            Assert.Equal(new[] { "9", "9", "9", "10", "10", "10" }, cells.Select(c => c[0]));
            // Column 13 for employee 9 works out as follows. The first week has no history and
            // falls back to the basic 10. The second uses only week 1: 400 / 40 = 10. The third
            // averages 10 and 440 / 40 = 11, giving 10.5.
            Assert.Equal(new[] { "10", "10", "10.5" }, cells.Take(3).Select(c => c[13]));
            // 84 is the 40 + 44 hours of the two earlier weeks.
            Assert.Equal("84", cells[2][14]);
            Assert.Equal("4", cells[2][15]);

            // The folder does not exist yet, so Write must create it. The finally block removes it
            // with everything inside.
            string path = Path.Combine(Path.GetTempPath(), "extract-" + Guid.NewGuid().ToString("N"), "x.xlsx");
            try
            {
                // Write returns the path it wrote to.
                Assert.Equal(path, HolidayPayExtractExporter.Write(rows, path));
                using (SpreadsheetDocument document = SpreadsheetDocument.Open(path, false))
                {
                    Assert.Equal(new[] { "Extract", "Old method", "Comparison" },
                        document.WorkbookPart.Workbook.Descendants<DocumentFormat.OpenXml.Spreadsheet.Sheet>().Select(s => s.Name.Value));
                }
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(path), true);
            }
            // The time is added before the extension as HHmmss.
            Assert.Equal("x_140309.xlsx", HolidayPayExtractExporter.StampedFileName("x.xlsx", D("2024-01-06").AddHours(14).AddMinutes(3).AddSeconds(9)));
            // A blank name gets a default one with the day, as dd-MM-yyyy, as well as the time.
            Assert.Equal("HolidayPayGrid_Extract_06-01-2024_140309.xlsx", HolidayPayExtractExporter.StampedFileName(" ", D("2024-01-06").AddHours(14).AddMinutes(3).AddSeconds(9)));
        }

        [Fact]
        public void SkippedWeeksAreDescribedOncePerReasonUpToThree()
        {
            var skipped = new List<HolidayPayExtractBuilder.SkippedWeek>
            {
                new HolidayPayExtractBuilder.SkippedWeek { WeekEnding = D("2024-01-20"), Reason = "Timeout " },
                new HolidayPayExtractBuilder.SkippedWeek { WeekEnding = D("2024-01-13"), Reason = "Timeout" },
                new HolidayPayExtractBuilder.SkippedWeek { WeekEnding = D("2024-01-27"), Reason = null },
                new HolidayPayExtractBuilder.SkippedWeek { WeekEnding = D("2024-02-03"), Reason = "B" },
                new HolidayPayExtractBuilder.SkippedWeek { WeekEnding = D("2024-02-10"), Reason = "C" },
            };
            // Groups are separated by a blank line.
            string[] groups = HolidayPayExtractBuilder.Describe(skipped).Split(new[] { Environment.NewLine + Environment.NewLine }, StringSplitOptions.None);
            Assert.Equal(3, groups.Length);
            // Reasons are trimmed before grouping, so "Timeout " and "Timeout" make one group of
            // 2. The first week shown is the earliest, 13 January, whatever the list order.
            Assert.Equal("  • Timeout" + Environment.NewLine + "    (2 weeks, first week ending 13 Jan 2024)", groups[0]);
            // A null reason is shown as "Unknown error."
            Assert.Contains("Unknown error.", groups[1]);
            // Only three groups are described, so C is left out. A single week uses the singular
            // form.
            Assert.Contains("(1 week, week ending 03 Feb 2024)", groups[2]);
            Assert.Equal("", HolidayPayExtractBuilder.Describe(null));
        }

        // ---------------------------------------------------------------- holiday pay / enhancement

        [Fact]
        public void AverageWeeklyEarningsLeavesOutEmptyWeeks()
        {
            // 0 and null weeks are left out: (400 + 300) / 2 = 350 over 2 weeks, which is flagged
            // Short.
            HolidayPay.Earnings earnings = HolidayPay.AverageWeeklyEarnings(new double?[] { 400, 0, null, 300 });
            Assert.Equal(350, earnings.Average);
            Assert.Equal(2, earnings.Weeks);
            Assert.True(earnings.Short);
            // With no week left, or no list at all, there is no average rather than 0.
            Assert.Null(HolidayPay.AverageWeeklyEarnings(new double?[] { 0, null }).Average);
            Assert.Null(HolidayPay.AverageWeeklyEarnings(null).Average);
        }

        [Theory]
        [InlineData(1240.0, 100.0, 10.0, 2.4)]
        [InlineData(900.0, 100.0, 10.0, 0.0)]
        [InlineData(1240.0, 0.0, 10.0, null)]
        [InlineData(1240.0, 100.0, null, null)]
        public void EnhancementRateIsAverageHourlyPayAboveBasicNeverBelow(double gross, double hours, double? basic, double? enhancement)
        {
            // 1240 / 100 = 12.40, and less the 10 basic that gives 2.40. 9.00 an hour is below
            // basic and gives 0. No hours, or no basic, gives null.
            Assert.Equal(enhancement, HolidayPayEnhancementRate.Enhancement(gross, hours, basic));
        }

        // ---------------------------------------------------------------- attendance

        [Theory]
        [InlineData(8.0, 1, 7.5, 30.0, 7.5)]
        [InlineData(7.0, 1, 7.5, 30.0, 6.5)]
        [InlineData(7.0, 2, 7.5, 30.0, 7.0)]
        [InlineData(0.25, 1, 7.5, 30.0, 0.0)]
        [InlineData(5.0, 2, 0.0, 30.0, 0.0)]
        public void AttendedHoursTakeTheBreakOffASingleClockingAndCapAtThePattern(double clocked, int clockings, double patternHours, double breakMinutes, double attended)
        {
            // One clocking loses the 30-minute break: 8 - 0.5 = 7.5, capped at the 7.5 pattern
            // hours, and 7 - 0.5 = 6.5. Two clockings keep all 7 hours. 0.25 - 0.5 stops at 0, and
            // a 0-hour pattern caps everything at 0.
            Assert.Equal(attended, AttendanceHours.AttendedOnDay(clocked, clockings, new AttendanceHours.PatternDay { Hours = patternHours, BreakMinutes = breakMinutes }), 10);
        }

        [Theory]
        [InlineData(7.0, 7.5, 93.3)]
        [InlineData(9.0, 7.5, 100.0)]
        [InlineData(1.0, 0.0, null)]
        public void AttendancePercentIsOfWhatWasExpected(double attended, double expected, double? percent)
        {
            // 7 / 7.5 = 93.33% and shows as 93.3. 9 / 7.5 is capped at 100. Nothing expected gives
            // null.
            Assert.Equal(percent, AttendanceHours.Percent(attended, expected));
        }

        [Theory]
        [InlineData(20.0, 40.0, 37.5, 0.0, 18.75, 18.6, true)]
        [InlineData(40.0, 40.0, 0.0, 8.0, 32.0, 30.0, false)]
        [InlineData(40.0, 40.0, 37.5, 40.0, 0.0, 0.0, true)]
        public void FlexibleWeekIsJudgedAgainstItsShareOfTheContract(double pattern, double fullPattern, double contracted, double absence,
            double required, double clocked, bool complete)
        {
            // Required is the pattern's share of the contract less absence: 20 / 40 x 37.5 =
            // 18.75. With no contract the pattern hours are used instead, so 40 - 8 = 32. Absence
            // larger than the share stops the figure at 0.
            var week = new FlexibleHours.Week { PatternHours = pattern, FullPatternHours = fullPattern, ContractedWeek = contracted, AbsenceHours = absence, Clocked = clocked };
            Assert.Equal(required, week.Required, 10);
            // 18.6 clocked against 18.75 still counts as complete, so a small shortfall is
            // allowed. 30 against 32 is not complete.
            Assert.Equal(complete, week.Complete);
            // Shortfall is 0 when the week is complete, and otherwise required less clocked: 32 -
            // 30 = 2.
            Assert.Equal(complete ? 0 : required - clocked, week.Shortfall, 10);
        }

        [Fact]
        public void FlexibleWeeksRunSundayToSaturdayFromTheContractStart()
        {
            // Weeks are keyed by their Sunday. A contract starting Wednesday 10 January begins in
            // the week of 7 January, and 21 January at 09:00 still brings in the week of 21
            // January.
            Dictionary<DateTime, FlexibleHours.Week> weeks = FlexibleHours.WeeksOf(D("2024-01-10"), D("2024-01-21").AddHours(9));
            Assert.Equal(new[] { D("2024-01-07"), D("2024-01-14"), D("2024-01-21") }, weeks.Keys);
            // A week ends on its Saturday, and a Saturday is its own week ending.
            Assert.Equal(D("2024-01-13"), weeks[D("2024-01-07")].Ending);
            Assert.Equal(D("2024-01-13"), FlexibleHours.WeekEnding(D("2024-01-13")));
            // Covers matches by day, so 08:00 on 14 January counts and the next day does not. With
            // the flag false, nothing is covered.
            Assert.True(FlexibleHours.Covers(true, D("2024-01-14").AddHours(8), D("2024-01-14")));
            Assert.False(FlexibleHours.Covers(true, D("2024-01-15"), D("2024-01-14")));
            Assert.False(FlexibleHours.Covers(false, null, D("2024-01-14")));
        }

        [Fact]
        public void AttendanceWorkbookIsWrittenWithoutTheSortColumn()
        {
            var data = new DataTable();
            data.Columns.Add("Name", typeof(string));
            data.Columns.Add("Attendance_Percent", typeof(double));
            data.Columns.Add("Bradford_Factor", typeof(int));
            data.Columns.Add("Minutes_Late", typeof(int));
            data.Columns.Add("Risk_Rank", typeof(int));
            data.Rows.Add("Brown", 97.5, 20, 0, 2);
            data.Rows.Add("Smith", 88.0, DBNull.Value, 45, 1);
            // The sort is set on the view only, so the table's rows stay Brown then Smith.
            data.DefaultView.Sort = "Risk_Rank ASC";
            string folder = Path.Combine(Path.GetTempPath(), "attendance-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // Clone copies the columns but no rows, and an empty table is refused.
                Assert.Throws<InvalidOperationException>(() => AttendanceWorkbookExporter.Export(data.Clone(), "Jan 2024", folder));
                string path = AttendanceWorkbookExporter.Export(data, "Jan 2024", folder);
                // Export also leaves a FormatAttendance .bas file in the folder.
                Assert.Single(Directory.GetFiles(folder, "FormatAttendance *.bas"));
                using (SpreadsheetDocument document = SpreadsheetDocument.Open(path, false))
                {
                    WorkbookPart book = document.WorkbookPart;
                    Assert.Equal(new[] { "Attendance", "Charts" }, book.Workbook.Descendants<DocumentFormat.OpenXml.Spreadsheet.Sheet>().Select(s => s.Name.Value));
                    string[][] rows = ((WorksheetPart)book.GetPartById(book.Workbook.Descendants<DocumentFormat.OpenXml.Spreadsheet.Sheet>().First().Id))
                        .Worksheet.Descendants<DocumentFormat.OpenXml.Spreadsheet.Row>()
                        .Select(r => r.Elements<DocumentFormat.OpenXml.Spreadsheet.Cell>().Select(c => Text(book, c)).ToArray()).ToArray();
                    // Underscores become spaces in the headings, and Risk_Rank is not written.
                    Assert.Equal(new[] { "Name", "Attendance Percent", "Bradford Factor", "Minutes Late" }, rows[0]);
                    // The rows follow the view's sort: Smith (rank 1) first.
                    Assert.Equal("Smith", rows[1][0]);
                    // 88.0 is written as 88.
                    Assert.Equal("88", rows[1][1]);
                    Assert.Equal("Brown", rows[2][0]);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        private static string Text(WorkbookPart book, DocumentFormat.OpenXml.Spreadsheet.Cell cell)
        {
            // Plain cells carry their text in CellValue, and inline-string cells in the cell
            // itself; a shared-string cell holds only an index.
            string value = cell.CellValue != null ? cell.CellValue.Text : cell.InnerText;
            if (cell.DataType != null && cell.DataType.Value == DocumentFormat.OpenXml.Spreadsheet.CellValues.SharedString)
            {
                // The index picks the entry from the workbook's shared string table.
                return book.SharedStringTablePart.SharedStringTable.ElementAt(int.Parse(value)).InnerText;
            }
            return value;
        }
    }
}
