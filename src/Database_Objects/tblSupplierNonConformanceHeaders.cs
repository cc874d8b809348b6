// Persistent class of table tblSupplierNonConformanceHeaders (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Maps tblSupplierNonConformanceHeaders. tblSupplierNonConformanceDetails also has SNC_ID, as
    /// a plain int column. PO_ID and Our_Contact_ID are plain ints too and load no related object.
    /// </summary>
    public class tblSupplierNonConformanceHeaders : XPLiteObject
    {
        public tblSupplierNonConformanceHeaders() : base()
        {
        }

        public tblSupplierNonConformanceHeaders(Session session) : base(session)
        {
        }

        [Key(true)]
        public int SNC_ID { get; set; }

        public DateTime Date_Raised { get; set; }

        public int Our_Contact_ID { get; set; }

        public int PO_ID { get; set; }
    }
}
