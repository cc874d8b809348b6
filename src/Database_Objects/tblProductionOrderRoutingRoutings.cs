// Persistent class of table tblProductionOrderRoutingRoutings (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblProductionOrderRoutingRoutings : XPLiteObject
    {
        public tblProductionOrderRoutingRoutings() : base()
        {
        }

        public tblProductionOrderRoutingRoutings(Session session) : base(session)
        {
        }

        /// <summary>
        /// The key is generated on first save. PRO_ID ties the row to a tblProductionOrderHeaders
        /// key, Stage is a plain int, and nothing here keeps Stage unique within a PRO_ID.
        /// </summary>
        [Key(true)]
        public int Routing_ID { get; set; }

        /// <summary>
        /// Most columns share names and types with tblProductRoutings. Others, such as the
        /// First_Off_ group, Qty_Complete and Stage_Complete, appear only here.
        /// </summary>
        public bool Alternative { get; set; }

        public double Bundle_Time { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }

        public double Eco_Qty_High { get; set; }

        public double Eco_Qty_Low { get; set; }

        /// <summary>
        /// The First_Off_ fields are a non-nullable date, three strings and an int quantity, and
        /// each is filled independently.
        /// </summary>
        public DateTime First_Off_Date { get; set; }

        public string First_Off_Inspector { get; set; }

        public string First_Off_Location { get; set; }

        public string First_Off_Op_Sig { get; set; }

        public int First_Off_Qty { get; set; }

        public double Hourly_Rate { get; set; }

        public bool Include_In_Start_Date_Calculation { get; set; }

        public DateTime Last_Calc_Start_Date { get; set; }

        public string Nominal_ID { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Notes { get; set; }

        public bool Piece_Work { get; set; }

        public int PRO_ID { get; set; }

        public double Prog_Minutes { get; set; }

        public string Prog_No { get; set; }

        /// <summary>
        /// Qty_Complete and Stage_Complete are stored separately, so setting one does not change
        /// the other.
        /// </summary>
        public double Qty_Complete { get; set; }

        public bool Requires_Inspection { get; set; }

        public bool RM { get; set; }

        public bool Run_As_Second_MC { get; set; }

        public double Run_Minutes { get; set; }

        public bool RW { get; set; }

        public double Set_Minutes { get; set; }

        public int Stage { get; set; }

        public bool Stage_Complete { get; set; }

        public DateTime System_Calc_Start_Date { get; set; }

        /// <summary>
        /// Tool_No, Prog_No and Work_Center_ID are plain strings at XPO's default length, with no
        /// reference to another table.
        /// </summary>
        public string Tool_No { get; set; }

        public bool Use_Routing { get; set; }

        public string Work_Center_ID { get; set; }
    }
}
