// Stand-in for DevExpress WinForms controls: grid views over a data source (DevExpress.XtraGrid.Views.Base).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }
    }

    public delegate void RowEventHandler(object sender, RowEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    /// <summary>A view of a grid control; BaseView keeps the owner and the layout store.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public string Name { get; set; } = "";

        public GridControl GridControl
        {
            get { return gridControl; }
            set { gridControl = value; OnDataSourceChanged(); }
        }

        /// <summary>The object the view shows: the grid's DataSource, or the master row's children for a detail view.</summary>
        public object DataSource { get { return ResolveSource(); } }

        public abstract int RowCount { get; }

        internal abstract object ResolveSource();

        internal abstract void OnDataSourceChanged();

        /// <summary>
        /// BeginInit and EndInit have empty bodies in this stub, so nothing is suspended or
        /// deferred between them, unlike DevExpress, where BaseView counts nested BeginInit calls
        /// and defers layout and data updates until the matching EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void SaveLayoutToXml(string xmlFile)
        {
            using (FileStream stream = File.Create(xmlFile)) SaveLayoutToStream(stream);
        }

        public void RestoreLayoutFromXml(string xmlFile)
        {
            using (FileStream stream = File.OpenRead(xmlFile)) RestoreLayoutFromStream(stream);
        }

        /// <summary>
        /// The options argument is ignored in this stub, so the whole layout is always saved,
        /// unlike DevExpress, where OptionsLayoutBase selects which parts of the layout are
        /// written.
        /// </summary>
        public void SaveLayoutToStream(Stream stream, OptionsLayoutBase options)
        {
            SaveLayoutToStream(stream);
        }

        /// <summary>
        /// The options argument is ignored in this stub as well, so everything stored is applied,
        /// unlike DevExpress, where OptionsLayoutBase limits which parts of the saved layout are
        /// restored.
        /// </summary>
        public void RestoreLayoutFromStream(Stream stream, OptionsLayoutBase options)
        {
            RestoreLayoutFromStream(stream);
        }

        public abstract void SaveLayoutToStream(Stream stream);

        public abstract void ExportToCsv(string filePath);

        public abstract void RestoreLayoutFromStream(Stream stream);
    }

    /// <summary>
    /// Rows and columns over the data source. Row handles 0..DataRowCount-1 follow the shown order
    /// (after filter and sort); GridControl.NewItemRowHandle addresses a row being added.
    /// </summary>
    public abstract partial class ColumnView : BaseView
    {
        public const int InvalidRowHandle = -2147483648;

        private IList list;
        private PropertyDescriptorCollection properties;
        private int[] rows = new int[0];
        private bool dirty = true;
        private object focusedItem;
        private int focusedHandle = InvalidRowHandle;
        private object pendingItem, addedItem;
        private bool initializingNewRow;
        private string activeFilter = "";
        private Func<ColumnView, object, bool> filterTest;
        private string findText = "";
        private readonly List<GridColumn> sortedColumns = new List<GridColumn>();
        private GridColumn focusedColumn;
        private readonly HashSet<object> selected = new HashSet<object>();

        protected ColumnView()
        {
            Columns = new GridColumnCollection(this);
        }

        public GridColumnCollection Columns { get; }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event EventHandler ColumnFilterChanged;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;

        internal GridView MasterView { get; set; }
        internal string RelationName { get; set; }

        // ---- source -------------------------------------------------------------------------

        internal override object ResolveSource()
        {
            if (MasterView != null)
            {
                object master = MasterView.GetFocusedRow();
                DataRowView masterRow = master as DataRowView;
                if (masterRow != null)
                    return masterRow.Row.Table.ChildRelations.Contains(RelationName) ? masterRow.CreateChildView(RelationName) : null;
                return master == null ? null : ReadValue(master, RelationName);
            }
            return GridControl == null ? null : GridControl.DataSource;
        }

        internal override void OnDataSourceChanged()
        {
            if (list is IBindingList) ((IBindingList)list).ListChanged -= ListChanged;
            list = null;
            properties = null;
            pendingItem = addedItem = null;
            selected.Clear();
            dirty = true;
            // Columns come from the source when none are defined (not while a designer is still adding them).
            if (Columns.Count == 0 && MasterView == null && GridControl != null && !GridControl.Initializing && GridControl.DataSource != null) EnsureList();
            OnRowsChanged();
            // As the real grid: binding a shown grid focuses the first row and raises FocusedRowChanged there and then.
            if (MasterView == null && GridControl != null && GridControl.IsHandleCreated && !GridControl.Initializing) { int[] shown = Rows; }
        }

        private void ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
                || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
            {
                properties = null;
            }
            // A row being added that left the list (its table cleared) is no longer the new item row.
            if (pendingItem != null && !list.Contains(pendingItem)) pendingItem = null;
            dirty = true;
            OnRowsChanged();
        }

        private void EnsureList()
        {
            if (list != null) return;
            object source = ResolveSource();
            if (source == null) return;
            DataTable table = source as DataTable;
            string member = GridControl != null && MasterView == null ? GridControl.DataMember : "";
            object resolved = ListBindingHelper.GetList(source, member ?? "");
            // Each view keeps its own DataView so that grids sharing one table do not disturb each other.
            DataView dataView = resolved as DataView;
            if (dataView != null && dataView.Table != null && dataView == dataView.Table.DefaultView) resolved = new DataView(dataView.Table);
            list = resolved as IList;
            if (list == null)
            {
                IEnumerable sequence = resolved as IEnumerable;
                list = sequence == null || resolved is string ? new ArrayList { resolved } : new ArrayList(sequence.Cast<object>().ToList());
            }
            if (list is IBindingList) ((IBindingList)list).ListChanged += ListChanged;
            if (Columns.Count == 0 && MasterView == null) PopulateColumns();
        }

        internal PropertyDescriptorCollection Properties
        {
            get
            {
                EnsureList();
                if (properties == null && list != null) properties = ListBindingHelper.GetListItemProperties(list);
                return properties ?? new PropertyDescriptorCollection(null);
            }
        }

        public void PopulateColumns()
        {
            EnsureList();
            if (list == null) return;
            PopulateFrom(Properties);
        }

        public void PopulateColumns(object dataSource)
        {
            PopulateFrom(ListBindingHelper.GetListItemProperties(dataSource));
        }

        private void PopulateFrom(PropertyDescriptorCollection source)
        {
            Columns.Clear();
            foreach (PropertyDescriptor property in source)
            {
                if (typeof(IList).IsAssignableFrom(property.PropertyType) && property.PropertyType != typeof(byte[])) continue;
                Columns.AddField(property.Name);
            }
        }

        /// <summary>A field of a list item; DataRow nulls stay DBNull, dotted names follow references, unknown names and removed rows give null.</summary>
        internal object ReadValue(object item, string field)
        {
            if (item == null || string.IsNullOrEmpty(field)) return null;
            DataRowView rowView = item as DataRowView;
            DataRow row = rowView != null ? rowView.Row : item as DataRow;
            if (row != null)
            {
                if (!row.Table.Columns.Contains(field) || row.RowState == DataRowState.Detached && !row.HasVersion(DataRowVersion.Proposed)) return null;
                if (rowView != null) return rowView[field];
                return row.RowState == DataRowState.Deleted ? null : row[field];
            }
            object current = item;
            foreach (string part in field.Split('.'))
            {
                if (current == null) return null;
                PropertyDescriptor property = (ReferenceEquals(current, item) ? Properties.Find(part, true) : null) ?? TypeDescriptor.GetProperties(current).Find(part, true);
                if (property == null) return null;
                current = property.GetValue(current);
            }
            return current;
        }

        private void WriteValue(object item, string field, object value)
        {
            DataRowView rowView = item as DataRowView;
            DataRow row = rowView != null ? rowView.Row : item as DataRow;
            if (row != null)
            {
                DataColumn column = row.Table.Columns[field];
                if (column == null) return;
                object stored = ConvertTo(value, column.DataType) ?? DBNull.Value;
                if (rowView != null) rowView[field] = stored;
                else row[column] = stored;
                return;
            }
            object target = item;
            string[] parts = field.Split('.');
            for (int i = 0; i < parts.Length - 1 && target != null; i++)
                target = TypeDescriptor.GetProperties(target).Find(parts[i], true)?.GetValue(target);
            if (target == null) return;
            PropertyDescriptor property = TypeDescriptor.GetProperties(target).Find(parts[parts.Length - 1], true);
            if (property == null || property.IsReadOnly) return;
            property.SetValue(target, ConvertTo(value, property.PropertyType));
        }

        /// <summary>Turns an edited value (often text) into the field's type; blank text becomes null.</summary>
        internal static object ConvertTo(object value, Type type)
        {
            if (value == null || value is DBNull) return null;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value)) return value;
            string text = value as string;
            if (text != null)
            {
                text = text.Trim();
                if (text.Length == 0) return null;
                if (target == typeof(decimal) || target == typeof(double) || target == typeof(float) || target == typeof(int) || target == typeof(long) || target == typeof(short))
                {
                    decimal number = decimal.Parse(text.TrimEnd('%'), NumberStyles.Any, CultureInfo.CurrentCulture);
                    return Convert.ChangeType(number, target, CultureInfo.CurrentCulture);
                }
                if (target == typeof(DateTime)) return DateTime.Parse(text, CultureInfo.CurrentCulture);
                return TypeDescriptor.GetConverter(target).ConvertFromString(null, CultureInfo.CurrentCulture, text);
            }
            if (target == typeof(object)) return value;
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target)) return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
            return TypeDescriptor.GetConverter(target).ConvertFrom(value);
        }

        /// <summary>The type of a field, for parsing edits and for exports.</summary>
        internal Type FieldType(string field)
        {
            PropertyDescriptor property = Properties.Find(field ?? "", true);
            return property == null ? typeof(object) : Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
        }

        // ---- rows ---------------------------------------------------------------------------

        /// <summary>Rebuilds the shown order (filter, find text, sort) when the data changed.</summary>
        internal int[] Rows
        {
            get
            {
                if (!dirty) return rows;
                dirty = false;
                EnsureList();
                List<int> shown = new List<int>();
                if (list != null)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        object item = list[i];
                        if (ReferenceEquals(item, pendingItem)) continue;
                        if (filterTest != null && !filterTest(this, item)) continue;
                        if (findText.Length > 0 && !MatchesFind(item)) continue;
                        shown.Add(i);
                    }
                }
                if (sortedColumns.Count > 0)
                {
                    Dictionary<int, object[]> keys = shown.ToDictionary(i => i, i => sortedColumns.Select(c => ReadValue(list[i], c.FieldName)).ToArray());
                    shown = shown.OrderBy(i => i, Comparer<int>.Create((a, b) => CompareKeys(keys[a], keys[b], a, b))).ToList();
                }
                rows = shown.ToArray();
                if (pendingItem == null)
                {
                    int previous = focusedHandle;
                    object wasFocused = focusedItem;
                    int index = focusedItem == null ? -1 : Array.FindIndex(rows, i => ReferenceEquals(list[i], focusedItem));
                    if (index < 0 && rows.Length > 0) index = focusedHandle >= 0 ? Math.Min(focusedHandle, rows.Length - 1) : 0;
                    focusedHandle = index < 0 ? InvalidRowHandle : index;
                    focusedItem = index < 0 ? null : list[rows[index]];
                    // As the real grid: another row focused by new data (a bound source's first row) raises FocusedRowChanged.
                    if (!ReferenceEquals(wasFocused, focusedItem))
                    {
                        FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, focusedHandle));
                        OnFocusChanged();
                    }
                }
                return rows;
            }
        }

        private int CompareKeys(object[] x, object[] y, int a, int b)
        {
            for (int k = 0; k < x.Length; k++)
            {
                int result = CompareValues(x[k], y[k]);
                if (sortedColumns[k].SortOrder == ColumnSortOrder.Descending) result = -result;
                if (result != 0) return result;
            }
            return a.CompareTo(b);
        }

        internal static int CompareValues(object x, object y)
        {
            bool xNull = x == null || x is DBNull, yNull = y == null || y is DBNull;
            if (xNull || yNull) return xNull == yNull ? 0 : xNull ? -1 : 1;
            if (x.GetType() == y.GetType() && x is IComparable) return ((IComparable)x).CompareTo(y);
            if (IsNumber(x) && IsNumber(y)) return Convert.ToDecimal(x).CompareTo(Convert.ToDecimal(y));
            return string.Compare(Convert.ToString(x), Convert.ToString(y), StringComparison.CurrentCultureIgnoreCase);
        }

        internal static bool IsNumber(object value)
        {
            return value is int || value is long || value is short || value is byte || value is decimal || value is double || value is float;
        }

        private bool MatchesFind(object item)
        {
            foreach (GridColumn column in VisibleColumnList())
            {
                string text = DisplayText(item, column);
                if (text.IndexOf(findText, StringComparison.CurrentCultureIgnoreCase) >= 0) return true;
            }
            return false;
        }

        internal void Invalidate()
        {
            dirty = true;
            OnRowsChanged();
        }

        public int DataRowCount { get { return Rows.Length; } }

        public override int RowCount { get { return Rows.Length + (pendingItem != null ? 1 : 0); } }

        public bool IsNewItemRow(int rowHandle)
        {
            return rowHandle == GridControl.NewItemRowHandle;
        }

        public bool IsValidRowHandle(int rowHandle)
        {
            return GetRow(rowHandle) != null;
        }

        public object GetRow(int rowHandle)
        {
            if (rowHandle == GridControl.NewItemRowHandle) return pendingItem ?? addedItem;
            int[] shown = Rows;
            return rowHandle >= 0 && rowHandle < shown.Length ? list[shown[rowHandle]] : null;
        }

        public DataRow GetDataRow(int rowHandle)
        {
            object item = GetRow(rowHandle);
            return item is DataRowView ? ((DataRowView)item).Row : item as DataRow;
        }

        public int GetDataSourceRowIndex(int rowHandle)
        {
            int[] shown = Rows;
            if (rowHandle == GridControl.NewItemRowHandle && pendingItem != null) return list.IndexOf(pendingItem);
            return rowHandle >= 0 && rowHandle < shown.Length ? shown[rowHandle] : InvalidRowHandle;
        }

        /// <summary>The handle of a record of the source; records hidden by the filter or find text do not count, as in a filtered source.</summary>
        public int GetRowHandle(int dataSourceIndex)
        {
            int[] shown = Rows, kept = shown.OrderBy(i => i).ToArray();
            int index = dataSourceIndex >= 0 && dataSourceIndex < kept.Length ? Array.IndexOf(shown, kept[dataSourceIndex]) : -1;
            return index < 0 ? InvalidRowHandle : index;
        }

        public int GetVisibleIndex(int rowHandle)
        {
            if (rowHandle == GridControl.NewItemRowHandle) return pendingItem == null ? -1 : Rows.Length;
            return rowHandle >= 0 && rowHandle < Rows.Length ? rowHandle : -1;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            return ReadValue(GetRow(rowHandle), fieldName);
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            return column == null ? "" : DisplayText(GetRow(rowHandle), column);
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName)
        {
            return GetRowCellDisplayText(rowHandle, Columns[fieldName]);
        }

        internal string DisplayText(object item, GridColumn column)
        {
            object value = ReadValue(item, column.FieldName);
            if (column.ColumnEdit != null) return column.ColumnEdit.GetDisplayText(column.DisplayFormat, value);
            return column.DisplayFormat.Format(value);
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (column == null) return;
            object item = GetRow(rowHandle);
            if (item == null) return;
            WriteValue(item, column.FieldName, value);
            OnCellWritten(rowHandle, column, value);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            OnRowsChanged();
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            GridColumn column = Columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName };
            SetRowCellValue(rowHandle, column, value);
        }

        // ---- focus --------------------------------------------------------------------------

        public int FocusedRowHandle
        {
            get
            {
                int[] shown = Rows;
                return pendingItem != null && ReferenceEquals(focusedItem, pendingItem) ? GridControl.NewItemRowHandle : focusedHandle;
            }
            set
            {
                int previous = FocusedRowHandle;
                if (value != GridControl.NewItemRowHandle && pendingItem != null) UpdateCurrentRow();
                object item = GetRow(value);
                if (item == null) return;
                focusedItem = item;
                focusedHandle = value;
                if (previous != value)
                {
                    FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, value));
                    OnFocusChanged();
                }
            }
        }

        /// <summary>Called by the display when the user moves to another row.</summary>
        internal void FocusFromDisplay(int rowHandle)
        {
            if (rowHandle != FocusedRowHandle) FocusedRowHandle = rowHandle;
        }

        public GridColumn FocusedColumn
        {
            get { return focusedColumn ?? VisibleColumnList().FirstOrDefault(); }
            set { focusedColumn = value; OnFocusChanged(); }
        }

        public object GetFocusedRow()
        {
            return GetRow(FocusedRowHandle);
        }

        public DataRow GetFocusedDataRow()
        {
            return GetDataRow(FocusedRowHandle);
        }

        public object GetFocusedRowCellValue(GridColumn column)
        {
            return GetRowCellValue(FocusedRowHandle, column);
        }

        public object GetFocusedRowCellValue(string fieldName)
        {
            return GetRowCellValue(FocusedRowHandle, fieldName);
        }

        public string GetFocusedRowCellDisplayText(GridColumn column)
        {
            return GetRowCellDisplayText(FocusedRowHandle, column);
        }

        public void SetFocusedRowCellValue(GridColumn column, object value)
        {
            SetRowCellValue(FocusedRowHandle, column, value);
        }

        public void SetFocusedRowCellValue(string fieldName, object value)
        {
            SetRowCellValue(FocusedRowHandle, fieldName, value);
        }

        public object GetFocusedValue()
        {
            return GetFocusedRowCellValue(FocusedColumn);
        }

        public object FocusedValue { get { return GetFocusedValue(); } }

        public void SetFocusedValue(object value)
        {
            SetFocusedRowCellValue(FocusedColumn, value);
        }

        public void MoveLastVisible()
        {
            if (DataRowCount > 0) FocusedRowHandle = DataRowCount - 1;
        }

        public void MoveFirst()
        {
            if (DataRowCount > 0) FocusedRowHandle = 0;
        }

        // ---- selection ----------------------------------------------------------------------

        public void SelectRow(int rowHandle)
        {
            object item = GetRow(rowHandle);
            if (item != null && selected.Add(item)) OnSelectionChanged();
        }

        public void UnselectRow(int rowHandle)
        {
            object item = GetRow(rowHandle);
            if (item != null && selected.Remove(item)) OnSelectionChanged();
        }

        public void ClearSelection()
        {
            selected.Clear();
            OnSelectionChanged();
        }

        public void SelectAll()
        {
            for (int i = 0; i < DataRowCount; i++) selected.Add(GetRow(i));
            OnSelectionChanged();
        }

        public bool IsRowSelected(int rowHandle)
        {
            object item = GetRow(rowHandle);
            return item != null && selected.Contains(item);
        }

        /// <summary>Selected rows in shown order; the focused row counts as selected when nothing else is.</summary>
        public int[] GetSelectedRows()
        {
            List<int> handles = new List<int>();
            for (int i = 0; i < DataRowCount; i++)
                if (selected.Contains(GetRow(i))) handles.Add(i);
            if (handles.Count == 0 && FocusedRowHandle >= 0) handles.Add(FocusedRowHandle);
            return handles.ToArray();
        }

        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        internal void SetSelectionFromDisplay(IEnumerable<int> handles)
        {
            selected.Clear();
            foreach (int handle in handles)
            {
                object item = GetRow(handle);
                if (item != null) selected.Add(item);
            }
        }

        // ---- adding, deleting, committing ------------------------------------------------------

        public void AddNewRow()
        {
            CloseEditor();
            if (pendingItem != null) UpdateCurrentRow();
            EnsureList();
            if (list == null) return;
            int previous = FocusedRowHandle;
            object item = null;
            IBindingList bindingList = list as IBindingList;
            if (bindingList != null && bindingList.AllowNew)
            {
                item = bindingList.AddNew();
            }
            else if (!list.IsFixedSize && !list.IsReadOnly)
            {
                Type itemType = ListBindingHelper.GetListItemType(list);
                if (itemType.GetConstructor(Type.EmptyTypes) == null) return;
                item = Activator.CreateInstance(itemType);
                list.Add(item);
            }
            if (item == null) return;
            pendingItem = item;
            focusedItem = item;
            dirty = true;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, GridControl.NewItemRowHandle));
            initializingNewRow = true;
            try
            {
                RaiseInitNewRow(GridControl.NewItemRowHandle);
            }
            finally
            {
                initializingNewRow = false;
            }
            OnRowsChanged();
        }

        internal abstract void RaiseInitNewRow(int rowHandle);

        /// <summary>
        /// Posts the editor and ends the edit of the focused row; a new row joins the list, and NewItemRowHandle still
        /// addresses it until another row is added. Called from InitNewRow, the row being made stays the new item row
        /// (its values set).
        /// </summary>
        public bool UpdateCurrentRow()
        {
            PostEditor();
            if (initializingNewRow) return true;
            object item = pendingItem ?? GetFocusedRow();
            if (item == null) return true;
            try
            {
                IEditableObject editable = item as IEditableObject;
                if (editable != null) editable.EndEdit();
                else if (pendingItem != null && list is ICancelAddNew) ((ICancelAddNew)list).EndNew(list.IndexOf(item));
            }
            catch (Exception ex) when (ex is ConstraintException || ex is NoNullAllowedException)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            addedItem = pendingItem ?? addedItem;
            pendingItem = null;
            focusedItem = item;
            dirty = true;
            OnRowsChanged();
            return true;
        }

        public void CancelUpdateCurrentRow()
        {
            object item = pendingItem;
            if (item == null) return;
            pendingItem = null;
            IEditableObject editable = item as IEditableObject;
            if (editable != null) editable.CancelEdit();
            else if (list.Contains(item)) list.Remove(item);
            focusedItem = null;
            Invalidate();
        }

        public void DeleteRow(int rowHandle)
        {
            if (rowHandle == GridControl.NewItemRowHandle)
            {
                CancelUpdateCurrentRow();
                return;
            }
            object item = GetRow(rowHandle);
            if (item == null) return;
            if (item is DataRowView) ((DataRowView)item).Delete();
            else if (!list.IsFixedSize) list.Remove(item);
            selected.Remove(item);
            Invalidate();
        }

        public void DeleteSelectedRows()
        {
            foreach (object item in GetSelectedRows().Select(GetRow).ToList())
            {
                if (item is DataRowView) ((DataRowView)item).Delete();
                else if (!list.IsFixedSize) list.Remove(item);
            }
            selected.Clear();
            Invalidate();
        }

        public virtual void RefreshData()
        {
            Invalidate();
        }

        public void RefreshRow(int rowHandle)
        {
            OnRowsChanged();
        }

        // ---- editors ------------------------------------------------------------------------

        /// <summary>Whether the focused cell may be edited now: view, column and editor flags, then ShowingEditor.</summary>
        internal bool CanEdit(int rowHandle, GridColumn column)
        {
            if (column == null || !IsEditableView() || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly) return false;
            if (column.ColumnEdit != null && column.ColumnEdit.ReadOnly) return false;
            CancelEventArgs args = new CancelEventArgs();
            ShowingEditor?.Invoke(this, args);
            return !args.Cancel;
        }

        internal abstract bool IsEditableView();

        internal void RaiseShownEditor()
        {
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseHiddenEditor()
        {
            HiddenEditor?.Invoke(this, EventArgs.Empty);
        }

        public abstract void ShowEditor();

        public abstract void HideEditor();

        public abstract bool PostEditor();

        public abstract void CloseEditor();

        // ---- sort and filter -------------------------------------------------------------------

        internal void OnSortChanged(GridColumn column)
        {
            sortedColumns.Remove(column);
            if (column.SortOrder != ColumnSortOrder.None) sortedColumns.Add(column);
            Invalidate();
        }

        /// <summary>Sorts by one column only, as a header click does.</summary>
        internal void SortBy(GridColumn column, ColumnSortOrder order)
        {
            foreach (GridColumn other in sortedColumns) other.SetSortOrderSilently(ColumnSortOrder.None);
            sortedColumns.Clear();
            column.SetSortOrderSilently(order);
            if (order != ColumnSortOrder.None) sortedColumns.Add(column);
            Invalidate();
        }

        public GridColumnReadOnlyCollection SortedColumns { get { return new GridColumnReadOnlyCollection(sortedColumns); } }

        public void ClearSorting()
        {
            foreach (GridColumn column in sortedColumns) column.SetSortOrderSilently(ColumnSortOrder.None);
            sortedColumns.Clear();
            Invalidate();
        }

        /// <summary>A filter such as "[Status] = 'Open' AND [Qty] > 0"; rows that do not match are hidden.</summary>
        public string ActiveFilterString
        {
            get { return activeFilter; }
            set
            {
                string text = value ?? "";
                if (text == activeFilter) return;
                filterTest = text.Trim().Length == 0 ? null : RowFilter.Parse(text);
                activeFilter = text;
                Invalidate();
                ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public string FindFilterText
        {
            get { return findText; }
            set
            {
                string text = (value ?? "").Trim();
                if (text == findText) return;
                findText = text;
                Invalidate();
            }
        }

        // ---- columns --------------------------------------------------------------------------

        /// <summary>Shown columns in shown order: fixed-left first, fixed-right last.</summary>
        internal List<GridColumn> VisibleColumnList()
        {
            List<GridColumn> all = Columns.Cast<GridColumn>().ToList();
            return all.Where(c => c.Visible)
                .OrderBy(c => c.Fixed == FixedStyle.Left ? 0 : c.Fixed == FixedStyle.None ? 1 : 2)
                .ThenBy(c => c.RawVisibleIndex)
                .ThenBy(c => all.IndexOf(c))
                .ToList();
        }

        internal abstract void OnColumnsChanged();

        internal abstract void OnColumnWidthChanged(GridColumn column);

        internal abstract void OnRowsChanged();

        internal abstract void OnCellWritten(int rowHandle, GridColumn column, object value);

        internal abstract void OnFocusChanged();

        internal abstract void OnSelectionChanged();
    }
}
