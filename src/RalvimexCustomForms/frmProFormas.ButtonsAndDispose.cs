/*
 * Handles the pro forma form's buttons: opening an email dialog addressed to the entered
 * recipient, toggling the bottom panel, and deleting a line item's database record when its grid
 * row is removed. Disposal releases the designer's components before the base form.
 */
using System;
using System.Windows.Forms;
using Database_Objects;
using DevExpress.XtraEditors;

namespace NORNEREN.RalvimexCustomForms
{
    public partial class frmProFormas : Form
    {
        private void btnEmailProFormaEmail_Click(object sender, EventArgs e)
        {
            // Only the address box is checked, so a contact alone does not open the dialog.
            if(txtProFormaToEmail.Text != "")
            {
                frmSendEmail frm = new frmSendEmail();
                frm.messageTo = txtProFormaToEmail.Text;
                frm.messageSubject = "";
                frm.messageBody = "";
                // A selected value of zero is treated as no contact, leaving relatedContact unset.
                if(cmbPFToContact.SelectedValue != null && Convert.ToInt32(cmbPFToContact.SelectedValue) != 0)
                {
                    frm.relatedContact = Convert.ToInt32(cmbPFToContact.SelectedValue);
                }
                
                frm.ShowDialog();
            }
            else
            {
                MessageBox.Show("No email address present or No contact selected!");
            }
        }

        private void btnhideshowPnlBottom_Click(object sender, EventArgs e)
        {
            // Flips visibility on each click.
            if(pnlBottom.Visible == true)
            {
                pnlBottom.Visible = false;
            }
            else
            {
                pnlBottom.Visible = true;
            }
        }

        private void dgvLineItems_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if(e.Row.Cells[itemsItemID.Name].Value != null && e.Row.Cells[itemsItemID.Name].Value.ToString() != "")
            {
                long detailId;
                // A blank or non-numeric ID, such as on an unsaved row, removes the row from the
                // grid only and leaves the database untouched.
                if(long.TryParse(e.Row.Cells[itemsItemID.Name].Value.ToString(), out detailId))
                {
                    // An ID of 42 becomes "WHERE Detail_ID = 42".
                    session.ExecuteNonQuery("DELETE FROM tblProFormaDetails WHERE Detail_ID = " + detailId.ToString());
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
