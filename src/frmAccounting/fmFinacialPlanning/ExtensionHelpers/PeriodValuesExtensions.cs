/*
 * Returns the first period whose date range contains a given date, or null if none does.
 */
using System;
using System.Linq;
using NORNEREN.frmAccounting.fmFinacialPlanning.Models;

namespace NORNEREN.frmAccounting.fmFinacialPlanning.ExtensionHelpers
{
    public static class PeriodValuesExtensions
    {
        public static PeriodValues FindCorrectPeriodFromDate(this PeriodValues[] periodValues, DateTime date)
        {
            // Period_End counts through its whole day: an end of 31 Jan becomes 1 Feb 00:00, so 31
            // Jan 23:59 still matches.
            return periodValues.Where(p => p.Period_Start.Date <= date && p.Period_End.Date.AddDays(1) > date).FirstOrDefault();
        }
    }
}
