// Persistent class of table tblQuoteEstimationRoutings_Backup (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Copy of a quote estimation routing stamped with Date_Deleted; it carries most routing
    /// columns but not Bundle_Time, Requires_Inspection, Run_As_Second_MC or Quoted_Estimated.
    /// </summary>
    public class tblQuoteEstimationRoutings_Backup : XPLiteObject
    {
        public tblQuoteEstimationRoutings_Backup() : base()
        {
        }

        public tblQuoteEstimationRoutings_Backup(Session session) : base(session)
        {
        }

        /// <summary>
        /// Key without auto-generation: Routing_ID must be set before saving, so a copy can keep
        /// the id of the routing it came from, and two copies with the same id clash on the key.
        /// </summary>
        [Key]
        public int Routing_ID { get; set; }

        public bool Alternative { get; set; }

        public DateTime Date_Deleted { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }

        public double Eco_Qty_High { get; set; }

        public double Eco_Qty_Low { get; set; }

        public double Hourly_Rate { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Notes { get; set; }

        public bool Piece_Work { get; set; }

        public double Prog_Minutes { get; set; }

        public string Prog_No { get; set; }

        public double Run_Minutes { get; set; }

        public double Set_Minutes { get; set; }

        public int Stage { get; set; }

        public bool Sub_Level { get; set; }

        public string Tool_No { get; set; }

        public bool Use_Routing { get; set; }

        public string Work_Center_ID { get; set; }

        public int Quote_Detail_ID { get; set; }
    }
}
