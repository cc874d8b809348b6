using System;
using System.Collections.Generic;
using System.Text;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Working out what to offer to cancel on the Email Queue, and what to say once
    /// it has been attempted - kept apart from the form, which owns the grid.
    ///
    /// Only an email that has not gone yet may be cancelled, so nothing here reports a
    /// count of emails actually stopped from sending, and the outcome is qualified.
    /// </summary>
    public static class MailQueueCancel
    {
        /// <summary>The status of an email queued and not yet sent.</summary>
        public const string WaitingToSend = "Waiting to send";

        /// <summary>
        /// The status of a queued email the mail service is to try again; like WaitingToSend, one
        /// an email may still be cancelled from.
        /// </summary>
        public const string WaitingToReSend = "Waiting to re-send";

        /// <summary>The status of an email that has been cancelled.</summary>
        public const string Cancelled = "Cancelled";

        /// <summary>True for a status the mail service is still going to act on - the only
        /// statuses an email may be cancelled from</summary>
        public static bool MayCancel(string status)
        {
            if (string.IsNullOrWhiteSpace(status))
            {
                return false;
            }

            // Trimmed and compared ignoring case, so " waiting to send " from the grid counts the
            // same as the constant.
            string trimmed = status.Trim();
            return trimmed.Equals(WaitingToSend, StringComparison.OrdinalIgnoreCase)
                || trimmed.Equals(WaitingToReSend, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The chosen rows that may still be cancelled, in the order they were chosen</summary>
        public static List<Chosen> Cancellable(IEnumerable<Chosen> chosen)
        {
            // A fresh list is returned even for null input, so a caller can always read Count
            // without a null check.
            List<Chosen> result = new List<Chosen>();
            if (chosen == null)
            {
                return result;
            }

            foreach (Chosen one in chosen)
            {
                // Null rows are skipped rather than failing, and order is kept so the question
                // lists emails as they were picked.
                if (one != null && MayCancel(one.Status))
                {
                    result.Add(one);
                }
            }
            return result;
        }

        /// <summary>
        /// Caption for the context menu. Zero and one both read "Cancel Email", so the menu never
        /// says "Cancel 0 Emails"; 1200 reads "Cancel 1,200 Emails" through the N0 format.
        /// </summary>
        public static string MenuCaption(int cancellableCount)
        {
            if (cancellableCount <= 1)
            {
                return "Cancel Email";
            }
            return "Cancel " + cancellableCount.ToString("N0") + " Emails";
        }

        /// <summary>What to say when the operator has picked rows that cannot be cancelled -
        /// already sent, or with no status left to wait on. Never used to say something was
        /// cancelled, because nothing was.</summary>
        public static string NothingToCancel(IList<Chosen> chosen)
        {
            if (chosen == null || chosen.Count == 0)
            {
                return "Pick the email you want to cancel first.";
            }

            if (chosen.Count == 1)
            {
                // A blank status is shown as "no status" so the message still reads as a sentence.
                string status = string.IsNullOrWhiteSpace(chosen[0].Status) ? "no status" : chosen[0].Status.Trim();
                // "Sent" is compared as a literal here; only Cancelled has a constant in this
                // class.
                if (status.Equals("Sent", StringComparison.OrdinalIgnoreCase))
                {
                    return "That email has already been sent, so there is nothing left to cancel.";
                }
                if (status.Equals(Cancelled, StringComparison.OrdinalIgnoreCase))
                {
                    return "That email was already cancelled.";
                }
                return "That email says \"" + status + "\", so it is not waiting to send and cannot be cancelled.";
            }

            // With two or more rows no individual status is named, since they may all differ.
            return "None of the " + chosen.Count.ToString("N0") + " emails picked is waiting to send. "
                + "Only mail that has not gone yet can be cancelled.";
        }

        /// <summary>The question put before anything is done, listing what will be affected so the
        /// operator is not cancelling mail they did not mean to cancel.</summary>
        public static string Question(IList<Chosen> cancellable, int leftAlone)
        {
            if (cancellable == null || cancellable.Count == 0)
            {
                // An empty string means there is nothing to ask; the caller should not show the
                // question at all.
                return "";
            }

            StringBuilder sb = new StringBuilder();
            if (cancellable.Count == 1)
            {
                sb.Append("Cancel this email?");
                sb.Append(Environment.NewLine).Append(Environment.NewLine);
                sb.Append(cancellable[0].Describe());
                if (cancellable[0].Waiting.HasValue)
                {
                    sb.Append(Environment.NewLine).Append("Waiting since ").Append(cancellable[0].Waiting.Value.ToString("dd/MM/yyyy HH:mm")).Append(".");
                }
            }
            else
            {
                sb.Append("Cancel ").Append(cancellable.Count.ToString("N0")).Append(" emails?");
                sb.Append(Environment.NewLine);
                // At most three subjects are listed so the dialog stays short; with 5 cancellable
                // emails three are shown and then "and 2 more."
                int shown = Math.Min(3, cancellable.Count);
                for (int n = 0; n < shown; n++)
                {
                    sb.Append(Environment.NewLine).Append("  ").Append(cancellable[n].Describe());
                }
                if (cancellable.Count > shown)
                {
                    sb.Append(Environment.NewLine).Append("  and ").Append((cancellable.Count - shown).ToString("N0")).Append(" more.");
                }
            }

            // leftAlone counts picked rows that are not cancellable, so the operator sees that the
            // selection was narrowed.
            if (leftAlone > 0)
            {
                sb.Append(Environment.NewLine).Append(Environment.NewLine);
                sb.Append(leftAlone == 1
                    ? "1 other email you picked has already been sent or cancelled and will be left alone."
                    : leftAlone.ToString("N0") + " other emails you picked have already been sent or cancelled and will be left alone.");
            }

            sb.Append(Environment.NewLine).Append(Environment.NewLine);
            sb.Append("They will not be sent. This cannot be undone.");
            return sb.ToString();
        }

        /// <summary>What to say once the attempts are done. Qualified because an email can
        /// have been sent a moment before it was reached, and that is reported as a failure
        /// rather than counted as a cancellation.</summary>
        public static string Outcome(int cancelled, int failed)
        {
            StringBuilder sb = new StringBuilder();
            // A zero count is still stated outright, so a run where every attempt failed does not
            // look like success.
            if (cancelled == 0)
            {
                sb.Append("No emails were cancelled.");
            }
            else if (cancelled == 1)
            {
                sb.Append("1 email cancelled. It will not be sent.");
            }
            else
            {
                sb.Append(cancelled.ToString("N0") + " emails cancelled. They will not be sent.");
            }

            // Failures are reported separately and never added to the cancelled count, since a
            // failed one may already have gone.
            if (failed > 0)
            {
                sb.Append(Environment.NewLine).Append(Environment.NewLine);
                sb.Append(failed == 1
                    ? "1 could not be cancelled and may still send. Refresh the list and try it again."
                    : failed.ToString("N0") + " could not be cancelled and may still send. Refresh the list and try them again.");
            }
            return sb.ToString();
        }

        /// <summary>One chosen row, as the grid reported it - kept presentational so no casting
        /// happens here, and so what is shown is exactly what the form can read again</summary>
        public class Chosen
        {
            public int Id { get; set; }
            public string Status { get; set; }
            public string Subject { get; set; }
            public DateTime? Waiting { get; set; }

            /// <summary>
            /// Falls back to "(no subject)" so the question never shows a blank line for an email.
            /// </summary>
            public string Describe()
            {
                if (!string.IsNullOrWhiteSpace(Subject))
                {
                    return Subject.Trim();
                }
                return "(no subject)";
            }
        }
    }
}
