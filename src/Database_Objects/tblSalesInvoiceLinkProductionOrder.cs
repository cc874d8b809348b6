// Persistent class of table tblSalesInvoiceLinkProductionOrder (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Link rows joining Detail_ID, PRO_ID and SI_ID by plain int columns. OID is the only key, so
    /// the same three values can appear on more than one row.
    /// </summary>
    public class tblSalesInvoiceLinkProductionOrder : XPLiteObject
    {
        public tblSalesInvoiceLinkProductionOrder() : base()
        {
        }

        public tblSalesInvoiceLinkProductionOrder(Session session) : base(session)
        {
        }

        /// <summary>
        /// Set by XPO on first save.
        /// </summary>
        [Key(true)]
        public int OID { get; set; }

        public int Detail_ID { get; set; }

        public int PRO_ID { get; set; }

        public int SI_ID { get; set; }
    }
}
