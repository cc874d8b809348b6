// Persistent class of table tblComDocuments (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblComDocuments : XPLiteObject
    {
        public tblComDocuments() : base()
        {
        }

        public tblComDocuments(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Document_ID { get; set; }

        public string CCP { get; set; }

        public int CCP_ID { get; set; }

        public int Created_By { get; set; }

        public string Creator { get; set; }

        public string Filename { get; set; }

        public bool Private { get; set; }

        /// <summary>
        /// The bytes are stored in the row itself. This class does not tie them to the Private
        /// flag, so either can be set without the other.
        /// </summary>
        public byte[] Private_File { get; set; }

        public string Recipient { get; set; }

        /// <summary>
        /// An unset Template_ID holds 0, since it is a value type.
        /// </summary>
        public int Template_ID { get; set; }

        public DateTime Date_Created { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }

        public string Reference { get; set; }

        public int Personnel_ID { get; set; }
    }
}
