// Persistent class of table tblProFormaHeaders (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Key(true) generates PF_ID on first save, and the tblProFormaDetails lines carry that value
    /// as their own PF_ID int.
    /// </summary>
    public class tblProFormaHeaders : XPLiteObject
    {
        public tblProFormaHeaders() : base()
        {
        }

        public tblProFormaHeaders(Session session) : base(session)
        {
        }

        [Key(true)]
        public int PF_ID { get; set; }

        public double Conversion_Rate { get; set; }

        /// <summary>
        /// Converted_SO_ID is a bare int, so a new object starts with 0 here.
        /// </summary>
        public int Converted_SO_ID { get; set; }

        public int Created_By { get; set; }

        public DateTime Created_On { get; set; }

        public string Currency { get; set; }

        /// <summary>
        /// DeliverTo_ID is an int that sits beside a type string, and this class ties it to no
        /// table.
        /// </summary>
        public int DeliverTo_ID { get; set; }

        public string DeliverTo_Type { get; set; }

        public int DeliverToContact_ID { get; set; }

        /// <summary>
        /// DeliveryTime and the other DateTime columns are not nullable, so values that were never
        /// set hold DateTime.MinValue.
        /// </summary>
        public DateTime DeliveryTime { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string External_Notes { get; set; }

        public double Hide_Total { get; set; }

        /// <summary>
        /// Internal_Contact, PF_Client, PF_Company and PF_Rep_Code are XPO references, each stored
        /// as the key of the related row. The other links, such as Quote_ID and Converted_SO_ID,
        /// are bare ints.
        /// </summary>
        public tblPersonnel Internal_Contact { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Internal_Notes { get; set; }

        public int Modified_By { get; set; }

        public DateTime Modified_On { get; set; }

        public bool PF_Authorised { get; set; }

        public tblContacts PF_Client { get; set; }

        public tblCompanies PF_Company { get; set; }

        public DateTime PF_Date { get; set; }

        public tblRepCodes PF_Rep_Code { get; set; }

        public int PFTo_ID { get; set; }

        public string PFTo_Type { get; set; }

        public int PFToContact_ID { get; set; }

        public string PO_No { get; set; }

        public int Quote_ID { get; set; }

        public string Reference { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Typed_Address { get; set; }
    }
}
