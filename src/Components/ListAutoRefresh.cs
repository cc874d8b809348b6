using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace NORNEREN.Components
{
    /// <summary>
    /// Quietly keeps an open list screen in step with the database, so that rows another
    /// user has created, changed or removed appear on their own.
    ///
    /// Deliberately simple: every few seconds it runs one small read and compares it with
    /// what it last saw.  If it changed, it asks the screen to reload itself.  If it did not
    /// change, nothing is redrawn.
    /// </summary>
    public static class ListAutoRefresh
    {
        /// <summary>Five seconds is often enough to be going on with, on a list nobody
        /// touches much.</summary>
        public const int DefaultIntervalMs = 5000;

        /// <summary>Counted rather than a bool, so that one suspension ending does not
        /// resume watchers that another suspension still holds.</summary>
        private static int suspensions;
        /// <summary>
        /// Intended for a using block. Every watcher stays still until each outstanding suspension
        /// is disposed.
        /// </summary>
        public static System.IDisposable SuspendAll() { return new Suspension(); }

        /// <summary>Starts a refresh watcher on a window.  It is given a way of reading the
        /// rows as they are right now (as a comparable value) and what to do when that
        /// reading changes.  The watcher stops by itself when its window is disposed.</summary>
        public static Watcher Watch(Control owner, Func<object> probe, Action reload)
        {
            // Returns null when any argument is missing, so callers must check before using the
            // watcher.
            if (owner == null || probe == null || reload == null) return null;
            return new Watcher(owner, probe, reload);
        }

        /// <summary>The reading itself: how many rows the statement returns and a checksum of
        /// the given columns.  Another user's edit moves the checksum, a new or a deleted row
        /// moves the count.  Null if it cannot be done, which the watcher takes as "hold
        /// still this time".</summary>
        public static object Fingerprint(string innerSelect, string checksumColumns, params SqlParameter[] parameters)
        {
            if (string.IsNullOrEmpty(innerSelect) || string.IsNullOrEmpty(checksumColumns))
            {
                return null;
            }

            try
            {
                string sql =
                    "SELECT COUNT(*), ISNULL(CHECKSUM_AGG(BINARY_CHECKSUM(" + checksumColumns + ")), 0) " +
                    "FROM ( " + innerSelect + " ) displayed";

                System.Data.DataTable t = new System.Data.DataTable();
                NORNEREN.CommonCode.Common.fillDataTable(t, sql, parameters);

                // No row, or a NULL count, is treated as "no reading" rather than as an empty
                // list.
                if (t.Rows.Count == 0 || t.Rows[0][0] == DBNull.Value)
                {
                    return null;
                }

                return System.Tuple.Create(
                    Convert.ToInt32(t.Rows[0][0]),
                    t.Rows[0][1] == DBNull.Value ? 0 : Convert.ToInt32(t.Rows[0][1]));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>How many rows the screen is showing - <c>innerSelect</c> is the statement
        /// the screen fills its grid from, so the count is of exactly what is on screen.
        /// <c>null</c> on failure, which the watcher reads as "hold still this time".</summary>
        public static object RowCount(string innerSelect, params SqlParameter[] parameters)
        {
            if (string.IsNullOrEmpty(innerSelect))
            {
                return null;
            }

            try
            {
                System.Data.DataTable t = new System.Data.DataTable();

                NORNEREN.CommonCode.Common.fillDataTable(t,
                    "SELECT COUNT(*) FROM ( " + innerSelect + " ) displayed", parameters);

                // The count is returned boxed, so it compares by value like Fingerprint's tuple.
                return (t.Rows.Count == 0 || t.Rows[0][0] == DBNull.Value) ? null : Convert.ToInt32(t.Rows[0][0]);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reloads a grid without making the user start again.  It holds the two places the
        /// user was looking at: the row the cursor was on (found again by its key column,
        /// since the reload also throws away the old rows' positions) and the row at the top
        /// of the window.
        /// </summary>
        public static void ReloadKeepingPlace(GridView view, GridColumn keyColumn, Action reload)
        {
            if (view == null || reload == null)
            {
                return;
            }

            // Remember where the user was before throwing the rows away.
            object keyToRestore = null;

            if (keyColumn != null)
            {
                try { keyToRestore = view.GetFocusedRowCellValue(keyColumn); }
                catch (Exception) { }
            }

            // This is read before reload(), because reloading the grid resets its scroll position.
            int firstRow = view.TopRowIndex;

            reload();

            // Put the window back where it was first...
            if (view.RowCount > 0)
            {
                // The top row is clamped to the new row count. For example, if the top row was 40
                // and the reload leaves 25 rows, the window opens at row 24.
                view.TopRowIndex = (firstRow < view.RowCount) ? firstRow : view.RowCount - 1;
            }

            // ...then find the user's own row again.
            if (keyToRestore == null || keyToRestore == DBNull.Value || keyColumn == null)
            {
                // With no key, or a NULL key, only the scroll position is restored and focus stays
                // wherever the reload left it.
                return;
            }

            try
            {
                // This is a linear scan over every row handle. The first row with a matching key
                // wins.
                for (int rowHandle = 0; rowHandle < view.RowCount; rowHandle++)
                {
                    object value = view.GetRowCellValue(rowHandle, keyColumn);

                    // Keys are compared as text, so a boxed int 42 and a boxed long 42 still match
                    // after a reload changes the key type.
                    if (value != null && value != DBNull.Value && value.ToString() == keyToRestore.ToString())
                    {
                        view.FocusedRowHandle = rowHandle;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private sealed class Suspension : System.IDisposable
        {
            private bool done;
            public Suspension() { suspensions++; }
            public void Dispose()
            {
                // The done flag makes Dispose harmless to repeat. A second call cannot release a
                // hold taken by another suspension.
                if (done) return;
                done = true;
                suspensions--;
                // The count is kept at zero or above, so an extra Dispose cannot leave it negative
                // and make a later SuspendAll ineffective.
                if (suspensions < 0) suspensions = 0;
            }
        }

        public sealed class Watcher
        {
            private readonly Control owner;
            private readonly Func<object> probe;
            private readonly Action reload;

            private object baseline;
            private bool busy;
            private int paused;

            /// <summary>Checked before every refresh.  A screen that can pause the watcher
            /// from outside its own window answers true here to hold it still.</summary>
            public System.Func<bool> Pause;

            // Attaches a change highlight to the grid, captured before and shown after each reload.
            public void FlashChangesOn(DevExpress.XtraGrid.Views.Grid.GridView view,
                                       DevExpress.XtraGrid.Columns.GridColumn keyColumn)
            {
                if (view == null || keyColumn == null) return;
                this.flash = new ListChangeFlash(view, keyColumn);
            }

            private ListChangeFlash flash;
            private readonly Timer timer = new Timer();

            internal Watcher(Control owner, Func<object> probe, Action reload)
            {
                this.owner = owner;
                this.probe = probe;
                this.reload = reload;

                timer.Interval = ListAutoRefresh.DefaultIntervalMs;
                timer.Tick += Tick;
                timer.Start();

                // Stopping on Disposed unhooks and disposes the timer, so it cannot tick against a
                // disposed control.
                owner.Disposed += delegate { this.Stop(); };

                // Back in front of the user: take one reading straight away rather than
                // waiting out the rest of an interval.
                Form form = owner as Form;

                if (form != null)
                {
                    // Tick ignores its sender, so it can be called here directly with null. It
                    // still passes through every pause check.
                    form.Activated += delegate { Tick(null, System.EventArgs.Empty); };
                }
            }

            public int IntervalMs
            {
                get { return timer.Interval; }
                // The interval never goes below one second. A value of 500 becomes 1000.
                set { timer.Interval = (value < 1000) ? 1000 : value; }
            }

            public void Suspend() { paused++; }

            public void Resume()
            {
                paused--;
                // As with SuspendAll, an unmatched Resume stops at zero instead of going negative.
                if (paused < 0) paused = 0;
            }

            /// <summary>Clears the remembered reading, so the next reading is taken as the new
            /// starting point rather than compared with an older one.</summary>
            public void ResetBaseline()
            {
                baseline = null;
            }

            public void Stop()
            {
                timer.Stop();
                timer.Tick -= Tick;
                timer.Dispose();
                // The highlight is stopped together with the timer, and setting it to null keeps
                // Tick from touching it afterwards.
                if (flash != null) { flash.Stop(); flash = null; }
            }

            private void Tick(object sender, System.EventArgs e)
            {
                // The busy flag stops a second tick from running while one is already running, for
                // example when Activated calls Tick during a reload.
                if (busy || paused > 0 || suspensions > 0) return;

                // A screen which is not in front of the user does not refresh at all.
                if (!ShouldPoll()) return;

                busy = true;

                try
                {
                    object reading = probe();
                    // A failed reading leaves the baseline untouched, so a database hiccup neither
                    // reloads the screen nor resets the comparison.
                    if (reading == null) return;

                    if (baseline == null)
                    {
                        // First reading - remember it, but do not reload: the screen has just
                        // loaded itself a moment ago, and reloading straight again would be a
                        // pointless flicker.
                        baseline = reading;
                        return;
                    }

                    // Tuple and boxed int compare by value in Equals, so two readings with the
                    // same count and checksum count as unchanged even though they are separate
                    // objects.
                    if (reading.Equals(baseline)) return;

                    // Remember the new reading, capture the rows as they are and only then
                    // reload - <see cref="ListChangeFlash"/> shows the changes afterwards.
                    baseline = reading;
                    // The snapshot has to come before reload(), while the old rows are still in
                    // the grid, or there is nothing to compare against afterwards.
                    if (flash != null) flash.Snapshot();
                    reload();
                    if (flash != null) flash.Show();
                }
                catch (Exception)
                {
                    // A screen that cannot be refreshed right now is refreshed at the next
                    // interval instead - never by a message appearing out of the blue.
                }
                finally
                {
                    busy = false;
                }
            }

            private bool ShouldPoll()
            {
                if (owner == null || owner.IsDisposed || !owner.Visible) return false;

                // The screen's form has to be visible and not minimised.
                Form form = owner.FindForm();

                if (form == null || !form.Visible || form.WindowState == FormWindowState.Minimized)
                    return false;

                // A screen which is not in front of the user waits until it is.
                if (!TabbedHost.IsScreenInFront(form)) return false;

                // The screen's own Pause is asked last, only after the window checks have already
                // passed.
                if (Pause != null && Pause()) return false;

                return true;
            }
        }
    }
}
