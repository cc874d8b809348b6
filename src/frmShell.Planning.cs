/*
 * Adds one Production Orders item to the Planning menu; each click opens a new production orders
 * list as a window of the shell.
 */
using System.Windows.Forms;

namespace NORNEREN
{
    public partial class frmShell
    {
        partial void addPlanningMenuItems()
        {
            ToolStripMenuItem productionOrdersToolStripMenuItem = new ToolStripMenuItem("Production Orders") { Name = "productionOrdersToolStripMenuItem" };
            productionOrdersToolStripMenuItem.Click += (sender, e) => openScreen(new frmPlanning.frmProductionOrdersList(false));
            planningToolStripMenuItem.DropDownItems.Add(productionOrdersToolStripMenuItem);
        }
    }
}
