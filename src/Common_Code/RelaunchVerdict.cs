namespace NORNEREN.Common_Code
{
    /// <summary>
    /// What happened on the relaunch after an update was installed.
    /// </summary>
    internal enum RelaunchVerdict
    {
        /// <summary>
        /// Nothing is zero, so an unset RelaunchVerdict reads as Nothing.
        /// </summary>
        Nothing,
        Succeeded,
        Failed,
        FailedAgain,
        GaveUp,
        Stale,
    }
}
