// Persistent class of table tblSalesCategories (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblSalesCategories : XPLiteObject
    {
        public tblSalesCategories() : base()
        {
        }

        public tblSalesCategories(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Category_ID { get; set; }

        public string Category { get; set; }
    }
}
