/*
 * Reads release notes embedded in the assembly, parses them into headed sections of entries, and
 * keeps the recent ones. A section takes its version and release date from the last bracketed
 * marker line above its heading. Current parses once per run and caches the result, including an
 * empty list after any failure. Within keeps undated sections, sections released in the last
 * WindowDays days, and every section dated on the newest release day.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace NORNEREN.Common_Code
{
    public static class ReleaseNotes
    {
        private const string NotesResource = "NORNEREN.ReleaseNotes.releasenotes-live.txt";
        private const int WindowDays = 7;
        private const char Bullet = '\u2022';
        private static List<Section> cached;

        public static List<Section> Current()
        {
            // The cache is never cleared, so later calls return the first result even after
            // midnight.
            if (cached != null)
                return cached;

            try
            {
                cached = Within(Parse(ReadResource()), DateTime.Today);
            }
            catch
            {
                cached = new List<Section>();
            }

            return cached;
        }

        internal static List<Section> Within(List<Section> all, DateTime today)
        {
            List<Section> chosen = new List<Section>();

            if (all == null)
                return chosen;

            // Sections dated on or after today minus 7 days are kept. With today as day T, one
            // dated T-7 stays and one dated T-8 falls out of the window.
            DateTime cutoff = today.Date.AddDays(-WindowDays);
            DateTime? newest = null;

            foreach (Section section in all)
            {
                if (!section.Released.HasValue)
                    continue;

                if (!newest.HasValue || section.Released.Value > newest.Value)
                    newest = section.Released;
            }

            foreach (Section section in all)
            {
                if (section.Released.HasValue)
                {
                    if (section.Released.Value.Date >= cutoff)
                    {
                        chosen.Add(section);
                        continue;
                    }

                    // An older dated section survives only when its day is the newest release day.
                    // This means the latest release shows even when it is older than the window.
                    if (!newest.HasValue || section.Released.Value.Date != newest.Value.Date)
                        continue;
                }

                // Sections with no date reach here and are always kept.
                chosen.Add(section);
            }

            return chosen;
        }

        public static string CurrentVersion()
        {
            return BuildVersion.Deployed ?? "";
        }

        internal static string Shipped()
        {
            return ReadResource();
        }

        private static string ReadResource()
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(NotesResource))
            {
                // A missing resource gives empty text, which Parse turns into an empty list.
                if (stream == null)
                    return "";

                using (StreamReader reader = new StreamReader(stream))
                    return reader.ReadToEnd();
            }
        }

        internal static List<Section> Parse(string text)
        {
            List<Section> sections = new List<Section>();

            if (String.IsNullOrEmpty(text))
                return sections;

            Section current = null;
            List<string> paragraph = new List<string>();
            string release = "";
            DateTime? released = null;

            foreach (string row in text.Replace("\r\n", "\n").Split('\n'))
            {
                string line = row.TrimEnd();

                if (line.Trim().Length == 0)
                {
                    Flush(current, paragraph);
                    continue;
                }

                // Lines starting in the first column are markers or headings, and indented lines
                // are body text. Blank rows have already been skipped, so row[0] exists.
                if (!Char.IsWhiteSpace(row[0]))
                {
                    Flush(current, paragraph);

                    if (line.Trim().StartsWith("["))
                    {
                        Match marker = Marker.Match(line.Trim());

                        if (marker.Success)
                        {
                            release = marker.Groups["version"].Value;
                            // A date that fits the pattern but not the calendar, such as month 13,
                            // throws here. Current catches the exception and caches an empty list.
                            released = DateTime.ParseExact(marker.Groups["date"].Value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            // A bracket line that does not fit Marker clears the version and date,
                            // so the headings that follow are undated.
                            release = "";
                            released = null;
                        }

                        // Body lines after a marker and before the next heading are flushed with
                        // no section and dropped.
                        current = null;
                        continue;
                    }

                    current = new Section(line.Trim());
                    current.Version = release;
                    current.Released = released;
                    sections.Add(current);
                    continue;
                }

                string body = line.Trim();

                // A bullet starts a new entry. Following indented lines without a bullet join it,
                // separated by spaces. A lone bullet character is kept as text.
                if (body.Length > 1 && body[0] == Bullet)
                {
                    Flush(current, paragraph);
                    body = body.Substring(1).TrimStart();
                }

                paragraph.Add(body);
            }

            Flush(current, paragraph);
            // Headings that gathered no entries are removed.
            sections.RemoveAll(delegate(Section section) { return section.Entries.Count == 0; });
            return sections;
        }

        private static void Flush(Section section, List<string> paragraph)
        {
            if (section != null && paragraph.Count > 0)
                section.Entries.Add(String.Join(" ", paragraph.ToArray()));

            paragraph.Clear();
        }

        /// <summary>
        /// Matches "[yyyy-MM-dd]" or "[version - yyyy-MM-dd]", where the version starts with a
        /// digit and holds digits and dots. Spaces are allowed inside the brackets.
        /// </summary>
        private static readonly Regex Marker = new Regex(
            @"^\[\s*(?:(?<version>[0-9][0-9.]*)\s*-\s*)?(?<date>\d{4}-\d{2}-\d{2})\s*\]$",
            RegexOptions.Compiled);

        public class Section
        {
            public Section(string heading)
            {
                Heading = heading;
                Entries = new List<string>();
            }

            public string Heading { get; private set; }
            public List<string> Entries { get; private set; }
            public string Version { get; internal set; }
            public DateTime? Released { get; internal set; }
        }
    }
}
