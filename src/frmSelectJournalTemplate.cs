using System;
using System.Data;
using NORNEREN.Common_Code;

namespace NORNEREN
{
    /// <summary>
    /// Journal-template picker over tblJournalTemplateHeaders. Select_Template_Description, when
    /// set, puts the list on the template with that narrative. templateID is the chosen
    /// template's ID, 0 when the picker was cancelled.
    /// </summary>
    public class frmSelectJournalTemplate : frmSearchPicker
    {
        public string Select_Template_Description = "";
        public int templateID = 0;

        public frmSelectJournalTemplate()
        {
            this.Text = "Select Journal Template";
            this.Load += delegate
            {
                LoadRecords("SELECT ID, No, Narrative, Type, Posting_Date FROM tblJournalTemplateHeaders ORDER BY No, ID");
                for (int i = 0; i < records.DefaultView.Count; i++)
                {
                    if (Convert.ToString(records.DefaultView[i]["Narrative"]) == Select_Template_Description)
                    {
                        MoveTo(i);
                        break;
                    }
                }
            };
        }

        protected override void Choose(DataRowView row)
        {
            templateID = Convert.ToInt32(row["ID"]);
        }
    }
}
