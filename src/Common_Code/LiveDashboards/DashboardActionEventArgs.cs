/*
 * Event data carrying a dashboard action string, plus a Handled flag that starts false and that
 * handlers may set.
 */
using System;

namespace NORNEREN.Common_Code.LiveDashboards
{
    public class DashboardActionEventArgs : EventArgs
    {
        public DashboardActionEventArgs(string action)
        {
            Action = action;
        }

        public string Action { get; private set; }

        public bool Handled
        {
            get;
            set;
        }
    }
}
