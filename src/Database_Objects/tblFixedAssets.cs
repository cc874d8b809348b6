// Persistent class of table tblFixedAssets (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Register row for one asset, keyed by a generated Asset_ID. Its type is plain text rather
    /// than a reference, so no type lookup is enforced here.
    /// </summary>
    public class tblFixedAssets : XPLiteObject
    {
        public tblFixedAssets() : base()
        {
        }

        public tblFixedAssets(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Asset_ID { get; set; }

        public string Asset_Type { get; set; }

        /// <summary>
        /// The dates are non-nullable, so any that is left unset, such as Invoice_Scrapped_Date,
        /// reads back as DateTime.MinValue.
        /// </summary>
        public DateTime Date_Aquired { get; set; }

        public DateTime Date_Commissioned { get; set; }

        public string Depreciation_Method { get; set; }

        public double Depreciation_Percent { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }

        public bool Fixed_Asset { get; set; }

        public DateTime Invoice_Scrapped_Date { get; set; }

        public int No { get; set; }

        public double Purchase_Invoice_Value { get; set; }

        /// <summary>
        /// Recycled, Scrapped and Sold are independent flags, and the class allows more than one of
        /// them to be true.
        /// </summary>
        public bool Recycled { get; set; }

        public bool Scrapped { get; set; }

        public string Serial_No { get; set; }

        public bool Sold { get; set; }
    }
}
