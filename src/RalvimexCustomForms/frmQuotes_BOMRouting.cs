/*
 * Copies routing and BOM rows into a quote line's estimation tables from one of four sources: a
 * product's master routing, a production order, another quote line, or a sales order line. Each
 * copy method counts the rows already attached to the quote detail, asks before replacing them
 * when any exist, deletes them, then rebuilds the BOMs and routings from the source. Each method
 * also marks the quote detail 'RA' in tblQuoteDetails, and in the passed DataRow when the source
 * has rows. The product path builds everything in one UnitOfWork committed at the end, then hands
 * MFR BOMs to frmEstimate for their sub-routings. The other paths call Save on each new object as
 * it is built. Quote-to-quote copies follow MFR BOMs down through copyQuoteSubLevelMFR
 * recursively, and the production and quote paths can also fill an empty line description from the
 * source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Database_Objects;
using System.Windows.Forms;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmQuotes : Form
    {
        /// <summary>
        /// Wraps the product copy so lblBuildingRouting shows for its whole run. DoEvents lets the
        /// form repaint the label before the blocking database work starts. The finally block hides
        /// the label again when the copy throws and also when the user declines the replace prompt.
        /// </summary>
        private void copyProductRouting(string productID, int detailID, DataRow row, bool supressMessage, bool isMaster)
        {
            lblBuildingRouting.Visible = true;
            Application.DoEvents();
            try
            {
                copyProductRoutingCore(productID, detailID, row, supressMessage, isMaster);
            }
            finally
            {
                lblBuildingRouting.Visible = false;
            }
        }

        /// <summary>
        /// Replaces the quote detail's estimation BOMs and routings with the product's master ones.
        /// supressMessage only skips the replace prompt; the information box still appears whenever
        /// the copy goes ahead. isMaster is stored on tblQuoteDetails as its bool text, "True" or
        /// "False".
        /// </summary>
        private void copyProductRoutingCore(string productID, int detailID, DataRow row, bool supressMessage, bool isMaster)
        {
            bool doCopy = true;
            int routingCount = 0;
            int bomCount = 0;
            // If either count query throws, the empty catch leaves the counts at zero, so no
            // prompt appears and the copy proceeds as if the detail had no rows.
            try
            {
                routingCount = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = " + detailID.ToString());
                bomCount = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = " + detailID.ToString());
            }
            catch { }

            if (!supressMessage)
            {
                // Any existing row in either table triggers the prompt; answering No skips the
                // whole copy and leaves the existing rows untouched.
                if (routingCount > 0 || bomCount > 0)
                    if (MessageBox.Show("Replace existing routing with product default routing?", "Replace Routing?", MessageBoxButtons.YesNo) == DialogResult.No)
                        doCopy = false;
            }

            if (doCopy)
            {
                // Shown only once the copy is confirmed, and it blocks until dismissed.
                MessageBox.Show("Routing is being copied from the Product master routing... Prices will be updated.");

                // Objects created below are bound to this UnitOfWork and are not written until
                // CommitChanges, so the BOM and routing inserts are sent together.
                using (var unitOfWork = new UnitOfWork())
                {
                    unitOfWork.ConnectionString = XpoDefault.ConnectionString;

                    // Clear existing
                    unitOfWork.ExecuteNonQuery("DELETE FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = " + detailID.ToString());
                    // Both deletes are issued as direct SQL at this point, ahead of the object
                    // inserts that wait for CommitChanges.
                    unitOfWork.ExecuteNonQuery("DELETE FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = " + detailID.ToString());

                    // The criteria uses a parameter placeholder, so productID is passed as a value
                    // rather than spliced into the query text.
                    var boms = new XPCollection<tblProductsBOMs>(unitOfWork) { Criteria = CriteriaOperator.Parse("Product_ID = ?", productID) };

                    // Build at the end to alll the price update
                    var mfrBoms = new List<tblQuoteEstimationBOMs>();

                    using (boms)
                    {
                        boms.Load();
                        // "MR" marks the row when the product has any BOM; the routing step below
                        // overwrites it with "RA" if routings also exist, so a product with both
                        // ends as "RA".
                        if (boms.Count > 0)
                            row["status"] = "MR";

                        foreach (var bom in boms)
                        {
                            // Each new BOM is created in the same unitOfWork. C_of_C_MP is read
                            // from the source's C_of_CMP, and Nominal_ID is copied here but not by
                            // the other copy methods.
                            tblQuoteEstimationBOMs newBOM = new tblQuoteEstimationBOMs(unitOfWork);
                            newBOM.Quote_Detail_ID = detailID;
                            newBOM.Component = bom.Component;
                            newBOM.Req_Product_Code = bom.Req_Product_Code;
                            newBOM.Req_Product_Description = bom.Req_Product_Description;
                            newBOM.Req_Product_Qty = bom.Req_Product_Qty;
                            newBOM.UOM = bom.UOM;
                            newBOM.Type = bom.Type;
                            newBOM.Notes = bom.Notes;
                            newBOM.External_Notes = bom.External_Notes;
                            newBOM.Routing_Stage = bom.Routing_Stage;
                            newBOM.Set_Batch_Cost = bom.Set_Batch_Cost;
                            newBOM.Cost_Price = bom.Cost_Price;
                            newBOM.Carriage_Price = bom.Carriage_Price;
                            newBOM.RM_Cost = bom.RM_Cost;
                            newBOM.MFR_Order_Qty = bom.MFR_Order_Qty;
                            newBOM.Percent_Mark_Up = bom.Percent_Mark_Up;
                            newBOM.Work_Center_ID = bom.Work_Center_ID;
                            newBOM.C_of_C = bom.C_of_C;
                            newBOM.C_of_A = bom.C_of_A;
                            newBOM.C_of_C_MP = bom.C_of_CMP;
                            newBOM.Testing = bom.Testing;
                            newBOM.Supplier_ID = bom.Supplier_ID;
                            newBOM.PE_ID = bom.PE_ID;
                            newBOM.PE_IN = bom.PE_IN;
                            newBOM.Issue_Level = bom.Issue_Level;
                            newBOM.Alternative = bom.Alternative;
                            newBOM.Eco_Qty_Low = bom.Eco_Qty_Low;
                            newBOM.Eco_Qty_High = bom.Eco_Qty_High;
                            newBOM.Nominal_ID = bom.Nominal_ID;
                            newBOM.UOM_Length = bom.UOM_Length;
                            newBOM.Component_Length = bom.Component_Length;
                            // MFR BOMs are only collected here; their sub-routing copy runs after
                            // CommitChanges below.
                            if (newBOM.Work_Center_ID == "MFR")
                                mfrBoms.Add(newBOM);
                        }
                    }

                    var routings = new XPCollection<tblProductRoutings>(unitOfWork) { Criteria = CriteriaOperator.Parse("Product_ID = ?", productID) };
                    using (routings)
                    {
                        routings.Load();
                        if (routings.Count > 0)
                            row["status"] = "RA";
                        foreach (var routing in routings)
                        {
                            // Routings also go into the unitOfWork. Requires_Inspection is carried
                            // only in this product path, not in the production, quote, sales order
                            // or sub-level copies.
                            new tblQuoteEstimationRoutings(unitOfWork)
                            {
                                Quote_Detail_ID = detailID,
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
                                Eco_Qty_High = routing.Eco_Qty_High,
                                Requires_Inspection = routing.Requires_Inspection
                            };
                        }
                    }

                    // Writes all new BOMs and routings in one step; the MFR loop below runs after
                    // this so each collected BOM has been committed.
                    unitOfWork.CommitChanges();
                    // The product key is the code plus "+" plus the issue level, so
                    // Req_Product_Code "A100" with Issue_Level "2" gives "A100+2". The new BOM_ID,
                    // the same unitOfWork and null are passed along with it.
                    foreach (var mfrBom in mfrBoms)
                    {
                        frmEstimate.copyProductMasterRoutingForMFRSubRouting(mfrBom.Req_Product_Code + "+" + mfrBom.Issue_Level, mfrBom.BOM_ID, unitOfWork, null);
                    }
                    // Single quotes are doubled so the ID can sit inside the quoted SQL literal:
                    // "AB'12" becomes "AB''12". A null productID stays null and concatenates as
                    // empty text, giving 'PD-'.
                    string safeProductID = productID == null ? null : productID.Replace("'", "''");
                    // The database status becomes 'RA' even when the product had no BOMs or
                    // routings. Copied_From records the source as PD- followed by the product ID,
                    // for example PD-AB12.
                    unitOfWork.ExecuteNonQuery("UPDATE tblQuoteDetails SET status = 'RA', Copied_From = 'PD-" + safeProductID + "', Routing_Copied_From_Master = '" + isMaster.ToString() + "' WHERE Detail_ID = " + detailID.ToString());

                    // Update grid
                    gridView1.SetFocusedRowCellValue(Status, "RA");
                }

            }
        }

        /// <summary>
        /// Replaces the quote detail's estimation rows with those of production order
        /// originatingID. Unlike the product path, the information box appears before the existence
        /// check, and there is no flag to skip the replace prompt.
        /// </summary>
        private void copyProductionRouting(int originatingID, int detailID, DataRow row)
        {
            MessageBox.Show("Routing is being copied from the a Production routing...");

            bool doCopy = true;
            int routingCount = 0;
            int bomCount = 0;
            try
            {
                routingCount = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = " + detailID.ToString());
                bomCount = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = " + detailID.ToString());
            }
            catch { }

            if (routingCount > 0 || bomCount > 0)
                if (MessageBox.Show("Replace existing routing with product default routing?", "Replace Routing?", MessageBoxButtons.YesNo) == DialogResult.No)
                    doCopy = false;

            if (doCopy)
            {
                // A new Session is created for the deletes, queries and lookups. The copied
                // objects below are built with parameterless constructors and each has Save called
                // as it is built, with no later commit step.
                Session session = new Session();
                session.ConnectionString = XpoDefault.ConnectionString;

                // Clear existing
                session.ExecuteNonQuery("DELETE FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = " + detailID.ToString());
                // Both deletes run before any source row is read, so the detail is emptied even if
                // the source turns out to have no rows.
                session.ExecuteNonQuery("DELETE FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = " + detailID.ToString());

                // Source rows are those whose PRO_ID equals originatingID.
                var boms = new XPCollection<tblProductionOrderRoutingBOMs>(session) { CriteriaString = "PRO_ID = '" + originatingID.ToString() + "'" };

                using (boms)
                {
                    boms.Load();
                    // Both the BOM and the routing loop set "RA", so the row is marked when either
                    // source has rows and left unchanged when neither does.
                    if (boms.Count > 0)
                        row["status"] = "RA";
                    foreach (var bom in boms)
                    {
                        // The field list matches the product BOM copy except for C_of_C_MP and
                        // Nominal_ID.
                        new tblQuoteEstimationBOMs() { Quote_Detail_ID = detailID, Component = bom.Component, Req_Product_Code = bom.Req_Product_Code, Req_Product_Description = bom.Req_Product_Description, Req_Product_Qty = bom.Req_Product_Qty, UOM = bom.UOM, Type = bom.Type, Notes = bom.Notes, External_Notes = bom.External_Notes, Routing_Stage = bom.Routing_Stage, Set_Batch_Cost = bom.Set_Batch_Cost, Cost_Price = bom.Cost_Price, Carriage_Price = bom.Carriage_Price, RM_Cost = bom.RM_Cost, MFR_Order_Qty = bom.MFR_Order_Qty, Percent_Mark_Up = bom.Percent_Mark_Up, Work_Center_ID = bom.Work_Center_ID, C_of_C = bom.C_of_C, C_of_A = bom.C_of_A, Testing = bom.Testing, Supplier_ID = bom.Supplier_ID, PE_ID = bom.PE_ID, PE_IN = bom.PE_IN, Issue_Level = bom.Issue_Level, Alternative = bom.Alternative, Eco_Qty_Low = bom.Eco_Qty_Low, Eco_Qty_High = bom.Eco_Qty_High, UOM_Length = bom.UOM_Length, Component_Length = bom.Component_Length }.Save();
                    }
                }

                var routings = new XPCollection<tblProductionOrderRoutingRoutings>(session) { CriteriaString = "PRO_ID = '" + originatingID.ToString() + "'" };
                using (routings)
                {
                    routings.Load();
                    if (routings.Count > 0)
                        row["status"] = "RA";
                    foreach (var routing in routings)
                    {
                        new tblQuoteEstimationRoutings() { Quote_Detail_ID = detailID, Stage = routing.Stage, Description = routing.Description, Notes = routing.Notes, Bundle_Time = routing.Bundle_Time, Prog_Minutes = routing.Prog_Minutes, Set_Minutes = routing.Set_Minutes, Run_Minutes = routing.Run_Minutes, Work_Center_ID = routing.Work_Center_ID, Hourly_Rate = routing.Hourly_Rate, Piece_Work = routing.Piece_Work, Use_Routing = routing.Use_Routing, Tool_No = routing.Tool_No, Prog_No = routing.Prog_No, Alternative = routing.Alternative, Eco_Qty_Low = routing.Eco_Qty_Low, Eco_Qty_High = routing.Eco_Qty_High }.Save();
                    }
                }

                //If no description then add from product orderheader
                if (row["itemsDescription"].ToString() == "")
                {
                    // The first production order header's SO_Detail_ID is looked up; a null or
                    // DBNull result skips the sales order step.
                    var soDID = session.ExecuteScalar("SELECT TOP 1 SO_Detail_ID FROM tblProductionOrderHeaders WHERE PRO_ID = " + originatingID.ToString());
                    if (soDID != null && !(soDID is DBNull))
                    {
                        // The scalar is cast to int for the key lookup, so SO_Detail_ID has to
                        // come back as an int value.
                        tblSalesOrderDetails sod = session.GetObjectByKey<tblSalesOrderDetails>((int)soDID);
                        if (sod != null)
                        {
                            row["itemsDescription"] = sod.Description;
                            row["itemsDiscount"] = sod.Discount;
                            row["itemsUnitPrice"] = sod.Unit_Price;
                            row["itemsBasePrice"] = sod.Base_Price;
                            row["itemsIssueLevel"] = sod.Issue_Level;
                            // saveLineItem persists the description, discount, prices and issue
                            // level just placed on the row.
                            saveLineItem(row);
                        }
                    }

                    // The header is then read by originatingID. A non-empty
                    // Non_Productive_Description overrides the description and issue level taken
                    // from the sales order, and saveLineItem runs a second time.
                    tblProductionOrderHeaders pro = session.GetObjectByKey<tblProductionOrderHeaders>(originatingID);
                    if (pro.Non_Productive_Description != "")
                    {
                        row["itemsDescription"] = pro.Non_Productive_Description;
                        row["itemsIssueLevel"] = pro.Issue_Level;
                        saveLineItem(row);
                    }
                }

                // The database status is set to 'RA' whether or not any rows were copied.
                session.ExecuteNonQuery("UPDATE tblQuoteDetails SET status = 'RA' WHERE Detail_ID = " + detailID.ToString());

                int id = 0;
                // The item ID is parsed from the row's itemsItemID text; if the text is not a
                // number, id stays 0 and key 0 is looked up.
                int.TryParse(row["itemsItemID"].ToString(), out id);
                // this.session is the form's own session, not the local one created above, so
                // Copied_From is saved through it, for example "PRO - 123" for production order
                // 123.
                tblQuoteDetails quoteD = this.session.GetObjectByKey<tblQuoteDetails>(id);
                quoteD.Copied_From = "PRO - " + originatingID.ToString();
                quoteD.Save();

            }
        }

        /// <summary>
        /// Copies estimation BOMs and routings from another quote detail, originatingID, onto
        /// detailID, including the MFR sub-levels beneath them. Its prompt asks about the selected
        /// routing rather than the product default.
        /// </summary>
        private void copyQuoteRouting(int originatingID, int detailID, DataRow row)
        {
            MessageBox.Show("Routing is being copied from a Quote routing...");

            bool doCopy = true;
            int routingCount = 0;
            int bomCount = 0;
            try
            {
                routingCount = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = " + detailID.ToString());
                bomCount = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = " + detailID.ToString());
            }
            catch { }

            if (routingCount > 0 || bomCount > 0)
                if (MessageBox.Show("Replace existing routing with selected routing?", "Replace Routing?", MessageBoxButtons.YesNo) == DialogResult.No)
                    doCopy = false;

            if (doCopy)
            {
                Session session = new Session();
                session.ConnectionString = XpoDefault.ConnectionString;

                // Clear existing
                session.ExecuteNonQuery("DELETE FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = " + detailID.ToString());
                session.ExecuteNonQuery("DELETE FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = " + detailID.ToString());

                // Source rows are the estimation BOMs whose Quote_Detail_ID equals originatingID.
                var boms = new XPCollection<tblQuoteEstimationBOMs>(session) { CriteriaString = "Quote_Detail_ID = '" + originatingID.ToString() + "'" };

                using (boms)
                {
                    boms.Load();
                    if (boms.Count > 0)
                        row["status"] = "RA";
                    foreach (var bom in boms)
                    {
                        tblQuoteEstimationBOMs newBOM = new tblQuoteEstimationBOMs();
                        newBOM.Quote_Detail_ID = detailID;
                        newBOM.Component = bom.Component;
                        newBOM.Req_Product_Code = bom.Req_Product_Code;
                        newBOM.Req_Product_Description = bom.Req_Product_Description;
                        newBOM.Req_Product_Qty = bom.Req_Product_Qty;
                        newBOM.UOM = bom.UOM;
                        newBOM.Type = bom.Type;
                        newBOM.Notes = bom.Notes;
                        newBOM.External_Notes = bom.External_Notes;
                        newBOM.Routing_Stage = bom.Routing_Stage;
                        newBOM.Set_Batch_Cost = bom.Set_Batch_Cost;
                        newBOM.Cost_Price = bom.Cost_Price;
                        newBOM.Carriage_Price = bom.Carriage_Price;
                        newBOM.RM_Cost = bom.RM_Cost;
                        newBOM.MFR_Order_Qty = bom.MFR_Order_Qty;
                        newBOM.Percent_Mark_Up = bom.Percent_Mark_Up;
                        newBOM.Work_Center_ID = bom.Work_Center_ID;
                        newBOM.C_of_C = bom.C_of_C;
                        newBOM.C_of_A = bom.C_of_A;
                        newBOM.Testing = bom.Testing;
                        newBOM.Supplier_ID = bom.Supplier_ID;
                        newBOM.PE_ID = bom.PE_ID;
                        newBOM.PE_IN = bom.PE_IN;
                        newBOM.Issue_Level = bom.Issue_Level;
                        newBOM.Alternative = bom.Alternative;
                        newBOM.Eco_Qty_Low = bom.Eco_Qty_Low;
                        newBOM.Eco_Qty_High = bom.Eco_Qty_High;
                        newBOM.UOM_Length = bom.UOM_Length;
                        newBOM.Component_Length = bom.Component_Length;
                        // Save runs before the MFR check so newBOM.BOM_ID is available to key the
                        // copied sub-level rows.
                        newBOM.Save();

                        // The source BOM_ID says where to read and the new BOM_ID where to write:
                        // source BOM 50 copied as BOM 71 moves the sub-level rows stored under 50
                        // across to 71.
                        if (newBOM.Work_Center_ID == "MFR")
                            copyQuoteSubLevelMFR(bom.BOM_ID, newBOM.BOM_ID);
                    }
                }

                // Top-level routings are copied only after every BOM and its sub-levels have been
                // saved.
                var routings = new XPCollection<tblQuoteEstimationRoutings>(session) { CriteriaString = "Quote_Detail_ID = '" + originatingID.ToString() + "'" };
                using (routings)
                {
                    routings.Load();
                    if (routings.Count > 0)
                        row["status"] = "RA";
                    foreach (var routing in routings)
                    {
                        new tblQuoteEstimationRoutings() { Quote_Detail_ID = detailID, Stage = routing.Stage, Description = routing.Description, Notes = routing.Notes, Bundle_Time = routing.Bundle_Time, Prog_Minutes = routing.Prog_Minutes, Set_Minutes = routing.Set_Minutes, Run_Minutes = routing.Run_Minutes, Work_Center_ID = routing.Work_Center_ID, Hourly_Rate = routing.Hourly_Rate, Piece_Work = routing.Piece_Work, Use_Routing = routing.Use_Routing, Tool_No = routing.Tool_No, Prog_No = routing.Prog_No, Alternative = routing.Alternative, Eco_Qty_Low = routing.Eco_Qty_Low, Eco_Qty_High = routing.Eco_Qty_High }.Save();
                    }
                }

                // An empty line description is filled from the source quote detail, along with its
                // discount, unit and base price and issue level, then saved through saveLineItem.
                if (row["itemsDescription"].ToString() == "")
                {
                    tblQuoteDetails sod = session.GetObjectByKey<tblQuoteDetails>(originatingID);
                    if (sod != null)
                    {
                        row["itemsDescription"] = sod.Description;
                        row["itemsDiscount"] = sod.Discount;
                        row["itemsUnitPrice"] = sod.Unit_Price;
                        row["itemsBasePrice"] = sod.Base_Price;
                        row["itemsIssueLevel"] = sod.Issue_Level;
                        saveLineItem(row);
                    }
                }

                int id = 0;
                int.TryParse(row["itemsItemID"].ToString(), out id);
                // Copied_From records the source quote detail, for example "QED - 42" for detail
                // 42.
                tblQuoteDetails quoteD = this.session.GetObjectByKey<tblQuoteDetails>(id);
                quoteD.Copied_From = "QED - " + originatingID.ToString();
                quoteD.Save();

                // Here the status update runs last, after Copied_From is saved.
                session.ExecuteNonQuery("UPDATE tblQuoteDetails SET status = 'RA' WHERE Detail_ID = " + detailID.ToString());

            }
        }

        /// <summary>
        /// Copies one sub-level of an MFR BOM. Rows in both estimation tables with Sub_Level = 1
        /// whose Quote_Detail_ID holds the source BOM_ID are duplicated under nBOM_ID, so in these
        /// rows that column carries a parent BOM's ID. Nothing is deleted first and no prompt is
        /// shown.
        /// </summary>
        private void copyQuoteSubLevelMFR(int detailID, int nBOM_ID)
        {
            Session session = new Session();
            session.ConnectionString = XpoDefault.ConnectionString;
            // The filter is Sub_Level = 1 at every depth, and the copied Sub_Level is kept as
            // read, so nested levels stay at 1 as well.
            var boms = new XPCollection<tblQuoteEstimationBOMs>(session) { CriteriaString = "Quote_Detail_ID = " + detailID.ToString() + " AND Sub_Level = 1" };

            using (boms)
            {
                boms.Load();
                foreach (var bom in boms)
                {
                    tblQuoteEstimationBOMs newBOM = new tblQuoteEstimationBOMs();
                    newBOM.Quote_Detail_ID = nBOM_ID;
                    newBOM.Sub_Level = bom.Sub_Level;
                    newBOM.Component = bom.Component;
                    newBOM.Req_Product_Code = bom.Req_Product_Code;
                    newBOM.Req_Product_Description = bom.Req_Product_Description;
                    newBOM.Req_Product_Qty = bom.Req_Product_Qty;
                    newBOM.UOM = bom.UOM;
                    newBOM.Type = bom.Type;
                    newBOM.Notes = bom.Notes;
                    newBOM.External_Notes = bom.External_Notes;
                    newBOM.Routing_Stage = bom.Routing_Stage;
                    newBOM.Set_Batch_Cost = bom.Set_Batch_Cost;
                    newBOM.Cost_Price = bom.Cost_Price;
                    newBOM.Carriage_Price = bom.Carriage_Price;
                    newBOM.RM_Cost = bom.RM_Cost;
                    newBOM.MFR_Order_Qty = bom.MFR_Order_Qty;
                    newBOM.Percent_Mark_Up = bom.Percent_Mark_Up;
                    newBOM.Work_Center_ID = bom.Work_Center_ID;
                    newBOM.C_of_C = bom.C_of_C;
                    newBOM.C_of_A = bom.C_of_A;
                    newBOM.Testing = bom.Testing;
                    newBOM.Supplier_ID = bom.Supplier_ID;
                    newBOM.PE_ID = bom.PE_ID;
                    newBOM.PE_IN = bom.PE_IN;
                    newBOM.Issue_Level = bom.Issue_Level;
                    newBOM.Alternative = bom.Alternative;
                    newBOM.Eco_Qty_Low = bom.Eco_Qty_Low;
                    newBOM.Eco_Qty_High = bom.Eco_Qty_High;
                    // Days is copied only in this sub-level copy; the top-level copy methods do
                    // not copy it.
                    newBOM.Days = bom.Days;
                    newBOM.UOM_Length = bom.UOM_Length;
                    newBOM.Component_Length = bom.Component_Length;
                    newBOM.Save();

                    // Recursion goes one level deeper for each nested MFR BOM and stops at a level
                    // with no MFR rows.
                    if (newBOM.Work_Center_ID == "MFR")
                        copyQuoteSubLevelMFR(bom.BOM_ID, newBOM.BOM_ID);
                }
            }

            // This level's routings are copied after all of its BOMs, including their deeper
            // levels, have been saved.
            var routings = new XPCollection<tblQuoteEstimationRoutings>(session) { CriteriaString = "Quote_Detail_ID = " + detailID.ToString() + " AND Sub_Level = 1" };
            using (routings)
            {
                routings.Load();
                foreach (var routing in routings)
                {
                    new tblQuoteEstimationRoutings() { Quote_Detail_ID = nBOM_ID, Sub_Level = routing.Sub_Level, Stage = routing.Stage, Description = routing.Description, Notes = routing.Notes, Bundle_Time = routing.Bundle_Time, Prog_Minutes = routing.Prog_Minutes, Set_Minutes = routing.Set_Minutes, Run_Minutes = routing.Run_Minutes, Work_Center_ID = routing.Work_Center_ID, Hourly_Rate = routing.Hourly_Rate, Piece_Work = routing.Piece_Work, Use_Routing = routing.Use_Routing, Tool_No = routing.Tool_No, Prog_No = routing.Prog_No, Alternative = routing.Alternative, Eco_Qty_Low = routing.Eco_Qty_Low, Eco_Qty_High = routing.Eco_Qty_High }.Save();
                }
            }
        }

        /// <summary>
        /// Copies from a sales order line's routing tables, selected by SO_Detail_ID. Unlike the
        /// production and quote paths, it neither fills an empty description nor records
        /// Copied_From.
        /// </summary>
        private void copySalesOrderRouting(int originatingID, int detailID, DataRow row)
        {
            MessageBox.Show("Routing is being copied from a Sales Order routing...");

            bool doCopy = true;
            int routingCount = 0;
            int bomCount = 0;
            try
            {
                routingCount = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = " + detailID.ToString());
                bomCount = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = " + detailID.ToString());
            }
            catch { }

            if (routingCount > 0 || bomCount > 0)
                if (MessageBox.Show("Replace existing routing with product default routing?", "Replace Routing?", MessageBoxButtons.YesNo) == DialogResult.No)
                    doCopy = false;

            if (doCopy)
            {
                Session session = new Session();
                session.ConnectionString = XpoDefault.ConnectionString;

                // Clear existing
                session.ExecuteNonQuery("DELETE FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = " + detailID.ToString());
                session.ExecuteNonQuery("DELETE FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = " + detailID.ToString());

                // Source rows are the sales order routing BOMs whose SO_Detail_ID equals
                // originatingID.
                var boms = new XPCollection<tblSalesOrderRoutingBOMs>(session) { CriteriaString = "SO_Detail_ID = '" + originatingID.ToString() + "'" };

                using (boms)
                {
                    boms.Load();
                    if (boms.Count > 0)
                        row["status"] = "RA";
                    foreach (var bom in boms)
                    {
                        new tblQuoteEstimationBOMs() { Quote_Detail_ID = detailID, Component = bom.Component, Req_Product_Code = bom.Req_Product_Code, Req_Product_Description = bom.Req_Product_Description, Req_Product_Qty = bom.Req_Product_Qty, UOM = bom.UOM, Type = bom.Type, Notes = bom.Notes, External_Notes = bom.External_Notes, Routing_Stage = bom.Routing_Stage, Set_Batch_Cost = bom.Set_Batch_Cost, Cost_Price = bom.Cost_Price, Carriage_Price = bom.Carriage_Price, Percent_Mark_Up = bom.Percent_Mark_Up, RM_Cost = bom.RM_Cost, MFR_Order_Qty = bom.MFR_Order_Qty, Work_Center_ID = bom.Work_Center_ID, C_of_C = bom.C_of_C, C_of_A = bom.C_of_A, Testing = bom.Testing, Supplier_ID = bom.Supplier_ID, PE_ID = bom.PE_ID, PE_IN = bom.PE_IN, Issue_Level = bom.Issue_Level, Alternative = bom.Alternative, Eco_Qty_Low = bom.Eco_Qty_Low, Eco_Qty_High = bom.Eco_Qty_High, UOM_Length = bom.UOM_Length, Component_Length = bom.Component_Length }.Save();
                    }
                }

                var routings = new XPCollection<tblSalesOrderRoutingRoutings>(session) { CriteriaString = "SO_Detail_ID = '" + originatingID.ToString() + "'" };
                using (routings)
                {
                    routings.Load();
                    if (routings.Count > 0)
                        row["status"] = "RA";
                    foreach (var routing in routings)
                    {
                        new tblQuoteEstimationRoutings() { Quote_Detail_ID = detailID, Stage = routing.Stage, Description = routing.Description, Notes = routing.Notes, Bundle_Time = routing.Bundle_Time, Prog_Minutes = routing.Prog_Minutes, Set_Minutes = routing.Set_Minutes, Run_Minutes = routing.Run_Minutes, Work_Center_ID = routing.Work_Center_ID, Hourly_Rate = routing.Hourly_Rate, Piece_Work = routing.Piece_Work, Use_Routing = routing.Use_Routing, Tool_No = routing.Tool_No, Prog_No = routing.Prog_No, Alternative = routing.Alternative, Eco_Qty_Low = routing.Eco_Qty_Low, Eco_Qty_High = routing.Eco_Qty_High }.Save();
                    }
                }

                // As in the other paths, the database status becomes 'RA' even when the sales
                // order line had no rows to copy.
                session.ExecuteNonQuery("UPDATE tblQuoteDetails SET status = 'RA' WHERE Detail_ID = " + detailID.ToString());
            }
        }
    }
}
