// Persistent class of table tblCostCardExternalCostsPrintData (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblCostCardExternalCostsPrintData : XPLiteObject
    {
        public tblCostCardExternalCostsPrintData() : base()
        {
        }

        public tblCostCardExternalCostsPrintData(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        /// <summary>
        /// Cost is stored, not computed here from Unit_Price and a quantity. With Unit_Price 2.5
        /// and Order_Qty 4, Cost stays whatever was written, not necessarily 10.
        /// </summary>
        public double Cost { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }

        public double Invoiced_Qty { get; set; }

        public int Item_No { get; set; }

        public string NL_ID { get; set; }

        public double Order_Qty { get; set; }

        public int PO_ID { get; set; }

        public string Print_ID { get; set; }

        public double Received_Qty { get; set; }

        public string Supplier { get; set; }

        public double Unit_Price { get; set; }
    }
}
