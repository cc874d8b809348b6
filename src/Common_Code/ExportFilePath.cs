using System;
using System.IO;

namespace NORNEREN.Common_Code {
    /// <summary>
    /// Where a list is exported to -- on the desktop, so that it can be opened
    /// and found again afterwards.
    /// </summary>
    public static class ExportFilePath {
        /// <param name="listName">The name of the list about to be exported.</param>
        /// <param name="extension">"xlsx" or "csv" -- without the dot.</param>
        public static string OnDesktop(string listName, string extension) {
            var name = Sanitised(listName);
            // A name that sanitises to nothing still gives a usable file name.
            if (name.Length == 0) name = "Export";

            // Adding the minute keeps two exports of one list apart, but two exports within the
            // same minute get the same path.
            var time = DateTime.Now.ToString("yyyy-MM-dd HHmm");
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), name + " " + time + "." + extension);
        }
        /// <summary>
        /// A name with whatever a file will not have in it changed to a space,
        /// so that an export never fails on a list name that had a slash in it.
        /// </summary>
        public static string Sanitised(string name) {
            if (string.IsNullOrWhiteSpace(name)) return string.Empty;

            var cleaned = name;
            foreach (var bad in Path.GetInvalidFileNameChars())
                cleaned = cleaned.Replace(bad, ' ');

            // Each pass halves the runs of spaces, so the loop goes on until no double space is
            // left.
            while (cleaned.IndexOf("  ", StringComparison.Ordinal) >= 0)
                cleaned = cleaned.Replace("  ", " ");
            return cleaned.Trim();
        }
    }
}
