// Persistent class of table tblStockTransactions_tblAllocationObjects (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Each row names another row by table name and id (Object_Table_Name, Object_ID) rather than
    /// by a typed reference, so XPO can neither load nor check the target. Transaction_ID is a
    /// plain int as well.
    /// </summary>
    public class tblStockTransactions_tblAllocationObjects : XPLiteObject
    {
        public tblStockTransactions_tblAllocationObjects() : base()
        {
        }

        public tblStockTransactions_tblAllocationObjects(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public int Object_ID { get; set; }

        public string Object_Table_Name { get; set; }

        public double Qty { get; set; }

        public int Transaction_ID { get; set; }
    }
}
