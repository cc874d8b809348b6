using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace NORNEREN.Components
{
    /// <summary>
    /// The shell's light/dark theme: colours (read from the CogPalette palette in force), fonts,
    /// the dark-mode switch (Settings.ShellDarkMode) and the restyle of a screen.
    /// </summary>
    public static class ModernTheme
    {
        /// <summary>Raised when the theme or dark mode changes, so painted controls can redraw.</summary>
        public static event EventHandler ShellThemeChanged;

        private static readonly ConditionalWeakTable<Control, object> keptOut = new ConditionalWeakTable<Control, object>();
        private static readonly Dictionary<string, Font> fonts = new Dictionary<string, Font>();

        public static bool ShellDarkMode
        {
            get { return Properties.Settings.Default.ShellDarkMode; }
            set
            {
                if (Properties.Settings.Default.ShellDarkMode == value)
                {
                    return;
                }
                Properties.Settings.Default.ShellDarkMode = value;
                Properties.Settings.Default.Save();
                NotifyThemeChanged();
            }
        }

        public static void NotifyThemeChanged()
        {
            ShellThemeChanged?.Invoke(null, EventArgs.Empty);
        }

        public static Color Accent { get { return CogPalette.Core; } }
        public static Color Surface { get { return CogPalette.Active.Page; } }
        public static Color LabelText { get { return CogPalette.Active.LabelInk; } }
        public static Color HeadingText { get { return CogPalette.Active.HeadingInk; } }
        public static Color FieldText { get { return CogPalette.Active.BodyInk; } }
        public static Color FieldEdge { get { return CogPalette.Active.Edge; } }
        public static Color FieldFill { get { return CogPalette.Active.FieldTop; } }
        public static Color ShellAccent { get { return CogPalette.Core; } }
        public static Color ShellAccentDark { get { return CogPalette.Deep; } }
        public static Color ShellSurface { get { return CogPalette.Active.Page; } }
        public static Color ShellFieldEdge { get { return CogPalette.Active.Edge; } }
        public static Color ShellLabelText { get { return CogPalette.Active.LabelInk; } }
        public static Color ShellHeadingText { get { return CogPalette.Active.HeadingInk; } }
        public static Color ShellMenuHighlight { get { return CogPalette.Active.SelectedTop; } }

        public static Font Body { get { return At(9f); } }
        public static Font TabFace { get { return At(9f); } }
        public static Font TabFaceActive { get { return At(9f, true); } }

        /// <summary>The theme's font (Segoe UI) at a size, shared between callers.</summary>
        public static Font At(float size, bool bold = false)
        {
            string key = size.ToString(System.Globalization.CultureInfo.InvariantCulture) + (bold ? "b" : "");
            lock (fonts)
            {
                Font font;
                if (!fonts.TryGetValue(key, out font))
                {
                    font = new Font("Segoe UI", size, bold ? FontStyle.Bold : FontStyle.Regular);
                    fonts[key] = font;
                }
                return font;
            }
        }

        /// <summary>
        /// Gives a screen the theme's surface, ink and font, and flat buttons; colours a designer
        /// chose on purpose and kept-out controls are left alone.
        /// </summary>
        public static void Apply(Control screen)
        {
            if (screen == null || ShouldSkip(screen))
            {
                return;
            }
            screen.BackColor = Surface;
            screen.ForeColor = FieldText;
            screen.Font = Body;
            Restyle(screen.Controls);
        }

        private static void Restyle(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (ShouldSkip(control))
                {
                    continue;
                }
                if (control is Label && IsDefaultInk(control.ForeColor))
                {
                    control.ForeColor = LabelText;
                }
                else if (control is Button button && IsDefaultBackground(button.BackColor))
                {
                    button.FlatStyle = FlatStyle.Flat;
                    button.FlatAppearance.BorderColor = FieldEdge;
                }
                else if ((control is Panel || control is GroupBox || control is TabPage) && IsDefaultBackground(control.BackColor))
                {
                    control.BackColor = Surface;
                }
                Restyle(control.Controls);
            }
        }

        /// <summary>Clips a control to a rectangle with rounded corners, kept as it resizes.</summary>
        public static void RoundBorder(Control control, int radius)
        {
            EventHandler shape = delegate
            {
                if (control.Width > 0 && control.Height > 0)
                {
                    control.Region = new Region(ReusableInput.RoundedRectangle(new Rectangle(0, 0, control.Width, control.Height), radius));
                }
            };
            control.Resize += shape;
            shape(control, EventArgs.Empty);
        }

        /// <summary>The button that does the screen's main action: filled in the accent colour.</summary>
        public static void MakePrimary(Button button)
        {
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.BackColor = Accent;
            button.ForeColor = Color.White;
            button.Font = At(button.Font.Size, true);
        }

        /// <summary>Marks a control (and what it holds) to be left alone by every restyle.</summary>
        public static void KeepOut(Control control)
        {
            object ignored;
            if (control != null && !keptOut.TryGetValue(control, out ignored))
            {
                keptOut.Add(control, null);
            }
        }

        public static bool ShouldSkip(Control control)
        {
            object ignored;
            for (Control c = control; c != null; c = c.Parent)
            {
                if (keptOut.TryGetValue(c, out ignored))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>True for the background colours WinForms gives a control unless told otherwise.</summary>
        public static bool IsDefaultBackground(Color color)
        {
            return color.IsEmpty || color == Color.Transparent || color == SystemColors.Control || color == SystemColors.Window
                || color == SystemColors.ButtonFace || color == Color.White;
        }

        /// <summary>True for the default text colours.</summary>
        public static bool IsDefaultInk(Color color)
        {
            return color.IsEmpty || color == SystemColors.ControlText || color == SystemColors.WindowText || color == Color.Black;
        }
    }
}
