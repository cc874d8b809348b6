// Persistent class of table tblImportHeaders (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblImportHeaders : XPLiteObject
    {
        public tblImportHeaders() : base()
        {
        }

        public tblImportHeaders(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Import_ID { get; set; }

        public string Import_Object_Type { get; set; }
    }
}
