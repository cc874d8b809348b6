// Persistent class of table tblRemittanceDetails (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Record of a sent remittance with date sent, destination, recipient and transmission method.
    /// </summary>
    public class tblRemittanceDetails : XPLiteObject
    {
        public tblRemittanceDetails() : base()
        {
        }

        public tblRemittanceDetails(Session session) : base(session)
        {
        }

        /// <summary>
        /// Key without auto-generation on a string, so Reference must be set before saving and be
        /// unique.
        /// </summary>
        [Key]
        public string Reference { get; set; }

        public DateTime Date_Remittance_Sent { get; set; }

        public string Destination { get; set; }

        public string Recipient { get; set; }

        public string Remittance_Trans_Method { get; set; }
    }
}
