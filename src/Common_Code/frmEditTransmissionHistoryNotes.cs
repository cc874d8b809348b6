/*
 * Reads the notes of one tblTransmissionTransactions row into the text box when the form loads,
 * and on Save writes the box's text back to the same row by Transmission_ID. The caller gets OK
 * only after the update has run; Cancel closes without writing anything.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using NORNEREN.CommonCode;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Edits the notes of one transmission history line (tblTransmissionTransactions).
    /// </summary>
    public partial class frmEditTransmissionHistoryNotes : Form
    {
        private readonly int transmissionId;

        public frmEditTransmissionHistoryNotes(int transmissionId)
        {
            InitializeComponent();
            // The same id is used by both the load query and the save update.
            this.transmissionId = transmissionId;
        }

        private void frmEditTransmissionHistoryNotes_Load(object sender, EventArgs e)
        {
            object notes = Common.executeScalar("SELECT Transaction_Notes FROM tblTransmissionTransactions WHERE Transmission_ID = @ID",
                new SqlParameter("@ID", transmissionId));
            // A null result (no matching row) and a DBNull result (no notes stored) both show an
            // empty box.
            txtNotes.Text = notes == null || notes == DBNull.Value ? "" : notes.ToString();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Common.executeNonQuery("UPDATE tblTransmissionTransactions SET Transaction_Notes = @Notes WHERE Transmission_ID = @ID",
                new SqlParameter("@Notes", txtNotes.Text), new SqlParameter("@ID", transmissionId));
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without setting OK, so the caller sees no save.
            this.Close();
        }
    }
}
