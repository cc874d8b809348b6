using System;
using Database_Objects;
using DevExpress.Xpo;

namespace NORNEREN.frmMail
{
    /// <summary>
    /// What the common-document renderers share: their session, the day ordinal for dates and
    /// the record of a rendered document.
    /// </summary>
    public class CommonDocumentsBase
    {
        protected Session _session;

        /// <summary>
        /// The day of the month with its English suffix: 1st, 2nd, 3rd, 4th, 11th, 22nd …
        /// </summary>
        protected string Ordinal(int day)
        {
            string suffix = "th";
            if (day % 100 < 11 || day % 100 > 13)
            {
                switch (day % 10)
                {
                    case 1: suffix = "st"; break;
                    case 2: suffix = "nd"; break;
                    case 3: suffix = "rd"; break;
                }
            }
            return day.ToString() + suffix;
        }

        /// <summary>
        /// Records a rendered document in tblComDocuments, created now by the current user.
        /// </summary>
        protected void createComDocumentRecord(int ccpId, string ccp, string fileName, string reference, tblComDocumentTemplates template)
        {
            tblComDocuments doc = new tblComDocuments(_session);
            doc.Template_ID = template.Template_ID;
            doc.CCP = ccp;
            doc.CCP_ID = ccpId;
            if (ccp == CCPTypes.Personnel.ToString())
            {
                doc.Personnel_ID = ccpId;
            }
            doc.Filename = fileName;
            doc.Reference = reference;
            doc.Description = template.Description;
            doc.Created_By = Convert.ToInt32(frmShell.User_ID);
            doc.Date_Created = DateTime.Now;
            doc.Private = false;
            doc.Save();
        }
    }
}
