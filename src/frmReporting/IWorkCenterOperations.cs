// Stands in for IWorkCenterOperations, which src/ names but does not hold: the common shape of the
// work-centre operation lists (CompletedOperations, OutstandingOperations, LateOperations,
// OverrunOperations), as those classes implement it.
using System;
using System.Data;

namespace NORNEREN.frmReporting
{
    /// <summary>
    /// A list of production-order routing operations whose last calculated start falls within
    /// StartDate to EndDate, limited to the given work centres or work-centre categories.
    /// </summary>
    interface IWorkCenterOperations
    {
        DateTime StartDate { get; set; }
        DateTime EndDate { get; set; }
        double DayWorkingHours { get; set; }

        DataTable GetOperations(string[] workCenterFilter, WorkCenterGroupByOptions option);
    }
}
