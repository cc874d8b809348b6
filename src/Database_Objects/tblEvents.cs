// Persistent class of table tblEvents (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    // The DateKeeper keeps its events in tblDateKeeperEvents (read by name in the DateKeeper lists and the holiday and timesheet code).
    [Persistent("tblDateKeeperEvents")]
    public class tblEvents : XPLiteObject
    {
        /// <summary>
        /// Creates the event in XPO's default session. Use the Session overload when the event must
        /// share a unit of work with the tblPersonnel row set in Owner_ID.
        /// </summary>
        public tblEvents() : base()
        {
        }

        public tblEvents(Session session) : base(session)
        {
        }

        /// <summary>
        /// Event_ID is the generated key and stays 0 until the first save. No is a separate int
        /// that XPO does not fill.
        /// </summary>
        [Key(true)]
        public int Event_ID { get; set; }

        public bool Cancelled { get; set; }

        public bool Completed { get; set; }

        public string Created_By { get; set; }

        public int Created_By_ID { get; set; }

        /// <summary>
        /// Every DateTime column here is non-nullable, so any that is left unset reads back as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime Created_On { get; set; }

        public DateTime Date { get; set; }

        public DateTime End_Time { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Event_Details { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Event_Notes { get; set; }

        public string Event_Subject { get; set; }

        public string Event_Type { get; set; }

        public string Link_Application { get; set; }

        public int No { get; set; }

        /// <summary>
        /// Owner_ID holds a tblPersonnel object, stored as that person's key column; it is not an
        /// int despite its name.
        /// </summary>
        public tblPersonnel Owner_ID { get; set; }

        public bool Private { get; set; }

        public int Related_Asset_ID { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string RTF_Description { get; set; }

        public DateTime Start_Time { get; set; }

        public DateTime Target_Date { get; set; }

        public string Work_Center { get; set; }

        public bool Bank_Holiday { get; set; }
    }
}
