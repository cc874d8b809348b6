/*
 * Checks three static helpers: how payroll frequency names map to flags and weeks, how work-centre
 * codes become an SQL condition, and how a picker's search text becomes a DataView row filter.
 */
using System.Data;
using NORNEREN;
using NORNEREN.Common_Code;
using NORNEREN.frmSystem;
using Xunit;

namespace NORNEREN.Tests
{
    public class SharedClassesTests
    {
        /// <summary>
        /// Traced: "4 Weekly Paid Weekly" still counts as four-weekly; Monthly sets neither flag
        /// but gives 4 weeks; null gives 1.
        /// </summary>
        [Theory]
        [InlineData("Fortnightly", true, false, 2)]
        [InlineData("TwoWeekly", true, false, 2)]
        [InlineData("4 Weekly", false, true, 4)]
        [InlineData("4 Weekly Paid Weekly", false, true, 4)]
        [InlineData("FourWeekly", false, true, 4)]
        [InlineData("Monthly", false, false, 4)]
        [InlineData("Weekly (No Holiday)", false, false, 1)]
        [InlineData(null, false, false, 1)]
        public void PayrollFrequencyReadsPersonAndLoanFrequencies(string frequency, bool fortnightly, bool fourWeekly, int weeks)
        {
            Assert.Equal(fortnightly, PayrollFrequency.IsFortnightly(frequency));
            Assert.Equal(fourWeekly, PayrollFrequency.IsFourWeekly(frequency));
            Assert.Equal(weeks, PayrollFrequency.WeeksInPeriod(frequency));
        }

        [Fact]
        public void WorkCentreConditionQuotesCodesAndFollowsTheGrouping()
        {
            // The empty code is dropped and the quote in O'B doubled; the result keeps a trailing
            // space.
            Assert.Equal("Work_Center_ID IN ('A','O''B') ", GetWorkCentersInSQLString.Get("Work_Center_ID", new[] { "A", "", "O'B" }, WorkCenterGroupByOptions.WorkCenter));
            Assert.Equal("Work_Center_ID IN (SELECT WC_Code FROM tblWorkCentres WHERE Category IN ('Saw')) ", GetWorkCentersInSQLString.Get("Work_Center_ID", new[] { "Saw" }, WorkCenterGroupByOptions.Category));
            // No codes gives 1=1, a condition every row meets.
            Assert.Equal("1=1 ", GetWorkCentersInSQLString.Get("Work_Center_ID", null, WorkCenterGroupByOptions.WorkCenter));
        }

        [Fact]
        public void PickerFilterNeedsEveryWordAndCanNameAColumn()
        {
            var table = new DataTable();
            table.Columns.Add("Product_Code");
            table.Columns.Add("Full_Description");
            table.Rows.Add("ABC-1", "Steel bracket");
            table.Rows.Add("XYZ-2", "Steel ABC plate");

            // Every word must appear, ignoring case, so only "Steel ABC plate" is left.
            table.DefaultView.RowFilter = frmSearchPicker.RowFilterFor("steel plate", table);
            Assert.Equal(1, table.DefaultView.Count);
            // A column prefix narrows the search to that column, so the plate row, with ABC only
            // in its description, drops out.
            table.DefaultView.RowFilter = frmSearchPicker.RowFilterFor("product_code:ABC", table);
            Assert.Equal(1, table.DefaultView.Count);
            Assert.Equal("ABC-1", table.DefaultView[0]["Product_Code"]);
            // A quote and brackets do not break the filter expression; nothing matches.
            table.DefaultView.RowFilter = frmSearchPicker.RowFilterFor("it's [odd]", table);
            Assert.Equal(0, table.DefaultView.Count);
        }
    }
}
