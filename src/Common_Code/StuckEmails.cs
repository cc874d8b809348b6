using System;
using System.Data;
using System.Data.SqlClient;
using DevExpress.Xpo;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Notices the e-mail queue having stopped emptying.
    ///
    /// An e-mail waits in tblEmails for the separately-hosted e-mail service to take it
    /// from there; tblEmails is the whole of the evidence this has.
    ///
    /// CheckAndNotify is called when a user logs in, and the 12 hour quiet period below
    /// is what keeps that from becoming a pop-up every time someone comes in to work.
    /// </summary>
    public static class StuckEmails
    {
        /// <summary>How long an email may wait before it is called stuck</summary>
        public const int StuckAfterMinutes = 30;

        /// <summary>How often the test itself is run, at most</summary>
        public const int CheckEveryMinutes = 15;

        /// <summary>How long after an alert is raised a user is not told about the same one again</summary>
        public const int QuietHours = 12;

        /// <summary>
        /// The notice is raised for this audience name; it is passed to Notifications.Raise as it
        /// stands.
        /// </summary>
        private const string Audience = "Administrators";

        private static DateTime lastLooked = DateTime.MinValue;
        private static readonly object gate = new object();

        /// <summary>
        /// Looks at the queue, and raises an administrator notice when there is a stuck
        /// email that nobody has been told about recently.
        ///
        /// Anything at all is allowed to go wrong inside and is swallowed: a person's
        /// sign-in must not fail over it.
        /// </summary>
        public static void CheckAndNotify(int raisedByPersonnelId)
        {
            try
            {
                lock (gate)
                {
                    // The time is stamped before the query runs, so a failing query is also held
                    // back for fifteen minutes rather than retried at every login.
                    if (DateTime.Now < lastLooked.AddMinutes(CheckEveryMinutes))
                    {
                        return;
                    }
                    lastLooked = DateTime.Now;
                }

                Found found = Look();
                if (!found.Any)
                {
                    return;
                }

                // The quiet period is measured from the last alert raised by anyone, not per user.
                if (Notifications.RaisedSince("StuckEmail", DateTime.Now.AddHours(-QuietHours)))
                {
                    return;
                }

                Notifications.Raise("StuckEmail", Audience, Summary(found), Detail(found), "tblEmails", raisedByPersonnelId);
            }
            catch
            {
            }
        }

        /// <summary>
        /// What is waiting and for how long, read over a directly-opened connection and
        /// measured by Date_Sent. Nothing is reported when the queue cannot be read.
        /// </summary>
        public static Found Look()
        {
            Found found = new Found();
            try
            {
                // Connection Timeout is appended straight onto the XPO connection string, so that
                // string needs a trailing ';' for this to parse.
                string connection = XpoDefault.ConnectionString + "Connection Timeout=30";
                using (SqlConnection db = new SqlConnection(connection))
                using (SqlCommand cmd = new SqlCommand(
                    "SELECT COUNT(*), MIN(Date_Sent) FROM dbo.tblEmails "
                    + " WHERE Status = 'Waiting to send' "
                    + "   AND Date_Sent < DATEADD(minute, @Minutes, GETDATE());", db))
                {
                    // The minutes are passed as negative so DATEADD counts back thirty minutes
                    // from the server's clock, not the PC's.
                    cmd.Parameters.Add(new SqlParameter("@Minutes", SqlDbType.Int) { Value = -StuckAfterMinutes });
                    db.Open();
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // COUNT(*) always returns a row; MIN is NULL when nothing qualifies,
                            // which leaves Oldest empty.
                            found.Count = reader.IsDBNull(0) ? 0 : reader.GetInt32(0);
                            if (!reader.IsDBNull(1))
                            {
                                found.Oldest = reader.GetDateTime(1);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return found;
        }

        private static string Summary(Found found)
        {
            return (found.Count == 1 ? "1 email has" : found.Count.ToString("N0") + " emails have")
                 + " been waiting to send for more than " + StuckAfterMinutes.ToString() + " minutes";
        }

        private static string Detail(Found found)
        {
            string detail = "The mail service takes rows out of tblEmails within ten seconds of them being queued, so anything older than that has been passed over.";
            if (found.Oldest.HasValue)
            {
                detail += Environment.NewLine + Environment.NewLine
                    + "The oldest has been waiting since " + found.Oldest.Value.ToString("dd/MM/yyyy HH:mm") + ".";
            }
            detail += Environment.NewLine + Environment.NewLine
                + "Check the service is running, and check its error log - a row it cannot read at all is logged there "
                + "and left where it is. Restarting the service on its own will not clear those: they are passed over "
                + "again on the next pass.";
            return detail;
        }

        public class Found
        {
            public int Count { get; set; }
            public DateTime? Oldest { get; set; }
            public bool Any { get { return Count > 0; } }
        }
    }
}
