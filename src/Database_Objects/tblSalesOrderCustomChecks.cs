// Persistent class of table tblSalesOrderCustomChecks (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Holds each requirement text under its own Requirement_ID.
    /// tblSalesOrderCustomChecks_SalesOrderHeaders has a plain int column of the same name, not an
    /// XPO reference, so no requirement object is loaded through it.
    /// </summary>
    public class tblSalesOrderCustomChecks : XPLiteObject
    {
        public tblSalesOrderCustomChecks() : base()
        {
        }

        public tblSalesOrderCustomChecks(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Requirement_ID { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Requirement_Description { get; set; }
    }
}
