namespace NORNEREN.Common_Code
{
    /// <summary>
    /// What happened when an update install was requested.
    /// </summary>
    internal enum InstallOutcome
    {
        /// <summary>
        /// Started is zero, so an unset InstallOutcome reads as Started.
        /// </summary>
        Started,
        InstalledNotYetOn,
        CouldNotFetch,
        ScreenObjected,
        CouldNotStart,

        /// <summary>
        /// The same outcome as Started, by the name the installer compares a repair with.
        /// </summary>
        Initiated = Started,
    }
}
