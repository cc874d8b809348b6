/*
 * Reads every embedded markdown resource under the walkthrough prefix, turns each into a
 * UserGuide.Page and caches the sorted list for the life of the process. All loads on first call
 * under a lock, and ByKey and Search both read through it. SlotsIn scans one page for the capture
 * placeholders that WalkthroughHtml renders as slots.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace NORNEREN.Common_Code
{
    /// <summary>The walkthrough pages, read from the markdown resources embedded in this assembly.</summary>
    public static class Walkthroughs
    {
        private static List<UserGuide.Page> pages;
        private static readonly object Padlock = new object();

        public static List<UserGuide.Page> All()
        {
            // The null check and the load both sit inside the lock, so concurrent first callers
            // load once; later calls return the same list instance.
            lock (Padlock)
            {
                if (pages != null) return pages;
                pages = Load();
                return pages;
            }
        }

        public static UserGuide.Page ByKey(string key)
        {
            if (String.IsNullOrWhiteSpace(key)) return null;
            // Keys compare without regard to case; if two resources yield the same key, only one
            // of them is ever found.
            return All().FirstOrDefault(p => String.Equals(p.Key, key, StringComparison.OrdinalIgnoreCase));
        }

        public static List<UserGuide.Page> Search(string typed)
        {
            // Splits on spaces and tabs only; blank or null input leaves no words and returns
            // every page.
            var words = (typed ?? String.Empty).ToLowerInvariant()
                .Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return All();

            // A page matches only when every word occurs somewhere in its Haystack: 'add invoice'
            // needs both substrings, in any order.
            return All().Where(p => words.All(w => p.Haystack.Contains(w))).ToList();
        }

        private static List<UserGuide.Page> Load()
        {
            var result = new List<UserGuide.Page>();
            var assembly = Assembly.GetExecutingAssembly();

            foreach (var name in assembly.GetManifestResourceNames())
            {
                if (!name.StartsWith(Prefix, StringComparison.Ordinal)) continue;
                if (!name.EndsWith(".md", StringComparison.OrdinalIgnoreCase)) continue;

                try
                {
                    using (var stream = assembly.GetManifestResourceStream(name))
                    {
                        if (stream == null) continue;
                        using (var reader = new StreamReader(stream, Encoding.UTF8))
                            result.Add(Parse(name, reader.ReadToEnd()));
                    }
                }
                catch
                {
                    // One unreadable page must not empty the list.
                }
            }

            result.Sort((a, b) => String.Compare(a.Key, b.Key, StringComparison.OrdinalIgnoreCase));
            return result;
        }

        private static UserGuide.Page Parse(string resource, string text)
        {
            var parts = resource.Substring(Prefix.Length).Split('.');
            // The key is the segment before the extension:
            // 'NORNEREN.Walkthroughs.Billing.Invoices.md' leaves 'Billing.Invoices.md', whose
            // parts[1] is 'Invoices'. With no dot left after the prefix, the full resource name is
            // used.
            var key = parts.Length >= 2 ? parts[parts.Length - 2] : resource;

            var page = new UserGuide.Page
            {
                Key = key,
                Module = "Walkthroughs",
                Markdown = text,
                Title = FirstHeading(text) ?? key,
                Summary = FirstSummary(text)
            };

            // Lowercased like the search words, so one Contains per word covers title, key and
            // body.
            page.Haystack = (page.Title + " " + page.Key + " " + text).ToLowerInvariant();
            return page;
        }

        private static string FirstHeading(string text)
        {
            // Only a level-one heading matches, since '## ' has a second # where whitespace is
            // required.
            var match = Regex.Match(text, @"^#\s+(.+?)\s*$", RegexOptions.Multiline);
            return match.Success ? match.Groups[1].Value : null;
        }

        private static string FirstSummary(string text)
        {
            var match = Regex.Match(text, @"^\*\*What this covers:\*\*\s*(.+?)\s*$", RegexOptions.Multiline);
            if (!match.Success) return String.Empty;

            var one = UserGuide.Strip(match.Groups[1].Value);
            // A 200-character summary becomes 177 characters plus '...', exactly 180.
            return one.Length <= 180 ? one : one.Substring(0, 177) + "...";
        }

        /// <summary>Every place in a page where "![label](capture:Name)" stands - one per screen the page shows, in the order they appear.</summary>
        public static List<Slot> SlotsIn(UserGuide.Page page)
        {
            var slots = new List<Slot>();
            if (page == null) return slots;

            // The name stops at whitespace, so '![Menu](capture:Main Menu)' is not a slot; the
            // caption may be empty.
            foreach (Match m in Regex.Matches(page.Markdown ?? String.Empty, @"!\[([^\]]*)\]\(capture:([^)\s]+)\)"))
                slots.Add(new Slot { Name = m.Groups[2].Value, Caption = m.Groups[1].Value });

            return slots;
        }

        public sealed class Slot
        {
            public string Name;

            public string Caption;
        }

        private const string Prefix = "NORNEREN.Walkthroughs.";
    }
}
