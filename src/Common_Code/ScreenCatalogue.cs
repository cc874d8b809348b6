using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace NORNEREN.Common_Code {
    /// <summary>
    /// Every screen a menu can open, with the trail of how to reach it.
    /// </summary>
    /// <remarks>
    /// The catalogue is built by walking the items each menu holds
    /// (<see cref="Collect"/>). Where a shell form is given, every leaf item
    /// also records, when clicked, the trail of menu titles that led to it
    /// against the window that is then active (<see cref="Watch"/>), so that
    /// <see cref="PathOfWindow"/> can say where a window was opened from.
    /// </remarks>
    public static class ScreenCatalogue {
        private static readonly object gate = new object();
        /// <summary>
        /// The whole list is swapped under the lock and never edited in place, so a reader sees
        /// either the old catalogue or the new one.
        /// </summary>
        private static List<Node> roots = new List<Node>();
        /// <summary>
        /// One entry a menu holds, with what it holds under it.
        /// </summary>
        public class Node {
            public string Name { get; set; }
            public List<Node> Children { get; set; }
            public Node() { Children = new List<Node>(); }
            public Node Copy() {
                var node = new Node { Name = Name };
                foreach (var child in Children) node.Children.Add(child.Copy());
                return node;
            }
        }
        /// <summary>The catalogue itself -- a copy of it, so that nobody holding it can write into the one held here.</summary>
        public static List<Node> Roots {
            // Each read is a deep copy; callers that read it often pay for the copy every time.
            get { lock (gate) { var copy = new List<Node>(); foreach (var root in roots) copy.Add(root.Copy()); return copy; } }
        }
        /// <summary>Whether <see cref="Capture"/> has put anything in it yet.</summary>
        public static bool IsPopulated { get { lock (gate) { return roots.Count > 0; } } }
        /// <summary>How many levels deep the catalogue goes; zero when it is empty.</summary>
        public static int Depth {
            get {
                var deepest = 0;
                // Roots makes a fresh copy, so no lock is held while walking.
                foreach (var root in Roots) deepest = Math.Max(deepest, DepthOf(root));
                return deepest;
            }
        }
        private static int DepthOf(Node node) {
            var deepest = 1;
            foreach (var child in node.Children) deepest = Math.Max(deepest, 1 + DepthOf(child));
            return deepest;
        }
        /// <summary>
        /// The names of what the branch at <paramref name="path"/> holds -- an
        /// empty path for the top level.
        /// </summary>
        public static List<string> ChildrenAt(IList<string> path) {
            var level = Roots;
            if (path != null) {
                foreach (var step in path) {
                    Node matched = null;
                    // When several entries match the name, the last one is taken.
                    foreach (var node in level) if (string.Equals(node.Name, step, StringComparison.OrdinalIgnoreCase)) matched = node;
                    if (matched == null) return new List<string>();
                    level = matched.Children;
                }
            }
            var names = new List<string>();
            foreach (var node in level) names.Add(node.Name);
            return names;
        }
        /// <summary>
        /// Builds the catalogue from named menus, plus any entries that are not
        /// on a menu, and, where a shell is given, watches the menu items'
        /// clicks to record where each window was opened from.
        /// </summary>
        public static void Capture(IEnumerable<KeyValuePair<string, ToolStrip>> menus, IEnumerable<Node> beyondTheMenus, Form shell) {
            if (menus == null) return;

            var copy = new List<Node>();
            foreach (var pair in menus) {
                if (pair.Value == null || string.IsNullOrWhiteSpace(pair.Key)) continue;

                var menu = new Node { Name = pair.Key.Trim() };
                // Items with a blank name or a duplicate name, ignoring case, are dropped.
                foreach (ToolStripItem item in pair.Value.Items) Collect(item, menu.Children);

                // A menu that reaches nothing is left out.
                if (menu.Children.Count == 0) continue;
                copy.Add(menu);

                if (shell != null) {
                    // The walk starts again from the menu items themselves, so a title that
                    // Collect dropped as a duplicate is still watched.
                    foreach (ToolStripItem item in pair.Value.Items) Watch(item, shell, new List<string> { menu.Name });
                }
            }

            if (beyondTheMenus != null) {
                foreach (var node in beyondTheMenus) {
                    if (node == null || string.IsNullOrWhiteSpace(node.Name)) continue;

                    var name = node.Name.Trim();
                    var duplicated = false;
                    foreach (var existing in copy) if (string.Equals(existing.Name, name, StringComparison.OrdinalIgnoreCase)) duplicated = true;
                    // An extra entry whose name matches a menu already kept is skipped; menus take
                    // precedence.
                    if (!duplicated) copy.Add(node.Copy());
                }
            }

            // Capturing again replaces the catalogue, but clicks hooked on earlier calls stay
            // hooked.
            lock (gate) { roots = copy; }
        }
        /// <summary>
        /// Hooks the click of every leaf item under <paramref name="item"/>, so
        /// that the window active after the click is remembered as opened from
        /// the trail of titles leading to that item.
        /// </summary>
        /// <param name="item">A top-level item, or a child -- walked recursively.</param>
        /// <param name="shell">The window the menus live in.</param>
        /// <param name="above">The titles of the menus the item is beneath.</param>
        private static void Watch(ToolStripItem item, Form shell, List<string> above) {
            var menu = item as ToolStripMenuItem;
            if (menu == null) return;

            var name = Clean(menu.Text);
            if (name.Length == 0) return;

            var here = new List<string>(above) { name };

            if (menu.HasDropDownItems) {
                foreach (ToolStripItem child in menu.DropDownItems) Watch(child, shell, here);
                // Only leaf items are hooked; an item that opens a submenu opens no window.
                return;
            }

            // This relies on the new MDI child being active when Click runs; if none is, nothing
            // is recorded.
            menu.Click += delegate { Remember(shell.ActiveMdiChild, here); };
        }
        private static void Collect(ToolStripItem item, List<Node> into) {
            var menu = item as ToolStripMenuItem;
            if (menu == null) return;                               // a separator, or anything else that is not a menu item

            var name = Clean(menu.Text);
            if (name.Length == 0) return;
            foreach (var existing in into) if (string.Equals(existing.Name, name, StringComparison.OrdinalIgnoreCase)) return;

            var node = new Node { Name = name };
            if (menu.HasDropDownItems) {
                foreach (ToolStripItem child in menu.DropDownItems) Collect(child, node.Children);
            }
            into.Add(node);
        }
        /// <summary>
        /// The text a menu item shows, without its ampersands and without any
        /// trailing three dots.
        /// </summary>
        private static string Clean(string text) {
            var name = (text ?? string.Empty).Replace("&", string.Empty).Trim();
            while (name.EndsWith("...")) name = name.Substring(0, name.Length - 3).TrimEnd();
            return name;
        }
        /// <summary>The trail of menu titles each open window was opened from.</summary>
        private static readonly ConditionalWeakTable<Form, string[]> openedFrom = new ConditionalWeakTable<Form, string[]>();
        /// <summary>
        /// Records the trail of menu titles a window was opened from, replacing
        /// whatever was recorded for it before.
        /// </summary>
        public static void Remember(Form window, IList<string> path) {
            if (window == null || path == null || path.Count == 0) return;

            var copy = new string[path.Count];
            path.CopyTo(copy, 0);
            // The table has no replace operation, so any entry for the window is removed before
            // the new one is added.
            openedFrom.Remove(window);
            openedFrom.Add(window, copy);
        }
        /// <summary>The trail of menu titles a window was opened from, or an empty list where none was recorded.</summary>
        public static List<string> PathOfWindow(Form window) { string[] path; return (window != null && openedFrom.TryGetValue(window, out path)) ? new List<string>(path) : new List<string>(); }
        /// <summary>
        /// The trail of names leading to the first entry in the catalogue named
        /// like <paramref name="windowTitle"/>, or an empty list where none is.
        /// </summary>
        public static List<string> PathOf(string windowTitle) {
            // The title is cleaned the same way menu text is, so "Customers..." finds "Customers".
            var wanted = Clean(windowTitle);
            if (wanted.Length == 0) return new List<string>();

            foreach (var root in Roots) {
                var found = Find(root, wanted, new List<string>());
                if (found != null) return found;
            }
            return new List<string>();
        }
        private static List<string> Find(Node node, string wanted, List<string> above) {
            var path = new List<string>(above) { node.Name };
            // The search is depth-first, so the first match in menu order is returned.
            if (string.Equals(node.Name, wanted, StringComparison.OrdinalIgnoreCase)) return path;
            foreach (var child in node.Children) {
                var found = Find(child, wanted, path);
                if (found != null) return found;
            }
            return null;
        }
    }
}
