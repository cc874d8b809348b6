namespace NORNEREN.Common_Code
{
    /// <summary>
    /// The intervals between checks while the program is left running.
    ///
    /// Higher intervals are tested on each tick in turn, so the longer interval wins when both
    /// are due. They are kept in seconds.
    /// </summary>
    class UpdateSchedule
    {
        public const int QuickIntervalSeconds = 15;
        public const int FullIntervalSeconds = 300;

        /// <summary>
        /// Advances the schedule by one second and reports which check, if any, is now due.
        /// </summary>
        public UpdateCheck Tick()
        {
            // Both counters fall every call, so one call must be made per second for the intervals
            // to hold.
            secondsToQuick--;
            secondsToFull--;

            // The full check is tested first and also resets the quick counter, so a full check
            // stands in for a quick one due on the same tick.
            if (secondsToFull <= 0)
            {
                secondsToFull  = FullIntervalSeconds;
                secondsToQuick = QuickIntervalSeconds;
                return UpdateCheck.Full;
            }

            if (secondsToQuick <= 0)
            {
                secondsToQuick = QuickIntervalSeconds;
                return UpdateCheck.Quick;
            }

            return UpdateCheck.None;
        }

        /// <summary>
        /// Restarts both intervals after a check made outside the schedule.
        /// </summary>
        public void Checked()
        {
            secondsToQuick = QuickIntervalSeconds;
            secondsToFull  = FullIntervalSeconds;
        }

        private int secondsToQuick = QuickIntervalSeconds;
        /// <summary>
        /// Starts at the quick interval, so the first full check comes after 15 ticks and then
        /// every 300.
        /// </summary>
        private int secondsToFull  = QuickIntervalSeconds;
    }
}
