// Persistent class of table tblSupplierNonConformanceDetails (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Maps tblSupplierNonConformanceDetails. PO_IN here is an int, while PO_IN on
    /// tblSalesInvoiceDetails is a string, so values do not compare directly across the two.
    /// </summary>
    public class tblSupplierNonConformanceDetails : XPLiteObject
    {
        public tblSupplierNonConformanceDetails() : base()
        {
        }

        public tblSupplierNonConformanceDetails(Session session) : base(session)
        {
        }

        /// <summary>
        /// Set by XPO on first save.
        /// </summary>
        [Key(true)]
        public int OID { get; set; }

        public int PO_IN { get; set; }

        public int POD_ID { get; set; }

        public double Qty_Received { get; set; }

        public double Qty_Rejected { get; set; }

        public int SNC_ID { get; set; }
    }
}
