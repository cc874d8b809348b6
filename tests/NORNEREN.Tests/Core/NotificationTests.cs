// Notifications, stuck mail, mail queue cancel, alert recipients.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NORNEREN.Common_Code;
using Xunit;
using static NORNEREN.Tests.SystemTestSupport;

namespace NORNEREN.Tests
{
    /// <summary>
    /// The "Database" collection shares the SqlServerFixture, and xUnit runs the tests of one
    /// collection one at a time.
    /// </summary>
    [Collection("Database")]
    public class NotificationTests
    {
        /// <summary>
        /// Everybody is the audience set of a user who has no wider role.
        /// </summary>
        private static readonly string[] Everybody = { Notifications.AudienceEverybody };
        private readonly SqlServerFixture server;

        public NotificationTests(SqlServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void RaisedNotificationIsListedUnreadUntilMarkedRead()
        {
            // The exact counts below assume that after NewCompany the tables hold only what this
            // test adds.
            NewCompany(server);
            int raiser = Person("Ann", PersonnelRoles.Manager);
            int reader = Person("Bob", PersonnelRoles.Manager);
            int raised = 0;
            Action count = () => raised++;
            // The handler is removed straight after Raise because the event is static and would
            // otherwise fire in later tests.
            Notifications.Raised += count;
            // Raise trims the summary and turns a detail of spaces into "".
            int id = Notifications.Raise(Notifications.CategoryScrap, Notifications.AudienceEverybody, " Scrap on PRO 12 ", "  ", "PRO12", raiser);
            Notifications.Raised -= count;
            Assert.True(id > 0);
            Assert.Equal(1, raised);
            Notifications.Notification n = Notifications.Recent(Everybody, reader, false).Single();
            Assert.Equal("Scrap on PRO 12", n.Summary);
            Assert.Equal("", n.Detail);
            // RaisedBy is the raiser's full name; this helper's person "Ann" reads as "Ann
            // Tester".
            Assert.Equal("Ann Tester", n.RaisedBy);
            Assert.False(n.IsRead);
            Assert.Equal(1, Notifications.UnreadCount(Everybody, reader));
            Assert.True(Notifications.MarkRead(id, reader));
            // Marking the same notification again still returns true, and only one read row exists
            // afterwards.
            Assert.True(Notifications.MarkRead(id, reader));
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM tblNotificationsRead"));
            Assert.Equal(0, Notifications.UnreadCount(Everybody, reader));
            Assert.Empty(Notifications.Recent(Everybody, reader, false));
            Assert.True(Notifications.Recent(Everybody, reader, true).Single().IsRead);
            // Another person's read marker does not count for Ann.
            Assert.Equal(1, Notifications.UnreadCount(Everybody, raiser));
        }

        [Fact]
        public void ListIsLimitedToTheAudiencesAndTheWindowNewestFirst()
        {
            NewCompany(server);
            int me = Person("Ann", PersonnelRoles.Manager);
            int first = Notifications.Raise("A", Notifications.AudienceEverybody, "first", null, null);
            int second = Notifications.Raise("A", Notifications.AudienceSeniorManagement, "second", null, null);
            Notifications.Raise("A", Notifications.AudienceAdministrators, "not mine", null, null);
            int old = Notifications.Raise("A", Notifications.AudienceEverybody, "old", null, null);
            // Moving "first" back an hour makes "second" the newer one, so the newest-first order
            // is fixed.
            Sql("UPDATE tblNotifications SET Raised_On = DATEADD(hour, -1, Raised_On) WHERE Notification_ID = @p0", first);
            // At 31 days old, "old" falls outside the window; "not mine" is left out by its
            // audience.
            Sql("UPDATE tblNotifications SET Raised_On = DATEADD(day, -31, GETDATE()) WHERE Notification_ID = @p0", old);
            string[] mine = { Notifications.AudienceEverybody, Notifications.AudienceSeniorManagement };
            Assert.Equal(new[] { second, first }, Notifications.Recent(mine, me, true).Select(n => n.Id));
            Assert.Equal(2, Notifications.UnreadCount(mine, me));
            // MarkAllRead returns the number it newly marked, so a second call returns 0, and
            // reader 0 marks nothing.
            Assert.Equal(2, Notifications.MarkAllRead(mine, me));
            Assert.Equal(0, Notifications.MarkAllRead(mine, me));
            Assert.Equal(0, Notifications.MarkAllRead(mine, 0));
            Assert.False(Notifications.MarkRead(first, 0));
            // A blank summary raises nothing and returns 0.
            Assert.Equal(0, Notifications.Raise("A", Notifications.AudienceEverybody, "  ", "detail", null));
            Assert.True(Notifications.RaisedSince("A", DateTime.Now.AddMinutes(-5)));
            Assert.False(Notifications.RaisedSince("B", DateTime.Now.AddMinutes(-5)));
        }

        [Fact]
        public void RaisedForAnswersTrueWhenItCannotTell()
        {
            NewCompany(server);
            Notifications.Raise(Notifications.CategoryJobComplete, Notifications.AudienceEverybody, "done", null, "PRO7");
            Assert.True(Notifications.RaisedFor(Notifications.CategoryJobComplete, "PRO7"));
            Assert.False(Notifications.RaisedFor(Notifications.CategoryJobComplete, "PRO8"));
            Assert.False(Notifications.RaisedFor(Notifications.CategoryScrap, "PRO7"));
            // A blank reference gives true, because RaisedFor cannot tell.
            Assert.True(Notifications.RaisedFor(Notifications.CategoryScrap, " "));
        }

        [Theory]
        [InlineData("Shop Floor", false, "Everybody")]
        [InlineData("Senior Manager", false, "Everybody,SeniorManagement")]
        [InlineData("administrator", false, "Everybody,SeniorManagement,Administrators")]
        [InlineData("Quality", true, "Everybody,SeniorManagement,Administrators")]
        [InlineData(null, false, "Everybody")]
        public void AudiencesFollowRoleAndAdministratorFlag(string role, bool flag, string audiences)
        {
            // Audiences build on one another, the role match ignores case, the administrator flag
            // lifts any role to all three, and a null role gets only Everybody.
            Assert.Equal(audiences, string.Join(",", Notifications.AudiencesFor(role, flag)));
        }

        [Fact]
        public void StuckMailIsRaisedOnceForAdministrators()
        {
            // lastLooked is private and static; setting it to MinValue lets CheckAndNotify look
            // straight away.
            FieldInfo lastLooked = typeof(StuckEmails).GetField("lastLooked", BindingFlags.NonPublic | BindingFlags.Static);
            NewCompany(server);
            int me = Person("Ann", PersonnelRoles.Manager);
            // Only the 45- and 40-minute waiting mails are past 30 minutes; the fresh one and the
            // sent one are not counted.
            Sql("INSERT INTO tblEmails (Status, Date_Sent, Subject) VALUES ('Waiting to send', DATEADD(minute, -45, GETDATE()), 'a'), "
                + "('Waiting to send', DATEADD(minute, -40, GETDATE()), 'b'), ('Waiting to send', GETDATE(), 'new'), ('Sent', DATEADD(day, -1, GETDATE()), 'old')");
            StuckEmails.Found found = StuckEmails.Look();
            Assert.Equal(2, found.Count);
            // Oldest is the 45-minute mail; the range from 44 to 46 allows for clock drift while
            // the test runs.
            Assert.InRange((DateTime.Now - found.Oldest.Value).TotalMinutes, 44, 46);
            lastLooked.SetValue(null, DateTime.MinValue);
            StuckEmails.CheckAndNotify(me);
            // The summary carries the count, goes to Administrators, and is raised by the person
            // passed in.
            Assert.Equal("2 emails have been waiting to send for more than 30 minutes",
                Sql("SELECT Summary FROM tblNotifications WHERE Category = 'StuckEmail' AND Audience = 'Administrators' AND Raised_By = @p0", me));
            // Within the quiet period nobody is told again.
            lastLooked.SetValue(null, DateTime.MinValue);
            StuckEmails.CheckAndNotify(me);
            // lastLooked was reset, so the second call did look again, yet it added no second
            // notification.
            Assert.Equal(1, Sql("SELECT COUNT(*) FROM tblNotifications"));
        }

        [Fact]
        public void OnlyQueuedMailIsOfferedForCancelling()
        {
            var chosen = new List<MailQueueCancel.Chosen>
            {
                new MailQueueCancel.Chosen { Id = 1, Status = "Sent", Subject = "Invoice" },
                new MailQueueCancel.Chosen { Id = 2, Status = " waiting to SEND ", Subject = " Quote 5 " },
                null,
                new MailQueueCancel.Chosen { Id = 3, Status = MailQueueCancel.WaitingToReSend },
            };
            // Status is compared trimmed and without regard to case, null entries are skipped, and
            // sent mail drops out.
            List<MailQueueCancel.Chosen> cancellable = MailQueueCancel.Cancellable(chosen);
            Assert.Equal(new[] { 2, 3 }, cancellable.Select(c => c.Id));
            Assert.Equal("Cancel 2 Emails", MailQueueCancel.MenuCaption(cancellable.Count));
            string nl = Environment.NewLine;
            // Subjects are trimmed, a missing subject shows as "(no subject)", and the second
            // argument is the count of picked mails that are left alone.
            Assert.Equal("Cancel 2 emails?" + nl + nl + "  Quote 5" + nl + "  (no subject)" + nl + nl
                + "1 other email you picked has already been sent or cancelled and will be left alone." + nl + nl
                + "They will not be sent. This cannot be undone.", MailQueueCancel.Question(cancellable, 1));
        }

        [Theory]
        [InlineData(0, "Cancel Email")]
        [InlineData(1, "Cancel Email")]
        [InlineData(1200, "Cancel 1,200 Emails")]
        public void MenuCaptionCountsOnlyAboveOne(int count, string caption)
        {
            // Both 0 and 1 give the singular caption; larger counts are grouped with commas, as in
            // 1,200.
            Assert.Equal(caption, MailQueueCancel.MenuCaption(count));
        }

        [Theory]
        [InlineData("sent", "That email has already been sent, so there is nothing left to cancel.")]
        [InlineData("Cancelled", "That email was already cancelled.")]
        [InlineData("  ", "That email says \"no status\", so it is not waiting to send and cannot be cancelled.")]
        public void NothingToCancelSaysWhyForOneEmail(string status, string message)
        {
            // With one email, the message names its status, matched without regard to case; a
            // blank status is quoted as "no status".
            Assert.Equal(message, MailQueueCancel.NothingToCancel(new[] { new MailQueueCancel.Chosen { Status = status } }));
        }

        [Fact]
        public void QuestionListsThreeSubjectsAndOutcomeKeepsFailuresApart()
        {
            var five = Enumerable.Range(1, 5).Select(i => new MailQueueCancel.Chosen { Subject = "S" + i }).ToList();
            // Only the first three subjects are listed, and the rest are counted as "and 2 more.".
            string question = MailQueueCancel.Question(five, 0);
            Assert.Contains("S3", question);
            Assert.DoesNotContain("S4", question);
            Assert.Contains("and 2 more.", question);
            // With nothing to cancel, Question returns "" even if other mails were left alone.
            Assert.Equal("", MailQueueCancel.Question(new MailQueueCancel.Chosen[0], 3));
            Assert.Equal("No emails were cancelled." + Environment.NewLine + Environment.NewLine
                + "2 could not be cancelled and may still send. Refresh the list and try them again.", MailQueueCancel.Outcome(0, 2));
        }

        [Fact]
        public void ProductionAlertsGoToSeniorManagementStillEmployed()
        {
            NewCompany(server);
            // The work address is trimmed, a work entry that is not an address falls back to the
            // private one, and a NULL Leaver counts as still employed.
            Sql("INSERT INTO tblPersonnel (Personnel_Role, Email_Work, Email_Private, Leaver) VALUES "
                + "('Executive', ' boss@example.com ', 'me@home', 0), ('Senior Manager', 'no address', 'sue@home.example', NULL), "
                + "('Administrator', 'BOSS@example.com', NULL, 0), ('Manager', 'mgr@example.com', NULL, 0), "
                + "('Admin', 'gone@example.com', NULL, 1), ('', 'x@example.com', NULL, 0)");
            string[] recipients = AlertRecipients.SeniorManagementAndAbove().Split(';');
            // Sorting keeps the check independent of the order returned; the upper-case duplicate,
            // the Manager, the leaver and the blank role add nothing.
            Assert.Equal(new[] { "boss@example.com", "sue@home.example" }, recipients.OrderBy(r => r));
        }
    }
}
