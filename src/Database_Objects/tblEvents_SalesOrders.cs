// Persistent class of table tblEvents_SalesOrders (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblEvents_SalesOrders : XPLiteObject
    {
        public tblEvents_SalesOrders() : base()
        {
        }

        public tblEvents_SalesOrders(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public int SO_ID { get; set; }

        public int Event { get; set; }
    }
}
