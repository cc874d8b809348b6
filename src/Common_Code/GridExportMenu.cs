/*
 * Adds "Export to Excel..." and "Export to CSV..." entries to the right-click menus of grids found
 * under a root control, and each entry passes the grid and a list name taken from the root to
 * GridExport. AttachAll walks the control tree once and hooks ControlAdded on containers, so grids
 * created later go through the same Walk and Attach path. Two static sets shared by all calls keep
 * each grid and each container hooked at most once. Disposed handlers remove entries from those
 * sets so they do not keep disposed controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace NORNEREN.Common_Code
{
    public static class GridExportMenu
    {
        /// <summary>
        /// Marker values stored in the DevExpress item Tag so AlreadyOn can recognise the entries,
        /// and used as the Name of the ToolStrip items.
        /// </summary>
        private const string ExcelItemName = "dhExportToExcel";
        private const string CsvItemName = "dhExportToCsv";

        /// <summary>
        /// Grids that already have export entries, so a second Attach for the same grid returns at
        /// once.
        /// </summary>
        private static readonly HashSet<Control> attached = new HashSet<Control>();
        /// <summary>
        /// Containers whose ControlAdded is already hooked, so walking the same subtree again does
        /// not stack handlers.
        /// </summary>
        private static readonly HashSet<Control> watched = new HashSet<Control>();

        /// <summary>
        /// Walks the control tree under root and adds the export menu to every
        /// grid found there, and to grids that are added to it later.
        /// </summary>
        public static void AttachAll(Control root)
        {
            if (root == null) return;
            // Exceptions while walking are swallowed, so attaching export menus cannot interrupt
            // the caller's form setup.
            try
            {
                Walk(root, NameFor(root));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Recursion stops at a grid, so its own children are not walked and the grid itself is not
        /// watched.
        /// </summary>
        private static void Walk(Control control, string listName)
        {
            if (control is GridControl gc) { Attach(gc, listName); return; }
            if (control is DataGridView dgv) { Attach(dgv, listName); return; }

            foreach (Control child in control.Controls)
                Walk(child, listName);

            // Tab pages and other lazy containers often get their children added
            // later. Watch them so grids built on a hidden tab export too.
            if (control.Controls.Count > 0 || control is TabControl || control is TabPage)
                Watch(control, listName);
        }

        private static void Watch(Control container, string listName)
        {
            // HashSet.Add returns false for a container that is already watched, so each container
            // gets a single ControlAdded handler.
            if (!watched.Add(container))
                return;

            string name = listName;
            // New children are walked with the list name captured when the container was watched,
            // so the whole tree keeps the root's name.
            container.ControlAdded += (sender, e) =>
            {
                try { Walk(e.Control, name); }
                catch (Exception) { }
            };
            container.Disposed += (a, b) => watched.Remove(container);
        }

        /// <summary>
        /// Adds Export to Excel / Export to CSV to a GridView's right-click menu.
        /// listName is passed on to the export.
        /// </summary>
        public static void Attach(GridControl grid, string listName)
        {
            // The grid is recorded before the view check, so any later call for the same grid
            // returns here.
            if (grid == null || !attached.Add(grid))
                return;

            grid.Disposed += (sender, e) => attached.Remove(grid);

            if (!(grid.MainView is GridView gridView))
                return;

            string name = listName;
            // The handler runs each time the menu opens, so the items are added on each showing
            // rather than once.
            gridView.PopupMenuShowing += delegate(object sender, PopupMenuShowingEventArgs e)
            {
                if (e.Menu == null)
                    return;
                // Only row and summary menus get the entries, and column header, group panel and
                // other menus are left unchanged.
                if (e.MenuType != GridMenuType.Row && e.MenuType != GridMenuType.Summary)
                    return;
                // Skips adding when the menu already holds either tagged item, so the entries are
                // not doubled.
                if (AlreadyOn(e.Menu.Items))
                    return;

                e.Menu.Items.Add(new DXMenuItem("Export to Excel...",
                        delegate { ExportGridControl(grid, name, ExportFileTypes.FileTypes.XLSX); })
                    { Tag = ExcelItemName, BeginGroup = true });

                e.Menu.Items.Add(new DXMenuItem("Export to CSV...",
                        delegate { ExportGridControl(grid, name, ExportFileTypes.FileTypes.CSV); })
                    { Tag = CsvItemName });
            };
        }

        private static bool AlreadyOn(DXMenuItemCollection items)
        {
            for (int i = 0; i < items.Count; i++)
            {
                string tag = items[i].Tag as string;
                if (tag == ExcelItemName || tag == CsvItemName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The same for a plain DataGridView.
        /// </summary>
        public static void Attach(DataGridView grid, string listName)
        {
            if (grid == null || !attached.Add(grid))
                return;

            grid.Disposed += (sender, e) => attached.Remove(grid);

            // An existing context menu is reused so its items stay, and a separator is added only
            // when there are existing items to separate from.
            ContextMenuStrip menu = grid.ContextMenuStrip;
            if (menu == null)
            {
                menu = new ContextMenuStrip();
                grid.ContextMenuStrip = menu;
            }
            else if (menu.Items.Count > 0)
            {
                menu.Items.Add(new ToolStripSeparator());
            }

            string name = listName;

            var excel = new ToolStripMenuItem("Export to Excel...");
            excel.Name = ExcelItemName;
            excel.Click += delegate { ExportDataGridView(grid, name, excel: true); };
            menu.Items.Add(excel);

            var csv = new ToolStripMenuItem("Export to CSV...");
            csv.Name = CsvItemName;
            csv.Click += delegate { ExportDataGridView(grid, name, excel: false); };
            menu.Items.Add(csv);
        }

        /// <summary>
        /// Any file type other than XLSX goes to the CSV export.
        /// </summary>
        private static void ExportGridControl(GridControl grid, string listName, ExportFileTypes.FileTypes fileType)
        {
            if (fileType == ExportFileTypes.FileTypes.XLSX)
                GridExport.ToExcel(grid, listName);
            else
                GridExport.ToCsv(grid, listName);
        }

        private static void ExportDataGridView(DataGridView grid, string listName, bool excel)
        {
            if (excel)
                GridExport.ToExcel(grid, listName);
            else
                GridExport.ToCsv(grid, listName);
        }

        /// <summary>
        /// Returns the first non-blank value among the form caption, the control Text and the
        /// control Name. For example, a form with blank Text named "MainForm" gives "MainForm", and
        /// a control with neither value gives "Export".
        /// </summary>
        private static string NameFor(Control root)
        {
            if (root is Form form && !string.IsNullOrWhiteSpace(form.Text))
                return form.Text;

            if (!string.IsNullOrWhiteSpace(root.Text))
                return root.Text;

            if (!string.IsNullOrWhiteSpace(root.Name))
                return root.Name;

            return "Export";
        }
    }
}
