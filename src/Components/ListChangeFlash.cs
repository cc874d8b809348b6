/*
 * Flashes the grid rows and cells whose displayed text changed across a recalculation. The caller
 * takes a Snapshot before the recalculation and calls Show after it. Show compares the current
 * texts with the snapshot by key, stores the result in changed, hooks Paint onto the view's
 * RowCellStyle event and starts the timer. Each Frame tick repaints the grid so that Paint blends
 * the highlight toward the normal background by the elapsed fraction, and the last tick unhooks
 * Paint again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using NORNEREN.Properties;

namespace NORNEREN.Components
{
    /// <summary>
    /// Highlights the rows (or cells) a recalculation changed and fades them back to their
    /// surroundings over <see cref="DurationMs"/>. Changes are found by diffing the visible
    /// cell texts before and after the recalculation.
    /// </summary>
    public sealed class ListChangeFlash
    {
        /// <summary>
        /// Shared by every instance: setting it false makes Snapshot store nothing and Show do
        /// nothing, while a flash already running still fades out.
        /// </summary>
        public static bool Enabled = true;

        /// <summary>
        /// Length of the fade; Elapsed divides by it, so 1250 ms in gives 0.5.
        /// </summary>
        private const int DurationMs = 2500;
        private const int FrameMs = 60;
        /// <summary>
        /// Snapshot takes nothing for views above this many rows, which also leaves Show with
        /// nothing to compare.
        /// </summary>
        private const int MostRowsWorthComparing = 2000;

        private readonly GridView view;
        private readonly GridColumn keyColumn;
        private readonly Timer timer = new Timer();

        /// <summary>
        /// Key to the field names that changed; a null set marks a row that was absent from the
        /// snapshot, and Paint then colours every cell of it. Null when no flash is running.
        /// </summary>
        private Dictionary<string, HashSet<string>> changed;
        /// <summary>
        /// Key to field name to display text, filled by Snapshot and cleared by Show, so every Show
        /// needs its own Snapshot first.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> before;
        /// <summary>
        /// Reset by each Show that finds changes, so a second change restarts the fade from full
        /// colour.
        /// </summary>
        private DateTime started;
        /// <summary>
        /// Whether Paint is hooked to RowCellStyle, so it is added only once and removed only when
        /// it was added.
        /// </summary>
        private bool painting;

        /// <param name="keyColumn">
        /// The column that identifies a row independently of its index, because a recalculation
        /// may re-sort the view.
        /// </param>
        public ListChangeFlash(GridView view, GridColumn keyColumn)
        {
            this.view = view;
            this.keyColumn = keyColumn;

            timer.Interval = FrameMs;
            timer.Tick += Frame;
        }

        /// <summary>
        /// Maps each identifying key to the cell texts it carries right now.
        /// </summary>
        public void Snapshot()
        {
            // Cleared first, so any early return leaves Show with nothing to compare instead of a
            // stale snapshot.
            before = null;
            if (!Enabled || view == null || keyColumn == null)
            {
                return;
            }

            if (view.RowCount <= 0 || view.RowCount > MostRowsWorthComparing)
            {
                return;
            }

            try
            {
                Dictionary<string, Dictionary<string, string>> cells = new Dictionary<string, Dictionary<string, string>>();
                List<GridColumn> columns = VisibleColumns();
                for (int rowHandle = 0; rowHandle < view.RowCount; rowHandle++)
                {
                    string key = KeyAt(rowHandle);
                    // Rows without a key cannot be matched after a re-sort and are left out; for a
                    // duplicate key only the first row is kept.
                    if (key == null || cells.ContainsKey(key))
                    {
                        continue;
                    }

                    Dictionary<string, string> record = new Dictionary<string, string>();
                    foreach (GridColumn column in columns)
                    {
                        // Display texts are compared, not values, so a change that formats to the
                        // same text does not flash.
                        record[column.FieldName] = view.GetRowCellDisplayText(rowHandle, column);
                    }

                    cells[key] = record;
                }

                before = cells;
            }
            catch (Exception)
            {
                // A failure while reading the grid drops the whole snapshot rather than keeping a
                // partial one.
                before = null;
            }
        }

        /// <summary>
        /// Flashes every row whose value differs from the <see cref="Snapshot"/> taken before the
        /// calculation. Nothing is marked when every row stayed as it was.
        /// </summary>
        public void Show()
        {
            if (!Enabled || before == null || view == null || keyColumn == null)
            {
                return;
            }

            try
            {
                Dictionary<string, HashSet<string>> marked = new Dictionary<string, HashSet<string>>();
                List<GridColumn> columns = VisibleColumns();
                for (int rowHandle = 0; rowHandle < view.RowCount && rowHandle <= MostRowsWorthComparing; rowHandle++)
                {
                    string key = KeyAt(rowHandle);
                    // A key already seen in this pass is skipped, matching Snapshot's
                    // first-row-wins rule.
                    if (key == null || marked.ContainsKey(key))
                    {
                        continue;
                    }

                    Dictionary<string, string> previous;
                    // A key absent from the snapshot is a new row; the null field set makes Paint
                    // colour all of it.
                    if (!before.TryGetValue(key, out previous))
                    {
                        marked[key] = null;
                        continue;
                    }

                    HashSet<string> differing = null;
                    foreach (GridColumn column in columns)
                    {
                        string text;
                        // A column shown now but not at snapshot time has no old text and is not
                        // compared.
                        if (!previous.TryGetValue(column.FieldName, out text))
                        {
                            continue;
                        }

                        if (text != view.GetRowCellDisplayText(rowHandle, column))
                        {
                            if (differing == null)
                            {
                                differing = new HashSet<string>();
                            }

                            differing.Add(column.FieldName);
                        }
                    }

                    if (differing != null)
                    {
                        marked[key] = differing;
                    }
                }

                // Consumed here, so a second Show without a new Snapshot returns at once.
                before = null;
                // With no differences this returns before touching changed, so a flash still
                // fading from an earlier Show keeps running.
                if (marked.Count == 0)
                {
                    return;
                }

                changed = marked;
                started = DateTime.Now;

                if (!painting)
                {
                    view.RowCellStyle += Paint;
                    painting = true;
                }

                timer.Start();
                // Repaints at once so the highlight appears before the first tick.
                Invalidate();
            }
            catch (Exception)
            {
                // Paint then draws nothing, and a running timer ends the flash on its next tick
                // because changed is null.
                before = null;
                changed = null;
            }
        }

        /// <summary>Removes the painter and disposes the timer.</summary>
        public void Stop()
        {
            timer.Stop();
            timer.Tick -= Frame;
            if (painting && view != null)
            {
                view.RowCellStyle -= Paint;
                painting = false;
            }

            changed = null;
            before = null;
            timer.Dispose();
        }

        private void Frame(object sender, EventArgs e)
        {
            // A null changed, from Stop or a failed Show, or a finished fade ends the flash: the
            // timer stops and Paint is unhooked.
            if (changed == null || Elapsed() >= 1d)
            {
                timer.Stop();
                changed = null;
                if (painting && view != null)
                {
                    view.RowCellStyle -= Paint;
                    painting = false;
                }

                // One last repaint, with Paint no longer hooked, returns the cells to their normal
                // colours.
                Invalidate();
                return;
            }

            Invalidate();
        }

        private void Paint(object sender, RowCellStyleEventArgs e)
        {
            // Negative handles are not data rows and are never marked.
            if (changed == null || e.RowHandle < 0)
            {
                return;
            }

            string key = KeyAt(e.RowHandle);
            if (key == null)
            {
                return;
            }

            HashSet<string> fields;
            if (!changed.TryGetValue(key, out fields))
            {
                return;
            }

            // With a field set only the listed cells are coloured; with null every cell of the row
            // is.
            if (fields != null && (e.Column == null || !fields.Contains(e.Column.FieldName)))
            {
                return;
            }

            // The colour to fade back to is the cell's own, else the view's row colour, else the
            // system window colour; empty or fully transparent counts as unset.
            Color baseBackground = e.Appearance.BackColor;
            if (baseBackground.IsEmpty || baseBackground.A == 0)
            {
                baseBackground = view.Appearance.Row.BackColor;
            }

            if (baseBackground.IsEmpty || baseBackground.A == 0)
            {
                baseBackground = SystemColors.Window;
            }

            // At 1250 ms the distance is 0.5, so the light highlight (255,234,170) over a
            // (255,255,255) base becomes (255,244,212), Math.Round taking the .5 halves to even.
            e.Appearance.BackColor = Blend(Highlight(), baseBackground, Elapsed());
            e.Appearance.Options.UseBackColor = true;
        }

        private static Color Highlight()
        {
            return ModernTheme.ShellDarkMode
                ? Color.FromArgb(104, 84, 34)
                : Color.FromArgb(255, 234, 170);
        }

        private double Elapsed()
        {
            double ms = (DateTime.Now - started).TotalMilliseconds;
            if (ms <= 0d)
            {
                return 0d;
            }

            // Clamped to 0..1; a clock that stepped back reads as 0.
            return ms >= DurationMs ? 1d : ms / DurationMs;
        }

        private static Color Blend(Color from, Color to, double distance)
        {
            // Distance 0 is pure highlight and 1 the base colour; alpha is not blended, and the
            // result is opaque.
            if (distance <= 0d)
            {
                return from;
            }

            if (distance >= 1d)
            {
                return to;
            }

            return Color.FromArgb(Mix(from.R, to.R, distance), Mix(from.G, to.G, distance), Mix(from.B, to.B, distance));
        }

        private static int Mix(int from, int to, double distance)
        {
            int value = (int)Math.Round(from + (to - from) * distance);
            return value < 0 ? 0 : value > 255 ? 255 : value;
        }

        private void Invalidate()
        {
            if (view != null && view.GridControl != null && !view.GridControl.IsDisposed)
            {
                view.GridControl.Invalidate();
            }
        }

        private string KeyAt(int rowHandle)
        {
            try
            {
                object value = view.GetRowCellValue(rowHandle, keyColumn);
                // Null and DBNull keys become null, as does any failure to read; every caller
                // skips such rows.
                return value == null || value == DBNull.Value ? null : value.ToString();
            }
            catch (Exception)
            {
                return null;
            }
        }

        private List<GridColumn> VisibleColumns()
        {
            List<GridColumn> columns = new List<GridColumn>();
            foreach (GridColumn column in view.VisibleColumns)
            {
                // A column without a field name cannot be a key in the per-row dictionaries, so it
                // is left out.
                if (!string.IsNullOrEmpty(column.FieldName))
                {
                    columns.Add(column);
                }
            }

            return columns;
        }
    }
}
