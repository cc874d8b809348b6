// Persistent class of table tblRegions (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblRegions : XPLiteObject
    {
        public tblRegions() : base()
        {
        }

        public tblRegions(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public string Region { get; set; }
    }
}
