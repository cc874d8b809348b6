using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace NORNEREN.Common_Code
{
    /// <summary>
    ///     Finds the logo PNG belonging to a given company.
    /// </summary>
    internal static class CompanyLogoLookup
    {
        /// <summary>
        /// Relative to the application's startup folder.
        /// </summary>
        private const string FolderName = @"images\CompanyLogos";

        /// <returns>The full path of the logo file, or null if the company has no logo.</returns>
        public static string FindLogoFile(string companyName)
        {
            if (string.IsNullOrEmpty(companyName))
                return null;

            string folder = Path.Combine(Application.StartupPath, FolderName);
            if (!Directory.Exists(folder))
                return null;

            // Try the displayed name first, then the stored one.
            return FindFor(folder, CompanyDisplayName.For(companyName)) ?? FindFor(folder, companyName);
        }

        /// <summary>
        ///     The logo whose name is found inside the company name (or the other way round),
        ///     preferring an exact match, then the LONGEST match.
        /// </summary>
        private static string FindFor(string folder, string companyName)
        {
            string needle = Normalize(companyName);
            if (needle.Length == 0)
                return null;

            string bestPath = null;
            int bestLength = -1;

            foreach (string file in Directory.GetFiles(folder, "*.png"))
            {
                string name = Path.GetFileNameWithoutExtension(file);

                // A "-logo" or "_logo" suffix is dropped before matching; 5 is the length of
                // either suffix.
                if (name.EndsWith("-logo", StringComparison.OrdinalIgnoreCase) ||
                    name.EndsWith("_logo", StringComparison.OrdinalIgnoreCase))
                    name = name.Substring(0, name.Length - 5);

                string candidate = Normalize(name);
                if (candidate.Length == 0)
                    continue;

                // An exact match wins outright.
                if (candidate == needle)
                    return file;

                // A match either way round; for example logo "acme" matches company "Acme Ltd",
                // and company "Acme" matches logo "acmeholdings".
                bool matches = needle.IndexOf(candidate, StringComparison.Ordinal) >= 0 ||
                               candidate.IndexOf(needle, StringComparison.Ordinal) >= 0;

                // The longest matching candidate wins, so a short name that appears inside many
                // others doesn't take the logo; on equal length the first file listed wins.
                if (matches && candidate.Length > bestLength)
                {
                    bestLength = candidate.Length;
                    bestPath = file;
                }
            }

            return bestPath;
        }

        private static string Normalize(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (char.IsLetterOrDigit(c))
                    sb.Append(char.ToLowerInvariant(c));
            }
            return sb.ToString();
        }
    }
}
