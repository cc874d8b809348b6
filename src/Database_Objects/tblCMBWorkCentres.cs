// Non-table persistent class: rows come from queries, never saved.
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Describes query result rows holding WC_Code and a description. As a NonPersistent class, XPO
    /// maps it to no table and never saves it.
    /// </summary>
    [NonPersistent]
    public class tblCMBWorkCentres : XPLiteObject
    {
        public tblCMBWorkCentres() : base()
        {
        }

        public tblCMBWorkCentres(Session session) : base(session)
        {
        }

        [Key]
        public string WC_Code { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string CodeDescription { get; set; }
    }
}
