// Persistent class of table tblPurchaseEnquiryBatchEnquirieSupplierPrices (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Each row links one Supplier_ID to a PE_Detail_ID through plain ints, with no XPO references.
    /// </summary>
    public class tblPurchaseEnquiryBatchEnquirieSupplierPrices : XPLiteObject
    {
        public tblPurchaseEnquiryBatchEnquirieSupplierPrices() : base()
        {
        }

        public tblPurchaseEnquiryBatchEnquirieSupplierPrices(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Detail_ID { get; set; }

        /// <summary>
        /// Carriage, Other_Costs and Quoted_Price are stored separately for the given Batch_Qty,
        /// and no total is computed here.
        /// </summary>
        public double Carriage { get; set; }

        public double Other_Costs { get; set; }

        public double Quoted_Price { get; set; }

        public int Supplier_ID { get; set; }

        public double Batch_Qty { get; set; }

        public int PE_Detail_ID { get; set; }
    }
}
