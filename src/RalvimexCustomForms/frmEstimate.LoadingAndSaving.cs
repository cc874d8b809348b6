/*
 * Loads the estimate's BOM and routing lines for one quote detail into the combined grid table,
 * keeps the header totals and price boxes in step, and writes header and routing changes back
 * through XPO. loadRecords fills the passed table from two XPO collections, flags alternatives and
 * sub-routings on each row, then sorts dtCombi by stage and recomputes row totals. The text-change
 * handlers chain calcCombiTotals, calcCombindTotal and txtMarkup_TextChanged so that base price,
 * markup value and unit price follow the quantity. State is shared through form fields such as
 * dtCombi, quoteDetail, detailID, subLevel, changesMade, markup and the embedded batch form f2.
 * Closing saves the header first, then runs checks that can cancel the close or only warn, and
 * finally stores markup, per-unit base total and status in fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;
using NORNEREN.CommonCode;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmEstimate : Form
    {
        /// <summary>
        /// Fills dt with one row per non-alternative BOM line and then one per non-alternative
        /// routing line for quoteDetailID at the current sub level. Both kinds share the same
        /// columns and are told apart by combiCurrentType and Routing. A private Session runs the
        /// collections and is disposed at the end, while work centre entries and the per-row checks
        /// go through Session.DefaultSession.
        /// </summary>
        public void loadRecords(DataTable dt, int quoteDetailID)
        {
            // Clearing first means a second call reloads the table rather than appending to it.
            dt.Rows.Clear();

            Session session = new Session();
            session.ConnectionString = XpoDefault.ConnectionString;

            XPCollection<tblQuoteEstimationBOMs> qeBOMs = new XPCollection<tblQuoteEstimationBOMs>(session);

            // Lines with Alternative = 1 are left out of the grid and show up only through the AE
            // flag set per stage.
            qeBOMs.CriteriaString = String.Format(@"Quote_Detail_ID = {0} AND Sub_Level = '{1}' AND (Alternative = 0 OR Alternative IS NULL)", quoteDetailID, subLevel);
            using (qeBOMs)
            {
                qeBOMs.Load();
                foreach (tblQuoteEstimationBOMs qeBom in qeBOMs)
                {
                    DataRow dr = dt.NewRow();

                    // ID carries the BOM key; checkForSubRoutings reads it back from the row.
                    dr["ID"] = qeBom.BOM_ID;

                    //Record base values for info harmonisation
                    if (qeBom.Work_Center_ID != null)
                    {
                        // Any work centre code not yet in combiWorkCentres is added with the code
                        // as its description, so the lookup can show codes that come from stored
                        // lines. The whole list is scanned first, so a code already present is not
                        // added again.
                        bool found = false;

                        foreach (tblCMBWorkCentres wc in combiWorkCentres)
                        {
                            if (wc.WC_Code == qeBom.Work_Center_ID)
                            {
                                found = true;
                            }
                        }

                        if (found == false)
                        {
                            // Created in Session.DefaultSession, so the entry is not tied to the
                            // local session disposed at the end of this method.
                            tblCMBWorkCentres newWC = new tblCMBWorkCentres(Session.DefaultSession);

                            newWC.CodeDescription = qeBom.Work_Center_ID.ToString();
                            newWC.WC_Code = qeBom.Work_Center_ID.ToString();

                            combiWorkCentres.Add(newWC);
                        }
                    }

                    dr["combiFiles"] = Common.getProductsAttachmentsCount(qeBom.Req_Product_Code, qeBom.Issue_Level);

                    dr["Work_Centre"] = qeBom.Work_Center_ID;
                    dr["combiCurrentType"] = "BOM";
                    dr["Routing"] = false;
                    dr["Req_Product_Code"] = qeBom.Req_Product_Code;
                    dr["Issue_Level"] = qeBom.Issue_Level;
                    dr["Description"] = qeBom.Req_Product_Description;
                    dr["Req_Product_Qty"] = qeBom.Req_Product_Qty;
                    dr["Notes"] = qeBom.Notes;
                    dr["External_Notes"] = qeBom.External_Notes;
                    dr["Stage"] = qeBom.Routing_Stage;
                    // Stage_Buffer starts equal to Stage, keeping a copy of the stage as loaded.
                    dr["Stage_Buffer"] = qeBom.Routing_Stage;
                    dr["Cost_Price"] = qeBom.Cost_Price;
                    dr["Carriage_Price"] = qeBom.Carriage_Price;
                    dr["Percent_Mark_Up"] = qeBom.Percent_Mark_Up;
                    dr["Set_Batch_Cost"] = qeBom.Set_Batch_Cost;
                    dr["Other_Costs"] = qeBom.Other_Costs;
                    dr["combiRMCost"] = qeBom.RM_Cost;
                    dr["combiMFROrderQty"] = qeBom.MFR_Order_Qty;
                    dr["UOM"] = qeBom.UOM;
                    dr["UOM_Length"] = qeBom.UOM_Length;
                    dr["Component_Length"] = qeBom.Component_Length;

                    //Cost Base
                    dr["PDB"] = Common.checkProductIsInDB(qeBom.Req_Product_Code, qeBom.Issue_Level);
                    dr["Product_Type_Abb"] = Common.getProductTypeAbbriviation(qeBom.Req_Product_Code, qeBom.Issue_Level);
                    dr["SPE_RN"] = qeBom.SPE_RN;
                    dr["Minimum_Order_Value"] = qeBom.Minimum_Order_Value;
                    // If anything here throws, for example reading Man_Qty while quoteDetail is
                    // null, the exception is swallowed and RO_Qty stays unset for this row.
                    try
                    {
                        double manQty = quoteDetail.Man_Qty;

                        dr["RO_Qty"] = frmStock.CommonStockCode.GetUOML_RO_Qty_By_Length(qeBom.UOM_Length, qeBom.Component_Length, manQty);
                    }
                    catch
                    {
                    }

                    dr["CofC"] = qeBom.C_of_C;
                    dr["CofA"] = qeBom.C_of_A;
                    dr["CofCMP"] = qeBom.C_of_C_MP;
                    dr["Testing"] = qeBom.Testing;
                    dr["Days"] = qeBom.Days;
                    dr["Nominal_ID"] = qeBom.Nominal_ID;

                    bool noAccess;
                    dr["Nominal_Description"] = Common.getNominalDescription(qeBom.Nominal_ID, out noAccess);

                    dr["SLC"] = qeBom.Sub_Level_Complete;

                    //Supplier part no.
                    dr["Supplier_Part_No"] = qeBom.Supplier_Part_No;
                    dr["Quoted_Estimated"] = qeBom.Quoted_Estimated;
                    // BOM rows are loaded with inspection off; only routing rows take it from the
                    // database.
                    dr["Inspection_Required"] = false;

                    // Only MFR lines are checked for sub-level routings.
                    if (qeBom.Work_Center_ID == "MFR")
                    {
                        //check for sub routings/sub BOMs on id
                        checkForSubRoutings(dr);
                    }

                    // A Supplier_ID of 0 leaves the column at its default.
                    if (qeBom.Supplier_ID != 0)
                    {
                        dr["Supplier_ID"] = qeBom.Supplier_ID;
                    }

                    if (qeBom.PE_ID != 0)
                    {
                        dr["PE_ID"] = qeBom.PE_ID;

                        // by doing what's below, we are returning the correct item_no of the currently selected estimation - this still doesn't fully resolve the issue at hand, but
                        // it puts away the conflict with a new standalone enquiry, they are already linked, shouldn't be displaying this
                        object pe_item = session.ExecuteScalar(@"SELECT TOP 1 Item_No FROM tblPurchaseEnquiryDetails " +
                                                    "WHERE PE_ID = " + qeBom.PE_ID.ToString() + " " +
                                                    "AND Estimation_BOM_ID = " + qeBom.BOM_ID.ToString());

                        // With a linked enquiry detail, PEIN reads "PE_ID/Item_No", so PE 120 with
                        // item 3 gives "120/3". Without one, the stored PE_IN is shown with the
                        // note, or an empty string when PE_IN is null.
                        if (pe_item != null)
                        {
                            dr["PEIN"] = qeBom.PE_ID.ToString() + "/" + pe_item.ToString();
                        }
                        else
                        {
                            dr["PEIN"] = (qeBom.PE_IN != null ? qeBom.PE_IN.ToString() + " (Previously Estimated For Another Estimate)" : "");
                        }

                        // Counts supplier price entries on the enquiry detail linked to this BOM
                        // line; a count above zero marks the row Quoted, otherwise Quoted is left
                        // unset.
                        object isQuoted = session.ExecuteScalar(@"SELECT COUNT(*) " +
                                                                 "FROM tblPurchaseEnquiryDetails " +
                                                                 "INNER JOIN tblPurchaseEnquiryBatchEnquirieSupplierPrices " +
                                                                     "ON tblPurchaseEnquiryBatchEnquirieSupplierPrices.PE_Detail_ID = " +
                                                                        "tblPurchaseEnquiryDetails.Detail_ID " +
                                                                 "WHERE tblPurchaseEnquiryDetails.PE_ID = " + qeBom.PE_ID.ToString() +
                                                                     " AND tblPurchaseEnquiryDetails.Estimation_BOM_ID = " + qeBom.BOM_ID.ToString());

                        if (isQuoted != null)
                        {
                            if (Convert.ToInt32(isQuoted) > 0)
                            {
                                dr["Quoted"] = true;
                            }
                        }
                    }
                    // The lookup runs even when Supplier_ID is 0; when no company has that key the
                    // Supplier column stays unset.
                    tblCompanies supplier = session.GetObjectByKey<tblCompanies>(qeBom.Supplier_ID);
                    if (supplier != null)
                    {
                        dr["Supplier"] = supplier.Company_Name;
                    }

                    // The row is added to the table before checkForAlternativeBOMStages writes AE
                    // on it.
                    dt.Rows.Add(dr);
                    checkForAlternativeBOMStages(dr);
                }
            }

            XPCollection<tblQuoteEstimationRoutings> qeRoutings = new XPCollection<tblQuoteEstimationRoutings>(session);
            // The same filter as for BOMs, so alternative routings are also left out of the grid.
            qeRoutings.CriteriaString = String.Format(@"Quote_Detail_ID = {0} AND Sub_Level = '{1}' AND (Alternative = 0 OR Alternative IS NULL)", quoteDetailID, subLevel);

            using (qeRoutings)
            {
                qeRoutings.Load();
                foreach (tblQuoteEstimationRoutings qeRouting in qeRoutings)
                {
                    DataRow dr = dt.NewRow();

                    dr["ID"] = qeRouting.Routing_ID;
                    // Routing rows leave BOM-only columns such as Req_Product_Code and Cost_Price
                    // unset.
                    dr["combiCurrentType"] = "Routing";
                    dr["Routing"] = true;

                    dr["Stage"] = qeRouting.Stage;
                    dr["Stage_Buffer"] = qeRouting.Stage;

                    dr["Use"] = qeRouting.Use_Routing;
                    dr["Description"] = qeRouting.Description;
                    dr["Tool_No"] = qeRouting.Tool_No;
                    dr["Prog_No"] = qeRouting.Prog_No;
                    dr["Notes"] = qeRouting.Notes;
                    dr["Prog_Minutes"] = qeRouting.Prog_Minutes;
                    dr["Set_Minutes"] = qeRouting.Set_Minutes;
                    dr["Run_Minutes"] = qeRouting.Run_Minutes;

                    //Record base values for info harmonisation
                    if (qeRouting.Work_Center_ID != null)
                    {
                        bool found = false;

                        foreach (tblCMBWorkCentres wc in combiWorkCentres)
                        {
                            if (wc.WC_Code == qeRouting.Work_Center_ID)
                            {
                                found = true;
                            }
                        }

                        if (found == false)
                        {
                            tblCMBWorkCentres newWC = new tblCMBWorkCentres(Session.DefaultSession);

                            newWC.CodeDescription = qeRouting.Work_Center_ID.ToString();
                            newWC.WC_Code = qeRouting.Work_Center_ID.ToString();

                            combiWorkCentres.Add(newWC);
                        }
                    }

                    dr["Work_Centre"] = qeRouting.Work_Center_ID;
                    dr["Hourly_Rate"] = qeRouting.Hourly_Rate;

                    // Both totals start at 0 before calcCombiTotals runs over every row below.
                    dr["Total_Hours"] = 0;
                    dr["Total_Cost"] = 0;

                    dr["Quoted_Estimated"] = qeRouting.Quoted_Estimated;
                    dr["Run_As_Second_MC"] = qeRouting.Run_As_Second_MC;

                    dr["Inspection_Required"] = qeRouting.Requires_Inspection;

                    dt.Rows.Add(dr);
                    checkForAlternativeRoutingStages(dr);
                }
            }

            // ToTable builds a new table from dtCombi's view in ascending Stage order, and dtCombi
            // is replaced by it. Rows in the new table are new DataRow objects, so rows held from
            // the loops above are not the ones the grid shows.
            DataView dv = dtCombi.DefaultView;
            dv.Sort = "Stage asc";

            dtCombi = dv.ToTable();

            // Totals are computed on the replacement table, so they land on the rows bound to the
            // grid.
            foreach (DataRow row in dtCombi.Rows)
            {
                calcCombiTotals(row);
            }

            gridControl1.DataSource = dtCombi;

            session.Dispose();
        }

        /// <summary>
        /// Sets Sub_Routings_Exists when any sub-level routing is stored under this BOM line's ID.
        /// Sub-level lines use the owning BOM key as their Quote_Detail_ID, as saveRoutingLineItem
        /// stores detailID there. Otherwise the column is left unchanged.
        /// </summary>
        private void checkForSubRoutings(DataRow row)
        {
            object bomsExists = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar(@"SELECT COUNT(*) FROM tblQuoteEstimationRoutings WHERE Sub_Level = 1 AND Quote_Detail_ID = " + row["ID"].ToString());

            // The cast relies on COUNT(*) returning an int.
            if (bomsExists != null && (int)bomsExists > 0)
            {
                row["Sub_Routings_Exists"] = true;
            }
        }

        /// <summary>
        /// Saving here covers only the header and completion state; grid lines are written through
        /// saveLineItem.
        /// </summary>
        private void saveRecord()
        {
            saveHeaderDetail();

            changesMade = false;
        }

        /// <summary>
        /// When batch enquiries exist for the quote detail, it rebuilds the bottom panel around an
        /// embedded batch quantity form and returns true. It returns false when there are none, or
        /// when any step throws, in which case the layout may be left partly changed.
        /// </summary>
        private bool checkBatchQtyExists()
        {
            try
            {
                if ((int)(DevExpress.Xpo.Session.DefaultSession.ExecuteScalar(@"SELECT Count(*)
FROM tblQuoteBatchEnquiries
WHERE Quote_Detail_ID = " + quoteDetail.Detail_ID)) > 0)
                {
                    // Swaps panel8 out of the bottom panel for panel12 holding the batch group,
                    // and grows the bottom panel to 200 pixels.
                    pnlBottom.Controls.Remove(panel8);
                    panel12.Visible = true;
                    beqGP.Text = "Batch Qty Details";
                    beqGP.Dock = DockStyle.Fill;
                    panel12.Controls.Add(beqGP);
                    pnlBottom.Height = 200;

                    string prod_code = quoteDetail.Product_Code;

                    // A sub-level estimate uses the product code typed in the sub-level box
                    // instead of the quote detail's.
                    if (subLevel)
                    {
                        prod_code = txtSubLevelProductCode.Text;
                    }

                    f2 = new frmQuoting.frmQuoteBatchQtyDetails(detailID, prod_code, subLevel, parentQuoteDetailID());

                    // A Form can only be hosted inside another control once TopLevel is false;
                    // without a border and docked, it fills beqGP.
                    f2.TopLevel = false;
                    f2.Location = new Point(5, 5);
                    f2.FormBorderStyle = FormBorderStyle.None;
                    f2.Dock = DockStyle.Fill;
                    // The Use column is hidden in this embedded view.
                    f2.dgvBatchQtys.Columns["Use"].Visible = false;
                    f2.Visible = true;

                    beqGP.Controls.Add(f2);
                    f2.SendToBack();

                    // btnGenerateAlternativeLives is only made visible once batch quantities are
                    // found.
                    btnGenerateAlternativeLives.Visible = true;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Writes header fields back to quoteDetail. At top level it stores Man_Qty and, subject to
        /// the tag check, the status; at sub level the completion flag goes onto the owning BOM
        /// line instead. Notes and the estimator are stored in both cases, and nothing happens when
        /// quoteDetail is null.
        /// </summary>
        private void saveHeaderDetail()
        {
            if (quoteDetail != null)
            {
                if (!subLevel)
                {
                    double manQty = 0;
                    // An unparseable quantity is stored as 0.
                    double.TryParse(txtManQty.Text, out manQty);
                    quoteDetail.Man_Qty = manQty;

                    // A null Tag or a Tag of "PE" leaves the status untouched. Otherwise a tick
                    // means "C" and no tick "RA", so unticking moves a completed detail back to
                    // "RA".
                    if (cbComplete.Tag != null && cbComplete.Tag.ToString() != "PE")
                    {
                        if (cbComplete.Checked)
                        {
                            quoteDetail.Status = "C";
                        }
                        else
                        {
                            quoteDetail.Status = "RA";
                        }
                    }
                }
                else
                {
                    // In sub-level mode detailID is the key of the owning BOM line, so completion
                    // is recorded there as Sub_Level_Complete.
                    tblQuoteEstimationBOMs bom = Session.DefaultSession.GetObjectByKey<tblQuoteEstimationBOMs>(detailID);

                    if (bom != null)
                    {
                        bom.Sub_Level_Complete = cbComplete.Checked;
                        bom.Save();
                    }
                }

                quoteDetail.Internal_Notes = txtInternalNotes.Text;
                quoteDetail.External_Notes = txtExternalNotes.Text;
                quoteDetail.QA_Notes = txtQANotes.Text;
                // The estimator is only overwritten once a contact is chosen, and its Tag must
                // convert to an int.
                if (txtInternalContact.Tag != null)
                {
                    quoteDetail.Estimator = Convert.ToInt32(txtInternalContact.Tag);
                }

                quoteDetail.Save();
            }
        }

        /// <summary>
        /// Reads txtCombiTotal after calcCombiTotalTotals runs, shows it as the estimation total,
        /// and divides it by the manufacturing quantity for the base price. txtMarkup_TextChanged
        /// runs last so the unit price and markup value follow the new base price.
        /// </summary>
        private void calcCombindTotal()
        {
            double calcTotal = 0;

            calcCombiTotalTotals();
            calcTotal = Convert.ToDouble(txtCombiTotal.Text);

            txtEstimationTotal.Text = calcTotal.ToString("N2");

            double manQty = 0;
            double.TryParse(txtManQty.Text, out manQty);

            // For example, a total of 1234.50 and a quantity of 100 give 12.345, shown as
            // "12.3450". The division is in double, so a quantity left at 0 does not throw.
            txtBasePrice.Text = Math.Round(calcTotal / manQty, 4, MidpointRounding.AwayFromZero).ToString("N4");

            txtMarkup_TextChanged(null, null);
        }

        /// <summary>
        /// Empty text is skipped. Otherwise every row total is refreshed first and the header
        /// totals after them.
        /// </summary>
        private void txtManQty_TextChanged(object sender, EventArgs e)
        {
            if (txtManQty.Text != "")
            {
                foreach (DataRow row in dtCombi.Rows)
                {
                    calcCombiTotals(row);
                }

                calcCombindTotal();

                changesMade = true;
            }
        }

        /// <summary>
        /// The header is saved before any check, so the save happens even if the close is cancelled
        /// below.
        /// </summary>
        private void frmEstimate_FormClosing(object sender, FormClosingEventArgs e)
        {
            saveRecord();

            // Only a top-level estimate flagged as free issue material is checked for an FIM row;
            // choosing Cancel keeps the form open.
            if (!subLevel && quoteDetail.Free_Issue_Material && dtCombi.Select("Work_Centre = 'FIM'").Count() == 0)
            {
                if (MessageBox.Show("Free Issue Material stage not set, close Estimate anyway?", "", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }

            // Records whether any row is on FAI, for the FAIR check after the loop.
            bool fairFound = false;

            foreach (DataRow row in dtCombi.Rows)
            {
                if (row["Work_Centre"].ToString() == "FAI")
                {
                    fairFound = true;
                }

                // One notice is shown per row whose work centre code is missing from
                // tblWorkCentres or marked unavailable, so a code used on several rows is reported
                // once per row.
                tblWorkCentres wc = Session.DefaultSession.GetObjectByKey<tblWorkCentres>(row["Work_Centre"].ToString());

                if (wc == null || wc.Currently_Available == false)
                {
                    MessageBox.Show("NOTICE: Work Centre " + row["Work_Centre"].ToString() + " is not currently available.");
                }
            }

            foreach (DataRow row in dtCombi.Rows)
            {
                // Routing holds a bool whose text is "True" or "False", hence the upper-case
                // comparison. REM rows are exempt, only one warning is shown however many rows
                // lack a nominal, and it does not stop the close.
                if (row["Routing"].ToString().ToUpper() == "FALSE" && row["Nominal_ID"].ToString() == "" && row["Work_Centre"].ToString() != "REM")
                {
                    MessageBox.Show("WARNING - Please make sure all non-routing lines have a Nominal Code set before advancing this Quote.");
                    break;
                }
            }

            // This is only a warning; the close goes ahead.
            if (this.cbFairRequired.Checked == true && fairFound == false)
            {
                MessageBox.Show("WARNING: FAIR Required, but no 'FAI - FAIR' line found!");
            }

            // The remaining steps run only when no earlier check cancelled the close.
            if (e.Cancel == false)
            {
                if (f2 != null)
                {
                    f2.Close();
                }

                // Markup, per-unit base total and status are kept in form fields as the form
                // closes. For example, an estimation total of "1,234.50" parses to 1234.5, since
                // double.TryParse accepts group separators, and with a quantity of 100 baseTotal
                // becomes 12.345.
                double.TryParse(txtMarkup.Text, out markup);

                double.TryParse(txtEstimationTotal.Text, out baseTotal);

                double manQty = 0;
                double.TryParse(txtManQty.Text, out manQty);

                baseTotal = baseTotal / manQty;

                status = quoteDetail.Status;

                Common.setFormUsage(this.Name, Convert.ToInt32(quoteDetail.Detail_ID), false);
            }
        }

        /// <summary>
        /// Applies the saved grid layout, then locks editing when the form is read-only or the
        /// estimate is marked complete.
        /// </summary>
        private void loadGridViewLayout()
        {
            NORNEREN.Common_Code.DataGridViewFunctions.loadGridViewLayout(gridView1.Name, this.Name, gridView1, false, overideLoadingLayout);

            if (readOnly || cbComplete.Checked)
            {
                gridView1.OptionsBehavior.Editable = false;

                txtManQty.ReadOnly = true;
                txtQANotes.ReadOnly = true;
                txtInternalNotes.ReadOnly = true;
                txtExternalNotes.ReadOnly = true;
            }
            else
            {
                // Only the grid is re-enabled here; the text boxes keep whatever ReadOnly state
                // they already had.
                gridView1.OptionsBehavior.Editable = true;
                gridView1.OptionsBehavior.ReadOnly = false;
            }
        }

        /// <summary>
        /// Shows the product search modally and, when a product is picked, writes its code and
        /// issue level into the given grid row.
        /// </summary>
        private void lookupProductCodes(int rowHandle)
        {
            frmSearchRalvimexProducts frm = new frmSearchRalvimexProducts("");

            frm.getRecords();

            // Clearing Product_Code before the dialog opens means a non-null value afterwards
            // shows that a product was chosen.
            frm.Product_Code = null;

            frm.ShowDialog();

            if (frm.Product_Code != null)
            {
                gridView1.SetRowCellValue(rowHandle, combiRequiredProductCode, frm.Product_Code);
                gridView1.SetRowCellValue(rowHandle, combiIssueLevel, frm.Issue_level);
            }

            // A form shown with ShowDialog is not disposed on close, hence the explicit Dispose.
            frm.Dispose();
        }

        /// <summary>
        /// Works out the unit price and markup value from the base price and markup percentage, and
        /// keeps the parsed markup in the markup field. The two are rounded to 2 places separately:
        /// with base 12.3450 and markup 25, the markup value 3.08625 becomes 3.09 and the unit
        /// price 15.43125 becomes 15.43, which is not base plus the shown markup value.
        /// </summary>
        private void txtMarkup_TextChanged(object sender, EventArgs e)
        {
            double basePrice = 0;
            double.TryParse(txtBasePrice.Text, out basePrice);
            basePrice = Math.Round(basePrice, 4, MidpointRounding.AwayFromZero);

            // An unparseable markup leaves markup at 0, so the unit price equals the rounded base
            // price.
            double.TryParse(txtMarkup.Text, out markup);

            txtUnitPrice.Text = Math.Round(basePrice + (((basePrice / 100) * markup)), 2, MidpointRounding.AwayFromZero).ToString("N2");

            txtMUValue.Text = Math.Round(((basePrice / 100) * markup), 2, MidpointRounding.AwayFromZero).ToString("N2");
        }

        /// <summary>
        /// Sets AE on a routing row to whether any alternative routing (Alternative = 1) exists at
        /// the same stage for detailID and the current sub level. A non-integer stage or a failing
        /// query leaves the count at 0, so AE becomes false.
        /// </summary>
        private void checkForAlternativeRoutingStages(DataRow row)
        {
            int altExists = 0;
            try
            {
                int stage;
                if (int.TryParse(row["Stage"].ToString(), out stage))
                {
                    altExists = (int)(DevExpress.Xpo.Session.DefaultSession.ExecuteScalar(@"SELECT Count(*)
FROM tblQuoteEstimationRoutings
WHERE Quote_Detail_ID = @p0 AND Sub_Level = @p1 AND Stage = @p2 AND Alternative = 1",
                        new QueryParameterCollection(new OperandValue(detailID), new OperandValue(subLevel), new OperandValue(stage))));
                }
            }
            catch
            {
            }

            if (altExists > 0)
            {
                row["AE"] = true;
            }
            else
            {
                row["AE"] = false;
            }
        }

        /// <summary>
        /// Sets AE on a BOM row the same way against tblQuoteEstimationBOMs, matching the stage on
        /// Routing_Stage.
        /// </summary>
        private void checkForAlternativeBOMStages(DataRow row)
        {
            int altExists = 0;
            try
            {
                int stage;
                if (int.TryParse(row["Stage"].ToString(), out stage))
                {
                    altExists = (int)(DevExpress.Xpo.Session.DefaultSession.ExecuteScalar(@"SELECT Count(*)
FROM tblQuoteEstimationBOMs
WHERE Quote_Detail_ID = @p0 AND Sub_Level = @p1  AND Routing_Stage = @p2 AND Alternative = 1",
                        new QueryParameterCollection(new OperandValue(detailID), new OperandValue(subLevel), new OperandValue(stage))));
                }
            }
            catch (Exception)
            {
            }

            if (altExists > 0)
            {
                row["AE"] = true;
            }
            else
            {
                row["AE"] = false;
            }
        }

        private void txtExternalNotes_TextChanged(object sender, EventArgs e)
        {
            changesMade = true;
        }

        /// <summary>
        /// Refuses a tick while no estimator is chosen or while any non-routing row lacks a nominal
        /// code; unlike the closing check, REM rows are not exempt here. A completed estimate is
        /// shown in bold black with unit price and markup locked, and an incomplete one in red with
        /// both editable.
        /// </summary>
        private void cbComplete_CheckedChanged(object sender, EventArgs e)
        {
            changesMade = true;

            if (txtInternalContact.Tag == null && cbComplete.Checked == true)
            {
                MessageBox.Show("Please make sure an 'Estimator' is selected first!");
                // Setting Checked to false raises CheckedChanged again before this call carries
                // on, and that nested run applies the unticked styling.
                cbComplete.Checked = false;
            }

            if (cbComplete.Checked == true)
            {
                foreach (DataRow row in dtCombi.Rows)
                {
                    if (row["Routing"].ToString().ToUpper() == "FALSE" && row["Nominal_ID"].ToString() == "")
                    {
                        MessageBox.Show("WARNING - Please make sure all non-routing lines have a Nominal Code set before advancing this Quote. Quote will be mark as incomplete.");
                        cbComplete.Checked = false;
                        break;
                    }
                }
            }

            if (cbComplete.Checked)
            {
                cbComplete.ForeColor = Color.Black;
                cbComplete.Font = new Font(cbComplete.Font, FontStyle.Bold);
                txtUnitPrice.ReadOnly = true;
                txtMarkup.ReadOnly = true;
            }
            else
            {
                cbComplete.ForeColor = Color.Red;
                cbComplete.Font = new Font(cbComplete.Font, FontStyle.Regular);
                txtUnitPrice.ReadOnly = false;
                txtMarkup.ReadOnly = false;
            }
        }

        /// <summary>
        /// For a sub-level, the parent quote detail, found through the BOM line whose key is
        /// detailID; 0 otherwise.
        /// </summary>
        private int parentQuoteDetailID()
        {
            if (subLevel)
            {
                tblQuoteEstimationBOMs bom = Session.DefaultSession.GetObjectByKey<tblQuoteEstimationBOMs>(detailID);

                if (bom != null)
                {
                    return bom.Quote_Detail_ID;
                }
            }
            return 0;
        }

        /// <summary>
        /// Saves pending changes, then replaces the embedded batch form with a freshly built one.
        /// f2 must already be set, which checkBatchQtyExists does, before this handler runs.
        /// </summary>
        private void btnRefreshBatchQty_Click(object sender, EventArgs e)
        {
            if (changesMade)
            {
                saveRecord();
            }

            // Disposing the old form also removes it from beqGP's controls before the new one is
            // added.
            f2.Close();
            f2.Dispose();

            string prod_code = quoteDetail.Product_Code;

            if (subLevel)
            {
                prod_code = txtSubLevelProductCode.Text;
            }

            // The sub-level flag and parent ID are passed the same way as in
            // checkBatchQtyExists.
            f2 = new frmQuoting.frmQuoteBatchQtyDetails(detailID, prod_code, subLevel, parentQuoteDetailID());

            f2.TopLevel = false;
            f2.Location = new Point(5, 5);
            f2.FormBorderStyle = FormBorderStyle.None;
            f2.Dock = DockStyle.Fill;
            f2.Visible = true;

            beqGP.Controls.Add(f2);
            f2.SendToBack();
        }

        /// <summary>
        /// The attachments window is opened non-modally, so the button colour refresh right after
        /// it runs at once, before anything is added in that window.
        /// </summary>
        private void btnAttachments_Click(object sender, EventArgs e)
        {
            frmAttachments frm = new frmAttachments(quoteDetail.Product_Code + "/" + quoteDetail.Issue_Level, false, "Product", "Product Attachment", false);
            frm.Show();

            getAttachmentsCount(false);
        }

        /// <summary>
        /// For BOM rows with a product code, stores the attachment count as text in combiFiles, "0"
        /// when there are none. Routing rows and rows without a code are left unchanged.
        /// </summary>
        private void getCombiGridAttachmentsCount(DataRow row)
        {
            if (row["combiCurrentType"].ToString() == "BOM" && row["Req_Product_Code"] != DBNull.Value && row["Req_Product_Code"].ToString() != "")
            {
                int count = Common.getProductsAttachmentsCount(row["Req_Product_Code"].ToString(), row["Issue_Level"].ToString());

                if (count != 0)
                {
                    row["combiFiles"] = count.ToString() ?? "";
                }
                else
                {
                    row["combiFiles"] = "0";
                }
            }
        }

        /// <summary>
        /// The parameter hides the subLevel field. Highlights the top-level or the sub-level
        /// attachments button yellow when the product has attachments, and otherwise copies
        /// btnAddFreeIssue's colour. Any exception leaves the colour as it was.
        /// </summary>
        private void getAttachmentsCount(bool subLevel)
        {
            try
            {
                if (subLevel == false)
                {
                    if (Common.getProductsAttachmentsCount(quoteDetail.Product_Code, quoteDetail.Issue_Level) != 0)
                    {
                        btnAttachments.BackColor = Color.Yellow;
                    }
                    else
                    {
                        btnAttachments.BackColor = btnAddFreeIssue.BackColor;
                    }
                }
                else
                {
                    if (Common.getProductsAttachmentsCount(txtSubLevelProductCode.Text, txtSubLevelIssueLevel.Text) != 0)
                    {
                        subLevelAttachments.BackColor = Color.Yellow;
                    }
                    else
                    {
                        subLevelAttachments.BackColor = btnAddFreeIssue.BackColor;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Costs a product's non-alternative routings and BOM lines for qtyIn per unit times the
        /// quantity in txtManQty, recursing into MFR lines, so the result is a total over that
        /// quantity. A product with no such lines returns its Sales_Price unscaled, and an unknown
        /// product returns 0. Each call opens its own session and disposes it before returning.
        /// </summary>
        private double getCalculatedSubProductBOMUnitPrice(string product_id, double qtyIn)
        {
            double qty = qtyIn * Convert.ToDouble(txtManQty.Text);

            Session session = new Session();
            session.ConnectionString = XpoDefault.ConnectionString;

            // The second argument makes XPO read the product from the database rather than the
            // session cache.
            tblProducts product = session.GetObjectByKey<tblProducts>(product_id, true);
            if (product != null)
            {
                int routingsCount = 0;
                int productsBOMsCount = 0;
                // A failing count query leaves its count at 0; with both at 0 the product falls
                // through to its Sales_Price.
                try
                {
                    routingsCount = (int)(DevExpress.Xpo.Session.DefaultSession.ExecuteScalar(@"SELECT Count(*)
FROM tblProductRoutings
WHERE Product_ID = '" + product_id.Replace("'", "''") + "' AND (Alternative = 0 OR Alternative IS NULL)"));

                    productsBOMsCount = (int)(DevExpress.Xpo.Session.DefaultSession.ExecuteScalar(@"SELECT Count(*)
FROM tblProductsBOMs
WHERE Product_ID = '" + product_id.Replace("'", "''") + "' AND (Alternative = 0 OR Alternative IS NULL)"));
                }
                catch
                {
                }

                if (routingsCount > 0 || productsBOMsCount > 0)
                {
                    double routingTotals = 0;

                    double bomTotals = 0;

                    XPCollection<tblProductRoutings> routings = new XPCollection<tblProductRoutings>(session);

                    routings.CriteriaString = @"Product_ID = '" + product_id.Replace("'", "''") + "' AND (Alternative = 0 OR Alternative IS NULL)";
                    using (routings)
                    {
                        routings.Load();
                        foreach (tblProductRoutings routing in routings)
                        {
                            // Prog and set minutes are charged once, run minutes per unit times
                            // qty. For example, prog 20, set 40, run 120, rate 30 and qty 10 give
                            // 60/60×30 = 30 plus 120/60×30×10 = 600, a total of 630.
                            double total = ((routing.Prog_Minutes + routing.Set_Minutes) / 60 * routing.Hourly_Rate) + ((routing.Run_Minutes / 60) * routing.Hourly_Rate) * (qty);

                            routingTotals = routingTotals + total;
                        }
                    }

                    XPCollection<tblProductsBOMs> pBOMs = new XPCollection<tblProductsBOMs>(session);
                    pBOMs.CriteriaString = @"Product_ID = '" + product_id.Replace("'", "''") + "' AND (Alternative = 0 OR Alternative IS NULL)";
                    using (pBOMs)
                    {
                        pBOMs.Load();
                        foreach (tblProductsBOMs pBOM in pBOMs)
                        {
                            if (pBOM.Work_Center_ID == "MFR")
                            {
                                // Sub-products are keyed as "Code+Issue" and costed for
                                // Req_Product_Qty × qtyIn per unit; the recursive call applies the
                                // manufacturing quantity itself.
                                bomTotals = bomTotals + getCalculatedSubProductBOMUnitPrice(pBOM.Req_Product_Code + "+" + pBOM.Issue_Level, pBOM.Req_Product_Qty * qtyIn);
                            }
                            else
                            {
                                // Material cost with markup scales with qty, while set/batch cost
                                // with markup and carriage are added once. For example, cost 2,
                                // quantity per unit 3, markup 10, qty 100, set 50 and carriage 5
                                // give (6 + 0.6)×100 = 660, plus 50 + 5 + 5, a total of 720.
                                double total = ((((pBOM.Cost_Price * pBOM.Req_Product_Qty) + (((pBOM.Cost_Price * pBOM.Req_Product_Qty) / 100) * pBOM.Percent_Mark_Up)) * (qty)) +
                                (pBOM.Set_Batch_Cost) + ((pBOM.Set_Batch_Cost / 100) * pBOM.Percent_Mark_Up) + pBOM.Carriage_Price);

                                bomTotals = bomTotals + total;
                            }
                        }
                    }

                    session.Dispose();
                    return routingTotals + bomTotals;
                }
                else
                {
                    double salesPrice = Convert.ToDouble(product.Sales_Price);
                    session.Dispose();
                    return salesPrice;
                }
            }

            session.Dispose();
            return 0;
        }

        private double getCalculatedSubBOMUnitPrice(int lineDetailID, double qtyIn)
        {
            return frmQuoting.frmQuoteBatchQtyDetails.getCalculatedSubProductBOMUnitPrice(lineDetailID, qtyIn);
        }

        /// <summary>
        /// Sends a grid row to the BOM or the routing saver according to combiCurrentType and
        /// returns true; a null or other type saves nothing and returns false.
        /// </summary>
        public bool saveLineItem(DataRow row, int quoteDetailID)
        {
            if (row["combiCurrentType"] != DBNull.Value && row["combiCurrentType"].ToString() == "BOM")
            {
                saveBOMLineItem(row);
                return true;
            }
            else if (row["combiCurrentType"] != DBNull.Value && row["combiCurrentType"].ToString() == "Routing")
            {
                saveRoutingLineItem(row);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Inserts or updates one tblQuoteEstimationRoutings record from a grid row. An ID that is
        /// null, "0" or empty means a new record, while a stored ID with no matching record shows a
        /// message and saves nothing.
        /// </summary>
        private void saveRoutingLineItem(DataRow row)
        {
            tblQuoteEstimationRoutings qeRouting;

            if (row["ID"] == DBNull.Value || row["ID"].ToString() == "0" || row["ID"].ToString() == "")
            {
                qeRouting = new tblQuoteEstimationRoutings();
            }
            else
            {
                qeRouting = Session.DefaultSession.GetObjectByKey<tblQuoteEstimationRoutings>(Convert.ToInt32(row["ID"]));
            }


            if (qeRouting != null)
            {
                // The record is filed under the form's detailID and sub level on every save.
                qeRouting.Quote_Detail_ID = this.detailID;
                qeRouting.Sub_Level = subLevel;
                int stage = 0;
                // A non-numeric stage is saved as 0.
                int.TryParse(row["Stage"].ToString(), out stage);
                qeRouting.Stage = stage;

                // Text columns are only written when not DBNull, so a cleared cell keeps the text
                // already stored.
                if (row["Description"] != DBNull.Value)
                {
                    qeRouting.Description = row["Description"].ToString();
                }

                if (row["Notes"] != DBNull.Value)
                {
                    qeRouting.Notes = row["Notes"].ToString();
                }

                if (row["Prog_No"] != DBNull.Value)
                {
                    qeRouting.Prog_No = row["Prog_No"].ToString();
                }
                if (row["Tool_No"] != DBNull.Value)
                {
                    qeRouting.Tool_No = row["Tool_No"].ToString();
                }

                // Use_Routing is set to true on every save; the row's Use column is not read.
                qeRouting.Use_Routing = true;
                qeRouting.Quoted_Estimated = row["Quoted_Estimated"] != DBNull.Value ? Convert.ToBoolean(row["Quoted_Estimated"]) : false;

                double prog_Mins = 0;
                // Each minutes and rate field is saved as 0 when its cell does not parse.
                double.TryParse(row["Prog_Minutes"].ToString(), out prog_Mins);
                qeRouting.Prog_Minutes = prog_Mins;

                prog_Mins = 0;
                double.TryParse(row["Set_Minutes"].ToString(), out prog_Mins);
                qeRouting.Set_Minutes = prog_Mins;

                prog_Mins = 0;
                double.TryParse(row["Run_Minutes"].ToString(), out prog_Mins);
                qeRouting.Run_Minutes = prog_Mins;

                if (row["Work_Centre"] != DBNull.Value)
                {
                    qeRouting.Work_Center_ID = row["Work_Centre"].ToString();
                }

                prog_Mins = 0;
                double.TryParse(row["Hourly_Rate"].ToString(), out prog_Mins);
                qeRouting.Hourly_Rate = prog_Mins;

                bool temp = false;
                // The cell text is parsed, so true reads as "True" and DBNull gives "", which
                // leaves the flag false.
                bool.TryParse(row["Run_As_Second_MC"].ToString(), out temp);
                qeRouting.Run_As_Second_MC = temp;

                temp = false;
                bool.TryParse(row["Inspection_Required"].ToString(), out temp);
                qeRouting.Requires_Inspection =temp;

                Session.DefaultSession.Save(qeRouting);

                // Writing the key back into the row means the next save of this row updates the
                // same record instead of inserting another.
                row["ID"] = qeRouting.Routing_ID;
            }
            else
            {
                MessageBox.Show(@"Line item X cannot be updated, it may no longer exist");
            }
        }


    }
}
