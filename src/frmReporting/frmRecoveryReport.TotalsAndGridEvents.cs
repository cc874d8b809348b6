/*
 * Computes and shows the totals for a recovery report grid, and handles the grid's styling,
 * drill-down and button events. calcTotals walks the rows the grid currently shows, sums the cost,
 * sales and labour columns into the total textboxes, and writes a per-row MV_Rate back into each
 * DataRow. It runs again whenever the column filter changes. gridControl1_Paint keeps each total
 * textbox lined up with its column. The double-click handler opens a different form or drill-down
 * depending on the focused column, and the style handlers colour rows and cells from flag columns
 * in the row data.
 */
using NORNEREN.frmPlanning;
using NORNEREN.Common_Code;
using NORNEREN.frmCosting;
using NORNEREN.RalvimexCustomForms;
using NORNEREN.DALSATOR;
using DevExpress.Xpo;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using static NORNEREN.DALSATOR.AutoDateTimePicker;

namespace NORNEREN.frmReporting
{
    public partial class frmRecoveryReport : Form
    {

        /// <summary>
        /// Sums every row the view currently exposes through DataRowCount, so a filtered grid gives
        /// filtered totals. Each result is written with N2 formatting, except recovery, which uses
        /// N0 plus a percent sign.
        /// </summary>
        private void calcTotals() {

            // Running totals for the whole view. Each starts at zero, so an empty grid leaves
            // every sum at 0.
            double totalSales = 0, totalRecSales = 0, estLabour = 0, actLabour = 0, totalLabour = 0, totalBOM = 0, totalXS = 0, totalBOMBase = 0, totalSCPBase = 0, totalSCMBase = 0, totalXSBase = 0, totalSCP = 0, totalSCM = 0, recovery = 0, salesInvoiceTotal = 0, totalMachiningValue=0;


            for (int i = 0; i < gridView1.DataRowCount; i++)
            {
                DataRow row = gridView1.GetDataRow(i);

                // Per-row values are reset here on each pass. A cell that fails to parse,
                // including DBNull, whose ToString gives no number, leaves its value at 0 because
                // TryParse assigns 0 on failure.
                double siValue = 0, sales = 0, scm = 0, scp = 0, bom = 0, xs = 0, machiningValue=0, estLabHrs = 0, actCost = 0, actHrs = 0, SCMBase = 0, SCPBase = 0, BOMBase = 0, XSBase = 0;

                double.TryParse(row["SI_Value"].ToString(), out siValue);
                double.TryParse(row["Sales"].ToString(), out sales);
                double.TryParse(row["SCM"].ToString(), out scm);
                double.TryParse(row["SCP"].ToString(), out scp);
                double.TryParse(row["BOM"].ToString(), out bom);
                double.TryParse(row["XS"].ToString(), out xs);
                double.TryParse(row["Machining_Value"].ToString(), out machiningValue);
                double.TryParse(row["Est_Hrs"].ToString(), out estLabHrs);
                double.TryParse(row["Act_Cost"].ToString(), out actCost);
                double.TryParse(row["Act_Hrs"].ToString(), out actHrs);
                double.TryParse(row["SCM_Base"].ToString(), out SCMBase);
                double.TryParse(row["SCP_Base"].ToString(), out SCPBase);
                double.TryParse(row["BOM_Base"].ToString(), out BOMBase);
                double.TryParse(row["XS_Base"].ToString(), out XSBase);





                // The cost columns are summed in both their marked-up form and their _Base form,
                // because btnToggleMarkup_Click can show either set.
                totalSCM += scm;
                totalSCP += scp;
                totalXS += xs;

                totalBOM += bom;

                totalSCPBase += SCPBase;
                totalSCMBase += SCMBase;
                totalXSBase += XSBase;
                totalBOMBase += BOMBase;

                totalSales += sales;

                salesInvoiceTotal += siValue;


                totalMachiningValue += machiningValue;

                // Writes the machining value per actual hour back into the row. A row with zero
                // machining value and zero hours gives 0/0, which is NaN, and 0 is stored instead.
                row["MV_Rate"] = !double.IsNaN(machiningValue/actHrs) ? machiningValue / actHrs : 0;

                // Recovered sales for the row are sales minus all four cost columns. For example,
                // 1000 - 100 - 50 - 200 - 30 gives 620.
                totalRecSales += sales - scm - scp - bom - xs;

                estLabour += estLabHrs;
                actLabour += actHrs;
                totalLabour += actCost;
                

            }

            // The total textboxes are filled only after the loop, so they show the final sums and
            // never partial ones.
            txtEstLabourTotal.Text = estLabour.ToString("N2");
            txtActLabourTotal.Text = actLabour.ToString("N2");
            txtTotalLabour.Text = totalLabour.ToString("N2");
            txtTotalBOM.Text = totalBOM.ToString("N2");
            txtTotalXS.Text = totalXS.ToString("N2");
            txtTotalSCM.Text = totalSCM.ToString("N2");
            txtTotalSCP.Text = totalSCP.ToString("N2");
            txtRecSales.Text = totalSales.ToString("N2");
            // txtMV is given the sales-less-costs total from totalRecSales, not
            // totalMachiningValue.
            txtMV.Text = totalRecSales.ToString("N2");


            txtBOMBaseTotal.Text = totalBOMBase.ToString("N2");
            txtSCPBaseTotal.Text = totalSCPBase.ToString("N2");
            txtSCMBaseTotal.Text = totalSCMBase.ToString("N2");
            txtXSBaseTotal.Text = totalXSBase.ToString("N2");

            // The overall MV rate is recovered sales divided by total actual labour hours, not an
            // average of the per-row MV_Rate values.
            txtMVRate.Text = (totalRecSales / actLabour).ToString("N2");

            txtSalesInvoiceValue.Text = salesInvoiceTotal.ToString("N2");

            // Recovery is the margin left after costs, relative to labour cost. For example, sales
            // 1000 minus costs 400 leaves 600; 600 / labour 400 = 1.5; (1.5 - 1) * 100 shows
            // "50%".
            recovery = totalSales - totalBOM - totalXS - totalSCP - totalSCM;
            recovery = ((recovery / totalLabour) - 1) * 100;

            txtRecovery.Text = recovery.ToString("N0") + "%";
        }

        private void button1_Click(object sender, EventArgs e)
        {

            // Reloads the report through loadRecords, passing false.
            loadRecords(false);
        }

        private void cmbAccountingYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The period list is reloaded for the new year first. The handler of whichever radio
            // button is checked then runs again, so the date range follows the new year's periods.
            loadAccoutingYearPeriods();
            if (rbYearToDateTransactions.Checked) {
                rbYearToDateTransactions_CheckedChanged(null, null);
            } else if (rbSpecificPeriod.Checked) {
                rbSpecificPeriod_CheckedChanged(null, null);
            }
            
        }

        private void cmbPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Sets dtpFrom and dtpTo from the From and To dates of the accounting-period row whose
            // Period matches the selected value.
            foreach (DataRow row in dtYearAccountingPeriods.Rows) {
                if (row["Period"] == cmbPeriod.SelectedValue) {
                    dtpFrom.Value = Convert.ToDateTime(row["From"].ToString());
                    dtpTo.Value = Convert.ToDateTime(row["To"].ToString());
                }
            }              
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            // A double-click on the Notes cell opens a modal multi-line editor pre-filled with the
            // current note.
            if(gridView1.FocusedColumn == Notes)
            {
                frmMultiLineTextPopup popup = new frmMultiLineTextPopup(false);
                popup.textBox1.Text =
                    gridView1.GetFocusedRowCellValue(Notes)
                    .ToString();
                popup.StartPosition = FormStartPosition.CenterParent;
                popup.ShowDialog();
                // Internal_Notes is written back for the row's PRO_ID only when the text was
                // changed. Single quotes are doubled to fit inside the SQL string literal.
                if(popup.textBox1.Text != gridView1.GetFocusedRowCellValue(Notes).ToString())
                {
                    Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderHeaders SET Internal_Notes = '"+popup.textBox1.Text.Replace("'","''")+"' WHERE PRO_ID = " + Convert.ToInt32(gridView1.GetFocusedRowCellValue(PRO_ID)));
                }
                // The grid cell is updated either way, so the grid shows the edited text without a
                // reload.
                gridView1.SetFocusedRowCellValue(Notes, popup.textBox1.Text);
                popup.Dispose();
            }
            // This chain begins with a plain if, so it is checked even after the Notes branch.
            // Each branch tests a different column, so at most one of them runs.
            if (gridView1.FocusedColumn == PRO_ID)
            {
                // Opens the production order routing form as an MDI child for the focused row's
                // PRO_ID.
                frmProductionOrderRouting2 prod = new frmProductionOrderRouting2(Convert.ToInt32(gridView1.GetFocusedRowCellValue(PRO_ID).ToString()));
                prod.MdiParent = this.MdiParent;

                prod.Width = this.Width - 2;
                prod.StartPosition = this.StartPosition;
                prod.Left = 8;
                this.Top = 8;
                prod.Show();
            }
            else if(gridView1.FocusedColumn == Rec_Percent)
            {
                // The Sub_Level and SA flags are compared as case-insensitive "true" strings, with
                // DBNull treated as false.
                DataRow row = gridView1.GetFocusedDataRow();
                if (row["Sub_Level"] != DBNull.Value && row["Sub_Level"].ToString().ToLower() == "true") {
                    if (row["SA"] != DBNull.Value && row["SA"].ToString().ToLower() == "true") {
                        // A sub-level row that is also SA opens the per-assembly recovery form
                        // with its SOD_ID. Other sub-level rows pass 0 in its place.
                        new frmRecoveryPerAssembly(Convert.ToInt32(row["PRO_ID"]), Convert.ToInt32(row["SOD_ID"])) {
                            MdiParent = this.MdiParent,
                            Width = this.Width,
                            Height = this.Height,
                            StartPosition = FormStartPosition.Manual,
                            Top = 6,
                            Left = 6
                        }.Show();
                    } else {
                        new frmRecoveryPerAssembly(Convert.ToInt32(row["PRO_ID"]),0) {
                            MdiParent = this.MdiParent,
                            Width = this.Width,
                            Height = this.Height,
                            StartPosition = FormStartPosition.Manual,
                            Top = 6,
                            Left = 6
                        }.Show();
                    }
                } else {
                    // A top-level row opens the cost card for its PRO_ID instead.
                    new frmCostCard(Convert.ToInt32(gridView1.GetFocusedRowCellValue(PRO_ID).ToString()))
                    {
                        MdiParent = this.MdiParent
                    }.Show();
                }

            } else if (gridView1.FocusedColumn == SO_ID) {
                // Opens the sales orders form on the focused row's SO_ID.
                new frmSalesOrders()
                {
                    MdiParent = this.MdiParent,
                    recordToLoad = Convert.ToInt32(Convert.ToInt32(gridView1.GetFocusedRowCellValue(SO_ID).ToString())),
                    Tag = "ralvimexSalesOrders"
                }.Show();
            }

            if (gridView1.FocusedColumn == Files) {
                // Attachments are looked up by a key made of the product code and the issue level
                // joined by "/".
                frmAttachments q = new frmAttachments(gridView1.GetFocusedRowCellValue(Product_Code).ToString() + "/" + gridView1.GetFocusedRowCellValue(Issue_Level).ToString(), false, "Product", "Product Attachment", false);
                q.Show();
            } 
            
            if (gridView1.FocusedColumn == SI_ID)
            {
                // SI_ID can hold several space-separated invoice entries, and a preview opens for
                // each non-blank one. Only the part before "/" is used as the record id. For
                // example, "101/1 102/3" opens invoices 101 and 102.
                string[] ids = gridView1.GetFocusedRowCellValue(SI_ID).ToString().Split(' ');
                foreach (string s in ids)
                {
                    if(s.Trim() != "")
                    {
                        frmPreviewReprintInvoices newInvoicePreview = new frmPreviewReprintInvoices();
                        string[] XID = s.Split('/');
                        newInvoicePreview.recordToLoad = Convert.ToInt32(XID[0]);
                        newInvoicePreview.MdiParent = this.MdiParent;
                        newInvoicePreview.Show();
                    }             

                }


            }

            // The marked-up and base BOM columns open the same drill-down. It shows the
            // full-detail rows for this PRO_ID whose Work_Centre_ID is BOM.
            if (gridView1.FocusedColumn == BOM || gridView1.FocusedColumn == BOM_Base)
            {
                frmRecoveryDrillDown drill = new frmRecoveryDrillDown(dtFullDetailRecords.Select("PRO_ID = " + gridView1.GetFocusedRowCellValue(PRO_ID).ToString() + " AND Work_Centre_ID='BOM'"));

                drill.ShowDialog();
            }
            // As for BOM, but filtered to the SCP work centre.
            if (gridView1.FocusedColumn == SCP || gridView1.FocusedColumn == SCP_Base)
            {
                frmRecoveryDrillDown drill = new frmRecoveryDrillDown(dtFullDetailRecords.Select("PRO_ID = " + gridView1.GetFocusedRowCellValue(PRO_ID).ToString() + " AND Work_Centre_ID='SCP'"));

                drill.ShowDialog();
            }
            // As for BOM, but filtered to the SCM work centre.
            if (gridView1.FocusedColumn == SCM || gridView1.FocusedColumn == SCM_Base)
            {
                frmRecoveryDrillDown drill = new frmRecoveryDrillDown(dtFullDetailRecords.Select("PRO_ID = " + gridView1.GetFocusedRowCellValue(PRO_ID).ToString() + " AND Work_Centre_ID='SCM'"));

                drill.ShowDialog();
            }
        }

        /// <summary>
        /// On every repaint, each total textbox is synced to its column in the grid, so the totals
        /// follow column moves, resizes and hiding. This includes the base-cost columns switched by
        /// btnToggleMarkup_Click.
        /// </summary>
        private void gridControl1_Paint(object sender, PaintEventArgs e)
        {
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, Est_Labour_Hrs,  txtEstLabourTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, Act_Labour_Hrs, txtActLabourTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, Total_Labour_Cost, txtTotalLabour);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, BOM, txtTotalBOM);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, XS, txtTotalXS);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, SCP, txtTotalSCP);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, SCM, txtTotalSCM);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, Rec_Percent, txtRecovery);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, Sales, txtRecSales);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, Machining_Value, txtMV);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, SI_Value, txtSalesInvoiceValue);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, BOM_Base, txtBOMBaseTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, XS_Base, txtXSBaseTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, SCP_Base, txtSCPBaseTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, SCM_Base, txtSCMBaseTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, MV_Rate, txtMVRate);



        }

        private void gridView1_ColumnFilterChanged(object sender, EventArgs e)
        {
            // The totals are recalculated so that they match the rows left visible by the new
            // filter.
            calcTotals();
        }

        private void gridView1_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            // Negative row handles are skipped, as they do not map to a DataRow.
            if(e.RowHandle >= 0) {
                DataRow row = gridView1.GetDataRow(e.RowHandle);
                if(row["Sub_Level"] != DBNull.Value && row["Sub_Level"].ToString().ToLower()=="true") {
                    e.Appearance.BackColor = frmShell.color4;
                }
                // The SA check runs after the Sub_Level check, so a row flagged both ways gets
                // color6.
                if (row["SA"] != DBNull.Value && row["SA"].ToString().ToLower() == "true") {
                    e.Appearance.BackColor = frmShell.color6;
                }
            }
        }

        private void btnRecoveryPerCustomer_Click(object sender, EventArgs e)
        {
            // The per-customer form gets a copy of dtRecords rather than the table this grid
            // shows.
            new frmRecoveryPerCustomer(dtRecords.Copy())
            {
                MdiParent = this.MdiParent
            }.Show();
        }

        private void resetGridStylesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens a fresh report modally with reducedGridLoading set. This form closes only
            // after that dialog returns.
            new frmRecoveryReport() { reducedGridLoading = true }.ShowDialog();
            this.Close();
        }

        private void gridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.RowHandle > -1) {
                // Flag-based colours apply only to the BOM, SCP, SCM, XS and Rec_Percent cells.
                // The order of the checks matters, because each later match overwrites the earlier
                // colour.
                if((e.Column == BOM || e.Column == SCP|| e.Column == SCM||e.Column == XS || e.Column == Rec_Percent)) {
                    DataRow row = gridView1.GetDataRow(e.RowHandle);

                    // Light blue for a cost flagged as not costed with no value. A later
                    // not-costed or not-received match replaces it.
                    if (e.Column == BOM && row["BOM_Not_Costed_No_Value"].ToString().ToUpper() == "TRUE") {
                        e.Appearance.BackColor = Color.LightBlue;
                    }
                    if (e.Column == SCP && row["SCP_Not_Costed_No_Value"].ToString().ToUpper() == "TRUE") {
                        e.Appearance.BackColor = Color.LightBlue;
                    }
                    if (e.Column == SCM && row["SCM_Not_Costed_No_Value"].ToString().ToUpper() == "TRUE") {
                        e.Appearance.BackColor = Color.LightBlue;
                    }
                    if (e.Column == XS && row["XS_Not_Costed_No_Value"] != DBNull.Value && row["XS_Not_Costed_No_Value"].ToString().ToUpper() == "TRUE") {
                        e.Appearance.BackColor = Color.LightBlue;
                    }
                    
                    
                    
                    // For a not-costed cost, color10 is used when the cost is zero and light
                    // yellow when it has some value.
                    if (e.Column == BOM && row["BOM_Not_Costed"].ToString().ToUpper() == "TRUE") {
                        e.Appearance.BackColor = (Convert.ToDouble(row["BOM"]) == 0) ? frmShell.color10 : Color.LightYellow;
                    }
                    if (e.Column == SCP && row["SCP_Not_Costed"].ToString().ToUpper() == "TRUE") {
                        e.Appearance.BackColor = (Convert.ToDouble(row["SCP"]) == 0) ? frmShell.color10 : Color.LightYellow;
                    }
                    if (e.Column == SCM && row["SCM_Not_Costed"].ToString().ToUpper() == "TRUE") {
                        e.Appearance.BackColor = (Convert.ToDouble(row["SCM"]) == 0) ? frmShell.color10 : Color.LightYellow;
                    }
                    // Not-received is checked last of the cost flags, so the PO-not-received
                    // colour wins over every other cost-cell colour.
                    if (e.Column == BOM && row["BOM_Not_Received"].ToString().ToUpper() == "TRUE") {
                        e.Appearance.BackColor = lblPONotReceived.BackColor;
                    }
                    if (e.Column == SCP && row["SCP_Not_Received"].ToString().ToUpper() == "TRUE") {
                        e.Appearance.BackColor = lblPONotReceived.BackColor;
                    }
                    if (e.Column == SCM && row["SCM_Not_Received"].ToString().ToUpper() == "TRUE") {
                        e.Appearance.BackColor = lblPONotReceived.BackColor;
                    }
                    // color10 on the recovery percent marks an assembly that has no lines.
                    if (e.Column == Rec_Percent && row["Assembly_Has_No_Lines"].ToString().ToUpper() == "TRUE") {
                        e.Appearance.BackColor = frmShell.color10;
                    }
                } else if(e.Column == Unit_Price || e.Column == Sales) {
                    // Unit_Price and Sales cells are highlighted when Sales / Qty, rounded to 2
                    // places, does not match the unit price. For example, 100 / 3 = 33.33 matches
                    // a unit price of 33.33 and is not highlighted.
                    double unitPrice = 0, qty = 0, sales = 0;
                    double.TryParse(gridView1.GetRowCellValue(e.RowHandle, Unit_Price).ToString(), out unitPrice);
                    double.TryParse(gridView1.GetRowCellValue(e.RowHandle, Qty).ToString(), out qty);
                    double.TryParse(gridView1.GetRowCellValue(e.RowHandle, Sales).ToString(), out sales);
                    // Both sides are compared as N2 strings, so differences smaller than a cent
                    // after rounding do not trigger the mismatch colour.
                    if(Math.Round(sales/qty,2).ToString("N2") != Math.Round(unitPrice,2).ToString("N2")) {
                        e.Appearance.BackColor = lblValuesMismatch.BackColor;
                    }
                } else if (e.Column == SI_Value) {
                    // The invoice value cell is highlighted when it differs from Sales at two
                    // decimal places.
                    double si_value = 0, sales = 0;
                    double.TryParse(gridView1.GetRowCellValue(e.RowHandle, Sales).ToString(), out sales);
                    double.TryParse(gridView1.GetRowCellValue(e.RowHandle, SI_Value).ToString(), out si_value);
                    if (Math.Round(sales, 2).ToString("N2") != Math.Round(si_value, 2).ToString("N2")) {
                        e.Appearance.BackColor = lblValuesMismatch.BackColor;
                    }
                }
            }

        }

        private void btnToggleMarkup_Click(object sender, EventArgs e)
        {
            // Switches between the marked-up cost columns and their _Base counterparts.
            // BOM.Visible decides which way, so exactly one set is shown after each click.
            if (BOM.Visible) {
                BOM.Visible = false;
                XS.Visible = false;
                SCP.Visible = false;
                SCM.Visible = false;
                XS_Base.Visible = true;
                BOM_Base.Visible = true;
                SCP_Base.Visible = true;
                SCM_Base.Visible = true;
            } else {
                XS_Base.Visible = false;
                BOM_Base.Visible = false;
                SCP_Base.Visible = false;
                SCM_Base.Visible = false;
                BOM.Visible = true;
                XS.Visible = true;
                SCP.Visible = true;
                SCM.Visible = true;
            }
        }
    }
}
