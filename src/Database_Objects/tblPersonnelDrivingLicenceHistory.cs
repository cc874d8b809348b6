// Persistent class of table tblPersonnelDrivingLicenceHistory (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Each instance is one row of tblPersonnelDrivingLicenceHistory, and XPLiteObject adds no
    /// locking or soft-delete columns to it.
    /// </summary>
    public class tblPersonnelDrivingLicenceHistory : XPLiteObject
    {
        public tblPersonnelDrivingLicenceHistory() : base()
        {
        }

        public tblPersonnelDrivingLicenceHistory(Session session) : base(session)
        {
        }

        /// <summary>
        /// Key(true) makes XPO generate this int when the object is first saved, so a new object
        /// leaves it at zero.
        /// </summary>
        [Key(true)]
        public int Detail_ID { get; set; }

        public int Checked_By { get; set; }

        public bool Currently_Banned { get; set; }

        /// <summary>
        /// Date_Checked is a non-nullable DateTime, so a check date that was never set holds
        /// DateTime.MinValue.
        /// </summary>
        public DateTime Date_Checked { get; set; }

        public bool Licence_Clean { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Notes { get; set; }

        public int Personnel_ID { get; set; }
    }
}
