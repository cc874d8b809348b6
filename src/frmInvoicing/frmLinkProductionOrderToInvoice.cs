/*
 * Runs a Windows Forms dialog that links production orders to one sales invoice detail line. The
 * constructor loads production order headers dated within the last six months through an XPO
 * session into a DataTable. It binds that table to a grid with a checkbox column in front.
 * Clicking Link saves a link record for each checked row not yet linked to the same invoice and
 * detail, then shades green every row whose PRO_ID is linked to the detail. Typing in the search
 * box filters the table's view by exact PRO_ID and reapplies the shading.
 */
using DevExpress.Xpo;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NORNEREN.frmInvoicing

{
    public class frmLinkProductionOrderToInvoice : Form
    {
        DataTable dt;
        int SI_ID;
        int SID_ID;
        Session session;
        /// <summary>
        /// Midnight six months before the form was built; only orders dated on or after it are
        /// loaded.
        /// </summary>
        DateTime cutoffDate;
        /// <summary>
        /// Makes the placeholder clear only on the first focus, so later focus events leave the
        /// box's text alone.
        /// </summary>
        private bool hasBeenFocused = false;

        private IContainer components;
        private TextBox txtSIDID;
        private TextBox txtSIID;
        private TextBox txtPROID;
        private Label lblSIDID;
        private Label lblSIID;
        private Label lblPROID;
        private DataGridView dgvPRO;
        private Button btnLink;

        public frmLinkProductionOrderToInvoice(int SID, int SI)
        {
            dt = new DataTable();
            session = new Session();

            // Calculate the cutoff date
            DateTime today = DateTime.Now;
            today = today.AddMonths(-6);
            // Dropping the time of day keeps orders from anywhere on the cutoff day itself.
            cutoffDate = today.Date;

            InitializeComponent();

            // InitializeComponent must run first because every control is created there.
            txtPROID.ForeColor = Color.Gray;
            txtPROID.Text = "Search...";
            txtPROID.GotFocus += RemoveInitialPlaceholder;

            SI_ID = SI;
            txtSIID.Text = SI.ToString();

            SID_ID = SID;
            txtSIDID.Text = SID.ToString();

            // These column names must match the cell names read in LinkToDetail and MarkLinkedRows
            // and the PRO_ID used in the row filter.
            dt.Columns.Add("PRO_ID", typeof(int));
            dt.Columns.Add("PRO_Date", typeof(DateTime));
            dt.Columns.Add("Product_Code");
            dt.Columns.Add("I/L");
            dt.Columns.Add("Non Productive Description");
            dt.Columns.Add("Man QTY", typeof(int));
            dt.Columns.Add("QTY Completed", typeof(int));

            // Marking reads the grid's rows, so the table has to be filled and bound first.
            PopulateDataTable(dgvPRO);
            MarkLinkedRows(dgvPRO);
        }

        void RemoveInitialPlaceholder(object sender, EventArgs e)
        {
            if (!hasBeenFocused && txtPROID.Text == "Search...")
            {
                // Clear the placeholder text
                txtPROID.Text = "";
                txtPROID.ForeColor = Color.Black; // Set the text color to black
                hasBeenFocused = true; // Set the flag to true after the first focus
            }
        }


        private void PopulateDataTable(DataGridView targetGrid)
        {
            foreach (var pro in session.Query<Database_Objects.tblProductionOrderHeaders>()
             .Where(pro => pro.PRO_Date >= cutoffDate)
             .OrderByDescending(pro => pro.PRO_Date)
             .ToList())
            {
                DataRow dr = dt.NewRow();
                dr["PRO_ID"] = pro.PRO_ID;
                // The column is typed DateTime, so the formatted string is converted back and only
                // the date part is kept.
                dr["PRO_Date"] = pro.PRO_Date.ToString("yyyy-MM-dd");
                dr["Product_Code"] = pro.Product_Code;
                dr["I/L"] = pro.Issue_Level;
                dr["Non Productive Description"] = pro.Non_Productive_Description;
                dr["Man QTY"] = pro.Man_Qty;
                dr["QTY Completed"] = pro.Qty_Complete;

                dt.Rows.Add(dr);
            }
            // Add select column only if it doesn't already exist
            if (!targetGrid.Columns.Contains("selectColumn"))
            {
                DataGridViewCheckBoxColumn selectColumn = new DataGridViewCheckBoxColumn();
                selectColumn.HeaderText = "Select";
                selectColumn.Name = "selectColumn";
                selectColumn.Width = 50;
                selectColumn.FalseValue = false;
                selectColumn.TrueValue = true;
                targetGrid.Columns.Insert(0, selectColumn);
            }
            // Assign DataSource after adding the column to keep the checkbox column persistent
            targetGrid.DataSource = dt;
        }

        private void btnLink_Click(object sender, EventArgs e)
        {
            LinkToDetail(dgvPRO);
        }

        private void LinkToDetail(DataGridView targetGrid)
        {
            foreach (DataGridViewRow row in targetGrid.Rows)
            {
                bool isSelected = false;
                // A checkbox cell the user never touched holds null and counts as not selected.
                if (row.Cells["selectColumn"].Value != null)
                {
                    isSelected = (bool)row.Cells["selectColumn"].Value;
                }

                // A null PRO_ID, as on the grid's new-row placeholder, converts to 0 here.
                var proId = Convert.ToInt32(row.Cells["PRO_ID"].Value);
                // Check if this mapping already exists
                bool alreadyLinked = session.Query<Database_Objects.tblSalesInvoiceLinkProductionOrder>().Any(x => x.PRO_ID == Convert.ToInt32(row.Cells["PRO_ID"].Value) && x.SI_ID == SI_ID && x.Detail_ID == SID_ID);
                if (isSelected)
                {
                    if (!alreadyLinked)
                    {
                        Database_Objects.tblSalesInvoiceLinkProductionOrder salesInvoiceLink = new Database_Objects.tblSalesInvoiceLinkProductionOrder(session);

                        salesInvoiceLink.PRO_ID = proId;
                        salesInvoiceLink.SI_ID = SI_ID;
                        salesInvoiceLink.Detail_ID = SID_ID;

                        // Saved through the shared session, so the next alreadyLinked check and
                        // MarkLinkedRows query can see this link.
                        salesInvoiceLink.Save();
                    }
                    else
                    {
                        // Shown once per selected row that is already linked, so three such rows
                        // raise three message boxes.
                        MessageBox.Show("Selected PRO IDs already linked.");
                    }

                }
            }
            // Re-shades so rows linked by this click turn green.
            MarkLinkedRows(dgvPRO);
        }

        /// <summary>
        /// Matches links by Detail_ID alone and only ever sets rows to green, never back to the
        /// default colour.
        /// </summary>
        private void MarkLinkedRows(DataGridView targetGrid)
        {
            // Get all linked PRO_IDs for the given SID_ID
            var linkedPROIds = session.Query<Database_Objects.tblSalesInvoiceLinkProductionOrder>()
                                       .Where(link => link.Detail_ID == SID_ID)
                                       .Select(link => link.PRO_ID)
                                       .ToList();

            // Iterate through the rows in the DataGridView and mark them as green if they are linked
            foreach (DataGridViewRow row in targetGrid.Rows)
            {
                // Ensure the row is not a new row placeholder and has a valid PRO_ID
                if (row.Cells["PRO_ID"].Value != null)
                {
                    int proId = Convert.ToInt32(row.Cells["PRO_ID"].Value);
                    if (linkedPROIds.Contains(proId))
                    {
                        // Highlight the row in green if the PRO_ID is linked to the SID_ID
                        row.DefaultCellStyle.BackColor = Color.LightGreen;
                    }
                }
            }

            targetGrid.Refresh(); // Refresh the DataGridView to update the row colors
        }

        private void txtPROID_TextChanged(object sender, EventArgs e)
        {
            // Call FilterDataTable when the user types in the textbox
            FilterDataTable();
        }

        /// <summary>
        /// An empty, whitespace-only or placeholder box shows all rows; anything else filters on an
        /// exact PRO_ID.
        /// </summary>
        private void FilterDataTable()
        {
            // Check if txtFilter is null, empty, or the placeholder text
            if (string.IsNullOrWhiteSpace(txtPROID.Text) || txtPROID.Text == "Search...") 
            {
                // Show all rows by removing the filter
                (dgvPRO.DataSource as DataTable).DefaultView.RowFilter = string.Empty; // Clear the filter to show all rows
            }
            else
            {
                // Apply the filter based on the textbox value (for PRO_ID)
                int targetID;
                // For example "42" gives the filter "PRO_ID = 42", while "12a" fails to parse and
                // "1 = 0" hides every row.
                if (int.TryParse(txtPROID.Text, out targetID))
                {
                    // Check the column name and apply the filter to PRO_ID
                    (dgvPRO.DataSource as DataTable).DefaultView.RowFilter = string.Format("PRO_ID = {0}", targetID);
                }
                else
                {
                    // If the input is not a valid integer, show no rows
                    (dgvPRO.DataSource as DataTable).DefaultView.RowFilter = "1 = 0"; // No match found, show no rows
                }
            }
            // Reapplies the green shading to the rows now shown.
            MarkLinkedRows(dgvPRO);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires txtPROID's TextChanged to the filter and btnLink's Click to linking; the
        /// placeholder text is set before the TextChanged handler is attached.
        /// </summary>
        private void InitializeComponent()
        {
            txtSIDID = new TextBox();
            txtSIID = new TextBox();
            txtPROID = new TextBox();
            lblSIDID = new Label();
            lblSIID = new Label();
            lblPROID = new Label();
            dgvPRO = new DataGridView();
            btnLink = new Button();
            ((ISupportInitialize)dgvPRO).BeginInit();
            this.SuspendLayout();
            // 
            // txtSIDID
            // 
            txtSIDID.Location = new Point(12, 21);
            txtSIDID.Name = "txtSIDID";
            txtSIDID.ReadOnly = true;
            txtSIDID.Size = new Size(143, 20);
            txtSIDID.TabIndex = 0;
            // 
            // txtSIID
            // 
            txtSIID.Location = new Point(161, 21);
            txtSIID.Name = "txtSIID";
            txtSIID.ReadOnly = true;
            txtSIID.Size = new Size(143, 20);
            txtSIID.TabIndex = 1;
            // 
            // txtPROID
            // 
            txtPROID.Location = new Point(310, 21);
            txtPROID.Name = "txtPROID";
            txtPROID.Size = new Size(143, 20);
            txtPROID.TabIndex = 2;
            txtPROID.Text = "Search...";
            txtPROID.TextChanged += new EventHandler(txtPROID_TextChanged);
            // 
            // lblSIDID
            // 
            lblSIDID.AutoSize = true;
            lblSIDID.Location = new Point(12, 5);
            lblSIDID.Name = "lblSIDID";
            lblSIDID.Size = new Size(42, 13);
            lblSIDID.TabIndex = 3;
            lblSIDID.Text = "SID ID:";
            // 
            // lblSIID
            // 
            lblSIID.AutoSize = true;
            lblSIID.Location = new Point(158, 5);
            lblSIID.Name = "lblSIID";
            lblSIID.Size = new Size(34, 13);
            lblSIID.TabIndex = 4;
            lblSIID.Text = "SI ID:";
            // 
            // lblPROID
            // 
            lblPROID.AutoSize = true;
            lblPROID.Location = new Point(307, 5);
            lblPROID.Name = "lblPROID";
            lblPROID.Size = new Size(47, 13);
            lblPROID.TabIndex = 5;
            lblPROID.Text = "PRO ID:";
            // 
            // dgvPRO
            // 
            dgvPRO.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvPRO.Location = new Point(12, 47);
            dgvPRO.Name = "dgvPRO";
            dgvPRO.Size = new Size(776, 391);
            dgvPRO.TabIndex = 6;
            // 
            // btnLink
            // 
            btnLink.Location = new Point(713, 18);
            btnLink.Name = "btnLink";
            btnLink.Size = new Size(75, 23);
            btnLink.TabIndex = 7;
            btnLink.Text = "Link";
            btnLink.UseVisualStyleBackColor = true;
            btnLink.Click += new EventHandler(btnLink_Click);
            // 
            // frmLinkProductionOrderToInvoice
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 450);
            this.Controls.Add(btnLink);
            this.Controls.Add(dgvPRO);
            this.Controls.Add(lblPROID);
            this.Controls.Add(lblSIID);
            this.Controls.Add(lblSIDID);
            this.Controls.Add(txtPROID);
            this.Controls.Add(txtSIID);
            this.Controls.Add(txtSIDID);
            this.Name = "frmLinkProductionOrderToInvoice";
            this.Text = "Invoicing - Link Production Orders to Sales Invoice Detail";
            ((ISupportInitialize)dgvPRO).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
