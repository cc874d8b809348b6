// Persistent class of table tblFormUsageStatus (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Records a user, a form, a record and a time. No uniqueness is declared on Form_Name,
    /// Record_ID and User_ID, so this class does not block repeated rows.
    /// </summary>
    public class tblFormUsageStatus : XPLiteObject
    {
        public tblFormUsageStatus() : base()
        {
        }

        public tblFormUsageStatus(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public string Form_Name { get; set; }

        public int Record_ID { get; set; }

        public DateTime Time { get; set; }

        public int User_ID { get; set; }
    }
}
