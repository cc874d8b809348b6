using System;
using System.Data;
using System.Windows.Forms;

namespace NORNEREN.frmReporting
{
    /// <summary>
    /// The detail rows behind one BOM, SCP or SCM cell of the recovery report: each routing
    /// stage of the production order with its marked-up and base value and the purchase order
    /// lines it was costed from. The totals are the sums of the rows shown.
    /// </summary>
    public partial class frmRecoveryDrillDown : Form
    {
        public frmRecoveryDrillDown(DataRow[] rows)
        {
            InitializeComponent();
            DataTable dt = new DataTable();
            if (rows.Length > 0)
            {
                dt = rows[0].Table.Clone();
                this.Text = "Recovery Drill Down - PRO " + rows[0]["PRO_ID"].ToString() + " - " + rows[0]["Work_Centre_ID"].ToString();
            }
            double value = 0, baseValue = 0;
            foreach (DataRow row in rows)
            {
                dt.ImportRow(row);
                double d = 0;
                double.TryParse(row["Value"].ToString(), out d);
                value += d;
                d = 0;
                double.TryParse(row["Base_Value"].ToString(), out d);
                baseValue += d;
            }
            dgvDetails.DataSource = dt;
            txtValueTotal.Text = value.ToString("N2");
            txtBaseValueTotal.Text = baseValue.ToString("N2");
        }
    }
}
