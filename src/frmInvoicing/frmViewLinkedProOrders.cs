/*
 * Builds a table of the distinct production orders linked to one invoice line, fills each row from
 * the order's header, and binds it to a read-only grid. All loading happens in the constructor,
 * and LinkedOrders returns the same table.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;

namespace NORNEREN.frmInvoicing
{
    /// <summary>
    /// Lists the production orders linked to one sales-invoice line (tblSalesInvoiceLinkProductionOrder,
    /// written by frmLinkProductionOrderToInvoice), with each order's product and quantities.
    /// </summary>
    public class frmViewLinkedProOrders : Form
    {
        private readonly DataTable dt = new DataTable();
        private DataGridView dgvLinked;
        private Label lblHeading;

        public frmViewLinkedProOrders(int detailID, int SI)
        {
            InitializeComponent();
            lblHeading.Text = "Sales Invoice " + SI.ToString() + ", line detail " + detailID.ToString();
            dt.Columns.Add("PRO_ID", typeof(int));
            dt.Columns.Add("PRO_Date", typeof(DateTime));
            dt.Columns.Add("Product_Code");
            dt.Columns.Add("I/L");
            dt.Columns.Add("Man QTY", typeof(double));
            dt.Columns.Add("QTY Completed", typeof(double));
            Session session = Session.DefaultSession;
            // The filter runs in the query, while Distinct and OrderBy run in memory after ToList.
            // An order linked twice therefore appears once, in ascending ID order.
            foreach (int proId in session.Query<tblSalesInvoiceLinkProductionOrder>()
                .Where(l => l.Detail_ID == detailID && l.SI_ID == SI)
                .Select(l => l.PRO_ID)
                .ToList()
                .Distinct()
                .OrderBy(id => id))
            {
                DataRow dr = dt.NewRow();
                dr["PRO_ID"] = proId;
                tblProductionOrderHeaders pro = session.GetObjectByKey<tblProductionOrderHeaders>(proId);
                // If the order header is not found, the row keeps its ID and leaves the other
                // columns as DBNull, so the link still shows.
                if (pro != null)
                {
                    // Keeps only the date part, dropping any time of day.
                    dr["PRO_Date"] = pro.PRO_Date.Date;
                    dr["Product_Code"] = pro.Product_Code;
                    dr["I/L"] = pro.Issue_Level;
                    dr["Man QTY"] = pro.Man_Qty;
                    dr["QTY Completed"] = pro.Qty_Complete;
                }
                dt.Rows.Add(dr);
            }
            dgvLinked.DataSource = dt;
        }

        internal DataTable LinkedOrders
        {
            get { return dt; }
        }

        private void InitializeComponent()
        {
            this.dgvLinked = new DataGridView();
            this.lblHeading = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLinked)).BeginInit();
            this.SuspendLayout();
            this.lblHeading.Dock = DockStyle.Top;
            this.lblHeading.Height = 24;
            this.lblHeading.Name = "lblHeading";
            this.dgvLinked.Dock = DockStyle.Fill;
            this.dgvLinked.AllowUserToAddRows = false;
            this.dgvLinked.AllowUserToDeleteRows = false;
            this.dgvLinked.ReadOnly = true;
            this.dgvLinked.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvLinked.Name = "dgvLinked";
            this.Controls.Add(this.dgvLinked);
            this.Controls.Add(this.lblHeading);
            this.ClientSize = new System.Drawing.Size(640, 300);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmViewLinkedProOrders";
            this.Text = "Invoicing - Linked Production Orders";
            ((System.ComponentModel.ISupportInitialize)(this.dgvLinked)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
