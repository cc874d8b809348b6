// Persistent class of table tblAccountingPeriods (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblAccountingPeriods : XPLiteObject
    {
        public tblAccountingPeriods() : base()
        {
        }

        public tblAccountingPeriods(Session session) : base(session)
        {
        }

        /// <summary>
        /// Key(true) has XPO generate Period_ID when the object is first saved, so callers leave it
        /// unset.
        /// </summary>
        [Key(true)]
        public int Period_ID { get; set; }

        /// <summary>
        /// Held as text, the same type as tblAccountingYears.Accounting_Year, not as a reference to
        /// that class.
        /// </summary>
        public string Accounting_Year { get; set; }

        public int Period { get; set; }

        public DateTime Period_End { get; set; }

        public DateTime Period_Start { get; set; }
    }
}
