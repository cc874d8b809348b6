// The work-centre load dashboard (WorkCentreLoadDataSource) and the operation lists it counts
// (frmReporting: Completed, Outstanding, Late and Overrun operations), on the SQL Server stand-in.
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using NORNEREN.Common_Code.LiveDashboards;
using NORNEREN.frmReporting;
using Xunit;

namespace NORNEREN.Tests
{
    /// <summary>
    /// The Database collection shares the SQL Server fixture, and its tests do not run in parallel.
    /// </summary>
    [Collection("Database")]
    public class WorkCentreLoadTests : IDisposable
    {
        /// <summary>
        /// Captured before the constructor body runs and put back in Dispose, so a test's changes
        /// to the connection string and culture do not reach the next test.
        /// </summary>
        private readonly string saved = DevExpress.Xpo.XpoDefault.ConnectionString;
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;

        // Monday 3 June 2024.
        private static readonly DateTime Monday = new DateTime(2024, 6, 3);

        public WorkCentreLoadTests(SqlServerFixture server)
        {
            SystemTestSupport.NewCompany(server);
            // British, as start.sh runs the program.
            CultureInfo.CurrentCulture = new CultureInfo("en-GB");
        }

        public void Dispose()
        {
            CultureInfo.CurrentCulture = culture;
            DevExpress.Xpo.XpoDefault.ConnectionString = saved;
        }

        private static int Insert(string sql, params object[] values)
        {
            // SCOPE_IDENTITY is selected in the same batch so the new row's identity comes back.
            // The CAST is there because SCOPE_IDENTITY returns a numeric.
            return Convert.ToInt32(SystemTestSupport.Sql(sql + "; SELECT CAST(SCOPE_IDENTITY() AS int)", values));
        }

        private static void Centre(string code, bool available, string category = null)
        {
            SystemTestSupport.Sql("INSERT INTO tblWorkCentres (WC_Code, Currently_Available, Category) VALUES (@p0, @p1, @p2)", code, available, category);
        }

        private static int Order(double manQty)
        {
            // The order quantity multiplies the run minutes. Order(2) with 30 run minutes plans 60
            // minutes.
            return Insert("INSERT INTO tblProductionOrderHeaders (Man_Qty) VALUES (@p0)", manQty);
        }

        // A routing operation of the order planned at prog + set + run per unit minutes.
        private static int Operation(int order, string centre, DateTime start, bool complete, double prog, double set, double run)
        {
            return Insert("INSERT INTO tblProductionOrderRoutingRoutings (PRO_ID, Stage, Work_Center_ID, Last_Calc_Start_Date, Stage_Complete, Prog_Minutes, Set_Minutes, Run_Minutes) "
                + "VALUES (@p0, 10, @p1, @p2, @p3, @p4, @p5, @p6)", order, centre, start, complete, prog, set, run);
        }

        private static void Booking(int operation, DateTime from, DateTime to)
        {
            // A time booking against an operation. The operation's actual time is the sum of its
            // bookings.
            SystemTestSupport.Sql("INSERT INTO tblSFDCEntries (PRO_Routing_ID, Start_Time, End_Time) VALUES (@p0, @p1, @p2)", operation, from, to);
        }

        private static int[] Ids(DataTable operations)
        {
            // The ids are sorted, so comparisons do not depend on the order of rows.
            return operations.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["Routing_ID"])).OrderBy(id => id).ToArray();
        }

        [Fact]
        public void DashboardCountsTheWeeksOperationsOfAvailableCentres()
        {
            // Today is used because Last7Days is counted back from the current date.
            DateTime today = DateTime.Today;
            Centre("MILL", true);
            Centre("LATHE", true);
            Centre("SAW", false);
            int order = Order(2);
            // MILL: 60 minutes planned, 120 booked and finished on its start day - over its hours, not late.
            int milled = Operation(order, "MILL", today.AddDays(-1), true, 0, 0, 30);
            Booking(milled, today.AddDays(-1).AddHours(8), today.AddDays(-1).AddHours(10));
            Operation(order, "MILL", today, false, 0, 0, 30);
            // LATHE: 10 hours planned (2 days of 8.5 hours), 1 hour booked on the third day - late, not over.
            int turned = Operation(order, "LATHE", today.AddDays(-2), true, 0, 0, 300);
            Booking(turned, today.AddHours(8), today.AddHours(9));
            // Outside the last 7 days, and on a centre that is not available.
            Operation(order, "LATHE", today.AddDays(-20), false, 0, 0, 30);
            Operation(order, "SAW", today.AddDays(-1), true, 0, 0, 30);

            DashboardModel model = new WorkCentreLoadDataSource().Load(DashboardRange.Last7Days);

            // Completed 2 counts MILL's and LATHE's finished operations; the 20-day-old one and
            // SAW's are left out. Outstanding 1 is MILL's open operation. Late 1 is LATHE's and
            // over 1 is MILL's.
            Assert.Equal(new[] { "Completed 2 Good", "Outstanding 1 Warning", "Finished late 1 Bad", "Over planned hours 1 Info" },
                model.Tiles.Select(t => t.Label + " " + t.Value + " " + t.Status));
            // Only available centres with work in the period appear, in this order. The series
            // give one value per category.
            Assert.Equal(new[] { "MILL", "LATHE" }, model.Categories);
            Assert.Equal(new[] { "Completed 1,1", "Outstanding 1,0" }, model.Series.Select(s => s.Name + " " + string.Join(",", s.Values)));
        }

        [Fact]
        public void LateOperationsAllowThePlannedHoursInWorkingDaysRoundedUp()
        {
            // 1020 minutes is 17 hours. Starting and ending on the same day selects the operations
            // that start on that day.
            int order = Order(1);
            // 17 hours planned from Monday: two days at 8.5 hours, so due by the end of Tuesday.
            int onTime = Operation(order, "MILL", Monday.AddHours(10), true, 0, 0, 1020);
            // This one's last booking ends within the second working day, so it is on time.
            Booking(onTime, Monday.AddDays(1).AddHours(8), Monday.AddDays(1).AddHours(16));
            int late = Operation(order, "MILL", Monday.AddHours(10), true, 0, 0, 1020);
            Booking(late, Monday.AddHours(10), Monday.AddHours(12));
            // This one's second booking falls on the third day, after the allowance, so it is
            // late.
            Booking(late, Monday.AddDays(2).AddHours(7), Monday.AddDays(2).AddHours(8));
            // Nothing planned still has its start day.
            int sameDay = Operation(order, "MILL", Monday, true, 0, 0, 0);
            // Booked on its own start day, so it is on time. nextDay is booked the following
            // morning, so it is late.
            Booking(sameDay, Monday.AddHours(16), Monday.AddHours(17));
            int nextDay = Operation(order, "MILL", Monday, true, 0, 0, 0);
            Booking(nextDay, Monday.AddDays(1).AddHours(6), Monday.AddDays(1).AddHours(7));
            // No bookings, or not complete: never late.
            Operation(order, "MILL", Monday, true, 0, 0, 60);
            int open = Operation(order, "MILL", Monday, false, 0, 0, 60);
            Booking(open, Monday.AddDays(5), Monday.AddDays(5).AddHours(1));

            Assert.Equal(new[] { late, nextDay }, Ids(new LateOperations(8.5).SetStartDate(Monday).SetEndDate(Monday).GetOperations(null, WorkCenterGroupByOptions.WorkCenter)));
            // At 24 hours a day the 17 hours fit in one day, so Tuesday is late as well.
            Assert.Equal(new[] { onTime, late, nextDay }, Ids(new LateOperations(24).SetStartDate(Monday).SetEndDate(Monday).GetOperations(null, WorkCenterGroupByOptions.WorkCenter)));
        }

        [Fact]
        public void LateOperationsRefuseADayWithoutHours()
        {
            // A working day of 0 hours is refused with ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => new LateOperations(0).GetOperations(null, WorkCenterGroupByOptions.WorkCenter));
        }

        [Fact]
        public void OverrunOperationsBookMoreMinutesThanPlanned()
        {
            // The quantity is 3, so each run minute counts three times.
            int order = Order(3);
            // 10 + 20 + 3 x 50 = 180 minutes planned.
            int over = Operation(order, "MILL", Monday, true, 10, 20, 50);
            // The bookings are 120 and 61 minutes, 181 in total, one over the 180 planned. exact
            // books 180 and is left out.
            Booking(over, Monday.AddHours(8), Monday.AddHours(10));
            Booking(over, Monday.AddHours(11), Monday.AddHours(12).AddMinutes(1));
            int exact = Operation(order, "MILL", Monday, true, 10, 20, 50);
            Booking(exact, Monday.AddHours(8), Monday.AddHours(11));
            // Planned at 0 with one minute booked counts as overrun. The same with no bookings
            // does not, and neither does an open operation however long it was booked.
            int unplanned = Operation(order, "MILL", Monday, true, 0, 0, 0);
            Booking(unplanned, Monday.AddHours(8), Monday.AddHours(8).AddMinutes(1));
            Operation(order, "MILL", Monday, true, 0, 0, 0);
            int open = Operation(order, "MILL", Monday, false, 0, 0, 1);
            Booking(open, Monday.AddHours(8), Monday.AddHours(16));

            Assert.Equal(new[] { over, unplanned }, Ids(new OverrunOperations().SetStartDate(Monday).SetEndDate(Monday).GetOperations(null, WorkCenterGroupByOptions.WorkCenter)));
        }

        [Fact]
        public void EveryListTakesTheSameWholeDaysAndCentres()
        {
            // The apostrophe in O'NEIL checks that a name with a quote still matches the filter.
            Centre("O'NEIL", true, "Turning");
            Centre("LATHE", true, "Turning");
            Centre("MILL", true, "Milling");
            int order = Order(1);
            // One operation of each kind (complete, late and over its 1 planned minute; not complete) per centre and day.
            int[] complete = new int[4], open = new int[4];
            // The starts are Sunday 23:00, Monday 00:00, Tuesday 23:59 and Wednesday 00:00.
            DateTime[] starts = { Monday.AddDays(-1).AddHours(23), Monday, Monday.AddDays(1).AddHours(23).AddMinutes(59), Monday.AddDays(2) };
            string[] centres = { "O'NEIL", "LATHE", "MILL", "O'NEIL" };
            for (int i = 0; i < 4; i++)
            {
                complete[i] = Operation(order, centres[i], starts[i], true, 0, 0, 1);
                // Booked an hour, three days after start, against 1 planned minute. That makes
                // each complete operation both late and over.
                Booking(complete[i], starts[i].AddDays(3), starts[i].AddDays(3).AddHours(1));
                open[i] = Operation(order, centres[i], starts[i], false, 0, 0, 1);
            }
            // Monday to Tuesday, whatever the times given: the operations of index 1 and 2.
            DateTime from = Monday.AddHours(12), to = Monday.AddDays(1).AddHours(1);
            // The Category filter "Turning" matches LATHE at index 1; the O'NEIL operations at 0
            // and 3 lie outside the days, and the blank entry matches nothing. The WorkCentre
            // filter picks MILL at index 2, since O'NEIL again falls outside.
            foreach (var filter in new[] { Tuple.Create(new[] { "Turning", " " }, WorkCenterGroupByOptions.Category, 1), Tuple.Create(new[] { "MILL", "O'NEIL" }, WorkCenterGroupByOptions.WorkCenter, 2) })
            {
                int wanted = filter.Item3;
                Assert.Equal(new[] { complete[wanted] }, Ids(new CompletedOperations().SetStartDate(from).SetEndDate(to).GetOperations(filter.Item1, filter.Item2)));
                Assert.Equal(new[] { open[wanted] }, Ids(new OutstandingOperations().SetStartDate(from).SetEndDate(to).GetOperations(filter.Item1, filter.Item2)));
                Assert.Equal(new[] { complete[wanted] }, Ids(new LateOperations(8.5).SetStartDate(from).SetEndDate(to).GetOperations(filter.Item1, filter.Item2)));
                Assert.Equal(new[] { complete[wanted] }, Ids(new OverrunOperations().SetStartDate(from).SetEndDate(to).GetOperations(filter.Item1, filter.Item2)));
            }
            // No centres named: every centre's work in the period.
            Assert.Equal(new[] { complete[1], complete[2] }, Ids(new LateOperations(8.5).SetStartDate(from).SetEndDate(to).GetOperations(new string[0], WorkCenterGroupByOptions.WorkCenter)));
        }

        [Fact]
        public void CompletedAndOutstandingTakeTheirDatesUnderAMonthFirstCulture()
        {
            // Under a month-first culture, a date passed as text in day-first order would select a
            // different day and miss both rows.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            int order = Order(1);
            int done = Operation(order, "MILL", Monday, true, 0, 0, 1);
            int open = Operation(order, "MILL", Monday, false, 0, 0, 1);

            Assert.Equal(new[] { done }, Ids(new CompletedOperations().SetStartDate(Monday).SetEndDate(Monday).GetOperations(null, WorkCenterGroupByOptions.WorkCenter)));
            DataTable outstanding = new OutstandingOperations().SetStartDate(Monday).SetEndDate(Monday).GetOperations(null, WorkCenterGroupByOptions.WorkCenter);
            Assert.Equal(new[] { open }, Ids(outstanding));
            // Nothing booked yet: no actual minutes.
            Assert.Equal(0.0, Convert.ToDouble(outstanding.Rows[0]["Actual_Run_Minutes"]));
        }

        [Fact]
        public void CompletedOperationsKeepThePartHourOfActualTime()
        {
            int operation = Operation(Order(1), "MILL", Monday, true, 0, 0, 60);
            Booking(operation, Monday.AddHours(8), Monday.AddHours(9).AddMinutes(30));

            DataTable completed = new CompletedOperations().SetStartDate(Monday).SetEndDate(Monday).GetOperations(null, WorkCenterGroupByOptions.WorkCenter);

            // 90 minutes booked gives 1.5 hours, not a whole number of hours.
            Assert.Equal(1.5, Convert.ToDouble(Assert.Single(completed.Rows.Cast<DataRow>())["Actual_Run_Hours"]));
        }
    }
}
