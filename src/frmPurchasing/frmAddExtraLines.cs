/*
 * Loads the standard extra lines into one editable table, lets the user tick lines and type new
 * ones, and leaves the result in lines for the caller after the form closes. Add Lines stores the
 * newly typed lines in tblPurchaseOrderExtraLines and tidies every row; Cancel unticks everything.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmPurchasing
{
    /// <summary>
    /// The standard extra lines a purchase order can take (carriage, charges ...), kept in
    /// tblPurchaseOrderExtraLines. The user ticks the ones to add (and may add new standard lines);
    /// lines holds them with Selected, Description, Nominal_ID, Nominal_Description, UOM and NGR.
    /// </summary>
    public partial class frmAddExtraLines : Form
    {
        public DataTable lines = new DataTable();

        public frmAddExtraLines()
        {
            InitializeComponent();
            // Added before the fill so the tick box is the first grid column; the description
            // column is added afterwards and filled row by row from Nominal_ID.
            lines.Columns.Add("Selected", typeof(bool));
            Common.fillDataTable(lines, "SELECT Description, Nominal_ID, UOM, NGR FROM tblPurchaseOrderExtraLines ORDER BY Description");
            lines.Columns.Add("Nominal_Description", typeof(string));
            foreach (DataRow row in lines.Rows)
            {
                row["Selected"] = false;
                bool found;
                row["Nominal_Description"] = Common.getNominalDescription(row["Nominal_ID"].ToString(), out found);
            }
            // Marks the loaded rows unchanged, so in btnAdd_Click only rows typed into the grid
            // afterwards have RowState Added and are inserted.
            lines.AcceptChanges();
            dgvLines.DataSource = lines;
        }

        // New standard lines typed in are kept for next time; then the ticked ones go back to the order.
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited so its value is in lines before the rows are read.
            dgvLines.EndEdit();
            foreach (DataRow row in lines.Rows)
            {
                // Typed rows with an empty description are not stored but stay in lines.
                if (row.RowState == DataRowState.Added && row["Description"].ToString() != "")
                {
                    Common.executeNonQuery("INSERT INTO tblPurchaseOrderExtraLines (Description, Nominal_ID, UOM, NGR) VALUES (@Description, @Nominal, @UOM, @NGR)",
                        new SqlParameter("@Description", row["Description"].ToString()), new SqlParameter("@Nominal", row["Nominal_ID"].ToString()),
                        new SqlParameter("@UOM", row["UOM"].ToString()), new SqlParameter("@NGR", row["NGR"] != DBNull.Value && (bool)row["NGR"]));
                }
                // Blank ticks and NGR values, as new rows have, become false so every row holds a
                // bool in both columns.
                if (row["Selected"] == DBNull.Value)
                {
                    row["Selected"] = false;
                }
                if (row["NGR"] == DBNull.Value)
                {
                    row["NGR"] = false;
                }
                bool found;
                // Recomputed because a new or edited row's Nominal_ID has no matching description
                // yet.
                row["Nominal_Description"] = Common.getNominalDescription(row["Nominal_ID"].ToString(), out found);
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in lines.Rows)
            {
                // Unticking every row tells the caller that nothing is to be added.
                row["Selected"] = false;
            }
            Close();
        }

        /// <summary>
        /// The Nominal_Description column is made read-only once bound, since it is derived from
        /// Nominal_ID and rewritten on Add Lines.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvLines = new NORNEREN.Common_Code.BoundDataGridView();
            this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLines)).BeginInit();
            this.SuspendLayout();
            this.dgvLines.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLines.Name = "dgvLines";
            this.dgvLines.DataBindingComplete += delegate
            {
                if (dgvLines.Columns.Contains("Nominal_Description"))
                {
                    dgvLines.Columns["Nominal_Description"].ReadOnly = true;
                }
            };
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlButtons.Height = 40;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Controls.Add(this.btnAdd);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(110, 28);
            this.btnAdd.Text = "Add Lines";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 28);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.ClientSize = new System.Drawing.Size(700, 360);
            this.Controls.Add(this.dgvLines);
            this.Controls.Add(this.pnlButtons);
            this.Name = "frmAddExtraLines";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Extra Lines";
            ((System.ComponentModel.ISupportInitialize)(this.dgvLines)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvLines;
        private System.Windows.Forms.FlowLayoutPanel pnlButtons;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnCancel;
    }
}
