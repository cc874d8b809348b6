/*
 * Builds a read-only grid of estimated shop-floor hours and costs for a set of quote detail ids,
 * one row per top-level line plus extra rows for manufactured sub-assemblies. The Load event
 * fetches the available work centres, then loadSHopFloorLoading rebuilds the bound DataTable from
 * scratch: routing minutes become hours per work centre, BOM costs become "(£)" columns, and
 * margin figures are derived from sales price, BOM cost and hours. BOM rows for the "MFR" work
 * centre recurse through loadSHopFloorLoadingSubLevels, which shares dtSFL and subLevelRows with
 * the caller. Each rebuild ends by recreating footer total boxes, which the grid's Paint handler
 * hands to a helper together with their columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;

namespace NORNEREN.frmPlanning
{
    public partial class ucEstimatedShopFloorLoading : UserControl
    {
        
        #region Variable Area
        /// <summary>
        /// Filled by the Load event and read at the start of every rebuild, so it has to be loaded
        /// before loadSHopFloorLoading runs.
        /// </summary>
        ICollection<tblCMBWorkCentres> routingWorkCentres;

        /// <summary>
        /// Quote detail ids passed to the constructor; each becomes one OR term in the top-level
        /// routing and BOM queries.
        /// </summary>
        int[] estimation_ids;
        /// <summary>
        /// Kept for the control's lifetime and bound once; rebuilds clear its columns and rows
        /// instead of replacing it, so the grid's binding stays in place.
        /// </summary>
        DataTable dtSFL = new DataTable();
        /// <summary>
        /// Marks rows created by the sub-level expansion. Top-level cost lookups skip these rows,
        /// and sub-level lookups match only these rows, so a sub-assembly row never takes a
        /// top-level line's values.
        /// </summary>
        HashSet<DataRow> subLevelRows = new HashSet<DataRow>();
     
        #endregion

        #region Functions Area

        public ucEstimatedShopFloorLoading(int[] Estimation_IDs)
        {
            InitializeComponent();

            // The grid is bound before the table has any columns. Later code reads
            // dgvProductRouting.Columns[name] right after adding a table column, which relies on
            // the bound grid creating a matching column named after it.
            dgvProductRouting.DataSource = dtSFL;

            estimation_ids = Estimation_IDs;
           
        }


        /// <summary>
        /// Runs the whole rebuild in a fixed order: hour columns and their Total first, then Sales,
        /// then BOM cost columns (with recursion into sub-levels), then MV and MC Rate, and finally
        /// the footer totals. Later steps read columns that earlier steps created, so the order
        /// can't change.
        /// </summary>
        private void loadSHopFloorLoading()
        {

            // This also removes the five designer columns; the grid then regenerates every column
            // from the table columns added below.
            dgvProductRouting.Columns.Clear();
            dtSFL.Columns.Clear();

            dtSFL.Columns.Add("Quote ID", typeof(int));
            dtSFL.Columns.Add("Item No", typeof(int));
            dtSFL.Columns.Add("Estimation ID", typeof(int));
            dtSFL.Columns.Add("Product", typeof(string));
            dtSFL.Columns.Add("Description", typeof(string));

            // Every available work centre gets a column up front, in Sort_Code order, so known
            // centres appear in a stable order. Each column stays hidden until a routing row puts
            // hours in it.
            foreach (tblCMBWorkCentres wc in routingWorkCentres)
            {
                if (!dtSFL.Columns.Contains(wc.WC_Code))
                {
                    dtSFL.Columns.Add(wc.WC_Code, typeof(double));
                    dtSFL.Columns[wc.WC_Code].ExtendedProperties.Add("BOM", "False");
                    dgvProductRouting.Columns[wc.WC_Code].Visible = false;
                }
            }
           
            dtSFL.Rows.Clear();
            subLevelRows.Clear();

            DataTable dtRoutings = new DataTable();

            // Each id adds " OR Quote_Detail_ID = id ". For ids {5, 7} the WHERE clause ends with
            // (Quote_Detail_ID= -1000  OR Quote_Detail_ID = 5  OR Quote_Detail_ID = 7 ). The fixed
            // first comparison lets every id be appended with a leading OR, and an empty array
            // leaves only that first comparison.
            string filterExpr = "";

            foreach (int id in estimation_ids)
            {
                filterExpr += " OR Quote_Detail_ID = " + id + " ";
            }

           // Only top-level, non-alternative routings are read. Duration is in minutes: Prog + Set
           // + Run × line Qty. For example, Prog 10, Set 20, Run 3 and Qty 50 give 180 minutes.
           Common.fillDataTable(dtRoutings, "select tblQuoteEstimationRoutings.Routing_ID, tblQuoteDetails.Quote_ID, tblQuoteDetails.Line_No, tblQuoteDetails.Description, CONCAT(tblQuoteDetails.Product_Code, ' / ', tblQuoteDetails.Issue_Level) as Product, tblQuoteEstimationRoutings.Quote_Detail_ID, Work_Center_ID, ((ISNULL(Prog_Minutes,0) + ISNULL(Set_Minutes,0)) + (ISNULL(Run_Minutes,0) * (SELECT TOP 1 Qty FROM tblQuoteDetails WHERE tblQuoteDetails.Detail_ID = tblQuoteEstimationRoutings.Quote_Detail_ID))) as Duration from tblQuoteEstimationRoutings INNER JOIN tblQuoteDetails ON tblQuoteDetails.Detail_ID = tblQuoteEstimationRoutings.Quote_Detail_ID WHERE ISNULL(Sub_Level,0) = 0 AND ISNULL(Alternative,0) = 0 AND (Quote_Detail_ID= -1000 " + filterExpr + ") ORDER BY tblQuoteDetails.Line_No ASC");
            foreach (DataRow dr in dtRoutings.Rows)
            {
                // Stays 0.0, so the subtraction below leaves the query's Duration unchanged.
                double setTime = 0.0;
              
                // Work centres that aren't in the available list still get a column, which is
                // appended after the preloaded ones.
                if (!dtSFL.Columns.Contains(dr["Work_Center_ID"].ToString()))
                {
                    dtSFL.Columns.Add(dr["Work_Center_ID"].ToString(), typeof(double));
                    dgvProductRouting.Columns[dr["Work_Center_ID"].ToString()].Visible = false;
                }

                DataRow selRow = null;

                // No sub-level rows exist yet at this point, and each detail id gets a single row,
                // so the scan finds at most one match.
                foreach (DataRow drow in dtSFL.Rows)
                {
                    if (drow["Estimation ID"].ToString() == dr["Quote_Detail_ID"].ToString())
                    {
                        selRow = drow;
                    }
                }

                if (selRow != null)
                {
                    double oldVal = 0;

                    double.TryParse(selRow[dr["Work_Center_ID"].ToString()].ToString(), out oldVal);

                    double duration_val = 0;

                    if (dr["Duration"] != DBNull.Value)
                    {
                        duration_val = Convert.ToDouble(dr["Duration"]) - setTime;
                    }
                    // Minutes become hours rounded to two places and are added to what is already
                    // in the cell. Two routings of 180 and 45 minutes at the same centre give 3.00
                    // + 0.75 = 3.75.
                    selRow[dr["Work_Center_ID"].ToString()] = Math.Round(oldVal + (duration_val / 60), 2);
                }
                else
                {
                    selRow = dtSFL.NewRow();
                    selRow["Estimation ID"] = dr["Quote_Detail_ID"];
                    selRow["Quote ID"] = dr["Quote_ID"];
                    selRow["Item No"] = dr["Line_No"];
                    selRow["Description"] = dr["Description"];
                    selRow["Product"] = dr["Product"];
                    
                    double duration_val = 0;

                    if (dr["Duration"] != DBNull.Value)
                    {
                        duration_val = Convert.ToDouble(dr["Duration"]) - setTime;
                    }

                    selRow[dr["Work_Center_ID"].ToString()] = Math.Round(duration_val / 60, 2);

                    dtSFL.Rows.Add(selRow);
                }

                // The column is shown once any routing uses it, even if the duration is 0.
                dgvProductRouting.Columns[dr["Work_Center_ID"].ToString()].Visible = true;
                dgvProductRouting.Columns[dr["Work_Center_ID"].ToString()].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvProductRouting.Columns[dr["Work_Center_ID"].ToString()].DefaultCellStyle.Format = "N2";
                dgvProductRouting.Columns[dr["Work_Center_ID"].ToString()].DefaultCellStyle.BackColor = frmShell.color5;
               
            }

            // Total is added after all hour columns, so at this point it sums only hours.
            dtSFL.Columns.Add("Total", typeof(double));
            dgvProductRouting.Columns["Total"].Visible = true;
            dgvProductRouting.Columns["Total"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvProductRouting.Columns["Total"].DefaultCellStyle.Format = "N2";

            // For each row, Total is every column outside the named identity columns whose value
            // parses as a number. A row with 3.75 and 1.50 in two centres gets 4.50. Empty cells
            // hold DBNull, which turns into an empty string and fails to parse. The assignment
            // runs once per column, and the value left after the last column is the full sum.
            foreach (DataRow drsheet in dtSFL.Rows)
            {
                double rowTotal = 0;

                foreach (DataColumn dc in dtSFL.Columns)
                {
                    if (dc.ColumnName != "Estimation ID" && dc.ColumnName != "Quote ID" && dc.ColumnName != "Product" && dc.ColumnName != "Total" && dc.ColumnName != "Item No" && dc.ColumnName != "Quote_ID")
                    {
                        double colTotal = 0;

                        if (double.TryParse(drsheet[dc].ToString(), out colTotal))
                        {
                            rowTotal += colTotal;
                        }
                    }

                    drsheet["Total"] = rowTotal;
                }
            }

        dtSFL.Columns.Add("Sales (£)", typeof(double));
            dgvProductRouting.Columns["Sales (£)"].Visible = true;
            dgvProductRouting.Columns["Sales (£)"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvProductRouting.Columns["Sales (£)"].DefaultCellStyle.Format = "N2";

            // Net_Price is looked up by quote id and line number, one query per row. Rows added
            // later by the sub-level expansion never get a Sales value.
            foreach (DataRow dr in dtSFL.Rows)
            {
                var SalesVal = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Net_Price FROM tblQuoteDetails WHERE Quote_ID = " + dr["Quote ID"].ToString() + " AND Line_No = " + dr["Item No"].ToString());
                dr["Sales (£)"] = SalesVal;
            }
            
            dtRoutings.Clear();

            // Cost = Set_Batch_Cost + Carriage_Price + Other_Costs + (Cost_Price ×
            // Req_Product_Qty) × line Qty, so only the material part scales with quantity. With
            // 10, 5, 0, price 2, Req 3 and Qty 4, Cost is 15 + 24 = 39.
            Common.fillDataTable(dtRoutings, "select tblQuoteEstimationBOMs.BOM_ID, tblQuoteEstimationBOMs.Req_Product_Qty, tblQuoteEstimationBOMs.Req_Product_Code, tblQuoteEstimationBOMs.Issue_Level, tblQuoteEstimationBOMs.Req_Product_Description, ISNULL(tblQuoteEstimationBOMs.Percent_Mark_Up,0) as Percent_Mark_Up, tblQuoteDetails.Quote_ID, tblQuoteDetails.Qty, tblQuoteDetails.Line_No, tblQuoteDetails.Description, CONCAT(tblQuoteDetails.Product_Code, ' / ', tblQuoteDetails.Issue_Level) as Product, tblQuoteEstimationBOMs.Quote_Detail_ID, Work_Center_ID, ((ISNULL(Set_Batch_Cost,0) + ISNULL(Carriage_Price,0) + ISNULL(Other_Costs,0) + ((ISNULL(Cost_Price,0) * Req_Product_Qty)) * (SELECT TOP 1 Qty FROM tblQuoteDetails WHERE tblQuoteDetails.Detail_ID = tblQuoteEstimationBOMs.Quote_Detail_ID))) as Cost from tblQuoteEstimationBOMs INNER JOIN tblQuoteDetails ON tblQuoteDetails.Detail_ID = tblQuoteEstimationBOMs.Quote_Detail_ID WHERE ISNULL(Sub_Level,0) = 0 AND ISNULL(Alternative,0) = 0 AND (Quote_Detail_ID= -1000 " + filterExpr + ") ORDER BY tblQuoteDetails.Line_No ASC");
            foreach (DataRow dr in dtRoutings.Rows)
            {

                // "MFR" rows are made in-house, so they are expanded into their own routings and
                // BOM instead of becoming a cost column. The required quantity passed down is line
                // Qty × Req_Product_Qty, for example 10 × 2 = 20.
                if (dr["Work_Center_ID"].ToString() == "MFR")
                {
                    loadSHopFloorLoadingSubLevels((int)dr["BOM_ID"], (int)dr["Quote_Detail_ID"], Convert.ToDouble(dr["Qty"]) * Convert.ToDouble(dr["Req_Product_Qty"]), dr["Req_Product_Code"].ToString() + "/" + dr["Issue_Level"].ToString(), dr["Req_Product_Description"].ToString());

                    continue;
                }

                if (!dtSFL.Columns.Contains(dr["Work_Center_ID"].ToString() + " (£)"))
                {
                    dtSFL.Columns.Add(dr["Work_Center_ID"].ToString() + " (£)", typeof(double)); ;
                    dtSFL.Columns[dr["Work_Center_ID"].ToString() + " (£)"].ExtendedProperties.Add("BOM", "False");
                    dgvProductRouting.Columns[dr["Work_Center_ID"].ToString() + " (£)"].Visible = false;
                }

                // Applies the percentage mark-up to the cost in place: 39 with 10% becomes 39 +
                // 0.39 × 10 = 42.9.
                dr["Cost"] = Convert.ToDouble(dr["Cost"]) + (((Convert.ToDouble(dr["Cost"]) / 100) * Convert.ToDouble(dr["Percent_Mark_Up"])));

                DataRow selRow = null;

                foreach (DataRow drow in dtSFL.Rows)
                {
                    // Sub-level rows can already exist here because an earlier MFR row may have
                    // been expanded, so they are excluded. Only a top-level row for the same
                    // detail id receives this cost.
                    if (!subLevelRows.Contains(drow) && drow["Estimation ID"].ToString() == dr["Quote_Detail_ID"].ToString())
                    {
                        selRow = drow;
                        break;
                    }
                }

                if (selRow != null)
                {
                    double oldVal = 0;

                    double.TryParse(selRow[dr["Work_Center_ID"].ToString() + " (£)"].ToString(), out oldVal);

                    selRow[dr["Work_Center_ID"].ToString() + " (£)"] = Math.Round(oldVal + (Convert.ToDouble(dr["Cost"])), 2);
                }
                else
                {
                    selRow = dtSFL.NewRow();
                    selRow["Estimation ID"] = dr["Quote_Detail_ID"];
                    selRow["Quote ID"] = dr["Quote_ID"];
                    selRow["Item No"] = dr["Line_No"];
                    selRow["Description"] = dr["Description"];
                    selRow["Product"] = dr["Product"];
                                       
                    selRow[dr["Work_Center_ID"].ToString() + " (£)"] = Math.Round(Convert.ToDouble(dr["Cost"]), 2);

                    dtSFL.Rows.Add(selRow);
                }

                dgvProductRouting.Columns[dr["Work_Center_ID"].ToString() + " (£)"].Visible = true;
                dgvProductRouting.Columns[dr["Work_Center_ID"].ToString() + " (£)"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvProductRouting.Columns[dr["Work_Center_ID"].ToString() + " (£)"].DefaultCellStyle.Format = "N2";
                // Each time a cost row touches its column, the column moves to the end of the
                // display order, so cost columns sit to the right of the hour columns.
                dgvProductRouting.Columns[dr["Work_Center_ID"].ToString() + " (£)"].DisplayIndex = dgvProductRouting.ColumnCount - 1;
                // The grid column Tag "BOM" is what the margin step below uses to pick the columns
                // to subtract from sales.
                dgvProductRouting.Columns[dr["Work_Center_ID"].ToString() + " (£)"].Tag = "BOM";
                dgvProductRouting.Columns[dr["Work_Center_ID"].ToString() + " (£)"].DefaultCellStyle.BackColor = frmShell.color4;
            }

            dtSFL.Columns.Add("MV (£)", typeof(double));
            dgvProductRouting.Columns["MV (£)"].Visible = true;
            dgvProductRouting.Columns["MV (£)"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvProductRouting.Columns["MV (£)"].DefaultCellStyle.Format = "N2";
            dgvProductRouting.Columns["MV (£)"].DisplayIndex = dgvProductRouting.ColumnCount - 1;
            dgvProductRouting.Columns["MV (£)"].DefaultCellStyle.BackColor = frmShell.color6;


            dtSFL.Columns.Add("MC Rate (£)", typeof(double));
            dgvProductRouting.Columns["MC Rate (£)"].Visible = true;
            dgvProductRouting.Columns["MC Rate (£)"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvProductRouting.Columns["MC Rate (£)"].DefaultCellStyle.Format = "N2";
            dgvProductRouting.Columns["MC Rate (£)"].DisplayIndex = dgvProductRouting.ColumnCount - 1;

            // MV is Sales minus every column tagged "BOM". MC Rate is MV divided by the row's hour
            // Total. For example, Sales 500 and costs 42.9 + 57.1 give MV 400, and 4 hours give
            // 100.00. Rows with no Sales value start from 0.
            foreach (DataRow dr in dtSFL.Rows)
            {
                double saleVal = dr["Sales (£)"] != DBNull.Value ? Convert.ToDouble(dr["Sales (£)"]) : 0;
                foreach (DataColumn dc in dtSFL.Columns)
                {
                    if (dgvProductRouting.Columns[dc.ColumnName].Tag != null && dgvProductRouting.Columns[dc.ColumnName].Tag.ToString() == "BOM")
                    {
                        double val = 0;

                        if (double.TryParse(dr[dc].ToString(), out val))
                        {
                            saleVal -= val;
                        }
                    }                   
                }
                dr["MV (£)"] = saleVal;
                dr["MC Rate (£)"] = dr["Total"] != DBNull.Value ? saleVal / Convert.ToDouble(dr["Total"]) : 0;
            }

            // This removes every control from the footer panel, including the designer's template
            // box and button. After that the panel holds only the total boxes created below, which
            // the Paint handler iterates.
            pnlLBWCTotals.Controls.Clear();
            // Holds a detached box until the MC Rate column's total box is found. If that column
            // isn't visible, the rate set at the end goes to this unused box.
            TextBox txtWcTotal = new TextBox();
            foreach (DataGridViewColumn dgvc in dgvProductRouting.Columns)
            {
                // Every non-identity column is narrowed to 60 and summed down the grid.
                // AllowUserToAddRows is off in the designer, so there is no placeholder row in the
                // sum.
                if(dgvc != dgvProductRouting.Columns["Estimation ID"] && dgvc != dgvProductRouting.Columns["Quote ID"] && dgvc != dgvProductRouting.Columns["Product"] && dgvc != dgvProductRouting.Columns["Description"] && dgvc != dgvProductRouting.Columns["Item No"])
                {
                    dgvc.Width = 60;
                    double total = 0;
                    foreach (DataGridViewRow dgvr in dgvProductRouting.Rows)
                    {
                        double val = 0;
                        if (double.TryParse(dgvr.Cells[dgvc.Index].Value.ToString(), out val))
                        {
                            total += val;
                        }
                    }

                    if (dgvc.Visible)
                    {
                        // Each box's Tag holds its column name, which the Paint handler and the
                        // ratio step below use to find the column. Every box starts at the
                        // template's position.
                        TextBox txtWcTot = new TextBox();
                        txtWcTot.Tag = dgvc.Name;
                        txtWcTot.BackColor = dgvc.DefaultCellStyle.BackColor;
                        txtWcTot.TextAlign = HorizontalAlignment.Right;
                        txtWcTot.Location = txtTemplate.Location;
                        txtWcTot.Text = total.ToString("N2");

                        pnlLBWCTotals.Controls.Add(txtWcTot);

                        if(dgvc.Name == "MC Rate (£)")
                        {
                            txtWcTotal = txtWcTot;
                        }
                    }
                }
            }

            // The footer MC Rate is recomputed as total MV divided by total hours, so it is a
            // ratio of the sums and not the sum of the row rates. For example, 1200 / 12 = 100.00.
            double totalMV = 0;
            double totalTot = 0;
            foreach(Control c in pnlLBWCTotals.Controls)
            {
                if(c is TextBox)
                {
                  
                    switch ((c as TextBox).Tag.ToString())
                    {
                        case "MV (£)":
                            totalMV = Convert.ToDouble((c as TextBox).Text);
                            break;

                        case "Total":
                            totalTot = Convert.ToDouble((c as TextBox).Text);
                            break;
                    }
                }
            }

            txtWcTotal.Text = (totalMV / totalTot).ToString("N2");
            txtWcTotal.BackColor = frmShell.color7;

            // These widths are set again because the loop above skipped the identity columns and
            // the grid regenerated them at default widths.
            dgvProductRouting.Columns["Item No"].Width = 30;
            dgvProductRouting.Columns["Estimation ID"].Width = 50;
            dgvProductRouting.Columns["Description"].Width = 200;
        }

        /// <summary>
        /// Expands one manufactured BOM line into a sub-level row keyed by its BOM id
        /// (EstimationDetailID), with hours from its Sub_Level = 1 routings and costs from its BOM.
        /// requiredQty is the cumulative quantity. Nested "MFR" items recurse and multiply it
        /// again: line Qty 10, Req 2 and then Req 3 give 60.
        /// </summary>
        private void loadSHopFloorLoadingSubLevels(int EstimationDetailID, int topLevelID, double requiredQty, string productCode, string lineDescription)
        {
            try
            {
                
                DataTable dtRoutings = new DataTable();
                string filterExpr = " OR Quote_Detail_ID = " + EstimationDetailID + " ";
                // Run minutes are multiplied by requiredQty and not by a line Qty. The join on the
                // top-level detail id supplies Quote_ID and Line_No, so the sub-level row shares
                // its parent line's number. Example: Set 15, Run 0.5 and requiredQty 200 give 115
                // minutes, which is 1.92 hours.
                Common.fillDataTable(dtRoutings, "select tblQuoteEstimationRoutings.Routing_ID, tblQuoteDetails.Quote_ID, tblQuoteDetails.Line_No, tblQuoteDetails.Description, CONCAT(tblQuoteDetails.Product_Code, ' / ', tblQuoteDetails.Issue_Level) as Product, tblQuoteEstimationRoutings.Quote_Detail_ID, Work_Center_ID, ((ISNULL(Prog_Minutes,0) + ISNULL(Set_Minutes,0)) + (ISNULL(Run_Minutes,0) * " + requiredQty + ")) as Duration from tblQuoteEstimationRoutings LEFT JOIN tblQuoteDetails ON tblQuoteDetails.Detail_ID = " + topLevelID + " WHERE ISNULL(Sub_Level,0) = 1 AND ISNULL(Alternative,0) = 0 AND (Quote_Detail_ID= -1000 " + filterExpr + ") ");
                foreach (DataRow dr in dtRoutings.Rows)
                {
                    double setTime = 0.0;

                    if (!dtSFL.Columns.Contains(dr["Work_Center_ID"].ToString()))
                    {
                        dtSFL.Columns.Add(dr["Work_Center_ID"].ToString(), typeof(double));
                        dgvProductRouting.Columns[dr["Work_Center_ID"].ToString()].Visible = false;
                    }

                    DataRow selRow = null;

                    foreach (DataRow drow in dtSFL.Rows)
                    {
                        // Only rows produced by the sub-level expansion for this BOM id can match,
                        // so hours never merge into the parent line's row.
                        if (subLevelRows.Contains(drow) && drow["Estimation ID"].ToString() == EstimationDetailID.ToString())
                        {
                            selRow = drow;
                        }
                    }

                    if (selRow != null)
                    {
                        double oldVal = 0;

                        double.TryParse(selRow[dr["Work_Center_ID"].ToString()].ToString(), out oldVal);

                        double duration_val = 0;

                        if (dr["Duration"] != DBNull.Value)
                        {
                            duration_val = Convert.ToDouble(dr["Duration"]) - setTime;
                        }

                        selRow[dr["Work_Center_ID"].ToString()] = Math.Round(oldVal + (duration_val / 60), 2);
                    }
                    else
                    {
                        selRow = dtSFL.NewRow();
                        selRow["Estimation ID"] = EstimationDetailID;
                        selRow["Quote ID"] = dr["Quote_ID"];
                        selRow["Item No"] = dr["Line_No"];
                        selRow["Description"] = lineDescription;
                        // The row is recorded as a sub-level row before it joins the table, so
                        // every lookup that follows treats it that way.
                        subLevelRows.Add(selRow);
                        selRow["Product"] = productCode;

                        double duration_val = 0;

                        if (dr["Duration"] != DBNull.Value)
                        {
                            duration_val = Convert.ToDouble(dr["Duration"]) - setTime;
                        }

                        selRow[dr["Work_Center_ID"].ToString()] = Math.Round(duration_val / 60, 2);

                        dtSFL.Rows.Add(selRow);
                    }

                    dgvProductRouting.Columns[dr["Work_Center_ID"].ToString()].Visible = true;
                    dgvProductRouting.Columns[dr["Work_Center_ID"].ToString()].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvProductRouting.Columns[dr["Work_Center_ID"].ToString()].DefaultCellStyle.Format = "N2";
                    dgvProductRouting.Columns[dr["Work_Center_ID"].ToString()].DefaultCellStyle.BackColor = frmShell.color5;
                }

                // Total is recomputed for every row, including rows from earlier passes. Here any
                // column containing "(£)" is skipped, because Sales and cost columns now exist in
                // the table.
                foreach (DataRow drsheet in dtSFL.Rows)
                {
                    double rowTotal = 0;

                    foreach (DataColumn dc in dtSFL.Columns)
                    {
                        if (!dc.ColumnName.Contains("(£)") && dc.ColumnName != "Estimation ID" && dc.ColumnName != "Quote ID" && dc.ColumnName != "Product" && dc.ColumnName != "Total" && dc.ColumnName != "Item No" && dc.ColumnName != "Quote_ID")
                        {
                            double colTotal = 0;

                            if (double.TryParse(drsheet[dc].ToString(), out colTotal))
                            {
                                rowTotal += colTotal;
                            }
                        }

                        drsheet["Total"] = rowTotal;
                    }
                }
                dtRoutings.Clear();
                // Material cost scales by requiredQty and not by the line quantity. The join again
                // takes Quote_ID, Line_No, Description and Product from the top-level line.
                Common.fillDataTable(dtRoutings, "select tblQuoteEstimationBOMs.BOM_ID, tblQuoteEstimationBOMs.Req_Product_Qty, tblQuoteEstimationBOMs.Req_Product_Code, tblQuoteEstimationBOMs.Issue_Level, tblQuoteEstimationBOMs.Req_Product_Description, ISNULL(tblQuoteEstimationBOMs.Percent_Mark_Up,0) as Percent_Mark_Up, tblQuoteDetails.Quote_ID, tblQuoteDetails.Line_No, tblQuoteDetails.Description, CONCAT(tblQuoteDetails.Product_Code, ' / ', tblQuoteDetails.Issue_Level) as Product, tblQuoteEstimationBOMs.Quote_Detail_ID, Work_Center_ID, ((ISNULL(Set_Batch_Cost,0) + ISNULL(Carriage_Price,0) + ISNULL(Other_Costs,0) + ((ISNULL(Cost_Price,0) * Req_Product_Qty)) * " + requiredQty + ")) as Cost from tblQuoteEstimationBOMs LEFT JOIN tblQuoteDetails ON tblQuoteDetails.Detail_ID =  " + topLevelID + " WHERE ISNULL(Sub_Level,0) = 1 AND ISNULL(Alternative,0) = 0 AND (Quote_Detail_ID= -1000 " + filterExpr + ") ORDER BY tblQuoteDetails.Line_No ASC");
                foreach (DataRow dr in dtRoutings.Rows)
                {

                    if (dr["Work_Center_ID"].ToString() == "MFR")
                    {
                        // topLevelID is passed down unchanged, so every nested row still takes its
                        // quote and line number from the original line.
                        loadSHopFloorLoadingSubLevels((int)dr["BOM_ID"], topLevelID, requiredQty * Convert.ToDouble(dr["Req_Product_Qty"]), dr["Req_Product_Code"].ToString() + "/" + dr["Issue_Level"].ToString(), dr["Req_Product_Description"].ToString());

                        continue;
                    }

                    if (!dtSFL.Columns.Contains(dr["Work_Center_ID"].ToString() + " (£)"))
                    {
                        dtSFL.Columns.Add(dr["Work_Center_ID"].ToString() + " (£)", typeof(double)); ;
                        dtSFL.Columns[dr["Work_Center_ID"].ToString() + " (£)"].ExtendedProperties.Add("BOM", "False");
                        dgvProductRouting.Columns[dr["Work_Center_ID"].ToString() + " (£)"].Visible = false;
                    }

                    dr["Cost"] = Convert.ToDouble(dr["Cost"]) + (((Convert.ToDouble(dr["Cost"]) / 100) * Convert.ToDouble(dr["Percent_Mark_Up"])));

                    DataRow selRow = null;

                    foreach (DataRow drow in dtSFL.Rows)
                    {
                        if (subLevelRows.Contains(drow) && drow["Estimation ID"].ToString() == EstimationDetailID.ToString())
                        {
                            selRow = drow;
                            break;
                        }
                    }

                    if (selRow != null)
                    {
                        double oldVal = 0;

                        double.TryParse(selRow[dr["Work_Center_ID"].ToString() + " (£)"].ToString(), out oldVal);

                        selRow[dr["Work_Center_ID"].ToString() + " (£)"] = Math.Round(oldVal + (Convert.ToDouble(dr["Cost"])), 2);
                    }
                    else
                    {
                        selRow = dtSFL.NewRow();
                        selRow["Estimation ID"] = EstimationDetailID;
                        selRow["Quote ID"] = dr["Quote_ID"];
                        selRow["Item No"] = dr["Line_No"];
                        // Cost-created rows take Description and Product from the joined top-level
                        // line. Rows created by the routing pass use the productCode and
                        // lineDescription parameters.
                        selRow["Description"] = dr["Description"];
                        subLevelRows.Add(selRow);
                        selRow["Product"] = dr["Product"];

                        selRow[dr["Work_Center_ID"].ToString() + " (£)"] = Math.Round(Convert.ToDouble(dr["Cost"]), 2);

                        dtSFL.Rows.Add(selRow);
                    }

                    dgvProductRouting.Columns[dr["Work_Center_ID"].ToString() + " (£)"].Visible = true;
                    dgvProductRouting.Columns[dr["Work_Center_ID"].ToString() + " (£)"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dgvProductRouting.Columns[dr["Work_Center_ID"].ToString() + " (£)"].DefaultCellStyle.Format = "N2";
                    dgvProductRouting.Columns[dr["Work_Center_ID"].ToString() + " (£)"].DisplayIndex = dgvProductRouting.ColumnCount - 1;
                    dgvProductRouting.Columns[dr["Work_Center_ID"].ToString() + " (£)"].Tag = "BOM";
                    dgvProductRouting.Columns[dr["Work_Center_ID"].ToString() + " (£)"].DefaultCellStyle.BackColor = frmShell.color4;
                }
            }
            catch
            {
                // Any failure in this expansion shows a message and returns. Rows and columns
                // already added stay in place, and the caller carries on with its next BOM row.
                MessageBox.Show("Error loading all sub level details!");
                return;
            }
        }


        #endregion


        #region Events Area

        private void dgvProductRouting_Paint(object sender, PaintEventArgs e)
        {
        }
        /// <summary>
        /// The work centre query failing only shows a message, and the rebuild still runs
        /// afterwards.
        /// </summary>
        private void ucLoadingByWorkCentre_Load(object sender, EventArgs e)
        {
            try
            {
                routingWorkCentres = DevExpress.Xpo.Session.DefaultSession.GetObjectsFromQuery<tblCMBWorkCentres>("SELECT WC_Code, (WC_Code + ' - ' + Description) AS 'CodeDescription' FROM tblWorkCentres WHERE Currently_Available = 1 ORDER BY Sort_Code");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Can't load routing Work Centres!" + System.Environment.NewLine + ex.Message);
            }
            loadSHopFloorLoading();
       
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            loadSHopFloorLoading();
        }

        private void dgvProductRouting_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dgvProductRouting_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Runs on every repaint of the grid. Each total box is passed with the grid column named
        /// by its Tag, so box Tags must stay equal to grid column names.
        /// </summary>
        private void dgvProductRouting_Paint_1(object sender, PaintEventArgs e)
        {
           
            foreach (System.Windows.Forms.TextBox tb in pnlLBWCTotals.Controls)
            {
                if (tb != txtTemplate)
                {
                   DataGridViewFunctions.setTotalTextboxVisabilityAttributes(dgvProductRouting, dgvProductRouting.Columns[tb.Tag.ToString()], tb);
                }
            }
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            // The button and the context-menu Refresh both rebuild the whole grid from the
            // database.
            loadSHopFloorLoading();
        }
        #endregion

        

       
    }
}
