/*
 * Holds one period's number, date range and string-keyed values; the date lookup extension matches
 * the range.
 */
using System;
using System.Collections.Generic;

namespace NORNEREN.frmAccounting.fmFinacialPlanning.Models
{
    public class PeriodValues
    {
        public int Period { get; set; }
        public DateTime Period_Start { get; set; }
        public DateTime Period_End { get; set; }
        public Dictionary<string,double> tabValues { get; set; }
    }
}
