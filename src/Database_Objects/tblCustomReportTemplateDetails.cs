// Persistent class of table tblCustomReportTemplateDetails (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Describes one cell of a report template by Template_ID, Line_No and Column_No, with its
    /// formula and text styling. No index or uniqueness is declared on those three, so duplicates
    /// are not blocked here.
    /// </summary>
    public class tblCustomReportTemplateDetails : XPLiteObject
    {
        public tblCustomReportTemplateDetails() : base()
        {
        }

        public tblCustomReportTemplateDetails(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public bool Bold { get; set; }

        public int Column_No { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }

        /// <summary>
        /// Colours are held as text; the class does not check their format.
        /// </summary>
        public string Font_Colour { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Formula { get; set; }

        public bool Italic { get; set; }

        public string Line_Colour { get; set; }

        public int Line_No { get; set; }

        public string Line_Type { get; set; }

        /// <summary>
        /// Spacing values are plain ints, with no unit or range enforced.
        /// </summary>
        public int Space_Above { get; set; }

        public int Space_Below { get; set; }

        public bool Underline { get; set; }

        public int Template_ID { get; set; }
    }
}
