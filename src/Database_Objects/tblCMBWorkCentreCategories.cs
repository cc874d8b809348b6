// Non-table persistent class: rows come from queries, never saved.
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    [NonPersistent]
    public class tblCMBWorkCentreCategories : XPLiteObject
    {
        public tblCMBWorkCentreCategories() : base()
        {
        }

        public tblCMBWorkCentreCategories(Session session) : base(session)
        {
        }

        [Key]
        public string Category { get; set; }
    }
}
