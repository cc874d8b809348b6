// Persistent class of table tblPurchaseOrderDetails (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// One purchase order line keyed by a generated Detail_ID and tied to its header by PO_ID. It
    /// holds a stock Product_ID and, for non-stock items, a part number and description, order and
    /// invoice quantities each with its own unit, base, unit and invoice prices, discount, VAT code
    /// and nominal, cost centre and analysis codes. Flags cover certificates, COSHH sheets,
    /// testing, rework, remake, cancellation and goods-received handling.
    /// </summary>
    public class tblPurchaseOrderDetails : XPLiteObject
    {
        public tblPurchaseOrderDetails() : base()
        {
        }

        public tblPurchaseOrderDetails(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Detail_ID { get; set; }

        public string Analysis_Code { get; set; }

        public double Base_Price { get; set; }

        public bool C_of_A_Required { get; set; }

        public bool C_Of_C_Required { get; set; }

        public bool Cancelled { get; set; }

        public bool COSHH_Data_Sheets_Exists { get; set; }

        public bool COSHH_Data_Sheets_Required { get; set; }

        public string Cost_Centre { get; set; }

        public double Discount_Rate { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string External_Notes { get; set; }

        public bool Individual_Stock_Transactions { get; set; }

        /// <summary>
        /// Instruction_Notes and Instructional_Notes further down are two separate unlimited text
        /// columns; writing one leaves the other unchanged.
        /// </summary>
        [Size(SizeAttribute.Unlimited)]
        public string Instruction_Notes { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Internal_Notes { get; set; }

        /// <summary>
        /// Invoice_Qty and Invoice_UOM sit apart from Order_Qty and Order_UOM, so the two can
        /// differ.
        /// </summary>
        public double Invoice_Qty { get; set; }

        public double Invoice_Unit_Price { get; set; }

        public string Invoice_UOM { get; set; }

        public string Issue_Level { get; set; }

        public int Item_No { get; set; }

        public bool Material_Supplied { get; set; }

        public bool MTC_Required { get; set; }

        public string Nominal_ID { get; set; }

        public bool Non_Goods_Received { get; set; }

        public bool Non_Stock_Item { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Non_Stock_Part_Description { get; set; }

        public string Non_Stock_Part_Number { get; set; }

        public double Order_Qty { get; set; }

        public string Order_UOM { get; set; }

        public int PO_ID { get; set; }

        public string Product_ID { get; set; }

        /// <summary>
        /// Recieved_Qty keeps this spelling because the mapped column name comes from the property
        /// name; renaming the property changes the column XPO reads.
        /// </summary>
        public double Recieved_Qty { get; set; }

        public int Related_To_Asset_ID { get; set; }

        public bool Remake { get; set; }

        public bool Rework { get; set; }

        public string Specification { get; set; }

        public bool Testing_Required { get; set; }

        public double Total_UOM_Qty { get; set; }

        public double Unit_Price { get; set; }

        public double UOM_Length { get; set; }

        public int VAT_Code { get; set; }

        public string Who_Ordered { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Instructional_Notes { get; set; }
    }
}
