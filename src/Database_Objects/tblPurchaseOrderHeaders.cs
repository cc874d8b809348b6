// Persistent class of table tblPurchaseOrderHeaders (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Purchase order header keyed by a generated PO_ID that detail lines carry as PO_ID. It
    /// records supplier company and contact as integers, currency with a conversion rate, order and
    /// required dates, delivery address and notes, the supplier's reference and transport methods,
    /// and flags for authorisation, hold, cancellation, acknowledgement, privacy and printing
    /// choices.
    /// </summary>
    public class tblPurchaseOrderHeaders : XPLiteObject
    {
        public tblPurchaseOrderHeaders() : base()
        {
        }

        public tblPurchaseOrderHeaders(Session session) : base(session)
        {
        }

        [Key(true)]
        public int PO_ID { get; set; }

        /// <summary>
        /// Authorised and PO_Authorised are separate boolean columns, each stored on its own.
        /// </summary>
        public bool Authorised { get; set; }

        public int Company_No { get; set; }

        public int Contact_No { get; set; }

        public double Conversion_Rate { get; set; }

        public string Currency { get; set; }

        public DateTime Date_Required { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Delivery_Address { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string External_Notes { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Internal_Notes { get; set; }

        public int Our_Contact_No { get; set; }

        public bool PO_Authorised { get; set; }

        public DateTime Purchase_Order_Date { get; set; }

        public bool Purchase_Order_On_Hold { get; set; }

        public string Supplier_Reference { get; set; }

        public string Transport_Method_In { get; set; }

        public string Transport_Method_Out { get; set; }

        public string Type { get; set; }

        public bool Cancelled_Unused { get; set; }

        public bool Confirmation_Only { get; set; }

        public bool Packing_Note_Required { get; set; }

        public bool Private { get; set; }

        public bool Show_Order_Total { get; set; }

        public bool Verbal { get; set; }

        public bool Acknowledged { get; set; }

        public string Acknowledged_By { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so it always holds a value, even while Acknowledged is false.
        /// </summary>
        public DateTime Acknowledged_On { get; set; }
    }
}
