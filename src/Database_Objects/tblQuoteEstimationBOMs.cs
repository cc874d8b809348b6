// Persistent class of table tblQuoteEstimationBOMs (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// One bill-of-materials entry of a quote estimation, keyed by a generated BOM_ID and tied to a
    /// quote line by Quote_Detail_ID. It describes the required product, quantity, length and unit,
    /// the supplier and part number, and costing inputs: cost, carriage, set batch cost, other
    /// costs, raw material cost, markup and minimum order value. It also carries economic quantity
    /// bounds, a routing stage, a work centre and an integer PE_ID.
    /// </summary>
    public class tblQuoteEstimationBOMs : XPLiteObject
    {
        public tblQuoteEstimationBOMs() : base()
        {
        }

        public tblQuoteEstimationBOMs(Session session) : base(session)
        {
        }

        [Key(true)]
        public int BOM_ID { get; set; }

        public bool Alternative { get; set; }

        public bool C_of_A { get; set; }

        public bool C_of_C { get; set; }

        public bool C_of_C_MP { get; set; }

        public double Carriage_Price { get; set; }

        public bool Component { get; set; }

        public double Component_Length { get; set; }

        public string Copied_From { get; set; }

        public double Cost_Price { get; set; }

        public double Days { get; set; }

        /// <summary>
        /// Eco_Qty_Low and Eco_Qty_High are two independent doubles; nothing here keeps low at or
        /// below high.
        /// </summary>
        public double Eco_Qty_High { get; set; }

        public double Eco_Qty_Low { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string External_Notes { get; set; }

        public string Issue_Level { get; set; }

        public double MFR_Order_Qty { get; set; }

        public double Minimum_Order_Value { get; set; }

        public string Nominal_ID { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Notes { get; set; }

        public double Other_Costs { get; set; }

        public int PE_ID { get; set; }

        /// <summary>
        /// A string column distinct from the integer PE_ID above.
        /// </summary>
        public string PE_IN { get; set; }

        public double Percent_Mark_Up { get; set; }

        public int Quote_Detail_ID { get; set; }

        public bool Quoted { get; set; }

        public bool Quoted_Estimated { get; set; }

        public string Req_Product_Code { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Req_Product_Description { get; set; }

        public double Req_Product_Qty { get; set; }

        public double RM_Cost { get; set; }

        public bool Routing_Copied_From_Master { get; set; }

        public int Routing_Stage { get; set; }

        public double Set_Batch_Cost { get; set; }

        public string SPE_RN { get; set; }

        public bool Sub_Level { get; set; }

        public bool Sub_Level_Complete { get; set; }

        /// <summary>
        /// A bare integer, unlike the object references used in tblQuoteHeaders, so no supplier
        /// object is loaded.
        /// </summary>
        public int Supplier_ID { get; set; }

        public string Supplier_Part_No { get; set; }

        public bool Testing { get; set; }

        public string Type { get; set; }

        public string UOM { get; set; }

        public double UOM_Length { get; set; }

        public string Work_Center_ID { get; set; }
    }
}
