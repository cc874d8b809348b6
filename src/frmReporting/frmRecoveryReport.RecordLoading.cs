/*
 * Builds the recovery report for sales invoices dated between dtpFrom and dtpTo, filling the
 * shared dtRecords, dtDetailRecords and dtFullDetailRecords tables. It first reads the invoiced
 * delivery quantities, then the production orders tied to those sales order lines, and the stock
 * transactions that moved production order output onto invoiced deliveries taken from stock.
 * Routings, BOM stages, SFDC time entries, purchase deliveries and rework rows for all of these
 * orders are loaded in bulk, and each row is then costed against them. Rows that are plain
 * production orders use the cost card form, and assemblies use frmRecoveryPerAssembly, whose text
 * boxes are read back as numbers. The stock-transaction pass runs last, adds its rows with SA set,
 * and calcTotals is called only after both passes have added every row.
 */
using NORNEREN.CommonCode;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraSpellChecker;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace NORNEREN.frmReporting
{
    public partial class frmRecoveryReport : Form
    {
        /// <summary>
        /// Loads all the selected recovery records
        /// </summary>
        private void loadRecords(bool onlyLoadSARecords = false)
        {
            // Both controls stay disabled for the whole load and are enabled again only on the
            // final lines, after calcTotals.
            btnRecoveryPerCustomer.Enabled = false;
            groupBox3.Enabled = false;
            //clear tables initially
            dtDetailRecords.Rows.Clear();
            // The full-detail table receives one row per received purchase line in the first pass,
            // so it must start empty or rows from the previous load would remain.
            dtFullDetailRecords.Rows.Clear();
            txtEstLabourTotal.Text = "";
            txtActLabourTotal.Text = "";
            txtTotalLabour.Text = "";
            txtTotalBOM.Text = "";
            txtTotalXS.Text = "";
            txtTotalSCM.Text = "";
            txtTotalSCP.Text = "";
            txtXSBaseTotal.Text = "";
            txtBOMBaseTotal.Text = "";
            txtSCPBaseTotal.Text = "";
            txtSCMBaseTotal.Text = "";

            // The two headline boxes show a loading text while the per-row work runs. The other
            // total boxes are blanked above.
            txtRecovery.Text = "Loading...";
            txtRecSales.Text = "Loading...";
            //start
            gridControl1.DataSource = dtRecords;
            // This clears the table that is bound now. dtRecords is replaced by a copy of pros
            // further down and is bound to the grid again at that point.
            dtRecords.Rows.Clear();
            DataTable reqs = new DataTable
            {
            };

            // Sums delivered Qty per sales order detail, invoice, credit note flag and invoice
            // line. The date test uses the day after dtpTo as an exclusive upper bound, so
            // invoices from any time on the dtpTo day are included. Deliveries whose SI_ID is null
            // or 0 are dropped, so every row here belongs to an invoice.
            Common.fillDataTable(reqs, @"SELECT SOD_ID, tblSalesInvoiceHeaders.SI_ID,  tblSalesInvoiceHeaders.Credit_Note, tblSalesOrderRequiredDeliveries.SI_Line_No,  SUM(Qty) as Rec_Qty FROM tblSalesOrderRequiredDeliveries LEFT JOIN tblSalesInvoiceHeaders ON tblSalesOrderRequiredDeliveries.SI_ID = tblSalesInvoiceHeaders.SI_ID " +
"WHERE (tblSalesOrderRequiredDeliveries.SI_ID IS NOT NULL AND tblSalesOrderRequiredDeliveries.SI_ID <> 0 AND tblSalesInvoiceHeaders.SI_Date >= '" + NORNEREN.Common_Code.SqlDate.For(dtpFrom.Value.Date) + "' AND tblSalesInvoiceHeaders.SI_Date < '" + NORNEREN.Common_Code.SqlDate.For(dtpTo.Value.Date.AddDays(1)) + "') GROUP BY SOD_ID, tblSalesInvoiceHeaders.SI_ID,  tblSalesInvoiceHeaders.Credit_Note, tblSalesOrderRequiredDeliveries.SI_Line_No");
            //sodlist
            string sodlist = "989879879898";
            foreach (DataRow dr in reqs.Rows)
            {
                // The list is built by prepending "id," in front of the seed, so every stored ID
                // is followed by a comma. Wrapping the list in a leading comma lets ",id," match a
                // whole ID only. For example, SOD_IDs 12, 5, 12 give "12,seed", then "5,12,seed",
                // and the second 12 is found and skipped. A partial match such as 2 inside 12 is
                // not possible.
                if (!("," + sodlist).Contains("," + dr["SOD_ID"].ToString() + ","))
                {
                    sodlist = dr["SOD_ID"].ToString() + "," + sodlist;
                }
            }

            // dt holds one row per stock-transaction allocation from a production order to an
            // invoiced required delivery with Take_From_Stock set. These rows drive the second
            // pass, which adds the SA rows.
            DataTable dt = new DataTable
            {
            };
            string sttsql = @"SELECT tblStockTransactions.*, tblStockTransactions_tblAllocationObjects.Qty as Calc_Qty, tblProductionOrderHeaders.*, tblSalesOrderDetails.Detail_ID as SOD_ID, tblSalesOrderDetails.Unit_Price, tblSalesOrderDetails.SO_ID as SOID, tblSalesOrderDetails.Qty, tblSalesOrderDetails.Line_No, 0.00 as Sales, tblSalesOrderDetails.Status, tblSalesOrderRequiredDeliveries.Qty as Qty_Required, tblSalesOrderRequiredDeliveries.SI_Line_No, tblSalesInvoiceHeaders.SI_ID, tblSalesInvoiceHeaders.SI_Date, tblCompanies.Company_Name, 0.00 as Rec_Percent, 0.00 as Est_Hrs, 0.00 as Act_Hrs, 0.00 as Act_Cost, 0.00 as BOM, 0.00 as XS, 0.00 as SCM, 0.00 as SCP, tblSalesOrderHeaders.PO_No, (SELECT COUNT(*) FROM tblAttachments WHERE Attachment_Reference = tblProductionOrderHeaders.Product_Code + '/' + tblProductionOrderHeaders.Issue_Level AND Attachment_Type = 'Product') as Files " +
"FROM tblStockTransactions_tblAllocationObjects " +
"INNER JOIN tblStockTransactions ON tblStockTransactions.Transaction_ID = tblStockTransactions_tblAllocationObjects.Transaction_ID " +
"INNER JOIN tblSalesOrderRequiredDeliveries ON tblStockTransactions_tblAllocationObjects.Object_ID = tblSalesOrderRequiredDeliveries.ID " +
"INNER JOIN tblProductionOrderHeaders ON tblProductionOrderHeaders.PRO_ID = tblStockTransactions.Sending_Object_ID " +
"INNER JOIN tblSalesOrderDetails ON tblSalesOrderDetails.Detail_ID = tblSalesOrderRequiredDeliveries.SOD_ID " +
"LEFT JOIN tblSalesInvoiceHeaders ON tblSalesOrderRequiredDeliveries.SI_ID = tblSalesInvoiceHeaders.SI_ID  " +
"INNEr JOIN tblSalesOrderHeaders ON tblSalesOrderHeaders.SO_ID = tblSalesOrderDetails.SO_ID " +
"LEFT JOIN tblCompanies ON tblSalesInvoiceHeaders.InvoiceTo_ID = tblCompanies.Company_ID WHERE tblStockTransactions_tblAllocationObjects.Object_Table_Name = 'tblSalesOrderRequiredDeliveries' AND tblStockTransactions.Sending_Object_Type='ProductionOrder' AND tblStockTransactions_tblAllocationObjects.Object_Table_Name <> 'tblProductionOrderRoutingBOMs' AND tblSalesOrderRequiredDeliveries.Take_From_Stock = 1 AND (tblSalesOrderRequiredDeliveries.SI_ID IS NOT NULL AND tblSalesOrderRequiredDeliveries.SI_ID <> 0 AND tblSalesInvoiceHeaders.SI_Date >= '" + NORNEREN.Common_Code.SqlDate.For(dtpFrom.Value.Date) + "' AND tblSalesInvoiceHeaders.SI_Date < '" + NORNEREN.Common_Code.SqlDate.For(dtpTo.Value.Date.AddDays(1)) + "')";
            // With the search builder's filter box ticked, the same query is used with the
            // builder's condition joined on by AND after the date range.
            if (easySQLSearchStringBuilder1.cbFilterResults.Checked)
            {
                sttsql = @"SELECT tblStockTransactions.*, tblStockTransactions_tblAllocationObjects.Qty as Calc_Qty, tblProductionOrderHeaders.*, tblSalesOrderDetails.Detail_ID as SOD_ID, tblSalesOrderDetails.Unit_Price, tblSalesOrderDetails.SO_ID as SOID, tblSalesOrderDetails.Qty, tblSalesOrderDetails.Line_No, 0.00 as Sales, tblSalesOrderDetails.Status, tblSalesOrderRequiredDeliveries.Qty as Qty_Required, tblSalesOrderRequiredDeliveries.SI_Line_No, tblSalesInvoiceHeaders.SI_ID, tblSalesInvoiceHeaders.SI_Date, tblCompanies.Company_Name, 0.00 as Rec_Percent, 0.00 as Est_Hrs, 0.00 as Act_Hrs, 0.00 as Act_Cost, 0.00 as BOM, 0.00 as XS, 0.00 as SCM, 0.00 as SCP, tblSalesOrderHeaders.PO_No, (SELECT COUNT(*) FROM tblAttachments WHERE Attachment_Reference = tblProductionOrderHeaders.Product_Code + '/' + tblProductionOrderHeaders.Issue_Level AND Attachment_Type = 'Product') as Files " +
              "FROM tblStockTransactions_tblAllocationObjects " +
              "INNER JOIN tblStockTransactions ON tblStockTransactions.Transaction_ID = tblStockTransactions_tblAllocationObjects.Transaction_ID " +
              "INNER JOIN tblSalesOrderRequiredDeliveries ON tblStockTransactions_tblAllocationObjects.Object_ID = tblSalesOrderRequiredDeliveries.ID " +
              "INNER JOIN tblProductionOrderHeaders ON tblProductionOrderHeaders.PRO_ID = tblStockTransactions.Sending_Object_ID " +
              "INNER JOIN tblSalesOrderDetails ON tblSalesOrderDetails.Detail_ID = tblSalesOrderRequiredDeliveries.SOD_ID " +
              "LEFT JOIN tblSalesInvoiceHeaders ON tblSalesOrderRequiredDeliveries.SI_ID = tblSalesInvoiceHeaders.SI_ID  " +
              "INNEr JOIN tblSalesOrderHeaders ON tblSalesOrderHeaders.SO_ID = tblSalesOrderDetails.SO_ID " +
              "LEFT JOIN tblCompanies ON tblSalesInvoiceHeaders.InvoiceTo_ID = tblCompanies.Company_ID WHERE tblStockTransactions_tblAllocationObjects.Object_Table_Name = 'tblSalesOrderRequiredDeliveries' AND tblStockTransactions.Sending_Object_Type='ProductionOrder' AND tblStockTransactions_tblAllocationObjects.Object_Table_Name <> 'tblProductionOrderRoutingBOMs' AND tblSalesOrderRequiredDeliveries.Take_From_Stock = 1" + "  AND (tblSalesOrderRequiredDeliveries.SI_ID IS NOT NULL AND tblSalesOrderRequiredDeliveries.SI_ID <> 0 AND tblSalesInvoiceHeaders.SI_Date >= '" + NORNEREN.Common_Code.SqlDate.For(dtpFrom.Value.Date) + "' AND tblSalesInvoiceHeaders.SI_Date < '" + NORNEREN.Common_Code.SqlDate.For(dtpTo.Value.Date.AddDays(1)) + "') AND " + easySQLSearchStringBuilder1.getString("", true);
            }
            // Columns from tblStockTransactions and tblProductionOrderHeaders come in through
            // their * selections. Later code reads PRO_ID, Man_Qty, TLA and Sending_Object_ID from
            // these rows.
            Common.fillDataTable(dt, sttsql);
            //stt

            string sttslist = "-12321";
            foreach (DataRow dr in dt.Rows)
            {
                // Blank Sending_Object_ID values are skipped, and duplicates are removed with the
                // same comma-wrapped match used for sodlist.
                if (dr["Sending_Object_ID"].ToString() != "" && !("," + sttslist).Contains("," + dr["Sending_Object_ID"].ToString() + ","))
                {
                    // The list keeps a non-empty seed, so the IN lists built from it always have
                    // at least one entry.
                    sttslist = dr["Sending_Object_ID"].ToString() + "," + sttslist;
                }
            }
            //get all pro's
            DataTable pros = new DataTable
            {
            };
            // Loads top-level production orders for the invoiced sales order lines, meaning rows
            // whose sub_PRO_ID is 0 or null and whose SO_ID is not 0. Sub_Level_Count counts the
            // orders that name this one as their sub_PRO_ID. Date_Last_Invoiced is the invoice
            // date of the delivery with the latest Date_Required. With the filter box ticked, the
            // builder's condition is added before ORDER BY.
            string prosql = "SELECT tblProductionOrderHeaders.*, tblSalesOrderDetails.Unit_Price, tblSalesOrderDetails.Qty, tblSalesOrderDetails.Line_No, 0.00 as Sales, tblSalesOrderDetails.Status, tblCompanies.Company_Name, 0.00 as Rec_Percent, 0.00 as Est_Hrs, 0.00 as Act_Hrs, 0.00 as Act_Cost, 0.00 as BOM, 0.00 as XS, 0.00 as SCM, 0.00 as SCP, 0.00 as BOM_Base, 0.00 as XS_Base, 0.00 as SCM_Base, 0.00 as SCP_Base, tblSalesOrderHeaders.PO_No, (SELECT COUNT(*) FROM tblAttachments WHERE Attachment_Reference = tblProductionOrderHeaders.Product_Code + '/' + tblProductionOrderHeaders.Issue_Level AND Attachment_Type = 'Product') as Files, (SELECT TOP 1 tblSalesInvoiceHeaders.SI_Date FROM tblSalesOrderRequiredDeliveries INNEr JOIN  tblSalesInvoiceHeaders ON tblSalesInvoiceHeaders.SI_ID = tblSalesOrderRequiredDeliveries.SI_ID WHERE tblSalesOrderRequiredDeliveries.SOD_ID = tblProductionOrderHeaders.SO_Detail_ID ORDER BY tblSalesOrderRequiredDeliveries.Date_Required DESC) as Date_Last_Invoiced, (SELECT COUNT(*) FROM tblProductionOrderHeaders as table2 WHERE table2.sub_PRO_ID = tblProductionOrderHeaders.PRO_ID) as Sub_Level_Count FROM tblProductionOrderHeaders INNER JOIN tblSalesOrderDetails ON tblSalesOrderDetails.Detail_ID = tblProductionOrderHeaders.SO_Detail_ID INNEr JOIN tblSalesOrderHeaders ON tblSalesOrderHeaders.SO_ID = tblSalesOrderDetails.SO_ID LEFT JOIN tblCompanies ON tblProductionOrderHeaders.PROTo_ID = tblCompanies.Company_ID WHERE tblProductionOrderHeaders.SO_Detail_ID IN (" + sodlist + ") AND (tblProductionOrderHeaders.sub_PRO_ID = 0 OR tblProductionOrderHeaders.sub_PRO_ID IS NULL) AND (tblProductionOrderHeaders.SO_ID <> 0) ORDER BY PRO_ID, sub_PRO_ID ASC"; if (easySQLSearchStringBuilder1.cbFilterResults.Checked)
            {
                prosql = "SELECT tblProductionOrderHeaders.*, tblSalesOrderDetails.Unit_Price, tblSalesOrderDetails.Qty, tblSalesOrderDetails.Line_No, 0.00 as Sales, tblSalesOrderDetails.Status, tblCompanies.Company_Name, 0.00 as Rec_Percent, 0.00 as Est_Hrs, 0.00 as Act_Hrs, 0.00 as Act_Cost, 0.00 as BOM, 0.00 as XS, 0.00 as SCM, 0.00 as SCP, 0.00 as BOM_Base, 0.00 as XS_Base, 0.00 as SCM_Base, 0.00 as SCP_Base, tblSalesOrderHeaders.PO_No, (SELECT COUNT(*) FROM tblAttachments WHERE Attachment_Reference = tblProductionOrderHeaders.Product_Code + '/' + tblProductionOrderHeaders.Issue_Level AND Attachment_Type = 'Product') as Files, (SELECT TOP 1 tblSalesInvoiceHeaders.SI_Date FROM tblSalesOrderRequiredDeliveries INNEr JOIN  tblSalesInvoiceHeaders ON tblSalesInvoiceHeaders.SI_ID = tblSalesOrderRequiredDeliveries.SI_ID WHERE tblSalesOrderRequiredDeliveries.SOD_ID = tblProductionOrderHeaders.SO_Detail_ID ORDER BY tblSalesOrderRequiredDeliveries.Date_Required DESC) as Date_Last_Invoiced, (SELECT COUNT(*) FROM tblProductionOrderHeaders as table2 WHERE table2.sub_PRO_ID = tblProductionOrderHeaders.PRO_ID) as Sub_Level_Count FROM tblProductionOrderHeaders INNER JOIN tblSalesOrderDetails ON tblSalesOrderDetails.Detail_ID = tblProductionOrderHeaders.SO_Detail_ID INNEr JOIN tblSalesOrderHeaders ON tblSalesOrderHeaders.SO_ID = tblSalesOrderDetails.SO_ID LEFT JOIN tblCompanies ON tblProductionOrderHeaders.PROTo_ID = tblCompanies.Company_ID WHERE tblProductionOrderHeaders.SO_Detail_ID IN (" + sodlist + ") AND (tblProductionOrderHeaders.sub_PRO_ID = 0 OR tblProductionOrderHeaders.sub_PRO_ID IS NULL) AND (tblProductionOrderHeaders.SO_ID <> 0) AND " + easySQLSearchStringBuilder1.getString("", true) + " ORDER BY PRO_ID, sub_PRO_ID ASC";
            }

            Common.fillDataTable(pros, prosql);

            // These flag columns exist only in memory and are set during costing. Only
            // Assembly_Has_No_Lines, SA and SI_Price_Wrong get a false default, so the other flags
            // stay DBNull unless a stage sets them to true.
            pros.Columns.Add("Not_Costed", typeof(bool));
            pros.Columns.Add("BOM_Not_Costed", typeof(bool));
            pros.Columns.Add("SCP_Not_Costed", typeof(bool));
            pros.Columns.Add("SCM_Not_Costed", typeof(bool));
            pros.Columns.Add("BOM_Not_Costed_No_Value", typeof(bool));
            pros.Columns.Add("SCP_Not_Costed_No_Value", typeof(bool));
            pros.Columns.Add("SCM_Not_Costed_No_Value", typeof(bool));
            pros.Columns.Add("XS_Not_Costed_No_Value", typeof(bool));
            pros.Columns.Add("BOM_Not_Received", typeof(bool));
            pros.Columns.Add("SCP_Not_Received", typeof(bool));
            pros.Columns.Add("SCM_Not_Received", typeof(bool));
            pros.Columns.Add("Assembly_Has_No_Lines", typeof(bool));
            pros.Columns.Add("Sub_Level", typeof(bool));
            pros.Columns.Add("Rework", typeof(bool));
            pros.Columns.Add("Remake", typeof(bool));
            pros.Columns["Assembly_Has_No_Lines"].DefaultValue = false;
            pros.Columns.Add("SA", typeof(bool));
            pros.Columns["SA"].DefaultValue = false;
            pros.Columns.Add("SI_Price_Wrong", typeof(bool));
            pros.Columns["SI_Price_Wrong"].DefaultValue = false;
            // Machining_Value, SI_Value, MV_Rate and Full_Qty are filled per row below. SI_ID is a
            // string because it holds a list of invoice and line pairs, not a single ID.
            pros.Columns.Add("Machining_Value", typeof(Double));
            pros.Columns.Add("SI_Value", typeof(Double));
            pros.Columns.Add("MV_Rate", typeof(Double));
            pros.Columns.Add("Full_Qty", typeof(Double));
            pros.Columns.Add("SI_ID", typeof(string));
            //routing list
            string routs = "-12321";
            int count = 0;
            // Every production order ID is prepended to routs with no duplicate check, using the
            // same "id," pattern as the other lists.
            foreach (DataRow dr in pros.Rows)
            {
                count += 1;
                routs = dr["PRO_ID"].ToString() + "," + routs;
            }

            // Adding the stock-transaction senders means the bulk tables below also hold data for
            // the production orders costed in the second pass.
            routs = routs + "," + sttslist;
            //rounts
            DataTable rounts = new DataTable
            {
            };
            // Routing rows with Alternative = 1 are left out. The second pass uses these rows to
            // find each order's Routing_IDs for its time query.
            Common.fillDataTable(rounts, "SELECT tblProductionOrderRoutingRoutings.* FROM tblProductionOrderRoutingRoutings WHERE Alternative <> 1 AND (PRO_ID IN (" + routs + "))");
            //boms
            DataTable boms = new DataTable
            {
            };
            // This BOM stage table is shared by both passes. The first pass writes zeros over null
            // cost fields in its rows, so those values are already normalised when the second pass
            // reads the same rows.
            Common.fillDataTable(boms, "SELECT tblProductionOrderRoutingBOMs.* FROM tblProductionOrderRoutingBOMs WHERE Alternative <> 1 AND (PRO_ID IN (" + routs + "))");
            //all sfdcs
            DataTable sfdcs = new DataTable
            {
            };
            // Only finished SFDC entries are kept: End_Time is set and later than the fixed
            // cutoff, and Start_Time is no later than the end of the dtpTo day. Entries that
            // started before dtpFrom are still counted.
            Common.fillDataTable(sfdcs, "SELECT tblSFDCEntries.* FROM tblSFDCEntries WHERE End_Time IS NOT NULL AND End_Time > '01/01/1901' AND Start_Time <= '" + NORNEREN.Common_Code.SqlDate.For(dtpTo.Value.Date.AddDays(1)) + "' AND PRO_ID IN (" + routs + ")");
            //get all pols
            DataTable pols = new DataTable
            {
            };
            // Each row is a purchase delivery note line joined to its required delivery and its
            // purchase order line, so that Del_Qty and Unit_Price are available. The rows are
            // matched to production orders through Works_Order_No and Routing_Stage.
            Common.fillDataTable(pols, "SELECT tblPurchaseOrderDeliveryNoteDetails.*, tblPurchaseOrderDetails.Unit_Price, tblPurchaseOrderDetails.PO_ID, tblPurchaseOrderDetails.Non_Stock_Part_Description as PO_Description, tblPurchaseOrderRequiredDeliveries.Qty as Del_Qty, tblPurchaseOrderRequiredDeliveries.Works_Order_No, tblPurchaseOrderRequiredDeliveries.Routing_Stage FROM tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails LEFT JOIN tblPurchaseOrderRequiredDeliveries ON tblPurchaseOrderRequiredDeliveries.ID = tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails.RequieredDelivery INNER JOIN  tblPurchaseOrderDetails ON tblPurchaseOrderRequiredDeliveries.POD_ID = tblPurchaseOrderDetails.Detail_ID INNER JOIN tblPurchaseOrderDeliveryNoteDetails ON tblPurchaseOrderDeliveryNoteDetails.ID = tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails.DeliveryNote  WHERE tblPurchaseOrderRequiredDeliveries.Works_Order_No IN (" + routs + ")");

            //reworks
            DataTable reworks = new DataTable();
            // Rework and remake rows for every production order in routs. Each one flags the
            // matching report row in the first loop.
            Common.fillDataTable(reworks, "SELECT tblProductionReworkRemake.* FROM tblProductionReworkRemake WHERE PRO_ID IN (" + routs + ")");

            // Copying replaces the field with a fresh table, so the columns added to dtRecords
            // later do not build up across repeated loads. Later code writes only to the copy.
            dtRecords = pros.Copy();

            double total = 0;
            // The grid must be bound again because dtRecords now refers to the new copy, not the
            // table bound at the start.
            gridControl1.DataSource = dtRecords;
            // Lets the form process pending messages, so the grid shows the uncosted rows before
            // the long per-row loop starts.
            Application.DoEvents();

            // When onlyLoadSARecords is true, this costing loop is skipped. The rows from pros
            // keep their query values, and only the stock-transaction pass below runs.
            if (!onlyLoadSARecords)
            {
                //calculate costs for all but TLA records
                foreach (DataRow dr in dtRecords.Rows)
                {
                    // The DataTable filter syntax matches on the rework flag and this order's
                    // PRO_ID. Any match sets the report flag, and more than one match sets it only
                    // once.
                    if (reworks.Select("Rework = 1 AND PRO_ID =" + dr["PRO_ID"].ToString()).Length != 0)
                    {
                        dr["Rework"] = 1;
                    }

                    if (reworks.Select("Remake = 1 AND PRO_ID =" + dr["PRO_ID"].ToString()).Length != 0)
                    {
                        dr["Remake"] = 1;
                    }
                    // soQty is the quantity invoiced in the date range for this sales order line.
                    // Every row here was selected by an SO_Detail_ID taken from reqs, so the sum
                    // has at least one row to add up.
                    double soQty = Convert.ToDouble(reqs.Compute("SUM(Rec_Qty)", "SOD_ID = " + dr["SO_Detail_ID"].ToString()));
                    double manQty = Convert.ToDouble(dr["Man_Qty"]);

                    // The order's own manufactured quantity moves to Full_Qty, and Man_Qty now
                    // holds the invoiced quantity. From here on, reading dr["Man_Qty"] gives the
                    // invoiced quantity, while the local manQty keeps the original.
                    dr["Full_Qty"] = manQty;
                    dr["Man_Qty"] = soQty;

                    dr["SA"] = false;
                    // Lists every invoice line in the range for this sales order line. A credit
                    // note and an invoice for the same line both appear here.
                    DataRow[] invoices = reqs.Select("SOD_ID = " + dr["SO_Detail_ID"].ToString());

                    string invList = "";
                    double sivalue = 0;

                    foreach (DataRow invoice in invoices)
                    {
                        // Pairs are written as "SI_ID/SI_Line_No" and separated by spaces, so two
                        // lines give, for example, "101/1 102/3 ".
                        invList = invList + invoice["SI_ID"].ToString() + "/" + invoice["SI_Line_No"].ToString() + " ";

                        if (invoice["SI_ID"].ToString() != "")
                        {
                            // Net_Price is summed per invoice line. A credit note line subtracts
                            // its value, so an invoice of 500 plus a credit of 100 gives an
                            // SI_Value of 400.
                            object lineNetPrice = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT SUM(Net_Price) FROM tblSalesInvoiceDetails WHERE SI_ID = " + invoice["SI_ID"].ToString() + " AND Line_No = " + invoice["SI_Line_No"].ToString());
                            if (lineNetPrice != null)
                            {
                                // Credit_Note comes from a bit column, and its string form is
                                // "True" when it is set.
                                if (invoice["Credit_Note"].ToString() != "True")
                                {
                                    sivalue += Convert.ToDouble(lineNetPrice);
                                }
                                else
                                {
                                    sivalue -= Convert.ToDouble(lineNetPrice);
                                }
                            }
                        }
                    }

                    dr["SI_Value"] = sivalue;
                    dr["SI_ID"] = invList;

                    bool recOverTime = false;

                    // Only orders that no other order names as sub_PRO_ID, and that are not
                    // flagged TLA, are costed inline with the cost card. Every other row falls
                    // through to the assembly path after this block.
                    if (dr["Sub_Level_Count"].ToString() == "0")
                    {
                        if (dr["TLA"] == DBNull.Value || !Convert.ToBoolean(dr["TLA"].ToString()))
                        {
                            // A cost card form is created for each row, set up with
                            // skipRecoveryHistory, and loaded with reducedLoad2. Its results are
                            // then read from its controls as text. The form is disposed at the end
                            // of this branch.
                            frmCosting.frmCostCard frm = new frmCosting.frmCostCard(Convert.ToInt32(dr["PRO_ID"]));
                            frm.skipRecoveryHistory = true;
                            frm.reducedLoad2(recOverTime, Convert.ToDouble(dr["Unit_Price"]));
                            double rec = 0;

                            dr["Rec_Percent"] = 0;

                            // The recovery percent and unit value from the card are used only when
                            // its SI value total is not zero. Otherwise Rec_Percent stays 0, which
                            // later zeroes Machining_Value.
                            if (Convert.ToDouble(frm.txtSI_Value_Total.Text) != 0)
                            {
                                // If the label does not parse, rec stays 0. Infinity and NaN are
                                // also kept out, so Rec_Percent is always a finite number.
                                double.TryParse(frm.lblRecovery.Text, out rec);
                                if (!double.IsInfinity(rec) && !double.IsNaN(rec))
                                {
                                    dr["Rec_Percent"] = rec;
                                }

                                dr["Unit_Price"] = Convert.ToDouble(frm.lblSOUnitValue.Text);
                            }

                            // A description is looked up only when the row has none and
                            // sub_PRO_Detail_ID is not 0.
                            if (dr["Non_Productive_Description"].ToString() == "" && Convert.ToInt32(dr["sub_PRO_Detail_ID"]) != 0)
                            {
                                dr["Non_Productive_Description"] = CommonCode.Common.getProductionOrderDescription(Convert.ToInt32(dr["PRO_ID"]));
                            }

                            double SOPrice = Convert.ToDouble(dr["Unit_Price"]);
                            // Counts the production orders that name this one as their sub_PRO_ID.
                            // When the count is above 0, the price is taken from the card and
                            // treated as a total that is divided by quantity below.
                            object SA = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblProductionOrderHeaders WHERE sub_PRO_ID = " + dr["PRO_ID"].ToString());
                            if (SA != null)
                            {
                                if ((int)SA > 0)
                                    SOPrice = Convert.ToDouble(frm.E6.Text);
                            }

                            if (double.IsInfinity(SOPrice))
                                SOPrice = 0;

                            // mQty is the invoiced quantity, because Man_Qty was overwritten
                            // above.
                            double mQty = Convert.ToDouble(dr["Man_Qty"]);

                            // recOverTime is always false here, so the price is divided only when
                            // SA is above 0. The divisor is the original manufactured quantity.
                            // For example, a card total of 1200 over 10 units gives a unit price
                            // of 120.
                            if ((int)SA > 0 | recOverTime)
                            {
                                SOPrice = SOPrice / manQty;
                                dr["Unit_Price"] = SOPrice;
                            }

                            // Sales is the invoiced quantity times the unit price. For example, 4
                            // invoiced at 120 gives 480.
                            double sales = mQty * SOPrice;
                            dr["Sales"] = sales;
                            total = total + sales;

                            double act = 0;
                            double actcost = 0;
                            //calc actual hours
                            DataRow[] sfdcrows = sfdcs.Select("PRO_ID = " + dr["PRO_ID"].ToString());
                            double minutes = 0;
                            double ccost = 0;
                            // Each finished SFDC entry adds its length in minutes, and its cost as
                            // Hourly_Cost_Rate times its length in hours. For example, 90 minutes
                            // at 20 per hour adds 90 minutes and a cost of 30.
                            foreach (DataRow row in sfdcrows)
                            {
                                DateTime endtime = (DateTime)row["End_Time"];
                                TimeSpan span = endtime.Subtract((DateTime)row["Start_Time"]);
                                minutes += span.TotalMinutes;
                                ccost += Convert.ToDouble(row["Hourly_Cost_Rate"]) * span.TotalHours;
                            }
                            act += minutes;
                            actcost += ccost;
                            // Time is pro-rated from the whole order to the invoiced part. For
                            // example, 120 minutes with manQty 10 and soQty 4 gives 48 minutes,
                            // which is stored as 0.8 hours. Infinity and NaN become 0.
                            act = act / manQty * soQty;
                            act = Double.IsInfinity(act) ? 0 : act;
                            dr["Act_Hrs"] = (Double.IsNaN(act) ? 0 : act) / 60;
                            // The labour cost is pro-rated in the same way, and a non-finite
                            // result becomes 0.
                            dr["Act_Cost"] = Double.IsNaN(actcost / manQty * soQty) || Double.IsInfinity(actcost / manQty * soQty) ? 0 : actcost / manQty * soQty;

                            // These are the order's BOM stages from the shared bulk table. Each
                            // stage adds to one of four cost buckets: BOM, SCP, SCM or XS.
                            DataRow[] boms2 = boms.Select("PRO_ID = " + dr["PRO_ID"].ToString());

                            double bcost = 0;
                            double scpcost = 0;
                            double scmcost = 0;
                            double xscost = 0;

                            double bcost2 = 0;
                            double scpcost2 = 0;
                            double scmcost2 = 0;
                            double xscost2 = 0;
                            foreach (DataRow row in boms2)
                            {
                                double cost = 0;
                                double bcost3 = 0;

                                // These are the purchase delivery lines booked to this order and
                                // to this stage's routing stage number.
                                DataRow[] plines = pols.Select("Works_Order_No = " + row["PRO_ID"].ToString() + " AND Routing_Stage = " + row["Routing_Stage"].ToString());
                                // Work centres CAR, XS, FIM, MFR and REM, and stages marked FOC,
                                // skip the costed and received checks below. They can still add
                                // cost in the next block.
                                if (row["Work_Center_ID"].ToString() != "CAR" && row["Work_Center_ID"].ToString() != "XS" && row["Work_Center_ID"].ToString() != "FIM" && row["Work_Center_ID"].ToString() != "MFR" && row["Work_Center_ID"].ToString() != "REM" && row["FOC"].ToString() != "True")
                                {
                                    bool foundLineWithoutNominal = false;
                                    foreach (DataRow po in plines)
                                    {
                                        // A purchase line with a null or zero NT_ID causes the
                                        // stage to be treated as not costed, even if other lines
                                        // have one.
                                        if (po["NT_ID"] == DBNull.Value || (int)po["NT_ID"] == 0)
                                        {
                                            foundLineWithoutNominal = true;
                                            break;
                                        }
                                    }
                                    // Null cost fields are written back into the shared boms row
                                    // as 0. This lets the sums below, and the later pass, convert
                                    // them without a null check.
                                    row["Set_Batch_Cost"] = (row["Set_Batch_Cost"] == DBNull.Value) ? 0 : row["Set_Batch_Cost"];
                                    row["Cost_Price"] = (row["Cost_Price"] == DBNull.Value) ? 0 : row["Cost_Price"];
                                    row["Other_Costs"] = (row["Other_Costs"] == DBNull.Value) ? 0 : row["Other_Costs"];
                                    if (Convert.ToDouble(row["Set_Batch_Cost"]) != 0 || Convert.ToDouble(row["Cost_Price"]) != 0 || Convert.ToDouble(row["Other_Costs"]) != 0)
                                    {
                                        // The stage has a value but no usable purchase lines. Then
                                        // the count query decides the flag: with no required
                                        // deliveries for the whole order, or with a line missing
                                        // NT_ID, the stage counts as not costed. Otherwise it
                                        // counts as not yet received.
                                        if (plines.Length == 0 | foundLineWithoutNominal)
                                        {
                                            if ((int)DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblPurchaseOrderRequiredDeliveries WHERE Works_Order_No = " + row["PRO_ID"].ToString()) == 0 | foundLineWithoutNominal)
                                            {
                                                dr["Not_Costed"] = true;
                                                // BOM and BOP stages both set the BOM flags. Any
                                                // other work centre sets only the general Not_Costed
                                                // flag.
                                                if (row["Work_Center_ID"].ToString() == "BOM" || row["Work_Center_ID"].ToString() == "BOP")
                                                {
                                                    dr["BOM_Not_Costed"] = true;
                                                }

                                                if (row["Work_Center_ID"].ToString() == "SCM")
                                                {
                                                    dr["SCM_Not_Costed"] = true;
                                                }

                                                if (row["Work_Center_ID"].ToString() == "SCP")
                                                {
                                                    dr["SCP_Not_Costed"] = true;
                                                }
                                            }
                                            else
                                            {
                                                dr["Not_Costed"] = true;
                                                if (row["Work_Center_ID"].ToString() == "BOM" || row["Work_Center_ID"].ToString() == "BOP")
                                                {
                                                    dr["BOM_Not_Received"] = true;
                                                }

                                                if (row["Work_Center_ID"].ToString() == "SCM")
                                                {
                                                    dr["SCM_Not_Received"] = true;
                                                }

                                                if (row["Work_Center_ID"].ToString() == "SCP")
                                                {
                                                    dr["SCP_Not_Received"] = true;
                                                }
                                            }
                                        }
                                    }
                                    else if (Convert.ToDouble(row["Set_Batch_Cost"]) == 0 && Convert.ToDouble(row["Cost_Price"]) == 0 && Convert.ToDouble(row["Other_Costs"]) == 0)
                                    {
                                        if (plines.Length == 0 || row["FOC"].ToString() != "True")
                                        {
                                            if (row["Work_Center_ID"].ToString() == "BOM" || row["Work_Center_ID"].ToString() == "BOP")
                                            {
                                                dr["BOM_Not_Costed_No_Value"] = true;
                                            }

                                            if (row["Work_Center_ID"].ToString() == "SCM")
                                            {
                                                dr["SCM_Not_Costed_No_Value"] = true;
                                            }

                                            if (row["Work_Center_ID"].ToString() == "SCP")
                                            {
                                                dr["SCP_Not_Costed_No_Value"] = true;
                                            }
                                        }
                                    }
                                }

                                // FIM and MFR stages add no cost. Every other work centre,
                                // including the ones excluded above, is priced from its purchase
                                // lines.
                                if (row["Work_Center_ID"].ToString() != "FIM" && row["Work_Center_ID"].ToString() != "MFR")
                                {
                                    foreach (DataRow po in plines)
                                    {
                                        double UPrice = 0;
                                        // If the price does not parse, UPrice stays 0 and the line
                                        // adds nothing to the cost, but a full-detail row is still
                                        // written.
                                        double.TryParse(po["Unit_Price"].ToString(), out UPrice);

                                        // Only lines with a positive delivered quantity are
                                        // priced. For example, Del_Qty 5 at a unit price of 20
                                        // gives a base of 100, and a 15 percent markup adds 15, so
                                        // cost rises by 115 while the base rises by 100.
                                        if (Convert.ToDouble(po["Del_Qty"]) > 0)
                                        {
                                            double init_val = Convert.ToDouble(po["Del_Qty"]);
                                            double init = init_val * UPrice;
                                            double percMU = Convert.ToDouble(row["Percent_Mark_Up"]);
                                            double perc = init / 100 * percMU;

                                            cost = cost + init + perc;
                                            bcost3 += init;

                                            //FULL DETAIL SUBREPORT

                                            DataRow fdRow = dtFullDetailRecords.NewRow();
                                            fdRow["PRO_ID"] = row["PRO_ID"];
                                            fdRow["Stage"] = row["Routing_Stage"];
                                            fdRow["Work_Centre_ID"] = row["Work_Center_ID"];
                                            fdRow["PO_Qty"] = init_val;
                                            fdRow["PO_Unit"] = UPrice;
                                            fdRow["PO_Description"] = po["PO_Description"];
                                            fdRow["PO_ID"] = po["PO_ID"];
                                            fdRow["Description"] = row["Req_Product_Description"];
                                            // Value and Base_Value hold the stage's running totals
                                            // at this line, not the line's own amount. They are
                                            // not pro-rated to the invoiced quantity.
                                            fdRow["Value"] = cost;
                                            fdRow["Base_Value"] = bcost3;
                                            dtFullDetailRecords.Rows.Add(fdRow);
                                        }
                                    }

                                    // Stage totals are pro-rated to the invoiced part. For
                                    // example, a cost of 115 with manQty 10 and soQty 4 gives 46.
                                    cost = cost / manQty * soQty;

                                    bcost3 = bcost3 / manQty * soQty;

                                    // One detail row is added for every priced stage, even when it
                                    // had no purchase lines, in which case its value is 0.
                                    DataRow drow = dtDetailRecords.NewRow();
                                    drow["PRO_ID"] = row["PRO_ID"];
                                    drow["Stage"] = row["Routing_Stage"];
                                    drow["Work_Centre_ID"] = row["Work_Center_ID"];
                                    if (row["Work_Center_ID"].ToString() == "XS")
                                    {
                                        // XS stages ignore purchase lines. Because of operator
                                        // precedence, only Cost_Price times Req_Product_Qty times
                                        // the invoiced quantity is multiplied. For example, 50 +
                                        // 10 + 2 × 3 × 4 gives 84.
                                        drow["Value"] = Convert.ToDouble(row["Set_Batch_Cost"]) + Convert.ToDouble(row["Carriage_Price"]) + Convert.ToDouble(row["Cost_Price"]) * Convert.ToDouble(row["Req_Product_Qty"]) * mQty;
                                        drow["Base_Value"] = Convert.ToDouble(row["Set_Batch_Cost"]) + Convert.ToDouble(row["Carriage_Price"]) + Convert.ToDouble(row["Cost_Price"]) * Convert.ToDouble(row["Req_Product_Qty"]) * mQty;

                                        if (Convert.ToDouble(row["Set_Batch_Cost"]) == 0 && Convert.ToDouble(row["Cost_Price"]) == 0 && Convert.ToDouble(row["Other_Costs"]) == 0)
                                        {
                                            dr["XS_Not_Costed_No_Value"] = true;
                                        }
                                    }
                                    else
                                    {
                                        drow["Value"] = cost;
                                        drow["Base_Value"] = bcost3;
                                    }
                                    dtDetailRecords.Rows.Add(drow);

                                    if (row["Work_Center_ID"].ToString() == "XS")
                                    {
                                        double value = Convert.ToDouble(row["Set_Batch_Cost"]) + Convert.ToDouble(row["Carriage_Price"]) + Convert.ToDouble(row["Cost_Price"]) * Convert.ToDouble(row["Req_Product_Qty"]) * mQty;
                                        // XS cost adds the stage's percent markup to its value,
                                        // while the base bucket keeps the value without markup.
                                        // For example, 84 with a 10 percent markup adds 92.4 to
                                        // the cost and 84 to the base.
                                        xscost = xscost + value + value / 100 * Convert.ToDouble(row["Percent_Mark_Up"]);
                                        xscost2 += value;
                                    }
                                    else if (row["Work_Center_ID"].ToString() == "SCM")
                                    {
                                        scmcost = scmcost + cost;
                                        scmcost2 += bcost3;
                                    }
                                    else if (row["Work_Center_ID"].ToString() == "SCP")
                                    {
                                        scpcost = scpcost + cost;
                                        scpcost2 += bcost3;
                                    }
                                    else
                                    {
                                        // Any work centre that is not XS, SCM or SCP, such as BOM,
                                        // BOP, CAR or REM, adds to the BOM bucket.
                                        bcost = bcost + cost;
                                        bcost2 += bcost3;
                                    }
                                }
                            }
                            // The machining value is the sales amount left after all four
                            // marked-up buckets are taken off.
                            dr["Machining_Value"] = sales - scmcost - scpcost - bcost - xscost;
                            dr["BOM"] = bcost;
                            dr["SCP"] = scpcost;
                            dr["SCM"] = scmcost;
                            dr["XS"] = xscost;
                            dr["BOM_Base"] = bcost2;
                            dr["SCP_Base"] = scpcost2;
                            dr["SCM_Base"] = scmcost2;
                            dr["XS_Base"] = xscost2;
                            // Estimated hours come straight from the card's total and are not
                            // pro-rated to the invoiced quantity.
                            dr["Est_Hrs"] = Convert.ToDouble(frm.txtEstTotalHours.Text);
                            // A zero recovery percent forces the machining value to 0, so rows the
                            // card could not value show no machining value.
                            if (Convert.ToDouble(dr["Rec_Percent"]) == 0)
                            {
                                dr["Machining_Value"] = 0;
                            }

                            frm.Dispose();

                            Application.DoEvents();
                            // The row is finished, so the loop skips the assembly path that
                            // follows.
                            continue;
                        }
                    }

                    // This path is reached by TLA rows and by rows with sub-level orders. The
                    // assembly form is given the invoiced quantity as its allocation before
                    // loadRecords, and its totals are then read back from its text boxes.
                    frmRecoveryPerAssembly frm2 = new frmRecoveryPerAssembly(Convert.ToInt32(dr["PRO_ID"]), 0);
                    frm2.sod_allocation_qty = Convert.ToDouble(dr["Man_Qty"]);
                    frm2.loadRecords();

                    double tot, base_bom, base_xscost, subBOM, subSCP, subSCM, subXS, base_scp, base_scm, unitPrice;
                    double perc2;

                    // Every TryParse leaves 0 when a box is empty or not numeric, so a missing
                    // total counts as zero.
                    double.TryParse(frm2.txtRecSales.Text, out tot);
                    double.TryParse(frm2.txtTotalSCM.Text, out subSCM);
                    double.TryParse(frm2.txtTotalSCP.Text, out subSCP);
                    double.TryParse(frm2.txtTotalXS.Text, out subXS);
                    double.TryParse(frm2.txtTotalBOM.Text, out subBOM);
                    double.TryParse(frm2.txtSCMBaseTotal.Text, out base_scm);
                    double.TryParse(frm2.txtSCPBaseTotal.Text, out base_scp);
                    double.TryParse(frm2.txtXSBaseTotal.Text, out base_xscost);
                    double.TryParse(frm2.txtBOMBaseTotal.Text, out base_bom);

                    //worker costs
                    double actcost22, estcost, labourCost;
                    double.TryParse(frm2.txtActLabourTotal.Text, out actcost22);
                    double.TryParse(frm2.txtEstLabourTotal.Text, out estcost);
                    double.TryParse(frm2.txtTotalLabour.Text, out labourCost);
                    double.TryParse(frm2.txtUnitPrice.Text, out unitPrice);

                    // Assembly totals are scaled from the sales order line quantity to the
                    // allocated quantity. For example, a total of 2000 for 10 ordered units with 4
                    // allocated gives 800.
                    tot = tot / frm2.soDetail.Qty * frm2.sod_allocation_qty;
                    subSCM = subSCM / frm2.soDetail.Qty * frm2.sod_allocation_qty;
                    subSCP = subSCP / frm2.soDetail.Qty * frm2.sod_allocation_qty;
                    subBOM = subBOM / frm2.soDetail.Qty * frm2.sod_allocation_qty;
                    subXS = subXS / frm2.soDetail.Qty * frm2.sod_allocation_qty;
                    base_scm = base_scm / frm2.soDetail.Qty * frm2.sod_allocation_qty;
                    base_scp = base_scp / frm2.soDetail.Qty * frm2.sod_allocation_qty;
                    base_bom = base_bom / frm2.soDetail.Qty * frm2.sod_allocation_qty;
                    base_xscost = base_xscost / frm2.soDetail.Qty * frm2.sod_allocation_qty;

                    actcost22 = actcost22 / frm2.soDetail.Qty * frm2.sod_allocation_qty;
                    estcost = estcost / frm2.soDetail.Qty * frm2.sod_allocation_qty;
                    labourCost = labourCost / frm2.soDetail.Qty * frm2.sod_allocation_qty;

                    // The margin left after the four material buckets is compared with the total
                    // labour cost. For example, 1000 in sales less 400 in materials leaves 600,
                    // and 600 / 500 − 1 gives 20 percent.
                    perc2 = tot - subBOM - subXS - subSCP - subSCM;
                    perc2 = (perc2 / labourCost - 1) * 100;

                    // Four summary detail rows are added for the assembly, one per bucket, all at
                    // stage 0, in place of the per-stage rows added on the inline path.
                    DataRow bomRow = dtDetailRecords.NewRow();
                    bomRow["PRO_ID"] = dr["PRO_ID"];
                    bomRow["Stage"] = 0;
                    bomRow["Work_Centre_ID"] = "BOM";
                    bomRow["Value"] = subBOM;
                    bomRow["Base_Value"] = base_bom;
                    dtDetailRecords.Rows.Add(bomRow);
                    DataRow scpRow = dtDetailRecords.NewRow();
                    scpRow["PRO_ID"] = dr["PRO_ID"];
                    scpRow["Stage"] = 0;
                    scpRow["Work_Centre_ID"] = "SCP";
                    scpRow["Value"] = subSCP;
                    scpRow["Base_Value"] = base_scp;
                    dtDetailRecords.Rows.Add(scpRow);
                    DataRow scmRow = dtDetailRecords.NewRow();
                    scmRow["PRO_ID"] = dr["PRO_ID"];
                    scmRow["Stage"] = 0;
                    scmRow["Work_Centre_ID"] = "SCM";
                    scmRow["Value"] = subSCM;
                    scmRow["Base_Value"] = base_scm;
                    dtDetailRecords.Rows.Add(scmRow);
                    DataRow xsRow = dtDetailRecords.NewRow();
                    xsRow["PRO_ID"] = dr["PRO_ID"];
                    xsRow["Stage"] = 0;
                    xsRow["Work_Centre_ID"] = "XS";
                    xsRow["Value"] = subXS;
                    xsRow["Base_Value"] = base_xscost;
                    dtDetailRecords.Rows.Add(xsRow);

                    // A grid with fewer than two rows marks the assembly as having no lines.
                    if (frm2.gridView1.RowCount < 2)
                    {
                        dr["Assembly_Has_No_Lines"] = true;
                    }

                    //close
                    dr["Machining_Value"] = (tot - subSCM - subSCP - subBOM - subXS);
                    // NaN values from dividing by a zero quantity are stored as 0. Machining_Value
                    // is set above without this check, but it is set to 0 below whenever the
                    // rounded percent is 0.
                    dr["BOM"] = (Double.IsNaN(subBOM) ? 0 : subBOM);
                    dr["SCP"] = (Double.IsNaN(subSCP) ? 0 : subSCP);
                    dr["SCM"] = (Double.IsNaN(subSCM) ? 0 : subSCM);
                    dr["XS"] = (Double.IsNaN(subXS) ? 0 : subXS);
                    dr["BOM_Base"] = (Double.IsNaN(base_bom) ? 0 : base_bom);
                    dr["SCP_Base"] = (Double.IsNaN(base_scp) ? 0 : base_scp);
                    dr["SCM_Base"] = (Double.IsNaN(base_scm) ? 0 : base_scm);
                    dr["XS_Base"] = (Double.IsNaN(base_xscost) ? 0 : base_xscost);
                    dr["Est_Hrs"] = (Double.IsNaN(estcost) ? 0 : estcost);
                    dr["Act_Hrs"] = (Double.IsNaN(actcost22) ? 0 : actcost22);
                    dr["Act_Cost"] = (Double.IsNaN(labourCost) ? 0 : labourCost);
                    dr["Sales"] = (Double.IsNaN(tot) ? 0 : tot);
                    dr["Unit_Price"] = unitPrice;

                    // The percent is rounded to a whole number with halves going away from zero,
                    // so 12.5 becomes 13. NaN and Infinity are both stored as 0.
                    double recPercent = Math.Round(perc2, 0, MidpointRounding.AwayFromZero);
                    recPercent = Double.IsNaN(recPercent) ? 0 : recPercent;

                    dr["Rec_Percent"] = (!Double.IsInfinity(recPercent)) ? recPercent : 0;

                    if (Convert.ToDouble(dr["Rec_Percent"]) == 0)
                    {
                        dr["Machining_Value"] = 0;
                    }

                    // Rows costed through the assembly form are marked as sub-level.
                    dr["Sub_Level"] = true;

                    frm2.Dispose();

                    Application.DoEvents();
                }
            }

            // These flags are added to the transaction rows so that the stage checks in the
            // non-TLA branch can set them on sttr before they are copied to the report row.
            dt.Columns.Add("Not_Costed", typeof(bool));
            dt.Columns.Add("BOM_Not_Costed", typeof(bool));
            dt.Columns.Add("SCP_Not_Costed", typeof(bool));
            dt.Columns.Add("SCM_Not_Costed", typeof(bool));
            dt.Columns.Add("BOM_Not_Costed_No_Value", typeof(bool));
            dt.Columns.Add("SCP_Not_Costed_No_Value", typeof(bool));
            dt.Columns.Add("SCM_Not_Costed_No_Value", typeof(bool));
            dt.Columns.Add("Sub_Level", typeof(bool));
            // SOD_ID exists only on the copy. Only the TLA rows below fill it.
            dtRecords.Columns.Add("SOD_ID", typeof(int));
            // Each stock-transaction allocation adds a new report row with SA set. TLA orders are
            // costed through the assembly form, and all others use the cost card and the per-stage
            // logic again, pro-rated to the allocated quantity.
            foreach (DataRow sttr in dt.Rows)
            {
                bool TLA = false;
                // A null or unparsable TLA value counts as false.
                bool.TryParse(sttr["TLA"].ToString(), out TLA);

                if (TLA)
                {
                    // Unlike the first pass, the sales order detail ID is passed here, and the
                    // allocated stock quantity becomes the form's allocation.
                    frmRecoveryPerAssembly frm = new frmRecoveryPerAssembly(Convert.ToInt32(sttr["PRO_ID"]), Convert.ToInt32(sttr["SOD_ID"]));
                    frm.sod_allocation_qty = Convert.ToDouble(sttr["Calc_Qty"]);
                    frm.loadRecords();
                    double tot;
                    double.TryParse(frm.txtRecSales.Text, out tot);
                    double scmcost;
                    double.TryParse(frm.txtTotalSCM.Text, out scmcost);
                    double scpcost;
                    double.TryParse(frm.txtTotalSCP.Text, out scpcost);
                    double xscost;
                    double bcost;
                    double.TryParse(frm.txtTotalXS.Text, out xscost);
                    double.TryParse(frm.txtTotalBOM.Text, out bcost);

                    double scmcost2;
                    double.TryParse(frm.txtSCMBaseTotal.Text, out scmcost2);
                    double scpcost2;
                    double.TryParse(frm.txtSCPBaseTotal.Text, out scpcost2);
                    double xscost2;
                    double bcost2;
                    double.TryParse(frm.txtXSBaseTotal.Text, out xscost2);
                    double.TryParse(frm.txtBOMBaseTotal.Text, out bcost2);

                    double actcost;
                    double.TryParse(frm.txtActLabourTotal.Text, out actcost);
                    double estcost;
                    double.TryParse(frm.txtEstLabourTotal.Text, out estcost);
                    double actcost2;
                    double.TryParse(frm.txtTotalLabour.Text, out actcost2);

                    double assQty = Convert.ToDouble(sttr["Calc_Qty"]);
                    double mQty = Convert.ToDouble(sttr["Man_Qty"]);

                    // Totals are scaled from the production order's Man_Qty to the allocated
                    // quantity, whereas the first pass scales by the sales order line quantity.
                    // For example, 900 for 30 made with 6 allocated gives 180.
                    tot = tot / frm.pheader.Man_Qty * frm.sod_allocation_qty;
                    scmcost = scmcost / frm.pheader.Man_Qty * frm.sod_allocation_qty;
                    scpcost = scpcost / frm.pheader.Man_Qty * frm.sod_allocation_qty;
                    bcost = bcost / frm.pheader.Man_Qty * frm.sod_allocation_qty;
                    xscost = xscost / frm.pheader.Man_Qty * frm.sod_allocation_qty;

                    scmcost2 = scmcost2 / frm.pheader.Man_Qty * frm.sod_allocation_qty;
                    scpcost2 = scpcost2 / frm.pheader.Man_Qty * frm.sod_allocation_qty;
                    bcost2 = bcost2 / frm.pheader.Man_Qty * frm.sod_allocation_qty;
                    xscost2 = xscost2 / frm.pheader.Man_Qty * frm.sod_allocation_qty;

                    actcost = actcost / frm.pheader.Man_Qty * frm.sod_allocation_qty;
                    estcost = estcost / frm.pheader.Man_Qty * frm.sod_allocation_qty;
                    actcost2 = actcost2 / frm.pheader.Man_Qty * frm.sod_allocation_qty;

                    // As in the assembly path above, four stage-0 summary detail rows are added,
                    // one per bucket.
                    DataRow bomRow = dtDetailRecords.NewRow();
                    bomRow["PRO_ID"] = sttr["PRO_ID"];
                    bomRow["Stage"] = 0;
                    bomRow["Work_Centre_ID"] = "BOM";
                    bomRow["Value"] = bcost;
                    bomRow["Base_Value"] = bcost2;
                    dtDetailRecords.Rows.Add(bomRow);
                    DataRow scpRow = dtDetailRecords.NewRow();
                    scpRow["PRO_ID"] = sttr["PRO_ID"];
                    scpRow["Stage"] = 0;
                    scpRow["Work_Centre_ID"] = "SCP";
                    scpRow["Value"] = scpcost;
                    scpRow["Base_Value"] = scpcost2;
                    dtDetailRecords.Rows.Add(scpRow);
                    DataRow scmRow = dtDetailRecords.NewRow();
                    scmRow["PRO_ID"] = sttr["PRO_ID"];
                    scmRow["Stage"] = 0;
                    scmRow["Work_Centre_ID"] = "SCM";
                    scmRow["Value"] = scmcost;
                    scmRow["Base_Value"] = scmcost2;
                    dtDetailRecords.Rows.Add(scmRow);
                    DataRow xsRow = dtDetailRecords.NewRow();
                    xsRow["PRO_ID"] = sttr["PRO_ID"];
                    xsRow["Stage"] = 0;
                    xsRow["Work_Centre_ID"] = "XS";
                    xsRow["Value"] = xscost;
                    xsRow["Base_Value"] = xscost2;
                    dtDetailRecords.Rows.Add(xsRow);

                    DataRow dr = dtRecords.NewRow();
                    dr["SOD_ID"] = sttr["SOD_ID"];
                    dr["SA"] = true;
                    dr["Company_Name"] = sttr["Company_Name"];
                    dr["PRO_ID"] = sttr["PRO_ID"];
                    dr["SO_ID"] = sttr["SOID"];
                    dr["Line_No"] = sttr["Line_No"];
                    dr["PO_No"] = sttr["PO_No"];
                    dr["Product_Code"] = sttr["Product_Code"];
                    dr["Issue_Level"] = sttr["Issue_Level"];
                    // The chained assignment stores the looked-up description with a TLA suffix on
                    // both the transaction row and the new report row.
                    dr["Non_Productive_Description"] = sttr["Non_Productive_Description"] = CommonCode.Common.getProductionOrderDescription(Convert.ToInt32(sttr["PRO_ID"])) + " (TLA)";
                    dr["sub_PRO_ID"] = sttr["sub_PRO_ID"];
                    dr["Files"] = sttr["Files"];
                    dr["Date_Last_Invoiced"] = sttr["SI_Date"];
                    // The SI_ID cell holds one "SI_ID/line" pair for this allocation.
                    dr["SI_ID"] = sttr["SI_ID"]?.ToString() + "/" + sttr["SI_Line_No"].ToString();
                    double sivalue = 0;

                    if (sttr["SI_ID"].ToString() != "")
                    {
                        // The invoice value is the line's net price per unit times the allocated
                        // quantity. For example, 500 net for 10 units with 3 allocated gives 150.
                        object unitNetPrice = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT (Net_Price / Qty) FROM tblSalesInvoiceDetails WHERE SI_ID = " + sttr["SI_ID"].ToString() + " AND Line_No = " + sttr["SI_Line_No"].ToString());
                        if (unitNetPrice != null)
                        {
                            sivalue += Convert.ToDouble(unitNetPrice) * Convert.ToDouble(sttr["Calc_Qty"]);
                        }
                    }
                    dr["SI_Value"] = sivalue;
                    dr["TLA"] = true;
                    double sod = 0;
                    // If the sales order unit price does not parse, sod stays 0, which makes sales
                    // 0.
                    double.TryParse(sttr["Unit_Price"].ToString(), out sod);
                    dr["Unit_Price"] = sttr["Unit_Price"];
                    dr["Full_Qty"] = mQty;
                    dr["Man_Qty"] = assQty;
                    // Sales for a TLA row use the sales order unit price as it stands, with no
                    // cost card price.
                    double sales = assQty * sod;
                    dr["Sales"] = sales;
                    total = total + sales;
                    dr["Machining_Value"] = (sales - scmcost - scpcost - bcost - xscost);
                    dr["BOM"] = bcost;
                    dr["SCP"] = scpcost;
                    dr["SCM"] = scmcost;
                    dr["XS"] = xscost;
                    dr["BOM_Base"] = bcost2;
                    dr["SCP_Base"] = scpcost2;
                    dr["SCM_Base"] = scmcost2;
                    dr["XS_Base"] = xscost2;
                    dr["Est_Hrs"] = estcost;
                    dr["Act_Hrs"] = actcost;
                    dr["Act_Cost"] = actcost2;
                    double perc2 = sales - bcost - xscost - scpcost - scmcost;
                    // The recovery percent is the margin over total labour from the assembly form.
                    // Only Infinity is replaced with 0, and unlike the first pass the value is not
                    // rounded.
                    perc2 = ((perc2 / actcost2) - 1) * 100;
                    if (!Double.IsInfinity(perc2))
                    {
                        dr["Rec_Percent"] = perc2;
                    }
                    else
                    {
                        dr["Rec_Percent"] = 0;
                    }

                    // Machining_Value is zeroed when the computed percent is exactly 0, which is
                    // checked before any replacement.
                    if (perc2 == 0)
                    {
                        dr["Machining_Value"] = 0;
                    }

                    dr["Sub_Level"] = true;
                    dtRecords.Rows.Add(dr);

                    frm.Dispose();
                    continue;
                }
                else
                {
                    // Non-TLA allocations copy their descriptive fields from the transaction row
                    // as they are. Their value fields are computed below.
                    DataRow dr = dtRecords.NewRow();
                    dr["SA"] = true;
                    dr["Company_Name"] = sttr["Company_Name"];
                    dr["PRO_ID"] = sttr["PRO_ID"];
                    dr["SO_ID"] = sttr["SOID"];
                    dr["Line_No"] = sttr["Line_No"];
                    dr["PO_No"] = sttr["PO_No"];
                    dr["Product_Code"] = sttr["Product_Code"];
                    dr["Issue_Level"] = sttr["Issue_Level"];
                    dr["Non_Productive_Description"] = sttr["Non_Productive_Description"];
                    dr["sub_PRO_ID"] = sttr["sub_PRO_ID"];
                    dr["Files"] = sttr["Files"];
                    dr["Date_Last_Invoiced"] = sttr["SI_Date"];
                    dr["SI_ID"] = sttr["SI_ID"]?.ToString() + "/" + sttr["SI_Line_No"].ToString();

                    double sivalue = 0;

                    if (sttr["SI_ID"].ToString() != "")
                    {
                        object unitNetPrice = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT (Net_Price / Qty) FROM tblSalesInvoiceDetails WHERE SI_ID = " + sttr["SI_ID"].ToString() + " AND Line_No = " + sttr["SI_Line_No"].ToString());
                        if (unitNetPrice != null)
                        {
                            sivalue += Convert.ToDouble(unitNetPrice) * Convert.ToDouble(sttr["Calc_Qty"]);
                        }
                    }

                    dr["SI_Value"] = sivalue;

                    // assQty is the quantity allocated from stock, and mQty is the Man_Qty on the
                    // transaction row. Costs below are pro-rated by assQty / mQty.
                    double assQty = Convert.ToDouble(sttr["Calc_Qty"]);
                    double mQty = Convert.ToDouble(sttr["Man_Qty"]);
                    dr["Unit_Price"] = sttr["Unit_Price"];
                    dr["Full_Qty"] = mQty;
                    dr["Man_Qty"] = assQty;

                    bool recOverTime = false;
                    // A cost card is created for each allocation, just as on the first pass's
                    // inline path. This time its recovery label is not read.
                    frmCosting.frmCostCard frm = new frmCosting.frmCostCard(Convert.ToInt32(sttr["PRO_ID"]));
                    frm.skipRecoveryHistory = true;
                    frm.reducedLoad2(recOverTime, Convert.ToDouble(sttr["Unit_Price"]));

                    //recovery
                    dr["Rec_Percent"] = 0;

                    sttr["Non_Productive_Description"] = CommonCode.Common.getProductionOrderDescription(Convert.ToInt32(sttr["PRO_ID"]));

                    double SOPrice = Convert.ToDouble(sttr["Unit_Price"]);
                    // As in the first pass, when a sub-level order exists the price comes from the
                    // card and is divided by mQty. Otherwise the sales order unit price is used.
                    object SA = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblProductionOrderHeaders WHERE sub_PRO_ID = " + sttr["PRO_ID"].ToString());
                    if (SA != null)
                    {
                        if ((int)SA > 0)
                            SOPrice = Convert.ToDouble(frm.E6.Text);
                    }

                    if (double.IsInfinity(SOPrice))
                        SOPrice = 0;

                    if ((int)SA > 0 | recOverTime)
                    {
                        SOPrice = SOPrice / mQty;
                        dr["Unit_Price"] = SOPrice;
                    }
                    // Sales use the allocated quantity. For example, 6 allocated at 120 gives 720.
                    double sales = assQty * SOPrice;
                    dr["Sales"] = sales;
                    total = total + sales;

                    //calc actual hours
                    double act = 0;
                    double actcost = 0;
                    // Time is gathered per routing of the order with a separate query each, unlike
                    // the bulk SFDC table. Entries are kept when End_Time is no later than the end
                    // of the dtpTo day.
                    foreach (DataRow row in rounts.Select("PRO_ID = " + sttr["PRO_ID"].ToString()))
                    {
                        IEnumerable<Database_Objects.tblSFDCEntries> entries = DevExpress.Xpo.Session.DefaultSession.GetObjectsFromQuery<Database_Objects.tblSFDCEntries>("select * from tblSFDCEntries WHERE (End_Time IS NOT NULL AND End_Time > '01/01/1901' AND End_Time <= '" + NORNEREN.Common_Code.SqlDate.For(dtpTo.Value.Date.AddDays(1)) + "') AND PRO_Routing_ID = " + row["Routing_ID"].ToString());
                        double minutes = 0;
                        double ccost = 0;
                        foreach (Database_Objects.tblSFDCEntries sfdc in entries)
                        {
                            TimeSpan span = sfdc.End_Time.Subtract(sfdc.Start_Time);
                            minutes += span.TotalMinutes;
                            ccost += sfdc.Hourly_Cost_Rate * span.TotalHours;
                        }
                        act += minutes;
                        actcost += ccost;
                    }
                    // Minutes and labour cost are pro-rated to the allocation. For example, 300
                    // minutes with mQty 30 and assQty 6 gives 60 minutes, which is stored as 1
                    // hour.
                    act = act / mQty * assQty;
                    dr["Act_Hrs"] = act / 60;

                    actcost = actcost / mQty * assQty;
                    dr["Act_Cost"] = actcost;

                    DataRow[] boms2 = boms.Select("PRO_ID = " + sttr["PRO_ID"].ToString());
                    double bcost = 0;
                    double scpcost = 0;
                    double scmcost = 0;
                    double xscost = 0;

                    double bcost2 = 0;
                    double scpcost2 = 0;
                    double scmcost2 = 0;
                    double xscost2 = 0;
                    foreach (DataRow row in boms2)
                    {
                        double cost = 0;
                        double bcost3 = 0;

                        // Purchase deliveries are queried for each stage using their required Qty,
                        // instead of the delivery note lines used in the first pass.
                        DataTable stagePODeliveries = new DataTable();
                        Common.fillDataTable(stagePODeliveries, "SELECT tblPurchaseOrderRequiredDeliveries.*, tblPurchaseOrderDetails.Unit_Price FROM tblPurchaseOrderRequiredDeliveries INNER JOIN tblPurchaseOrderDetails ON tblPurchaseOrderRequiredDeliveries.POD_ID = tblPurchaseOrderDetails.Detail_ID WHERE tblPurchaseOrderRequiredDeliveries.Works_Order_No = " + row["PRO_ID"].ToString() + " AND tblPurchaseOrderRequiredDeliveries.Routing_Stage = " + row["Routing_Stage"].ToString());
                        // This pass excludes the same work centres from the checks but not FOC
                        // stages. It sets the BOM flags only for BOM, not for BOP.
                        if (row["Work_Center_ID"].ToString() != "CAR" && row["Work_Center_ID"].ToString() != "XS" && row["Work_Center_ID"].ToString() != "FIM" && row["Work_Center_ID"].ToString() != "MFR" && row["Work_Center_ID"].ToString() != "REM")
                        {
                            row["Set_Batch_Cost"] = (row["Set_Batch_Cost"] == DBNull.Value) ? 0 : row["Set_Batch_Cost"];
                            row["Cost_Price"] = (row["Cost_Price"] == DBNull.Value) ? 0 : row["Cost_Price"];
                            row["Other_Costs"] = (row["Other_Costs"] == DBNull.Value) ? 0 : row["Other_Costs"];
                            if (Convert.ToDouble(row["Set_Batch_Cost"]) != 0 || Convert.ToDouble(row["Cost_Price"]) != 0 || Convert.ToDouble(row["Other_Costs"]) != 0)
                            {
                                if (stagePODeliveries.Rows.Count == 0)
                                {
                                    sttr["Not_Costed"] = true;
                                    if (row["Work_Center_ID"].ToString() == "BOM")
                                    {
                                        sttr["BOM_Not_Costed"] = true;
                                    }

                                    if (row["Work_Center_ID"].ToString() == "SCM")
                                    {
                                        sttr["SCM_Not_Costed"] = true;
                                    }

                                    if (row["Work_Center_ID"].ToString() == "SCP")
                                    {
                                        sttr["SCP_Not_Costed"] = true;
                                    }
                                }
                            }
                            else if (Convert.ToDouble(row["Set_Batch_Cost"]) == 0 && Convert.ToDouble(row["Cost_Price"]) == 0 && Convert.ToDouble(row["Other_Costs"]) == 0)
                            {
                                // A zero-valued stage is flagged as having no value only when no
                                // purchase deliveries exist for it.
                                if (stagePODeliveries.Rows.Count == 0)
                                {
                                    if (row["Work_Center_ID"].ToString() == "BOM")
                                    {
                                        sttr["BOM_Not_Costed_No_Value"] = true;
                                    }

                                    if (row["Work_Center_ID"].ToString() == "SCM")
                                    {
                                        sttr["SCM_Not_Costed_No_Value"] = true;
                                    }

                                    if (row["Work_Center_ID"].ToString() == "SCP")
                                    {
                                        sttr["SCP_Not_Costed_No_Value"] = true;
                                    }
                                }
                            }
                        }

                        if (row["Work_Center_ID"].ToString() != "FIM" && row["Work_Center_ID"].ToString() != "MFR")
                        {
                            foreach (DataRow fr in stagePODeliveries.Rows)
                            {
                                double UPrice = 0;
                                double.TryParse(fr["Unit_Price"].ToString(), out UPrice);

                                // The markup is applied as in the first pass. No full-detail rows
                                // are written here.
                                if (Convert.ToDouble(fr["Qty"]) > 0)
                                {
                                    double init = Convert.ToDouble(fr["Qty"]) * UPrice;
                                    double percMU = Convert.ToDouble(row["Percent_Mark_Up"]);
                                    double perc = init / 100 * percMU;

                                    cost = cost + init + perc;
                                    //'Full detail mods
                                    bcost3 += init;
                                }
                            }
                            //full detail mod
                            cost = cost / mQty * assQty;
                            bcost3 = bcost3 / mQty * assQty;

                            DataRow drow = dtDetailRecords.NewRow();
                            drow["PRO_ID"] = row["PRO_ID"];
                            drow["Stage"] = row["Routing_Stage"];
                            drow["Work_Centre_ID"] = row["Work_Center_ID"];
                            if (row["Work_Center_ID"].ToString() == "XS")
                            {
                                drow["Value"] = Convert.ToDouble(row["Set_Batch_Cost"]) + Convert.ToDouble(row["Carriage_Price"]) + Convert.ToDouble(row["Cost_Price"]) * Convert.ToDouble(row["Req_Product_Qty"]) * assQty;
                                drow["Base_Value"] = Convert.ToDouble(row["Set_Batch_Cost"]) + Convert.ToDouble(row["Carriage_Price"]) + Convert.ToDouble(row["Cost_Price"]) * Convert.ToDouble(row["Req_Product_Qty"]) * assQty;
                            }
                            else
                            {
                                drow["Value"] = cost;
                                drow["Base_Value"] = bcost3;
                            }
                            dtDetailRecords.Rows.Add(drow);

                            if (row["Work_Center_ID"].ToString() == "XS")
                            {
                                double value = Convert.ToDouble(row["Set_Batch_Cost"]) + Convert.ToDouble(row["Carriage_Price"]) + Convert.ToDouble(row["Cost_Price"]) * Convert.ToDouble(row["Req_Product_Qty"]) * assQty;
                                // XS cost here has no markup, and the XS base is set to the
                                // running XS total, so the two XS figures are always equal.
                                xscost += value;
                                xscost2 = xscost;
                            }
                            else if (row["Work_Center_ID"].ToString() == "SCM")
                            {
                                scmcost = scmcost + cost;
                                scmcost2 += bcost3;
                            }
                            else if (row["Work_Center_ID"].ToString() == "SCP")
                            {
                                scpcost = scpcost + cost;
                                scpcost2 += bcost3;
                            }
                            else
                            {
                                bcost = bcost + cost;
                                bcost2 += bcost3;
                            }
                        }
                    }
                    dr["Machining_Value"] = (sales - scmcost - scpcost - bcost - xscost);
                    dr["BOM"] = bcost;
                    dr["SCP"] = scpcost;
                    dr["SCM"] = scmcost;
                    dr["XS"] = xscost;
                    dr["BOM_Base"] = bcost2;
                    dr["SCP_Base"] = scpcost2;
                    dr["SCM_Base"] = scmcost2;
                    dr["XS_Base"] = xscost2;
                    dr["Est_Hrs"] = Convert.ToDouble(frm.txtEstTotalHours.Text);

                    double perc2 = sales - bcost - xscost - scpcost - scmcost;
                    // Unlike the TLA branch, the divisor here is the SFDC labour cost pro-rated
                    // above.
                    perc2 = ((perc2 / actcost) - 1) * 100;

                    if (!Double.IsInfinity(perc2))
                    {
                        dr["Rec_Percent"] = perc2;
                    }
                    else
                    {
                        dr["Rec_Percent"] = 0;
                    }

                    if (perc2 == 0)
                    {
                        dr["Machining_Value"] = 0;
                    }

                    // The flags set on the transaction row during the stage checks are copied to
                    // the report row. Flags that were never set copy as DBNull.
                    dr["Not_Costed"] = sttr["Not_Costed"];
                    dr["BOM_Not_Costed"] = sttr["BOM_Not_Costed"];
                    dr["SCP_Not_Costed"] = sttr["SCP_Not_Costed"];
                    dr["SCM_Not_Costed"] = sttr["SCM_Not_Costed"];
                    dr["BOM_Not_Costed_No_Value"] = sttr["BOM_Not_Costed_No_Value"];
                    dr["SCP_Not_Costed_No_Value"] = sttr["SCP_Not_Costed_No_Value"];
                    dr["SCM_Not_Costed_No_Value"] = sttr["SCM_Not_Costed_No_Value"];
                    dtRecords.Rows.Add(dr);
                    continue;
                }
            }

            // Totals are calculated only once both passes have added all their rows.
            calcTotals();
            btnRecoveryPerCustomer.Enabled = true;
            groupBox3.Enabled = true;
        }
    }
}
