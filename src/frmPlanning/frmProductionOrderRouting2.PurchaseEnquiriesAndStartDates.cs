/*
 * Raises purchase enquiries from ticked BOM lines of the combined stage table, copies a production
 * order's BOM and routing onto its product, and plans stage start dates. The shared data is
 * dtCombi, whose rows are either routing stages or BOM lines, told apart by the Routing flag and
 * combiCurrentType. Alongside it sit headerDetail and the part number, issue level, description
 * and quantity text boxes. Date planning turns each stage's hours (at 8.5 per day) or its Days
 * value into whole calendar days and steps over weekends and dates in
 * tblBankHolidayAndShutdownDays. It then applies the work centre's standard start time and writes
 * each result to both the grid row and the matching routing or BOM record.
 */
using NORNEREN.DALSATOR;
using NORNEREN.CommonCode;
using NORNEREN.frmQuoting;
using NORNEREN.frmStock;
using Database_Objects;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Xpo;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Repository;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Linq;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraEditors.Controls;
using System.Runtime;

namespace NORNEREN.frmPlanning
{
    public partial class frmProductionOrderRouting2 : Form
    {
        /// <summary>
        /// Runs only after the user confirms and at least one row is ticked. Each ticked row whose
        /// Routing flag is false can become one new detail line on a purchase enquiry, either a new
        /// enquiry or one picked in frmSelectPurchaseEnquiry. Rows are handled in table order, so
        /// the prompts for each row appear one after another.
        /// </summary>
        private void btnCombiRaisePE_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Raise Purchase Enquiries for selected items?", "?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The filter counts ticked rows; with none, the method stops before any dialog or
                // database write.
                if (dtCombi.Select("Selected = True").Length == 0)
                {
                    MessageBox.Show("No Lines Selected!");
                    return;
                }
                // skipLine is reset for every row, so a missing supplier or alternative lines on
                // one stage affect only that row.
                bool skipLine = false;
                foreach (DataRow item in dtCombi.Rows)
                {
                    skipLine = false;
                    // A DBNull Selected counts as not ticked. Routing rows fail this test and keep
                    // their tick, because the untick at the end of this block is reached only for
                    // rows that pass it.
                    if (item["Selected"] != DBNull.Value && Convert.ToBoolean(item["Selected"]) && !Convert.ToBoolean(item["Routing"]))
                    {
                        // A DBNull supplier becomes an empty string through ToString, so the
                        // second test catches it. The row is only flagged here, so the
                        // alternative-line query below still runs for it.
                        if (item["Supplier_ID"] == null || item["Supplier_ID"].ToString() == "")
                        {
                            // One message box appears per row without a supplier, naming its
                            // stage, and the loop then carries on with the remaining rows.
                            MessageBox.Show("No supplier is selected for stage " + item["Stage"].ToString() + "." + Environment.NewLine + "Purchase Enquiry will not be raised for this line!");
                            skipLine = true;
                        }
                        int alternativeLineCount = 0;
                        try
                        {
                            // A stage that has alternative BOM lines is skipped. If the count
                            // query fails, alternativeLineCount stays 0 and the line is processed.
                            alternativeLineCount = (int)DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT Count(*) FROM tblProductionOrderRoutingBOMs WHERE PRO_ID = " + headerDetail.PRO_ID + " AND Routing_Stage = @stage AND Alternative = 1", new string[] { "@stage" }, new object[] { item["Stage"] });
                        }
                        catch
                        {
                        }
                        if (alternativeLineCount > 0)
                        {
                            skipLine = true;
                        }
                        if (!skipLine)
                        {
                            // A separate Session on the default connection string serves the
                            // company, work centre and existing-line lookups for this row. It is
                            // disposed once the row's enquiry work is finished.
                            Session session = new Session();
                            session.ConnectionString = XpoDefault.ConnectionString;
                            int supplierID = 0;
                            // A supplier ID that does not parse leaves supplierID at 0, and a new
                            // enquiry then gets no supplier record.
                            int.TryParse(item["Supplier_ID"].ToString(), out supplierID);
                            // ShowDialog blocks until the picker closes, and its selection field
                            // then decides the path: 0 adds nothing, -1 creates a new enquiry, and
                            // any other value is used as an existing enquiry ID.
                            frmSelectPurchaseEnquiry frmSelectPurchaseEnquiry = new frmSelectPurchaseEnquiry(supplierID, item["Supplier"].ToString());
                            frmSelectPurchaseEnquiry.ShowDialog();
                            if (frmSelectPurchaseEnquiry.selection != 0)
                            {
                                int enquiryID = 0;
                                if (frmSelectPurchaseEnquiry.selection == -1)
                                {
                                    // A new header is dated today at midnight and carries the
                                    // current user as contact and the fixed transport methods. It
                                    // also gets header and footer notes copied from the global
                                    // settings rows when those rows exist.
                                    tblPurchaseEnquiryHeaders tblPurchaseEnquiryHeaders = new tblPurchaseEnquiryHeaders();
                                    tblPurchaseEnquiryHeaders.PE_Date = DateTime.Now.Date;
                                    tblPurchaseEnquiryHeaders.Our_Contact_No = Convert.ToInt32(frmShell.User_ID);
                                    tblPurchaseEnquiryHeaders.Transport_Method_In = "Supplier";
                                    tblPurchaseEnquiryHeaders.Transport_Method_Out = "N/A";
                                    tblGlobalSettings headerNotesSetting = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default_PE_Header_Notes");
                                    if (headerNotesSetting != null)
                                    {
                                        tblPurchaseEnquiryHeaders.Header_Notes = headerNotesSetting.StringValue;
                                    }
                                    tblGlobalSettings footerNotesSetting = DevExpress.Xpo.Session.DefaultSession.GetObjectByKey<tblGlobalSettings>("Default_PE_Footer_Notes");
                                    if (footerNotesSetting != null)
                                    {
                                        tblPurchaseEnquiryHeaders.Footer_Notes = footerNotesSetting.StringValue;
                                    }
                                    tblPurchaseEnquiryHeaders.Save();
                                    // The ID is read only after Save, and both the supplier record
                                    // and the detail line below point to it.
                                    enquiryID = tblPurchaseEnquiryHeaders.PE_ID;
                                    if (supplierID != 0)
                                    {
                                        // The supplier record takes the company's Main_Contact
                                        // when the company is found through the row's session;
                                        // otherwise it is saved without a contact.
                                        tblPurchaseEnquirySuppliers tblPurchaseEnquirySuppliers = new tblPurchaseEnquirySuppliers();
                                        tblPurchaseEnquirySuppliers.PE_ID = enquiryID;
                                        tblPurchaseEnquirySuppliers.Company = supplierID;
                                        tblCompanies tblCompanies = session.GetObjectByKey<tblCompanies>(supplierID);
                                        if (tblCompanies != null)
                                        {
                                            tblPurchaseEnquirySuppliers.Contact_No = tblCompanies.Main_Contact;
                                        }
                                        tblPurchaseEnquirySuppliers.Save();
                                    }
                                }
                                else
                                {
                                    enquiryID = frmSelectPurchaseEnquiry.selection;
                                }
                                // Guards the detail insert so that no line is written against
                                // enquiry ID 0.
                                if (enquiryID != 0)
                                {
                                    int nextItemNo = 1;
                                    using (XPCollection<tblPurchaseEnquiryDetails> enquiryLines = new XPCollection<tblPurchaseEnquiryDetails>(session))
                                    {
                                        enquiryLines.CriteriaString = "PE_ID = " + enquiryID;
                                        enquiryLines.Sorting.Add(new SortProperty("Item_No", DevExpress.Xpo.DB.SortingDirection.Descending));
                                        enquiryLines.Load();
                                        if (enquiryLines.Count > 0)
                                        {
                                            nextItemNo = enquiryLines[0].Item_No + 1;
                                        }
                                    }
                                    tblPurchaseEnquiryDetails tblPurchaseEnquiryDetails = new tblPurchaseEnquiryDetails();
                                    tblPurchaseEnquiryDetails.PE_ID = enquiryID;
                                    tblPurchaseEnquiryDetails.Item_No = nextItemNo;
                                    // A DBNull value here and in the similar checks below becomes
                                    // an empty string through ToString.
                                    if (item["Description"] != null)
                                    {
                                        tblPurchaseEnquiryDetails.Description = item["Description"].ToString();

                                    }
                                    // When the line's work centre asks for product codes on
                                    // orders, the description is rebuilt from the form's
                                    // description, part number and, if set, issue level. For
                                    // example, "Plating" becomes "Plating (Bracket - P100 Iss.B)",
                                    // or "Plating (Bracket - P100)" with no issue level.
                                    tblWorkCentres workCentre = session.GetObjectByKey<tblWorkCentres>(item["Work_Centre"].ToString());
                                    if (workCentre != null && workCentre.Include_Product_Code_On_Orders)
                                    {
                                        if (txtIssueLevel.Text != "")
                                        {
                                            tblPurchaseEnquiryDetails.Description = item["Description"].ToString() + " (" + txtDescription.Text + " - " + txtPartNo.Text + " Iss." + txtIssueLevel.Text + ")";
                                        }
                                        else
                                        {
                                            tblPurchaseEnquiryDetails.Description = item["Description"]?.ToString() + " (" + txtDescription.Text + " - " + txtPartNo.Text + ")";
                                        }
                                    }
                                    if (item["Req_Product_Code"] != null)
                                    {
                                        tblPurchaseEnquiryDetails.Product_Code = item["Req_Product_Code"].ToString();
                                    }
                                    if (item["Issue_Level"] != null)
                                    {
                                        tblPurchaseEnquiryDetails.Issue_Level = item["Issue_Level"].ToString();
                                    }
                                    if (item["Notes"] != null)
                                    {
                                        tblPurchaseEnquiryDetails.Internal_Notes = item["Notes"].ToString();
                                    }
                                    if (item["External_Notes"] != null)
                                    {
                                        tblPurchaseEnquiryDetails.External_Notes = item["External_Notes"]?.ToString();
                                    }
                                    // Each flag is parsed from text, so only "True" or "False" in
                                    // any case parse. A DBNull gives an empty string and leaves
                                    // the flag false.
                                    bool cofcRequired = false;
                                    bool cofaRequired = false;
                                    bool testingRequired = false;
                                    bool.TryParse(item["CofC"].ToString(), out cofcRequired);
                                    bool.TryParse(item["CofA"].ToString(), out cofaRequired);
                                    bool.TryParse(item["Testing"].ToString(), out testingRequired);
                                    tblPurchaseEnquiryDetails.C_of_C_Required = cofcRequired;
                                    tblPurchaseEnquiryDetails.C_of_A_Required = cofaRequired;
                                    tblPurchaseEnquiryDetails.Testing_Required = testingRequired;
                                    tblPurchaseEnquiryDetails.Save();
                                    // The batch enquiry record ties the requested quantity to the
                                    // detail line through the Detail_ID that line received on
                                    // Save.
                                    tblPurchaseEnquiryBatchEnquiries tblPurchaseEnquiryBatchEnquiries = new tblPurchaseEnquiryBatchEnquiries();
                                    tblPurchaseEnquiryBatchEnquiries.PE_Detail_ID = tblPurchaseEnquiryDetails.Detail_ID;
                                    // The default quantity is the per-unit requirement times the
                                    // manufacturing quantity on the form: 2.5 per unit with 40 to
                                    // make gives 100. Text that fails to parse counts as 0, which
                                    // makes the quantity 0.
                                    double lineQty = 0.0;
                                    double.TryParse(item["Req_Product_Qty"].ToString(), out lineQty);
                                    double manQty = 0.0;
                                    double.TryParse(txtManQty.Text, out manQty);
                                    tblPurchaseEnquiryBatchEnquiries.Batch_Qty = lineQty * manQty;
                                    // For a line with a positive UOM_Length, combiMFROrderQty
                                    // replaces that product outright: a value of 3 is requested as
                                    // 3 whatever the form quantity is. An unparsable value gives
                                    // 0.
                                    if (item[UOM_Length.FieldName] != DBNull.Value && Convert.ToDouble(item[UOM_Length.FieldName]) > 0.0)
                                    {
                                        double.TryParse(item["combiMFROrderQty"].ToString(), out lineQty);
                                        tblPurchaseEnquiryBatchEnquiries.Batch_Qty = lineQty;
                                    }
                                    tblPurchaseEnquiryBatchEnquiries.Save();
                                }
                            }
                            // Disposed whether or not the user picked an enquiry.
                            session.Dispose();
                        }
                        // Every handled BOM row is unticked, including rows skipped for a missing
                        // supplier or alternative lines, so pressing the button again does not
                        // repeat them.
                        item["Selected"] = false;
                    }
                }
                // Shown once after the loop, however many enquiries were raised.
                MessageBox.Show("Done.");
            }
        }

        /// <summary>
        /// After confirmation, replaces the product's stored BOM and routing with those of this
        /// production order. The product key is part number + "+" + issue level, e.g. "P100+B". If
        /// no product has that key, frmNewProductFromLineItem is offered, and the method stops if
        /// the product still does not exist afterwards.
        /// </summary>
        private void btnUpdateProductRouting_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Update Product Routing with this Routing?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                string productKey = txtPartNo.Text + "+" + txtIssueLevel.Text;
                string[] productKeyParamNames = new string[] { "@productKey" };
                object[] productKeyParamValues = new object[] { productKey };
                object productCount = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblProducts WHERE Product_Key = @productKey", productKeyParamNames, productKeyParamValues);
                // A null result and a count of 0 both mean the product is missing.
                if (productCount == null || (int)productCount == 0)
                {
                    // The form is prefilled with the part number, issue level and description. The
                    // count is run again after it closes, since only the database shows whether a
                    // product now exists.
                    new frmNewProductFromLineItem
                    {
                        productCode = txtPartNo.Text,
                        issueLevel = txtIssueLevel.Text,
                        Description = txtDescription.Text
                    }.ShowDialog();
                    productCount = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblProducts WHERE Product_Key = @productKey", productKeyParamNames, productKeyParamValues);
                    if (productCount == null || (int)productCount == 0)
                    {
                        return;
                    }
                }
                // The product's existing routings and BOM lines are deleted first, so it ends up
                // holding only the lines copied below. The product is then marked as internally
                // manufactured, and Copied_From records "PRO - " followed by headerID.
                DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblProductRoutings WHERE Product_ID = @productKey", productKeyParamNames, productKeyParamValues);
                DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblProductsBOMs WHERE Product_ID = @productKey", productKeyParamNames, productKeyParamValues);
                DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("UPDATE tblProducts SET Internal_Manufacture = 1, Copied_From = @copiedFrom WHERE Product_Key = @productKey", new string[] { "@copiedFrom", "@productKey" }, new object[] { "PRO - " + headerID, productKey });
                // Answering No leaves Master_Routing as it was; this method only ever sets it to
                // 1.
                if (MessageBox.Show("Set as Master Routing?", "Confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("UPDATE tblProducts SET Master_Routing = 1 WHERE Product_Key = @productKey", productKeyParamNames, productKeyParamValues);
                }
                // Both copies read the order's records by headerID through this Session, and every
                // saved product line gets the same key built from the text boxes.
                Session session = new Session();
                session.ConnectionString = XpoDefault.ConnectionString;
                using (XPCollection<tblProductionOrderRoutingBOMs> orderBoms = new XPCollection<tblProductionOrderRoutingBOMs>(session))
                {
                    orderBoms.CriteriaString = "PRO_ID = " + headerID;
                    orderBoms.Load();
                    // Each order BOM line becomes one product BOM line, copied field by field,
                    // including supplier, enquiry, alternative and economic quantity range values.
                    // C_of_C_MP is stored in C_of_CMP.
                    foreach (tblProductionOrderRoutingBOMs item in orderBoms)
                    {
                        tblProductsBOMs tblProductsBOMs = new tblProductsBOMs();
                        tblProductsBOMs.Product_ID = txtPartNo.Text + "+" + txtIssueLevel.Text;
                        tblProductsBOMs.Component = item.Component;
                        tblProductsBOMs.Req_Product_Code = item.Req_Product_Code;
                        tblProductsBOMs.Req_Product_Description = item.Req_Product_Description;
                        tblProductsBOMs.Req_Product_Qty = item.Req_Product_Qty;
                        tblProductsBOMs.UOM = item.UOM;
                        tblProductsBOMs.Type = item.Type;
                        tblProductsBOMs.Notes = item.Notes;
                        tblProductsBOMs.External_Notes = item.External_Notes;
                        tblProductsBOMs.Routing_Stage = item.Routing_Stage;
                        tblProductsBOMs.Set_Batch_Cost = item.Set_Batch_Cost;
                        tblProductsBOMs.Cost_Price = item.Cost_Price;
                        tblProductsBOMs.Carriage_Price = item.Carriage_Price;
                        tblProductsBOMs.RM_Cost = item.RM_Cost;
                        tblProductsBOMs.MFR_Order_Qty = item.MFR_Order_Qty;
                        tblProductsBOMs.Percent_Mark_Up = item.Percent_Mark_Up;
                        tblProductsBOMs.Work_Center_ID = item.Work_Center_ID;
                        tblProductsBOMs.C_of_C = item.C_of_C;
                        tblProductsBOMs.C_of_A = item.C_of_A;
                        tblProductsBOMs.C_of_CMP = item.C_of_C_MP;
                        tblProductsBOMs.Testing = item.Testing;
                        tblProductsBOMs.Supplier_ID = item.Supplier_ID;
                        tblProductsBOMs.PE_ID = item.PE_ID;
                        tblProductsBOMs.PE_IN = item.PE_IN;
                        tblProductsBOMs.Issue_Level = item.Issue_Level;
                        tblProductsBOMs.Alternative = item.Alternative;
                        tblProductsBOMs.Eco_Qty_Low = item.Eco_Qty_Low;
                        tblProductsBOMs.Eco_Qty_High = item.Eco_Qty_High;
                        tblProductsBOMs.Nominal_ID = item.Nominal_ID;
                        tblProductsBOMs.Supplier_Part_No = item.Supplier_Part_No;
                        tblProductsBOMs.Component_Length = item.Component_Length;
                        tblProductsBOMs.UOM_Length = item.UOM_Length;
                        tblProductsBOMs.Save();
                    }
                }
                using (XPCollection<tblProductionOrderRoutingRoutings> orderRoutings = new XPCollection<tblProductionOrderRoutingRoutings>(session))
                {
                    orderRoutings.CriteriaString = "PRO_ID = " + headerID;
                    orderRoutings.Load();
                    // Routing stages are copied the same way; Use_Routing ends up with the order
                    // stage's own value.
                    foreach (tblProductionOrderRoutingRoutings orderRouting in orderRoutings)
                    {
                        tblProductRoutings tblProductRoutings = new tblProductRoutings();
                        tblProductRoutings.Product_ID = txtPartNo.Text + "+" + txtIssueLevel.Text;
                        tblProductRoutings.Use_Routing = true;
                        tblProductRoutings.Stage = orderRouting.Stage;
                        tblProductRoutings.Description = orderRouting.Description;
                        tblProductRoutings.Notes = orderRouting.Notes;
                        tblProductRoutings.Bundle_Time = orderRouting.Bundle_Time;
                        tblProductRoutings.Prog_Minutes = orderRouting.Prog_Minutes;
                        tblProductRoutings.Set_Minutes = orderRouting.Set_Minutes;
                        tblProductRoutings.Run_Minutes = orderRouting.Run_Minutes;
                        tblProductRoutings.Work_Center_ID = orderRouting.Work_Center_ID;
                        tblProductRoutings.Hourly_Rate = orderRouting.Hourly_Rate;
                        tblProductRoutings.Piece_Work = orderRouting.Piece_Work;
                        tblProductRoutings.Use_Routing = orderRouting.Use_Routing;
                        tblProductRoutings.Tool_No = orderRouting.Tool_No;
                        tblProductRoutings.Prog_No = orderRouting.Prog_No;
                        tblProductRoutings.Alternative = orderRouting.Alternative;
                        tblProductRoutings.Eco_Qty_Low = orderRouting.Eco_Qty_Low;
                        tblProductRoutings.Eco_Qty_High = orderRouting.Eco_Qty_High;
                        tblProductRoutings.Run_As_Second_MC = orderRouting.Run_As_Second_MC;
                        tblProductRoutings.Requires_Inspection = orderRouting.Requires_Inspection;
                        tblProductRoutings.Save();
                    }
                }
               
                // Once both copies are saved, the order's ID and the product key are passed to
                // copyRoutingChanges and UpdateProductRoutingDateUpdated.
                frmProductionOrderRoutingChanges.copyRoutingChanges("Production Orders", headerID, "", "Products", 0, txtPartNo.Text + "+" + txtIssueLevel.Text);
                CommonStockCode.UpdateProductRoutingDateUpdated(txtPartNo.Text + "+" + txtIssueLevel.Text);
                MessageBox.Show("Product Routing Updated!");
            }


        }


        /// <summary>
        /// Chooses a planning date and direction for the order, then schedules every stage from it.
        /// A linked sales order without an override plans backwards from the
        /// Production_Delivery_Date of the delivery with the earliest Date_Required. An override
        /// plans backwards from SB_Due_Date, and a stock build plans backwards from its due date
        /// or, lacking one, forwards from its start date. Any other order, or an empty or failed
        /// delivery lookup, leaves planDate at its minimum and nothing is changed.
        /// </summary>
        private void getStartDates()
        {
            // 1 January of year 1, DateTime's minimum, marks "no plan date" throughout these
            // methods.
            DateTime planDate = new DateTime(1, 1, 1);
            bool planForwards = false;
            if (headerDetail.SO_Detail_ID != 0 && !headerDetail.Override_DueDate_Lookup)
            {
                string sqlstring = "";
                // SQL Server takes TOP 1 and the other mode takes LIMIT 1; both return only the
                // first row of the Date_Required ordering.
                if (frmShell.SQL_Mode == "MSSQL")
                    sqlstring = "SELECT TOP 1 Production_Delivery_Date FROM tblSalesOrderRequiredDeliveries WHERE SOD_ID = " + headerDetail.SO_Detail_ID + " ORDER BY Date_Required ASC";
                else
                    sqlstring = "SELECT Production_Delivery_Date FROM tblSalesOrderRequiredDeliveries WHERE SOD_ID = " + headerDetail.SO_Detail_ID + " ORDER BY Date_Required ASC LIMIT 1";


                object earliestDeliveryDate = null;
                try
                {
                    earliestDeliveryDate = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar(sqlstring);
                }
                catch (Exception)
                {
                }
                // A failed query or no delivery rows leaves earliestDeliveryDate null, so planDate
                // keeps its minimum and no dates are planned.
                if (earliestDeliveryDate != null)
                {
                    planDate = Convert.ToDateTime(earliestDeliveryDate).Date;
                }
            }
            else if (headerDetail.Override_DueDate_Lookup)
            {
                // The override date is taken without .Date; the first backward step strips any
                // time part.
                planDate = headerDetail.SB_Due_Date;
            }
            else if (headerDetail.Stock_Build)
            {
                // A stock build with no due date plans forwards from its start date, so planForwards
                // marks forward mode.
                if (headerDetail.SB_Due_Date.Date != new DateTime(1, 1, 1))
                {
                    planDate = headerDetail.SB_Due_Date.Date;
                }
                else
                {
                    planDate = headerDetail.Start_Date.Date;
                    planForwards = true;
                }
            }

            // Every branch that found no date ends here with nothing written.
            if (planDate.Date != new DateTime(1, 1, 1))
            {
                // Work centres are loaded once, so each stage's Standard_Start_Time is looked up
                // in memory. The stages are sorted by Stage number, so the row order of dtCombi
                // does not affect the plan.
                DataTable workCentres = new DataTable();
                Common.fillDataTable(workCentres, "SELECT * FROM tblWorkCentres");
                DataRow[] stagesInOrder = dtCombi.Select("", "Stage ASC");
                if (!planForwards)
                {
                    // The backward pass walks from the last stage to the first. Each stage ends
                    // where the following stage starts, so planDate carries the later stage's
                    // start into the earlier one.
                    for (int i = dtCombi.Rows.Count - 1; i >= 0; i--)
                    {
                        DataRow stageRow = stagesInOrder[i];
                        DataRow[] workCentreRows = workCentres.Select("WC_Code='" + stageRow["Work_Centre"].ToString() + "'");
                        double totalHours = 0.0;
                        double stageDays = 0.0;
                        // Only stages flagged Include_In_Start_Date_Calculation take up time; any
                        // other stage has zero days and starts on the same working day as the next
                        // stage. Routing stages convert hours at 8.5 per day: 17 hours is 2 days,
                        // and 10 hours is about 1.18, rounded up to 2 below. BOM lines use Days
                        // directly, or 0 when it does not parse.
                        if (stageRow["Include_In_Start_Date_Calculation"] != null && Convert.ToBoolean(stageRow["Include_In_Start_Date_Calculation"]))
                        {
                            if (stageRow["combiCurrentType"] != DBNull.Value && stageRow["combiCurrentType"].ToString() == "Routing")
                            {
                                if (double.TryParse(stageRow["Total_Hours"].ToString(), out totalHours))
                                {
                                    stageDays = totalHours / 8.5;
                                }
                            }
                            else
                            {
                                double.TryParse(stageRow["Days"].ToString(), out stageDays);
                            }
                        }
                        DateTime checkDate = planDate;
                        // The start first moves back by the whole day count. The loop then walks
                        // from the later date down to the new start and pushes the start back one
                        // more day for each weekend or shutdown day it meets, including days added
                        // by that pushing. Example: a next stage on Monday with 2 days gives
                        // Saturday; Sunday and Saturday each push it back, so the stage starts
                        // Thursday.
                        planDate = planDate.AddDays(Math.Ceiling(stageDays) * -1.0).Date;
                        // The first date checked is the later stage's start itself, so a delivery
                        // date on a weekend also moves the last stage back, even with zero days:
                        // Saturday becomes Friday.
                        for (; checkDate >= planDate; checkDate = checkDate.AddDays(-1.0))
                        {
                            object shutdownDayCount = null;
                            try
                            {
                                // The date is matched as yyyyMMdd text, which the server reads
                                // the same under any date format.
                                shutdownDayCount = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblBankHolidayAndShutdownDays WHERE Date = '" + NORNEREN.Common_Code.SqlDate.For(checkDate) + "'");
                            }
                            catch
                            {
                            }

                            // A failed count query leaves shutdownDayCount null, so only the
                            // weekend test applies to that date.
                            if (shutdownDayCount != null && (int)shutdownDayCount > 0)
                            {
                                planDate = planDate.AddDays(-1.0);
                            }
                            else if (checkDate.DayOfWeek.ToString() == "Sunday" || checkDate.DayOfWeek.ToString() == "Saturday")
                            {
                                planDate = planDate.AddDays(-1.0);
                            }
                        }

                        // The time of day comes from the stage's work centre Standard_Start_Time.
                        // With no work centre row, a null value or unparsable text, it is
                        // midnight, since planDate has no time part and a failed TryParse gives
                        // DateTime.MinValue.
                        DateTime standardStartTime = planDate;
                        if (workCentreRows.Length != 0 && workCentreRows[0]["Standard_Start_Time"] != DBNull.Value)
                        {
                            DateTime.TryParse(workCentreRows[0]["Standard_Start_Time"].ToString(), out standardStartTime);
                        }

                        DateTime datetimeToUse = new DateTime(planDate.Year, planDate.Month, planDate.Day, standardStartTime.Hour, standardStartTime.Minute, 0);
                        // The grid row gets both Start_Date and System_Calc_Start_Date. The same
                        // value goes to Last_Calc_Start_Date and System_Calc_Start_Date of the
                        // routing or BOM record chosen by combiCurrentType and ID. A failed update
                        // is passed over and the next stage is still planned.
                        stageRow["Start_Date"] = datetimeToUse;
                        stageRow["System_Calc_Start_Date"] = datetimeToUse;

                        try
                        {
                            if (stageRow["combiCurrentType"] != DBNull.Value && stageRow["combiCurrentType"].ToString() == "Routing")
                            {
                                DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderRoutingRoutings SET Last_Calc_Start_Date = @lastCalc, System_Calc_Start_Date = @sysCalc WHERE Routing_ID = " + stageRow["ID"].ToString(), new string[] { "@lastCalc", "@sysCalc" }, new object[] { datetimeToUse, datetimeToUse });
                            }
                            else
                            {
                                DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderRoutingBoms SET Last_Calc_Start_Date = @lastCalc, System_Calc_Start_Date = @sysCalc WHERE BOM_ID = " + stageRow["ID"].ToString(), new string[] { "@lastCalc", "@sysCalc" }, new object[] { datetimeToUse, datetimeToUse });
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // After the backward pass, planDate is the first stage's start, which becomes
                    // the order's start date.
                    headerDetail.Start_Date = planDate.Date;
                    try
                    {
                        // The Start Date box is updated only if the header save succeeds; the
                        // stage dates already written stay in place either way.
                        headerDetail.Save();
                        txtStartDate.Value = planDate;
                    }
                    catch
                    {
                    }
                    // Returning here keeps the backward plan from running on into the forward
                    // loop.
                    return;
                }

                // The forward pass, reached only for a stock build without a due date, starts each
                // stage on the first working day at or after planDate. The next stage begins that
                // stage's whole day count later. Example: a Friday start with 10 hours (1.18 days,
                // rounded to 2) lands the next stage on Sunday, which rolls to Monday. The order's
                // own start date is not changed.
                for (int i = 0; i < dtCombi.Rows.Count; i++)
                {
                    DataRow stageRow = stagesInOrder[i];
                    DataRow[] workCentreRows = workCentres.Select("WC_Code='" + stageRow["Work_Centre"].ToString() + "'");
                    double totalHours = 0.0;
                    double stageDays = 0.0;
                    if (stageRow["Include_In_Start_Date_Calculation"] != null)
                    {
                        Convert.ToBoolean(stageRow["Include_In_Start_Date_Calculation"]);
                    }
                    if (stageRow["combiCurrentType"] != DBNull.Value && stageRow["combiCurrentType"].ToString() == "Routing")
                    {
                        if (double.TryParse(stageRow["Total_Hours"].ToString(), out totalHours))
                        {
                            stageDays = totalHours / 8.5;
                        }
                    }
                    else
                    {
                        double.TryParse(stageRow["Days"].ToString(), out stageDays);
                    }
                    // Advances one day at a time past weekends and dates listed in
                    // tblBankHolidayAndShutdownDays, stopping on the first day that is neither.
                    bool onWorkingDay = false;
                    while (!onWorkingDay)
                    {
                        object shutdownDayCount = null;
                        try
                        {
                            shutdownDayCount = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblBankHolidayAndShutdownDays WHERE Date = '" + NORNEREN.Common_Code.SqlDate.For(planDate) + "'");
                        }
                        catch
                        {
                        }
                        if (shutdownDayCount != null && (int)shutdownDayCount > 0)
                        {
                            planDate = planDate.AddDays(1.0);
                        }
                        else if (planDate.DayOfWeek.ToString() == "Sunday" || planDate.DayOfWeek.ToString() == "Saturday")
                        {
                            planDate = planDate.AddDays(1.0);
                        }
                        else
                        {
                            onWorkingDay = true;
                        }
                    }
                    // Same time-of-day rule as the backward pass: the work centre's start time,
                    // otherwise midnight.
                    DateTime standardStartTime = planDate;
                    if (workCentreRows.Length != 0 && workCentreRows[0]["Standard_Start_Time"] != DBNull.Value)
                    {
                        DateTime.TryParse(workCentreRows[0]["Standard_Start_Time"].ToString(), out standardStartTime);
                    }

                    DateTime datetimeToUse = new DateTime(planDate.Year, planDate.Month, planDate.Day, standardStartTime.Hour, standardStartTime.Minute, 0);
                    stageRow["Start_Date"] = datetimeToUse;
                    stageRow["System_Calc_Start_Date"] = datetimeToUse;

                    // Same grid and database writes as the backward pass.
                    try
                    {
                        if (stageRow["combiCurrentType"] != DBNull.Value && stageRow["combiCurrentType"].ToString() == "Routing")
                        {
                            DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderRoutingRoutings SET Last_Calc_Start_Date = @lastCalc, System_Calc_Start_Date  = @sysCalc WHERE Routing_ID = " + stageRow["ID"].ToString(), new string[] { "@lastCalc", "@sysCalc" }, new object[] { datetimeToUse, datetimeToUse });
                        }
                        else
                        {
                            DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderRoutingBoms SET Last_Calc_Start_Date = @lastCalc, System_Calc_Start_Date  = @sysCalc WHERE BOM_ID = " + stageRow["ID"].ToString(), new string[] { "@lastCalc", "@sysCalc" }, new object[] { datetimeToUse, datetimeToUse });
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // The count is added in calendar days, so weekends inside a stage's span are
                    // not skipped; only the landing date is moved on, by the next iteration's
                    // check.
                    planDate = planDate.AddDays(Math.Ceiling(stageDays)).Date;
                }
            }
        }

        /// <summary>
        /// Plans forward from a start date given by the caller, with the same rules as the forward
        /// pass of getStartDates. Each stage, in Stage order, starts on the first working day at or
        /// after the running date and takes its work centre's start time. The running date then
        /// moves on by the stage's whole days. The order header is neither read nor changed, and
        /// gridControl1 is refreshed at the end so the new Start_Date values show.
        /// </summary>
        private void calculateStageStartDatesForward(DateTime startDate)
        {
            DataTable workCentres = new DataTable();
            Common.fillDataTable(workCentres, "SELECT * FROM tblWorkCentres");
            DataRow[] stagesInOrder = dtCombi.Select("", "Stage ASC");
            foreach (DataRow stageRow in stagesInOrder)
            {
                DataRow[] workCentreRows = workCentres.Select("WC_Code='" + stageRow["Work_Centre"].ToString() + "'");
                double totalHours = 0.0;
                double stageDays = 0.0;
                if (stageRow["Include_In_Start_Date_Calculation"] != null)
                {
                    Convert.ToBoolean(stageRow["Include_In_Start_Date_Calculation"]);
                }
                if (stageRow["combiCurrentType"] != DBNull.Value && stageRow["combiCurrentType"].ToString() == "Routing")
                {
                    if (double.TryParse(stageRow["Total_Hours"].ToString(), out totalHours))
                    {
                        stageDays = totalHours / 8.5;
                    }
                }
                else
                {
                    double.TryParse(stageRow["Days"].ToString(), out stageDays);
                }
                // Same working-day search as in getStartDates, comparing DayOfWeek values directly
                // instead of their names.
                bool onWorkingDay = false;
                while (!onWorkingDay)
                {
                    object shutdownDayCount = null;
                    try
                    {
                        shutdownDayCount = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblBankHolidayAndShutdownDays WHERE Date = '" + NORNEREN.Common_Code.SqlDate.For(startDate) + "'");
                    }
                    catch
                    {
                    }
                    if (shutdownDayCount != null && (int)shutdownDayCount > 0)
                    {
                        startDate = startDate.AddDays(1.0);
                    }
                    else if (startDate.DayOfWeek == DayOfWeek.Saturday || startDate.DayOfWeek == DayOfWeek.Sunday)
                    {
                        startDate = startDate.AddDays(1.0);
                    }
                    else
                    {
                        onWorkingDay = true;
                    }
                }
                DateTime standardStartTime = startDate;
                if (workCentreRows.Length != 0 && workCentreRows[0]["Standard_Start_Time"] != DBNull.Value)
                {
                    DateTime.TryParse(workCentreRows[0]["Standard_Start_Time"].ToString(), out standardStartTime);
                }
                DateTime datetimeToUse = new DateTime(startDate.Year, startDate.Month, startDate.Day, standardStartTime.Hour, standardStartTime.Minute, 0);
                stageRow["Start_Date"] = datetimeToUse;
                stageRow["System_Calc_Start_Date"] = datetimeToUse;
                
                try
                {
                    if (stageRow["combiCurrentType"] != DBNull.Value && stageRow["combiCurrentType"].ToString() == "Routing")
                    {
                        DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderRoutingRoutings SET Last_Calc_Start_Date = @lastCalc, System_Calc_Start_Date = @sysCalc WHERE Routing_ID = " + stageRow["ID"].ToString(), new string[] { "@lastCalc", "@sysCalc" }, new object[] { datetimeToUse, datetimeToUse });
                    }
                    else
                    {
                        DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderRoutingBoms SET Last_Calc_Start_Date = @lastCalc, System_Calc_Start_Date = @sysCalc WHERE BOM_ID = " + stageRow["ID"].ToString(), new string[] { "@lastCalc", "@sysCalc" }, new object[] { datetimeToUse, datetimeToUse });
                    }
                }
                catch
                {
                }
                // A 4-hour routing stage is about 0.47 days, rounded up to 1, so the next stage
                // starts at least one day later. A stage with zero hours or days leaves the next
                // stage on the same day.
                startDate = startDate.AddDays(Math.Ceiling(stageDays)).Date;
            }
            gridControl1.RefreshDataSource();
        }

        /// <summary>
        /// Re-plans forward the stages after the one whose ID equals stageRoutingID, using that
        /// stage's stored Start_Date as the anchor. Stages before it in Stage order are untouched,
        /// since planDate stays at its minimum until the match. Later stages get new Start_Date and
        /// Last_Calc_Start_Date values only; System_Calc_Start_Date is left as it was, and the grid
        /// is not refreshed here.
        /// </summary>
        public void getStartDatesFromStageNumberOnwards(int stageRoutingID)
        {
            DateTime planDate = new DateTime(1, 1, 1);
            DataTable workCentres = new DataTable();
            Common.fillDataTable(workCentres, "SELECT * FROM tblWorkCentres");
            DataRow[] stagesInOrder = dtCombi.Select("", "Stage ASC");
            for (int i = 0; i < dtCombi.Rows.Count; i++)
            {
                DataRow stageRow = stagesInOrder[i];
                if (Convert.ToInt32(stageRow["ID"]) == stageRoutingID)
                {
                    // The anchor may carry a time of day, which the .Date after adding its
                    // duration drops. Example: an anchor on Thursday 07:30 with 2 days gives
                    // Saturday, which the next stage rolls to Monday.
                    planDate = Convert.ToDateTime(stageRow["Start_Date"]);
                    workCentres.Select("WC_Code='" + stageRow["Work_Centre"].ToString() + "'");
                    double totalHours = 0.0;
                    double stageDays = 0.0;
                    if (stageRow["Include_In_Start_Date_Calculation"] != null)
                    {
                        Convert.ToBoolean(stageRow["Include_In_Start_Date_Calculation"]);
                    }
                    if (stageRow["combiCurrentType"] != DBNull.Value && stageRow["combiCurrentType"].ToString() == "Routing")
                    {
                        if (double.TryParse(stageRow["Total_Hours"].ToString(), out totalHours))
                        {
                            stageDays = totalHours / 8.5;
                        }
                    }
                    else
                    {
                        double.TryParse(stageRow["Days"].ToString(), out stageDays);
                    }
                    // The anchor is moved to a working day only to measure its duration from; its
                    // own row keeps the stored date.
                    bool onWorkingDay = false;
                    while (!onWorkingDay)
                    {
                        object shutdownDayCount = null;
                        try
                        {
                            shutdownDayCount = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblBankHolidayAndShutdownDays WHERE Date = '" + NORNEREN.Common_Code.SqlDate.For(planDate) + "'");
                        }
                        catch
                        {
                        }
                        if (shutdownDayCount != null && (int)shutdownDayCount > 0)
                        {
                            planDate = planDate.AddDays(1.0);
                        }
                        else if (planDate.DayOfWeek.ToString() == "Sunday" || planDate.DayOfWeek.ToString() == "Saturday")
                        {
                            planDate = planDate.AddDays(1.0);
                        }
                        else
                        {
                            onWorkingDay = true;
                        }
                    }
                    planDate = planDate.AddDays(Math.Ceiling(stageDays)).Date;
                    // continue skips the block below, so the anchor row itself is not rewritten.
                    continue;
                }
                // True only for stages after the anchor, since planDate is set only when the
                // anchor row is met.
                if (planDate > new DateTime(1, 1, 1))
                {
                    DataRow[] workCentreRows = workCentres.Select("WC_Code='" + stageRow["Work_Centre"].ToString() + "'");
                    double totalHours = 0.0;
                    double stageDays = 0.0;
                    if (stageRow["Include_In_Start_Date_Calculation"] != null)
                    {
                        Convert.ToBoolean(stageRow["Include_In_Start_Date_Calculation"]);
                    }
                    if (stageRow["combiCurrentType"] != DBNull.Value && stageRow["combiCurrentType"].ToString() == "Routing")
                    {
                        if (double.TryParse(stageRow["Total_Hours"].ToString(), out totalHours))
                        {
                            stageDays = totalHours / 8.5;
                        }
                    }
                    else
                    {
                        double.TryParse(stageRow["Days"].ToString(), out stageDays);
                    }
                    bool onWorkingDay = false;
                    while (!onWorkingDay)
                    {
                        object shutdownDayCount = null;
                        try
                        {
                            shutdownDayCount = DevExpress.Xpo.Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblBankHolidayAndShutdownDays WHERE Date = '" + NORNEREN.Common_Code.SqlDate.For(planDate) + "'");
                        }
                        catch
                        {
                        }
                        if (shutdownDayCount != null && (int)shutdownDayCount > 0)
                        {
                            planDate = planDate.AddDays(1.0);
                        }
                        else if (planDate.DayOfWeek.ToString() == "Sunday" || planDate.DayOfWeek.ToString() == "Saturday")
                        {
                            planDate = planDate.AddDays(1.0);
                        }
                        else
                        {
                            onWorkingDay = true;
                        }
                    }
                    // Same time-of-day rule as the other passes: the work centre's start time,
                    // otherwise midnight.
                    DateTime standardStartTime = planDate;
                    if (workCentreRows.Length != 0 && workCentreRows[0]["Standard_Start_Time"] != DBNull.Value)
                    {
                        DateTime.TryParse(workCentreRows[0]["Standard_Start_Time"].ToString(), out standardStartTime);
                    }
                    DateTime datetimeToUse = new DateTime(planDate.Year, planDate.Month, planDate.Day, standardStartTime.Hour, standardStartTime.Minute, 0);
                    stageRow["Start_Date"] = datetimeToUse;
                    
                    // Only Last_Calc_Start_Date is written, so each record's
                    // System_Calc_Start_Date keeps the value from the last full plan.
                    try
                    {
                        if (stageRow["combiCurrentType"] != DBNull.Value && stageRow["combiCurrentType"].ToString() == "Routing")
                        {
                            DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderRoutingRoutings SET Last_Calc_Start_Date = @lastCalc WHERE Routing_ID = " + stageRow["ID"].ToString(), new string[] { "@lastCalc" }, new object[] { datetimeToUse });
                        }
                        else
                        {
                            DevExpress.Xpo.Session.DefaultSession.ExecuteNonQuery("UPDATE tblProductionOrderRoutingBoms SET Last_Calc_Start_Date = @lastCalc WHERE BOM_ID = " + stageRow["ID"].ToString(), new string[] { "@lastCalc" }, new object[] { datetimeToUse });
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // The running date moves on by whole calendar days, and the next stage's loop
                    // rolls it past any weekend or shutdown day.
                    planDate = planDate.AddDays(Math.Ceiling(stageDays)).Date;
                }
            }
           
        }

        private bool checkStockAllocated(DataRow row)
        {
            return false;
        }
    }
}
