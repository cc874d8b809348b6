// Persistent class of table tblAccountingYears (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblAccountingYears : XPLiteObject
    {
        public tblAccountingYears() : base()
        {
        }

        public tblAccountingYears(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public string Accounting_Year { get; set; }
    }
}
