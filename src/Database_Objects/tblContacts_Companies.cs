// Persistent class of table tblContacts_Companies (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblContacts_Companies : XPLiteObject
    {
        public tblContacts_Companies() : base()
        {
        }

        public tblContacts_Companies(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        /// <summary>
        /// Typed as tblCompanies, so XPO stores the referenced company's Company_ID, such as 42,
        /// and loads the object back on read.
        /// </summary>
        public tblCompanies Company_ID { get; set; }

        public string Contact_Company { get; set; }

        public tblContacts Contact_ID { get; set; }
    }
}
