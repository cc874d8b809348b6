// Persistent class of table tblProductsStandardCosts (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblProductsStandardCosts : XPLiteObject
    {
        public tblProductsStandardCosts() : base()
        {
        }

        public tblProductsStandardCosts(Session session) : base(session)
        {
        }

        [Key(true)]
        public int Cost_ID { get; set; }

        /// <summary>
        /// The property is spelled Anaylsis_Code, and XPO maps the property name as written, so
        /// renaming it changes the column it maps to.
        /// </summary>
        public string Anaylsis_Code { get; set; }

        public double Cost { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }

        /// <summary>
        /// Start_Date and End_Date are non-nullable and not checked against each other here, and an
        /// unset end holds DateTime.MinValue.
        /// </summary>
        public DateTime End_Date { get; set; }

        public string Product_Key { get; set; }

        public double Single_Cost { get; set; }

        public DateTime Start_Date { get; set; }

        public string UOM { get; set; }

        /// <summary>
        /// Use_Custom_Multiplier is a bool, while Use_Custom_Multiplier_As_Qty is a separate int
        /// quantity held beside it.
        /// </summary>
        public bool Use_Custom_Multiplier { get; set; }

        public int Use_Custom_Multiplier_As_Qty { get; set; }
    }
}
