// Persistent class of table tblConcessionDetails (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Maps a detail line of tblConcessionDetails through XPO. Concession_No and SOD_ID are plain
    /// ints, not object references, so XPO loads no related rows for them.
    /// </summary>
    public class tblConcessionDetails : XPLiteObject
    {
        public tblConcessionDetails() : base()
        {
        }

        public tblConcessionDetails(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public int Concession_No { get; set; }

        /// <summary>
        /// Qty is a double, so fractional quantities are accepted.
        /// </summary>
        public double Qty { get; set; }

        public string Reason_for_Concession { get; set; }

        public int SOD_ID { get; set; }
    }
}
