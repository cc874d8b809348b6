/*
 * Builds a per-company recovery summary from the table handed to the constructor. On load, input
 * rows are grouped by Company_Name, their numeric columns are summed, and a recovery percentage is
 * derived for each company and for all companies together. The summary table is bound to the grid,
 * and the grand totals go into read-only textboxes under it. On every grid repaint, each total
 * textbox is passed with its matching grid column to a shared helper. The constructor stores the
 * input table, which Load then reads.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NORNEREN.Common_Code;
using DevExpress.Utils;

namespace NORNEREN.frmReporting
{
    public partial class frmRecoveryPerCustomer : Form
    {
        private DataTable dtRecordsIn;
        private DataTable dtRecordsOut;
        public frmRecoveryPerCustomer(DataTable dtRecords_In)
        {
            InitializeComponent();
            dtRecordsIn = dtRecords_In;
        }

        private void frmRecoveryPerCustomer_Load(object sender, EventArgs e)
        {
            loadRecordsFromDT();
        }
        private void loadRecordsFromDT()
        {
            // Clone copies the columns but no rows, so the output keeps the input schema plus
            // PRO_IDS, which the grid's first ID column binds to. The input must not already
            // contain a PRO_IDS column, or Add throws.
            dtRecordsOut = dtRecordsIn.Clone();
            dtRecordsOut.Columns.Add("PRO_IDS", typeof(string));
            double dblEstSum=0, dblActSum=0, dblSalesSum=0, dblBomSum=0, dblSCPSum=0, dblSCMSum=0, dblXsSum=0, dblTotalLaborSum = 0;
            foreach (DataRow drR in dtRecordsIn.Rows)
            {
                string strPRO_IDS = "";
                double dblEst, dblAct, dblQty, dblSales, dblXs, dblBOM, dblSCP, dblSCM, dblActProdCost;
                dblEst = dblAct = dblQty = dblSales = dblXs = dblBOM = dblSCP = dblSCM = dblActProdCost = 0;
                // The output table also records which companies are done: only a company's first
                // input row does the work, and its later rows find the output row and are skipped.
                // Single quotes are doubled for the Select filter, so O'Neil becomes 'O''Neil'.
                if (dtRecordsOut.Select("Company_Name = '" + drR["Company_Name"].ToString().Replace("'", "''") + "'").Length == 0)
                {
                    DataRow[] drdrNs = dtRecordsIn.Select("Company_Name = '" + drR["Company_Name"].ToString().Replace("'", "''") + "'");
                    foreach (DataRow drdr in drdrNs)
                    {
                        // Each ID is followed by " / ", so IDs A, B and C give "A / B / C / ".
                        strPRO_IDS = strPRO_IDS + drdr["PRO_ID"]?.ToString() + " / ";
                        // DBNull cells are skipped, so an empty value adds nothing to a sum.
                        dblEst = drdr["Est_Hrs"] != DBNull.Value ? dblEst + Convert.ToDouble(drdr["Est_Hrs"]) : dblEst;
                        dblAct = drdr["Act_Hrs"] != DBNull.Value ? dblAct + Convert.ToDouble(drdr["Act_Hrs"]) : dblAct;
                        dblActProdCost = drdr["Act_Cost"] != DBNull.Value ? dblActProdCost + Convert.ToDouble(drdr["Act_Cost"]) : dblActProdCost;
                        dblQty = drdr["Man_Qty"] != DBNull.Value ? dblQty + Convert.ToDouble(drdr["Man_Qty"]) : dblQty;
                        dblSales = drdr["Sales"] != DBNull.Value ? dblSales + Convert.ToDouble(drdr["Sales"]) : dblSales;
                        dblXs = drdr["XS"] != DBNull.Value ? dblXs + Convert.ToDouble(drdr["XS"]) : dblXs;
                        dblBOM = drdr["BOM"] != DBNull.Value ? dblBOM + Convert.ToDouble(drdr["BOM"]) : dblBOM;
                        dblSCP = drdr["SCP"] != DBNull.Value ? dblSCP + Convert.ToDouble(drdr["SCP"]) : dblSCP;
                        dblSCM = drdr["SCM"] != DBNull.Value ? dblSCM + Convert.ToDouble(drdr["SCM"]) : dblSCM;
                        
                    }
                    double dblRecPer = dblSales - dblBOM - dblXs - dblSCP - dblSCM;
                    // Recovery is sales less BOM, XS, SCP and SCM, divided by labour cost, minus
                    // one, times 100. For example, sales 1000, materials 400 and labour 500 give
                    // 600 / 500 = 1.2, which is 20%.
                    dblRecPer = (dblRecPer / dblActProdCost - 1) * 100;
                    DataRow drRow = dtRecordsOut.NewRow();
                    drRow["Company_Name"] = drR["Company_Name"];
                    drRow["PRO_IDS"] = strPRO_IDS;
                    drRow["Est_Hrs"] = dblEst;
                    drRow["Act_Hrs"] = dblAct;
                    drRow["Act_Cost"] = dblActProdCost;
                    drRow["Man_Qty"] = dblQty;
                    drRow["Sales"] = dblSales;
                    drRow["XS"] = dblXs;
                    drRow["BOM"] = dblBOM;
                    drRow["SCP"] = dblSCP;
                    drRow["SCM"] = dblSCM;
                    // With zero labour cost and a non-zero margin, the division gives infinity,
                    // which is stored as 0.
                    drRow["Rec_Percent"] = double.IsInfinity(dblRecPer)? 0 : dblRecPer;
                    dtRecordsOut.Rows.Add(drRow);
                    
                    // Grand totals grow once per company, so each input row counts once.
                    dblEstSum += dblEst;
                    dblActSum += dblAct;
                    dblTotalLaborSum += dblActProdCost;
                    dblSalesSum += dblSales;
                    dblXsSum += dblXs;
                    dblBomSum += dblBOM;
                    dblSCPSum += dblSCP;
                    dblSCMSum += dblSCM;
                }
            }
            txtEstLabourTotal.Text=dblEstSum.ToString("N2");
            txtActLabourTotal.Text=dblActSum.ToString("N2");
            txtTotalLabour.Text=dblTotalLaborSum.ToString("N2");
            txtTotalBOM.Text=dblBomSum.ToString("N2");
            txtTotalXS.Text=dblXsSum.ToString("N2");
            txtTotalSCM.Text=dblSCMSum.ToString("N2");
            txtTotalSCP.Text=dblSCPSum.ToString("N2");
            txtRecSales.Text=dblSalesSum.ToString("N2");
            // Overall recovery uses the same formula on the grand totals, not an average of the
            // per-company percentages.
            double dblPercent = dblSalesSum - dblBomSum - dblXsSum - dblSCPSum - dblSCMSum;
            dblPercent = (dblPercent / dblTotalLaborSum - 1) * 100;
            txtRecovery.Text= dblPercent.ToString("N0")+"%";
            // Binding happens only after every summary row has been added.
            gridControl1.DataSource = dtRecordsOut;


        }

        private void gridControl1_Paint(object sender, PaintEventArgs e)
        {
            // Paint fires on every redraw, so the column and textbox pairings are applied again
            // each time, for example after columns are resized or scrolled.
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, Est_Labour_Hrs, txtEstLabourTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, Act_Labour_Hrs, txtActLabourTotal);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, Total_Labour_Cost, txtTotalLabour);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, BOM, txtTotalBOM);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, XS, txtTotalXS);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, SCP, txtTotalSCP);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, SCM, txtTotalSCM);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, Rec_Percent, txtRecovery);
            DataGridViewFunctions.setTotalTextboxVisabilityAttributesGridControl(gridView1, Sales, txtRecSales);
        }
    }
}
