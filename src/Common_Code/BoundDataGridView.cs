using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// A DataGridView whose new-row line adds to a bound list as it does on Windows. Mono's DataGridView adds the
    /// list's new item as soon as the current cell enters the line (it removes the line, calls AddNew twice as the
    /// current cell moves, and the typed text then goes to another row); EndEdit on the last row makes a fresh line
    /// and adds yet another blank item. Here the line stays until the user starts to edit one of its cells; then the
    /// list's new item is added (its row takes the place above the line and the current cell) and the edit begins in
    /// it, so the typed values reach that item once. Windows keeps DataGridView's own way. The other Mono differences
    /// mended here are described at their members.
    /// An empty image cell paints as no image, as on Windows.
    /// </summary>
    public class BoundDataGridView : DataGridView
    {
        private static readonly bool onMono = Type.GetType("Mono.Runtime") != null;
        private CurrencyManager boundList;
        // Whether a cell of the list's new item has been committed since the item was added.
        private bool newItemEdited;

        // Set as a value of the list's new item fails to commit (see BindingContext).
        private bool keepNewItem;

        // The list's item added as the user began to edit the new-row line.
        private object newItem;

        // A cell of the list's new item (added as the user began to edit the new-row line) is being edited: a table's row is
        // new until it is committed, another list's item is the one added.
        private bool EditingNewItem => onMono && DataSource != null && IsCurrentCellInEditMode && (CurrentRow.DataBoundItem is DataRowView item ? item.IsNew : CurrentRow.DataBoundItem == newItem);

        /// <summary>
        /// As on Windows, a value that fails to commit in the list's new item leaves the item uncommitted, its cell current and
        /// in edit. Mono's EndEdit, once the value has failed, commits the list's current item through the grid's binding
        /// context, adding the new item without the value (and the grid then loses the row it was leaving): right after
        /// that failure, the grid has no binding context to give it.
        /// </summary>
        public override BindingContext BindingContext
        {
            get
            {
                if (!keepNewItem) return base.BindingContext;
                keepNewItem = false;
                return null;
            }
            set { base.BindingContext = value; }
        }

        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            base.OnDataError(displayErrorDialogIfNoHandler, e);
            keepNewItem = e.Context == DataGridViewDataErrorContexts.Commit && !e.ThrowException && EditingNewItem;
        }

        protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
        {
            if (!onMono || DataSource == null)
            {
                base.OnUserAddedRow(e);
                return;
            }
            // Entering the line set the list's position past its end, which Mono turns into the last item and moves
            // the current cell there: it goes back to the line.
            if (CurrentCell != null && CurrentCell.RowIndex != NewRowIndex) CurrentCell = Rows[NewRowIndex].Cells[CurrentCell.ColumnIndex];
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            if (!onMono || DataSource == null || e.RowIndex != NewRowIndex)
            {
                base.OnCellBeginEdit(e);
                if (onMono && DataSource == null && !e.Cancel && e.RowIndex == NewRowIndex) MakeNewRowLineARow();
                return;
            }
            e.Cancel = true;
            CurrencyManager list = (CurrencyManager)BindingContext[DataSource, DataMember];
            list.AddNew();
            newItem = list.Current;
            newItemEdited = false;
            if (CurrentCell != null && CurrentCell.RowIndex != NewRowIndex && BeginEdit(true))
            {
                // UserAddedRow is raised as the user starts the new row, with the new-row line, as on Windows.
                object key = typeof(DataGridView).GetField("UserAddedRowEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                ((DataGridViewRowEventHandler)Events[key])?.Invoke(this, new DataGridViewRowEventArgs(Rows[NewRowIndex]));
            }
        }

        /// <summary>
        /// In an unbound grid Mono keeps the new-row line the new row until its edit ends, so CellEndEdit reads the line's
        /// empty default values instead of the typed one. As on Windows, the line becomes a row (and a fresh line is added
        /// below) as the user starts to edit it.
        /// </summary>
        private void MakeNewRowLineARow()
        {
            const BindingFlags inside = BindingFlags.NonPublic | BindingFlags.Instance;
            typeof(DataGridView).GetField("new_row_editing", inside).SetValue(this, false);
            typeof(DataGridView).GetField("editing_row", inside).SetValue(this, null);
            typeof(DataGridView).GetMethod("PrepareEditingRow", inside).Invoke(this, new object[] { true, false });
        }

        /// <summary>
        /// As on Windows, the focus leaving a bound grid (for a button, say) commits the cell and the row being edited, so
        /// that a row typed into the new-row line joins the list; Mono's grid leaves that row pending.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            if (onMono && DataSource != null && EndEdit(DataGridViewDataErrorContexts.LeaveControl)) BindingContext[DataSource, DataMember].EndCurrentEdit();
            base.OnValidating(e);
        }

        /// <summary>
        /// When the bound list is emptied (a cleared table) while a cell is being edited, Mono commits that cell to a row
        /// the list no longer holds, fails, and keeps the dead cell current in edit mode, so the rows added next are lost.
        /// As on Windows, the edit of a row that is gone is dropped.
        /// Mono's grid raises no RowValidated; as on Windows, it is raised for the row left once its values are committed to the
        /// list (which Mono does not do as the current cell goes on to the new-row line: it is done here, and a value that fails
        /// to commit stops the move, as Mono's own move would after asking EndEdit again).
        /// </summary>
        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            if (onMono && DataSource != null && IsCurrentCellInEditMode && CurrentCell.RowIndex >= BindingContext[DataSource, DataMember].Count) CancelEdit();
            Point left = CurrentCellAddress;
            if (onMono && DataSource != null && rowIndex == NewRowIndex && CurrentCell != null && left.Y != rowIndex && BindingContext[DataSource, DataMember].Position == left.Y)
            {
                if (!EndEdit()) return false;
                BindingContext[DataSource, DataMember].EndCurrentEdit();
            }
            if (!base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick)) return false;
            if (onMono && left.Y >= 0 && left.Y != rowIndex && left.Y < Rows.Count && left.Y != NewRowIndex) OnRowValidated(new DataGridViewCellEventArgs(left.X, left.Y));
            return true;
        }

        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            newItemEdited = true;
            base.OnCellEndEdit(e);
        }

        /// <summary>Mono casts an empty (DBNull) value of a bound image column to Image and throws as it paints; Windows shows no image.</summary>
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (onMono && e.Value == DBNull.Value && e.ColumnIndex >= 0 && Columns[e.ColumnIndex] is DataGridViewImageColumn)
            {
                e.Value = null;
                e.FormattingApplied = true;
            }
            base.OnCellFormatting(e);
        }

        /// <summary>
        /// The Delete key asks UserDeletingRow about each selected row, removes it unless that cancels, and raises
        /// UserDeletedRow, as on Windows; Mono's grid removes the rows without either (and loses its place in the selection
        /// after the first row of a bound list).
        /// Escape ends a cell's edit and leaves the focus in the grid, as on Windows (Mono's leaves it on the removed editor, so
        /// no key reaches the grid); in the list's new item, none of whose cells has been committed, it also drops the item and
        /// goes back to the new-row line, where Mono's grid keeps the item.
        /// </summary>
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            if (onMono && e.KeyCode == Keys.Escape && IsCurrentCellInEditMode)
            {
                bool drop = EditingNewItem && !newItemEdited;
                CancelEdit();
                Focus();
                if (drop)
                {
                    int column = CurrentCell.ColumnIndex;
                    BindingContext[DataSource, DataMember].CancelCurrentEdit();
                    CurrentCell = Rows[NewRowIndex].Cells[column];
                }
                return true;
            }
            if (!onMono || e.KeyCode != Keys.Delete || !AllowUserToDeleteRows || IsCurrentCellInEditMode || SelectedRows.Count == 0) return base.ProcessDataGridViewKey(e);
            foreach (DataGridViewRow row in SelectedRows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).OrderByDescending(r => r.Index).ToList())
            {
                DataGridViewRowCancelEventArgs deleting = new DataGridViewRowCancelEventArgs(row);
                OnUserDeletingRow(deleting);
                if (deleting.Cancel) continue;
                if (DataSource != null) BindingContext[DataSource, DataMember].RemoveAt(row.Index);
                else Rows.RemoveAt(row.Index);
                OnUserDeletedRow(new DataGridViewRowEventArgs(row));
            }
            return true;
        }

        /// <summary>
        /// With ColumnHeadersHeightSizeMode AutoSize the header row is as tall as its tallest header text (one with a line
        /// break shows both lines), as on Windows; Mono's grid keeps its height (23) and draws only the lines that fit. Mono
        /// draws the text 2 px short of the cell's height and tells the grid nothing of a changed header text, so the height
        /// is set as the grid paints.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (onMono && ColumnHeadersHeightSizeMode == DataGridViewColumnHeadersHeightSizeMode.AutoSize)
                ColumnHeadersHeight = Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderCell.PreferredSize.Height + 2).DefaultIfEmpty(ColumnHeadersHeight).Max();
            base.OnPaint(e);
        }

        /// <summary>
        /// A combo column gets a cell that shows the DisplayMember text of its value, selects it as the edit begins and
        /// stores the chosen item's ValueMember value, as on Windows; Mono's cell shows and stores the text itself.
        /// </summary>
        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            DataGridViewComboBoxColumn combo = e.Column as DataGridViewComboBoxColumn;
            if (onMono && combo != null && combo.CellTemplate.GetType() == typeof(DataGridViewComboBoxCell))
            {
                DataGridViewComboBoxCell template = (DataGridViewComboBoxCell)combo.CellTemplate;
                ValueComboBoxCell cell = new ValueComboBoxCell { DataSource = template.DataSource, DisplayMember = template.DisplayMember, ValueMember = template.ValueMember,
                    DropDownWidth = template.DropDownWidth, MaxDropDownItems = template.MaxDropDownItems, FlatStyle = template.FlatStyle };
                cell.Items.AddRange(template.Items.Cast<object>().ToArray());
                combo.CellTemplate = cell;
            }
            if (onMono && e.Column.CellTemplate != null && e.Column.CellTemplate.GetType() == typeof(DataGridViewTextBoxCell)) e.Column.CellTemplate = new NewRowTextBoxCell();
            base.OnColumnAdded(e);
        }

        /// <summary>
        /// A value written into a bound cell of the new-row line (as a UserAddedRow handler does) is not pushed to the list,
        /// as on Windows, where the cell keeps it; Mono's cell pushes it to the line's data row, which is not there, and throws.
        /// </summary>
        private class NewRowTextBoxCell : DataGridViewTextBoxCell
        {
            protected override bool SetValue(int rowIndex, object value)
            {
                if (DataGridView != null && DataGridView.DataSource != null && OwningColumn.IsDataBound && OwningRow.DataBoundItem == null) return false;
                return base.SetValue(rowIndex, value);
            }
        }

        private class ValueComboBoxCell : DataGridViewComboBoxCell
        {
            private bool Lists => DataSource != null && !string.IsNullOrEmpty(ValueMember) && !string.IsNullOrEmpty(DisplayMember);

            // The list's item whose member holds value (compared as text), or null.
            private object ItemWhere(string member, object value)
            {
                if (!Lists || value == null || value == DBNull.Value) return null;
                return ((IEnumerable)ListBindingHelper.GetList(DataSource)).Cast<object>().FirstOrDefault(item => Convert.ToString(Member(item, member)) == Convert.ToString(value));
            }

            private static object Member(object item, string member)
            {
                return TypeDescriptor.GetProperties(item)[member].GetValue(item);
            }

            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                object item = ItemWhere(ValueMember, value);
                return item != null ? Convert.ToString(Member(item, DisplayMember)) : base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            }

            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
            {
                object item = ItemWhere(DisplayMember, formattedValue);
                if (item != null) return Member(item, ValueMember);
                return Lists && Equals(formattedValue, cellStyle.NullValue) ? cellStyle.DataSourceNullValue : base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }

            // Mono's list keeps the item of the last edit (or its first item) whatever the value; the value's own item is
            // selected, or none. Mono moves a bound list that is cleared to its first item, so it is cleared before.
            public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
            {
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
                if (!Lists || !(DataGridView.EditingControl is ComboBox list)) return;
                list.SelectedIndex = -1;
                list.SelectedIndex = list.FindStringExact(Convert.ToString(initialFormattedValue));
            }
        }

        /// <summary>
        /// A bound grid that was empty makes the list's current item its current row when an item is added, as on Windows;
        /// Mono's grid stays without a current cell until it is clicked.
        /// </summary>
        private void TakeCurrentRow()
        {
            if (CurrentCell != null || boundList.Position < 0 || boundList.Position >= Rows.Count) return;
            DataGridViewColumn first = Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).FirstOrDefault();
            if (first != null) CurrentCell = Rows[boundList.Position].Cells[first.Index];
        }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            if (!onMono) return;
            if (boundList != null) boundList.ListChanged -= BoundListChanged;
            boundList = DataSource == null ? null : BindingContext[DataSource, DataMember] as CurrencyManager;
            if (boundList != null) boundList.ListChanged += BoundListChanged;
        }

        /// <summary>
        /// Mono's DataView reports an added row again when it is committed; the second row the grid made for it goes.
        /// A column added to the bound table gets its auto-generated grid column, as on Windows (Mono's grid makes none).
        /// A column added to or removed from the bound table binds the grid's columns to the table's columns of their
        /// DataPropertyName again, as on Windows; Mono binds a grid column only as it is added or the grid is bound, so one
        /// added while the table lacked its column (or had it elsewhere) stays blank.
        /// </summary>
        private void BoundListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted)
            {
                const BindingFlags inside = BindingFlags.NonPublic | BindingFlags.Instance;
                foreach (DataGridViewColumn column in Columns)
                    typeof(DataGridViewColumn).GetProperty("DataColumnIndex", inside).SetValue(column, typeof(DataGridView).GetMethod("FindDataColumnIndex", inside).Invoke(this, new object[] { column }));
            }
            if (e.ListChangedType == ListChangedType.ItemAdded && Rows.Count - (NewRowIndex >= 0 ? 1 : 0) > boundList.Count)
                Rows.RemoveAt(e.NewIndex);
            if (e.ListChangedType == ListChangedType.ItemAdded) TakeCurrentRow();
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded && AutoGenerateColumns && e.PropertyDescriptor != null
                && !Columns.Cast<DataGridViewColumn>().Any(c => c.DataPropertyName == e.PropertyDescriptor.Name))
            {
                DataGridViewColumn column = (DataGridViewColumn)typeof(DataGridView).GetMethod("CreateColumnByType", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, new object[] { e.PropertyDescriptor.PropertyType });
                column.Name = e.PropertyDescriptor.DisplayName;
                column.DataPropertyName = e.PropertyDescriptor.Name;
                column.ReadOnly = e.PropertyDescriptor.IsReadOnly;
                column.ValueType = e.PropertyDescriptor.PropertyType;
                Columns.Add(column);
            }
        }
    }
}
