/*
 * Lists the non-archived contacts linked to any of the given companies, and Choose records the
 * picked contact. Company ids that don't parse, or aren't positive, are dropped. The rest become
 * @C0, @C1 and so on inside an IN list. DISTINCT keeps a contact linked to several of the
 * companies to one row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using NORNEREN.Common_Code;

namespace NORNEREN
{
    /// <summary>
    /// Picks a contact of one of the given companies (tblContacts_Companies); contact_ID is the
    /// chosen Contact_ID as text, "" when none.
    /// </summary>
    public class frmSearchCompanyContacts : frmSearchPicker
    {
        public string contact_ID = "";

        public frmSearchCompanyContacts(string[] companyIds)
        {
            this.Text = "Search Company Contacts";
            // For example, {"12", "abc", "-3", "7"} becomes [12, 7]. A null array is treated as
            // empty.
            int[] ids = (companyIds ?? new string[0]).Select(id => { int n; return int.TryParse(id, out n) ? n : 0; }).Where(n => n > 0).ToArray();
            this.Load += delegate
            {
                // With no ids, the list becomes the literal 0, so the SQL stays valid. For
                // example, [12, 7] gives "@C0,@C1".
                string inList = ids.Length == 0 ? "0" : string.Join(",", ids.Select((id, i) => "@C" + i));
                LoadRecords("SELECT DISTINCT c.Contact_ID, c.Title, c.Fornames, c.Surname, c.Position, co.Company_Name, c.Email_Address_Work, c.Tel_Number_Work " +
                    "FROM tblContacts c INNER JOIN tblContacts_Companies cc ON cc.Contact_ID = c.Contact_ID LEFT JOIN tblCompanies co ON co.Company_ID = cc.Company_ID " +
                    "WHERE cc.Company_ID IN (" + inList + ") AND ISNULL(c.Archived,0) = 0 ORDER BY c.Surname, c.Fornames",
                    ids.Select((id, i) => new SqlParameter("@C" + i, id)).ToArray());
            };
        }

        /// <summary>
        /// Only the id is kept, as text, and it stays "" until a row is chosen.
        /// </summary>
        protected override void Choose(DataRowView row)
        {
            contact_ID = Convert.ToString(row["Contact_ID"]);
        }
    }
}
