using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WeCantSpell.Hunspell;

namespace NORNEREN
{
    /// <summary>
    /// A WinForms text box that checks its spelling (the details and notes boxes of the DateKeeper
    /// improvement form). Words are checked against a Hunspell dictionary: AppSettings
    /// "SpellCheck.Dictionary" (a .dic file with its .aff beside it), else the system's British
    /// English one. Right-clicking a misspelt word offers the dictionary's suggestions; the
    /// words it does not know are in MisspeltWords.
    /// </summary>
    public class SpellBox : TextBox
    {
        private static readonly Regex Words = new Regex(@"[A-Za-z]+(?:'[A-Za-z]+)*");
        private static readonly Lazy<WordList> dictionary = new Lazy<WordList>(LoadDictionary);
        private readonly ContextMenuStrip menu = new ContextMenuStrip();

        public SpellBox()
        {
            menu.Opening += menu_Opening;
            ContextMenuStrip = menu;
        }

        /// <summary>The dictionary file used, or null when there is none.</summary>
        public static string DictionaryPath
        {
            get
            {
                string configured = ConfigurationManager.AppSettings["SpellCheck.Dictionary"];
                foreach (string path in new[] { configured, "/usr/share/hunspell/en_GB.dic", "/usr/share/hunspell/en_US.dic" })
                {
                    if (!string.IsNullOrEmpty(path) && File.Exists(path) && File.Exists(Path.ChangeExtension(path, ".aff"))) return path;
                }
                return null;
            }
        }

        private static WordList LoadDictionary()
        {
            string path = DictionaryPath;
            return path == null ? null : WordList.CreateFromFiles(path);
        }

        /// <summary>The words of the text the dictionary does not know, in order, each once.</summary>
        public IList<string> MisspeltWords
        {
            get
            {
                if (dictionary.Value == null) return new List<string>();
                return Words.Matches(Text ?? "").Cast<Match>().Select(m => m.Value)
                    .Where(w => !dictionary.Value.Check(w)).Distinct().ToList();
            }
        }

        private void menu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            menu.Items.Clear();
            // The word under the mouse when the menu is opened by right-clicking, else at the caret.
            int at = ClientRectangle.Contains(PointToClient(Cursor.Position)) ? GetCharIndexFromPosition(PointToClient(Cursor.Position)) : SelectionStart;
            Match word = WordAt(at);
            if (dictionary.Value == null)
            {
                menu.Items.Add(new ToolStripMenuItem("No spelling dictionary") { Enabled = false });
            }
            else if (word != null && !dictionary.Value.Check(word.Value))
            {
                List<string> suggestions = dictionary.Value.Suggest(word.Value).Take(6).ToList();
                foreach (string suggestion in suggestions)
                {
                    menu.Items.Add(suggestion, null, (s, a) => Replace(word, suggestion));
                }
                if (suggestions.Count == 0) menu.Items.Add(new ToolStripMenuItem("No suggestions") { Enabled = false });
                menu.Items.Add(new ToolStripSeparator());
            }
            menu.Items.Add("Cut", null, (s, a) => Cut());
            menu.Items.Add("Copy", null, (s, a) => Copy());
            menu.Items.Add("Paste", null, (s, a) => Paste());
        }

        private Match WordAt(int position)
        {
            return Words.Matches(Text ?? "").Cast<Match>().FirstOrDefault(m => position >= m.Index && position <= m.Index + m.Length);
        }

        private void Replace(Match word, string replacement)
        {
            Text = Text.Substring(0, word.Index) + replacement + Text.Substring(word.Index + word.Length);
            SelectionStart = word.Index + replacement.Length;
        }
    }
}
