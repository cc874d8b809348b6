/*
 * A dialog where the user types batch quantities, one a row. Each cell is checked as editing ends.
 * OK drops blank rows, sets okClicked and closes. Cancel closes with okClicked false, and closing
 * by the window frame leaves its initial false. The caller reads the rows of dgvQtys afterwards.
 */
using System;
using System.Windows.Forms;

namespace NORNEREN
{
    /// <summary>
    /// Enters a list of batch quantities (one a row in dgvQtys, column "Qty"). okClicked tells the
    /// caller that OK, not Cancel, closed it.
    /// </summary>
    public class frmDefineBatchQtysPopup : Form
    {
        public bool okClicked = false;
        public DataGridView dgvQtys;
        private DataGridViewTextBoxColumn Qty;
        private FlowLayoutPanel pnlButtons;
        private Button btnOK;
        private Button btnCancel;

        public frmDefineBatchQtysPopup()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.dgvQtys = new DataGridView();
            this.Qty = new DataGridViewTextBoxColumn();
            this.pnlButtons = new FlowLayoutPanel();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvQtys)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvQtys
            // 
            this.dgvQtys.Columns.AddRange(new DataGridViewColumn[] { this.Qty });
            this.dgvQtys.Dock = DockStyle.Fill;
            this.dgvQtys.Name = "dgvQtys";
            this.dgvQtys.RowHeadersWidth = 20;
            this.dgvQtys.CellValidating += new DataGridViewCellValidatingEventHandler(this.dgvQtys_CellValidating);
            // 
            // Qty
            // 
            this.Qty.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Qty.HeaderText = "Batch Qty";
            this.Qty.Name = "Qty";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(260, 36);
            // 
            // btnOK
            // 
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 26);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // frmDefineBatchQtysPopup
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(260, 300);
            this.Controls.Add(this.dgvQtys);
            this.Controls.Add(this.pnlButtons);
            this.Name = "frmDefineBatchQtysPopup";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Define Batch Qtys";
            ((System.ComponentModel.ISupportInitialize)(this.dgvQtys)).EndInit();
            this.ResumeLayout(false);
        }

        private void dgvQtys_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            double qty;
            string typed = Convert.ToString(e.FormattedValue);
            // Blank is allowed, so a row can be left empty and removed on OK. Any other text must
            // parse as a number above 0: "0", "-2" or "abc" keep the user in the cell.
            if (typed != "" && (!double.TryParse(typed, out qty) || qty <= 0))
            {
                MessageBox.Show("Please enter a quantity greater than 0.");
                e.Cancel = true;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits the cell still being typed, so the loop below sees its value.
            dgvQtys.EndEdit();
            // A row left blank would reach the caller as a null cell; only rows with a quantity count.
            for (int i = dgvQtys.Rows.Count - 1; i >= 0; i--)
            {
                // The loop runs backwards so that RemoveAt does not shift rows still to be
                // checked. The new-row placeholder is skipped because it cannot be removed.
                if (!dgvQtys.Rows[i].IsNewRow && Convert.ToString(dgvQtys.Rows[i].Cells["Qty"].Value) == "")
                {
                    dgvQtys.Rows.RemoveAt(i);
                }
            }
            okClicked = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            okClicked = false;
            this.Close();
        }
    }
}
