using System;
using System.Data;
using NORNEREN.Common_Code;

namespace NORNEREN
{
    /// <summary>
    /// Sales-representative picker: the personnel marked Sales_Rep who have not left. repCode is
    /// the chosen Personnel_ID (0 when nothing was chosen), repName their name.
    /// </summary>
    public class frmRalvimexRepCodes : frmSearchPicker
    {
        public int repCode = 0;
        public string repName = "";

        public frmRalvimexRepCodes()
        {
            this.Text = "Sales Representatives";
            this.Load += delegate
            {
                LoadRecords("SELECT Personnel_ID, Forenames, Surname FROM tblPersonnel WHERE ISNULL(Sales_Rep,0) = 1 AND ISNULL(Leaver,0) = 0 ORDER BY Surname, Forenames");
            };
        }

        protected override void Choose(DataRowView row)
        {
            repCode = Convert.ToInt32(row["Personnel_ID"]);
            repName = (Convert.ToString(row["Forenames"]) + " " + Convert.ToString(row["Surname"])).Trim();
        }
    }
}
