// Persistent class of table tblFixedAssetTypes (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblFixedAssetTypes : XPLiteObject
    {
        public tblFixedAssetTypes() : base()
        {
        }

        public tblFixedAssetTypes(Session session) : base(session)
        {
        }

        [Key]
        public string Asset_Type { get; set; }

        public string Analysis_Code { get; set; }

        public int Nominal_ID { get; set; }
    }
}
