// Persistent class of table tblProductionOrderHeaders (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblProductionOrderHeaders : XPLiteObject
    {
        public tblProductionOrderHeaders() : base()
        {
        }

        public tblProductionOrderHeaders(Session session) : base(session)
        {
        }

        /// <summary>
        /// Key(true) generates PRO_ID on first save. tblProductionOrderRoutingBOMs,
        /// tblProductionOrderRoutingRoutings, tblProductionReworkRemake and
        /// tblPersonnelNoneProductiveOptions each hold a PRO_ID int for this key.
        /// </summary>
        [Key(true)]
        public int PRO_ID { get; set; }

        /// <summary>
        /// Cancelled, Complete, Issued, Started and On_Hold are separate bools, and this class
        /// enforces no order or exclusion between them, so Cancelled and Complete can both be true.
        /// </summary>
        public bool Cancelled { get; set; }

        public bool Complete { get; set; }

        /// <summary>
        /// Completed_On and the other DateTime fields are non-nullable, so a new order holds
        /// DateTime.MinValue in each of them until it is set.
        /// </summary>
        public DateTime Completed_On { get; set; }

        public string Copied_From { get; set; }

        public int Created_By { get; set; }

        public DateTime Created_On { get; set; }

        public DateTime Date_Issued { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string External_Notes { get; set; }

        public int Group_ID { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Internal_Notes { get; set; }

        public string Issue_Level { get; set; }

        public bool Issued { get; set; }

        public string Issued_By { get; set; }

        /// <summary>
        /// Man_Qty and Qty_Complete are independent doubles, and nothing here stops Qty_Complete
        /// from exceeding Man_Qty.
        /// </summary>
        public double Man_Qty { get; set; }

        public int Modified_By { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Non_Productive_Description { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Notes { get; set; }

        public bool On_Hold { get; set; }

        public bool Override_DueDate_Lookup { get; set; }

        public DateTime PRO_Date { get; set; }

        public string Product_Code { get; set; }

        public int PROTo_ID { get; set; }

        /// <summary>
        /// PROTo_Type is a free string next to the PROTo_ID int, and this class does not tie the id
        /// to any table.
        /// </summary>
        public string PROTo_Type { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string QA_Notes { get; set; }

        public double Qty_Complete { get; set; }

        public double Recovery_Price { get; set; }

        public bool Routing_Checked { get; set; }

        public int Routing_Checked_By { get; set; }

        public bool Routing_Copied_From_Master { get; set; }

        public DateTime SB_Due_Date { get; set; }

        public bool Show_On_Manufacture_Plan { get; set; }

        public int SO_Detail_ID { get; set; }

        public int SO_ID { get; set; }

        public int SOD_Required_Delivery_ID { get; set; }

        public DateTime Start_Date { get; set; }

        public bool Started { get; set; }

        public bool Stock_Build { get; set; }

        /// <summary>
        /// sub_PRO_ID and sub_PRO_Detail_ID are plain ints like PRO_ID, and zero is their value on
        /// a new object.
        /// </summary>
        public int sub_PRO_Detail_ID { get; set; }

        public int sub_PRO_ID { get; set; }

        public bool TLA { get; set; }

        public string Company_Name { get; set; }
    }
}
