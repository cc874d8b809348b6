// Persistent class of table tblPurchaseEnquirySuppliers (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Ties one supplier company and contact to an enquiry through PE_ID, with a generated OID key.
    /// </summary>
    public class tblPurchaseEnquirySuppliers : XPLiteObject
    {
        public tblPurchaseEnquirySuppliers() : base()
        {
        }

        public tblPurchaseEnquirySuppliers(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        /// <summary>
        /// A bare integer, so XPO loads no company object for it.
        /// </summary>
        public int Company { get; set; }

        public int Contact_No { get; set; }

        public int PE_ID { get; set; }
    }
}
