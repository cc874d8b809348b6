using System;
using System.Text;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Plain rules for declining a timesheet week - the act of an approver saying, with a
    /// reason, "this week is not right, send it back".
    ///
    /// Nothing here touches the screen or the database, so the rules can be checked without
    /// either. This says what may be asked, what counts as a reason, and how the account of
    /// the decline is written.
    /// </summary>
    public static class TimesheetDecline
    {
        /// <summary>The longest reason kept on a decline.</summary>
        public const int ReasonMaxLength = 1000;

        /// <summary>The shortest reason worth recording - less than this says nothing.</summary>
        public const int ReasonMinLength = 3;

        /// <summary>
        /// Whether a week may be declined. A week only gets declined once nothing has been said
        /// about it: it must not already be declined, approved, checked or authorised.
        /// </summary>
        public static bool MayDecline(State state, out string why)
        {
            // A null state is refused rather than treated as a week nobody has said anything
            // about.
            if (state == null)
            {
                why = "There is nothing to decline.";
                return false;
            }

            // The order of these checks decides which message the user sees when several flags are
            // set; declined is reported first so the reason is not overwritten silently.
            if (state.Declined)
            {
                why = "This week has already been declined. Withdraw the decline first if you want to change the reason.";
                return false;
            }

            if (state.Approved)
            {
                why = "This week has been approved. Un-approve it first, then decline it.";
                return false;
            }

            if (state.Checked)
            {
                why = "This week has been checked. Un-check it first, then decline it.";
                return false;
            }

            if (state.Authorised)
            {
                why = "This week has been authorised and is on its way to payroll. Un-authorise it first, then decline it.";
                return false;
            }

            // Callers get an empty string, never null, whenever the answer is yes.
            why = "";
            return true;
        }

        /// <summary>
        /// Whether the decline on a week may be taken back - only when the week has been declined.
        /// </summary>
        public static bool MayWithdraw(State state, out string why)
        {
            // Only the declined flag matters here; a week that is also approved or authorised may
            // still have its decline withdrawn.
            if (state == null || !state.Declined)
            {
                why = "This week has not been declined, so there is nothing to withdraw.";
                return false;
            }

            why = "";
            return true;
        }

        /// <summary>
        /// Tidy a reason before it is saved and before it is shown back - ends trimmed, runs of
        /// white space folded into one space, and kept within <see cref="ReasonMaxLength"/>.
        /// </summary>
        public static string Tidy(string reason)
        {
            // Null, empty and all-white-space reasons all come back as an empty string, which
            // IsAReason treats as no reason.
            if (string.IsNullOrWhiteSpace(reason))
            {
                return "";
            }

            StringBuilder folded = new StringBuilder(reason.Length);
            bool lastWasSpace = false;
            // Trimming first means the folding below never has to drop a leading or trailing
            // space.
            foreach (char c in reason.Trim())
            {
                bool isSpace = char.IsWhiteSpace(c);
                if (isSpace && lastWasSpace)
                {
                    continue;
                }

                // Any white space, including tabs and line breaks, becomes a plain space, so a
                // reason written over several lines is kept on one line.
                folded.Append(isSpace ? ' ' : c);
                lastWasSpace = isSpace;
            }

            string tidied = folded.ToString();
            // The cut happens after folding, so the limit counts the tidied text; for example
            // 1,500 characters with doubled spaces may fold under 1,000 and keep everything.
            if (tidied.Length > ReasonMaxLength)
            {
                tidied = tidied.Substring(0, ReasonMaxLength);
            }

            return tidied;
        }

        /// <summary>
        /// Whether a reason says enough to be worth recording. An empty or very short reason
        /// is refused.
        /// </summary>
        public static bool IsAReason(string reason, out string why)
        {
            // Length is judged on the tidied text, so "  a  " counts as one character and is
            // refused as too short.
            string tidied = Tidy(reason);

            if (tidied.Length == 0)
            {
                why = "Give a reason for declining this timesheet. Whoever has to correct it will see what you type here and nothing else.";
                return false;
            }

            // With ReasonMinLength at 3, "ok" is refused and "bad" passes.
            if (tidied.Length < ReasonMinLength)
            {
                why = "That is too short to be a reason. Say what is wrong with the week - whoever has to correct it will see what you type here and nothing else.";
                return false;
            }

            why = "";
            return true;
        }

        /// <summary>
        /// One line for the person's activity history.
        /// </summary>
        public static string Summary(string personName, DateTime weekStart)
        {
            // Without a name the line still reads as a sentence, for example "A timesheet for the
            // week beginning 05/01/2026 has been declined".
            string who = string.IsNullOrWhiteSpace(personName) ? "A timesheet" : personName + "'s timesheet";
            return who + " for the week beginning " + weekStart.ToString("dd/MM/yyyy") + " has been declined";
        }

        /// <summary>
        /// The account of the decline - who declined it, when, what they said, and what happens
        /// next.
        /// </summary>
        public static string Detail(string personName, DateTime weekStart, string declinedBy, DateTime when, string reason)
        {
            StringBuilder detail = new StringBuilder();

            detail.Append("Week beginning ").Append(weekStart.ToString("dd/MM/yyyy"));
            if (!string.IsNullOrWhiteSpace(personName))
            {
                detail.Append(" for ").Append(personName);
            }
            detail.Append(".");

            detail.Append(Environment.NewLine).Append(Environment.NewLine);

            detail.Append("Declined");
            if (!string.IsNullOrWhiteSpace(declinedBy))
            {
                detail.Append(" by ").Append(declinedBy);
            }
            // The time is always written even when the decliner's name is missing, giving
            // "Declined on ..." alone.
            detail.Append(" on ").Append(when.ToString("dd/MM/yyyy HH:mm")).Append(".");

            detail.Append(Environment.NewLine).Append(Environment.NewLine);

            detail.Append("Reason given:").Append(Environment.NewLine);
            // The reason is tidied again here, so a reason saved untidied still prints on one line
            // and within the length limit.
            detail.Append(Tidy(reason));

            detail.Append(Environment.NewLine).Append(Environment.NewLine);

            detail.Append("The week has not been locked, so the bookings can still be corrected on ");
            detail.Append("Costing - Timesheet Analysis. Once they are right, approving the week ");
            detail.Append("clears the decline.");

            return detail.ToString();
        }

        /// <summary>The line saying "this week was declined by X ... - <i>reason</i>" that opens
        /// the two questions below.</summary>
        private static string DeclineStandsPreamble(string declinedBy, DateTime when, string reason)
        {
            StringBuilder detail = new StringBuilder();

            detail.Append("This week was declined");
            if (!string.IsNullOrWhiteSpace(declinedBy))
            {
                detail.Append(" by ").Append(declinedBy);
            }
            // Ends with a colon because the reason follows on its own paragraph.
            detail.Append(" on ").Append(when.ToString("dd/MM/yyyy HH:mm")).Append(":");

            detail.Append(Environment.NewLine).Append(Environment.NewLine);
            detail.Append(Tidy(reason));

            detail.Append(Environment.NewLine).Append(Environment.NewLine);

            return detail.ToString();
        }

        /// <summary>
        /// The question asked before approving a week whose decline still stands.
        /// </summary>
        public static string ApprovingOverADeclineQuestion(string declinedBy, DateTime when, string reason)
        {
            // The preamble already ends with a blank line, so the question starts its own
            // paragraph.
            return DeclineStandsPreamble(declinedBy, when, reason)
                 + "Approving it will clear that decline. Are you sure you want to approve these records?";
        }

        /// <summary>
        /// The question asked before authorising a week whose decline still stands. Authorising
        /// does not clear the decline.
        /// </summary>
        public static string AuthorisingOverADeclineQuestion(string declinedBy, DateTime when, string reason)
        {
            return DeclineStandsPreamble(declinedBy, when, reason)
                 + "Authorising it sends the week to payroll with that dispute outstanding, and does not clear the decline. Are you sure you want to authorise these records?";
        }

        /// <summary>
        /// The caption for who declined the week - the name and, when there is one, the date, in
        /// the shape "<i>Name - dd/MM/yyyy</i>". Empty when there is no name.
        /// </summary>
        public static string DeclinedByCaption(string declinedBy, DateTime? when)
        {
            if (string.IsNullOrWhiteSpace(declinedBy))
            {
                return "";
            }

            // A name with no date is shown alone, without a trailing dash.
            return when.HasValue
                 ? declinedBy + " - " + when.Value.ToString("dd/MM/yyyy")
                 : declinedBy;
        }

        /// <summary>What has been said about a week.</summary>
        public class State
        {
            public bool Approved { get; set; }
            public bool Checked { get; set; }
            public bool Authorised { get; set; }
            public bool Declined { get; set; }
        }
    }
}
