// Persistent class of table tblSalesOrderRoutingRoutings (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Maps tblSalesOrderRoutingRoutings. Rows link to a detail only by the int SO_Detail_ID and to
    /// a work centre only by the string Work_Center_ID; neither is an XPO reference.
    /// </summary>
    public class tblSalesOrderRoutingRoutings : XPLiteObject
    {
        public tblSalesOrderRoutingRoutings() : base()
        {
        }

        public tblSalesOrderRoutingRoutings(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public bool Alternative { get; set; }

        public double Bundle_Time { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }

        public double Eco_Qty_High { get; set; }

        public double Eco_Qty_Low { get; set; }

        public double Hourly_Rate { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Notes { get; set; }

        public bool Piece_Work { get; set; }

        /// <summary>
        /// Prog_Minutes, Run_Minutes, Set_Minutes and Bundle_Time are doubles, so fractional
        /// minutes such as 2.5 are stored as given.
        /// </summary>
        public double Prog_Minutes { get; set; }

        public string Prog_No { get; set; }

        public bool Requires_Inspection { get; set; }

        public bool Run_As_Second_MC { get; set; }

        public double Run_Minutes { get; set; }

        public double Set_Minutes { get; set; }

        public int SO_Detail_ID { get; set; }

        /// <summary>
        /// A plain int with no uniqueness here, so two rows for the same SO_Detail_ID may share a
        /// Stage.
        /// </summary>
        public int Stage { get; set; }

        public bool Sub_Level { get; set; }

        public string Tool_No { get; set; }

        public bool Use_Routing { get; set; }

        public string Work_Center_ID { get; set; }
    }
}
