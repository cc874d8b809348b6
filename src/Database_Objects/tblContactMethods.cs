// Persistent class of table tblContactMethods (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblContactMethods : XPLiteObject
    {
        public tblContactMethods() : base()
        {
        }

        public tblContactMethods(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public string Method { get; set; }
    }
}
