using System;
using System.Drawing;

namespace NORNEREN.Common_Code
{
    /// <summary>
    ///     A test instance is marked by its NAME, so the caption, the banner and anything that
    ///     reports an environment can read one property instead of re-deriving it.
    /// </summary>
    public static class TestCompany
    {
        // Matched against the LETTERS-AND-DIGITS-ONLY form of the instance name, so a marker has to
        // be the same - 'testsystem', never 'test_system'.
        private static readonly string[] Markers = { "testsystem", "sandbox" };

        /// <summary>Text shown on the amber banner while a test instance is logged in.</summary>
        public const string BannerText = "TEST SYSTEM - this is not live data. Nothing done here reaches the live company.";

        /// <summary>Amber.</summary>
        public static Color BannerColour { get { return Color.FromArgb(176, 96, 0); } }

        /// <summary>White text on the amber banner.</summary>
        public static Color BannerTextColour { get { return Color.White; } }

        /// <summary>True if this company name marks a test instance.</summary>
        public static bool IsTest(string storedName)
        {
            // Null and empty names are never treated as test instances.
            if (string.IsNullOrEmpty(storedName))
                return false;

            string lettersAndDigits = LettersAndDigits(storedName);
            foreach (string marker in Markers)
            {
                // A substring match after stripping, so "Test System", "test-system" and "Sandbox
                // 2" all count.
                if (lettersAndDigits.IndexOf(marker, StringComparison.Ordinal) >= 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        ///     True if the instance we're logged into right now is a test instance. Reads the
        ///     already-established `frmShell.companyName`.
        /// </summary>
        public static bool CurrentIsTest
        {
            get
            {
                // Any failure reading the current name reports a live instance rather than
                // throwing from a property read.
                try { return IsTest(frmShell.companyName); } catch { return false; }
            }
        }

        private static string LettersAndDigits(string text)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (char.IsLetterOrDigit(c))
                    sb.Append(char.ToLowerInvariant(c));
            }
            return sb.ToString();
        }
    }
}
