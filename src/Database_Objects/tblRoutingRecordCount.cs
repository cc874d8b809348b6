// Persistent class of table tblRoutingRecordCount (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Holds last and actual BOM and routing counts, with who created the row and when, keyed by a
    /// generated ID.
    /// </summary>
    public class tblRoutingRecordCount : XPLiteObject
    {
        public tblRoutingRecordCount() : base()
        {
        }

        public tblRoutingRecordCount(Session session) : base(session)
        {
        }

        [Key(true)]
        public int ID { get; set; }

        public int Actual_BOM_Count { get; set; }

        public int Actual_Routing_Count { get; set; }

        public string Created_By { get; set; }

        /// <summary>
        /// A string, not a DateTime, so it keeps whatever format was stored and does not sort as a
        /// date.
        /// </summary>
        public string Created_On { get; set; }

        public int Last_BOM_Count { get; set; }

        public int Last_Routing_Count { get; set; }
    }
}
