/*
 * Builds a live dashboard of operation counts per work centre for a chosen date range. Load turns
 * the range into start and end dates and fetches the active work centre codes. It then runs four
 * operation queries over those centres and that period: completed, outstanding, late and overrun.
 * The row totals of all four fill the summary tiles. Only completed and outstanding rows are
 * counted per centre, and those counts feed the bar chart, ranked by their combined total. Counts
 * are keyed case-insensitively, so codes that differ only in case are merged.
 */
using NORNEREN.frmReporting;
using NORNEREN.frmSystem;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NORNEREN.Common_Code.LiveDashboards
{
    // Work centre load for the chosen period, counted by the period the work was scheduled to start.
    public class WorkCentreLoadDataSource : IDashboardDataSource
    {
        /// <summary>
        /// Of the four queries, only the late-operations query receives this working-day length.
        /// </summary>
        private const double DayWorkingHours = 8.5;

        private const int MaxBars = 15; // keep the chart legible; the busiest work centres are the interesting ones

        public string Title { get { return "Work Centre Load - Live"; } }

        public DashboardModel Load(DashboardRange range)
        {
            DateTime from = DashboardRanges.StartOf(range);
            DateTime to = DashboardRanges.EndOf(range);

            // All four queries get the same centre list, so the tiles and the chart cover the same
            // set of work centres.
            string[] activeCentres = GetActiveWorkCentres();

            DataTable completed = new CompletedOperations().SetStartDate(from).SetEndDate(to).GetOperations(activeCentres, WorkCenterGroupByOptions.WorkCenter);
            DataTable outstanding = new OutstandingOperations().SetStartDate(from).SetEndDate(to).GetOperations(activeCentres, WorkCenterGroupByOptions.WorkCenter);
            DataTable late = new LateOperations(DayWorkingHours).SetStartDate(from).SetEndDate(to).GetOperations(activeCentres, WorkCenterGroupByOptions.WorkCenter);
            DataTable overrun = new OverrunOperations().SetStartDate(from).SetEndDate(to).GetOperations(activeCentres, WorkCenterGroupByOptions.WorkCenter);

            Dictionary<string, int> completedBy = CountByWorkCentre(completed);
            Dictionary<string, int> outstandingBy = CountByWorkCentre(outstanding);

            DashboardModel model = new DashboardModel
            {
                Title = "Work centre load",
                Subtitle = DashboardRanges.DescriptionOf(range) + " - operations scheduled to start " +
                            (range == DashboardRange.Today ? "today" : "between " + from.ToShortDateString() + " and " + to.ToShortDateString()),
                GeneratedAt = DateTime.Now,
                ValueLabel = "operations",
                ChartTitle = "Operations by work centre",
                EmptyMessage = "No operations scheduled to start in this period."
            };

            // The tiles use raw row counts, and rows with an empty or missing Work_Center_ID are
            // included here. CountByWorkCentre drops those rows, so a tile total can exceed the
            // sum of its chart bars.
            int completedTotal = completed.Rows.Count;
            int outstandingTotal = outstanding.Rows.Count;
            int lateTotal = late.Rows.Count;
            int overrunTotal = overrun.Rows.Count;

            model.Tiles.Add(new DashboardTile("Completed", completedTotal.ToString("N0"), "Operations signed off",
                            completedTotal > 0 ? DashboardStatus.Good : DashboardStatus.Neutral));
            model.Tiles.Add(new DashboardTile("Outstanding", outstandingTotal.ToString("N0"), "Started or due, not yet complete",
                            outstandingTotal > 0 ? DashboardStatus.Warning : DashboardStatus.Neutral));
            model.Tiles.Add(new DashboardTile("Finished late", lateTotal.ToString("N0"), "Of those completed",
                            lateTotal > 0 ? DashboardStatus.Bad : DashboardStatus.Neutral));
            model.Tiles.Add(new DashboardTile("Over planned hours", overrunTotal.ToString("N0"), "Of those completed",
                            overrunTotal > 0 ? DashboardStatus.Info : DashboardStatus.Neutral));

            // Merges every centre with completed or outstanding work and ranks it by the two
            // counts added together. Ties are ordered by code. For example, A with 3 completed and
            // 2 outstanding and B with 5 outstanding both total 5, so A comes before B.
            List<string> chartedCentres = completedBy.Keys.Union(outstandingBy.Keys, StringComparer.OrdinalIgnoreCase)
                                                       .Select(code => new { Code = code, Total = Get(completedBy, code) + Get(outstandingBy, code) })
                                                       .Where(x => x.Total > 0)
                                                       .OrderByDescending(x => x.Total).ThenBy(x => x.Code, StringComparer.OrdinalIgnoreCase)
                                                       .Select(x => x.Code)
                                                       .ToList();

            if (chartedCentres.Count == 0)
            {
                model.ChartNote = ""; // EmptyMessage covers it
            }
            else if (chartedCentres.Count > MaxBars)
            {
                model.ChartNote = "Busiest " + MaxBars + " of " + chartedCentres.Count + " work centres. " +
                                  "Hover or tab through a bar for its figures.";
                // Trimming happens after the note is built, so the note still reports the full
                // count. With 20 centres it reads "Busiest 15 of 20" and 15 bars are drawn.
                chartedCentres = chartedCentres.Take(MaxBars).ToList();
            }
            else
            {
                model.ChartNote = "Hover or tab through a bar for its figures.";
            }

            DashboardSeries completedSeries = new DashboardSeries("Completed");
            DashboardSeries outstandingSeries = new DashboardSeries("Outstanding");
            // Categories and both series are appended in one loop, so position i in each list
            // refers to the same centre. A centre missing from one dictionary gets 0 there.
            foreach (string code in chartedCentres)
            {
                model.Categories.Add(code);
                completedSeries.Values.Add(Get(completedBy, code));
                outstandingSeries.Values.Add(Get(outstandingBy, code));
            }
            model.Series.Add(completedSeries);
            model.Series.Add(outstandingSeries);

            return model;
        }

        private static int Get(Dictionary<string, int> counts, string key)
        {
            // An absent key yields 0. The lookup uses the dictionary's own comparer, which is
            // case-insensitive for dictionaries built by CountByWorkCentre.
            int value; return counts.TryGetValue(key, out value) ? value : 0;
        }

        private static string[] GetActiveWorkCentres()
        {
            // The filter keeps centres whose code is not empty and whose Currently_Available is 1.
            // A null availability is treated as 0.
            DataTable centres = WorkCenters.GetWorkCentersAsDatatable("WC_Code <> '' AND ISNULL(Currently_Available,0) = 1");
            // Converting with ToString turns a null code into an empty string, so the length check
            // drops those rows as well.
            return centres.Rows.Cast<DataRow>()
                          .Select(r => r["WC_Code"].ToString())
                          .Where(code => code.Length > 0)
                          .ToArray();
        }

        // Counts rows per work centre identifier.
        private static Dictionary<string, int> CountByWorkCentre(DataTable dt)
        {
            var counts = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            // A null table or one without the ID column gives an empty dictionary. The chart then
            // falls back to EmptyMessage instead of failing.
            if (dt == null || !dt.Columns.Contains("Work_Center_ID")) return counts;

            foreach (DataRow row in dt.Rows)
            {
                // DBNull and blank IDs become empty and are skipped. Trimming together with the
                // case-insensitive comparer makes " A1 " and "a1" count under the same key.
                string key = row["Work_Center_ID"] == DBNull.Value ? "" : row["Work_Center_ID"].ToString().Trim();
                if (key.Length == 0) continue;
                counts[key] = Get(counts, key) + 1;
            }

            return counts;
        }
    }
}
