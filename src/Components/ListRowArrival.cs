using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace NORNEREN.Components
{
    /// <summary>
    /// Announces a list once, as a line of print being set when somebody has asked for its page.
    ///
    /// <para>
    /// A reload swaps every row out and in. The arrival makes the change readable: the rows pale
    /// in from the page, the ink darkens behind them, and each row is a beat late to the last.
    /// </para>
    ///
    /// <para>
    /// One announcement, nothing after it. When it is over the rows get back the colours they had,
    /// so the list is never hostage to it. It is skipped when Windows has UI effects turned off or
    /// runs in high contrast.
    /// </para>
    /// </summary>
    public static class ListRowArrival
    {
        // One row at a time, top down, with each line starting a stagger after the one above it.
        private const int RowFadeMs = 330;
        private const int RowStaggerMs = 45;
        private const float InkLead = 0.42f;    // the ink settles in the first 42% of a row's own time

        private const int LongestMs = 950;

        // Every row goes from the page to a darker crest and then comes to rest on its own colour.
        private const float Crest = 0.28f;        // where on its own progress each row reaches its deepest
        private const float CrestDepth = 0.85f;   // how far the crest leans towards the crest colour
        private const int MostRows = 50;          // only what the person can see, not what is off the top
        private const int FrameMs = 16;           // about sixty frames a second
        private const int ThrottleMs = 450;       // several rebind events in a row play only once

        private static readonly Dictionary<Control, Run> running = new Dictionary<Control, Run>();
        private static readonly Dictionary<Control, DateTime> lastPlayed = new Dictionary<Control, DateTime>();

        /// <summary>
        /// Watches the list and announces each time it is rebuilt. The returned token is the one
        /// thing a screen owes this — call it from Closing, with the rest of the work it has stopped.
        /// </summary>
        public static Action Attach(Control list)
        {
            // Null comes back whenever nothing is attached, so a caller has to check before
            // invoking the token at Closing.
            if (list == null) return null;
            // With UI effects off or high contrast on, nothing is hooked and no token is returned,
            // so the rows are never recoloured.
            if (!SystemInformation.UIEffectsEnabled || SystemInformation.HighContrast) return null;

            DataGridView plain = list as DataGridView;
            GridControl devex = list as GridControl;
            if (plain == null && devex == null) return null;

            DataGridViewBindingCompleteEventHandler bound = null;
            EventHandler sourceChanged = null;

            if (plain != null)
            {
                // The handler closes over the list, so the same instance can be unhooked by the
                // returned token.
                bound = (a, b) => Play(list);
                plain.DataBindingComplete += bound;
            }
            else
            {
                sourceChanged = (a, b) => Play(list);
                devex.DataSourceChanged += sourceChanged;
            }

            // The list plays once when attached, because a grid that is already bound raises no
            // rebind event.
            Play(list);

            return () =>
            {
                // The run is stopped first so the rows get their colours back before the handlers
                // go.
                Stop(list);
                if (bound != null && !list.IsDisposed) ((DataGridView)list).DataBindingComplete -= bound;
                if (sourceChanged != null && !list.IsDisposed) ((GridControl)list).DataSourceChanged -= sourceChanged;
                // Forgetting the throttle time keeps the static dictionary from holding a closed
                // list.
                lastPlayed.Remove(list);
            };
        }

        /// <summary>Announces the list as it stands now — for the screen that wants to do it by hand.</summary>
        public static void Play(Control list)
        {
            if (list == null || list.IsDisposed || list.Parent == null || !list.Visible) return;
            if (list.Width <= 0 || list.Height <= 0) return;

            DateTime last;
            // Rebind events that come within 450 ms of the last play are dropped, so a burst of
            // them plays once.
            if (lastPlayed.TryGetValue(list, out last) && (DateTime.UtcNow - last).TotalMilliseconds < ThrottleMs) return;

            // Any run still going is finished, restoring its rows, before the new run captures
            // colours; otherwise half-faded colours would be captured as the rows' own.
            Stop(list);

            Run run = Run.For(list);
            if (run == null) return;

            // The time is stamped only once a run exists, so an empty list does not hold off the
            // next rebind.
            lastPlayed[list] = DateTime.UtcNow;
            running[list] = run;
            run.Start();
        }

        public static void Stop(Control list)
        {
            Run run;
            if (list == null || !running.TryGetValue(list, out run)) return;
            // The run is removed before Finish, so a timer tick that gets in while it finishes
            // finds nothing to stop.
            running.Remove(list);
            run.Finish();
        }

        // ---------------------------------------------------------------------

        private class Run
        {
            private readonly Control list;
            private readonly DataGridView plain;
            private readonly GridView view;
            private readonly int firstRow;
            private readonly int rows;
            private readonly int stagger;
            private readonly Timer timer = new Timer();
            private DateTime started;
            private RowStyleEventHandler styling;

            // What each row's colours were before the animation touched it, so they can be put back
            // when the row has arrived. Both arrays are null for a DevExpress view.
            private readonly Color[] ownBack;
            private readonly Color[] ownFore;

            private Run(Control list, DataGridView plain, GridView view, int firstRow, int rows)
            {
                this.list = list;
                this.plain = plain;
                this.view = view;
                this.firstRow = firstRow;
                this.rows = rows;

                // The stagger is spread over no more than 620 ms, and never wider than RowStaggerMs.
                int budget = 620;
                // With 20 rows the spread is 620 / 19 = 32 ms, below the 45 ms cap, so the last
                // row starts at 608 ms; with 5 rows it is 155 ms, so 45 ms is used.
                int spread = rows > 1 ? budget / (rows - 1) : RowStaggerMs;
                // The stagger is never less than 1 ms, even for very long blocks.
                stagger = Math.Max(1, Math.Min(RowStaggerMs, spread));

                if (plain != null)
                {
                    // Only the rows on screen are captured, matching only the rows that are drawn.
                    ownBack = new Color[rows];
                    ownFore = new Color[rows];
                    for (int offset = 0; offset < rows; offset++)
                    {
                        int index = firstRow + offset;
                        // Indexes past the end are left as Color.Empty, which RestingColour treats
                        // as having no colour of its own.
                        if (index < 0 || index >= plain.RowCount) continue;
                        ownBack[offset] = plain.Rows[index].DefaultCellStyle.BackColor;
                        ownFore[offset] = plain.Rows[index].DefaultCellStyle.ForeColor;
                    }
                }

                timer.Interval = FrameMs;
                timer.Tick += Frame;
            }

            /// <summary>What is on the screen right now, and where it starts reading from.</summary>
            /// <remarks>
            /// The count is the displayed rows, never the whole list, and at most MostRows.
            /// </remarks>
            public static Run For(Control list)
            {
                DataGridView plain = list as DataGridView;
                if (plain != null)
                {
                    if (plain.RowCount <= 0) return null;

                    int top = plain.FirstDisplayedScrollingRowIndex;
                    if (top < 0) top = 0;

                    int seen = plain.DisplayedRowCount(true);
                    // Before the first layout DisplayedRowCount can be zero, so the count falls
                    // back to the first rows, up to MostRows.
                    if (seen <= 0) seen = Math.Min(plain.RowCount, MostRows);

                    // The block is clipped so it never runs past the last row. With top 95 of 100
                    // rows, only 5 are used.
                    int count = Math.Min(Math.Min(seen, MostRows), plain.RowCount - top);
                    if (count <= 0) return null;

                    return new Run(list, plain, null, top, count);
                }

                GridControl devex = list as GridControl;
                GridView main = devex == null ? null : devex.MainView as GridView;
                if (main == null || main.RowCount <= 0) return null;

                int first = main.TopRowIndex;
                if (first < 0) first = 0;

                // The DevExpress count ignores what actually fits on screen and is capped only by
                // MostRows and the rows below the top.
                int visible = Math.Min(MostRows, main.RowCount - first);
                if (visible <= 0) return null;

                return new Run(list, null, main, first, visible);
            }

            public void Start()
            {
                started = DateTime.UtcNow;

                if (view != null)
                {
                    styling = Styling;
                    view.RowStyle += styling;
                }

                // The first frame is drawn at once, so no row shows its resting colour before the
                // timer first ticks.
                Apply();
                timer.Start();
            }

            // -----------------------------------------------------------

            private void Frame(object sender, EventArgs e)
            {
                // The end is tested before drawing, and Stop goes through the shared map, so the
                // last frame always ends in Release.
                if (list.IsDisposed || Done()) { Stop(list); return; }
                Apply();
            }

            private bool Done()
            {
                return Elapsed() >= TotalMs();
            }

            private double TotalMs()
            {
                // With 10 rows and a 45 ms stagger this is 330 + 45 * 9 = 735 ms.
                return RowFadeMs + stagger * Math.Max(0, rows - 1);
            }

            private float LinesProgress()
            {
                return Ease((float)(Elapsed() / TotalMs()));
            }

            private double Elapsed()
            {
                return (DateTime.UtcNow - started).TotalMilliseconds;
            }

            // How arrived is the row at this offset into the block. Zero until its own line starts;
            // rows outside the block count as arrived.
            private float ProgressOf(int offset)
            {
                if (offset < 0 || offset >= rows) return 1f;
                // A row's own clock starts offset * stagger ms in. Row 3 at 45 ms starts at 135 ms
                // and is fully there at 465 ms.
                return Ease((float)((Elapsed() - offset * stagger) / RowFadeMs));
            }

            private static Color Resting(int rowIndex)
            {
                // Odd rows take RowAlt and even rows take RowFill, counted from the list's first
                // row, not the block's.
                return rowIndex % 2 == 1 ? CogPalette.RowAlt : CogPalette.RowFill;
            }

            // The colour this row returns to: its own captured colour, or the stripe when it had none.
            private Color RestingFor(int offset, int rowIndex)
            {
                return ListRowArrival.RestingColour(
                    ownBack != null && offset >= 0 && offset < ownBack.Length ? ownBack[offset] : Color.Empty,
                    rowIndex);
            }

            private void Apply()
            {
                float linesProgress = LinesProgress();

                if (view != null)
                {
                    // UseBackColor has to stay on for the blended line colour to be painted.
                    view.Appearance.HorzLine.BackColor = Blend(CogPalette.Page, CogPalette.RowLine, linesProgress);
                    view.Appearance.HorzLine.Options.UseBackColor = true;

                    // The row colours come from the RowStyle handler on the repaint.
                    view.GridControl.Invalidate();
                    return;
                }

                plain.GridColor = Blend(CogPalette.Page, CogPalette.RowLine, linesProgress);

                for (int offset = 0; offset < rows; offset++)
                {
                    int index = firstRow + offset;
                    if (index < 0 || index >= plain.RowCount) continue;

                    float arrived = ProgressOf(offset);
                    DataGridViewRow row = plain.Rows[index];

                    // A row that has arrived gets its own colours back straight away, not when the
                    // whole run ends.
                    if (arrived >= 1f)
                    {
                        Release(row, offset);
                        continue;
                    }

                    row.DefaultCellStyle.BackColor = Arriving(RestingFor(offset, index), arrived);
                    // The ink reaches full strength at 42% of the row's progress, before the
                    // background has settled.
                    row.DefaultCellStyle.ForeColor = Blend(CogPalette.Page, CogPalette.BodyInk, InkProgress(arrived));
                    row.DefaultCellStyle.SelectionBackColor = Arriving(CogPalette.SelectedTop, arrived);
                    row.DefaultCellStyle.SelectionForeColor = Blend(CogPalette.Page, CogPalette.HeadingInk, InkProgress(arrived));
                }
            }

            // Colours a DevExpress row that has not yet arrived; arrived rows keep the view's own look.
            private void Styling(object sender, RowStyleEventArgs e)
            {
                // Handles outside the block count as arrived and are left alone.
                float arrived = ProgressOf(e.RowHandle - firstRow);
                if (arrived >= 1f) return;

                e.Appearance.BackColor = Arriving(Resting(e.RowHandle), arrived);
                e.Appearance.ForeColor = Blend(CogPalette.Page, CogPalette.BodyInk, InkProgress(arrived));
            }

            // Puts back what the row was before the animation, and clears the selection colours.
            private void Release(DataGridViewRow row, int offset)
            {
                // Release never touches a row the constructor did not capture; such rows are reset
                // to Empty.
                bool captured = ownBack != null && offset >= 0 && offset < ownBack.Length;
                row.DefaultCellStyle.BackColor = captured ? ownBack[offset] : Color.Empty;
                row.DefaultCellStyle.ForeColor = captured ? ownFore[offset] : Color.Empty;
                row.DefaultCellStyle.SelectionBackColor = Color.Empty;
                row.DefaultCellStyle.SelectionForeColor = Color.Empty;
            }

            public void Finish()
            {
                timer.Stop();
                // The timer is disposed, so a Run is used only once; a new play always builds a
                // new one.
                timer.Dispose();

                try
                {
                    if (view != null)
                    {
                        if (styling != null) { view.RowStyle -= styling; styling = null; }
                        // The line colour is left set to RowLine with UseBackColor on, rather than
                        // put back to what it was before.
                        view.Appearance.HorzLine.BackColor = CogPalette.RowLine;
                        view.Appearance.HorzLine.Options.UseBackColor = true;
                        if (!list.IsDisposed) view.GridControl.Invalidate();
                        return;
                    }

                    // The DevExpress branch returns above, so only the plain grid reaches this
                    // point.
                    if (plain == null || plain.IsDisposed) return;

                    plain.GridColor = CogPalette.RowLine;
                    for (int offset = 0; offset < rows; offset++)
                    {
                        int index = firstRow + offset;
                        if (index >= 0 && index < plain.RowCount) Release(plain.Rows[index], offset);
                    }
                }
                catch (Exception)
                {
                    // The list was rebuilt or the form closed while the last frame was still on the way.
                }
            }
        }

        private static Color Blend(Color from, Color to, float t)
        {
            if (t <= 0f) return from;
            if (t >= 1f) return to;

            // The alpha is dropped, so every blend comes out opaque.
            return Color.FromArgb(
                (int)(from.R + (to.R - from.R) * t),
                (int)(from.G + (to.G - from.G) * t),
                (int)(from.B + (to.B - from.B) * t));
        }

        // The ink reaches its own place inside the first stretch of a row's arrival.
        private static float InkProgress(float p)
        {
            // At p = 0.21 this gives 0.5; from 0.42 upward it is 1.
            return p >= InkLead ? 1f : p / InkLead;
        }

        // A row that carries its own colour keeps it; otherwise it rests on the alternating stripe.
        public static Color RestingColour(Color ownColour, int rowIndex)
        {
            if (KeepsItsOwnColour(ownColour)) return ownColour;
            return rowIndex % 2 == 1 ? CogPalette.RowAlt : CogPalette.RowFill;
        }

        public static bool KeepsItsOwnColour(Color ownColour)
        {
            // Only Color.Empty counts as having no colour of its own; any set colour, including
            // one set to be transparent, is kept.
            return ownColour != Color.Empty;
        }

        // From the page to a darker crest over the first Crest of the row's travel, then on to its
        // resting colour.
        public static Color Arriving(Color resting, float p)
        {
            // The crest is 85% of the way from the resting colour to CogPalette.Crest.
            Color crest = Blend(resting, CogPalette.Crest, CrestDepth);

            if (p <= Crest)
            {
                // At p = 0.14 the row is halfway from the page to the crest colour.
                return Blend(CogPalette.Page, crest, p / Crest);
            }

            return Blend(crest, resting, (p - Crest) / (1f - Crest));
        }

        // Fast first, settling last.
        private static float Ease(float t)
        {
            if (t <= 0f) return 0f;
            if (t >= 1f) return 1f;

            float inv = 1f - t;
            // Ease(0.5) = 1 - 0.125 = 0.875, so most of the change happens early.
            return 1f - inv * inv * inv;
        }
    }
}
