// Persistent class of table tblSalesInvoiceCCDetails (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// One condition entry for a sales invoice tied by SI_ID: condition text, numbering and the
    /// inspector's id, keyed by a generated CC_ID.
    /// </summary>
    public class tblSalesInvoiceCCDetails : XPLiteObject
    {
        public tblSalesInvoiceCCDetails() : base()
        {
        }

        public tblSalesInvoiceCCDetails(Session session) : base(session)
        {
        }

        [Key(true)]
        public int CC_ID { get; set; }

        public string Condition { get; set; }

        /// <summary>
        /// An integer id, not a name.
        /// </summary>
        public int Inspected_By { get; set; }

        public string Numbering { get; set; }

        public int SI_ID { get; set; }
    }
}
