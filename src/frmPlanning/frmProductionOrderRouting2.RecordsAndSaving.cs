/*
 * Runs a production order's routing form: close-time checks, loading a grid table from the order's
 * BOM and routing lines, saving the header fields, and pricing a product from its parts. On close,
 * the header is saved unless the order was deleted. Orders that are neither deleted nor complete
 * are then checked row by row in dtCombi, and some failures cancel the close. loadRecords reads
 * BOM lines and then routing lines through workSession, writes fresh stock figures back onto XS
 * and BOM records, marks stages that have alternatives, sets forceDateUpdate when a start date is
 * missing, and recalculates totals. getCalculatedSubProductBOMUnitPrice prices a product in its
 * own session, choosing alternatives by quantity band and recursing into MFR lines.
 */
using NORNEREN.CommonCode;
using NORNEREN.frmQuoting;
using NORNEREN.frmStock;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq.Helpers;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraSpellChecker;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using DevExpress.XtraSpellChecker.Native;
using System.ComponentModel;
using CrystalDecisions.Shared;
using DocumentFormat.OpenXml.Packaging;
using DevExpress.XtraRichEdit.Internal;
using System.Runtime.CompilerServices;
using DevExpress.Xpo.DB;

namespace NORNEREN.frmPlanning
{
    public partial class frmProductionOrderRouting2 : Form
    {
        /// <summary>
        /// Closing always saves first, so the header is already written even when a later check
        /// cancels the close. After that, deleted or complete orders close without checks, and open
        /// orders go through the work centre, nominal, Bar, FAIR and XS checks.
        /// </summary>
        private void frmEstimate_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A deleted order is not saved, since its header no longer stands for a live record.
            if (!proDeleted)
            {
                saveRecord();
            }
            // Only this branch and the uncancelled end of the else branch release the form's
            // in-use mark. A cancelled close leaves it set.
            if (proDeleted || (headerDetail != null && headerDetail.Complete))
            {
                if (f2 != null) f2.Close();
                if (headerDetail != null)
                {
                    // SetFormNotInUse reads headerDetail.PRO_ID, so it is only called when
                    // headerDetail is set.
                    SetFormNotInUse();
                }
            }
            else
            {
                // The first pass only collects flags and shows availability notices. The
                // cancelling checks use these flags after the second pass.
                bool hasFair = false;
                bool hasXsDefault = false;
                bool hasNull = false;
                foreach (DataRow r in dtCombi.Rows)
                {
                    if (r["Work_Centre"].ToString() == "FAI")
                    {
                        hasFair = true;
                    }
                    // A code with no tblWorkCentres record is treated the same as an unavailable
                    // one. The notice is shown once per row, so a code used on three rows gives
                    // three messages, and none of them cancels the close.
                    var workCenter = Session.DefaultSession.GetObjectByKey<tblWorkCentres>(r["Work_Centre"].ToString());
                    if (workCenter == null || workCenter.Currently_Available == false)
                    {
                        MessageBox.Show("NOTICE: Work Centre " + r["Work_Centre"].ToString() + " is not currently available.");
                    }
                    // DBNull.ToString() returns an empty string, so an unset product code counts
                    // as blank here. The check only applies while showXSWarning is true.
                    if (r["Work_Centre"].ToString() == "XS" && r["Req_Product_Code"].ToString() == "" && showXSWarning)
                    {
                        hasXsDefault = true;
                    }
                }
                // The second pass stops at the first non-routing line with no nominal code. Bar
                // lines after that row are not checked in that close attempt.
                foreach (DataRow combiRow in dtCombi.Rows)
                {
                    // Routing holds a bool, and its text is "False", so upper-casing lets it match
                    // "FALSE". REM lines are exempt from the nominal code rule.
                    if (combiRow["Routing"].ToString().ToUpper() == "FALSE" && combiRow["combiNominalID"].ToString() == "" && combiRow["Work_Centre"].ToString() != "REM")
                    {
                        MessageBox.Show("Please make sure all non-routing lines have a Nominal Code set.");
                        e.Cancel = true;
                        break;
                    }
                    // The row is indexed by the grid columns' FieldName. A Bar line with an unset
                    // length or a length of 0 both count as missing.
                    if (combiRow[Product_Type_Abb.FieldName].ToString() == "Bar")
                    {
                        if (combiRow[UOM_Length.FieldName] == DBNull.Value || Convert.ToDouble(combiRow[UOM_Length.FieldName]) == 0)
                        {
                            hasNull = true;
                            continue;
                        }
                    }
                }

                // The Bar warning is only a message. It does not cancel the close.
                if (hasNull)
                {
                    MessageBox.Show("Please make sure all Lines that are of product type 'Bar' have the RML and CL values set!");
                }

                // The FAIR warning also leaves the close going ahead. It only fires when the FAIR
                // box is ticked and no row uses work centre FAI.
                if (cbFairRequired.Checked && !hasFair)
                {
                    MessageBox.Show("WARNING: FAIR Required, but no 'FAI - FAIR' line found!");
                }
                // XS lines without a product code do cancel the close, as the missing nominal code
                // check does.
                if (hasXsDefault)
                {
                    MessageBox.Show("Please make sure all XS Lines have a product code set.");
                    e.Cancel = true;
                }

                // e.Cancel can be set by either the nominal check or the XS check. f2 is closed
                // and usage released only when neither set it.
                if (e.Cancel == false)
                {
                    if (f2 != null) f2.Close();
                    if (headerDetail != null)
                    {
                        SetFormNotInUse();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid table from the non-alternative BOM lines first and then the routing
        /// lines. Stock figures are refreshed and saved back onto each XS or BOM line as it loads.
        /// </summary>
        public void loadRecords(DataTable dt, int quoteDetailID)
        {
            bool nullDaysFound = false;
            // Clearing first means calling loadRecords again replaces the rows instead of
            // appending duplicates.
            dt.Rows.Clear();
            // Only standard lines are loaded. Alternative lines are not shown, and
            // checkForAlternativeStages only counts them per stage to set AE.
            var BOMs = new XPCollection<tblProductionOrderRoutingBOMs>(workSession)
            {
                CriteriaString = "PRO_ID = " + headerDetail.PRO_ID + " AND (Alternative = 0 OR Alternative IS NULL)"
            };
            using (BOMs)
            {
                BOMs.Load();
                // The loaded objects are kept so later code can work with the same instances the
                // rows came from.
                loadedBOMs = BOMs.ToArray();
                // Each BOM becomes one grid row. ID holds BOM_ID here but Routing_ID for routing
                // rows, so ID is only unique together with combiCurrentType or Routing.
                foreach (tblProductionOrderRoutingBOMs bom in BOMs)
                {
                    DataRow r = dt.NewRow();
                    r["ID"] = bom.BOM_ID;
                    if (bom.Work_Center_ID != null)
                    {
                        bool foundWc = false;
                        // A work centre on a line but not in the lookup list is added under its
                        // code, so the grid can still show it.
                        foreach (tblCMBWorkCentres wc in combiWorkCentres)
                        {
                            // The loop does not stop at a match. It only records whether any work
                            // centre in combiWorkCentres has this code.
                            if (wc.WC_Code == bom.Work_Center_ID)
                            {
                                foundWc = true;
                            }
                        }
                        if (foundWc == false)
                        {
                            tblCMBWorkCentres rItem = new tblCMBWorkCentres(workSession)
                            {
                                CodeDescription = bom.Work_Center_ID.ToString(),
                                WC_Code = bom.Work_Center_ID.ToString(),
                            };
                            combiWorkCentres.Add(rItem);
                        }
                    }

                    r["Work_Centre"] = bom.Work_Center_ID;
                    // combiCurrentType "BOM" together with Routing false marks the row as coming
                    // from tblProductionOrderRoutingBOMs. Later code such as
                    // checkForAlternativeStages picks its table by Routing.
                    r["combiCurrentType"] = "BOM";

                    r["Routing"] = false;
                    r["Req_Product_Code"] = bom.Req_Product_Code;
                    r["Issue_Level"] = bom.Issue_Level;
                    r["Description"] = bom.Req_Product_Description;
                    r["Req_Product_Qty"] = bom.Req_Product_Qty;
                    r["Notes"] = bom.Notes;
                    r["External_Notes"] = bom.External_Notes;
                    r["Stage"] = bom.Routing_Stage;
                    r["Cost_Price"] = bom.Cost_Price;
                    r["Carriage_Price"] = bom.Carriage_Price;
                    r["Other_Costs"] = bom.Other_Costs;
                    r["Percent_Mark_Up"] = bom.Percent_Mark_Up;
                    r["Set_Batch_Cost"] = bom.Set_Batch_Cost;
                    r["UOM"] = bom.UOM;
                    r["UOM_Length"] = bom.UOM_Length;
                    r["Component_Length"] = bom.Component_Length;
                    r["combiRMCost"] = bom.RM_Cost;
                    r["combiMFROrderQty"] = bom.MFR_Order_Qty;
                    r["FOC"] = bom.FOC;
                    r["Minimum_Order_Value"] = bom.Minimum_Order_Value;
                    r["Include_In_Start_Date_Calculation"] = bom.Include_In_Start_Date_Calculation;
                    // BOM rows always load with Inspection_Required false. Only routing rows read
                    // a stored inspection flag.
                    r["Inspection_Required"] = false;

                    // valid feeds the PDB column and gates the stock refresh below, so a product
                    // missing from the database shows no stock figures.
                    bool valid = Common.checkProductIsInDB(bom.Req_Product_Code, bom.Issue_Level);
                    r["PDB"] = valid;
                    r["Product_Type_Abb"] = Common.getProductTypeAbbriviation(bom.Req_Product_Code, bom.Issue_Level);

                    // The single & means valid is always evaluated, but it was already computed
                    // above, so nothing extra runs. Stock is only fetched for lines whose product
                    // exists in the product database.
                    if (((bom.Work_Center_ID == "XS" || bom.Work_Center_ID == "BOM") && bom.Req_Product_Code != null && bom.Issue_Level != null) & valid)
                    {

                        // Opening the form recalculates these four figures and saves them onto the
                        // BOM record, so loading writes to the database for every matching XS or
                        // BOM line.
                        bom.Amount_Allocated = Stock_Engine.getAllocatedStockLevelFromProductionOrders(bom.Req_Product_Code, bom.Issue_Level);
                        bom.Amount_In_Production = Stock_Engine.getQtyInProduction(bom.Req_Product_Code, bom.Issue_Level);
                        // Actual stock is looked up by the joined key "code+issue", while the
                        // other three calls take code and issue separately.
                        bom.Amount_In_Stock = Stock_Engine.getActualStockLevel(bom.Req_Product_Code + "+" + bom.Issue_Level);
                        bom.Amount_On_Order = Stock_Engine.getAmountOnOrderFromPurchaseOrders(bom.Req_Product_Code, bom.Issue_Level);
                        bom.Save();

                        r["Amount_Allocated"] = bom.Amount_Allocated;
                        r["Amount_In_Production"] = bom.Amount_In_Production;
                        r["Amount_In_Stock"] = bom.Amount_In_Stock;
                        r["Amount_On_Order"] = bom.Amount_On_Order;
                    }

                    // The attachment count is skipped for a blank or unset product code, so
                    // combiFiles stays DBNull.
                    if (bom.Req_Product_Code != null && bom.Req_Product_Code != "")
                    {
                        r["combiFiles"] = NORNEREN.CommonCode.Common.getProductsAttachmentsCount(bom.Req_Product_Code, bom.Issue_Level, false, false);
                    }

                    // A zero or unset component length, or no RO quantity result, leaves RO_Qty
                    // empty instead of stopping the load.
                    try
                    {
                        // Math.Floor of UOM_Length over Component_Length gives whole pieces per
                        // length. For example, 3000 over 700 gives 4.
                        int nosBars = Convert.ToInt32(Math.Floor(bom.UOM_Length / bom.Component_Length));
                        r["RO_Qty"] = CommonStockCode.GetUOML_RO_Qty_By_Length(bom.UOM_Length, bom.Component_Length, headerDetail.Man_Qty);
                    }
                    catch { }

                    r["CofC"] = bom.C_of_C;
                    r["CofA"] = bom.C_of_A;
                    r["CofCMP"] = bom.C_of_C_MP;
                    r["Testing"] = bom.Testing;
                    r["combiNominalID"] = bom.Nominal_ID;
                    bool wasDeleted;
                    // The out flag from the nominal lookup is not used here. Only the returned
                    // description is shown.
                    r["combiNominalDescription"] = Common.getNominalDescription(bom.Nominal_ID, out wasDeleted);

                    r["Days"] = bom.Days;
                    r["Complete"] = bom.Complete;
                    r["Supplier_Part_No"] = bom.Supplier_Part_No;
                    r["Rework"] = bom.RW;
                    r["Remake"] = bom.RM;
                    r["Run_As_Second_MC"] = bom.Run_As_Second_MC;
                    // A Supplier_ID of 0 means no supplier, and the cell stays DBNull.
                    if (bom.Supplier_ID != 0)
                    {
                        r["Supplier_ID"] = bom.Supplier_ID;
                    }

                    DataTable stagePurchaseOrderLines = new DataTable();
                    // Grouping by Detail_ID gives one row per purchase order line. The join to
                    // required deliveries keeps only lines booked against this works order and
                    // this BOM's routing stage.
                    Common.fillDataTable(stagePurchaseOrderLines, "SELECT MAX(tblPurchaseOrderDetails.PO_ID), MAX(tblPurchaseOrderDetails.Item_No), tblPurchaseOrderDetails.Detail_ID, MAX(tblPurchaseOrderDetails.Product_ID) FROM tblPurchaseOrderDetails INNER JOIN tblPurchaseOrderRequiredDeliveries ON tblPurchaseOrderDetails.Detail_ID = tblPurchaseOrderRequiredDeliveries.POD_ID WHERE Works_Order_No = " + bom.PRO_ID + " AND Routing_Stage = " + bom.Routing_Stage + " GROUP BY tblPurchaseOrderDetails.Detail_ID");
                    if (stagePurchaseOrderLines.Rows.Count > 0)
                    {
                        // With several purchase order lines for the stage, only the first is shown
                        // with ">>" appended, and PO_ID -1 marks the row as having several.
                        if (stagePurchaseOrderLines.Rows.Count == 1)
                        {
                            // POIN reads as PO number slash item number. For example, PO 1045 item
                            // 2 shows "1045/2".
                            r["POIN"] = stagePurchaseOrderLines.Rows[0][0].ToString() + "/" + stagePurchaseOrderLines.Rows[0][1].ToString();
                            r["PO_ID"] = stagePurchaseOrderLines.Rows[0][0];
                            r["POD_ID"] = stagePurchaseOrderLines.Rows[0][2];
                        }
                        else
                        {
                            r["POIN"] = stagePurchaseOrderLines.Rows[0][0].ToString() + "/" + stagePurchaseOrderLines.Rows[0][1].ToString() + ">>";
                            // In the several-lines case POD_ID is left unset, and only PO_ID -1
                            // carries the marker.
                            r["PO_ID"] = -1;
                        }
                        if (bom.Work_Center_ID == "BOM")
                        {
                            // MPO marks a BOM line whose purchase order is for a different product
                            // than the line requires.
                            if (stagePurchaseOrderLines.Rows[0][3].ToString().Trim() != (bom.Req_Product_Code ?? "").ToString().Trim())
                            {
                                // The first purchase order line's product is compared after
                                // trimming, and an unset product code compares as an empty string.
                                r["MPO"] = true;
                            }
                            else
                            {
                                r["MPO"] = false;
                            }
                        }
                        else
                        {
                            r["MPO"] = false;
                        }
                    }
                    // With no matching purchase order lines, POIN, PO_ID, POD_ID and MPO all stay
                    // DBNull.
                    stagePurchaseOrderLines.Dispose();

                    if (bom.Work_Center_ID == "MFR")
                    {
                        // For MFR lines, POIN shows the sub production order raised from this
                        // line, replacing any purchase order text set above.
                        object pro_id = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 PRO_ID FROM tblProductionOrderHeaders WHERE sub_PRO_Detail_ID = " + bom.BOM_ID);
                        // ExecuteScalar gives null when no sub production order exists. The row
                        // then keeps its earlier POIN, and SRE is not set.
                        if (pro_id != null)
                        {
                            r["POIN"] = pro_id;
                            r["SRE"] = true;
                        }
                    }
                    if (bom.Work_Center_ID == "XS")
                    {
                        // For XS lines, POIN is always replaced by the allocated-stock text for
                        // this BOM record, which is keyed by the row's ID.
                        r["POIN"] = Stock_Engine.getAllocatedStockStringIfStockTransactionIsAllocated("tblProductionOrderRoutingBOMs", Convert.ToInt32(r["ID"]));
                    }
                    r["Start_Date"] = bom.Last_Calc_Start_Date;
                    r["System_Calc_Start_Date"] = bom.System_Calc_Start_Date;
                    // A default DateTime means no start date has been calculated yet.
                    if (bom.Last_Calc_Start_Date.Date == new DateTime(1, 1, 1))
                    {
                        // One undated line is enough to set forceDateUpdate after both loops.
                        nullDaysFound = true;
                    }
                    // The supplier is looked up even for Supplier_ID 0. The name is only filled
                    // when a company record is found.
                    tblCompanies supp = workSession.GetObjectByKey<tblCompanies>(bom.Supplier_ID);
                    if (supp != null)
                    {
                        r["Supplier"] = supp.Company_Name;
                    }
                    dt.Rows.Add(r);
                    // AE is set after Stage and Routing are filled, because
                    // checkForAlternativeStages reads both from the row.
                    checkForAlternativeStages(r);
                }
            }

            // Routing lines load after all BOM lines, so in dt they follow the BOM rows until the
            // table is sorted.
            var routings = new XPCollection<tblProductionOrderRoutingRoutings>(workSession)
            {
                CriteriaString = "PRO_ID = " + headerDetail.PRO_ID + " AND (Alternative = 0 OR Alternative IS NULL)"
            };
            using (routings)
            {
                routings.Load();
                loadedRoutings = routings.ToArray();
                foreach (tblProductionOrderRoutingRoutings routing in routings)
                {
                    DataRow r = dt.NewRow();
                    r["ID"] = routing.Routing_ID;
                    r["combiCurrentType"] = "Routing";
                    // Routing rows get no supplier, stock, purchase order or nominal description
                    // fields. Those columns stay DBNull for them.
                    r["Routing"] = true;
                    r["Stage"] = routing.Stage;
                    r["Use"] = routing.Use_Routing;
                    r["Description"] = routing.Description;
                    r["Tool_No"] = routing.Tool_No;
                    r["Prog_No"] = routing.Prog_No;
                    r["Notes"] = routing.Notes;
                    r["Prog_Minutes"] = routing.Prog_Minutes;
                    r["Set_Minutes"] = routing.Set_Minutes;
                    r["Run_Minutes"] = routing.Run_Minutes;
                    r["Complete"] = routing.Stage_Complete;
                    r["Rework"] = routing.RW;
                    r["Remake"] = routing.RM;
                    r["Qty_Complete"] = routing.Qty_Complete;
                    r["Run_As_Second_MC"] = routing.Run_As_Second_MC;
                    r["Include_In_Start_Date_Calculation"] = routing.Include_In_Start_Date_Calculation;
                    r["Inspection_Required"] = routing.Requires_Inspection;

                    if (routing.Work_Center_ID != null)
                    {
                        bool foundWc = false;
                        // This is the same work centre check as for BOM lines, so a routing code
                        // not in the list is also added under its own code.
                        foreach (tblCMBWorkCentres wc in combiWorkCentres)
                        {
                            if (wc.WC_Code == routing.Work_Center_ID)
                            {
                                foundWc = true;
                            }
                        }
                        if (foundWc == false)
                        {
                            tblCMBWorkCentres rItem = new tblCMBWorkCentres(workSession)
                            {
                                CodeDescription = routing.Work_Center_ID.ToString(),
                                WC_Code = routing.Work_Center_ID.ToString(),
                            };
                            combiWorkCentres.Add(rItem);
                        }
                    }
                    r["Work_Centre"] = routing.Work_Center_ID;
                    r["Hourly_Rate"] = routing.Hourly_Rate;
                    // Hours are programming plus setup, plus run minutes times the manufacture
                    // quantity, over 60. For example, 30 + 30 + 2 × 60 gives 3 hours.
                    r["Total_Hours"] = (routing.Prog_Minutes + routing.Set_Minutes + (routing.Run_Minutes) * (headerDetail.Man_Qty)) / 60;
                    // The cost is the same hours times Hourly_Rate. For example, 3 hours at a rate
                    // of 40 gives 120.
                    r["Total_Cost"] = (routing.Prog_Minutes + routing.Set_Minutes + (routing.Run_Minutes) * (headerDetail.Man_Qty)) / 60 * routing.Hourly_Rate;
                    r["Start_Date"] = routing.Last_Calc_Start_Date;
                    r["System_Calc_Start_Date"] = routing.System_Calc_Start_Date;
                    // As with BOM lines, a default DateTime start date counts as not yet
                    // calculated.
                    if (routing.Last_Calc_Start_Date.Date == new DateTime(1, 1, 1))
                    {
                        nullDaysFound = true;
                    }
                    r["combiNominalID"] = routing.Nominal_ID;
                    dt.Rows.Add(r);
                    checkForAlternativeStages(r);
                }
            }
            // forceDateUpdate is only ever set to true here, never cleared.
            if (nullDaysFound)
            {
                forceDateUpdate = true;
            }
            // Totals are recalculated over dtCombi rather than the dt parameter, so this assumes
            // the caller passed dtCombi.
            foreach (DataRow r in dtCombi.Rows)
            {
                // calcCombiTotals runs on every row after both loops, so totals reflect the full
                // set of loaded rows.
                calcCombiTotals(r);
            }
            var dv = dt.DefaultView;
            dv.Sort = "Stage ASC";
            // Reassigning dt only changes the local variable, so the caller's table keeps its load
            // order. The sorted copy is not returned.
            dt = dv.ToTable();
            // CheckIfMaster runs on the thread pool and is not awaited, so loadRecords returns
            // before it finishes.
            Task.Run(CheckIfMaster);

        }
        /// <summary>
        /// Only the header is saved here. Grid rows are not written by this method, yet changesMade
        /// is still cleared afterwards.
        /// </summary>
        private void saveRecord()
        {
            saveHeaderDetail();
            changesMade = false;
        }

        private void saveHeaderDetail()
        {
            // With no headerDetail loaded, nothing is saved.
            if (headerDetail != null)
            {
                double nQty = 0;
                // A blank or non-numeric quantity saves as 0.
                double.TryParse(txtManQty.Text, out nQty);
                // The manufacture quantity is stored as parsed from the text box. For example,
                // "12.5" saves 12.5 and "abc" saves 0.
                headerDetail.Man_Qty = nQty;
                headerDetail.Internal_Notes = txtInternalNotes.Text;
                headerDetail.External_Notes = txtExternalNotes.Text;
                headerDetail.QA_Notes = txtQANotes.Text;
                headerDetail.Issued = cbIssued.Checked;
                headerDetail.TLA = cbTLA.Checked;
                headerDetail.Show_On_Manufacture_Plan = cbShowOnMP.Checked;
                // Checked is kept with who ticked it, whom the load shows.
                if (cbChecked.Checked && !headerDetail.Routing_Checked) headerDetail.Routing_Checked_By = Convert.ToInt32(frmShell.User_ID);
                // Unticking clears Routing_Checked but leaves Routing_Checked_By as it was.
                // Re-ticking a checked order keeps the original user.
                headerDetail.Routing_Checked = cbChecked.Checked;

                // The combined total must parse as a number, otherwise Convert throws.
                headerDetail.Recovery_Price = txtCombiTotal.Text != "" ? Convert.ToDouble(txtCombiTotal.Text) : 0;
                // Save persists the header through its own session. The form fields above are
                // copied before this call.
                headerDetail.Save();
            }
        }
        private void txtManQty_TextChanged(object sender, EventArgs e)
        {
            // While the quantity box is empty, totals are left as they were and no change is
            // flagged.
            if (txtManQty.Text != "")
            {
                // Any non-empty text, including a non-numeric one, reruns calcCombiTotals for
                // every row and flags unsaved changes.
                foreach (DataRow r in dtCombi.Rows)
                {
                    calcCombiTotals(r);
                }
                changesMade = true;
            }
        }
        public void SetFormNotInUse()
        {
            // This clears the in-use mark for this form name and the order's PRO_ID. headerDetail
            // must be set, or the call throws.
            Common.setFormUsage(this.Name, headerDetail.PRO_ID, false);
        }
        private void txtExternalNotes_TextChanged(object sender, EventArgs e)
        {
            changesMade = true;
        }
        private void btnAttachments_Click(object sender, EventArgs e)
        {
            // Attachments are keyed as "Product_Code/Issue_Level" with a slash, unlike the
            // "code+issue" stock keys.
            frmAttachments f = new frmAttachments(headerDetail.Product_Code + "/" + headerDetail.Issue_Level, false, "Product", "Product Attachment", false);
            f.ShowDialog();
            // The button colour is refreshed after the dialog closes, so added or removed
            // attachments show straight away.
            checkProductAttachmentsExist();
        }

        /// <summary>
        /// Sets AE on a row when alternative lines exist for the same stage, counting from the
        /// routing or the BOM table according to the row's type. A failed query counts as none.
        /// </summary>
        private void checkForAlternativeStages(DataRow row)
        {
            int result = 0;
            // Stage is pasted in as text. A DBNull stage gives empty text and invalid SQL, which
            // the catch below turns into a count of 0.
            string cmd = "SELECT Count(*) FROM tblProductionOrderRoutingBOMs WHERE PRO_ID = " + headerDetail.PRO_ID + "  AND Routing_Stage = " + row["Stage"].ToString() + " AND Alternative = 1";
            // Routing must be filled in the row before this call, because Convert.ToBoolean needs
            // a value to decide which table to count in.
            if (Convert.ToBoolean(row["Routing"]))
            {
                cmd = "SELECT Count(*) FROM tblProductionOrderRoutingRoutings WHERE PRO_ID = " + headerDetail.PRO_ID + "  AND Stage = " + row["Stage"].ToString() + " AND Alternative = 1";
            }
            try
            {
                // The count is cast straight to int. Any query error leaves result at 0, so AE
                // ends up false.
                result = (int)Session.DefaultSession.ExecuteScalar(cmd);
            }
            catch (Exception)
            {
            }
            if (result > 0)
            {
                row["AE"] = true;
            }
            else
            {
                row["AE"] = false;
            }
        }
        private void checkProductAttachmentsExist()
        {
            // This uses the same "/" product key as btnAttachments_Click, so both refer to the
            // same attachment set.
            int attachments = Common.getAttachmentCount(headerDetail.Product_Code + "/" + headerDetail.Issue_Level, false, false, false, "");
            if (attachments > 0)
            {
                btnAttachments.BackColor = Color.Yellow;
            }
            else
            {
                // The print button's colour is borrowed as the default look when there are no
                // attachments.
                btnAttachments.BackColor = btnPrintRouteCard.BackColor;
            }
        }

        /// <summary>
        /// Prices a product from its own standard routings and BOM lines, and recurses into MFR
        /// lines, so a nested sub-product is priced from its own parts. totalQty is the per-unit
        /// quantity times the manufacture quantity, for example 2 per unit on a run of 50 gives
        /// 100. A product with no standard routings or BOM lines falls back to its Sales_Price, and
        /// an unknown product returns 0.
        /// </summary>
        private double getCalculatedSubProductBOMUnitPrice(string product_id, double qtyIn)
        {
            // result is only returned unchanged when the product is not found, which gives 0.
            double result = 0;
            // txtManQty must hold a number here; an empty or non-numeric box throws rather than
            // defaulting to zero as saveHeaderDetail does.
            double totalQty = qtyIn * Convert.ToDouble(txtManQty.Text);
            // Single quotes are doubled because the product id is pasted into SQL text and
            // criteria strings below.
            string escapedProductId = (product_id ?? "").Replace("'", "''");
            // A separate Session on the default connection keeps this pricing apart from
            // workSession. It is disposed on each of the three return paths.
            Session session = new Session();
            session.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
            // The true argument reloads the product from the database. product_id is in the joined
            // "code+issue" form, as the recursive calls below build it.
            tblProducts lu = session.GetObjectByKey<tblProducts>(product_id, true);
            if (lu != null)
            {
                // These counts run on Session.DefaultSession, not the local session. If a count
                // query fails, both stay 0 and the product is priced at its Sales_Price.
                int totalRoutings = 0;
                int totalBoms = 0;
                try
                {
                    totalRoutings = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblProductRoutings WHERE Product_ID = '" + escapedProductId + "' AND (Alternative = 0 OR Alternative IS NULL)");
                    totalBoms = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblProductsBOMs WHERE Product_ID = '" + escapedProductId + "' AND (Alternative = 0 OR Alternative IS NULL)");
                }
                catch { }
                if (totalRoutings > 0 || totalBoms > 0)
                {
                    double totalRoutingCosts = 0;
                    double totalBomCosts = 0;
                    // get routings for product - only standard routings.
           
                    var routings = new XPCollection<tblProductRoutings>(session)
                    {
                        CriteriaString = "Product_ID = '" + escapedProductId + "' AND (Alternative = 0 OR Alternative IS NULL)"
                    };
                    // Each standard routing stage adds exactly one cost: from a single matching
                    // alternative, from the cheapest of several, or from the stage itself.
                    using (routings)
                    {
                        routings.Load();
                        foreach (tblProductRoutings routing in routings)
                        {
                            // An alternative stage applies only when totalQty falls inside its
                            // Eco_Qty_Low to Eco_Qty_High band, so the chosen stage can change
                            // with the manufacture quantity.
                            var altRoutings = new XPCollection<tblProductRoutings>(session)
                            {
                                CriteriaString = "Product_ID = '" + escapedProductId + "' AND Stage = " + routing.Stage
                                + " AND Use_Routing = 1 AND Alternative = 1 AND Eco_Qty_Low <= " + totalQty + " AND Eco_Qty_High >= " + totalQty
                            };
                            // The quantity band is inclusive at both ends. For example, bands 1 to
                            // 99 and 100 to 500 put a totalQty of 100 only in the second band.
                            // Only alternatives with Use_Routing = 1 are considered.
                            using (altRoutings)
                            {
                                altRoutings.Load();
                                if (altRoutings.Count == 1)
                                {
                                    // Programming and setup minutes are charged once, and run
                                    // minutes are charged per unit of totalQty. For example, 30
                                    // prog plus 30 set, 6 run, a rate of 60 and totalQty 10 gives
                                    // 60 + 60 = 120.
                                    double calcRoutingCost = (((altRoutings[0].Prog_Minutes + altRoutings[0].Set_Minutes) / 60 * altRoutings[0].Hourly_Rate) + (altRoutings[0].Run_Minutes) / 60 * (altRoutings[0].Hourly_Rate * totalQty));
                                    totalRoutingCosts += calcRoutingCost;
                                    // A matching alternative replaces the standard stage, so the
                                    // standard cost must not be added as well.
                                    continue;
                                }
                                else if (altRoutings.Count > 1)
                                {
                                    // multiple alts for routing, use lowest value
                                    double lowestValue = 1000000000d * 100;
                                    // The starting value is far above any normal cost, so the
                                    // first alternative's cost always replaces it. lowestRouting
                                    // starts as the first alternative in case none is lower.
                                    tblProductRoutings lowestRouting = altRoutings[0];

                                    double calcRoutingCost = 0;
                                    foreach (tblProductRoutings altRouting in altRoutings)
                                    {
                                        calcRoutingCost = (((altRouting.Prog_Minutes + altRouting.Set_Minutes) / 60 * altRouting.Hourly_Rate) + (altRouting.Run_Minutes) / 60 * (altRouting.Hourly_Rate * totalQty));
                                        if (calcRoutingCost < lowestValue)
                                        {
                                            lowestValue = calcRoutingCost;
                                            lowestRouting = altRouting;
                                        }
                                    }
                                    // This recomputes the cost of the cheapest alternative found
                                    // above, so it equals lowestValue.
                                    calcRoutingCost = (((lowestRouting.Prog_Minutes + lowestRouting.Set_Minutes) / 60 * lowestRouting.Hourly_Rate) + (lowestRouting.Run_Minutes) / 60 * (lowestRouting.Hourly_Rate * totalQty));
                                    totalRoutingCosts += calcRoutingCost;
                                }
                                else
                                {
                                    // With no alternative in the band, the standard stage is
                                    // costed with the same formula as the alternatives.
                                    double calcRoutingCost = (((routing.Prog_Minutes + routing.Set_Minutes) / 60 * routing.Hourly_Rate) + (routing.Run_Minutes) / 60 * (routing.Hourly_Rate * totalQty));
                                    totalRoutingCosts += calcRoutingCost;
                                }

                            }
                        }
                    }

                    // boms
                    var boms = new XPCollection<tblProductsBOMs>(session)
                    {
                        CriteriaString = "Product_ID = '" + escapedProductId + "' AND (Alternative = 0 OR Alternative IS NULL)"
                    };
                    // BOM lines are costed the same way per routing stage: a single matching
                    // alternative, the cheapest of several, or the standard line.
                    using (boms)
                    {
                        boms.Load();
                        foreach (tblProductsBOMs bom in boms)
                        {
                            // Unlike routing alternatives, BOM alternatives are not filtered by
                            // Use_Routing. Every alternative BOM line whose band holds totalQty is
                            // considered.
                            var altBoms = new XPCollection<tblProductsBOMs>(session)
                            {
                                CriteriaString = "Product_ID = '" + escapedProductId + "' AND Routing_Stage = " + bom.Routing_Stage
                                + " AND Alternative = 1 AND Eco_Qty_Low <= " + totalQty + " AND Eco_Qty_High >= " + totalQty
                            };
                            using (altBoms)
                            {
                                altBoms.Load();
                                if (altBoms.Count == 1)
                                {
                                    // Each nested call reads txtManQty again, so a child's
                                    // totalQty is its own qtyIn times the same manufacture
                                    // quantity. For example, a line quantity of 2 under qtyIn 1,
                                    // with a quantity of 50, gives the child 100.
                                    if (altBoms[0].Work_Center_ID == "MFR")
                                    {
                                        // The sub-product quantity is this line's quantity times
                                        // qtyIn, so nested parts scale with the parent.
                                        totalBomCosts += getCalculatedSubProductBOMUnitPrice(altBoms[0].Req_Product_Code + "+" + altBoms[0].Issue_Level, altBoms[0].Req_Product_Qty * qtyIn);
                                    }
                                    else
                                    {
                                        // Unit cost times quantity, plus the percent mark-up on
                                        // it, all times totalQty. The batch cost plus its mark-up
                                        // and the carriage are then added once per run. For
                                        // example, cost 2, qty 3, 10% and totalQty 10 gives 66,
                                        // and batch 5 with carriage 4 makes 75.5.
                                        double calcBomCost = ((altBoms[0].Cost_Price * altBoms[0].Req_Product_Qty + ((altBoms[0].Cost_Price * (altBoms[0].Req_Product_Qty)) / 100) * (altBoms[0].Percent_Mark_Up)) * totalQty) + altBoms[0].Set_Batch_Cost + (altBoms[0].Set_Batch_Cost / 100) * altBoms[0].Percent_Mark_Up + altBoms[0].Carriage_Price;
                                        totalBomCosts += calcBomCost;
                                    }
                                    continue;
                                }
                                else if (altBoms.Count > 1)
                                {
                                    // multiple alts for bom, use lowest value
                                    double lowestValue = 1000000000d * 100;
                                    // lowestBom starts at the first alternative, so a single tie
                                    // or equal costs keep the earliest one loaded.
                                    tblProductsBOMs lowestBom = altBoms[0];

                                    double calcBomCost = 0;
                                    foreach (tblProductsBOMs altBom in altBoms)
                                    {
                                        calcBomCost = ((altBom.Cost_Price * altBom.Req_Product_Qty + ((altBom.Cost_Price * (altBom.Req_Product_Qty)) / 100) * (altBom.Percent_Mark_Up)) * totalQty) + altBom.Set_Batch_Cost + (altBom.Set_Batch_Cost / 100) * altBom.Percent_Mark_Up + altBom.Carriage_Price;
                                        if (calcBomCost < lowestValue)
                                        {
                                            lowestValue = calcBomCost;
                                            lowestBom = altBom;
                                        }
                                    }
                                    // The cheapest alternative is chosen by its flat cost even
                                    // when it is an MFR line, which is then priced by recursion
                                    // instead.
                                    if (lowestBom.Work_Center_ID == "MFR")
                                    {
                                        totalBomCosts += getCalculatedSubProductBOMUnitPrice(lowestBom.Req_Product_Code + "+" + lowestBom.Issue_Level, lowestBom.Req_Product_Qty * qtyIn);
                                    }
                                    else
                                    {
                                        calcBomCost = ((lowestBom.Cost_Price * lowestBom.Req_Product_Qty + ((lowestBom.Cost_Price * (lowestBom.Req_Product_Qty)) / 100) * (lowestBom.Percent_Mark_Up)) * totalQty) + lowestBom.Set_Batch_Cost + (lowestBom.Set_Batch_Cost / 100) * lowestBom.Percent_Mark_Up + lowestBom.Carriage_Price;
                                        totalBomCosts += calcBomCost;
                                    }
                                }
                                else
                                {
                                    // A standard MFR line is priced by recursion, which ends only
                                    // when a sub-product has no further MFR lines to follow.
                                    if (bom.Work_Center_ID == "MFR")
                                    {
                                        totalBomCosts += getCalculatedSubProductBOMUnitPrice(bom.Req_Product_Code + "+" + bom.Issue_Level, bom.Req_Product_Qty * qtyIn);
                                    }
                                    else
                                    {
                                        double calcBomCost = ((bom.Cost_Price * bom.Req_Product_Qty + ((bom.Cost_Price * (bom.Req_Product_Qty)) / 100) * (bom.Percent_Mark_Up)) * totalQty) + bom.Set_Batch_Cost + (bom.Set_Batch_Cost / 100) * bom.Percent_Mark_Up + bom.Carriage_Price;
                                        totalBomCosts += calcBomCost;
                                    }
                                }

                            }
                        }
                    }
                    // The total covers the whole run of totalQty, not a single unit, because every
                    // cost term above is scaled by totalQty or added once per run.
                    session.Dispose();
                    return totalRoutingCosts + totalBomCosts;
                }
                else
                {
                    // Sales_Price is returned as stored and is not multiplied by the quantity,
                    // unlike the costs built from parts.
                    double salesPrice = Convert.ToDouble(lu.Sales_Price);
                    session.Dispose();
                    return salesPrice;
                }
            }
            session.Dispose();
            return result;
        }
    }
}
