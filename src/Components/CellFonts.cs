using System.Collections.Generic;
using System.Drawing;

namespace NORNEREN.Components
{
    // Hands out one Font per distinct family, size, unit and style, so that
    // painting cells does not create a new Font every time.
    //
    // The Fonts made here are never disposed: a grid may still be painting
    // with one. Making one per distinct answer keeps their number small.
    public static class CellFonts
    {
        private static readonly Dictionary<string, Font> made = new Dictionary<string, Font>();

        public static Font Of(Font basedOn, FontStyle style)
        {
            if (basedOn == null) return null;

            // The key uses SizeInPoints plus Unit, so two fonts of equal point size but different
            // units get separate entries. Only the family name is kept from basedOn, so other
            // attributes are not part of the key.
            string key = basedOn.FontFamily.Name + "|" + basedOn.SizeInPoints.ToString()
                       + "|" + basedOn.Unit.ToString() + "|" + ((int)style).ToString();

            // Locked so that two threads asking at once cannot both create and store a Font for
            // the same key.
            lock (made)
            {
                Font already;
                if (made.TryGetValue(key, out already)) return already;

                // Created while the lock is held, so at most one Font ever exists per key.
                Font fresh = new Font(basedOn, style);
                made[key] = fresh;

                return fresh;
            }
        }
    }
}
