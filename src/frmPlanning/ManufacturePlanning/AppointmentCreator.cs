using System;
using System.Data;
using DevExpress.XtraScheduler;

namespace NORNEREN.frmPlanning.ManufacturePlanning
{
    /// <summary>
    /// Base of the scheduler appointment builders: holds the storage the appointments are created in;
    /// each version turns one stage row into an appointment.
    /// </summary>
    internal abstract class AppointmentCreator
    {
        protected readonly SchedulerStorage _schedulerStorage1;

        protected AppointmentCreator(SchedulerStorage schedulerStorage1)
        {
            _schedulerStorage1 = schedulerStorage1;
        }

        public abstract Appointment CreateAppointmentFromDataRow(DataRow row, DateTime wcStartTime, DateTime wcEndTime);
    }
}
