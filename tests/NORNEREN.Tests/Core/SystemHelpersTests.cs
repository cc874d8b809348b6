// Telephone dialling, helpers for other areas (LoadingCapacity, PaperworkLines, StockColorScheme,
// RoutingLineColours).
using System;
using System.Drawing;
using NORNEREN.Common_Code;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    public class SystemHelpersTests
    {
        private const string Capacity = "NORNEREN.Common_Code.LoadingCapacity";

        [Theory]
        [InlineData("+44 (0)20 7946 0000", "+442079460000")]
        [InlineData("01234 567890/22", "01234567890")]
        [InlineData("(0) 12 (0) 34", "1234")]
        [InlineData("(01234) 56789", "0123456789")]
        [InlineData("ext 12, 3", "12")]
        [InlineData("  ", "")]
        public void DialledDigitsDropExtensionsAndTheBracketedTrunkZero(string typed, string digits)
        {
            Assert.Equal(digits, TelephoneDial.Digits(typed));
        }

        [Theory]
        [InlineData("+44 (0)20 7946 0000", "tel:+442079460000")]
        [InlineData("+1 2", "")]
        [InlineData("123", "tel:123")]
        public void NumberIsDialledThroughTheTelScheme(string typed, string uri)
        {
            Assert.Equal(uri, TelephoneDial.Uri(typed));
            Assert.Equal(uri.Length > 0, TelephoneDial.CanDial(typed));
        }

        [Theory]
        [InlineData(100, 5, DayOfWeek.Monday, DayOfWeek.Wednesday, 60)]
        [InlineData(100, 0, DayOfWeek.Monday, DayOfWeek.Wednesday, 60)]
        [InlineData(70, 9, DayOfWeek.Sunday, DayOfWeek.Saturday, 10)]
        [InlineData(90, 4.5, DayOfWeek.Saturday, DayOfWeek.Tuesday, 70)]
        [InlineData(100, 5, DayOfWeek.Monday, DayOfWeek.Monday, 100)]
        [InlineData(-5, 5, DayOfWeek.Monday, DayOfWeek.Friday, 0)]
        public void CapacityLeftInTheWeekTakesOffTheWorkingDaysGoneBy(double weekly, double days, DayOfWeek weekStarts, DayOfWeek starts, double left)
        {
            Assert.Equal(left, (double)Call(Capacity, "LeftInTheWeek", weekly, days, weekStarts, starts), 6);
        }

        [Theory]
        [InlineData(DayOfWeek.Friday, 5, true)]
        [InlineData(DayOfWeek.Saturday, 5, false)]
        [InlineData(DayOfWeek.Saturday, 5.5, true)]
        [InlineData(DayOfWeek.Sunday, 6, false)]
        [InlineData(DayOfWeek.Sunday, 7, true)]
        public void WorkingDaysCountFromMonday(DayOfWeek day, double days, bool working)
        {
            Assert.Equal(working, (bool)Call(Capacity, "IsAWorkingDay", day, days));
        }

        [Theory]
        [InlineData("A or B", new[] { 7, 3, 7, 0 }, "(A or B) and not ({tblSalesInvoiceDetails.Detail_ID} in [3, 7])")]
        [InlineData(" ", new[] { 12 }, "not ({tblSalesInvoiceDetails.Detail_ID} in [12])")]
        [InlineData("A", new[] { 0, -1 }, "A")]
        public void PaperworkLeavesChosenLinesOff(string formula, int[] ids, string expected)
        {
            Assert.Equal(expected, PaperworkLines.WithoutLines(formula, ids));
        }

        [Fact]
        public void TooManyLinesToLeaveOffAreRefused()
        {
            int[] many = new int[5000];
            for (int i = 0; i < many.Length; i++) many[i] = i + 1;
            Assert.True(PaperworkLines.TooManyToLeaveOff(many));
            Assert.Throws<InvalidOperationException>(() => PaperworkLines.WithoutLines("A", many));
        }

        [Theory]
        [InlineData("159,255,255", 159, 255, 255)]
        [InlineData(" 1, 2 ,3", 1, 2, 3)]
        [InlineData("255,255", 0, 0, 0)]
        [InlineData("a,2,3", 0, 2, 3)]
        public void StockColoursAreReadFromRgbText(string text, int r, int g, int b)
        {
            Color colour = (Color)Call("NORNEREN.Common_Code.StockColorScheme", "convertStringRGBtoRGB", text);
            Assert.Equal(Color.FromArgb(r, g, b).ToArgb(), colour.ToArgb());
        }

        [Fact]
        public void RoutingLinesAreColouredByWorkCentreAndFinishedSubAssemblies()
        {
            string sub = RoutingLineColours.SubAssemblyCode;
            Assert.Equal(Color.SandyBrown, RoutingLineColours.RowColour("REM", true));
            Assert.Equal(RoutingLineColours.SubAssembly, RoutingLineColours.RowColour(sub, false));
            Assert.Equal(RoutingLineColours.SubAssemblyComplete, RoutingLineColours.RowColour(sub, true));
            Assert.Equal(RoutingLineColours.Uncoloured, RoutingLineColours.RowColour("rem", false));
        }
    }
}
