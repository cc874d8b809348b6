// Persistent class of table tblPurchaseEnquiryDetails (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Holds one purchase enquiry line: product code, issue level, description, notes, certificate
    /// and testing flags, and a sub-level flag. It is tied to its enquiry by PE_ID and to
    /// estimation rows by Estimation_BOM_ID and Estimation_Detail_ID, all plain integers that XPO
    /// does not resolve to objects.
    /// </summary>
    public class tblPurchaseEnquiryDetails : XPLiteObject
    {
        public tblPurchaseEnquiryDetails() : base()
        {
        }

        public tblPurchaseEnquiryDetails(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Detail_ID { get; set; }

        public bool C_of_A_Required { get; set; }

        public bool C_of_C_MP_Required { get; set; }

        public bool C_of_C_Required { get; set; }

        /// <summary>
        /// SizeAttribute.Unlimited maps this to an unlimited-length text column instead of XPO's
        /// default 100-character string column.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }

        public int Estimation_BOM_ID { get; set; }

        public int Estimation_Detail_ID { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string External_Notes { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Internal_Notes { get; set; }

        public string Issue_Level { get; set; }

        public int Item_No { get; set; }

        public int PE_ID { get; set; }

        public string Product_Code { get; set; }

        public bool Sub_Level { get; set; }

        public bool Testing_Required { get; set; }
    }
}
