// Persistent class of table tblProductionReworkRemake (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblProductionReworkRemake : XPLiteObject
    {
        public tblProductionReworkRemake() : base()
        {
        }

        public tblProductionReworkRemake(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public DateTime Date { get; set; }

        public int Entered_By { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Notes { get; set; }

        /// <summary>
        /// Responsibility is held twice, as Person_Responsible text and as the
        /// Personnel_Responsible int id, and nothing here keeps the two consistent.
        /// </summary>
        public string Person_Responsible { get; set; }

        public int Personnel_Responsible { get; set; }

        public string Raised_By { get; set; }

        /// <summary>
        /// Remake and Rework are flags, each with its own Remake_Qty or Rework_Qty int. Both pairs
        /// can be set on one row, and a quantity is not cleared when its flag is false.
        /// </summary>
        public bool Remake { get; set; }

        public int Remake_Qty { get; set; }

        public bool Rework { get; set; }

        public int Rework_Qty { get; set; }

        public int PRO_ID { get; set; }
    }
}
