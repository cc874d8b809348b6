// Stand-in for DevExpress WinForms controls: the grid view, its options, events and view info (DevExpress.XtraGrid.Views.Grid).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    public class BaseViewInfo
    {
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridCellInfo
    {
        internal GridCellInfo(AppearanceObject appearance, Rectangle bounds)
        {
            Appearance = appearance;
            CellValueRect = bounds;
            Bounds = bounds;
        }

        public AppearanceObject Appearance { get; }
        public Rectangle CellValueRect { get; }
        public Rectangle Bounds { get; }
    }

    public class GridViewInfo : BaseViewInfo
    {
        private readonly GridView view;

        internal GridViewInfo(GridView view)
        {
            this.view = view;
        }

        /// <summary>The cell's last painted appearance (styling events included) and its place in the grid control.</summary>
        public GridCellInfo GetGridCellInfo(int rowHandle, GridColumn column)
        {
            if (column == null || !column.Visible || view.GetRow(rowHandle) == null) return null;
            return new GridCellInfo(view.CellAppearance(rowHandle, column, true), view.CellBounds(rowHandle, column));
        }
    }

    public class GridHitInfo
    {
        internal GridHitInfo(int rowHandle, GridColumn column, bool inColumnPanel)
        {
            RowHandle = rowHandle;
            Column = column;
            InColumnPanel = inColumnPanel;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public bool InColumnPanel { get; }
        public bool InRow { get { return RowHandle != ColumnView.InvalidRowHandle; } }
        public bool InRowCell { get { return InRow && Column != null; } }
    }
}

namespace DevExpress.XtraGrid.Menu
{
    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(Views.Grid.GridView view)
        {
            View = view;
        }

        public Views.Grid.GridView View { get; }
    }

    public class GridViewColumnMenu : GridViewMenu
    {
        public GridViewColumnMenu(Views.Grid.GridView view, GridColumn column) : base(view)
        {
            Column = column;
        }

        public GridColumn Column { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMenuType { User, Summary, Column, Group, Row }
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowDeleteRows { get; set; } = DefaultBoolean.Default;
        public EditorShowMode EditorShowMode { get; set; }
    }

    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowGroupedColumns { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public DefaultBoolean ShowHorizontalLines { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean ShowVerticalLines { get; set; } = DefaultBoolean.Default;
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
    }

    public class GridOptionsPrint
    {
        public bool PrintSelectedRowsOnly { get; set; }
        public bool AutoWidth { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
        public bool EnableDetailToolTip { get; set; }
    }

    public class GridOptionsFind
    {
        public bool AlwaysVisible { get; set; }
    }

    public class OptionsLayoutGrid : OptionsLayoutBase
    {
        public bool StoreAllOptions { get; set; }
    }

    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
        public AppearanceObject FilterPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
    }

    public class RowStyleEventArgs : RowEventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) : base(rowHandle)
        {
            Appearance = appearance;
        }

        public AppearanceObject Appearance { get; }
        public bool HighPriority { get; set; }
    }

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }

    public class InitNewRowEventArgs : RowEventArgs
    {
        public InitNewRowEventArgs(int rowHandle) : base(rowHandle)
        {
        }
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, GridViewMenu menu, GridHitInfo hitInfo)
        {
            MenuType = menuType;
            Menu = menu;
            HitInfo = hitInfo;
        }

        public GridMenuType MenuType { get; }
        public GridViewMenu Menu { get; set; }
        public GridHitInfo HitInfo { get; }
        public bool Allow { get; set; } = true;
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>A table view of rows and columns, shown through a DataGridView in virtual mode.</summary>
    public partial class GridView : ColumnView
    {
        private GridDisplay display;
        private readonly Dictionary<Tuple<object, GridColumn>, AppearanceObject> painted = new Dictionary<Tuple<object, GridColumn>, AppearanceObject>();
        private readonly HashSet<object> loaded = new HashSet<object>();
        private bool columnsDirty = true, syncQueued;

        public GridView()
        {
        }

        public GridView(GridControl ownerGrid)
        {
            GridControl = ownerGrid;
        }

        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public OptionsLayoutGrid OptionsLayout { get; } = new OptionsLayoutGrid();
        public int ColumnPanelRowHeight { get; set; } = -1;
        public int FooterPanelHeight { get; set; } = -1;
        public int RowHeight { get; set; } = -1;
        public int BestFitMaxRowCount { get; set; } = -1;
        public string GroupFormat { get; set; }
        public string ViewCaption { get; set; }
        /// <summary>
        /// GroupCount is always 0 in this stub, since it has no grouping. In DevExpress it is the
        /// number of columns the view is grouped by.
        /// </summary>
        public int GroupCount { get { return 0; } }

        public event EventHandler DoubleClick;
        public event EventHandler Click;
        public event KeyEventHandler KeyDown;
        public event MouseEventHandler MouseDown;
        public event RowStyleEventHandler RowStyle;
        public event RowCellStyleEventHandler RowCellStyle;
        public event InitNewRowEventHandler InitNewRow;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event RowEventHandler RowLoaded;

        public GridColumnReadOnlyCollection VisibleColumns { get { return new GridColumnReadOnlyCollection(VisibleColumnList()); } }

        public bool IsLastVisibleRow
        {
            get { return FocusedRowHandle == GridControl.NewItemRowHandle || DataRowCount > 0 && FocusedRowHandle == DataRowCount - 1; }
        }

        public bool IsEditing { get { return display != null && display.IsCurrentCellInEditMode; } }

        public int TopRowIndex
        {
            get { return display != null && display.IsHandleCreated && display.FirstDisplayedScrollingRowIndex >= 0 ? HandleAt(display.FirstDisplayedScrollingRowIndex) : 0; }
            set
            {
                int row = DisplayRowOf(value);
                if (display != null && display.IsHandleCreated && row >= 0 && row < display.RowCount) display.FirstDisplayedScrollingRowIndex = row;
            }
        }

        public BaseViewInfo GetViewInfo()
        {
            return new GridViewInfo(this);
        }

        /// <summary>Hit test at a point of the grid control.</summary>
        public GridHitInfo CalcHitInfo(Point pt)
        {
            if (display == null) return new GridHitInfo(InvalidRowHandle, null, false);
            DataGridView.HitTestInfo hit = display.HitTest(pt.X - display.Left, pt.Y - display.Top);
            GridColumn column = hit.ColumnIndex >= 0 && hit.ColumnIndex < display.Columns.Count ? display.Columns[hit.ColumnIndex].Tag as GridColumn : null;
            int handle = hit.RowIndex >= 0 && hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader ? HandleAt(hit.RowIndex) : InvalidRowHandle;
            return new GridHitInfo(handle, column, hit.Type == DataGridViewHitTestType.ColumnHeader);
        }

        public void UpdateTotalSummary()
        {
            // Both summary calls here only refresh the rows and drop the cached cell appearances.
            // They compute no summaries, while DevExpress recalculates the view's total and group
            // summaries.
            OnRowsChanged();
        }

        public void UpdateSummary()
        {
            OnRowsChanged();
        }

        /// <summary>
        /// ClearGrouping, ExpandAllGroups and CollapseAllGroups have empty bodies in this stub. In
        /// DevExpress they ungroup all columns and expand or collapse every group row.
        /// </summary>
        public void ClearGrouping()
        {
        }

        public void ExpandAllGroups()
        {
        }

        public void CollapseAllGroups()
        {
        }

        public void RefreshRowCell(int rowHandle, GridColumn column)
        {
            // This stub ignores both arguments and refreshes every row, clearing all cached
            // appearances. DevExpress repaints only the named cell.
            OnRowsChanged();
        }

        public void LayoutChanged()
        {
            OnColumnsChanged();
        }

        /// <summary>
        /// BeginUpdate does nothing in this stub, so changes made before EndUpdate still queue
        /// display syncs at once. DevExpress locks repainting until the matching EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
            // Here EndUpdate only marks the columns for rebuilding. It has no lock counter to
            // release, unlike DevExpress, where only the EndUpdate matching the outermost
            // BeginUpdate applies the changes.
            OnColumnsChanged();
        }

        public void ShowFindPanel()
        {
            GridControl?.ShowFindPanel(this);
        }

        public void HideFindPanel()
        {
            GridControl?.HideFindPanel();
            FindFilterText = "";
        }

        public override void ExportToCsv(string filePath)
        {
            GridExporter.ToCsv(this, filePath);
        }

        public void ExportToHtml(string filePath)
        {
            GridExporter.ToHtml(this, filePath);
        }

        public void ExportToXlsx(string filePath)
        {
            GridExporter.ToXlsx(this, filePath, null);
        }

        public override void SaveLayoutToStream(Stream stream)
        {
            GridExporter.SaveLayout(this, stream);
        }

        public override void RestoreLayoutFromStream(Stream stream)
        {
            GridExporter.RestoreLayout(this, stream);
        }

        /// <summary>Sets each shown column's width to fit its caption and its cells' text.</summary>
        public void BestFitColumns()
        {
            Font font = Appearance.Row.Font;
            int rowsToMeasure = BestFitMaxRowCount < 0 ? DataRowCount : Math.Min(BestFitMaxRowCount, DataRowCount);
            foreach (GridColumn column in VisibleColumnList())
            {
                if (column.OptionsColumn.FixedWidth) continue;
                int width = TextRenderer.MeasureText(column.GetCaption(), Appearance.HeaderPanel.Font).Width + 24;
                for (int i = 0; i < rowsToMeasure; i++)
                    width = Math.Max(width, TextRenderer.MeasureText(GetRowCellDisplayText(i, column), font).Width + 12);
                column.Width = width;
            }
        }

        /// <summary>A dialog of check boxes to show and hide columns.</summary>
        public void ColumnsCustomization()
        {
            // This stub opens a modal dialog with a check box per column that toggles Visible on
            // click. DevExpress instead shows its non-modal Customization Form, which lists hidden
            // columns that can be dragged back into the header panel.
            using (Form form = new Form { Text = "Choose Columns", StartPosition = FormStartPosition.CenterParent, Size = new Size(280, 420), FormBorderStyle = FormBorderStyle.SizableToolWindow })
            {
                CheckedListBox box = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                List<GridColumn> columns = Columns.Cast<GridColumn>().ToList();
                foreach (GridColumn column in columns) box.Items.Add(column.GetCaption(), column.Visible);
                box.ItemCheck += (s, e) => columns[e.Index].Visible = e.NewValue == CheckState.Checked;
                form.Controls.Add(box);
                form.ShowDialog(GridControl?.FindForm());
            }
        }

        internal override void RaiseInitNewRow(int rowHandle)
        {
            InitNewRow?.Invoke(this, new InitNewRowEventArgs(rowHandle));
        }

        internal override bool IsEditableView()
        {
            return OptionsBehavior.Editable && !OptionsBehavior.ReadOnly;
        }

        // ---- styling ----------------------------------------------------------------------------

        /// <summary>
        /// The appearance of one cell: row (odd row), column cell appearance, then RowStyle and
        /// RowCellStyle handlers in that order. The result is kept for GetViewInfo.
        /// </summary>
        internal AppearanceObject CellAppearance(int rowHandle, GridColumn column, bool usePainted)
        {
            object item = GetRow(rowHandle);
            AppearanceObject kept;
            if (usePainted && item != null && painted.TryGetValue(Tuple.Create(item, column), out kept)) return kept;
            AppearanceObject appearance = new AppearanceObject();
            appearance.Combine(Appearance.Row);
            if (OptionsView.EnableAppearanceOddRow && rowHandle >= 0 && rowHandle % 2 == 1) appearance.Combine(Appearance.OddRow);
            appearance.Combine(column.AppearanceCell);
            RowStyle?.Invoke(this, new RowStyleEventArgs(rowHandle, appearance));
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(rowHandle, column, appearance));
            if (item != null && loaded.Add(item)) RowLoaded?.Invoke(this, new RowEventArgs(rowHandle));
            if (item != null) painted[Tuple.Create(item, column)] = appearance;
            return appearance;
        }

        internal Rectangle CellBounds(int rowHandle, GridColumn column)
        {
            if (display == null || !display.IsHandleCreated) return Rectangle.Empty;
            int columnIndex = display.Columns.Cast<DataGridViewColumn>().ToList().FindIndex(c => c.Tag == column);
            int row = DisplayRowOf(rowHandle);
            if (columnIndex < 0 || row < 0 || row >= display.RowCount) return Rectangle.Empty;
            Rectangle bounds = display.GetCellDisplayRectangle(columnIndex, row, false);
            if (bounds.IsEmpty)
            {
                // A row scrolled out of sight: take the column's place with the header's height.
                Rectangle header = display.GetCellDisplayRectangle(columnIndex, -1, false);
                bounds = new Rectangle(header.X, header.Bottom, header.Width, display.RowTemplate.Height);
            }
            bounds.Offset(display.Location);
            return bounds;
        }

        // ---- display ----------------------------------------------------------------------------

        internal GridDisplay Display
        {
            get
            {
                if (display == null) display = new GridDisplay(this);
                return display;
            }
        }

        internal int HandleAt(int displayRow)
        {
            int count = DataRowCount;
            if (displayRow >= 0 && displayRow < count) return displayRow;
            return displayRow == count && RowCount > count ? GridControl.NewItemRowHandle : InvalidRowHandle;
        }

        internal int DisplayRowOf(int rowHandle)
        {
            if (rowHandle == GridControl.NewItemRowHandle) return RowCount > DataRowCount ? DataRowCount : -1;
            return rowHandle >= 0 && rowHandle < DataRowCount ? rowHandle : -1;
        }

        internal override void OnColumnsChanged()
        {
            columnsDirty = true;
            QueueSync();
        }

        internal override void OnColumnWidthChanged(GridColumn column)
        {
            if (display != null && !display.Syncing)
            {
                DataGridViewColumn shown = display.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
                if (shown != null && shown.Width != column.Width) QueueSync();
            }
        }

        internal override void OnRowsChanged()
        {
            painted.Clear();
            loaded.Clear();
            QueueSync();
        }

        /// <summary>As the real grid: a value written to the cell being edited shows in its open editor, which closes with it.</summary>
        internal override void OnCellWritten(int rowHandle, GridColumn column, object value)
        {
            TextBox editor = IsEditing ? display.EditingControl as TextBox : null;
            if (editor != null && display.CurrentCell.OwningColumn.Tag == column && DisplayRowOf(rowHandle) == display.CurrentCell.RowIndex)
                editor.Text = value == null || value is DBNull ? "" : Convert.ToString(value);
        }

        internal override void OnFocusChanged()
        {
            QueueSync();
            foreach (GridView detail in DetailViews()) detail.OnDataSourceChanged();
        }

        internal override void OnSelectionChanged()
        {
            QueueSync();
        }

        private IEnumerable<GridView> DetailViews()
        {
            if (GridControl == null || GridControl.MainView != this) return new GridView[0];
            return GridControl.LevelTree.Nodes.Cast<GridLevelNode>().Select(n => n.LevelTemplate).OfType<GridView>();
        }

        /// <summary>Brings the DataGridView up to date once the current event has finished.</summary>
        internal void QueueSync()
        {
            if (display == null || !display.IsHandleCreated || syncQueued) return;
            syncQueued = true;
            display.BeginInvoke(new MethodInvoker(delegate
            {
                syncQueued = false;
                SyncDisplay();
            }));
        }

        internal void SyncDisplay()
        {
            if (display == null || display.IsDisposed) return;
            display.Syncing = true;
            try
            {
                if (display.IsCurrentCellInEditMode) return;
                if (columnsDirty)
                {
                    columnsDirty = false;
                    display.BuildColumns(VisibleColumnList());
                }
                display.ApplyOptions();
                // Mono's DataGridView cannot take rows without columns.
                if (display.Columns.Count == 0) display.Rows.Clear();
                else if (display.RowCount != RowCount) display.RowCount = RowCount;
                int row = DisplayRowOf(FocusedRowHandle);
                int columnIndex = display.Columns.Cast<DataGridViewColumn>().ToList().FindIndex(c => c.Tag == FocusedColumn);
                if (row >= 0 && display.Columns.Count > 0)
                {
                    DataGridViewCell cell = display.Rows[row].Cells[Math.Max(0, columnIndex)];
                    if (display.CurrentCell != cell && cell.Visible) display.CurrentCell = cell;
                }
                display.ShowSelection();
                display.Invalidate();
            }
            finally
            {
                display.Syncing = false;
            }
        }

        internal void RaiseDoubleClick()
        {
            DoubleClick?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseKeyDown(KeyEventArgs e)
        {
            KeyDown?.Invoke(this, e);
        }

        internal void RaiseMouseDown(MouseEventArgs e)
        {
            MouseDown?.Invoke(this, e);
        }

        /// <summary>Right-click: raises PopupMenuShowing with an empty menu and shows what the handlers put in it.</summary>
        internal void ShowMenu(Point pointInGrid)
        {
            GridHitInfo hit = CalcHitInfo(pointInGrid);
            GridViewMenu menu;
            GridMenuType type;
            if (hit.InColumnPanel)
            {
                type = GridMenuType.Column;
                menu = new GridViewColumnMenu(this, hit.Column);
                if (hit.Column != null)
                {
                    GridColumn column = hit.Column;
                    // The header menu built here holds only sorting, filter, hide, column chooser
                    // and find items. DevExpress's column header menu also offers items such as
                    // grouping by the column and best fit.
                    menu.Items.Add(new DXMenuItem("Sort Ascending", delegate { SortBy(column, ColumnSortOrder.Ascending); }));
                    menu.Items.Add(new DXMenuItem("Sort Descending", delegate { SortBy(column, ColumnSortOrder.Descending); }));
                    menu.Items.Add(new DXMenuItem("Filter by Focused Value", delegate { FilterByFocusedValue(column); }) { BeginGroup = true, Enabled = GetRow(FocusedRowHandle) != null });
                    menu.Items.Add(new DXMenuItem("Clear Filter", delegate { ActiveFilterString = ""; }) { Enabled = ActiveFilterString.Length > 0 });
                    menu.Items.Add(new DXMenuItem("Hide This Column", delegate { column.Visible = false; }) { BeginGroup = true });
                    menu.Items.Add(new DXMenuItem("Choose Columns...", delegate { ColumnsCustomization(); }));
                    menu.Items.Add(new DXMenuItem("Find...", delegate { ShowFindPanel(); }));
                }
            }
            else
            {
                type = hit.InRow ? GridMenuType.Row : GridMenuType.User;
                menu = new GridViewMenu(this);
            }
            PopupMenuShowingEventArgs args = new PopupMenuShowingEventArgs(type, menu, hit);
            PopupMenuShowing?.Invoke(this, args);
            if (!args.Allow) return;
            if (args.Menu != null && args.Menu.Items.Count > 0) args.Menu.ToContextMenuStrip().Show(GridControl, pointInGrid);
            else if (GridControl.ContextMenuStrip != null) GridControl.ContextMenuStrip.Show(GridControl, pointInGrid);
        }

        /// <summary>Adds "[Field] = value" for the focused row's value of the column to the filter.</summary>
        internal void FilterByFocusedValue(GridColumn column)
        {
            object value = GetFocusedRowCellValue(column);
            string condition = value == null || value is DBNull ? "[" + column.FieldName + "] IS NULL"
                : "[" + column.FieldName + "] = '" + Convert.ToString(value, System.Globalization.CultureInfo.CurrentCulture).Replace("'", "''") + "'";
            ActiveFilterString = ActiveFilterString.Length == 0 ? condition : "(" + ActiveFilterString + ") AND " + condition;
        }

        // ---- editor -----------------------------------------------------------------------------

        public override void ShowEditor()
        {
            if (display != null && display.IsHandleCreated && display.CurrentCell != null) display.BeginEdit(true);
        }

        public override void HideEditor()
        {
            if (IsEditing) display.CancelEdit();
            if (display != null && display.IsCurrentCellInEditMode) display.EndEdit();
        }

        public override bool PostEditor()
        {
            return !IsEditing || display.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        public override void CloseEditor()
        {
            if (IsEditing) display.EndEdit();
        }
    }
}
