// Persistent class of table tblSFDCOperationsOverrunLog (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Reason a stage overran, tied by the integer SFDC_Record to a booking row, keyed by a
    /// generated OID.
    /// </summary>
    public class tblSFDCOperationsOverrunLog : XPLiteObject
    {
        public tblSFDCOperationsOverrunLog() : base()
        {
        }

        public tblSFDCOperationsOverrunLog(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public string Reason_Stage_Overran { get; set; }

        /// <summary>
        /// A bare integer with no XPO reference.
        /// </summary>
        public int SFDC_Record { get; set; }
    }
}
