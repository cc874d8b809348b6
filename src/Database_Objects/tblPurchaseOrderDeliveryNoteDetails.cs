// Persistent class of table tblPurchaseOrderDeliveryNoteDetails (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// One receipt line of a purchase order delivery note: date and quantity received, delivery
    /// note, certificate and material test numbers, storage and invoicing flags, and integer links
    /// POD_ID, PRO_ID and NT_ID. The link class
    /// tblPurchaseOrderRequiredDeliveries_DeliveryNoteDetails holds XPO references to this class to
    /// tie a receipt to required deliveries.
    /// </summary>
    public class tblPurchaseOrderDeliveryNoteDetails : XPLiteObject
    {
        public tblPurchaseOrderDeliveryNoteDetails() : base()
        {
        }

        public tblPurchaseOrderDeliveryNoteDetails(Session session) : base(session)
        {
        }

        [Key(true)]
        public int ID { get; set; }

        public string C_Of_A_No { get; set; }

        public bool C_Of_A_Stored { get; set; }

        public string C_of_C_No { get; set; }

        public bool C_of_C_Not_Available { get; set; }

        public bool C_Of_C_Stored { get; set; }

        public DateTime Date_Received { get; set; }

        public string Delivery_Note_No { get; set; }

        public bool Invoiced { get; set; }

        public string MTC_No { get; set; }

        public int NT_ID { get; set; }

        public string Ordered_For { get; set; }

        public bool Packing_Note_Stored { get; set; }

        public int POD_ID { get; set; }

        public int PRO_ID { get; set; }

        /// <summary>
        /// A double, so fractional received quantities are kept as they are.
        /// </summary>
        public double Qty_Received { get; set; }

        public bool Stock_Transaction_Exists { get; set; }

        public bool WPE_Self_Return_Done { get; set; }
    }
}
