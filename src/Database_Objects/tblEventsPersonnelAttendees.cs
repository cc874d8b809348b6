// Persistent class of table tblEventsPersonnelAttendees (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Pairs a tblPersonnel attendee with an event by reference. Email_Sent is a per-attendee flag
    /// that stays false until a caller sets it, so a newly created row counts as not yet emailed.
    /// </summary>
    public class tblEventsPersonnelAttendees : XPLiteObject
    {
        public tblEventsPersonnelAttendees() : base()
        {
        }

        public tblEventsPersonnelAttendees(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public tblPersonnel Attendee { get; set; }

        public bool Email_Sent { get; set; }

        public tblEvents Event { get; set; }
    }
}
