// Persistent class of table tblSFDCEntries (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// One booking entry: the person, the PRO_ID and PRO_Routing_ID it is booked against, product
    /// code, stage and description, work centre, booking date with start and end times, quantity
    /// complete, and the hourly charge, cost, pay and work centre rates stored on the entry, plus
    /// entry and stage completion flags.
    /// </summary>
    public class tblSFDCEntries : XPLiteObject
    {
        public tblSFDCEntries() : base()
        {
        }

        public tblSFDCEntries(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Entry_ID { get; set; }

        public DateTime Booking_Date { get; set; }

        public DateTime Created_On { get; set; }

        public DateTime End_Time { get; set; }

        /// <summary>
        /// Entered_By and Personnel_ID are separate integers, so the person entering can differ
        /// from the person booked.
        /// </summary>
        public int Entered_By { get; set; }

        public bool Entry_Complete { get; set; }

        public double Hourly_Charge_Rate { get; set; }

        public double Hourly_Cost_Rate { get; set; }

        public double Hourly_Pay_Rate { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Notes { get; set; }

        public int PRO_ID { get; set; }

        public int PRO_Routing_ID { get; set; }

        public string Product_Code { get; set; }

        /// <summary>
        /// An integer, so completed quantities are whole numbers here.
        /// </summary>
        public int QTY_Complete { get; set; }

        public int Stage { get; set; }

        public bool Stage_Complete { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Stage_Description { get; set; }

        public DateTime Start_Time { get; set; }

        public string Work_Centre { get; set; }

        public double Work_Centre_Hourly_Rate { get; set; }

        public int Personnel_ID { get; set; }
    }
}
