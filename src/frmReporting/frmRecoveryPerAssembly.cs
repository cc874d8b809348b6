/*
 * Opens the report for one production order and fills it when the form is first shown. The
 * constructor resolves the order header and its sales order line. loadRecords then builds an empty
 * table and walks the order tree through AddOrder, which adds one grid row per order and sums
 * every order's figures into one shared RecoveryObjectV2. The summed figures are written to the
 * text boxes through Show, and the table is bound to the grid last.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.CommonCode;

namespace NORNEREN.frmReporting
{
    /// <summary>
    /// Recovery of one assembly: the production order and every sub-assembly order raised under it
    /// (sub_PRO_ID), each valued by RecoveryObjectV2 for its whole manufacture quantity, one grid row each, and
    /// the totals in the text boxes. The sales value is the sales order line's unit price times the assembly's
    /// manufacture quantity. Screens also use it unseen, reading the totals after loadRecords.
    /// </summary>
    public partial class frmRecoveryPerAssembly : Form
    {
        public tblProductionOrderHeaders pheader;
        public tblSalesOrderDetails soDetail;
        public double sod_allocation_qty;

        public frmRecoveryPerAssembly(int proID, int soDetailID)
        {
            InitializeComponent();
            pheader = Session.DefaultSession.GetObjectByKey<tblProductionOrderHeaders>(proID, true);
            // A soDetailID of 0 falls back to the header's own sales line. A missing line becomes
            // a blank tblSalesOrderDetails, so Unit_Price can be read later without a null check.
            int lineID = soDetailID != 0 ? soDetailID : (pheader == null ? 0 : pheader.SO_Detail_ID);
            soDetail = Session.DefaultSession.GetObjectByKey<tblSalesOrderDetails>(lineID, true) ?? new tblSalesOrderDetails();
            sod_allocation_qty = pheader == null ? 0 : pheader.Man_Qty;
            this.Text = "Recovery Per Assembly - PRO " + proID;
            // Shown is raised only the first time the form is displayed, so the queries run then
            // and not in the constructor.
            this.Shown += delegate { loadRecords(); };
        }

        public void loadRecords()
        {
            var rows = new DataTable();
            foreach (string column in new[] { "PRO_ID", "Level", "Product_Code", "Man_Qty", "BOM", "XS", "SCM", "SCP", "Est_Labour", "Act_Labour", "Recovery_Percent" })
            {
                // Product_Code is the only text column; PRO_ID and Level are stored as doubles
                // too.
                rows.Columns.Add(column, column == "Product_Code" ? typeof(string) : typeof(double));
            }
            // With no header the grid gets the empty columns and the text boxes keep whatever text
            // they already had.
            if (pheader == null)
            {
                gridView1.DataSource = rows;
                return;
            }
            double unitPrice = soDetail.Unit_Price;
            // Sales go only to the top order; AddOrder passes 0 to every sub-assembly.
            double sales = unitPrice * pheader.Man_Qty;
            var total = new RecoveryObjectV2();
            AddOrder(pheader.PRO_ID, pheader.Man_Qty, 0, sales, rows, total);

            // Actual labour is used when it is above zero, otherwise the estimate. For example,
            // actual 0 and estimate 250 gives 250.
            double labour = total.Act_Labour_Value > 0 ? total.Act_Labour_Value : total.Est_Labour_Value;
            Show(txtUnitPrice, unitPrice);
            Show(txtRecSales, sales);
            Show(txtTotalBOM, total.BOM);
            Show(txtBOMBaseTotal, total.BOM_Base);
            Show(txtTotalXS, total.XS);
            Show(txtXSBaseTotal, total.XS_Base);
            Show(txtTotalSCM, total.SCM);
            Show(txtSCMBaseTotal, total.SCM_Base);
            Show(txtTotalSCP, total.SCP);
            Show(txtSCPBaseTotal, total.SCP_Base);
            Show(txtEstLabourTotal, total.Est_Labour_Value);
            Show(txtActLabourTotal, total.Act_Labour_Value);
            Show(txtTotalLabour, labour);
            // Example: sales 1000, bought-in 400 and labour 300 gives (600 / 300 - 1) × 100 = 100.
            Show(txtRecoveryPercent, RecoveryPercent(sales, total.BOM + total.XS + total.SCM + total.SCP, labour));
            gridView1.DataSource = rows;
        }

        /// <summary>(sales less bought-in costs) over labour, less 1, as a percentage; 0 without labour.</summary>
        public static double RecoveryPercent(double sales, double boughtIn, double labour)
        {
            // Zero or negative labour returns 0 instead of dividing by it.
            if (labour <= 0)
            {
                return 0;
            }
            return ((sales - boughtIn) / labour - 1) * 100;
        }

        // Values one order (its whole quantity), adds its row and its figures to the total, then its sub-assemblies.
        private void AddOrder(int proID, double qty, int level, double sales, DataTable rows, RecoveryObjectV2 total)
        {
            var order = new RecoveryObjectV2() { PRO_ID = proID, Qty = qty, Sales_Total = sales, Base_Sales_Total = sales };
            order.calculateRecoveryValueFromPRO_ID(null);
            // Yields "code/issue", with a null issue becoming empty. A missing row gives null,
            // which Convert.ToString turns into an empty string.
            object code = Common.executeScalar("SELECT Product_Code + '/' + ISNULL(Issue_Level, '') FROM tblProductionOrderHeaders WHERE PRO_ID = @PRO", new SqlParameter("@PRO", proID));
            rows.Rows.Add(proID, level, Convert.ToString(code), qty, order.BOM, order.XS, order.SCM, order.SCP, order.Est_Labour_Value, order.Act_Labour_Value, order.Recovery_Percent);
            // Only the component figures are summed; loadRecords derives the total recovery from
            // these sums rather than adding the per-row percentages.
            total.BOM += order.BOM;
            total.BOM_Base += order.BOM_Base;
            total.XS += order.XS;
            total.XS_Base += order.XS_Base;
            total.SCM += order.SCM;
            total.SCM_Base += order.SCM_Base;
            total.SCP += order.SCP;
            total.SCP_Base += order.SCP_Base;
            total.Est_Labour_Value += order.Est_Labour_Value;
            total.Act_Labour_Value += order.Act_Labour_Value;

            DataTable subs = new DataTable();
            // The PRO_ID <> @PRO test stops an order listed as its own parent from recursing into
            // itself. Rows are added depth-first, in PRO_ID order within each level.
            Common.fillDataTable(subs, "SELECT PRO_ID, Man_Qty FROM tblProductionOrderHeaders WHERE sub_PRO_ID = @PRO AND PRO_ID <> @PRO ORDER BY PRO_ID", new SqlParameter("@PRO", proID));
            foreach (DataRow sub in subs.Rows)
            {
                // A null Man_Qty is valued as 0, and each nesting adds one to Level.
                AddOrder(Convert.ToInt32(sub["PRO_ID"]), sub["Man_Qty"] == DBNull.Value ? 0 : Convert.ToDouble(sub["Man_Qty"]), level + 1, 0, rows, total);
            }
        }

        private static void Show(TextBox box, double value)
        {
            // NaN or infinite values display as 0.00, using the current culture's decimal
            // separator.
            box.Text = (double.IsNaN(value) || double.IsInfinity(value) ? 0 : value).ToString("0.00", CultureInfo.CurrentCulture);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
