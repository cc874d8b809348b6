// Persistent class of table tblSalesOrderHeaders (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Maps the existing tblSalesOrderHeaders table, not a table of its own name, so queries
    /// through this class read just these six columns.
    /// </summary>
    [Persistent("tblSalesOrderHeaders")]
    public class tblSalesOrderHeadersReduced : XPLiteObject
    {
        public tblSalesOrderHeadersReduced() : base()
        {
        }

        public tblSalesOrderHeadersReduced(Session session) : base(session)
        {
        }

        [Key(true)]
        public int SO_ID { get; set; }

        public string InvoiceTo_Type { get; set; }

        public int InvoiceTo_ID { get; set; }

        public DateTime SO_Date { get; set; }

        public string PO_No { get; set; }

        public string Reference { get; set; }
    }
}
