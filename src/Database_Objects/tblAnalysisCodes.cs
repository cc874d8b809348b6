// Persistent class of table tblAnalysisCodes (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblAnalysisCodes : XPLiteObject
    {
        public tblAnalysisCodes() : base()
        {
        }

        public tblAnalysisCodes(Session session) : base(session)
        {
        }

        [Key]
        public string Analysis_Code { get; set; }

        public string Category { get; set; }

        /// <summary>
        /// Unlimited size lifts XPO's default string length, so long descriptions are kept whole.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }
    }
}
