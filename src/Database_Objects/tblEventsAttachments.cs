// Persistent class of table tblEventsAttachments (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    // The DateKeeper keeps its events in tblDateKeeperEvents_Attachments (read by name in the DateKeeper lists and the holiday and timesheet code).
    [Persistent("tblDateKeeperEvents_Attachments")]
    public class tblEventsAttachments : XPLiteObject
    {
        public tblEventsAttachments() : base()
        {
        }

        public tblEventsAttachments(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public tblAttachments Attachment { get; set; }

        public tblEvents Event { get; set; }
    }
}
