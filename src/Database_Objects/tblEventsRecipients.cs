// Persistent class of table tblEventsRecipients (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    // The DateKeeper keeps its events in tblDateKeeperEvents_Recipients (read by name in the DateKeeper lists and the holiday and timesheet code).
    [Persistent("tblDateKeeperEvents_Recipients")]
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
