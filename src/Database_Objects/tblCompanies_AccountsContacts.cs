// Persistent class of table tblCompanies_AccountsContacts (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblCompanies_AccountsContacts : XPLiteObject
    {
        public tblCompanies_AccountsContacts() : base()
        {
        }

        /// <summary>
        /// Ties the object to the given session instead of XPO's default session.
        /// </summary>
        public tblCompanies_AccountsContacts(Session session) : base(session)
        {
        }

        [Key]
        public int Company_ID { get; set; }

        [Key]
        public int Contact_ID { get; set; }
    }
}
