// Persistent class of table tblCompanies_LeaverContacts (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblCompanies_LeaverContacts : XPLiteObject
    {
        public tblCompanies_LeaverContacts() : base()
        {
        }

        public tblCompanies_LeaverContacts(Session session) : base(session)
        {
        }

        [Key]
        public int Company_ID { get; set; }

        [Key]
        public int Contact_ID { get; set; }
    }
}
