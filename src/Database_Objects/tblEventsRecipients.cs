// Persistent class of table tblEventsRecipients (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblEventsRecipients : XPLiteObject
    {
        public tblEventsRecipients() : base()
        {
        }

        public tblEventsRecipients(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public bool Confirmed { get; set; }

        public bool Email_Sent { get; set; }

        public tblEvents Event { get; set; }

        public tblPersonnel Recipient { get; set; }
    }
}
