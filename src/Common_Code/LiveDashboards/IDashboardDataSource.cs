namespace NORNEREN.Common_Code.LiveDashboards
{
    /// <summary>
    /// Something that can load a dashboard's data for a given range.
    /// </summary>
    public interface IDashboardDataSource
    {
        string Title { get; }
        /// <summary>
        /// The range is one of today, the last 7 days or the last 30 days.
        /// </summary>
        DashboardModel Load(DashboardRange range);
    }
}
