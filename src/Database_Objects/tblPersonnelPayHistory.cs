// Persistent class of table tblPersonnelPayHistory (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblPersonnelPayHistory : XPLiteObject
    {
        public tblPersonnelPayHistory() : base()
        {
        }

        public tblPersonnelPayHistory(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public double Contracted_Hrs { get; set; }

        public double OT_1_Multipier { get; set; }

        public int Personnel_ID { get; set; }

        public DateTime From_Date { get; set; }
    }
}
