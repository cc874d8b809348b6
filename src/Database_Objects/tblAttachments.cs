// Persistent class of table tblAttachments (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblAttachments : XPLiteObject
    {
        public tblAttachments() : base()
        {
        }

        public tblAttachments(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Attachment_ID { get; set; }

        public int Attached_By { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Attachment_Description { get; set; }

        public string Attachment_Extension { get; set; }

        /// <summary>
        /// Holds the whole file content, with no Delayed attribute, so loading the object loads
        /// these bytes too. Nothing here checks them against Attachment_Size, which is a separately
        /// stored int.
        /// </summary>
        public byte[] Attachment_File { get; set; }

        public string Attachment_Filename { get; set; }

        public string Attachment_Reference { get; set; }

        public int Attachment_Size { get; set; }

        public string Attachment_Type { get; set; }

        public DateTime Date_Added { get; set; }
    }
}
