using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NORNEREN.Tests
{
    // Planning area: the parts in the build so far (the routing screen and the production-order
    // list wait on frmEstimate, frmQuotes, frmSalesOrders, frmProducts and frmPurchasingPlaceReceiveCost).
    public class PlanningAreaTests
    {
        // The new start / due date dialog says which of the two dates was chosen.
        [Theory]
        [InlineData("btnStartDate", true, false)]
        [InlineData("btnDueDate", false, true)]
        public void NewStartDateDialogReportsTheChosenDate(string button, bool start, bool due)
        {
            using (var dialog = new NORNEREN.frmStock.frmEnterNewStartDate())
            {
                dialog.Show();
                dialog.Controls.OfType<Button>().Single(b => b.Name == button).PerformClick();
                Assert.Equal(start, dialog.selectedDate);
                Assert.Equal(due, dialog.selectedDueDate);
                Assert.False(dialog.Visible);
            }
        }

        [Fact]
        public void ClosingTheStartDateDialogChoosesNothing()
        {
            using (var dialog = new NORNEREN.frmStock.frmEnterNewStartDate())
            {
                dialog.Show();
                dialog.Close();
                Assert.False(dialog.selectedDate);
                Assert.False(dialog.selectedDueDate);
            }
        }
    }
}
