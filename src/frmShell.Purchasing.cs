/*
 * Appends two items to the Purchasing menu, each opening a fresh window of the shell on click.
 */
using System.Windows.Forms;

namespace NORNEREN
{
    public partial class frmShell
    {
        partial void addPurchasingMenuItems()
        {
            ToolStripMenuItem purchasingPlaceReceiveCostToolStripMenuItem = new ToolStripMenuItem("Place / Receive / Cost") { Name = "purchasingPlaceReceiveCostToolStripMenuItem" };
            // If this screen's Tag is purchasingPlaceReceiveCost, recordCommandsOf gives it the
            // record toolbar's New, move, Print and E-mail buttons.
            purchasingPlaceReceiveCostToolStripMenuItem.Click += (sender, e) => openScreen(new frmPurchasingPlaceReceiveCost());
            purchasingToolStripMenuItem.DropDownItems.Add(purchasingPlaceReceiveCostToolStripMenuItem);

            ToolStripMenuItem receivedNotInvoicedToolStripMenuItem = new ToolStripMenuItem("Received - Not Invoiced") { Name = "receivedNotInvoicedToolStripMenuItem" };
            receivedNotInvoicedToolStripMenuItem.Click += (sender, e) => openScreen(new frmPurchasing.frmPurchasingReceivedNotInvoiced());
            purchasingToolStripMenuItem.DropDownItems.Add(receivedNotInvoicedToolStripMenuItem);
        }
    }
}
