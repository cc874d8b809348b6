// Persistent class of table tblCostCardSFDCNotesPrintData (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Stores note rows for a print, each tagged with an employee name and an int Stage. XPO
    /// generates the OID on first save.
    /// </summary>
    public class tblCostCardSFDCNotesPrintData : XPLiteObject
    {
        public tblCostCardSFDCNotesPrintData() : base()
        {
        }

        public tblCostCardSFDCNotesPrintData(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public string Employee { get; set; }

        /// <summary>
        /// Unlimited size lifts XPO's default 100-character string mapping, which Employee and
        /// Print_ID keep.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string Notes { get; set; }

        public string Print_ID { get; set; }

        public int Stage { get; set; }
    }
}
