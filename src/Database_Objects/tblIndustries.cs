// Persistent class of table tblIndustries (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblIndustries : XPLiteObject
    {
        public tblIndustries() : base()
        {
        }

        public tblIndustries(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public string Name { get; set; }
    }
}
