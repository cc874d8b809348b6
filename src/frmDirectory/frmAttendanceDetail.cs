using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NORNEREN.Common_Code;

namespace NORNEREN.frmDirectory
{
    /// <summary>
    /// Every day frmAttendancePerformance had to count before it could count.
    ///
    /// On the grid each column is a total - lates, hours absent, sickness days - and a total
    /// cannot be checked, because the days that went into it are not there. They were there when
    /// the report was run. This is them: the date, what was due, what came off the clock, and
    /// what was taken off it.
    ///
    /// Read-only and taken from the same run, so it is the same numbers the detail paints and the
    /// grid totals - nothing is recounted here, which is how the two could otherwise fall out.
    /// </summary>
    public partial class frmAttendanceDetail : Form
    {
        private readonly Dictionary<int, frmAttendancePerformance.Tally> everyone;
        private readonly List<int> order;                 // the grid's order, so the whole thing read has an order
        private readonly DateTime from;
        private readonly DateTime to;
        private readonly int graceMinutes;
        private int at;

        private frmAttendancePerformance.Tally Current => everyone[order[at]];

        public frmAttendanceDetail(Dictionary<int, frmAttendancePerformance.Tally> everyone, int personnelId, DateTime from, DateTime to, int graceMinutes)
        {
            InitializeComponent();
            this.everyone = everyone;
            this.from = from;
            this.to = to;
            this.graceMinutes = graceMinutes;

            // Sorted by name, ignoring case, under the current culture, so Previous and Next walk
            // staff alphabetically. Equal names keep the dictionary's enumeration order, because
            // OrderBy is stable.
            order = everyone.Values.OrderBy(t => t.Name, StringComparer.CurrentCultureIgnoreCase)
                                   .Select(t => t.PersonnelId).ToList();
            // IndexOf returns -1 when the id is not in the dictionary, so this falls back to the
            // first person by name rather than throwing on `order[-1]`. An empty dictionary would
            // still fail when Current is read.
            at = Math.Max(0, order.IndexOf(personnelId));

            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(980, 680);
            MinimumSize = new Size(720, 500);

            Build();
            Show(Current);
        }

        // =========================================================================

        private Panel head;
        private DataGridView grid;
        private Button previous;
        private Button next;

        private void Build()
        {
            head = new Panel { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(14, 12, 14, 10) };

            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoGenerateColumns = true,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BorderStyle = BorderStyle.None,
                BackgroundColor = SystemColors.Window,
            };
            grid.CellFormatting += Paint;

            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 38, Padding = new Padding(14, 6, 14, 6) };

            previous = new Button { Dock = DockStyle.Left, Width = 104, Text = "◀  Previous" };
            previous.Click += (s, e) => Step(-1);

            next = new Button { Dock = DockStyle.Left, Width = 104, Text = "Next  ▶" };
            next.Click += (s, e) => Step(1);

            var close = new Button { Dock = DockStyle.Right, Width = 88, Text = "Close" };
            close.Click += (s, e) => Close();

            var export = new Button { Dock = DockStyle.Right, Width = 96, Text = "Export" };
            // The grid is exported as it is shown, so the file holds the current person's days in
            // their sorted order.
            export.Click += (s, e) => Common_Code.GridExport.ToExcel(grid, SafeName() + " attendance");

            bottom.Controls.Add(close);
            bottom.Controls.Add(export);
            bottom.Controls.Add(next);
            bottom.Controls.Add(previous);

            Controls.Add(grid);
            Controls.Add(bottom);
            Controls.Add(head);

            CancelButton = close;

            // Paging as well as the buttons, because reading through someone is faster than taking
            // the window back off them for every one. Page keys always belong to the window rather
            // than the grid, because the grid is read-only and has nothing of its own to scroll.
            KeyPreview = true;
            KeyDown += (s, e) =>
            {
                // Only Page Up and Page Down are handled. Every other key returns before Handled
                // is set, so it still reaches the focused control.
                if (e.KeyCode == Keys.Next) Step(1); else if (e.KeyCode == Keys.Prior) Step(-1); else return;
                e.Handled = true;
            };
        }

        private void Step(int by)
        {
            var to = at + by;
            // Bounds are checked before `at` moves, so paging past either end does nothing and the
            // current person stays shown. Keys reach here even when a button is disabled, which is
            // why this check is needed as well as the Enabled flags.
            if (to < 0 || to >= order.Count) return;
            at = to;
            Show(Current);
        }

        private void Show(frmAttendancePerformance.Tally person)
        {
            Text = person.Name + " - attendance";

            head.SuspendLayout();
            head.Controls.Clear();

            // Docked Top, so added in reverse to end up reading top to bottom.
            var weekdays = Weekdays(person);
            if (weekdays != null) head.Controls.Add(weekdays);
            var bradford = BradfordBreakdown(person);
            if (bradford != null) head.Controls.Add(bradford);
            var flexible = FlexibleBreakdown(person);
            if (flexible != null) head.Controls.Add(flexible);
            head.Controls.Add(Cards(person));
            head.Controls.Add(Subtitle(person));
            head.Controls.Add(Title(person));
            head.ResumeLayout();

            // AutoGenerateColumns rebuilds the columns from each new table, so the alignment is
            // set again after every page rather than once in Build.
            grid.DataSource = Days(person);

            // The column might be missing after a data-source change, so Contains is checked
            // first. The name must match the column name used in Days exactly.
            if (grid.Columns.Contains("Minutes Late")) grid.Columns["Minutes Late"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            if (grid.Columns.Contains("Hours")) grid.Columns["Hours"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // The buttons are enabled from the position each time, so they match the ends of the
            // list after every page.
            previous.Enabled = at > 0;
            next.Enabled = at < order.Count - 1;
            previous.Text = "◀  Previous";
            next.Text = "Next  ▶";
        }

        // -------------------------------------------------------------------------

        private Label Title(frmAttendancePerformance.Tally person)
        {
            return new Label
            {
                Dock = DockStyle.Top,
                Height = 26,
                Font = new Font(Font.FontFamily, 12f, FontStyle.Bold),
                Text = person.Name + (person.ClockNo > 0 ? "    clock " + person.ClockNo : ""),
            };
        }

        private Label Subtitle(frmAttendancePerformance.Tally person)
        {
            return new Label
            {
                Dock = DockStyle.Top,
                Height = 20,
                ForeColor = SystemColors.GrayText,
                Text = (string.IsNullOrWhiteSpace(person.Department) ? "No department" : person.Department)
                     + "    ·    " + from.ToString("dd MMM yyyy") + " to " + to.ToString("dd MMM yyyy")
                     + "    ·    " + graceMinutes + " minute grace" + (person.Flexible ? "    ·    flexible hours" : "")
                     + "    ·    " + (at + 1) + " of " + order.Count,
            };
        }

        private Control Cards(frmAttendancePerformance.Tally person)
        {
            var panel = new FlowLayoutPanel
            {
                Dock = DockStyle.Top,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                WrapContents = true,
                Padding = new Padding(0, 10, 0, 0),
                Margin = new Padding(0),
            };

            // The period counts both ends as whole days. 1 Jan to 28 Jan is 27 + 1 = 28 days,
            // which is 4.0 weeks, and a period that is not a whole number of weeks gives a
            // fractional figure, such as 10 days giving about 1.43.
            var weeks = ((to - from).Days + 1) / 7.0;
            var att = person.WeeklyContracted * weeks;
            var abs = person.SicknessHours + person.AbsencePaidHours + person.AbsenceUnpaidHours;
            var exp = person.ExpectedHours(weeks);

            var pct = person.AttendancePercent(weeks);
            var sickDays = Occurrences(person.SicknessDates, person.WorkingDays);
            var bradSickDays = Occurrences(person.BradfordSicknessDates, person.WorkingDays);
            // Bradford is occurrences squared times days. For example, 3 spells over 5 days gives
            // 3 × 3 × 5 = 45. The days come from the 52-week list, not the report period, so this
            // figure can differ from the Sickness card beside it.
            var brad = bradSickDays * bradSickDays * person.BradfordSicknessDates.Count;

            panel.Controls.Add(Card("Attendance", pct.HasValue ? pct.Value.ToString("N1") + "%" : "-",
                Comparison(person, pct),
                pct.HasValue ? (pct.Value >= 95 ? Color.FromArgb(21, 107, 52) : pct.Value >= 90 ? SystemColors.ControlText : Color.FromArgb(163, 45, 45)) : SystemColors.GrayText));

            var punct = person.PunctualityPercent();
            panel.Controls.Add(Card("Punctuality", punct.HasValue ? punct.Value.ToString("N1") + "%" : "-",
                !punct.HasValue ? "no days could be checked"
                : person.Flexible && person.WeeksJudged > 0
                    ? person.WeeksShort + " of " + person.WeeksJudged + " weeks short, " + person.ExcusedLate + " late excused"
                    : person.LateArrivals + " late of " + person.DaysChecked + " days checked",
                !punct.HasValue ? SystemColors.GrayText : (punct.Value >= 95 ? Color.FromArgb(21, 107, 52) : punct.Value >= 90 ? SystemColors.ControlText : Color.FromArgb(163, 45, 45))));

            panel.Controls.Add(Card("Expected", exp.ToString("N1") + " hrs", "contracted " + att.ToString("N1") + " less " + person.HolidayHours.ToString("N1") + " leave", SystemColors.ControlText));
            panel.Controls.Add(Card("Attended", person.AttendedHours.ToString("N1") + " hrs",
                exp <= 0 ? "clocked, breaks and overtime out" : Shortfall(exp - person.AttendedHours),
                person.AttendedHours >= exp ? SystemColors.ControlText : Color.FromArgb(138, 83, 0)));
            panel.Controls.Add(Card("Absence", abs.ToString("N1") + " hrs", person.AnyAbsenceDates.Count + (person.AnyAbsenceDates.Count == 1 ? " day" : " days") + ", holiday not counted",
                abs > 0 ? Color.FromArgb(138, 83, 0) : SystemColors.ControlText));
            panel.Controls.Add(Card("Sickness", person.SicknessHours.ToString("N1") + " hrs", person.SicknessDates.Count + " days over " + sickDays + (sickDays == 1 ? " occurrence" : " occurrences"),
                person.SicknessHours > 0 ? Color.FromArgb(138, 83, 0) : SystemColors.ControlText));
            panel.Controls.Add(Card("Bradford (52wk)", brad.ToString("N0"), brad == 0 ? "no sickness" : frmAttendancePerformance.RiskOf(brad).ToLowerInvariant(),
                brad >= 201 ? Color.FromArgb(163, 45, 45) : brad >= 51 ? Color.FromArgb(138, 83, 0) : SystemColors.ControlText));

            // Of the days actually late, not of the number - one very late morning is not the same problem as several slightly late ones.
            var late = person.LateDays.Where(d => !d.Excused).ToList();
            panel.Controls.Add(Card("Late", person.LateArrivals.ToString("N0") + (person.LateArrivals == 1 ? " time" : " times"),
                late.Count == 0 ? (person.ExcusedLate > 0 ? person.ExcusedLate + " excused by a complete week" : "never late in this period")
                : Math.Round(person.MinutesLate, 0).ToString("N0") + " mins, worst " + Math.Round(late.Max(d => d.MinutesLate), 0).ToString("N0") + ", average " + Math.Round(person.MinutesLate / late.Count, 0).ToString("N0")
                    + (person.ExcusedLate > 0 ? ", " + person.ExcusedLate + " excused" : ""),
                person.LateArrivals > 0 ? Color.FromArgb(163, 45, 45) : SystemColors.ControlText));
            panel.Controls.Add(Card("Holiday", person.HolidayHours.ToString("N1") + " hrs", "annual leave only, taken off expected", SystemColors.ControlText));

            return panel;
        }

        private static string Shortfall(double hours)
        {
            // A few minutes over is not worth reporting as "0.0 hrs short" and "overtime out" in the same sentence.
            if (hours < 0.05) return "full attendance, overtime out";
            return Math.Round(hours, 1).ToString("N1") + " hrs short, overtime out";
        }

        /// <summary>
        /// What the same measure comes to for everyone else in the period - not a proper target,
        /// because there is no defensible one, but the standard the person is actually working
        /// alongside. The grid shows these figures ranked against each other already, so writing
        /// the same thing again here left a detail screen that restated the list behind it and
        /// added nothing to it.
        /// </summary>
        private string Comparison(frmAttendancePerformance.Tally person, double? attendance)
        {
            // No percentage can mean either no clocking pattern or nothing to set it against, and
            // the two are told apart so the card says which.
            if (!attendance.HasValue) return person.HasPattern ? "nothing to measure against" : "no clocking pattern";

            var weeks = ((to - from).Days + 1) / 7.0;
            var others = new List<double>();
            foreach (var other in everyone.Values)
            {
                var pct = other.AttendancePercent(weeks);
                if (pct.HasValue) others.Add(pct.Value);
            }
            // At least two measurable people are needed. The person themself is included in
            // `others`, so with fewer there is no one else to compare against.
            if (others.Count < 2) return "no one to compare with";

            var average = others.Average();
            var gap = attendance.Value - average;
            // A gap under 0.05 would round to "0.0 above/below" at one decimal place, so it is
            // called the same instead.
            return "everyone else " + average.ToString("N1") + "%"
                + (Math.Abs(gap) < 0.05 ? ", the same" : gap > 0 ? ", " + gap.ToString("N1") + " above" : ", " + Math.Abs(gap).ToString("N1") + " below");
        }

        /// <summary>
        /// Where the late mornings fall, so the same point is made as a count rather than an opinion.
        ///
        /// Not a pattern tested for significance - it cannot be, on the handful of late mornings it
        /// is drawn from - and it is left beside every name rather than prompted for. Under the
        /// report's tests a day observed against its own rota is nothing more than "did they clock
        /// in time", so "late more on Mondays" is the kind of statement that resolves to habit,
        /// nap-taking or a rota, not to the person themselves.
        /// </summary>
        private Control Weekdays(frmAttendancePerformance.Tally person)
        {
            var late = person.LateDays.Where(d => !d.Excused).ToList();
            if (late.Count == 0) return null;

            var order = new[] { DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday, DayOfWeek.Saturday, DayOfWeek.Sunday };
            var parts = new List<string>();
            // The day (or days) with the most, marked, so the eye lands on it without reading every figure.
            var most = order.Max(d => late.Count(l => l.Date.DayOfWeek == d));
            foreach (var day in order)
            {
                var count = late.Count(l => l.Date.DayOfWeek == day);
                // The three-letter day comes from the DayOfWeek enum name, so it is English
                // whatever the culture, unlike the culture-formatted "ddd" used in the grid.
                if (count > 0) parts.Add(day.ToString().Substring(0, 3) + " " + count + (count == most && most > 1 ? " ←" : ""));
            }

            return new Label
            {
                Dock = DockStyle.Top,
                Height = 22,
                Padding = new Padding(0, 6, 0, 0),
                ForeColor = SystemColors.GrayText,
                Text = "Late by day:    " + string.Join("     ", parts.ToArray()),
            };
        }

        /// <summary>
        /// Not the phrase the Bradford table is built from - the same numbers, printed where
        /// someone asking "why 251?" can see them.
        ///
        /// Bradford weights continuity, not the amount off: two separate four day absences
        /// score 2 * 2 * 8 = 32, while the same eight days taken together score 8. This is the
        /// screen you show someone who asks why the total is what it is, because without it
        /// the total looks like a  measurement rather than a count.
        /// </summary>
        private Control BradfordBreakdown(frmAttendancePerformance.Tally person)
        {
            if (person.BradfordSicknessDates.Count == 0) return null;

            var spells = frmAttendancePerformance.Spells(person.BradfordSicknessDates, person.WorkingDays);
            var days = spells.Sum(spell => spell.Count);
            // This works out the same score as the card from the same dates, but through Spells,
            // so the printed formula explains the number on the card. If Spells and Occurrences
            // ever grouped dates differently, the two would disagree.
            var score = spells.Count * spells.Count * days;

            var panel = new FlowLayoutPanel
            {
                Dock = DockStyle.Top,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                Padding = new Padding(0, 8, 0, 2),
                Margin = new Padding(0),
            };

            panel.Controls.Add(Line(
                "Bradford Factor:    " + spells.Count + " spell" + (spells.Count == 1 ? "" : "s")
                + " × " + spells.Count + " × " + days + " day" + (days == 1 ? "" : "s")
                + "  =  " + score.ToString("N0") + "    ·    " + frmAttendancePerformance.RiskOf(score),
                true,
                score >= 201 ? Color.FromArgb(163, 45, 45) : SystemColors.ControlText));

            var parts = new List<string>();
            foreach (var spell in spells) parts.Add(Spell(spell));
            panel.Controls.Add(Line("Spells:    " + string.Join("     ", parts.ToArray()), false, SystemColors.GrayText));

            if (spells.Count > 1)
                panel.Controls.Add(Line(
                    "The same " + days + " day" + (days == 1 ? "" : "s") + " taken in one spell would score " + days + ", not " + score.ToString("N0")
                    + " - spells are squared, so it is the number of separate occasions driving this, not the time off.",
                    false, SystemColors.GrayText));

            panel.Controls.Add(Line(
                "Trigger points:    " + 51 + " concern     " + 201
                + " high     " + 401 + " very high     ·     counted over the 52 weeks to "
                + to.ToString("dd MMM yyyy") + ", whatever period the report is showing",
                false, SystemColors.GrayText));

            return panel;
        }

        /// <summary>
        /// What "flexible hours" did to this person's punctuality, because it is the change most
        /// likely to be queried and the one with the least to point at.
        ///
        /// The raw count and the counted count are both here so neither is a restatement of the other:
        /// without the first the mornings that were waived have disappeared, and without the second
        /// the flag does nothing but decorate the grid.
        /// </summary>
        private Control FlexibleBreakdown(frmAttendancePerformance.Tally person)
        {
            if (!person.Flexible) return null;

            var panel = new FlowLayoutPanel
            {
                Dock = DockStyle.Top,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                Padding = new Padding(0, 8, 0, 2),
                Margin = new Padding(0),
            };

            if (!person.HasPattern)
            {
                panel.Controls.Add(Line("Flexible hours:    on, and there is no clocking pattern to measure a week against - so no week has been judged and nothing has been forgiven. The pattern is the thing to put right.", true, Color.FromArgb(138, 83, 0)));
                return panel;
            }
            // With flexible hours on but no weeks built, there are two cases: a FlexibleFrom after
            // the period, or no week that could be judged.
            if (person.Weeks.Count == 0)
            {
                panel.Controls.Add(Line("Flexible hours:    on" + (!person.FlexibleFrom.HasValue ? ", and no week of this period could be judged." : " from " + person.FlexibleFrom.Value.ToString("dd MMM yyyy") + ", which is after this period - so nothing here is judged that way."), true, SystemColors.ControlText));
                return panel;
            }

            panel.Controls.Add(Line("Flexible hours:    judged on the week's hours, not on what time they arrived    ·    " + person.WeeksShort + " of " + person.WeeksJudged + (person.WeeksJudged == 1 ? " week" : " weeks") + " came up short", true, person.WeeksShort > 0 ? Color.FromArgb(163, 45, 45) : SystemColors.ControlText));

            // Only the short ones are named, with what came off them - the rest are the expected case.
            var short_ = person.Weeks.Values.Where(w => w.Judged && !w.Complete).OrderBy(w => w.Ending).ToList();
            if (person.WeeksJudged == 0)
                panel.Controls.Add(Line("No week in this period asked for any hours, so there was nothing to judge.", false, SystemColors.GrayText));
            else if (short_.Count == 0)
                panel.Controls.Add(Line("Every week came to its hours.", false, SystemColors.GrayText));
            else
            {
                var parts = new List<string>();
                foreach (var week in short_)
                    parts.Add("w/e " + week.Ending.ToString("d MMM") + " " + week.Attended.ToString("N1") + " of " + week.Required.ToString("N1") + (week.LateMornings > 0 ? " (" + week.LateMornings + " late)" : ""));
                panel.Controls.Add(Line("Weeks short:    " + string.Join("     ", parts.ToArray()), false, SystemColors.GrayText));
            }

            // This counts late days that were not excused, which are the ones that fell in weeks
            // that did not reach their hours.
            var counted = person.LateDays.Count(d => !d.Excused);
            panel.Controls.Add(Line(
                (person.ExcusedLate == 0
                    ? "No late morning has been forgiven in this period."
                    : person.ExcusedLate + (person.ExcusedLate == 1 ? " late morning is not counted" : " late mornings are not counted") + ", because the week each one fell in came to its hours.")
                + (counted > 0 ? "  " + counted + " fell in a week that did not, and " + (counted == 1 ? "it counts." : "those count.") : ""),
                false, SystemColors.GrayText));
            panel.Controls.Add(Line("Applies from:    " + (!person.FlexibleFrom.HasValue
                    ? "no start date recorded, so the whole of this period is judged this way"
                    : person.FlexibleFrom.Value.ToString("dd MMM yyyy") + ", counting from the first whole week on or after it")
                + "     ·     a week counts as worked within " + 15 + " minutes of its hours     ·     days off reduce what a week asks for", false, SystemColors.GrayText));

            return panel;
        }

        private static string Spell(List<DateTime> spell)
        {
            var first = spell[0];
            var last = spell[spell.Count - 1];

            // For a multi-day spell, the month is printed once when both ends fall in the same
            // month, so 3 to 6 May shows as "3-6 May (4)". The spell is assumed to be non-empty
            // and in date order.
            if (spell.Count == 1) return first.ToString("d MMM");
            return (first.Month == last.Month ? first.ToString("d") + "-" + last.ToString("d MMM") : first.ToString("d MMM") + "-" + last.ToString("d MMM")) + " (" + spell.Count + ")";
        }

        private Label Line(string text, bool bold, Color colour)
        {
            return new Label { AutoSize = true, MaximumSize = new Size(820, 0), Margin = new Padding(0, 0, 0, 3), ForeColor = colour, Font = new Font(Font.FontFamily, 8.2f, bold ? FontStyle.Bold : FontStyle.Regular), Text = text };
        }

        private Control Card(string label, string value, string note, Color valueColour)
        {
            return new Panel
            {
                Width = 182,
                Height = 74,
                Margin = new Padding(0, 0, 10, 8),
                BorderStyle = BorderStyle.FixedSingle,
                Controls =
                {
                    // Docked Bottom is added first so Fill can take what is left.
                    new Label { Dock = DockStyle.Bottom, Height = 28, ForeColor = SystemColors.GrayText, Font = new Font(Font.FontFamily, 7.4f), Text = note, Padding = new Padding(8, 0, 6, 4) },
                    new Label { Dock = DockStyle.Fill, ForeColor = valueColour, Font = new Font(Font.FontFamily, 13f, FontStyle.Bold), Text = value, Padding = new Padding(8, 0, 4, 0) },
                    new Label { Dock = DockStyle.Top, Height = 17, ForeColor = SystemColors.GrayText, Font = new Font(Font.FontFamily, 7.6f), Text = label.ToUpperInvariant(), Padding = new Padding(8, 3, 4, 0) },
                },
            };
        }

        // -------------------------------------------------------------------------

        /// <summary>
        /// One row per day that was counted against the attendance figure, in the order the days
        /// occurred. DBNull rather than 0 where a column does not apply, so sorting and totalling
        /// in the grid treat it as empty instead of nought.
        /// </summary>
        private System.Data.DataTable Days(frmAttendancePerformance.Tally person)
        {
            var table = new System.Data.DataTable();
            table.Columns.Add("Date", typeof(string));
            table.Columns.Add("Day", typeof(string));
            table.Columns.Add("What", typeof(string));
            table.Columns.Add("Expected", typeof(string));
            table.Columns.Add("Clocked in", typeof(string));
            // These columns are typed as object so a row can hold either a number or DBNull. A
            // late row leaves Hours empty, and an absence row leaves Minutes Late empty.
            table.Columns.Add("Minutes Late", typeof(object));
            table.Columns.Add("Hours", typeof(object));
            table.Columns.Add("Sort", typeof(DateTime));

            foreach (var day in person.LateDays)
            {
                var row = table.NewRow();
                row["Date"] = day.Date.ToString("dd/MM/yyyy");
                row["Day"] = day.Date.ToString("ddd");
                row["What"] = day.Excused ? "Late (excused)" : "Late";
                row["Expected"] = Clock(day.Expected);
                row["Clocked in"] = Clock(day.Actual);
                row["Minutes Late"] = Math.Round(day.MinutesLate, 0);
                row["Hours"] = DBNull.Value;
                row["Sort"] = day.Date;
                table.Rows.Add(row);
            }

            foreach (var day in person.AbsenceDays)
            {
                var row = table.NewRow();
                row["Date"] = day.Date.ToString("dd/MM/yyyy");
                row["Day"] = day.Date.ToString("ddd");
                row["What"] = day.Kind;
                row["Expected"] = "";
                row["Clocked in"] = "";
                row["Minutes Late"] = DBNull.Value;
                row["Hours"] = Math.Round(day.Hours, 1);
                row["Sort"] = day.Date;
                table.Rows.Add(row);
            }

            // Rows are sorted by the real DateTime in a hidden column, because the "dd/MM/yyyy"
            // string would sort by day of the month. "What" breaks ties when a late row and an
            // absence fall on the same date. Sort is then removed so it never shows in the grid or
            // the export.
            var ordered = new System.Data.DataView(table) { Sort = "Sort ASC, What ASC" }.ToTable();
            ordered.Columns.Remove("Sort");
            return ordered;
        }

        private static string Clock(TimeSpan time)
        {
            // TotalHours is cast down rather than reading the Hours property, so a time of 24
            // hours or more still shows as, for example, 25:30. A negative span would show
            // negative parts.
            return ((int)time.TotalHours).ToString("00") + ":" + time.Minutes.ToString("00");
        }

        /// <summary>
        /// Colour by what the day was, so the thing being argued with can be named.
        /// </summary>
        private void Paint(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var grid = sender as DataGridView;
            // RowIndex is -1 for header cells. The column check guards against a table with no
            // "What" column.
            if (grid == null || e.RowIndex < 0 || !grid.Columns.Contains("What")) return;

            var what = Convert.ToString(grid.Rows[e.RowIndex].Cells["What"].Value);
            // These colours key off the exact text written into "What" by Days. Renaming a kind
            // there, or the absence Kind values, changes the colouring.
            if (string.Equals(what, "Late (excused)", StringComparison.OrdinalIgnoreCase)) e.CellStyle.ForeColor = SystemColors.GrayText;
            else if (string.Equals(what, "Late", StringComparison.OrdinalIgnoreCase)) e.CellStyle.ForeColor = Color.FromArgb(163, 45, 45);
            else if (what != null && what.StartsWith("Sickness", StringComparison.OrdinalIgnoreCase)) e.CellStyle.ForeColor = Color.FromArgb(138, 83, 0);
            else if (what != null && what.StartsWith("Holiday", StringComparison.OrdinalIgnoreCase)) e.CellStyle.ForeColor = SystemColors.GrayText;
        }

        // -------------------------------------------------------------------------

        private static int Occurrences(IEnumerable<DateTime> dates, HashSet<int> workingDays)
        {
            return frmAttendancePerformance.Occurrences(dates, workingDays);
        }

        /// <summary>
        /// Names are not filename safe - apostrophes and slashes show up - and the export dialog
        /// is the right place to say so rather than failing after it.
        /// </summary>
        private string SafeName()
        {
            // A null name falls back to a fixed word so the export still gets a file name.
            var name = Current.Name ?? "employee";
            // Any character not allowed in a file name becomes a space, so the export name stays a
            // valid file name. A name that is all bad characters trims down to an empty string
            // before the suffix is added.
            foreach (var bad in System.IO.Path.GetInvalidFileNameChars()) name = name.Replace(bad, ' ');
            return name.Trim();
        }
    }
}
