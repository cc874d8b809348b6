using System;
using System.Data;
using NORNEREN.Common_Code;

namespace NORNEREN
{
    /// <summary>
    /// Personnel picker over tblPersonnel. Who may be listed follows PersonnelVisibility
    /// (showInactive is honoured only for roles that may see former and prospective staff);
    /// typeFilter is an extra SQL condition such as " AND Estimating = 1". personnel_ID is the
    /// chosen Personnel_ID as text, "" when nothing was chosen.
    /// </summary>
    public class frmSearchPersonnel : frmSearchPicker
    {
        public string personnel_ID = "";
        public string typeFilter = "";
        private readonly bool showInactive;

        public frmSearchPersonnel(bool showInactive, bool multiSelect = false)
        {
            this.showInactive = showInactive;
            this.Text = "Search Personnel";
            this.Load += delegate { getRecords(); };
        }

        private void getRecords()
        {
            string visible = PersonnelVisibility.ForBrowsing(showInactive);
            LoadRecords("SELECT Personnel_ID, Surname, Forenames, Clock_No, Department, Logon_Name FROM tblPersonnel WHERE 1 = 1" +
                (visible == null ? "" : " AND " + visible) + (typeFilter ?? "") + " ORDER BY Surname, Forenames");
        }

        protected override void Choose(DataRowView row)
        {
            personnel_ID = Convert.ToString(row["Personnel_ID"]);
        }
    }
}
