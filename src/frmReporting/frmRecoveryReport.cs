/*
 * Sets up the date selection for a product recovery report: it checks the user's permission,
 * restores the grid layout, fills an accounting-year list, and loads that year's periods into
 * dtYearAccountingPeriods, which feeds the period combo. On load it selects the year and period
 * that contain today. The user can then step through periods across year boundaries, or choose
 * year-to-date, a single period or a free range, each of which sets or unlocks the From and To
 * pickers. The selectLastPeriod flag links the previous-period button to the period loader. The
 * constructor also defines the columns of the detail tables and registers the searchable columns.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Database_Objects;

using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using EasySQLSearchControl;
using NORNEREN.DALSATOR;
using NORNEREN.CommonCode;
using NORNEREN.Common_Code;

namespace NORNEREN.frmReporting
{
    public partial class frmRecoveryReport : Form
    {
        /// <summary>
        /// Passed as the last argument to DataGridViewFunctions.loadGridViewLayout during Load;
        /// being public, it can be set from outside before Load runs.
        /// </summary>
        public bool reducedGridLoading;
        /// <summary>
        /// One-shot flag set by btnPrevPeriod_Click before it moves to an older year;
        /// loadAccoutingYearPeriods reads it, clears it and selects that year's last period instead
        /// of its first.
        /// </summary>
        private bool selectLastPeriod;

        private IContainer components;
        private GridControl gridControl1;
        private GridView gridView1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private GridColumn Company;
        private GridColumn PRO_ID;
        private GridColumn Quoted;
        private GridColumn PO_No;
        private GridColumn Qty;
        private GridColumn Product_Code;
        private GridColumn Issue_Level;
        private GridColumn Description;
        private GridColumn FI;
        private GridColumn Est_Labour_Hrs;
        private GridColumn Act_Labour_Hrs;
        private GridColumn Total_Labour_Cost;
        private GridColumn XS;
        private GridColumn BOM;
        private GridColumn SCP;
        private GridColumn SCM;
        private GridColumn Rec_Percent;
        private GridColumn UC;
        private Panel panel1;
        private Panel panel2;
        private GridColumn Unit_Price;
        private GridColumn Sales;
        private GroupBox groupBox3;
        private Button btnNextPeriod;
        private Button btnPrevPeriod;
        private AutoDateTimePicker dtpFrom;
        private AutoDateTimePicker dtpTo;
        private Label label1;
        private Label label2;
        private ComboBox cmbPeriod;
        private RadioButton rbDateRange;
        private RadioButton rbSpecificPeriod;
        private RadioButton rbYearToDateTransactions;
        private ComboBox cmbAccountingYear;
        private Button button1;
        private GridColumn Parent_ID;
        private GridColumn SO_ID;
        private GridColumn Item_No;
        private GridColumn Date_Completed;
        private GridColumn Files;
        private TextBox txtTotalSCM;
        private TextBox txtTotalSCP;
        private TextBox txtTotalBOM;
        private TextBox txtTotalXS;
        private TextBox txtTotalLabour;
        private TextBox txtActLabourTotal;
        private TextBox txtEstLabourTotal;
        private TextBox txtRecovery;
        private TextBox txtRecSales;
        private GridColumn Date_Last_Invoiced;
        private Button btnRecoveryPerCustomer;
        private GridColumn Machining_Value;
        private TextBox txtMV;
        private GridColumn SI_ID;
        private GridColumn Full_Qty;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem resetGridStylesToolStripMenuItem;
        private GridColumn SA;
        private GroupBox groupBox1;
        private Label lblStock;
        private Label lblAssembly;
        private GridColumn XS_Base;
        private GridColumn BOM_Base;
        private GridColumn SCP_Base;
        private GridColumn SCM_Base;
        private TextBox txtSCMBaseTotal;
        private TextBox txtSCPBaseTotal;
        private TextBox txtBOMBaseTotal;
        private TextBox txtXSBaseTotal;
        private Button btnCreateJournal;
        private GridColumn MV_Rate;
        private TextBox txtMVRate;
        private Button btnCopyValuesToClipboard;
        private Label lblKeyUsePOPrice;
        private Label lblKeyPONotLinked;
        private Label label3;
        private ToolStripMenuItem onlyLoadSalesOrderStockAllocatedRecordsToolStripMenuItem;
        private Panel panel3;
        public EasySQLSearchControl.EasySQLSearchStringBuilder easySQLSearchStringBuilder1;
        private GridColumn RW;
        private GridColumn RM;
        private GridColumn Notes;
        private Button btnCheckMissingInvoices;
        private Button btnGraph;
        private Button button2;
        private GridColumn SI_Value;
        private TextBox txtSalesInvoiceValue;
        private Label lblValuesMismatch;
        private Label lblPONotReceived;

        public frmRecoveryReport()
        {
            this.InitializeComponent();

            // Each addSearchColumn pairs a caption with the qualified SQL column it searches; the
            // first entry, Product Code, is preselected and result filtering starts unchecked.
            easySQLSearchStringBuilder1.updateRequested += easySQLUpdateRequested;
            easySQLSearchStringBuilder1.addSearchColumn("Product Code", "tblProductionOrderHeaders.Product_Code");
            easySQLSearchStringBuilder1.addSearchColumn("Description", "tblSalesOrderDetails.Description");
            easySQLSearchStringBuilder1.addSearchColumn("PO No", "tblSalesOrderDetails.PO_No");
            easySQLSearchStringBuilder1.cmbColumnList.SelectedItem = easySQLSearchStringBuilder1.cmbColumnList.Items[0];
            easySQLSearchStringBuilder1.cbFilterResults.Checked = false;

            // Columns added by name alone are typed string, so Period, From and To hold their
            // values as text, and From and To are turned back into dates with Convert.ToDateTime
            // wherever they are read.
            dtYearAccountingPeriods.Columns.Add("Period");
            dtYearAccountingPeriods.Columns.Add("From");
            dtYearAccountingPeriods.Columns.Add("To");
            dtYearAccountingPeriods.Columns.Add("Caption", typeof(string));
            dtYearAccountingPeriods.Columns.Add("SL_Opening_Balance");
            dtYearAccountingPeriods.Columns.Add("PL_Opening_Balance");

            // Per-stage rows keyed by PRO_ID and Stage; dtFullDetailRecords repeats these six
            // columns and adds purchase order quantity, id, unit and description plus a
            // description.
            dtDetailRecords.Columns.Add("PRO_ID", typeof(int));
            dtDetailRecords.Columns.Add("Stage", typeof(int));
            dtDetailRecords.Columns.Add("Work_Centre_ID", typeof(string));
            dtDetailRecords.Columns.Add("Value", typeof(double));
            dtDetailRecords.Columns.Add("Base_Value", typeof(double));
            dtDetailRecords.Columns.Add("Act_Cost", typeof(double));

            dtFullDetailRecords.Columns.Add("PRO_ID", typeof(int));
            dtFullDetailRecords.Columns.Add("Stage", typeof(int));
            dtFullDetailRecords.Columns.Add("Work_Centre_ID", typeof(string));
            dtFullDetailRecords.Columns.Add("Value", typeof(double));
            dtFullDetailRecords.Columns.Add("Base_Value", typeof(double));
            dtFullDetailRecords.Columns.Add("Act_Cost", typeof(double));
            dtFullDetailRecords.Columns.Add("PO_Qty", typeof(double));
            dtFullDetailRecords.Columns.Add("PO_ID", typeof(double));
            dtFullDetailRecords.Columns.Add("PO_Unit", typeof(double));
            dtFullDetailRecords.Columns.Add("PO_Description", typeof(string));
            dtFullDetailRecords.Columns.Add("Description", typeof(string));

            var session = new Session
            {
                ConnectionString = XpoDefault.ConnectionString
            };
            XPCollection<tblAccountingYears> yearsCollection = new XPCollection<tblAccountingYears>(session);
            // Years are sorted newest first, so index 0 of cmbAccountingYear is the latest year;
            // the period buttons depend on this and move to a lower index to reach a later year.
            yearsCollection.Sorting.Add(new SortProperty("Accounting_Year", DevExpress.Xpo.DB.SortingDirection.Descending));
            yearsCollection.Load();

            cmbAccountingYear.DataSource = yearsCollection;
            cmbAccountingYear.DisplayMember = "Accounting_Year";
            cmbAccountingYear.ValueMember = "Accounting_Year";

            lblAssembly.BackColor = frmShell.color4;
            lblStock.BackColor = frmShell.color6;
            lblKeyPONotLinked.BackColor = frmShell.color10;
            lblKeyUsePOPrice.BackColor = Color.LightYellow;
        }

        private void easySQLUpdateRequested(object sender, EventArgs e)
        {
            
        }

        DataTable dtYearAccountingPeriods = new DataTable();
        private DataTable dtRecords = new DataTable();
        private DataTable dtDetailRecords = new DataTable();
        private DataTable dtFullDetailRecords = new DataTable();

        /// <summary>
        /// Refills dtYearAccountingPeriods with the periods of the year in cmbAccountingYear's
        /// text, in ascending period order, rebinds cmbPeriod to it and selects the first period,
        /// or the last when selectLastPeriod is set. If the year has no periods, the table stays
        /// empty and no selection is made.
        /// </summary>
        private void loadAccoutingYearPeriods()
        {
            // Clearing first keeps periods of a previously loaded year out of the table.
            dtYearAccountingPeriods.Rows.Clear();

            var session = new Session
            {
                ConnectionString = XpoDefault.ConnectionString
            };
            XPCollection<tblAccountingPeriods> periods = new XPCollection<tblAccountingPeriods>(session);
            periods.Criteria = CriteriaOperator.Parse("Accounting_Year = ?", cmbAccountingYear.Text);
            periods.Sorting.Add(new SortProperty("Period", DevExpress.Xpo.DB.SortingDirection.Ascending));

            using (periods)
            {
                periods.Load();

                foreach (tblAccountingPeriods period in periods)
                {
                    DataRow nRow = dtYearAccountingPeriods.NewRow();
                    nRow["Period"] = period.Period;
                    nRow["From"] = period.Period_Start;
                    nRow["To"] = period.Period_End;
                    // For period 3 the caption is "3 - " followed by the start and end dates in
                    // the current culture's short date format, joined by " to ".
                    nRow["Caption"] = period.Period.ToString() + " - " +  period.Period_Start.ToShortDateString() + " to " + period.Period_End.ToShortDateString();
                    dtYearAccountingPeriods.Rows.Add(nRow);
                }
            }  

            // Period is the value that Load and rbSpecificPeriod_CheckedChanged match against when
            // they pick a period by its number.
            cmbPeriod.DataSource = dtYearAccountingPeriods;
            cmbPeriod.ValueMember = "Period";
            cmbPeriod.DisplayMember = "Caption";

            if (cmbPeriod.Items.Count > 0)
            {
                if (!selectLastPeriod)
                    cmbPeriod.SelectedIndex = 0;
                else
                {
                    // Cleared before the selection so that only the one load after a backward step
                    // is affected.
                    selectLastPeriod = false;
                    cmbPeriod.SelectedIndex = cmbPeriod.Items.Count - 1;
                }
            }
        }

        // Event that is triggered when form loads
        private void frmRecoveryReport_Load(object sender, EventArgs e)
        {
            Common.checkPermissionsExists(Name, Name, "E", "L.4.2 - Reports - Performance - Profitability Per Product (Recovery)");
            if (!Common.getUserPermissionValue(Name, Name))
            {
                MessageBox.Show("Sorry, you do not have the correct permissions to use this form.");
                // Closed once Load has finished: an MDI child closed inside its own Load leaves Mono's MDI window
                // manager without the parent it still reports the form's first location to.
                BeginInvoke(new MethodInvoker(Close));
            }

            // Close is only queued above, so the rest of Load still runs when permission is
            // refused.
            DataGridViewFunctions.loadGridViewLayout(gridView1.Name, Name, gridView1, false, reducedGridLoading);

            // Finds the accounting year with a period containing the current time, which
            // SqlDate.For puts into the SQL text as both bounds; TOP 1 returns one year even if
            // periods overlap.
            object SQL_Current_Period_Result = Session.DefaultSession.ExecuteScalar("SELECT TOP 1 Accounting_Year FROM tblAccountingPeriods WHERE Period_Start <= '" + SqlDate.For(DateTime.Now) + "' AND Period_End >= '" + SqlDate.For(DateTime.Now) + "'");

            if (SQL_Current_Period_Result != null)
            {
                // The text must be set before the call, because loadAccoutingYearPeriods filters
                // periods by cmbAccountingYear.Text.
                cmbAccountingYear.Text = SQL_Current_Period_Result.ToString();
                loadAccoutingYearPeriods();

            }
            else if (cmbAccountingYear.Items.Count > 0)
            {
                // With no period covering today, the newest year is used; with no years at all,
                // nothing is loaded and the period table stays empty.
                cmbAccountingYear.SelectedIndex = 0;
                loadAccoutingYearPeriods();
            }

            // Selects the period whose inclusive From and To dates contain today; if several rows
            // match, the last wins. If none matches, the first period chosen by
            // loadAccoutingYearPeriods stays selected.
            foreach (DataRow row in dtYearAccountingPeriods.Rows)
            {
                if (DateTime.Now.Date >= Convert.ToDateTime(row["From"].ToString()))
                {
                    if (DateTime.Now.Date <= Convert.ToDateTime(row["To"].ToString()))
                    {
                        cmbPeriod.SelectedValue = row["Period"];
                    }
                }
            }
        }

        // Button that moves on to the next period
        private void btnNextPeriod_Click(object sender, EventArgs e)
        {
            // Moves forward within the year; at the year's last period it moves to the next newer
            // year, which has the lower index. At the newest year's last period nothing changes.
            if (cmbPeriod.SelectedIndex < cmbPeriod.Items.Count - 1)
            {
                cmbPeriod.SelectedIndex++;
            }
            else if (cmbAccountingYear.SelectedIndex > 0)
            {
                cmbAccountingYear.SelectedIndex--;
            }
        }
        // Button that moves on to the previous period
        private void btnPrevPeriod_Click(object sender, EventArgs e)
        {
            // Moves back within the year; at the first period it moves to the next older year,
            // which has the higher index. At the oldest year's first period nothing changes.
            if (cmbPeriod.SelectedIndex > 0)
            {
                cmbPeriod.SelectedIndex--;
            }
            else if (cmbAccountingYear.SelectedIndex < cmbAccountingYear.Items.Count - 1)
            {
                // Set before the year changes, so the next loadAccoutingYearPeriods call starts at
                // the older year's final period and stepping back continues without jumping to its
                // first period.
                selectLastPeriod = true;
                cmbAccountingYear.SelectedIndex++;
            }
        }
        // Triggered when rbYearToDateTransactions checkedchanged
        private void rbYearToDateTransactions_CheckedChanged(object sender, EventArgs e)
        {
            // Spans the whole selected year. From is the first period's start date and To is the
            // last period's end day at 23:59:50. For example, an end date at midnight plus one day
            // minus 10 seconds gives 23:59:50 on that same day. If the year has no periods, the
            // pickers keep their values.
            if (rbYearToDateTransactions.Checked)
            {
                dtpFrom.Enabled = false;
                dtpTo.Enabled = false;

                // Unlike the other queries here, this collection gets no Session of its own, so
                // XPO's default session loads it.
                XPCollection<tblAccountingPeriods> periods = new XPCollection<tblAccountingPeriods>
                {
                    Criteria = CriteriaOperator.Parse("Accounting_Year = ?", cmbAccountingYear.Text)
                };
                periods.Sorting.Add(new SortProperty("Period", DevExpress.Xpo.DB.SortingDirection.Ascending));

                using (periods)
                {
                    periods.Load();

                    if (periods.Count > 0)
                    {
                        dtpFrom.Value = periods[0].Period_Start.Date;
                        dtpTo.Value = periods[periods.Count - 1].Period_End.Date.AddDays(1).AddSeconds(-10);
                    }
                }
            }
        }
        // Triggered when rbSpecificPeriod checkedchanged
        private void rbSpecificPeriod_CheckedChanged(object sender, EventArgs e)
        {
            // Copies the chosen period's From and To into the pickers as stored, without the
            // end-of-day shift used for year-to-date; when the option is unchecked, only cmbPeriod
            // is disabled and the pickers keep their values.
            if (rbSpecificPeriod.Checked)
            {
                dtpFrom.Enabled = false;
                dtpTo.Enabled = false;
                cmbPeriod.Enabled = true;
                foreach (DataRow row in dtYearAccountingPeriods.Rows)
                {
                    if (row["Period"] == cmbPeriod.SelectedValue)
                    {
                        dtpFrom.Value = Convert.ToDateTime(row["From"].ToString());
                        dtpTo.Value = Convert.ToDateTime(row["To"].ToString());
                    }
                }
            }
            else
            {
                cmbPeriod.Enabled = false;
            }
        }
        // Triggered when rbDateRange checkedchanged
        private void rbDateRange_CheckedChanged(object sender, EventArgs e)
        {
            // The year-to-date and specific-period handlers disable the pickers again when their
            // own option is checked, so this is the only path that unlocks them.
            if (rbDateRange.Checked)
            {
                dtpFrom.Enabled = true;
                dtpTo.Enabled = true;
            }
        }
    }
}
