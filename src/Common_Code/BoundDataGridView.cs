using System;
using System.ComponentModel;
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
            ((CurrencyManager)BindingContext[DataSource, DataMember]).AddNew();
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
        /// </summary>
        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            if (onMono && DataSource != null && IsCurrentCellInEditMode && CurrentCell.RowIndex >= BindingContext[DataSource, DataMember].Count) CancelEdit();
            return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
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
        /// </summary>
        private void BoundListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded && Rows.Count - (NewRowIndex >= 0 ? 1 : 0) > boundList.Count)
                Rows.RemoveAt(e.NewIndex);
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
