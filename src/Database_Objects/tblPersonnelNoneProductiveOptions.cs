// Persistent class of table tblPersonnelNoneProductiveOptions (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Links a Personnel_ID to a PRO_ID through plain int columns, with no XPO references to load.
    /// </summary>
    public class tblPersonnelNoneProductiveOptions : XPLiteObject
    {
        public tblPersonnelNoneProductiveOptions() : base()
        {
        }

        public tblPersonnelNoneProductiveOptions(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        /// <summary>
        /// The flag belongs to each link, so a person with several PRO_ID rows can have a different
        /// value on each row.
        /// </summary>
        public bool Non_Productive_Input_Requires_More_Info { get; set; }

        public int Personnel_ID { get; set; }

        public int PRO_ID { get; set; }
    }
}
