// Persistent class of table tblProFormaDetails (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Each row is joined to a tblProFormaHeaders row by the int PF_ID rather than by an XPO
    /// reference, so the header is not loaded with the line.
    /// </summary>
    public class tblProFormaDetails : XPLiteObject
    {
        public tblProFormaDetails() : base()
        {
        }

        public tblProFormaDetails(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Detail_ID { get; set; }

        public double Base_Price { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }

        public double Discount { get; set; }

        public string External_Reference { get; set; }

        /// <summary>
        /// Gross_Value, Net_Price, VAT_Amount and the prices are stored as given, and this class
        /// computes none of them from Qty or Discount.
        /// </summary>
        public double Gross_Value { get; set; }

        public string Issue_Level { get; set; }

        /// <summary>
        /// Line_No is a plain int, and nothing in this class keeps it unique within a PF_ID.
        /// </summary>
        public int Line_No { get; set; }

        public double Net_Price { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Notes { get; set; }

        public int PF_ID { get; set; }

        public string Product_Code { get; set; }

        public double Qty { get; set; }

        public string Section_Header { get; set; }

        public double Unit_Price { get; set; }

        public string UOM { get; set; }

        public double VAT_Amount { get; set; }

        public int VAT_Code { get; set; }
    }
}
