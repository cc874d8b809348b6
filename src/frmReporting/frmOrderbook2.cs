/*
 * Builds an orderbook report of sales order delivery lines that still have quantity to send for
 * company customers, and spreads each line's outstanding value across accounting-period columns.
 * The Load button runs loadOrderbook. It reads the accounting periods ending today or later,
 * captions the period columns and fills dtOrderbook from one SQL query. It then writes each row's
 * value into one Period column, works out outstanding hours per row and shows the totals in the
 * textboxes under the grid. dtOrderbook is shared state: the grid binds to it, filter changes
 * re-sum its visible rows into the same textboxes, and the outstanding-stages button works on it
 * afterwards. Double-clicking linked cells opens the sales order, attachment or production routing
 * forms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;
using NORNEREN.DALSATOR;
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;
using NORNEREN.frmPlanning;
using NORNEREN.frmSelling;
using NORNEREN.RalvimexCustomForms;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;

namespace NORNEREN.frmReporting
{
    public class frmOrderbook2 : Form
    {
        /// <summary>
        /// When true, the Load handler skips restoring the saved grid layout, so the grid opens
        /// with the designer's columns. The reopen menu item sets it on a new instance before
        /// showing that instance.
        /// </summary>
        public bool resetGridStyles;

        private IContainer components;
        private TabControl tc1;

        private Panel panel1;
        private Button btnLoad;

        private AutoDateTimePicker dtpEndDate;
        /// <summary>
        /// One table reused by every load and bound to gcOrderbook. The grid columns read its
        /// fields by name, so query aliases such as SOIDIN, Files, PRO_ID and Net_Price_Outstanding
        /// must keep those names.
        /// </summary>
        private DataTable dtOrderbook = new DataTable();
        private Label label2;
        private TabPage tpOrderbook;
        private GridControl gcOrderbook;
        private GridView gvOrderbook;
        private GridColumn gridColumn53;
        private GridColumn SOIDIN;
        private GridColumn PRO_ID;
        private GridColumn gridColumn56;
        private GridColumn gridColumn57;
        private GridColumn gridColumn58;
        private GridColumn Product_Code;
        private GridColumn Issue_Level;
        private GridColumn Files;
        private GridColumn gridColumn62;
        private GridColumn gridColumn63;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit6;
        private GridColumn gridColumn64;
        private GridColumn Period0;
        private GridColumn Period1;
        private GridColumn gridColumn67;
        private GridColumn oNet;
        private GridColumn oHours;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit6;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit6;
        private Panel panel7;
        private TextBox txtP7;
        private TextBox txtP6;
        private GridColumn Period2;
        private GridColumn Period3;
        private GridColumn Period4;
        private GridColumn Period5;
        private GridColumn Period6;
        private GridColumn Period7;
        private TextBox txtP1;
        private TextBox txtP0;
        private TextBox txtP3;
        private TextBox txtP2;
        private TextBox txtP5;
        private TextBox txtP4;
        private TextBox txtoHours;
        private TextBox txtoNetTotal;
        private GridColumn gridColumn1;
        private CheckBox cbUseDate;
        private GroupBox groupBox1;
        private Label label28;
        private Label label30;
        private Label lblConvertedToSO;
        private Label lblDTQ;
        private Label lblUnsuccessful;
        private Label lblMasterRouting;
        private Label lblStarted;
        private Label lblNotStarted;
        private Label lblComplete;
        private Button btnPrintAll;
        private Label label1;
        private AutoDateTimePicker dtpStartDate;
        private Label label3;
        private Label label4;
        private ContextMenuStrip contextMenuStrip1;
        private GridColumn Sub_Level_Count;
        private ToolStripMenuItem resetGridStylesToolStripMenuItem;
        private GridColumn SO_External_Reference;
        private GridColumn PRO_Internal_Notes;
        private GridColumn PRO_External_Notes;
        private Button btnLoadOutstandingStages;
        private CheckBox cbUseLiveOSHours;

        public frmOrderbook2()
        {
            InitializeComponent();

            // The query returns no Period0–Period7 or Total_Hrs_Outstanding fields, so they are
            // added here as double columns for loadOrderbook and GetHoursOutstanding to write into
            // per row.
            dtOrderbook.Columns.Add("Period0", typeof(double));
            dtOrderbook.Columns.Add("Period1", typeof(double));
            dtOrderbook.Columns.Add("Period2", typeof(double));
            dtOrderbook.Columns.Add("Period3", typeof(double));
            dtOrderbook.Columns.Add("Period4", typeof(double));
            dtOrderbook.Columns.Add("Period5", typeof(double));
            dtOrderbook.Columns.Add("Period6", typeof(double));
            dtOrderbook.Columns.Add("Period7", typeof(double));
            dtOrderbook.Columns.Add("Total_Hrs_Outstanding", typeof(double));
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            // Disabled for the whole load because loadOrderbook pumps messages with
            // Application.DoEvents, which would otherwise let a second click start a nested load;
            // the finally block re-enables it even if the load throws.
            btnLoad.Enabled = false;
            try
            {
                loadOrderbook();
            }
            finally
            {
                btnLoad.Enabled = true;
            }
        }

        /// <summary>
        /// Needs at least six accounting periods ending today or later. With fewer, it only sets
        /// the captions for the periods it found and shows a message, and the query and totals are
        /// skipped.
        /// </summary>
        private void loadOrderbook()
        {
            label1.Visible = true;
            label1.Text = "Loading Records, Please Wait...";

            // Oldest first, so index 0 is the period containing today and each later index is the
            // next period; both the captions and the per-row bucketing below rely on this order.
            var AccountingPeriodsXPC = new XPCollection<tblAccountingPeriods>();
            AccountingPeriodsXPC.Criteria = CriteriaOperator.Parse("Period_End >= ?", DateTime.Now.Date);
            AccountingPeriodsXPC.Sorting.Add(new SortProperty("Accounting_Year", SortingDirection.Ascending));
            AccountingPeriodsXPC.Sorting.Add(new SortProperty("Period", SortingDirection.Ascending));
            AccountingPeriodsXPC.Load();

            var x = 1;
            foreach (var Period in AccountingPeriodsXPC)
            {
                // Column PeriodN gets the dates of AccountingPeriodsXPC[N-1] for N from 1 to 6;
                // Period0 (Prior) and Period7 (Balance) keep their designer captions.
                gvOrderbook.Columns["Period" + x.ToString()].Caption = "Period " + x.ToString() + " " +
                                                                       Period.Period_Start.ToShortDateString() +
                                                                       " to " + Period.Period_End.ToShortDateString();
                if (x == 6)
                    break;
                x++;
            }

            //check xpcollection count (should equal at least 6 for below code to run properly)
            if (AccountingPeriodsXPC.Count >= 6)
            {
                // Returns one row per required delivery with Qty minus Qty_Sent above zero, on
                // company-invoiced lines whose status doesn't start with De and that aren't
                // cancelled. Date_Required must be after midnight starting the start date and no
                // later than midnight after the end date, so the whole end day counts. SOIDIN is
                // SO_ID/Line_No, Files counts Product attachments referenced as
                // Product_Code/Issue_Level, and PRO_ID is one production order for the line, or
                // null if there is none.
                Common.fillDataTable(dtOrderbook,
                        "SELECT tblSalesOrderHeaders.*, tblSalesOrderDetails.*, " +
                        "tblSalesOrderDetails.External_Reference as SO_External_Reference, tblSalesOrderRequiredDeliveries.*," +
                        " (tblSalesOrderRequiredDeliveries.Qty - tblSalesOrderRequiredDeliveries.Qty_Sent) as Qty_Outstanding," +
                        " ((tblSalesOrderRequiredDeliveries.Qty - tblSalesOrderRequiredDeliveries.Qty_Sent) * Unit_Price) as " +
                        "Net_Price_Outstanding, (Convert(varchar(100), tblSalesOrderHeaders.SO_ID) + '/' + Convert(varchar(100), " +
                        "tblSalesOrderDetails.Line_No)) as SOIDIN, tblCompanies.Company_Name, (SELECT COUNT(*) FROM tblAttachments" +
                        " WHERE Attachment_Reference = tblSalesOrderDetails.Product_Code + '/' + tblSalesOrderDetails.Issue_Level AND " +
                        "Attachment_Type = 'Product') as Files, (SELECT TOP 1 PRO_ID FROM tblProductionOrderHeaders WHERE " +
                        "SO_Detail_ID = tblSalesOrderDetails.Detail_ID) as PRO_ID FROM tblSalesOrderHeaders INNER JOIN " +
                        "tblSalesOrderDetails ON tblSalesOrderHeaders.SO_ID = tblSalesOrderDetails.SO_ID INNER JOIN " +
                        "tblSalesOrderRequiredDeliveries ON tblSalesOrderRequiredDeliveries.SOD_ID = " +
                        " tblSalesOrderDetails.Detail_ID LEFT JOIN tblCompanies ON tblSalesOrderHeaders.InvoiceTo_ID = tblCompanies.Company_ID " +
                        "WHERE tblSalesOrderHeaders.InvoiceTo_Type = 'Company' AND (tblSalesOrderRequiredDeliveries.Date_Required > '" +
                        dtpStartDate.Value.Date.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "' AND tblSalesOrderRequiredDeliveries.Date_Required <= '" +
                        dtpEndDate.Value.Date.AddDays(1).ToString("yyyyMMdd", CultureInfo.InvariantCulture) +
                        "') AND tblSalesOrderDetails.Status NOT LIKE 'De%' AND " +
                        "tblSalesOrderDetails.Cancelled <> 1 AND (tblSalesOrderRequiredDeliveries.Qty - " +
                        "tblSalesOrderRequiredDeliveries.Qty_Sent) > 0 " +
                        " ORDER BY tblCompanies.Company_Name, tblSalesOrderRequiredDeliveries.Date_Required ASC");

                gcOrderbook.DataSource = dtOrderbook;

                double TotalNet_Price_Outstanding = 0;
                double Total_Period_0 = 0;
                double Total_Period_1 = 0;
                double Total_Period_2 = 0;
                double Total_Period_3 = 0;
                double Total_Period_4 = 0;
                double Total_Period_5 = 0;
                double Total_Period_6 = 0;
                double Total_Period_7 = 0;
                double TotalHoursOutstanding = 0;

                // One-based counter used only for the progress text.
                int rowInd = 1;

                foreach (DataRow row in dtOrderbook.Rows)
                {
                    DateTime Required = new DateTime();
                    // A null or unparsable Date_Required leaves Required at DateTime.MinValue,
                    // which is before every period start, so the row lands in Period0.
                    DateTime.TryParse(row["Date_Required"].ToString(), out Required);

                    var DataInd = 0;
                    // Counts how many period starts the required date has reached, capped at 7,
                    // giving the Period column index. Example: periods start on the 1st of
                    // successive months and the date is the 15th of the first month. Index 0's
                    // start is not after it, so DataInd becomes 1. Index 1's start is later, so
                    // the loop breaks and the value goes to Period1, whose caption shows that
                    // first period. If every loaded period has started, the loop ends with DataInd
                    // equal to the period count.
                    foreach (var Period in AccountingPeriodsXPC)
                    {
                        if (Required < AccountingPeriodsXPC[DataInd].Period_Start)
                            break;
                        if (DataInd == 7)
                            break;
                        DataInd++;
                    }
                    // Only this one Period column is written for the row. The other Period cells
                    // are not set here, and a null cell parses as zero in the sums below.
                    row["Period" + DataInd.ToString()] = row["Net_Price_Outstanding"];

                    double thisPrice = 0;

                    // A DBNull cell gives an empty string, and TryParse then leaves 0, so such
                    // cells add nothing to the totals.
                    double.TryParse(row["Net_Price_Outstanding"].ToString(), out thisPrice);
                    TotalNet_Price_Outstanding += thisPrice;

                    thisPrice = 0;
                    double.TryParse(row["Period0"].ToString(), out thisPrice);
                    Total_Period_0 += thisPrice;

                    thisPrice = 0;
                    double.TryParse(row["Period1"].ToString(), out thisPrice);
                    Total_Period_1 += thisPrice;

                    thisPrice = 0;
                    double.TryParse(row["Period2"].ToString(), out thisPrice);
                    Total_Period_2 += thisPrice;

                    thisPrice = 0;
                    double.TryParse(row["Period3"].ToString(), out thisPrice);
                    Total_Period_3 += thisPrice;

                    thisPrice = 0;
                    double.TryParse(row["Period4"].ToString(), out thisPrice);
                    Total_Period_4 += thisPrice;

                    thisPrice = 0;
                    double.TryParse(row["Period5"].ToString(), out thisPrice);
                    Total_Period_5 += thisPrice;

                    thisPrice = 0;
                    double.TryParse(row["Period6"].ToString(), out thisPrice);
                    Total_Period_6 += thisPrice;

                    thisPrice = 0;
                    double.TryParse(row["Period7"].ToString(), out thisPrice);
                    Total_Period_7 += thisPrice;

                    // Rows without a detail ID get no hours, and their Total_Hrs_Outstanding cell
                    // is not written.
                    if (row["Detail_ID"] != DBNull.Value)
                    {
                        double routingTime = 0;

                        // Uses the routing time of the linked production order when there is one,
                        // and otherwise the routing time of the sales order line.
                        if (row["PRO_ID"] != DBNull.Value)
                        {
                            routingTime = TimeEngine.getTotalMinsOnPRORouting(Convert.ToInt32(row["PRO_ID"]), true, false);
                        }
                        else
                        {
                            routingTime = TimeEngine.getTotalMinsOnSORouting(Convert.ToInt32(row["Detail_ID"]));
                        }

                        // GetHoursOutstanding also stores the row's hours in
                        // Total_Hrs_Outstanding, which the grid's hours column shows.
                        TotalHoursOutstanding += GetHoursOutstanding(row, routingTime, cbUseLiveOSHours.Checked);
                    }

                    label1.Text = "Loading Records, Please Wait... " + rowInd.ToString() + "/" + dtOrderbook.Rows.Count.ToString(); rowInd++;
                    // Lets the progress label repaint during the per-row TimeEngine calls. It also
                    // processes other user input, which is why the caller disables btnLoad.
                    Application.DoEvents();
                }

                label1.Visible = false;
                // These totals cover all loaded rows; gvOrderbook_ColumnFilterChanged later
                // replaces them with sums over only the rows the filter leaves.
                txtoNetTotal.Text = TotalNet_Price_Outstanding.ToString("N2");

                txtP0.Text = Total_Period_0.ToString("N2");
                txtP1.Text = Total_Period_1.ToString("N2");
                txtP2.Text = Total_Period_2.ToString("N2");
                txtP3.Text = Total_Period_3.ToString("N2");
                txtP4.Text = Total_Period_4.ToString("N2");
                txtP5.Text = Total_Period_5.ToString("N2");
                txtP6.Text = Total_Period_6.ToString("N2");
                txtP7.Text = Total_Period_7.ToString("N2");

                txtoHours.Text = TotalHoursOutstanding.ToString("N2");
            }
            else
            {
                MessageBox.Show("Please check that there are at least 6 future periods set in the accounting control panel.");
            }
        }

        /// <summary>
        /// Works out one row's outstanding hours, stores the result in Total_Hrs_Outstanding and
        /// returns it. proHours is the routing total, which the code divides by 60 to convert
        /// minutes to hours.
        /// </summary>
        private double GetHoursOutstanding(DataRow row, double proHours, bool CalculateFromOperations)
        {
            if (CalculateFromOperations && row["PRO_ID"] != DBNull.Value)
            {
                //Calculate O/S hours from latest operation records
                row["Total_Hrs_Outstanding"] = TimeEngine.getTotalMinsRemainingOnProID((Int32)row["PRO_ID"]) / 60;

                // Read back from the row, so the method returns the value the double column
                // actually holds.
                return (Double)row["Total_Hrs_Outstanding"];
            }
            else
            {
                //default method to calculate O/S hours based on the quantity completed
                var qty = Convert.ToDouble(row["Qty"]);
                // percComplete is the outstanding share of the quantity as a percentage, not the
                // finished share. Example: Qty 10 with 4 outstanding gives 40; with a routing
                // total of 600, 600 / 100 * 40 / 60 = 4 hours.
                var qtyOs = Convert.ToDouble(row["Qty_Outstanding"]);
                var percComplete = qtyOs / qty * 100;
                var calcHours = (proHours / 100) * percComplete / 60;

                row["Total_Hrs_Outstanding"] = calcHours;

                return calcHours;
            }
        }

        private void frmOrderbook_Load(object sender, EventArgs e)
        {
            // Restores the user's saved layout for this grid unless the reopen menu item opened
            // the form with resetGridStyles set.
            if (!resetGridStyles)
                DataGridViewFunctions.loadGridViewLayout(gvOrderbook.Name, Name, gvOrderbook);
        }

        private void gcOrderbook_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every grid repaint and hands the helper each total textbox together with the
            // column it totals, so the two are matched again whenever the grid redraws.
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gvOrderbook, oNet, txtoNetTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gvOrderbook, oHours, txtoHours);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gvOrderbook, Period0, txtP0);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gvOrderbook, Period1, txtP1);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gvOrderbook, Period2, txtP2);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gvOrderbook, Period3, txtP3);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gvOrderbook, Period4, txtP4);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gvOrderbook, Period5, txtP5);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gvOrderbook, Period6, txtP6);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gvOrderbook, Period7, txtP7);
        }

        private void dtpEndDate_ValueChanged(object sender, EventArgs e)
        {
        }

        private void gvOrderbook_DoubleClick(object sender, EventArgs e)
        {
            if (gvOrderbook.FocusedColumn == SOIDIN)
            {
                // SOIDIN cells read SO_ID/Line_No, so the part before the slash is the sales order
                // to open.
                var split = gvOrderbook.GetFocusedValue().ToString().Split('/');
                var f = new frmSalesOrders() { MdiParent = MdiParent, recordToLoad = Convert.ToInt32(split[0]), Tag = "ralvimexSalesOrders" };
                f.Show();
            }

            if (gvOrderbook.FocusedColumn == Files)
            {
                // Builds the reference the same way as the Files subquery's Attachment_Reference,
                // so the form shows the attachments that were counted.
                var f = new frmAttachments(gvOrderbook.GetFocusedRowCellValue(Product_Code).ToString() + "/" +
                                       gvOrderbook.GetFocusedRowCellValue(Issue_Level).ToString(), false, "Product",
                    "Product Attachment");
                f.Show();
            }

            if (gvOrderbook.FocusedColumn == PRO_ID)
            {
                // Opened modally, unlike the other two forms, so the orderbook waits until the
                // routing window closes.
                var f = new frmProductionOrderRouting2(Convert.ToInt32(gvOrderbook.GetFocusedRowCellValue(PRO_ID)));
                f.ShowDialog();
            }
        }

        private void gvOrderbook_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Branches are tested in order and the first match sets the colour; statuses that
            // match none keep the default appearance, which the colour key labels Not Started on
            // white. The colours correspond to the Color Key labels built in InitializeComponent.
            // GetDataRow returns null for handles that have no data row, hence the null checks.
            var rowView = gvOrderbook.GetDataRow(e.RowHandle);

            if (rowView != null && rowView["Status"].ToString().StartsWith("In"))
            {
                e.Appearance.BackColor = Color.Gainsboro;
            }
            else if (rowView != null && rowView["Status"].ToString() == "OH")
            {
                e.Appearance.BackColor = Color.LightGoldenrodYellow;
            }
            else if (rowView != null && rowView["Status"].ToString().StartsWith("P/"))
            {
                e.Appearance.BackColor = Color.LightSkyBlue;
            }
            else if (rowView != null && rowView["Status"].ToString() == "RA")
            {
                e.Appearance.BackColor = Color.DarkTurquoise;
            }
            else if (rowView != null && rowView["Status"].ToString() == "MR")
            {
                e.Appearance.BackColor = Color.MediumOrchid;
            }
            else if (rowView != null && rowView["Status"].ToString() == "Routing Complete")
            {
                e.Appearance.BackColor = Color.MediumSlateBlue;
            }
            else if (rowView != null && rowView["Status"].ToString() == "Pending")
            {
                e.Appearance.BackColor = Color.Pink;
            }
            else if (rowView != null && rowView["Status"].ToString().StartsWith("Ready"))
            {
                e.Appearance.BackColor = Color.LightGreen;
            }
        }

        private void cbUseDate_CheckedChanged(object sender, EventArgs e)
        {
            // Checked gives a one-year window ending today. Unchecked disables the pickers and
            // sets a range of 100 years either side of now, so the query's date condition drops
            // almost nothing.
            if (cbUseDate.Checked)
            {
                dtpEndDate.Enabled = true;
                dtpStartDate.Enabled = true;
                dtpEndDate.Value = DateTime.Now;
                dtpStartDate.Value = DateTime.Now.AddYears(-1);
            }
            else
            {
                dtpEndDate.Enabled = false;
                dtpStartDate.Enabled = false;
                dtpEndDate.Value = DateTime.Now.AddYears(100);
                dtpStartDate.Value = DateTime.Now.AddYears(-100);
            }
        }

        private void btnPrintAll_Click(object sender, EventArgs e)
        {
            var ps = new PrintingSystem();
            // The designer sets PrintSelectedRowsOnly to true, so it is cleared here to print
            // every row; it stays false after printing.
            gvOrderbook.OptionsPrint.PrintSelectedRowsOnly = false;
            gvOrderbook.OptionsPrint.AutoWidth = true;

            if (!gcOrderbook.IsPrintingAvailable)
            {
                MessageBox.Show(@"The 'DevExpress.XtraPrinting' library is not found", @"Error");
                return;
            }

            var link = new PrintableComponentLink();
            ps.Links.Add(link);

            link.Component = gcOrderbook;
            link.Margins.Left = 6;
            link.Margins.Right = 6;
            link.Margins.Top = 6;
            link.Margins.Bottom = 50;
            link.Landscape = true;
            link.PaperKind = PaperKind.A4;

            var pageHeaderFooter = link.PageHeaderFooter as PageHeaderFooter;
            pageHeaderFooter.Header.Content.Clear();
            // The footer shows whatever txtoNetTotal holds, so after a filter change it is the
            // filtered total rather than the full load total.
            pageHeaderFooter.Footer.Content.Add("Total Value (£): " + txtoNetTotal.Text);

            link.CreateDocument();
            link.ShowPreview();
        }

        private void btnPrintSelected_Click(object sender, EventArgs e)
        {
        }

        private void frmOrderbook2_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Re-sums the rows the current filter leaves visible into the same textboxes that
        /// loadOrderbook fills. DataRowCount counts only those rows, and i is used as their row
        /// handle, so filtered-out rows add nothing. Unlike the load, the hours total comes from
        /// the stored hours cells, with no new TimeEngine calls.
        /// </summary>
        private void gvOrderbook_ColumnFilterChanged(object sender, EventArgs e)
        {
            double TotalNet_Price_Outstanding = 0;
            double Total_Period_0 = 0;
            double Total_Period_1 = 0;
            double Total_Period_2 = 0;
            double Total_Period_3 = 0;
            double Total_Period_4 = 0;
            double Total_Period_5 = 0;
            double Total_Period_6 = 0;
            double Total_Period_7 = 0;
            double TotalHoursOutstanding = 0;

            for (var i = 0; i < gvOrderbook.DataRowCount; i++)
            {
                double thisPrice = 0;
                double.TryParse(gvOrderbook.GetRowCellValue(i, oNet).ToString(), out thisPrice);
                TotalNet_Price_Outstanding += thisPrice;

                thisPrice = 0;
                double.TryParse(gvOrderbook.GetRowCellValue(i, Period0).ToString(), out thisPrice);
                Total_Period_0 += thisPrice;

                thisPrice = 0;
                double.TryParse(gvOrderbook.GetRowCellValue(i, Period1).ToString(), out thisPrice);
                Total_Period_1 += thisPrice;

                thisPrice = 0;
                double.TryParse(gvOrderbook.GetRowCellValue(i, Period2).ToString(), out thisPrice);
                Total_Period_2 += thisPrice;

                thisPrice = 0;
                double.TryParse(gvOrderbook.GetRowCellValue(i, Period3).ToString(), out thisPrice);
                Total_Period_3 += thisPrice;

                thisPrice = 0;
                double.TryParse(gvOrderbook.GetRowCellValue(i, Period4).ToString(), out thisPrice);
                Total_Period_4 += thisPrice;

                thisPrice = 0;
                double.TryParse(gvOrderbook.GetRowCellValue(i, Period5).ToString(), out thisPrice);
                Total_Period_5 += thisPrice;

                thisPrice = 0;
                double.TryParse(gvOrderbook.GetRowCellValue(i, Period6).ToString(), out thisPrice);
                Total_Period_6 += thisPrice;

                thisPrice = 0;
                double.TryParse(gvOrderbook.GetRowCellValue(i, Period7).ToString(), out thisPrice);
                Total_Period_7 += thisPrice;

                thisPrice = 0;
                double.TryParse(gvOrderbook.GetRowCellValue(i, oHours).ToString(), out thisPrice);
                TotalHoursOutstanding += thisPrice;
            }

            txtoNetTotal.Text = TotalNet_Price_Outstanding.ToString("N2");

            txtP0.Text = Total_Period_0.ToString("N2");
            txtP1.Text = Total_Period_1.ToString("N2");
            txtP2.Text = Total_Period_2.ToString("N2");
            txtP3.Text = Total_Period_3.ToString("N2");
            txtP4.Text = Total_Period_4.ToString("N2");
            txtP5.Text = Total_Period_5.ToString("N2");
            txtP6.Text = Total_Period_6.ToString("N2");
            txtP7.Text = Total_Period_7.ToString("N2");

            txtoHours.Text = TotalHoursOutstanding.ToString("N2");
        }

        private void gvOrderbook_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Builds the grid's popup menu items through a shared helper each time the menu opens.
            var c = new XtraGridMenuAdjustments();
            c.createFixedMenuItems(e);
        }

        private void frmOrderbook2_Shown(object sender, EventArgs e)
        {
        }

        private void resetGridStylesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens a fresh instance with resetGridStyles set, so it skips the saved layout.
            // ShowDialog blocks until that copy closes, and only then is this form closed.
            var f = new frmOrderbook2() { resetGridStyles = true };
            f.ShowDialog();

            Close();
        }

        private void btnLoadOutstandingStages_Click(object sender, EventArgs e)
        {
            label1.Visible = true;
            label1.Text = "Loading Addition Information, Please Wait...";
            // Lets the label paint before the helper calls start.
            Application.DoEvents();

            // dtOrderbook has rows only after a Load; before that it holds just the constructor's
            // columns. It is passed by ref, so the helper can replace the table this form keeps.
            ChaseListFunctions.GetRoutingInformation(ref dtOrderbook);

            ChaseListFunctions.AddWcColumnsToGridView(dtOrderbook, gvOrderbook, txtP0.Top, this);

            label1.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes what the designer container owns; child controls are disposed by the base
            // Form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// label1 is added to the form's controls first, so it sits above the tab control and can
        /// float over the grid while loading. panel1 is added last, so it docks to the top before
        /// tc1 fills the remaining space. cbUseDate is checked before its handler is attached, so
        /// the handler does not run during construction. Sub_Level_Count and the two PRO notes
        /// columns are created without Visible set, so they start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tc1 = new TabControl();
            tpOrderbook = new TabPage();
            gcOrderbook = new GridControl();
            contextMenuStrip1 = new ContextMenuStrip(components);
            resetGridStylesToolStripMenuItem = new ToolStripMenuItem();
            gvOrderbook = new GridView();
            gridColumn53 = new GridColumn();
            SOIDIN = new GridColumn();
            PRO_ID = new GridColumn();
            Sub_Level_Count = new GridColumn();
            gridColumn56 = new GridColumn();
            gridColumn57 = new GridColumn();
            gridColumn58 = new GridColumn();
            Product_Code = new GridColumn();
            Issue_Level = new GridColumn();
            Files = new GridColumn();
            gridColumn62 = new GridColumn();
            gridColumn64 = new GridColumn();
            gridColumn67 = new GridColumn();
            gridColumn63 = new GridColumn();
            oNet = new GridColumn();
            oHours = new GridColumn();
            Period0 = new GridColumn();
            Period1 = new GridColumn();
            Period2 = new GridColumn();
            Period3 = new GridColumn();
            Period4 = new GridColumn();
            Period5 = new GridColumn();
            Period6 = new GridColumn();
            Period7 = new GridColumn();
            gridColumn1 = new GridColumn();
            SO_External_Reference = new GridColumn();
            PRO_Internal_Notes = new GridColumn();
            PRO_External_Notes = new GridColumn();
            repositoryItemCheckEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            repositoryItemButtonEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            repositoryItemTextEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            panel7 = new Panel();
            btnLoadOutstandingStages = new Button();
            btnPrintAll = new Button();
            groupBox1 = new GroupBox();
            label28 = new Label();
            label30 = new Label();
            lblConvertedToSO = new Label();
            lblDTQ = new Label();
            lblUnsuccessful = new Label();
            lblMasterRouting = new Label();
            lblStarted = new Label();
            lblNotStarted = new Label();
            lblComplete = new Label();
            txtoHours = new TextBox();
            txtoNetTotal = new TextBox();
            txtP1 = new TextBox();
            txtP0 = new TextBox();
            txtP3 = new TextBox();
            txtP2 = new TextBox();
            txtP5 = new TextBox();
            txtP4 = new TextBox();
            txtP7 = new TextBox();
            txtP6 = new TextBox();
            panel1 = new Panel();
            dtpStartDate = new AutoDateTimePicker();
            label3 = new Label();
            label4 = new Label();
            label2 = new Label();
            cbUseDate = new CheckBox();
            btnLoad = new Button();
            dtpEndDate = new AutoDateTimePicker();
            label1 = new Label();
            cbUseLiveOSHours = new CheckBox();
            tc1.SuspendLayout();
            tpOrderbook.SuspendLayout();
            ((ISupportInitialize)gcOrderbook).BeginInit();
            contextMenuStrip1.SuspendLayout();
            ((ISupportInitialize)gvOrderbook).BeginInit();
            ((ISupportInitialize)repositoryItemCheckEdit6).BeginInit();
            ((ISupportInitialize)repositoryItemButtonEdit6).BeginInit();
            ((ISupportInitialize)repositoryItemTextEdit6).BeginInit();
            panel7.SuspendLayout();
            groupBox1.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();

            // tc1
            tc1.Controls.Add(tpOrderbook);
            tc1.Dock = DockStyle.Fill;
            tc1.Location = new Point(0, 34);
            tc1.Name = "tc1";
            tc1.SelectedIndex = 0;
            tc1.Size = new Size(1466, 732);
            tc1.TabIndex = 0;

            // tpOrderbook
            tpOrderbook.Controls.Add(gcOrderbook);
            tpOrderbook.Controls.Add(panel7);
            tpOrderbook.Location = new Point(4, 22);
            tpOrderbook.Name = "tpOrderbook";
            tpOrderbook.Padding = new Padding(3);
            tpOrderbook.Size = new Size(1458, 706);
            tpOrderbook.TabIndex = 5;
            tpOrderbook.Text = "Orderbook";
            tpOrderbook.UseVisualStyleBackColor = true;

            // gcOrderbook
            gcOrderbook.ContextMenuStrip = contextMenuStrip1;
            gcOrderbook.Dock = DockStyle.Fill;
            gcOrderbook.EmbeddedNavigator.Buttons.Append.Enabled = false;
            gcOrderbook.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            gcOrderbook.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            gcOrderbook.EmbeddedNavigator.Buttons.First.Enabled = false;
            gcOrderbook.EmbeddedNavigator.Buttons.Last.Enabled = false;
            gcOrderbook.EmbeddedNavigator.Buttons.Next.Enabled = false;
            gcOrderbook.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
            gcOrderbook.EmbeddedNavigator.Buttons.Prev.Enabled = false;
            gcOrderbook.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
            gcOrderbook.EmbeddedNavigator.Enabled = false;
            gcOrderbook.Location = new Point(3, 3);
            gcOrderbook.MainView = gvOrderbook;
            gcOrderbook.Name = "gcOrderbook";
            gcOrderbook.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemCheckEdit6, repositoryItemButtonEdit6, repositoryItemTextEdit6 });
            gcOrderbook.Size = new Size(1452, 604);
            gcOrderbook.TabIndex = 23;
            gcOrderbook.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvOrderbook });
            gcOrderbook.Paint += gcOrderbook_Paint;

            // contextMenuStrip1
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { resetGridStylesToolStripMenuItem });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(163, 48);

            // resetGridStylesToolStripMenuItem
            resetGridStylesToolStripMenuItem.Name = "resetGridStylesToolStripMenuItem";
            resetGridStylesToolStripMenuItem.Size = new Size(162, 22);
            resetGridStylesToolStripMenuItem.Text = "Reopen with Simplified Layout";
            resetGridStylesToolStripMenuItem.Click += resetGridStylesToolStripMenuItem_Click;

            // gvOrderbook
            gvOrderbook.Appearance.FocusedRow.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            gvOrderbook.Appearance.FocusedRow.Options.UseFont = true;
            gvOrderbook.Appearance.FooterPanel.ForeColor = Color.Black;
            gvOrderbook.Appearance.FooterPanel.Options.UseForeColor = true;
            gvOrderbook.Appearance.FooterPanel.Options.UseTextOptions = true;
            gvOrderbook.Appearance.FooterPanel.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            gvOrderbook.Appearance.HeaderPanel.Options.UseTextOptions = true;
            gvOrderbook.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            gvOrderbook.Appearance.SelectedRow.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            gvOrderbook.Appearance.SelectedRow.Options.UseFont = true;
            gvOrderbook.ColumnPanelRowHeight = 40;
            gvOrderbook.Columns.AddRange(new GridColumn[]
            {
                gridColumn53, SOIDIN, PRO_ID, Sub_Level_Count, gridColumn56, gridColumn57, gridColumn58, Product_Code,
                Issue_Level, Files, gridColumn62, gridColumn64, gridColumn67, gridColumn63, oNet, oHours, Period0,
                Period1, Period2, Period3, Period4, Period5, Period6, Period7, gridColumn1, SO_External_Reference,
                PRO_Internal_Notes, PRO_External_Notes
            });
            gvOrderbook.FooterPanelHeight = 20;
            gvOrderbook.GridControl = gcOrderbook;
            gvOrderbook.Name = "gvOrderbook";
            gvOrderbook.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            gvOrderbook.OptionsDetail.EnableDetailToolTip = true;
            gvOrderbook.OptionsPrint.PrintSelectedRowsOnly = true;
            gvOrderbook.OptionsSelection.EnableAppearanceFocusedRow = false;
            gvOrderbook.OptionsSelection.MultiSelect = true;
            gvOrderbook.OptionsView.ColumnAutoWidth = false;
            gvOrderbook.OptionsView.ShowGroupPanel = false;
            gvOrderbook.RowStyle += gvOrderbook_RowStyle;
            gvOrderbook.PopupMenuShowing += gvOrderbook_PopupMenuShowing;
            gvOrderbook.ColumnFilterChanged += gvOrderbook_ColumnFilterChanged;
            gvOrderbook.DoubleClick += gvOrderbook_DoubleClick;

            // gridColumn53
            gridColumn53.Caption = "Company";
            gridColumn53.FieldName = "Company_Name";
            gridColumn53.Name = "gridColumn53";
            gridColumn53.Visible = true;
            gridColumn53.VisibleIndex = 0;

            // SOIDIN
            SOIDIN.AppearanceCell.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            SOIDIN.AppearanceCell.ForeColor = Color.Blue;
            SOIDIN.AppearanceCell.Options.UseFont = true;
            SOIDIN.AppearanceCell.Options.UseForeColor = true;
            SOIDIN.Caption = "SON/IN";
            SOIDIN.FieldName = "SOIDIN";
            SOIDIN.Name = "SOIDIN";
            SOIDIN.Visible = true;
            SOIDIN.VisibleIndex = 1;

            // PRO_ID
            PRO_ID.AppearanceCell.Font = new Font("Tahoma", 8.25f, FontStyle.Bold);
            PRO_ID.AppearanceCell.ForeColor = Color.Blue;
            PRO_ID.AppearanceCell.Options.UseFont = true;
            PRO_ID.AppearanceCell.Options.UseForeColor = true;
            PRO_ID.Caption = "PRO ID";
            PRO_ID.FieldName = "PRO_ID";
            PRO_ID.Name = "PRO_ID";
            PRO_ID.Visible = true;
            PRO_ID.VisibleIndex = 2;

            // Sub_Level_Count
            Sub_Level_Count.Caption = "Sub Levels";
            Sub_Level_Count.FieldName = "Sub_Level_Count";
            Sub_Level_Count.Name = "Sub_Level_Count";
            Sub_Level_Count.ToolTip = "The number of sub-levels included in this line.";
            Sub_Level_Count.Width = 41;

            // gridColumn56
            gridColumn56.Caption = "Date";
            gridColumn56.FieldName = "SO_Date";
            gridColumn56.Name = "gridColumn56";
            gridColumn56.Visible = true;
            gridColumn56.VisibleIndex = 3;

            // gridColumn57
            gridColumn57.Caption = "Purchase Order No";
            gridColumn57.FieldName = "PO_No";
            gridColumn57.Name = "gridColumn57";
            gridColumn57.Visible = true;
            gridColumn57.VisibleIndex = 4;
            gridColumn57.Width = 129;

            // gridColumn58
            gridColumn58.Caption = "Qty";
            gridColumn58.DisplayFormat.FormatString = "N2";
            gridColumn58.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridColumn58.FieldName = "Qty";
            gridColumn58.Name = "gridColumn58";
            gridColumn58.Visible = true;
            gridColumn58.VisibleIndex = 5;

            // Product_Code
            Product_Code.Caption = "Drg.No. (Product Code)";
            Product_Code.FieldName = "Product_Code";
            Product_Code.Name = "Product_Code";
            Product_Code.Visible = true;
            Product_Code.VisibleIndex = 6;
            Product_Code.Width = 143;

            // Issue_Level
            Issue_Level.Caption = "I/L";
            Issue_Level.FieldName = "Issue_Level";
            Issue_Level.Name = "Issue_Level";
            Issue_Level.Visible = true;
            Issue_Level.VisibleIndex = 7;
            Issue_Level.Width = 36;

            // Files
            Files.AppearanceCell.Font = new Font("Tahoma", 8.25f, FontStyle.Underline);
            Files.AppearanceCell.ForeColor = Color.Blue;
            Files.AppearanceCell.Options.UseFont = true;
            Files.AppearanceCell.Options.UseForeColor = true;
            Files.Caption = "Files";
            Files.FieldName = "Files";
            Files.Name = "Files";
            Files.Visible = true;
            Files.VisibleIndex = 8;
            Files.Width = 42;

            // gridColumn62
            gridColumn62.Caption = "Description";
            gridColumn62.FieldName = "Description";
            gridColumn62.Name = "gridColumn62";
            gridColumn62.Visible = true;
            gridColumn62.VisibleIndex = 9;
            gridColumn62.Width = 353;

            // gridColumn64
            gridColumn64.Caption = "Qty O/S";
            gridColumn64.FieldName = "Qty_Outstanding";
            gridColumn64.Name = "gridColumn64";
            gridColumn64.Visible = true;
            gridColumn64.VisibleIndex = 12;
            gridColumn64.Width = 46;

            // gridColumn67
            gridColumn67.Caption = "Unit (£)";
            gridColumn67.DisplayFormat.FormatString = "N2";
            gridColumn67.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gridColumn67.FieldName = "Unit_Price";
            gridColumn67.Name = "gridColumn67";
            gridColumn67.Visible = true;
            gridColumn67.VisibleIndex = 10;

            // gridColumn63
            gridColumn63.Caption = "Date Required";
            gridColumn63.DisplayFormat.FormatString = "d";
            gridColumn63.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            gridColumn63.FieldName = "Date_Required";
            gridColumn63.Name = "gridColumn63";
            gridColumn63.Visible = true;
            gridColumn63.VisibleIndex = 11;
            gridColumn63.Width = 84;

            // oNet
            oNet.Caption = "Order O/S (£)";
            oNet.DisplayFormat.FormatString = "N2";
            oNet.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            oNet.FieldName = "Net_Price_Outstanding";
            oNet.Name = "oNet";
            oNet.Visible = true;
            oNet.VisibleIndex = 13;
            oNet.Width = 68;

            // oHours
            oHours.Caption = "Order O/S Hrs";
            oHours.DisplayFormat.FormatString = "N2";
            oHours.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            oHours.FieldName = "Total_Hrs_Outstanding";
            oHours.Name = "oHours";
            oHours.Visible = true;
            oHours.VisibleIndex = 14;
            oHours.Width = 62;

            // Period0
            Period0.Caption = "Prior (£)";
            Period0.DisplayFormat.FormatString = "N2";
            Period0.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            Period0.FieldName = "Period0";
            Period0.Name = "Period0";
            Period0.Visible = true;
            Period0.VisibleIndex = 15;
            Period0.Width = 78;

            // Period1
            Period1.Caption = "Period 1 (£)";
            Period1.DisplayFormat.FormatString = "N2";
            Period1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            Period1.FieldName = "Period1";
            Period1.Name = "Period1";
            Period1.Visible = true;
            Period1.VisibleIndex = 16;
            Period1.Width = 71;

            // Period2
            Period2.Caption = "Period 2 (£)";
            Period2.DisplayFormat.FormatString = "N2";
            Period2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            Period2.FieldName = "Period2";
            Period2.Name = "Period2";
            Period2.Visible = true;
            Period2.VisibleIndex = 17;
            Period2.Width = 74;

            // Period3
            Period3.Caption = "Period 3 (£)";
            Period3.DisplayFormat.FormatString = "N2";
            Period3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            Period3.FieldName = "Period3";
            Period3.Name = "Period3";
            Period3.Visible = true;
            Period3.VisibleIndex = 18;

            // Period4
            Period4.Caption = "Period 4 (£)";
            Period4.DisplayFormat.FormatString = "N2";
            Period4.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            Period4.FieldName = "Period4";
            Period4.Name = "Period4";
            Period4.Visible = true;
            Period4.VisibleIndex = 19;

            // Period5
            Period5.Caption = "Period 5 (£)";
            Period5.DisplayFormat.FormatString = "N2";
            Period5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            Period5.FieldName = "Period5";
            Period5.Name = "Period5";
            Period5.Visible = true;
            Period5.VisibleIndex = 20;

            // Period6
            Period6.Caption = "Period 6 (£)";
            Period6.DisplayFormat.FormatString = "N2";
            Period6.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            Period6.FieldName = "Period6";
            Period6.Name = "Period6";
            Period6.Visible = true;
            Period6.VisibleIndex = 21;

            // Period7
            Period7.Caption = "Balance (£)";
            Period7.DisplayFormat.FormatString = "N2";
            Period7.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            Period7.FieldName = "Period7";
            Period7.Name = "Period7";
            Period7.Visible = true;
            Period7.VisibleIndex = 22;

            // gridColumn1
            gridColumn1.Caption = "Status";
            gridColumn1.FieldName = "Status";
            gridColumn1.Name = "gridColumn1";
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 23;

            // SO_External_Reference
            SO_External_Reference.Caption = "SO External Reference";
            SO_External_Reference.FieldName = "SO_External_Reference";
            SO_External_Reference.Name = "SO_External_Reference";
            SO_External_Reference.Visible = true;
            SO_External_Reference.VisibleIndex = 24;

            // PRO_Internal_Notes
            PRO_Internal_Notes.Caption = "PRO Internal Notes";
            PRO_Internal_Notes.FieldName = "PRO_Internal_Notes";
            PRO_Internal_Notes.Name = "PRO_Internal_Notes";

            // PRO_External_Notes
            PRO_External_Notes.Caption = "PRO External Notes";
            PRO_External_Notes.FieldName = "PRO_External_Notes";
            PRO_External_Notes.Name = "PRO_External_Notes";

            // repositoryItemCheckEdit6
            repositoryItemCheckEdit6.AutoHeight = false;
            repositoryItemCheckEdit6.Name = "repositoryItemCheckEdit6";
            repositoryItemCheckEdit6.NullStyle = StyleIndeterminate.Unchecked;
            repositoryItemCheckEdit6.ValueGrayed = false;

            // repositoryItemButtonEdit6
            repositoryItemButtonEdit6.AutoHeight = false;
            repositoryItemButtonEdit6.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            repositoryItemButtonEdit6.Name = "repositoryItemButtonEdit6";
            repositoryItemButtonEdit6.ReadOnly = true;

            // repositoryItemTextEdit6
            repositoryItemTextEdit6.AutoHeight = false;
            repositoryItemTextEdit6.Name = "repositoryItemTextEdit6";

            // panel7
            panel7.Controls.Add(btnLoadOutstandingStages);
            panel7.Controls.Add(btnPrintAll);
            panel7.Controls.Add(groupBox1);
            panel7.Controls.Add(txtoHours);
            panel7.Controls.Add(txtoNetTotal);
            panel7.Controls.Add(txtP1);
            panel7.Controls.Add(txtP0);
            panel7.Controls.Add(txtP3);
            panel7.Controls.Add(txtP2);
            panel7.Controls.Add(txtP5);
            panel7.Controls.Add(txtP4);
            panel7.Controls.Add(txtP7);
            panel7.Controls.Add(txtP6);
            panel7.Dock = DockStyle.Bottom;
            panel7.Location = new Point(3, 607);
            panel7.Name = "panel7";
            panel7.Size = new Size(1452, 96);
            panel7.TabIndex = 22;

            // btnLoadOutstandingStages
            btnLoadOutstandingStages.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnLoadOutstandingStages.Location = new Point(1181, 63);
            btnLoadOutstandingStages.Name = "btnLoadOutstandingStages";
            btnLoadOutstandingStages.Size = new Size(168, 27);
            btnLoadOutstandingStages.TabIndex = 17;
            btnLoadOutstandingStages.Text = "Load Outstanding Stages";
            btnLoadOutstandingStages.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnLoadOutstandingStages.UseVisualStyleBackColor = true;
            btnLoadOutstandingStages.Click += btnLoadOutstandingStages_Click;

            // btnPrintAll
            btnPrintAll.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnPrintAll.Image = Properties.Resources.Printer;
            btnPrintAll.Location = new Point(1355, 63);
            btnPrintAll.Name = "btnPrintAll";
            btnPrintAll.Size = new Size(91, 27);
            btnPrintAll.TabIndex = 16;
            btnPrintAll.Text = "Print";
            btnPrintAll.TextAlign = ContentAlignment.MiddleRight;
            btnPrintAll.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnPrintAll.UseVisualStyleBackColor = true;
            btnPrintAll.Click += btnPrintAll_Click;

            // groupBox1
            groupBox1.Controls.Add(label28);
            groupBox1.Controls.Add(label30);
            groupBox1.Controls.Add(lblConvertedToSO);
            groupBox1.Controls.Add(lblDTQ);
            groupBox1.Controls.Add(lblUnsuccessful);
            groupBox1.Controls.Add(lblMasterRouting);
            groupBox1.Controls.Add(lblStarted);
            groupBox1.Controls.Add(lblNotStarted);
            groupBox1.Controls.Add(lblComplete);
            groupBox1.Dock = DockStyle.Left;
            groupBox1.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox1.ForeColor = Color.FromArgb(0, 0, 192);
            groupBox1.Location = new Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(343, 96);
            groupBox1.TabIndex = 14;
            groupBox1.TabStop = false;
            groupBox1.Text = "Color Key";

            // label28
            label28.BackColor = Color.LightGoldenrodYellow;
            label28.ForeColor = Color.Black;
            label28.Location = new Point(126, 24);
            label28.Name = "label28";
            label28.Size = new Size(84, 15);
            label28.TabIndex = 12;
            label28.Text = "On Hold";

            // label30
            label30.BackColor = Color.LightSkyBlue;
            label30.ForeColor = Color.Black;
            label30.Location = new Point(214, 40);
            label30.Name = "label30";
            label30.Size = new Size(116, 15);
            label30.TabIndex = 8;
            label30.Text = "Part Despatched";

            // lblConvertedToSO
            lblConvertedToSO.BackColor = Color.Pink;
            lblConvertedToSO.ForeColor = Color.Black;
            lblConvertedToSO.Location = new Point(126, 40);
            lblConvertedToSO.Name = "lblConvertedToSO";
            lblConvertedToSO.Size = new Size(84, 15);
            lblConvertedToSO.TabIndex = 7;
            lblConvertedToSO.Text = "Pending";

            // lblDTQ
            lblDTQ.BackColor = Color.LightGreen;
            lblDTQ.ForeColor = Color.Black;
            lblDTQ.Location = new Point(213, 24);
            lblDTQ.Name = "lblDTQ";
            lblDTQ.Size = new Size(117, 15);
            lblDTQ.TabIndex = 5;
            lblDTQ.Text = "Ready to Despatch";

            // lblUnsuccessful
            lblUnsuccessful.BackColor = Color.Gainsboro;
            lblUnsuccessful.ForeColor = Color.Black;
            lblUnsuccessful.Location = new Point(126, 56);
            lblUnsuccessful.Name = "lblUnsuccessful";
            lblUnsuccessful.Size = new Size(84, 15);
            lblUnsuccessful.TabIndex = 4;
            lblUnsuccessful.Text = "In Production   ";

            // lblMasterRouting
            lblMasterRouting.BackColor = Color.MediumOrchid;
            lblMasterRouting.ForeColor = Color.Black;
            lblMasterRouting.Location = new Point(6, 56);
            lblMasterRouting.Name = "lblMasterRouting";
            lblMasterRouting.Size = new Size(117, 15);
            lblMasterRouting.TabIndex = 3;
            lblMasterRouting.Text = "Master Routing";

            // lblStarted
            lblStarted.BackColor = Color.DarkTurquoise;
            lblStarted.ForeColor = Color.Black;
            lblStarted.Location = new Point(6, 40);
            lblStarted.Name = "lblStarted";
            lblStarted.Size = new Size(117, 15);
            lblStarted.TabIndex = 2;
            lblStarted.Text = "Routing Started";

            // lblNotStarted
            lblNotStarted.BackColor = Color.White;
            lblNotStarted.ForeColor = Color.Black;
            lblNotStarted.Location = new Point(6, 24);
            lblNotStarted.Name = "lblNotStarted";
            lblNotStarted.Size = new Size(135, 15);
            lblNotStarted.TabIndex = 1;
            lblNotStarted.Text = "Not Started";

            // lblComplete
            lblComplete.BackColor = Color.MediumSlateBlue;
            lblComplete.ForeColor = Color.Black;
            lblComplete.Location = new Point(6, 72);
            lblComplete.Name = "lblComplete";
            lblComplete.Size = new Size(117, 15);
            lblComplete.TabIndex = 0;
            lblComplete.Text = "Routing Complete";

            // txtoHours
            txtoHours.Location = new Point(389, 6);
            txtoHours.Name = "txtoHours";
            txtoHours.ReadOnly = true;
            txtoHours.Size = new Size(100, 20);
            txtoHours.TabIndex = 9;
            txtoHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            // txtoNetTotal
            txtoNetTotal.Location = new Point(283, 6);
            txtoNetTotal.Name = "txtoNetTotal";
            txtoNetTotal.ReadOnly = true;
            txtoNetTotal.Size = new Size(100, 20);
            txtoNetTotal.TabIndex = 8;
            txtoNetTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            // txtP1
            txtP1.Location = new Point(605, 6);
            txtP1.Name = "txtP1";
            txtP1.ReadOnly = true;
            txtP1.Size = new Size(100, 20);
            txtP1.TabIndex = 7;
            txtP1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            // txtP0
            txtP0.Location = new Point(499, 6);
            txtP0.Name = "txtP0";
            txtP0.ReadOnly = true;
            txtP0.Size = new Size(100, 20);
            txtP0.TabIndex = 6;
            txtP0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            // txtP3
            txtP3.Location = new Point(817, 6);
            txtP3.Name = "txtP3";
            txtP3.ReadOnly = true;
            txtP3.Size = new Size(100, 20);
            txtP3.TabIndex = 5;
            txtP3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            // txtP2
            txtP2.Location = new Point(711, 6);
            txtP2.Name = "txtP2";
            txtP2.ReadOnly = true;
            txtP2.Size = new Size(100, 20);
            txtP2.TabIndex = 4;
            txtP2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            // txtP5
            txtP5.Location = new Point(1029, 6);
            txtP5.Name = "txtP5";
            txtP5.ReadOnly = true;
            txtP5.Size = new Size(100, 20);
            txtP5.TabIndex = 3;
            txtP5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            // txtP4
            txtP4.Location = new Point(923, 6);
            txtP4.Name = "txtP4";
            txtP4.ReadOnly = true;
            txtP4.Size = new Size(100, 20);
            txtP4.TabIndex = 2;
            txtP4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            // txtP7
            txtP7.Location = new Point(1241, 6);
            txtP7.Name = "txtP7";
            txtP7.ReadOnly = true;
            txtP7.Size = new Size(100, 20);
            txtP7.TabIndex = 1;
            txtP7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            // txtP6
            txtP6.Location = new Point(1135, 6);
            txtP6.Name = "txtP6";
            txtP6.ReadOnly = true;
            txtP6.Size = new Size(100, 20);
            txtP6.TabIndex = 0;
            txtP6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            // panel1
            panel1.Controls.Add(cbUseLiveOSHours);
            panel1.Controls.Add(dtpStartDate);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(label4);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(cbUseDate);
            panel1.Controls.Add(btnLoad);
            panel1.Controls.Add(dtpEndDate);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(1466, 34);
            panel1.TabIndex = 1;

            // dtpStartDate
            dtpStartDate.Format = DateTimePickerFormat.Short;
            dtpStartDate.Location = new Point(143, 5);
            dtpStartDate.Name = "dtpStartDate";
            dtpStartDate.Size = new Size(84, 20);
            dtpStartDate.TabIndex = 8;

            // label3
            label3.AutoSize = true;
            label3.Location = new Point(234, 9);
            label3.Name = "label3";
            label3.Size = new Size(52, 13);
            label3.TabIndex = 7;
            label3.Text = "End Date";

            // label4
            label4.AutoSize = true;
            label4.Location = new Point(86, 9);
            label4.Name = "label4";
            label4.Size = new Size(55, 13);
            label4.TabIndex = 6;
            label4.Text = "Start Date";

            // label2
            label2.AutoSize = true;
            label2.Location = new Point(27, 9);
            label2.Name = "label2";
            label2.Size = new Size(65, 13);
            label2.TabIndex = 1;
            label2.Text = "Use Dates | ";

            // cbUseDate
            cbUseDate.AutoSize = true;
            cbUseDate.Checked = true;
            cbUseDate.CheckState = CheckState.Checked;
            cbUseDate.Location = new Point(12, 8);
            cbUseDate.Name = "cbUseDate";
            cbUseDate.Size = new Size(29, 17);
            cbUseDate.TabIndex = 5;
            cbUseDate.Text = " ";
            cbUseDate.UseVisualStyleBackColor = true;
            cbUseDate.CheckedChanged += cbUseDate_CheckedChanged;

            // btnLoad
            btnLoad.Location = new Point(382, 4);
            btnLoad.Name = "btnLoad";
            btnLoad.Size = new Size(75, 23);
            btnLoad.TabIndex = 4;
            btnLoad.Text = "Load";
            btnLoad.UseVisualStyleBackColor = true;
            btnLoad.Click += btnLoad_Click;

            // dtpEndDate
            dtpEndDate.Format = DateTimePickerFormat.Short;
            dtpEndDate.Location = new Point(292, 5);
            dtpEndDate.Name = "dtpEndDate";
            dtpEndDate.Size = new Size(84, 20);
            dtpEndDate.TabIndex = 3;
            dtpEndDate.ValueChanged += dtpEndDate_ValueChanged;

            // label1
            label1.Anchor = AnchorStyles.None;
            label1.AutoSize = true;
            label1.BackColor = Color.FromArgb(64, 64, 64);
            label1.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.ForeColor = Color.White;
            label1.Location = new Point(601, 373);
            label1.Margin = new Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new Size(265, 20);
            label1.TabIndex = 7;
            label1.Text = "Loading Records, Please Wait...";
            label1.Visible = false;

            // cbUseLiveOSHours
            cbUseLiveOSHours.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cbUseLiveOSHours.AutoSize = true;
            cbUseLiveOSHours.Location = new Point(1167, 8);
            cbUseLiveOSHours.Name = "cbUseLiveOSHours";
            cbUseLiveOSHours.Size = new Size(295, 17);
            cbUseLiveOSHours.TabIndex = 9;
            cbUseLiveOSHours.Text = "Use Live O/S Hours Calculation (Takes Longer To Load)";
            cbUseLiveOSHours.UseVisualStyleBackColor = true;

            // frmOrderbook2
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1466, 766);
            Controls.Add(label1);
            Controls.Add(tc1);
            Controls.Add(panel1);
            Name = "frmOrderbook2";
            Text = "Reports - Orderbook";
            FormClosing += frmOrderbook2_FormClosing;
            Load += frmOrderbook_Load;
            Shown += frmOrderbook2_Shown;
            tc1.ResumeLayout(false);
            tpOrderbook.ResumeLayout(false);
            ((ISupportInitialize)gcOrderbook).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            ((ISupportInitialize)gvOrderbook).EndInit();
            ((ISupportInitialize)repositoryItemCheckEdit6).EndInit();
            ((ISupportInitialize)repositoryItemButtonEdit6).EndInit();
            ((ISupportInitialize)repositoryItemTextEdit6).EndInit();
            panel7.ResumeLayout(false);
            panel7.PerformLayout();
            groupBox1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
