// Persistent class of table tblPurchaseEnquiryHeaders (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Purchase enquiry header with dates, header and footer notes, transport methods, our contact
    /// number and a Sent flag, keyed by a generated PE_ID that detail and supplier rows carry as an
    /// integer.
    /// </summary>
    public class tblPurchaseEnquiryHeaders : XPLiteObject
    {
        public tblPurchaseEnquiryHeaders() : base()
        {
        }

        public tblPurchaseEnquiryHeaders(Session session) : base(session)
        {
        }

        /// <summary>
        /// Generated on first save, so child rows can take this value only after the header is
        /// saved.
        /// </summary>
        [Key(true)]
        public int PE_ID { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Footer_Notes { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Header_Notes { get; set; }

        public int Our_Contact_No { get; set; }

        public DateTime PE_Date { get; set; }

        public string Transport_Method_In { get; set; }

        public string Transport_Method_Out { get; set; }

        public bool Sent { get; set; }
    }
}
