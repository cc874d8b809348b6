/*
 * Event handlers of the production order routing form. They cover picking personnel in the second
 * grid, deleting its rows, opening linked records, linking sub production orders, bulk stage
 * completion, deletion, sub-order cost roll-up and three printouts. The assembly list and BOM
 * printouts first write rows to tblRouteCardPrintData under one new GUID. Helper methods fill
 * these rows by following sub production orders, found through sub_PRO_Detail_ID, and XS stock
 * allocations. After that the report viewer opens. Most handlers read the shared form state
 * headerDetail, headerID and dtCombi, so they assume the current production order has already been
 * loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using Database_Objects;
using NORNEREN.Common_Code;
using NORNEREN.CommonCode;
using NORNEREN.frmQuoting;
using NORNEREN.frmStock;
using NORNEREN.RalvimexCustomForms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Xpo;

namespace NORNEREN.frmPlanning
{
    public partial class frmProductionOrderRouting2 : Form
    {
        /// <summary>
        /// Double-clicking the Person_Responsible or Raised_By cell opens a single-select personnel
        /// search that includes inactive staff. If the search returns an ID, the handler writes two
        /// values into the focused row: the formatted name for display and the numeric ID in the
        /// hidden column. If personnel_ID comes back empty, nothing is chosen and the row stays as
        /// it was.
        /// </summary>
        private void gridView2_DoubleClick(object sender, EventArgs e)
        {
            if (gridView2.FocusedColumn == Person_Responsible)
            {
                frmSearchPersonnel frmSearchPersonnel = new frmSearchPersonnel(showInactive: true, multiSelect: false);
                frmSearchPersonnel.ShowDialog();
                if (frmSearchPersonnel.personnel_ID != "")
                {
                    gridView2.SetFocusedRowCellValue(Person_Responsible, Common.getFormattedPersonnelName(Convert.ToInt32(frmSearchPersonnel.personnel_ID)));
                    gridView2.SetFocusedRowCellValue(Personnel_Responsible, Convert.ToInt32(frmSearchPersonnel.personnel_ID));
                }
            }
            // Any column other than Raised_By stops here, so only the Raised_By double-click goes
            // on to the second picker.
            if (gridView2.FocusedColumn != Raised_By)
            {
                return;
            }
            frmSearchPersonnel raisedByPicker = new frmSearchPersonnel(showInactive: true, multiSelect: false);
            raisedByPicker.ShowDialog();
            if (raisedByPicker.personnel_ID != "")
            {
                gridView2.SetFocusedRowCellValue(Raised_By, Common.getFormattedPersonnelName(Convert.ToInt32(raisedByPicker.personnel_ID)));
                gridView2.SetFocusedRowCellValue(Entered_By, Convert.ToInt32(raisedByPicker.personnel_ID));
            }
        }

        /// <summary>
        /// Shift+Delete removes the focused row of the second grid. Whether editing is allowed is
        /// read from gridView1, not gridView2, and a column must be focused, so the key does
        /// nothing in read-only mode.
        /// </summary>
        private void gridControl2_ProcessGridKey(object sender, KeyEventArgs e)
        {
            if (!gridView1.OptionsBehavior.Editable || gridView2.FocusedColumn == null)
            {
                return;
            }
            if (e.Shift && e.KeyCode == Keys.Delete)
            {
                gridView2.DeleteRow(gridView2.FocusedRowHandle);
            }
        }

        /// <summary>
        /// Builds the assembly list printout. It resolves the delivery and estimator names shown on
        /// the report, then writes one print row for each sub-assembly and each XS allocation,
        /// tagged with a new GUID. The report viewer then receives that GUID along with a record
        /// filter on the current PRO.
        /// </summary>
        private void btnAssmeblyList_Click(object sender, EventArgs e)
        {
            Session session = new Session();
            session.ConnectionString = XpoDefault.ConnectionString;
            string reportPath = "\\CrystalReportAssemblyList.rpt";
            tblSalesOrderHeaders salesOrder = Session.DefaultSession.GetObjectByKey<tblSalesOrderHeaders>(headerDetail.SO_ID);
            string deliverToName = "";
            string deliveryContactName = "";
            string estimatorName = "";
            if (salesOrder != null)
            {
                // A "Company" invoice type means DeliverTo_ID is a company, so the contact comes
                // from DeliverToContact_ID. In every other case DeliverTo_ID is read as a contact
                // ID, and both strings get the same formatted contact name.
                if (salesOrder.InvoiceTo_Type == "Company")
                {
                    deliverToName = Common.getCompanyName(salesOrder.DeliverTo_ID);
                    deliveryContactName = Common.getFormattedContactName(salesOrder.DeliverToContact_ID);
                }
                else
                {
                    deliveryContactName = (deliverToName = Common.getFormattedContactName(salesOrder.DeliverTo_ID));
                }
                // The estimator is looked up only when the sales order line came from a quote. If
                // there is no quote, estimatorName stays empty.
                tblSalesOrderDetails salesOrderLine = Session.DefaultSession.GetObjectByKey<tblSalesOrderDetails>(headerDetail.SO_Detail_ID, pessimisticLock: true);
                if (salesOrderLine != null && salesOrderLine.Quote_Detail_ID != 0)
                {
                    // The estimation header is keyed by the quote detail ID and is read through
                    // the separate session created above, not the default session.
                    tblQuoteDetailsEstimationHeaders estimationHeader = session.GetObjectByKey<tblQuoteDetailsEstimationHeaders>(salesOrderLine.Quote_Detail_ID, pessimisticLock: true);
                    if (estimationHeader != null)
                    {
                        estimatorName = Common.getFormattedPersonnelName(estimationHeader.Estimator);
                    }
                }
            }
            // One GUID groups every tblRouteCardPrintData row written during this click, including
            // the rows added by the recursive helpers, so the report can pick out this run's rows.
            Guid guid = Guid.NewGuid();
            // Only dtCombi rows whose Routing flag is false are BOM lines. An MFR line is tied to
            // a sub production order whose sub_PRO_Detail_ID equals the line's ID, and TOP 1 takes
            // just one order if several match.
            foreach (DataRow row in dtCombi.Rows)
            {
                if (!Convert.ToBoolean(row["Routing"]) && row["Work_Centre"].ToString() == "MFR")
                {
                    object subOrderID = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 PRO_ID FROM tblProductionOrderHeaders WHERE sub_PRO_Detail_ID = " + Convert.ToInt32(row["ID"]));
                    if (subOrderID != null)
                    {
                        // Top-level entries start at level 0. The row's own ID is passed as
                        // topLevelBOMID, so every nested row written under it keeps the same
                        // BOM_ID and groups under this top-level line.
                        addSubAssemblyLine(guid.ToString(), Convert.ToInt32(subOrderID), 0, Convert.ToInt32(row["Stage"]), headerDetail.PRO_ID, Convert.ToInt32(row["ID"]));
                    }
                }
                // For an XS line, the stock allocations recorded against this BOM line are read.
                // Only allocations whose sending object is a ProductionOrder become print rows,
                // and each carries its allocated Qty.
                if (!Convert.ToBoolean(row["Routing"]) && row["Work_Centre"].ToString() == "XS")
                {
                    DataTable allocations = new DataTable();
                    Common.fillDataTable(allocations, "SELECT * FROM tblStockTransactions_tblAllocationObjects INNER JOIN tblStockTransactions ON tblStockTransactions_tblAllocationObjects.Transaction_ID = tblStockTransactions.Transaction_ID WHERE tblStockTransactions_tblAllocationObjects.Object_Table_Name = 'tblProductionOrderRoutingBOMs' AND tblStockTransactions_tblAllocationObjects.Object_ID=" + Convert.ToInt32(row["ID"]));
                    foreach (DataRow allocation in allocations.Rows)
                    {
                        if (allocation["Sending_Object_Type"].ToString() == "ProductionOrder")
                        {
                            addSubXSLine(guid.ToString(), Convert.ToInt32(allocation["Sending_Object_ID"]), 0, Convert.ToInt32(row["Stage"]), Convert.ToDouble(allocation["Qty"]), headerDetail.PRO_ID, Convert.ToInt32(row["ID"]));
                        }
                    }
                }
            }
            // The record selection drops the BOM, SCP, SCM and FIM work centres and limits the
            // report to the current PRO. The delivery, contact and estimator names and the GUID
            // are passed as extra viewer arguments.
            frmReportViewer frmReportViewer = new frmReportViewer(reportPath, "{tblProductionOrderRoutingBOMs.Work_Center_ID} <> 'BOM'  AND {tblProductionOrderRoutingBOMs.Work_Center_ID} <> 'SCP' AND {tblProductionOrderRoutingBOMs.Work_Center_ID} <> 'SCM' AND {tblProductionOrderRoutingBOMs.Work_Center_ID} <> 'FIM' AND {tblProductionOrderHeaders.PRO_ID} = " + headerDetail.PRO_ID, "Assembly List", deliverToName, deliveryContactName, estimatorName, guid.ToString());
            frmReportViewer.ShowDialog();
            frmReportViewer.Dispose();
        }

        /// <summary>
        /// Writes one MFR print row for production order pro_ID and then walks that order's own MFR
        /// and XS lines in Routing_Stage order, recursing depth-first. Each child's rows are saved
        /// straight after its parent row. Recursion stops at an order whose MFR lines have no
        /// linked sub order and whose XS lines have no production-order allocations.
        /// </summary>
        private void addSubAssemblyLine(string printID, int pro_ID, int level, int stage, int top_level_pro_ID, int topLevelBOMID)
        {
            tblProductionOrderHeaders productionOrder = Session.DefaultSession.GetObjectByKey<tblProductionOrderHeaders>(pro_ID);
            tblRouteCardPrintData tblRouteCardPrintData = new tblRouteCardPrintData();
            tblRouteCardPrintData.Print_ID = printID;
            tblRouteCardPrintData.PRO_ID = productionOrder.PRO_ID;
            // The indent grows by two leading spaces and one trailing arrow per level. Level 0
            // gives "", level 1 gives "  ↳", and level 2 gives "    ↳↳".
            string indent = "";
            for (int i = 0; i < level; i++)
            {
                indent = indent.Insert(0, "  ") + "↳";
            }
            tblRouteCardPrintData.Top_Level_PRO_ID = top_level_pro_ID;
            tblRouteCardPrintData.BOM_ID = topLevelBOMID;
            tblRouteCardPrintData.Tool_No = indent + productionOrder.PRO_ID;
            tblRouteCardPrintData.Work_Center_ID = "MFR";
            tblRouteCardPrintData.Req_Product_Code = productionOrder.Product_Code;
            tblRouteCardPrintData.Issue_Level = productionOrder.Issue_Level;
            // MFR rows show the sub order's manufacture quantity. XS rows, written by
            // addSubXSLine, show the allocated quantity instead.
            tblRouteCardPrintData.Req_Product_Qty = productionOrder.Man_Qty;
            tblRouteCardPrintData.Internal_Notes = productionOrder.Notes;
            tblRouteCardPrintData.External_Notes = productionOrder.External_Notes;
            tblRouteCardPrintData.Stage = stage;
            tblRouteCardPrintData.Description = productionOrder.Non_Productive_Description;
            tblRouteCardPrintData.Save();
            using XPCollection<tblProductionOrderRoutingBOMs> mfrAndXsLines = new XPCollection<tblProductionOrderRoutingBOMs>();
            // The criteria selects both MFR and XS lines of the sub order, so both kinds of
            // nesting are followed at every depth.
            mfrAndXsLines.CriteriaString = "(Work_Center_ID = 'MFR' OR Work_Center_ID = 'XS') AND PRO_ID=" + pro_ID;
            mfrAndXsLines.Sorting.Add(new SortProperty("Routing_Stage", DevExpress.Xpo.DB.SortingDirection.Ascending));
            mfrAndXsLines.Load();
            foreach (tblProductionOrderRoutingBOMs item in mfrAndXsLines)
            {
                if (item.Work_Center_ID == "MFR")
                {
                    object subOrderID = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 PRO_ID FROM tblProductionOrderHeaders WHERE sub_PRO_Detail_ID = " + item.BOM_ID);
                    if (subOrderID != null)
                    {
                        // Nested rows take the stage of the line that leads to them, not the
                        // parent's stage. The level rises by one, while the print ID and top-level
                        // identifiers pass through unchanged.
                        addSubAssemblyLine(printID, Convert.ToInt32(subOrderID), level + 1, item.Routing_Stage, top_level_pro_ID, topLevelBOMID);
                    }
                }
                // MFR items reach this check after their own branch and are skipped. Only XS items
                // go on to the allocation lookup.
                if (!(item.Work_Center_ID == "XS"))
                {
                    continue;
                }
                DataTable allocations = new DataTable();
                Common.fillDataTable(allocations, "SELECT * FROM tblStockTransactions_tblAllocationObjects INNER JOIN tblStockTransactions ON tblStockTransactions_tblAllocationObjects.Transaction_ID = tblStockTransactions.Transaction_ID WHERE tblStockTransactions_tblAllocationObjects.Object_Table_Name = 'tblProductionOrderRoutingBOMs' AND tblStockTransactions_tblAllocationObjects.Object_ID=" + item.BOM_ID);
                foreach (DataRow row in allocations.Rows)
                {
                    if (row["Sending_Object_Type"].ToString() == "ProductionOrder")
                    {
                        addSubXSLine(printID, Convert.ToInt32(row["Sending_Object_ID"]), level + 1, item.Routing_Stage, Convert.ToDouble(row["Qty"]), top_level_pro_ID, topLevelBOMID);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors addSubAssemblyLine for a production order that supplied stock to an XS line. The
        /// row is labelled XS and uses the allocated quantity aoQty. Nothing is written, and no
        /// recursion happens, when no order exists for pro_ID.
        /// </summary>
        private void addSubXSLine(string printID, int pro_ID, int level, int stage, double aoQty, int top_level_pro_ID, int topLevelBOMID)
        {
            tblProductionOrderHeaders productionOrder = Session.DefaultSession.GetObjectByKey<tblProductionOrderHeaders>(pro_ID);
            if (productionOrder != null)
            {
                tblRouteCardPrintData tblRouteCardPrintData = new tblRouteCardPrintData();
                tblRouteCardPrintData.Print_ID = printID;
                tblRouteCardPrintData.PRO_ID = productionOrder.PRO_ID;
                int i = 0;
                string indent = "";
                for (; i < level; i++)
                {
                    indent = indent.Insert(0, "  ") + "↳";
                }
                tblRouteCardPrintData.Top_Level_PRO_ID = top_level_pro_ID;
                tblRouteCardPrintData.BOM_ID = topLevelBOMID;
                tblRouteCardPrintData.Tool_No = indent + productionOrder.PRO_ID;
                tblRouteCardPrintData.Work_Center_ID = "XS";
                tblRouteCardPrintData.Req_Product_Code = productionOrder.Product_Code;
                tblRouteCardPrintData.Issue_Level = productionOrder.Issue_Level;
                // The required quantity is the amount allocated from this order, not its full
                // manufacture quantity.
                tblRouteCardPrintData.Req_Product_Qty = aoQty;
                tblRouteCardPrintData.Internal_Notes = productionOrder.Notes;
                tblRouteCardPrintData.External_Notes = productionOrder.External_Notes;
                tblRouteCardPrintData.Stage = stage;
                tblRouteCardPrintData.Description = productionOrder.Non_Productive_Description;
                tblRouteCardPrintData.Save();
                using XPCollection<tblProductionOrderRoutingBOMs> mfrAndXsLines = new XPCollection<tblProductionOrderRoutingBOMs>();
                mfrAndXsLines.CriteriaString = "(Work_Center_ID = 'MFR' OR Work_Center_ID = 'XS') AND PRO_ID=" + pro_ID;
                mfrAndXsLines.Sorting.Add(new SortProperty("Routing_Stage", DevExpress.Xpo.DB.SortingDirection.Ascending));
                mfrAndXsLines.Load();
                // Sub-lines of an XS-sourced order are expanded the same way as an MFR order's
                // lines, so MFR and XS nesting can alternate at any depth.
                foreach (tblProductionOrderRoutingBOMs item in mfrAndXsLines)
                {
                    if (item.Work_Center_ID == "MFR")
                    {
                        object subOrderID = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 PRO_ID FROM tblProductionOrderHeaders WHERE sub_PRO_Detail_ID = " + item.BOM_ID);
                        if (subOrderID != null)
                        {
                            addSubAssemblyLine(printID, Convert.ToInt32(subOrderID), level + 1, item.Routing_Stage, top_level_pro_ID, topLevelBOMID);
                        }
                    }
                    if (!(item.Work_Center_ID == "XS"))
                    {
                        continue;
                    }
                    DataTable allocations = new DataTable();
                    Common.fillDataTable(allocations, "SELECT * FROM tblStockTransactions_tblAllocationObjects INNER JOIN tblStockTransactions ON tblStockTransactions_tblAllocationObjects.Transaction_ID = tblStockTransactions.Transaction_ID WHERE tblStockTransactions_tblAllocationObjects.Object_Table_Name = 'tblProductionOrderRoutingBOMs' AND tblStockTransactions_tblAllocationObjects.Object_ID=" + item.BOM_ID);
                    foreach (DataRow row in allocations.Rows)
                    {
                        if (row["Sending_Object_Type"].ToString() == "ProductionOrder")
                        {
                            addSubXSLine(printID, Convert.ToInt32(row["Sending_Object_ID"]), level + 1, item.Routing_Stage, Convert.ToDouble(row["Qty"]), top_level_pro_ID, topLevelBOMID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the BOM list printout. It first writes a header row for the current PRO, then one
        /// indented row for each linked MFR sub order, to any depth. XS allocations are not
        /// followed here, and the report is filtered only by this run's Print_ID.
        /// </summary>
        private void btnBOM_Click(object sender, EventArgs e)
        {
            Session session = new Session();
            session.ConnectionString = XpoDefault.ConnectionString;
            string reportPath = "\\CrystalReportBillOfMaterial.rpt";
            tblSalesOrderHeaders salesOrder = Session.DefaultSession.GetObjectByKey<tblSalesOrderHeaders>(headerDetail.SO_ID);
            string deliverToName = "";
            string deliveryContactName = "";
            string estimatorName = "";
            if (salesOrder != null)
            {
                if (salesOrder.InvoiceTo_Type == "Company")
                {
                    deliverToName = Common.getCompanyName(salesOrder.DeliverTo_ID);
                    deliveryContactName = Common.getFormattedContactName(salesOrder.DeliverToContact_ID);
                }
                else
                {
                    deliveryContactName = (deliverToName = Common.getFormattedContactName(salesOrder.DeliverTo_ID));
                }
                tblSalesOrderDetails salesOrderLine = Session.DefaultSession.GetObjectByKey<tblSalesOrderDetails>(headerDetail.SO_Detail_ID, pessimisticLock: true);
                if (salesOrderLine != null && salesOrderLine.Quote_Detail_ID != 0)
                {
                    tblQuoteDetailsEstimationHeaders estimationHeader = session.GetObjectByKey<tblQuoteDetailsEstimationHeaders>(salesOrderLine.Quote_Detail_ID, pessimisticLock: true);
                    if (estimationHeader != null)
                    {
                        estimatorName = Common.getFormattedPersonnelName(estimationHeader.Estimator);
                    }
                }
            }
            Guid guid = Guid.NewGuid();
            // The header row has no indent and no work centre. Tool_No is just the PRO ID, so it
            // prints above all nested rows.
            tblRouteCardPrintData tblRouteCardPrintData = new tblRouteCardPrintData();
            tblRouteCardPrintData.Print_ID = guid.ToString();
            tblRouteCardPrintData.PRO_ID = headerDetail.PRO_ID;
            tblRouteCardPrintData.Tool_No = headerDetail.PRO_ID.ToString();
            tblRouteCardPrintData.Save();
            foreach (DataRow row in dtCombi.Rows)
            {
                if (!Convert.ToBoolean(row["Routing"]) && row["Work_Centre"].ToString() == "MFR")
                {
                    object subOrderID = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 PRO_ID FROM tblProductionOrderHeaders WHERE sub_PRO_Detail_ID = " + Convert.ToInt32(row["ID"]));
                    if (subOrderID != null)
                    {
                        // Sub orders start at level 1 because the header row written above stands
                        // at level 0.
                        addSubBOMLine(guid.ToString(), Convert.ToInt32(subOrderID), 1);
                    }
                }
            }
            // Filtering on Print_ID limits the report to the rows written during this click.
            frmReportViewer frmReportViewer = new frmReportViewer(reportPath, "{tblRouteCardPrintData.Print_ID} = '" + guid.ToString() + "'", "BOM List", deliverToName, deliveryContactName, estimatorName);
            frmReportViewer.ShowDialog();
            frmReportViewer.Dispose();
        }

        /// <summary>
        /// Writes one BOM print row for pro_ID and recurses into that order's MFR lines in
        /// Routing_Stage order. Here the indent is arrows only: level 1 gives "↳" and level 3 gives
        /// "↳↳↳".
        /// </summary>
        private void addSubBOMLine(string printID, int pro_ID, int level)
        {
            tblRouteCardPrintData tblRouteCardPrintData = new tblRouteCardPrintData();
            tblRouteCardPrintData.Print_ID = printID;
            tblRouteCardPrintData.PRO_ID = pro_ID;
            tblRouteCardPrintData.Tool_No = headerDetail.PRO_ID.ToString();
            int i = 0;
            string indent = "";
            for (; i < level; i++)
            {
                indent += "↳";
            }
            tblRouteCardPrintData.Tool_No = indent + pro_ID;
            tblRouteCardPrintData.Save();
            using XPCollection<tblProductionOrderRoutingBOMs> mfrLines = new XPCollection<tblProductionOrderRoutingBOMs>();
            // Lines with Alternative equal to 1 are left out, so alternative MFR lines and their
            // sub orders do not appear in the BOM list.
            mfrLines.CriteriaString = "Alternative <> 1 AND Work_Center_ID = 'MFR' AND PRO_ID=" + pro_ID;
            mfrLines.Sorting.Add(new SortProperty("Routing_Stage", DevExpress.Xpo.DB.SortingDirection.Ascending));
            mfrLines.Load();
            foreach (tblProductionOrderRoutingBOMs item in mfrLines)
            {
                if (item.Work_Center_ID == "MFR")
                {
                    object subOrderID = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 PRO_ID FROM tblProductionOrderHeaders WHERE sub_PRO_Detail_ID = " + item.BOM_ID);
                    if (subOrderID != null)
                    {
                        addSubBOMLine(printID, Convert.ToInt32(subOrderID), level + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the travel document report for the current PRO. Unlike the other two printouts, it
        /// writes no print rows and filters only on the PRO_ID.
        /// </summary>
        private void btnTravelDocument_Click(object sender, EventArgs e)
        {
            Session session = new Session();
            session.ConnectionString = XpoDefault.ConnectionString;
            string reportPath = "\\CrystalReportWorkTravelDocument.rpt";
            tblSalesOrderHeaders salesOrder = Session.DefaultSession.GetObjectByKey<tblSalesOrderHeaders>(headerDetail.SO_ID);
            string deliverToName = "";
            string deliveryContactName = "";
            string estimatorName = "";
            if (salesOrder != null)
            {
                if (salesOrder.InvoiceTo_Type == "Company")
                {
                    deliverToName = Common.getCompanyName(salesOrder.DeliverTo_ID);
                    deliveryContactName = Common.getFormattedContactName(salesOrder.DeliverToContact_ID);
                }
                else
                {
                    deliveryContactName = (deliverToName = Common.getFormattedContactName(salesOrder.DeliverTo_ID));
                }
                tblSalesOrderDetails salesOrderLine = Session.DefaultSession.GetObjectByKey<tblSalesOrderDetails>(headerDetail.SO_Detail_ID, pessimisticLock: true);
                if (salesOrderLine != null && salesOrderLine.Quote_Detail_ID != 0)
                {
                    tblQuoteDetailsEstimationHeaders estimationHeader = session.GetObjectByKey<tblQuoteDetailsEstimationHeaders>(salesOrderLine.Quote_Detail_ID, pessimisticLock: true);
                    if (estimationHeader != null)
                    {
                        estimatorName = Common.getFormattedPersonnelName(estimationHeader.Estimator);
                    }
                }
            }
            frmReportViewer frmReportViewer = new frmReportViewer(reportPath, "{tblProductionOrderHeaders.PRO_ID} = " + headerDetail.PRO_ID, "Travel Document", deliverToName, deliveryContactName, estimatorName);
            frmReportViewer.ShowDialog();
            frmReportViewer.Dispose();
        }

        /// <summary>
        /// Opens the record this routing was copied from, chosen by the prefix of txtCopiedFrom and
        /// the number after the first '-'. "QED-123" opens estimate 123 modally. "QUO-45/2" opens
        /// quote 45 as an MDI child. "PRO-77" opens production order 77 in another routing form
        /// modally.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (txtCopiedFrom.Text.StartsWith("QED"))
            {
                string[] copiedFromParts = txtCopiedFrom.Text.Split('-');
                frmEstimate frmEstimate = new frmEstimate(Convert.ToInt32(copiedFromParts[1]), sub_level: false, Convert.ToInt32(copiedFromParts[1]));
                frmEstimate.ShowDialog();
                frmEstimate.Dispose();
            }
            if (txtCopiedFrom.Text.StartsWith("QUO"))
            {
                // For a quote reference, the part after '-' is split again on '/', and only the
                // number before the slash is used as the quote to load.
                string[] quoteNumberParts = txtCopiedFrom.Text.Split('-')[1].Split('/');
                frmQuotes frmQuotes = new frmQuotes();
                frmQuotes.MdiParent = MdiParent;
                frmQuotes.recordToLoad = Convert.ToInt32(quoteNumberParts[0]);
                frmQuotes.Show();
            }
            if (txtCopiedFrom.Text.StartsWith("PRO"))
            {
                frmProductionOrderRouting2 frmProductionOrderRouting = new frmProductionOrderRouting2(Convert.ToInt32(txtCopiedFrom.Text.Split('-')[1]));
                frmProductionOrderRouting.ShowDialog();
            }
        }

        /// <summary>
        /// Links an existing production order as the sub order of the focused MFR line. The link is
        /// the sub order's sub_PRO_Detail_ID, which the printouts and the sub-price calculation
        /// query. The handler refuses in read-only mode, on a non-MFR line, or when the line
        /// already shows a linked PEIN.
        /// </summary>
        private void linkToProductionOrderMakeParentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (readOnlyMode)
            {
                return;
            }
            if (gridView1.GetFocusedRowCellValue(combiWorkCentre).ToString() != "MFR")
            {
                MessageBox.Show("Work Centre is wrong type, it needs to be MFR to do this operation.");
                return;
            }
            if (gridView1.GetFocusedRowCellValue(combiPEIN).ToString() != "")
            {
                MessageBox.Show("MFR already linked, or type changed from XS>MFR. Please remove existing MFR link, or reload routing before linking if changed from XS>MFR.");
                return;
            }
            frmSimpleTextInput frmSimpleTextInput = new frmSimpleTextInput();
            frmSimpleTextInput.Text = "Enter sub PRO ID:";
            frmSimpleTextInput.ShowDialog();
            // Empty or non-numeric input does nothing, and so does an ID with no matching order.
            if (!(frmSimpleTextInput.txtText.Text == "") && int.TryParse(frmSimpleTextInput.txtText.Text, out int subProID))
            {
                tblProductionOrderHeaders subOrder = Session.DefaultSession.GetObjectByKey<tblProductionOrderHeaders>(subProID);
                if (subOrder != null)
                {
                    // The sub order records both the BOM line ID and the parent PRO_ID. The grid's
                    // PEIN cell is updated at once so the link shows without reloading.
                    subOrder.sub_PRO_Detail_ID = Convert.ToInt32(gridView1.GetFocusedRowCellValue(combiID));
                    subOrder.sub_PRO_ID = headerDetail.PRO_ID;
                    subOrder.Save();
                    gridView1.SetFocusedRowCellValue(combiPEIN, subOrder.PRO_ID);
                }
            }
        }

        /// <summary>
        /// Opens the route card summary for the loaded lines. The order quantity is the sales order
        /// line's Qty when a line exists; with no sales order line, it falls back to the
        /// manufacture quantity.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            tblSalesOrderDetails salesOrderLine = Session.DefaultSession.GetObjectByKey<tblSalesOrderDetails>(headerDetail.SO_Detail_ID);
            double aoOrderQty = ((salesOrderLine != null) ? salesOrderLine.Qty : headerDetail.Man_Qty);
            frmRouteCardSummary2 frmRouteCardSummary = new frmRouteCardSummary2(dtCombi, headerDetail.Man_Qty, aoOrderQty, salesOrderLine, headerDetail.Complete);
            frmRouteCardSummary.StartPosition = FormStartPosition.CenterScreen;
            frmRouteCardSummary.ShowDialog();
        }

        /// <summary>
        /// Unsaved edits are saved before the prompt, so they are kept even if the user then
        /// cancels.
        /// </summary>
        private void btnMarkStagesComplete_Click(object sender, EventArgs e)
        {
            if (changesMade)
            {
                saveRecord();
            }
            if (MessageBox.Show("Mark all routing stages as complete?", "", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // Confirming sets Stage_Complete on every routing stage of this PRO in one update.
                // The detail is then reloaded so the grids show the new state.
                Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderRoutingRoutings SET Stage_Complete = 'True' WHERE PRO_ID = " + headerDetail.PRO_ID);
                loadPODetail();
            }
        }

        /// <summary>
        /// Does nothing when txtSOIN is empty. Otherwise it opens the sales order in
        /// headerDetail.SO_ID as an MDI child of this form's parent.
        /// </summary>
        private void btnGoToSalesOrder_Click(object sender, EventArgs e)
        {
            if (!(txtSOIN.Text == ""))
            {
                frmSalesOrders frmSalesOrders = new frmSalesOrders();
                frmSalesOrders.recordToLoad = headerDetail.SO_ID;
                frmSalesOrders.MdiParent = MdiParent;
                frmSalesOrders.Show();
            }
        }

        /// <summary>
        /// Opens a second routing form for the same PRO. overideLoadingLayout is set before
        /// ShowDialog, so it is already in effect when that form loads.
        /// </summary>
        private void resetGridStylesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmProductionOrderRouting2 frmProductionOrderRouting = new frmProductionOrderRouting2(headerDetail.PRO_ID);
            frmProductionOrderRouting.overideLoadingLayout = true;
            frmProductionOrderRouting.ShowDialog();
        }

        private void btnViewChangeHistory_Click(object sender, EventArgs e)
        {
            // The change history is requested for headerID under the "Production Orders" category.
            frmProductionOrderRoutingChanges frmProductionOrderRoutingChanges = new frmProductionOrderRoutingChanges("Production Orders", headerID);
            frmProductionOrderRoutingChanges.ShowDialog();
        }

        /// <summary>
        /// Deletes the production order after asking for confirmation only when it has SFDC
        /// entries. Answering No keeps it; with no entries, it is deleted without a prompt. One
        /// batch removes the header, its routing stages and its BOM lines. proDeleted is then set
        /// before the form closes.
        /// </summary>
        private void deleteProductionOrderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            object sfdcEntryCount = Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblSFDCEntries WHERE PRO_ID=" + headerID);
            bool canDelete = true;
            if (sfdcEntryCount != null && Convert.ToInt32(sfdcEntryCount) > 0 && MessageBox.Show("There are SFDC entries against this PRO ID, are you sure you want to delete it?", "", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                canDelete = false;
            }
            if (canDelete)
            {
                Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblProductionOrderHeaders WHERE PRO_ID =" + headerID + "; DELETE FROM tblProductionOrderRoutingRoutings WHERE PRO_ID=" + headerID + ";DELETE FROM tblProductionOrderRoutingBOMs WHERE PRO_ID=" + headerID + ";");
                proDeleted = true;
                Close();
            }
        }

        /// <summary>
        /// Recalculates the cost price of each MFR line from its linked sub order, then reloads
        /// dtCombi. This method is public because getMFRValue calls it on a hidden form for each
        /// sub order, so costs are worked out from the deepest level upward. label14 stays visible
        /// while this runs, and Application.DoEvents lets it repaint before and after the work.
        /// </summary>
        public void btnCalcSubPrices_Click(object sender, EventArgs e)
        {
            label14.Visible = true;
            Application.DoEvents();
            if (headerDetail != null)
            {
                using XPCollection<tblProductionOrderRoutingBOMs> mfrLines = new XPCollection<tblProductionOrderRoutingBOMs>();
                mfrLines.CriteriaString = "Work_Center_ID = 'MFR' AND PRO_ID=" + headerDetail.PRO_ID;
                mfrLines.Load();
                if (mfrLines.Count > 0)
                {
                    foreach (tblProductionOrderRoutingBOMs item in mfrLines)
                    {
                        getMFRValue(item);
                    }
                    // Lines are reloaded only when at least one MFR line exists, since only then
                    // can a cost price have changed.
                    loadRecords(dtCombi, headerID);
                }
            }
            else
            {
                MessageBox.Show("Error loading PRO ID " + headerID);
            }
            label14.Visible = false;
            Application.DoEvents();
        }

        /// <summary>
        /// Finds the sub order linked to an MFR line, loads it in a form that is never shown, lets
        /// that form recalculate its own sub-prices, and stores the unit cost on the line. For
        /// example, a combi total of 500 with a Man_Qty of 20 sets Cost_Price to 25. Lines with no
        /// linked sub order are left unchanged.
        /// </summary>
        private void getMFRValue(tblProductionOrderRoutingBOMs mfrRecord)
        {
            object subOrderID = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 PRO_ID FROM tblProductionOrderHeaders WHERE sub_PRO_Detail_ID = " + mfrRecord.BOM_ID);
            if (subOrderID != null)
            {
                frmProductionOrderRouting2 frmProductionOrderRouting = new frmProductionOrderRouting2((int)subOrderID);
                // Load is called directly because the form is never shown. This fills headerDetail
                // and txtCombiTotal, which the next two lines read.
                frmProductionOrderRouting.frmEstimate_Load(null, null);
                frmProductionOrderRouting.btnCalcSubPrices_Click(null, null);
                mfrRecord.Cost_Price = Convert.ToDouble(frmProductionOrderRouting.txtCombiTotal.Text) / frmProductionOrderRouting.headerDetail.Man_Qty;
                mfrRecord.Save();
            }
        }

        /// <summary>
        /// Offers to add the focused line's product to the product database when its PDB cell is
        /// not "True". If the dialog returns OK, its code, issue level, description and UOM are
        /// written back, along with the product type abbreviation, a zero discount and PDB set to
        /// true. Cancelling leaves the row unchanged.
        /// </summary>
        private void addProductToDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridView1.GetFocusedRowCellValue(PDB).ToString() != "True")
            {
                if (MessageBox.Show("Add product to the DB?", "Product not in database...", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    frmNewProductFromLineItem frmNewProductFromLineItem = new frmNewProductFromLineItem();
                    frmNewProductFromLineItem.productCode = gridView1.GetFocusedRowCellValue(combiRequiredProductCode).ToString();
                    frmNewProductFromLineItem.issueLevel = gridView1.GetFocusedRowCellValue(combiIssueLevel).ToString();
                    frmNewProductFromLineItem.Description = gridView1.GetFocusedRowCellValue(combiDescription).ToString();
                    if (frmNewProductFromLineItem.ShowDialog() != DialogResult.OK)
                    {
                        frmNewProductFromLineItem.Dispose();
                        return;
                    }
                    gridView1.SetFocusedRowCellValue(combiRequiredProductCode, frmNewProductFromLineItem.productCode);
                    gridView1.SetFocusedRowCellValue(combiIssueLevel, frmNewProductFromLineItem.issueLevel);
                    gridView1.SetFocusedRowCellValue(combiDescription, frmNewProductFromLineItem.Description);
                    gridView1.SetFocusedRowCellValue(combiDiscount, 0);
                    gridView1.SetFocusedRowCellValue(combiUOM, frmNewProductFromLineItem.UOM);
                    gridView1.SetFocusedRowCellValue(Product_Type_Abb, Common.getProductTypeAbbriviation(frmNewProductFromLineItem.productCode, frmNewProductFromLineItem.issueLevel));
                    gridView1.SetFocusedRowCellValue(PDB, true);
                    frmNewProductFromLineItem.Dispose();
                }
            }
            else
            {
                MessageBox.Show("Product already in DB!");
            }
        }
    }
}
