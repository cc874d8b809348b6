using System;
using System.Text;

namespace NORNEREN.Common_Code
{
    /// <summary>
    ///     The company's NAME is a user-owned setting, so this applies it at display time and never
    ///     writes it back.
    ///
    ///     Rule, preserving the user's own wording:
    ///       - A name built around the seeded marker             -> that name, renamed
    ///       - Anything else                                     -> unchanged
    ///
    ///     Matching is deliberately loose: lower-cased, punctuation ignored, so "eldenix" also
    ///     catches "looks-mart", "looks/mart", "LOOKS_MART" and "Looks  Mart". A bracketed
    ///     connection target after the marker is kept, for example "Eldenix (SERVER)" becomes
    ///     "Brightfield Coachworks (SERVER)".
    /// </summary>
    public static class CompanyDisplayName
    {
        private const string RenamedFrom = "eldenix";
        private const string RenamedTo = "Brightfield Coachworks";

        /// <summary>
        ///     The name DataHub should DISPLAY, given what the database has stored. Returns the
        ///     stored value untouched unless it contains the seeded marker.
        /// </summary>
        public static string For(string storedName)
        {
            if (string.IsNullOrEmpty(storedName))
                return storedName;

            // A cheap check on the stripped form decides whether the stored name needs changing at
            // all.
            string lettersAndDigits = LettersAndDigits(storedName);
            if (!lettersAndDigits.Contains(RenamedFrom))
                return storedName;

            // Finds where the marker starts in the original text, so the prefix and target can be
            // cut from the stored name.
            int start = IndexOfIgnoringPunctuation(storedName, RenamedFrom);
            // Reached only if the stripped text contains the marker but the scan misses it; the
            // bare new name is returned.
            if (start < 0)
                return RenamedTo;

            // A "Sandbox" prefix ahead of the marker is kept; any other prefix is dropped, and nothing
            // at all is kept when the name merely BEGINS with the marker.
            string prefix = storedName.Substring(0, start);
            // The prefix is compared stripped, so "Sandbox - " or "SANDBOX_" both keep their
            // original spelling.
            string testPrefix = LettersAndDigits(prefix) == "sandbox" ? prefix : string.Empty;

            // A bracketed connection target after the marker ("Eldenix (SERVER)") is kept in the
            // display name: it's how an operator tells one instance from another.
            int targetStart = storedName.IndexOf('(', start);
            // The search starts at the marker, so a bracket before it is ignored; everything from
            // the bracket on is kept and trimmed.
            string target = targetStart < 0 ? string.Empty : storedName.Substring(targetStart).Trim();
            if (target.Length == 0)
                return testPrefix + RenamedTo;

            return testPrefix + RenamedTo + " " + target;
        }

        /// <summary>
        ///     Index of the start of a loose match of <paramref name="normalisedNeedle"/> in `text`, where
        ///     letters/digits must match IN ORDER and punctuation may appear anywhere in between.
        ///     Returns -1 when there is no match.
        /// </summary>
        private static int IndexOfIgnoringPunctuation(string text, string normalisedNeedle)
        {
            // Walks text once, skipping punctuation; on a mismatch the match restarts, and the
            // failing character may itself begin a new match.
            int needleIndex = 0;
            int matchStart = -1;

            for (int i = 0; i < text.Length; i++)
            {
                if (!char.IsLetterOrDigit(text[i]))
                    continue;

                // The needle must already be lower-case letters and digits, since only text is
                // lowered here.
                if (char.ToLowerInvariant(text[i]) == normalisedNeedle[needleIndex])
                {
                    if (needleIndex == 0)
                        matchStart = i;
                    needleIndex++;

                    if (needleIndex == normalisedNeedle.Length)
                        return matchStart;
                }
                else
                {
                    needleIndex = 0;
                    matchStart = -1;
                    if (char.ToLowerInvariant(text[i]) == normalisedNeedle[0])
                    {
                        matchStart = i;
                        needleIndex = 1;
                    }
                }
            }

            return -1;
        }

        private static string LettersAndDigits(string text)
        {
            StringBuilder sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (char.IsLetterOrDigit(c))
                    sb.Append(char.ToLowerInvariant(c));
            }
            return sb.ToString();
        }
    }
}
