/*
 * Lists the e-mails linked to one record through tblEmails_Objects, newest first. Each chosen
 * e-mail opens in frmViewEmail under the same MDI parent, while the list stays open.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using NORNEREN.Common_Code;

namespace NORNEREN.frmMail
{
    /// <summary>
    /// The e-mails linked to a record (tblEmails_Objects, e.g. Object_Type "SalesOrder"); choosing
    /// one opens it in the e-mail viewer.
    /// </summary>
    public class frmLinkedEmails : frmSearchPicker
    {
        public frmLinkedEmails(string objectType, int objectId, int companyId, int contactId)
        {
            this.Text = "Linked E-mails - " + objectType + " " + objectId;
            // Keeps the picker open after a choice, so several e-mails can be opened one after
            // another.
            closeOnChoose = false;
            // The query runs when the form loads, not in the constructor; a null objectType is
            // matched as "".
            this.Load += delegate
            {
                LoadRecords("SELECT e.OID AS Email_ID, e.Date_Sent, e.[To], e.Subject, e.Status FROM tblEmails e " +
                    "INNER JOIN tblEmails_Objects o ON o.Email_ID = e.OID WHERE o.Object_Type = @Type AND o.Object_ID = @ID ORDER BY e.Date_Sent DESC",
                    new SqlParameter("@Type", objectType ?? ""), new SqlParameter("@ID", objectId));
            };
        }

        protected override void Choose(DataRowView row)
        {
            var viewer = new frmViewEmail(Convert.ToInt32(row["Email_ID"]));
            viewer.MdiParent = this.MdiParent;
            viewer.Show();
        }
    }
}
