/*
 * Puts Quotes and Sales Enquiries List at the top of the Quoting menu, ahead of any items already
 * in it.
 */
using System.Windows.Forms;

namespace NORNEREN
{
    public partial class frmShell
    {
        partial void addQuotingMenuItems()
        {
            ToolStripMenuItem quotesToolStripMenuItem = new ToolStripMenuItem("Quotes") { Name = "quotesToolStripMenuItem" };
            quotesToolStripMenuItem.Click += (sender, e) => openScreen(new RalvimexCustomForms.frmQuotes());
            ToolStripMenuItem salesEnquiriesListToolStripMenuItem = new ToolStripMenuItem("Sales Enquiries List") { Name = "salesEnquiriesListToolStripMenuItem" };
            salesEnquiriesListToolStripMenuItem.Click += (sender, e) => openScreen(new frmQuoting.frmQuotingSalesEnquiriesList());
            // Inserting at 0 and then at 1 keeps Quotes first and the enquiries list second,
            // whatever the menu already held.
            quotingToolStripMenuItem.DropDownItems.Insert(0, quotesToolStripMenuItem);
            quotingToolStripMenuItem.DropDownItems.Insert(1, salesEnquiriesListToolStripMenuItem);
        }
    }
}
