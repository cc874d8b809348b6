// Persistent class of table tblWorkCentreRateHistory (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Each row keeps a WC_Code string and an Hourly_Rate. tblWorkCentres also holds Hourly_Rate,
    /// and neither class copies one to the other.
    /// </summary>
    public class tblWorkCentreRateHistory : XPLiteObject
    {
        public tblWorkCentreRateHistory() : base()
        {
        }

        public tblWorkCentreRateHistory(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public int Changed_By { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value reads DateTime.MinValue.
        /// </summary>
        public DateTime Date { get; set; }

        public double Hourly_Rate { get; set; }

        public string Reason_For_Change { get; set; }

        public string WC_Code { get; set; }
    }
}
