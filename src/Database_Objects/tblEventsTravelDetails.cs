// Persistent class of table tblEventsTravelDetails (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// One leg of travel for an event, keyed by a generated Trip_ID. Trip_No, Event_ID and
    /// Driver_ID are plain ints that callers must fill; each is 0 when left unset.
    /// </summary>
    public class tblEventsTravelDetails : XPLiteObject
    {
        public tblEventsTravelDetails() : base()
        {
        }

        public tblEventsTravelDetails(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Trip_ID { get; set; }

        /// <summary>
        /// Distance is stored as entered; nothing derives it from the postcodes or the times.
        /// </summary>
        public double Distance { get; set; }

        public int Driver_ID { get; set; }

        public string End_Location { get; set; }

        public string End_Postcode { get; set; }

        public DateTime End_Time { get; set; }

        public int Event_ID { get; set; }

        public string Start_Location { get; set; }

        public string Start_Postcode { get; set; }

        public DateTime Start_Time { get; set; }

        public int Trip_No { get; set; }

        public string Vehicle_WC { get; set; }
    }
}
