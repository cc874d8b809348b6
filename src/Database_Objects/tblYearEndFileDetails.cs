// Persistent class of table tblYearEndFileDetails (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Detail rows name their header only by the int YEF_ID, which is also the key name of
    /// tblYearEndFileHeaders. There is no XPO reference, so loading a detail fetches no header.
    /// </summary>
    public class tblYearEndFileDetails : XPLiteObject
    {
        public tblYearEndFileDetails() : base()
        {
        }

        public tblYearEndFileDetails(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Detail_ID { get; set; }

        public string Account_Group { get; set; }

        public int Checked_By { get; set; }

        public DateTime Checked_On { get; set; }

        /// <summary>
        /// Opening_Balance and Closing_Balance are doubles with no rule between them here. A
        /// difference, such as 150.00 minus 100.00 giving 50.00, is left to callers.
        /// </summary>
        public double Closing_Balance { get; set; }

        public string Nominal_Code { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Notes { get; set; }

        public double Opening_Balance { get; set; }

        public bool Updated { get; set; }

        public int YEF_ID { get; set; }
    }
}
