// Persistent class of table tblQuoteDetails (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// One line of a quote, keyed by a generated Detail_ID and tied to its header by Quote_ID. It
    /// holds product code and issue level, quantities, base, unit and net prices with discount, VAT
    /// and gross value, certificate, FAIR and testing flags, several unlimited note columns and a
    /// Status string. Estimation BOM, routing and batch rows carry a Quote_Detail_ID integer.
    /// </summary>
    public class tblQuoteDetails : XPLiteObject
    {
        public tblQuoteDetails() : base()
        {
        }

        /// <summary>
        /// Binds the object to the given session; the parameterless constructor above leaves XPO to
        /// use its default session.
        /// </summary>
        public tblQuoteDetails(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Detail_ID { get; set; }

        public double Base_Price { get; set; }

        public bool C_of_A { get; set; }

        public bool C_of_C { get; set; }

        public bool C_of_C_M { get; set; }

        public bool C_of_C_MP { get; set; }

        public string Copied_From { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }

        public double Discount { get; set; }

        public int Estimator { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string External_Notes { get; set; }

        public string External_Reference { get; set; }

        public bool FAIR { get; set; }

        public bool Free_Issue_Material { get; set; }

        public double Gross_Value { get; set; }

        public bool Hide { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Internal_Notes { get; set; }

        public string Issue_Level { get; set; }

        /// <summary>
        /// A plain stored integer; nothing here keeps it unique within a quote.
        /// </summary>
        public int Line_No { get; set; }

        public double Man_Qty { get; set; }

        public double Net_Price { get; set; }

        public string Nominal_ID { get; set; }

        public string Product_Code { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string QA_Notes { get; set; }

        public double Qty { get; set; }

        public int Quote_ID { get; set; }

        public bool Routing_Copied_From_Master { get; set; }

        public string Section_Header { get; set; }

        public string Status { get; set; }

        public bool Testing { get; set; }

        public double Unit_Price { get; set; }

        public string UOM { get; set; }

        public double VAT_Amount { get; set; }

        public int VAT_Code { get; set; }

        public string Customer { get; set; }

        /// <summary>
        /// A fourth unlimited text column, separate from External_Notes, Internal_Notes and
        /// QA_Notes.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string Notes { get; set; }
    }
}
