// Persistent class of table tblProductTypeSettings (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Stores a Product_Type name with a Sort_No. The generated OID is the key, so the same type
    /// name can appear in more than one row.
    /// </summary>
    public class tblProductTypeSettings : XPLiteObject
    {
        public tblProductTypeSettings() : base()
        {
        }

        public tblProductTypeSettings(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public string Product_Type { get; set; }

        public int Sort_No { get; set; }
    }
}
