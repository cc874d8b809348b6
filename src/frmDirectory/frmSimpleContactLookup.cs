/*
 * Lists the contacts linked to one company through tblContacts_Companies, sorted by surname and
 * then forenames. The rows come from the base picker's LoadRecords when the form loads. Choose
 * records the Contact_ID of the row the user picks.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using NORNEREN.Common_Code;

namespace NORNEREN.frmDirectory
{
    /// <summary>
    /// Picks one of a company's contacts (tblContacts_Companies); selectedContactID is 0 when
    /// nothing was chosen.
    /// </summary>
    public class frmSimpleContactLookup : frmSearchPicker
    {
        public int selectedContactID = 0;

        public frmSimpleContactLookup(int companyId)
        {
            this.Text = "Contacts";
            this.Load += delegate
            {
                // ISNULL counts a null Archived as not archived, so those contacts are still
                // listed.
                LoadRecords("SELECT c.Contact_ID, c.Title, c.Fornames, c.Surname, c.Position, c.Department, c.Email_Address_Work, c.Tel_Number_Work " +
                    "FROM tblContacts c INNER JOIN tblContacts_Companies cc ON cc.Contact_ID = c.Contact_ID " +
                    "WHERE cc.Company_ID = @Company AND ISNULL(c.Archived,0) = 0 ORDER BY c.Surname, c.Fornames",
                    new SqlParameter("@Company", companyId));
            };
        }

        protected override void Choose(DataRowView row)
        {
            selectedContactID = Convert.ToInt32(row["Contact_ID"]);
        }
    }
}
