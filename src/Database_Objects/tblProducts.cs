// Persistent class of table tblProducts (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblProducts : XPLiteObject
    {
        public tblProducts() : base()
        {
        }

        public tblProducts(Session session) : base(session)
        {
        }

        /// <summary>
        /// Key without true means XPO does not generate Product_Key. It must be set before the
        /// first save and must differ between new rows.
        /// </summary>
        [Key]
        public string Product_Key { get; set; }

        /// <summary>
        /// Amount_Allocated is an int while the other stock amounts are doubles, so it holds only
        /// whole quantities.
        /// </summary>
        public int Amount_Allocated { get; set; }

        public double Amount_In_Manufacture { get; set; }

        public double Amount_In_Stock { get; set; }

        public double Amount_Manufacture_Qty { get; set; }

        public double Amount_On_Order { get; set; }

        /// <summary>
        /// The cost prices, Sales_Price and Default_Markup are decimal here, while the BOM and
        /// routing classes hold their money values as double.
        /// </summary>
        public decimal Average_Cost_Price { get; set; }

        public string Barcode { get; set; }

        public decimal Best_Cost_Price { get; set; }

        public string Brand { get; set; }

        public string Category { get; set; }

        public string Copied_From { get; set; }

        public DateTime Date_Routing_Updated { get; set; }

        public decimal Default_Markup { get; set; }

        public double Economic_Manufacture_Qty { get; set; }

        public double Economic_Order_Qty { get; set; }

        public bool Financial_Plan_Product { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Full_Description { get; set; }

        public bool Individual_Stock_Transactions { get; set; }

        public bool Internal_Manufacture { get; set; }

        public bool Is_Component { get; set; }

        public string Issue_Level { get; set; }

        public decimal Last_Cost_Price { get; set; }

        public bool Lock_Stock_Rebuilding { get; set; }

        public bool Master_Routing { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Notes { get; set; }

        public bool Obsolete { get; set; }

        public string Original_Product_Code { get; set; }

        public string Original_Product_Issue_Level { get; set; }

        /// <summary>
        /// Product_Code and Issue_Level are separate from Product_Key, and this class neither
        /// builds the key from them nor checks it against them.
        /// </summary>
        public string Product_Code { get; set; }

        /// <summary>
        /// Without a Size attribute, the image bytes take XPO's default mapping for byte arrays.
        /// The property is not delayed, so loading a product reads its image along with the row.
        /// </summary>
        public byte[] Product_Image { get; set; }

        public string Product_Type { get; set; }

        public string Purchase_Nominal_Code { get; set; }

        public string Purchase_UOM { get; set; }

        public bool Quote_Only { get; set; }

        public double Replenish_Stock_Level_Qty { get; set; }

        public string Sales_Nominal_Code { get; set; }

        public decimal Sales_Price { get; set; }

        public string Sales_UOM { get; set; }

        public string Select_Default_Supplier_By { get; set; }

        public bool TLA { get; set; }

        /// <summary>
        /// TLA_Checked, TLA_Checked_By and TLA_Checked_On are set independently, and TLA_Checked_On
        /// is non-nullable, holding DateTime.MinValue until it is assigned.
        /// </summary>
        public bool TLA_Checked { get; set; }

        public int TLA_Checked_By { get; set; }

        public DateTime TLA_Checked_On { get; set; }

        public bool WON_Required { get; set; }
    }
}
