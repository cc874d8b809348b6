// Persistent class of table tblSalesOrderHeaders (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Maps the full row of tblSalesOrderHeaders. tblSalesOrderHeadersReduced maps the same table
    /// with six columns, so each class gives its own object for one SO_ID. A change made through
    /// one is not seen on the other until it is reloaded.
    /// </summary>
    public class tblSalesOrderHeaders : XPLiteObject
    {
        public tblSalesOrderHeaders() : base()
        {
        }

        public tblSalesOrderHeaders(Session session) : base(session)
        {
        }

        [Key(true)]
        public int SO_ID { get; set; }

        public bool Carriage_Charged { get; set; }

        public double Carriage_Cost { get; set; }

        public double Conversion_Rate { get; set; }

        public int Created_By { get; set; }

        public DateTime Created_On { get; set; }

        public string Currency { get; set; }

        public int DeliverTo_ID { get; set; }

        public string DeliverTo_Type { get; set; }

        public int DeliverToContact_ID { get; set; }

        public DateTime DeliveryTime { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string External_Notes { get; set; }

        public double Hide_Total { get; set; }

        public tblPersonnel Internal_Contact { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Internal_Notes { get; set; }

        public int InvoiceTo_ID { get; set; }

        public string InvoiceTo_Type { get; set; }

        public int InvoiceToContact_ID { get; set; }

        public int Modified_By { get; set; }

        public DateTime Modified_On { get; set; }

        public int PF_ID { get; set; }

        public string PO_No { get; set; }

        public bool Private { get; set; }

        public int Quote_ID { get; set; }

        public string Reference { get; set; }

        /// <summary>
        /// Show_Total is a flag while Hide_Total is a double; they are separate columns with no
        /// rule between them here.
        /// </summary>
        public bool Show_Total { get; set; }

        public bool SO_Authorised { get; set; }

        public tblContacts SO_Client { get; set; }

        /// <summary>
        /// XPO stores the referenced company's key here. The raw SQL in frmDatekeeperLinkedRecords
        /// joins this column to tblCompanies.Company_ID to show Company_Name.
        /// </summary>
        public tblCompanies SO_Company { get; set; }

        public DateTime SO_Date { get; set; }

        /// <summary>
        /// Non-nullable dates, so an unset due date reads DateTime.MinValue.
        /// </summary>
        public DateTime SO_Due_Date { get; set; }

        public tblRepCodes SO_Rep_Code { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Typed_Address { get; set; }

        public string Typed_Address_Invoice { get; set; }
    }
}
