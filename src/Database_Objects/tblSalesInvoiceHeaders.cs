// Persistent class of table tblSalesInvoiceHeaders (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Maps tblSalesInvoiceHeaders. XPO references (Internal_Contact, SI_Client, SI_Company,
    /// SI_Rep_Code) load the related object. Plain int ids such as InvoiceTo_ID, DeliverTo_ID and
    /// SO_ID load nothing and must be joined by hand.
    /// </summary>
    public class tblSalesInvoiceHeaders : XPLiteObject
    {
        /// <summary>
        /// Binds the object to XPO's default session (XpoDefault.Session). Code holding its own
        /// Session should use the other constructor, so the object is saved with the rest of that
        /// session's work.
        /// </summary>
        public tblSalesInvoiceHeaders() : base()
        {
        }

        /// <summary>
        /// XPO uses this constructor when it builds objects from loaded rows, so it must stay.
        /// </summary>
        public tblSalesInvoiceHeaders(Session session) : base(session)
        {
        }

        [Key(true)]
        public int SI_ID { get; set; }

        public bool Able_To_Print { get; set; }

        public bool Auto_Posted { get; set; }

        public bool Cancelled { get; set; }

        public bool Carriage_Charged { get; set; }

        public double Carriage_Cost { get; set; }

        public double Conversion_Rate { get; set; }

        public int Created_By { get; set; }

        /// <summary>
        /// The date fields are non-nullable DateTime, so on a new object an unset date reads
        /// DateTime.MinValue; a null check cannot detect it.
        /// </summary>
        public DateTime Created_On { get; set; }

        public bool Credit_Note { get; set; }

        public string Currency { get; set; }

        public int DeliverTo_ID { get; set; }

        public string DeliverTo_Type { get; set; }

        public int DeliverToContact_ID { get; set; }

        public DateTime DeliveryTime { get; set; }

        public int Driver { get; set; }

        public DateTime Due_Date { get; set; }

        public double Euros_Exchange_Rate { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string External_Notes { get; set; }

        public double Hide_Total { get; set; }

        /// <summary>
        /// Reference property: XPO stores the key of the tblPersonnel object in this column and
        /// returns the object on load, so null means no contact is set.
        /// </summary>
        public tblPersonnel Internal_Contact { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Internal_Notes { get; set; }

        public bool Invoice_In_Euros { get; set; }

        public bool Invoice_On_Hold { get; set; }

        public bool Invoice_Open { get; set; }

        public bool Invoice_Printed { get; set; }

        public int InvoiceTo_ID { get; set; }

        public string InvoiceTo_Type { get; set; }

        public int InvoiceToContact_ID { get; set; }

        public int Modified_By { get; set; }

        public DateTime Modified_On { get; set; }

        public bool Packing_Note_Printed { get; set; }

        public bool PDF_Created { get; set; }

        public string PO_No { get; set; }

        public bool Posted_To_Sales_Ledger { get; set; }

        public bool Private { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string QA_Notes { get; set; }

        public string Reference { get; set; }

        public bool Send_CCPAK_With_Transmission { get; set; }

        public bool Send_PN_With_Transmission { get; set; }

        public bool SI_Authorised { get; set; }

        public tblContacts SI_Client { get; set; }

        public tblCompanies SI_Company { get; set; }

        public DateTime SI_Date { get; set; }

        public string SI_ID_String { get; set; }

        public tblRepCodes SI_Rep_Code { get; set; }

        public int SO_ID { get; set; }

        public string Transmission_Method { get; set; }

        public string Transport_Method { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Typed_Address { get; set; }

        public string Typed_Address_Invoice { get; set; }
    }
}
