// Persistent class of table tblQuoteDetailsEstimationHeaders (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblQuoteDetailsEstimationHeaders : XPLiteObject
    {
        public tblQuoteDetailsEstimationHeaders() : base()
        {
        }

        public tblQuoteDetailsEstimationHeaders(Session session) : base(session)
        {
        }

        [Key]
        public int Detail_ID { get; set; }

        public int Estimator { get; set; }
    }
}
