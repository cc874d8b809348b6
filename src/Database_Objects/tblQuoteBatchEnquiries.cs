// Persistent class of table tblQuoteBatchEnquiries (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// One batch price row for a quote line, tied by the integer Quote_Detail_ID: batch quantity,
    /// product code, calculated price, markup, quoted price and a Price_Fixed flag.
    /// </summary>
    public class tblQuoteBatchEnquiries : XPLiteObject
    {
        public tblQuoteBatchEnquiries() : base()
        {
        }

        public tblQuoteBatchEnquiries(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Detail_ID { get; set; }

        public double Batch_Qty { get; set; }

        public double Calc_Price { get; set; }

        public double Markup { get; set; }

        public bool Price_Fixed { get; set; }

        public string Product_Code { get; set; }

        public int Quote_Detail_ID { get; set; }

        /// <summary>
        /// Kept apart from Calc_Price, so both values are stored.
        /// </summary>
        public double Quoted_Price { get; set; }
    }
}
