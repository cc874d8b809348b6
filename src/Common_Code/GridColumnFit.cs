using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace NORNEREN.Common_Code {
    /// <summary>
    /// Sizes a grid's columns to what they actually hold, and can hand each
    /// one back the width it had before.
    /// </summary>
    public static class GridColumnFit {
        /// <summary>
        /// Sizes every column to what it holds, and remembers how each one was
        /// before, for the returned <see cref="Restorer"/> to put back.
        /// </summary>
        /// <param name="grid">The grid to size.</param>
        /// <returns>What puts it back as it was when disposed, or null where the grid could not be sized.</returns>
        public static Restorer Fit(GridControl grid) {
            if (grid == null) return null;
            var view = ViewOf(grid);
            if (view == null) return null;

            // The restorer is made before anything changes, so it records the grid's original
            // settings.
            var restorer = new Restorer(view);

            try {
                // Automatic width off, and every row sampled (-1) rather than
                // only the first ones, before the columns are best-fitted.
                view.OptionsView.ColumnAutoWidth = false;
                view.BestFitMaxRowCount = -1;
                view.BestFitColumns();
            }
            catch (Exception) {
                // A failed fit puts back whatever was already changed before null is returned.
                restorer.Dispose();
                return null;
            }
            return restorer;
        }
        private static GridView ViewOf(GridControl grid) {
            return grid.MainView as GridView;
        }
        /// <summary>
        /// Puts a grid's column widths and sizing options back as they were.
        /// Disposing it more than once does nothing more.
        /// </summary>
        public sealed class Restorer : IDisposable {
            private readonly GridView view;
            private readonly Dictionary<GridColumn, Int32> widths = new Dictionary<GridColumn, Int32>();
            private readonly Boolean columnAutoWidth;
            private readonly Int32 bestFitMaxRowCount;
            private Boolean restored;
            internal Restorer(GridView view) {
                this.view = view;
                columnAutoWidth = view.OptionsView.ColumnAutoWidth;
                bestFitMaxRowCount = view.BestFitMaxRowCount;

                // Widths are taken for the columns as they are now; a column added later is not
                // reset.
                foreach (GridColumn column in view.Columns)
                    widths[column] = column.Width;
            }
            public void Dispose() {
                if (restored) return;
                // The flag is set before the restore, so even a failed restore is never tried
                // again.
                restored = true;

                try {
                    foreach (var pair in widths)
                        pair.Key.Width = pair.Value;

                    // The two options are set back after the widths.
                    view.BestFitMaxRowCount = bestFitMaxRowCount;
                    view.OptionsView.ColumnAutoWidth = columnAutoWidth;
                }
                catch (Exception) {
                    // A grid that has gone away cannot be put back; nothing else depends on it.
                }
            }
        }
    }
}
