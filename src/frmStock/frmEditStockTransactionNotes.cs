/*
 * Edits the notes text of one stock transaction. The constructor reads the current notes with a
 * scalar query on the default XPO session. Save writes the whole box back to that same row; Cancel
 * closes without writing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;

namespace NORNEREN.frmStock
{
    /// <summary>
    /// Edits the notes of one stock transaction (tblStockTransactions.Notes).
    /// </summary>
    public class frmEditStockTransactionNotes : Form
    {
        private readonly int transactionID;

        private TextBox txtNotes;
        private Panel pnlButtons;
        private Button btnSave;
        private Button btnCancel;

        public frmEditStockTransactionNotes(int Transaction_ID)
        {
            transactionID = Transaction_ID;
            InitializeComponent();
            Text = "Stock - Transaction " + transactionID + " Notes";
            object notes = Session.DefaultSession.ExecuteScalar("SELECT Notes FROM tblStockTransactions WHERE Transaction_ID = @p0",
                new QueryParameterCollection(new OperandValue(transactionID)));
            // A null result means no row matched and DBNull means the column is NULL; both cases
            // show as an empty box.
            txtNotes.Text = notes == null || notes == DBNull.Value ? "" : notes.ToString();
        }

        private void InitializeComponent()
        {
            this.txtNotes = new TextBox();
            this.pnlButtons = new Panel();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.txtNotes.Dock = DockStyle.Fill;
            this.txtNotes.Multiline = true;
            this.txtNotes.ScrollBars = ScrollBars.Vertical;
            this.txtNotes.Name = "txtNotes";
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Size = new Size(384, 36);
            this.pnlButtons.Name = "pnlButtons";
            this.btnSave.Location = new Point(216, 6);
            this.btnSave.Size = new Size(75, 24);
            this.btnSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSave.Text = "Save";
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel.Location = new Point(297, 6);
            this.btnCancel.Size = new Size(75, 24);
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.ClientSize = new Size(384, 200);
            this.Controls.Add(this.txtNotes);
            this.Controls.Add(this.pnlButtons);
            this.CancelButton = this.btnCancel;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.Name = "frmEditStockTransactionNotes";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Writes the text exactly as typed, with no trimming. An empty box stores an empty
            // string, not NULL.
            Session.DefaultSession.ExecuteNonQuery("UPDATE tblStockTransactions SET Notes = @p0 WHERE Transaction_ID = @p1",
                new QueryParameterCollection(new OperandValue(txtNotes.Text), new OperandValue(transactionID)));
            // OK lets the caller know the notes were saved and can be reloaded.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // No DialogResult is set here; for a modal dialog, closing this way returns Cancel.
            Close();
        }
    }
}
