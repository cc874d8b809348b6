// Persistent class of table tblCurrencyTypes (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblCurrencyTypes : XPLiteObject
    {
        public tblCurrencyTypes() : base()
        {
        }

        public tblCurrencyTypes(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public bool Commonly_Used { get; set; }

        public string ISO_Abrv { get; set; }
    }
}
