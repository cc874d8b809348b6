// Persistent class of table tblPurchaseEnquiryBatchEnquiries (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Maps one batch quantity row through XPO, tied to another row only by the plain integer
    /// PE_Detail_ID, so its own Detail_ID is a separate key.
    /// </summary>
    public class tblPurchaseEnquiryBatchEnquiries : XPLiteObject
    {
        public tblPurchaseEnquiryBatchEnquiries() : base()
        {
        }

        public tblPurchaseEnquiryBatchEnquiries(Session session) : base(session)
        {
        }

        /// <summary>
        /// Key(true) makes Detail_ID generated on first save, so a new object holds zero until
        /// then.
        /// </summary>
        [Key(true)]
        public int Detail_ID { get; set; }

        public double Batch_Qty { get; set; }

        public int PE_Detail_ID { get; set; }
    }
}
