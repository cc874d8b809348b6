// Persistent class of table tblComDocumentCategories (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblComDocumentCategories : XPLiteObject
    {
        public tblComDocumentCategories() : base()
        {
        }

        public tblComDocumentCategories(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Category_ID { get; set; }

        public string Category { get; set; }
    }
}
