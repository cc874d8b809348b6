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
    /// Members run from Neutral (0) to Critical (4), then Bad (5) and Info (6); reordering changes
    /// each member's number.
    /// </summary>
    public enum DashboardStatus
    {
        Neutral,
        Good,
        Warning,
        Serious,
        Critical,
        // Added after Critical so the members above keep their numbers; the work-centre load
        // dashboard marks late work Bad and work over its planned hours Info. The renderer has no
        // colour for either, so they draw in the muted colour with the round glyph.
        Bad,
        Info,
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
