// Persistent class of table tblYearEndFileHeaders (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblYearEndFileHeaders : XPLiteObject
    {
        public tblYearEndFileHeaders() : base()
        {
        }

        public tblYearEndFileHeaders(Session session) : base(session)
        {
        }

        /// <summary>
        /// Key(true) has XPO generate YEF_ID on first save.
        /// </summary>
        [Key(true)]
        public int YEF_ID { get; set; }

        /// <summary>
        /// A plain int, not a persistent reference, so no related object is loaded for it.
        /// </summary>
        public int Created_By { get; set; }

        /// <summary>
        /// The DateTime members are non-nullable, so a new object holds DateTime.MinValue in each
        /// until set.
        /// </summary>
        public DateTime Created_On { get; set; }

        public DateTime End_Date { get; set; }

        public DateTime Start_Date { get; set; }
    }
}
