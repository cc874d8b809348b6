// Closes the modal windows a screen raises while a test drives it, so that no MessageBox or dialog
// is left waiting for somebody; each one is recorded (with its owner and words) before it closes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace NORNEREN.Tests
{
    public sealed class DialogWatch : IDisposable
    {
        public sealed class Seen
        {
            public Form Window;
            public Form Owner;
            public string Words;
            public string Pressed;
        }

        private readonly Timer timer = new Timer { Interval = 200 };
        private readonly Func<Form, string> press;

        public List<Seen> Closed { get; } = new List<Seen>();

        // press picks, for each window, the caption of the button to press; null or no such button closes it.
        public DialogWatch(Func<Form, string> press = null)
        {
            this.press = press ?? (f => null);
            timer.Tick += (s, e) => CloseModals();
            timer.Start();
        }

        public static string WordsOf(Form window)
        {
            // Mono draws a MessageBox's text itself and keeps it in a field; other windows carry it in their controls.
            FieldInfo text = window.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            List<string> words = new List<string>();
            if (text != null)
            {
                words.Add(Convert.ToString(text.GetValue(window)));
            }
            Collect(window, words);
            return string.Join(" | ", words.Where(w => w.Length > 0));
        }

        private static void Collect(Control control, List<string> words)
        {
            foreach (Control child in control.Controls)
            {
                words.Add(child.Text ?? "");
                Collect(child, words);
            }
        }

        private void CloseModals()
        {
            foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !f.IsDisposed).ToList())
            {
                string caption = press(window);
                Button button = caption == null ? null : AllButtons(window).FirstOrDefault(b => b.Text == caption);
                Closed.Add(new Seen { Window = window, Owner = window.Owner, Words = WordsOf(window), Pressed = button == null ? null : caption });
                if (button != null)
                {
                    button.PerformClick();
                }
                else
                {
                    window.Close();
                }
            }
        }

        private static IEnumerable<Button> AllButtons(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (child is Button button)
                {
                    yield return button;
                }
                foreach (Button inner in AllButtons(child))
                {
                    yield return inner;
                }
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
