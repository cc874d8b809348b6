// Persistent class of table tblEventsCompanies (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Links a company to an event. Event and Event_ID are separate columns, so setting one does
    /// not update the other.
    /// </summary>
    public class tblEventsCompanies : XPLiteObject
    {
        public tblEventsCompanies() : base()
        {
        }

        public tblEventsCompanies(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        /// <summary>
        /// Company must belong to the same session as this row.
        /// </summary>
        public tblCompanies Company { get; set; }

        public tblEvents Event { get; set; }

        public int Event_ID { get; set; }
    }
}
