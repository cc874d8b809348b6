using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace NORNEREN.Components
{
    /// <summary>
    /// The search box over a list screen. What is typed is handed to the screen when Enter is pressed
    /// (Search), which builds its own query from it; "field:value" names one field, by a key derived from
    /// a grid column's caption (or an alias of one). Matches tells whether an item already on the screen
    /// fits what is typed: every plain word somewhere in KeySelector's text, every field term in that field.
    /// </summary>
    public class ReusableSearchBar<T>
    {
        /// <summary>One field the bar offers: the caption it is known by and the value it reads.</summary>
        public sealed class FieldSource
        {
            public FieldSource(string caption, string valueName)
            {
                Caption = caption;
                ValueName = valueName;
            }

            public string Caption { get; private set; }
            public string ValueName { get; private set; }
        }

        private readonly Panel panel;
        private readonly TextBox txtSearch;
        private readonly Dictionary<string, Func<T, string>> fieldSelectors = new Dictionary<string, Func<T, string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The text of an item that plain words are matched against.</summary>
        public Func<T, string> KeySelector { get; set; }

        /// <summary>Raised with what is typed when the user presses Enter (or clears the box with Escape).</summary>
        public event Action<string> Search;

        public ReusableSearchBar()
        {
            panel = new Panel { Height = 26 };
            txtSearch = new TextBox { Dock = DockStyle.Fill, Name = "txtSearch" };
            Label caption = new Label { Dock = DockStyle.Left, Width = 55, Text = "Search:", TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            panel.Controls.Add(txtSearch);
            panel.Controls.Add(caption);
            txtSearch.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            txtSearch.AutoCompleteSource = AutoCompleteSource.CustomSource;
            txtSearch.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    e.SuppressKeyPress = true;
                    OnSearch();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    e.SuppressKeyPress = true;
                    txtSearch.Text = "";
                    OnSearch();
                }
            };
        }

        /// <summary>The bar itself, for the screen to place.</summary>
        public Control Control
        {
            get { return panel; }
        }

        /// <summary>What is typed.</summary>
        public string Text
        {
            get { return txtSearch.Text; }
            set { txtSearch.Text = value; }
        }

        public IEnumerable<string> FieldKeys
        {
            get { return fieldSelectors.Keys; }
        }

        private void OnSearch()
        {
            Search?.Invoke(txtSearch.Text);
        }

        /// <summary>A caption as a field key: lower case, words joined with '_', other characters dropped ("Man. Qty" gives man_qty).</summary>
        public static string ToFieldKey(string caption)
        {
            StringBuilder key = new StringBuilder();
            foreach (char c in (caption ?? "").Trim().ToLowerInvariant())
            {
                if (char.IsLetterOrDigit(c))
                {
                    key.Append(c);
                }
                else if ((char.IsWhiteSpace(c) || c == '_' || c == '-') && key.Length > 0 && key[key.Length - 1] != '_')
                {
                    key.Append('_');
                }
            }
            return key.ToString().TrimEnd('_');
        }

        /// <summary>The keys a caption is known by: its field key and the same without underscores ("product_code", "productcode").</summary>
        public static IEnumerable<string> KeysForCaption(string caption)
        {
            string key = ToFieldKey(caption);
            if (key.Length == 0)
            {
                yield break;
            }
            yield return key;
            string joined = key.Replace("_", "");
            if (joined != key)
            {
                yield return joined;
            }
        }

        /// <summary>One field per source, under each key of its caption, reading its value with cellText.</summary>
        public void DeriveFieldSelectors(List<FieldSource> sources, Func<T, string, string> cellText)
        {
            fieldSelectors.Clear();
            foreach (FieldSource source in sources)
            {
                string valueName = source.ValueName;
                foreach (string key in KeysForCaption(source.Caption))
                {
                    if (!fieldSelectors.ContainsKey(key))
                    {
                        fieldSelectors[key] = item => cellText(item, valueName);
                    }
                }
            }
            RefreshSuggestions();
        }

        /// <summary>Makes alias another key of the field known as fieldKey.</summary>
        public void AddFieldAlias(string alias, string fieldKey)
        {
            Func<T, string> selector;
            if (!string.IsNullOrWhiteSpace(alias) && !fieldSelectors.ContainsKey(alias) && fieldSelectors.TryGetValue(fieldKey, out selector))
            {
                fieldSelectors[alias] = selector;
                RefreshSuggestions();
            }
        }

        private void RefreshSuggestions()
        {
            AutoCompleteStringCollection suggestions = new AutoCompleteStringCollection();
            suggestions.AddRange(fieldSelectors.Keys.Select(key => key + ":").ToArray());
            txtSearch.AutoCompleteCustomSource = suggestions;
        }

        /// <summary>Whether item fits typed: each "key:value" word in that field, each other word in KeySelector's text (ignoring case).</summary>
        public bool Matches(T item, string typed)
        {
            string all = KeySelector == null ? "" : KeySelector(item) ?? "";
            foreach (string word in ReusableGridSearch.Terms(typed))
            {
                int colon = word.IndexOf(':');
                Func<T, string> selector;
                if (colon > 0 && colon < word.Length - 1 && fieldSelectors.TryGetValue(word.Substring(0, colon), out selector))
                {
                    if ((selector(item) ?? "").IndexOf(word.Substring(colon + 1), StringComparison.OrdinalIgnoreCase) < 0)
                    {
                        return false;
                    }
                }
                else if (all.IndexOf(word, StringComparison.OrdinalIgnoreCase) < 0)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
