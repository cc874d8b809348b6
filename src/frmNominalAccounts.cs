using System;
using System.Data;
using System.Data.SqlClient;
using NORNEREN.Common_Code;

namespace NORNEREN
{
    /// <summary>
    /// Nominal account picker over tblNominalAccounts. typeFilter lists the account Types that may
    /// be chosen, one letter each (e.g. "PS"); "" lists every account. nominalID is "" when nothing
    /// was chosen.
    /// </summary>
    public class frmNominalAccounts : frmSearchPicker
    {
        public string nominalID = "";
        public string description = "";

        public frmNominalAccounts(string typeFilter)
        {
            this.Text = "Nominal Accounts";
            this.Load += delegate
            {
                LoadRecords("SELECT Nominal_ID, Description, Type, Account_Type FROM tblNominalAccounts" +
                    (string.IsNullOrEmpty(typeFilter) ? "" : " WHERE ISNULL(Type,'') <> '' AND CHARINDEX(Type, @Types) > 0") +
                    " ORDER BY Nominal_ID", new SqlParameter("@Types", typeFilter ?? ""));
            };
        }

        protected override void Choose(DataRowView row)
        {
            nominalID = Convert.ToString(row["Nominal_ID"]);
            description = Convert.ToString(row["Description"]);
        }
    }
}
