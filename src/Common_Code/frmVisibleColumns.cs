/*
 * Fills a checked list with every column of the grid it is given, ticked where the column is
 * currently visible. Each tick change is written straight back to that column's Visible property,
 * so the grid updates while the form is still open.
 */
using System;
using System.Windows.Forms;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Column chooser: ticks show a grid's columns, clearing a tick hides the column at once.
    /// </summary>
    public partial class frmVisibleColumns : Form
    {
        private readonly DataGridView grid;

        public frmVisibleColumns(DataGridView grid)
        {
            InitializeComponent();
            this.grid = grid;
            foreach (DataGridViewColumn column in grid.Columns)
            {
                clbColumns.Items.Add(new ColumnItem(column), column.Visible);
            }
        }

        /// <summary>
        /// ItemCheck fires before the item's check state changes, so the new visibility comes from
        /// e.NewValue and not from the list.
        /// </summary>
        private void clbColumns_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            ((ColumnItem)clbColumns.Items[e.Index]).Column.Visible = e.NewValue == CheckState.Checked;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private sealed class ColumnItem
        {
            public readonly DataGridViewColumn Column;

            public ColumnItem(DataGridViewColumn column)
            {
                Column = column;
            }

            public override string ToString()
            {
                // A blank header falls back to the column's Name, so every entry shows some label.
                return string.IsNullOrWhiteSpace(Column.HeaderText) ? Column.Name : Column.HeaderText;
            }
        }
    }
}
