// Persistent class of table tblCostCardSalesInvoicePrintData (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Holds sales invoice lines gathered for a print, one row per OID. Quantities and money are
    /// doubles, so sums can show binary rounding.
    /// </summary>
    public class tblCostCardSalesInvoicePrintData : XPLiteObject
    {
        public tblCostCardSalesInvoicePrintData() : base()
        {
        }

        public tblCostCardSalesInvoicePrintData(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Despatch_Notes { get; set; }

        /// <summary>
        /// The invoice date is text, not DateTime, so sorting or range filters on it compare
        /// strings.
        /// </summary>
        public string Invoice_Date { get; set; }

        public string NL_ID { get; set; }

        public string Print_ID { get; set; }

        public double Qty_Desp { get; set; }

        public int SI_ID { get; set; }

        public int SI_IN { get; set; }

        public double Unit_Price { get; set; }

        /// <summary>
        /// Value is stored as given; the class does not compute it from Qty_Desp and Unit_Price.
        /// </summary>
        public double Value { get; set; }

        public string VAT_Code { get; set; }
    }
}
