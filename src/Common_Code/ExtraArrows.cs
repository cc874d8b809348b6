/*
 * Finds the positions of repeated "Combo" or "DropDown" entries in a list of kinds, skipping the
 * first of each, so callers can treat those later ones separately.
 */
using System.Collections.Generic;

namespace NORNEREN.Common_Code
{
    public static class ExtraArrows
    {
        // Positions of every Combo or DropDown after the first of its kind.
        public static List<int> In(IList<string> kinds)
        {
            List<int> additional = new List<int>();

            if (kinds == null)
                return additional;

            HashSet<string> seen = new HashSet<string>();

            for (int index = 0; index < kinds.Count; index++)
            {
                string kind = kinds[index];

                if (kind != "Combo" && kind != "DropDown")
                    continue;

                // HashSet.Add returns false on a repeat, and the two kinds are tracked apart. For
                // example, ["Combo", "Text", "Combo", "DropDown", "DropDown"] gives [2, 4].
                // Matching is case-sensitive, and null entries are skipped.
                if (!seen.Add(kind))
                    additional.Add(index);
            }

            return additional;
        }
    }
}
