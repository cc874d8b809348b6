// Persistent class of table tblCompanies_Buyers (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblCompanies_Buyers : XPLiteObject
    {
        public tblCompanies_Buyers() : base()
        {
        }

        public tblCompanies_Buyers(Session session) : base(session)
        {
        }

        [Key]
        public int Company_ID { get; set; }

        [Key]
        public int Contact_ID { get; set; }
    }
}
