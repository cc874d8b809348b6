// Persistent class of table tblPersonnelHoliday (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblPersonnelHoliday : XPLiteObject
    {
        public tblPersonnelHoliday() : base()
        {
        }

        public tblPersonnelHoliday(Session session) : base(session)
        {
        }

        /// <summary>
        /// The key is generated on first save through Key(true).
        /// </summary>
        [Key(true)]
        public int Detail_ID { get; set; }

        public double Adjustment { get; set; }

        public double Annual_Entitlement { get; set; }

        public double Brought_Forward { get; set; }

        public double Days_Entitlement { get; set; }

        /// <summary>
        /// Size Unlimited maps Notes to an unbounded text column, while the other strings take
        /// XPO's default length.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string Notes { get; set; }

        public int Personnel_ID { get; set; }

        /// <summary>
        /// Year is stored as text, so queries and sorts on it compare strings rather than numbers.
        /// </summary>
        public string Year { get; set; }
    }
}
