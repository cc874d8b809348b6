using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Database_Objects;
using NORNEREN.Common_Code;

namespace NORNEREN
{
    public partial class frmAnalysisCodes : Form
    {

        /// <summary>
        /// Set when a row is picked, so a caller reading it after the form closes gets an empty
        /// string if the user closed without choosing.
        /// </summary>
        public string nominalID = "";
        public string description = "";
        /// <summary>
        /// XPO criteria text applied before loading; an empty string with no type filter loads every
        /// analysis code.
        /// </summary>
        public string xpoFilterString = "";
        string typeFilter = "";
        int enterRowIndex = -1;

        public frmAnalysisCodes(string TypeFilter = "")
        {
            InitializeComponent();
            dgvNominalAccounts.AutoGenerateColumns = false;
            typeFilter = TypeFilter;
            dgvNominalAccounts.KeyDown += dgvNominalAccounts_KeyDown;
        }

        private void dgvNominalAccounts_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                enterRowIndex = dgvNominalAccounts.CurrentCell != null ? dgvNominalAccounts.CurrentCell.RowIndex : -1;
            }
        }

        private void frmNominalAccounts_Load(object sender, EventArgs e)
        {
            var ses = new Session();
            ses.ConnectionString = XpoDefault.ConnectionString;
            XPCollection<tblAnalysisCodes> xpCollection = new XPCollection<tblAnalysisCodes>(ses);

            xpCollection.CriteriaString = xpoFilterString;
            // A type filter keeps only the codes of that Category, on top of any criteria text.
            if (!string.IsNullOrEmpty(typeFilter))
            {
                xpCollection.Criteria = CriteriaOperator.Parse((string.IsNullOrEmpty(xpoFilterString) ? "" : "(" + xpoFilterString + ") AND ") + "Category = ?", typeFilter);
            }
            xpCollection.Load();
            dgvNominalAccounts.DataSource = xpCollection;

            Boolean initSort = false;
            int i = 0;
            // Sorts ascending by the first visible column only, and stops there; a grid with no
            // visible columns stays unsorted.
            while (!initSort && i < dgvNominalAccounts.Columns.Count)
            {
                if (dgvNominalAccounts.Columns[i].Visible)
                {
                    initSort = true;
                    dgvNominalAccounts.Sort(dgvNominalAccounts.Columns[i], ListSortDirection.Ascending);
                }
                i++;
            }
        }

        private void dgvNominalAccounts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Throws if the click lands on a header row (index -1) or the code is null; the
                // empty catch then leaves the form open with nothing chosen.
                nominalID = dgvNominalAccounts.Rows[e.RowIndex].Cells["Analysis_Code"].Value.ToString();
                if (dgvNominalAccounts.Rows[e.RowIndex].Cells["acDescription"].Value != null)
                {
                    description = dgvNominalAccounts.Rows[e.RowIndex].Cells["acDescription"].Value.ToString();
                }
                Close();
            }
            catch { }
        }

        private void dgvNominalAccounts_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The row is recorded on KeyDown because by KeyUp the Enter key may already have moved the
                // current cell down a row, so this points back at the row the user was on.
                if (enterRowIndex >= 0)
                {
                    dgvNominalAccounts_CellDoubleClick(null, new DataGridViewCellEventArgs(0, enterRowIndex));
                }
                enterRowIndex = -1;
            }
            else
            {
                Common_Code.DataGridViewFunctions.dgv_KeyUp_TextSearch(dgvNominalAccounts, e);
            }
        }
    }
}
