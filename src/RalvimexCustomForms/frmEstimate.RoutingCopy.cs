/*
 * Copies a bill of materials and routing into the quote-estimation tables, taking the rows from a
 * production order, from another quote line or from a sales order line. The target is either a
 * quote line or one sub-level under an MFR BOM row. Each copy method counts the target's existing
 * rows and asks before replacing them, deletes them with direct SQL, then builds new
 * tblQuoteEstimationBOMs and tblQuoteEstimationRoutings rows field by field and saves each one. A
 * sub-level row is tied to its owner by holding the owning BOM row's BOM_ID in Quote_Detail_ID,
 * which is how copyQuoteSubLevelMFR walks nested MFR rows depth first. After a copy, the form's
 * quoteDetail or the owning BOM row records the source in Copied_From, and the estimator lookup
 * and markup recalculation sit alongside.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Xpo;
using Database_Objects;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using NORNEREN.CommonCode;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmEstimate : Form
    {
        /// <summary>
        /// Replaces the estimation BOM and routing stored under detailID with the rows of
        /// production order originatingID. detailID becomes the new rows' Quote_Detail_ID; for
        /// sub-level rows that value is the owning BOM row's BOM_ID, as the lookup near the end
        /// shows. BOM rows are copied before routing rows, and an MFR BOM row gets its sub-routing
        /// as soon as it is saved. Nothing is deleted or written if the user declines the replace
        /// prompt.
        /// </summary>
        void copyProductionRouting(int originatingID, int detailID, bool lineIsSubLevel)
        {
            //copy the routing from the selected production order

            bool copyRouting = true;
            // Both counts start at zero, so if a count query throws, the swallowed exception
            // leaves them at zero, the prompt is skipped and the copy goes ahead without asking.
            int routingCount = 0;
            int bomCount = 0;

            try
            {
                //check to see if there is an existing routing and ask them if they want to replace it.
                routingCount = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = " + detailID.ToString() + " AND Sub_Level = '" + lineIsSubLevel.ToString() + "'");
                // The level flag goes into the SQL as the text True or False from bool.ToString,
                // so only rows on the same level as the target are counted; the DELETE statements
                // below use the same text form.
                bomCount = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = " + detailID.ToString() + " AND Sub_Level = '" + lineIsSubLevel.ToString() + "'");



            }
            catch { }

            // Rows in either table are enough to prompt, so a target holding only BOM rows, or
            // only routing rows, still asks before replacing.
            if (routingCount > 0 || bomCount > 0)
            {
                // Only an explicit No cancels; the dialog offers just Yes and No, so Yes carries
                // on to the delete and copy.
                if (MessageBox.Show("Replace existing routing with selected production order routing?", "Replace Routing?", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    copyRouting = false;
                }

            }


            if (copyRouting)
            {
                // A new Session opened on XpoDefault.ConnectionString carries the deletes and the
                // reads of the source rows for this copy.
                Session objSession = new DevExpress.Xpo.Session();
                objSession.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;


                //delete existing routing
                objSession.ExecuteNonQuery("DELETE FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = " + detailID.ToString() + " AND Sub_Level = '" + lineIsSubLevel.ToString() + "'");
                // Both tables are cleared before any insert, so copying from an order that has no
                // BOM or routing rows leaves the target empty rather than unchanged.
                objSession.ExecuteNonQuery("DELETE FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = " + detailID.ToString() + " AND Sub_Level = '" + lineIsSubLevel.ToString() + "'");
                // The production order header is read only for its Non_Productive_Description,
                // which becomes the quote line's description in the top-level branch below.
                tblProductionOrderHeaders header = objSession.GetObjectByKey<tblProductionOrderHeaders>(originatingID);
                
                XPCollection<tblProductionOrderRoutingBOMs> quoteRoutingBOMs = new XPCollection<tblProductionOrderRoutingBOMs>(objSession);
                // The PRO_ID criterion is built as quoted text from the integer, e.g. order 4521
                // gives PRO_ID = '4521'.
                quoteRoutingBOMs.CriteriaString = "PRO_ID = '" + originatingID.ToString() + "'";
                using (quoteRoutingBOMs)
                {

                    quoteRoutingBOMs.Load();

                    foreach (tblProductionOrderRoutingBOMs quoteRoutingBOM in quoteRoutingBOMs)
                    {

                        // Every column is copied by name, one assignment per column, so a column
                        // added to both tables comes across only once it is added to this list.
                        tblQuoteEstimationBOMs newBOM = new tblQuoteEstimationBOMs();

                        newBOM.Quote_Detail_ID = detailID;
                        newBOM.Sub_Level = lineIsSubLevel;
                        newBOM.Other_Costs = quoteRoutingBOM.Other_Costs;
                        newBOM.Component = quoteRoutingBOM.Component;
                        newBOM.Req_Product_Code = quoteRoutingBOM.Req_Product_Code;
                        newBOM.Req_Product_Description = quoteRoutingBOM.Req_Product_Description;
                        newBOM.Req_Product_Qty = quoteRoutingBOM.Req_Product_Qty;
                        newBOM.UOM = quoteRoutingBOM.UOM;
                        newBOM.Type = quoteRoutingBOM.Type;
                        newBOM.Notes = quoteRoutingBOM.Notes;
                        newBOM.External_Notes = quoteRoutingBOM.External_Notes;
                        newBOM.Routing_Stage = quoteRoutingBOM.Routing_Stage;
                        newBOM.Set_Batch_Cost = quoteRoutingBOM.Set_Batch_Cost;
                        newBOM.Cost_Price = quoteRoutingBOM.Cost_Price;
                        newBOM.RM_Cost = quoteRoutingBOM.RM_Cost;
                        newBOM.MFR_Order_Qty = quoteRoutingBOM.MFR_Order_Qty;
                        newBOM.Carriage_Price = quoteRoutingBOM.Carriage_Price;
                        newBOM.Percent_Mark_Up = quoteRoutingBOM.Percent_Mark_Up;
                        newBOM.Work_Center_ID = quoteRoutingBOM.Work_Center_ID;
                        newBOM.C_of_C = quoteRoutingBOM.C_of_C;
                        newBOM.C_of_A = quoteRoutingBOM.C_of_A;
                        newBOM.Testing = quoteRoutingBOM.Testing;
                        newBOM.Supplier_ID = quoteRoutingBOM.Supplier_ID;
                        newBOM.PE_ID = quoteRoutingBOM.PE_ID;
                        newBOM.PE_IN = quoteRoutingBOM.PE_IN;
                        newBOM.Issue_Level = quoteRoutingBOM.Issue_Level;
                        newBOM.Alternative = quoteRoutingBOM.Alternative;
                        newBOM.Eco_Qty_Low = quoteRoutingBOM.Eco_Qty_Low;
                        newBOM.Eco_Qty_High = quoteRoutingBOM.Eco_Qty_High;
                        newBOM.UOM_Length = quoteRoutingBOM.UOM_Length;
                        newBOM.Component_Length = quoteRoutingBOM.Component_Length;
                        newBOM.Nominal_ID = quoteRoutingBOM.Nominal_ID;
                        newBOM.Days = quoteRoutingBOM.Days;

                        // Save comes before the MFR check so that newBOM is stored and its BOM_ID
                        // can serve as the owner key passed on for the sub-routing.
                        newBOM.Save();

                        // For a row at work center MFR, the sub-routing is requested by product
                        // code and issue level joined with a plus sign, e.g. code P100 at issue B
                        // gives P100+B, with the new BOM_ID as owner and null as the third
                        // argument.
                        if (newBOM.Work_Center_ID == "MFR")
                        {
                            copyProductMasterRoutingForMFRSubRouting(newBOM.Req_Product_Code + "+" + newBOM.Issue_Level, newBOM.BOM_ID, null);
                        }

                    }
                }


                // Routing rows are read from the same production order with the same quoted PRO_ID
                // criterion, and are copied only after every BOM row has been saved.
                XPCollection<tblProductionOrderRoutingRoutings> quoteRoutingRoutings = new XPCollection<tblProductionOrderRoutingRoutings>(objSession);
                quoteRoutingRoutings.CriteriaString = "PRO_ID = '" + originatingID.ToString() + "'";

                using (quoteRoutingRoutings)
                {

                    quoteRoutingRoutings.Load();

                    foreach (tblProductionOrderRoutingRoutings quoteRoutingRouting in quoteRoutingRoutings)
                    {

                        // Stage, timings, rates and flags go across unchanged; only
                        // Quote_Detail_ID and Sub_Level are replaced, which is what attaches the
                        // copy to the target.
                        tblQuoteEstimationRoutings newRouting = new tblQuoteEstimationRoutings()
                        {
                            Quote_Detail_ID = detailID,
                            Sub_Level = lineIsSubLevel,
                            Stage = quoteRoutingRouting.Stage,
                            Description = quoteRoutingRouting.Description,
                            Notes = quoteRoutingRouting.Notes,
                            Bundle_Time = quoteRoutingRouting.Bundle_Time,
                            Prog_Minutes = quoteRoutingRouting.Prog_Minutes,
                            Set_Minutes = quoteRoutingRouting.Set_Minutes,
                            Run_Minutes = quoteRoutingRouting.Run_Minutes,
                            Work_Center_ID = quoteRoutingRouting.Work_Center_ID,
                            Hourly_Rate = quoteRoutingRouting.Hourly_Rate,
                            Piece_Work = quoteRoutingRouting.Piece_Work,
                            Use_Routing = quoteRoutingRouting.Use_Routing,
                            Tool_No = quoteRoutingRouting.Tool_No,
                            Prog_No = quoteRoutingRouting.Prog_No,
                            Alternative = quoteRoutingRouting.Alternative,
                            Eco_Qty_Low = quoteRoutingRouting.Eco_Qty_Low,
                            Eco_Qty_High = quoteRoutingRouting.Eco_Qty_High,
                            Run_As_Second_MC = quoteRoutingRouting.Run_As_Second_MC,
                            Requires_Inspection = quoteRoutingRouting.Requires_Inspection
                        };
                        newRouting.Save();

                    }
                }



                // When the form's subLevel is false the quote line itself is stamped; otherwise
                // the owning BOM row is looked up by detailID and stamped instead.
                if (!subLevel)
                {
                    // The status change is a direct SQL update on objSession, separate from the
                    // quoteDetail object that is saved just after it.
                    objSession.ExecuteNonQuery("UPDATE tblQuoteDetails SET status = 'RA' WHERE Detail_ID = " + detailID.ToString());
                    // The source is recorded as PRO- followed by the order ID, e.g. order 4521
                    // gives PRO-4521.
                    quoteDetail.Copied_From = "PRO-" + originatingID.ToString();
                    // The quote line's description is overwritten by the production order header's
                    // Non_Productive_Description.
                    quoteDetail.Description = header.Non_Productive_Description;
                    quoteDetail.Save();





                }
                else
                {
                    // Here detailID is used as a BOM_ID key, matching how sub-level rows name
                    // their owning BOM row through Quote_Detail_ID; if no such row exists, nothing
                    // is stamped and the text box is left alone.
                    tblQuoteEstimationBOMs bom = Session.DefaultSession.GetObjectByKey<tblQuoteEstimationBOMs>(detailID);
                    if (bom != null)
                    {

                        bom.Copied_From = "PRO-" + originatingID.ToString();
                        bom.Save();
                        // The stamp is mirrored into txtSubCopiedFrom on the form.
                        txtSubCopiedFrom.Text = bom.Copied_From;

                    }
                }




            }


        }

        /// <summary>
        /// Runs the same prompt, delete and copy sequence as the production order copy, but the
        /// source is another quote line's top-level estimation rows. Each source MFR BOM row has
        /// its sub-level copied by copyQuoteSubLevelMFR from the source BOM_ID to the new one.
        /// Nested levels therefore come across as they stand in the source quote, rather than being
        /// requested by product code and issue level as in the production order copy.
        /// </summary>
        void copyQuoteRouting(int originatingID, int detailID, bool lineIsSubLevel)
        {
            bool copyRouting = true;
            int routingCount = 0;
            int bomCount = 0;

            try
            {
                //check to see if there is an existing routing and ask them if they want to replace it.
                routingCount = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = " + detailID.ToString() + " AND Sub_Level = '" + lineIsSubLevel.ToString() + "'");
                bomCount = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = " + detailID.ToString() + " AND Sub_Level = '" + lineIsSubLevel.ToString() + "'");



            }
            catch { }

            // Rows in either table trigger the prompt, exactly as in the production order copy.
            if (routingCount > 0 || bomCount > 0)
            {
                if (MessageBox.Show("Replace existing routing with selected routing?", "Replace Routing?", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    copyRouting = false;
                }

            }


            if (copyRouting)
            {
                // A separate Session on the default connection string carries the deletes and the
                // source reads for this copy.
                Session objSession = new DevExpress.Xpo.Session();
                objSession.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;

                tblQuoteDetails fromQ = objSession.GetObjectByKey<tblQuoteDetails>(originatingID);



                //delete existing routing
                objSession.ExecuteNonQuery("DELETE FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = " + detailID.ToString() + " AND Sub_Level = '" + lineIsSubLevel.ToString() + "'");
                // The target is cleared before the source is read; both live in the same two
                // tables, distinguished only by Quote_Detail_ID and Sub_Level.
                objSession.ExecuteNonQuery("DELETE FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = " + detailID.ToString() + " AND Sub_Level = '" + lineIsSubLevel.ToString() + "'");

                XPCollection<tblQuoteEstimationBOMs> quoteRoutingBOMs = new XPCollection<tblQuoteEstimationBOMs>(objSession);
                // The filter is on Quote_Detail_ID of top-level rows, so only the source line's
                // own rows are loaded.
                quoteRoutingBOMs.CriteriaString = "Quote_Detail_ID = '" + originatingID.ToString() + "' AND Sub_Level = 0";
                using (quoteRoutingBOMs)
                {

                    quoteRoutingBOMs.Load();

                    foreach (tblQuoteEstimationBOMs quoteRoutingBOM in quoteRoutingBOMs)
                    {

                        tblQuoteEstimationBOMs newBOM = new tblQuoteEstimationBOMs();

                        newBOM.Quote_Detail_ID = detailID;
                        // The copies take the target's level flag rather than the source's, so a
                        // top-level source line can be copied into a sub-level.
                        newBOM.Sub_Level = lineIsSubLevel;
                        newBOM.Other_Costs = quoteRoutingBOM.Other_Costs;
                        newBOM.Component = quoteRoutingBOM.Component;
                        newBOM.Req_Product_Code = quoteRoutingBOM.Req_Product_Code;
                        newBOM.Req_Product_Description = quoteRoutingBOM.Req_Product_Description;
                        newBOM.Req_Product_Qty = quoteRoutingBOM.Req_Product_Qty;
                        newBOM.UOM = quoteRoutingBOM.UOM;
                        newBOM.Type = quoteRoutingBOM.Type;
                        newBOM.Notes = quoteRoutingBOM.Notes;
                        newBOM.External_Notes = quoteRoutingBOM.External_Notes;
                        newBOM.Routing_Stage = quoteRoutingBOM.Routing_Stage;
                        newBOM.Set_Batch_Cost = quoteRoutingBOM.Set_Batch_Cost;
                        newBOM.Cost_Price = quoteRoutingBOM.Cost_Price;
                        newBOM.RM_Cost = quoteRoutingBOM.RM_Cost;
                        newBOM.MFR_Order_Qty = quoteRoutingBOM.MFR_Order_Qty;
                        newBOM.Carriage_Price = quoteRoutingBOM.Carriage_Price;
                        newBOM.Percent_Mark_Up = quoteRoutingBOM.Percent_Mark_Up;
                        newBOM.Work_Center_ID = quoteRoutingBOM.Work_Center_ID;
                        newBOM.C_of_C = quoteRoutingBOM.C_of_C;
                        newBOM.C_of_A = quoteRoutingBOM.C_of_A;
                        newBOM.Testing = quoteRoutingBOM.Testing;
                        newBOM.Supplier_ID = quoteRoutingBOM.Supplier_ID;
                        newBOM.PE_ID = quoteRoutingBOM.PE_ID;
                        newBOM.PE_IN = quoteRoutingBOM.PE_IN;
                        newBOM.Issue_Level = quoteRoutingBOM.Issue_Level;
                        newBOM.Alternative = quoteRoutingBOM.Alternative;
                        newBOM.Eco_Qty_Low = quoteRoutingBOM.Eco_Qty_Low;
                        newBOM.Eco_Qty_High = quoteRoutingBOM.Eco_Qty_High;
                        newBOM.UOM_Length = quoteRoutingBOM.UOM_Length;
                        newBOM.Component_Length = quoteRoutingBOM.Component_Length;
                        newBOM.Nominal_ID = quoteRoutingBOM.Nominal_ID;
                        newBOM.Days = quoteRoutingBOM.Days;

                        // Save precedes the MFR check so that newBOM.BOM_ID is stored and can
                        // serve as the owner key for the copied sub-level.
                        newBOM.Save();

                        if (newBOM.Work_Center_ID == "MFR")
                        {
                            // The source BOM_ID finds the sub-level rows and the new BOM_ID
                            // becomes their owner, e.g. source BOM 301 copied as new BOM 958
                            // re-creates the Sub_Level 1 rows with Quote_Detail_ID 301 under
                            // Quote_Detail_ID 958.
                            copyQuoteSubLevelMFR(quoteRoutingBOM.BOM_ID, newBOM.BOM_ID);
                        }

                    }
                }


                XPCollection<tblQuoteEstimationRoutings> quoteRoutingRoutings = new XPCollection<tblQuoteEstimationRoutings>(objSession);
                // Routings use the same top-level filter on the source line as the BOM rows above.
                quoteRoutingRoutings.CriteriaString = "Quote_Detail_ID = '" + originatingID.ToString() + "' AND Sub_Level = 0";

                using (quoteRoutingRoutings)
                {

                    quoteRoutingRoutings.Load();

                    foreach (tblQuoteEstimationRoutings quoteRoutingRouting in quoteRoutingRoutings)
                    {

                        tblQuoteEstimationRoutings newRouting = new tblQuoteEstimationRoutings()
                        {
                            Quote_Detail_ID = detailID,
                            Sub_Level = lineIsSubLevel,
                            Stage = quoteRoutingRouting.Stage,
                            Description = quoteRoutingRouting.Description,
                            Notes = quoteRoutingRouting.Notes,
                            Bundle_Time = quoteRoutingRouting.Bundle_Time,
                            Prog_Minutes = quoteRoutingRouting.Prog_Minutes,
                            Set_Minutes = quoteRoutingRouting.Set_Minutes,
                            Run_Minutes = quoteRoutingRouting.Run_Minutes,
                            Work_Center_ID = quoteRoutingRouting.Work_Center_ID,
                            Hourly_Rate = quoteRoutingRouting.Hourly_Rate,
                            Piece_Work = quoteRoutingRouting.Piece_Work,
                            Use_Routing = quoteRoutingRouting.Use_Routing,
                            Tool_No = quoteRoutingRouting.Tool_No,
                            Prog_No = quoteRoutingRouting.Prog_No,
                            Alternative = quoteRoutingRouting.Alternative,
                            Eco_Qty_Low = quoteRoutingRouting.Eco_Qty_Low,
                            Eco_Qty_High = quoteRoutingRouting.Eco_Qty_High,
                            Run_As_Second_MC = quoteRoutingRouting.Run_As_Second_MC,
                            Requires_Inspection = quoteRoutingRouting.Requires_Inspection
                        };
                        newRouting.Save();

                    }
                }



                if (!subLevel)
                {
                    // The status is set by direct SQL on objSession, apart from the quoteDetail
                    // save that follows.
                    objSession.ExecuteNonQuery("UPDATE tblQuoteDetails SET status = 'RA' WHERE Detail_ID = " + detailID.ToString());
                    // The source is recorded as QED- followed by the source line ID, e.g. 812
                    // gives QED-812; unlike the production order copy, the description is left
                    // unchanged.
                    quoteDetail.Copied_From = "QED-" + originatingID.ToString();
                    quoteDetail.Save();

                }
                else
                {
                    // The owning BOM row is found by using detailID as its BOM_ID; if none exists,
                    // nothing is stamped.
                    tblQuoteEstimationBOMs bom = Session.DefaultSession.GetObjectByKey<tblQuoteEstimationBOMs>(detailID);
                    if (bom != null)
                    {

                        bom.Copied_From = "QED-" + originatingID.ToString();
                        bom.Save();
                        txtSubCopiedFrom.Text = bom.Copied_From;
                    }
                }


            }
        }

        /// <summary>
        /// Copies one MFR sub-level: each Sub_Level 1 BOM and routing row owned by BOM_ID detailID
        /// is re-created under nBOM_ID with its level flag kept. Nested MFR rows recurse depth
        /// first with their own source and new BOM_IDs, so a whole subtree comes across. Recursion
        /// stops at a level with no MFR rows, which requires that the data never lead back to an
        /// ancestor BOM_ID. Each call opens its own Session on the default connection string.
        /// </summary>
        void copyQuoteSubLevelMFR(int detailID, int nBOM_ID)
        {

            Session objSession = new DevExpress.Xpo.Session();
            objSession.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;

            //get the sub routing and copy it into new

            XPCollection<tblQuoteEstimationBOMs> subBoms = new XPCollection<tblQuoteEstimationBOMs>(objSession);
            // Here detailID is a BOM_ID, not a quote line, because sub-level rows hold their
            // owner's BOM_ID in Quote_Detail_ID; the ID is compared unquoted in this criterion.
            subBoms.CriteriaString = "Quote_Detail_ID = " + detailID.ToString() + " AND Sub_Level = 1";
            using (subBoms)
            {
                subBoms.Load();

                foreach (tblQuoteEstimationBOMs subBom in subBoms)
                {

                    tblQuoteEstimationBOMs newBOM = new tblQuoteEstimationBOMs();

                    newBOM.Quote_Detail_ID = nBOM_ID;
                    // Sub_Level comes from the source row, which the filter limits to 1, so every
                    // copy stays a sub-level row.
                    newBOM.Sub_Level = subBom.Sub_Level;
                    newBOM.Other_Costs = subBom.Other_Costs;
                    newBOM.Component = subBom.Component;
                    newBOM.Req_Product_Code = subBom.Req_Product_Code;
                    newBOM.Req_Product_Description = subBom.Req_Product_Description;
                    newBOM.Req_Product_Qty = subBom.Req_Product_Qty;
                    newBOM.UOM = subBom.UOM;
                    newBOM.Type = subBom.Type;
                    newBOM.Notes = subBom.Notes;
                    newBOM.External_Notes = subBom.External_Notes;
                    newBOM.Routing_Stage = subBom.Routing_Stage;
                    newBOM.Set_Batch_Cost = subBom.Set_Batch_Cost;
                    newBOM.Cost_Price = subBom.Cost_Price;
                    newBOM.Carriage_Price = subBom.Carriage_Price;
                    newBOM.Percent_Mark_Up = subBom.Percent_Mark_Up;
                    newBOM.RM_Cost = subBom.RM_Cost;
                    newBOM.MFR_Order_Qty = subBom.MFR_Order_Qty;
                    newBOM.Work_Center_ID = subBom.Work_Center_ID;
                    newBOM.C_of_C = subBom.C_of_C;
                    newBOM.C_of_A = subBom.C_of_A;
                    newBOM.Testing = subBom.Testing;
                    newBOM.Supplier_ID = subBom.Supplier_ID;
                    newBOM.PE_ID = subBom.PE_ID;
                    newBOM.PE_IN = subBom.PE_IN;
                    newBOM.Issue_Level = subBom.Issue_Level;
                    newBOM.Alternative = subBom.Alternative;
                    newBOM.Eco_Qty_Low = subBom.Eco_Qty_Low;
                    newBOM.Eco_Qty_High = subBom.Eco_Qty_High;
                    newBOM.Days = subBom.Days;
                    newBOM.UOM_Length = subBom.UOM_Length;
                    newBOM.Component_Length = subBom.Component_Length;
                    newBOM.Nominal_ID = subBom.Nominal_ID;
                    newBOM.Days = subBom.Days;

                    // Save first so that this row's BOM_ID can key the next level down if it is an
                    // MFR row.
                    newBOM.Save();

                    if (newBOM.Work_Center_ID == "MFR")
                    {
                        // Depth first: if row 958's source level contains MFR row 302, the whole
                        // level under 302 is copied before the loop moves to the next row of this
                        // level.
                        copyQuoteSubLevelMFR(subBom.BOM_ID, newBOM.BOM_ID);
                    }

                }

                //now do the routings.

                XPCollection<tblQuoteEstimationRoutings> subRoutings = new XPCollection<tblQuoteEstimationRoutings>(objSession);
                // This level's routings are copied only after every BOM row of the level, and
                // every nested level under them, has been copied.
                subRoutings.CriteriaString = "Quote_Detail_ID = " + detailID.ToString() + " AND Sub_Level = 1";
                using (subRoutings)
                {
                    subRoutings.Load();

                    foreach (tblQuoteEstimationRoutings subRouting in subRoutings)
                    {

                        // Routing copies move under nBOM_ID and keep the source Sub_Level,
                        // mirroring the BOM copies above.
                        tblQuoteEstimationRoutings newRouting = new tblQuoteEstimationRoutings()
                        {
                            Quote_Detail_ID = nBOM_ID,
                            Sub_Level = subRouting.Sub_Level,
                            Stage = subRouting.Stage,
                            Description = subRouting.Description,
                            Notes = subRouting.Notes,
                            Bundle_Time = subRouting.Bundle_Time,
                            Prog_Minutes = subRouting.Prog_Minutes,
                            Set_Minutes = subRouting.Set_Minutes,
                            Run_Minutes = subRouting.Run_Minutes,
                            Work_Center_ID = subRouting.Work_Center_ID,
                            Hourly_Rate = subRouting.Hourly_Rate,
                            Piece_Work = subRouting.Piece_Work,
                            Use_Routing = subRouting.Use_Routing,
                            Tool_No = subRouting.Tool_No,
                            Prog_No = subRouting.Prog_No,
                            Alternative = subRouting.Alternative,
                            Eco_Qty_Low = subRouting.Eco_Qty_Low,
                            Eco_Qty_High = subRouting.Eco_Qty_High,
                            Run_As_Second_MC = subRouting.Run_As_Second_MC,
                            Requires_Inspection = subRouting.Requires_Inspection
                        };
                        newRouting.Save();

                    }
                }





                // This records the source BOM_ID with the "QED-" prefix on the form's current
                // quote line. It runs only for a top-level copy, whose caller then records the
                // final source.
                if (!subLevel)
                {
                    // With nested MFR rows this runs once per level with that level's source
                    // BOM_ID; the inner call ends first, so under source 301 with nested 302,
                    // QED-302 is written and then overwritten by QED-301.
                    quoteDetail.Copied_From = "QED-" + detailID.ToString();
                    quoteDetail.Save();
                }





            }



        }

        /// <summary>
        /// Copies a sales order line's BOM and routing into the target with the same prompt and
        /// delete steps. The source rows are tblSalesOrderRoutingBOMs and
        /// tblSalesOrderRoutingRoutings selected by SO_Detail_ID. New rows are built with object
        /// initialisers and saved one by one, and this path has no MFR sub-level step. Afterwards
        /// only a top-level target is stamped, with SOD- and the source line ID.
        /// </summary>
        void copySalesOrderRouting(int originatingID, int detailID, bool lineIsSubLevel)
        {
            bool copyRouting = true;
            int routingCount = 0;
            int bomCount = 0;

            try
            {
                //check to see if there is an existing routing and ask them if they want to replace it.
                routingCount = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = " + detailID.ToString() + " AND Sub_Level = '" + lineIsSubLevel.ToString() + "'");
                bomCount = (int)Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = " + detailID.ToString() + " AND Sub_Level = '" + lineIsSubLevel.ToString() + "'");



            }
            catch { }

            // Rows in either estimation table trigger the same Yes/No prompt as the other two copy
            // methods.
            if (routingCount > 0 || bomCount > 0)
            {
                if (MessageBox.Show("Replace existing routing with selected sales order routing?", "Replace Routing?", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    copyRouting = false;
                }

            }


            if (copyRouting)
            {
                // A new Session on the default connection string carries the deletes and the reads
                // of the sales order rows.
                Session objSession = new DevExpress.Xpo.Session();
                objSession.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;


                //delete existing routing
                objSession.ExecuteNonQuery("DELETE FROM tblQuoteEstimationRoutings WHERE Quote_Detail_ID = " + detailID.ToString() + " AND Sub_Level = '" + lineIsSubLevel.ToString() + "'");
                // Both target tables are cleared before the sales order rows are read, so a line
                // with no rows leaves the target empty.
                objSession.ExecuteNonQuery("DELETE FROM tblQuoteEstimationBOMs WHERE Quote_Detail_ID = " + detailID.ToString() + " AND Sub_Level = '" + lineIsSubLevel.ToString() + "'");

                XPCollection<tblSalesOrderRoutingBOMs> soBOMs = new XPCollection<tblSalesOrderRoutingBOMs>(objSession);
                soBOMs.CriteriaString = "SO_Detail_ID = '" + originatingID.ToString() + "'";
                using (soBOMs)
                {

                    soBOMs.Load();

                    foreach (tblSalesOrderRoutingBOMs quoteRoutingBOM in soBOMs)
                    {

                        // Only Quote_Detail_ID and Sub_Level come from the target; every other
                        // listed column is taken from the sales order BOM row.
                        tblQuoteEstimationBOMs newBOM = new tblQuoteEstimationBOMs()

                        {
                            Quote_Detail_ID = detailID,
                            Sub_Level = lineIsSubLevel,
                            Other_Costs = quoteRoutingBOM.Other_Costs,
                            Component = quoteRoutingBOM.Component,
                            Req_Product_Code = quoteRoutingBOM.Req_Product_Code,
                            Req_Product_Description = quoteRoutingBOM.Req_Product_Description,
                            Req_Product_Qty = quoteRoutingBOM.Req_Product_Qty,
                            UOM = quoteRoutingBOM.UOM,
                            Type = quoteRoutingBOM.Type,
                            Notes = quoteRoutingBOM.Notes,
                            External_Notes = quoteRoutingBOM.External_Notes,
                            Routing_Stage = quoteRoutingBOM.Routing_Stage,
                            Set_Batch_Cost = quoteRoutingBOM.Set_Batch_Cost,
                            Cost_Price = quoteRoutingBOM.Cost_Price,
                            RM_Cost = quoteRoutingBOM.RM_Cost,
                            MFR_Order_Qty = quoteRoutingBOM.MFR_Order_Qty,
                            Carriage_Price = quoteRoutingBOM.Carriage_Price,
                            Percent_Mark_Up = quoteRoutingBOM.Percent_Mark_Up,
                            Work_Center_ID = quoteRoutingBOM.Work_Center_ID,
                            C_of_C = quoteRoutingBOM.C_of_C,
                            C_of_A = quoteRoutingBOM.C_of_A,
                            Testing = quoteRoutingBOM.Testing,
                            Supplier_ID = quoteRoutingBOM.Supplier_ID,
                            PE_ID = quoteRoutingBOM.PE_ID,
                            PE_IN = quoteRoutingBOM.PE_IN,
                            Issue_Level = quoteRoutingBOM.Issue_Level,
                            Alternative = quoteRoutingBOM.Alternative,
                            Eco_Qty_Low = quoteRoutingBOM.Eco_Qty_Low,
                            Eco_Qty_High = quoteRoutingBOM.Eco_Qty_High,
                            UOM_Length = quoteRoutingBOM.UOM_Length,
                            Component_Length = quoteRoutingBOM.Component_Length,
                            Nominal_ID = quoteRoutingBOM.Nominal_ID,
                            Days = quoteRoutingBOM.Days
                        };



                        newBOM.Save();

                    }
                }


                XPCollection<tblSalesOrderRoutingRoutings> quoteRoutingRoutings = new XPCollection<tblSalesOrderRoutingRoutings>(objSession);
                // Routings are selected from the same sales order line with the same quoted
                // criterion, after all BOM rows are saved.
                quoteRoutingRoutings.CriteriaString = "SO_Detail_ID = '" + originatingID.ToString() + "'";

                using (quoteRoutingRoutings)
                {

                    quoteRoutingRoutings.Load();

                    foreach (tblSalesOrderRoutingRoutings quoteRoutingRouting in quoteRoutingRoutings)
                    {

                        tblQuoteEstimationRoutings newRouting = new tblQuoteEstimationRoutings()


                        {
                            Quote_Detail_ID = detailID,
                            Sub_Level = lineIsSubLevel,
                            Stage = quoteRoutingRouting.Stage,
                            Description = quoteRoutingRouting.Description,
                            Notes = quoteRoutingRouting.Notes,
                            Bundle_Time = quoteRoutingRouting.Bundle_Time,
                            Prog_Minutes = quoteRoutingRouting.Prog_Minutes,
                            Set_Minutes = quoteRoutingRouting.Set_Minutes,
                            Run_Minutes = quoteRoutingRouting.Run_Minutes,
                            Work_Center_ID = quoteRoutingRouting.Work_Center_ID,
                            Hourly_Rate = quoteRoutingRouting.Hourly_Rate,
                            Piece_Work = quoteRoutingRouting.Piece_Work,
                            Use_Routing = quoteRoutingRouting.Use_Routing,
                            Tool_No = quoteRoutingRouting.Tool_No,
                            Prog_No = quoteRoutingRouting.Prog_No,
                            Alternative = quoteRoutingRouting.Alternative,
                            Eco_Qty_Low = quoteRoutingRouting.Eco_Qty_Low,
                            Eco_Qty_High = quoteRoutingRouting.Eco_Qty_High,
                            Run_As_Second_MC = quoteRoutingRouting.Run_As_Second_MC
                        };
                        newRouting.Save();

                    }
                }





                // Status and source are written to the top-level quote line only when
                // lineIsSubLevel is false.
                if (!lineIsSubLevel)
                {
                    // The status is set by direct SQL on objSession before the quote line object
                    // is saved.
                    objSession.ExecuteNonQuery("UPDATE tblQuoteDetails SET status = 'RA' WHERE Detail_ID = " + detailID.ToString());
                    quoteDetail.Copied_From = "SOD-" + originatingID.ToString();
                    quoteDetail.Save();
                }




            }
        }

        /// <summary>
        /// Opens frmSearchPersonnel modally; on a selection the formatted name goes to
        /// txtInternalContact, the numeric ID to its Tag and to quoteDetail.Estimator, and
        /// quoteDetail is saved at once.
        /// </summary>
        private void btnLookupInternal_Click(object sender, EventArgs e)
        {
            frmSearchPersonnel frm = new frmSearchPersonnel(true, false);
            frm.ShowDialog();

            // A null or empty personnel_ID means nothing was picked, and the text box and quote
            // line are left unchanged.
            if (frm.personnel_ID != "" && frm.personnel_ID != null)
            {
                // personnel_ID is a string converted with Convert.ToInt32 on each use; non-numeric
                // text would throw here, before anything is saved.
                txtInternalContact.Text = Common.getFormattedPersonnelName(Convert.ToInt32(frm.personnel_ID), false);
                txtInternalContact.Tag = Convert.ToInt32(frm.personnel_ID);
                quoteDetail.Estimator = Convert.ToInt32(frm.personnel_ID);
                quoteDetail.Save();
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // once its result has been read.
            frm.Dispose();

        }

        /// <summary>
        /// Recomputes the markup as a percentage over the base price whenever the unit price box
        /// loses focus.
        /// </summary>
        private void txtUnitPrice_Leave(object sender, EventArgs e)
        {
            double sell = 0;
            double basePrice = 0;

            // TryParse sets the value to 0 when the text does not parse, so an empty or invalid
            // box counts as zero.
            double.TryParse(txtUnitPrice.Text, out sell);
            double.TryParse(txtBasePrice.Text, out basePrice);

            // Example: sell 12 on base 10 gives (12 - 10) / 10 * 100 = 20, and sell 8 on base 10
            // gives -20.
            double markup = ((sell - basePrice) / basePrice) * 100;

            // A zero base gives infinity for a non-zero sell price, or NaN when sell is also zero;
            // both are shown as 0.
            if (double.IsNaN(markup) || double.IsInfinity(markup))
            {

                txtMarkup.Text = "0";

            }
            else
            {
                // N4 gives four decimals with the current culture's group separators, e.g. 1234.5
                // shows as 1,234.5000 under en-US.
                txtMarkup.Text = markup.ToString("N4");
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
