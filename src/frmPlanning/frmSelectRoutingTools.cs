/*
 * Loads the tblTools_PRORoutings rows of one routing into an editable grid and writes them back
 * when the window closes. Because column objects exist only after binding, ShowColumns runs on
 * DataBindingComplete and decides which columns are shown. The subclass overrides it to show the
 * program number as well. Saving replaces everything: all stored rows for the routing are deleted,
 * and each row still in the table is inserted again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN
{
    /// <summary>
    /// The tools of one routing operation (tblTools_PRORoutings rows of the routing line): add, change
    /// or remove them; closing the window saves the list.
    /// </summary>
    public class frmSelectRoutingTools : Form
    {
        /// <summary>
        /// The routing id scopes both the load query and the delete and insert statements on close.
        /// </summary>
        protected readonly int routingId;
        protected readonly DataTable dtTools = new DataTable();
        public DataGridView dgvTools;

        public frmSelectRoutingTools(int routingId)
        {
            this.routingId = routingId;
            InitializeComponent();
            this.Text = "Tools - Routing " + routingId;
            Common.fillDataTable(dtTools, "SELECT ID, Tool_No, Prog_No FROM tblTools_PRORoutings WHERE Routing_ID = @routingId ORDER BY ID",
                new SqlParameter("@routingId", routingId));
            dgvTools.DataSource = dtTools;
            // ShowColumns is virtual, so frmSelectPrograms reuses the same load and save and
            // changes only which columns can be seen.
            dgvTools.DataBindingComplete += (sender, e) => ShowColumns();
        }

        // The columns this window edits; the rest are hidden.
        protected virtual void ShowColumns()
        {
            dgvTools.Columns["ID"].Visible = false;
            dgvTools.Columns["Prog_No"].Visible = false;
            dgvTools.Columns["Tool_No"].HeaderText = "Tool No.";
        }

        private void InitializeComponent()
        {
            this.dgvTools = new NORNEREN.Common_Code.BoundDataGridView();
            this.dgvTools.Dock = DockStyle.Fill;
            this.dgvTools.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvTools.Name = "dgvTools";
            this.ClientSize = new Size(320, 240);
            this.Controls.Add(this.dgvTools);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmSelectRoutingTools";
            this.FormClosing += new FormClosingEventHandler(this.frmSelectRoutingTools_FormClosing);
        }

        private void frmSelectRoutingTools_FormClosing(object sender, FormClosingEventArgs e)
        {
            // EndEdit commits a cell that is still being edited into dtTools; without it, that
            // last edit would be missed by the save below.
            dgvTools.EndEdit();
            // The delete comes before the loop, so the final stored set is exactly the rows
            // inserted below.
            Common.executeNonQuery("DELETE FROM tblTools_PRORoutings WHERE Routing_ID = @routingId", new SqlParameter("@routingId", routingId));
            foreach (DataRow row in dtTools.Rows)
            {
                // Deleted rows are skipped because their fields cannot be read. A row where both
                // values are blank after trimming is dropped, and DBNull counts as blank because
                // its ToString is empty; for example "T1" with an empty program is kept.
                if (row.RowState == DataRowState.Deleted || (row["Tool_No"].ToString().Trim() == "" && row["Prog_No"].ToString().Trim() == ""))
                {
                    continue;
                }
                Common.executeNonQuery("INSERT INTO tblTools_PRORoutings (Routing_ID, Tool_No, Prog_No) VALUES (@routingId, @toolNo, @progNo)",
                    new SqlParameter("@routingId", routingId),
                    new SqlParameter("@toolNo", row["Tool_No"].ToString().Trim()),
                    new SqlParameter("@progNo", row["Prog_No"].ToString().Trim()));
            }
        }
    }

    /// <summary>
    /// The machine programs of one routing operation: the program number of each of its tools
    /// (tblTools_PRORoutings); closing the window saves them.
    /// </summary>
    public class frmSelectPrograms : frmSelectRoutingTools
    {
        /// <summary>
        /// Only the title and the name change here; loading and the save on close come from the
        /// base class.
        /// </summary>
        public frmSelectPrograms(int routingId) : base(routingId)
        {
            this.Text = "Programs - Routing " + routingId;
            this.Name = "frmSelectPrograms";
        }

        /// <summary>
        /// Leaving Prog_No visible lets both the tool number and the program number be edited and
        /// saved.
        /// </summary>
        protected override void ShowColumns()
        {
            dgvTools.Columns["ID"].Visible = false;
            dgvTools.Columns["Tool_No"].HeaderText = "Tool No.";
            dgvTools.Columns["Prog_No"].HeaderText = "Program No.";
        }
    }
}
