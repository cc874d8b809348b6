/*
 * Builds and prints a route card for the production order shown on this form, then offers to mark
 * it as issued to the shop floor. The button handler first checks that the routing is checked and
 * has a start date. It then looks up invoice, dispatch and estimator names through the linked
 * sales order and quote. Each row of dtCombi is copied into a tblRouteCardPrintData record, and
 * all records share one new Print_ID that the report viewer filters on. Stock builds use a
 * separate report file and add a text summary of the sales order deliveries this order's stock is
 * allocated to.
 */
using Database_Objects;
using NORNEREN.CommonCode;
using NORNEREN.frmDirectory;
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static NORNEREN.CommonCode.Common;

namespace NORNEREN.frmPlanning
{
    public partial class frmProductionOrderRouting2 : Form
    {
        private void btnPrintRouteCard_Click(object sender, EventArgs e)
        {
            // Printing passes three gates in turn: the routing must be ticked as checked, the
            // header must have a start date, and every non-routing line must have a nominal ID.
            // Each failed gate shows its own message and prints nothing.
            if (cbChecked.Checked)
            {
                //Make sure lines on route have start dates before running report
                if (this.headerDetail.Start_Date > new DateTime(1900, 1, 1))
                {
                    // This separate session uses the default connection string and serves only the
                    // quote estimation header lookup below; the other lookups go through
                    // Session.DefaultSession.
                    Session session = new Session();
                    session.ConnectionString = XpoDefault.ConnectionString;

                    // The report path starts with a backslash, so it is a relative fragment that
                    // frmReportViewer combines with its own location.
                    string reportPath = @"\CrystalReportRouteCard.rpt";

                    if (headerDetail.Stock_Build)
                    {
                        reportPath = @"\CrystalReportRouteCardStock.rpt";
                    }

                    // If no sales order header matches SO_ID, the invoice, dispatch and estimator
                    // names all stay empty strings in the report.
                    tblSalesOrderHeaders soh = (tblSalesOrderHeaders)Session.DefaultSession.GetObjectByKey(typeof(tblSalesOrderHeaders), headerDetail.SO_ID);

                    string invoiceName = "";
                    string dispatchName = "";
                    string estimatorName = "";
                    if (soh != null)
                    {
                        // For a company invoice, the invoice name comes from the company and the
                        // dispatch name from the delivery contact. Otherwise both names are the
                        // formatted contact name of DeliverTo_ID.
                        if (soh.InvoiceTo_Type == "Company")
                        {
                            invoiceName = NORNEREN.CommonCode.Common.getCompanyName(soh.InvoiceTo_ID);
                            dispatchName = NORNEREN.CommonCode.Common.getFormattedContactName(soh.DeliverToContact_ID, false, null, "");
                        }
                        else
                        {
                            invoiceName = NORNEREN.CommonCode.Common.getFormattedContactName(soh.DeliverTo_ID, false, null, "");
                            dispatchName = invoiceName;
                        }
                        // The true argument is XPO's alwaysGetFromDb flag, so the detail is
                        // reloaded from the database rather than taken from the session cache.
                        tblSalesOrderDetails sod = (tblSalesOrderDetails)Session.DefaultSession.GetObjectByKey(typeof(tblSalesOrderDetails), headerDetail.SO_Detail_ID, true);
                        if (sod != null)
                        {
                            // A Quote_Detail_ID of 0 means there is no quote link, so the
                            // estimator name stays empty.
                            if (sod.Quote_Detail_ID != 0)
                            {
                                tblQuoteDetailsEstimationHeaders qh = (tblQuoteDetailsEstimationHeaders)session.GetObjectByKey(typeof(tblQuoteDetailsEstimationHeaders), sod.Quote_Detail_ID, true);
                                if (qh != null)
                                {
                                    estimatorName = NORNEREN.CommonCode.Common.getFormattedPersonnelName(qh.Estimator, false);
                                }
                            }
                        }
                    }

                    checkRoutingForSpecifics();

                    // Declared dynamic but always holds a string, so += below does string
                    // concatenation.
                    dynamic allocatedDeliveries = "";
                    if (headerDetail.Stock_Build)
                    {
                        DataTable dtAllocations = new DataTable();
                        // Lists the sales order required deliveries that stock transactions sent
                        // by this production order (headerID) were allocated to, along with the
                        // invoice-to company's name. The column order matters because the loop
                        // below reads the columns by position: 0 SO_ID, 1 Line_No, 2
                        // Date_Required, 3 Qty, 4 Company_Name.
                        NORNEREN.CommonCode.Common.fillDataTable(dtAllocations, "SELECT tblSalesOrderDetails.SO_ID, tblSalesOrderDetails.Line_No, tblSalesOrderRequiredDeliveries.Date_Required, tblSalesOrderRequiredDeliveries.Qty, tblCompanies.Company_Name FROM tblStockTransactions_tblAllocationObjects INNER JOIN tblStockTransactions ON tblStockTransactions_tblAllocationObjects.Transaction_ID = tblStockTransactions.Transaction_ID INNER JOIN tblSalesOrderRequiredDeliveries ON tblSalesOrderRequiredDeliveries.ID = tblStockTransactions_tblAllocationObjects.Object_ID INNER JOIN tblSalesOrderDetails ON tblSalesOrderRequiredDeliveries.SOD_ID = tblSalesOrderDetails.Detail_ID INNER JOIN tblSalesOrderHeaders ON tblSalesOrderHeaders.SO_ID = tblSalesOrderDetails.SO_ID INNER JOIN tblCompanies ON tblSalesOrderHeaders.InvoiceTo_ID = tblCompanies.Company_ID WHERE tblStockTransactions_tblAllocationObjects.Object_Table_Name = 'tblSalesOrderRequiredDeliveries' AND tblStockTransactions.Sending_Object_Type = 'ProductionOrder' AND tblStockTransactions.Sending_Object_ID = " + this.headerID.ToString());
                        foreach (DataRow drAllocation in dtAllocations.Rows)
                        {
                            // Entries are joined with newlines, and no separator comes before the
                            // first one.
                            if (allocatedDeliveries != "")
                            {
                                allocatedDeliveries += Environment.NewLine;
                            }
                            allocatedDeliveries += drAllocation[0].ToString() + "/" + drAllocation[1].ToString() + " - Qty:" + drAllocation[3].ToString() + " - " + Convert.ToDateTime(drAllocation[2].ToString()).ToShortDateString() + " - " + drAllocation[4].ToString();
                        }
                    }
                    //Check if a similar PRO has previously been made before
                    bool PRO_Already_Made = false;
                    // Counts completed production orders with the same product code and issue
                    // level. Single quotes are doubled, so a code such as O'Neil is sent as
                    // O''Neil. A null code or issue level compares as an empty string.
                    object objWasPreviouslyMade = Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblProductionOrderHeaders WHERE ISNULL(Complete,0) = 1 AND Product_Code='" + (headerDetail.Product_Code ?? "").Replace("'", "''") + "' AND Issue_Level='" + (headerDetail.Issue_Level ?? "").Replace("'", "''") + "'");
                    // COUNT(*) comes back as an int, so the direct cast holds. Any count above
                    // zero marks the product as made before.
                    if (objWasPreviouslyMade != null && (int)objWasPreviouslyMade > 0)
                    {
                        PRO_Already_Made = true;
                    }

                    // Every row saved in the loop carries this ID, and the report selection
                    // formula uses it to pick out only this print's rows.
                    Guid printID = Guid.NewGuid();
                    bool print = true;
                    bool printXSWarning = false;
                    //CREATE PRINT ROW
                    foreach (DataRow dr in dtCombi.Rows)
                    {
                        //Create a new database row and transfer all data over to it
                        tblRouteCardPrintData rcpd = new tblRouteCardPrintData();
                        rcpd.Print_ID = printID.ToString();
                        rcpd.PRO_ID = headerDetail.PRO_ID;
                        // The product counts as existing in the database when the part number text
                        // box is coloured blue.
                        rcpd.Product_In_DB = txtPartNo.ForeColor == Color.Blue ? true : false;
                        rcpd.Product_Made_Before = PRO_Already_Made;
                        rcpd.Work_Center_ID = dr["Work_Centre"].ToString().Trim();

                        // A single XS line is enough to trigger the B.O.M list prompt after the
                        // loop.
                        if (dr["Work_Centre"].ToString().Trim() == "XS")
                        {
                            printXSWarning = true;
                        }

                        rcpd.Req_Product_Code = dr["Req_Product_Code"].ToString();
                        rcpd.Issue_Level = dr["Issue_Level"].ToString();
                        rcpd.Linked_Sales_Orders_String = allocatedDeliveries;
                        // Nullable numeric and flag columns are copied only when present. On
                        // DBNull, the property keeps the value the new record starts with.
                        if (dr["Req_Product_Qty"] != DBNull.Value)
                        {
                            rcpd.Req_Product_Qty = Convert.ToDouble(dr["Req_Product_Qty"]);
                        }
                        rcpd.Internal_Notes = dr["Notes"].ToString();
                        rcpd.External_Notes = dr["External_Notes"].ToString();
                        if (dr["Cost_Price"] != DBNull.Value)
                        {
                            rcpd.Cost_Price = Convert.ToDouble(dr["Cost_Price"]);
                        }
                        if (dr["Carriage_Price"] != DBNull.Value)
                        {
                            rcpd.Carriage_Price = Convert.ToDouble(dr["Carriage_Price"]);
                        }
                        if (dr["Percent_Mark_Up"] != DBNull.Value)
                        {
                            rcpd.Percent_Mark_Up = Convert.ToDouble(dr["Percent_Mark_Up"]);
                        }
                        if (dr["Set_Batch_Cost"] != DBNull.Value)
                        {
                            rcpd.Set_Batch_Cost = Convert.ToDouble(dr["Set_Batch_Cost"]);
                        }
                        if (dr["CofC"] != DBNull.Value)
                        {
                            rcpd.C_of_C = Convert.ToBoolean(dr["CofC"]);
                        }
                        if (dr["CofA"] != DBNull.Value)
                        {
                            rcpd.C_of_A = Convert.ToBoolean(dr["CofA"]);
                        }
                        if (dr["Testing"] != DBNull.Value)
                        {
                            rcpd.Testing = Convert.ToBoolean(dr["Testing"]);
                        }
                        rcpd.UOM = dr["UOM"].ToString();
                        // Stage is converted without a DBNull check, so every row must have a
                        // stage value.
                        rcpd.Stage = Convert.ToInt32(dr["Stage"]);
                        rcpd.Description = dr["Description"].ToString();
                        rcpd.Intended_Suppler_Name = dr["Supplier"].ToString();
                        // Applies only when the company database name matches this value and the
                        // row has a Supplier_ID greater than 1. The supplier's "Delivery /
                        // Collection Days" custom field is then appended in brackets with no
                        // space. For example, a value of "Tue" turns "Supplier" into
                        // "Supplier(Tue)".
                        if (frmShell.companyDBName == "BriravanEngineering" && dr["Supplier_ID"] != DBNull.Value)
                        {
                            if (Convert.ToInt32(dr["Supplier_ID"]) > 1)
                            {
                                tblCustomFields_Company_Values deliveryDaysCustField = CompanyCustomFields.GetCustomField(Convert.ToInt32(dr["Supplier_ID"]), "Delivery / Collection Days");
                                // A Field_ID of 0 means the custom field lookup found nothing. An
                                // empty string value also adds nothing.
                                if (deliveryDaysCustField.Field_ID != 0)
                                {
                                    if (deliveryDaysCustField.StringValue.Length > 0)
                                    {
                                        rcpd.Intended_Suppler_Name += "(" + deliveryDaysCustField.StringValue + ")";
                                    }
                                }
                            }
                        }
                        if (dr["Prog_Minutes"] != DBNull.Value)
                        {
                            rcpd.Prog_Minutes = Convert.ToDouble(dr["Prog_Minutes"]);
                        }
                        if (dr["Set_Minutes"] != DBNull.Value)
                        {
                            rcpd.Set_Minutes = Convert.ToDouble(dr["Set_Minutes"]);
                        }
                        if (dr["Run_Minutes"] != DBNull.Value)
                        {
                            rcpd.Run_Minutes = Convert.ToDouble(dr["Run_Minutes"]);
                        }
                        if (dr["Hourly_Rate"] != DBNull.Value)
                        {
                            rcpd.Hourly_Rate = Convert.ToDouble(dr["Hourly_Rate"]);
                        }
                        rcpd.Tool_No = dr["Tool_No"].ToString();
                        rcpd.Prog_No = dr["Prog_No"].ToString();
                        if (dr["Routing"] != DBNull.Value)
                        {
                            rcpd.Is_Routing = Convert.ToBoolean(dr["Routing"]);
                        }
                        if (dr["Start_Date"] != DBNull.Value)
                        {
                            rcpd.Last_Calc_Start_Date = Convert.ToDateTime(dr["Start_Date"]);
                        }

                        // Both branches take Routing_ID from the row's ID, so routing and
                        // non-routing lines get the same value.
                        if (Convert.ToBoolean(dr["Routing"]))
                        {
                            rcpd.Routing_ID = (int)dr["ID"];
                        }
                        else
                        {
                            rcpd.Routing_ID = (int)dr["ID"];
                        }

                        //If the nominal ID has not been set for a line, hault route card printing and exit function.
                        if (!Convert.ToBoolean(dr["Routing"]) && dr["combiNominalID"].ToString() == "")
                        {
                            print = false;
                            break;
                        }

                        // For BOM and BOP lines, this counts this order's purchase order required
                        // deliveries at this stage that have no linked delivery note detail and
                        // are not marked Can_Supply. Any such delivery shows a warning for the
                        // line but does not stop printing.
                        if (rcpd.Work_Center_ID == "BOM" || rcpd.Work_Center_ID == "BOP")
                        {
                            //There's a bit of a confusing thing here: you can leave a line with the 'Can_Supply' box ticked and not leave the purchase order request for this line so if there are still some qty's left this doesnt mean that something will never be received
                            object objWasNotReceived = Session.DefaultSession.ExecuteScalar(@"
                                    SELECT COUNT(*) FROM tblPurchaseOrderRequiredDeliveries
                                    WHERE (SELECT COUNT(*) FROM tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails WHERE RequieredDelivery = ID) = 0
                                    AND ISNULL(Can_Supply,0) = 0
                                    AND Works_Order_No = " + rcpd.PRO_ID.ToString() + @"
                                    AND Routing_Stage = " + rcpd.Stage.ToString());
                            if (objWasNotReceived != null && (int)objWasNotReceived > 0)
                            {
                                MessageBox.Show("Warning: Purchase Order Delivery for line " + string.Format("{0}", rcpd.Stage) + " has not been marked as 'Can Supply' and has not been received.");
                            }
                        }

                        // Routing lines copy their first-off sign-off fields from the routing
                        // record with the same ID. If no record is found, those fields stay unset.
                        if (Convert.ToBoolean(dr["Routing"]))
                        {
                            tblProductionOrderRoutingRoutings specLineRouting = (tblProductionOrderRoutingRoutings)Session.DefaultSession.GetObjectByKey(typeof(tblProductionOrderRoutingRoutings), rcpd.Routing_ID);
                            if (specLineRouting != null)
                            {
                                rcpd.First_Off_Op_Sig = specLineRouting.First_Off_Op_Sig;
                                rcpd.First_Off_Date = specLineRouting.First_Off_Date;
                                rcpd.First_Off_Inspector = specLineRouting.First_Off_Inspector;
                                rcpd.First_Off_Qty = specLineRouting.First_Off_Qty;
                                rcpd.First_Off_Location = specLineRouting.First_Off_Location;
                            }
                        }


                        // Each record is saved as soon as its line is built, before the next row
                        // is read.
                        rcpd.Save();
                    }

                    if (print)
                    {
                        DialogResult printBOM = DialogResult.No;
                        // The question is asked before the report is shown, but the list itself is
                        // printed only after the report viewer closes.
                        if (printXSWarning)
                        {
                            printBOM = MessageBox.Show("This routing contains XS lines. Would you like to print the B.O.M List as well for additional information about allocations?", "Print BOM List?", MessageBoxButtons.YesNo);
                        }
                        //Print the report
                        frmReportViewer rw = new frmReportViewer(reportPath, "{tblRouteCardPrintData.Print_ID} = '" + printID.ToString() + "'", "Route Card", invoiceName, dispatchName, estimatorName, "", "Not Used", "Not Used");
                        rw.ShowDialog();
                        // ShowDialog blocks until the viewer closes, so disposing it here happens
                        // only after the user is done with the report.
                        rw.Dispose();

                        if (printBOM == DialogResult.Yes)
                        {
                            // Reuses the form's own BOM button handler, passing null for sender
                            // and event args.
                            this.btnBOM_Click(null, null);
                        }

                        frmYesNo askIssue = new frmYesNo("Mark Route Card as issued to shop floor?", "Mark Route Card As Issued?", "Question");
                        askIssue.ShowDialog();
                        // On yes, the header is marked issued by the current user with the current
                        // time, the on-screen controls are updated to match, and saveHeaderDetail
                        // persists the change. On no, the header is left as it was.
                        if (askIssue.result)
                        {
                            this.headerDetail.Issued = true;
                            this.headerDetail.Date_Issued = DateTime.Now;
                            this.headerDetail.Issued_By = frmShell.Username;

                            this.cbIssued.Checked = true;
                            this.txtDateIssued.Text = DateTime.Now.ToShortDateString();

                            this.saveHeaderDetail();
                        }
                    }
                    else
                    {
                        // Reached when the loop stopped at a non-routing line without a nominal
                        // ID. No report is shown.
                        MessageBox.Show("Please make sure all relevant lines have a Nominal ID set.");
                    }
                }
                else
                {
                    // Reached when the header start date is not later than the cutoff checked
                    // above.
                    MessageBox.Show("Route card can not be printed whilst start dates are missing.");
                }
            }
            else
            {
                // Nothing is looked up or saved until the routing is marked as checked.
                MessageBox.Show("Please mark routing as 'checked' before printing a Route Card.");
            }
        }
    }
}
