// Persistent class of table tblAttachmentDescriptions (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblAttachmentDescriptions : XPLiteObject
    {
        public tblAttachmentDescriptions() : base()
        {
        }

        public tblAttachmentDescriptions(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        /// <summary>
        /// Unlimited size lets the description exceed XPO's default string length.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }
    }
}
