using System;
using System.Windows.Forms;

namespace NORNEREN.Common_Code {
    /// <summary>Fills a combo box with a range of years, newest first, and reads the chosen year back.</summary>
    public static class YearChooser {
        public const int DefaultYearsBack = 20;
        public const int DefaultYearsForward = 1;

        /// <summary>
        /// Fills the box from this year plus <paramref name="yearsForward"/> down to this year minus
        /// <paramref name="yearsBack"/>, and selects the given year, or this year when none is given or it is out of
        /// range.
        /// </summary>
        public static void Fill(ComboBox box, int? selectYear = null,
                                int yearsBack = DefaultYearsBack, int yearsForward = DefaultYearsForward) {
            if (box == null) return;

            int thisYear = DateTime.Today.Year;
            // Negative spans are clamped to zero, so the list always holds at least this year.
            int latest = thisYear + Math.Max(0, yearsForward);
            int earliest = thisYear - Math.Max(0, yearsBack);

            box.Items.Clear();
            // Newest first. With the defaults, that is 22 entries, from next year down to 20 years
            // back.
            for (int year = latest; year >= earliest; year--) {
                box.Items.Add(year.ToString());
            }

            int selected = selectYear.GetValueOrDefault(thisYear);
            // A year outside the list would select nothing, so this year is chosen instead.
            if (selected > latest || selected < earliest) selected = thisYear;
            // SelectedItem matches on the string, so items and selection must both be the plain
            // year text.
            box.SelectedItem = selected.ToString();
        }

        /// <summary>The year in the box, or null when it is not a plausible year.</summary>
        public static int? Selected(ComboBox box) {
            if (box == null) return null;

            int year;
            // The box text is read, not the selected item, so a year typed into an editable box
            // counts too.
            if (!int.TryParse(box.Text, out year)) return null;
            // The range check is a plausibility check only. The year need not be one of the filled
            // items.
            return year >= 1900 && year <= 2999 ? year : null;
        }
    }
}
