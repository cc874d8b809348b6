// Persistent class of table tblContactCategories (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblContactCategories : XPLiteObject
    {
        public tblContactCategories() : base()
        {
        }

        public tblContactCategories(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public string Category { get; set; }
    }
}
