namespace NORNEREN.Common_Code.LiveDashboards
{
    /// <summary>
    /// The period filter a browsing screen offers.
    /// </summary>
    public enum DashboardRange
    {
        /// <summary>
        /// Today is zero, so an unset range means Today.
        /// </summary>
        Today,
        Last7Days,
        Last30Days,
    }

    /// <summary>
    /// Members run from Neutral (0) to Critical (4); reordering changes each member's number.
    /// </summary>
    public enum DashboardStatus
    {
        Neutral,
        Good,
        Warning,
        Serious,
        Critical,
    }

    /// <summary>The type of field an action asks the user to fill in.</summary>
    public enum DashboardFieldKind
    {
        Text,
        Paragraph,
        Choice,
        Lookup,
        Check,
        File,
    }

    /// <summary>Which pane of the home screen a dashboard belongs in.</summary>
    public enum DashboardBand
    {
        WaitingOnYou,
        KeepingAnEyeOn,
        NeedsSettingUp,
        GoTo,
    }
}
