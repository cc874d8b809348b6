/*
 * Turns DataTable rows into pie slices, one per distinct value of a grouping column, each sized by
 * the row count, sum or mean of a numeric column in that group. Each public method builds sorted
 * group names and a parallel array of values, then passes both to PopulatePieChart, which replaces
 * the chart's series.
 */
using System;
using LiveCharts.Wpf;
using LiveCharts;
using LiveCharts.WinForms;
using Newtonsoft.Json.Linq;
using LiveCharts.Wpf.Converters;
using System.Data;
using LiveCharts.Wpf.Charts.Base;
using LiveCharts.Wpf.Points;
using LiveCharts.Defaults;
using LiveCharts.Configurations;
using System.Linq;
using Microsoft.Extensions.Logging;
using PieChart = LiveCharts.WinForms.PieChart;

namespace NORNEREN.PieCharts
{
    internal class PlotPieCharts
    {

        public PlotPieCharts()
        {
        }

        public void PlotPieChartForGroupCount(DataTable dt, string groupColumn, string totalColumn, PieChart pieChart)
        {
            // Group keys are each cell's text form, deduplicated and sorted with the default
            // string comparer, so slices follow name order rather than row order.
            var names = dt.Rows.Cast<DataRow>().Select(row => row[groupColumn].ToString()).Distinct().OrderBy(item => item);

            string[] cols = names.ToArray();
            double[] values = new double[cols.Count()];

            for (int ix = 0; ix < cols.Count(); ix++)
            {
                // The converted total is discarded, so rows with a missing total still count;
                // three rows with one DBNull give 3.
                double result = dt.Rows.Cast<DataRow>().Where(col => col[groupColumn].ToString() == cols[ix]).Select(col => col[totalColumn] != DBNull.Value ? Convert.ToDouble(col[totalColumn]) : 0).Count();
                values[ix] = Math.Round(result, 2, MidpointRounding.AwayFromZero);
            }

            PopulatePieChart(pieChart, cols, values);
        }

        public void PlotPieChartForGroupTotals(DataTable dt, string groupColumn, string totalColumn, PieChart pieChart)
        {
            var names = dt.Rows.Cast<DataRow>().Select(row => row[groupColumn].ToString()).Distinct().OrderBy(item => item);

            string[] cols = names.ToArray();
            double[] values = new double[cols.Count()];

            for (int ix = 0; ix < cols.Count(); ix++)
            {
                double result = dt.Rows.Cast<DataRow>().Where(col => col[groupColumn].ToString() == cols[ix].ToString()).Select(col => col[totalColumn] != DBNull.Value ? Convert.ToDouble(col[totalColumn]) : 0).Sum();
                values[ix] = Math.Round(result, 2, MidpointRounding.AwayFromZero);
            }

            PopulatePieChart(pieChart, cols, values);
        }

        public void PlotPieChartForGroupAverages(DataTable dt, string groupColumn, string totalColumn, PieChart pieChart)
        {
            var names = dt.Rows.Cast<DataRow>().Select(row => row[groupColumn].ToString()).Distinct().OrderBy(item => item);

            string[] cols = names.ToArray();
            double[] values = new double[cols.Count()];

            for (int ix = 0; ix < cols.Count(); ix++)
            {
                double count = dt.Rows.Cast<DataRow>().Where(col => col[groupColumn].ToString() == cols[ix].ToString()).Select(col => col[totalColumn] != DBNull.Value ? Convert.ToDouble(col[totalColumn]) : 0).Count();
                double sum = dt.Rows.Cast<DataRow>().Where(col => col[groupColumn].ToString() == cols[ix].ToString()).Select(col => col[totalColumn] != DBNull.Value ? Convert.ToDouble(col[totalColumn]) : 0).Sum();
                // Count is at least 1 because every name came from an existing row; totals 3,
                // DBNull and 5 give 8 / 3, shown as 2.67.
                values[ix] = Math.Round(sum / count, 2, MidpointRounding.AwayFromZero);
            }

            PopulatePieChart(pieChart, cols, values);
        }
        /// <summary>
        /// Pairs columnNames[i] with values[i], so both arrays need matching length and order.
        /// </summary>
        private void PopulatePieChart(PieChart pieChart, string[] columnNames, double[] values)
        {
            SeriesCollection pieGroupCollection = new SeriesCollection();

            for (int i = 0; i < columnNames.Count(); i++)
            {
                var pieGroup = new PieSeries
                {
                    Title = columnNames[i],
                    Values = new ChartValues<ObservableValue> { new ObservableValue(values[i]) },
                    DataLabels = true
                };
                pieGroupCollection.Add(pieGroup);
            }

            // Assigning a new collection drops slices from earlier calls instead of adding to
            // them.
            pieChart.Series = pieGroupCollection;
            pieChart.LegendLocation = LiveCharts.LegendLocation.Right;
            pieChart.Update();

        }


    }
}
