// Persistent class of table tblCostCardReworkRemakePrintData (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblCostCardReworkRemakePrintData : XPLiteObject
    {
        public tblCostCardReworkRemakePrintData() : base()
        {
        }

        public tblCostCardReworkRemakePrintData(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public DateTime Date { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Notes { get; set; }

        public string Person_Responsible { get; set; }

        public string Print_ID { get; set; }

        public string Raised_By { get; set; }

        /// <summary>
        /// Each flag is stored apart from its quantity, so nothing here stops a nonzero Remake_Qty
        /// while Remake is false, or the same for Rework.
        /// </summary>
        public bool Remake { get; set; }

        public int Remake_Qty { get; set; }

        public bool Rework { get; set; }

        public int Rework_Qty { get; set; }
    }
}
