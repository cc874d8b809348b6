// Persistent class of table tblPurchaseOrderRequiredDeliveries (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// One required delivery, tied to another row by the integer POD_ID: quantity, date required,
    /// currency, nominal, who it is ordered for, and integer links to a works order, routing stage
    /// and batch. Delivery notes attach to it through
    /// tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails.
    /// </summary>
    public class tblPurchaseOrderRequiredDeliveries : XPLiteObject
    {
        public tblPurchaseOrderRequiredDeliveries() : base()
        {
        }

        public tblPurchaseOrderRequiredDeliveries(Session session) : base(session)
        {
        }

        [Key(true)]
        public int ID { get; set; }

        public int Batch_No { get; set; }

        public bool Can_Supply { get; set; }

        public string Currency { get; set; }

        public DateTime Date_Required { get; set; }

        public string NL_ID { get; set; }

        public int Ordered_For_Personnel_ID { get; set; }

        public int POD_ID { get; set; }

        public string ProductCodeIssueLevel { get; set; }

        /// <summary>
        /// A double, so part quantities are stored without rounding.
        /// </summary>
        public double Qty { get; set; }

        public int Routing_Stage { get; set; }

        public int Works_Order_No { get; set; }
    }
}
