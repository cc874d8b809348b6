// Persistent class of table tblCostCardLabourEstimatedPrintData (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblCostCardLabourEstimatedPrintData : XPLiteObject
    {
        public tblCostCardLabourEstimatedPrintData() : base()
        {
        }

        public tblCostCardLabourEstimatedPrintData(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public double aProg_Hours { get; set; }

        public double aRun_Hours { get; set; }

        public double aSet_Hours { get; set; }

        /// <summary>
        /// aTotal is stored, not summed here. With aProg_Hours 1, aRun_Hours 2 and aSet_Hours 0.5
        /// it stays as written, not necessarily 3.5.
        /// </summary>
        public double aTotal { get; set; }

        public string aWC { get; set; }

        public double eProg_Hours { get; set; }

        public double eRun_Hours { get; set; }

        public double eSet_Hours { get; set; }

        public double eTotal { get; set; }

        public string Print_ID { get; set; }

        public int Stage { get; set; }

        /// <summary>
        /// Var is a stored double and is not recomputed here from eTotal and aTotal.
        /// </summary>
        public double Var { get; set; }

        public string WC { get; set; }
    }
}
