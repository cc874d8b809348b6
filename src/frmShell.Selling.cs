/*
 * Adds the sales order, order list and pro forma screens to the Selling menu, and a despatch
 * screen to the top of the Invoicing menu.
 */
using System.Windows.Forms;

namespace NORNEREN
{
    public partial class frmShell
    {
        partial void addSellingMenuItems()
        {
            ToolStripMenuItem salesOrdersToolStripMenuItem = new ToolStripMenuItem("Sales Orders") { Name = "salesOrdersToolStripMenuItem" };
            salesOrdersToolStripMenuItem.Click += (sender, e) => openScreen(new RalvimexCustomForms.frmSalesOrders());
            ToolStripMenuItem salesOrderListToolStripMenuItem = new ToolStripMenuItem("Sales Order List") { Name = "salesOrderListToolStripMenuItem" };
            salesOrderListToolStripMenuItem.Click += (sender, e) => openScreen(new frmSelling.frmSalesOrderList());
            ToolStripMenuItem proFormasToolStripMenuItem = new ToolStripMenuItem("Pro Formas") { Name = "proFormasToolStripMenuItem" };
            proFormasToolStripMenuItem.Click += (sender, e) => openScreen(new RalvimexCustomForms.frmProFormas());
            // Sales Orders and Sales Order List go to the top in that order, while Pro Formas goes
            // to the end, after whatever the menu already holds.
            sellingToolStripMenuItem.DropDownItems.Insert(0, salesOrdersToolStripMenuItem);
            sellingToolStripMenuItem.DropDownItems.Insert(1, salesOrderListToolStripMenuItem);
            sellingToolStripMenuItem.DropDownItems.Add(proFormasToolStripMenuItem);

            ToolStripMenuItem despatchItemsToolStripMenuItem = new ToolStripMenuItem("Despatch Items") { Name = "despatchItemsToolStripMenuItem" };
            despatchItemsToolStripMenuItem.Click += (sender, e) => openScreen(new RalvimexCustomForms.frmDespatchItems(true));
            // The constructor runs this before addInvoicingAccountingMenuItems, which only
            // appends, so Despatch Items stays first in the Invoicing menu.
            invoicingToolStripMenuItem.DropDownItems.Insert(0, despatchItemsToolStripMenuItem);
        }
    }
}
