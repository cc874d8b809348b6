// Persistent class of table tblCostCentres (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblCostCentres : XPLiteObject
    {
        public tblCostCentres() : base()
        {
        }

        public tblCostCentres(Session session) : base(session)
        {
        }

        [Key]
        public string CC_Code { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }
    }
}
