// Relaunch verdicts, check schedule, install-on-close reasons,
// release notes window.
using System;
using System.Collections.Generic;
using System.Linq;
using NORNEREN.Common_Code;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    public class UpdateTests
    {
        /// <summary>
        /// Full type names for the Call and New helpers of SystemTestSupport, which reach members
        /// by name.
        /// </summary>
        private const string Relaunch = "NORNEREN.Common_Code.UpdateRelaunch";
        private const string OnClose = "NORNEREN.Common_Code.UpdateOnClose";

        [Fact]
        public void ScheduleGivesTheFirstFullCheckAfterFifteenSecondsThenQuickEveryFifteenAndFullEveryFiveMinutes()
        {
            // One Tick stands for one second, and ToString gives the check that is due. Quick
            // checks fall every 15 seconds, so 15, 30 … 615 gives 615/15 = 41 due checks. Full
            // checks come at 15, then every 300 seconds (315, 615), and take the place of the
            // quick check in those seconds.
            object schedule = New("NORNEREN.Common_Code.UpdateSchedule");
            var due = new Dictionary<int, string>();
            for (int second = 1; second <= 615; second++)
            {
                string check = CallOn(schedule, "Tick").ToString();
                if (check != "None") due[second] = check;
            }
            Assert.Equal("Full", due[15]);
            Assert.Equal("Quick", due[30]);
            Assert.Equal("Quick", due[300]);
            Assert.Equal("Full", due[315]);
            Assert.Equal("Full", due[615]);
            Assert.Equal(41, due.Count);
            // A check made outside the schedule restarts both intervals.
            CallOn(schedule, "Checked");
            for (int second = 1; second < 15; second++) Assert.Equal("None", CallOn(schedule, "Tick").ToString());
            Assert.Equal("Quick", CallOn(schedule, "Tick").ToString());
        }

        /// <summary>
        /// Judge takes the pending version, the running version, the attempts so far, when the
        /// install was tried, and now. A missing or unparsable pending version gives Nothing. A
        /// running version equal to or above the pending one gives Succeeded whatever the attempt
        /// count. Otherwise, with 0 attempts, 168 hours ago is Failed and 169 is Stale; 1 attempt
        /// gives FailedAgain and 2 give GaveUp.
        /// </summary>
        [Theory]
        [InlineData(null, "1.0.0.5", 0, 1, "Nothing")]
        [InlineData("1.0.0.6", "1.0.0.5", 0, 169, "Stale")]
        [InlineData("1.0.0.6", "1.0.0.5", 0, 168, "Failed")]
        [InlineData("1.0.0.6", "1.0.0.5", 1, 1, "FailedAgain")]
        [InlineData("1.0.0.6", "1.0.0.5", 2, 1, "GaveUp")]
        [InlineData("1.0.0.6", "1.0.0.7", 5, 1, "Succeeded")]
        [InlineData("1.0.0.6", "1.0.0.6", 0, 1, "Succeeded")]
        [InlineData("garbage", "1.0.0.6", 0, 1, "Nothing")]
        public void RelaunchVerdictFollowsVersionAttemptsAndAge(string pending, string running, int attempts, int hoursAgo, string verdict)
        {
            // A fixed now makes each age an exact number of hours.
            DateTime now = new DateTime(2025, 3, 10, 12, 0, 0);
            Assert.Equal(verdict, Call(Relaunch, "Judge", pending, running, attempts, now.AddHours(-hoursAgo), now).ToString());
        }

        /// <summary>
        /// Wrapping the exception makes the check look past the outer exception to its inner one.
        /// </summary>
        private static Exception Wrapped(Exception inner)
        {
            return new InvalidOperationException("outer", inner);
        }

        [Fact]
        public void DamagedInstallIsToldFromAnUnreachableServer()
        {
            // An UnauthorizedAccessException one level down counts as damage. An ArgumentException
            // counts only with that exact message. A WebException does not count even when it
            // wraps an UnauthorizedAccessException. Null gives false and does not throw.
            Func<Exception, bool> damaged = ex => (bool)Call(Relaunch, "LooksLikeADamagedInstall", ex);
            Assert.True(damaged(Wrapped(new UnauthorizedAccessException())));
            Assert.True(damaged(new ArgumentException("Value does not fall within the expected range.")));
            Assert.False(damaged(new ArgumentException("Bad argument")));
            Assert.False(damaged(new System.Net.WebException("down", new UnauthorizedAccessException())));
            Assert.False(damaged(new NullReferenceException()));
            Assert.False(damaged(null));
        }

        [Theory]
        [InlineData("UserClosing", true, true)]
        [InlineData(" ApplicationExitCall ", true, true)]
        [InlineData("userclosing", true, false)]
        [InlineData("WindowsShutDown", true, false)]
        [InlineData("UserClosing", false, false)]
        [InlineData(null, true, false)]
        public void UpdateIsInstalledOnlyBehindAnOrdinaryClose(string reason, bool waiting, bool install)
        {
            // The reason is matched after surrounding spaces are trimmed but with case kept, so
            // "userclosing" fails. Only UserClosing and ApplicationExitCall qualify, only while an
            // update is waiting, and a null reason gives false.
            Assert.Equal(install, (bool)Call(OnClose, "WorthInstalling", reason, waiting));
        }

        [Fact]
        public void HighestWaitingVersionIsKept()
        {
            try
            {
                // Waiting keeps the highest version offered: 2.1 beats 2.0.9, and null leaves it
                // as it is. get_ calls the property getters.
                Call(OnClose, "Waiting", new Version(2, 1));
                Call(OnClose, "Waiting", new Version(2, 0, 9));
                Call(OnClose, "Waiting", (Version)null);
                Assert.Equal(new Version(2, 1), Call(OnClose, "get_WantedVersion"));
                Assert.True((bool)Call(OnClose, "get_Pending"));
            }
            finally
            {
                // The waiting version is held across calls, so Forget clears it for the tests that
                // follow.
                Call(OnClose, "Forget");
            }
        }

        private static ReleaseNotes.Section Dated(string heading, int year, int month, int day)
        {
            // A section made from a heading alone has no release date, like "This build" below.
            // Released is set by reflection to date the others.
            var section = new ReleaseNotes.Section(heading);
            typeof(ReleaseNotes.Section).GetProperty("Released").SetValue(section, (DateTime?)new DateTime(year, month, day));
            return section;
        }

        [Fact]
        public void ReleaseNotesShowTheLastWeekOrElseTheNewestRelease()
        {
            var all = new List<ReleaseNotes.Section> { new ReleaseNotes.Section("This build"), Dated("May", 2024, 5, 3), Dated("April", 2024, 4, 1), Dated("March", 2024, 3, 1) };
            // Within keeps undated sections and the dated ones in the week up to today. When none
            // is that recent, it keeps the newest dated one.
            Func<DateTime, string> shown = today => string.Join(",", ((List<ReleaseNotes.Section>)Call("NORNEREN.Common_Code.ReleaseNotes", "Within", all, today)).Select(s => s.Heading));
            // May is exactly 7 days before the first today and is kept, so the week's edge is
            // inclusive. On the second today nothing is that recent, so May is kept as the newest.
            Assert.Equal("This build,May", shown(new DateTime(2024, 5, 10)));
            Assert.Equal("This build,May", shown(new DateTime(2024, 6, 30)));
            all.RemoveAt(1);
            // With May removed, April becomes the newest dated section and is kept.
            Assert.Equal("This build,April", shown(new DateTime(2024, 5, 10)));
        }
    }
}
