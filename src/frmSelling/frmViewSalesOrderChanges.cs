using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.frmSelling
{
    /// <summary>
    /// The change history (tblSalesOrderChanges) of one sales order line.
    /// </summary>
    public class frmViewSalesOrderChanges : Form
    {
        private readonly DataGridView dgvChanges = new DataGridView();

        public frmViewSalesOrderChanges(int sodID)
        {
            this.Text = "Sales Order Line Change History";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(700, 300);
            dgvChanges.Name = "dgvChanges";
            dgvChanges.Dock = DockStyle.Fill;
            dgvChanges.ReadOnly = true;
            dgvChanges.AllowUserToAddRows = false;
            dgvChanges.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.Controls.Add(dgvChanges);

            DataTable changes = new DataTable();
            Common.fillDataTable(changes, "SELECT Date_Changed, Old_Qty, New_Qty, Old_Price, New_Price, Cancelled FROM tblSalesOrderChanges WHERE SOD_ID = @SOD ORDER BY OID",
                new SqlParameter("@SOD", sodID));
            dgvChanges.DataSource = changes;
        }
    }
}
