// Persistent class of table tblPersonnelPayHistory (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    public class tblPersonnelPayHistory : XPLiteObject
    {
        public tblPersonnelPayHistory() : base()
        {
        }

        public tblPersonnelPayHistory(Session session) : base(session)
        {
        }

        [Key(true)]
        public int OID { get; set; }

        /// <summary>
        /// For hourly pay, Annual_Salary_Calc multiplies Contracted_Hrs by 52, so it acts as hours
        /// per week there.
        /// </summary>
        public double Contracted_Hrs { get; set; }

        public double OT_1_Multipier { get; set; }

        public int Personnel_ID { get; set; }

        public DateTime From_Date { get; set; }

        /// <summary>
        /// Unlike From_Date, Until_Date is nullable, so a row can be saved with no end date and
        /// then holds null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? Until_Date { get; set; }

        public double Amount { get; set; }

        /// <summary>
        /// Per chooses the branch in Annual_Salary_Calc and must match "/Hour", "/Week" or "/Month"
        /// exactly, including case.
        /// </summary>
        public string Per { get; set; }

        public string Payroll_Frequency { get; set; }

        public double OT_2_Multipier { get; set; }

        public string Job_Description { get; set; }

        public string Department { get; set; }

        public string Reason_For_Change { get; set; }

        /// <summary>The pay as a yearly figure: an hourly rate over the contracted hours of 52 weeks.</summary>
        [NonPersistent]
        public double Annual_Salary_Calc
        {
            get
            {
                // NonPersistent means the value is recomputed on each read and never stored. For
                // example, Amount 12 at "/Hour" with 37.5 hours gives 12*37.5*52 = 23400, 400 at
                // "/Week" gives 20800, and 2000 at "/Month" gives 24000. A null Per or any other
                // Per returns Amount unchanged.
                switch (Per)
                {
                    case "/Hour": return Amount * Contracted_Hrs * 52;
                    case "/Week": return Amount * 52;
                    case "/Month": return Amount * 12;
                    default: return Amount;
                }
            }
        }
    }
}
