/*
 * Copies routing operations and bill-of-material lines between a quote estimate line and the
 * product master tables, in both directions. Products are matched by a key made of part number and
 * issue level joined with "+". Estimate rows are matched by a quote detail ID plus a Sub_Level
 * flag, and the sub-level rows of an MFR BOM line use that line's BOM_ID as their Quote_Detail_ID.
 * Pushing to a product replaces its routings and BOM, then walks each MFR line and asks whether to
 * push that sub product too. Pulling from a product deletes the line's rows, copies the product's
 * rows, recurses through MFR lines whose product has a master routing, and recalculates line
 * totals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Zen.Barcode;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.Xpo;
using Database_Objects;
using DevExpress.XtraGrid;
using DevExpress.XtraRichEdit.Model;
using DevExpress.Xpo.DB;
using NORNEREN.frmStock;
using NORNEREN.frmPlanning;


namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmEstimate : Form
    {
        /// <summary>
        /// Pushes the estimate routing of the current line to the product keyed by part number +
        /// "+" + issue level; for example, part "AB100" at issue "C" gives "AB100+C". The product's
        /// old routings and BOM rows are deleted first, so afterwards it holds only the rows copied
        /// from this detailID and subLevel. Nothing happens unless the user answers Yes.
        /// </summary>
        private void btnUpdateProductRouting_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Update Product Routing with this Routing?", "",
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Each part is escaped on its own and then joined with "+" inside the literal,
                // which gives the same key as the plain concatenation used in the later inserts.
                object exists = Session.DefaultSession.ExecuteScalar(
                    $"SELECT COUNT(*) FROM tblProducts WHERE Product_Key = '{escapeSql(txtPartNo.Text)}+{escapeSql(txtIssueLevel.Text)}'");
                // A null or zero count means the product does not exist yet. The dialog lets the
                // user create it before its routing rows are written; if no product was created,
                // nothing is written.
                if (exists == null || (int)exists == 0)
                {
                    // The dialog is prefilled with the part, issue and description so that a
                    // product it creates carries the key searched for; its outcome is only checked
                    // by counting again afterwards.
                    var frm = new frmNewProductFromLineItem
                    {
                        productCode = txtPartNo.Text,
                        issueLevel = txtIssueLevel.Text,
                        Description = txtDescription.Text
                    };
                    frm.ShowDialog();
                    // Runs the count again, this time with a parameter and the same key, so a
                    // product created in the dialog is found. If none was created, the method
                    // returns before any delete runs.
                    exists = Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblProducts WHERE Product_Key = @p0", new[] { "@p0" }, new object[] { txtPartNo.Text + "+" + txtIssueLevel.Text });
                    if (exists == null || (int)exists == 0)
                        return;
                }
                //DELETE Product Routings
                //DELETE Product BOM
                Session.DefaultSession.ExecuteNonQuery(
                    $"DELETE FROM tblProductRoutings WHERE Product_ID ='{escapeSql(txtPartNo.Text)}+{escapeSql(txtIssueLevel.Text)}'");
                // The BOM delete mirrors the routing delete above, so no old component lines
                // remain beside the copied ones.
                Session.DefaultSession.ExecuteNonQuery(
                    $"DELETE FROM tblProductsBOMs WHERE Product_ID ='{escapeSql(txtPartNo.Text)}+{escapeSql(txtIssueLevel.Text)}'");
                // Marks the product as internally manufactured and records its source as "QED - "
                // plus the quote detail ID; for example, detail 512 gives "QED - 512".
                Session.DefaultSession.ExecuteNonQuery(
                    $"UPDATE tblProducts SET Internal_Manufacture = 1, Copied_From = 'QED - {detailID}' WHERE Product_Key ='{escapeSql(txtPartNo.Text)}+{escapeSql(txtIssueLevel.Text)}'");
                // The answer is kept in masterRouting because updateSubProductRouting uses it as
                // the Master_Routing value of any sub product it has to create.
                DialogResult dr = MessageBox.Show("Set as Master Routing?", "Confirm", MessageBoxButtons.YesNo);
                bool masterRouting = false;
                if (dr == DialogResult.Yes)
                {
                    Session.DefaultSession.ExecuteNonQuery(
                        $"UPDATE tblProducts SET Master_Routing = 1 WHERE Product_Key ='{escapeSql(txtPartNo.Text)}+{escapeSql(txtIssueLevel.Text)}'");
                    masterRouting = true;
                }
                // A separate session reads the estimate rows. The new product rows use the
                // parameterless constructor and are saved one by one.
                Session session = new Session();
                session.ConnectionString = XpoDefault.ConnectionString;
                //Copy BOM to product
                using (XPCollection<tblQuoteEstimationBOMs> quoteBomLines = new XPCollection<tblQuoteEstimationBOMs>(session))
                {
                    // Selects this detail's BOM lines at the form's level. The bool subLevel
                    // renders as "True" or "False" in the criteria string.
                    quoteBomLines.CriteriaString =
                        $"Quote_Detail_ID = {detailID} AND Sub_Level = '{subLevel.ToString()}'";
                    foreach (tblQuoteEstimationBOMs BOM in quoteBomLines)
                    {
                        tblProductsBOMs productBOM = new tblProductsBOMs
                        {
                            Product_ID = txtPartNo.Text + "+" + txtIssueLevel.Text,
                            Component = BOM.Component,
                            Component_Length = BOM.Component_Length,
                            UOM_Length = BOM.UOM_Length,
                            Req_Product_Code = BOM.Req_Product_Code,
                            Req_Product_Description = BOM.Req_Product_Description,
                            Req_Product_Qty = BOM.Req_Product_Qty,
                            UOM = BOM.UOM,
                            Type = BOM.Type,
                            Notes = BOM.Notes,
                            External_Notes = BOM.External_Notes,
                            Routing_Stage = BOM.Routing_Stage,
                            Set_Batch_Cost = BOM.Set_Batch_Cost,
                            Cost_Price = BOM.Cost_Price,
                            Carriage_Price = BOM.Carriage_Price,
                            Percent_Mark_Up = BOM.Percent_Mark_Up,
                            RM_Cost = BOM.RM_Cost,
                            MFR_Order_Qty = BOM.MFR_Order_Qty,
                            Work_Center_ID = BOM.Work_Center_ID,
                            C_of_C = BOM.C_of_C,
                            C_of_A = BOM.C_of_A,
                            C_of_CMP = BOM.C_of_C_MP,
                            Testing = BOM.Testing,
                            Supplier_ID = BOM.Supplier_ID,
                            PE_ID = BOM.PE_ID,
                            PE_IN = BOM.PE_IN,
                            Issue_Level = BOM.Issue_Level,
                            Alternative = BOM.Alternative,
                            Eco_Qty_Low = BOM.Eco_Qty_Low,
                            Eco_Qty_High = BOM.Eco_Qty_High,
                            Days = BOM.Days,
                            Nominal_ID = BOM.Nominal_ID,
                            Supplier_Part_No = BOM.Supplier_Part_No
                        };
                        productBOM.Save();
                        //Update Sub Product Routings
                        if (BOM.Work_Center_ID == "MFR")
                        {
                            // Each MFR line raises its own Yes/No prompt during the BOM loop, so
                            // sub products are handled before this product's operations are
                            // copied.
                            updateSubProductRouting(BOM, masterRouting);
                        }
                    }
                }

                //Copy Operations to product
                using (XPCollection<tblQuoteEstimationRoutings> quoteRoutingLines =
                       new XPCollection<tblQuoteEstimationRoutings>(session))
                {
                    // Uses the same detail and level filter as the BOM copy, so the operations and
                    // the BOM come from the same estimate line.
                    quoteRoutingLines.CriteriaString =
                        $"Quote_Detail_ID = {detailID} AND Sub_Level = '{subLevel.ToString()}'";
                    foreach (tblQuoteEstimationRoutings Routing in quoteRoutingLines)
                    {
                        tblProductRoutings productRouting = new tblProductRoutings
                        {
                            Product_ID = $"{txtPartNo.Text}+{txtIssueLevel.Text}",
                            Stage = Routing.Stage,
                            Description = Routing.Description,
                            Notes = Routing.Notes,
                            Bundle_Time = Routing.Bundle_Time,
                            Prog_Minutes = Routing.Prog_Minutes,
                            Set_Minutes = Routing.Set_Minutes,
                            Run_Minutes = Routing.Run_Minutes,
                            Work_Center_ID = Routing.Work_Center_ID,
                            Hourly_Rate = Routing.Hourly_Rate,
                            Piece_Work = Routing.Piece_Work,
                            Use_Routing = Routing.Use_Routing,
                            Tool_No = Routing.Tool_No,
                            Prog_No = Routing.Prog_No,
                            Alternative = Routing.Alternative,
                            Eco_Qty_Low = Routing.Eco_Qty_Low,
                            Eco_Qty_High = Routing.Eco_Qty_High,
                            Run_As_Second_MC = Routing.Run_As_Second_MC
                        };
                        productRouting.Save();
                    }
                }

                // Called only after both copies have run, so the updated date follows the finished
                // update.
                CommonStockCode.UpdateProductRoutingDateUpdated($"{txtPartNo.Text}+{txtIssueLevel.Text}");
                MessageBox.Show("Product Routing Updated!");
            }
        }

        /// <summary>
        /// Pushes the sub-level routing of one MFR BOM line to the product named by its required
        /// code and issue level, then recurses into that line's own MFR lines. The user is asked
        /// first at every level. Answering No skips this product and every product below it on that
        /// branch.
        /// </summary>
        private void updateSubProductRouting(tblQuoteEstimationBOMs bom, bool masterRouting)
        {
            // This prompt appears once for each MFR line reached, so a BOM several levels deep
            // asks once per line at each level.
            if (MessageBox.Show(
                    $"Update Sub Product Routing for Product {bom.Req_Product_Code} Iss. {bom.Issue_Level} with this Routing?",
                    "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                //DELETE Product Routings
                //DELETE Product BOM
                Session.DefaultSession.ExecuteNonQuery(
                    $"DELETE FROM tblProductRoutings WHERE Product_ID ='{escapeSql(bom.Req_Product_Code)}+{escapeSql(bom.Issue_Level)}'");
                Session.DefaultSession.ExecuteNonQuery(
                    $"DELETE FROM tblProductsBOMs WHERE Product_ID ='{escapeSql(bom.Req_Product_Code)}+{escapeSql(bom.Issue_Level)}'");
                Session session = new Session();
                session.ConnectionString = XpoDefault.ConnectionString;
                // The second argument makes the lookup read from the database instead of returning
                // a cached object.
                tblProducts product =
                    session.GetObjectByKey<tblProducts>($"{bom.Req_Product_Code}+{bom.Issue_Level}", true);
                // A missing sub product is created here with masterRouting as its Master_Routing.
                // An existing product keeps its flags; only its routing and BOM rows are replaced.
                if (product == null)
                {
                    product = new tblProducts
                    {
                        Product_Key = $"{bom.Req_Product_Code}+{bom.Issue_Level}",
                        Product_Code = bom.Req_Product_Code,
                        Issue_Level = bom.Issue_Level,
                        Full_Description = bom.Req_Product_Description,
                        Internal_Manufacture = true,
                        Master_Routing = masterRouting,
                        Copied_From = "QED - " + detailID,
                        Notes = "Added automaticalled from Estimate MRF line as not in DB.",
                        Purchase_Nominal_Code = bom.Nominal_ID
                    };
                    product.Save();
                }

                using (XPCollection<tblQuoteEstimationBOMs> quoteBomLines = new XPCollection<tblQuoteEstimationBOMs>(session))
                {
                    // Sub-level rows of an MFR line are stored with that line's BOM_ID as their
                    // Quote_Detail_ID and Sub_Level true; for example, the line with BOM_ID 77
                    // owns the rows whose Quote_Detail_ID is 77.
                    quoteBomLines.CriteriaString = $"Quote_Detail_ID = {bom.BOM_ID} AND Sub_Level = 'true'";
                    foreach (tblQuoteEstimationBOMs BOM in quoteBomLines)
                    {
                        // Rows are keyed by product.Product_Key, the key just looked up or
                        // created. This copy assigns a smaller set of fields than the top-level
                        // copy, and the fields not assigned keep their defaults on the new rows.
                        tblProductsBOMs productBOM = new tblProductsBOMs
                        {
                            Product_ID = product.Product_Key,
                            Component = BOM.Component,
                            Req_Product_Code = BOM.Req_Product_Code,
                            Req_Product_Description = BOM.Req_Product_Description,
                            Req_Product_Qty = BOM.Req_Product_Qty,
                            UOM = BOM.UOM,
                            Type = BOM.Type,
                            Notes = BOM.Notes,
                            External_Notes = BOM.External_Notes,
                            Routing_Stage = BOM.Routing_Stage,
                            Set_Batch_Cost = BOM.Set_Batch_Cost,
                            Cost_Price = BOM.Cost_Price,
                            Carriage_Price = BOM.Carriage_Price,
                            Percent_Mark_Up = BOM.Percent_Mark_Up,
                            Work_Center_ID = BOM.Work_Center_ID,
                            C_of_C = BOM.C_of_C,
                            C_of_A = BOM.C_of_A,
                            Testing = BOM.Testing,
                            Supplier_ID = BOM.Supplier_ID,
                            PE_ID = BOM.PE_ID,
                            PE_IN = BOM.PE_IN,
                            Issue_Level = BOM.Issue_Level,
                            Alternative = BOM.Alternative,
                            Eco_Qty_Low = BOM.Eco_Qty_Low,
                            Eco_Qty_High = BOM.Eco_Qty_High,
                            Days = BOM.Days,
                            Nominal_ID = BOM.Nominal_ID
                        };
                        productBOM.Save();
                        //Update Sub Product Routings
                        if (BOM.Work_Center_ID == "MFR")
                        {
                            // Each nested MFR line goes one level deeper and passes on the same
                            // masterRouting answer.
                            updateSubProductRouting(BOM, masterRouting);
                        }
                    }
                }

                using (XPCollection<tblQuoteEstimationRoutings> quoteRoutingLines =
                       new XPCollection<tblQuoteEstimationRoutings>(session))
                {
                    // Uses the same BOM_ID and Sub_Level filter as the BOM copy above, so
                    // operations and components come from the same MFR line.
                    quoteRoutingLines.CriteriaString = $"Quote_Detail_ID = {bom.BOM_ID} AND Sub_Level = 'true'";
                    foreach (tblQuoteEstimationRoutings routing in quoteRoutingLines)
                    {
                        tblProductRoutings productRouting = new tblProductRoutings
                        {
                            Product_ID = product.Product_Key,
                            Stage = routing.Stage,
                            Description = routing.Description,
                            Notes = routing.Notes,
                            Bundle_Time = routing.Bundle_Time,
                            Prog_Minutes = routing.Prog_Minutes,
                            Set_Minutes = routing.Set_Minutes,
                            Run_Minutes = routing.Run_Minutes,
                            Work_Center_ID = routing.Work_Center_ID,
                            Hourly_Rate = routing.Hourly_Rate,
                            Piece_Work = routing.Piece_Work,
                            Use_Routing = routing.Use_Routing,
                            Tool_No = routing.Tool_No,
                            Prog_No = routing.Prog_No,
                            Alternative = routing.Alternative,
                            Eco_Qty_Low = routing.Eco_Qty_Low,
                            Eco_Qty_High = routing.Eco_Qty_High
                        };
                        productRouting.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Saves pending edits first so the import tool, which is given the form name, detail ID
        /// and level, works on stored data. The line is reloaded after the dialog closes so that
        /// imported rows appear.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            if (changesMade) saveRecord();
            var frm = new frmImport.frmImportTool(this.Name, detailID.ToString(), subLevel);
            frm.ShowDialog();
            loadQuoteDetail();
        }

        private void btnReselectRoutingSource_Click(object sender, EventArgs e)
        {
            lblLoading.Visible = true;
            // DoEvents lets the label paint before the blocking search dialog and copy work start.
            // The finally hides the label even when the copy throws.
            Application.DoEvents();

            try
            {
                reselectRoutingSource();
            }
            finally
            {
                lblLoading.Visible = false;
            }
        }

        /// <summary>
        /// Lets the user pick a routing source, copies it into the current line and passes the
        /// source to copyRoutingChanges. Whatever the dialog returns, the line is then reloaded and
        /// every combi row is recalculated and saved.
        /// </summary>
        private void reselectRoutingSource()
        {
            var frm = new NORNEREN.frmSearch.frmSearchPreviousEstimatesAndRoutings(
                quoteDetail.Product_Code, quoteDetail.Issue_Level, quoteDetail.Detail_ID.ToString());
            // Seeds the search text with a product_code: filter for this line's product.
            frm.SetInitialSearchText("product_code:" + quoteDetail.Product_Code);
            frm.ShowDialog();

            // When base price is chosen, no routing is copied; only the reload and recalculation
            // at the end run.
            if (!frm.useBasePrice)
            {
                // "Use Master Routing" button
                if (frm.useMaster)
                {
                    // Copies into the top level (lineIsSubLevel false) with isMaster true, using
                    // the dialog's product code and issue level as the key, for example "AB100+C".
                    copyProductRouting(frm.productCode + "+" + frm.issueLevel, quoteDetail.Detail_ID, false, true);
                    // For product sources the numeric source argument is 0 and the product key
                    // goes in the string argument. For estimate, sales order and production order
                    // sources it is the other way round.
                    NORNEREN.frmPlanning.frmProductionOrderRoutingChanges.copyRoutingChanges("Product", 0,
                        frm.detailID, "Quote Estimate", quoteDetail.Detail_ID, "");
                }
                else
                {
                    // If Create New pressed, detailID will be 0, otherwise returns the detailID of selected previous estimate/routing
                    if (!frm.createNew && frm.detailRoot != "" && frm.detailID != "0")
                    {
                        // detailRoot names the kind of record the chosen ID belongs to. The ID is
                        // converted to an int for estimates, sales orders and production orders,
                        // but for products it is the product key and is passed on as text.
                        if (frm.detailRoot == "Estimate")
                        {
                            copyQuoteRouting(Convert.ToInt32(frm.detailID), quoteDetail.Detail_ID, false);
                            NORNEREN.frmPlanning.frmProductionOrderRoutingChanges.copyRoutingChanges(
                                "Quote Estimate", Convert.ToInt32(frm.detailID), "", "Quote Estimate",
                                quoteDetail.Detail_ID, "");
                        }
                        else if (frm.detailRoot == "SalesOrder")
                        {
                            copySalesOrderRouting(Convert.ToInt32(frm.detailID), quoteDetail.Detail_ID, false);
                            NORNEREN.frmPlanning.frmProductionOrderRoutingChanges.copyRoutingChanges("Sales Order",
                                Convert.ToInt32(frm.detailID), "", "Quote Estimate", quoteDetail.Detail_ID, "");
                        }
                        else if (frm.detailRoot == "ProductionOrder")
                        {
                            copyProductionRouting(Convert.ToInt32(frm.detailID), quoteDetail.Detail_ID, false);
                            NORNEREN.frmPlanning.frmProductionOrderRoutingChanges.copyRoutingChanges(
                                "Production Order", Convert.ToInt32(frm.detailID), "", "Quote Estimate",
                                quoteDetail.Detail_ID, "");
                        }
                        else if (frm.detailRoot == "Product")
                        {
                            // isMaster comes from the dialog, so the line is flagged as copied
                            // from master only when the chosen product routing is the master.
                            copyProductRouting(frm.detailID, quoteDetail.Detail_ID, false, frm.routingIsMaster);
                            NORNEREN.frmPlanning.frmProductionOrderRoutingChanges.copyRoutingChanges("Products", 0,
                                frm.detailID, "Quote Estimate", quoteDetail.Detail_ID, "");
                        }
                    }
                }
            }

            // The reload comes first so that dtCombi holds the newly copied rows. Each row is
            // recalculated before it is saved so the stored values match, and the combined total
            // is computed last from the updated rows.
            loadQuoteDetail();
            //call calculations after changes to lines
            foreach (DataRow dr in dtCombi.Rows)
            {
                calcCombiTotals(dr);
                saveLineItem(dr, detailID);
            }

            calcCombindTotal();
        }

        /// <summary>
        /// Opens its own UnitOfWork on the default connection string, runs the copy with it,
        /// disposes it afterwards and returns the inner call's result.
        /// </summary>
        public static bool copyProductMasterRoutingForMFRSubRouting(string productID, int bom_id,
            HashSet<string> visitedProductIDs = null)
        {
            using (UnitOfWork uow = new UnitOfWork())
            {
                uow.ConnectionString = XpoDefault.ConnectionString;
                return copyProductMasterRoutingForMFRSubRouting(productID, bom_id, uow, visitedProductIDs);
            }
        }

        /// <summary>
        /// Pulls a product's master routing and BOM into the sub-level rows of one estimate BOM
        /// line, given by bom_id, and repeats this for each nested MFR line. It returns false and
        /// changes nothing when the product has no master routing or is already on the current
        /// path; otherwise it returns true after copying. The results of the nested calls are not
        /// checked.
        /// </summary>
        public static bool copyProductMasterRoutingForMFRSubRouting(string productID, int bom_id, UnitOfWork uow,
            HashSet<string> visitedProductIDs = null)
        {
            // The visited set holds the product keys on the path from the top line down to here.
            // A product key already on that path is reported and skipped, which stops an endless
            // loop when a product requires itself.
            visitedProductIDs = visitedProductIDs ?? new HashSet<string>();
            // Add returns false for a key already on the path. If A needs B and B needs A, the
            // path A, B meets A again and stops there. Two sibling lines that both need B are each
            // copied, because every sibling gets its own copy of the path.
            if (!visitedProductIDs.Add(productID))
            {
                MessageBox.Show(
                    $"Product {productID} is required by its own MFR sub-routing (a circular BOM reference). " +
                    "Its sub-routing was not copied.", "Circular BOM Reference",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Only products flagged Master_Routing count. For any other product, the line's
            // existing sub-level rows are left untouched.
            object masterCount = Session.DefaultSession.ExecuteScalar(
                $"SELECT COUNT(*) FROM tblProducts WHERE Master_Routing = 1 AND Product_Key ='{escapeSql(productID)}'");

            if (masterCount != null && (int)masterCount > 0)
            {
                //DELETE Quote Routings
                //DELETE Quote BOM
                uow.ExecuteNonQuery(
                    $"DELETE FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = {bom_id} AND Sub_Level = 1");
                // Both deletes clear the line's previous sub-level rows, which are stored under
                // the BOM line's ID, before the new copy is made.
                uow.ExecuteNonQuery(
                    $"DELETE FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = {bom_id} AND Sub_Level = 1");

                // MFR lines are collected rather than handled inside the loop, so recursion starts
                // only after this level has been committed.
                var nestedMFRBOMs = new List<tblQuoteEstimationBOMs>();
                //Copy BOM to Quote
                using (XPCollection<tblProductsBOMs> productBOMLines = new XPCollection<tblProductsBOMs>(uow))
                {
                    productBOMLines.CriteriaString = $"Product_ID = '{escapeSql(productID)}'";
                    foreach (tblProductsBOMs BOM in productBOMLines)
                    {
                        // Objects built on the uow are not saved one by one; CommitChanges below
                        // writes them together.
                        tblQuoteEstimationBOMs quoteBOM = new tblQuoteEstimationBOMs(uow)
                        {
                            Quote_Detail_ID = bom_id,
                            Sub_Level = true,
                            Other_Costs = BOM.Other_Costs,
                            Component = BOM.Component,
                            Req_Product_Code = BOM.Req_Product_Code,
                            Req_Product_Description = BOM.Req_Product_Description,
                            Req_Product_Qty = BOM.Req_Product_Qty,
                            UOM = BOM.UOM,
                            Type = BOM.Type,
                            Notes = BOM.Notes,
                            External_Notes = BOM.External_Notes,
                            Routing_Stage = BOM.Routing_Stage,
                            Set_Batch_Cost = BOM.Set_Batch_Cost,
                            Cost_Price = BOM.Cost_Price,
                            RM_Cost = BOM.RM_Cost,
                            MFR_Order_Qty = BOM.MFR_Order_Qty,
                            Carriage_Price = BOM.Carriage_Price,
                            Percent_Mark_Up = BOM.Percent_Mark_Up,
                            Work_Center_ID = BOM.Work_Center_ID,
                            C_of_C = BOM.C_of_C,
                            C_of_A = BOM.C_of_A,
                            Testing = BOM.Testing,
                            Supplier_ID = BOM.Supplier_ID,
                            PE_ID = BOM.PE_ID,
                            PE_IN = BOM.PE_IN,
                            Issue_Level = BOM.Issue_Level,
                            Alternative = BOM.Alternative,
                            Eco_Qty_Low = BOM.Eco_Qty_Low,
                            Eco_Qty_High = BOM.Eco_Qty_High,
                            Days = BOM.Days,
                            Nominal_ID = BOM.Nominal_ID
                        };

                        // Only lines at the MFR work centre are queued for a nested copy.
                        if (quoteBOM.Work_Center_ID == "MFR")
                        {
                            nestedMFRBOMs.Add(quoteBOM);
                        }
                    }
                }

                //Copy Operations to Quote
                using (XPCollection<tblProductRoutings> productRoutingLines = new XPCollection<tblProductRoutings>(uow))
                {
                    productRoutingLines.CriteriaString = $"Product_ID = '{escapeSql(productID)}'";
                    foreach (tblProductRoutings Routing in productRoutingLines)
                    {
                        tblQuoteEstimationRoutings quoteRouting = new tblQuoteEstimationRoutings(uow)
                        {
                            Quote_Detail_ID = bom_id,
                            Sub_Level = true,
                            Stage = Routing.Stage,
                            Description = Routing.Description,
                            Notes = Routing.Notes,
                            Bundle_Time = Routing.Bundle_Time,
                            Prog_Minutes = Routing.Prog_Minutes,
                            Set_Minutes = Routing.Set_Minutes,
                            Run_Minutes = Routing.Run_Minutes,
                            Work_Center_ID = Routing.Work_Center_ID,
                            Hourly_Rate = Routing.Hourly_Rate,
                            Piece_Work = Routing.Piece_Work,
                            Use_Routing = Routing.Use_Routing,
                            Tool_No = Routing.Tool_No,
                            Prog_No = Routing.Prog_No,
                            Alternative = Routing.Alternative,
                            Eco_Qty_Low = Routing.Eco_Qty_Low,
                            Eco_Qty_High = Routing.Eco_Qty_High,
                            Run_As_Second_MC = Routing.Run_As_Second_MC,
                            Requires_Inspection = Routing.Requires_Inspection
                        };
                    }
                }

                // The commit writes this level's rows before the nested calls take each new line's
                // BOM_ID and pass it down as the next level's Quote_Detail_ID.
                uow.CommitChanges();

                //copy routings for each nested MFR on the same uow
                foreach (tblQuoteEstimationBOMs q in nestedMFRBOMs)
                {
                    // The recursive calls share the same UnitOfWork, and each gets its own copy of
                    // the visited path.
                    copyProductMasterRoutingForMFRSubRouting($"{q.Req_Product_Code}+{q.Issue_Level}", q.BOM_ID,
                        uow, new HashSet<string>(visitedProductIDs));
                }

                // The BOM line itself is read through the default session and stamped with its
                // source, "PD-" plus the product key, and marked as copied from master.
                tblQuoteEstimationBOMs quote =
                    Session.DefaultSession.GetObjectByKey<tblQuoteEstimationBOMs>(bom_id);
                quote.Copied_From = "PD-" + productID;
                quote.Routing_Copied_From_Master = true;
                quote.Save();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Pulls a product's routing and BOM into estimate line detailID at the given level, asking
        /// first if rows already exist. Inside this method detailID is the parameter, which hides
        /// the form field of the same name, while subLevel and quoteDetail are still the form's
        /// fields.
        /// </summary>
        private void copyProductRouting(string productID, int detailID, bool lineIsSubLevel, bool isMaster)
        {
            bool doCopy = true;
            int existingOpCount = 0, existingBomCount = 0;
            // If either count query throws, the error is swallowed and the counts stay zero, so
            // the copy goes ahead without asking.
            try
            {
                existingOpCount = (int)Session.DefaultSession.ExecuteScalar(
                    $"SELECT Count(*) FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = {detailID} AND Sub_Level = '{lineIsSubLevel}'");
                existingBomCount = (int)Session.DefaultSession.ExecuteScalar(
                    $"SELECT Count(*) FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = {detailID} AND Sub_Level = '{lineIsSubLevel}'");
            }
            catch
            {
            }

            // Existing operations or BOM lines raise a replace prompt, and No leaves the line
            // unchanged. An empty line is overwritten without asking.
            if (existingOpCount > 0 || existingBomCount > 0)
            {
                if (MessageBox.Show("Replace existing routing with product default routing?", "Replace Routing?",
                        MessageBoxButtons.YesNo) == DialogResult.No) doCopy = false;
            }

            if (doCopy)
            {
                Session session = new Session();
                session.ConnectionString = XpoDefault.ConnectionString;
                //DELETE Quote Routings
                //DELETE Quote BOM
                session.ExecuteNonQuery(
                    $"DELETE FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = {detailID} AND Sub_Level = '{lineIsSubLevel}'");
                // Both deletes compare Sub_Level with the bool parameter rendered as 'True' or
                // 'False', matching the level the copied rows are given below.
                session.ExecuteNonQuery(
                    $"DELETE FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = {detailID} AND Sub_Level = '{lineIsSubLevel}'");

                //Copy BOM to Quote
                using (XPCollection<tblProductsBOMs> productBOMLines = new XPCollection<tblProductsBOMs>(session))
                {
                    productBOMLines.CriteriaString = $"Product_ID = '{escapeSql(productID)}'";
                    foreach (tblProductsBOMs BOM in productBOMLines)
                    {
                        tblQuoteEstimationBOMs quoteBOM = new tblQuoteEstimationBOMs
                        {
                            Quote_Detail_ID = detailID,
                            Sub_Level = lineIsSubLevel,
                            Other_Costs = BOM.Other_Costs,
                            Component = BOM.Component,
                            Component_Length = BOM.Component_Length,
                            UOM_Length = BOM.UOM_Length,
                            Req_Product_Code = BOM.Req_Product_Code,
                            Req_Product_Description = BOM.Req_Product_Description,
                            Req_Product_Qty = BOM.Req_Product_Qty,
                            UOM = BOM.UOM,
                            Type = BOM.Type,
                            Notes = BOM.Notes,
                            External_Notes = BOM.External_Notes,
                            Routing_Stage = BOM.Routing_Stage,
                            Set_Batch_Cost = BOM.Set_Batch_Cost,
                            Cost_Price = BOM.Cost_Price,
                            RM_Cost = BOM.RM_Cost,
                            MFR_Order_Qty = BOM.MFR_Order_Qty,
                            Carriage_Price = BOM.Carriage_Price,
                            Percent_Mark_Up = BOM.Percent_Mark_Up,
                            Work_Center_ID = BOM.Work_Center_ID,
                            C_of_C = BOM.C_of_C,
                            C_of_A = BOM.C_of_A,
                            C_of_C_MP = BOM.C_of_CMP,
                            Testing = BOM.Testing,
                            Supplier_ID = BOM.Supplier_ID,
                            PE_ID = BOM.PE_ID,
                            PE_IN = BOM.PE_IN,
                            Issue_Level = BOM.Issue_Level,
                            Alternative = BOM.Alternative,
                            Eco_Qty_Low = BOM.Eco_Qty_Low,
                            Eco_Qty_High = BOM.Eco_Qty_High,
                            Days = BOM.Days,
                            Nominal_ID = BOM.Nominal_ID
                        };
                        // Saved at once so the new line has a BOM_ID before an MFR line passes
                        // that ID down as its sub-level Quote_Detail_ID.
                        quoteBOM.Save();

                        //Update Sub Product Routings
                        if (quoteBOM.Work_Center_ID == "MFR")
                        {
                            // Runs with its own UnitOfWork. If the sub product has no master
                            // routing, the call returns false and this BOM line gets no sub-level
                            // rows from it.
                            copyProductMasterRoutingForMFRSubRouting(
                                $"{quoteBOM.Req_Product_Code}+{quoteBOM.Issue_Level}", quoteBOM.BOM_ID);
                        }
                    }
                }

                //Copy Operations to Quote
                using (XPCollection<tblProductRoutings> productRoutingLines =
                       new XPCollection<tblProductRoutings>(session))
                {
                    productRoutingLines.CriteriaString = $"Product_ID = '{escapeSql(productID)}'";
                    foreach (tblProductRoutings Routing in productRoutingLines)
                    {
                        tblQuoteEstimationRoutings quoteRouting = new tblQuoteEstimationRoutings
                        {
                            Quote_Detail_ID = detailID,
                            Sub_Level = lineIsSubLevel,
                            Stage = Routing.Stage,
                            Description = Routing.Description,
                            Notes = Routing.Notes,
                            Bundle_Time = Routing.Bundle_Time,
                            Prog_Minutes = Routing.Prog_Minutes,
                            Set_Minutes = Routing.Set_Minutes,
                            Run_Minutes = Routing.Run_Minutes,
                            Work_Center_ID = Routing.Work_Center_ID,
                            Hourly_Rate = Routing.Hourly_Rate,
                            Piece_Work = Routing.Piece_Work,
                            Use_Routing = Routing.Use_Routing,
                            Tool_No = Routing.Tool_No,
                            Prog_No = Routing.Prog_No,
                            Alternative = Routing.Alternative,
                            Eco_Qty_Low = Routing.Eco_Qty_Low,
                            Eco_Qty_High = Routing.Eco_Qty_High,
                            Run_As_Second_MC = Routing.Run_As_Second_MC,
                            Requires_Inspection = Routing.Requires_Inspection
                        };
                        quoteRouting.Save();
                    }
                }

                //Update Quote Detail
                if (lineIsSubLevel == false)
                {
                    // Only a top-level copy sets the quote detail's status to 'RA'.
                    session.ExecuteNonQuery($"UPDATE tblQuoteDetails SET status = 'RA' WHERE Detail_ID = {detailID}");
                }

                // This branch follows the form's subLevel field, not lineIsSubLevel. On a
                // top-level form the quote detail is stamped with the source; otherwise the BOM
                // line whose BOM_ID equals detailID is stamped.
                if (subLevel == false)
                {
                    quoteDetail.Copied_From = "PD-" + productID;
                    quoteDetail.Routing_Copied_From_Master = isMaster;
                    quoteDetail.Save();
                }
                else
                {
                    tblQuoteEstimationBOMs quote =
                        Session.DefaultSession.GetObjectByKey<tblQuoteEstimationBOMs>(detailID);
                    quote.Copied_From = "PD-" + productID;
                    quote.Routing_Copied_From_Master = isMaster;
                    quote.Save();
                }
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example,
        /// AB'1 becomes AB''1. A null value stays null, which string interpolation renders as empty
        /// text.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value?.Replace("'", "''");
        }
    }
}
