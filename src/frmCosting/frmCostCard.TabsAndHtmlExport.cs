/*
 * Fills the detail tabs of a cost card for one production order (proID) and exports the whole card
 * as an HTML page. Each load method runs SQL, builds or extends a DataTable, binds it to its grid,
 * writes totals into text boxes and paints the tab yellow in TabColors when it has rows. The HTML
 * export reads those bound tables and the card's labels back, so the load methods must have run
 * first. For each export section with totals, it appends a total row, exports the grid and then
 * removes the row, leaving the screen as it was. Recovery history builds hidden cost cards for
 * earlier orders of the same product, with skipRecoveryHistory stopping them from repeating that
 * step.
 */
#region

using NORNEREN.CommonCode;
using NORNEREN.Common_Code;
using Database_Objects;
using NORNEREN.RalvimexCustomForms;
using DevExpress.Xpo;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

#endregion

namespace NORNEREN.frmCosting
{
    public partial class frmCostCard : Form
    {
        /// <summary>
        /// Sums finished shop-floor bookings for the order into one row per week ending, clock
        /// number, stage, rework flag and remake flag. It binds the summary to the grid and shows
        /// total hours, total value and average hourly rate.
        /// </summary>
        private void loadWorkCenterCosts()
        {
            DataTable dt = new DataTable();
            // Only bookings with a real end time are taken. Clock_No comes from the personnel join
            // on Entered_By.
            Common.fillDataTable(dt,
                "SELECT tblSFDCEntries.*, tblPersonnel.Clock_No FROM tblSFDCEntries INNER JOIN tblPersonnel ON tblSFDCEntries.Entered_By = tblPersonnel.Personnel_ID WHERE Machine_No < 10000 AND (End_Time IS NOT NULL AND End_Time > '01/01/1900') AND PRO_ID = " +
                proID);

            // dt1 is the summary table the grid shows. Its hour columns start as DBNull and are
            // filled up booking by booking.
            DataTable dt1 = new DataTable();
            dt1.Columns.Add("Prog_Hours", typeof(double));
            dt1.Columns.Add("Set_Hours", typeof(double));
            dt1.Columns.Add("Run_Hours", typeof(double));
            dt1.Columns.Add("Total_Hours", typeof(double));
            dt1.Columns.Add("Value", typeof(double));
            dt1.Columns.Add("Personnel_Name", typeof(string));
            dt1.Columns.Add("Work_Centre", typeof(string));
            dt1.Columns.Add("Week_Ending", typeof(string));
            dt1.Columns.Add("Clock_No", typeof(int));
            dt1.Columns.Add("Stage", typeof(int));
            dt1.Columns.Add("Rework", typeof(bool));
            dt1.Columns.Add("Remake", typeof(bool));
            dt1.Columns.Add("Second_MC", typeof(bool));
            dt1.Columns.Add("Work_Centre_Hourly_Rate", typeof(double));

            var totalHours = 0.0;
            var totalValue = 0.0;

            foreach (DataRow dr in dt.Rows)
            {
                var bookDate = Convert.ToDateTime(dr["Booking_Date"]);
                // Rolls the booking date forward to the Saturday on or after it, which becomes the
                // week-ending key. For example, a Wednesday moves three days ahead and a Saturday
                // stays as it is.
                while (bookDate.DayOfWeek != DayOfWeek.Saturday)
                {
                    bookDate = bookDate.AddDays(1);
                }

                // newRow starts detached. If the search finds a matching row, newRow points to
                // that row instead and is updated in place, so it is not added a second time.
                var newRow = dt1.NewRow();
                var foundRec = false;
                foreach (DataRow dr1 in dt1.Rows)
                {
                    // Keys are compared as strings. Work_Centre, Second_MC and the hourly rate are
                    // not part of the key, so the last booking merged into a row overwrites them.
                    if (dr1["Week_Ending"].ToString() == bookDate.ToShortDateString() &&
                        dr1["Clock_No"].ToString() == dr["Clock_No"].ToString() &&
                        dr1["Stage"].ToString() == dr["Stage"].ToString() &&
                        dr1["Rework"].ToString() == dr["Rework"].ToString() &&
                        dr1["Remake"].ToString() == dr["Remake"].ToString())
                    {
                        newRow = dr1;
                        foundRec = true;
                        break;
                    }
                }

                newRow["Week_Ending"] = bookDate.ToShortDateString();
                newRow["Clock_No"] = dr["Clock_No"];
                newRow["Stage"] = dr["Stage"];
                newRow["Work_Centre"] = dr["Work_Centre"];
                newRow["Rework"] = dr["Rework"];
                newRow["Remake"] = dr["Remake"];
                newRow["Second_MC"] = dr["Second_MC"];

                var totalHours2 = 0.0;
                newRow["Personnel_Name"] =
                    Common.getFormattedPersonnelName(Convert.ToInt32(dr["Entered_By"]), false);

                var prog = false;
                var mn = false;
                var set = false;
                var workCentreHourlyRate = 0.0;

                // A value that cannot be parsed, such as DBNull, leaves the flag false.
                bool.TryParse(dr["Prog"].ToString(), out prog);
                bool.TryParse(dr["Set"].ToString(), out set);
                bool.TryParse(dr["Run"].ToString(), out mn);
                double.TryParse(dr["Work_Centre_Hourly_Rate"].ToString(), out workCentreHourlyRate);
                newRow["Work_Centre_Hourly_Rate"] = workCentreHourlyRate;

                // If either time fails to parse it becomes DateTime.MinValue, and the duration is
                // then taken from that.
                DateTime.TryParse(dr["Start_Time"].ToString(), out var startTime);
                DateTime.TryParse(dr["End_Time"].ToString(), out var endTime);
                var ts = endTime.Subtract(startTime);
                var totalTime = ts.TotalHours;


                // Each booking adds to exactly one kind of hours. Prog takes precedence over Set,
                // and everything else, including a booking with no flag set, counts as run time.
                // DBNull in the column parses to 0, so the first booking starts from zero.
                if (prog)
                {
                    var minutes = 0.0;
                    double.TryParse(newRow["Prog_Hours"].ToString(), out minutes);
                    newRow["Prog_Hours"] = minutes + totalTime;
                }
                else if (set)
                {
                    var mins = 0.0;
                    double.TryParse(newRow["Set_Hours"].ToString(), out mins);
                    newRow["Set_Hours"] = mins + totalTime;
                }
                else
                {
                    var mins = 0.0;
                    double.TryParse(newRow["Run_Hours"].ToString(), out mins);
                    newRow["Run_Hours"] = mins + totalTime;
                }

                var nPrgV = 0.0;
                var nSetV = 0.0;
                var nRunV = 0.0;
                double.TryParse(newRow["Prog_Hours"].ToString(), out nPrgV);
                double.TryParse(newRow["Set_Hours"].ToString(), out nSetV);
                double.TryParse(newRow["Run_Hours"].ToString(), out nRunV);
                // The total is rebuilt from all three columns, so after a merge it covers every
                // booking in the row, not just this one.
                totalHours2 = nPrgV + nSetV + nRunV;
                newRow["Total_Hours"] = totalHours2;

                // The row's whole total is valued at the current booking's rate, and
                // second-machine rows are valued at 0. For example, a rate of 30 with 1.5 prog
                // hours and 2.5 run hours gives 4 × 30 = 120.
                newRow["Value"] = dr["Second_MC"].ToString() == "True" ? 0 : workCentreHourlyRate * totalHours2;

                if (!foundRec)
                {
                    dt1.Rows.Add(newRow);
                }
            }

            // Grand totals are taken from the finished summary rows, after all merges.
            foreach (DataRow dr in dt1.Rows)
            {
                var thisTotalHours = 0.0;
                double.TryParse(dr["Total_Hours"].ToString(), out thisTotalHours);
                var thisValue = 0.0;
                double.TryParse(dr["Value"].ToString(), out thisValue);
                totalValue += thisValue;
                totalHours += thisTotalHours;
            }

            dgvWorkCenterCosts.DataSource = dt1;
            // The average is left blank when there are no hours, which avoids dividing by zero.
            // For example, a value of 600 over 20 hours shows 30.00.
            txtAverageWCRate.Text = totalHours == 0 ? "" : (totalValue / totalHours).ToString("N2");
            txtWCTotalHours.Text = totalHours.ToString("N2");
            txtWCTotalValue.Text = totalValue.ToString("N2");

            if (dt1.Rows.Count > 0)
            {
                TabColors[tpWorkCenterCosts] = Color.Yellow;
            }
        }

        /// <summary>
        /// Lists the order's bookings that have notes and adds the name of the person who entered
        /// each one.
        /// </summary>
        private void loadSFDCNotes()
        {
            DataTable dt = new DataTable();
            Common.fillDataTable(dt,
                "SELECT tblSFDCEntries.*, tblPersonnel.Clock_No FROM tblSFDCEntries INNER JOIN tblPersonnel ON tblSFDCEntries.Entered_By = tblPersonnel.Personnel_ID WHERE (tblSFDCEntries.Notes IS NOT NULL AND tblSFDCEntries.Notes <> '') AND PRO_ID = " +
                proID);

            dt.Columns.Add("Personnel_Name", typeof(string));

            foreach (DataRow dr in dt.Rows)
            {
                dr["Personnel_Name"] =
                    Common.getFormattedPersonnelName(Convert.ToInt32(dr["Entered_By"]), false);
            }

            // With AutoGenerateColumns off, the grid shows only the columns defined on it, not
            // every column returned by the query.
            dgvSFDCNotes.AutoGenerateColumns = false;
            dgvSFDCNotes.DataSource = dt;

            if (dt.Rows.Count > 0)
            {
                TabColors[tpSFDCNotes] = Color.Yellow;
            }
        }

        /// <summary>
        /// Shows earlier production orders for the same product code, newest first, each with the
        /// recovery and unit price that its own cost card calculates.
        /// </summary>
        private void loadRecoveryHistory()
        {
            // Hidden cards created below set this flag, so their load does not start the
            // per-product loop again.
            if (skipRecoveryHistory)
            {
                return;
            }

            DataTable dt = new DataTable();

            // Single quotes in the product code are doubled so the value stays inside the SQL
            // string literal.
            Common.fillDataTable(dt,
                "SELECT * FROM tblProductionOrderHeaders WHERE Product_Code ='" +
                (productionOrder.Product_Code ?? "").Replace("'", "''") +
                "' ORDER BY PRO_Date DESC");

            dt.Columns.Add("Recovery", typeof(double));
            dt.Columns.Add("Unit_Price", typeof(double));

            dgvRecoveryHistory.AutoGenerateColumns = false;
            // The table is bound before the loop, so the Recovery and Unit_Price values fill in on
            // screen as each order is processed.
            dgvRecoveryHistory.DataSource = dt;
            foreach (DataRow dr in dt.Rows)
            {
                // Runs a full cost card load for that order without showing the card, then reads
                // its calculated labels.
                var cc = new frmCostCard(Convert.ToInt32(dr["PRO_ID"]));
                cc.skipRecoveryHistory = true;
                cc.frmCostCard_Load(null, null);
                var thisRec = 0.0;
                double.TryParse(cc.lblRecovery.Text, out thisRec);
                // A recovery that is infinite or not a number leaves the cell DBNull. Text that
                // does not parse gives 0.
                if (!double.IsInfinity(thisRec) && !double.IsNaN(thisRec))
                {
                    dr["Recovery"] = thisRec;
                }

                var thisUnitPrice = 0.0;
                double.TryParse(cc.lblSOUnitValue.Text, out thisUnitPrice);
                dr["Unit_Price"] = thisUnitPrice;

                // Processes pending window messages between cards, because each hidden load runs
                // all of its queries on this thread.
                Application.DoEvents();
            }

            if (dt.Rows.Count > 0)
            {
                TabColors[tpHistory] = Color.Yellow;
            }
        }

        /// <summary>
        /// Compares estimated and actual hours for each routing stage of the order and stores the
        /// result in the dtRoutings field, which the HTML export later totals.
        /// </summary>
        private void loadEstimatedvActual()
        {
            dtRoutings = new DataTable();

            // Estimates are computed in SQL from minutes. Run minutes are per unit, so they are
            // multiplied by the manufactured quantity; for example, 6 run minutes with a quantity
            // of 50 gives 0.1 × 50 = 5 hours. Alternative routings are left out, and
            // estTotal_Hours is a placeholder filled in below.
            Common.fillDataTable(dtRoutings,
                "SELECT *, (Work_Center_ID) as Work_Centre, (Prog_Minutes / 60) as estProg_Hours, (Set_Minutes / 60) as estSet_Hours, ((Run_Minutes / 60) * " +
                productionOrder.Man_Qty +
                ") as estRun_Hours, 0.00 as estTotal_Hours  FROM tblProductionOrderRoutingRoutings WHERE PRO_ID = " +
                proID + " AND Alternative != 1 ORDER BY Stage");
            dtRoutings.Columns.Add("actWork_Centre", typeof(string));
            dtRoutings.Columns.Add("actProg_Hours", typeof(double));
            dtRoutings.Columns.Add("actSet_Hours", typeof(double));
            dtRoutings.Columns.Add("actRun_Hours", typeof(double));
            dtRoutings.Columns.Add("actTotal_Hours", typeof(double));
            dtRoutings.Columns.Add("varTotal_Hours", typeof(double));
            dtRoutings.Columns.Add("combiCurrentType", typeof(string));

            double actHours = 0;
            double estHours = 0;
            double varHours = 0;

            foreach (DataRow dr in dtRoutings.Rows)
            {
                dr["combiCurrentType"] = "Routing";
                dr["estTotal_Hours"] = Convert.ToDouble(dr["estProg_Hours"]) + Convert.ToDouble(dr["estSet_Hours"]) +
                                       Convert.ToDouble(dr["estRun_Hours"]);
                var actProg = 0.0;
                var actSet = 0.0;
                var actRun = 0.0;
                // Each query totals the booked minutes of one kind for this routing, counting
                // finished bookings only.
                var aPrg =
                    session.ExecuteScalar(
                        "select SUM(DATEDIFF(mi, Start_Time, End_Time)) from tblSFDCEntries WHERE (End_Time IS NOT NULL AND End_Time > '01/01/1901') AND Prog = 1 AND PRO_Routing_ID = " +
                        dr["Routing_ID"]);
                var aSet =
                    session.ExecuteScalar(
                        "select SUM(DATEDIFF(mi, Start_Time, End_Time)) from tblSFDCEntries WHERE (End_Time IS NOT NULL AND End_Time > '01/01/1901') AND [Set] = 1 AND PRO_Routing_ID = " +
                        dr["Routing_ID"]);
                var aRun =
                    session.ExecuteScalar(
                        "select SUM(DATEDIFF(mi, Start_Time, End_Time)) from tblSFDCEntries WHERE (End_Time IS NOT NULL AND End_Time > '01/01/1901') AND [Run] = 1 AND PRO_Routing_ID = " +
                        dr["Routing_ID"]);
                object workCentre = "";
                // The row-limit syntax depends on the configured SQL mode. The actual work centre
                // is taken from one finished run booking for the routing.
                if (Properties.Settings.Default.SQL_Mode == "MSSQL")
                {
                    workCentre = session.ExecuteScalar(
                        "SELECT TOP 1 Work_Centre FROM tblSFDCEntries WHERE (End_Time IS NOT NULL AND End_Time > '01/01/1901') AND [Run] = 1 AND PRO_Routing_ID = " +
                        dr["Routing_ID"]);
                }
                else
                {
                    workCentre = session.ExecuteScalar(
                        "SELECT Work_Centre FROM tblSFDCEntries WHERE (End_Time IS NOT NULL AND End_Time > '01/01/1901') AND [Run] = 1 AND PRO_Routing_ID = " +
                        dr["Routing_ID"] + " LIMIT 1");
                }

                if (workCentre != null)
                {
                    dr["actWork_Centre"] = workCentre;
                }

                // A null sum, meaning no bookings of that kind, leaves those hours at zero.
                // Minutes are divided by 60 to give hours.
                if (aPrg != null)
                {
                    actProg = Convert.ToDouble(aPrg) / 60;
                }

                if (aSet != null)
                {
                    actSet = Convert.ToDouble(aSet) / 60;
                }

                if (aRun != null)
                {
                    actRun = Convert.ToDouble(aRun) / 60;
                }

                // Every act and est column is set on each row here. The HTML export depends on
                // this, because it converts them without checking for DBNull.
                dr["actProg_Hours"] = actProg;
                dr["actSet_Hours"] = actSet;
                dr["actRun_Hours"] = actRun;
                dr["actTotal_Hours"] = actProg + actSet + actRun;
                actHours = actHours + actProg + actSet + actRun;
                // The variance is estimate minus actual, so a negative value means overrun. For
                // example, 10 estimated hours and 12.5 actual gives -2.5.
                dr["varTotal_Hours"] = Convert.ToDouble(dr["estTotal_Hours"]) - (actProg + actSet + actRun);
                varHours = varHours + (Convert.ToDouble(dr["estTotal_Hours"]) - (actProg + actSet + actRun));
                estHours = estHours + Convert.ToDouble(dr["estTotal_Hours"]);
            }

            dgvEstimatedvActual.DataSource = dtRoutings;

            if (dtRoutings.Rows.Count > 0)
            {
                TabColors[tpEstimatedVsActual] = Color.Yellow;
            }

            txtEstTotalHours.Text = estHours.ToString("N2");
            txtActTotalHours.Text = actHours.ToString("N2");
            txtVarTotalHours.Text = varHours.ToString("N2");
        }

        /// <summary>
        /// Lists the purchase order lines delivered against this order, each with received
        /// quantity, markup value and line total, and shows the column totals.
        /// </summary>
        private void loadExternalCosts()
        {
            var dt = new DataTable();

            // MU_Value, Line_Total and Received_Qty come back as 0.00 placeholders that the loop
            // fills. Cost is the required delivery quantity times the unit price.
            Common.fillDataTable(dt,
                "SELECT 0.00 as MU_Value, 0.00 as Line_Total, 0.00 as Received_Qty, tblPurchaseOrderDetails.PO_ID, tblPurchaseOrderDetails.Detail_ID, tblPurchaseOrderDetails.Item_No, tblPurchaseOrderDetails.Unit_Price, tblPurchaseOrderDetails.VAT_Code, tblPurchaseOrderDetails.Invoice_Qty, tblPurchaseOrderDetails.Nominal_ID, tblPurchaseOrderDetails.Non_Stock_Part_Description, tblPurchaseOrderRequiredDeliveries.Qty, tblPurchaseOrderRequiredDeliveries.Works_Order_No, tblPurchaseOrderRequiredDeliveries.Routing_Stage, tblPurchaseOrderRequiredDeliveries.Qty_Received, tblCompanies.Company_Name, (tblPurchaseOrderRequiredDeliveries.Qty * tblPurchaseOrderDetails.Unit_Price) as Cost, (SELECT TOP 1 tblNominalTransactions.Date FROM tblNominalTransactions WHERE Purchase_Order_Detail_ID = tblPurchaseOrderDetails.Detail_ID AND tblNominalTransactions.Account_ID != 'E250') as Invoice_Date FROM tblPurchaseOrderDetails INNER JOIN tblPurchaseOrderRequiredDeliveries ON tblPurchaseOrderRequiredDeliveries.POD_ID = tblPurchaseOrderDetails.Detail_ID INNER JOIN tblPurchaseOrderHeaders ON tblPurchaseOrderHeaders.PO_ID = tblPurchaseOrderDetails.PO_ID  INNER JOIN tblCompanies ON tblCompanies.Company_ID = tblPurchaseOrderHeaders.Company_No WHERE tblPurchaseOrderRequiredDeliveries.Works_Order_No = " +
                proID);

            dgvExternalCosts.DataSource = dt;

            double totalCost = 0;
            double totalMU = 0;
            double poTotalCost = 0;

            foreach (DataRow dr in dt.Rows)
            {
                object qtyRec = null;
                // The received quantity is summed across the delivery notes linked to this order's
                // required deliveries for the detail line. Any query error is swallowed, leaving
                // the quantity at 0.
                try
                {
                    qtyRec = Session.DefaultSession.ExecuteScalar(
                        "SELECT SUM(tblPurchaseOrderDeliveryNoteDetails.Qty_Received) FROM tblPurchaseOrderDeliveryNoteDetails INNER JOIN tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails ON tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails.DeliveryNote = tblPurchaseOrderDeliveryNoteDetails.ID INNER JOIN tblPurchaseOrderRequiredDeliveries ON tblPurchaseOrderRequiredDeliveries.ID = tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails.RequieredDelivery  WHERE tblPurchaseOrderRequiredDeliveries.PRO_ID = " +
                        productionOrder.PRO_ID + " AND POD_ID = " + dr["Detail_ID"]);
                }
                catch
                {
                }

                if (qtyRec != null)
                {
                    double dQRec = 0;
                    double.TryParse(qtyRec.ToString(), out dQRec);
                    dr["Received_Qty"] = dQRec;
                }
                else
                {
                    dr["Received_Qty"] = 0;
                }

                // Every line adds to the cost total, including lines that have no markup.
                totalCost = totalCost + Convert.ToDouble(dr["Cost"]);
                // The markup percent comes from one non-alternative routing BOM row with the same
                // order and stage. The (double) cast unboxes the result, so the value must come
                // back as a double.
                var mu =
                    session.ExecuteScalar(
                        "SELECT TOP 1 Percent_Mark_Up FROM tblProductionOrderRoutingBOMs WHERE Alternative <> 1 AND PRO_ID = " +
                        dr["Works_Order_No"] + " AND Routing_Stage = " + dr["Routing_Stage"]);
                if (mu != null)
                {
                    var muValue = 0.0;
                    var d1 = 0.0;
                    double.TryParse(dr["Cost"].ToString(), out d1);
                    // For example, a cost of 200 with a 15 percent markup gives 200 / 100 × 15 =
                    // 30, and a line total of 230.
                    muValue = d1 / 100 * (double)mu;

                    dr["MU_Value"] = muValue;
                    dr["Line_Total"] = muValue + d1;

                    poTotalCost = poTotalCost + muValue + d1;
                    totalMU = totalMU + muValue;
                }
                else
                {
                    // A line with no markup adds nothing to the markup or total columns. Instead
                    // it turns these labels red, so txtTotalTotal can be lower than the cost total
                    // plus the markup total.
                    lblRecovery.ForeColor = Color.Red;
                    label12.ForeColor = Color.Red;
                }
            }

            if (dt.Rows.Count > 0)
            {
                TabColors[tpExternalCosts] = Color.Yellow;
            }

            txtCostTotal.Text = totalCost.ToString("N2");
            txtMUTotal.Text = totalMU.ToString("N2");
            txtTotalTotal.Text = poTotalCost.ToString("N2");
        }

        /// <summary>
        /// Shows the invoices for a sales order line and the sales value of the order, counting any
        /// surplus made beyond the order quantity.
        /// </summary>
        private void loadSalesInvoiceDetails(int SOD_ID)
        {
            // 0 means the order has no sales order line, and the grid is left as it was.
            if (SOD_ID == 0)
            {
                return;
            }

            DataTable dt = new DataTable();

            Common.fillDataTable(dt,
                "SELECT * FROM tblSalesInvoiceDetails INNER JOIN tblSalesInvoiceHeaders ON tblSalesInvoiceHeaders.SI_ID = tblSalesInvoiceDetails.SI_ID WHERE SOD_ID =" +
                SOD_ID);
            dgvSalesInvoiceDetails.DataSource = dt;

            if (dt.Rows.Count > 0)
            {
                TabColors[tpSalesInvoiceDetails] = Color.Yellow;
            }

            var thisSIValue = 0.0;
            if (dt.Rows.Count > 0)
            {
                // Reads SI_Value from the bound grid rows. The cast requires each cell to hold a
                // double.
                foreach (DataGridViewRow dgvr in dgvSalesInvoiceDetails.Rows)
                {
                    thisSIValue += (double)dgvr.Cells["SI_Value"].Value;
                }

                // When the manufactured quantity exceeds the ordered quantity, the surplus is
                // valued at the sales unit price. For example, 120 made against 100 ordered at 5
                // gives 20 × 5 = 100 added. Only the total takes this value, because the row stays
                // detached from the table.
                if (lblPOQty.Text != "Estimator" &&
                    Convert.ToDouble(lblManQty.Text) > Convert.ToDouble(lblPOQty.Text))
                {
                    var newRow = dt.NewRow();
                    newRow["Qty"] = Convert.ToDouble(lblManQty.Text) - Convert.ToDouble(lblPOQty.Text);
                    newRow["Unit_Price"] = Convert.ToDouble(lblSOUnitValue.Text);
                    newRow["Net_Price"] = Convert.ToDouble(newRow["Qty"]) * Convert.ToDouble(lblSOUnitValue.Text);
                    newRow["Notes"] = "To Stock";
                    thisSIValue = thisSIValue + (double)newRow["Net_Price"];
                }
            }
            else
            {
                var newRow = dt.NewRow();
                newRow["Qty"] = Convert.ToDouble(lblManQty.Text);
                newRow["Unit_Price"] = Convert.ToDouble(lblSOUnitValue.Text);
                newRow["Net_Price"] = Convert.ToDouble(newRow["Qty"]) * Convert.ToDouble(lblSOUnitValue.Text);
                newRow["Notes"] = "NOT YET INVOICED";
                thisSIValue = (double)newRow["Net_Price"];
            }

            txtSI_Value_Total.Text = thisSIValue.ToString("N2");
        }

        /// <summary>
        /// Writes the cost card as a UTF-16 HTML file in the user's local application data folder,
        /// overwriting any earlier export, and then opens it.
        /// </summary>
        private void btnHTML_Click(object sender, EventArgs e)
        {
            var oFile =
                new StreamWriter(Application.LocalUserAppDataPath + "\\CCOutput1.html", false, System.Text.Encoding.Unicode);

            oFile.WriteLine("<head><title>Cost Card (By Work Centre) : PRO ID : " + proID + "</title></head>");
            oFile.WriteLine("<body><h1><b>Cost Card (By Work Centre) : PRO ID : " + proID + "</b></h1>");
            oFile.WriteLine("<b><u>Job Details</b></u><br /><br />");
            oFile.WriteLine("Customer: " + lblCustomer.Text + "<br />");
            oFile.WriteLine("Buyer: " + lblBuyer.Text + "<br />");
            oFile.WriteLine("PO No/Item: " + lblPONo.Text + "<br />");
            oFile.WriteLine("PO Qty: " + lblPOQty.Text + "<br />");
            oFile.WriteLine("Product Code: " + lblProductCode.Text + "<br />");
            oFile.WriteLine("Description: " + lblLineDescription.Text + "<br />");
            oFile.WriteLine("Man. Qty: " + lblManQty.Text + "<br />");
            oFile.WriteLine("Del. Date: " + lblDelDate.Text + "<br/>");

            // The quote reference is written only when the order has a sales order line and both
            // that line and its quote detail are found.
            if (productionOrder.SO_Detail_ID != 0)
            {
                var sod = session.GetObjectByKey<tblSalesOrderDetails>(productionOrder.SO_Detail_ID);
                if (sod != null)
                {
                    var qd = Session.DefaultSession.GetObjectByKey<tblQuoteDetails>(sod.Quote_Detail_ID);
                    if (qd != null)
                    {
                        oFile.WriteLine("Quote ID/Item No: " + qd.Quote_ID + "/" + qd.Line_No + "<br/>");
                    }
                }
            }

            oFile.WriteLine("<br /><br /><b>Cost Calculations</b><br />");
            oFile.WriteLine("Order Rec Date: " + lblOrderRecDate.Text + "<br />");
            oFile.WriteLine("SO Unit (£): " + lblSOUnitValue.Text + "<br />");
            oFile.WriteLine("Act W/C Return (£): " + lblActualWCReturn.Text + "<br />");
            oFile.WriteLine("Est W/C Return (£): " + lblEstimatedWCReturn.Text + "<br />");
            oFile.WriteLine("Recovery (%): " + lblRecovery.Text + "<br />");

            oFile.WriteLine("<br /><br /><b>Summary Costs</b><br /><br />");
            // Summary table with fixed colours for the estimated, actual and variance columns,
            // copied as text from the card.
            oFile.WriteLine("<table border='1' cellpadding='2'>");
            oFile.WriteLine(
                "<tr><td></td><td bgcolor='#6CBB3C'>Est. (£)</td><td bgcolor='#FFE5B4'>Act. (£)</td><td bgcolor='Pink'>Var. (£)</td></tr>");
            oFile.WriteLine("<tr><td>Lab + O/H</td><td bgcolor='#6CBB3C' style='text-align:right;'>" + E1.Text +
                            "</td><td bgcolor='#FFE5B4'  style='text-align:right;'>" + A1.Text +
                            "</td><td bgcolor='Pink' style='text-align:right;'>" + V1.Text + "</td></tr>");
            oFile.WriteLine("<tr><td>XS + M/U(%)</td><td bgcolor='#6CBB3C'  style='text-align:right;'>" + E2.Text +
                            "</td><td bgcolor='#FFE5B4' style='text-align:right;'>" + A2.Text +
                            "</td><td bgcolor='Pink' style='text-align:right;'>" + V2.Text + "</td></tr>");
            oFile.WriteLine("<tr><td>BOM + M/U(%)</td><td bgcolor='#6CBB3C'  style='text-align:right;'>" + E3.Text +
                            "</td><td bgcolor='#FFE5B4'  style='text-align:right;'>" + A3.Text +
                            "</td><td bgcolor='Pink' style='text-align:right;'>" + V3.Text + "</td></tr>");
            oFile.WriteLine("<tr><td>SCP + M/U(%)</td><td bgcolor='#6CBB3C'  style='text-align:right;'>" + E4.Text +
                            "</td><td bgcolor='#FFE5B4' style='text-align:right;'>" + A4.Text +
                            "</td><td bgcolor='Pink' style='text-align:right;'>" + V4.Text + "</td></tr>");
            oFile.WriteLine("<tr><td>SCL/M + M/U(%)</td><td bgcolor='#6CBB3C'  style='text-align:right;'>" + E5.Text +
                            "</td><td bgcolor='#FFE5B4' style='text-align:right;'>" + A5.Text +
                            "</td><td bgcolor='Pink' style='text-align:right;'>" + V5.Text + "</td></tr>");
            oFile.WriteLine("<tr><td>Total</td><td bgcolor='#6CBB3C'  style='text-align:right;'>" + E6.Text +
                            "</td><td bgcolor='#FFE5B4' style='text-align:right;'>" + A6.Text +
                            "</td><td bgcolor='Pink' style='text-align:right;'>" + V6.Text + "</td></tr>");
            oFile.WriteLine("<tr><td>M/C Value</td><td bgcolor='#6CBB3C'  style='text-align:right;'>" + E7.Text +
                            "</td><td bgcolor='#FFE5B4' style='text-align:right;'>" + A7.Text +
                            "</td><td bgcolor='Pink' style='text-align:right;'>" + V7.Text + "</td></tr>");
            oFile.WriteLine("</table>");

            oFile.WriteLine("<br /><br /><b>Other Details</b><br /><br />");
            oFile.WriteLine("Entered By: " + lblEnteredBy.Text + "<br />");
            oFile.WriteLine("Estimator): " + lblEstimator.Text + "<br />");
            oFile.WriteLine("External Ref: " + lblExternalRef.Text + "<br />");

            oFile.WriteLine("<br /><br /><b>Estimated Vs Actual</b><br />");
            var estProgH = 0.0;
            var estSetH = 0.0;
            var estRunH = 0.0;
            var actProgH = 0.0;
            var actSetH = 0.0;
            var actRunH = 0.0;
            var estTotalH = 0.0;
            var actTotalH = 0.0;
            var varTotalH = 0.0;
            // Sums the routing columns to build a total row. This relies on loadEstimatedvActual
            // having bound a DataTable whose act and est columns are all filled.
            foreach (DataRow dr in ((DataTable)dgvEstimatedvActual.DataSource).Rows)
            {
                estProgH = estProgH + Convert.ToDouble(dr["estProg_Hours"]);
                estSetH = estSetH + Convert.ToDouble(dr["estSet_Hours"]);
                estRunH = estRunH + Convert.ToDouble(dr["estRun_Hours"]);
                actProgH = actProgH + Convert.ToDouble(dr["actProg_Hours"]);
                actRunH = actRunH + Convert.ToDouble(dr["actRun_Hours"]);
                actSetH = actSetH + Convert.ToDouble(dr["actSet_Hours"]);
                estTotalH = estTotalH + Convert.ToDouble(dr["estTotal_Hours"]);
                actTotalH = actTotalH + Convert.ToDouble(dr["actTotal_Hours"]);
                varTotalH = varTotalH + Convert.ToDouble(dr["varTotal_Hours"]);
            }

            // The total row's other columns stay DBNull. It is appended only for the export and
            // removed straight after, so the grid on screen keeps its own rows.
            DataRow drTotal = ((DataTable)dgvEstimatedvActual.DataSource).NewRow();
            drTotal["estProg_Hours"] = estProgH;
            drTotal["estSet_Hours"] = estSetH;
            drTotal["estRun_Hours"] = estRunH;
            drTotal["estTotal_Hours"] = estTotalH;
            drTotal["actProg_Hours"] = actProgH;
            drTotal["actRun_Hours"] = actRunH;
            drTotal["actSet_Hours"] = actSetH;
            drTotal["actTotal_Hours"] = actTotalH;
            drTotal["varTotal_Hours"] = varTotalH;
            ((DataTable)dgvEstimatedvActual.DataSource).Rows.Add(drTotal);

            oFile.WriteLine(DataGridViewFunctions.exportGridToHTMLString(dgvEstimatedvActual, "", "", false));
            ((DataTable)dgvEstimatedvActual.DataSource).Rows.Remove(drTotal);

            // Disabled grids are left out of the export.
            if (dgvWorkCenterCosts.Enabled)
            {
                oFile.WriteLine("<br /><br /><b>Work Centre Costs</b><br />");
                var drWC = ((DataTable)dgvWorkCenterCosts.DataSource).NewRow();
                var totalPrg = 0.0;
                var totalSet = 0.0;
                var totalRun = 0.0;
                foreach (DataRow dr in ((DataTable)dgvWorkCenterCosts.DataSource).Rows)
                {
                    // A row leaves the kinds of hours it has no booking of empty.
                    totalPrg = totalPrg + (dr["Prog_Hours"] as double? ?? 0);
                    totalSet = totalSet + (dr["Set_Hours"] as double? ?? 0);
                    totalRun = totalRun + (dr["Run_Hours"] as double? ?? 0);
                }

                drWC["Prog_Hours"] = totalPrg;
                drWC["Set_Hours"] = totalSet;
                drWC["Run_Hours"] = totalRun;
                // The total hours and value are parsed back from the N2 text boxes, so they carry
                // the two-decimal rounding shown on screen.
                drWC["Total_Hours"] = Convert.ToDouble(txtWCTotalHours.Text);
                ((DataTable)dgvWorkCenterCosts.DataSource).Rows.Add(drWC);

                // The label and value are set after the row is added. This still works because
                // drWC is the same row object now in the table.
                drWC["Work_Centre"] = "Total";
                drWC["Value"] = Convert.ToDouble(txtWCTotalValue.Text);
                oFile.WriteLine(DataGridViewFunctions.exportGridToHTMLString(dgvWorkCenterCosts, "", "", false));
                ((DataTable)dgvWorkCenterCosts.DataSource).Rows.Remove(drWC);
            }

            if (dgvLabourCosts.Enabled)
            {
                oFile.WriteLine("<br /><br /><b>Labour Costs</b><br />");
                var drPC = ((DataTable)dgvLabourCosts.DataSource).NewRow();
                var pcPrg = 0.0;
                var pcSet = 0.0;
                var pcRun = 0.0;
                foreach (DataRow dr in ((DataTable)dgvLabourCosts.DataSource).Rows)
                {
                    pcPrg = pcPrg + Convert.ToDouble(dr["Prog_Hours"]);
                    pcSet = pcSet + Convert.ToDouble(dr["Set_Hours"]);
                    pcRun = pcRun + Convert.ToDouble(dr["Run_Hours"]);
                }

                drPC["Prog_Hours"] = pcPrg;
                drPC["Set_Hours"] = pcSet;
                drPC["Run_Hours"] = pcRun;
                drPC["Total_Hours"] = Convert.ToDouble(txtTotalHours.Text);
                ((DataTable)dgvLabourCosts.DataSource).Rows.Add(drPC);

                drPC["Work_Centre"] = "Total";
                drPC["Value"] = Convert.ToDouble(txtTotalValue.Text);
                oFile.WriteLine(DataGridViewFunctions.exportGridToHTMLString(dgvLabourCosts, "", "", false));
                ((DataTable)dgvLabourCosts.DataSource).Rows.Remove(drPC);
            }

            oFile.WriteLine("<br /><br /><b>External Costs</b><br />");
            // Only Cost is totalled, and the total row is labelled in the Nominal_ID column.
            var drCost = ((DataTable)dgvExternalCosts.DataSource).NewRow();
            var finalCost = 0.0;
            foreach (DataRow dr in ((DataTable)dgvExternalCosts.DataSource).Rows)
            {
                finalCost = finalCost + Convert.ToDouble(dr["Cost"]);
            }

            drCost["Cost"] = finalCost;
            drCost["Nominal_ID"] = "Total";
            ((DataTable)dgvExternalCosts.DataSource).Rows.Add(drCost);

            oFile.WriteLine(DataGridViewFunctions.exportGridToHTMLString(dgvExternalCosts, "", "", false));
            ((DataTable)dgvExternalCosts.DataSource).Rows.Remove(drCost);

            oFile.WriteLine("<br /><br /><b>Sales Invoice Details</b><br />");
            // The invoice and notes grids are exported as they are, with no total rows.
            oFile.WriteLine(DataGridViewFunctions.exportGridToHTMLString(dgvSalesInvoiceDetails, "", "", false));

            oFile.WriteLine("<br /><br /><b>SFDC Notes</b><br />");
            oFile.WriteLine(DataGridViewFunctions.exportGridToHTMLString(dgvSFDCNotes, "", "", false));

            oFile.WriteLine("</body>");
            // Closing flushes and releases the file before it is opened, so the viewer gets the
            // complete page.
            oFile.Close();
            Process.Start(Application.LocalUserAppDataPath + "\\CCOutput1.html");
        }

        private void dgvSalesInvoiceDetails_CellContentClick(object sender,
            DataGridViewCellEventArgs e)
        {
        }

        private void dgvExternalCosts_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Opens the purchase order behind the clicked external cost row as a child of the same MDI
        /// parent.
        /// </summary>
        private void dgvExternalCosts_CellDoubleClick(object sender,
            DataGridViewCellEventArgs e) // open purchase order
        {
            // A negative row index means the header was clicked, which has no purchase order
            // behind it.
            if (e.RowIndex < 0)
            {
                return;
            }

            var pord = new frmPurchasingPlaceReceiveCost
            {
                recordToLoad = (int)dgvExternalCosts.Rows[e.RowIndex].Cells["PO_ID"].Value,
                MdiParent = MdiParent,
                Tag = ""
            };
            pord.Show();
        }

        /// <summary>
        /// Opens the sales invoice behind the clicked row as a child of the same MDI parent. A
        /// header click, with a negative row index, is ignored, and the cast requires SI_ID to hold
        /// an int.
        /// </summary>
        private void dgvSalesInvoiceDetails_CellDoubleClick(object sender,
            DataGridViewCellEventArgs e) // open sales invoice
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            var soi = new frmPreviewReprintInvoices{recordToLoad = (int)dgvSalesInvoiceDetails.Rows[e.RowIndex].Cells["SI_ID"].Value, MdiParent = MdiParent, Tag = ""};
            soi.Show();
        }
    }
}
