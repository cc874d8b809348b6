// Persistent class of table tblEventsCompaniesAttendees (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Pairs a tblContacts attendee with an event. Both are XPO references stored as the key of the
    /// referenced row, and nothing here prevents the same pair from appearing twice.
    /// </summary>
    public class tblEventsCompaniesAttendees : XPLiteObject
    {
        public tblEventsCompaniesAttendees() : base()
        {
        }

        public tblEventsCompaniesAttendees(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public tblContacts Attendee { get; set; }

        public tblEvents Event { get; set; }
    }
}
