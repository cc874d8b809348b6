// Persistent class of table tblPersonnelGroups_Personnel (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblPersonnelGroups_Personnel : XPLiteObject
    {
        /// <summary>
        /// The parameterless constructor attaches the object to XPO's default session.
        /// </summary>
        public tblPersonnelGroups_Personnel() : base()
        {
        }

        public tblPersonnelGroups_Personnel(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        /// <summary>
        /// Personnel is a reference rather than an id. It is stored as the key of the tblPersonnel
        /// row, and null leaves the column empty.
        /// </summary>
        public tblPersonnel Personnel { get; set; }

        public int Group_ID { get; set; }
    }
}
