// Persistent class of the sales representatives that the sales documents' rep-code members refer to
// (SO_Rep_Code, SI_Rep_Code, PF_Rep_Code, Quote_Rep_Code). A representative is a person marked Sales_Rep
// (frmRalvimexRepCodes picks them), so the class reads tblPersonnel: Rep_Code is the Personnel_ID.
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    [Persistent("tblPersonnel")]
    public class tblRepCodes : XPLiteObject
    {
        public tblRepCodes() : base()
        {
        }

        public tblRepCodes(Session session) : base(session)
        {
        }

        [Key]
        [Persistent("Personnel_ID")]
        public int Rep_Code { get; set; }

        public string Forenames { get; set; }

        public string Surname { get; set; }

        /// <summary>The name the sales screens show, as the picker gives it.</summary>
        [NonPersistent]
        public string Rep_Name
        {
            get { return ((Forenames ?? "") + " " + (Surname ?? "")).Trim(); }
        }
    }
}
