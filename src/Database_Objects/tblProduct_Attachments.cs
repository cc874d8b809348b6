// Persistent class of table tblProduct_Attachments (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Maps only a generated OID, a Product_Code and an Issue_Level, and a product is matched by
    /// that code and level pair held as two plain strings.
    /// </summary>
    public class tblProduct_Attachments : XPLiteObject
    {
        public tblProduct_Attachments() : base()
        {
        }

        public tblProduct_Attachments(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public string Product_Code { get; set; }

        public string Issue_Level { get; set; }
    }
}
