/*
 * Event data carrying an action string and a dictionary of values, held as passed rather than
 * copied; RemoveIndex starts at -1 and handlers may change it.
 */
using System;
using System.Collections.Generic;

namespace NORNEREN.Common_Code.LiveDashboards
{
    public class DashboardFormFileEventArgs : EventArgs
    {
        public DashboardFormFileEventArgs(string action, IDictionary<string, string> values)
        {
            Action = action;
            Values = values;
            RemoveIndex = -1;
        }

        public string Action { get; private set; }

        public IDictionary<string, string> Values { get; private set; }

        public int RemoveIndex { get; set; }
    }

}
