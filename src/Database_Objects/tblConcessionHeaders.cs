// Persistent class of table tblConcessionHeaders (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblConcessionHeaders : XPLiteObject
    {
        public tblConcessionHeaders() : base()
        {
        }

        public tblConcessionHeaders(Session session) : base(session)
        {
        }

        [Key(true)]
        public int No { get; set; }

        /// <summary>
        /// Customer_Contact, Raised_By and SO_ID are plain int ids, so unset ones hold 0.
        /// </summary>
        public int Customer_Contact { get; set; }

        public DateTime Date_Raised { get; set; }

        public int Raised_By { get; set; }

        public int SO_ID { get; set; }
    }
}
