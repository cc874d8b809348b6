// Persistent class of table tblEmails (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Records one email with its recipients as text and the sender as a tblPersonnel reference.
    /// XPO stores that reference as the person's Personnel_ID, and the person must come from the
    /// same session.
    /// </summary>
    public class tblEmails : XPLiteObject
    {
        public tblEmails() : base()
        {
        }

        public tblEmails(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public string BCC { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Body { get; set; }

        public string CC { get; set; }

        /// <summary>
        /// Date_Sent is non-nullable, so if it is never set it reads back as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime Date_Sent { get; set; }

        public bool isHTML { get; set; }

        public bool Private { get; set; }

        public tblPersonnel Sender_ID { get; set; }

        public string Status { get; set; }

        public string Subject { get; set; }

        public string To { get; set; }
    }
}
