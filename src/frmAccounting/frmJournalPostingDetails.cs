/*
 * Loads the nominal transaction rows that share one reference into an editable grid through an XPO
 * session, then derives the Debit and Credit display columns from each row's signed Value and
 * totals them in the footer boxes. Cell edits write back into Value or the bound object and save
 * the whole collection through the session kept in a field, then recompute the columns and totals.
 * The footer boxes are moved under their columns on every repaint, and the form refuses to close
 * until the two formatted totals match.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;


namespace NORNEREN.frmAccounting
{
    public partial class frmJournalPostingDetails : Form
    {
        /// <summary>
        /// Filter for the rows shown, and the reference stamped onto rows the user adds.
        /// </summary>
        string reference = "";
        /// <summary>
        /// Kept as text and written unchanged into the date cell of each new row.
        /// </summary>
        string inDate = "";
        /// <summary>
        /// Created in loadRecords and reused by every save in CellEndEdit, so saves go through the
        /// session that loaded the objects.
        /// </summary>
        Session sess;
        /// <summary>
        /// True while loadRecords binds and fills the grid.
        /// </summary>
        bool isLoadeding = true;
        public frmJournalPostingDetails(string Reference, string Date)
        {
            InitializeComponent();
            reference = Reference;
            this.inDate = Date;
            // Stops the grid from adding columns for every property, so only the designer columns
            // appear and are bound by their DataPropertyName. FullRowSelect is set after
            // InitializeComponent, so it replaces the designer's CellSelect.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        private void frmJournalPostingDetails_Load(object sender, EventArgs e)
        {
            loadRecords();
        }

        private void loadRecords()
        {
            isLoadeding = true;
            sess = new Session();
            sess.ConnectionString = XpoDefault.ConnectionString;
            XPCollection<tblNominalTransactions> dataOrders = new XPCollection<tblNominalTransactions>(sess);
            // Rows must match the reference exactly. They are ordered by Original_Line_No, and ID
            // breaks ties between equal line numbers.
            dataOrders.Criteria = new BinaryOperator("Reference", reference);
            dataOrders.Sorting.Add(new SortProperty("Original_Line_No", DevExpress.Xpo.DB.SortingDirection.Ascending));
            dataOrders.Sorting.Add(new SortProperty("ID", DevExpress.Xpo.DB.SortingDirection.Ascending));
            dataOrders.Load();
            // With this set, removing an object from the collection also deletes it from the
            // database.
            dataOrders.DeleteObjectOnRemove = true;
            dataGridView1.DataSource = dataOrders;

            // Both calls read the grid rows, so they must run after the DataSource is assigned.
            // calcTotals depends on the Debits and Credits cells that sortValues fills.
            sortValues();
            calcTotals();
            isLoadeding = false;
        }

        /// <summary>
        /// Debits and Credits have no data property, so their cells are rebuilt from the hidden
        /// Value column. For example, a Value of -25.5 gives Credits 25.5 and a blank Debit. A
        /// Value of 0, or one that is null or unparseable, gives Debits 0.
        /// </summary>
        private void sortValues()
        {
            double dblValue = 0;
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                // Reset for each row so a failed parse counts as 0, not as the previous row's
                // value.
                dblValue = 0;
                if (r.Cells["Value"].Value != null)
                    double.TryParse(r.Cells["Value"].Value.ToString(), out dblValue);

                if (dblValue < 0)
                {
                    r.Cells["Credits"].Value = dblValue * -1;
                    r.Cells["Debits"].Value = null;
                }
                else
                {
                    r.Cells["Debits"].Value = dblValue;
                    r.Cells["Credits"].Value = null;
                }
            }
        }      
       

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (isLoadeding == true)
                return;
        }

        /// <summary>
        /// Skips the new-row placeholder. For each real row it refreshes both lookup descriptions,
        /// then sums the Credits and Debits cells. A null cell throws on ToString inside the try,
        /// so dblTemp stays 0 for that row.
        /// </summary>
        private void calcTotals()
        {
            double dblCredit = 0;
            double dblDebit = 0;
            double dblTemp = 0;

            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                if(!r.IsNewRow)
                {
                    bool blnError;
                    r.Cells[NL_Description.Name].Value = r.Cells[nlAC_ID.Name].Value != null ? NORNEREN.CommonCode.Common.getNominalDescription(r.Cells[nlAC_ID.Name].Value.ToString(), out blnError) : "";
                    r.Cells[Analysis_Code_Decsription.Name].Value = r.Cells[Analysis_Code.Name].Value != null ? NORNEREN.CommonCode.Common.getAnalysisCodeDescription(r.Cells[Analysis_Code.Name].Value.ToString()) : "";
                    dblTemp = 0;
                    try { double.TryParse(r.Cells["Credits"].Value.ToString(), out dblTemp); }
                    catch { }                    
                    dblCredit += dblTemp;

                    dblTemp = 0;
                    try { double.TryParse(r.Cells["Debits"].Value.ToString(), out dblTemp); }
                    catch { }                    
                    dblDebit += dblTemp;
                }
            }
            // Formatted to two decimals. The closing check compares these strings, so totals only
            // need to agree once rounded.
            txtTotalCredit.Text = dblCredit.ToString("N2");
            txtTotalDebit.Text = dblDebit.ToString("N2");
        }

        /// <summary>
        /// Runs on every repaint, so the total boxes follow their columns when the grid scrolls or
        /// resizes. Each box is hidden when its column is hidden.
        /// </summary>
        private void dataGridView1_Paint(object sender, PaintEventArgs e)
        {
            if(dataGridView1.Columns.Count > 0)
            {
                if (dataGridView1.Columns["Credits"] != null && dataGridView1.Columns["Credits"].Visible)
                {
                    txtTotalCredit.Visible = true;
                    // The header cell's row index is used to get the column's current on-screen X
                    // position and width.
                    Rectangle r1 = this.dataGridView1.GetCellDisplayRectangle(this.dataGridView1.Columns["Credits"].Index, this.Credits.HeaderCell.RowIndex, true);
                    txtTotalCredit.Location = new Point(r1.X, txtTotalCredit.Location.Y);
                    txtTotalCredit.Width = r1.Width;


                }
                else
                    txtTotalCredit.Visible = false;

                if (dataGridView1.Columns["Debits"] != null && dataGridView1.Columns["Debits"].Visible)
                {
                    txtTotalDebit.Visible = true;
                    Rectangle r1 = this.dataGridView1.GetCellDisplayRectangle(this.dataGridView1.Columns["Debits"].Index, this.Debits.HeaderCell.RowIndex, true);
                    txtTotalDebit.Location = new Point(r1.X, txtTotalDebit.Location.Y);
                    txtTotalDebit.Width = r1.Width;
                }
                else
                    txtTotalDebit.Visible = false;
            }
          
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Double-clicking an account cell on a data row opens the account picker, and an empty
        /// nominalID means nothing was chosen. EndCurrentEdit commits the new account to the bound
        /// object before the description cell is filled in.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if(e.ColumnIndex == dataGridView1.Columns["nlAC_ID"].Index && e.RowIndex >= 0)
            {
                //pop up a new form so the user can select from a list of values
                frmNominalAccounts frmAccounts = new frmNominalAccounts("");
                frmAccounts.ShowDialog();
                if (frmAccounts.nominalID != "")
                {
                    dataGridView1.Rows[e.RowIndex].Cells[nlAC_ID.Name].Value = frmAccounts.nominalID;
                    dataGridView1.BindingContext[dataGridView1.DataSource, dataGridView1.DataMember].EndCurrentEdit();
                    dataGridView1.Rows[e.RowIndex].Cells[NL_Description.Name].Value = frmAccounts.description;
                }
            }
            // Double-clicking either amount column opens the creation log for this reference.
            if(e.ColumnIndex == dataGridView1.Columns[Debits.Name].Index || e.ColumnIndex == dataGridView1.Columns[Credits.Name].Index)
            {
                frmViewJournalCreationLog parentForm = new frmViewJournalCreationLog(0, Convert.ToInt32(0), true, reference);
                parentForm.ShowDialog();
            }
        }

        private void frmJournalPostingDetails_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Compares the N2 text of the two totals, so a difference below one penny does not
            // block closing.
            if(txtTotalCredit.Text != txtTotalDebit.Text)
            {
                MessageBox.Show("Please balance the records to Debits & Credits are equal before closing this form.");
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Entering an amount rewrites the signed Value, then re-derives both amount columns, saves
        /// and re-totals. For example, typing 40 in Credits stores -40, and sortValues shows it
        /// again as Credits 40 with Debits blank. Edits to the description, account and line number
        /// cells save without re-totalling.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == dataGridView1.Columns["Credits"].Index)
            {
                double dblValue = 0;
                try { double.TryParse(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out dblValue); }
                catch { }
                //credit = negative
                dblValue = dblValue * -1;

                // A debit is stored positive and a credit negative in the same Value field.
                dataGridView1.Rows[e.RowIndex].Cells["Value"].Value = dblValue;
                sortValues();
                sess.Save(dataGridView1.DataSource);
                calcTotals();
            }
            else if (e.ColumnIndex == dataGridView1.Columns["Debits"].Index)
            {
                double dblValue = 0;
                try { double.TryParse(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out dblValue); }
                catch { }

                dataGridView1.Rows[e.RowIndex].Cells["Value"].Value = dblValue;
                sortValues();
                sess.Save(dataGridView1.DataSource);
                calcTotals();
            }
            else if(e.ColumnIndex == dataGridView1.Columns["nlDescription"].Index)
            {
                sess.Save(dataGridView1.DataSource);
            }
            else if (e.ColumnIndex == dataGridView1.Columns["nlAC_ID"].Index)
            {
                bool blnError;
                // The description is left blank if the account cell has been left empty.
                dataGridView1.Rows[e.RowIndex].Cells[NL_Description.Name].Value = dataGridView1.Rows[e.RowIndex].Cells[nlAC_ID.Name].Value != null ? NORNEREN.CommonCode.Common.getNominalDescription(dataGridView1.Rows[e.RowIndex].Cells[nlAC_ID.Name].Value.ToString(), out blnError) : "";
                sess.Save(dataGridView1.DataSource);
            } 
            else if(e.ColumnIndex == dataGridView1.Columns[Original_Line_No.Name].Index)
            {
                sess.Save(dataGridView1.DataSource);
            }
                    
        }

        /// <summary>
        /// Each new row is stamped with this form's reference, type "JV", the date passed in, the
        /// current user's ID as an integer, and today's date.
        /// </summary>
        private void dataGridView1_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            dataGridView1.CurrentRow.Cells[nlReference.Name ].Value = reference;
            dataGridView1.CurrentRow.Cells[nlType.Name].Value = "JV";
            dataGridView1.CurrentRow.Cells[nlDate.Name].Value = inDate;
            dataGridView1.CurrentRow.Cells[Entered_By.Name].Value = Convert.ToInt32(frmShell.User_ID);
            dataGridView1.CurrentRow.Cells[Date_Entered.Name].Value = DateTime.Now.Date;
        }

        private void button1_Click(object sender, EventArgs e)
        {          
           
        }
    }
}
