/*
 * Adds costing and reporting screens to the shell's menus at run time. Some items go straight onto
 * an existing top-level menu. Others go under a named sub-menu, which is found by Name or created,
 * so several areas can share one sub-menu. Each click opens a fresh instance of its screen through
 * openScreen.
 */
using NORNEREN.Common_Code;
using System.Linq;
using System.Windows.Forms;

namespace NORNEREN
{
    public partial class frmShell
    {
        /// <summary>
        /// Items are added unconditionally, so every call appends another set. Only the sub-menus
        /// are looked up before being made.
        /// </summary>
        partial void addCostingReportsMenuItems()
        {
            ToolStripMenuItem wipAuditToolStripMenuItem = new ToolStripMenuItem("WIP Audit") { Name = "wipAuditToolStripMenuItem" };
            // A new form is built on every click, so the screen is never reused between clicks.
            wipAuditToolStripMenuItem.Click += (sender, e) => openScreen(new frmReporting.frmWIPAudit());
            costingReportsSubMenu(accountingToolStripMenuItem, "accountingUtilitiesToolStripMenuItem", "Utilities").DropDownItems.Add(wipAuditToolStripMenuItem);

            ToolStripMenuItem remittancesToolStripMenuItem = new ToolStripMenuItem("Remittances") { Name = "remittancesToolStripMenuItem" };
            remittancesToolStripMenuItem.Click += (sender, e) => openScreen(new frmReporting.frmRemittances());
            accountingToolStripMenuItem.DropDownItems.Add(remittancesToolStripMenuItem);

            ToolStripMenuItem orderbookToolStripMenuItem = new ToolStripMenuItem("Orderbook") { Name = "orderbookToolStripMenuItem" };
            orderbookToolStripMenuItem.Click += (sender, e) => openScreen(new frmReporting.frmOrderbook2());
            reportsToolStripMenuItem.DropDownItems.Add(orderbookToolStripMenuItem);

            ToolStripMenuItem recoveryToolStripMenuItem = new ToolStripMenuItem("Profitability Per Product (Recovery)") { Name = "recoveryToolStripMenuItem" };
            recoveryToolStripMenuItem.Click += (sender, e) => openScreen(new frmReporting.frmRecoveryReport());
            // The sub-menu is looked up by the name "reportsPerformanceToolStripMenuItem", so a
            // sub-menu made elsewhere under that name is reused rather than duplicated.
            costingReportsSubMenu(reportsToolStripMenuItem, "reportsPerformanceToolStripMenuItem", "Performance").DropDownItems.Add(recoveryToolStripMenuItem);

            // Payroll details are only for the roles that may see pay (PersonnelRoles).
            ToolStripMenuItem payrollToolStripMenuItem = new ToolStripMenuItem("Payroll") { Name = "payrollToolStripMenuItem" };
            payrollToolStripMenuItem.Click += (sender, e) =>
            {
                // The permission is checked at click time, not when the menu is built, so every
                // user sees the item but only permitted roles get the screen.
                if (!PersonnelRoles.CurrentUserCanSeePayrollDetails())
                {
                    MessageBox.Show("Sorry, you do not have the correct permissions to see payroll details.");
                    return;
                }
                openScreen(new frmReporting.frmPayrollDetails());
            };
            reportsToolStripMenuItem.DropDownItems.Add(payrollToolStripMenuItem);
        }

        /// <summary>
        /// The sub-menu of that name under the menu, made when no other area has made it yet.
        /// </summary>
        private static ToolStripMenuItem costingReportsSubMenu(ToolStripMenuItem menu, string name, string text)
        {
            // The match is on Name, not on the displayed text, among direct ToolStripMenuItem
            // children only. Separators are skipped, and the first match wins.
            ToolStripMenuItem item = menu.DropDownItems.OfType<ToolStripMenuItem>().FirstOrDefault(i => i.Name == name);
            if (item == null)
            {
                item = new ToolStripMenuItem(text) { Name = name };
                // A new sub-menu is appended at the end of the parent's drop-down.
                menu.DropDownItems.Add(item);
            }
            return item;
        }
    }
}
