// Persistent class of table tblDefaultNominalAccounts (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblDefaultNominalAccounts : XPLiteObject
    {
        public tblDefaultNominalAccounts() : base()
        {
        }

        public tblDefaultNominalAccounts(Session session) : base(session)
        {
        }

        [Key]
        public string Setting { get; set; }

        public string Account_ID { get; set; }
    }
}
