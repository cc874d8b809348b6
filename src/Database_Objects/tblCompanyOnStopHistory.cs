// Persistent class of table tblCompanyOnStopHistory (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblCompanyOnStopHistory : XPLiteObject
    {
        public tblCompanyOnStopHistory() : base()
        {
        }

        public tblCompanyOnStopHistory(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public DateTime Date_On_Stop { get; set; }

        public int Company_ID { get; set; }

        /// <summary>
        /// A DateTime value type, so a period not yet ended can hold a value such as
        /// DateTime.MinValue, but never null.
        /// </summary>
        public DateTime Date_Off_Stop { get; set; }
    }
}
