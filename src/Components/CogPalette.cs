/*
 * Works out the colours every screen paints with. CogPalette reads the saved theme name once and
 * looks it up in ScreenTheme's fixed table, falling back to the classic theme. It then hands out
 * that theme's six-colour ramp, a light or dark ScreenPalette, or a system-colour palette when
 * high contrast is on. ScreenTheme builds all themes once, in its static constructor. The classic
 * theme uses literal colours. The others take a base colour's hue and saturation and derive each
 * surface from fixed lightness and saturation-multiplier pairs. Their inks are then nudged until
 * they reach a contrast ratio. Palette properties re-resolve on every read, so a theme or mode
 * change shows on the next paint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace NORNEREN.Components
{
    public static class CogPalette
    {
        /// <summary>
        /// Cached theme name. themeNameLoaded records whether settings have been read yet, so an
        /// empty saved name is not fetched again on every access.
        /// </summary>
        static string themeName;
        static bool themeNameLoaded;

        // The theme the user has chosen.
        public static string ThemeName
        {
            get
            {
                // Settings are read on first access only; after that, UseTheme keeps the cache
                // current. A null setting becomes an empty string, which Named maps to the classic
                // theme.
                if (!themeNameLoaded)
                {
                    themeName = Properties.Settings.Default.EarlyAccessTheme ?? "";
                    themeNameLoaded = true;
                }
                return themeName;
            }
        }

        /// <summary>
        /// The requested name goes through Named first, so "teal" is stored as "Teal" and an
        /// unknown name is stored as the classic theme's name. The cache is updated before saving
        /// and before ModernTheme.NotifyThemeChanged runs, so any read of ThemeName during that
        /// call already returns the new name.
        /// </summary>
        public static void UseTheme(string name)
        {
            ScreenTheme theme = ScreenTheme.Named(name);

            themeName = theme.Name;
            themeNameLoaded = true;

            Properties.Settings.Default.EarlyAccessTheme = theme.Name;
            Properties.Settings.Default.Save();

            ModernTheme.NotifyThemeChanged();
        }

        public static ScreenTheme Theme
        {
            // Looked up afresh on every read; never null, because Named always falls back to the
            // classic theme.
            get { return ScreenTheme.Named(ThemeName); }
        }

        // What the editor is asked to offer.
        public static IList<ScreenTheme> Themes
        {
            get { return ScreenTheme.All; }
        }

        // The palette in force right now, for the theme and dark mode the user
        // chose. High contrast is never one of the user's themes: it stands
        // regardless of the dark-mode setting.
        public static ScreenPalette Active
        {
            get
            {
                // Checked before the dark-mode setting on every read, so turning high contrast on
                // or off at the system takes effect on the next property access.
                if (SystemInformation.HighContrast)
                {
                    return ScreenTheme.HighContrast;
                }

                // ModernTheme.ShellDarkMode chooses between the theme's Dark and Light palettes.
                return Theme.Variant(ModernTheme.ShellDarkMode);
            }
        }

        /// <summary>
        /// Ramp colours depend on the theme alone and ignore dark mode and high contrast. For
        /// derived themes, index 0 is darkest and index 5 lightest, because the ramp stops'
        /// lightness rises.
        /// </summary>
        public static Color Shadow { get { return Theme.Ramp[0]; } }
        public static Color Deep { get { return Theme.Ramp[1]; } }
        public static Color Core { get { return Theme.Ramp[2]; } }
        public static Color Lit { get { return Theme.Ramp[3]; } }
        public static Color Highlight { get { return Theme.Ramp[4]; } }
        public static Color Specular { get { return Theme.Ramp[5]; } }

        /// <summary>
        /// Each surface and ink property reads Active again, so every call pays for a Named lookup
        /// and a high-contrast check. Values may therefore differ between two reads if the theme or
        /// mode changed in between.
        /// </summary>
        public static Color Page { get { return Active.Page; } }
        public static Color StripTop { get { return Active.StripTop; } }
        public static Color StripBottom { get { return Active.StripBottom; } }
        public static Color Edge { get { return Active.Edge; } }
        public static Color RowLine { get { return Active.RowLine; } }
        public static Color HeadTop { get { return Active.HeadTop; } }
        public static Color HeadUpper { get { return Active.HeadUpper; } }
        public static Color HeadLower { get { return Active.HeadLower; } }
        public static Color HeadBottom { get { return Active.HeadBottom; } }
        public static Color FaceTop { get { return Active.FaceTop; } }
        public static Color FaceUpper { get { return Active.FaceUpper; } }
        public static Color FaceLower { get { return Active.FaceLower; } }
        public static Color FaceBottom { get { return Active.FaceBottom; } }
        public static Color FieldTop { get { return Active.FieldTop; } }
        public static Color FieldBottom { get { return Active.FieldBottom; } }
        public static Color SelectedTop { get { return Active.SelectedTop; } }
        public static Color SelectedBottom { get { return Active.SelectedBottom; } }
        public static Color Rule { get { return Active.Rule; } }
        public static Color AccentDeep { get { return Active.AccentDeep; } }
        public static Color PanelBorder { get { return Active.PanelBorder; } }
        public static Color RowFill { get { return Active.RowFill; } }
        public static Color RowAlt { get { return Active.RowAlt; } }
        public static Color Crest { get { return Active.Crest; } }
        public static Color HeadingInk { get { return Active.HeadingInk; } }
        public static Color BodyInk { get { return Active.BodyInk; } }
        public static Color LabelInk { get { return Active.LabelInk; } }
        public static Color QuietInk { get { return Active.QuietInk; } }
        public static Color Sheen { get { return Active.Sheen; } }

        // The classic theme's ramp.
        public static readonly Color[] Measured =
            (Color[])ScreenTheme.Cog.Ramp.Clone();

        /// <summary>
        /// Four-colour vertical gradient with a sharp middle band: top fades to upper over the
        /// first 48 per cent, upper to lower across the central 4 per cent, and lower to bottom
        /// over the rest. A zero or negative height is replaced by a one-pixel-high rectangle,
        /// since the brush constructor rejects an empty rectangle. The caller owns the returned
        /// brush and must dispose it.
        /// </summary>
        public static LinearGradientBrush Gloss(Rectangle bounds,
            Color top, Color upper, Color lower, Color bottom)
        {
            LinearGradientBrush brush = new LinearGradientBrush(
                bounds.Height > 0 ? bounds : new Rectangle(bounds.X, bounds.Y, bounds.Width, 1),
                top, bottom, LinearGradientMode.Vertical);

            ColorBlend blend = new ColorBlend(4);
            blend.Colors = new[] { top, upper, lower, bottom };
            // On a 50-pixel header the upper-to-lower switch runs from 24 to 26 pixels down (0.48
            // × 50 and 0.52 × 50).
            blend.Positions = new[] { 0f, 0.48f, 0.52f, 1f };
            brush.InterpolationColors = blend;
            return brush;
        }

        // Derived from the live palette.
        public static LinearGradientBrush HeaderGloss(Rectangle bounds)
        {
            return Gloss(bounds, HeadTop, HeadUpper, HeadLower, HeadBottom);
        }

        public static LinearGradientBrush FaceGloss(Rectangle bounds)
        {
            return Gloss(bounds, FaceTop, FaceUpper, FaceLower, FaceBottom);
        }

        /// <summary>
        /// Plain two-colour version of Gloss, without the middle band, with the same one-pixel
        /// height guard; the caller disposes the brush.
        /// </summary>
        public static LinearGradientBrush StripGloss(Rectangle bounds)
        {
            return new LinearGradientBrush(
                bounds.Height > 0 ? bounds : new Rectangle(bounds.X, bounds.Y, bounds.Width, 1),
                StripTop, StripBottom, LinearGradientMode.Vertical);
        }

        // The faint top highlight laid over a strip or a header.
        public static void DrawSheen(Graphics g, Rectangle bounds)
        {
            // Nothing is drawn for an empty width. Otherwise the line sits one pixel below the top
            // and runs from Left + 1 to Right - 2: bounds at X 0 and width 100 draw from x 1 to x
            // 98.
            if (bounds.Width <= 0)
            {
                return;
            }

            // The pen is disposed straight after drawing. Dark palettes give Sheen an alpha of 70,
            // so there the line blends with what is beneath it.
            using (Pen pen = new Pen(Sheen))
            {
                g.DrawLine(pen, bounds.Left + 1, bounds.Top + 1, bounds.Right - 2, bounds.Top + 1);
            }
        }
    }

    // A whole colour treatment: one base colour expanded into the six-step ramp
    // plus the surfaces derived from it, for light and for dark.
    public sealed class ScreenTheme
    {
        /// <summary>
        /// Name of the hand-measured classic theme, which heads Table and is what Named returns for
        /// any unmatched name.
        /// </summary>
        public const string DefaultName = "DataHub blue";

        /// <summary>
        /// Contrast-ratio targets passed to Ink: 4.5 to 1 for heading, body and label inks, 3 to 1
        /// for quiet ink.
        /// </summary>
        const double ReadableInk = 4.5;
        const double QuietInk = 3d;

        public string Name { get; private set; }

        // The colour the rest is derived from.
        public Color Base { get; private set; }

        /// <summary>
        /// Six colours in stop order. CogPalette exposes them as Shadow through Specular, and the
        /// palettes reuse entries 0, 2 and 3 for accents, rules and borders.
        /// </summary>
        public Color[] Ramp { get; private set; }

        public ScreenPalette Light { get; private set; }
        public ScreenPalette Dark { get; private set; }

        public ScreenPalette Variant(bool dark)
        {
            return dark ? Dark : Light;
        }

        /// <summary>
        /// Static field initialisers run before this body, so RampStops is already filled when
        /// FromBase is called here. Cog is built first because it is both Table's first entry and
        /// Named's fallback. Every theme and both of its palettes are computed once, when
        /// ScreenTheme is first touched.
        /// </summary>
        static ScreenTheme()
        {
            Cog = BuildCog();

            Table = new ScreenTheme[]
            {
                Cog,
                FromBase("Slate", Color.FromArgb(0x4A, 0x5A, 0x73)),
                FromBase("Teal", Color.FromArgb(0x1F, 0x6F, 0x72)),
                FromBase("Forest", Color.FromArgb(0x2E, 0x6B, 0x45)),
                FromBase("Plum", Color.FromArgb(0x6B, 0x3F, 0x82)),
                FromBase("Bronze", Color.FromArgb(0x8A, 0x64, 0x36))
            };
        }

        public static readonly ScreenTheme Cog;

        static readonly ScreenTheme[] Table;

        public static IList<ScreenTheme> All
        {
            // A read-only wrapper over Table, so callers cannot replace entries; the order is
            // Table's, classic theme first.
            get { return System.Array.AsReadOnly(Table); }
        }

        /// <summary>
        /// Linear search with a case-insensitive ordinal comparison. Null, empty and unknown names
        /// all give Cog, so the result is never null; for example, "bronze" returns the Bronze
        /// theme.
        /// </summary>
        public static ScreenTheme Named(string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                foreach (ScreenTheme theme in Table)
                {
                    if (string.Equals(theme.Name, name, StringComparison.OrdinalIgnoreCase))
                    {
                        return theme;
                    }
                }
            }

            return Cog;
        }

        // High-contrast keeps system colours rather than users, so it is cached
        // against the window colour and rebuilt when that changes.
        static ScreenPalette highContrast;
        static Color highContrastBuiltFor;

        public static ScreenPalette HighContrast
        {
            get
            {
                if (highContrast == null
                    || highContrastBuiltFor != SystemColors.Window)
                {
                    highContrast = BuildHighContrast();
                    highContrastBuiltFor = SystemColors.Window;
                }

                return highContrast;
            }
        }

        /// <summary>
        /// Every surface and ink maps to a system colour, so the system's high-contrast scheme
        /// decides what is drawn. Because each gradient's stops share one colour, glosses come out
        /// flat. IsDark follows the HSL brightness of the window colour, so a black window gives
        /// true.
        /// </summary>
        static ScreenPalette BuildHighContrast()
        {
            return new ScreenPalette
            {
                ThemeName = "High contrast",
                IsDark = SystemColors.Window.GetBrightness() < 0.5f,

                Page = SystemColors.Window,
                StripTop = SystemColors.Control,
                StripBottom = SystemColors.Control,
                Edge = SystemColors.WindowFrame,
                RowLine = SystemColors.WindowFrame,

                HeadTop = SystemColors.Control,
                HeadUpper = SystemColors.Control,
                HeadLower = SystemColors.Control,
                HeadBottom = SystemColors.Control,

                FaceTop = SystemColors.Control,
                FaceUpper = SystemColors.Control,
                FaceLower = SystemColors.Control,
                FaceBottom = SystemColors.Control,

                FieldTop = SystemColors.Window,
                FieldBottom = SystemColors.Window,

                SelectedTop = SystemColors.Control,
                SelectedBottom = SystemColors.Control,

                RowFill = SystemColors.Window,
                RowAlt = SystemColors.Window,

                Crest = SystemColors.Control,

                HeadingInk = SystemColors.ControlText,
                BodyInk = SystemColors.WindowText,
                LabelInk = SystemColors.ControlText,
                QuietInk = SystemColors.GrayText,

                Rule = SystemColors.Highlight,
                AccentDeep = SystemColors.Highlight,
                PanelBorder = SystemColors.WindowFrame,
                Sheen = SystemColors.ControlLightLight
            };
        }

        // A ramp stop: an absolute lightness, and a saturation expressed as a
        // multiple of the theme's own base saturation.
        struct Stop
        {
            public readonly float Lightness;
            public readonly float Saturation;

            public Stop(float lightness, float saturation)
            {
                Lightness = lightness;
                Saturation = saturation;
            }

            /// <summary>
            /// Lightness is taken as it stands. Saturation is the theme's own saturation scaled by
            /// the stop's multiplier and capped at 1: a base saturation of 0.6 with the 1.12 stop
            /// gives 0.672, while 0.6 × 1.95 would be 1.17 and is capped to 1.
            /// </summary>
            public Color Resolve(float hue, float baseSaturation)
            {
                return FromHsl(hue, MathSaturation(baseSaturation), Lightness);
            }

            float MathSaturation(float baseSaturation)
            {
                return Math.Min(1f, baseSaturation * Saturation);
            }
        }

        /// <summary>
        /// Lightness rises from 0.275 to 0.862, and after the base stop the saturation multiplier
        /// falls. Each ramp therefore runs from a dark, fully saturated shade to a pale, greyer
        /// one. Only the base colour's hue and saturation reach these stops, so index 2 equals the
        /// base colour only when the base's own lightness is close to 0.451.
        /// </summary>
        static readonly Stop[] RampStops = new Stop[]
        {
            new Stop(0.275f, 1.08f),
            new Stop(0.42f, 1.12f),
            new Stop(0.451f, 1f),    // base
            new Stop(0.525f, 0.78f),
            new Stop(0.665f, 0.65f),
            new Stop(0.862f, 0.46f)
        };

        // Light and dark, derived by one generator for every base selection.
        public static ScreenTheme FromBase(string name, Color colour)
        {
            float hue;
            float saturation;
            float lightness;
            // A grey base comes back with saturation 0. Every multiplier then scales zero, so the
            // whole ramp and both palettes come out grey.
            ToHsl(colour, out hue, out saturation, out lightness);

            ScreenTheme theme = new ScreenTheme();
            theme.Name = name;
            theme.Base = colour;

            theme.Ramp = new Color[RampStops.Length];
            for (int i = 0; i < RampStops.Length; i++)
            {
                theme.Ramp[i] = RampStops[i].Resolve(hue, saturation);
            }

            // Both palettes come from the same hue, saturation and ramp, so a theme's light and
            // dark forms share one hue.
            theme.Light = DerivedPalette(name, theme.Ramp, hue, saturation, false);
            theme.Dark = DerivedPalette(name, theme.Ramp, hue, saturation, true);
            return theme;
        }

        /// <summary>
        /// Each At call fixes an absolute lightness and a multiplier on base saturation. All
        /// derived themes therefore share one layout and differ only in hue and saturation.
        /// Surfaces are assigned before inks because each Ink call measures against surfaces set
        /// earlier in the same branch.
        /// </summary>
        static ScreenPalette DerivedPalette(string name, Color[] ramp,
            float hue, float saturation, bool dark)
        {
            ScreenPalette theme = new ScreenPalette();
            theme.ThemeName = name;
            theme.IsDark = dark;

            if (dark)
            {
                theme.Page = At(hue, saturation, 0.159f, 0.71f);

                theme.StripTop = At(hue, saturation, 0.235f, 0.77f);
                theme.StripBottom = At(hue, saturation, 0.186f, 0.8f);
                theme.Edge = At(hue, saturation, 0.357f, 0.73f);
                theme.RowLine = At(hue, saturation, 0.247f, 0.77f);

                theme.HeadTop = At(hue, saturation, 0.345f, 0.78f);
                theme.HeadUpper = At(hue, saturation, 0.3f, 0.86f);
                theme.HeadLower = At(hue, saturation, 0.251f, 0.9f);
                theme.HeadBottom = At(hue, saturation, 0.216f, 0.92f);

                theme.FaceTop = At(hue, saturation, 0.396f, 0.75f);
                theme.FaceUpper = At(hue, saturation, 0.337f, 0.8f);
                theme.FaceLower = At(hue, saturation, 0.267f, 0.85f);
                theme.FaceBottom = At(hue, saturation, 0.229f, 0.88f);

                theme.FieldTop = At(hue, saturation, 0.208f, 0.78f);
                // FieldBottom and RowFill take Page's colour exactly rather than a lightness of
                // their own.
                theme.FieldBottom = theme.Page;
                theme.SelectedTop = At(hue, saturation, 0.322f, 0.87f);
                theme.SelectedBottom = At(hue, saturation, 0.269f, 0.89f);

                theme.RowFill = theme.Page;
                theme.RowAlt = At(hue, saturation, 0.208f, 0.78f);
                theme.Crest = At(hue, saturation, 0.361f, 0.8f);

                // Each ink is checked against the surfaces it has to sit on and
                // lightened in steps where it would fall short.
                Color headBound = Lightest(theme.StripTop, theme.StripBottom, theme.Page);

                // Light ink is checked against the lightest of the surfaces it may sit on, since
                // that surface gives the lowest contrast; passing there means passing on the
                // others.
                theme.HeadingInk = Ink(hue, saturation, 0.863f, 0.46f,
                    Lightest(theme.HeadUpper, theme.HeadBottom, theme.SelectedTop, theme.SelectedBottom),
                    ReadableInk, true);
                theme.BodyInk = Ink(hue, saturation, 0.912f, 0.97f,
                    Lightest(theme.Page, theme.RowAlt, theme.FieldTop, theme.FaceUpper),
                    ReadableInk, true);
                // Label and quiet inks are checked against headBound, the lightest of the two
                // strip colours and the page, with quiet ink held only to the lower 3-to-1 target.
                theme.LabelInk = Ink(hue, saturation, 0.757f, 0.93f, headBound, ReadableInk, true);
                theme.QuietInk = Ink(hue, saturation, 0.655f, 0.76f, headBound, QuietInk, true);

                theme.Rule = ramp[3];
                theme.AccentDeep = ramp[3];
                // An alpha of 70 out of 255 makes the sheen a faint overlay, and PanelBorder
                // reuses the same translucent colour.
                theme.Sheen = Color.FromArgb(70, At(hue, saturation, 0.86f, 0.45f));
                theme.PanelBorder = theme.Sheen;
            }
            else
            {
                // Page, strip top, face top, field bottom and row fill are pure white. Tinted
                // surfaces sit between 0.837 and 0.976 lightness, with multipliers up to 1.95 that
                // are capped once saturation reaches 1.
                theme.Page = Color.White;

                theme.StripTop = Color.White;
                theme.StripBottom = At(hue, saturation, 0.975f, 1.59f);
                theme.Edge = At(hue, saturation, 0.837f, 1.02f);
                theme.RowLine = At(hue, saturation, 0.939f, 1.26f);

                theme.HeadTop = At(hue, saturation, 0.975f, 1.95f);
                theme.HeadUpper = At(hue, saturation, 0.947f, 1.45f);
                theme.HeadLower = At(hue, saturation, 0.925f, 1.21f);
                theme.HeadBottom = At(hue, saturation, 0.908f, 1.22f);

                theme.FaceTop = Color.White;
                theme.FaceUpper = At(hue, saturation, 0.976f, 1.92f);
                theme.FaceLower = At(hue, saturation, 0.949f, 1.41f);
                theme.FaceBottom = At(hue, saturation, 0.922f, 1.38f);

                theme.FieldTop = At(hue, saturation, 0.976f, 1.92f);
                theme.FieldBottom = Color.White;
                theme.SelectedTop = At(hue, saturation, 0.929f, 1.4f);
                theme.SelectedBottom = At(hue, saturation, 0.912f, 1.28f);

                theme.RowFill = Color.White;
                theme.RowAlt = At(hue, saturation, 0.967f, 1.76f);
                theme.Crest = At(hue, saturation, 0.865f, 1.17f);

                // Dark ink is checked against the darkest backdrop, the lowest-contrast case on a
                // light page.
                Color headBoundLight = Darkest(theme.StripTop, theme.StripBottom, theme.Page);

                theme.HeadingInk = Ink(hue, saturation, 0.275f, 1.08f,
                    Darkest(theme.HeadUpper, theme.HeadBottom, theme.SelectedTop, theme.SelectedBottom),
                    ReadableInk, false);
                // Body ink is a fixed near-black and goes through no contrast check.
                theme.BodyInk = Color.FromArgb(26, 26, 26);
                theme.LabelInk = Ink(hue, saturation, 0.404f, 0.78f, headBoundLight, ReadableInk, false);
                theme.QuietInk = Ink(hue, saturation, 0.49f, 0.64f, headBoundLight, QuietInk, false);

                theme.Rule = ramp[2];
                theme.AccentDeep = ramp[0];
                theme.Sheen = Color.White;
                // The deepest ramp colour with an alpha of 204 out of 255.
                theme.PanelBorder = Color.FromArgb(204, ramp[0]);
            }

            return theme;
        }

        /// <summary>
        /// Resolves a one-off stop. The last two arguments are the absolute lightness and then the
        /// multiplier on base saturation.
        /// </summary>
        static Color At(float hue, float baseSaturation, float lightness, float saturation)
        {
            return new Stop(lightness, saturation).Resolve(hue, baseSaturation);
        }

        // Ink checked against its background, stepping its lightness until the
        // WCAG ratio is met.
        static Color Ink(float hue, float baseSaturation, float lightness, float presence,
            Color behind, double wanted, bool lighten)
        {
            float direction = lighten ? 0.02f : -0.02f;
            Color colour = At(hue, baseSaturation, lightness, presence);

            // Each step moves lightness by 0.02, up when lightening and down otherwise, while
            // presence, the saturation multiplier, stays fixed. The loop stops after 40 steps or
            // before reaching 0.02 or 0.98. If the target is never met, the last colour tried is
            // returned anyway. Starting at 0.757 and lightening, for example, lightness can climb
            // to about 0.977 after 11 steps.
            for (int step = 0; step < 40; step++)
            {
                if (Contrast(colour, behind) >= wanted)
                {
                    return colour;
                }

                float next = lightness + direction;
                if (next <= 0.02f || next >= 0.98f)
                {
                    break;
                }

                lightness = next;
                colour = At(hue, baseSaturation, lightness, presence);
            }

            return colour;
        }

        /// <summary>
        /// Compares relative luminance, not HSL lightness. On a tie the earlier colour is kept,
        /// because the comparison is strict; Darkest below works the same way.
        /// </summary>
        static Color Lightest(params Color[] colours)
        {
            Color answer = colours[0];
            foreach (Color colour in colours)
            {
                if (Luminance(colour) > Luminance(answer))
                {
                    answer = colour;
                }
            }
            return answer;
        }

        static Color Darkest(params Color[] colours)
        {
            Color answer = colours[0];
            foreach (Color colour in colours)
            {
                if (Luminance(colour) < Luminance(answer))
                {
                    answer = colour;
                }
            }
            return answer;
        }

        /// <summary>
        /// Symmetric: the order of the arguments does not matter. Each luminance is offset by 0.05,
        /// so the ratio runs from 1 for equal colours up to 21 for black on white, since (1 + 0.05)
        /// / (0 + 0.05) = 21.
        /// </summary>
        static double Contrast(Color ink, Color behind)
        {
            double a = Luminance(ink);
            double b = Luminance(behind);
            double hi = Math.Max(a, b);
            double lo = Math.Min(a, b);
            return (hi + 0.05) / (lo + 0.05);
        }

        /// <summary>
        /// Weights the linearised channels so that green counts most: pure green scores 0.7152 and
        /// pure blue only 0.0722.
        /// </summary>
        static double Luminance(Color colour)
        {
            return 0.2126 * Weighted(colour.R)
                + 0.7152 * Weighted(colour.G)
                + 0.0722 * Weighted(colour.B);
        }

        /// <summary>
        /// Undoes sRGB gamma. Channel values up to 10, that is 0.03928 or below, are linear and
        /// divided by 12.92; higher values follow the power curve. For example, channel 128 is
        /// 0.502 and becomes about 0.216.
        /// </summary>
        static double Weighted(int value)
        {
            double c = value / 255.0;
            return c <= 0.03928 ? c / 12.92 : Math.Pow((c + 0.055) / 1.055, 2.4);
        }

        // The classic theme carries measured colours rather than derived ones.
        static ScreenTheme BuildCog()
        {
            // The ramp and both palettes are literal values, so changes to RampStops or
            // DerivedPalette leave this theme untouched. Its inks are not contrast-checked, and
            // Base is stored but feeds no other colour.
            ScreenTheme theme = new ScreenTheme();
            theme.Name = DefaultName;
            theme.Base = Color.FromArgb(65, 85, 165);
            theme.Ramp = new Color[]
            {
                Color.FromArgb(0x25, 0x34, 0x67), // Shadow
                Color.FromArgb(0x37, 0x4A, 0xA0), // Deep
                Color.FromArgb(0x41, 0x55, 0xA5), // Core
                Color.FromArgb(0x5D, 0x65, 0xAF), // Lit
                Color.FromArgb(0x92, 0x96, 0xC2), // Highlight
                Color.FromArgb(0xD5, 0xD7, 0xE3)  // Specular
            };

            theme.Light = new ScreenPalette
            {
                ThemeName = DefaultName,
                IsDark = false,
                Page = Color.White,
                StripTop = Color.White,
                StripBottom = Color.FromArgb(244, 246, 253),
                Edge = Color.FromArgb(195, 204, 232),
                RowLine = Color.FromArgb(231, 236, 248),
                HeadTop = Color.FromArgb(243, 246, 254),
                HeadUpper = Color.FromArgb(233, 238, 250),
                HeadLower = Color.FromArgb(226, 232, 246),
                HeadBottom = Color.FromArgb(219, 226, 244),
                FaceTop = Color.White,
                FaceUpper = Color.FromArgb(244, 247, 254),
                FaceLower = Color.FromArgb(234, 240, 250),
                FaceBottom = Color.FromArgb(223, 230, 247),
                FieldTop = Color.FromArgb(244, 247, 254),
                FieldBottom = Color.White,
                SelectedTop = Color.FromArgb(226, 232, 248),
                SelectedBottom = Color.FromArgb(220, 227, 245),
                RowFill = Color.White,
                RowAlt = Color.FromArgb(240, 244, 253),
                Crest = Color.FromArgb(203, 212, 238),
                HeadingInk = theme.Ramp[0],
                BodyInk = Color.FromArgb(26, 26, 26),
                LabelInk = Color.FromArgb(68, 80, 138),
                QuietInk = Color.FromArgb(90, 102, 160),
                Rule = theme.Ramp[2],
                AccentDeep = theme.Ramp[0],
                Sheen = Color.White,
                PanelBorder = Color.FromArgb(204, theme.Ramp[0])
            };

            // As in the derived dark palettes, Sheen and PanelBorder share one translucent colour.
            theme.Dark = new ScreenPalette
            {
                ThemeName = DefaultName,
                IsDark = true,
                Page = Color.FromArgb(28, 33, 53),
                StripTop = Color.FromArgb(40, 49, 80),
                StripBottom = Color.FromArgb(31, 39, 64),
                Edge = Color.FromArgb(62, 75, 120),
                RowLine = Color.FromArgb(42, 51, 84),
                HeadTop = Color.FromArgb(58, 71, 118),
                HeadUpper = Color.FromArgb(48, 61, 105),
                HeadLower = Color.FromArgb(39, 51, 89),
                HeadBottom = Color.FromArgb(33, 44, 77),
                FaceTop = Color.FromArgb(68, 82, 134),
                FaceUpper = Color.FromArgb(56, 69, 116),
                FaceLower = Color.FromArgb(43, 54, 93),
                FaceBottom = Color.FromArgb(36, 46, 81),
                FieldTop = Color.FromArgb(35, 43, 71),
                FieldBottom = Color.FromArgb(28, 33, 53),
                SelectedTop = Color.FromArgb(51, 65, 113),
                SelectedBottom = Color.FromArgb(42, 54, 95),
                RowFill = Color.FromArgb(28, 33, 53),
                RowAlt = Color.FromArgb(35, 43, 71),
                Crest = Color.FromArgb(60, 74, 124),
                HeadingInk = theme.Ramp[5],
                BodyInk = Color.FromArgb(223, 227, 242),
                LabelInk = Color.FromArgb(168, 177, 218),
                QuietInk = Color.FromArgb(138, 148, 196),
                Rule = theme.Ramp[3],
                AccentDeep = theme.Ramp[3],
                Sheen = Color.FromArgb(70, 200, 208, 238),
                PanelBorder = Color.FromArgb(70, 200, 208, 238)
            };

            return theme;
        }

        /// <summary>
        /// RGB to HSL. Lightness is the midpoint of the largest and smallest channels, hue is in
        /// degrees from 0 up to under 360, and saturation runs from 0 to 1. Equal channels give hue
        /// and saturation 0. Pure red (255, 0, 0) gives hue 0, saturation 1 and lightness 0.5.
        /// </summary>
        static void ToHsl(Color colour, out float hue, out float saturation, out float lightness)
        {
            float r = colour.R / 255f;
            float g = colour.G / 255f;
            float b = colour.B / 255f;

            float max = Math.Max(r, Math.Max(g, b));
            float min = Math.Min(r, Math.Min(g, b));
            float span = max - min;

            lightness = (max + min) / 2f;

            if (span <= 0f)
            {
                hue = 0f;
                saturation = 0f;
                return;
            }

            saturation = lightness > 0.5f ? span / (2f - max - min) : span / (max + min);

            if (max == r)
            {
                // The float remainder keeps its sign, so a negative value survives to the +360
                // wrap below. For (255, 0, 128) the quotient is about -0.5, which becomes -30
                // degrees and then about 330.
                hue = (g - b) / span % 6f;
            }
            else if (max == g)
            {
                hue = (b - r) / span + 2f;
            }
            else
            {
                hue = (r - g) / span + 4f;
            }

            hue = hue * 60f;
            if (hue < 0f)
            {
                hue += 360f;
            }
        }

        /// <summary>
        /// q and p are the upper and lower channel values for this lightness and saturation. The
        /// three channels sample the hue a third of a turn apart. Zero saturation skips all of that
        /// and returns a grey.
        /// </summary>
        static Color FromHsl(float hue, float saturation, float lightness)
        {
            if (saturation <= 0f)
            {
                int grey = Clamp(lightness * 255f);
                return Color.FromArgb(grey, grey, grey);
            }

            float q = lightness < 0.5f ? lightness * (1f + saturation) : lightness + saturation - lightness * saturation;
            float p = 2f * lightness - q;
            float h = hue / 360f;

            return Color.FromArgb(
                Clamp(Channel(p, q, h + 1f / 3f) * 255f),
                Clamp(Channel(p, q, h) * 255f),
                Clamp(Channel(p, q, h - 1f / 3f) * 255f));
        }

        /// <summary>
        /// t arrives between -1/3 and 4/3 and is wrapped once into 0 to 1. It then rises from p to
        /// q over the first sixth, holds q until one half, falls back to p by two thirds and stays
        /// at p.
        /// </summary>
        static float Channel(float p, float q, float t)
        {
            if (t < 0f)
            {
                t += 1f;
            }

            if (t > 1f)
            {
                t -= 1f;
            }

            if (t < 1f / 6f)
            {
                return p + (q - p) * 6f * t;
            }

            if (t < 1f / 2f)
            {
                return q;
            }

            if (t < 2f / 3f)
            {
                return p + (q - p) * (2f / 3f - t) * 6f;
            }

            return p;
        }

        static int Clamp(float value)
        {
            // Math.Round defaults to rounding halves to even, so 127.5 becomes 128 and 128.5 also
            // becomes 128. The result is then held to 0 to 255.
            int rounded = (int)Math.Round(value);
            if (rounded < 0)
            {
                return 0;
            }

            return rounded > 255 ? 255 : rounded;
        }
    }

    // The colours one screen is built from, under one treatment and one mode.
    public sealed class ScreenPalette
    {
        /// <summary>
        /// Internal setters let ScreenTheme fill palettes with object initialisers while code
        /// outside the assembly can only read them.
        /// </summary>
        public string ThemeName { get; internal set; }
        public bool IsDark { get; internal set; }

        public Color Page { get; internal set; }
        public Color StripTop { get; internal set; }
        public Color StripBottom { get; internal set; }
        public Color Edge { get; internal set; }
        public Color RowLine { get; internal set; }
        public Color HeadTop { get; internal set; }
        public Color HeadUpper { get; internal set; }
        public Color HeadLower { get; internal set; }
        public Color HeadBottom { get; internal set; }
        public Color FaceTop { get; internal set; }
        public Color FaceUpper { get; internal set; }
        public Color FaceLower { get; internal set; }
        public Color FaceBottom { get; internal set; }
        public Color FieldTop { get; internal set; }
        public Color FieldBottom { get; internal set; }
        public Color SelectedTop { get; internal set; }
        public Color SelectedBottom { get; internal set; }
        public Color RowFill { get; internal set; }
        public Color RowAlt { get; internal set; }
        public Color Crest { get; internal set; }
        public Color HeadingInk { get; internal set; }
        public Color BodyInk { get; internal set; }
        public Color LabelInk { get; internal set; }
        public Color QuietInk { get; internal set; }
        public Color Rule { get; internal set; }
        public Color AccentDeep { get; internal set; }
        public Color PanelBorder { get; internal set; }
        public Color Sheen { get; internal set; }
    }
}
