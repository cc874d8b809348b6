// Persistent class of table tblSalesOrderRequiredDeliveries (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Maps tblSalesOrderRequiredDeliveries. SOD_ID, SID_ID and SI_ID are plain ints, so nothing is
    /// loaded or checked through them when a row is saved.
    /// </summary>
    public class tblSalesOrderRequiredDeliveries : XPLiteObject
    {
        public tblSalesOrderRequiredDeliveries() : base()
        {
        }

        public tblSalesOrderRequiredDeliveries(Session session) : base(session)
        {
        }

        [Key(true)]
        public int ID { get; set; }

        public int Batch_No { get; set; }

        public int C_Of_A_No { get; set; }

        public string C_of_C_No { get; set; }

        public bool C_of_C_Not_Available { get; set; }

        public bool Credit_Note { get; set; }

        public DateTime Date_Required { get; set; }

        /// <summary>
        /// Date_Required, Date_Sent and Production_Delivery_Date are non-nullable, so a Date_Sent
        /// never set reads DateTime.MinValue, not null.
        /// </summary>
        public DateTime Date_Sent { get; set; }

        public string PO_Item_No { get; set; }

        public DateTime Production_Delivery_Date { get; set; }

        public double Qty { get; set; }

        /// <summary>
        /// Qty and Qty_Sent are separate doubles. A difference, such as Qty 10 and Qty_Sent 4
        /// giving 6, is worked out by callers.
        /// </summary>
        public double Qty_Sent { get; set; }

        public int SI_ID { get; set; }

        public int SI_Line_No { get; set; }

        public int SID_ID { get; set; }

        public int SOD_ID { get; set; }

        public bool Stock_Allocated { get; set; }

        public bool Stock_Fully_Allocated { get; set; }

        public bool Take_From_Stock { get; set; }
    }
}
