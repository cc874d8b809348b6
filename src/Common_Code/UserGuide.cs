using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace NORNEREN.Common_Code
{
    /// Every page in the User Guide, loaded from Markdown files embedded in
    /// the assembly - so the guide is never missing, and cannot disagree with
    /// the version of the program that is running.
    ///
    /// Keyed by the file name; the folder above it gives the module.
    public static class UserGuide
    {
        /// <summary>
        /// Loaded once, then shared. Callers get the same list, so they must not change it.
        /// </summary>
        private static List<Page> pages;
        private static readonly object Padlock = new object();

        /// <summary>
        /// Resources outside this namespace, or not ending in .md, are ignored.
        /// </summary>
        private const String Prefix = "NORNEREN.UserGuide.";

        // Screens whose page is named differently from the window. When a
        // window is not listed at all, its own name is tried.
        static readonly Dictionary<String, String> ByScreen = new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase)
        {
            { "Shell",                  "Shell"                       },
            { "SearchPersonnel",        "DirectoryPersonnel"          },
            { "ThingsToDoDashboard",    "TaskDelegationCentre"        },
            { "WorkCentreLiveDashboard", "WorkCenterStatistics"       },
            { "NewPersonnelEntry",      "DirectoryPersonnel"          },
            { "EmailEmployeeHours",     "EmailEmployeeHours"          }
        };

        public static List<Page> All()
        {
            lock (Padlock)
            {
                if (pages != null) return pages;
                // A guide with no pages still gives back an empty list, so it is not loaded again.
                pages = Load();
                return pages;
            }
        }

        private static List<Page> Load()
        {
            List<Page> loaded = new List<Page>();
            Assembly asm = Assembly.GetExecutingAssembly();

            foreach (String resource in asm.GetManifestResourceNames())
            {
                if (!resource.StartsWith(Prefix, StringComparison.Ordinal)) continue;
                if (!resource.EndsWith(".md",  StringComparison.OrdinalIgnoreCase)) continue;

                try
                {
                    using (Stream stream = asm.GetManifestResourceStream(resource))
                    {
                        if (stream == null) continue;
                        using (StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8))
                        {
                            loaded.Add(Parse(resource, reader.ReadToEnd()));
                        }
                    }
                }
                catch
                {
                    // A page that fails to read must not take the rest of the guide with it.
                }
            }

            // Sorted by module and then by title, so the unfiltered list is grouped by folder.
            loaded.Sort(delegate(Page a, Page b)
            {
                Int32 byModule = String.Compare(a.Module, b.Module, StringComparison.OrdinalIgnoreCase);
                return byModule != 0 ? byModule : String.Compare(a.Title, b.Title, StringComparison.OrdinalIgnoreCase);
            });

            return loaded;
        }

        private static Page Parse(String resource, String text)
        {
            // Splitting on '.' means a file or folder name that contains a dot would shift which
            // parts are taken as key and module.
            String[] parts = resource.Substring(Prefix.Length).Split('.');

            // ..., {module folder}, {screen}, 'md'
            Page page = new Page();
            // For "Directory.SearchPersonnel.md" the key is "SearchPersonnel" and the module is
            // "Directory".
            page.Key      = parts.Length >= 2 ? parts[parts.Length - 2] : resource;
            page.Module   = parts.Length >= 3 ? Readable(parts[parts.Length - 3]) : "";
            page.Markdown = text;
            page.Title    = FirstHeading(text) ?? page.Key;
            page.Summary  = FirstSummary(text);
            // Lower-cased once here, so searching only needs to lower-case the typed words.
            page.Haystack = (page.Title + " " + page.Module + " " + page.Key + " " + text).ToLowerInvariant();

            return page;
        }

        // 'Applicant-Portal' -> 'Applicant Portal', 'Directory' -> 'Directory'.
        private static String Readable(String folder)
        {
            return (folder ?? String.Empty).Replace('-', ' ');
        }

        // --- searching ---------------------------------------------------------

        // The first '# ' heading in the page, or null if there is none.
        private static String FirstHeading(String text)
        {
            Match match = Regex.Match(text, @"^#\s+(.+?)\s*$", RegexOptions.Multiline);
            return match.Success ? match.Groups[1].Value : null;
        }

        /// The first real sentence in a page, for a single line of summary.
        /// A line starting '**What it's for:** ...' is preferred.
        /// Falls back to the first ordinary sentence, so a page can never end up
        /// with a blank summary because its author missed the marker.
        private static String FirstSummary(String text)
        {
            Match marked = Regex.Match(text, @"^\*\*What it's for:\*\*\s*(.+?)\s*$", RegexOptions.Multiline);
            if (!marked.Success)
                marked = Regex.Match(text, @"^(?!#|\*\*|\||-|\s*$)(.+?)\s*$", RegexOptions.Multiline);
            if (!marked.Success) return String.Empty;

            String summary = Strip(marked.Groups[1].Value);
            // Longer than 180 characters is cut to 177 and "..." added, so it is never more than
            // 180.
            return summary.Length > 180 ? summary.Substring(0, 177) + "..." : summary;
        }

        // Good enough for a tooltip.
        public static String Strip(String line)
        {
            String plain = Regex.Replace(line ?? String.Empty, @"\[\[([^\]]+)\]\]", "$1");   // [[wiki links]]
            plain = Regex.Replace(plain, @"\[([^\]]+)\]\([^)]*\)", "$1");                    // [label](url)
            plain = plain.Replace("**", "").Replace("`", "");
            return plain.Trim();
        }

        public static List<Page> Search(String typed)
        {
            List<Page> all = All();
            // An empty search gives every page, already sorted.
            if (String.IsNullOrWhiteSpace(typed)) return all;

            String[] words = typed.ToLowerInvariant().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);

            // Every word must appear somewhere in the page, and a word may sit inside a longer
            // one.
            List<Page> matched = all.Where(p => words.All(w => p.Haystack.Contains(w))).ToList();
            // Highest score first. List.Sort is not stable, so pages with equal scores may come
            // out in any order.
            matched.Sort(delegate(Page a, Page b) { return Score(b, words).CompareTo(Score(a, words)); });
            return matched;
        }

        // A title match counts for more than one buried in a paragraph.
        private static Int32 Score(Page page, String[] words)
        {
            String title  = page.Title.ToLowerInvariant();
            String module = (page.Module ?? String.Empty).ToLowerInvariant();
            Int32 score   = 0;

            foreach (String word in words)
            {
                // Each word found in the title adds 10 and each word found in the module adds 3.
                // For "pay history" with both words in the title, that is 20, plus 20 more if the
                // exact phrase is there: 40 in all.
                if (title.Contains(word))  score += 10;
                if (module.Contains(word)) score += 3;
            }
            if (words.Length > 1 && title.Contains(String.Join(" ", words))) score += 20;

            return score;
        }

        public static Page ByKey(String key)
        {
            return All().FirstOrDefault(p => String.Equals(p.Key, key, StringComparison.OrdinalIgnoreCase));
        }

        /// The page for a window the application already has open, or null if
        /// it has not been written, so callers can fall back to the guide's
        /// front door rather than opening nothing at all.
        public static Page ForWindow(Form window)
        {
            if (window == null) return null;

            String name = window.GetType().Name;            // frmSearchPersonnel, Shell...

            // Most windows are named frmFoo for a screen Foo.md.
            if (name.StartsWith("frm", StringComparison.OrdinalIgnoreCase)) name = name.Substring(3);

            String mapped;
            // Null when no page has that key.
            return ByKey(ByScreen.TryGetValue(name, out mapped) ? mapped : name);
        }

        // --- value -------------------------------------------------------------

        public sealed class Page
        {
            public String Key;           // 'Shell', 'SearchPersonnel'
            public String Title;         // the first heading in the file
            public String Module;        // which folder it came from, readable
            public String Markdown;
            public String Haystack;      // everything searchable, lower-cased
            public String Summary;       // the first sentence, for a one-line summary

            public override String ToString() { return Title; }
        }
    }
}
