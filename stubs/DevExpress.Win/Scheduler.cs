// Stand-in for DevExpress WinForms controls: scheduler appointments as plain data (DevExpress.XtraScheduler).
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.XtraScheduler
{
    public enum AppointmentType { Normal, Pattern, Occurrence, ChangedOccurrence, DeletedOccurrence }

    public class CustomFieldCollection
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public object this[string name]
        {
            get { object value; return values.TryGetValue(name, out value) ? value : null; }
            set { values[name] = value; }
        }
    }

    public class Appointment
    {
        internal Appointment(AppointmentType type)
        {
            Type = type;
        }

        public AppointmentType Type { get; }
        public string Subject { get; set; } = "";
        public string Description { get; set; } = "";
        public object ResourceId { get; set; }
        /// <summary>
        /// Start and End are independent here. In DevExpress, changing Start moves End so that the
        /// duration stays the same.
        /// </summary>
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public CustomFieldCollection CustomFields { get; } = new CustomFieldCollection();
    }

    public class AppointmentCollection : List<Appointment>
    {
    }

    public class SchedulerStorage : Component
    {
        public AppointmentStorage Appointments { get; } = new AppointmentStorage();

        public Appointment CreateAppointment(AppointmentType type)
        {
            return new Appointment(type);
        }
    }

    public class AppointmentStorage
    {
        public AppointmentCollection Items { get; } = new AppointmentCollection();

        public int Add(Appointment appointment)
        {
            Items.Add(appointment);
            return Items.Count - 1;
        }
    }
}
