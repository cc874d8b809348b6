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
        /// <summary>Set when the user asked for a new record instead of choosing one (the personnel screen then starts one).</summary>
        public bool addNewRequested;
        private readonly bool showInactive;
        private bool loaded;

        public frmSearchPersonnel(bool showInactive, bool multiSelect = false)
        {
            this.showInactive = showInactive;
            this.Text = "Search Personnel";
            this.Load += delegate { getRecords(); };
            AddButton("Add New", delegate
            {
                addNewRequested = true;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            });
        }

        private void getRecords()
        {
            string visible = PersonnelVisibility.ForBrowsing(showInactive);
            LoadRecords("SELECT Personnel_ID, Surname, Forenames, Clock_No, Department, Logon_Name FROM tblPersonnel WHERE 1 = 1" +
                (visible == null ? "" : " AND " + visible) + (typeFilter ?? "") + " ORDER BY Surname, Forenames");
            loaded = true;
        }

        protected override void Choose(DataRowView row)
        {
            personnel_ID = Convert.ToString(row["Personnel_ID"]);
        }

        // Record navigation of the personnel screen: steps through the list from the person last chosen.
        public void getFirstPersonnel_ID() { StepTo(0); }
        public void getLastPersonnel_ID() { StepTo(int.MaxValue); }
        public void getNextPersonnel_ID() { StepTo(IndexOfChosen() + 1); }
        public void getPreviousPersonnel_ID() { int at = IndexOfChosen(); StepTo(at < 0 ? 0 : at - 1); }

        private void StepTo(int index)
        {
            if (!loaded)
            {
                getRecords();
            }
            int count = records.DefaultView.Count;
            if (count == 0)
            {
                personnel_ID = "";
                return;
            }
            Choose(records.DefaultView[Math.Max(0, Math.Min(count - 1, index))]);
        }

        private int IndexOfChosen()
        {
            if (!loaded)
            {
                getRecords();
            }
            for (int i = 0; i < records.DefaultView.Count; i++)
            {
                if (Convert.ToString(records.DefaultView[i]["Personnel_ID"]) == personnel_ID)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
