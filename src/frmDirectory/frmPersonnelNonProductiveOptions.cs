/*
 * For one personnel record, lists the production orders with PRO_ID below 200 in a grid with two
 * checkboxes per row, and writes each checkbox click straight to
 * tblPersonnelNoneProductiveOptions. On load, the query result gets two boolean columns, which
 * loadStates fills from per-row COUNT queries before the table is bound to the grid. Ticking Show
 * saves a new link row through the XPO object and unticking deletes the link rows for that
 * personnel and PRO_ID. The NPIRMI box only updates rows that already exist for that pair.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using Database_Objects;
using NORNEREN.CommonCode;


namespace NORNEREN.frmDirectory
{
    public partial class frmPersonnelNonProductiveOptions : Form
    {
        private int personnel_id;
        private DataTable dtNonProductives = new DataTable();

        public frmPersonnelNonProductiveOptions(int Personnel_ID)
        {
            InitializeComponent();
            personnel_id = Personnel_ID;
        }

        private void frmPersonnelNonProductiveOptions_Load(object sender, EventArgs e)
        {
            loadNonProductives();
        }

        private void loadNonProductives()
        {
            dtNonProductives = new DataTable();
            Common.fillDataTable(dtNonProductives, "SELECT PRO_ID, Non_Productive_Description FROM tblProductionOrderHeaders WHERE PRO_ID < 200 order by pro_id asc");
            // These columns start as DBNull after the fill; loadStates only ever sets true, so
            // rows without a link stay DBNull and show unticked.
            dtNonProductives.Columns.Add("Show", typeof(bool));
            dtNonProductives.Columns.Add("Non_Productive_Input_Requires_More_Info", typeof(bool));

            // States are filled before binding so the grid shows them on first display.
            loadStates();

            dgvPermissions.DataSource = dtNonProductives;
        }

        private void loadStates()
        {
            /*Shows the present state of the setting per row*/
            try
            {
                foreach (DataRow rwNonProductives in dtNonProductives.Rows)
                {
                    // The scalar is cast to int; for example, one link row for personnel 5 and
                    // PRO_ID 12 gives 1, so Show is ticked.
                    object linkCount = Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblPersonnelNoneProductiveOptions WHERE Personnel_ID = " + personnel_id.ToString() + " AND PRO_ID = " + Convert.ToInt32(rwNonProductives["PRO_ID"]).ToString());
                    if (linkCount != null && (int)linkCount > 0)
                    {
                        rwNonProductives["Show"] = true;
                    }

                    // Counts only link rows whose flag is 1, so a link with the flag at 0 leaves
                    // the box unticked.
                    object moreInfoLinkCount = Session.DefaultSession.ExecuteScalar("SELECT COUNT(*) FROM tblPersonnelNoneProductiveOptions WHERE Non_Productive_Input_Requires_More_Info = 1 AND Personnel_ID = " + personnel_id.ToString() + " AND PRO_ID = " + Convert.ToInt32(rwNonProductives["PRO_ID"]).ToString());
                    if (moreInfoLinkCount != null && (int)moreInfoLinkCount > 0)
                    {
                        rwNonProductives["Non_Productive_Input_Requires_More_Info"] = true;
                    }
                }
            }
            catch { }
        }

        private void dgvPermissions_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == dgvPermissions.Columns[Show.Name].Index)
            {
                // Commits the pending checkbox edit so the cell Value read below is the state
                // after the click, not before it.
                dgvPermissions.EndEdit();
                if (dgvPermissions.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "True")
                {
                    // The row's current NPIRMI tick is carried into the new link row, so a flag
                    // ticked before Show is kept.
                    var tblPNPO = new tblPersonnelNoneProductiveOptions
                    {
                        Personnel_ID = personnel_id,
                        PRO_ID = Convert.ToInt32(dgvPermissions.Rows[e.RowIndex].Cells["PRO_ID"].Value),
                        Non_Productive_Input_Requires_More_Info = dgvPermissions.Rows[e.RowIndex].Cells[Non_Productive_Input_Requires_More_Info.Name].Value.ToString() == "True" ? true : false,
                    }; tblPNPO.Save();
                    return;
                }

                if (dgvPermissions.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() != "True")
                {
                    // Deleting the link rows also removes their stored flag, but the NPIRMI cell
                    // in the grid keeps its tick.
                    Session.DefaultSession.ExecuteNonQuery("DELETE FROM tblPersonnelNoneProductiveOptions WHERE Personnel_ID = " + personnel_id.ToString() + " AND PRO_ID = " + Convert.ToInt32(dgvPermissions.Rows[e.RowIndex].Cells["PRO_ID"].Value).ToString());
                }
                return;
            }
            else if (e.ColumnIndex == dgvPermissions.Columns[Non_Productive_Input_Requires_More_Info.Name].Index)
            {
                dgvPermissions.EndEdit();
                if (dgvPermissions.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "True")
                {
                    // If Show was never ticked for this row, no link row matches and the update
                    // changes nothing.
                    Session.DefaultSession.ExecuteNonQuery("UPDATE tblPersonnelNoneProductiveOptions SET Non_Productive_Input_Requires_More_Info = 1 WHERE Personnel_ID = " + personnel_id.ToString() + " AND PRO_ID = " + Convert.ToInt32(dgvPermissions.Rows[e.RowIndex].Cells["PRO_ID"].Value).ToString());
                    return;
                }

                if (dgvPermissions.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() != "True")
                {
                    Session.DefaultSession.ExecuteNonQuery("UPDATE tblPersonnelNoneProductiveOptions SET Non_Productive_Input_Requires_More_Info = 0 WHERE Personnel_ID = " + personnel_id.ToString() + " AND PRO_ID = " + Convert.ToInt32(dgvPermissions.Rows[e.RowIndex].Cells["PRO_ID"].Value).ToString());
                }
                return;
            }
        }
    }
}
