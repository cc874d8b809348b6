// Persistent class of table tblSalesOrderChanges (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Old_ and New_ values sit side by side as doubles. A difference, such as New_Qty 12 minus
    /// Old_Qty 10 giving 2, is worked out by callers, not stored.
    /// </summary>
    public class tblSalesOrderChanges : XPLiteObject
    {
        public tblSalesOrderChanges() : base()
        {
        }

        public tblSalesOrderChanges(Session session) : base(session)
        {
        }

        /// <summary>
        /// XPO assigns it when the row is first saved.
        /// </summary>
        [Key(true)]
        public int OID { get; set; }

        public bool Cancelled { get; set; }

        public DateTime Date_Changed { get; set; }

        public double New_Price { get; set; }

        public double New_Qty { get; set; }

        public double Old_Price { get; set; }

        public double Old_Qty { get; set; }

        public int SOD_ID { get; set; }
    }
}
