// Persistent class of table tblCostCardLabourPrintData (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblCostCardLabourPrintData : XPLiteObject
    {
        public tblCostCardLabourPrintData() : base()
        {
        }

        public tblCostCardLabourPrintData(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        public int Clock_No { get; set; }

        public string Personnel_Name { get; set; }

        public string Print_ID { get; set; }

        public double Prog_Hours { get; set; }

        public double Rate { get; set; }

        /// <summary>
        /// Remake, Rework and Second_MC are strings, not bools, so their content is whatever text
        /// the writer stored.
        /// </summary>
        public string Remake { get; set; }

        public string Rework { get; set; }

        public double Run_Hours { get; set; }

        public string Second_MC { get; set; }

        public double Set_Hours { get; set; }

        public int Stage { get; set; }

        /// <summary>
        /// Total_Hours and Value are stored doubles, and this class does not recompute them from
        /// the hour fields and Rate. For example, Rate 20 and Total_Hours 1.5 need not give a Value
        /// of 30.
        /// </summary>
        public double Total_Hours { get; set; }

        public double Value { get; set; }

        public string Week_Ending { get; set; }

        public string Work_Centre { get; set; }
    }
}
