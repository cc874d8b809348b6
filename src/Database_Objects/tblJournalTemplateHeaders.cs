// Persistent class of table tblJournalTemplateHeaders (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Header of a journal template, with a generated ID key that is separate from the caller-set
    /// No. Posting_Date is non-nullable and reads back as DateTime.MinValue when unset.
    /// </summary>
    public class tblJournalTemplateHeaders : XPLiteObject
    {
        public tblJournalTemplateHeaders() : base()
        {
        }

        public tblJournalTemplateHeaders(Session session) : base(session)
        {
        }

        [Key(true)]
        public int ID { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Narrative { get; set; }

        public int No { get; set; }

        public DateTime Posting_Date { get; set; }

        /// <summary>
        /// Type is free text, limited to XPO's default string size.
        /// </summary>
        public string Type { get; set; }
    }
}
