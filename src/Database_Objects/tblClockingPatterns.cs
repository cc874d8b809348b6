// Persistent class of table tblClockingPatterns (company database; schema in src/Database/CompanyDatabase.sql).
using System;
using DevExpress.Xpo;

namespace Database_Objects
{
    /// <summary>
    /// Maps one row of tblClockingPatterns through XPO. It holds clock-in and clock-out times,
    /// rounding switches, assumed clock-out settings, break minutes, Hrs and the OT limits, with
    /// CP_Code and Day fields. The class holds no logic, so nothing here enforces or applies these
    /// settings.
    /// </summary>
    public class tblClockingPatterns : XPLiteObject
    {
        public tblClockingPatterns() : base()
        {
        }

        public tblClockingPatterns(Session session) : base(session)
        {
        }

        [Key(true)]
        public int CP_ID { get; set; }

        /// <summary>
        /// Assume_Clock_In_Time is a DateTime. Assume_Clock_Out_Time is a bool, with its amount
        /// held separately in Assume_Clock_Out_Time_Minutes, so the two are set differently.
        /// </summary>
        public DateTime Assume_Clock_In_Time { get; set; }

        public bool Assume_Clock_Out_Time { get; set; }

        public int Assume_Clock_Out_Time_Minutes { get; set; }

        public DateTime Clock_In_Time { get; set; }

        public DateTime Clock_Out_Time { get; set; }

        public string CP_Code { get; set; }

        public int Day { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Description { get; set; }

        public bool Disable_Clock_In_Rounding { get; set; }

        public bool Disable_Clock_Out_Rounding { get; set; }

        /// <summary>
        /// Hrs is stored, not derived here from the clock times or break minutes, so it stays as
        /// written if those change.
        /// </summary>
        public double Hrs { get; set; }

        public int OT1_Hours_Limit { get; set; }

        public int OT2_Hours_Limit { get; set; }

        public bool Start_Of_Day { get; set; }

        public int Total_Break_Minutes { get; set; }

        [Size(SizeAttribute.Unlimited)]
        public string Notes { get; set; }
    }
}
