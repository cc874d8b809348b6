// Persistent class of table tblProductFinancialPlanPeriodValues (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Ties a Product_Key string to a tblAccountingPeriods row through the Period reference, which
    /// is stored as that row's key.
    /// </summary>
    public class tblProductFinancialPlanPeriodValues : XPLiteObject
    {
        public tblProductFinancialPlanPeriodValues() : base()
        {
        }

        public tblProductFinancialPlanPeriodValues(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public tblAccountingPeriods Period { get; set; }

        public string Product_Key { get; set; }

        public double TotalCost { get; set; }

        public double TotalHours { get; set; }

        public double TotalSales { get; set; }

        public double Labour_Hours { get; set; }

        /// <summary>
        /// No_Of_Sales is a double, so it can hold fractional counts.
        /// </summary>
        public double No_Of_Sales { get; set; }

        /// <summary>
        /// Totals and unit values are all stored separately, and nothing in this class derives
        /// PeriodTotal or the unit figures from the others.
        /// </summary>
        public double PeriodTotal { get; set; }

        public double Unit_Cost { get; set; }

        public double Unit_Sales_Value { get; set; }
    }
}
