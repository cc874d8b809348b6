// Persistent class of table tblEmails_Objects (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Links an email, by its int Email_ID, to an object identified by Object_ID, Object_Type and
    /// Source_Table. All of these are plain values, so XPO resolves and checks none of them.
    /// </summary>
    public class tblEmails_Objects : XPLiteObject
    {
        public tblEmails_Objects() : base()
        {
        }

        public tblEmails_Objects(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public int Email_ID { get; set; }

        public int Object_ID { get; set; }

        public string Object_Type { get; set; }

        public string Source_Table { get; set; }
    }
}
