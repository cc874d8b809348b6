// Persistent class of table tblSalesInvoiceDetails (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Maps one row of tblSalesInvoiceDetails. As an XPLiteObject it has no optimistic-locking or
    /// deferred-deletion column, so Delete removes the row at once and concurrent edits from two
    /// sessions raise no lock conflict.
    /// </summary>
    public class tblSalesInvoiceDetails : XPLiteObject
    {
        public tblSalesInvoiceDetails() : base()
        {
        }

        public tblSalesInvoiceDetails(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Detail_ID { get; set; }

        public double Base_Price { get; set; }

        public double Custom_Multiplier { get; set; }

        /// <summary>
        /// Unlimited size maps the column with no length cap. Plain string fields such as
        /// External_Reference have no Size attribute and take XPO's default string size.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string External_Notes { get; set; }

        public string External_Reference { get; set; }

        public int Final_Inspection_By { get; set; }

        public string Final_Inspection_By_Name { get; set; }

        public double Gross_Value { get; set; }

        public bool Invoice_Only { get; set; }

        public string Issue_Level { get; set; }

        public int Line_No { get; set; }

        public double Net_Price { get; set; }

        public string Nominal_Code { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Notes { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Packing_Notes { get; set; }

        public string PO_IN { get; set; }

        public string PO_No { get; set; }

        public string Product_Code { get; set; }

        public double Qty { get; set; }

        /// <summary>
        /// SI_ID and SOD_ID are plain ints, not XPO references, so loading a line fetches no
        /// related object; any join by them is done in queries.
        /// </summary>
        public int SI_ID { get; set; }

        public int SOD_ID { get; set; }

        public bool TBA { get; set; }

        public double Unit_Price { get; set; }

        public string UOM { get; set; }

        public double VAT_Amount { get; set; }

        public int VAT_Code { get; set; }
    }
}
