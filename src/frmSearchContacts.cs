using System;
using System.Data;
using NORNEREN.Common_Code;

namespace NORNEREN
{
    /// <summary>Picks any contact that is not archived; contact_ID is the chosen Contact_ID as text, "" when none.</summary>
    public class frmSearchContacts : frmSearchPicker
    {
        public string contact_ID = "";

        public frmSearchContacts()
        {
            this.Text = "Search Contacts";
            this.Load += delegate
            {
                LoadRecords("SELECT Contact_ID, Title, Fornames, Surname, Position, Email_Address_Work, Tel_Number_Work FROM tblContacts WHERE ISNULL(Archived,0) = 0 ORDER BY Surname, Fornames");
            };
        }

        protected override void Choose(DataRowView row)
        {
            contact_ID = Convert.ToString(row["Contact_ID"]);
        }
    }
}
