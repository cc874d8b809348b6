// Persistent class of table tblRouteCardPrintData (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// One line of route card print data, with Is_Routing marking routing rows. It holds integer
    /// links to PRO_ID, Top_Level_PRO_ID, BOM_ID and Routing_ID, stage, work centre, set, run and
    /// programming minutes, tool and program numbers, the required product and quantity, cost,
    /// carriage and markup, first-off inspection details, linked sales orders as text and a
    /// Print_ID string.
    /// </summary>
    public class tblRouteCardPrintData : XPLiteObject
    {
        public tblRouteCardPrintData() : base()
        {
        }

        public tblRouteCardPrintData(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public int BOM_ID { get; set; }

        public bool C_of_A { get; set; }

        public bool C_of_C { get; set; }

        public double Carriage_Price { get; set; }

        public double Cost_Price { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string External_Notes { get; set; }

        public DateTime First_Off_Date { get; set; }

        public string First_Off_Inspector { get; set; }

        public string First_Off_Location { get; set; }

        public string First_Off_Op_Sig { get; set; }

        /// <summary>
        /// An int here, while Req_Product_Qty is a double.
        /// </summary>
        public int First_Off_Qty { get; set; }

        public double Hourly_Rate { get; set; }

        /// <summary>
        /// Intended_Suppler_Name keeps this spelling, which is also the column name.
        /// </summary>
        public string Intended_Suppler_Name { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Internal_Notes { get; set; }

        public bool Is_Routing { get; set; }

        public string Issue_Level { get; set; }

        public DateTime Last_Calc_Start_Date { get; set; }

        /// <summary>
        /// Holds the linked sales orders as one string, not as link rows.
        /// </summary>
        public string Linked_Sales_Orders_String { get; set; }

        public double Percent_Mark_Up { get; set; }

        public string Print_ID { get; set; }

        public int PRO_ID { get; set; }

        public bool Product_In_DB { get; set; }

        public bool Product_Made_Before { get; set; }

        public double Prog_Minutes { get; set; }

        public string Prog_No { get; set; }

        public string Req_Product_Code { get; set; }

        public double Req_Product_Qty { get; set; }

        public int Routing_ID { get; set; }

        public double Run_Minutes { get; set; }

        public double Set_Batch_Cost { get; set; }

        public double Set_Minutes { get; set; }

        public int Stage { get; set; }

        public bool Testing { get; set; }

        public string Tool_No { get; set; }

        /// <summary>
        /// Separate from PRO_ID, so a row can hold its own PRO_ID and a distinct top-level one.
        /// </summary>
        public int Top_Level_PRO_ID { get; set; }

        public string UOM { get; set; }

        public string Work_Center_ID { get; set; }
    }
}
