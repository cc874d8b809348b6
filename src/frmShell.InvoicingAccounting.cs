/*
 * Adds two invoice screens to the Invoicing menu and a Trial Balance item to the Accounting menu;
 * each item opens its window through openScreen, so it becomes a window of the shell.
 */
using System.Windows.Forms;

namespace NORNEREN
{
    public partial class frmShell
    {
        partial void addInvoicingAccountingMenuItems()
        {
            // The Name is the key under which applyMenuPermissions registers and checks this
            // item's permission, so renaming it loses any stored setting for it.
            ToolStripMenuItem previewReprintInvoicesToolStripMenuItem = new ToolStripMenuItem("Preview / Reprint Invoices") { Name = "previewReprintInvoicesToolStripMenuItem" };
            previewReprintInvoicesToolStripMenuItem.Click += (sender, e) => openScreen(new RalvimexCustomForms.frmPreviewReprintInvoices());
            ToolStripMenuItem viewAmendSalesInvoicesToolStripMenuItem = new ToolStripMenuItem("View/Amend Sales Invoices") { Name = "viewAmendSalesInvoicesToolStripMenuItem" };
            viewAmendSalesInvoicesToolStripMenuItem.Click += (sender, e) => openScreen(new frmInvoicingViewAmendSalesInvoices());
            invoicingToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { previewReprintInvoicesToolStripMenuItem, viewAmendSalesInvoicesToolStripMenuItem });

            // The trial balance is a user control; its window is a plain form holding it.
            ToolStripMenuItem trialBalanceToolStripMenuItem = new ToolStripMenuItem("Trial Balance") { Name = "trialBalanceToolStripMenuItem" };
            trialBalanceToolStripMenuItem.Click += (sender, e) =>
            {
                // A fresh 1200 by 700 host is built on each click, so every click opens another
                // trial balance window.
                Form host = new Form { Text = "Accounting - Trial Balance", Width = 1200, Height = 700 };
                host.Controls.Add(new frmAccounting.ucTrialBalance { Dock = DockStyle.Fill });
                openScreen(host);
            };
            accountingToolStripMenuItem.DropDownItems.Add(trialBalanceToolStripMenuItem);
        }
    }
}
