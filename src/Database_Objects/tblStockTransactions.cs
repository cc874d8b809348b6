// Persistent class of table tblStockTransactions (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblStockTransactions : XPLiteObject
    {
        public tblStockTransactions() : base()
        {
        }

        public tblStockTransactions(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Transaction_ID { get; set; }
    }
}
