// Persistent class of table tblComDocumentTemplates (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblComDocumentTemplates : XPLiteObject
    {
        public tblComDocumentTemplates() : base()
        {
        }

        public tblComDocumentTemplates(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Template_ID { get; set; }

        /// <summary>
        /// A plain int rather than a persistent-object reference, so XPO loads no related object
        /// for it. An unset value holds 0.
        /// </summary>
        public int Category_ID { get; set; }

        public string Filename { get; set; }

        public string Identifier { get; set; }

        public string Template_Type { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }
    }
}
