using System;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NORNEREN.Components;
namespace NORNEREN.Common_Code {
    /// <summary>
    /// One way to get a grid out to a spreadsheet or a CSV, shared by every list.
    /// </summary>
    public static class GridExport {
        // A DevExpress grid control.
        /// <summary>
        /// To a spreadsheet on the desktop, which is then opened.
        /// </summary>
        /// <param name="grid">The grid itself.</param>
        /// <param name="listName">What to call the spreadsheet.</param>
        public static void ToExcel(DevExpress.XtraGrid.GridControl grid, string listName) { Export(grid, listName, ExportFileTypes.FileTypes.XLSX); }
        public static void ToCsv(DevExpress.XtraGrid.GridControl grid, string listName) { Export(grid, listName, ExportFileTypes.FileTypes.CSV); }
        // A WinForms DataGridView.
        public static void ToExcel(System.Windows.Forms.DataGridView grid, string listName) { Run(grid, () => DataGridViewXlsxExporter.ExportAndOpen(grid, listName)); }
        /// <summary>
        /// The CSV goes straight to the desktop and, unlike the spreadsheet route, is not opened
        /// here.
        /// </summary>
        public static void ToCsv(System.Windows.Forms.DataGridView grid, string listName) { Run(grid, () => DataGridViewFunctions.exportGridToCSV(grid, ExportFilePath.OnDesktop(listName, "csv"), true, false)); }
        /// <summary>
        /// To a spreadsheet, from a DevExpress grid view -- its control is what
        /// gets exported.
        /// </summary>
        /// <param name="view">The grid -- its control is what gets exported.</param>
        /// <param name="listName">What to call the spreadsheet.</param>
        public static void ToExcel(GridView view, string listName) { if (view != null) ToExcel(view.GridControl, listName); }
        /// <summary>
        /// To a CSV.
        /// </summary>
        /// <param name="view">The grid -- its control is what gets exported.</param>
        /// <param name="listName">What to call the file.</param>
        public static void ToCsv(GridView view, string listName) { if (view != null) ToCsv(view.GridControl, listName); }

        /// <summary>Exports a DevExpress grid to a file on the desktop and opens it.</summary>
        private static void Export(DevExpress.XtraGrid.GridControl grid, string listName, ExportFileTypes.FileTypes fileType) {
            // A missing grid exports nothing and shows no message, since this check comes before
            // the wrapper that reports failures.
            if (grid == null) return;

            // Any file type other than XLSX is given the csv extension.
            String extension = (fileType == ExportFileTypes.FileTypes.XLSX) ? "xlsx" : "csv";
            // The exporter hands back the path it wrote, and that path is what gets opened; a
            // throw from either call is caught and shown by Run.
            Run(grid, () => Process.Start(Factory.GetGridControlExporter(fileType).Export(grid, ExportFilePath.OnDesktop(listName, extension))));
        }

        /// <summary>
        /// What both exports are wrapped in: a wait cursor on the form while it
        /// works, the list auto-refresh suspended, a message if it fails, and the
        /// cursor handed back however it ends.
        /// </summary>
        private static void Run(Control grid, Action export) {
            // A grid not yet placed on a form still exports, just without the wait cursor.
            var form = grid?.FindForm();
            // The cursor is captured before the wait cursor goes on, so the one the form already
            // had is what comes back.
            var previous = (form == null) ? Cursors.Default : form.Cursor;
            if (form != null) form.Cursor = Cursors.WaitCursor;

            // The refresh stays suspended until the using block ends, including when the export
            // throws, so rows do not change under the export.
            using (ListAutoRefresh.SuspendAll()) {
                try {
                    export();
                }
                catch (Exception exception) {
                    // The error is shown rather than rethrown, so a failed export never reaches
                    // the caller.
                    MessageBox.Show("Could not export this list.\n\n" + exception.Message,
                                    "Export failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally {
                    if (form != null) form.Cursor = previous;
                }
            }
        }
    }
}
