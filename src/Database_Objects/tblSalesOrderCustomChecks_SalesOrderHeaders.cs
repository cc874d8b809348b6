// Persistent class of table tblSalesOrderCustomChecks_SalesOrderHeaders (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Pairs a Requirement_ID with an SO_ID, plus Checked_By and DateTime_Checked. OID is the only
    /// key, so the same pair can be stored more than once.
    /// </summary>
    public class tblSalesOrderCustomChecks_SalesOrderHeaders : XPLiteObject
    {
        public tblSalesOrderCustomChecks_SalesOrderHeaders() : base()
        {
        }

        public tblSalesOrderCustomChecks_SalesOrderHeaders(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public bool Checked { get; set; }

        public string Checked_By { get; set; }

        /// <summary>
        /// Non-nullable, so a row whose date was never set reads DateTime.MinValue, not null.
        /// </summary>
        public DateTime DateTime_Checked { get; set; }

        public int Requirement_ID { get; set; }

        public int SO_ID { get; set; }
    }
}
