/*
 * Holds one accounting-year period: its number, start and end dates, and a display caption.
 */
using System;

namespace NORNEREN.frmAccounting.fmFinacialPlanning.Models
{
    public struct AccountingYearPeriods
    {
        public int Period { get; set; }
        public DateTime Period_Start { get; set; }
        public DateTime Period_End { get; set; }
        public string Caption { get; set; }
    }
}
