/*
 * Edits the prepayment record of one purchase order line. loadRecord runs on Load and fills the
 * fields from the record, or, when none exists, takes the analysis code from the line itself. Save
 * requires an analysis code, then inserts a new record or updates the loaded one depending on
 * prePaymentID, and closes the form.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmPurchasing
{
    /// <summary>
    /// The prepayment details of a purchase order line coded to the prepayment nominal
    /// (tblPurchaseOrderPrePayments): the month the cost starts, over how many months it is released and
    /// the analysis code (category PP) it goes to. txtAnalysisCode holds the chosen code for the caller.
    /// </summary>
    public partial class frmPrePaymentDetails : Form
    {
        private readonly int POD_ID;
        /// <summary>
        /// 0 until loadRecord finds a record; btnSave_Click inserts while it is 0 and otherwise
        /// updates the record with this ID.
        /// </summary>
        private int prePaymentID = 0;

        public frmPrePaymentDetails(int POD_ID)
        {
            InitializeComponent();
            this.POD_ID = POD_ID;
            // Loading waits for the form's Load event, after the constructor has stored POD_ID.
            this.Load += delegate { loadRecord(); };
        }

        private void loadRecord()
        {
            DataTable record = new DataTable();
            Common.fillDataTable(record, "SELECT ID, Start_Date, No_Of_Months, Analysis_Code FROM tblPurchaseOrderPrePayments WHERE POD_ID = @POD ORDER BY ID",
                new SqlParameter("@POD", POD_ID));
            // When several records exist for the line, the one with the lowest ID is shown and
            // later updated.
            if (record.Rows.Count > 0)
            {
                DataRow row = record.Rows[0];
                prePaymentID = Convert.ToInt32(row["ID"]);
                if (row["Start_Date"] != DBNull.Value)
                {
                    dtpStartDate.Value = Convert.ToDateTime(row["Start_Date"]);
                }
                // The picker accepts 1 to 120, so a missing value becomes 1 and a stored 0 or
                // negative count is raised to 1, e.g. 0 gives 1 instead of an out-of-range value.
                nudMonths.Value = row["No_Of_Months"] == DBNull.Value ? 1 : Math.Max(1, Convert.ToInt32(row["No_Of_Months"]));
                txtAnalysisCode.Text = row["Analysis_Code"].ToString();
            }
            else
            {
                // No record yet: the start date keeps the picker's initial value, months keep 12,
                // and the code defaults to the line's own Analysis_Code, blank when it has none.
                object code = Common.executeScalar("SELECT Analysis_Code FROM tblPurchaseOrderDetails WHERE Detail_ID = @POD", new SqlParameter("@POD", POD_ID));
                txtAnalysisCode.Text = code == null || code == DBNull.Value ? "" : code.ToString();
            }
        }

        private void btnLookupAnalysisCode_Click(object sender, EventArgs e)
        {
            frmAnalysisCodes codes = new frmAnalysisCodes("");
            // Only codes of category PP are offered; an empty nominalID means nothing was chosen,
            // and the current code is kept.
            codes.xpoFilterString = "Category='PP'";
            codes.ShowDialog();
            if (codes.nominalID != "")
            {
                txtAnalysisCode.Text = codes.nominalID;
            }
            codes.Dispose();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (txtAnalysisCode.Text.Trim() == "")
            {
                MessageBox.Show("Please select an Analysis Code for the prepayment.");
                return;
            }
            // Start keeps only the date part; both statements share this array, and each uses the
            // names it needs.
            SqlParameter[] values = {
                new SqlParameter("@POD", POD_ID), new SqlParameter("@Start", dtpStartDate.Value.Date),
                new SqlParameter("@Months", (int)nudMonths.Value), new SqlParameter("@Code", txtAnalysisCode.Text.Trim()),
                new SqlParameter("@ID", prePaymentID) };
            if (prePaymentID == 0)
            {
                Common.executeNonQuery("INSERT INTO tblPurchaseOrderPrePayments (POD_ID, Start_Date, No_Of_Months, Analysis_Code) VALUES (@POD, @Start, @Months, @Code)", values);
            }
            else
            {
                Common.executeNonQuery("UPDATE tblPurchaseOrderPrePayments SET Start_Date = @Start, No_Of_Months = @Months, Analysis_Code = @Code WHERE ID = @ID", values);
            }
            Close();
        }

        private void InitializeComponent()
        {
            this.lblStartDate = new System.Windows.Forms.Label();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.lblMonths = new System.Windows.Forms.Label();
            this.nudMonths = new System.Windows.Forms.NumericUpDown();
            this.lblAnalysisCode = new System.Windows.Forms.Label();
            this.txtAnalysisCode = new System.Windows.Forms.TextBox();
            this.btnLookupAnalysisCode = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudMonths)).BeginInit();
            this.SuspendLayout();
            this.lblStartDate.Location = new System.Drawing.Point(10, 14);
            this.lblStartDate.Size = new System.Drawing.Size(110, 23);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Text = "Start Date";
            this.dtpStartDate.Location = new System.Drawing.Point(125, 12);
            this.dtpStartDate.Size = new System.Drawing.Size(120, 23);
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStartDate.Name = "dtpStartDate";
            this.lblMonths.Location = new System.Drawing.Point(10, 44);
            this.lblMonths.Size = new System.Drawing.Size(110, 23);
            this.lblMonths.Name = "lblMonths";
            this.lblMonths.Text = "No. of Months";
            this.nudMonths.Location = new System.Drawing.Point(125, 42);
            this.nudMonths.Size = new System.Drawing.Size(70, 23);
            this.nudMonths.Minimum = 1;
            this.nudMonths.Maximum = 120;
            this.nudMonths.Value = 12;
            this.nudMonths.Name = "nudMonths";
            this.lblAnalysisCode.Location = new System.Drawing.Point(10, 74);
            this.lblAnalysisCode.Size = new System.Drawing.Size(110, 23);
            this.lblAnalysisCode.Name = "lblAnalysisCode";
            this.lblAnalysisCode.Text = "Analysis Code";
            this.txtAnalysisCode.Location = new System.Drawing.Point(125, 72);
            this.txtAnalysisCode.Size = new System.Drawing.Size(120, 23);
            this.txtAnalysisCode.Name = "txtAnalysisCode";
            this.btnLookupAnalysisCode.Location = new System.Drawing.Point(250, 71);
            this.btnLookupAnalysisCode.Size = new System.Drawing.Size(30, 25);
            this.btnLookupAnalysisCode.Name = "btnLookupAnalysisCode";
            this.btnLookupAnalysisCode.Text = "...";
            this.btnLookupAnalysisCode.Click += new System.EventHandler(this.btnLookupAnalysisCode_Click);
            this.btnSave.Location = new System.Drawing.Point(170, 110);
            this.btnSave.Size = new System.Drawing.Size(110, 28);
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.ClientSize = new System.Drawing.Size(300, 150);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblStartDate, this.dtpStartDate, this.lblMonths, this.nudMonths, this.lblAnalysisCode, this.txtAnalysisCode, this.btnLookupAnalysisCode, this.btnSave });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmPrePaymentDetails";
            this.Text = "Prepayment Details";
            ((System.ComponentModel.ISupportInitialize)(this.nudMonths)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.DateTimePicker dtpStartDate;
        private System.Windows.Forms.Label lblMonths;
        private System.Windows.Forms.NumericUpDown nudMonths;
        private System.Windows.Forms.Label lblAnalysisCode;
        public System.Windows.Forms.TextBox txtAnalysisCode;
        private System.Windows.Forms.Button btnLookupAnalysisCode;
        private System.Windows.Forms.Button btnSave;
    }
}
