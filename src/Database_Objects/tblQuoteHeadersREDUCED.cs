// Persistent class of table tblQuoteHeaders (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Narrower class on the same table: Persistent maps it to tblQuoteHeaders, but it reads and
    /// writes only the key, quote-to target, notes, PO number, authorisation, date and reference,
    /// so writes through it touch only these columns.
    /// </summary>
    [Persistent("tblQuoteHeaders")]
    public class tblQuoteHeadersREDUCED : XPLiteObject
    {
        public tblQuoteHeadersREDUCED() : base()
        {
        }

        public tblQuoteHeadersREDUCED(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Quote_ID { get; set; }

        public string QuoteTo_Type { get; set; }

        public int QuoteTo_ID { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string External_Notes { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Internal_Notes { get; set; }

        public string PO_No { get; set; }

        public bool Quote_Authorised { get; set; }

        public DateTime Quote_Date { get; set; }

        public string Reference { get; set; }
    }
}
