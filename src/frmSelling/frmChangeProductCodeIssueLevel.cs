/*
 * Shows a sales order line's product code and issue level for editing, with a button that opens
 * the product picker to fill both fields. Saving requires a non-empty product code, trims both
 * values and writes them to the line.
 */
using System;
using System.Windows.Forms;
using Database_Objects;

namespace NORNEREN.frmSelling
{
    /// <summary>
    /// Changes the product code and issue level of one sales order line and saves it.
    /// </summary>
    public partial class frmChangeProductCodeIssueLevel : Form
    {
        private readonly tblSalesOrderDetails line;

        public frmChangeProductCodeIssueLevel(tblSalesOrderDetails line)
        {
            InitializeComponent();
            this.line = line;
            if (line != null)
            {
                txtProductCode.Text = line.Product_Code;
                txtIssueLevel.Text = line.Issue_Level;
            }
        }

        private void btnLookupProduct_Click(object sender, EventArgs e)
        {
            // An empty type filter lists every product; getRecords loads the list before the
            // dialog opens, so the picker's Load handler does not query again.
            frmSearchRalvimexProducts frm = new frmSearchRalvimexProducts("");
            frm.getRecords();
            // Product_Code starts as "" in the picker; setting it to null means a non-null value
            // after the dialog shows that Choose ran and a product was picked.
            frm.Product_Code = null;
            frm.ShowDialog();
            if (frm.Product_Code != null)
            {
                txtProductCode.Text = frm.Product_Code;
                txtIssueLevel.Text = frm.Issue_level;
            }
            frm.Dispose();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (line == null)
            {
                MessageBox.Show("The line could not be found.");
                return;
            }
            // Only the product code is checked; an empty issue level is saved as it stands.
            if (txtProductCode.Text.Trim() == "")
            {
                MessageBox.Show("Please enter a product code.");
                return;
            }
            line.Product_Code = txtProductCode.Text.Trim();
            line.Issue_Level = txtIssueLevel.Text.Trim();
            line.Save();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
