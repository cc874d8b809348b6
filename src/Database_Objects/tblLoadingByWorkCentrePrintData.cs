// Persistent class of table tblLoadingByWorkCentrePrintData (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Holds work-centre loading rows gathered for a print, one per OID, with production details
    /// copied in as plain values. PRO_ID is an int, not a reference, so XPO loads nothing through
    /// it.
    /// </summary>
    public class tblLoadingByWorkCentrePrintData : XPLiteObject
    {
        public tblLoadingByWorkCentrePrintData() : base()
        {
        }

        public tblLoadingByWorkCentrePrintData(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }

        public string Issue_Level { get; set; }

        public double Man_Qty { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Notes { get; set; }

        public string Print_ID { get; set; }

        public int PRO_ID { get; set; }

        public string Product_Code { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Product_Description { get; set; }

        /// <summary>
        /// Stage is text here, unlike the int Stage in tblCostCardSFDCNotesPrintData.
        /// </summary>
        public string Stage { get; set; }

        public DateTime Start_Date_Date { get; set; }

        public string Status { get; set; }

        /// <summary>
        /// Total_Hours is stored as given; it is not computed from Man_Qty.
        /// </summary>
        public double Total_Hours { get; set; }

        public string Work_Centre { get; set; }
    }
}
