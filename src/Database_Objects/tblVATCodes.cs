// Persistent class of table tblVATCodes (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblVATCodes : XPLiteObject
    {
        public tblVATCodes() : base()
        {
        }

        public tblVATCodes(Session session) : base(session)
        {
        }

        [Key]
        public int No { get; set; }

        public double Rate { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }
    }
}
