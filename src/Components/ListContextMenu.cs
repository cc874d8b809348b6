/*
 * Adds a shared block of copy, export, view and layout commands to the right-click menus of
 * DevExpress GridControl and WinForms DataGridView lists. Apply(root) walks a control tree to each
 * grid and watches containers so grids added later are reached through the same walk. A grid with
 * a ContextMenuStrip gets the block appended to that strip once, and the strip's Opening event
 * shows or hides the grid-only items. A DevExpress grid without a strip gets the block rebuilt
 * into each row popup instead. Static sets of watched containers, attached grids and fitted strips
 * keep every step idempotent, and each entry is removed when its control is disposed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using NORNEREN.Common_Code;

namespace NORNEREN.Components
{
    /// <summary>
    /// One standard right-click list behaviour for the normal grid and list screens.
    ///
    /// Every list that already has its own right-click menu is brought in line by
    /// ADDING one shared block to it - the menu keeps whatever the screen already
    /// has and gains the standard copy/export/view/layout items at the bottom.
    /// Apply(root) walks a screen and hangs the menu off every grid it holds, including
    /// grids added later, so every list in the application is found rather than
    /// relying on being told about it.
    /// </summary>
    public static class ListContextMenu
    {
        /// <summary>
        /// Name given to the items and View submenu that make up the block on a ContextMenuStrip,
        /// and the Tag put on the block's items in a DevExpress popup, where AlreadyOn looks for
        /// it.
        /// </summary>
        private const string StandardBlockMarker = "dhStandardListMenu";

        /// <summary>
        /// Entry point for a whole screen. Every exception from the walk is swallowed, so a screen
        /// that cannot be fitted still opens without the block. The list name comes from the root
        /// and is passed down to every grid found under it, for use by the export commands.
        /// </summary>
        public static void Apply(Control root)
        {
            if (root == null) return;
            try { Walk(root, NameFor(root)); }
            catch (Exception) { }
        }

        /// <summary>
        /// A grid is fitted and not descended into, so controls nested inside a grid are never
        /// walked. Any other control has its children walked first and is then watched for controls
        /// added to it later.
        /// </summary>
        private static void Walk(Control control, string listName)
        {
            if (control is GridControl) { Apply((GridControl) control, listName); return; }
            if (control is DataGridView) { Apply((DataGridView) control, listName); return; }
            foreach (Control child in control.Controls)
                Walk(child, listName);
            // A tab can be filled when it is selected rather than when the form is built,
            // so the grids a tab ends up holding are picked up as they are added to it.
            if (control.Controls.Count > 0 || control is TabControl || control is TabPage)
                Watch(control, listName);
        }

        /// <summary>
        /// Containers that already have a ControlAdded handler, so walking a screen twice does not
        /// hook the same container twice.
        /// </summary>
        private static readonly HashSet<Control> watched = new HashSet<Control>();

        /// <summary>
        /// The lambda keeps the list name of the walk that first reached this container, so a grid
        /// added later is named after that screen. A failure while walking the added control is
        /// swallowed, so adding that control still goes ahead.
        /// </summary>
        private static void Watch(Control container, string listName)
        {
            if (!watched.Add(container)) return;
            string captured = listName;
            container.ControlAdded += (sender, e) =>
            {
                try { Walk(e.Control, captured); }
                catch (Exception) { }
            };
            // Dropping the entry on dispose keeps the static set from holding on to closed
            // screens.
            container.Disposed += (a, b) => watched.Remove(container);
        }

        /// <summary>
        /// Each grid is fitted at most once. A grid whose MainView is not a GridView, such as a
        /// card or layout view, stays recorded in attached but gets no menu.
        /// </summary>
        public static void Apply(GridControl grid, string listName)
        {
            // The attached set is shared with the DataGridView overload, so it holds grids of both
            // kinds.
            if (grid == null || !attached.Add(grid)) return;
            grid.Disposed += (s, e) => attached.Remove(grid);

            GridView view = grid.MainView as GridView;
            if (view == null) return;

            // Where the screen defined its own right-click menu, the block is simply
            // added onto it at the bottom - the menu stays where the user knows it and
            // gains the same copy/export/view/layout items everywhere.
            if (grid.ContextMenuStrip != null)
            {
                AddStandardBlock(grid.ContextMenuStrip, listName);
                return;
            }

            // Captured for the popup handler, which runs every time the user right-clicks.
            string name = listName;
            view.PopupMenuShowing += (sender, e) =>
            {
                // Only the row menu gets the block. Column header, group panel and footer menus
                // are left as they are.
                if (e.Menu == null || e.MenuType != GridMenuType.Row)
                    return;
                // A strip assigned after Apply ran takes over from the DevExpress popup.
                // AddStandardBlock returns early for a strip it has already fitted, so doing this
                // on every right click is harmless.
                if (grid.ContextMenuStrip != null)
                {
                    AddStandardBlock(grid.ContextMenuStrip, name);
                    return;
                }
                // Skips the popup if its items already carry the marker, so the block is not added
                // twice to the same popup.
                if (AlreadyOn(e.Menu.Items)) return;
                AddStandardBlock(e.Menu, view, name);
            };
        }

        /// <summary>
        /// Same once-only rule as the GridControl overload, but a DataGridView has no popup event,
        /// so the block always goes on a ContextMenuStrip.
        /// </summary>
        public static void Apply(DataGridView grid, string listName)
        {
            if (grid == null || !attached.Add(grid)) return;
            grid.Disposed += (s, e) => attached.Remove(grid);
            string name = listName;
            // Screens that attach their menu in code do it after they have loaded,
            // so the block follows the menu rather than needing to have been
            // there when this ran.
            grid.ContextMenuStripChanged += (a, b) =>
            {
                // A strip replaced by another one gets the block too, and the old strip keeps its
                // own copy.
                if (grid.ContextMenuStrip != null) AddStandardBlock(grid.ContextMenuStrip, name);
            };
            // A list that arrives with no menu at all gets the standard one rather
            // than a right click that does nothing.
            if (grid.ContextMenuStrip == null)
            {
                // The created strip is owned here and disposed with the grid. A strip supplied by
                // the screen is not disposed by this class.
                ContextMenuStrip created = new ContextMenuStrip();
                grid.Disposed += (s, e) => created.Dispose();
                grid.ContextMenuStrip = created;
            }
            // When the assignment above raises ContextMenuStripChanged, the handler
            // has already fitted the strip. This call then returns at the fitted check.
            AddStandardBlock(grid.ContextMenuStrip, listName);
        }

        /// <summary>
        /// The block is added to the end of each menu once. Idempotent - the same
        /// menu being reached again, or the same screen being walked twice, doesn't
        /// stack copies.
        /// </summary>
        private static readonly HashSet<ContextMenuStrip> fitted = new HashSet<ContextMenuStrip>();

        /// <summary>
        /// Fits a WinForms ContextMenuStrip. The fitted set makes a second call for the same strip
        /// do nothing, and removing the entry on dispose keeps the set from growing with closed
        /// screens.
        /// </summary>
        private static void AddStandardBlock(ContextMenuStrip menu, string listName)
        {
            if (menu == null || !fitted.Add(menu)) return;
            menu.Disposed += (a, b) => fitted.Remove(menu);

            // The leading separator appears only when the screen's own items come first. On a
            // strip created by Apply the block starts at the top.
            if (menu.Items.Count > 0)
                menu.Items.Add(new ToolStripSeparator());

            // Every handler receives the strip, not a grid, because one strip may be shared by
            // several grids. The grid is worked out at click time from the strip's SourceControl.
            string name = listName;
            menu.Items.Add(Item("Copy", StandardBlockMarker, delegate { Copy(menu, false); }));
            menu.Items.Add(Item("Copy Cell", StandardBlockMarker, delegate { CopyCell(menu); }));
            menu.Items.Add(Item("Copy with Column Headings", StandardBlockMarker, delegate { Copy(menu, true); }));
            menu.Items.Add(Item("Select All", StandardBlockMarker, delegate { SelectAll(menu); }));
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add(Item("Export to Excel...", StandardBlockMarker, delegate { Export(menu, name, true); }));
            menu.Items.Add(Item("Export to CSV...", StandardBlockMarker, delegate { Export(menu, name, false); }));

            // The View submenu is named with the marker. Its children are named individually so
            // PrepareViewItems can find them by name.
            ToolStripMenuItem viewMenu = new ToolStripMenuItem("View");
            viewMenu.Name = StandardBlockMarker;
            viewMenu.DropDownItems.Add(Item("Find...", "dhFind", delegate { Find(menu); }));
            viewMenu.DropDownItems.Add(new ToolStripSeparator());
            // Fit Columns has no name, so PrepareViewItems never hides it. It is the one View
            // command that also works on a DataGridView.
            viewMenu.DropDownItems.Add(Item("Fit Columns to Contents", null, delegate { FitColumns(menu); }));
            viewMenu.DropDownItems.Add(Item("Choose Columns...", "dhChooseColumns", delegate { ChooseColumns(menu); }));
            viewMenu.DropDownItems.Add(Item("Clear Sorting", "dhClearSorting", delegate { ClearSorting(menu); }));
            viewMenu.DropDownItems.Add(Item("Clear Filter", "dhClearFilter", delegate { ClearFilter(menu); }));
            viewMenu.DropDownItems.Add(new ToolStripSeparator());
            viewMenu.DropDownItems.Add(Item("Print...", "dhPrint", delegate { Print(menu); }));
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add(viewMenu);

            // Unlike the View submenu, Layout is not named with the marker. PrepareViewItems
            // reaches it through the reference it is given, not by name.
            ToolStripMenuItem layoutMenu = new ToolStripMenuItem("Layout");
            layoutMenu.Name = "dhLayout";
            layoutMenu.DropDownItems.Add(Item("Save This Layout", null, delegate { SaveLayout(menu); }));
            layoutMenu.DropDownItems.Add(Item("Restore Saved Layout", null, delegate { RestoreLayout(menu); }));
            layoutMenu.DropDownItems.Add(new ToolStripSeparator());
            layoutMenu.DropDownItems.Add(Item("Reset to Default Layout", null, delegate { ResetLayout(menu); }));
            menu.Items.Add(layoutMenu);

            // Visibility and enabled state are set each time the strip opens, because the grid
            // under the mouse and its sort and filter state can differ from one opening to the
            // next.
            menu.Opening += (a, b) => PrepareViewItems(menu, viewMenu, layoutMenu);
        }

        /// <summary>
        /// With a null or empty name the item keeps its default name, so SetVisible and SetEnabled
        /// cannot match it.
        /// </summary>
        private static ToolStripMenuItem Item(string caption, string name, EventHandler click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(caption);
            if (!string.IsNullOrEmpty(name)) item.Name = name;
            item.Click += click;
            return item;
        }

        /// <summary>
        /// The layout and most view commands need a grid view, so they are hidden
        /// when the menu was opened on a plain DataGridView. Clear Sorting and Clear
        /// Filter are only enabled when there is something to clear.
        /// </summary>
        private static void PrepareViewItems(ContextMenuStrip menu, ToolStripMenuItem viewMenu, ToolStripMenuItem layoutMenu)
        {
            // A null view means the click came from a DataGridView or from no grid at all.
            GridView view = ViewFrom(menu);
            if (layoutMenu != null) layoutMenu.Visible = view != null;
            SetVisible(viewMenu, "dhFind", view != null);
            SetVisible(viewMenu, "dhChooseColumns", view != null);
            SetVisible(viewMenu, "dhClearSorting", view != null);
            SetVisible(viewMenu, "dhClearFilter", view != null);
            SetVisible(viewMenu, "dhPrint", view != null);
            // The enabled checks need a view, so when there is none the hidden items keep whatever
            // enabled state they had.
            if (view == null) return;
            // A grouped column counts as something to clear, matching ClearSortingOn, which
            // removes the grouping as well as the sort.
            SetEnabled(viewMenu, "dhClearSorting", view.SortedColumns.Count > 0 || view.GroupCount > 0);
            SetEnabled(viewMenu, "dhClearFilter", !string.IsNullOrEmpty(view.ActiveFilterString));
        }

        /// <summary>
        /// Matches on Name and touches every match, so two items with the same name change
        /// together.
        /// </summary>
        private static void SetVisible(ToolStripMenuItem parent, string name, bool visible)
        {
            foreach (ToolStripItem child in parent.DropDownItems)
                if (child.Name == name) child.Visible = visible;
        }

        private static void SetEnabled(ToolStripMenuItem parent, string name, bool enabled)
        {
            foreach (ToolStripItem child in parent.DropDownItems)
                if (child.Name == name) child.Enabled = enabled;
        }

        /// <summary>
        /// Builds the block into a DevExpress popup, which is rebuilt on each right click. The
        /// enabled states below are therefore fixed when the menu is built, and there is no Opening
        /// step as with the strip. The view is captured directly, so no source lookup is needed.
        /// </summary>
        private static void AddStandardBlock(DXPopupMenu menu, GridView view, string listName)
        {
            string name = listName;
            // BeginGroup draws a separator above Copy only when the popup already has items of its
            // own.
            menu.Items.Add(new DXMenuItem("Copy", delegate { CopyFrom(view, false); })
                { Tag = StandardBlockMarker, BeginGroup = menu.Items.Count > 0 });
            menu.Items.Add(new DXMenuItem("Copy Cell", delegate { CopyCellFrom(view); })
                { Tag = StandardBlockMarker });
            menu.Items.Add(new DXMenuItem("Copy with Column Headings", delegate { CopyFrom(view, true); })
                { Tag = StandardBlockMarker });
            menu.Items.Add(new DXMenuItem("Select All", delegate { view.SelectAll(); })
                { Tag = StandardBlockMarker });
            menu.Items.Add(new DXMenuItem("Export to Excel...", delegate { GridExport.ToExcel(view, name); })
                { Tag = StandardBlockMarker, BeginGroup = true });
            menu.Items.Add(new DXMenuItem("Export to CSV...", delegate { GridExport.ToCsv(view, name); })
                { Tag = StandardBlockMarker });

            // Only the top-level items carry the marker Tag. AlreadyOn needs just one of them to
            // recognise the block.
            DXSubMenuItem viewMenu = new DXSubMenuItem("View") { Tag = StandardBlockMarker, BeginGroup = true };
            viewMenu.Items.Add(new DXMenuItem("Find...", delegate { view.ShowFindPanel(); }));
            viewMenu.Items.Add(new DXMenuItem("Fit Columns to Contents", delegate { view.BestFitColumns(); }) { BeginGroup = true });
            viewMenu.Items.Add(new DXMenuItem("Choose Columns...", delegate { view.ColumnsCustomization(); }));
            viewMenu.Items.Add(new DXMenuItem("Clear Sorting", delegate { ClearSortingOn(view); })
                { Enabled = view.SortedColumns.Count > 0 || view.GroupCount > 0 });
            viewMenu.Items.Add(new DXMenuItem("Clear Filter", delegate { view.ActiveFilterString = string.Empty; })
                { Enabled = !string.IsNullOrEmpty(view.ActiveFilterString) });
            viewMenu.Items.Add(new DXMenuItem("Print...", delegate { Print(view); }) { BeginGroup = true });
            menu.Items.Add(viewMenu);

            DXSubMenuItem layoutMenu = new DXSubMenuItem("Layout") { Tag = StandardBlockMarker };
            layoutMenu.Items.Add(new DXMenuItem("Save This Layout", delegate { SaveLayout(view); }));
            layoutMenu.Items.Add(new DXMenuItem("Restore Saved Layout", delegate { RestoreLayout(view); }));
            layoutMenu.Items.Add(new DXMenuItem("Reset to Default Layout", delegate { ResetLayout(view); }) { BeginGroup = true });
            menu.Items.Add(layoutMenu);
        }

        /// <summary>
        /// Compares each top-level Tag as a string. A Tag that is not a string becomes null and
        /// does not match.
        /// </summary>
        private static bool AlreadyOn(DXMenuItemCollection items)
        {
            for (int i = 0; i < items.Count; i++)
                if (items[i].Tag as string == StandardBlockMarker) return true;
            return false;
        }

        /// <summary>
        /// The right click may land on a control inside the grid, so the walk climbs the parents to
        /// the nearest grid of either kind. The result is null if no grid is found.
        /// </summary>
        private static Control SourceFor(ContextMenuStrip menu)
        {
            if (menu == null) return null;
            Control source = menu.SourceControl;
            while (source != null && !(source is GridControl) && !(source is DataGridView))
                source = source.Parent;
            return source;
        }

        /// <summary>
        /// Yields null for a DataGridView and for a GridControl whose main view is not a GridView.
        /// The View and Layout commands rely on this to do nothing in those cases.
        /// </summary>
        private static GridView ViewFrom(ContextMenuStrip menu)
        {
            GridControl grid = SourceFor(menu) as GridControl;
            return grid == null ? null : grid.MainView as GridView;
        }

        /// <summary>
        /// When the source is not a GridControl it is tried as a DataGridView. The null that as
        /// gives for anything else makes CopyFrom return without copying.
        /// </summary>
        private static void Copy(ContextMenuStrip menu, bool withHeadings)
        {
            Control source = SourceFor(menu);
            GridControl grid = source as GridControl;
            if (grid != null) CopyFrom(grid.MainView as GridView, withHeadings);
            else CopyFrom(source as DataGridView, withHeadings);
        }

        private static void CopyCell(ContextMenuStrip menu)
        {
            Control source = SourceFor(menu);
            GridControl grid = source as GridControl;
            if (grid != null)
            {
                CopyCellFrom(grid.MainView as GridView);
                return;
            }
            DataGridView dataGrid = source as DataGridView;
            // Uses the formatted value, so the clipboard gets what the cell shows rather than the
            // underlying value.
            if (dataGrid != null && dataGrid.CurrentCell != null)
            {
                object value = dataGrid.CurrentCell.FormattedValue;
                ToClipboard(value == null ? string.Empty : value.ToString());
            }
        }

        private static void CopyCellFrom(GridView view)
        {
            // Negative row handles, such as group rows, have no cell to copy, so they are skipped.
            if (view == null || view.FocusedColumn == null || view.FocusedRowHandle < 0) return;
            ToClipboard(view.GetRowCellDisplayText(view.FocusedRowHandle, view.FocusedColumn));
        }

        private static void SelectAll(ContextMenuStrip menu)
        {
            Control source = SourceFor(menu);
            GridControl grid = source as GridControl;
            if (grid != null)
            {
                GridView view = grid.MainView as GridView;
                if (view != null) view.SelectAll();
                return;
            }
            DataGridView dataGrid = source as DataGridView;
            if (dataGrid != null) dataGrid.SelectAll();
        }

        private static void Find(ContextMenuStrip menu)
        {
            GridView view = ViewFrom(menu);
            if (view != null) view.ShowFindPanel();
        }

        /// <summary>
        /// The export routines get the list name found by Apply, not the grid's own name.
        /// </summary>
        private static void Export(ContextMenuStrip menu, string listName, bool excel)
        {
            Control source = SourceFor(menu);
            GridControl grid = source as GridControl;
            if (grid != null)
            {
                if (excel) GridExport.ToExcel(grid, listName);
                else GridExport.ToCsv(grid, listName);
                return;
            }
            DataGridView dataGrid = source as DataGridView;
            if (dataGrid == null) return;
            if (excel) GridExport.ToExcel(dataGrid, listName);
            else GridExport.ToCsv(dataGrid, listName);
        }

        private static void FitColumns(ContextMenuStrip menu)
        {
            Control source = SourceFor(menu);
            GridControl grid = source as GridControl;
            if (grid != null)
            {
                GridView view = grid.MainView as GridView;
                if (view != null) view.BestFitColumns();
                return;
            }
            DataGridView dataGrid = source as DataGridView;
            // Sizes columns from the rows currently on screen only, so rows scrolled out of view
            // do not affect the widths.
            if (dataGrid != null) dataGrid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }

        private static void ChooseColumns(ContextMenuStrip menu)
        {
            GridView view = ViewFrom(menu);
            if (view != null) view.ColumnsCustomization();
        }

        private static void ClearSorting(ContextMenuStrip menu)
        {
            ClearSortingOn(ViewFrom(menu));
        }

        private static void ClearSortingOn(GridView view)
        {
            if (view == null) return;
            // Grouping is cleared along with the sorting.
            view.ClearGrouping();
            view.ClearSorting();
        }

        private static void ClearFilter(ContextMenuStrip menu)
        {
            GridView view = ViewFrom(menu);
            if (view != null) view.ActiveFilterString = string.Empty;
        }

        private static void Print(ContextMenuStrip menu)
        {
            Print(ViewFrom(menu));
        }

        /// <summary>
        /// Layouts are named per form AND per grid, so two lists on one form keep
        /// separate layouts.
        /// </summary>
        private static string OwnerNameOf(Control control)
        {
            Control current = control;
            while (current != null && !(current is Form) && !(current is UserControl))
                current = current.Parent;
            if (current == null) return string.Empty;
            // A container without a Name falls back to its type name, and a grid with no Form or
            // UserControl above it gets an empty owner name.
            return string.IsNullOrEmpty(current.Name) ? current.GetType().Name : current.Name;
        }

        private static void SaveLayout(ContextMenuStrip menu)
        {
            SaveLayout(ViewFrom(menu));
        }

        private static void SaveLayout(GridView view)
        {
            if (view == null || view.GridControl == null) return;
            try
            {
                // The owner name is worked out from the GridControl, not the view, because the
                // view is not a control and has no Parent chain.
                DataGridViewFunctions.saveGridViewLayout(OwnerNameOf(view.GridControl), view, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not save the layout." + Environment.NewLine + Environment.NewLine + ex.Message, "Layout");
            }
        }

        private static void RestoreLayout(ContextMenuStrip menu)
        {
            RestoreLayout(ViewFrom(menu));
        }

        private static void RestoreLayout(GridView view)
        {
            if (view == null || view.GridControl == null) return;
            string form = OwnerNameOf(view.GridControl);
            try
            {
                // Checking first lets the user get an explanation instead of a load with nothing
                // behind it.
                if (!DataGridViewFunctions.hasSavedGridViewLayout(form, view))
                {
                    MessageBox.Show(
                        "No layout has been saved for this list yet. Arrange the columns as you want them and use Save This Layout.",
                        "Layout");
                    return;
                }
                DataGridViewFunctions.loadGridViewLayout(view.Name, form, view, false, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not restore the saved layout." + Environment.NewLine + Environment.NewLine + ex.Message, "Layout");
            }
        }

        private static void ResetLayout(ContextMenuStrip menu)
        {
            ResetLayout(ViewFrom(menu));
        }

        private static void ResetLayout(GridView view)
        {
            if (view == null || view.GridControl == null) return;
            string form = OwnerNameOf(view.GridControl);
            try
            {
                if (!DataGridViewFunctions.hasSavedGridViewLayout(form, view))
                {
                    MessageBox.Show(
                        "There is no saved layout for this list, so it is already showing the standard one.",
                        "Layout");
                    return;
                }
                // Any answer other than Yes, including closing the box, leaves the saved layout in
                // place.
                if (MessageBox.Show(
                        "This removes the layout you saved for this list. The standard layout comes back the next time you open this screen." +
                        Environment.NewLine + Environment.NewLine + "Remove it?",
                        "Reset to Default Layout", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                // Only the stored layout is removed. The grid on screen keeps its current
                // arrangement, which is why the next message asks the user to reopen the screen.
                DataGridViewFunctions.clearGridViewLayout(form, view);
                MessageBox.Show("Removed. Close and reopen this screen to see the standard layout.", "Layout");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not reset the layout." + Environment.NewLine + Environment.NewLine + ex.Message, "Layout");
            }
        }

        private static void Print(GridView view)
        {
            if (view == null || view.GridControl == null) return;
            try
            {
                // Without printing support the user is pointed at export instead of getting a
                // preview that cannot open.
                if (view.GridControl.IsPrintingAvailable) view.GridControl.ShowPrintPreview();
                else
                    MessageBox.Show(
                        "This list cannot be printed on this machine - the printing components are not installed. Export it to Excel instead.",
                        "Print");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not open the print preview." + Environment.NewLine + Environment.NewLine + ex.Message, "Print");
            }
        }

        /// <summary>
        /// Builds tab-separated text in the view's visible column order, one line per row. For
        /// example, columns Name and Qty with rows A,1 and B,2 and headings on give "Name\tQty",
        /// "A\t1" and "B\t2", each ending in a newline.
        /// </summary>
        private static void CopyFrom(GridView view, bool withHeadings)
        {
            if (view == null) return;
            List<GridColumn> columns = new List<GridColumn>();
            foreach (GridColumn column in view.VisibleColumns)
                columns.Add(column);
            if (columns.Count == 0) return;

            List<int> rows = new List<int>();
            foreach (int handle in view.GetSelectedRows())
            {
                // Negative handles, such as group rows in the selection, are left out, so only
                // data rows are copied.
                if (handle >= 0) rows.Add(handle);
            }
            // Copying with nothing selected takes the focused row, not everything.
            if (rows.Count == 0 && view.FocusedRowHandle >= 0) rows.Add(view.FocusedRowHandle);
            if (rows.Count == 0) return;

            StringBuilder text = new StringBuilder();
            if (withHeadings)
            {
                for (int c = 0; c < columns.Count; c++) Append(text, c, columns[c].GetCaption());
                text.AppendLine();
            }
            foreach (int handle in rows)
            {
                for (int c = 0; c < columns.Count; c++)
                    Append(text, c, view.GetRowCellDisplayText(handle, columns[c]));
                text.AppendLine();
            }
            ToClipboard(text.ToString());
        }

        /// <summary>
        /// Column order follows the Columns collection, and hidden columns are left out. Rows come
        /// from whole-row selection first, then from the rows of any selected cells, then from the
        /// current row. The new-row placeholder is excluded at every step.
        /// </summary>
        private static void CopyFrom(DataGridView grid, bool withHeadings)
        {
            if (grid == null) return;
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in grid.Columns)
                if (column.Visible) columns.Add(column);
            if (columns.Count == 0) return;

            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in grid.SelectedRows)
                if (!row.IsNewRow) rows.Add(row);
            if (rows.Count == 0)
            {
                foreach (DataGridViewCell cell in grid.SelectedCells)
                    if (!cell.OwningRow.IsNewRow && !rows.Contains(cell.OwningRow)) rows.Add(cell.OwningRow);
            }
            if (rows.Count == 0 && grid.CurrentRow != null && !grid.CurrentRow.IsNewRow) rows.Add(grid.CurrentRow);
            if (rows.Count == 0) return;
            // Selection collections follow the order the user selected in, so rows are sorted by
            // index to paste top to bottom.
            rows.Sort(delegate(DataGridViewRow a, DataGridViewRow b) { return a.Index.CompareTo(b.Index); });

            StringBuilder text = new StringBuilder();
            if (withHeadings)
            {
                for (int c = 0; c < columns.Count; c++) Append(text, c, columns[c].HeaderText);
                text.AppendLine();
            }
            foreach (DataGridViewRow row in rows)
            {
                for (int c = 0; c < columns.Count; c++)
                {
                    // Cells are found through the column's Index, which stays valid when the user
                    // has reordered the columns on screen.
                    object value = row.Cells[columns[c].Index].FormattedValue;
                    Append(text, c, value == null ? string.Empty : value.ToString());
                }
                text.AppendLine();
            }
            ToClipboard(text.ToString());
        }

        /// <summary>
        /// The tab goes in before the empty check, so an empty cell still takes its column. Values
        /// "a", "" and "c" give "a\t\tc".
        /// </summary>
        private static void Append(StringBuilder text, int index, string value)
        {
            if (index > 0) text.Append('\t');
            if (string.IsNullOrEmpty(value)) return;
            // Tabs and line breaks inside a cell would split into other cells and rows
            // on paste, so they come out as spaces.
            text.Append(value.Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' '));
        }

        private static void ToClipboard(string text)
        {
            // Empty text leaves the clipboard as it was rather than clearing it.
            if (string.IsNullOrEmpty(text)) return;
            try
            {
                Clipboard.SetText(text);
            }
            catch (Exception)
            {
                // The clipboard is shared and can be momentarily owned by something
                // else, so it is tried again with retries.
                try { Clipboard.SetDataObject(text, true, 3, 100); }
                catch (Exception ex)
                {
                    MessageBox.Show("Could not put that on the clipboard - another program is using it. Try again." + Environment.NewLine + Environment.NewLine + ex.Message, "Copy");
                }
            }
        }

        /// <summary>
        /// Picks the export name from the form caption, then the control's Text, then its Name, and
        /// otherwise the fixed word "Export", so the name is never empty.
        /// </summary>
        private static string NameFor(Control root)
        {
            Form form = root as Form;
            if (form != null && !string.IsNullOrWhiteSpace(form.Text)) return form.Text;
            if (!string.IsNullOrWhiteSpace(root.Text)) return root.Text;
            if (!string.IsNullOrWhiteSpace(root.Name)) return root.Name;
            return "Export";
        }

        /// <summary>
        /// Grids already fitted, of either kind. Each grid is removed when it is disposed.
        /// </summary>
        private static readonly HashSet<Control> attached = new HashSet<Control>();
    }
}
