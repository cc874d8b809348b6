using System;
using System.Text;

namespace NORNEREN.Common_Code
{
    /// <summary>
    ///     Instances of DataHub that are kept out of the login picker WITHOUT being deleted - they
    ///     can be listed again the moment they're needed.
    ///
    ///     To list an instance again, remove its entry from <see cref="Hidden"/> and rebuild.
    ///
    ///     Matching follows `CompanyDisplayName`'s loose rule - lower-cased, punctuation ignored.
    /// </summary>
    public static class HiddenCompanies
    {
        // Matched against the LETTERS-AND-DIGITS-ONLY form of the instance name, so a marker has to
        // be written the same way. Add new markers here, not at the call sites.
        private static readonly string[] Hidden = { "hfp" };

        /// <summary>True if this company name should be left out of the login picker.</summary>
        public static bool IsHidden(string storedName)
        {
            // Null and empty names are never hidden.
            if (string.IsNullOrEmpty(storedName))
                return false;

            string lettersAndDigits = LettersAndDigits(storedName);
            foreach (string marker in Hidden)
            {
                // A substring match, so any name containing the marker anywhere is hidden.
                if (lettersAndDigits.IndexOf(marker, StringComparison.Ordinal) >= 0)
                    return true;
            }
            return false;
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
