// Persistent class of table tblCompanyTypes (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblCompanyTypes : XPLiteObject
    {
        public tblCompanyTypes() : base()
        {
        }

        public tblCompanyTypes(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public string Type { get; set; }
    }
}
