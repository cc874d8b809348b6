// Persistent class of table tblTransportMethods (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblTransportMethods : XPLiteObject
    {
        public tblTransportMethods() : base()
        {
        }

        public tblTransportMethods(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public string Method { get; set; }
    }
}
