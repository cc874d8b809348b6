/*
 * Shows the saved batch quantities for one quote line in a grid, costs each quantity stage by
 * stage from the line's routing and BOM rows, and lets the user pick one quantity to write back to
 * the quote line. On load, loadRecordsCore builds one grid column per stage and loads or seeds the
 * batch rows, then runs calcRowValues, calcCalcPrice and calcUnitPrice on every row in that order.
 * Cell edits rerun the same chain for one row, and closing the form saves every row. The Use
 * button copies its row into tblQuoteDetails and promotes, through checkAlternativesToSwitchTo,
 * the alternatives that cover that quantity before closing. dtStages, dtBatchQtys and the form's
 * own XPO session are shared by these methods, and every stage column name must be built as "Stage
 * " + NewLine + number so that lookups match.
 */
namespace NORNEREN.frmQuoting
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using DevExpress.Xpo;

    using Database_Objects;


    /// <summary>
    /// Loading and costing go through the form's own session field, while saving, deleting, VAT
    /// lookup and the work-centre lookup go through Session.DefaultSession instead.
    /// </summary>
    public class frmQuoteBatchQtyDetails : Form
    {

        /// <summary>
        /// XpoDefault.ConnectionString must already hold a value when the form is constructed,
        /// because it is copied into the session here. Up_Level_ID is read only when SubLevel is
        /// true and this line has no batch rows of its own.
        /// </summary>
        public frmQuoteBatchQtyDetails(int QuoteDetailID, string QuoteDetailProductCode, bool SubLevel = false, int Up_Level_ID = 0)
        {
            this.InitializeComponent();
            // The stage table needs its columns before loadRecordsCore adds rows to it. The
            // constructor is the only place that adds them, so they are never duplicated.
            dtStages.Columns.Add("Stage", typeof(int));
            dtStages.Columns.Add("WC", typeof(string));
            dtStages.Columns.Add("Color", typeof(string));
            subLevel = SubLevel;
            upLevelID = Up_Level_ID;
            quoteDetailID = QuoteDetailID;
            quoteDetailProductCode = QuoteDetailProductCode;
            session.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;

        }

      

        /// <summary>
        /// Showing the form and pumping messages before the load lets the window and its status
        /// label paint before the slow costing starts. With dontShowFormOnLoad set, the form is not
        /// shown here, but the records are still loaded.
        /// </summary>
        internal void frmBatchQtyDetails_Load(object sender, EventArgs e)
        {
            if (!dontShowFormOnLoad)
            {
                this.Show();
            }
            Application.DoEvents();

            loadRecords();
        }
        /// <summary>
        /// Clearing the columns also removes the stage columns from any earlier load, so
        /// loadRecordsCore can add them again without a duplicate-name error. The fixed names match
        /// the DataPropertyName of the designer columns, which binds those columns to them.
        /// </summary>
        void resetDtcolumns()
        {
            dtBatchQtys.Columns.Clear();
            dtBatchQtys.Columns.Add("Detail_ID", typeof(int));
            dtBatchQtys.Columns.Add("Batch_Qty", typeof(double));
            dtBatchQtys.Columns.Add("Calc_Price", typeof(double));
            dtBatchQtys.Columns.Add("Markup", typeof(double));
            dtBatchQtys.Columns.Add("Unit_Price", typeof(double));
            dtBatchQtys.Columns.Add("Selected", typeof(Boolean));
            dtBatchQtys.Columns.Add("Price_Fixed", typeof(Boolean));
        }

        /// <summary>
        /// The finally block hides the "please wait" label even when loading throws, so the label
        /// never stays over the grid.
        /// </summary>
        void loadRecords()
        {
            lblStatus.Visible = true;
            Application.DoEvents();
            try
            {
                this.loadRecordsCore();
            }
            finally 
            {
                lblStatus.Visible = false;
            }
        }

        /// <summary>
        /// Builds the stage list and stage columns, fills dtBatchQtys, binds it to the grid,
        /// colours the stage columns and then recalculates every row. The stage columns must exist
        /// before the rows are costed, because calcRowValues writes into cells by stage column
        /// name.
        /// </summary>
        void loadRecordsCore()
        {
            DataRow DR;
            resetDtcolumns();
            // The stage list is rebuilt from scratch on each load, so stages deleted from the
            // routing or BOM since the last load disappear from the grid.
            dtStages.Rows.Clear();

            //Build datatable with headers
            using (var quoteEstimationRoutings = new XPCollection<tblQuoteEstimationRoutings>(session))
            {
                // Only primary rows are used for headers. A null Alternative counts as primary
                // here, as in the costing query in calcRowValues.
                quoteEstimationRoutings.CriteriaString = "Quote_Detail_ID = " + quoteDetailID.ToString() + " AND (Alternative = 0 OR Alternative IS NULL)";
                quoteEstimationRoutings.Load();

                foreach (tblQuoteEstimationRoutings QE in quoteEstimationRoutings)
                {
                    // Only Stage and WC are filled in; Color stays null. A stage number already
                    // listed is not added again.
                    bool stageListed = false;
                    foreach (DataRow DR2 in dtStages.Rows)
                    {
                        if (Convert.ToInt32(DR2["Stage"]) == QE.Stage)
                        {
                            stageListed = true;
                        }
                    }
                    if (!stageListed)
                    {
                        // Routing rows are scanned before BOM rows, so a stage that appears in
                        // both keeps the routing's work centre, and that choice decides the column
                        // colour further down.
                        dtStages.Rows.Add(new object[] { QE.Stage, QE.Work_Center_ID });
                    }
                }
            }


            using (var quoteEstimationBOMs = new XPCollection<tblQuoteEstimationBOMs>(session))
            {
                quoteEstimationBOMs.CriteriaString = "Quote_Detail_ID = " + quoteDetailID.ToString() + " AND (Alternative = 0 OR Alternative IS NULL)";
                quoteEstimationBOMs.Load();

                // BOM rows add a stage only when no row with the same stage number is already
                // present, whatever its work centre.
                foreach (tblQuoteEstimationBOMs QE in quoteEstimationBOMs)
                {
                    bool found = false;
                    foreach (DataRow DR2 in dtStages.Rows)
                    {
                        if (Convert.ToInt32(DR2["Stage"]) == QE.Routing_Stage)
                        {
                            found = true;
                        }
                    }
                    if (!found)
                    {
                        // As an example, routing stages 10 and 20 plus a BOM at stage 15 with work
                        // centre BOM give the stages 10, 20 and 15 in that insertion order.
                        dtStages.Rows.Add(new object[] { QE.Routing_Stage, QE.Work_Center_ID });
                    }
                }
            }

            // Only the copy is sorted, while dtStages keeps its insertion order. So 10, 20, 15
            // become the columns Stage 10, Stage 15 and Stage 20, while the costing loops still
            // walk the stages as 10, 20, 15, which does not change their sums.
            DataView CV = dtStages.DefaultView;
            CV.Sort = "Stage ASC";
            DataTable sortedDT = CV.ToTable();

            // Stage numbers in sortedDT are distinct because of the checks above, so adding the
            // columns cannot fail on a duplicate name. The columns are doubles that later hold a
            // per-unit cost for each stage.
            foreach (DataRow DR2 in sortedDT.Rows)
            {
                // The column name holds a newline so the header wraps to "Stage" over the number.
                // Every lookup must build exactly the same string.
                dtBatchQtys.Columns.Add("Stage " + Environment.NewLine + DR2["Stage"].ToString(), typeof(double));
            }

            using (var colQuoteBatchEnquiries = new XPCollection<tblQuoteBatchEnquiries>(session))
            {
                // Saved quantities come back smallest first, so the grid lists them in ascending
                // order of batch quantity.
                colQuoteBatchEnquiries.CriteriaString = "Quote_Detail_ID = " + quoteDetailID.ToString();
                colQuoteBatchEnquiries.Sorting.Add(new SortProperty("Batch_Qty", DevExpress.Xpo.DB.SortingDirection.Ascending));
                colQuoteBatchEnquiries.Load();
                if (colQuoteBatchEnquiries.Count > 0)
                {
                    foreach (tblQuoteBatchEnquiries qBE in colQuoteBatchEnquiries)
                    {
                        DR = this.dtBatchQtys.NewRow();
                        DR["Detail_ID"] = qBE.Detail_ID;
                        DR["Batch_Qty"] = qBE.Batch_Qty;
                        DR["Calc_Price"] = qBE.Calc_Price;
                        DR["Markup"] = qBE.Markup;
                        DR["Price_Fixed"] = qBE.Price_Fixed;
                        // If the price is not fixed, the unit price is rebuilt from the markup.
                        // For example, Calc_Price 12.50 with Markup 20 gives 12.50 + 0.125 × 20 =
                        // 15.00. If the price is fixed, the stored Quoted_Price is shown instead.
                        // Both values are recalculated at the end of loadRecordsCore in any case.
                        if (!qBE.Price_Fixed)
                        {
                            DR["Unit_Price"] = qBE.Calc_Price + (qBE.Calc_Price / 100 * qBE.Markup);
                        }
                        else
                        {
                            DR["Unit_Price"] = qBE.Quoted_Price;
                        }
                        // Selected is never loaded from storage and always starts unticked.
                        DR["Selected"] = false;
                        this.dtBatchQtys.Rows.Add(DR);
                    }
                }
                else if (subLevel)
                {
                    // A sub-level line with no batch rows of its own borrows the quantities of the
                    // line above, scaled to this level. The same collection is reloaded with the
                    // parent's ID.
                    colQuoteBatchEnquiries.CriteriaString = "Quote_Detail_ID = " + upLevelID.ToString();
                    colQuoteBatchEnquiries.Load();
                    if (colQuoteBatchEnquiries.Count > 0)
                    {
                        MessageBox.Show("Batch Qty's detected, Attempting to create Batch Qty's record for this level from level above.");
                        // This line's detail ID is used as the key of a BOM row. That row's
                        // Req_Product_Qty is the number of these items needed per parent item.
                        tblQuoteEstimationBOMs QUEBOM = session.GetObjectByKey<tblQuoteEstimationBOMs>(quoteDetailID);
                        foreach (tblQuoteBatchEnquiries qBE in colQuoteBatchEnquiries)
                        {
                            tblQuoteBatchEnquiries newQBE = new tblQuoteBatchEnquiries();
                            // For example, a parent batch of 50 with a Req_Product_Qty of 4 seeds
                            // a batch of 200 here.
                            newQBE.Batch_Qty = qBE.Batch_Qty * QUEBOM.Req_Product_Qty;
                            newQBE.Quote_Detail_ID = quoteDetailID;
                            newQBE.Calc_Price = 0;
                            newQBE.Markup = 0;
                            newQBE.Price_Fixed = false;
                            // Saving at once gives the new record its Detail_ID, which the grid
                            // row needs so that saveRecords later updates this record instead of
                            // creating another one. Product_Code is not set here; saveRecords
                            // fills it in on close.
                            newQBE.Save();

                            DR = this.dtBatchQtys.NewRow();
                            DR["Detail_ID"] = newQBE.Detail_ID;
                            DR["Batch_Qty"] = newQBE.Batch_Qty;
                            DR["Calc_Price"] = newQBE.Calc_Price;
                            DR["Markup"] = newQBE.Markup;
                            DR["Price_Fixed"] = newQBE.Price_Fixed;
                            // Calc_Price is 0 at this point, so this writes a unit price of 0. The
                            // real figures come from the recalculation loop at the end of the
                            // method.
                            DR["Unit_Price"] = newQBE.Calc_Price + (newQBE.Calc_Price / 100 * newQBE.Markup);
                            DR["Selected"] = false;
                            this.dtBatchQtys.Rows.Add(DR);

                        }
                    }
                }

            }
            // The grid is bound only after all rows are in the table, so it shows the finished set
            // in one step.
            dgvBatchQtys.DataSource = this.dtBatchQtys;

            // Stage cells are calculated values, so they are made read-only. Each column is
            // coloured by the work centre recorded for that stage, and unknown or empty codes fall
            // back to Gainsboro.
            foreach (DataRow DR2 in sortedDT.Rows)
            {
                
                dgvBatchQtys.Columns["Stage " + Environment.NewLine + DR2["Stage"].ToString()].Width = 80;
                dgvBatchQtys.Columns["Stage " + Environment.NewLine + DR2["Stage"].ToString()].ReadOnly = true;
                Color clr = Color.Gainsboro;
                switch (DR2["WC"].ToString())
                {
                    case "REM":
                        clr = Color.SandyBrown;
                        break;
                    case "MFR":
                        clr = Color.LightSteelBlue;
                        break;
                    case "XS":
                        clr = Color.Khaki;
                        break;
                    case "BOM":
                        clr = Color.DarkTurquoise;
                        break;
                    case "SCP":
                        clr = Color.LightGreen;
                        break;
                    case "SCM":
                        clr = Color.Orchid;
                        break;
                    case "FIM":
                        clr = Color.Peru;
                        break;
                    case "CAR":
                        clr = Color.Plum;
                        break;
                    default:
                        clr = Color.Gainsboro;
                        break;
                }

                dgvBatchQtys.Columns["Stage " + Environment.NewLine + DR2["Stage"].ToString()].DefaultCellStyle.BackColor = clr;
            }
            // Letting the bound grid paint before the long recalculation keeps the window
            // responsive. The cell lookups below need the grid's rows to exist.
            Application.DoEvents();
            // The order matters. calcRowValues fills the stage cells, calcCalcPrice sums them into
            // Calc_Price, and calcUnitPrice then works from that Calc_Price. For fixed-price rows
            // it derives the markup; for other rows it derives the unit price. With
            // AllowUserToAddRows false there is no placeholder row, so every row is recalculated.
            foreach (DataGridViewRow DGVR in this.dgvBatchQtys.Rows)
            {
                if (!DGVR.IsNewRow) {
                    calcRowValues(DGVR);
                    calcCalcPrice(DGVR);
                    calcUnitPrice(DGVR, false);
                }

            }


        }

     
        /// <summary>
        /// Calc_Price is the sum of the row's per-unit stage costs. A stage cell that does not
        /// parse as a number counts as 0. For example, stage cells of 3.20, 1.05 and 0.75 give
        /// 5.00.
        /// </summary>
        internal void calcCalcPrice(DataGridViewRow row)
        {
            double activeVal = 0;
            double colVal = 0;
            foreach (DataRow DR in dtStages.Rows)
            {
                colVal = 0;
                double.TryParse(row.Cells["Stage " + Environment.NewLine + DR["Stage"].ToString()].Value.ToString(), out colVal);
                activeVal += colVal;
            }
            row.Cells["Calc_Price"].Value = activeVal;
        }

        /// <summary>
        /// Works in one of two directions. When reverse is set or the row is price-fixed, the
        /// markup is derived from the unit price; otherwise the unit price is derived from the
        /// markup. Both results are rounded to two places.
        /// </summary>
        void calcUnitPrice(DataGridViewRow row, bool reverse)
        {
            double param = 0;
            double paramVal = 0;
            double result = 0;
            bool val_Fixed = false;

            double.TryParse(row.Cells["Calc_Price"].Value.ToString(), out paramVal);
            double.TryParse(row.Cells["Unit_Price"].Value.ToString(), out result);
            double.TryParse(row.Cells["Markup"].Value.ToString(), out param);
            bool.TryParse(row.Cells["Price_Fixed"].Value.ToString(), out val_Fixed);

            // For example, a unit price of 15 on a Calc_Price of 12.5 gives (15 − 12.5) / 12.5 ×
            // 100 = 20. Only 0 / 0 gives NaN and is reset to 0. A Calc_Price of 0 with a non-zero
            // unit price gives an infinite value instead.
            if (reverse || val_Fixed)
            {

                double percentResult = ((result - paramVal) / paramVal) * 100;
                if (double.IsNaN(percentResult))
                {
                    row.Cells["Markup"].Value = 0;
                }
                else
                {
                    row.Cells["Markup"].Value = Math.Round(percentResult,2);
                }
            }
            else
            {
                // For example, Calc_Price 12.5 with Markup −10 gives 12.5 − 1.25 = 11.25.
                row.Cells["Unit_Price"].Value = Math.Round(paramVal + (paramVal / 100) * param, 2);
            }
    }

        /// <summary>
        /// Writes every grid row back to tblQuoteBatchEnquiries. Rows without a Detail_ID become
        /// new records, and the others are fetched by key. Stage cells are not stored; only the
        /// quantity, the prices, the markup and the fixed flag are. The grid's Unit_Price is stored
        /// as Quoted_Price.
        /// </summary>
        void saveRecords()
        {

            foreach (DataGridViewRow DGVR in this.dgvBatchQtys.Rows)
            {
                if (!DGVR.IsNewRow)
                {
                    tblQuoteBatchEnquiries QBE = null;
                    if (DGVR.Cells["Detail_ID"].Value == null || DGVR.Cells["Detail_ID"].Value.ToString() == "")
                    {
                        QBE = new tblQuoteBatchEnquiries();
                    }
                    else
                    {
                        QBE = Session.DefaultSession.GetObjectByKey<tblQuoteBatchEnquiries>(Convert.ToInt32(DGVR.Cells["Detail_ID"].Value));
                    }

                    QBE.Quote_Detail_ID = quoteDetailID;
                    QBE.Product_Code = quoteDetailProductCode;

                    double temp = 0;
                    // Rows added with the Down key hold DBNull, whose text is empty, so TryParse
                    // leaves 0 or false and such a row is saved with a quantity of 0.
                    double.TryParse(DGVR.Cells["Batch_Qty"].Value.ToString(), out temp);
                    QBE.Batch_Qty = temp;

                    temp = 0;
                    double.TryParse(DGVR.Cells["Calc_Price"].Value.ToString(), out temp);
                    QBE.Calc_Price = temp;

                    temp = 0;
                    double.TryParse(DGVR.Cells["Markup"].Value.ToString(), out temp);
                    QBE.Markup = temp;

                    temp = 0;
                    double.TryParse(DGVR.Cells["Unit_Price"].Value.ToString(), out temp);
                    QBE.Quoted_Price = temp;

                    bool temp2 = false;
                    bool.TryParse(DGVR.Cells["Price_Fixed"].Value.ToString(), out temp2);
                    QBE.Price_Fixed = temp2;
                    QBE.Save();
                }


            }
        }

        /// <summary>
        /// Deleting a grid row deletes its stored record straight away, without waiting for the
        /// close-time save. A row that was never saved has no Detail_ID and simply leaves the grid.
        /// The check on the empty string also covers DBNull.
        /// </summary>
        private void dgvBatchQtys_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (e.Row.Cells["Detail_ID"].Value != null && e.Row.Cells["Detail_ID"].Value.ToString() != "")
            {
                tblQuoteBatchEnquiries qbe = Session.DefaultSession.GetObjectByKey<tblQuoteBatchEnquiries>(Convert.ToInt32(e.Row.Cells["Detail_ID"].Value));
                if (qbe != null)
                {
                    qbe.Delete();
                }
            }
        }

        

        /// <summary>
        /// Wired to the grid's UserAddedRow event in InitializeComponent; the body is empty.
        /// </summary>
        private void dgvBatchQtys_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
           
        }

        /// <summary>
        /// After any edit the row's costs are recalculated. For example, raising Batch_Qty from 100
        /// to 500 spreads the setup time over more units. Editing Unit_Price derives the markup
        /// from it; any other edit derives the unit price, unless the row is price-fixed, in which
        /// case calcUnitPrice still derives the markup.
        /// </summary>
        internal void dgvBatchQtys_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            calcRowValues(dgvBatchQtys.Rows[e.RowIndex]);
            calcCalcPrice(dgvBatchQtys.Rows[e.RowIndex]);
            if (dgvBatchQtys.Columns["Unit_Price"].Index == e.ColumnIndex)
            {
                this.calcUnitPrice(dgvBatchQtys.Rows[e.RowIndex], true);
            }
            else
            {
                this.calcUnitPrice(dgvBatchQtys.Rows[e.RowIndex], false);
            }
            // Set after each edit and never cleared anywhere in this form.
            this.changesMade = true;
        }

        /// <summary>
        /// The handler never cancels and saves all rows on every close, including the close that
        /// the Use button triggers.
        /// </summary>
        internal void frmBatchQtyDetails_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.saveRecords();
        }

        /// <summary>
        /// Wired to the grid's RowsAdded event in InitializeComponent; the body is empty.
        /// </summary>
        private void dgvBatchQtys_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
        }

        /// <summary>
        /// Writes a per-unit cost into each stage cell of the row. For each stage, the cost is the
        /// routing labour plus the BOM material, divided by the batch quantity. A stage counts
        /// routing or BOM cost only when exactly one primary row of that kind exists for it;
        /// otherwise that part stays 0.
        /// </summary>
        internal void calcRowValues(DataGridViewRow row)
        {
            double Batch_Qty = 0;
            double Base_Cost = 0;
            double Price = 0;

            // An empty or missing quantity leaves Batch_Qty at 0. The division at the end then
            // gives NaN or infinity instead of a cost.
            if (row.Cells["Batch_Qty"].Value != null && row.Cells["Batch_Qty"].Value.ToString() != "")
            {
                double.TryParse(row.Cells["Batch_Qty"].Value.ToString(), out Batch_Qty);
            }

            foreach (DataRow DR in dtStages.Rows)
            {
                Base_Cost = 0;
                Price = 0;
                // These two collections are created for every stage and disposed at the end of
                // each pass, not by a using block.
                XPCollection<tblQuoteEstimationRoutings> colQER = new XPCollection<tblQuoteEstimationRoutings>(session);
                XPCollection<tblQuoteEstimationBOMs> colQEB = new XPCollection<tblQuoteEstimationBOMs>(session);
                
                    colQER.CriteriaString = "Quote_Detail_ID = " + quoteDetailID.ToString() + " AND Stage = " + DR["Stage"].ToString() + " AND  (Alternative = 0 OR Alternative IS NULL)";
                    colQEB.CriteriaString = "Quote_Detail_ID = " + quoteDetailID.ToString() + " AND Routing_Stage = " + DR["Stage"].ToString() + " AND (Alternative = 0 OR Alternative IS NULL)";
                    colQER.Load();
                    colQEB.Load();

                    // An alternative routing whose economic quantity range holds the batch
                    // quantity replaces the primary. If none matches, the primary is used; if
                    // several match, the cheapest one is used.
                    if (colQER.Count == 1)
                    {

                        using (XPCollection<tblQuoteEstimationRoutings> colAQER = new XPCollection<tblQuoteEstimationRoutings>(session))
                        {
                            colAQER.CriteriaString = "Quote_Detail_ID = " + quoteDetailID.ToString() + " AND Stage = " + DR["Stage"].ToString() + "" +
                            " AND Alternative = 1 AND Eco_Qty_Low <= " + Batch_Qty.ToString() + " AND Eco_Qty_High >= " + Batch_Qty.ToString();
                            colAQER.Load();
                            if (colAQER.Count == 0)
                            {
                               
                                // Labour cost is (programming + setup minutes) × hourly rate / 60
                                // plus run minutes × rate / 60 × quantity. For example, 30 + 30
                                // minutes at a rate of 60 with 2 run minutes and a quantity of 100
                                // gives 60 + 200 = 260.
                                Base_Cost = (colQER[0].Prog_Minutes + colQER[0].Set_Minutes) * colQER[0].Hourly_Rate /60 + colQER[0].Run_Minutes * colQER[0].Hourly_Rate /60* Batch_Qty;
                            }
                            else if (colAQER.Count == 1)
                            {
                              
                                Base_Cost = (colAQER[0].Prog_Minutes + colAQER[0].Set_Minutes) * colAQER[0].Hourly_Rate/60 + colAQER[0].Run_Minutes * colAQER[0].Hourly_Rate / 60 * Batch_Qty;
                            }
                            else if (colAQER.Count > 1)
                            {
                                
                                // The seed is far above any expected cost, so the first option
                                // always becomes the candidate. A tie keeps the earlier option,
                                // and the winner's cost is recomputed below.
                                double cheepestRoutingCost = 100000000000;
                                tblQuoteEstimationRoutings activeRouting = colAQER[0];
                                foreach (tblQuoteEstimationRoutings qer in colAQER)
                                {
                                    Base_Cost = (qer.Prog_Minutes + qer.Set_Minutes) * qer.Hourly_Rate / 60 + qer.Run_Minutes * qer.Hourly_Rate / 60 * Batch_Qty;
                                    if (Base_Cost < cheepestRoutingCost)
                                    {
                                        cheepestRoutingCost = Base_Cost;
                                        activeRouting = qer;
                                    }

                                }
                                Base_Cost = (activeRouting.Prog_Minutes + activeRouting.Set_Minutes) * activeRouting.Hourly_Rate / 60 + activeRouting.Run_Minutes * activeRouting.Hourly_Rate / 60 * Batch_Qty;
                            }

                        }
                           
                    }

                    // Material is added on top of the labour already in Base_Cost. reqqty is the
                    // number of component units needed for the batch, and it is replaced by the
                    // alternative's own figure in the branches below.
                    if (colQEB.Count == 1)
                    {

                        using (XPCollection<tblQuoteEstimationBOMs> colAQEB = new XPCollection<tblQuoteEstimationBOMs>(session))
                        {
                            colAQEB.CriteriaString = "Quote_Detail_ID = " + quoteDetailID.ToString() + " AND Routing_Stage = " + DR["Stage"].ToString() + "" +
                            " AND Alternative = 1 AND Eco_Qty_Low <= " + Batch_Qty.ToString() + " AND Eco_Qty_High >= " + Batch_Qty.ToString();
                            colAQEB.Load();

                            double reqqty = colQEB[0].Req_Product_Qty * Batch_Qty;
                            if (colAQEB.Count == 0)
                            {
                                if (colQEB[0].Work_Center_ID == "MFR")
                                {
                                    // A manufactured component is priced as a whole sub-level made
                                    // at reqqty. This row's markup is then added on top of what
                                    // getCalculatedSubProductBOMUnitPrice returns.
                                    double submfrUnitPrice = getCalculatedSubProductBOMUnitPrice(colQEB[0].BOM_ID, reqqty);
                                    Base_Cost += submfrUnitPrice + ((submfrUnitPrice) / 100 * colQEB[0].Percent_Mark_Up);
                                }
                                else
                                {

                                    // The bought-in cost marks up the price × quantity, the other
                                    // costs and the set batch cost, and adds carriage without a
                                    // markup. For example, a cost of 2 at a 10 percent markup with
                                    // reqqty 200 gives 440, other costs of 10 give 11, a set batch
                                    // cost of 20 gives 22, and carriage adds 8, for 481 in total.
                                    Base_Cost += (colQEB[0].Cost_Price  * reqqty) +
                                        (colQEB[0].Cost_Price  / 100 * colQEB[0].Percent_Mark_Up * reqqty) +
                                       colQEB[0].Other_Costs + (colQEB[0].Other_Costs / 100 * colQEB[0].Percent_Mark_Up) +
                                       colQEB[0].Set_Batch_Cost + (colQEB[0].Set_Batch_Cost / 100 * colQEB[0].Percent_Mark_Up) +
                                       colQEB[0].Carriage_Price;
                                }
                            }
                            else if (colAQEB.Count == 1)
                            {
                                reqqty = Batch_Qty * colAQEB[0].Req_Product_Qty;
                                if (colAQEB[0].Work_Center_ID == "MFR")
                                {
                                    // When an alternative covers the quantity, the
                                    // manufactured-part test, the BOM_ID and the markup come from
                                    // the alternative, as does the quantity.
                                    double submfrUnitPrice = getCalculatedSubProductBOMUnitPrice(colAQEB[0].BOM_ID, reqqty);
                                    Base_Cost += submfrUnitPrice + ((submfrUnitPrice) / 100 * colAQEB[0].Percent_Mark_Up);
                                }
                                else
                                {
                                    Base_Cost += (colAQEB[0].Cost_Price * reqqty) +
                                        (colAQEB[0].Cost_Price / 100 * colAQEB[0].Percent_Mark_Up * reqqty) +
                                       colAQEB[0].Other_Costs + (colAQEB[0].Other_Costs / 100 * colAQEB[0].Percent_Mark_Up) +
                                       colAQEB[0].Set_Batch_Cost + (colAQEB[0].Set_Batch_Cost / 100 * colAQEB[0].Percent_Mark_Up) +
                                       colAQEB[0].Carriage_Price;
                                }

                            }
                            else if (colAQEB.Count > 1)
                            {
                                
                                // Candidates are ranked with the bought-in formula even when they
                                // are MFR rows. Only the winner is then priced through the
                                // sub-product path.
                                double cheepestMatCost = 100000000000;
                                tblQuoteEstimationBOMs activeMaterial = colAQEB[0];
                                foreach (tblQuoteEstimationBOMs qeb in colAQEB)
                                {
                                    reqqty = Batch_Qty * qeb.Req_Product_Qty;
                                    double matCost = (qeb.Cost_Price  * reqqty) +
                                    (qeb.Cost_Price  / 100 * qeb.Percent_Mark_Up  * reqqty) +
                                   qeb.Other_Costs + (qeb.Other_Costs / 100 * qeb.Percent_Mark_Up) +
                                   qeb.Set_Batch_Cost + (qeb.Set_Batch_Cost / 100*qeb.Percent_Mark_Up ) +
                                   qeb.Carriage_Price;

                                    if (matCost < cheepestMatCost)
                                    {
                                        cheepestMatCost = matCost;
                                        activeMaterial = qeb;
                                    }

                                }
                                reqqty = Batch_Qty * activeMaterial.Req_Product_Qty;
                                if (activeMaterial.Work_Center_ID == "MFR")
                                {
                                    // When a manufactured alternative wins, its markup is added on
                                    // top, as in the single-match branches.
                                    double submfrUnitPrice = getCalculatedSubProductBOMUnitPrice(activeMaterial.BOM_ID, reqqty);
                                    Base_Cost += submfrUnitPrice + ((submfrUnitPrice) / 100 * activeMaterial.Percent_Mark_Up);
                                }
                                else
                                {
                                    Base_Cost += (activeMaterial.Cost_Price  * reqqty) + (activeMaterial.Cost_Price / 100 * activeMaterial.Percent_Mark_Up  * reqqty) + activeMaterial.Other_Costs + (activeMaterial.Other_Costs / 100 * activeMaterial.Percent_Mark_Up) + activeMaterial.Set_Batch_Cost + (activeMaterial.Set_Batch_Cost / 100 * activeMaterial.Percent_Mark_Up) + activeMaterial.Carriage_Price;
                                }
                            }
                        }
                    }

                    // The stage total becomes a cost per unit. For example, labour of 260 plus
                    // material of 481 for a batch of 100 gives 7.41. Alignment and the N2 format
                    // are set on each cell every time the row is recalculated.
                    row.Cells["Stage " + Environment.NewLine + DR["Stage"].ToString()].Value = Math.Round(Base_Cost / Batch_Qty, 2);
                    row.Cells["Stage " + Environment.NewLine + DR["Stage"].ToString()].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    row.Cells["Stage " + Environment.NewLine + DR["Stage"].ToString()].Style.Format = "N2";
                    colQER.Dispose();
                    colQEB.Dispose();
            }


        }
        /// <summary>
        /// Returns the total cost, not the per-unit cost, of making qtyIn units of the sub-level
        /// stored under lineDetailID. Only rows with Sub_Level = 1 are used. Each primary routing
        /// or BOM row is replaced by a matching alternative, or by the cheapest of several. MFR
        /// components recurse into their own sub-level with the quantity scaled by Req_Product_Qty.
        /// </summary>
        public static double getCalculatedSubProductBOMUnitPrice(int lineDetailID, double qtyIn)
        {

            double reqQty = qtyIn;
            // A new session is opened for each call, including every recursive call, and it is
            // disposed before each return.
            var session = new Session();
            session.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
            int RoutingCount = 0;
            int MatCount = 0;
            try { 
            // The counts run on the default session, while the collections below use the new one.
            // If either query throws, the error is swallowed and the counts stay 0, so the method
            // returns 0.
            RoutingCount = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = " + lineDetailID.ToString() + " AND Sub_Level = 1 AND (Alternative = 0 OR Alternative IS NULL)");
            MatCount = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = " + lineDetailID.ToString() + " AND Sub_Level = 1 AND (Alternative = 0 OR Alternative IS NULL)");
            }
            catch { }
            // With no primary sub-level routing or BOM rows, the item adds no cost and 0 is
            // returned.
            if (RoutingCount > 0 || MatCount > 0) {
                double itemCost = 0;
                double subMFRCost = 0;
                using (var colQET = new XPCollection<tblQuoteEstimationRoutings>(session)) {
                    colQET.CriteriaString = "Quote_Detail_ID = " + lineDetailID.ToString() + " AND Sub_Level = 1 AND (Alternative = 0 OR Alternative IS NULL)";            
                    colQET.Load();               
                    foreach (tblQuoteEstimationRoutings QET in colQET) {
                        using (XPCollection<tblQuoteEstimationRoutings> colAltQET = new XPCollection<tblQuoteEstimationRoutings>(session))
                        {
                            colAltQET.CriteriaString = "Quote_Detail_ID = " + lineDetailID.ToString() + " AND Sub_Level = 1 AND " +
                                "Stage = " + QET.Stage.ToString() + " AND Alternative = 1 AND Eco_Qty_Low <= " + reqQty.ToString() +
                                " AND Eco_Qty_High >= " + reqQty.ToString();
                            colAltQET.Load();

                            if (colAltQET.Count == 1)
                            {
                                // Minutes are divided by 60d, so the result is always a
                                // floating-point division. Setup time is charged once and run time
                                // once per unit of reqQty.
                                var colAltQETRate = (colAltQET[0].Prog_Minutes + colAltQET[0].Set_Minutes) / 60d * colAltQET[0].Hourly_Rate + colAltQET[0].Run_Minutes / 60d * colAltQET[0].Hourly_Rate * reqQty;

                                itemCost += colAltQETRate;
                            }
                            else if (colAltQET.Count > 1)
                            {
                                double chepestoption = 100000000000;
                                double testoption = 0;

                                tblQuoteEstimationRoutings smallestOption = colAltQET[0];

                                foreach (tblQuoteEstimationRoutings qerAlt in colAltQET)
                                {

                                    double qerAltHRate = (qerAlt.Prog_Minutes + qerAlt.Set_Minutes) / 60d * qerAlt.Hourly_Rate + qerAlt.Run_Minutes / 60d * qerAlt.Hourly_Rate * reqQty;
                                    testoption = qerAltHRate;
                                    if (testoption < chepestoption)
                                    {
                                        chepestoption = testoption;
                                        smallestOption = qerAlt;
                                    }
                                }
                                testoption = (smallestOption.Prog_Minutes + smallestOption.Set_Minutes) / 60d * smallestOption.Hourly_Rate + smallestOption.Run_Minutes / 60d * smallestOption.Hourly_Rate * reqQty;
                                itemCost += testoption;
                            }
                            else {
                                double colAltQETRate = (QET.Prog_Minutes + QET.Set_Minutes) / 60d * QET.Hourly_Rate + QET.Run_Minutes / 60d * QET.Hourly_Rate * reqQty;

                                itemCost += colAltQETRate;
                            }
                        }
                    }
                }
                using (var colQEB = new XPCollection<tblQuoteEstimationBOMs>(session))
                {
                    // BOM rows are matched to their alternatives by Routing_Stage. The sub-level
                    // cost adds up all primary BOM rows, not just one per stage.
                    colQEB.CriteriaString = "Quote_Detail_ID = '" + lineDetailID.ToString() + "' AND Sub_Level = 1 AND (Alternative = 0 OR Alternative IS NULL)";
                    colQEB.Load();

                    foreach (tblQuoteEstimationBOMs QEB in colQEB)
                    {
                        using (XPCollection<tblQuoteEstimationBOMs> colAltQEB = new XPCollection<tblQuoteEstimationBOMs>(session))
                        {
                            colAltQEB.CriteriaString = "Quote_Detail_ID = " + lineDetailID.ToString() + " AND Sub_Level = 1 AND Routing_Stage = " + QEB.Routing_Stage.ToString() +
                                " AND Alternative = 1 AND Eco_Qty_Low <= " + reqQty.ToString() + " AND Eco_Qty_High >= " + reqQty.ToString();
                            colAltQEB.Load();

                            if (colAltQEB.Count == 1)
                            {
                                if (colAltQEB[0].Work_Center_ID == "MFR")
                                {

                                    // A nested manufactured part recurses at this level's quantity
                                    // times the alternative's Req_Product_Qty. No markup is added
                                    // for it at this level.
                                    subMFRCost += getCalculatedSubProductBOMUnitPrice(colAltQEB[0].BOM_ID, colAltQEB[0].Req_Product_Qty * qtyIn);

                                }
                                else
                                {
                                    // For example, a cost of 1.5 per unit with Req_Product_Qty 2
                                    // and a 10 percent markup over 50 units gives (3 + 0.3) × 50 =
                                    // 165. A set batch cost of 10 adds 11 and carriage of 5 adds
                                    // 5, for 181.
                                    double colAltQEBCost = ((colAltQEB[0].Cost_Price  * colAltQEB[0].Req_Product_Qty) +
                                                                (colAltQEB[0].Cost_Price  * colAltQEB[0].Req_Product_Qty) / 100 * colAltQEB[0].Percent_Mark_Up) * reqQty +
                                                              colAltQEB[0].Other_Costs + (colAltQEB[0].Other_Costs / 100 * colAltQEB[0].Percent_Mark_Up) +
                                                              colAltQEB[0].Set_Batch_Cost + (colAltQEB[0].Set_Batch_Cost / 100 * colAltQEB[0].Percent_Mark_Up) +
                                                              colAltQEB[0].Carriage_Price;

                                    subMFRCost += colAltQEBCost;

                                }
                            }
                            else if (colAltQEB.Count > 1) {
                                double chepestoption = 100000000000;
                                double testoption = 0;

                                tblQuoteEstimationBOMs smallestOption = colAltQEB[0];

                                foreach (tblQuoteEstimationBOMs qerAlt in colAltQEB)
                                {

                                    // In this comparison carriage is marked up, unlike the
                                    // single-alternative branch. Other costs count toward the
                                    // choice and are added for the winner below.
                                    testoption = (qerAlt.Cost_Price  * qerAlt.Req_Product_Qty + qerAlt.Cost_Price  / 100 * qerAlt.Percent_Mark_Up * qerAlt.Req_Product_Qty) * reqQty +
                                                                                qerAlt.Other_Costs + (qerAlt.Other_Costs / 100 * qerAlt.Percent_Mark_Up) +
                                                                                qerAlt.Set_Batch_Cost + (qerAlt.Set_Batch_Cost / 100 * qerAlt.Percent_Mark_Up) +
                                                                                qerAlt.Carriage_Price + (qerAlt.Carriage_Price / 100 * qerAlt.Percent_Mark_Up);


                                    if (testoption < chepestoption)
                                    {
                                        chepestoption = testoption;
                                        smallestOption = qerAlt;
                                    }
                                }

                                if (smallestOption.Work_Center_ID == "MFR")
                                {
                                    subMFRCost += getCalculatedSubProductBOMUnitPrice(smallestOption.BOM_ID, smallestOption.Req_Product_Qty * qtyIn);
                                }
                                else
                                {
                                    subMFRCost += ((smallestOption.Cost_Price  * smallestOption.Req_Product_Qty + smallestOption.Cost_Price  / 100 * smallestOption.Percent_Mark_Up * smallestOption.Req_Product_Qty) * reqQty +
                                                                                   smallestOption.Other_Costs + (smallestOption.Other_Costs / 100 * smallestOption.Percent_Mark_Up) +
                                                                                   smallestOption.Set_Batch_Cost + (smallestOption.Set_Batch_Cost / 100 * smallestOption.Percent_Mark_Up) +
                                                                                   smallestOption.Carriage_Price) +
                                                                                   (smallestOption.Carriage_Price / 100 * smallestOption.Percent_Mark_Up);

                                }

                            }
                            else {
                                // With no alternative in range, the primary row is priced. In this
                                // branch carriage is also marked up.
                                if (QEB.Work_Center_ID == "MFR")
                                {
                                    subMFRCost += getCalculatedSubProductBOMUnitPrice(QEB.BOM_ID, QEB.Req_Product_Qty * qtyIn);
                                }
                                else
                                {
                                    double colAltQEBCost = ((QEB.Cost_Price  * QEB.Req_Product_Qty) +
                                                            (QEB.Cost_Price  * QEB.Req_Product_Qty) / 100 * QEB.Percent_Mark_Up) * reqQty +
                                                          QEB.Other_Costs + (QEB.Other_Costs / 100 * QEB.Percent_Mark_Up) +
                                                          QEB.Set_Batch_Cost + (QEB.Set_Batch_Cost / 100 * QEB.Percent_Mark_Up) +
                                                          QEB.Carriage_Price + (QEB.Carriage_Price / 100 * QEB.Percent_Mark_Up);

                                    subMFRCost += colAltQEBCost;

                                }
                            }
                            
                        }
                    }
                }
                session.Dispose();
                return itemCost + subMFRCost;
            }
            session.Dispose();
            return 0;
        }

        /// <summary>
        /// The Use button column copies its row into the quote line and closes the form. RowIndex
        /// −1 is the header row and is ignored.
        /// </summary>
        private void dgvBatchQtys_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                if (e.ColumnIndex == dgvBatchQtys.Columns[Use.Name].Index)
                {
                    double qty = 0;
                    double calcBase = 0;
                    double markup = 0;
                    double unitPrice = 0;

                    double temp = 0;
                    double.TryParse(dgvBatchQtys.Rows[e.RowIndex].Cells["Batch_Qty"].Value.ToString(), out temp);
                    qty = temp;

                    temp = 0;
                    double.TryParse(dgvBatchQtys.Rows[e.RowIndex].Cells["Calc_Price"].Value.ToString(), out temp);
                    calcBase = temp;

                    temp = 0;
                    double.TryParse(dgvBatchQtys.Rows[e.RowIndex].Cells["Markup"].Value.ToString(), out temp);
                    markup = temp;

                    temp = 0;
                    double.TryParse(dgvBatchQtys.Rows[e.RowIndex].Cells["Unit_Price"].Value.ToString(), out temp);
                    unitPrice = temp;



                    // The line is looked up in the form's own session, which is disconnected and
                    // disposed further down. So that call must stay last before Close, after every
                    // other use of the session.
                    tblQuoteDetails QD = session.GetObjectByKey<tblQuoteDetails>(quoteDetailID);
                    if (QD != null)
                    {
                        QD.Base_Price = calcBase;
                        // The row's markup is stored in the line's Discount field, and the batch
                        // quantity goes to both Qty and Man_Qty.
                        QD.Discount = markup;
                        QD.Unit_Price = unitPrice;
                        QD.Qty = qty;
                        QD.Man_Qty = qty;
                        QD.Net_Price = unitPrice * qty;
                        QD.VAT_Amount = 0;
                        tblVATCodes VAT = Session.DefaultSession.GetObjectByKey<tblVATCodes>(QD.VAT_Code);
                        if (VAT != null)
                        {
                            // VAT is the net value × rate / 100. For example, a unit price of 7.41
                            // × 100 at 20 percent gives a net of 741, VAT of 148.2 and a gross of
                            // 889.2. Without a matching VAT code, VAT stays 0 and gross equals
                            // net.
                            double vatVal = (unitPrice * qty) / 100 * VAT.Rate;
                            QD.VAT_Amount = vatVal;
                        }
                        QD.Gross_Value = (unitPrice * qty) + QD.VAT_Amount;
                           QD.Save();
                       
                        // Promotes the alternatives that cover the chosen quantity into the
                        // primary routing and BOM rows, starting from the top level.
                        checkAlternativesToSwitchTo(qty, QD.Detail_ID, false);

                        session.Disconnect();
                        session.Dispose();

                        // Closing runs FormClosing, which saves all grid rows through the default
                        // session after the form's own session has been disposed.
                        this.Close();
                    }
                    else
                    {
                        MessageBox.Show("Can't find the quote line item to update!");
                    }

                }
            }
        }
        /// <summary>
        /// Permanently overwrites primary rows with the alternative that covers qty at the given
        /// level: BOM rows first, then routing rows. The parameters hide the fields of the same
        /// names, so quoteDetailID here is the level being checked. Sub-level rows are keyed by
        /// their parent MFR row's BOM_ID, the same keying getCalculatedSubProductBOMUnitPrice uses.
        /// </summary>
        void checkAlternativesToSwitchTo(double qty, int quoteDetailID, bool subLevel)
        {


            using (var qebCollection = new XPCollection<tblQuoteEstimationBOMs>(session))
            {
                // subLevel is compared as the text True or False, and rows marked as alternatives
                // are excluded from the primaries.
                qebCollection.CriteriaString = "Quote_Detail_ID = " + quoteDetailID.ToString() + " AND Sub_Level = '" + subLevel.ToString() + "' AND Alternative <> 1";
                qebCollection.Load();

                foreach (tblQuoteEstimationBOMs qeb in qebCollection)
                {
                    using (var qebAltCollection = new XPCollection<tblQuoteEstimationBOMs>(session))
                    {
                        qebAltCollection.CriteriaString = "Quote_Detail_ID = " + quoteDetailID.ToString() + " AND Sub_Level = '" + subLevel.ToString() + "' AND Routing_Stage = " + qeb.Routing_Stage.ToString() +
                            " AND Alternative = 1 AND Eco_Qty_Low <= " + qty.ToString() + " AND Eco_Qty_High >= " + qty.ToString();
                        qebAltCollection.Load();

                        // A manufactured component with no alternative in range still has its own
                        // sub-level checked, at the quantity needed there. For example, qty 100
                        // with a Req_Product_Qty of 3 checks the sub-level at 300.
                        if (qebAltCollection.Count == 0 && qeb.Work_Center_ID == "MFR")
                        {
                            // With no alternative here, the sub-level is still checked at the quantity needed there.
                            checkAlternativesToSwitchTo(qty * qeb.Req_Product_Qty, qeb.BOM_ID, true);
                        }

                        if (qebAltCollection.Count == 1)
                        {
                            switchActiveBOM(qeb, qebAltCollection[0], qty);

                        }
                        else if (qebAltCollection.Count > 1) {
                            // BOM candidates are ranked by their marked-up material cost for qty
                            // plus the marked-up set batch cost and carriage. Other costs are not
                            // counted in this ranking.
                            double chepestoption = 100000000000;
                            double testoption = 0;
                            tblQuoteEstimationBOMs smallestOption = qebAltCollection[0];
                            foreach (tblQuoteEstimationBOMs qerAlt in qebAltCollection) {
                            testoption = ((qerAlt.Cost_Price  * qerAlt.Req_Product_Qty) + (qerAlt.Cost_Price  / 100 * qerAlt.Percent_Mark_Up  * qerAlt.Req_Product_Qty)) * qty + qerAlt.Set_Batch_Cost + (qerAlt.Set_Batch_Cost / 100*qerAlt.Percent_Mark_Up)  + qerAlt.Carriage_Price;
                           
                                if (testoption < chepestoption)
                                {
                                    chepestoption = testoption;
                                    smallestOption = qerAlt;
                                }
                        }
                        switchActiveBOM(qeb, smallestOption, qty);

                        }
                    }

                }
            }
            using (var qerCollection = new XPCollection<tblQuoteEstimationRoutings>(session))
            {
                qerCollection.CriteriaString = "Quote_Detail_ID = " + quoteDetailID.ToString() + " AND Sub_Level = '" + subLevel.ToString() + "' AND Alternative <> 1";
                qerCollection.Load();


                foreach (tblQuoteEstimationRoutings qer in qerCollection)
                {
                    using (var qerAltCollection = new XPCollection<tblQuoteEstimationRoutings>(session))
                    {
                        qerAltCollection.CriteriaString = "Quote_Detail_ID = " + quoteDetailID.ToString() + " AND Sub_Level = '" + subLevel.ToString() + "' AND Stage = " + qer.Stage.ToString() +
                    " AND Alternative = 1 AND Eco_Qty_Low <= " + qty.ToString() + " AND Eco_Qty_High >= " + qty.ToString();
                        qerAltCollection.Load();

                        if (qerAltCollection.Count == 1)
                        {
                            switchActiveRouting(qer, qerAltCollection[0], qty);
                        }
                        else if (qerAltCollection.Count > 1) {
                            double chepestoption = 100000000000;
                            double testoption = 0;

                            tblQuoteEstimationRoutings smallestOption = qerAltCollection[0];

                            foreach (tblQuoteEstimationRoutings qerAlt in qerAltCollection) {
                                // Routing candidates are ranked by the hourly rate of their
                                // work-centre record, not the row's own Hourly_Rate. Without the
                                // /60, every figure is scaled by the same factor, so the order is
                                // the same as with the hour-based cost.
                                tblWorkCentres wc = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblWorkCentres>(qerAlt.Work_Center_ID);
                                testoption = (qerAlt.Prog_Minutes + qerAlt.Set_Minutes) * wc.Hourly_Rate+ qerAlt.Run_Minutes * wc.Hourly_Rate * qty;
                                

                                if (testoption < chepestoption)
                                {
                                    chepestoption = testoption;
                                    smallestOption = qerAlt;
                                }
                            }

                            switchActiveRouting(qer, smallestOption, qty);

                        }
                    }
                }
            }
        }


        /// <summary>
        /// Copies the chosen alternative's data over the primary row, which keeps its own BOM_ID
        /// and Quote_Detail_ID and becomes a non-alternative. The alternative row itself is left as
        /// it is.
        /// </summary>
        void switchActiveBOM(tblQuoteEstimationBOMs oldBOM, tblQuoteEstimationBOMs newBOM, double qty)
        {
            oldBOM.Carriage_Price = newBOM.Carriage_Price;
            oldBOM.Component = newBOM.Component;
            oldBOM.Component_Length = newBOM.Component_Length;
            oldBOM.Copied_From = newBOM.Copied_From;
            oldBOM.Cost_Price = newBOM.Cost_Price;
            oldBOM.C_of_A = newBOM.C_of_A;
            oldBOM.C_of_C = newBOM.C_of_C;
            oldBOM.Days = newBOM.Days;
            oldBOM.Eco_Qty_High = newBOM.Eco_Qty_High;
            oldBOM.Eco_Qty_Low = newBOM.Eco_Qty_Low;
            oldBOM.External_Notes = newBOM.External_Notes;
            oldBOM.Issue_Level = newBOM.Issue_Level;
            oldBOM.Nominal_ID = newBOM.Nominal_ID;
            oldBOM.Notes = newBOM.Notes;
            oldBOM.Percent_Mark_Up = newBOM.Percent_Mark_Up;
            oldBOM.PE_ID = newBOM.PE_ID;
            oldBOM.PE_IN = newBOM.PE_IN;
            oldBOM.Quoted = newBOM.Quoted;
            oldBOM.Req_Product_Code = newBOM.Req_Product_Code;
            oldBOM.Req_Product_Description = newBOM.Req_Product_Description;
            oldBOM.Req_Product_Qty = newBOM.Req_Product_Qty;
            oldBOM.Routing_Stage = newBOM.Routing_Stage;
            oldBOM.Set_Batch_Cost = newBOM.Set_Batch_Cost;
            oldBOM.Sub_Level = newBOM.Sub_Level;
            oldBOM.Sub_Level_Complete = newBOM.Sub_Level_Complete;
            oldBOM.Supplier_ID = newBOM.Supplier_ID;
            oldBOM.Testing = newBOM.Testing;
            oldBOM.Type = newBOM.Type;
            oldBOM.UOM = newBOM.UOM;
            oldBOM.UOM_Length = newBOM.UOM_Length;
            oldBOM.Work_Center_ID = newBOM.Work_Center_ID;
            oldBOM.Alternative = false;
            oldBOM.Save();

            // When the new component is manufactured, the sub-level stored under the alternative's
            // BOM_ID is checked at the scaled quantity. For example, qty 100 with a
            // Req_Product_Qty of 2 is checked at 200.
            if (newBOM.Work_Center_ID == "MFR")
            {
                checkAlternativesToSwitchTo(qty * newBOM.Req_Product_Qty, newBOM.BOM_ID, true);
            }
        }

        /// <summary>
        /// Copies the chosen alternative's routing data, including its Quote_Detail_ID, over the
        /// primary row and clears its alternative flag. No sub-level check follows a routing
        /// switch.
        /// </summary>
        void switchActiveRouting(tblQuoteEstimationRoutings oldRouting, tblQuoteEstimationRoutings newRouting, double qty)
        {
            oldRouting.Bundle_Time = newRouting.Bundle_Time;
            oldRouting.Description = newRouting.Description;
            oldRouting.Eco_Qty_High = newRouting.Eco_Qty_High;
            oldRouting.Eco_Qty_Low = newRouting.Eco_Qty_Low;
            oldRouting.Hourly_Rate = newRouting.Hourly_Rate;
            oldRouting.Notes = newRouting.Notes;
            oldRouting.Piece_Work = newRouting.Piece_Work;
            oldRouting.Prog_Minutes = newRouting.Prog_Minutes;
            oldRouting.Prog_No = newRouting.Prog_No;
            oldRouting.Quote_Detail_ID = newRouting.Quote_Detail_ID;
            oldRouting.Run_Minutes = newRouting.Run_Minutes;
            oldRouting.Set_Minutes = newRouting.Set_Minutes;
            oldRouting.Stage = newRouting.Stage;
            oldRouting.Sub_Level = newRouting.Sub_Level;
            oldRouting.Tool_No = newRouting.Tool_No;
            oldRouting.Work_Center_ID = newRouting.Work_Center_ID;
            oldRouting.Alternative = false;
            oldRouting.Save();
        }

        private void dgvBatchQtys_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void dgvBatchQtys_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// KeyPreview lets the form see Down before the grid does. Because AllowUserToAddRows is
        /// false, pressing Down on the last row is how this form adds a row. Any open edit is ended
        /// first so the typed value is committed. The new row holds DBNull in every column and is
        /// saved as a new record on close.
        /// </summary>
        private void frmQuoteBatchQtyDetails_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                if (dgvBatchQtys.CurrentRow == null || dgvBatchQtys.CurrentRow.Index == dgvBatchQtys.Rows.Count - 1)
                {
                    if (dgvBatchQtys.IsCurrentCellInEditMode)
                    {
                        dgvBatchQtys.EndEdit();
                    }

                    DataRow DR = dtBatchQtys.NewRow();
                    dtBatchQtys.Rows.Add(DR);

                   
                    dgvBatchQtys.Update();
                    dgvBatchQtys.CurrentCell = dgvBatchQtys.CurrentCell;
                    dgvBatchQtys.Rows[dgvBatchQtys.Rows.Count - 1].Selected = true;
                    
                }

            }
        }

        /// <summary>
        /// Disposes the designer components before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

 

        /// <summary>
        /// Designer layout: a docked grid with a hidden Detail_ID, a hidden I/N and a hidden
        /// Selected column, a Use button column, and cells bound by DataPropertyName. A status
        /// label sits over the grid, and the grid and form events are wired here. KeyPreview is
        /// turned on so the form's KeyDown handler runs first.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            this.dgvBatchQtys = new NORNEREN.Common_Code.BoundDataGridView();
            this.Detail_ID = new DataGridViewTextBoxColumn();
            this.Item_No = new DataGridViewTextBoxColumn();
            this.Batch_Qty = new DataGridViewTextBoxColumn();
            this.Use = new DataGridViewButtonColumn();
            this.Calc_Price = new DataGridViewTextBoxColumn();
            this.Markup = new DataGridViewTextBoxColumn();
            this.Unit_Price = new DataGridViewTextBoxColumn();
            this.Price_Fixed = new DataGridViewCheckBoxColumn();
            this.Selected = new DataGridViewCheckBoxColumn();
            this.lblStatus = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBatchQtys)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvBatchQtys
            // 
            this.dgvBatchQtys.AllowUserToAddRows = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgvBatchQtys.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvBatchQtys.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBatchQtys.Columns.AddRange(new DataGridViewColumn[] {
            this.Detail_ID,
            this.Item_No,
            this.Batch_Qty,
            this.Use,
            this.Calc_Price,
            this.Markup,
            this.Unit_Price,
            this.Price_Fixed,
            this.Selected});
            this.dgvBatchQtys.Dock = DockStyle.Fill;
            this.dgvBatchQtys.Location = new System.Drawing.Point(0, 0);
            this.dgvBatchQtys.Name = "dgvBatchQtys";
            this.dgvBatchQtys.Size = new System.Drawing.Size(770, 237);
            this.dgvBatchQtys.TabIndex = 0;
            this.dgvBatchQtys.CellContentClick += new DataGridViewCellEventHandler(this.dgvBatchQtys_CellContentClick);
            this.dgvBatchQtys.CellEndEdit += new DataGridViewCellEventHandler(this.dgvBatchQtys_CellEndEdit);
            this.dgvBatchQtys.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgvBatchQtys_RowsAdded);
            this.dgvBatchQtys.UserAddedRow += new DataGridViewRowEventHandler(this.dgvBatchQtys_UserAddedRow);
            this.dgvBatchQtys.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.dgvBatchQtys_UserDeletingRow);
            this.dgvBatchQtys.KeyDown += new KeyEventHandler(this.dgvBatchQtys_KeyDown);
            this.dgvBatchQtys.KeyUp += new KeyEventHandler(this.dgvBatchQtys_KeyUp);
            // 
            // Detail_ID
            // 
            this.Detail_ID.DataPropertyName = "Detail_ID";
            this.Detail_ID.HeaderText = "Detail_ID";
            this.Detail_ID.Name = "Detail_ID";
            this.Detail_ID.Visible = false;
            // 
            // Item_No
            // 
            this.Item_No.DataPropertyName = "Item_No";
            this.Item_No.HeaderText = "I/N";
            this.Item_No.Name = "Item_No";
            this.Item_No.Visible = false;
            this.Item_No.Width = 60;
            // 
            // Batch_Qty
            // 
            this.Batch_Qty.DataPropertyName = "Batch_Qty";
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.NullValue = "0";
            this.Batch_Qty.DefaultCellStyle = dataGridViewCellStyle2;
            this.Batch_Qty.HeaderText = "Batch Qty";
            this.Batch_Qty.Name = "Batch_Qty";
            this.Batch_Qty.Width = 60;
            // 
            // Use
            // 
            this.Use.HeaderText = "";
            this.Use.Name = "Use";
            this.Use.Text = "Use";
            this.Use.ToolTipText = "Use this Qty for the main routing and line details";
            this.Use.UseColumnTextForButtonValue = true;
            this.Use.Width = 50;
            // 
            // Calc_Price
            // 
            this.Calc_Price.DataPropertyName = "Calc_Price";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N2";
            dataGridViewCellStyle3.NullValue = "0.00";
            this.Calc_Price.DefaultCellStyle = dataGridViewCellStyle3;
            this.Calc_Price.HeaderText = "Calc Base (£)";
            this.Calc_Price.Name = "Calc_Price";
            this.Calc_Price.Width = 80;
            // 
            // Markup
            // 
            this.Markup.DataPropertyName = "Markup";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.NullValue = "0";
            this.Markup.DefaultCellStyle = dataGridViewCellStyle4;
            this.Markup.HeaderText = "MU (+/-)";
            this.Markup.Name = "Markup";
            this.Markup.Width = 40;
            // 
            // Unit_Price
            // 
            this.Unit_Price.DataPropertyName = "Unit_Price";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N2";
            dataGridViewCellStyle5.NullValue = "0.00";
            this.Unit_Price.DefaultCellStyle = dataGridViewCellStyle5;
            this.Unit_Price.HeaderText = "Quote Unit (£)";
            this.Unit_Price.Name = "Unit_Price";
            this.Unit_Price.Width = 80;
            // 
            // Price_Fixed
            // 
            this.Price_Fixed.DataPropertyName = "Price_Fixed";
            this.Price_Fixed.HeaderText = "PF";
            this.Price_Fixed.Name = "Price_Fixed";
            this.Price_Fixed.Width = 40;
            // 
            // Selected
            // 
            this.Selected.DataPropertyName = "Selected";
            this.Selected.HeaderText = "S";
            this.Selected.Name = "Selected";
            this.Selected.Visible = false;
            this.Selected.Width = 30;
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = AnchorStyles.None;
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = Color.FromArgb(64, 64, 64);
            this.lblStatus.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblStatus.ForeColor = Color.White;
            this.lblStatus.Location = new System.Drawing.Point(255, 108);
            this.lblStatus.Margin = new Padding(2, 0, 2, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(272, 20);
            this.lblStatus.TabIndex = 24;
            this.lblStatus.Text = "Calculating Prices, Please Wait...";
            // 
            // frmQuoteBatchQtyDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(770, 237);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.dgvBatchQtys);
            this.KeyPreview = true;
            this.Name = "frmQuoteBatchQtyDetails";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Batch Qty Details";
            this.FormClosing += new FormClosingEventHandler(this.frmBatchQtyDetails_FormClosing);
            this.Load += new EventHandler(this.frmBatchQtyDetails_Load);
            this.KeyDown += new KeyEventHandler(this.frmQuoteBatchQtyDetails_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBatchQtys)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Created as a BoundDataGridView and bound to dtBatchQtys in loadRecordsCore.
        /// </summary>
        public DataGridView dgvBatchQtys;
        /// <summary>
        /// Set to true after every cell edit in dgvBatchQtys_CellEndEdit.
        /// </summary>
        internal bool changesMade;
        /// <summary>
        /// Grid data source: the fixed columns from resetDtcolumns, followed by one double column
        /// per stage.
        /// </summary>
        internal DataTable dtBatchQtys = new DataTable();
        /// <summary>
        /// Key of the quote line that every query, save and Use update in this form is filtered on.
        /// </summary>
        private int quoteDetailID;
        /// <summary>
        /// Stamped on every batch record that saveRecords writes.
        /// </summary>
        private string quoteDetailProductCode = "";
        /// <summary>
        /// One row per distinct stage number, in the order first found, with the work centre used
        /// for the column colour.
        /// </summary>
        private DataTable dtStages = new DataTable();
        /// <summary>
        /// Only when this is true and the line has no batch rows are quantities seeded from
        /// upLevelID.
        /// </summary>
        private bool subLevel;
        private int upLevelID;
        private DataGridViewTextBoxColumn Detail_ID;
        private DataGridViewTextBoxColumn Item_No;
        private DataGridViewTextBoxColumn Batch_Qty;
        /// <summary>
        /// Its Name identifies the button column in dgvBatchQtys_CellContentClick.
        /// </summary>
        private DataGridViewButtonColumn Use;
        private DataGridViewTextBoxColumn Calc_Price;
        private DataGridViewTextBoxColumn Markup;
        private DataGridViewTextBoxColumn Unit_Price;
        private DataGridViewCheckBoxColumn Price_Fixed;
        private DataGridViewCheckBoxColumn Selected;

        /// <summary>
        /// When true, the Load handler skips Show but still loads and costs the rows.
        /// </summary>
        public bool dontShowFormOnLoad;

        /// <summary>
        /// The form's own session, pointed at the default connection string in the constructor. It
        /// is disconnected and disposed by the Use button handler.
        /// </summary>
        DevExpress.Xpo.Session session = new DevExpress.Xpo.Session();

        private IContainer components;

        /// <summary>
        /// Visible only while loadRecords runs.
        /// </summary>
        private Label lblStatus;
    }
}
