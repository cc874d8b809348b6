/*
 * Lists work centres so the user can pick one, whose code and description come back in wcCode and
 * description. When the form is built with selection enabled, a checkbox column is shown instead,
 * and double-click and Enter pick nothing. The load on Load reads searchCriteria, so a caller must
 * set it before showing the form.
 */
using System;
using System.Windows.Forms;
using DevExpress.Xpo;
using Database_Objects;
using NORNEREN.Common_Code;

namespace NORNEREN
{
    public partial class frmSearchWorkCentres : Form
    {
        public bool selectionEnabled = false;
        /// <summary>
        /// Public, so code outside the form can read the loaded rows, including their Selected
        /// values.
        /// </summary>
        public XPCollection<tblWorkCentres> ccs;

        public string wcCode = "";
        public string description = "";
        /// <summary>
        /// Empty means no criteria, so every work centre loads.
        /// </summary>
        public string searchCriteria = "";
        int enterRowIndex = -1;

        public frmSearchWorkCentres(bool enableSelection = false)
        {
            InitializeComponent();
            dgvNominalAccounts.AutoGenerateColumns = false;
            // Enter moves the current cell down after KeyDown (except on the last row), so the chosen row is noted here.
            dgvNominalAccounts.KeyDown += (s, ke) => { if (ke.KeyCode == Keys.Return) enterRowIndex = dgvNominalAccounts.CurrentCell != null ? dgvNominalAccounts.CurrentCell.RowIndex : -1; };
            selectionEnabled = enableSelection;
            Selected.Visible = enableSelection;
        }

        public void frmNominalAccounts_Load(object sender, EventArgs e)
        {
            // A new Session on the default connection string, separate from XPO's default session.
            var ses = new Session();
            ses.ConnectionString = XpoDefault.ConnectionString;
            ccs = new XPCollection<tblWorkCentres>(ses);
            if (searchCriteria != "")
            {
                ccs.CriteriaString = searchCriteria;
            }
            ccs.Load();
            dgvNominalAccounts.DataSource = ccs;
        }

        private void dgvNominalAccounts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!selectionEnabled && e.RowIndex >= 0)
            {
                wcCode = dgvNominalAccounts.Rows[e.RowIndex].Cells["WC_Code"].Value.ToString();
                // A null description leaves the previous value, which is empty by default.
                if (dgvNominalAccounts.Rows[e.RowIndex].Cells["CC_Description"].Value != null)
                {
                    description = dgvNominalAccounts.Rows[e.RowIndex].Cells["CC_Description"].Value.ToString();
                }
                Close();
            }
        }

        private void dgvNominalAccounts_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The row the user was on is the one noted on KeyDown.
                if (enterRowIndex >= 0)
                {
                    // Reuses the double-click path, so Enter also does nothing in selection mode.
                    dgvNominalAccounts_CellDoubleClick(null, new DataGridViewCellEventArgs(0, enterRowIndex));
                }
                enterRowIndex = -1;
            }
            else
            {
                Common_Code.DataGridViewFunctions.dgv_KeyUp_TextSearch(dgvNominalAccounts, e);
            }
        }

        private void frmSearchWorkCentres_FormClosing(object sender, FormClosingEventArgs e)
        {

        }
    }
}
