/*
 * Lets the user pick one cost centre from a read-only grid showing every tblCostCentres record,
 * loaded through a new XPO session on the default connection string. A double-click on a row, or
 * Enter on a row, copies its code and description into ccCode and description and closes the form.
 * KeyDown and KeyUp share enterRowIndex so that Enter acts on the row it was pressed on. Other
 * released keys go to the shared grid text search.
 */
using NORNEREN.Common_Code;
using DevExpress.Xpo;
using System;
using System.Windows.Forms;

namespace NORNEREN
{
    public partial class frmCostCentres : Form
    {
        /// <summary>
        /// The caller reads these after the form closes. Both stay empty if no row is picked, and
        /// description also stays empty when the row's description cell is null.
        /// </summary>
        public String ccCode = "";
        public String description = "";
        int enterRowIndex = -1;

        public frmCostCentres()
        {
            InitializeComponent();
            // Only the two designer columns show, bound through their DataPropertyName. This must
            // be set before Load assigns the DataSource.
            dgvNominalAccounts.AutoGenerateColumns = false;
            dgvNominalAccounts.KeyDown += dgvNominalAccounts_KeyDown;
        }

        private void dgvNominalAccounts_KeyDown(object sender, KeyEventArgs e)
        {
            // The row is noted before Enter moves the current cell down (or not, on the last row).
            if (e.KeyCode == Keys.Return)
            {
                enterRowIndex = dgvNominalAccounts.CurrentCell != null ? dgvNominalAccounts.CurrentCell.RowIndex : -1;
            }
        }

        private void frmNominalAccounts_Load(object sender, EventArgs e)
        {
            DevExpress.Xpo.Session tmpSession = new Session();
            tmpSession.ConnectionString = DevExpress.Xpo.XpoDefault.ConnectionString;
            XPCollection<Database_Objects.tblCostCentres> tmpNom = new XPCollection<Database_Objects.tblCostCentres>(tmpSession);
            tmpNom.Load();
            dgvNominalAccounts.DataSource = tmpNom;
        }

        private void dgvNominalAccounts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            this.ccCode = dgvNominalAccounts.Rows[e.RowIndex].Cells["CC_Code"].Value.ToString();
            if (dgvNominalAccounts.Rows[e.RowIndex].Cells["CC_Description"].Value != null)
            {
                this.description = dgvNominalAccounts.Rows[e.RowIndex].Cells["CC_Description"].Value.ToString();
            }
            this.Close();
        }

        private void dgvNominalAccounts_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (enterRowIndex >= 0)
                {
                    dgvNominalAccounts_CellDoubleClick(null, new DataGridViewCellEventArgs(0, enterRowIndex));
                }
                // Cleared so that a later Enter release with no matching KeyDown in this grid does
                // nothing.
                enterRowIndex = -1;
            }
            else
            {
                NORNEREN.Common_Code.DataGridViewFunctions.dgv_KeyUp_TextSearch(dgvNominalAccounts, e);
            }
        }
    }
}
