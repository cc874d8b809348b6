/*
 * Manages several parts of the product form: copying standard costs a year forward, the
 * financial-plan tab and its grid, production-history totals, and editing stock-transaction rows.
 * Selected standard-cost rows in gridView2 are cloned onto currentProduct with dates moved one
 * year on, then the list is reloaded through loadStandardCosts. The financial-plan tab is present
 * only while its checkbox is ticked. Its grid shows one period-values record for each period of
 * the year chosen in cmbapAccoutingYear. Stock-transaction edits are written to the database
 * through productsSession and then copied into the grid row.
 */
using DevExpress.XtraGrid.Columns;
using System;
using System.Collections.Generic;
using Database_Objects;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Layout;
using NORNEREN.Common_Code;
using DevExpress.XtraGrid.Views.Grid;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmProducts : Form
    {
        void copySelectedLinesTo1YearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (int rowIndex in gridView2.GetSelectedRows())
            {
                // A row that doesn't cast to tblProductsStandardCosts comes back null and is
                // skipped by the check below.
                tblProductsStandardCosts row = gridView2.GetRow(rowIndex) as tblProductsStandardCosts;
                if (row != null)
                {
                    new tblProductsStandardCosts()
                    {
                        // Each copy belongs to currentProduct, whatever product the source row
                        // had. AddYears keeps the month and day, except that 29 February becomes
                        // 28 February when the next year isn't a leap year.
                        Product_Key = currentProduct.Product_Key,
                        Anaylsis_Code = row.Anaylsis_Code,
                        Cost = row.Cost,
                        Description = row.Description,
                        End_Date = row.End_Date.AddYears(1),
                        Single_Cost = row.Single_Cost,
                        Start_Date = row.Start_Date.AddYears(1),
                        UOM = row.UOM,
                        Use_Custom_Multiplier = row.Use_Custom_Multiplier,
                        Use_Custom_Multiplier_As_Qty = row.Use_Custom_Multiplier_As_Qty
                    }.Save();
                }
            }

            // Every copy is saved on its own inside the loop, and the reload then shows them all
            // in the list.
            loadStandardCosts();
        }

        private void dgvProductionHistory_Paint(object sender, PaintEventArgs e)
        {
            // Each call pairs a quantity column with the textbox that shows its total.
            NORNEREN.Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvProductionHistory, PRO_Qty, this.txtProductionOrderManTotal);
            NORNEREN.Common_Code.DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvProductionHistory, PRO_Qty_Complete, this.txtProductionOrdersTotal);

        }

        private void cbFinancialPlanProduct_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking or unticking the checkbox marks the form as having unsaved changes.
            changesMade = true;
            // Moves the selection to the product details tab first, so the financial-plan tab
            // isn't the current tab when it is removed.
            if (tabControl1.SelectedTab == tpFinancialPlanDetails)
            {
                tabControl1.SelectedTab = tpProductDetails;
            }

            if (cbFinacialPlanProduct.Checked)
            {
                // TabPages.Add appends the page at the end of the tab strip.
                this.tabControl1.TabPages.Add(this.tpFinancialPlanDetails);
            }
            else
            {
                this.tabControl1.TabPages.Remove(this.tpFinancialPlanDetails);
            }
        }

        void loadFinancialPlanDetails()
        {
            // Clears the grid when the product isn't a financial-plan product or no accounting
            // year is entered.
            if (!cbFinacialPlanProduct.Checked || cmbapAccoutingYear.Text == "")
            {
                gcFinancialPlan.DataSource = null;
                return;
            }

            // The repository is tied to the current product's key and to productsSession.
            var repo = new NORNEREN.frmAccounting.fmFinacialPlanning.ProductsPeriodValuesRepository(currentProduct.Product_Key, productsSession);
            var periods = NORNEREN.frmAccounting.fmFinacialPlanning.LoadAccoutingYearPeriods.GetPeriodsForYear(cmbapAccoutingYear.Text);

            var values = new System.Collections.Generic.List<Database_Objects.tblProductFinancialPlanPeriodValues>();
            // One record is added for each period, in the order GetPeriodsForYear returns them,
            // and the grid rows follow that order.
            foreach (var period in periods)
            {
                values.Add(repo.LoadValuesForPeriod(period.Period_ID));
            }

            gcFinancialPlan.DataSource = values.ToArray();
        }

        private void cmbapAccoutingYear_SelectionChangeCommitted(object sender, EventArgs e)
        {
            loadFinancialPlanDetails();
        }

        /// <summary>
        /// Saves the focused record as soon as its in-place editor closes, so each edited cell is
        /// stored right away.
        /// </summary>
        private void gvFinacialPlan_HiddenEditor(object sender, EventArgs e)
        {
            (this.gvFinacialPlan.GetFocusedRow() as tblProductFinancialPlanPeriodValues).Save();
        }

        /// <summary>
        /// Rewrites Date and Qty of one stock transaction directly in the database, then mirrors
        /// the new values into the grid row so it matches without a reload. Only rows whose
        /// Sending_Object_Type reads "ProductionOrder" are accepted; any other type gets a message
        /// and nothing changes.
        /// </summary>
        private void changeProductionOrderQtyCompleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The cell text must equal "ProductionOrder" exactly, including case.
            if (dgvStockTransactions.CurrentRow.Cells[Sending_Object_Type.Name].Value.ToString() != "ProductionOrder")
            {
                MessageBox.Show("Selected line is the incorrect type. This function can only be used on Production Order lines.");
                return;
            }

            DateTime enteredDate;
            double enteredQty;
            // The update runs only when this call returns true, and it uses the date and quantity
            // the call passes out.
            if (NORNEREN.frmPlanning.frmProductionOrdersList.ChangeProductionOrderDateOrQtyComplete(0, out enteredDate, out enteredQty))
            {
                // A parameterised update keyed on the Transaction_ID of the current grid row.
                productsSession.ExecuteNonQuery("UPDATE tblStockTransactions SET Date = @p0, Qty = @p1 WHERE Transaction_ID = @p2",
                    new QueryParameterCollection(
                        new OperandValue(enteredDate),
                        new OperandValue(enteredQty),
                        new OperandValue(dgvStockTransactions.CurrentRow.Cells[Transaction_ID.Name].Value)));
                // The grid cells are updated to match the database without reloading the
                // transactions.
                dgvStockTransactions.CurrentRow.Cells[ST_Date.Name].Value = enteredDate;
                dgvStockTransactions.CurrentRow.Cells[Qty.Name].Value = enteredQty;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
