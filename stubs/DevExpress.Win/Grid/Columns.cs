// Stand-in for DevExpress WinForms controls: grid columns (DevExpress.XtraGrid.Columns).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool FixedWidth { get; set; }
    }

    /// <summary>One column of a grid view: the field it shows, how and where.</summary>
    public class GridColumn : Component
    {
        private string fieldName = "", caption, name = "";
        private int visibleIndex = -1, width = 75;
        private RepositoryItem columnEdit;
        private ColumnSortOrder sortOrder;
        private FixedStyle fixedStyle;

        internal ColumnView View { get; set; }

        public string Name { get { return name; } set { name = value ?? ""; } }
        public object Tag { get; set; }
        public string ToolTip { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo GroupFormat { get; } = new FormatInfo();
        public AppearanceObjectEx AppearanceCell { get; } = new AppearanceObjectEx();
        public AppearanceObjectEx AppearanceHeader { get; } = new AppearanceObjectEx();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; Changed(); } }
        public string Caption { get { return caption; } set { caption = value; Changed(); } }
        public RepositoryItem ColumnEdit { get { return columnEdit; } set { columnEdit = value; Changed(); } }
        public FixedStyle Fixed { get { return fixedStyle; } set { fixedStyle = value; Changed(); } }

        public int Width
        {
            get { return width; }
            set { width = Math.Max(1, value); View?.OnColumnWidthChanged(this); }
        }

        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                visibleIndex = value ? int.MaxValue : -1;
                Changed();
            }
        }

        /// <summary>Position among the shown columns, -1 when hidden.</summary>
        public int VisibleIndex
        {
            get
            {
                if (visibleIndex < 0) return -1;
                return View == null ? visibleIndex : View.VisibleColumnList().IndexOf(this);
            }
            set
            {
                visibleIndex = value < 0 ? -1 : value;
                Changed();
            }
        }

        internal int RawVisibleIndex { get { return visibleIndex; } }

        internal void VisibleIndexSilently(int index)
        {
            visibleIndex = index;
        }

        public ColumnSortOrder SortOrder
        {
            get { return sortOrder; }
            set
            {
                if (sortOrder == value) return;
                sortOrder = value;
                View?.OnSortChanged(this);
            }
        }

        internal void SetSortOrderSilently(ColumnSortOrder order)
        {
            sortOrder = order;
        }

        public string GetCaption()
        {
            if (!string.IsNullOrEmpty(caption)) return caption;
            return SplitName(fieldName);
        }

        /// <summary>"Order_Date" and "OrderDate" both read "Order Date".</summary>
        private static string SplitName(string field)
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            string plain = field.Replace('_', ' ');
            for (int i = 0; i < plain.Length; i++)
            {
                char c = plain[i];
                if (i > 0 && char.IsUpper(c) && char.IsLower(plain[i - 1])) text.Append(' ');
                text.Append(c);
            }
            return text.ToString();
        }

        private void Changed()
        {
            View?.OnColumnsChanged();
        }
    }

    public class GridColumnCollection : CollectionBase
    {
        private readonly ColumnView view;

        internal GridColumnCollection(ColumnView view)
        {
            this.view = view;
        }

        public GridColumn this[int index] { get { return (GridColumn)List[index]; } }

        /// <summary>The column by FieldName, else by Name; null when there is none.</summary>
        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName) ?? ColumnByName(fieldName); } }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (GridColumn column in List)
                if (string.Equals(column.FieldName, fieldName, StringComparison.Ordinal)) return column;
            foreach (GridColumn column in List)
                if (string.Equals(column.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) return column;
            return null;
        }

        public GridColumn ColumnByName(string name)
        {
            foreach (GridColumn column in List)
                if (column.Name == name) return column;
            return null;
        }

        public void Add(GridColumn column)
        {
            List.Add(column);
        }

        public GridColumn AddField(string fieldName)
        {
            GridColumn column = new GridColumn { FieldName = fieldName, Name = "col" + fieldName, Visible = true };
            List.Add(column);
            return column;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns) List.Add(column);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((GridColumn)value).View = view;
            view.OnColumnsChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((GridColumn)value).View = null;
            view.OnColumnsChanged();
        }

        protected override void OnClearComplete()
        {
            view.OnColumnsChanged();
        }
    }

    public class GridColumnReadOnlyCollection : ReadOnlyCollectionBase
    {
        internal GridColumnReadOnlyCollection(IEnumerable<GridColumn> columns)
        {
            foreach (GridColumn column in columns) InnerList.Add(column);
        }

        public GridColumn this[int index] { get { return (GridColumn)InnerList[index]; } }
    }
}
